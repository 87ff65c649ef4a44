/*
 * Provides voltage, ratio and label handling for one mainboard model. The constructor builds
 * lookup tables in parallel, and getVol, setVol, getVolDefault, IsWarningLevel and getWarningLevel
 * then work through those tables by list position. Each adjustable item is named by an integer
 * index, and SystemInfor returns an empty string for items the board does not show; that result
 * gates table building, reads and writes alike. Most voltages are held as parallel lists: vt.X
 * holds values in units where 100000 reads as 1.0, and vt.XToSMBVal holds the register byte at the
 * same position, read and written through Class_MSISMBService by slave address and port. Core and
 * GT voltages instead go through the isl95858 helper when it is supported, or otherwise through
 * BIOS values, offset getters and an INI flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using System.Threading.Tasks;
using System.Management;

using CommandCenter.MB;
using CommandCenter.Class;


namespace CommandCenter.MB.B150
{
	/// <summary>
	/// Item indices used in every switch here: 0 GPU ratio, 3 ring ratio, 4 CPU ratio, 5 base
	/// clock, 6 to 11 Vol1 to Vol6, 13 to 20 RefVol1 to RefVol8, 23 to 28 voltage offsets, and 38
	/// to 44 hardware-monitor readings.
	/// </summary>
	class MS7982_2 : Mainboard
	{
		#region === Slave Address & Device Port Definition ===

		private enum DEVICE_SLAVE_ADDRESS
		{
			CLOCK_GEN = 0xd2,		//822-10001A, for Clock Generator 9LPRS477CKLFT

			/// <summary>
			/// VOL1 and REFVOL5 share slave 128 and go to isl95858.setVolReg on ports 0 and 1. The
			/// constructor's CheckSupport(0x80, 0) and getVol's getVolReg calls use the same
			/// literal values.
			/// </summary>
			VOL1_SLV = 128,//0x80
			VOL1_PORT = 0,

			VOL2_SLV = 32,//0x20
			VOL2_PORT = 1,

			VOL3_SLV = 32,//0x20
			VOL3_PORT = 2,

			VOL4_SLV = 42,//0x2A
			VOL4_PORT = 2,

			VOL5_SLV = 38,//0x26
			VOL5_PORT = 3,

			VOL6_SLV = 38,//0x26
			VOL6_PORT = 1,

			REFVOL1_SLV = 40,//0x28
			REFVOL1_PORT = 3,

			REFVOL2_SLV = 40,//0x28
			REFVOL2_PORT = 1,

			REFVOL3_SLV = 40,
			REFVOL3_PORT = 2,

			REFVOL4_SLV = 42,
			REFVOL4_PORT = 1,

			REFVOL5_SLV = 128,//0x80
			REFVOL5_PORT = 1,

			REFVOL6_SLV = 42,
			REFVOL6_PORT = 3,

			REFVOL7_SLV = 38,
			REFVOL7_PORT = 2,

			REFVOL8_SLV = 32,//0x20
			REFVOL8_PORT = 3,

			HW_MONITOR2 = 0x5C,
			HW_MONITOR3 = 0x5A,
		}
		#endregion === Slave Address & Device Port Definition ===

		#region === Voltage Threshold Definition ===


		/// <summary>
		/// Limits are in the same units as the vt voltage lists, so Vol1_Upper 136000 corresponds
		/// to 1.36 after getVol's division by 100000. The FSB bounds are compared directly with
		/// vt.FSB entries. IsWarningLevel warns when a value is at or above Upper, and
		/// getWarningLevel turns the limits into list positions.
		/// </summary>
		private enum VOLTAGE_THRESHOLD
		{
			FSB_Upper = 103,
			FSB_Lower = 97,

			Vol1_Upper = 136000,
			Vol1_Lower = 0,

			Vol2_Upper = 121000,
			Vol2_Lower = 0,

			Vol3_Upper = 116000,
			Vol3_Lower = 0,

			Vol4_Upper = 131000,
			Vol4_Lower = 0,

			Vol5_Upper = 131000,
			Vol5_Lower = 0,

			Vol6_Upper = 180000,
			Vol6_Lower = 0,

			RefVol_Upper = 281000,
			RefVol_Lower = 0,

			RefVol2_Upper = 81000,
			RefVol2_Lower = 0,

			RefVol3_Upper = 81000,
			RefVol3_Lower = 0,

			RefVol4_Upper = 131000,
			RefVol4_Lower = 0,

			RefVol5_Upper = 136000,
			RefVol5_Lower = 0,

			RefVol6_Upper = 131000,
			RefVol6_Lower = 0,

			RefVol7_Upper = 121000,
			RefVol7_Lower = 0,

			RefVol8_Upper = 131000,
			RefVol8_Lower = 0,

			VolOffset1_Upper = 5000,
			VolOffset1_Lower = 0,

			VolOffset2_Upper = 5000,
			VolOffset2_Lower = 0,

			VolOffset3_Upper = 10000,
			VolOffset3_Lower = 0,

			VolOffset4_Upper = 20000,
			VolOffset4_Lower = 0,

			VolOffset5_Upper = 20000,
			VolOffset5_Lower = 0,

			VolOffset6_Upper = 20000,
			VolOffset6_Lower = 0,

		}

		#endregion === Voltage Threshold Definition ===


		//contructor
		public MS7982_2()
		{
			// The INI file holds the VOL/CPU and VOL/GPU flags. setVol writes them as "on", and
			// getVol reads them to decide whether to use the BIOS value.
			read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
			// bSupportISL chooses, for items 6 and 17, between the isl95858 register path and the
			// BIOS/offset path, in both getVol and setVol.
			bSupportISL = isl95858.CheckSupport(0x80, 0);

			int ithreads = 28;
			System.Action<int> aParallelLoop =
				(i) =>
				{
					// Casting i to Mainboard.SYSTEMINFOR gives the enum member name for the log
					// line; an index with no member logs as the bare number.
					Class_LogMessage.WriteLog(String.Format("Motherboard-{0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
					buildTable(i);
				};

			// Parallel.For runs buildTable for indices 0 through 27 concurrently and in no fixed
			// order. It returns only after every iteration finishes, so the tables exist before
			// the fan fields below are set.
			Parallel.For(0, ithreads, aParallelLoop);

			// No other method in this file reads these fan address, bank, speed and default
			// fields.
			nSysFan1 = 0xC0;//address.
			nSysFan2 = 0xC4;

			nSysFan1_Bank = 1;
			nSysFan2_Bank = 3;


			nSysFan1_Speed = 1;
			nSysFan2_Speed = 17;


			nDefaultSysFan_1 = 0x00;	//Bank: 1, Register: 0x00
			nDefaultSysFan_2 = 0x12;	//Bank: 3, Register: 0x12

			nDefaultSysFanSpeed_1 = 0x36;
			nDefaultSysFanSpeed_2 = 0x38;
		}

		/// <summary>
		/// Hands automatic fan mode to the Super I/O service. setAutoFanEnd is its counterpart and
		/// returns that service's result.
		/// </summary>
		public override void setAutoFan()
		{
			Class_PELRAVELSuperIOService.hw_setnAutoFan4();
		}

		public override bool setAutoFanEnd()
		{
			return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
		}

		/// <summary>
		/// Returns the item's value divided by 100000 and sets pos1 to its list position, which is
		/// -1 when a lookup misses. When bHWAction is false, or SystemInfor hides the item, no
		/// hardware is read and the cached m_* field is returned unchanged. For example, a cached
		/// m_Vol2 of 110000 returns 1.1.
		/// </summary>
		public override float getVol(int Vol, ref int pos1, bool bHWAction=false)
		{
			float ret = 0;
			byte val1 = 0;

			List<string> readBIOSCmd = new List<string>();
			String val = "";
			Boolean bfind = false;
			int iRetry;
			// pos1 stays 0 for unhandled items and for calls that skip the hardware read.
			pos1 = 0;

			switch(Vol)
			{
				// A ring ratio of 0 or 83 is looked up as -1. pos1 becomes -1 when the value is
				// absent from vt.RingRatio, and this case returns the position rather than a
				// voltage.
				case 3:		//Ring Ratio		
					if (bHWAction && SystemInfor(3) != "")
					{
						float GTRatio = getRingsetMutilper(true);
						float Data_Ring = (GTRatio == 0 || GTRatio == 83) ? -1 : GTRatio;
						pos1 = vt.RingRatio.IndexOf(Data_Ring);

					}
					ret = pos1;
					break;
				case 6:		//Vol1
					if (bHWAction && SystemInfor(6) != "")
					{
						// The ISL register value is matched exactly, so pos1 is -1 unless the
						// value is one of the 500-step table entries.
						if (bSupportISL)
						{
							m_Vol1 = isl95858.getVolReg(0x80, 0);
							pos1 = vt.Vol1.IndexOf(m_Vol1);

						}
						else
						{
							// The flag reads "on" once setVol has written a core voltage through
							// setVol1. From then on the BIOS value is skipped and getVCoreOffset()
							// is used.
							if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
							{
								// The BIOS value is parsed and multiplied by 100 to reach table
								// units, so 1200 becomes 120000. A zero, negative, missing or
								// unparsable value falls back to getVCoreOffset().
								val = Class_MSIBIOSDataService.GetBIOSC(ref readBIOSCmd, "CPU Core Voltage ", "Overclocking", ref bfind, "false", "", 1);
								if (bfind)
								{
									try
									{
										int i_val = (int)Class_LogMessage.StringToInt(val);
										m_Vol1 = (i_val > 0) ? i_val * 100 : getVCoreOffset();
									}
									catch (Exception)
									{
										m_Vol1 = getVCoreOffset();
									}
								}
								else
								{
									m_Vol1 = getVCoreOffset();
								}
							}
							else
							{
								m_Vol1 = getVCoreOffset();
							}

							// Snaps the value to the table entry that sorts first by
							// GetVoltageDiscount against m_Vol1, then stores that entry back into
							// m_Vol1 so the result matches a selectable position. OrderBy needs
							// vt.Vol1 to be non-empty, and buildTable fills it when item 6 is
							// visible.
							pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());

							if (pos1 >= 0 && pos1 < vt.Vol1.Count) m_Vol1 = vt.Vol1[pos1];
						}
					}
					ret = m_Vol1;
					break;

				case 7:		//Vol2
					if (bHWAction && SystemInfor(7) != "")
					{
						val1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));

						// vt.Vol2 stores code 0x80 (value 110000) for a register that holds 0, so
						// a read of 0 is mapped to 0x80 first. This mirrors setVol, which writes 0
						// for a 0x80 code.
						if (val1 == 0) val1 = 0x80;

						pos1 = vt.Vol2ToSMBVal.IndexOf(val1);
						if (pos1 >= 0 && pos1 < vt.Vol2.Count()) m_Vol2 = vt.Vol2[pos1];
					}
					ret = m_Vol2;
					break;

				case 8:		//Vol3
					if (bHWAction && SystemInfor(8) != "")
					{
						val1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));

						// The opposite mapping applies here: vt.Vol3 stores code 0 for 95000, so a
						// read of 0x80 is folded onto 0 before the lookup.
						if (val1 == 0x80) val1 = 0;

						pos1 = vt.Vol3ToSMBVal.IndexOf(val1);
						// When the code is not in the table, pos1 is -1 and the previous m_Vol3 is
						// returned.
						if (pos1 >= 0 && pos1 < vt.Vol3.Count()) m_Vol3 = vt.Vol3[pos1];
					}
					ret = m_Vol3;
					break;

				case 9:		//Vol4
					if (bHWAction && SystemInfor(9) != "")
					{
						val1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));

						// Uses the same 0x80-to-0 folding as Vol3; code 0 sits at position 40 with
						// value 100000.
						if (val1 == 0x80) val1 = 0;

						pos1 = vt.Vol4ToSMBVal.IndexOf(val1);
						if (pos1 >= 0 && pos1 < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos1];
					}
					ret = m_Vol4;
					break;

				case 10:	//Vol5
					if (bHWAction && SystemInfor(10) != "")
					{
						val1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));

						// Code 0 is position 15 of vt.Vol5, with value 150000.
						if (val1 == 0x80) val1 = 0;

						pos1 = vt.Vol5ToSMBVal.IndexOf(val1);
						if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
					}
					ret = m_Vol5;
					break;

				case 11:	//Vol6
					if (bHWAction && SystemInfor(11) != "")
					{
						val1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));

						// Uses the 0-to-0x80 mapping: code 0x80 is position 15, value 150000.
						// buildRefVolTable2 and setVol case 11 both call this case to learn the
						// current position.
						if (val1 == 0) val1 = 0x80;

						pos1 = vt.Vol6ToSMBVal.IndexOf(val1);
						if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
					}
					ret = m_Vol6;
					break;

				case 13:	//RefVol1
					if (bHWAction && SystemInfor(13) != "")
					{
						val1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));

						// Code 0 sits at position 126 of vt.DDRRef, with value 250000.
						if (val1 == 0x80) val1 = 0;

						pos1 = vt.DDRRefToSMBVal.IndexOf(val1);
						if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
					}
					ret = m_RefVol1;
					break;

				case 14:	//RefVol2
					if (bHWAction && SystemInfor(14) != "")
					{
						val1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));

						// The upper half of vt.DDRRef2 starts at code 128, so a read of 0 maps to
						// that first upper entry, which equals half the DRAM voltage used when the
						// table was built.
						if (val1 == 0) val1 = 0x80;

						pos1 = vt.DDRRef2ToSMBVal.IndexOf(val1);
						if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol2 = vt.DDRRef2[pos1];
					}
					ret = m_RefVol2;
					break;

				case 15:	//RefVol3, shares the RefVol2 table
					if (bHWAction && SystemInfor(15) != "")
					{
						val1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));

						if (val1 == 0) val1 = 0x80;

						pos1 = vt.DDRRef2ToSMBVal.IndexOf(val1);
						if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol3 = vt.DDRRef2[pos1];
					}
					ret = m_RefVol3;
					break;

				case 16:	//RefVol4
					if (bHWAction && SystemInfor(16) != "")
					{
						val1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));

						// In vt.DDRRef4, codes 168 down to 129 map to 60000 to 99000 and codes 0
						// to 100 map to 100000 to 200000.
						if (val1 == 0x80) val1 = 0;

						pos1 = vt.DDRRef4ToSMBVal.IndexOf(val1);
						if (pos1 >= 0 && pos1 < vt.DDRRef4.Count()) m_RefVol4 = vt.DDRRef4[pos1];
					}
					ret = m_RefVol4;
					break;

				case 17:	//RefVol5
					if (bHWAction && SystemInfor(17) != "")
					{
						// Uses ISL port 1 at the same literal slave 0x80 as Vol1, and again
						// matches exactly.
						if (bSupportISL)
						{
							m_RefVol5 = isl95858.getVolReg(0x80, 1);
							pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
						}
						else
						{
							// Follows the Vol1 path for the GT voltage: the VOL/GPU flag, the BIOS
							// value times 100, the getGTOffset() fallback, then snapping to the
							// nearest vt.DDRRef5 entry.
							if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
							{
								val = Class_MSIBIOSDataService.GetBIOSC(ref readBIOSCmd, "CPU GT Voltage ", "Overclocking", ref bfind, "false", "", 1);
								if (bfind)
								{
									try
									{
										int i_val = (int)Class_LogMessage.StringToInt(val);
										m_RefVol5 = (i_val > 0) ? i_val * 100 : getGTOffset();
									}
									catch (Exception)
									{
										m_RefVol5 = getGTOffset();
									}
								}
								else
								{
									m_RefVol5 = getGTOffset();
								}
							}
							else
							{
								m_RefVol5 = getGTOffset();
							}

							pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());

							if (pos1 >= 0 && pos1 < vt.DDRRef5.Count) m_RefVol5 = vt.DDRRef5[pos1];
						}
					}
					ret = m_RefVol5;
					break;

				case 18:	//RefVol6
					if (bHWAction && SystemInfor(18) != "")
					{
						val1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));

						// RefVol6, RefVol7 and RefVol8 use the same code layout and 0x80-to-0
						// folding as Vol4.
						if (val1 == 0x80) val1 = 0;

						pos1 = vt.DDRRef6ToSMBVal.IndexOf(val1);
						if (pos1 >= 0 && pos1 < vt.DDRRef6.Count()) m_RefVol6 = vt.DDRRef6[pos1];
					}
					ret = m_RefVol6;
					break;

				case 19:	//RefVol7
					if (bHWAction && SystemInfor(19) != "")
					{
						val1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));

						if (val1 == 0x80) val1 = 0;

						pos1 = vt.DDRRef7ToSMBVal.IndexOf(val1);
						if (pos1 >= 0 && pos1 < vt.DDRRef7.Count()) m_RefVol7 = vt.DDRRef7[pos1];
					}
					ret = m_RefVol7;
					break;

				case 20:	//RefVol8
					if (bHWAction && SystemInfor(20) != "")
					{
						val1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));

						if (val1 == 0x80) val1 = 0;

						pos1 = vt.DDRRef8ToSMBVal.IndexOf(val1);
						if (pos1 >= 0 && pos1 < vt.DDRRef8.Count()) m_RefVol8 = vt.DDRRef8[pos1];
					}
					ret = m_RefVol8;
					break;

				case 23:	//VolOffset1
					if (bHWAction && SystemInfor(23) != "")
					{
						// getVolOffset takes index 0 for item 23, 2 for item 24, 1 for item 25,
						// and 3, 4 and 5 for items 26 to 28. setVol passes the same indices to
						// setVolOffset, so the two mappings must stay in step.
						m_VolOffset1 = getVolOffset(0);
						// The offset tables hold i * 100 for i from 0 to 990, so only multiples of
						// 100 up to 99000 match; any other value leaves pos1 at -1.
						pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
					}
					ret = m_VolOffset1;
					break;

				case 24:	//VolOffset2
					if (bHWAction && SystemInfor(24) != "")
					{
						m_VolOffset2 = getVolOffset(2);
						pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
					}
					ret = m_VolOffset2;
					break;

				case 25:	//VolOffset3
					if (bHWAction && SystemInfor(25) != "")
					{
						m_VolOffset3 = getVolOffset(1);
						pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
					}
					ret = m_VolOffset3;
					break;

				case 26:	//VolOffset4
					if (bHWAction && SystemInfor(26) != "")
					{
						m_VolOffset4 = getVolOffset(3);
						pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
					}
					ret = m_VolOffset4;
					break;

				case 27:	//VolOffset5
					if (bHWAction && SystemInfor(27) != "")
					{
						m_VolOffset5 = getVolOffset(4);
						pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
					}
					ret = m_VolOffset5;
					break;

				case 28:	//VolOffset6
					if (bHWAction && SystemInfor(28) != "")
					{
						m_VolOffset6 = getVolOffset(5);
						pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
					}
					ret = m_VolOffset6;
					break;

				case 38:	//HW monitor voltage 1
					if (bHWAction && SystemInfor(38) != "")
					{
						// Reads the Super I/O voltage register directly. The result is multiplied
						// by 100, so the shared division by 100000 yields reading / 1000; a
						// reading of 1250 returns 1.25.
						m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
					}
					ret = m_HWVol1 * 100;
					break;

				case 39:	//HW monitor voltage 2
					if (bHWAction && SystemInfor(39) != "")
					{
						iRetry = 0;
						// Retries until the reading is positive, with at most seven reads: iRetry
						// values 0 through 6 each read once, and the seventh read breaks out. The
						// doubled value is what gets cached.
						do
						{
							m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
							if (iRetry > 5) break;
							iRetry++;
						} while (m_HWVol2 <= 0);
					}
					ret = m_HWVol2 * 100;
					break;

				case 40:	//HW monitor voltage 3
					if (bHWAction && SystemInfor(40) != "")
					{
						iRetry = 0;
						do
						{
							m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
							if (iRetry > 5) break;
							iRetry++;
						} while (m_HWVol3 <= 0);
					}
					ret = m_HWVol3 * 100;
					break;

				case 41:	//HW monitor voltage 4
					if (bHWAction && SystemInfor(41) != "")
					{
						iRetry = 0;
						do
						{
							m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
							if (iRetry > 5) break;
							iRetry++;
						} while (m_HWVol4 <= 0);
					}
					ret = m_HWVol4 * 100;
					break;

				case 42:	//HW monitor voltage 5
					if (bHWAction && SystemInfor(42) != "")
					{
						iRetry = 0;
						do
						{
							// This reading is also doubled before caching, as in item 39.
							m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
							if (iRetry > 5) break;
							iRetry++;
						} while (m_HWVol5 <= 0);
					}
					ret = m_HWVol5 * 100;
					break;

				case 43:	//HW monitor voltage 6
					if (bHWAction && SystemInfor(43) != "")
					{
						iRetry = 0;
						do
						{
							// Items 40, 43 and 44 read the same register under the same retry rule
							// but cache the result in separate fields.
							m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
							if (iRetry > 5) break;
							iRetry++;
						} while (m_HWVol6 <= 0);
					}
					ret = m_HWVol6 * 100;
					break;

				case 44:	//HW monitor voltage 7
					if (bHWAction && SystemInfor(44) != "")
					{
						iRetry = 0;
						do
						{
							m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
							if (iRetry > 5) break;
							iRetry++;
						} while (m_HWVol7 <= 0);
					}
					ret = m_HWVol7 * 100;
					break;
			}

			// Every case shares this scaling, and an unhandled index returns 0.
			return ret / 100000;
		}

		/// <summary>
		/// Returns the list position of each item's default value as a double. The result is -1
		/// when that value is not in the table, and also -1 for unhandled indices. The positions
		/// are the same ones setVol accepts.
		/// </summary>
		public override double getVolDefault(int Vol)
		{
			double ret = -1;

			switch (Vol)
			{
				case 3:		//Ring Ratio
					float fRing = getDefaultRingMutilper();
					// A ring default of 0 or 83 maps to position 0 without a lookup.
					if ((int)fRing == 0 || (int)fRing == 83)
						ret = 0;
					else
						ret = vt.RingRatio.IndexOf((int)fRing);
					break;

				case 4:		//CPU Ratio
					int nMaxRatio = 0;
					int nMinRatio = 0;
					// The default CPU ratio is the highest non-turbo ratio reported by the CPU
					// service.
					Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref nMaxRatio, ref nMinRatio);
					ret = vt.Multiplier.IndexOf(nMaxRatio);
					break;

				case 0:		//GPU Ratio
					// SystemInfor(1) is always "1" here, so the GPU ratio is always read with
					// readMemory at a fixed address and looked up in vt.GPURatio.
					if (SystemInfor(1) != "")
					{
						int nGPURatio = Class_PELRAVELCommService.readMemory(0xFED15998);
						ret = Convert.ToDouble(vt.GPURatio.IndexOf(nGPURatio));
					}
					break;

				case 6:
					long lVol1Default = 120000;
					// buildVolTable1 puts -1 at index 0, so once the table is built the default
					// becomes -1 and resolves to position 0. The value 120000 itself would be
					// position 121.
					if (vt.Vol1[0] < 0) lVol1Default = -1;
					ret = vt.Vol1.IndexOf(lVol1Default);
					break;

				case 7:
					// These defaults are the positions of the codes that stand for register 0:
					// 0x80 in Vol2 (position 50, 110000), 0 in Vol3 (35, 95000), Vol4 (40, 100000)
					// and Vol5 (15, 150000), 0x80 in Vol6 (15, 150000), and 0 in DDRRef (126,
					// 250000).
					ret = vt.Vol2ToSMBVal.IndexOf(0x80);
					break;

				case 8:
					ret = vt.Vol3ToSMBVal.IndexOf(0);
					break;

				case 9:
					ret = vt.Vol4ToSMBVal.IndexOf(0);
					break;

				case 10:
					ret = vt.Vol5ToSMBVal.IndexOf(0);
					break;

				case 11:
					ret = vt.Vol6ToSMBVal.IndexOf(0x80);
					break;

				case 13:
					ret = vt.DDRRefToSMBVal.IndexOf(0);
					break;

				case 14:
				case 15:
					// Items 14 and 15 share the vt.DDRRef2 code list. Code 0x80 is position 126
					// when half the DRAM voltage is 75000, as traced in buildRefVolTable2.
					ret = vt.DDRRef2ToSMBVal.IndexOf(0x80);
					break;

				case 16:
					ret = vt.DDRRef4ToSMBVal.IndexOf(0);
					break;

				case 17:
					long lRefVol5Default = 100000;
					// vt.DDRRef5 has the same -1 head as vt.Vol1, so this default resolves to
					// position 0.
					if (vt.DDRRef5[0] < 0) lRefVol5Default = -1;
					ret = vt.DDRRef5.IndexOf(lRefVol5Default);
					break;

				case 18:
					ret = vt.DDRRef6ToSMBVal.IndexOf(0);
					break;

				case 19:
					ret = vt.DDRRef7ToSMBVal.IndexOf(0);
					break;

				case 20:
					ret = vt.DDRRef8ToSMBVal.IndexOf(0);
					break;

				case 23:
				case 24:
				case 25:
				case 26:
				case 27:
				case 28:
					// All six offset items default to the position of 0 in vt.VolOffset2, which is
					// position 0.
					ret = vt.VolOffset2.IndexOf(0);
					break;
			}

			return ret;
		}

		/// <summary>
		/// Returns true when the value at pos is at or above the item's Upper limit, or, for item
		/// 5, outside FSB_Lower to FSB_Upper. pos indexes the list directly, so it must be a valid
		/// position. For example, vt.Vol1 position 153 holds 136000, equal to Vol1_Upper, so it
		/// warns.
		/// </summary>
		public override bool IsWarningLevel(int pos, int Vtype)
		{
			bool bWarning = false;

			switch (Vtype)
			{
				case 5:
					if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower) bWarning = true;
					break;
				case 6:
					if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper) bWarning = true;
					break;
				case 7:
					if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper) bWarning = true;
					break;
				case 8:
					if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper) bWarning = true;
					break;
				case 9:
					if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper) bWarning = true;
					break;
				case 10:
					if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper) bWarning = true;
					break;
				case 11:
					if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper) bWarning = true;
					break;
				case 13:
					if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper) bWarning = true;
					break;
				case 14:
				case 15:
					if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper) bWarning = true;
					break;
				case 16:
					if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper) bWarning = true;
					break;
				case 17:
					if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper) bWarning = true;
					break;
				case 18:
					if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper) bWarning = true;
					break;
				case 19:
					if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper) bWarning = true;
					break;
				case 20:
					if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper) bWarning = true;
					break;
				case 23:
				case 24:
					// Items 23 and 24 are checked against VolOffset2_Upper, and items 26 to 28
					// share the VolOffset4 limit.
					if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper) bWarning = true;
					break;
				case 25:
					if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper) bWarning = true;
					break;
				case 26:
				case 27:
				case 28:
					if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper) bWarning = true;
					break;
			}

			return bWarning;
		}

		/// <summary>
		/// Picks the entry that sorts first by GetVoltageDiscount against lLimit, casts it to int,
		/// and returns its position, or nNotFound when that value is absent. table must be
		/// non-empty, because First() throws on an empty sequence.
		/// </summary>
		private int getWarningMaxIndex(List<long> table, long lLimit, int nNotFound)
		{
			int nNearest = (int)table.OrderBy(p => GetVoltageDiscount(lLimit, p)).First();
			return table.IndexOf(nNearest) > -1 ? table.IndexOf(nNearest) : nNotFound;
		}

		/// <summary>
		/// Reports, as list positions, where the item's warning range begins. minIndex is 0 for
		/// every item except the base clock, and maxIndex is the position nearest the Upper
		/// threshold. An unhandled index leaves both values untouched.
		/// </summary>
		public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
		{
			switch (Vtype)
			{
				case 5:
					// For the base clock, the positions of exactly 97 and 103 are used, falling
					// back to the first and last positions when those values are absent.
					minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
					maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
					break;
				case 6:
					maxIndex = getWarningMaxIndex(vt.Vol1, (int)VOLTAGE_THRESHOLD.Vol1_Upper, 0);
					minIndex = 0;
					break;
				case 7:
					maxIndex = getWarningMaxIndex(vt.Vol2, (int)VOLTAGE_THRESHOLD.Vol2_Upper, 0);
					minIndex = 0;
					break;
				case 8:
					maxIndex = getWarningMaxIndex(vt.Vol3, (int)VOLTAGE_THRESHOLD.Vol3_Upper, 0);
					minIndex = 0;
					break;
				case 9:
					maxIndex = getWarningMaxIndex(vt.Vol4, (int)VOLTAGE_THRESHOLD.Vol4_Upper, 0);
					minIndex = 0;
					break;
				case 10:
					maxIndex = getWarningMaxIndex(vt.Vol5, (int)VOLTAGE_THRESHOLD.Vol5_Upper, 0);
					minIndex = 0;
					break;
				case 11:
					maxIndex = getWarningMaxIndex(vt.Vol6, (int)VOLTAGE_THRESHOLD.Vol6_Upper, 0);
					minIndex = 0;
					break;
				case 13:
					maxIndex = getWarningMaxIndex(vt.DDRRef, (int)VOLTAGE_THRESHOLD.RefVol_Upper, 0);
					minIndex = 0;
					break;
				case 14:
				case 15:
					maxIndex = getWarningMaxIndex(vt.DDRRef2, (int)VOLTAGE_THRESHOLD.RefVol2_Upper, 0);
					minIndex = 0;
					break;
				case 16:
					maxIndex = getWarningMaxIndex(vt.DDRRef4, (int)VOLTAGE_THRESHOLD.RefVol4_Upper, 0);
					minIndex = 0;
					break;
				case 17:
					maxIndex = getWarningMaxIndex(vt.DDRRef5, (int)VOLTAGE_THRESHOLD.RefVol5_Upper, 0);
					minIndex = 0;
					break;
				case 18:
					maxIndex = getWarningMaxIndex(vt.DDRRef6, (int)VOLTAGE_THRESHOLD.RefVol6_Upper, 0);
					minIndex = 0;
					break;
				case 19:
					maxIndex = getWarningMaxIndex(vt.DDRRef7, (int)VOLTAGE_THRESHOLD.RefVol7_Upper, 0);
					minIndex = 0;
					break;
				case 20:
					maxIndex = getWarningMaxIndex(vt.DDRRef8, (int)VOLTAGE_THRESHOLD.RefVol8_Upper, 0);
					minIndex = 0;
					break;
				case 23:
				case 24:
					// Offset items fall back to the last position when no match is found, whereas
					// voltage items fall back to position 0.
					maxIndex = getWarningMaxIndex(vt.VolOffset1, (int)VOLTAGE_THRESHOLD.VolOffset1_Upper, vt.VolOffset1.Count - 1);
					minIndex = 0;
					break;
				case 25:
					maxIndex = getWarningMaxIndex(vt.VolOffset3, (int)VOLTAGE_THRESHOLD.VolOffset3_Upper, vt.VolOffset3.Count - 1);
					minIndex = 0;
					break;
				case 26:
				case 27:
				case 28:
					maxIndex = getWarningMaxIndex(vt.VolOffset4, (int)VOLTAGE_THRESHOLD.VolOffset4_Upper, vt.VolOffset4.Count - 1);
					minIndex = 0;
					break;
			}
		}

		/// <summary>
		/// Fills vt.Vol1 with -1 followed by 60000 to 155000 in steps of 500: 191 values after the
		/// -1, 192 entries in all. The loop stops only when lVol equals lEnd exactly, so lEnd -
		/// lStart must stay a multiple of 500. This table has no code list; positions go straight
		/// to setVol1 or to the ISL register.
		/// </summary>
		private void buildVolTable1()
		{
			long lStart = 60000;
			long lEnd = 155000;
			long lVol = 0;
			int nStep = 0;

			vt.Vol1.Add(-1);
			do
			{
				lVol = lStart + 500L * nStep;
				vt.Vol1.Add(lVol);
				nStep++;
			} while (lVol != lEnd);
		}

		/// <summary>
		/// Builds two parallel lists. Codes 50 down to 1 give 60000 to 109000, and codes 128 to 218
		/// give 110000 to 200000, each step 1000. The first formula reduces to 60000 + (50 - i) *
		/// 1000, so code 1 gives 109000. The 141 values rise steadily with position.
		/// </summary>
		private void buildVolTable2()
		{
			for (int i = 50; i >= 1; i--)
			{
				vt.Vol2ToSMBVal.Add(i);
				vt.Vol2.Add(60000L + Math.Abs((i - 50L) * 49000L / -49L));
			}
			for (int i = 128; i <= 218; i++)
			{
				vt.Vol2ToSMBVal.Add(i);
				vt.Vol2.Add(110000L + Math.Abs((i - 128L) * 90000L / 90L));
			}
		}

		/// <summary>
		/// Codes 163 down to 129 give 60000 to 94000, then codes 0 to 105 give 95000 to 200000, at
		/// 1000 per step; code 0 is position 35.
		/// </summary>
		private void buildVolTable3()
		{
			for (int i = 163; i >= 129; i--)
			{
				vt.Vol3ToSMBVal.Add(i);
				vt.Vol3.Add(60000L + Math.Abs((i - 163L) * 34000L / -34L));
			}
			for (int i = 0; i <= 105; i++)
			{
				vt.Vol3ToSMBVal.Add(i);
				vt.Vol3.Add(95000L + Math.Abs(i * 105000L / 105L));
			}
		}

		/// <summary>
		/// Codes 168 down to 129 give 60000 to 99000, and codes 0 to 100 give 100000 to 200000.
		/// That makes 141 entries, with code 0 at position 40.
		/// </summary>
		private void buildVolTable4()
		{
			for (int i = 168; i >= 129; i--)
			{
				vt.Vol4ToSMBVal.Add(i);
				vt.Vol4.Add(60000L + Math.Abs((i - 168L) * 39000L / -39L));
			}
			for (int i = 0; i <= 100; i++)
			{
				vt.Vol4ToSMBVal.Add(i);
				vt.Vol4.Add(100000L + Math.Abs(i * 100000L / 100L));
			}
		}

		/// <summary>
		/// Codes 143 down to 129 give 135000 to 149000, and codes 0 to 30 give 150000 to 180000.
		/// That makes 46 entries, with code 0 at position 15.
		/// </summary>
		private void buildVolTable5()
		{
			for (int i = 143; i >= 129; i--)
			{
				vt.Vol5ToSMBVal.Add(i);
				vt.Vol5.Add(135000L + Math.Abs((i - 143L) * 14000L / -14L));
			}
			for (int i = 0; i <= 30; i++)
			{
				vt.Vol5ToSMBVal.Add(i);
				vt.Vol5.Add(150000L + Math.Abs(i * 30000L / 30L));
			}
		}

		/// <summary>
		/// Holds the same values as Vol5, but uses codes 15 down to 1 and 128 to 158, so code 0x80
		/// marks 150000 at position 15.
		/// </summary>
		private void buildVolTable6()
		{
			for (int i = 15; i >= 1; i--)
			{
				vt.Vol6ToSMBVal.Add(i);
				vt.Vol6.Add(135000L + Math.Abs((i - 15L) * 14000L / -14L));
			}
			for (int i = 128; i <= 158; i++)
			{
				vt.Vol6ToSMBVal.Add(i);
				vt.Vol6.Add(150000L + Math.Abs((i - 128L) * 30000L / 30L));
			}
		}

		/// <summary>
		/// Stores code i and value i * 100 for i from 0 to 990, giving 991 entries from 0 to 99000.
		/// The offset builders below are identical, and each fills its own pair of lists.
		/// </summary>
		private void buildVolOffsetTable1()
		{
			for (int i = 0; i <= 990; i++)
			{
				vt.VolOffset1ToSMBVal.Add(i);
				vt.VolOffset1.Add(i * 100L);
			}
		}

		private void buildVolOffsetTable2()
		{
			for (int i = 0; i <= 990; i++)
			{
				vt.VolOffset2ToSMBVal.Add(i);
				vt.VolOffset2.Add(i * 100L);
			}
		}

		private void buildVolOffsetTable3()
		{
			for (int i = 0; i <= 990; i++)
			{
				vt.VolOffset3ToSMBVal.Add(i);
				vt.VolOffset3.Add(i * 100L);
			}
		}

		private void buildVolOffsetTable4()
		{
			for (int i = 0; i <= 990; i++)
			{
				vt.VolOffset4ToSMBVal.Add(i);
				vt.VolOffset4.Add(i * 100L);
			}
		}

		private void buildVolOffsetTable5()
		{
			for (int i = 0; i <= 990; i++)
			{
				vt.VolOffset5ToSMBVal.Add(i);
				vt.VolOffset5.Add(i * 100L);
			}
		}

		private void buildVolOffsetTable6()
		{
			for (int i = 0; i <= 990; i++)
			{
				vt.VolOffset6ToSMBVal.Add(i);
				vt.VolOffset6.Add(i * 100L);
			}
		}

		/// <summary>
		/// Fills the vt lists for one item index. Ratio tables come from the CPU object and are
		/// skipped when already filled, while the FSB table is rebuilt on every call. Voltage
		/// tables are built only when SystemInfor shows the item, the same test getVol and setVol
		/// apply before touching them. buildRefVolTable2 also reads the current DRAM position
		/// through getVol(11).
		/// </summary>
		private void buildTable(int Vol)
		{
			switch (Vol)
			{
				case 0:
					if (vt.GPURatio.Count == 0) this.CPU.BuildGPURatioTable(ref vt.GPURatio);
					break;
				case 3:
					if (vt.RingRatio.Count == 0) this.CPU.BuildRingRatioTable(ref vt.RingRatio);
					break;
				case 4:
					if (vt.Multiplier.Count == 0) this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
					break;
				case 5:
					this.CPU.BuildFSBTable(ref vt.FSB);
					break;
				case 6:
					if (SystemInfor(6) != "") buildVolTable1();
					break;
				case 7:
					if (SystemInfor(7) != "") buildVolTable2();
					break;
				case 8:
					if (SystemInfor(8) != "") buildVolTable3();
					break;
				case 9:
					if (SystemInfor(9) != "") buildVolTable4();
					break;
				case 10:
					if (SystemInfor(10) != "") buildVolTable5();
					break;
				case 11:
					if (SystemInfor(11) != "") buildVolTable6();
					break;
				case 13:
					if (SystemInfor(13) != "") buildRefVolTable();
					break;
				case 14:
					if (SystemInfor(14) != "") buildRefVolTable2();
					break;
				case 15:
					if (SystemInfor(15) != "") buildRefVolTable3();
					break;
				case 16:
					if (SystemInfor(16) != "") buildRefVolTable4();
					break;
				case 17:
					if (SystemInfor(17) != "") buildRefVolTable5();
					break;
				case 18:
					if (SystemInfor(18) != "") buildRefVolTable6();
					break;
				case 19:
					if (SystemInfor(19) != "") buildRefVolTable7();
					break;
				case 20:
					if (SystemInfor(20) != "") buildRefVolTable8();
					break;
				case 23:
					if (SystemInfor(23) != "") buildVolOffsetTable1();
					break;
				case 24:
					if (SystemInfor(24) != "") buildVolOffsetTable2();
					break;
				case 25:
					if (SystemInfor(25) != "") buildVolOffsetTable3();
					break;
				case 26:
					if (SystemInfor(26) != "") buildVolOffsetTable4();
					break;
				case 27:
					if (SystemInfor(27) != "") buildVolOffsetTable5();
					break;
				case 28:
					if (SystemInfor(28) != "") buildVolOffsetTable6();
					break;
				// Adds fan threshold labels from "100 rpm" to "5000 rpm", 50 entries.
				case 29:	//Fan threshold
					for (int i = 1; i <= 50; i++)
					{
						csFanThreshold.Add((i * 100) + " rpm");
					}
					break;
				// Both indices append the same four percentage strings, highest first.
				case 52:
				case 53:	//Fan control
					csFanCtl.Add("100");
					csFanCtl.Add("75");
					csFanCtl.Add("50");
					csFanCtl.Add("25");
					break;
			}
		}

		/// <summary>
		/// Codes 254 down to 129 give 124000 to 249000, and codes 0 to 127 give 250000 to 377000,
		/// at 1000 per step. That makes 254 entries, with code 0 at position 126.
		/// </summary>
		private void buildRefVolTable()
		{
			for (int i = 254; i >= 129; i--)
			{
				vt.DDRRefToSMBVal.Add(i);
				vt.DDRRef.Add(124000L + Math.Abs((i - 254L) * 125000L / -125L));
			}
			for (int i = 0; i <= 127; i++)
			{
				vt.DDRRefToSMBVal.Add(i);
				vt.DDRRef.Add(250000L + Math.Abs(i * 127000L / 127L));
			}
		}

		/// <summary>
		/// Builds vt.DDRRef2 around half the current DRAM voltage, in 500 steps from 12000 up to
		/// 123500. The current Vol6 position comes from a hardware read through getVol(11); when
		/// that lookup returns -1, 60000 is used as the half value. Clearing first means a repeat
		/// call replaces the table rather than extending it.
		/// </summary>
		private void buildRefVolTable2()
		{
			int nDramPos = 0;
			getVol(11, ref nDramPos, true);

			long lHalfDram = nDramPos >= 0 ? vt.Vol6[nDramPos] / 2 : 60000L;
			long lLowStart = 1;
			long lLowEnd = lHalfDram - 500;
			long lHighStart = 128;
			long lHighBase = lHalfDram;

			vt.DDRRef2ToSMBVal.Clear();
			vt.DDRRef2.Clear();

			// Example with DRAM at 150000: lHalfDram is 75000, lLowEnd is 74500, and nLowCount is
			// (74500 - 12000) / 500 + 1 = 126. The low loop runs codes 126 down to 1 with values
			// 12000 + (126 - i) * 500, so code 1 is 74500. Codes above 127 are clamped to 127.
			int nLowCount = (int)((lLowEnd - 12000L) / 500L) + 1;
			for (int i = nLowCount; i >= lLowStart; i--)
			{
				vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
				vt.DDRRef2.Add(12000L + Math.Abs((i - nLowCount) * (lLowEnd - 12000L) / (lLowStart - nLowCount)));
			}

			// Continuing the example: nHighEnd is (123500 - 75000) / 500 + 128 = 225, so codes 128
			// to 225 give 75000 to 123500. Code 128 is therefore position 126 and equals half the
			// DRAM voltage. Codes above 254 are clamped to 254.
			int nHighEnd = (int)((123500L - lHighBase) / 500L) + (int)lHighStart;
			for (int i = (int)lHighStart; i <= nHighEnd; i++)
			{
				vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
				vt.DDRRef2.Add(lHighBase + Math.Abs((i - lHighStart) * (123500L - lHighBase) / (nHighEnd - lHighStart)));
			}
		}

		/// <summary>
		/// Uses a fixed 500-step layout: codes 96 down to 1 give 12000 to 59500, and codes 128 to
		/// 255 give 60000 to 123500. getVol and setVol for item 15 look positions up in vt.DDRRef2.
		/// </summary>
		private void buildRefVolTable3()
		{
			for (int i = 96; i >= 1; i--)
			{
				vt.DDRRef3ToSMBVal.Add(i);
				vt.DDRRef3.Add(12000L + Math.Abs((i - 96L) * 47500L / -95L));
			}
			for (int i = 128; i <= 255; i++)
			{
				vt.DDRRef3ToSMBVal.Add(i);
				vt.DDRRef3.Add(60000L + Math.Abs((i - 128L) * 63500L / 127L));
			}
		}

		/// <summary>
		/// Uses the same code and value layout as buildVolTable4; RefVol6, RefVol7 and RefVol8
		/// below repeat it for their own lists.
		/// </summary>
		private void buildRefVolTable4()
		{
			for (int i = 168; i >= 129; i--)
			{
				vt.DDRRef4ToSMBVal.Add(i);
				vt.DDRRef4.Add(60000L + Math.Abs((i - 168L) * 39000L / -39L));
			}
			for (int i = 0; i <= 100; i++)
			{
				vt.DDRRef4ToSMBVal.Add(i);
				vt.DDRRef4.Add(100000L + Math.Abs(i * 100000L / 100L));
			}
		}

		/// <summary>
		/// Has the same -1 head and 60000 to 155000 range as buildVolTable1, with no code list;
		/// positions feed setGTVol or the ISL register.
		/// </summary>
		private void buildRefVolTable5()
		{
			long lStart = 60000;
			long lEnd = 155000;
			long lVol = 0;
			int nStep = 0;

			vt.DDRRef5.Add(-1);
			do
			{
				lVol = lStart + 500L * nStep;
				vt.DDRRef5.Add(lVol);
				nStep++;
			} while (lVol != lEnd);
		}

		private void buildRefVolTable6()
		{
			for (int i = 168; i >= 129; i--)
			{
				vt.DDRRef6ToSMBVal.Add(i);
				vt.DDRRef6.Add(60000L + Math.Abs((i - 168L) * 39000L / -39L));
			}
			for (int i = 0; i <= 100; i++)
			{
				vt.DDRRef6ToSMBVal.Add(i);
				vt.DDRRef6.Add(100000L + Math.Abs(i * 100000L / 100L));
			}
		}

		private void buildRefVolTable7()
		{
			for (int i = 168; i >= 129; i--)
			{
				vt.DDRRef7ToSMBVal.Add(i);
				vt.DDRRef7.Add(60000L + Math.Abs((i - 168L) * 39000L / -39L));
			}
			for (int i = 0; i <= 100; i++)
			{
				vt.DDRRef7ToSMBVal.Add(i);
				vt.DDRRef7.Add(100000L + Math.Abs(i * 100000L / 100L));
			}
		}

		private void buildRefVolTable8()
		{
			for (int i = 168; i >= 129; i--)
			{
				vt.DDRRef8ToSMBVal.Add(i);
				vt.DDRRef8.Add(60000L + Math.Abs((i - 168L) * 39000L / -39L));
			}
			for (int i = 0; i <= 100; i++)
			{
				vt.DDRRef8ToSMBVal.Add(i);
				vt.DDRRef8.Add(100000L + Math.Abs(i * 100000L / 100L));
			}
		}

		/// <summary>
		/// Applies the value at position pos of the item's table, so pos must be a valid index of
		/// that table. SystemInfor gates each write, except the GPIO call for items 13 to 15, which
		/// runs first in either case. For register items, a stored code of 0x80 is written as 0,
		/// the reverse of getVol's read mapping.
		/// </summary>
		public override void setVol(int Vol, int pos)
		{
			switch (Vol)
			{
				case 3:
					if (SystemInfor(3) != "") setRingMutilper(vt.RingRatio[pos]);
					break;
				case 6:
					if (SystemInfor(6) != "")
					{
						// The non-ISL path writes the core voltage with setVol1 and applies the
						// same value with setRingVol. It then sets the VOL/CPU flag, after which
						// getVol uses getVCoreOffset() instead of the BIOS value.
						if (bSupportISL)
						{
							isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)vt.Vol1[pos], (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
						}
						else
						{
							setVol1((int)vt.Vol1[pos]);
							setRingVol((int)vt.Vol1[pos]);
							read_INI.IniWriteValue("VOL", "CPU", "on");
						}
					}
					break;
				case 7:
					if (SystemInfor(7) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 0x80 ? 0 : vt.Vol2ToSMBVal[pos]);
					break;
				case 8:
					if (SystemInfor(8) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 0x80 ? 0 : vt.Vol3ToSMBVal[pos]);
					break;
				case 9:
					if (SystemInfor(9) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 0x80 ? 0 : vt.Vol4ToSMBVal[pos]);
					break;
				case 10:
					if (SystemInfor(10) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 0x80 ? 0 : vt.Vol5ToSMBVal[pos]);
					break;
				case 11:
					if (SystemInfor(11) != "")
					{
						// Reads the present DRAM position, then walks toward pos by at most 5
						// positions per write, which is 5000 in vt.Vol6 units. Going from 10 to 23
						// writes at 15, 20 and 23. When the current code is not in the table, the
						// walk starts at pos and makes a single write; a pos equal to the current
						// position also writes once.
						int nCurPos = 0;
						getVol(11, ref nCurPos, true);
						if (nCurPos < 0) nCurPos = pos;

						// step towards the target in increments of at most 5 positions
						if (pos >= nCurPos)
						{
							do
							{
								nCurPos = pos > nCurPos + 5 ? nCurPos + 5 : pos;
								Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[nCurPos] == 0x80 ? 0 : vt.Vol6ToSMBVal[nCurPos]);
							} while (pos != nCurPos);
						}
						else
						{
							do
							{
								nCurPos = pos < nCurPos - 5 ? nCurPos - 5 : pos;
								Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[nCurPos] == 0x80 ? 0 : vt.Vol6ToSMBVal[nCurPos]);
							} while (pos != nCurPos);
						}
					}
					break;
				case 13:
					// Items 13, 14 and 15 each set the same GPIO output before their register
					// write.
					Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
					if (SystemInfor(13) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 0x80 ? 0 : vt.DDRRefToSMBVal[pos]);
					break;
				case 14:
					Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
					if (SystemInfor(14) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
					break;
				case 15:
					Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
					// Item 15 writes to its own slave and port but takes its code from vt.DDRRef2.
					if (SystemInfor(15) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
					break;
				case 16:
					if (SystemInfor(16) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef4ToSMBVal[pos]);
					break;
				case 17:
					if (SystemInfor(17) != "")
					{
						if (bSupportISL)
						{
							isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)vt.DDRRef5[pos], (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
						}
						else
						{
							// The non-ISL GT path calls setGTVol and then sets the VOL/GPU flag,
							// which makes getVol use getGTOffset() from then on.
							setGTVol((int)vt.DDRRef5[pos]);
							read_INI.IniWriteValue("VOL", "GPU", "on");
						}
					}
					break;
				case 18:
					if (SystemInfor(18) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef6ToSMBVal[pos]);
					break;
				case 19:
					if (SystemInfor(19) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef7ToSMBVal[pos]);
					break;
				case 20:
					if (SystemInfor(20) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef8ToSMBVal[pos]);
					break;
				case 23:
					// Offset indices follow the order 0, 2, 1, 3, 4, 5 for items 23 to 28,
					// matching getVol's getVolOffset calls.
					if (SystemInfor(23) != "") setVolOffset(0, (int)vt.VolOffset1[pos]);
					break;
				case 24:
					if (SystemInfor(24) != "") setVolOffset(2, (int)vt.VolOffset2[pos]);
					break;
				case 25:
					if (SystemInfor(25) != "") setVolOffset(1, (int)vt.VolOffset3[pos]);
					break;
				case 26:
					if (SystemInfor(26) != "") setVolOffset(3, (int)vt.VolOffset4[pos]);
					break;
				case 27:
					if (SystemInfor(27) != "") setVolOffset(4, (int)vt.VolOffset5[pos]);
					break;
				case 28:
					if (SystemInfor(28) != "") setVolOffset(5, (int)vt.VolOffset6[pos]);
					break;
			}
		}

		/// <summary>
		/// Returns a label or flag for each item index; an empty string means the item is not
		/// shown, and getVol, setVol and buildTable all test for that. Unhandled indices return an
		/// empty string.
		/// </summary>
		public override string SystemInfor(int info, int index = 0)
		{
			string ret = "";
			byte bFlag;

			switch (info)
			{
				// Indices 68, 70 and 71 to 76 return fixed identification strings or sMB.
				case 71:
					ret = "Intel";
					break;
				case 72:
					ret = sMB;
					break;
				case 73:
					ret = "Intel";
					break;
				case 74:
					ret = sMB;
					break;
				case 75:
					ret = "Nuvoton";
					break;
				case 76:
					ret = "NCT6793D";
					break;
				case 3:
					// Ring ratio is offered only when the CPU mailbox is not locked and the last
					// vt.Multiplier entry equals 83f. This reads vt.Multiplier, so it relies on
					// buildTable(4) having filled that list.
					ret = this.CPU.LockMailBox() ? "" : (vt.Multiplier[vt.Multiplier.Count - 1].Equals(83f) ? "Ring Ratio" : "");
					break;
				case 4:
					ret = this.CPU.LockMailBox() ? "" : "CPU Ratio";
					break;
				case 1:
					ret = "1";
					break;
				case 2:
					ret = "1";
					break;
				case 5:
					// Base clock, core voltage, GT voltage and item 60 appear only when sMB
					// contains "Z1". The tables for items 6 and 17 are built under the same test.
					ret = sMB.Contains("Z1") ? "Base Clock (MHz)" : "";
					break;
				case 32:
					ret = "1";
					break;
				case 35:
					ret = "1";
					break;
				case 6:
					ret = sMB.Contains("Z1") ? "CPU Core voltage" : "";
					break;
				case 7:
					ret = "SA voltage";
					break;
				case 8:
					ret = "IO voltage";
					break;
				case 11:
					ret = "DRAM voltage";
					break;
				case 12:
					ret = "DDR VREF";
					break;
				case 17:
					ret = sMB.Contains("Z1") ? "GT voltage" : "";
					break;
				case 19:
					ret = "PCH voltage";
					break;
				case 20:
					ret = "ST PLL Voltage";
					break;
				case 38:
					ret = "GT voltage";
					break;
				case 39:
					ret = "DRAM voltage";
					break;
				case 40:
					ret = "CPU IO voltage";
					break;
				case 41:
					ret = "CPU SA voltage";
					break;
				case 52:
					ret = "CPU fan 1";
					break;
				case 54:
					ret = "SYS fan 1";
					break;
				case 55:
					ret = "SYS fan 2";
					break;
				case 59:
					ret = "1";
					break;
				case 60:
					ret = sMB.Contains("Z1") ? "1" : "";
					break;
				case 61:
					ret = "1";
					break;
				case 63:
					ret = "CPU";
					break;
				case 64:
					ret = "System";
					break;
				case 68:
					ret = "Realtek";
					break;
				case 70:
					ret = "Realtek";
					break;
				case 81:
					bFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
					// Returns "1" when bit 7 of the returned value is set; Convert.ToByte requires
					// that value to fit 0 to 255.
					ret = (bFlag >> 7) == 1 ? "1" : "";
					break;
				case 80:
					bFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
					// Keeps only bit 6, then reports "1" when it is set.
					bFlag &= 0x40;
					ret = (bFlag >> 6) == 1 ? "1" : "";
					break;
			}

			return ret;
		}
	}
}
