/*
 * Describes one mainboard model to the rest of the program: it builds lookup tables that pair
 * scaled voltage values with the raw register codes used on the SMBus, reads and writes those
 * codes, and reports temperatures, warning limits and item labels. SystemInfor acts as a feature
 * gate: an empty string means an item is not offered, and nearly every read, write and table build
 * checks it first. Positions passed between getVol, setVol, getVolDefault and the warning methods
 * are indexes into the shared vt tables, so a value list and its matching ToSMBVal list must keep
 * the same order and length. The constructor must run before anything else, because it fills the
 * tables and sets the fan and temperature fields.
 */
using System.Collections.Generic;
using System.Linq;
using CommandCenter.Class;
using System;
using System.Windows;
using System.Threading.Tasks;
namespace CommandCenter.MB.H310
{
	/// <summary>
	/// Board-specific subclass of Mainboard; it reads and writes the base class state (vt,
	/// read_INI, CPU, sMB, the m_ cache fields and the fan and sensor fields) rather than keeping
	/// its own.
	/// </summary>
	class MS7B28_3 : Mainboard
	{
		#region "Constant"
		/// <summary>
		/// Slave address and port pairs for the SMBus voltage devices, plus two monitor constants.
		/// The literal pairs passed to ByteRead and ByteWrite below match these entries, for
		/// example 32,2 for VOL3 and 38,1 for VOL6. Some pairs repeat: REFVOL6 and REFVOL9 are both
		/// 42/3, and VOL6 and REFVOL10 are both 38/1, so those items drive the same register.
		/// </summary>
		enum DEVICE_SLAVE_ADDRESS
		{
			CLOCK_GEN =	210,

			VOL1_SLV =	128,
			VOL1_PORT =	0,

			VOL2_SLV =	32,
			VOL2_PORT =	1,

			VOL3_SLV =	32,
			VOL3_PORT =	2,

			VOL4_SLV =	42,
			VOL4_PORT =	2,

			VOL5_SLV = 38,
			VOL5_PORT =	3,

			VOL6_SLV =	38,
			VOL6_PORT =	1,

			REFVOL1_SLV =	40,
			REFVOL1_PORT =	3,

			REFVOL2_SLV =	40,
			REFVOL2_PORT =	1,

			REFVOL3_SLV =	40,
			REFVOL3_PORT =	2,

			REFVOL4_SLV =	42,
			REFVOL4_PORT =	1,

			REFVOL5_SLV =	128,
			REFVOL5_PORT =	1,

			REFVOL6_SLV =	42,
			REFVOL6_PORT =	3,

			REFVOL7_SLV =	38,
			REFVOL7_PORT =	2,

			REFVOL8_SLV =	32,
			REFVOL8_PORT =	3,

			REFVOL9_SLV =	42,
			REFVOL9_PORT =	3,

			REFVOL10_SLV =	38,
			REFVOL10_PORT =	1,
			
