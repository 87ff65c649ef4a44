using System;
using System.Collections.Generic;
using System.Linq;
using CommandCenter.Class;

namespace CommandCenter.MB.B360
{
	/// <summary>
	/// Overrides the Mainboard members with board-specific sensor numbers, SMBus addresses, table
	/// layouts and labels; the shared lists and cached readings it fills and returns are inherited
	/// members.
	/// </summary>
	internal class MS7B53_1 : Mainboard
    {
        /// <summary>
        /// SMBus device addresses used by getVol and setVol. Each _PORT value equals the register
        /// literal passed next to its _SLV member in those calls (VOL3 uses register 0x02, VOL6
        /// uses 0x01), so a change to one must be made to the other by hand. Several members share
        /// a value, which C# permits, but converting such a value back to a name returns only one
        /// of the names.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x80,
            VOL1_PORT = 0x00,
            VOL2_SLV = 0x20,
            VOL2_PORT = 0x01,
            VOL3_SLV = 0x20,
            VOL3_PORT = 0x02,
            VOL4_SLV = 0x2A,
            VOL4_PORT = 0x02,
            VOL5_SLV = 0x26,
            VOL5_PORT = 0x03,
            VOL6_SLV = 0x26,
            VOL6_PORT = 0x01,
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x2A,
            REFVOL4_PORT = 0x01,
            REFVOL5_SLV = 0x80,
            REFVOL5_PORT = 0x01,
            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 0x03,
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x03,
            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 0x03,
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 0x01,

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        };


        /// <summary>
        /// Warning limits on the same scale as the voltage lists, so Vol6_Upper 146000 is the entry
        /// getVol would report as 1.46. The FSB pair is compared directly against the FSB list
        /// values. getWarningLevel repeats the Upper numbers as literals instead of reading this
        /// enum, so both places have to be kept in step.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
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

