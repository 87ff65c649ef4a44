/*
 * Adapts the Mainboard base class to one board by building lookup tables that pair each selectable
 * voltage step with the raw code read from or written to hardware. It then uses those tables to
 * read, write, default and range-check settings. The constructor builds the tables through
 * buildTable. getVol, setVol, getVolDefault, IsWarningLevel and getWarningLevel then exchange
 * positions into the shared vt lists, so a position only means something for the table it came
 * from. SystemInfor acts as the feature switch: an empty string marks an item as absent, and most
 * methods then skip building, reading or writing it. Reads cache their results in m_ fields, and
 * setVol stores INI flags that later change where getVol takes two of its values from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CommandCenter.Class;
namespace CommandCenter.MB.H310
{
	/// <summary>
	/// Voltage entries are integers that getVol divides by 100000 before returning, so the entry
	/// 120000 is reported as 1.2 and a step of 500 as 0.005. setVol, getVolDefault and the warning
	/// methods take or give positions in these tables, not values.
	/// </summary>
	class MS7B25_1 : Mainboard
	{
		public MS7B25_1()
		{
			// Flags in the VOL section of this INI file steer getVol: setVol writes CPU and GPU as
			// "on", and getVol also reads a Ring key to decide whether to query the BIOS data
			// service or use another source.
			read_INI = new CommandCenter.Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
			// Calls buildTable for each integer from 0 to 31 cast to SYSTEMINFOR, with iterations
			// running concurrently and in no fixed order. Enum members whose values fall outside
			// that range get no table here.
			System.Threading.Tasks.Parallel.For(0, 32, i =>
			{
				// Each iteration logs the enum name for its index before building, so the log
				// lists the items attempted, in whatever order the parallel iterations happen to
				// run.
				Class_LogMessage.WriteLog(String.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
				buildTable(i);
			});
			nSystemp = 0x92;
			nSysFan1 = 0xC0;
			nSysFan1_Bank = 1;
			nSysFan1_Speed = 1;
			nDefaultSysFan_1 = 0x00;
			nDefaultSysFanSpeed_1 = 0x3F;
		}
		/// <summary>
		/// Each rail has an address member (_SLV) and a port member (_PORT), which getVol passes as
		/// two bytes to ByteRead. C# allows repeated values, so several members share one number.
		/// setVol writes with literal pairs equal to these rather than with the members, so a
		/// change here must be repeated there.
		/// </summary>
		private enum DEVICE_SLAVE_ADDRESS
		{
			CLOCK_GEN = 210,
			VOL1_SLV = 128, VOL1_PORT = 0,
			/// <summary>
			/// VOL3 and REFVOL8 use the same address with ports 2 and 3, so a rail is identified by
			/// the full pair, not by the address alone.
			/// </summary>
			VOL2_SLV = 32, VOL2_PORT = 1,
			VOL3_SLV = 32, VOL3_PORT = 2,
			VOL4_SLV = 42, VOL4_PORT = 2,
			VOL5_SLV = 38, VOL5_PORT = 3,
			VOL6_SLV = 38, VOL6_PORT = 1,
			REFVOL1_SLV = 40, REFVOL1_PORT = 3,
			REFVOL2_SLV = 40, REFVOL2_PORT = 1,
			REFVOL3_SLV = 40, REFVOL3_PORT = 2,
			REFVOL4_SLV = 42, REFVOL4_PORT = 1,
			REFVOL5_SLV = 128, REFVOL5_PORT = 1,
			/// <summary>
			/// REFVOL6 and REFVOL9 have the identical pair (42, 3), so getVol reads the same byte
			/// for both; VOL6 and REFVOL10 likewise share (38, 1).
			/// </summary>
			REFVOL6_SLV = 42, REFVOL6_PORT = 3,
			REFVOL7_SLV = 38, REFVOL7_PORT = 2,
			REFVOL8_SLV = 32, REFVOL8_PORT = 3,
			REFVOL9_SLV = 42, REFVOL9_PORT = 3,
			REFVOL10_SLV = 38, REFVOL10_PORT = 1,
			HW_MONITOR2 = 92,
			HW_MONITOR3 = 90,
		}
		/// <summary>
		/// Limits in the same scaled units as the voltage tables. IsWarningLevel flags a position
		/// whose entry is at or above an _Upper value, and getWarningLevel uses each _Upper to find
		/// the top of the allowed position range.
		/// </summary>
		private enum VOLTAGE_THRESHOLD
		{
			/// <summary>
			/// The FSB limits are compared with FSB table entries rather than scaled voltages, and
			/// FSB is the only item checked against a lower limit as well.
			/// </summary>
			FSB_Upper = 103, FSB_Lower = 97,
			Vol1_Upper = 136000, Vol1_Lower = 0,
			Vol2_Upper = 121000, Vol2_Lower = 0,
			Vol3_Upper = 116000, Vol3_Lower = 0,
			Vol4_Upper = 131000, Vol4_Lower = 0,
			Vol5_Upper = 131000, Vol5_Lower = 0,
			Vol6_Upper = 146000, Vol6_Lower = 0,
			RefVol_Upper = 281000, RefVol_Lower = 0,
			RefVol2_Upper = 81000, RefVol2_Lower = 0,
			RefVol3_Upper = 81000, RefVol3_Lower = 0,
			RefVol4_Upper = 131000, RefVol4_Lower = 0,
			RefVol5_Upper = 136000, RefVol5_Lower = 0,
			RefVol6_Upper = 131000, RefVol6_Lower = 0,
			RefVol7_Upper = 121000, RefVol7_Lower = 0,
			RefVol8_Upper = 131000, RefVol8_Lower = 0,
			RefVol9_Upper = 116000, RefVol9_Lower = 0,
			RefVol10_Upper = 350000, RefVol10_Lower = 0,
			VolOffset1_Upper = 5000, VolOffset1_Lower = 0,
			VolOffset2_Upper = 5000, VolOffset2_Lower = 0,
			VolOffset3_Upper = 10000, VolOffset3_Lower = 0,
			VolOffset4_Upper = 20000, VolOffset4_Lower = 0,
			VolOffset5_Upper = 20000, VolOffset5_Lower = 0,
			VolOffset6_Upper = 20000, VolOffset6_Lower = 0,
		}
		/// <summary>
		/// Returns the current setting for Vol divided by 100000 and reports its table position
		/// through pos1. Hardware, BIOS or INI is consulted only when bHWAction is true and
		/// SystemInfor gives a non-empty label for the item. Otherwise the value cached in the
		/// item's m_ field by an earlier read is returned. A Vol with no case returns 0.
		/// </summary>
		public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
		{
			float dataVal = 0;
			// pos1 starts at 0 on every call, so a call with bHWAction false always reports
			// position 0. After a hardware read, the cases that look a raw value up directly can
			// report -1 when IndexOf finds no entry.
			pos1 = 0;
			//0: Left type, 1: Right type
			byte Side;
			List<string> sl = new List<string>();
			string StrByte;
			// The BIOS lookups set this through their ref parameter; the string they return is
			// parsed only when it comes back true, and otherwise the case takes its fallback.
			bool isToggleItem = false;
			switch (Vol)
			{
				case (int)SYSTEMINFOR.RINGRATIO:
					if (bHWAction && SystemInfor((int)SYSTEMINFOR.RINGRATIO) != "")
					{
						// A non-blank Ring value in the INI file takes precedence and goes through
						// Convert.ToInt16, which throws on text that is not a whole number in
						// Int16 range. Only a blank value leads to the BIOS query.
						StrByte = read_INI.IniReadValue("VOL", "Ring");
						if (string.IsNullOrWhiteSpace(StrByte))
						{
							StrByte = Class_MSIBIOSDataService.GetBIOS(ref sl, "Ring Ratio", ref isToggleItem);
							if (isToggleItem)
							{
								try
								{
									// A parse failure, or a BIOS lookup that does not report
									// success, leaves dataVal at -1, which IndexOf then searches
									// for like any other value.
									dataVal = Class_LogMessage.StringToInt(StrByte);
								}
								catch (Exception excp)
								{
									dataVal = -1;
								}
							}
							else
								dataVal = -1;
						}
						else
							dataVal = System.Convert.ToInt16(StrByte);
						// pos1 becomes the ratio's index in vt.RingRatio, or -1 when the ratio is
						// not in the table.
						pos1 = vt.RingRatio.IndexOf(dataVal);
					}
					// This case returns the position rather than the ratio, so the caller gets
					// pos1 / 100000: for example 0.00004 for position 4, and 0 when no hardware
					// read was requested.
					dataVal = pos1;
					break;
				case (int)SYSTEMINFOR.VOL1:
					if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL1) != "")
					{
						// Once setVol has stored CPU=on, the BIOS is skipped and the value always
						// comes from getVCoreOffset. Before that, GetBIOS is tried first, and
						// GetBIOSC (item name with a trailing space, Overclocking group) only if
						// GetBIOS reports no result.
						if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
						{
							StrByte = Class_MSIBIOSDataService.GetBIOS(ref sl, "CPU Core Voltage", ref isToggleItem);
							if (!isToggleItem)
								StrByte = Class_MSIBIOSDataService.GetBIOSC(ref sl, "CPU Core Voltage ", "Overclocking",
									ref isToggleItem, "", "", 1);
							if (isToggleItem)
							{
								try
								{
									int nVol1 = (int)Class_LogMessage.StringToInt(StrByte);
									// A positive parsed value is multiplied by 100 into table
									// units, so 1200 becomes 120000 and is reported as 1.2. Zero,
									// a negative value or an exception falls back to
									// getVCoreOffset.
									m_Vol1 = nVol1 > 0 ? nVol1 * 100 : getVCoreOffset();
								}
								catch (Exception excp)
								{
									m_Vol1 = getVCoreOffset();
								}
							}
							else
								m_Vol1 = getVCoreOffset();
						}
						else
							m_Vol1 = getVCoreOffset();
						// The raw value is replaced by the Vol1 entry that GetVoltageDiscount
						// ranks first against it, so m_Vol1 ends as a table entry and pos1 is that
						// entry's index.
						pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
						if (pos1 >= 0 && pos1 < vt.Vol1.Count)
							m_Vol1 = vt.Vol1[pos1];
					}
					dataVal = m_Vol1;
					break;
				case (int)SYSTEMINFOR.VOL2:
					if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL2) != "")
					{
						// The register 32 reading is multiplied by 100 to reach table units, the
						// inverse of the division by 100 in setVol. It is then replaced by the
						// Vol2 entry that GetVoltageDiscount ranks first.
						m_Vol2 = (long)pv3203.getVolReg(32) * 100;
						m_Vol2 = vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First();
						pos1 = vt.Vol2.IndexOf(m_Vol2);
					}
					dataVal = m_Vol2;
					break;
				case (int)SYSTEMINFOR.VOL3:
					if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL3) != "")
					{
						// Reads one byte from the VOL3 address and port and looks the code up in
						// Vol3ToSMBVal. Vol3 at the same index holds the value, because the two
						// lists are filled in step.
						Side = System.Convert.ToByte(Class_MSISMBService.ByteRead(
							(byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
						// A read of 128 is treated as 0, so it maps to code 0's entry, 95000 at
						// position 35. A code that is not in the table gives pos1 -1 and leaves
						// m_Vol3 at its previous value.
						if (Side == 128)
							Side = 0;
						pos1 = vt.Vol3ToSMBVal.IndexOf(Side);
						if (pos1 >= 0 && pos1 < vt.Vol3.Count())
							m_Vol3 = vt.Vol3[pos1];
					}
					dataVal = m_Vol3;
					break;
				case (int)SYSTEMINFOR.VOL4:
					if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL4) != "")
					{
						Side = System.Convert.ToByte(Class_MSISMBService.ByteRead(
							(byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
						if (Side == 128)
							Side = 0;
						pos1 = vt.Vol4ToSMBVal.IndexOf(Side);
						if (pos1 >= 0 && pos1 < vt.Vol4.Count())
							m_Vol4 = vt.Vol4[pos1];
					}
					dataVal = m_Vol4;
					break;
				case (int)SYSTEMINFOR.VOL5:
					if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL5) != "")
					{
						Side = System.Convert.ToByte(Class_MSISMBService.ByteRead(
							(byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
						if (Side == 128)
							Side = 0;
						pos1 = vt.Vol5ToSMBVal.IndexOf(Side);
						if (pos1 >= 0 && pos1 < vt.Vol5.Count())
							m_Vol5 = vt.Vol5[pos1];
					}
					dataVal = m_Vol5;
					break;
				case (int)SYSTEMINFOR.VOL6:
					if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOL6) != "")
					{
						Side = System.Convert.ToByte(Class_MSISMBService.ByteRead(
							(byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
						if (Side == 128)
							Side = 0;
						pos1 = vt.Vol6ToSMBVal.IndexOf(Side);
						if (pos1 >= 0 && pos1 < vt.Vol6.Count())
							m_Vol6 = vt.Vol6[pos1];
					}
					dataVal = m_Vol6;
					break;
				case (int)SYSTEMINFOR.REFVOL1:
					if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL1) != "")
					{
						Side = System.Convert.ToByte(Class_MSISMBService.ByteRead(
							(byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
						if (Side == 128)
							Side = 0;
						pos1 = vt.DDRRefToSMBVal.IndexOf(Side);
						if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
							m_RefVol1 = vt.DDRRef[pos1];
					}
					dataVal = m_RefVol1;
					break;
				case (int)SYSTEMINFOR.REFVOL2:
					if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL2) != "")
					{
						Side = System.Convert.ToByte(Class_MSISMBService.ByteRead(
							(byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
						// REFVOL2 folds the other way: a read of 0 is treated as 128, the first
						// code of DDRRef2's upper run, and setVol turns 128 back into 0 when it
						// writes.
						if (Side == 0)
							Side = 128;
						pos1 = vt.DDRRef2ToSMBVal.IndexOf(Side);
						if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
							m_RefVol2 = vt.DDRRef2[pos1];
					}
					dataVal = m_RefVol2;
					break;
				case (int)SYSTEMINFOR.REFVOL3:
					if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL3) != "")
					{
						Side = System.Convert.ToByte(Class_MSISMBService.ByteRead(
							(byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
						if (Side == 0)
							Side = 128;
						// REFVOL3 uses the same DDRRef2 lists as REFVOL2, not the DDRRef3 lists
						// that buildRefVolTable3 fills; only the address and port differ.
						pos1 = vt.DDRRef2ToSMBVal.IndexOf(Side);
						if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
							m_RefVol3 = vt.DDRRef2[pos1];
					}
					dataVal = m_RefVol3;
					break;
				case (int)SYSTEMINFOR.REFVOL4:
					if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL4) != "")
					{
						Side = System.Convert.ToByte(Class_MSISMBService.ByteRead(
							(byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
						if (Side == 128)
							Side = 0;
						pos1 = vt.DDRRef4ToSMBVal.IndexOf(Side);
						if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
							m_RefVol4 = vt.DDRRef4[pos1];
					}
					dataVal = m_RefVol4;
					break;
				case (int)SYSTEMINFOR.REFVOL5:
					if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL5) != "")
					{
						// Follows the same pattern as VOL1, but with the GPU flag and getGTOffset
						// as the fallback, and the GetBIOSC call passes "false" where the VOL1
						// call passes an empty string.
						if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
						{
							StrByte = Class_MSIBIOSDataService.GetBIOS(ref sl, "CPU GT Voltage", ref isToggleItem);
							if (!isToggleItem)
								StrByte = Class_MSIBIOSDataService.GetBIOSC(ref sl, "CPU GT Voltage ", "Overclocking",
									ref isToggleItem, "false", "", 1);
							if (isToggleItem)
							{
								try
								{
									int dwGtOffset = (int)Class_LogMessage.StringToInt(StrByte);
									m_RefVol5 = dwGtOffset > 0 ? dwGtOffset * 100 : getGTOffset();
								}
								catch (Exception excp)
								{
									m_RefVol5 = getGTOffset();
								}
							}
							else
								m_RefVol5 = getGTOffset();
						}
						else
							m_RefVol5 = getGTOffset();
						// Snaps m_RefVol5 to the DDRRef5 entry that GetVoltageDiscount ranks
						// first, as VOL1 does; DDRRef5 has the same layout as Vol1.
						pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
						if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
							m_RefVol5 = vt.DDRRef5[pos1];
					}
					dataVal = m_RefVol5;
					break;
				case (int)SYSTEMINFOR.REFVOL6:
					if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL6) != "")
					{
						Side = System.Convert.ToByte(Class_MSISMBService.ByteRead(
							(byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
						if (Side == 128)
							Side = 0;
						pos1 = vt.DDRRef6ToSMBVal.IndexOf(Side);
						if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
							m_RefVol6 = vt.DDRRef6[pos1];
					}
					dataVal = m_RefVol6;
					break;
				case (int)SYSTEMINFOR.REFVOL7:
					if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL7) != "")
					{
						Side = System.Convert.ToByte(Class_MSISMBService.ByteRead(
							(byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
						if (Side == 0)
							Side = 128;
						pos1 = vt.DDRRef7ToSMBVal.IndexOf(Side);
						if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
							m_RefVol7 = vt.DDRRef7[pos1];
					}
					dataVal = m_RefVol7;
					break;
				case (int)SYSTEMINFOR.REFVOL8:
					if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL8) != "")
					{
						Side = System.Convert.ToByte(Class_MSISMBService.ByteRead(
							(byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
						if (Side == 128)
							Side = 0;
						pos1 = vt.DDRRef8ToSMBVal.IndexOf(Side);
						if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
							m_RefVol8 = vt.DDRRef8[pos1];
					}
					dataVal = m_RefVol8;
					break;
				case (int)SYSTEMINFOR.REFVOL9:
					if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL9) != "")
					{
						Side = System.Convert.ToByte(Class_MSISMBService.ByteRead(
							(byte)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
						if (Side == 128)
							Side = 0;
						pos1 = vt.DDRRef9ToSMBVal.IndexOf(Side);
						if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
							m_RefVol9 = vt.DDRRef9[pos1];
					}
					dataVal = m_RefVol9;
					break;
				case (int)SYSTEMINFOR.REFVOL10:
					if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL10) != "")
					{
						Side = System.Convert.ToByte(Class_MSISMBService.ByteRead(
							(byte)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
						if (Side == 128)
							Side = 0;
						pos1 = vt.DDRRef10ToSMBVal.IndexOf(Side);
						if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
							m_RefVol10 = vt.DDRRef10[pos1];
					}
					dataVal = m_RefVol10;
					break;
				case (int)SYSTEMINFOR.VOLOFFSET1:
					if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET1) != "")
					{
						// The getVolOffset indexes do not follow item order: VOLOFFSET1→0, 2→2,
						// 3→1, 4→3, 5→4, 6→5. setVol uses the same mapping, so the two must change
						// together.
						m_VolOffset1 = getVolOffset(0);
						// The value is looked up exactly, without snapping, so pos1 is -1 unless
						// it is a multiple of 100 between 0 and 99000.
						pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
					}
					dataVal = m_VolOffset1;
					break;
				case (int)SYSTEMINFOR.VOLOFFSET2:
					if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET2) != "")
					{
						m_VolOffset2 = getVolOffset(2);
						pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
					}
					dataVal = m_VolOffset2;
					break;
				case (int)SYSTEMINFOR.VOLOFFSET3:
					if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET3) != "")
					{
						m_VolOffset3 = getVolOffset(1);
						pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
					}
					dataVal = m_VolOffset3;
					break;
				case (int)SYSTEMINFOR.VOLOFFSET4:
					if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET4) != "")
					{
						m_VolOffset4 = getVolOffset(3);
						pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
					}
					dataVal = m_VolOffset4;
					break;
				case (int)SYSTEMINFOR.VOLOFFSET5:
					if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET5) != "")
					{
						m_VolOffset5 = getVolOffset(4);
						pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
					}
					dataVal = m_VolOffset5;
					break;
				case (int)SYSTEMINFOR.VOLOFFSET6:
					if (bHWAction && SystemInfor((int)SYSTEMINFOR.VOLOFFSET6) != "")
					{
						m_VolOffset6 = getVolOffset(5);
						pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
					}
					dataVal = m_VolOffset6;
					break;
				case (int)SYSTEMINFOR.HW_VOL1:
					if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL1) != "")
					{
						// HW_VOL1 reads once, without the retry loop used by the items below.
						m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
					}
					// Multiplying by 100 here and dividing by 100000 at the end amounts to
					// dividing by 1000, so a reading of 1500 is returned as 1.5.
					dataVal = m_HWVol1 * 100;
					break;
				case (int)SYSTEMINFOR.HW_VOL2:
					if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL2) != "")
					{
						// Retries while the reading is zero or negative. The count is checked
						// after each read and the loop breaks once the count exceeds 5, so there
						// are at most seven reads, and the last reading is kept even if it is
						// still not positive.
						int nRetryCount = 0;
						do
						{
							// This reading is doubled before it is stored, as HW_VOL5's is; the
							// other HW items store the value as read.
							m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
							if (nRetryCount > 5)
								break;
							nRetryCount++;
						}
						while (m_HWVol2 <= 0);
					}
					dataVal = m_HWVol2 * 100;
					break;
				case (int)SYSTEMINFOR.HW_VOL3:
					if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL3) != "")
					{
						int nRetryCount = 0;
						do
						{
							// HW_VOL3, HW_VOL6 and HW_VOL7 pass the same argument to hw_GetnVolt,
							// so they report the same reading, each cached in its own field.
							m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
							if (nRetryCount > 5)
								break;
							nRetryCount++;
						}
						while (m_HWVol3 <= 0);
					}
					dataVal = m_HWVol3 * 100;
					break;
				case (int)SYSTEMINFOR.HW_VOL4:
					if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL4) != "")
					{
						int nRetryCount = 0;
						do
						{
							m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
							if (nRetryCount > 5)
								break;
							nRetryCount++;
						}
						while (m_HWVol4 <= 0);
					}
					dataVal = m_HWVol4 * 100;
					break;
				case (int)SYSTEMINFOR.HW_VOL5:
					if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL5) != "")
					{
						int nRetryCount = 0;
						do
						{
							m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
							if (nRetryCount > 5)
								break;
							nRetryCount++;
						}
						while (m_HWVol5 <= 0);
					}
					dataVal = m_HWVol5 * 100;
					break;
				case (int)SYSTEMINFOR.HW_VOL6:
					if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL6) != "")
					{
						int nRetryCount = 0;
						do
						{
							m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
							if (nRetryCount > 5)
								break;
							nRetryCount++;
						}
						while (m_HWVol6 <= 0);
					}
					dataVal = m_HWVol6 * 100;
					break;
				case (int)SYSTEMINFOR.HW_VOL7:
					if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL7) != "")
					{
						int nRetryCount = 0;
						do
						{
							m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
							if (nRetryCount > 5)
								break;
							nRetryCount++;
						}
						while (m_HWVol7 <= 0);
					}
					dataVal = m_HWVol7 * 100;
					break;
			}
			return (dataVal / 100000);
		}
		/// <summary>
		/// Returns the position of the item's default entry as a double. It returns -1 when the
		/// item has no case here or the default is not in the table, for example when buildTable
		/// never filled the table because SystemInfor returned empty.
		/// </summary>
		public override double getVolDefault(int Vol)
		{
			double defaultByteIndex = -1;
			switch (Vol)
			{
				case (int)SYSTEMINFOR.RINGRATIO:
					defaultByteIndex = 0;
					break;
				case (int)SYSTEMINFOR.CPURATIO:
					int nult = 0, nMinMult = 0;
					// The default CPU ratio is the maximum non-turbo ratio, looked up in
					// vt.Multiplier.
					Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref nult, ref nMinMult);
					defaultByteIndex = vt.Multiplier.IndexOf(nult);
					break;
				case (int)SYSTEMINFOR.GPURATIO:
					if (SystemInfor((int)SYSTEMINFOR.USEGPURATIO) != "")
					{
						int data = 0;
						// Reads the GPU ratio currently in effect from a fixed memory address, so
						// the default is whatever ratio is active when the call is made.
						data = Class_PELRAVELCommService.readMemory(0xFEE01018);
						defaultByteIndex = System.Convert.ToDouble(vt.GPURatio.IndexOf(data));
					}
					break;
				case (int)SYSTEMINFOR.VOL1:
					// buildVolTable1 puts -1 at position 0, so this check switches the default to
					// -1 and the default position is 0. 120000 is sought only when the first entry
					// is not negative.
					long Default_value1 = 120000;
					if (vt.Vol1[0] < 0)
						Default_value1 = -1;
					defaultByteIndex = vt.Vol1.IndexOf(Default_value1);
					break;
				case (int)SYSTEMINFOR.VOL2:
					// Vol2 starts at 60000 and steps by 1000, so its first entry is positive and
					// the default 105000 is at position 45.
					long Default_value2 = 105000;
					if (vt.Vol2[0] < 0)
						Default_value2 = -1;
					defaultByteIndex = vt.Vol2.IndexOf(Default_value2);
					break;
				case (int)SYSTEMINFOR.VOL3:
					// For the code-indexed tables the default is the position of code 0, which
					// starts the upper run: 35 (95000) for VOL3, 40 (100000) for VOL4, and 60
					// (120000) for VOL5 and VOL6.
					defaultByteIndex = vt.Vol3ToSMBVal.IndexOf(0);
					break;
				case (int)SYSTEMINFOR.VOL4:
					defaultByteIndex = vt.Vol4ToSMBVal.IndexOf(0);
					break;
				case (int)SYSTEMINFOR.VOL5:
					defaultByteIndex = vt.Vol5ToSMBVal.IndexOf(0);
					break;
				case (int)SYSTEMINFOR.VOL6:
					defaultByteIndex = vt.Vol6ToSMBVal.IndexOf(0);
					break;
				case (int)SYSTEMINFOR.REFVOL1:
					// Code 0 in DDRRefToSMBVal is at position 126, where the entry is 250000.
					defaultByteIndex = vt.DDRRefToSMBVal.IndexOf(0);
					break;
				case (int)SYSTEMINFOR.REFVOL2:
				case (int)SYSTEMINFOR.REFVOL3:
					// REFVOL2 and REFVOL3 both default to code 128, the start of DDRRef2's upper
					// run. Its value is the bound buildRefVolTable2 derived from VOL6; with a
					// bound of 60000 the position is 96.
					defaultByteIndex = vt.DDRRef2ToSMBVal.IndexOf(128);
					break;
				case (int)SYSTEMINFOR.REFVOL4:
					defaultByteIndex = vt.DDRRef4ToSMBVal.IndexOf(0);
					break;
				case (int)SYSTEMINFOR.REFVOL5:
					// As with VOL1, DDRRef5 begins with -1, so the default position is 0.
					long Default_value3 = 100000;
					if (vt.DDRRef5[0] < 0)
						Default_value3 = -1;
					defaultByteIndex = vt.DDRRef5.IndexOf(Default_value3);
					break;
				case (int)SYSTEMINFOR.REFVOL6:
					defaultByteIndex = vt.DDRRef6ToSMBVal.IndexOf(0);
					break;
				case (int)SYSTEMINFOR.REFVOL7:
					// Code 128 is the first REFVOL7 entry, so the default is position 0, value
					// 105000.
					defaultByteIndex = vt.DDRRef7ToSMBVal.IndexOf(128);
					break;
				case (int)SYSTEMINFOR.REFVOL8:
					defaultByteIndex = vt.DDRRef8ToSMBVal.IndexOf(0);
					break;
				case (int)SYSTEMINFOR.REFVOL9:
					defaultByteIndex = vt.DDRRef9ToSMBVal.IndexOf(0);
					break;
				case (int)SYSTEMINFOR.REFVOL10:
					defaultByteIndex = vt.DDRRef10ToSMBVal.IndexOf(0);
					break;
				case (int)SYSTEMINFOR.VOLOFFSET1:
				case (int)SYSTEMINFOR.VOLOFFSET2:
				case (int)SYSTEMINFOR.VOLOFFSET3:
				case (int)SYSTEMINFOR.VOLOFFSET4:
				case (int)SYSTEMINFOR.VOLOFFSET5:
				case (int)SYSTEMINFOR.VOLOFFSET6:
					// All six offset items use the position of 0 in VolOffset2, which is 0 because
					// every offset table starts at value 0.
					defaultByteIndex = vt.VolOffset2.IndexOf(0);
					break;
			}
			return defaultByteIndex;
		}
		/// <summary>
		/// Reports whether the entry at pos in the item's table is at or above that item's upper
		/// limit, or for FSB outside 97 to 103. pos must be a valid index into that table. Items
		/// with no case here, including REFVOL9, REFVOL10 and the HW readings, never warn.
		/// </summary>
		public override bool IsWarningLevel(int pos, int Vtype)
		{
			bool IsWarning = false;
			switch (Vtype)
			{
				case (int)SYSTEMINFOR.FSB:
					if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper
						|| vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
						IsWarning = true;
					break;
				case (int)SYSTEMINFOR.VOL1:
					// Example: Vol1 position 153 holds 60000 + 152 × 500 = 136000, which equals
					// Vol1_Upper and so warns; position 152 (135500) does not.
					if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
						IsWarning = true;
					break;
				case (int)SYSTEMINFOR.VOL2:
					if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
						IsWarning = true;
					break;
				case (int)SYSTEMINFOR.VOL3:
					if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
						IsWarning = true;
					break;
				case (int)SYSTEMINFOR.VOL4:
					if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
						IsWarning = true;
					break;
				case (int)SYSTEMINFOR.VOL5:
					if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
						IsWarning = true;
					break;
				case (int)SYSTEMINFOR.VOL6:
					if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
						IsWarning = true;
					break;
				case (int)SYSTEMINFOR.REFVOL1:
					if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
						IsWarning = true;
					break;
				case (int)SYSTEMINFOR.REFVOL2:
				case (int)SYSTEMINFOR.REFVOL3:
					if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
						IsWarning = true;
					break;
				case (int)SYSTEMINFOR.REFVOL4:
					if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
						IsWarning = true;
					break;
				case (int)SYSTEMINFOR.REFVOL5:
					if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
						IsWarning = true;
					break;
				case (int)SYSTEMINFOR.REFVOL6:
					if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
						IsWarning = true;
					break;
				case (int)SYSTEMINFOR.REFVOL7:
					if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
						IsWarning = true;
					break;
				case (int)SYSTEMINFOR.REFVOL8:
					if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
						IsWarning = true;
					break;
				// VOLOFFSET1 and 2 are both checked against the VolOffset2 table and the 5000
				// limit, so positions from 50 warn. VOLOFFSET4 to 6 below share VolOffset4 and
				// 20000, and warn from position 200.
				case (int)SYSTEMINFOR.VOLOFFSET1:
				case (int)SYSTEMINFOR.VOLOFFSET2:
					if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
						IsWarning = true;
					break;
				case (int)SYSTEMINFOR.VOLOFFSET3:
					if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
						IsWarning = true;
					break;
				case (int)SYSTEMINFOR.VOLOFFSET4:
				case (int)SYSTEMINFOR.VOLOFFSET5:
				case (int)SYSTEMINFOR.VOLOFFSET6:
					if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
						IsWarning = true;
					break;
			}
			return IsWarning;
		}
		/// <summary>
		/// Sets minIndex and maxIndex to the range of positions bounded by the warning limits. For
		/// voltage items minIndex is 0 and maxIndex is the position of the entry that
		/// GetVoltageDiscount ranks first against the item's _Upper. If that entry is not found,
		/// maxIndex falls back to 0, or to the last position for offset items. An unlisted Vtype
		/// leaves both refs as passed in.
		/// </summary>
		public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
		{
			string tmp;
			int pos;
			switch (Vtype)
			{
				case (int)SYSTEMINFOR.FSB:
					// FSB uses exact matches of 97 and 103 in its table, falling back to the first
					// and last positions when either is missing.
					minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1
						? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
					maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1
						? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
					break;
				case (int)SYSTEMINFOR.VOL1:
					bool haveOffValue = true;
					// The chosen entry passes through a string and a double before it is turned
					// back into an int for IndexOf.
					tmp = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
					pos = (int)Convert.ToDouble(tmp);
					if (vt.Vol1.IndexOf(pos) > -1)
						maxIndex = vt.Vol1.IndexOf(pos);
					else
						maxIndex = 0;
					haveOffValue = false;
					minIndex = 0;
					break;
				case (int)SYSTEMINFOR.VOL2:
					haveOffValue = true;
					// Example: Vol2 steps by 1000 from 60000, so an entry of 121000 sits at
					// position 61.
					pos = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
					if (vt.Vol2.IndexOf(pos) > -1)
						maxIndex = vt.Vol2.IndexOf(pos);
					else
						maxIndex = 0;
					haveOffValue = false;
					minIndex = 0;
					break;
				case (int)SYSTEMINFOR.VOL3:
					haveOffValue = true;
					pos = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
					if (vt.Vol3.IndexOf(pos) > -1)
						maxIndex = vt.Vol3.IndexOf(pos);
					else
						maxIndex = 0;
					haveOffValue = false;
					minIndex = 0;
					break;
				case (int)SYSTEMINFOR.VOL4:
					haveOffValue = true;
					pos = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
					if (vt.Vol4.IndexOf(pos) > -1)
						maxIndex = vt.Vol4.IndexOf(pos);
					else
						maxIndex = 0;
					haveOffValue = false;
					minIndex = 0;
					break;
				case (int)SYSTEMINFOR.VOL5:
					haveOffValue = true;
					pos = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
					if (vt.Vol5.IndexOf(pos) > -1)
						maxIndex = vt.Vol5.IndexOf(pos);
					else
						maxIndex = 0;
					haveOffValue = false;
					minIndex = 0;
					break;
				case (int)SYSTEMINFOR.VOL6:
					haveOffValue = true;
					pos = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
					if (vt.Vol6.IndexOf(pos) > -1)
						maxIndex = vt.Vol6.IndexOf(pos);
					else
						maxIndex = 0;
					haveOffValue = false;
					minIndex = 0;
					break;
				case (int)SYSTEMINFOR.REFVOL1:
					haveOffValue = true;
					pos = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
					if (vt.DDRRef.IndexOf(pos) > -1)
						maxIndex = vt.DDRRef.IndexOf(pos);
					else
						maxIndex = 0;
					haveOffValue = false;
					minIndex = 0;
					break;
				case (int)SYSTEMINFOR.REFVOL2:
				case (int)SYSTEMINFOR.REFVOL3:
					haveOffValue = true;
					pos = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
					if (vt.DDRRef2.IndexOf(pos) > -1)
						maxIndex = vt.DDRRef2.IndexOf(pos);
					else
						maxIndex = 0;
					haveOffValue = false;
					minIndex = 0;
					break;
				case (int)SYSTEMINFOR.REFVOL4:
					haveOffValue = true;
					pos = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
					if (vt.DDRRef4.IndexOf(pos) > -1)
						maxIndex = vt.DDRRef4.IndexOf(pos);
					else
						maxIndex = 0;
					haveOffValue = false;
					minIndex = 0;
					break;
				case (int)SYSTEMINFOR.REFVOL5:
					haveOffValue = true;
					pos = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
					if (vt.DDRRef5.IndexOf(pos) > -1)
						maxIndex = vt.DDRRef5.IndexOf(pos);
					else
						maxIndex = 0;
					haveOffValue = false;
					minIndex = 0;
					break;
				case (int)SYSTEMINFOR.REFVOL6:
					haveOffValue = true;
					pos = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
					if (vt.DDRRef6.IndexOf(pos) > -1)
						maxIndex = vt.DDRRef6.IndexOf(pos);
					else
						maxIndex = 0;
					haveOffValue = false;
					minIndex = 0;
					break;
				case (int)SYSTEMINFOR.REFVOL7:
					haveOffValue = true;
					pos = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
					if (vt.DDRRef7.IndexOf(pos) > -1)
						maxIndex = vt.DDRRef7.IndexOf(pos);
					else
						maxIndex = 0;
					haveOffValue = false;
					minIndex = 0;
					break;
				case (int)SYSTEMINFOR.REFVOL8:
					haveOffValue = true;
					pos = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
					if (vt.DDRRef8.IndexOf(pos) > -1)
						maxIndex = vt.DDRRef8.IndexOf(pos);
					else
						maxIndex = 0;
					haveOffValue = false;
					minIndex = 0;
					break;
				case (int)SYSTEMINFOR.VOLOFFSET1:
				case (int)SYSTEMINFOR.VOLOFFSET2:
					haveOffValue = true;
					// VOLOFFSET1 and 2 search VolOffset1 against VolOffset2_Upper (5000), which
					// sits at position 50 of that table.
					pos = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First();
					if (vt.VolOffset1.IndexOf(pos) > -1)
						maxIndex = vt.VolOffset1.IndexOf(pos);
					else
						maxIndex = vt.VolOffset1.Count - 1;
					haveOffValue = false;
					minIndex = 0;
					break;
				case (int)SYSTEMINFOR.VOLOFFSET3:
					haveOffValue = true;
					pos = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
					if (vt.VolOffset3.IndexOf(pos) > -1)
						maxIndex = vt.VolOffset3.IndexOf(pos);
					else
						maxIndex = vt.VolOffset3.Count - 1;
					haveOffValue = false;
					minIndex = 0;
					break;
				case (int)SYSTEMINFOR.VOLOFFSET4:
				case (int)SYSTEMINFOR.VOLOFFSET5:
				case (int)SYSTEMINFOR.VOLOFFSET6:
					haveOffValue = true;
					pos = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
					if (vt.VolOffset4.IndexOf(pos) > -1)
						maxIndex = vt.VolOffset4.IndexOf(pos);
					else
						maxIndex = vt.VolOffset4.Count - 1;
					haveOffValue = false;
					minIndex = 0;
					break;
			}
		}
		/// <summary>
		/// Fills Vol1 with -1 followed by 60000 to 152000 in steps of 500, 186 entries in all, so
		/// position k ≥ 1 holds 60000 + 500 × (k − 1). There is no code list, because VOL1 is
		/// written by value through setVol1.
		/// </summary>
		private void buildVolTable1()
		{
			long start = 60000;
			long end = 152000;
			long value = 0;
			int count = 0;
			vt.Vol1.Add(-1);
			do
			{
				// The loop ends only when value equals end exactly. 152000 − 60000 is a multiple
				// of 500, so it stops after 185 additions; an end that is not on this grid would
				// never be matched.
				value = start + (500 * count);
				vt.Vol1.Add(value);
				count++;
			} while (value != end);
		}
		/// <summary>
		/// Fills Vol2 with 60000 to 200000 in steps of 1000, 141 entries, so position k holds 60000
		/// + 1000 × k. Like buildVolTable1, it relies on end lying on the step grid.
		/// </summary>
		private void buildVolTable2()
		{
			long start = 60000;
			long end = 200000;
			long value = 0;
			int count = 0;
			do
			{
				value = start + (1000 * count);
				vt.Vol2.Add(value);
				count++;
			} while (value != end);
		}
		/// <summary>
		/// Builds parallel code and value lists. Codes 163 down to 129 give 60000 to 94000, then
		/// codes 0 to 105 give 95000 to 200000, all in steps of 1000, 141 entries. Both lists must
		/// keep the same length and order, because getVol and setVol use one index for both.
		/// </summary>
		private void buildVolTable3()
		{
			for (int i = 163; i >= 129; i--)
			{
				vt.Vol3ToSMBVal.Add((int)i);
				// (i − 163) × 34000 / −34 reduces to (163 − i) × 1000, so code 150 gives 73000;
				// Math.Abs only removes the sign.
				vt.Vol3.Add((int)(60000 + Math.Abs((i - 163) * 34000 / -34)));
			}
			for (int i = 0; i <= 105; ++i)
			{
				vt.Vol3ToSMBVal.Add((int)i);
				// i × 105000 / 105 is i × 1000, so code 5 gives 100000.
				vt.Vol3.Add((int)(95000 + Math.Abs(i * 105000 / 105)));
			}
		}
		/// <summary>
		/// Same shape as VOL3: codes 168 to 129 give 60000 to 99000, and codes 0 to 100 give 100000
		/// to 200000, 141 entries.
		/// </summary>
		private void buildVolTable4()
		{
			for (int i = 168; i >= 129; i--)
			{
				vt.Vol4ToSMBVal.Add((int)i);
				vt.Vol4.Add((int)(60000 + Math.Abs((i - 168) * 39000 / -39)));
			}
			for (int i = 0; i <= 100; ++i)
			{
				vt.Vol4ToSMBVal.Add((int)i);
				vt.Vol4.Add((int)(100000 + Math.Abs(i * 100000 / 100)));
			}
		}
		/// <summary>
		/// Codes 188 to 129 give 60000 to 119000 and codes 0 to 80 give 120000 to 200000, 141
		/// entries.
		/// </summary>
		private void buildVolTable5()
		{
			for (int i = 188; i >= 129; i--)
			{
				vt.Vol5ToSMBVal.Add((int)i);
				vt.Vol5.Add((int)(60000 + Math.Abs((i - 188) * 59000 / -59)));
			}
			for (int i = 0; i <= 80; ++i)
			{
				vt.Vol5ToSMBVal.Add((int)i);
				vt.Vol5.Add((int)(120000 + Math.Abs(i * 80000 / 80)));
			}
		}
		/// <summary>
		/// Same lower run as VOL5, but codes 0 to 100 extend the upper run to 220000, giving 161
		/// entries. buildRefVolTable2 halves a value read from this table.
		/// </summary>
		private void buildVolTable6()
		{
			for (int i = 188; i >= 129; i--)
			{
				vt.Vol6ToSMBVal.Add((int)i);
				vt.Vol6.Add((int)(60000 + Math.Abs((i - 188) * 59000 / -59)));
			}
			for (int i = 0; i <= 100; ++i)
			{
				vt.Vol6ToSMBVal.Add((int)i);
				vt.Vol6.Add((int)(120000 + Math.Abs(i * 100000 / 100)));
			}
		}
		/// <summary>
		/// Each offset table pairs code i with value i × 100 for i from 0 to 990, so the code
		/// equals the position and values run from 0 to 99000. The six offset builders differ only
		/// in the lists they fill.
		/// </summary>
		private void buildVolOffsetTable1()
		{
			for (int i = 0; i <= 990; i++)
			{
				vt.VolOffset1ToSMBVal.Add((int)i);
				vt.VolOffset1.Add((int)(i * 100));
			}
		}
		private void buildVolOffsetTable2()
		{
			for (int i = 0; i <= 990; i++)
			{
				vt.VolOffset2ToSMBVal.Add((int)i);
				vt.VolOffset2.Add((int)(i * 100));
			}
		}
		private void buildVolOffsetTable3()
		{
			for (int i = 0; i <= 990; i++)
			{
				vt.VolOffset3ToSMBVal.Add((int)i);
				vt.VolOffset3.Add((int)(i * 100));
			}
		}
		private void buildVolOffsetTable4()
		{
			for (int i = 0; i <= 990; i++)
			{
				vt.VolOffset4ToSMBVal.Add((int)i);
				vt.VolOffset4.Add((int)(i * 100));
			}
		}
		private void buildVolOffsetTable5()
		{
			for (int i = 0; i <= 990; i++)
			{
				vt.VolOffset5ToSMBVal.Add((int)i);
				vt.VolOffset5.Add((int)(i * 100));
			}
		}
		private void buildVolOffsetTable6()
		{
			for (int i = 0; i <= 990; i++)
			{
				vt.VolOffset6ToSMBVal.Add((int)i);
				vt.VolOffset6.Add((int)(i * 100));
			}
		}
		/// <summary>
		/// Builds the table for one item. Ratio tables come from the CPU object and are built only
		/// while empty; the FSB table is passed to BuildFSBTable on every call. Voltage tables are
		/// built only when SystemInfor gives a label: VOL1 and REFVOL5 only when sMB contains Z3,
		/// VOL6 and REFVOL7 always, and no other voltage item.
		/// </summary>
		private void buildTable(int Vol)
		{
			switch (Vol)
			{
				case (int)SYSTEMINFOR.GPURATIO:
					if (vt.GPURatio.Count == 0)
						this.CPU.BuildGPURatioTable(ref vt.GPURatio);
					break;
				case (int)SYSTEMINFOR.RINGRATIO:
					if (vt.RingRatio.Count == 0)
						this.CPU.BuildRingRatioTable(ref vt.RingRatio);
					break;
				case (int)SYSTEMINFOR.CPURATIO:
					if (vt.Multiplier.Count == 0)
						this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
					break;
				case (int)SYSTEMINFOR.FSB:
					// Unlike the ratio cases there is no emptiness check, so each call hands the
					// same list to BuildFSBTable again.
					this.CPU.BuildFSBTable(ref vt.FSB);
					break;
				case (int)SYSTEMINFOR.VOL1:
					if (SystemInfor((int)SYSTEMINFOR.VOL1) != "")
						buildVolTable1();
					break;
				case (int)SYSTEMINFOR.VOL2:
					if (SystemInfor((int)SYSTEMINFOR.VOL2) != "")
						buildVolTable2();
					break;
				case (int)SYSTEMINFOR.VOL3:
					if (SystemInfor((int)SYSTEMINFOR.VOL3) != "")
						buildVolTable3();
					break;
				case (int)SYSTEMINFOR.VOL4:
					if (SystemInfor((int)SYSTEMINFOR.VOL4) != "")
						buildVolTable4();
					break;
				case (int)SYSTEMINFOR.VOL5:
					if (SystemInfor((int)SYSTEMINFOR.VOL5) != "")
						buildVolTable5();
					break;
				case (int)SYSTEMINFOR.VOL6:
					if (SystemInfor((int)SYSTEMINFOR.VOL6) != "")
						buildVolTable6();
					break;
				case (int)SYSTEMINFOR.REFVOL1:
					if (SystemInfor((int)SYSTEMINFOR.REFVOL1) != "")
						buildRefVolTable();
					break;
				case (int)SYSTEMINFOR.REFVOL2:
					if (SystemInfor((int)SYSTEMINFOR.REFVOL2) != "")
						buildRefVolTable2();
					break;
				case (int)SYSTEMINFOR.REFVOL3:
					if (SystemInfor((int)SYSTEMINFOR.REFVOL3) != "")
						buildRefVolTable3();
					break;
				case (int)SYSTEMINFOR.REFVOL4:
					if (SystemInfor((int)SYSTEMINFOR.REFVOL4) != "")
						buildRefVolTable4();
					break;
				case (int)SYSTEMINFOR.REFVOL5:
					if (SystemInfor((int)SYSTEMINFOR.REFVOL5) != "")
						buildRefVolTable5();
					break;
				case (int)SYSTEMINFOR.REFVOL6:
					if (SystemInfor((int)SYSTEMINFOR.REFVOL6) != "")
						buildRefVolTable6();
					break;
				case (int)SYSTEMINFOR.REFVOL7:
					if (SystemInfor((int)SYSTEMINFOR.REFVOL7) != "")
						buildRefVolTable7();
					break;
				case (int)SYSTEMINFOR.REFVOL8:
					if (SystemInfor((int)SYSTEMINFOR.REFVOL8) != "")
						buildRefVolTable8();
					break;
				case (int)SYSTEMINFOR.REFVOL9:
					if (SystemInfor((int)SYSTEMINFOR.REFVOL9) != "")
						buildRefVolTable9();
					break;
				case (int)SYSTEMINFOR.REFVOL10:
					if (SystemInfor((int)SYSTEMINFOR.REFVOL10) != "")
						buildRefVolTable10();
					break;
				case (int)SYSTEMINFOR.VOLOFFSET1:
					if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET1) != "")
						buildVolOffsetTable1();
					break;
				case (int)SYSTEMINFOR.VOLOFFSET2:
					if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET2) != "")
						buildVolOffsetTable2();
					break;
				case (int)SYSTEMINFOR.VOLOFFSET3:
					if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET3) != "")
						buildVolOffsetTable3();
					break;
				case (int)SYSTEMINFOR.VOLOFFSET4:
					if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET4) != "")
						buildVolOffsetTable4();
					break;
				case (int)SYSTEMINFOR.VOLOFFSET5:
					if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET5) != "")
						buildVolOffsetTable5();
					break;
				case (int)SYSTEMINFOR.VOLOFFSET6:
					if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET6) != "")
						buildVolOffsetTable6();
					break;
				case (int)SYSTEMINFOR.SYSTEMP_2:
					string speed;
					// Adds 50 speed labels to csFanThreshold on each call, from "100 rpm" to "5000
					// rpm" in steps of 100.
					for (int i = 1; i <= 50; ++i)
					{
						speed = (i * 100) + " rpm";
						csFanThreshold.Add(speed);
					}
					break;
				case (int)SYSTEMINFOR.CPUFANSPD:
				case (int)SYSTEMINFOR.CPUFANCTL:
					// Shared by CPUFANSPD and CPUFANCTL; each call appends the same four
					// percentage strings in descending order.
					csFanCtl.Add("100");
					csFanCtl.Add("75");
					csFanCtl.Add("50");
					csFanCtl.Add("25");
					break;
			}
		}
		/// <summary>
		/// Codes 254 down to 129 give 124000 to 249000 and codes 0 to 127 give 250000 to 377000, in
		/// steps of 1000, 254 entries; code 0 sits at position 126.
		/// </summary>
		private void buildRefVolTable()
		{
			for (int i = 254; i >= 129; i--)
			{
				vt.DDRRefToSMBVal.Add((int)i);
				vt.DDRRef.Add((int)(124000 + Math.Abs((i - 254) * 125000 / -125)));
			}
			for (int i = 0; i <= 127; ++i)
			{
				vt.DDRRefToSMBVal.Add((int)i);
				vt.DDRRef.Add((int)(250000 + Math.Abs(i * 127000 / 127)));
			}
		}
		/// <summary>
		/// Builds the REFVOL2/REFVOL3 table around half the current VOL6 setting, so it reads VOL6
		/// from hardware first and needs VOL6's table in place. It clears both lists first, so
		/// calling it again rebuilds the table instead of appending to it.
		/// </summary>
		private void buildRefVolTable2()
		{
			int nIndex = 0;
			// With bHWAction true, getVol also refreshes m_Vol6 and returns the VOL6 position in
			// nIndex.
			getVol((int)SYSTEMINFOR.VOL6, ref nIndex, true);
			// lBound is half the VOL6 entry, or 60000 when the position is -1; for example, a VOL6
			// value of 120000 gives 60000.
			long lBound = nIndex >= 0 ? vt.Vol6[nIndex] / 2 : 60000;
			long lastvoltage = 1;
			long firstvoltage = lBound - 500;
			long flagcount = 128;
			long firstBound = lBound;
			vt.DDRRef2ToSMBVal.Clear();
			vt.DDRRef2.Clear();
			// j is the number of 500 steps from 12000 to firstvoltage, plus one. With lBound
			// 60000, firstvoltage is 59500 and j is 47500 / 500 + 1 = 96.
			int j = (int)((firstvoltage - 12000) / 500) + 1;
			for (int i = j; i >= lastvoltage; --i)
			{
				// The lower run counts codes from j down to 1, capped at 127, while values rise
				// from 12000 toward firstvoltage. For j = 96, code 96 gives 12000 and code 1 gives
				// 59500. When j exceeds 127 several entries carry code 127, and IndexOf in getVol
				// finds the first of them.
				vt.DDRRef2ToSMBVal.Add((int)(i > 127 ? 127 : i));
				vt.DDRRef2.Add((int)(12000 + Math.Abs((i - j) * (firstvoltage - 12000) / (lastvoltage - j))));
			}
			// lastvoltage2 is the code reached by stepping 500 at a time from 128 up to 123500;
			// with firstBound 60000 it is 127 + 128 = 255.
			int lastvoltage2 = (int)((123500 - firstBound) / 500) + (int)flagcount;
			for (int i = (int)flagcount; i <= lastvoltage2; ++i)
			{
				// The upper run uses codes from 128, capped at 254, with values from firstBound up
				// to 123500. For firstBound 60000, code 128 gives 60000 and code 200 gives 96000,
				// and code 255 is stored as 254 next to the real code 254.
				vt.DDRRef2ToSMBVal.Add((int)(i > 254 ? 254 : i));
				vt.DDRRef2.Add((int)(firstBound + Math.Abs(((int)((long)i - flagcount)) * (123500 - (long)firstBound) / (lastvoltage2 - flagcount))));
			}
		}
		/// <summary>
		/// Fills DDRRef3 with fixed values and no capping: codes 96 to 1 give 12000 to 59500 and
		/// codes 128 to 255 give 60000 to 123500, in steps of 500. This is the layout
		/// buildRefVolTable2 produces with a bound of 60000.
		/// </summary>
		private void buildRefVolTable3()
		{
			for (int i = 96; i >= 1; i--)
			{
				vt.DDRRef3ToSMBVal.Add((int)i);
				vt.DDRRef3.Add((int)(12000 + Math.Abs((i - 96) * 47500 / -95)));
			}
			for (int i = 128; i <= 255; ++i)
			{
				vt.DDRRef3ToSMBVal.Add((int)i);
				vt.DDRRef3.Add((int)(60000 + Math.Abs((i - 128) * 63500 / 127)));
			}
		}
		/// <summary>
		/// Same layout as VOL4: codes 168 to 129 give 60000 to 99000, and codes 0 to 100 give
		/// 100000 to 200000.
		/// </summary>
		private void buildRefVolTable4()
		{
			for (int i = 168; i >= 129; i--)
			{
				vt.DDRRef4ToSMBVal.Add((int)i);
				vt.DDRRef4.Add((int)(60000 + Math.Abs((i - 168) * 39000 / -39)));
			}
			for (int i = 0; i <= 100; ++i)
			{
				vt.DDRRef4ToSMBVal.Add((int)i);
				vt.DDRRef4.Add((int)(100000 + Math.Abs(i * 100000 / 100)));
			}
		}
		/// <summary>
		/// Same values as Vol1: -1, then 60000 to 152000 in steps of 500. There is no code list,
		/// because REFVOL5 is written by value through setGTVol.
		/// </summary>
		private void buildRefVolTable5()
		{
			long start = 60000;
			long end = 152000;
			long value = 0;
			int count = 0;
			vt.DDRRef5.Add(-1);
			do
			{
				value = start + (500 * count);
				vt.DDRRef5.Add(value);
				count++;
			} while (value != end);
		}
		/// <summary>
		/// Same layout as VOL4 and REFVOL4: 141 entries, with code 0 at position 40.
		/// </summary>
		private void buildRefVolTable6()
		{
			for (int i = 168; i >= 129; i--)
			{
				vt.DDRRef6ToSMBVal.Add((int)i);
				vt.DDRRef6.Add((int)(60000 + Math.Abs((i - 168) * 39000 / -39)));
			}
			for (int i = 0; i <= 100; ++i)
			{
				vt.DDRRef6ToSMBVal.Add((int)i);
				vt.DDRRef6.Add((int)(100000 + Math.Abs(i * 100000 / 100)));
			}
		}
		/// <summary>
		/// Codes 128 to 163 give 105000 to 140000 in steps of 1000, 36 entries. There is no lower
		/// run, so a device read of 0 finds an entry only because getVol turns it into 128.
		/// </summary>
		private void buildRefVolTable7()
		{
			for (int i = 128; i <= 163; ++i)
			{
				vt.DDRRef7ToSMBVal.Add((int)i);
				vt.DDRRef7.Add((int)(105000 + Math.Abs((i - 128) * 35000 / 35)));
			}
		}
		/// <summary>
		/// Same layout as VOL4 and REFVOL4, filling the DDRRef8 lists.
		/// </summary>
		private void buildRefVolTable8()
		{
			for (int i = 168; i >= 129; i--)
			{
				vt.DDRRef8ToSMBVal.Add((int)i);
				vt.DDRRef8.Add((int)(60000 + Math.Abs((i - 168) * 39000 / -39)));
			}
			for (int i = 0; i <= 100; ++i)
			{
				vt.DDRRef8ToSMBVal.Add((int)i);
				vt.DDRRef8.Add((int)(100000 + Math.Abs(i * 100000 / 100)));
			}
		}
		/// <summary>
		/// Same layout as VOL3: codes 163 to 129 give 60000 to 94000, and codes 0 to 105 give 95000
		/// to 200000.
		/// </summary>
		private void buildRefVolTable9()
		{
			for (int i = 163; i >= 129; i--)
			{
				vt.DDRRef9ToSMBVal.Add((int)i);
				vt.DDRRef9.Add((int)(60000 + Math.Abs((i - 163) * 34000 / -34)));
			}
			for (int i = 0; i <= 105; ++i)
			{
				vt.DDRRef9ToSMBVal.Add((int)i);
				vt.DDRRef9.Add((int)(95000 + Math.Abs(i * 105000 / 105)));
			}
		}
		/// <summary>
		/// Codes 138 to 129 give 320000 to 329000 and codes 0 to 80 give 330000 to 410000, 91
		/// entries.
		/// </summary>
		private void buildRefVolTable10()
		{
			for (int i = 138; i >= 129; i--)
			{
				vt.DDRRef10ToSMBVal.Add((int)i);
				vt.DDRRef10.Add((int)(320000 + Math.Abs((i - 138) * 9000 / -9)));
			}
			for (int i = 0; i <= 80; ++i)
			{
				vt.DDRRef10ToSMBVal.Add((int)i);
				vt.DDRRef10.Add((int)(330000 + Math.Abs(i * 80000 / 80)));
			}
		}
		/// <summary>
		/// Applies the table entry at position pos to the item; pos must be a valid index into that
		/// item's table. Each case checks SystemInfor first, except that REFVOL1 to REFVOL3 drive a
		/// GPIO output before their check. Items with no case are ignored.
		/// </summary>
		public override void setVol(int Vol, int pos)
		{
			switch (Vol)
			{
				case (int)SYSTEMINFOR.RINGRATIO:
					if (SystemInfor((int)SYSTEMINFOR.RINGRATIO) != "")
						setRingMutilper(vt.RingRatio[pos]);
					break;
				case (int)SYSTEMINFOR.VOL1:
					if (SystemInfor((int)SYSTEMINFOR.VOL1) != "")
					{
						// The same Vol1 value goes to both the core and ring setters, so position
						// 0 passes -1 to both. CPU=on is then stored, so later getVol calls take
						// VOL1 from getVCoreOffset instead of the BIOS.
						setVol1((int)vt.Vol1[pos]);
						setRingVol((int)vt.Vol1[pos]);
						read_INI.IniWriteValue("VOL", "CPU", "on");
					}
					break;
				case (int)SYSTEMINFOR.VOL2:
					if (SystemInfor((int)SYSTEMINFOR.VOL2) != "")
						pv3203.setVolReg(32, (int)vt.Vol2[pos] / 100);
					break;
				case (int)SYSTEMINFOR.VOL3:
					// Writes the code at pos to the pair (32, 2), which equals the VOL3 enum pair.
					// A code of 128 is sent as 0, just as getVol treats a read of 128 as 0.
					if (SystemInfor((int)SYSTEMINFOR.VOL3) != "")
						Class_MSISMBService.ByteWrite(32, 2
							, (vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]));
					break;
				case (int)SYSTEMINFOR.VOL4:
					if (SystemInfor((int)SYSTEMINFOR.VOL4) != "")
						Class_MSISMBService.ByteWrite(42, 2
							, (vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]));
					break;
				case (int)SYSTEMINFOR.VOL5:
					if (SystemInfor((int)SYSTEMINFOR.VOL5) != "")
						Class_MSISMBService.ByteWrite(38, 3
							, (vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]));
					break;
				case (int)SYSTEMINFOR.VOL6:
					if (SystemInfor((int)SYSTEMINFOR.VOL6) != "")
					{
						// Moves VOL6 in stages: it reads the current position, then writes codes
						// five positions apart toward pos, ending exactly on pos. From 10 to 22 it
						// writes positions 15, 20 and 22; from 22 to 10 it writes 17, 12 and 10.
						// If the current position is not found, n starts at pos and there is a
						// single write.
						int n = 0;
						getVol((int)SYSTEMINFOR.VOL6, ref n, true);
						if (n < 0)
							n = pos;
						if (pos >= n)
						{
							while (true)
							{
								// Adding 5 and then taking the smaller of n and pos keeps the last
								// step from passing the target. When pos already equals the
								// current position, this branch still writes pos once.
								n += 5;
								n = pos > n ? n : pos;
								Class_MSISMBService.ByteWrite(38, 1
									, (vt.Vol6ToSMBVal[n] == 128 ? 0 : vt.Vol6ToSMBVal[n]));
								if (pos == n)
									break;
							}
						}
						else
						{
							while (true)
							{
								n -= 5;
								n = pos < n ? n : pos;
								Class_MSISMBService.ByteWrite(38, 1
									, (vt.Vol6ToSMBVal[n] == 128 ? 0 : vt.Vol6ToSMBVal[n]));
								if (pos == n)
									break;
							}
						}
					}
					break;
				case (int)SYSTEMINFOR.REFVOL1:
					// The GPIO call runs before the SystemInfor check, so it still happens when
					// REFVOL1 is reported absent and no byte is written; REFVOL2 and REFVOL3 do
					// the same.
					Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
					if (SystemInfor((int)SYSTEMINFOR.REFVOL1) != "")
						Class_MSISMBService.ByteWrite(40, 3
							, (vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]));
					break;
				case (int)SYSTEMINFOR.REFVOL2:
					Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
					// REFVOL2 and REFVOL3 both index DDRRef2ToSMBVal but write to ports 1 and 2 of
					// address 40, so one table serves two outputs.
					if (SystemInfor((int)SYSTEMINFOR.REFVOL2) != "")
						Class_MSISMBService.ByteWrite(40, 1
							, (vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]));
					break;
				case (int)SYSTEMINFOR.REFVOL3:
					Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
					if (SystemInfor((int)SYSTEMINFOR.REFVOL3) != "")
						Class_MSISMBService.ByteWrite(40, 2
							, (vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]));
					break;
				case (int)SYSTEMINFOR.REFVOL4:
					if (SystemInfor((int)SYSTEMINFOR.REFVOL4) != "")
						Class_MSISMBService.ByteWrite(42, 1
							, (vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]));
					break;
				case (int)SYSTEMINFOR.REFVOL5:
					if (SystemInfor((int)SYSTEMINFOR.REFVOL5) != "")
					{
						// Writes the DDRRef5 value through setGTVol and stores GPU=on, after which
						// getVol takes REFVOL5 from getGTOffset instead of the BIOS.
						setGTVol((int)vt.DDRRef5[pos]);
						read_INI.IniWriteValue("VOL", "GPU", "on");
					}
					break;
				case (int)SYSTEMINFOR.REFVOL6:
					if (SystemInfor((int)SYSTEMINFOR.REFVOL6) != "")
						Class_MSISMBService.ByteWrite(42, 3
							, (vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]));
					break;
				case (int)SYSTEMINFOR.REFVOL7:
					if (SystemInfor((int)SYSTEMINFOR.REFVOL7) != "")
						Class_MSISMBService.ByteWrite(38, 2
							, (vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]));
					break;
				case (int)SYSTEMINFOR.REFVOL8:
					if (SystemInfor((int)SYSTEMINFOR.REFVOL8) != "")
						Class_MSISMBService.ByteWrite(32, 3
							, (vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]));
					break;
				case (int)SYSTEMINFOR.REFVOL9:
					if (SystemInfor((int)SYSTEMINFOR.REFVOL9) != "")
						Class_MSISMBService.ByteWrite(42, 3
							, (vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]));
					break;
				case (int)SYSTEMINFOR.REFVOL10:
					if (SystemInfor((int)SYSTEMINFOR.REFVOL10) != "")
						Class_MSISMBService.ByteWrite(38, 1
							, (vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : vt.DDRRef10ToSMBVal[pos]));
					break;
				case (int)SYSTEMINFOR.VOLOFFSET1:
					// Offsets are written by value. The first argument follows getVol's
					// item-to-index mapping, so VOLOFFSET2 uses index 2 and VOLOFFSET3 uses index
					// 1.
					if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET1) != "")
						setVolOffset(0, (int)vt.VolOffset1[pos]);
					break;
				case (int)SYSTEMINFOR.VOLOFFSET2:
					if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET2) != "")
						setVolOffset(2, (int)vt.VolOffset2[pos]);
					break;
				case (int)SYSTEMINFOR.VOLOFFSET3:
					if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET3) != "")
						setVolOffset(1, (int)vt.VolOffset3[pos]);
					break;
				case (int)SYSTEMINFOR.VOLOFFSET4:
					if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET4) != "")
						setVolOffset(3, (int)vt.VolOffset4[pos]);
					break;
				case (int)SYSTEMINFOR.VOLOFFSET5:
					if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET5) != "")
						setVolOffset(4, (int)vt.VolOffset5[pos]);
					break;
				case (int)SYSTEMINFOR.VOLOFFSET6:
					if (SystemInfor((int)SYSTEMINFOR.VOLOFFSET6) != "")
						setVolOffset(5, (int)vt.VolOffset6[pos]);
					break;
			}
		}
		/// <summary>
		/// Returns a label or a "1" flag for items this board supports and an empty string for the
		/// rest. buildTable, getVol and setVol treat an empty string as absent, so changing a case
		/// here enables or disables that item across the class.
		/// </summary>
		public override String SystemInfor(int info, int index = 0)
		{
			string ret = "";
			switch ((SYSTEMINFOR)info)
			{
				case SYSTEMINFOR.MB_VENDERF:
					ret = "Intel";
					break;
				case SYSTEMINFOR.MB_MODELF:
					ret = sMB;
					break;
				case SYSTEMINFOR.CPU_VENDERF:
					ret = "Intel";
					break;
				case SYSTEMINFOR.CPU_MODELF:
					ret = sMB;
					break;
				case SYSTEMINFOR.SuperIO_VENDERF:
					ret = "Nuvoton";
					break;
				case SYSTEMINFOR.SuperIO_MODELF:
					ret = this.GetSuperIO();
					break;
				case SYSTEMINFOR.RINGRATIO:
					// The ring ratio item exists only while CPU.LockMailBox() returns false, and
					// that result is checked again at every call.
					ret = this.CPU.LockMailBox() ? "" : "Ring Ratio";
					break;
				case SYSTEMINFOR.CPURATIO:
					ret = "CPU Ratio";
					break;
				case SYSTEMINFOR.USEGPURATIO:
					ret = "1";
					break;
				case SYSTEMINFOR.USEGPUFREQ:
					ret = "1";
					break;
				case SYSTEMINFOR.FSB:
					// Base clock, CPU core voltage, GT voltage and the core voltage flag exist
					// only when the model name in sMB contains Z3.
					ret = sMB.Contains("Z3") ? "Base Clock (MHz)" : "";
					break;
				case SYSTEMINFOR.BIOSVOL:
					ret = "1";
					break;
				case SYSTEMINFOR.BIOSVOL2:
					ret = "1";
					break;
				case SYSTEMINFOR.VOL1:
					ret = sMB.Contains("Z3") ? "CPU Core voltage" : "";
					break;
				case SYSTEMINFOR.VOL2:
					break;
				case SYSTEMINFOR.VOL3:
					break;
				case SYSTEMINFOR.VOL4:
					break;
				case SYSTEMINFOR.VOL5:
					break;
				// DRAM voltage (VOL6) and PCH voltage (REFVOL7) are always present, so their
				// tables are always built and setVol always writes them.
				case SYSTEMINFOR.VOL6:
					ret = "DRAM voltage";
					break;
				case SYSTEMINFOR.REFVOL:
					ret = "DDR VREF";
					break;
				case SYSTEMINFOR.REFVOL1:
					break;
				case SYSTEMINFOR.REFVOL2:
					break;
				case SYSTEMINFOR.REFVOL3:
					break;
				case SYSTEMINFOR.REFVOL4:
					break;
				case SYSTEMINFOR.REFVOL5:
					ret = sMB.Contains("Z3") ? "GT voltage" : "";
					break;
				case SYSTEMINFOR.REFVOL6:
					break;
				case SYSTEMINFOR.REFVOL7:
					ret = "PCH voltage";
					break;
				case SYSTEMINFOR.REFVOL8:
					break;
				case SYSTEMINFOR.REFVOL9:
					break;
				case SYSTEMINFOR.REFVOL10:
					break;
				case SYSTEMINFOR.VOLOFFSET1:
					break;
				case SYSTEMINFOR.VOLOFFSET2:
					break;
				case SYSTEMINFOR.VOLOFFSET3:
					break;
				case SYSTEMINFOR.VOLOFFSET4:
					break;
				case SYSTEMINFOR.VOLOFFSET5:
					break;
				case SYSTEMINFOR.VOLOFFSET6:
					break;
				case SYSTEMINFOR.HW_VOL1:
					break;
				case SYSTEMINFOR.HW_VOL2:
					break;
				case SYSTEMINFOR.HW_VOL3:
					break;
				case SYSTEMINFOR.HW_VOL4:
					break;
				case SYSTEMINFOR.HW_VOL5:
					break;
				case SYSTEMINFOR.HW_VOL6:
					break;
				case SYSTEMINFOR.HW_VOL7:
					break;
				case SYSTEMINFOR.SYSTEMP_2:
					break;
				case SYSTEMINFOR.CPUFANSPD:
					ret = "CPU fan 1";
					break;
				case SYSTEMINFOR.CPUFANCTL:
					break;
				case SYSTEMINFOR.SYSFAN1SPD:
					ret = "SYS fan 1";
					break;
				case SYSTEMINFOR.SYSFAN2SPD:
					break;
				case SYSTEMINFOR.SYSFANCTL:
					break;
				case SYSTEMINFOR.FAN5SPD:
					break;
				case SYSTEMINFOR.USEBASECLOCK:
					ret = "1";
					break;
				case SYSTEMINFOR.USECPUCOREVOLTAGE:
					ret = sMB.Contains("Z3") ? "1" : "";
					break;
				case SYSTEMINFOR.BASECLOCKTITLE:
					ret = "";
					break;
				case SYSTEMINFOR.MB_SIDE:
					ret = "CPU";
					break;
				case SYSTEMINFOR.BALANCE3:
					break;
				case SYSTEMINFOR.MB_SIDE2:
					ret = "System";
					break;
				case SYSTEMINFOR.BALANCE4:
					ret = "";
					break;
				case SYSTEMINFOR.VENDOR:
					ret = "Intel";
					break;
				case SYSTEMINFOR.ISWIFIADAPTER:
					break;
				case SYSTEMINFOR.AUDIOCHIP:
					ret = "Realtek";
					break;
				case SYSTEMINFOR.GPIO0EN:
					ret = "1";
					break;
				case SYSTEMINFOR.CPUTEMPFROMEC:
					// Tests the top bit of get_NewBios as a byte: values of 0x80 and above give
					// "1", and lower values give empty.
					byte tmp = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
					ret = (tmp >> 7) == 1 ? "1" : "";
					break;
				case SYSTEMINFOR.ACCENGINE:
					// Masks bit 6 of get_NewFlag, so any value with 0x40 set gives "1" whatever
					// its other bits are.
					byte ttmp = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
					ttmp = (byte)(ttmp & 0x40);
					ret = (ttmp >> 6) == 1 ? "1" : "";
					break;
			}
			return ret;
		}
		/// <summary>
		/// Returns the label shown for an item. Some labels are localized strings from application
		/// resources and others are fixed text. The LockMailBox and Z3 conditions match
		/// SystemInfor, and every other item gives an empty string.
		/// </summary>
		public override string OC_HW_Item(int info)
		{
			string ret = "";
			switch ((SYSTEMINFOR)info)
			{
				case SYSTEMINFOR.RINGRATIO:
					// FindResource throws when the key is missing from the application's
					// resources, and Application.Current must be set, so this needs a running WPF
					// application.
					ret = this.CPU.LockMailBox() ? "" : (String)Application.Current.FindResource("m_Ringratio");
					break;
				case SYSTEMINFOR.VOL1:
					ret = sMB.Contains("Z3") ? (String)Application.Current.FindResource("m_CPUCore_V") : "";
					break;
				case SYSTEMINFOR.VOL2:
					break;
				case SYSTEMINFOR.VOL3:
					break;
				case SYSTEMINFOR.VOL4:
					break;
				case SYSTEMINFOR.VOL5:
					break;
				case SYSTEMINFOR.VOL6:
					ret = (String)Application.Current.FindResource("m_DRAM_V");
					break;
				case SYSTEMINFOR.REFVOL1:
					break;
				case SYSTEMINFOR.REFVOL2:
					break;
				case SYSTEMINFOR.REFVOL3:
					break;
				case SYSTEMINFOR.REFVOL4:
					break;
				case SYSTEMINFOR.REFVOL5:
					ret = sMB.Contains("Z3") ? (String)Application.Current.FindResource("m_GT_V") : "";
					break;
				case SYSTEMINFOR.REFVOL6:
					break;
				case SYSTEMINFOR.REFVOL7:
					ret = (String)Application.Current.FindResource("m_PCH_V");
					break;
				case SYSTEMINFOR.REFVOL8:
					break;
				case SYSTEMINFOR.REFVOL9:
					break;
				case SYSTEMINFOR.REFVOL10:
					break;
				case SYSTEMINFOR.VOLOFFSET1:
					break;
				case SYSTEMINFOR.VOLOFFSET2:
					break;
				case SYSTEMINFOR.VOLOFFSET3:
					break;
				case SYSTEMINFOR.VOLOFFSET4:
					break;
				case SYSTEMINFOR.VOLOFFSET5:
					break;
				case SYSTEMINFOR.VOLOFFSET6:
					break;
				case SYSTEMINFOR.HW_VOL1:
					break;
				case SYSTEMINFOR.HW_VOL2:
					break;
				case SYSTEMINFOR.HW_VOL3:
					break;
				case SYSTEMINFOR.HW_VOL4:
					break;
				case SYSTEMINFOR.HW_VOL5:
					break;
				case SYSTEMINFOR.HW_VOL6:
					break;
				case SYSTEMINFOR.HW_VOL7:
					break;
				case SYSTEMINFOR.CPUFANSPD:
					// The fan labels are fixed text here, unlike the resource-based voltage labels
					// above.
					ret = "CPU fan 1";
					break;
				case SYSTEMINFOR.CPUFANCTL:
					break;
				case SYSTEMINFOR.SYSFAN1SPD:
					ret = "SYS fan 1";
					break;
				case SYSTEMINFOR.SYSFAN2SPD:
					break;
				case SYSTEMINFOR.SYSFANCTL:
					break;
				case SYSTEMINFOR.FAN5SPD:
					break;
				case SYSTEMINFOR.MB_SIDE:
					// MB_SIDE gives "CPU core" here and "CPU" in SystemInfor.
					ret = "CPU core";
					break;
				case SYSTEMINFOR.BALANCE3:
					break;
				case SYSTEMINFOR.MB_SIDE2:
					ret = (String)Application.Current.FindResource("m_SYS");
					break;
				case SYSTEMINFOR.BALANCE4:
					break;
				case SYSTEMINFOR.FSB:
					break;
				case SYSTEMINFOR.CPURATIO:
					break;
				case SYSTEMINFOR.HW_TEMP1:
					break;
				case SYSTEMINFOR.HW_TEMP2:
					break;
				case SYSTEMINFOR.HW_TEMP3:
					break;
				case SYSTEMINFOR.HW_TEMP4:
					break;
				case SYSTEMINFOR.HW_TEMP5:
					break;
				case SYSTEMINFOR.HW_TEMP6:
					break;
				case SYSTEMINFOR.REFVOL:
					ret = "DDR VREF";
					break;
				case SYSTEMINFOR.CPUFANTARGET:
					break;
				case SYSTEMINFOR.CPU_CURRENT:
					break;
				case SYSTEMINFOR.SYSFAN1TARGET:
					break;
				case SYSTEMINFOR.SYSFAN2TARGET:
					break;
				case SYSTEMINFOR.SYSTEMP_1:
					break;
				case SYSTEMINFOR.SYSTEMP_2:
					break;
				case SYSTEMINFOR.SYSTEMP_3:
					break;
				case SYSTEMINFOR.CPUTEMP_1:
					break;
				case SYSTEMINFOR.CPUTEMP_2:
					break;
				case SYSTEMINFOR.CPUTEMP_3:
					break;
				case SYSTEMINFOR.POWER:
					break;
				case SYSTEMINFOR.CHS:
					break;
				case SYSTEMINFOR.BIOSVOL:
					break;
				case SYSTEMINFOR.BIOSVOL2:
					break;
				case SYSTEMINFOR.USEBASECLOCK:
					break;
				case SYSTEMINFOR.USECPUCOREVOLTAGE:
					break;
				case SYSTEMINFOR.BASECLOCKTITLE:
					break;
				case SYSTEMINFOR.CPUP:
					break;
				case SYSTEMINFOR.HP1_1:
					break;
				case SYSTEMINFOR.GPIO0SELECT:
					break;
				case SYSTEMINFOR.GPIO1SELECT:
					break;
				case SYSTEMINFOR.CPUCOREVOLTAGE:
					break;
				case SYSTEMINFOR.CPUFANSTOP:
					break;
				case SYSTEMINFOR.UNACTIVECLICKDT:
					break;
			}
			return ret;
		}
	}
}