			HW_MONITOR2 = 0x5c,
			HW_MONITOR3 = 0x5a
			
		}
		/// <summary>
		/// Warning limits in the same scaled units as the vt tables, where 100000 is 1.0 after
		/// getVol divides. Vol1_Upper of 136000 therefore falls on Vol1 index 153, because 60000 +
		/// 500 × (153 − 1) = 136000. FSB values are compared directly against the FSB table
		/// entries.
		/// </summary>
		enum VOLTAGE_THRESHOLD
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
			Vol6_Upper = 146000,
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
			RefVol9_Upper = 116000,
			RefVol9_Lower = 0,
			RefVol10_Upper = 350000,
			RefVol10_Lower = 0,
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
		#endregion "Constant"
		/// <summary>
		/// Must run before any get or set call. The lookups in those methods index into tables that
		/// are only filled here.
		/// </summary>
		public MS7B28_3()
		{
			// INI file under the Windows directory. Its "VOL" section records the Ring value and
			// "on" flags for CPU and GPU, and getVol consults these before asking the BIOS.
			read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
			// Runs buildTable for indexes 0 through 31 in parallel. Each index reaches a different
			// switch case, so no two iterations append to the same list at once.
			Parallel.For(0, 32, i =>
			{
				Class_LogMessage.WriteLog((string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)(i)).ToString())), false);
				buildTable(i);
			});

			// Read-modify-write of fan mode registers 0x5D and 0x5E. Masking with 0xF7 clears only
			// bit 3 and keeps the rest; for example 0x0F becomes 0x07.
			int t8 = Class_PELRAVELSuperIOService.hw_getnFanMode(0, 0x5D);
			int t9 = Class_PELRAVELSuperIOService.hw_getnFanMode(0, 0x5E);
			//Set fan dc mode
			t8 = t8 & 0xf7;
			t9 = t9 & 0xf7;
			// Writes back the masked values. This must come after both reads so that only bit 3
			// changes on each register.
			Class_PELRAVELSuperIOService.hw_setnFanMode(0, 0x5D, t8);
			Class_PELRAVELSuperIOService.hw_setnFanMode(0, 0x5E, t9);



			//CPU Thermal
			nCPUtemp2 = 0x92;


			//Fan1
			nSysFan1 = 0xc0;
			// Bank and speed selectors for system fan 1, which is read through register 0xC0 set
			// just above.
			nSysFan1_Bank = 1;
			nSysFan1_Speed = 1;
			nDefaultSysFan_1 = 0;
			// Default fan 1 speed is the full-scale code 0x3F.
			nDefaultSysFanSpeed_1 = 0x3F; //63(100%)
		}
		/// <summary>
		/// Returns a cached reading for the sensor number in Temp. The hardware is read again only
		/// when bHWAction is true and SystemInfor gives a non-empty label for that number;
		/// otherwise the last stored m_ value is returned. A number with no case returns 0.
		/// </summary>
		public override int getTemp(int Temp, bool bHWAction = false)
		{
			int rtn = 0;
			switch (Temp)
			{
				case 81:
					// A raw value of 0 or 255 counts as a failed read. In that case the
					// temperature is recomputed as Tjmax minus the core reading; for example,
					// Tjmax 100 and a core reading of 40 give 60.
					if (bHWAction && SystemInfor(81) != "")
					{
						m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp);
						// This fallback overwrites the cached value, so a failed sensor read still
						// leaves a usable number behind.
						if ((m_CPUTemp == 0) || (m_CPUTemp == 255))
							m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
					}
					rtn = m_CPUTemp;
					break;
				case 93:
					if (bHWAction && SystemInfor(93) != "")
					{
						m_CPUTemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp2);
						if ((m_CPUTemp2 == 0) || (m_CPUTemp2 == 255))
							m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
					}
					rtn = m_CPUTemp2;
					break;
				case 82:
					if (bHWAction && (SystemInfor(82) != ""))
					{
						int temp = Class_PELRAVELSuperIOService.hw7_GetTemperature(0);
						// A reading of 0xFF or more is treated as invalid and the previous cached
						// value is kept. This sensor goes through hw7_GetTemperature rather than
						// hw_GetnVolt like the others.
						m_SYSTemp = temp < 0xFF ? temp : m_SYSTemp;
					}
					rtn = m_SYSTemp;
					break;
				case 83:
					if (bHWAction && (SystemInfor(83) != ""))
					{
						int temp = Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);
						m_NBTemp = temp < 0xFF ? temp : m_NBTemp;
					}
					rtn = m_NBTemp;
					break;
				case 84:
					if (bHWAction && (SystemInfor(84) != ""))
					{
						int temp = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
						m_SYSTemp2 = temp < 0xFF ? temp : m_SYSTemp2;
					}
					rtn = m_SYSTemp2;
					break;
				case 85:
					if (bHWAction && (SystemInfor(85) != ""))
					{
						int temp = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp3);
						m_SYSTemp3 = temp < 0xFF ? temp : m_SYSTemp3;
					}
					rtn = m_SYSTemp3;
					break;
				case 86:
					if (bHWAction && (SystemInfor(86) != ""))
					{
						int temp = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp4);
						m_SYSTemp4 = temp < 0xFF ? temp : m_SYSTemp4;
					}
					rtn = m_SYSTemp4;
					break;
				case 87:
					if (bHWAction && (SystemInfor(87) != ""))
					{
						int temp = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp5);
						m_SYSTemp5 = temp < 0xFF ? temp : m_SYSTemp5;
					}
					rtn = m_SYSTemp5;
					break;
				// Cases 94 and 95 always query the CPU service and keep no cache, whatever
				// bHWAction says.
				case 94:
					rtn = Class_MSICPUService.getCPUCoreTemp();
					break;
				case 95:
					rtn = Class_MSICPUService.getCPUCoreTempTjmax();
					break;
			}
			return rtn;
		}
		/// <summary>
		/// Returns the value for item Vol divided by 100000 and sets pos1 to its index in the
		/// matching table; pos1 is −1 when the raw value is not in the table. When bHWAction is
		/// false or the item is not offered, the cached m_ value is returned and pos1 stays 0.
		/// </summary>
		public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
		{
			float temp = 0.0F;
			byte data1 = 0;
			List<string> biosData = new List<string>();
			string bu = "";
			bool result = false;
			// pos1 is reset first so that a case that skips the hardware read reports index 0
			// rather than the caller's old value.
			pos1 = 0;

			switch (Vol)
			{

				case 3:
					if (bHWAction && (SystemInfor((int)ALLHARDWARE.V_Ring) != ""))
					{
						// A non-empty "Ring" entry in the INI file takes priority over the BIOS. A
						// BIOS lookup that fails or does not parse yields −1, which usually misses
						// in RingRatio and leaves pos1 at −1.
						bu = read_INI.IniReadValue("VOL", "Ring");
						if (string.IsNullOrWhiteSpace(bu))
						{
							bu = Class_MSIBIOSDataService.GetBIOS(ref biosData, "Ring Ratio", ref result);
							if (result)
							{
								try
								{
									temp = Class_LogMessage.StringToInt(bu);
								}
								catch (Exception)
								{
									temp = -1;
								}
							}
							else
								temp = -1;
						}
						else
							temp = Convert.ToInt16(bu);
						// RingRatio holds ratios, so pos1 is the index of the ratio that was
						// found.
						pos1 = vt.RingRatio.IndexOf(temp);
					}
					// In this case the returned number is the ring index itself, not a voltage,
					// and it still goes through the final division by 100000.
					temp = pos1;
					break;
				case 6:
					if (bHWAction && (SystemInfor((int)ALLHARDWARE.V_CPU1) != ""))
					{
						// Once setVol has written "on" for CPU, the BIOS value is skipped and the
						// offset reading from getVCoreOffset is used. Otherwise a positive BIOS
						// value is scaled by 100; a parsed 1200, for example, becomes 120000,
						// which is Vol1 index 121.
						if (!(read_INI.IniReadValue("VOL", "CPU").Equals("on")))
						{
							bu = Class_MSIBIOSDataService.GetBIOS(ref biosData, "CPU Core Voltage", ref result);
							if (!result)
								bu = Class_MSIBIOSDataService.GetBIOSC(ref biosData, "CPU Core Voltage ", "Overclocking", ref result, "", "");
							if (result)
							{
								int data;
								try
								{
									data = (int)Class_LogMessage.StringToInt(bu);
									m_Vol1 = data > 0 ? data * 100 : getVCoreOffset();
								}
								catch (Exception)
								{
									m_Vol1 = getVCoreOffset();
								}
							}
							else
								m_Vol1 = getVCoreOffset();
						}
						else
							m_Vol1 = getVCoreOffset();
						//Decide the voltage which is the most close to current value.
						pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => this.GetVoltageDiscount(m_Vol1, p)).First());
						//In range
						if (pos1 >= 0 && pos1 < vt.Vol1.Count)
							m_Vol1 = vt.Vol1[pos1];
					}
					// By this point m_Vol1 has been snapped to the Vol1 entry that
					// GetVoltageDiscount ranks first. OrderBy is stable, so on a tie the earlier
					// entry wins.
					temp = m_Vol1;
					break;
				case 7:
					if (bHWAction && (SystemInfor((int)ALLHARDWARE.V_DRAM) != ""))
					{
						// The register value is scaled by 100 into table units. setVol divides by
						// 100 on the way back, so the two stay inverse.
						m_Vol2 = pv3203.getVolReg(32) * 100;

						// Snaps the reading to the closest Vol2 entry before taking its index, so
						// an off-grid reading still gives a valid position.
						m_Vol2 = vt.Vol2.OrderBy(p => this.GetVoltageDiscount(m_Vol2, p)).First();
						//Decide the voltage which is the most close to current value.
						pos1 = vt.Vol2.IndexOf(m_Vol2);

					}
					temp = m_Vol2;
					break;
				case 8:
					if (bHWAction && (SystemInfor((int)ALLHARDWARE.V_SOC) != ""))
					{
						// The raw byte from slave 32, port 2. Code 128 is mapped to 0 because the
						// Vol3 code list never contains 128; code 0 is the 95000 entry, at index
						// 35.
						data1 = Convert.ToByte(Class_MSISMBService.ByteRead(32, 2));
						if (data1 == 128)
							data1 = 0;
						// IndexOf gives −1 for a code outside the table, and the range check that
						// follows leaves m_Vol3 unchanged in that case.
						pos1 = vt.Vol3ToSMBVal.IndexOf(data1);
						if (pos1 >= 0 && pos1 < vt.Vol3.Count())
							m_Vol3 = vt.Vol3[pos1];
					}
					temp = m_Vol3;
					break;
				case 9:
					if (bHWAction && (SystemInfor((int)ALLHARDWARE.V_NB) != ""))
					{
						data1 = Convert.ToByte(Class_MSISMBService.ByteRead(42, 2));
						if (data1 == 128)
							data1 = 0;
						pos1 = vt.Vol4ToSMBVal.IndexOf(data1);
						if (pos1 >= 0 && pos1 < vt.Vol4.Count())
							m_Vol4 = vt.Vol4[pos1];
					}
					temp = m_Vol4;
					break;
				case 10:
					if (bHWAction && (SystemInfor((int)ALLHARDWARE.V_SA) != ""))
					{
						data1 = Convert.ToByte(Class_MSISMBService.ByteRead(38, 3));
						if (data1 == 128)
							data1 = 0;
						pos1 = vt.Vol5ToSMBVal.IndexOf(data1);
						if (pos1 >= 0 && pos1 < vt.Vol5.Count())
							m_Vol5 = vt.Vol5[pos1];
					}
					temp = m_Vol5;
					break;
				case 11:
					if (bHWAction && (SystemInfor((int)ALLHARDWARE.V_PCH) != ""))
					{
						data1 = Convert.ToByte(Class_MSISMBService.ByteRead(38, 1));
						if (data1 == 128)
							data1 = 0;
						pos1 = vt.Vol6ToSMBVal.IndexOf(data1);
						if (pos1 >= 0 && pos1 < vt.Vol6.Count())
							m_Vol6 = vt.Vol6[pos1];
					}
					temp = m_Vol6;
					break;
				case 17:
					if (bHWAction && (SystemInfor((int)ALLHARDWARE.V_DDR_REF) != ""))
					{
						data1 = Convert.ToByte(Class_MSISMBService.ByteRead(40, 3));
						if (data1 == 128)
							data1 = 0;
						// DDRRef codes run from 254 down to 129 and then 0 to 127, so after 128 is
						// mapped to 0 every byte except 255 resolves.
						pos1 = vt.DDRRefToSMBVal.IndexOf(data1);
						if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
							m_RefVol1 = vt.DDRRef[pos1];
					}
					temp = m_RefVol1;
					break;
				case 18:
					if (bHWAction && (SystemInfor((int)ALLHARDWARE.V_DDR_REF2) != ""))
					{
						// These tables contain 128 but never 0. setVol writes 0 in place of 128,
						// so mapping 0 back to 128 here keeps a write followed by a read
						// consistent.
						data1 = Convert.ToByte(Class_MSISMBService.ByteRead(40, 1));
						//0 & 128 are the same voltage
						if (data1 == 0)
							data1 = 128;
						// Reference items 2 and 3 both look up the shared DDRRef2 tables. It uses
						// port 1 here and port 2 in the next case.
						pos1 = vt.DDRRef2ToSMBVal.IndexOf(data1);
						if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
							m_RefVol2 = vt.DDRRef2[pos1];
					}
					temp = m_RefVol2;
					break;
				case 19:
					if (bHWAction && (SystemInfor((int)ALLHARDWARE.V_DDR_REF3) != ""))
					{
						data1 = Convert.ToByte(Class_MSISMBService.ByteRead(40, 2));
						//0 &128 are the same voltage
						if (data1 == 0)
							data1 = 128;
						// Same DDRRef2 tables as the case above, read from port 2 of slave 40.
						pos1 = vt.DDRRef2ToSMBVal.IndexOf(data1);
						if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
							m_RefVol3 = vt.DDRRef2[pos1];
					}
					temp = m_RefVol3;
					break;
				case 20:
					if (bHWAction && (SystemInfor((int)ALLHARDWARE.V_DDR_REF4) != ""))
					{
						data1 = Convert.ToByte(Class_MSISMBService.ByteRead(42, 1));
						if (data1 == 128)
							data1 = 0;
						pos1 = vt.DDRRef4ToSMBVal.IndexOf(data1);
						if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
							m_RefVol4 = vt.DDRRef4[pos1];
					}
					temp = m_RefVol4;
					break;
				case 21:
					if (bHWAction && (SystemInfor((int)ALLHARDWARE.V_DDR_REF5) != ""))
					{
						// The GT voltage follows the same order as the CPU core voltage: the INI
						// "GPU" flag, then the BIOS, then the GT offset reading, then snapping to
						// the nearest DDRRef5 entry.
						if (!(read_INI.IniReadValue("VOL", "GPU").Equals("on")))
						{
							bu = Class_MSIBIOSDataService.GetBIOS(ref biosData, "CPU GT Voltage", ref result);
							if (!result)
								bu = Class_MSIBIOSDataService.GetBIOSC(ref biosData, "CPU GT Voltage ", "Overclocking", ref result, "false", "");
							if (result)
							{
								int data;
								try
								{
									data = (int)Class_LogMessage.StringToInt(bu);
									m_RefVol5 = data > 0 ? data * 100 : getGTOffset();
								}
								catch (Exception)
								{
									m_RefVol5 = getGTOffset();
								}
							}
							else
								m_RefVol5 = getGTOffset();
						}
						else
							m_RefVol5 = getGTOffset();
						// DDRRef5 starts with a −1 entry, so a negative or very low reading can
						// snap to index 0.
						pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => this.GetVoltageDiscount(m_RefVol5, p)).First());
						if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())
							m_RefVol5 = vt.DDRRef5[pos1];
					}

					temp = m_RefVol5;
					break;
				case 22:
					if (bHWAction && (SystemInfor((int)ALLHARDWARE.V_DDR_REF6) != ""))
					{
						data1 = Convert.ToByte(Class_MSISMBService.ByteRead(42, 3));
						if (data1 == 128)
							data1 = 0;
						pos1 = vt.DDRRef6ToSMBVal.IndexOf(data1);
						if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
							m_RefVol6 = vt.DDRRef6[pos1];
					}
					temp = m_RefVol6;
					break;
				case 23:
					if (bHWAction && (SystemInfor((int)ALLHARDWARE.V_DDR_REF7) != ""))
					{
						// Uses the same 0-to-128 mapping as reference items 2 and 3, because the
						// DDRRef7 codes include 128 but not 0.
						data1 = Convert.ToByte(Class_MSISMBService.ByteRead(38, 2));
						//0 & 128 are the same voltage
						if (data1 == 0)
							data1 = 128;
						pos1 = vt.DDRRef7ToSMBVal.IndexOf(data1);
						if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
							m_RefVol7 = vt.DDRRef7[pos1];
					}
					temp = m_RefVol7;
					break;
				case 24:
					if (bHWAction && (SystemInfor((int)ALLHARDWARE.V_DDR_REF8) != ""))
					{
						data1 = Convert.ToByte(Class_MSISMBService.ByteRead(32, 3));
						if (data1 == 128)
							data1 = 0;
						pos1 = vt.DDRRef8ToSMBVal.IndexOf(data1);
						if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
							m_RefVol8 = vt.DDRRef8[pos1];

					}
					temp = m_RefVol8;
					break;
				case 25:
					if (bHWAction && (SystemInfor((int)ALLHARDWARE.V_DDR_REF9) != ""))
					{
						data1 = Convert.ToByte(Class_MSISMBService.ByteRead(42, 3));
						if (data1 == 128)
							data1 = 0;
						pos1 = vt.DDRRef9ToSMBVal.IndexOf(data1);
						if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
							m_RefVol9 = vt.DDRRef9[pos1];
					}
					temp = m_RefVol9;
					break;
				case 26:
					if (bHWAction && (SystemInfor((int)ALLHARDWARE.V_DDR_REF10) != ""))
					{
						data1 = Convert.ToByte(Class_MSISMBService.ByteRead(38, 1));
						if (data1 == 128)
							data1 = 0;
						pos1 = vt.DDRRef10ToSMBVal.IndexOf(data1);
						if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
							m_RefVol10 = vt.DDRRef10[pos1];
					}
					temp = m_RefVol10;
					break;
				case 27:
					if (bHWAction && (SystemInfor((int)ALLHARDWARE.V_DRAM_OFFSET) != ""))
					{
						// Offset plane numbers: DRAM 0, GPU 1, CPU 2, SOC 3, NB 4, SA 5.
						// setVolOffset uses the same numbers. The index lookup works only when the
						// value is a multiple of 100 from 0 to 99000; otherwise pos1 is −1.
						m_VolOffset1 = getVolOffset(0);
						pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
					}
					temp = m_VolOffset1;
					break;
				case 28:
					if (bHWAction && (SystemInfor((int)ALLHARDWARE.V_CPU_OFFSET) != ""))
					{
						m_VolOffset2 = getVolOffset(2);
						pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
					}
					temp = m_VolOffset2;
					break;
				case 29:
					if (bHWAction && (SystemInfor((int)ALLHARDWARE.V_GPU_OFFSET) != ""))
					{
						m_VolOffset3 = getVolOffset(1);
						pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
					}
					temp = m_VolOffset3;
					break;
				case 30:
					if (bHWAction && (SystemInfor((int)ALLHARDWARE.V_SOC_OFFSET) != ""))
					{
						m_VolOffset4 = getVolOffset(3);
						pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
					}
					temp = m_VolOffset4;
					break;
				case 31:
					if (bHWAction && (SystemInfor((int)ALLHARDWARE.V_NB_OFFSET) != ""))
					{
						m_VolOffset5 = getVolOffset(4);
						pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
					}
					temp = m_VolOffset5;
					break;
				case 32:
					if (bHWAction && (SystemInfor((int)ALLHARDWARE.V_SA_OFFSET) != ""))
					{
						m_VolOffset6 = getVolOffset(5);
						pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
					}
					temp = m_VolOffset6;
					break;
				case 42:
					if (bHWAction && (SystemInfor(42) != ""))
					{
						// There is no retry here, unlike cases 43 to 48. The raw reading is
						// multiplied by 100 and then divided by 100000, so the net effect is
						// division by 1000.
						m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b);// 0x8b
					}
					temp = m_HWVol1 * 100;
					break;
				case 43:
					if (bHWAction && (SystemInfor(43) != ""))
					{
						// The loop reads again while the value is zero or negative. It stops after
						// the read made when tShot is 6, which is at most seven reads, and the
						// last value is kept even if it is still not positive.
						int tShot = 0;
						do
						{
							// The raw reading is doubled before storage. Case 46 does the same.
							m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * (float)2.0;

							if (tShot > 5) break;

							tShot++;
						} while (m_HWVol2 <= 0);
					}

					// The cached value is returned even when no read was made, so callers see the
					// last value that was measured.
					temp = m_HWVol2 * 100;
					break;
				case 44:
					if (bHWAction && (SystemInfor(44) != ""))
					{
						int tShot = 0;
						do
						{
							m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

							if (tShot > 5) break;

							tShot++;
						} while (m_HWVol3 <= 0);
					}
					temp = m_HWVol3 * 100;
					break;
				case 45:
					if (bHWAction && (SystemInfor(45) != ""))
					{
						int tShot = 0;
						do
						{
							m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8a);

							if (tShot > 5) break;

							tShot++;
						} while (m_HWVol4 <= 0);
					}
					temp = m_HWVol4 * 100;
					break;
				case 46:
					if (bHWAction && (SystemInfor(46) != ""))
					{
						int tShot = 0;
						do
						{
							m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * (float)2.0;

							if (tShot > 5) break;

							tShot++;
						} while (m_HWVol5 <= 0);
					}
					temp = m_HWVol5 * 100;
					break;
				case 47:
					if (bHWAction && (SystemInfor(47) != ""))
					{
						int tShot = 0;
						do
						{
							m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);//0x86

							if (tShot > 5) break;

							tShot++;
						} while (m_HWVol6 <= 0);
					}
					temp = m_HWVol6 * 100;
					break;
				case 48:
					if (bHWAction && (SystemInfor(48) != ""))
					{
						int tShot = 0;
						do
						{

							m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);// 0x86
							if (tShot > 5) break;

							tShot++;
						} while (m_HWVol7 <= 0);
					}
					temp = m_HWVol7 * 100;
					break;
			}
			// Every case converts from table units the same way: 120000 returns 1.2, and a pos1 of
			// 5 in case 3 returns 0.00005.
			float rtn = temp / 100000;
			return rtn;
		}
		/// <summary>
		/// Returns the index of the default setting for item Vol, not a voltage. It is −1 when no
		/// case matches or the default is not in the table.
		/// </summary>
		public override double getVolDefault(int Vol)
		{
			double pos = -1;
			switch (Vol)
			{
				case (int)ALLHARDWARE.V_Ring:
					pos = 0;
					break;
				case (int)ALLHARDWARE.V_multiplier:
					int maxNonTurboRatio = 0;
					int minNonTurboRatio = 0;
					Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxNonTurboRatio, ref minNonTurboRatio);

					// The default multiplier is the index of the CPU's maximum non-turbo ratio. If
					// that ratio is missing from the table, the result is −1.
					pos = vt.Multiplier.IndexOf(maxNonTurboRatio);
					break;


				case 0:
					if (SystemInfor((int)ALLHARDWARE.V_GPU) != "")
					{
						int nreg = 0;
						// Reads a value at a fixed memory-mapped address and returns the position
						// of that value in GPURatio.
						nreg = Class_PELRAVELCommService.readMemory(0xFED10000 + 0x5998);
						pos = Convert.ToDouble(vt.GPURatio.IndexOf(nreg));
					}
					break;

				case (int)ALLHARDWARE.V_CPU1:
					// Vol1 starts with −1 after buildVolTable1, so the check picks −1 and the
					// default is index 0. The 120000 value applies only when the first entry is
					// not negative.
					long ver1 = 120000;
					if (vt.Vol1[0] < 0)
						ver1 = -1;
					pos = vt.Vol1.IndexOf(ver1);
					break;

				case (int)ALLHARDWARE.V_DRAM:
					long ver2 = 105000;
					if (vt.Vol2[0] < 0)
						ver2 = -1;
					pos = vt.Vol2.IndexOf(ver2);
					break;
				case (int)ALLHARDWARE.V_SOC:
					// Each SMB-coded default is the position of raw code 0. For SOC that is index
					// 35, which is 95000 in buildVolTable3.
					pos = vt.Vol3ToSMBVal.IndexOf(0);
					break;
				case (int)ALLHARDWARE.V_NB:
					pos = vt.Vol4ToSMBVal.IndexOf(0);
					break;
				case (int)ALLHARDWARE.V_SA:
					pos = vt.Vol5ToSMBVal.IndexOf(0);
					break;
				case (int)ALLHARDWARE.V_PCH:
					pos = vt.Vol6ToSMBVal.IndexOf(0);
					break;
				case (int)ALLHARDWARE.V_DDR_REF:
					pos = vt.DDRRefToSMBVal.IndexOf(0);
					break;
				case (int)ALLHARDWARE.V_DDR_REF2:
					pos = vt.DDRRef2ToSMBVal.IndexOf(128);
					break;
				case (int)ALLHARDWARE.V_DDR_REF3:
					pos = vt.DDRRef2ToSMBVal.IndexOf(128);
					break;
				case (int)ALLHARDWARE.V_DDR_REF4:
					pos = vt.DDRRef4ToSMBVal.IndexOf(0);
					break;
				case (int)ALLHARDWARE.V_DDR_REF5:
					long ver3 = 100000;
					if (vt.DDRRef5[0] < 0)
						ver3 = -1;
					pos = vt.DDRRef5.IndexOf(ver3);
					break;
				case (int)ALLHARDWARE.V_DDR_REF6:
					pos = vt.DDRRef6ToSMBVal.IndexOf(0);
					break;
				case (int)ALLHARDWARE.V_DDR_REF7:
					pos = vt.DDRRef7ToSMBVal.IndexOf(128);
					break;
				case (int)ALLHARDWARE.V_DDR_REF8:
					pos = vt.DDRRef8ToSMBVal.IndexOf(0);
					break;
				case (int)ALLHARDWARE.V_DDR_REF9:
					pos = vt.DDRRef9ToSMBVal.IndexOf(0);
					break;
				case (int)ALLHARDWARE.V_DDR_REF10:
					pos = vt.DDRRef10ToSMBVal.IndexOf(0);
					break;
				// All six offset items share the default of VolOffset2 position 0, which is the
				// zero offset.
				case (int)ALLHARDWARE.V_DRAM_OFFSET:
				case (int)ALLHARDWARE.V_CPU_OFFSET:
				case (int)ALLHARDWARE.V_GPU_OFFSET:
				case (int)ALLHARDWARE.V_SOC_OFFSET:
				case (int)ALLHARDWARE.V_NB_OFFSET:
				case (int)ALLHARDWARE.V_SA_OFFSET:
					pos = vt.VolOffset2.IndexOf(0);
					break;

			}
			return pos;
		}
		/// <summary>
		/// Returns true when the table value at pos reaches the warning level for type Vtype. FSB
		/// warns outside 97 to 103 inclusive. The other types warn when the value is greater than
		/// or equal to the _Upper limit, so for Vol2 index 61 (121000) and above warn. A type with
		/// no case returns false.
		/// </summary>
		public override bool IsWarningLevel(int pos, int Vtype)
		{
			bool rtn = false;
			switch (Vtype)
			{
				case 5:
					// These FSB bounds are the same numbers as FSB_Upper and FSB_Lower, written as
					// literals.
					if ((vt.FSB[pos] > 103) || (vt.FSB[pos] < 97))
						rtn = true;
					break;
				case 6:
					// Vol1 warns from index 153 (136000) upward. Index 0, the −1 entry, never
					// warns.
					if (!(vt.Vol1[pos] < (int)VOLTAGE_THRESHOLD.Vol1_Upper))
						rtn = true;
					break;
				case 7:
					if (!(vt.Vol2[pos] < (int)VOLTAGE_THRESHOLD.Vol2_Upper))
						rtn = true;
					break;
				case 8:
					if (!(vt.Vol3[pos] < (int)VOLTAGE_THRESHOLD.Vol3_Upper))
						rtn = true;
					break;
				case 9:
					if (!(vt.Vol4[pos] < (int)VOLTAGE_THRESHOLD.Vol4_Upper))
						rtn = true;
					break;
				case 10:
					if (!(vt.Vol5[pos] < (int)VOLTAGE_THRESHOLD.Vol5_Upper))
						rtn = true;
					break;
				case 11:
					if (!(vt.Vol6[pos] < (int)VOLTAGE_THRESHOLD.Vol6_Upper))
						rtn = true;
					break;
				case 17:
					if (!(vt.DDRRef[pos] < (int)VOLTAGE_THRESHOLD.RefVol_Upper))
						rtn = true;
					break;
				case 18:
					if (!(vt.DDRRef2[pos] < (int)VOLTAGE_THRESHOLD.RefVol2_Upper))
						rtn = true;
					break;
				case 19:
					// Type 19 uses the DDRRef2 table, the same one getVol and setVol use for this
					// item, with the RefVol3 limit of 81000.
					if (!(vt.DDRRef2[pos] < (int)VOLTAGE_THRESHOLD.RefVol3_Upper))
						rtn = true;
					break;
				case 20:
					if (!(vt.DDRRef4[pos] < (int)VOLTAGE_THRESHOLD.RefVol4_Upper))
						rtn = true;
					break;
				case 21:
					if (!(vt.DDRRef5[pos] < (int)VOLTAGE_THRESHOLD.RefVol5_Upper))
						rtn = true;
					break;
				case 22:
					if (!(vt.DDRRef6[pos] < (int)VOLTAGE_THRESHOLD.RefVol6_Upper))
						rtn = true;
					break;
				case 23:
					if (!(vt.DDRRef7[pos] < (int)VOLTAGE_THRESHOLD.RefVol7_Upper))
						rtn = true;
					break;
				case 24:
					if (!(vt.DDRRef8[pos] < (int)VOLTAGE_THRESHOLD.RefVol8_Upper))
						rtn = true;
					break;
				case 27:
				case 28:
					// Types 27 and 28 both check VolOffset2 against 5000, so positions 50 and
					// above warn, because each entry is the index times 100.
					if (!(vt.VolOffset2[pos] < (int)VOLTAGE_THRESHOLD.VolOffset1_Upper))
						rtn = true;
					break;
				case 29:
					if (!(vt.VolOffset3[pos] < (int)VOLTAGE_THRESHOLD.VolOffset3_Upper))
						rtn = true;
					break;
				case 30:
				case 31:
				case 32:
					// Types 30 to 32 share VolOffset4 and its 20000 limit, so positions 200 and
					// above warn.
					if (!(vt.VolOffset4[pos] < (int)VOLTAGE_THRESHOLD.VolOffset4_Upper))
						rtn = true;
					break;
			}
			return rtn;
		}

		/// <summary>
		/// Returns the index range that counts as safe for Vtype. minIndex is 0 for every voltage
		/// type, and maxIndex is the entry that GetVoltageDiscount ranks nearest to the _Upper
		/// limit. A type with no case leaves both ref values unchanged.
		/// </summary>
		public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
		{
			int tv;
			string flag;

			switch (Vtype)
			{
				case 5:
					// Falls back to the table ends when 97 or 103 is not in the FSB table.
					minIndex = vt.FSB.IndexOf(97) > -1 ? vt.FSB.IndexOf(97) : 0;
					maxIndex = vt.FSB.IndexOf(103) > -1 ? vt.FSB.IndexOf(103) : vt.FSB.Count - 1;
					break;
				case 6:
					flag = vt.Vol1.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
					tv = (int)Convert.ToDouble(flag);
					if (vt.Vol1.IndexOf(tv) > -1)
						maxIndex = vt.Vol1.IndexOf(tv);
					else
						maxIndex = 0;
					minIndex = 0;
					break;
				case 7:
					// With the 121000 limit this gives maxIndex 61, because Vol2 steps by 1000
					// from 60000.
					tv = (int)vt.Vol2.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
					if (vt.Vol2.IndexOf(tv) > -1)
						maxIndex = vt.Vol2.IndexOf(tv);
					else
						maxIndex = 0;
					minIndex = 0;
					break;
				case 8:
					tv = (int)vt.Vol3.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
					if (vt.Vol3.IndexOf(tv) > -1)
						maxIndex = vt.Vol3.IndexOf(tv);
					else
						maxIndex = 0;
					minIndex = 0;
					break;
				case 9:
					tv = (int)vt.Vol4.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
					if (vt.Vol4.IndexOf(tv) > -1)
						maxIndex = vt.Vol4.IndexOf(tv);
					else
						maxIndex = 0;
					minIndex = 0;
					break;
				case 10:
					tv = (int)vt.Vol5.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
					if (vt.Vol5.IndexOf(tv) > -1)
						maxIndex = vt.Vol5.IndexOf(tv);
					else
						maxIndex = 0;
					minIndex = 0;
					break;
				case 11:
					tv = (int)vt.Vol6.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
					if (vt.Vol6.IndexOf(tv) > -1)
						maxIndex = vt.Vol6.IndexOf(tv);
					else
						maxIndex = 0;
					minIndex = 0;
					break;
				case 17:
					tv = (int)vt.DDRRef.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
					if (vt.DDRRef.IndexOf(tv) > -1)
						maxIndex = vt.DDRRef.IndexOf(tv);
					else
						maxIndex = 0;
					minIndex = 0;
					break;
				case 18:
				case 19:
					tv = (int)vt.DDRRef2.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
					if (vt.DDRRef2.IndexOf(tv) > -1)
						maxIndex = vt.DDRRef2.IndexOf(tv);
					else
						maxIndex = 0;
					minIndex = 0;
					break;
				case 20:
					tv = (int)vt.DDRRef4.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
					if (vt.DDRRef4.IndexOf(tv) > -1)
						maxIndex = vt.DDRRef4.IndexOf(tv);
					else
						maxIndex = 0;
					minIndex = 0;
					break;
				case 21:
					tv = (int)vt.DDRRef5.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
					if (vt.DDRRef5.IndexOf(tv) > -1)
						maxIndex = vt.DDRRef5.IndexOf(tv);
					else
						maxIndex = 0;
					minIndex = 0;
					break;
				case 22:
					tv = (int)vt.DDRRef6.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
					if (vt.DDRRef6.IndexOf(tv) > -1)
						maxIndex = vt.DDRRef6.IndexOf(tv);
					else
						maxIndex = 0;
					minIndex = 0;
					break;
				case 23:
					tv = (int)vt.DDRRef7.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
					if (vt.DDRRef7.IndexOf(tv) > -1)
						maxIndex = vt.DDRRef7.IndexOf(tv);
					else
						maxIndex = 0;
					minIndex = 0;
					break;
				case 24:
					tv = (int)vt.DDRRef8.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
					if (vt.DDRRef8.IndexOf(tv) > -1)
						maxIndex = vt.DDRRef8.IndexOf(tv);
					else
						maxIndex = 0;
					minIndex = 0;
					break;
				case 27:
				case 28:
					// For offsets, a miss falls back to the last index rather than 0, and both
					// offset types read VolOffset1. With the 5000 limit, maxIndex is 50.
					tv = (int)vt.VolOffset1.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
					if (vt.VolOffset1.IndexOf(tv) > -1)
						maxIndex = vt.VolOffset1.IndexOf(tv);
					else
						maxIndex = vt.VolOffset1.Count - 1;
					minIndex = 0;
					break;
				case 29:
					tv = (int)vt.VolOffset3.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
					if (vt.VolOffset3.IndexOf(tv) > -1)
						maxIndex = vt.VolOffset3.IndexOf(tv);
					else
						maxIndex = vt.VolOffset3.Count - 1;
					minIndex = 0;
					break;
				case 30:
				case 31:
				case 32:
					tv = (int)vt.VolOffset4.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
					if (vt.VolOffset4.IndexOf(tv) > -1)
						maxIndex = vt.VolOffset4.IndexOf(tv);
					else
						maxIndex = vt.VolOffset4.Count - 1;
					minIndex = 0;
					break;

			}
		}

		#region "Build Table"

		/// <summary>
		/// Fills Vol1 with a leading −1, then the values 60000 to 152000 in steps of 500. That is
		/// 186 entries, and index k ≥ 1 holds 60000 + 500 × (k − 1). No code list is built, because
		/// this voltage is set by value, not by SMB code.
		/// </summary>
		private void buildVolTable1()
		{
			long min = 60000,
				max = 152000;
			long currVal = 0;
			int i = 0;
			// The −1 entry takes index 0, which is where getVolDefault lands for the CPU core.
			vt.Vol1.Add(-1);
			do
			{
				// The loop ends only when currVal equals max exactly, so max − min must stay a
				// multiple of the step of 500.
				currVal = min + (500 * i);
				vt.Vol1.Add(currVal);
				i++;
			} while (currVal != max);
		}
		/// <summary>
		/// Vol2 runs from 60000 to 200000 in steps of 1000, which is 141 entries with no sentinel.
		/// The exact-equality loop end again needs max − min to be a multiple of the step.
		/// </summary>
		private void buildVolTable2()
		{
			long min = 60000,
				max = 200000;
			long currVal = 0;
			int i = 0;
			do
			{
				currVal = min + (1000 * i);
				vt.Vol2.Add(currVal);
				i++;
			} while (currVal != max);
		}
		/// <summary>
		/// Pairs SMB codes with values. Codes 163 down to 129 give 60000 to 94000, and codes 0 to
		/// 105 give 95000 to 200000, each step being 1000.
		/// </summary>
		private void buildVolTable3()
		{
			for (int i = 163; i >= 129; i--)
			{
				vt.Vol3ToSMBVal.Add(i);
				// The Math.Abs of a negative product over a negative span reduces to (163 − i) ×
				// 1000; for example code 150 gives 73000. Integer division is exact here because
				// 34000 / 34 is 1000.
				vt.Vol3.Add(60000 + (Math.Abs((i - 163) * (94000 - 60000) / (129 - 163))));
			}

			for (int i = 0; i <= 105; i++)
			{
				vt.Vol3ToSMBVal.Add(i);
				// Code i gives 95000 + 1000 × i, so code 0 is 95000 and code 105 is 200000.
				vt.Vol3.Add(95000 + (Math.Abs(i * (200000 - 95000) / (105))));
			}
		}
		/// <summary>
		/// Codes 168 down to 129 give 60000 to 99000, and codes 0 to 100 give 100000 to 200000,
		/// each step being 1000. The code 0 entry sits at index 40.
		/// </summary>
		private void buildVolTable4()
		{
			for (int i = 168; i >= 129; i--)
			{
				vt.Vol4ToSMBVal.Add(i);
				vt.Vol4.Add(60000 + (Math.Abs((i - 168) * (99000 - 60000) / (129 - 168))));
			}

			for (int i = 0; i <= 100; i++)
			{
				vt.Vol4ToSMBVal.Add(i);
				vt.Vol4.Add(100000 + (Math.Abs(i * (200000 - 100000) / (100))));
			}
		}
		/// <summary>
		/// Codes 188 down to 129 give 60000 to 119000 across 60 entries, and codes 0 to 80 give
		/// 120000 to 200000. Every step is 1000, and code 0 is at index 60.
		/// </summary>
		private void buildVolTable5()
		{
			for (int i = 188; i >= 129; i--)
			{
				vt.Vol5ToSMBVal.Add(i);
				vt.Vol5.Add(60000 + (Math.Abs((i - 188) * (119000 - 60000) / (129 - 188))));
			}

			for (int i = 0; i <= 80; i++)
			{
				vt.Vol5ToSMBVal.Add(i);
				vt.Vol5.Add(120000 + (Math.Abs(i * (200000 - 120000) / (80))));
			}
		}
		/// <summary>
		/// The lower part is the same as the table above, and codes 0 to 100 reach 220000. Code 0
		/// sits at index 60, which is 120000.
		/// </summary>
		private void buildVolTable6()
		{
			for (int i = 188; i >= 129; i--)
			{
				vt.Vol6ToSMBVal.Add(i);
				vt.Vol6.Add(60000 + (Math.Abs((i - 188) * (119000 - 60000) / (129 - 188))));
			}

			for (int i = 0; i <= 100; i++)
			{
				vt.Vol6ToSMBVal.Add(i);
				vt.Vol6.Add(120000 + (Math.Abs(i * (220000 - 120000) / (100))));
			}
		}
		/// <summary>
		/// The offset tables have 991 entries in which the code equals the index and the value is
		/// the index times 100, covering 0 to 99000. The same layout repeats for all six offset
		/// tables.
		/// </summary>
		private void buildVolOffsetTable1()
		{
			for (int i = 0; i <= 990; i++)
			{
				vt.VolOffset1ToSMBVal.Add(i);
				vt.VolOffset1.Add(i * 100);
			}
		}
		private void buildVolOffsetTable2()
		{
			for (int i = 0; i <= 990; i++)
			{
				vt.VolOffset2ToSMBVal.Add(i);
				vt.VolOffset2.Add(i * 100);
			}
		}
		private void buildVolOffsetTable3()
		{
			for (int i = 0; i <= 990; i++)
			{
				vt.VolOffset3ToSMBVal.Add(i);
				vt.VolOffset3.Add(i * 100);
			}
		}
		private void buildVolOffsetTable4()
		{
			for (int i = 0; i <= 990; i++)
			{
				vt.VolOffset4ToSMBVal.Add(i);
				vt.VolOffset4.Add(i * 100);
			}
		}
		private void buildVolOffsetTable5()
		{
			for (int i = 0; i <= 990; i++)
			{
				vt.VolOffset5ToSMBVal.Add(i);
				vt.VolOffset5.Add(i * 100);
			}
		}
		private void buildVolOffsetTable6()
		{
			for (int i = 0; i <= 990; i++)
			{
				vt.VolOffset6ToSMBVal.Add(i);
				vt.VolOffset6.Add(i * 100);
			}
		}
		/// <summary>
		/// Appends the table for one item. The GPU ratio, ring and multiplier tables are built only
		/// while empty; most other builders append on every call, so calling one twice doubles its
		/// list. buildRefVolTable2 is the exception, because it clears its lists first.
		/// </summary>
		private void buildTable(int Vol)
		{
			switch (Vol)
			{
				// The Count guard makes repeated calls for these three tables harmless.
				case 0:
					if (vt.GPURatio.Count == 0)
						CPU.BuildGPURatioTable(ref vt.GPURatio);
					break;
				case (int)ALLHARDWARE.V_Ring:
					if (vt.RingRatio.Count == 0)
						CPU.BuildRingRatioTable(ref vt.RingRatio);
					break;
				case (int)ALLHARDWARE.V_multiplier:
					if (vt.Multiplier.Count == 0)
						CPU.BuildCPURatioTable(ref vt.Multiplier, true);
					break;
				// The FSB table is built with no SystemInfor gate and no empty check.
				case (int)ALLHARDWARE.V_FSB:
					CPU.BuildFSBTable(ref vt.FSB);
					break;
				case (int)ALLHARDWARE.V_CPU1:
					if (SystemInfor((int)ALLHARDWARE.V_CPU1) != "")
						buildVolTable1();
					break;
				case (int)ALLHARDWARE.V_DRAM:
					if (SystemInfor((int)ALLHARDWARE.V_DRAM) != "")
						buildVolTable2();
					break;
				case (int)ALLHARDWARE.V_SOC:
					if (SystemInfor((int)ALLHARDWARE.V_SOC) != "")
						buildVolTable3();
					break;
				case (int)ALLHARDWARE.V_NB:
					if (SystemInfor((int)ALLHARDWARE.V_NB) != "")
						buildVolTable4();
					break;
				case (int)ALLHARDWARE.V_SA:
					if (SystemInfor((int)ALLHARDWARE.V_SA) != "")
						buildVolTable5();
					break;
				case (int)ALLHARDWARE.V_PCH:
					if (SystemInfor((int)ALLHARDWARE.V_PCH) != "")
						buildVolTable6();
					break;
				case (int)ALLHARDWARE.V_DDR_REF:
					if (SystemInfor((int)ALLHARDWARE.V_DDR_REF) != "")
						buildRefVolTable();
					break;
				case (int)ALLHARDWARE.V_DDR_REF2:
					if (SystemInfor((int)ALLHARDWARE.V_DDR_REF2) != "")
						buildRefVolTable2();
					break;
				case (int)ALLHARDWARE.V_DDR_REF3:
					if (SystemInfor((int)ALLHARDWARE.V_DDR_REF3) != "")
						buildRefVolTable3();
					break;
				case (int)ALLHARDWARE.V_DDR_REF4:
					if (SystemInfor((int)ALLHARDWARE.V_DDR_REF4) != "")
						buildRefVolTable4();
					break;
				case (int)ALLHARDWARE.V_DDR_REF5:
					if (SystemInfor((int)ALLHARDWARE.V_DDR_REF5) != "")
						buildRefVolTable5();
					break;
				case (int)ALLHARDWARE.V_DDR_REF6:
					if (SystemInfor((int)ALLHARDWARE.V_DDR_REF6) != "")
						buildRefVolTable6();
					break;
				case (int)ALLHARDWARE.V_DDR_REF7:
					if (SystemInfor((int)ALLHARDWARE.V_DDR_REF7) != "")
						buildRefVolTable7();
					break;
				case (int)ALLHARDWARE.V_DDR_REF8:
					if (SystemInfor((int)ALLHARDWARE.V_DDR_REF8) != "")
						buildRefVolTable8();
					break;
				case (int)ALLHARDWARE.V_DDR_REF9:
					if (SystemInfor((int)ALLHARDWARE.V_DDR_REF9) != "")
						buildRefVolTable9();
					break;
				case (int)ALLHARDWARE.V_DDR_REF10:
					if (SystemInfor((int)ALLHARDWARE.V_DDR_REF10) != "")
						buildRefVolTable10();
					break;
				case (int)ALLHARDWARE.V_DRAM_OFFSET:
					if (SystemInfor((int)ALLHARDWARE.V_DRAM_OFFSET) != "")
						buildVolOffsetTable1();
					break;
				case (int)ALLHARDWARE.V_CPU_OFFSET:
					if (SystemInfor((int)ALLHARDWARE.V_CPU_OFFSET) != "")
						buildVolOffsetTable2();
					break;
				case (int)ALLHARDWARE.V_GPU_OFFSET:
					if (SystemInfor((int)ALLHARDWARE.V_GPU_OFFSET) != "")
						buildVolOffsetTable3();
					break;
				case (int)ALLHARDWARE.V_SOC_OFFSET:
					if (SystemInfor((int)ALLHARDWARE.V_SOC_OFFSET) != "")
						buildVolOffsetTable4();
					break;
				case (int)ALLHARDWARE.V_NB_OFFSET:
					if (SystemInfor((int)ALLHARDWARE.V_NB_OFFSET) != "")
						buildVolOffsetTable5();
					break;
				case (int)ALLHARDWARE.V_SA_OFFSET:
					if (SystemInfor((int)ALLHARDWARE.V_SA_OFFSET) != "")
						buildVolOffsetTable6();
					break;
				// Fan thresholds from "100 rpm" to "5000 rpm" in steps of 100, which is 50
				// strings.
				case 33:
					string fanCtlThres;
					for (int i = 1; i <= 50; i++)
					{
						fanCtlThres = ((i * 100) + " rpm");
						csFanThreshold.Add(fanCtlThres);
					}
					break;
				// Each call appends four percentage strings to csFanCtl, with no clearing.
				case 59:
				case 60:
					csFanCtl.Add("100");
					csFanCtl.Add("75");
					csFanCtl.Add("50");
					csFanCtl.Add("25");
					break;
			}
		}
		/// <summary>
		/// Codes 254 down to 129 give 124000 to 249000, and codes 0 to 127 give 250000 to 377000,
		/// each step being 1000. The code 0 default is at index 126.
		/// </summary>
		private void buildRefVolTable()
		{
			for (int i = 254; i >= 129; i--)
			{
				vt.DDRRefToSMBVal.Add(i);
				vt.DDRRef.Add(124000 + (Math.Abs((i - 254) * (249000 - 124000) / (129 - 254))));
			}
			for (int i = 0; i <= 127; i++)
			{
				vt.DDRRefToSMBVal.Add(i);
				vt.DDRRef.Add(250000 + (Math.Abs(i * (377000 - 250000) / (127))));
			}
		}
		/// <summary>
		/// Builds the DDRRef2 tables around a split point inMin taken from the current value of an
		/// earlier voltage. Below the split, codes count down to 1 in steps of 500 starting from
		/// 12000. Above it, codes run upward from 128 in steps of 500 up to 123500.
		/// </summary>
		private void buildRefVolTable2()
		{
			int tIndex = 0;
			// Reads the current index of that earlier voltage. inMin depends on the Vol6 table, so
			// Vol6 must already be filled when tIndex is not negative.
			this.getVol((int)ALLHARDWARE.V_PCH, ref tIndex, true);

			// Half the indexed Vol6 value becomes the split point. A negative index uses 60000
			// instead.
			long inMin = (tIndex >= 0) ? (vt.Vol6[tIndex] / 2) : 60000;

			long bMin = 1;
			long bMax = inMin - 500;

			long exMin = 128;
			long exMax = inMin;


			vt.DDRRef2ToSMBVal.Clear();
			vt.DDRRef2.Clear();
			int i;
			// With inMin 60000, bMax is 59500 and bDefault is 96. Codes 96 down to 1 then give
			// 12000 to 59500, each step being 500.
			int bDefault = (int)((bMax - 12000) / 500) + 1;

			for (i = bDefault; i >= bMin; i--)
			{
				// Codes are capped at 127 so that the lower part never reaches 128, which starts
				// the upper part.
				vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
				vt.DDRRef2.Add(12000 + (Math.Abs((i - bDefault) * ((bMax - 12000)) / (bMin - bDefault))));
			}
			// With exMax 60000, exDefault is 127 + 128 = 255. Codes 128 to 255 then map to 60000
			// to 123500, each step being 500.
			int exDefault = (int)((123500 - exMax) / 500) + (int)exMin;
			for (i = (int)exMin; i <= exDefault; i++)
			{
				// Codes above 254 are capped, so in the example above code 255 is stored as 254
				// and appears twice. IndexOf returns the first match.
				vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
				vt.DDRRef2.Add(exMax + (Math.Abs((i - exMin) * ((123500 - exMax)) / (exDefault - exMin))));
			}
		}
		/// <summary>
		/// Fixed form of the same split: codes 96 down to 1 give 12000 to 59500, and codes 128 to
		/// 255 give 60000 to 123500, each step being 500.
		/// </summary>
		private void buildRefVolTable3()
		{
			for (int i = 96; i >= 1; i--)
			{
				vt.DDRRef3ToSMBVal.Add(i);
				vt.DDRRef3.Add(12000 + (Math.Abs((i - 96) * (59500 - 12000) / (1 - 96))));
			}
			for (int i = 128; i <= 255; i++)
			{
				vt.DDRRef3ToSMBVal.Add(i);
				vt.DDRRef3.Add(60000 + (Math.Abs((i - 128) * (123500 - 60000) / (255 - 128))));
			}
		}
		/// <summary>
		/// Same layout as buildVolTable4: codes 168 to 129 give 60000 to 99000, and codes 0 to 100
		/// give 100000 to 200000.
		/// </summary>
		private void buildRefVolTable4()
		{
			for (int i = 168; i >= 129; i--)
			{
				vt.DDRRef4ToSMBVal.Add(i);
				vt.DDRRef4.Add(60000 + (Math.Abs((i - 168) * (99000 - 60000) / (129 - 168))));
			}
			for (int i = 0; i <= 100; i++)
			{
				vt.DDRRef4ToSMBVal.Add(i);
				vt.DDRRef4.Add(100000 + (Math.Abs(i * (200000 - 100000) / (100))));
			}
		}
		/// <summary>
		/// Same as buildVolTable1: a leading −1, then 60000 to 152000 in steps of 500.
		/// getVolDefault therefore picks index 0 for GT.
		/// </summary>
		private void buildRefVolTable5()
		{
			long min = 60000,
				max = 152000;
			long currVal = 0;
			int i = 0;
			vt.DDRRef5.Add(-1);
			do
			{
				currVal = min + (500 * i);
				vt.DDRRef5.Add(currVal);
				i++;
			} while (currVal != max);
		}
		/// <summary>
		/// Same layout as buildVolTable4, with code 0 at index 40, which is 100000.
		/// </summary>
		private void buildRefVolTable6()
		{
			for (int i = 168; i >= 129; i--)
			{
				vt.DDRRef6ToSMBVal.Add(i);
				vt.DDRRef6.Add(60000 + (Math.Abs((i - 168) * (99000 - 60000) / (129 - 168))));
			}

			for (int i = 0; i <= 100; i++)
			{
				vt.DDRRef6ToSMBVal.Add(i);
				vt.DDRRef6.Add(100000 + (Math.Abs(i * (200000 - 100000) / (100))));
			}
		}
		/// <summary>
		/// Codes 45 down to 1 give 60000 to 104000, and codes 128 to 223 give 105000 to 200000,
		/// each step being 1000. The default code 128 is at index 45.
		/// </summary>
		private void buildRefVolTable7()
		{
			for (int i = 45; i >= 1; i--)
			{
				vt.DDRRef7ToSMBVal.Add(i);
				vt.DDRRef7.Add(60000 + (Math.Abs((i - 45) * (104000 - 60000) / (1 - 45))));
			}
			for (int i = 128; i <= 223; i++)
			{
				vt.DDRRef7ToSMBVal.Add(i);
				vt.DDRRef7.Add(105000 + (Math.Abs((i - 128) * (200000 - 105000) / (223 - 128))));
			}
		}
		/// <summary>
		/// Same layout as buildVolTable4.
		/// </summary>
		private void buildRefVolTable8()
		{
			for (int i = 168; i >= 129; i--)
			{
				vt.DDRRef8ToSMBVal.Add(i);
				vt.DDRRef8.Add(60000 + (Math.Abs((i - 168) * (99000 - 60000) / (129 - 168))));
			}

			for (int i = 0; i <= 100; i++)
			{
				vt.DDRRef8ToSMBVal.Add(i);
				vt.DDRRef8.Add(100000 + (Math.Abs(i * (200000 - 100000) / (100))));
			}
		}
		/// <summary>
		/// Same layout as buildVolTable3, with code 0 at index 35, which is 95000.
		/// </summary>
		private void buildRefVolTable9()
		{
			for (int i = 163; i >= 129; i--)
			{
				vt.DDRRef9ToSMBVal.Add(i);
				vt.DDRRef9.Add(60000 + (Math.Abs((i - 163) * (94000 - 60000) / (129 - 163))));
			}

			for (int i = 0; i <= 105; i++)
			{
				vt.DDRRef9ToSMBVal.Add(i);
				vt.DDRRef9.Add(95000 + (Math.Abs(i * (200000 - 95000) / (105))));
			}
		}
		/// <summary>
		/// Codes 138 down to 129 give 320000 to 329000, and codes 0 to 80 give 330000 to 410000,
		/// each step being 1000. Code 0 sits at index 10.
		/// </summary>
		private void buildRefVolTable10()
		{
			for (int i = 138; i >= 129; i--)
			{
				vt.DDRRef10ToSMBVal.Add(i);
				vt.DDRRef10.Add(320000 + (Math.Abs((i - 138) * (329000 - 320000) / (129 - 138))));
			}

			for (int i = 0; i <= 80; i++)
			{
				vt.DDRRef10ToSMBVal.Add(i);
				vt.DDRRef10.Add(330000 + (Math.Abs(i * (410000 - 330000) / (80))));
			}
		}
		#endregion "Build Table"

		/// <summary>
		/// Writes the table entry at position pos for item Vol. A pos outside the table fails in
		/// the lookup. For SMB items a code of 128 is sent as 0, which matches the way getVol maps
		/// 0 back.
		/// </summary>
		public override void setVol(int Vol, int pos)
		{
			switch (Vol)
			{
				case (int)ALLHARDWARE.V_Ring:
					if (SystemInfor((int)ALLHARDWARE.V_Ring) != "")
						setRingMutilper(vt.RingRatio[pos]);
					break;
				case (int)ALLHARDWARE.V_CPU1:
					if (SystemInfor((int)ALLHARDWARE.V_CPU1) != "")
					{
						// The same value goes to both the core and ring voltage. Writing "on" next
						// makes later getVol calls skip the BIOS value.
						setVol1((int)vt.Vol1[pos]);
						setRingVol((int)vt.Vol1[pos]);
						read_INI.IniWriteValue("VOL", "CPU", "on");
					}
					break;
				case (int)ALLHARDWARE.V_DRAM:
					if (SystemInfor((int)ALLHARDWARE.V_DRAM) != "")
						pv3203.setVolReg(32, (int)vt.Vol2[pos] / 100);
					break;
				case (int)ALLHARDWARE.V_SOC:
					if (SystemInfor((int)ALLHARDWARE.V_SOC) != "")
						Class_MSISMBService.ByteWrite(32, 2, (vt.Vol3ToSMBVal[pos] == 128) ? 0 : vt.Vol3ToSMBVal[pos]);
					break;
				case (int)ALLHARDWARE.V_NB:
					if (SystemInfor((int)ALLHARDWARE.V_NB) != "")
						Class_MSISMBService.ByteWrite(42, 2, (vt.Vol4ToSMBVal[pos] == 128) ? 0 : vt.Vol4ToSMBVal[pos]);
					break;
				case (int)ALLHARDWARE.V_SA:
					if (SystemInfor((int)ALLHARDWARE.V_SA) != "")
						Class_MSISMBService.ByteWrite(38, 3, (vt.Vol5ToSMBVal[pos] == 128) ? 0 : vt.Vol5ToSMBVal[pos]);
					break;
				case (int)ALLHARDWARE.V_PCH:
					if (SystemInfor((int)ALLHARDWARE.V_PCH) != "")
					{
						// Starts from the position getVol reports. The SMB code then moves toward
						// pos in steps of at most five indexes, with one write per step.
						int tIndex = 0;
						this.getVol((int)ALLHARDWARE.V_PCH, ref tIndex, true);
						if (pos >= tIndex)
						{
							while (true)
							{
								// Going up from 60 to 72 writes indexes 65, 70 and 72. If pos
								// already equals the start, one write is made at pos.
								tIndex = pos > (tIndex + 5) ? (tIndex + 5) : pos;
								Class_MSISMBService.ByteWrite(38, 1, (vt.Vol6ToSMBVal[tIndex] == 128) ? 0x00 : vt.Vol6ToSMBVal[tIndex]);
								if (pos == tIndex)
								{
									break;
								}
							}
						}
						else
						{
							while (true)
							{
								// Going down from 60 to 48 writes indexes 55, 50 and 48.
								tIndex = pos < (tIndex - 5) ? (tIndex - 5) : pos;
								Class_MSISMBService.ByteWrite(38, 1, (vt.Vol6ToSMBVal[tIndex] == 128) ? 0x00 : vt.Vol6ToSMBVal[tIndex]);
								if (pos == tIndex)
								{

									break;
								}
							}
						}
					}
					break;
				case (int)ALLHARDWARE.V_DDR_REF:
					// This GPIO write happens before the SystemInfor check, so it runs even when
					// the item is not offered. Reference items 2 and 3 do the same.
					Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
					if (SystemInfor((int)ALLHARDWARE.V_DDR_REF) != "")
						Class_MSISMBService.ByteWrite(40, 3, vt.DDRRefToSMBVal[pos] == 128 ? 0x00 : vt.DDRRefToSMBVal[pos]);
					break;
				case (int)ALLHARDWARE.V_DDR_REF2:
					Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
					if (SystemInfor((int)ALLHARDWARE.V_DDR_REF2) != "")
						Class_MSISMBService.ByteWrite(40, 1, vt.DDRRef2ToSMBVal[pos] == 128 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
					break;
				case (int)ALLHARDWARE.V_DDR_REF3:
					Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
					if (SystemInfor((int)ALLHARDWARE.V_DDR_REF3) != "")
						Class_MSISMBService.ByteWrite(40, 2, vt.DDRRef2ToSMBVal[pos] == 128 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
					break;
				case (int)ALLHARDWARE.V_DDR_REF4:
					if (SystemInfor((int)ALLHARDWARE.V_DDR_REF4) != "")
						Class_MSISMBService.ByteWrite(42, 1, (vt.DDRRef4ToSMBVal[pos] == 128) ? 0x00 : vt.DDRRef4ToSMBVal[pos]);
					break;
				case (int)ALLHARDWARE.V_DDR_REF5:
					if (SystemInfor((int)ALLHARDWARE.V_DDR_REF5) != "")
					{
						// Sets the GT voltage and then records "on", so later getVol calls use the
						// GT offset instead of the BIOS value.
						setGTVol((int)vt.DDRRef5[pos]);
						read_INI.IniWriteValue("VOL", "GPU", "on");
					}
					break;
				case (int)ALLHARDWARE.V_DDR_REF6:
					if (SystemInfor((int)ALLHARDWARE.V_DDR_REF6) != "")
						Class_MSISMBService.ByteWrite(42, 3, (vt.DDRRef6ToSMBVal[pos] == 128) ? 0x00 : vt.DDRRef6ToSMBVal[pos]);
					break;
				case (int)ALLHARDWARE.V_DDR_REF7:
					if (SystemInfor((int)ALLHARDWARE.V_DDR_REF7) != "")
						Class_MSISMBService.ByteWrite(38, 2, vt.DDRRef7ToSMBVal[pos] == 128 ? 0x00 : vt.DDRRef7ToSMBVal[pos]);
					break;
				case (int)ALLHARDWARE.V_DDR_REF8:
					if (SystemInfor((int)ALLHARDWARE.V_DDR_REF8) != "")
						Class_MSISMBService.ByteWrite(32, 3, (vt.DDRRef8ToSMBVal[pos] == 128) ? 0x00 : vt.DDRRef8ToSMBVal[pos]);
					break;
				case (int)ALLHARDWARE.V_DDR_REF9:
					if (SystemInfor((int)ALLHARDWARE.V_DDR_REF9) != "")
						Class_MSISMBService.ByteWrite(42, 3, (vt.DDRRef9ToSMBVal[pos] == 128) ? 0x00 : vt.DDRRef9ToSMBVal[pos]);
					break;
				case (int)ALLHARDWARE.V_DDR_REF10:
					if (SystemInfor((int)ALLHARDWARE.V_DDR_REF10) != "")
						Class_MSISMBService.ByteWrite(38, 1, vt.DDRRef10ToSMBVal[pos] == 128 ? 0x00 : vt.DDRRef10ToSMBVal[pos]);
					break;
				case (int)ALLHARDWARE.V_DRAM_OFFSET:
					// Passes the offset value in table units, not the index. Plane numbers match
					// getVol cases 27 to 32.
					if (SystemInfor((int)ALLHARDWARE.V_DRAM_OFFSET) != "")
						setVolOffset(0, (int)vt.VolOffset1[pos]);
					break;
				case (int)ALLHARDWARE.V_CPU_OFFSET:
					if (SystemInfor((int)ALLHARDWARE.V_CPU_OFFSET) != "")
						setVolOffset(2, (int)vt.VolOffset2[pos]);
					break;
				case (int)ALLHARDWARE.V_GPU_OFFSET:
					if (SystemInfor((int)ALLHARDWARE.V_GPU_OFFSET) != "")
						setVolOffset(1, (int)vt.VolOffset3[pos]);
					break;
				case (int)ALLHARDWARE.V_SOC_OFFSET:
					if (SystemInfor((int)ALLHARDWARE.V_SOC_OFFSET) != "")
						setVolOffset(3, (int)vt.VolOffset4[pos]);
					break;
				case (int)ALLHARDWARE.V_NB_OFFSET:
					if (SystemInfor((int)ALLHARDWARE.V_NB_OFFSET) != "")
						setVolOffset(4, (int)vt.VolOffset5[pos]);
					break;
				case (int)ALLHARDWARE.V_SA_OFFSET:
					if (SystemInfor((int)ALLHARDWARE.V_SA_OFFSET) != "")
						setVolOffset(5, (int)vt.VolOffset6[pos]);
					break;
			}

		}
		/// <summary>
		/// Returns a label or flag for an item number. An empty string means the item is
		/// unsupported, and the get, set and build methods all test for that. Several items depend
		/// on sMB containing "Z3". A number with no case returns an empty string.
		/// </summary>
		public override string SystemInfor(int info, int index = 0)
		{
			string res = "";
			byte cmos = 0;
			switch (info)
			{
				case (int)SYSTEM_INFO.PROC_VENDOR:
					res = "Intel";
					break;
				case (int)SYSTEM_INFO.PROC_DESC:
					res = this.sMB;
					break;
				case (int)SYSTEM_INFO.MB_VENDOR:
					res = "Intel";
					break;
				case (int)SYSTEM_INFO.MB_DESC:
					res = this.sMB;
					break;
				case (int)SYSTEM_INFO.CHIP_VENDOR:
					res = "Nuvoton"; //Nuvoton
					break;
				case (int)SYSTEM_INFO.CHIP_DESC:
					res = this.GetSuperIO();
					break;
				case (int)ALLHARDWARE.V_Ring:
					// The ring ratio is offered only while LockMailBox returns false.
					res = (this.CPU.LockMailBox()) ? "" : "Ring Ratio";
					break;
				case (int)ALLHARDWARE.V_multiplier:
					res = "CPU Ratio";
					break;
				case (int)ALLHARDWARE.V_GPU:
					res = "1";
					break;
				case (int)ALLHARDWARE.V_GPU_index:
					res = "1";
					break;
				case (int)ALLHARDWARE.V_FSB:
					// FSB, CPU core, GT voltage and anti-spike are enabled only for descriptions
					// containing "Z3".
					res = (sMB.Contains("Z3")) ? "Base Clock (MHz)" : "";
					break;
				case (int)ALLHARDWARE.V_GPU_TURBO:
					res = "1";
					break;
				case (int)ALLHARDWARE.V_GPU_TEMP:
					res = "1";
					break;
				case (int)ALLHARDWARE.V_CPU1:
					res = (sMB.Contains("Z3")) ? "CPU Core voltage" : "";
					break;
				case (int)ALLHARDWARE.V_DRAM:
					res = "";
					break;
				case (int)ALLHARDWARE.V_SOC:
					res = "";
					break;
				case (int)ALLHARDWARE.V_NB:
					res = "";
					break;
				case (int)ALLHARDWARE.V_SA:
					res = "";
					break;
				case (int)ALLHARDWARE.V_PCH:
					res = "DRAM voltage";
					break;
				case 16:
					res = "DDR VREF";
					break;
				case (int)ALLHARDWARE.V_DDR_REF:
					res = "";
					break;
				case (int)ALLHARDWARE.V_DDR_REF2:
					res = "";
					break;
				case (int)ALLHARDWARE.V_DDR_REF3:
					res = "";
					break;
				case (int)ALLHARDWARE.V_DDR_REF4:
					res = "";
					break;
				case (int)ALLHARDWARE.V_DDR_REF5:
					res = (sMB.Contains("Z3")) ? "GT voltage" : "";
					break;
				case (int)ALLHARDWARE.V_DDR_REF6:
					res = "";
					break;
				case (int)ALLHARDWARE.V_DDR_REF7:
					res = "PCH voltage";
					break;
				case (int)ALLHARDWARE.V_DDR_REF8:
					res = "";
					break;
				case (int)ALLHARDWARE.V_DDR_REF9:
					res = "";
					break;
				case (int)ALLHARDWARE.V_DDR_REF10:
					res = "";
					break;
				case (int)ALLHARDWARE.V_DRAM_OFFSET:
					res = "";
					break;
				case (int)ALLHARDWARE.V_CPU_OFFSET:
					res = "";
					break;
				case (int)ALLHARDWARE.V_GPU_OFFSET:
					res = "";
					break;
				case (int)ALLHARDWARE.V_SOC_OFFSET:
					res = "";
					break;
				case (int)ALLHARDWARE.V_NB_OFFSET:
					res = "";
					break;
				case (int)ALLHARDWARE.V_SA_OFFSET:
					res = "";
					break;
				case (int)ALLHARDWARE.V_SRAM_0:
					res = "";
					break;
				case (int)ALLHARDWARE.V_SRAM_1:
					res = "";
					break;
				case (int)ALLHARDWARE.V_SRAM_2:
					res = "";
					break;
				case (int)ALLHARDWARE.V_SRAM_3:
					res = "";
					break;
				case (int)ALLHARDWARE.V_SRAM_4:
					res = "";
					break;
				case (int)ALLHARDWARE.V_SRAM_5:
					res = "";
					break;
				case (int)ALLHARDWARE.V_SRAM_6:
					res = "";
					break;
				case 33:
					res = "";
					break;
				case 59:
					res = "CPU fan 1";
					break;
				case 60:
					res = "";
					break;
				case 61:
					res = "SYS fan 1";
					break;
				case 62:
				case 63:
				case 64:
				case 65:
				case 70:
					res = "";
					break;
				case (int)ALLHARDWARE.STARTUP_SOUND:
					res = "1";
					break;
				case (int)ALLHARDWARE.ANTI_SPIKE:
					res = (sMB.Contains("Z3")) ? "1" : "";
					break;
				case (int)ALLHARDWARE.V_COMBO_FSB:
					res = "";
					break;
				case (int)ALLHARDWARE.V_HW_MONITOR:
					res = "CPU";
					break;
				case (int)ALLHARDWARE.V_HW_MONITOR2:
					res = "CPU socket";
					break;
				case (int)ALLHARDWARE.V_HW_MONITOR3:
					res = "System";
					break;
				case (int)ALLHARDWARE.V_HW_MONITOR4:
					res = "";
					break;
				case (int)ALLHARDWARE.V_GPU_OC:
					res = "Intel";
					break;
				case (int)ALLHARDWARE.V_MEM_OC:
					res = "";
					break;
				case (int)ALLHARDWARE.V_LIB:
					res = "Realtek";
					break;
				case (int)ALLHARDWARE.V_SRAM_AUTO_7:
					res = "1";
					break;
				case (int)ALLHARDWARE.V_RANDOMIZER:
					// A flag is returned when bit 7 of the byte is set; 0x80 and above yield "1".
					cmos = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
					res = (((cmos >> 7) == 1) ? "1" : "");
					break;
				case (int)ALLHARDWARE.V_NIKOSHOT:
					// Masking with 0x40 and shifting by 6 tests only bit 6.
					cmos = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
					cmos = (byte)(cmos & 0x40);
					res = (((cmos >> 6) == 1) ? "1" : "");
					break;
			}
			return res;
		}
		/// <summary>
		/// Returns display names for the items that SystemInfor enables. Several come from the
		/// application's resource dictionary, which FindResource throws on when a key is missing.
		/// The long case list at the end returns an empty string.
		/// </summary>
		public override string OC_HW_Item(int info)
		{
			string res = "";
			switch (info)
			{
				case (int)ALLHARDWARE.V_Ring:
					// Uses the same LockMailBox gate as SystemInfor, so the label and the feature
					// switch on and off together.
					res = (this.CPU.LockMailBox()) ? "" : (string)Application.Current.FindResource("m_Ringratio");
					break;
				case (int)ALLHARDWARE.V_CPU1:
					res = (sMB.Contains("Z3")) ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
					break;
				case (int)ALLHARDWARE.V_DRAM:
					res = "";
					break;
				case (int)ALLHARDWARE.V_SOC:
					res = "";
					break;
				case (int)ALLHARDWARE.V_NB:
					res = "";
					break;
				case (int)ALLHARDWARE.V_SA:
					res = "";
					break;
				case (int)ALLHARDWARE.V_PCH:
					res = (string)Application.Current.FindResource("m_DRAM_V");
					break;
				case 16:
					res = "DDR VREF";
					break;
				case (int)ALLHARDWARE.V_DDR_REF:
					res = "";
					break;
				case (int)ALLHARDWARE.V_DDR_REF2:
					res = "";
					break;
				case (int)ALLHARDWARE.V_DDR_REF3:
					res = "";
					break;
				case (int)ALLHARDWARE.V_DDR_REF4:
					res = "";
					break;
				case (int)ALLHARDWARE.V_DDR_REF5:
					res = (sMB.Contains("Z3")) ? (string)Application.Current.FindResource("m_GT_V") : "";
					break;
				case (int)ALLHARDWARE.V_DDR_REF6:
					res = "";
					break;
				case (int)ALLHARDWARE.V_DDR_REF7:
					res = (string)Application.Current.FindResource("m_PCH_V");
					break;
				case (int)ALLHARDWARE.V_DDR_REF8:
					res = "";
					break;
				case (int)ALLHARDWARE.V_DDR_REF9:
					res = "";
					break;
				case (int)ALLHARDWARE.V_DDR_REF10:
					res = "";
					break;
				case (int)ALLHARDWARE.V_DRAM_OFFSET:
					res = "";
					break;
				case (int)ALLHARDWARE.V_CPU_OFFSET:
					res = "";
					break;
				case (int)ALLHARDWARE.V_GPU_OFFSET:
					res = "";
					break;
				case (int)ALLHARDWARE.V_SOC_OFFSET:
					res = "";
					break;
				case (int)ALLHARDWARE.V_NB_OFFSET:
					res = "";
					break;
				case (int)ALLHARDWARE.V_SA_OFFSET:
					res = "";
					break;

				case 59:
					res = "CPU fan 1";
					break;
				case 60:
					res = "";
					break;
				case 61:
					res = "SYS fan 1";
					break;
				case 62:
					res = "";
					break;
				case 63:
					res = "";
					break;
				case 64:
					res = "";
					break;
				case 65:
					res = "";
					break;
				case (int)ALLHARDWARE.V_HW_MONITOR:
					res = "CPU core";
					break;
				case (int)ALLHARDWARE.V_HW_MONITOR2:
					res = "CPU socket";
					break;
				case (int)ALLHARDWARE.V_HW_MONITOR3:
					res = (string)Application.Current.FindResource("m_SYS");
					break;
				case (int)ALLHARDWARE.V_HW_MONITOR4:
					res = "";
					break;
				// Every item grouped here has no display name and returns an empty string.
				case (int)ALLHARDWARE.V_multiplier:
				case (int)ALLHARDWARE.V_FSB:
				case 12:
				case 13:
				case 14:
				case 15:
				case 33:
				case 34:
				case 35:
				case (int)ALLHARDWARE.V_GPU_TURBO:
				case 37:
				case 38:
				case (int)ALLHARDWARE.V_GPU_TEMP:
				case 40:
				case 41:
				case (int)ALLHARDWARE.V_SRAM_0:
				case (int)ALLHARDWARE.V_SRAM_1:
				case (int)ALLHARDWARE.V_SRAM_2:
				case (int)ALLHARDWARE.V_SRAM_3:
				case (int)ALLHARDWARE.V_SRAM_4:
				case (int)ALLHARDWARE.V_SRAM_5:
				case (int)ALLHARDWARE.V_SRAM_6:
				case 49:
				case 50:
				case 51:
				case 52:
				case 53:
				case 54:
				case 55:
				case 56:
				case 57:
				case 58:
				case 66:
				case 67:
				case 68:
				case 69:
				case 70:
				case 71:
				case 72:
				case 73:
				case 74:
				case 75:
				case (int)ALLHARDWARE.STARTUP_SOUND:
				case (int)ALLHARDWARE.ANTI_SPIKE:
				case 78:
				case 79:
				case 80:
					break;
			}
			return res;
		}
     /// <summary>
     /// Consecutive values starting at 14200000. They never collide with the small literal item
     /// numbers or with ALLHARDWARE.
     /// </summary>
     public enum SYSTEM_INFO
     {
         PROC_VENDOR = 14200000,
         PROC_DESC,
         MB_VENDOR,
         MB_DESC,
         CHIP_VENDOR,
         CHIP_DESC
     }
     /// <summary>
     /// Consecutive values from 14100000 to 14100048, which keeps them apart from the literal case
     /// numbers 0 to 95. Inserting a member shifts the value of every member after it.
     /// </summary>
     public enum ALLHARDWARE
     {
         V_Ring = 14100000,
         V_multiplier,
         V_FSB,
         V_CPU1,
         V_DRAM,
         V_SOC,
         V_NB,
         V_SA,
         V_PCH,
         V_DDR_REF,
         V_DDR_REF2,
         V_DDR_REF3,
         V_DDR_REF4,
         V_DDR_REF5,
         V_DDR_REF6,
         V_DDR_REF7,
         V_DDR_REF8,
         V_DDR_REF9,
         V_DDR_REF10,
         V_DRAM_OFFSET,
         V_CPU_OFFSET,
         V_GPU_OFFSET,
         V_SOC_OFFSET,
         V_NB_OFFSET,
         V_SA_OFFSET,
         V_GPU,
         V_GPU_index,
         V_GPU_TURBO,
         V_GPU_TEMP,
         V_SRAM_0,
         V_SRAM_1,
         V_SRAM_2,
         V_SRAM_3,
         V_SRAM_4,
         V_SRAM_5,
         V_SRAM_6,
         STARTUP_SOUND,
         ANTI_SPIKE,
         V_COMBO_FSB,
         V_HW_MONITOR,
         V_HW_MONITOR2,
         V_HW_MONITOR3,
         V_HW_MONITOR4,
         V_GPU_OC,
         V_MEM_OC,
         V_LIB,
         V_SRAM_AUTO_7,
         V_RANDOMIZER,
         V_NIKOSHOT
     }
 }

}