            /// <summary>
            /// The offset lists hold index × 100, so the 5000 limit sits at index 50 and the 20000
            /// limit at index 200.
            /// </summary>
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
            VolOffset6_Lower = 0
        };

        /// <summary>
        /// Sets up the settings file, runs buildTable for 32 indexes, adjusts two fan-mode
        /// registers and stores fixed sensor and fan numbers; nothing here reads voltages.
        /// </summary>
        public MS7B53_1()
		{
			int nValue1, nValue2;


            // The settings file holds the "VOL" section keys Ring, CPU and GPU that getVol reads
            // and setVol writes.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

			// Iterations run concurrently in no set order, each logging its index cast to
			// SYSTEMINFOR before calling buildTable with it.
			System.Threading.Tasks.Parallel.For(0, 32, i=>
            {
                Class_LogMessage.WriteLog(
                string.Format("Motherboard check table : {0}", (SYSTEMINFOR)i).ToString());
                buildTable(i);
            }
            );
			// Read-modify-write on registers 0x5D and 0x5E: masking with 0xF7 clears only bit 3
			// and keeps the other bits as read, e.g. 0x2C becomes 0x24. Writing without reading
			// first would overwrite those other bits.
			nValue1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0, 0x5D);
			nValue2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0, 0x5E);

			nValue1 = nValue1 & 0xF7;
			nValue2 = nValue2 & 0xF7;

			Class_PELRAVELSuperIOService.hw_setnFanMode(0, 0x5D, nValue1);
			Class_PELRAVELSuperIOService.hw_setnFanMode(0, 0x5E, nValue2);



			// getTemp passes this number to hw_GetnVolt when reading TEMP_CPU_2.
			nCPUtemp2 = 0x92;



			nSysFan1 = 0xC0;
			nSysFan1_Bank = 1;
			nSysFan1_Speed = 1;
			nDefaultSysFan_1 = 0x0;
			nDefaultSysFanSpeed_1 = 0x3F;
		}

		/// <summary>
		/// Returns the cached reading for the item unless bHWAction is true and SystemInfor names
		/// the item, in which case it reads the sensor first and refreshes the cache. Unknown codes
		/// return 0.
		/// </summary>
		public override int getTemp(int Temp, bool bHWAction = false)
		{
			int nValue = 0;
			switch (Temp)
			{
				case (int)TEMP.TEMP_CPU:


                    // hw_GetnVolt results of 0 or 0xff are rejected, and the value is rebuilt as
                    // getCPUCoreTempTjmax() minus getCPUCoreTemp() from the CPU service.
                    if (bHWAction && SystemInfor((int)TEMP.TEMP_CPU) != "")
					{
						m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp);
						if (m_CPUTemp == 0 || m_CPUTemp == 0xff)
							m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
					}
					nValue = m_CPUTemp;
					break;
				case (int)TEMP.TEMP_CPU_2:
                    if (bHWAction && SystemInfor((int)TEMP.TEMP_CPU_2) != "")
                    {
                        m_CPUTemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp2);
                        if (m_CPUTemp2 == 0 || m_CPUTemp2 == 0xff)
                            m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    }
                    nValue = m_CPUTemp2;
					break;
				// For the other sensors a reading of 255 or more is dropped and the previous
				// cached value is returned instead, so a first failed read returns the field's
				// starting value.
				case (int)TEMP.TEMP_SYS:
                    if (bHWAction && SystemInfor((int)TEMP.TEMP_SYS) != "")
                    {
                        nValue = Class_PELRAVELSuperIOService.hw7_GetTemperature(0);
                        m_SYSTemp = (nValue < (int)255) ? nValue : m_SYSTemp;
                    }
                    nValue = m_SYSTemp;
					break;
				// SystemInfor as written here returns an empty string for TEMP_NB, TEMP_PCH,
				// TEMP_VRMMOS1, TEMP_VRMMOS2 and TEMP_TSI, so these cases return their cached
				// fields without reading.
				case (int)TEMP.TEMP_NB:
                    if (bHWAction && SystemInfor((int)TEMP.TEMP_NB) != "")
                    {
                        nValue = Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);
                        m_NBTemp = (nValue < (int)255) ? nValue : m_NBTemp;
                    }
                    nValue = m_NBTemp;
					break;
				case (int)TEMP.TEMP_PCH:
                    if (bHWAction && SystemInfor((int)TEMP.TEMP_PCH) != "")
                    {
                        nValue = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
                        m_SYSTemp2 = (nValue < (int)255) ? nValue : m_SYSTemp2;
                    }
                    nValue = m_SYSTemp2;
					break;
				case (int)TEMP.TEMP_VRMMOS1:
                    if (bHWAction && SystemInfor((int)TEMP.TEMP_VRMMOS1) != "")
                    {
                        nValue = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp3);
                        m_SYSTemp3 = (nValue < (int)255) ? nValue : m_SYSTemp3;
                    }
                    nValue = m_SYSTemp3;
					break;
				case (int)TEMP.TEMP_VRMMOS2:
                    if (bHWAction && SystemInfor((int)TEMP.TEMP_VRMMOS2) != "")
                    {
                        nValue = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp4);
                        m_SYSTemp4 = (nValue < (int)255) ? nValue : m_SYSTemp4;
                    }
                    nValue = m_SYSTemp4;
					break;
				case (int)TEMP.TEMP_TSI:
                    if (bHWAction && SystemInfor((int)TEMP.TEMP_TSI) != "")
                    {
                        nValue = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp5);
                        m_SYSTemp5 = (nValue < (int)255) ? nValue : m_SYSTemp5;
                    }
                    nValue = m_SYSTemp5;
					break;
				// These two cases query the CPU service on every call and ignore both bHWAction
				// and SystemInfor.
				case (int)TEMP.TEMP_CPU_TMIN:
					nValue = Class_MSICPUService.getCPUCoreTemp();
					break;
				case (int)TEMP.TEMP_CPU_FIXED:
					nValue = Class_MSICPUService.getCPUCoreTempTjmax();
					break;
			}
			return nValue;
		}
		/// <summary>
		/// Returns the item's value as the list entry divided by 100000 and reports the entry's
		/// list index through pos1. Values come from the settings file, BIOS data, a voltage
		/// register or an SMBus code; pos1 is -1 when the read value has no list entry.
		/// </summary>
		public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
		{
			float fValue = 0.0f;
			byte nValue = 0;
            List<string> comb_list = new List<string>();
            string tmp = "";
            bool ifFound = false;

			// pos1 starts at 0, so a call that skips the hardware path reports index 0 whatever
			// the cached value is.
			pos1 = 0;
			switch (Vol)
			{
				case (int)Voltage.VOLTAGE_RING:
                    if (bHWAction && SystemInfor((int)Voltage.VOLTAGE_RING) != "")
                    {
                        // A non-empty Ring key in the settings file takes priority over BIOS data.
                        // Convert.ToInt16 throws FormatException on non-numeric text, and nothing
                        // here catches that.
                        tmp = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(tmp))
                        {
                            tmp = Class_MSIBIOSDataService.GetBIOS(ref comb_list, "Ring Ratio", ref ifFound);
                            // A missing BIOS entry or a parse exception leaves -1, which pos1 then
                            // finds only if the ring list contains -1.
                            if (ifFound)
                            {
                                try
                                {
                                    fValue = (float)Class_LogMessage.StringToInt(tmp);
                                }
                                catch (Exception)
                                {
                                    fValue = -1;
                                }
                            }
                            else fValue = -1;
                        }
                        else fValue = Convert.ToInt16(tmp);
                        pos1 = vt.RingRatio.IndexOf(fValue);
                    }
                    // For this item the returned number is the index, which the final division
                    // shrinks too: index 12 comes back as 0.00012, so callers should take the
                    // position from pos1.
                    fValue = pos1;
					break;
				case (int)Voltage.VOLTAGE_VCORE:

                    if (bHWAction && SystemInfor((int)Voltage.VOLTAGE_VCORE) != "")
                    {
                        // The CPU key is set to "on" by setVol after it writes the core voltage;
                        // once set, BIOS data is skipped and getVCoreOffset() supplies the value.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            tmp = Class_MSIBIOSDataService.GetBIOS(ref comb_list, "CPU Core Voltage", ref ifFound);
                            // Second lookup uses a name with a trailing space inside the
                            // "Overclocking" section.
                            if (!ifFound)
                                tmp = Class_MSIBIOSDataService.GetBIOSC(ref comb_list, "CPU Core Voltage ", "Overclocking", ref ifFound, "", "", 1);
                            if (ifFound)
                            {
                                try
                                {
                                    int nvalue = (int)Class_LogMessage.StringToInt(tmp);
                                    // A positive BIOS value is multiplied by 100 onto the list
                                    // scale, e.g. 1250 becomes 125000; zero, negative or
                                    // unparsable values fall back to getVCoreOffset().
                                    m_Vol1 = nvalue > 0 ? nvalue * 100 : getVCoreOffset();
                                }
                                catch (Exception)
                                {
                                    m_Vol1 = getVCoreOffset();
                                }
                            }
                            else m_Vol1 = getVCoreOffset();
             
                        }
							else m_Vol1 = getVCoreOffset();

                        // Snaps the value to the Vol1 entry with the smallest GetVoltageDiscount
                        // key; OrderBy is stable, so on equal keys the earliest entry wins. An
                        // empty Vol1 makes First() throw InvalidOperationException.
                        pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy((p => GetVoltageDiscount(m_Vol1, p))).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
					}
					fValue = m_Vol1;
					break;
				case (int)Voltage.VOLTAGE_VBOOT:
                    if (bHWAction && SystemInfor((int)Voltage.VOLTAGE_VBOOT) != "")
                    {
                        // Register 0x20 is read and multiplied by 100; setVol divides by 100 when
                        // writing it back. A register value of 1050 becomes 105000, which is Vol2
                        // index 45.
                        m_Vol2 = pv3203.getVolReg(0x20) * 100;
                        m_Vol2 = vt.Vol2.OrderBy((p => GetVoltageDiscount(m_Vol2, p))).First();
                        pos1 = vt.Vol2.IndexOf(m_Vol2);
					}
					fValue = m_Vol2;
					break;
				case (int)Voltage.VOLTAGE_PCH:
                    if (bHWAction && SystemInfor((int)Voltage.VOLTAGE_PCH) != "")
                    {
                        // SMBus pattern shared by the cases below: read the code byte, treat 0x80
                        // as code 0, find its index in the code list and, if found, copy the
                        // matching value into the cache. An unknown code leaves pos1 at -1 and
                        // returns the earlier cached value.
                        nValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, 0x02));
                        if (nValue == 0x80) nValue = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf((int)nValue);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
					}
					fValue = m_Vol3;
					break;
				case (int)Voltage.VOLTAGE_VAXG:
                    if (bHWAction && SystemInfor((int)Voltage.VOLTAGE_VAXG) != "")
                    {
                        nValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x02));
                        if (nValue == 0x80) nValue = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf((int)nValue);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
					}
					fValue = m_Vol4;
					break;
				case (int)Voltage.VOLTAGE_CPUIO:
                    if (bHWAction && SystemInfor((int)Voltage.VOLTAGE_CPUIO) != "")
                    {
                        nValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 0x03));
                        if (nValue == 0x80) nValue = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf((int)nValue);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
					}
					fValue = m_Vol5;
					break;
				case (int)Voltage.VOLTAGE_DRAM:
                    if (bHWAction && SystemInfor((int)Voltage.VOLTAGE_DRAM) != "")
                    {
                        nValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, 0x01));
                        if (nValue == 0x80) nValue = 0;
                        pos1 = vt.Vol6ToSMBVal.IndexOf((int)nValue);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
					}
					fValue = m_Vol6;
					break;
				case (int)Voltage.VOLTAGE_REF1:
                    if (bHWAction && SystemInfor((int)Voltage.VOLTAGE_REF1) != "")
                    {
                        nValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, 0x03));

                        if (nValue == 0x80) nValue = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)nValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
					fValue = m_RefVol1;
					break;
				case (int)Voltage.VOLTAGE_REF2:

                    if (bHWAction && SystemInfor((int)Voltage.VOLTAGE_REF2) != "")
                    {
                        nValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, 0x01));

                        // These lists use 128 as their first upward code, and setVol writes 128 as
                        // 0, so a read of 0 is turned back into 0x80 to find index 0 of that run.
                        if (nValue == 0x0) nValue = 0x80;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)nValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
					fValue = m_RefVol2;
					break;
				case (int)Voltage.VOLTAGE_REF3:
                    if (bHWAction && SystemInfor((int)Voltage.VOLTAGE_REF3) != "")
                    {
                        nValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, 0x02));
                        if (nValue == 0x0) nValue = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)nValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
					fValue = m_RefVol3;
					break;
				case (int)Voltage.VOLTAGE_REF4:
                    if (bHWAction && SystemInfor((int)Voltage.VOLTAGE_REF4) != "")
                    {
                        nValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, 0x01));
                        if (nValue == 0x80) nValue = 0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf((int)nValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
					fValue = m_RefVol4;
					break;
				case (int)Voltage.VOLTAGE_REF5:

                    if (bHWAction && SystemInfor((int)Voltage.VOLTAGE_REF5) != "")
                    {
                        // Same flow as the core voltage, keyed on the GPU flag, the BIOS name "CPU
                        // GT Voltage" and getGTOffset().
                        if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                        {
                            tmp = Class_MSIBIOSDataService.GetBIOS(ref comb_list, "CPU GT Voltage", ref ifFound);
                            if (!ifFound)
                                tmp = Class_MSIBIOSDataService.GetBIOSC(ref comb_list, "CPU GT Voltage ", "Overclocking", ref ifFound, "false", "", 1);
                            if (ifFound)
                            {
                                try
                                {
                                    int nvalue = (int)Class_LogMessage.StringToInt(tmp);
                                    m_RefVol5 = nvalue > 0 ? nvalue * 100 : getGTOffset();
                                }
                                catch (Exception)
                                {
                                    m_RefVol5 = getGTOffset();
                                }
                            }
                            else m_RefVol5 = getGTOffset();

                        }
                        else m_RefVol5 = getGTOffset();

                        // Snaps to the nearest DDRRef5 entry in the same way as Vol1, with the
                        // earliest entry winning ties.
                        pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
					fValue = m_RefVol5;

					break;
				case (int)Voltage.VOLTAGE_REF6:
                    if (bHWAction && SystemInfor((int)Voltage.VOLTAGE_REF6) != "")
                    {
                        nValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, 0x03));
                        if (nValue == 0x80) nValue = 0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)nValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
					fValue = m_RefVol6;
					break;
				case (int)Voltage.VOLTAGE_REF7:
                    if (bHWAction && SystemInfor((int)Voltage.VOLTAGE_REF7) != "")
                    {
                        nValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, 0x02));
                        if (nValue == 0x0) nValue = 0x80;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)nValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
					fValue = m_RefVol7;
					break;
				case (int)Voltage.VOLTAGE_REF8:
                    if (bHWAction && SystemInfor((int)Voltage.VOLTAGE_REF8) != "")
                    {
                        nValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0x03));
                        if (nValue == 0x80) nValue = 0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf((int)nValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
					fValue = m_RefVol8;
					break;
				case (int)Voltage.VOLTAGE_REF9:
                    if (bHWAction && SystemInfor((int)Voltage.VOLTAGE_REF9) != "")
                    {
                        nValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, 0x03));
                        if (nValue == 0x80) nValue = 0;
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf((int)nValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
					fValue = m_RefVol9;
					break;
				case (int)Voltage.VOLTAGE_REF10:
                    if (bHWAction && SystemInfor((int)Voltage.VOLTAGE_REF10) != "")
                    {
                        nValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, 0x01));
                        if (nValue == 0x80) nValue = 0;
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf((int)nValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
					fValue = m_RefVol10;
					break;
				// getVolOffset and setVolOffset take the same index for each item: 0, 2, 1, 3, 4,
				// 5 for VOLOFFSET1 to VOLOFFSET6. The order of 2 and 1 must match in both methods.
				case (int)Voltage.VOLTAGE_VOLOFFSET1:
					if (bHWAction && SystemInfor((int)Voltage.VOLTAGE_VOLOFFSET1) != "")
					{
						m_VolOffset1 = getVolOffset(0);
						// Offset lists hold index × 100, so 2500 gives pos1 25; values not on a
						// 100 step, or above 99000, give -1.
						pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
					}
					fValue = m_VolOffset1;
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET2:
					if (bHWAction && SystemInfor((int)Voltage.VOLTAGE_VOLOFFSET2) != "")
					{
						m_VolOffset2 = getVolOffset(2);
						pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
					}
					fValue = m_VolOffset2;
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET3:
					if (bHWAction && SystemInfor((int)Voltage.VOLTAGE_VOLOFFSET3) != "")
					{
						m_VolOffset3 = getVolOffset(1);
						pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
					}
					fValue = m_VolOffset3;
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET4:
					if (bHWAction && SystemInfor((int)Voltage.VOLTAGE_VOLOFFSET4) != "")
					{
						m_VolOffset4 = getVolOffset(3);
						pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
					}
					fValue = m_VolOffset4;
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET5:
					if (bHWAction && SystemInfor((int)Voltage.VOLTAGE_VOLOFFSET5) != "")
					{
						m_VolOffset5 = getVolOffset(4);
						pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
					}
					fValue = m_VolOffset5;
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET6:
					if (bHWAction && SystemInfor((int)Voltage.VOLTAGE_VOLOFFSET6) != "")
					{
						m_VolOffset6 = getVolOffset(5);
						pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
					}
					fValue = m_VolOffset6;
					break;
				// SystemInfor as written here returns an empty string for all seven HW items, so
				// these cases return their cached fields.
				case (int)Voltage.VOLTAGE_HW1:
					if (bHWAction && SystemInfor((int)Voltage.VOLTAGE_HW1) != "")
					{
						m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
					}
					// Multiplying by 100 and then dividing by 100000 scales HW readings by 1/1000
					// overall.
					fValue = m_HWVol1 * 100;
					break;
				case (int)Voltage.VOLTAGE_HW2:
					if (bHWAction && SystemInfor((int)Voltage.VOLTAGE_HW2) != "")
					{
						// Retries until the reading is positive, with at most seven reads, since
						// the break happens once nCount reaches 6. If every read is zero or
						// negative, the last one is kept.
						int nCount = 0;
						do
						{
							// HW2 and HW5 double the raw reading before storing it.
							m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2.00f;
							if (nCount > 5) break;
							nCount++;

						} while (m_HWVol2 <= 0);
					}
					fValue = m_HWVol2 * 100;
					break;
				case (int)Voltage.VOLTAGE_HW3:
					if (bHWAction && SystemInfor((int)Voltage.VOLTAGE_HW3) != "")
					{
						int nCount = 0;
						do
						{
							m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
							if (nCount > 5) break;
							nCount++;
						} while (m_HWVol3 <= 0);
					}
					fValue = m_HWVol3 * 100;
					break;
				case (int)Voltage.VOLTAGE_HW4:
					if (bHWAction && SystemInfor((int)Voltage.VOLTAGE_HW4) != "")
					{
						int nCount = 0;
						do
						{
							m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
							if (nCount > 5) break;
							nCount++;
						} while (m_HWVol4 <= 0);
					}
					fValue = m_HWVol4 * 100;
					break;
				case (int)Voltage.VOLTAGE_HW5:
					if (bHWAction && SystemInfor((int)Voltage.VOLTAGE_HW5) != "")
					{
						int nCount = 0;
						do
						{
							m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2.00f;

							if (nCount > 5) break;
							nCount++;
						} while (m_HWVol5 <= 0);
					}
					fValue = m_HWVol5 * 100;
					break;
				case (int)Voltage.VOLTAGE_HW6:
					if (bHWAction && SystemInfor((int)Voltage.VOLTAGE_HW6) != "")
					{
						int nCount = 0;
						do
						{
							m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
							if (nCount > 5) break;
							nCount++;
						} while (m_HWVol6 <= 0);
					}
					fValue = m_HWVol6 * 100;
					break;
				case (int)Voltage.VOLTAGE_HW7:
					if (bHWAction && SystemInfor((int)Voltage.VOLTAGE_HW7) != "")
					{
						int nCount = 0;
						do
						{
							m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
							if (nCount > 5) break;
							nCount++;
						} while (m_HWVol7 <= 0);
					}
					fValue = m_HWVol7 * 100;

					break;
			}
			// Every case ends here: a Vol6 entry of 120000 returns 1.2.
			fValue = fValue / 100000;
			return fValue;
		}
		/// <summary>
		/// Returns the list index of an item's default setting, or -1 for items without a case or
		/// whose default value is missing from the list.
		/// </summary>
		public override Double getVolDefault(int Vol)
		{
			Double pos = -1;
			switch (Vol)
			{
				case (int)Voltage.VOLTAGE_RING:
					pos = 0;
					break;
				case (int)Voltage.VOLTAGE_CPURATIO:
					int minValue = 0;
					int maxValue = 0;
					Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref minValue, ref maxValue);
					// Default CPU ratio is the index of the minimum non-turbo ratio in the
					// multiplier list, or -1 if that ratio is not listed.
					pos = (Double)vt.Multiplier.IndexOf(minValue);
					break;
				case (int)Voltage.VOLTAGE_GPURATIO:
					if (SystemInfor((int)Voltage.VOLTAGE_GPURATIO) != "")
					{
						int nValue = 0;
						// Reads the current GPU ratio from a fixed memory address and returns its
						// list index; no read happens when SystemInfor leaves the item empty.
						nValue = Class_PELRAVELCommService.readMemory(0xFED15998);
						pos = (Double)vt.GPURatio.IndexOf(nValue);
					}
					break;
				case (int)Voltage.VOLTAGE_VCORE:
					// If Vol1 starts with the -1 entry, as buildVolTable1 makes it, the default
					// becomes that entry at index 0 instead of 120000.
					Int64 nValue1 = 120000;
					if (vt.Vol1[0] < 0) nValue1 = -1;
					pos = (Double)vt.Vol1.IndexOf(nValue1);
					break;
				case (int)Voltage.VOLTAGE_VBOOT:
					Int64 nValue2 = 105000;
					// Vol2 starts at 60000, so 105000 is found at index 45.
					if (vt.Vol2[0] < 0) nValue2 = -1;
					pos = (Double)vt.Vol2.IndexOf(nValue2);
					break;
				case (int)Voltage.VOLTAGE_PCH:
					// Default is the entry whose code is 0: Vol3 index 35 (95000), Vol4 index 40
					// (100000), Vol5 index 60 (120000).
					pos = (Double)vt.Vol3ToSMBVal.IndexOf(0);
					break;
				case (int)Voltage.VOLTAGE_VAXG:
					pos = (Double)vt.Vol4ToSMBVal.IndexOf(0);
					break;
				case (int)Voltage.VOLTAGE_CPUIO:
					pos = (Double)vt.Vol5ToSMBVal.IndexOf(0);
					break;
				case (int)Voltage.VOLTAGE_DRAM:
					// Vol6 index 70 (130000) when bNewCPU is set, otherwise index 60 (120000).
					pos = (Double)vt.Vol6.IndexOf(MOTHERBOARD_VARIABLE.bNewCPU ? 130000 : 120000);
					break;
				case (int)Voltage.VOLTAGE_REF1:
					pos = (Double)vt.DDRRefToSMBVal.IndexOf(0);
					break;
				case (int)Voltage.VOLTAGE_REF2:
				case (int)Voltage.VOLTAGE_REF3:
					// Default is the first upward entry, coded 128: index 96 in a list laid out by
					// buildRefVolTable2 from a 120000 DRAM reading.
					pos = (Double)vt.DDRRef2ToSMBVal.IndexOf(128);
					break;
				case (int)Voltage.VOLTAGE_REF4:
					pos = (Double)vt.DDRRef4ToSMBVal.IndexOf(0);
					break;
				case (int)Voltage.VOLTAGE_REF5:
					// Same -1 rule as the core voltage, so a list built by buildRefVolTable5
					// defaults to index 0.
					Int64 nValue5 = 100000;
					if (vt.DDRRef5[0] < 0) nValue5 = -1;
					pos = (Double)vt.DDRRef5.IndexOf(nValue5);
					break;
				case (int)Voltage.VOLTAGE_REF6:
					pos = (Double)vt.DDRRef6ToSMBVal.IndexOf(0);
					break;
				case (int)Voltage.VOLTAGE_REF7:
					pos = (Double)vt.DDRRef7ToSMBVal.IndexOf(128);
					break;
				case (int)Voltage.VOLTAGE_REF8:
					pos = (Double)vt.DDRRef8ToSMBVal.IndexOf(0);
					break;
				case (int)Voltage.VOLTAGE_REF9:
					pos = (Double)vt.DDRRef9ToSMBVal.IndexOf(0);
					break;
				case (int)Voltage.VOLTAGE_REF10:
					pos = (Double)vt.DDRRef10ToSMBVal.IndexOf(0);
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET1:
				case (int)Voltage.VOLTAGE_VOLOFFSET2:
				case (int)Voltage.VOLTAGE_VOLOFFSET3:
				case (int)Voltage.VOLTAGE_VOLOFFSET4:
				case (int)Voltage.VOLTAGE_VOLOFFSET5:
				case (int)Voltage.VOLTAGE_VOLOFFSET6:
					pos = (Double)vt.VolOffset2.IndexOf(0);
					break;

			}
			return pos;
		}
		/// <summary>
		/// Returns true when the list entry at pos reaches the item's Upper limit, or for FSB when
		/// it falls outside 97 to 103. Items without a case return false; pos outside the list
		/// throws ArgumentOutOfRangeException.
		/// </summary>
		public override bool IsWarningLevel(int pos, int Vtype)
		{
			bool bState = false;
			switch (Vtype)
			{
				case (int)GTINFORMATION.FSB:
					if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
						bState = true;
					break;
				case (int)Voltage.VOLTAGE_VCORE:
					if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
						bState = true;
					break;
				case (int)Voltage.VOLTAGE_VBOOT:
					if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
						bState = true;
					break;
				case (int)Voltage.VOLTAGE_PCH:
					if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
						bState = true;
					break;
				case (int)Voltage.VOLTAGE_VAXG:
					if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
						bState = true;
					break;
				case (int)Voltage.VOLTAGE_CPUIO:
					if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
						bState = true;
					break;
				// Vol6 index 86 is 146000 and returns true; index 85 is 145000 and returns false.
				case (int)Voltage.VOLTAGE_DRAM:
					if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
						bState = true;
					break;
				case (int)Voltage.VOLTAGE_REF1:
					if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
						bState = true;
					break;
				case (int)Voltage.VOLTAGE_REF2:
				case (int)Voltage.VOLTAGE_REF3:
					if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
						bState = true;
					break;
				case (int)Voltage.VOLTAGE_REF4:
					if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
						bState = true;
					break;
				case (int)Voltage.VOLTAGE_REF5:
					if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
						bState = true;
					break;
				case (int)Voltage.VOLTAGE_REF6:
					if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
						bState = true;
					break;
				case (int)Voltage.VOLTAGE_REF7:
					if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
						bState = true;
					break;
				case (int)Voltage.VOLTAGE_REF8:
					if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
						bState = true;
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET1:
				case (int)Voltage.VOLTAGE_VOLOFFSET2:
					if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
						bState = true;
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET3:
					if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
						bState = true;
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET4:
				case (int)Voltage.VOLTAGE_VOLOFFSET5:
				case (int)Voltage.VOLTAGE_VOLOFFSET6:
					if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
						bState = true;
					break;

			}
			return bState;
		}

		/// <summary>
		/// Sets minIndex to 0 and maxIndex to the index of the list entry picked for the item's
		/// limit, or the FSB limits' own indexes. Items without a case leave both refs unchanged.
		/// </summary>
		public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
		{
			String tmp = "";
			int step1 = 0;
			int step2 = 0;
			int step3 = 0;
			int step4 = 0;
			int step5 = 0;
			int step6 = 0;
			int step7 = 0;
			int step8 = 0;
			int step9 = 0;
			int step10 = 0;


			switch (Vtype)
			{
				case (int)GTINFORMATION.FSB:
					// If 97 or 103 is missing from the FSB list, the range falls back to the first
					// or last index.
					minIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
					maxIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
					break;
				case (int)Voltage.VOLTAGE_VCORE:
					bool flag_ = true;
					// The literal matches Vol1_Upper. The pick goes through a string and back to a
					// whole number before the index lookup, and an empty Vol1 makes First() throw.
					tmp = vt.Vol1.OrderBy((p => GetVoltageDiscount(136000, p))).First().ToString();
					step1 = (int)Convert.ToDouble(tmp);
					if (vt.Vol1.IndexOf(step1) > -1)
						maxIndex = vt.Vol1.IndexOf(step1);
					else
						maxIndex = 0;
					flag_ = false;
					minIndex = 0;
					break;
				case (int)Voltage.VOLTAGE_VBOOT:
					bool flag1 = true;
					step2 = (int)vt.Vol2.OrderBy((p => GetVoltageDiscount(121000, p))).First();
					if (vt.Vol2.IndexOf(step2) > -1)
						maxIndex = vt.Vol2.IndexOf(step2);
					else
						maxIndex = 0;
					flag1 = false;
					minIndex = 0;
					break;
				case (int)Voltage.VOLTAGE_PCH:
					bool flag2 = true;
					step3 = (int)vt.Vol3.OrderBy((p => GetVoltageDiscount(116000, p))).First();
					if (vt.Vol3.IndexOf(step3) > -1)
						maxIndex = vt.Vol3.IndexOf(step3);
					else
						maxIndex = 0;
					flag2 = false;
					minIndex = 0;
					break;
				case (int)Voltage.VOLTAGE_VAXG:
					bool flag3 = true;
					step4 = (int)vt.Vol4.OrderBy((p => GetVoltageDiscount(131000, p))).First();
					if (vt.Vol4.IndexOf(step4) > -1)
						maxIndex = vt.Vol4.IndexOf(step4);
					else
						maxIndex = 0;
					flag3 = false;
					minIndex = 0;
					break;
				case (int)Voltage.VOLTAGE_CPUIO:
					bool flag4 = true;
					step5 = (int)vt.Vol5.OrderBy((p => GetVoltageDiscount(131000, p))).First();
					if (vt.Vol5.IndexOf(step5) > -1)
						maxIndex = vt.Vol5.IndexOf(step5);
					else
						maxIndex = 0;
					flag4 = false;
					minIndex = 0;
					break;
				case (int)Voltage.VOLTAGE_DRAM:
					bool flag5 = true;
					step6 = (int)vt.Vol6.OrderBy((p => GetVoltageDiscount(146000, p))).First();
					if (vt.Vol6.IndexOf(step6) > -1)
						maxIndex = vt.Vol6.IndexOf(step6);
					else
						maxIndex = 0;
					flag5 = false;
					minIndex = 0;
					break;
				case (int)Voltage.VOLTAGE_REF1:
					bool flag6 = true;
					step7 = (int)vt.DDRRef.OrderBy((p => GetVoltageDiscount(281000, p))).First();
					if (vt.DDRRef.IndexOf(step7) > -1)
						maxIndex = vt.DDRRef.IndexOf(step7);
					else
						maxIndex = 0;
					flag6 = false;
					minIndex = 0;
					break;
				case (int)Voltage.VOLTAGE_REF2:
				case (int)Voltage.VOLTAGE_REF3:
					bool flag7 = true;
					step8 = (int)vt.DDRRef2.OrderBy((p => GetVoltageDiscount(81000, p))).First();
					if (vt.DDRRef2.IndexOf(step8) > -1)
						maxIndex = vt.DDRRef2.IndexOf(step8);
					else
						maxIndex = 0;
					flag7 = false;
					minIndex = 0;
					break;
				case (int)Voltage.VOLTAGE_REF4:
					bool flag8 = true;
					step9 = (int)vt.DDRRef4.OrderBy((p => GetVoltageDiscount(131000, p))).First();
					if (vt.DDRRef4.IndexOf(step9) > -1)
						maxIndex = vt.DDRRef4.IndexOf(step9);
					else
						maxIndex = 0;
					flag8 = false;
					minIndex = 0;
					break;
				case (int)Voltage.VOLTAGE_REF5:
					bool flag9 = true;
					step10 = (int)vt.DDRRef5.OrderBy((p => GetVoltageDiscount(136000, p))).First();
					if (vt.DDRRef5.IndexOf(step10) > -1)
						maxIndex = vt.DDRRef5.IndexOf(step10);
					else
						maxIndex = 0;
					flag9 = false;
					minIndex = 0;
					break;
				case (int)Voltage.VOLTAGE_REF6:
					bool flag10 = true;
					int step11 = (int)vt.DDRRef6.OrderBy((p => GetVoltageDiscount(131000, p))).First();
					if (vt.DDRRef6.IndexOf(step11) > -1)
						maxIndex = vt.DDRRef6.IndexOf(step11);
					else
						maxIndex = 0;
					flag10 = false;
					minIndex = 0;
					break;
				case (int)Voltage.VOLTAGE_REF7:
					bool flag11 = true;
					int step12 = (int)vt.DDRRef7.OrderBy((p => GetVoltageDiscount(121000, p))).First();
					if (vt.DDRRef7.IndexOf(step12) > -1)
						maxIndex = vt.DDRRef7.IndexOf(step12);
					else
						maxIndex = 0;
					flag11 = false;
					minIndex = 0;
					break;
				case (int)Voltage.VOLTAGE_REF8:
					bool flag12 = true;
					int step13 = (int)vt.DDRRef8.OrderBy((p => GetVoltageDiscount(131000, p))).First();
					if (vt.DDRRef8.IndexOf(step13) > -1)
						maxIndex = vt.DDRRef8.IndexOf(step13);
					else
						maxIndex = 0;
					flag12 = false;
					minIndex = 0;
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET1:
				case (int)Voltage.VOLTAGE_VOLOFFSET2:
					bool flag13 = true;
					// Unlike the voltage cases, the offset cases fall back to the last index
					// rather than 0.
					int step14 = (int)vt.VolOffset1.OrderBy((p => GetVoltageDiscount(5000, p))).First();
					if (vt.VolOffset1.IndexOf(step14) > -1)
						maxIndex = vt.VolOffset1.IndexOf(step14);
					else
						maxIndex = vt.VolOffset1.Count - 1;

					flag13 = false;
					minIndex = 0;
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET3:
					bool flag14 = true;
					int step15 = (int)vt.VolOffset3.OrderBy((p => GetVoltageDiscount(10000, p))).First();
					if (vt.VolOffset3.IndexOf(step15) > -1)
						maxIndex = vt.VolOffset3.IndexOf(step15);
					else
						maxIndex = vt.VolOffset3.Count - 1;
					flag14 = false;
					minIndex = 0;
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET4:
				case (int)Voltage.VOLTAGE_VOLOFFSET5:
				case (int)Voltage.VOLTAGE_VOLOFFSET6:
					bool flag15 = true;
					int step16 = (int)vt.VolOffset4.OrderBy((p => GetVoltageDiscount(20000, p))).First();
					if (vt.VolOffset4.IndexOf(step16) > -1)
						maxIndex = vt.VolOffset4.IndexOf(step16);
					else
						maxIndex = vt.VolOffset4.Count - 1;
					flag15 = false;
					minIndex = 0;
					break;
			}
		}
		/// <summary>
		/// Appends -1 and then 60000 to 152000 in steps of 500, 186 entries, so index k (k ≥ 1)
		/// holds 60000 + 500 × (k − 1). The loop stops only when it lands exactly on endVol, so the
		/// two end values must differ by a multiple of 500. It appends without clearing and adds no
		/// SMBus codes.
		/// </summary>
		private void buildVolTable1()
		{
			Int64 startVol = 60000;
			Int64 endVol = 152000;
			Int64 tmpVol = 0;
			int i = 0;

			vt.Vol1.Add(-1);
			do
			{
				tmpVol = startVol + (500 * i);
				vt.Vol1.Add(tmpVol);
				i++;
			} while (tmpVol != endVol);
		}
		/// <summary>
		/// 60000 to 200000 in steps of 1000, 141 entries; the same exact-landing rule applies to
		/// the end values.
		/// </summary>
		private void buildVolTable2()
		{
			Int64 startVol = 60000;
			Int64 endVol = 200000;
			Int64 tmpVol = 0;
			int i = 0;

			do
			{
				tmpVol = startVol + (1000 * i);
				vt.Vol2.Add(tmpVol);
				i++;
			} while (tmpVol != endVol);
		}
		/// <summary>
		/// Two runs share one index space: codes 163 down to 129 give 60000 to 94000, then codes 0
		/// to 105 give 95000 to 200000, 141 entries. Code 128 does not appear.
		/// </summary>
		private void buildVolTable3()
		{
			int i = 0;

			for (i = 0xa3; i >= 0x81; i--)
			{
				vt.Vol3ToSMBVal.Add(i);

				// The constant (34000 / -34) is -1000 in integer math and (i − 0xa3) is never
				// positive, so code 144 gives 60000 + 19 × 1000 = 79000.
				vt.Vol3.Add(60000 + Math.Abs((i - 0xa3) * (34000 / -34)));
			}
			for (i = 0; i <= 105; i++)
			{
				vt.Vol3ToSMBVal.Add(i);

				// Code 5 gives 95000 + 5000 = 100000.
				vt.Vol3.Add(95000 + Math.Abs(i * (105000 / 105)));
			}
		}
		/// <summary>
		/// Codes 168 down to 129 give 60000 to 99000, then codes 0 to 100 give 100000 to 200000,
		/// 141 entries; code 0 is at index 40.
		/// </summary>
		private void buildVolTable4()
		{
			int i = 0;

			for (i = 168;
				i >= 129; i--)
			{
				vt.Vol4ToSMBVal.Add(i);

				vt.Vol4.Add(60000 + Math.Abs((i - 168) * (39000 / -39)));
			}
			for (i = 0; i <= 100; i++)
			{
				vt.Vol4ToSMBVal.Add(i);

				vt.Vol4.Add(100000 + Math.Abs(i * (100000 / 100)));
			}
		}
		/// <summary>
		/// Codes 188 down to 129 give 60000 to 119000, then codes 0 to 30 give 120000 to 150000, 91
		/// entries.
		/// </summary>
		private void buildVolTable5()
		{
			int i = 0;

			for (i = 0xbc;
				i >= 129; i--)
			{
				vt.Vol5ToSMBVal.Add(i);

				vt.Vol5.Add(60000 + Math.Abs((i - 0xbc) * (59000 / -59)));
			}
			for (i = 0; i <= 30; i++)
			{
				vt.Vol5ToSMBVal.Add(i);

				vt.Vol5.Add(120000 + Math.Abs(i * (30000 / 30)));
			}
		}
		/// <summary>
		/// Codes 188 down to 129 give 60000 to 119000, then codes 0 to 100 give 120000 to 220000,
		/// 161 entries; index k ≥ 60 holds 120000 + 1000 × (k − 60) with code k − 60.
		/// </summary>
		private void buildVolTable6()
		{
			int i = 0;

			for (i = 188;
				i >= 129; i--)
			{
				vt.Vol6ToSMBVal.Add(i);

				vt.Vol6.Add(60000 + Math.Abs((i - 188) * (59000 / -59)));
			}
			for (i = 0; i <= 100; i++)
			{
				vt.Vol6ToSMBVal.Add(i);

				vt.Vol6.Add(120000 + Math.Abs(i * (100000 / 100)));
			}
		}

		/// <summary>
		/// 991 entries where code equals index and value is index × 100, from 0 to 99000; the five
		/// builders below have the same layout.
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
		/// Fills one list chosen by an item code. Items off in SystemInfor get no list, and every
		/// later index into that list would then be out of range.
		/// </summary>
		private void buildTable(int Vol)
		{

			switch (Vol)
			{
				case (int)Voltage.VOLTAGE_GPURATIO:
					// The ratio lists are built only while empty, so repeat calls do not duplicate
					// them.
					if (vt.GPURatio.Count == 0) CPU.BuildGPURatioTable(ref vt.GPURatio);
					break;
				case (int)Voltage.VOLTAGE_RING:
					if (vt.RingRatio.Count == 0) CPU.BuildRingRatioTable(ref vt.RingRatio);
					break;
				case (int)Voltage.VOLTAGE_CPURATIO:
					if (vt.Multiplier.Count == 0)  CPU.BuildCPURatioTable(ref vt.Multiplier, true);
					break;
				case (int)GTINFORMATION.FSB:
					// The FSB list is passed to its builder on every call, with no emptiness
					// check.
					CPU.BuildFSBTable(ref vt.FSB);
					break;
				case (int)Voltage.VOLTAGE_VCORE:
					// The voltage builders append without clearing, so each should run once per
					// instance or the lists gain duplicate entries.
					if (SystemInfor((int)Voltage.VOLTAGE_VCORE) != "")
						buildVolTable1();
					break;
				case (int)Voltage.VOLTAGE_VBOOT:
					if (SystemInfor((int)Voltage.VOLTAGE_VBOOT) != "")
						buildVolTable2();
					break;
				case (int)Voltage.VOLTAGE_PCH:
					if (SystemInfor((int)Voltage.VOLTAGE_PCH) != "")
						buildVolTable3();
					break;
				case (int)Voltage.VOLTAGE_VAXG:
					if (SystemInfor((int)Voltage.VOLTAGE_VAXG) != "")
						buildVolTable4();
					break;
				case (int)Voltage.VOLTAGE_CPUIO:
					if (SystemInfor((int)Voltage.VOLTAGE_CPUIO) != "")
						buildVolTable5();
					break;
				case (int)Voltage.VOLTAGE_DRAM:
					if (SystemInfor((int)Voltage.VOLTAGE_DRAM) != "")
						buildVolTable6();
					break;
				case (int)Voltage.VOLTAGE_REF1:
					if (SystemInfor((int)Voltage.VOLTAGE_REF1) != "")
						buildRefVolTable();
					break;
				case (int)Voltage.VOLTAGE_REF2:
					if (SystemInfor((int)Voltage.VOLTAGE_REF2) != "")
						buildRefVolTable2();
					break;
				case (int)Voltage.VOLTAGE_REF3:
					if (SystemInfor((int)Voltage.VOLTAGE_REF3) != "")
						buildRefVolTable3();
					break;
				case (int)Voltage.VOLTAGE_REF4:
					if (SystemInfor((int)Voltage.VOLTAGE_REF4) != "")
						buildRefVolTable4();
					break;
				case (int)Voltage.VOLTAGE_REF5:
					if (SystemInfor((int)Voltage.VOLTAGE_REF5) != "")
						buildRefVolTable5();
					break;
				case (int)Voltage.VOLTAGE_REF6:
					if (SystemInfor((int)Voltage.VOLTAGE_REF6) != "")
						buildRefVolTable6();
					break;
				case (int)Voltage.VOLTAGE_REF7:
					if (SystemInfor((int)Voltage.VOLTAGE_REF7) != "")
						buildRefVolTable7();
					break;
				case (int)Voltage.VOLTAGE_REF8:
					if (SystemInfor((int)Voltage.VOLTAGE_REF8) != "")
						buildRefVolTable8();
					break;
				case (int)Voltage.VOLTAGE_REF9:
					if (SystemInfor((int)Voltage.VOLTAGE_REF9) != "")
						buildRefVolTable9();
					break;
				case (int)Voltage.VOLTAGE_REF10:
					if (SystemInfor((int)Voltage.VOLTAGE_REF10) != "")
						buildRefVolTable10();
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET1:
					if (SystemInfor((int)Voltage.VOLTAGE_VOLOFFSET1) != "")
						buildVolOffsetTable1();
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET2:
					if (SystemInfor((int)Voltage.VOLTAGE_VOLOFFSET2) != "")
						buildVolOffsetTable2();
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET3:
					if (SystemInfor((int)Voltage.VOLTAGE_VOLOFFSET3) != "")
						buildVolOffsetTable3();
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET4:
					if (SystemInfor((int)Voltage.VOLTAGE_VOLOFFSET4) != "")
						buildVolOffsetTable4();
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET5:
					if (SystemInfor((int)Voltage.VOLTAGE_VOLOFFSET5) != "")
						buildVolOffsetTable5();
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET6:
					if (SystemInfor((int)Voltage.VOLTAGE_VOLOFFSET6) != "")
						buildVolOffsetTable6();
					break;
				case (int)FANCONTROLINFOR.THRESHOLD:
					string strTemp;
					// Adds 50 labels from "100 rpm" to "5000 rpm".
					for (int i = 1; i <= 50; i++)
					{
						strTemp = i * 100 + " rpm";
						csFanThreshold.Add(strTemp);
					}
					break;
				case (int)FANCONTROLINFOR.FANINFOR1:
				case (int)FANCONTROLINFOR.FANINFOR2:
					// Each call appends the four percentage labels, so running this case for both
					// fan items adds them twice.
					csFanCtl.Add("100");
					csFanCtl.Add("75");
					csFanCtl.Add("50");
					csFanCtl.Add("25");
					break;
			}
		}

		/// <summary>
		/// Codes 254 down to 129 give 124000 to 249000 (126 entries), then codes 0 to 127 give
		/// 250000 to 377000 (128 entries); code 0 sits at index 126.
		/// </summary>
		private void buildRefVolTable()
		{
			int i = 0;

			for (i = 254; i >= 129; i--)
			{
				vt.DDRRefToSMBVal.Add(i);
				vt.DDRRef.Add(124000 + Math.Abs((i - 254) * (125000 / -125)));
			}
			for (i = 0; i <= 127; i++)
			{
				vt.DDRRefToSMBVal.Add(i);
				vt.DDRRef.Add(250000 + Math.Abs(i * (127000 / 127)));
			}
		}

        /// <summary>
        /// Lays out the list around half the live DRAM value: a downward run to 12000 and an upward
        /// run to 123500, both in 500 steps. SystemInfor as written here leaves VOLTAGE_REF2 empty,
        /// so buildTable does not call this.
        /// </summary>
        private void buildRefVolTable2()
        {
            int vol_index = 0;
            // Reads the DRAM voltage from hardware to get its current Vol6 index, which needs Vol6
            // already built.
            getVol((int)Voltage.VOLTAGE_DRAM, ref vol_index, true);
            // DRAM index 60 (120000) gives a centre of 60000; an unknown DRAM code (-1) also falls
            // back to 60000.
            long centerVol = vol_index >= 0 ? vt.Vol6[vol_index] / 2 : 60000;
            long negativeList = 1;
            long negativeEnd = centerVol - 500;
            long positiveList = 128;
            long positiveStart = centerVol;

            // Clearing first lets a rebuild replace the lists instead of appending to them.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // For a 60000 centre, negativeEnd is 59500 and upperLimit is (59500 − 12000) / 500 + 1
            // = 96.
            int upperLimit = (int)((negativeEnd - 12000) / 500) + 1;
            for (int i = upperLimit; i >= negativeList; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                // Evaluated left to right as ((i − 96) × 47500) / (−95): i = 96 gives 12000 and i
                // = 1 gives 59500, 500 per code step. Codes above 127 are capped at 127.
                vt.DDRRef2.Add(12000 + Math.Abs((i - upperLimit) * (negativeEnd - 12000) / (negativeList - upperLimit)));
            }

            // For a 60000 centre, downerLimit is (123500 − 60000) / 500 + 128 = 255, so codes 128
            // to 255 give 60000 to 123500, with codes above 254 capped at 254.
            int downerLimit = (int)((123500 - positiveStart) / 500) + (int)positiveList;
            for (int i = (int)positiveList; i <= downerLimit; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(positiveStart + Math.Abs((i - positiveList) * (123500 - positiveStart) / (downerLimit - positiveList)));
            }
        }


        /// <summary>
        /// Codes 96 down to 1 give 12000 to 59500 and codes 128 to 255 give 60000 to 123500, 500
        /// per step and 224 entries; (47500 / -95) is -500 and (63500 / 127) is 500 in integer
        /// math.
        /// </summary>
        private void buildRefVolTable3()
		{
			int i = 0;

			for (i = 96;
				i >= 1; i--)
			{
				vt.DDRRef3ToSMBVal.Add(i);
				vt.DDRRef3.Add(12000 + Math.Abs((i - 0x60) * (47500 / -95)));
			}
			for (i = 128; i <= 255; i++)
			{
				vt.DDRRef3ToSMBVal.Add(i);

				vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * (63500 / 127)));
			}
		}

		/// <summary>
		/// Same layout as Vol4: codes 168 to 129 for 60000 to 99000, codes 0 to 100 for 100000 to
		/// 200000.
		/// </summary>
		private void buildRefVolTable4()
		{
			int i = 0;

			for (i = 168;
				i >= 129; i--)
			{
				vt.DDRRef4ToSMBVal.Add(i);

				vt.DDRRef4.Add(60000 + Math.Abs((i - 168) * (39000 / -39)));
			}
			for (i = 0; i <= 100; i++)
			{
				vt.DDRRef4ToSMBVal.Add(i);

				vt.DDRRef4.Add(100000 + Math.Abs(i * (100000 / 100)));
			}
		}


		/// <summary>
		/// Same layout as Vol1: -1 first, then 60000 to 152000 in 500 steps, with the same
		/// exact-landing rule.
		/// </summary>
		private void buildRefVolTable5()
		{
			Int64 startVol = 60000;
			Int64 endVol = 152000;
			Int64 tmpVol = 0;
			int i = 0;

			vt.DDRRef5.Add(-1);
			do
			{
				tmpVol = startVol + (500 * i);
				vt.DDRRef5.Add(tmpVol);
				i++;
			} while (tmpVol != endVol);
		}

		/// <summary>
		/// Same layout as Vol4, with code 0 at index 40.
		/// </summary>
		private void buildRefVolTable6()
		{
			int i = 0;

			for (i = 168;
				i >= 129; i--)
			{
				vt.DDRRef6ToSMBVal.Add(i);

				vt.DDRRef6.Add(60000 + Math.Abs((i - 168) * (39000 / -39)));
			}
			for (i = 0; i <= 100; i++)
			{
				vt.DDRRef6ToSMBVal.Add(i);

				vt.DDRRef6.Add(100000 + Math.Abs(i * (100000 / 100)));
			}

		}
		/// <summary>
		/// Only an upward run: codes 128 to 163 give 105000 to 140000, 36 entries. setVol writes
		/// code 128 as 0, which getVol maps back to index 0.
		/// </summary>
		private void buildRefVolTable7()
		{
			int i = 0;
			for (i = 128; i <= 163; i++)
			{
				vt.DDRRef7ToSMBVal.Add(i);

				vt.DDRRef7.Add(105000 + Math.Abs((i - 128) * (35000 / 35)));
			}
		}
		/// <summary>
		/// Same layout as Vol4.
		/// </summary>
		private void buildRefVolTable8()
		{
			int i = 0;

			for (i = 168;
				i >= 129; i--)
			{
				vt.DDRRef8ToSMBVal.Add(i);

				vt.DDRRef8.Add(60000 + Math.Abs((i - 168) * (39000 / -39)));
			}
			for (i = 0; i <= 100; i++)
			{
				vt.DDRRef8ToSMBVal.Add(i);

				vt.DDRRef8.Add(100000 + Math.Abs(i * (100000 / 100)));
			}
		}

		/// <summary>
		/// Same layout as Vol3: codes 163 to 129 for 60000 to 94000, codes 0 to 105 for 95000 to
		/// 200000.
		/// </summary>
		private void buildRefVolTable9()
		{
			int i = 0;

			for (i = 163;
				i >= 129; i--)
			{
				vt.DDRRef9ToSMBVal.Add(i);

				vt.DDRRef9.Add(60000 + Math.Abs((i - 0xa3) * (34000 / -34)));
			}
			for (i = 0; i <= 105; i++)
			{
				vt.DDRRef9ToSMBVal.Add(i);

				vt.DDRRef9.Add(95000 + Math.Abs(i * (105000 / 105)));
			}

		}

		/// <summary>
		/// Codes 138 down to 129 give 320000 to 329000 (10 entries), then codes 0 to 80 give 330000
		/// to 410000 (81 entries).
		/// </summary>
		private void buildRefVolTable10()
		{
			int i = 0;

			for (i = 138;
				i >= 129; i--)
			{
				vt.DDRRef10ToSMBVal.Add(i);

				vt.DDRRef10.Add(320000 + Math.Abs((i - 0x8a) * (9000 / -9)));
			}
			for (i = 0; i <= 80; i++)
			{
				vt.DDRRef10ToSMBVal.Add(i);

				vt.DDRRef10.Add(330000 + Math.Abs(i * (80000 / 80)));
			}
		}

		/// <summary>
		/// pos is an index into the item's list; an index outside it throws
		/// ArgumentOutOfRangeException before any write. Items turned off in SystemInfor are
		/// skipped, except for the GPIO call in the REF1 to REF3 cases.
		/// </summary>
		public override void setVol(int Vol, int pos)
		{
			switch (Vol)
			{
				case (int)Voltage.VOLTAGE_RING:
					if (SystemInfor((int)Voltage.VOLTAGE_RING) != "")
						setRingMutilper(vt.RingRatio[pos]);
					break;
				case (int)Voltage.VOLTAGE_VCORE:
					if (SystemInfor((int)Voltage.VOLTAGE_VCORE) != "")
					{
						// The ring voltage is set to the same value as the core voltage. Writing
						// the CPU flag makes later getVol calls skip BIOS data and use
						// getVCoreOffset().
						setVol1((int)vt.Vol1[pos]);
                        setRingVol((int)vt.Vol1[pos]);
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
					break;
				case (int)Voltage.VOLTAGE_VBOOT:
					if (SystemInfor((int)Voltage.VOLTAGE_VBOOT) != "")
						pv3203.setVolReg(0x20, (int)vt.Vol2[pos] / 100);
					break;
				case (int)Voltage.VOLTAGE_PCH:
					if (SystemInfor((int)Voltage.VOLTAGE_PCH) != "")
						Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, 0x02, vt.Vol3ToSMBVal[pos] == 0x80 ? 0 : vt.Vol3ToSMBVal[pos]);
					break;
				case (int)Voltage.VOLTAGE_VAXG:
					if (SystemInfor((int)Voltage.VOLTAGE_VAXG) != "")
						Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x02, vt.Vol4ToSMBVal[pos] == 0x80 ? 0 : vt.Vol4ToSMBVal[pos]);
					break;
				case (int)Voltage.VOLTAGE_CPUIO:
					if (SystemInfor((int)Voltage.VOLTAGE_CPUIO) != "")
						Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 0x03, vt.Vol5ToSMBVal[pos] == 0x80 ? 0 : vt.Vol5ToSMBVal[pos]);
					break;
				case (int)Voltage.VOLTAGE_DRAM:
					if (SystemInfor((int)Voltage.VOLTAGE_DRAM) != "")
						{
                            // DRAM is moved toward the target at most five table steps per SMBus
                            // write, starting from the position read back from the chip. Going
                            // from index 60 to index 72 writes 65, then 70, then 72. If the
                            // current code is not in the table, the read gives -1 and pos is
                            // written directly.
                            int nowCount = 0;
                            getVol((int)Voltage.VOLTAGE_DRAM, ref nowCount, true);
                            if (nowCount < 0) nowCount = pos;
                            if (pos >= nowCount)
                            {
                                for (; ; )
                                {
                                    nowCount = pos > (nowCount + 5) ? (nowCount + 5) : pos;
                                    Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, 0x01, 
                                        vt.Vol6ToSMBVal[nowCount]==0x80 ? 0 : vt.Vol6ToSMBVal[nowCount]);
                                    if (pos == nowCount) break;
                                }
                            }
                            else
                            {
                                for (; ; )
                                {
                                    nowCount = pos < (nowCount - 5) ? (nowCount - 5) : pos;
                                    Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, 0x01, 
                                        vt.Vol6ToSMBVal[nowCount] == 0x80 ? 0 : vt.Vol6ToSMBVal[nowCount]);
                                    if (pos == nowCount) break;
                                }
                            }
					}
					break;
				case (int)Voltage.VOLTAGE_REF1:
					// The GPIO output call runs before the SystemInfor check, so it happens even
					// when the item is off.
					Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
					if (SystemInfor((int)Voltage.VOLTAGE_REF1) != "")
						Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, 0x03, vt.DDRRefToSMBVal[pos] == 0x80 ? 0 : vt.DDRRefToSMBVal[pos]);
					break;
				case (int)Voltage.VOLTAGE_REF2:
					Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
					if (SystemInfor((int)Voltage.VOLTAGE_REF2) != "")
						Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, 0x01, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
					break;
				case (int)Voltage.VOLTAGE_REF3:
					Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
					if (SystemInfor((int)Voltage.VOLTAGE_REF3) != "")
						Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, 0x02, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
					break;
				case (int)Voltage.VOLTAGE_REF4:
					if (SystemInfor((int)Voltage.VOLTAGE_REF4) != "")
						Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, 0x01, vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef4ToSMBVal[pos]);
					break;
				case (int)Voltage.VOLTAGE_REF5:
					if (SystemInfor((int)Voltage.VOLTAGE_REF5) != "")
					{
						// Writing the GPU flag makes later getVol calls for this item use
						// getGTOffset() instead of BIOS data.
						setGTVol((int)vt.DDRRef5[pos]);
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
					break;
				case (int)Voltage.VOLTAGE_REF6:
					if (SystemInfor((int)Voltage.VOLTAGE_REF6) != "")
						Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, 0x03, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef6ToSMBVal[pos]);
					break;
				case (int)Voltage.VOLTAGE_REF7:
					if (SystemInfor((int)Voltage.VOLTAGE_REF7) != "")
						Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, 0x02, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef7ToSMBVal[pos]);
					break;
				case (int)Voltage.VOLTAGE_REF8:
					if (SystemInfor((int)Voltage.VOLTAGE_REF8) != "")
						Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0x03, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef8ToSMBVal[pos]);
					break;
				case (int)Voltage.VOLTAGE_REF9:
					if (SystemInfor((int)Voltage.VOLTAGE_REF9) != "")
						Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, 0x03, vt.DDRRef9ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef9ToSMBVal[pos]);
					break;
				case (int)Voltage.VOLTAGE_REF10:
					if (SystemInfor((int)Voltage.VOLTAGE_REF10) != "")
						Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, 0x01, vt.DDRRef10ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef10ToSMBVal[pos]);
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET1:
					if (SystemInfor((int)Voltage.VOLTAGE_VOLOFFSET1) != "")
						setVolOffset(0, (int)vt.VolOffset1[pos]);
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET2:
					if (SystemInfor((int)Voltage.VOLTAGE_VOLOFFSET2) != "")
						setVolOffset(2, (int)vt.VolOffset2[pos]);
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET3:
					if (SystemInfor((int)Voltage.VOLTAGE_VOLOFFSET3) != "")
						setVolOffset(1, (int)vt.VolOffset3[pos]);
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET4:
					if (SystemInfor((int)Voltage.VOLTAGE_VOLOFFSET4) != "")
						setVolOffset(3, (int)vt.VolOffset4[pos]);
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET5:
					if (SystemInfor((int)Voltage.VOLTAGE_VOLOFFSET5) != "")
						setVolOffset(4, (int)vt.VolOffset5[pos]);
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET6:
					if (SystemInfor((int)Voltage.VOLTAGE_VOLOFFSET6) != "")
						setVolOffset(5, (int)vt.VolOffset6[pos]);
					break;
			}
		}

		/// <summary>
		/// Returns a label for an item code; an empty string turns the item off everywhere it is
		/// checked, and codes without a case also return empty.
		/// </summary>
		public override string SystemInfor(int info, int index = 0)
		{
			string result = "";
			switch (info)
			{
				case (int)SYSTEMINFOR.CPU:
					result = "Intel";
					break;
				case (int)SYSTEMINFOR.SB:
					result = sMB;
					break;
                case (int)SYSTEMINFOR.CPUVendor:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.SBVendor:
                    result = sMB;
                    break;
                case (int)SYSTEMINFOR.SIOVendor:
                    result = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SIO:
                    result = GetSuperIO();
                    break;
                case (int)Voltage.VOLTAGE_RING:
					// The ring ratio is offered only while CPU.LockMailBox() returns false.
					result = CPU.LockMailBox() == true ? "" : "Ring Ratio";
					break;
				case (int)Voltage.VOLTAGE_CPURATIO:
					result = "CPU Ratio";
					break;
				case (int)Voltage.VOLTAGE_GPURATIO:
					result = "1";
					break;
				case (int)Voltage.VOLTAGE_GPUVID:
					result = "1";
					break;
				case (int)GTINFORMATION.FSB:
					// FSB, core voltage, GT voltage and the second SIO temperature are offered
					// only when sMB contains "Z3".
					result = (sMB.Contains("Z3")) ? "Base Clock (MHz)" : "";
					break;
				case (int)GTINFORMATION.DMI_FREQUENCY:
					result = "1";
					break;
				case (int)GTINFORMATION.FIVR_VOLTAGE:
					result = "1";
					break;
				case (int)Voltage.VOLTAGE_VCORE:
					result = (sMB.Contains("Z3")) ? "CPU Core voltage" : "";
					break;
				// Cases that only break return the initial empty string, which turns those items
				// off.
				case (int)Voltage.VOLTAGE_VBOOT:
					break;
				case (int)Voltage.VOLTAGE_PCH:
					break;
				case (int)Voltage.VOLTAGE_VAXG:
					break;
				case (int)Voltage.VOLTAGE_CPUIO:
					break;
				case (int)Voltage.VOLTAGE_DRAM:
					result = "DRAM voltage";
					break;
				case (int)Voltage.VOLTAGE_REFERVCONTROL:
					result = "DDR VREF";
					break;
				case (int)Voltage.VOLTAGE_REF1:
					break;
				case (int)Voltage.VOLTAGE_REF2:
					break;
				case (int)Voltage.VOLTAGE_REF3:
					break;
				case (int)Voltage.VOLTAGE_REF4:
					break;
				case (int)Voltage.VOLTAGE_REF5:

					result = (sMB.Contains("Z3")) ? "GT voltage" : "";
					break;
				case (int)Voltage.VOLTAGE_REF6:
					break;
				case (int)Voltage.VOLTAGE_REF7:
					result = "PCH voltage";
					break;
				case (int)Voltage.VOLTAGE_REF8:
					break;
				case (int)Voltage.VOLTAGE_REF9:
					break;
				case (int)Voltage.VOLTAGE_REF10:
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET1:
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET2:
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET3:
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET4:
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET5:
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET6:
					break;
				case (int)Voltage.VOLTAGE_HW1:
					break;
				case (int)Voltage.VOLTAGE_HW2:
					break;
				case (int)Voltage.VOLTAGE_HW3:
					break;
				case (int)Voltage.VOLTAGE_HW4:
					break;
				case (int)Voltage.VOLTAGE_HW5:
					break;
				case (int)Voltage.VOLTAGE_HW6:
					break;
				case (int)Voltage.VOLTAGE_HW7:
					break;

				case (int)FANCONTROLINFOR.THRESHOLD:
					result = "";
					break;
				case (int)FANCONTROLINFOR.FANINFOR1:
					result = "CPU fan 1";
					break;
				case (int)FANCONTROLINFOR.FANINFOR2:
					break;
				case (int)FANCONTROLINFOR.FANINFOR3:
					result = "SYS fan 1";
					break;
				case (int)FANCONTROLINFOR.FANINFOR4:
					break;
				case (int)FANCONTROLINFOR.FANINFOR5:
					break;
				case (int)FANCONTROLINFOR.FANINFOR6:
					break;
				case (int)FANCONTROLINFOR.FANINFOR7:
					break;
				case (int)FANCONTROLINFOR.FANINFOR8:
					break;
				//temp
				case (int)TEMP.TEMP_SIO1:
					result = "1";
					break;
				case (int)TEMP.TEMP_SIO2:
					result = (sMB.Contains("Z3")) ? "1" : "";
					break;
				case (int)TEMP.TEMP_SIO3:
					result = "";
					break;
				case (int)TEMP.TEMP_CPU:
					result = "CPU";
					break;
				case (int)TEMP.TEMP_CPU_2:
					result = "CPU socket";
					break;
				case (int)TEMP.TEMP_SYS:
					result = "System";
					break;
				case (int)TEMP.TEMP_NB:
					result = "";
					break;
				case (int)IOINFORMATION.LANCHIP:
					result = "Realtek";
					break;
				case (int)IOINFORMATION.ETHERNET:
					break;
				case (int)IOINFORMATION.AUDIOCHIP:
					result = "Realtek";
					break;
                case (int)IOINFORMATION.USB_F:
                    result = "1";
                    break;
                case (int)IOINFORMATION.DEBUG_PORT_FLAG:
                    // The top bit of the byte decides the flag: 0x80 to 0xFF give "1".
                    byte Debug_port = (byte)Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    result = ((Debug_port >> 7) == 1) ? "1" : "";
                    break;
                case (int)IOINFORMATION.USB_C:                   
                    byte USBC_port = (byte)Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masking keeps bit 6 alone, so 0x40 gives "1" and 0x3F gives an empty string.
                    USBC_port = (byte)(USBC_port & 0x40);
                    result = ((USBC_port >> 6) == 1) ? "1" : "";
                    break;
            }
			return result;
		}

		/// <summary>
		/// Returns a display label for an item, taken from the application's resources where a key
		/// is used. The same LockMailBox and "Z3" conditions as SystemInfor apply, and unlisted
		/// codes return empty.
		/// </summary>
		public override string OC_HW_Item(int info)
		{
			string result = "";
			switch (info)
			{
				case (int)Voltage.VOLTAGE_RING:
					// FindResource throws if the key is not in the application's resources.
					result = CPU.LockMailBox() ? "" : (string)System.Windows.Application.Current.FindResource("m_Ringratio");
					break;
				case (int)Voltage.VOLTAGE_VCORE:
					result = (sMB.Contains("Z3")) ? (string)System.Windows.Application.Current.FindResource("m_CPUCore_V") : "";
					break;
				case (int)Voltage.VOLTAGE_VBOOT:
					break;
				case (int)Voltage.VOLTAGE_PCH:
					break;
				case (int)Voltage.VOLTAGE_VAXG:
					break;
				case (int)Voltage.VOLTAGE_CPUIO:
					break;
				case (int)Voltage.VOLTAGE_DRAM:
					result = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
					break;
				case (int)Voltage.VOLTAGE_REFERVCONTROL:
					result = "DDR VREF";
					break;
				case (int)Voltage.VOLTAGE_REF1:
					break;
				case (int)Voltage.VOLTAGE_REF2:
					break;
				case (int)Voltage.VOLTAGE_REF3:
					break;
				case (int)Voltage.VOLTAGE_REF4:
					break;
				case (int)Voltage.VOLTAGE_REF5:
					result = (sMB.Contains("Z3")) ? (string)System.Windows.Application.Current.FindResource("m_GT_V") : "";
					break;
				case (int)Voltage.VOLTAGE_REF6:
					break;
				case (int)Voltage.VOLTAGE_REF7:
					result = (string)System.Windows.Application.Current.FindResource("m_PCH_V");
					break;
				case (int)Voltage.VOLTAGE_REF8:
					break;
				case (int)Voltage.VOLTAGE_REF9:
					break;
				case (int)Voltage.VOLTAGE_REF10:
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET1:
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET2:
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET3:
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET4:
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET5:
					break;
				case (int)Voltage.VOLTAGE_VOLOFFSET6:
					break;
				case (int)Voltage.VOLTAGE_HW1:
					break;
				case (int)Voltage.VOLTAGE_HW2:
					break;
				case (int)Voltage.VOLTAGE_HW3:
					break;
				case (int)Voltage.VOLTAGE_HW4:
					break;
				case (int)Voltage.VOLTAGE_HW5:
					break;
				case (int)Voltage.VOLTAGE_HW6:
					break;
				case (int)Voltage.VOLTAGE_HW7:
					break;

				case (int)FANCONTROLINFOR.FANINFOR1:
					result = "CPU fan 1";
					break;
				case (int)FANCONTROLINFOR.FANINFOR2:
					break;
				case (int)FANCONTROLINFOR.FANINFOR3:
					result = "SYS fan 1";
					break;
				case (int)FANCONTROLINFOR.FANINFOR4:
					break;
				case (int)FANCONTROLINFOR.FANINFOR5:
					break;
				case (int)FANCONTROLINFOR.FANINFOR6:
					break;
				case (int)FANCONTROLINFOR.FANINFOR7:
					break;
				case (int)FANCONTROLINFOR.FANINFOR8:
					break;
				//temp
				case (int)TEMP.TEMP_SIO1:
					break;
				case (int)TEMP.TEMP_SIO2:
					break;
				case (int)TEMP.TEMP_SIO3:
					break;
				case (int)TEMP.TEMP_CPU:
					result = "CPU core";
					break;
				case (int)TEMP.TEMP_CPU_2:
					result = "CPU socket";
					break;
				case (int)TEMP.TEMP_SYS:
					result = (string)System.Windows.Application.Current.FindResource("m_SYS");
					break;
				case (int)TEMP.TEMP_NB:
					break;
				case (int)TEMP.TEMP_PCH:
					break;
				case (int)TEMP.TEMP_VRMMOS1:
					break;
				case (int)TEMP.TEMP_VRMMOS2:
					break;
				case (int)TEMP.TEMP_TSI:
					break;
				case (int)TEMP.TEMP_CPU_TMIN:
					break;
				case (int)TEMP.TEMP_CPU_FIXED:
					break;
				case (int)TEMP.TEMP_PCH_1:
					break;
				case (int)TEMP.TEMP_CPU_2_1:
					break;
				// Grouped codes and the default case fall through to the empty string.
				case (int)FANCONTROLINFOR.THRESHOLD:
				case (int)FANCONTROLINFOR.MODE:
				case (int)GTINFORMATION.FSB:
				case (int)GTINFORMATION.DMI_FREQUENCY:
				case (int)GTINFORMATION.FIVR_VOLTAGE:
				case (int)IOINFORMATION.LANCHIP:
				case (int)IOINFORMATION.ETHERNET:
				case (int)IOINFORMATION.AUDIOCHIP:
				case (int)Voltage.VOLTAGE_GPUVID:
				case (int)Voltage.VOLTAGE_GPURATIO:
				case (int)Voltage.VOLTAGE_CPURATIO:
				case (int)SYSTEMINFOR.CPU:
				case (int)SYSTEMINFOR.SB:
				case (int)FANCONTROLINFOR.FANCONUT:
                default:
					break;
			}
			return result;
		}
     /// <summary>
     /// The nested enums start at separate base values, so one int parameter can carry a code from
     /// any of them without two case labels in a switch colliding, since duplicate labels would not
     /// compile.
     /// </summary>
     public enum TEMP
     {
         TEMP_CPU = 12800000,
         TEMP_SIO1,
         TEMP_SIO2,
         TEMP_SIO3,
         TEMP_CPU_2,
         TEMP_SYS,
         TEMP_NB,
         TEMP_PCH,
         TEMP_VRMMOS1,
         TEMP_VRMMOS2,
         TEMP_TSI,
         TEMP_CPU_TMIN,
         TEMP_CPU_FIXED,
         TEMP_PCH_1,
         TEMP_CPU_2_1
     }
     public enum FANCONTROLINFOR
     {
         THRESHOLD = 12700000,
         FANINFOR1,
         FANINFOR2,
         FANINFOR3,
         FANINFOR4,
         FANINFOR5,
         FANINFOR6,
         FANINFOR7,
         FANINFOR8,
         MODE,
         FANCONUT
     }
     public enum Voltage
     {
         /// <summary>
         /// Members take consecutive values from 12600000, so VOLTAGE_REF1 is 12600020; inserting
         /// or reordering members shifts every later code.
         /// </summary>
         VOLTAGE_REF4 = 12600000,
         VOLTAGE_REF5,
         VOLTAGE_REF6,
         VOLTAGE_REF7,
         VOLTAGE_REF8,
         VOLTAGE_VOLOFFSET1,
         VOLTAGE_VOLOFFSET2,
         VOLTAGE_VOLOFFSET3,
         VOLTAGE_VOLOFFSET4,
         VOLTAGE_VOLOFFSET5,
         VOLTAGE_VOLOFFSET6,
         VOLTAGE_GPURATIO,
         VOLTAGE_RING,
         VOLTAGE_CPURATIO,
         VOLTAGE_VCORE,
         VOLTAGE_VBOOT,
         VOLTAGE_PCH,
         VOLTAGE_VAXG,
         VOLTAGE_CPUIO,
         VOLTAGE_DRAM,
         VOLTAGE_REF1,
         VOLTAGE_REF2,
         VOLTAGE_REF3,
         VOLTAGE_REF9,
         VOLTAGE_REF10,
         VOLTAGE_GPUVID,
         VOLTAGE_REFERVCONTROL,
         VOLTAGE_HW1,
         VOLTAGE_HW2,
         VOLTAGE_HW3,
         VOLTAGE_HW4,
         VOLTAGE_HW5,
         VOLTAGE_HW6,
         VOLTAGE_HW7
     }
     public enum IOINFORMATION
     {
         LANCHIP = 50200000,
         ETHERNET,
         AUDIOCHIP,
         USB_F,
         DEBUG_PORT_FLAG,
         USB_C
     }
     public enum GTINFORMATION
     {
         FSB = 50100000,
         DMI_FREQUENCY,
         FIVR_VOLTAGE
     }
 }
}
