/*
 * Adapts the shared Mainboard model to one board by building tables that pair a list position with
 * a voltage value and, for most rails, with a device register code. getVol turns a register byte,
 * a BIOS or INI value, an offset or a Super I/O reading into a position (returned through ref) and
 * a value divided by 100000. setVol writes the code, ratio or offset stored at a given position.
 * SystemInfor returns an empty string for items the board does not offer, and the builders and
 * getVol check it first. The tables in vt must be filled before any method indexes them. setVol
 * stores "on" in the INI VOL section, which switches getVol to offset reads.
 */
namespace CommandCenter.MB.H370
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Threading.Tasks;
    using CommandCenter.Class;

    /// <summary>
    /// Fields such as vt, read_INI, sMB, CPU and the m_ cache values are not declared here and come
    /// from Mainboard; the methods below fill the vt tables, refresh the m_ caches from hardware
    /// and read both.
    /// </summary>
    internal class MS7B22_2 : Mainboard
    {

        public MS7B22_2()
        {
            // The INI file carries the VOL section that ties setVol to getVol: getVol reads the
            // keys Ring, CPU and GPU, and setVol writes CPU and GPU as "on" after it applies a
            // core or GT voltage.
            this.read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            int From = 0;

            int To = 32;


            // Each iteration writes a log line with the number cast to SYSTEMINFOR and then passes
            // the same number to buildTable.
            Action<int> action = (i) =>
            {
               
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()));

                this.buildTable(i);
            };

            // Parallel.For runs the action for 0 through 31, because To is exclusive. Iterations
            // may run on several threads at once and in no fixed order, and the constructor
            // returns only after all of them finish.
            Parallel.For(From, To, action);
        }

        private enum DEVICE_SLAVE_ADDRESS
        {

            /// <summary>
            /// Members ending in _SLV are device addresses and members ending in _PORT are the
            /// second argument, both passed as ints to Class_MSISMBService.ByteRead and ByteWrite;
            /// each rail uses one _SLV/_PORT pair. Several members share a numeric value, which C#
            /// allows, and because every use casts to int the shared values cause no clash in the
            /// calls below.
            /// </summary>
            CLOCK_GEN = 0xD2,

            //Voltage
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
            //DDR VREF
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

            // Hardware monitor
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        };

        /// <summary>
        /// Limits compared with table entries by IsWarningLevel and getWarningLevel. Voltage limits
        /// use the same scale as the tables, so Vol1_Upper 136000 matches the entry getVol would
        /// return as 1.36. The FSB pair is compared directly with the vt.FSB entries.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            //FSB
            FSB_Upper = 103,
            FSB_Lower = 97,

            //Vol setting
            Vol1_Upper = 136000, // Highest voltage for CPU Vcore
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

            //REF voltage
            RefVol_Upper  = 281000,
            RefVol_Lower  = 0,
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

            // Vol offset setting
            VolOffset1_Upper = 5000, // Highest voltage for Vcore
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
        /// Returns the current setting of the item named by Vol divided by 100000 and, for
        /// table-backed items, sets pos1 to its position in the matching table or -1 when the value
        /// is not there. With bHWAction false, or when SystemInfor returns "" for the item, nothing
        /// is read: the cached m_ field is returned and pos1 stays 0. With bHWAction true the value
        /// is read again and the cache refreshed. An item not in the switch returns 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float a = 0;
            byte regData = 0;

            var Vol_BIOS = new List<string>();
            String BIOS_value = "";
            bool flag = false;

            // pos1 starts at 0, so branches that skip the read, and the HW_Monitor items that have
            // no table, hand back position 0.
            pos1 = 0;

            switch (Vol)
            {
                // For the cache item the value is a ring ratio, not a voltage: it comes from the
                // INI key Ring when that is not blank, otherwise from the BIOS setting "Ring
                // Ratio", and becomes -1 when neither gives a usable number.
                case (int)ITEM_NUMBER.CPU_Cache_Voltage:
                    {
                        // Get current CPU Cache voltage
                        if (bHWAction == true)
                        {
                            if (SystemInfor((int)ITEM_NUMBER.CPU_Cache_Voltage) != "")
                            {
                                BIOS_value = read_INI.IniReadValue("VOL", "Ring");
                                // if Ring from ini is blank, then read from BIOS
                                if (string.IsNullOrWhiteSpace(BIOS_value))
                                {
                                    // flag is checked after the call; when it is false a becomes
                                    // -1 and no conversion is attempted.
                                    BIOS_value = Class_MSIBIOSDataService.GetBIOS(ref Vol_BIOS, "Ring Ratio", ref flag);
                                    if (flag == false)
                                    {
                                        a = -1;
                                    }
                                    else
                                    {
                                        try
                                        {
                                             // Any exception from the conversion sets a to -1, the
                                             // same as a missing setting.
                                             a = (float)Class_LogMessage.StringToInt(BIOS_value);

                                        }
                                        catch (Exception)
                                        {
                                            a = -1;
                                        }
                                    }
                                }
                                else
                                    a = Convert.ToInt16(BIOS_value);

                                // pos1 is where the ratio sits in vt.RingRatio, which buildTable
                                // fills through CPU.BuildRingRatioTable.
                                pos1 = (int)this.vt.RingRatio.IndexOf(a);
                            }
                        }
                        // a is replaced by the position, so this item returns the position divided
                        // by 100000: position 8 gives 0.00008, and bHWAction false gives 0.
                        a = (float)pos1;
                    }
                    break;
                // With the INI key CPU not "on", the BIOS value is tried first. Once setVol has
                // applied a core voltage and stored "on", the value comes from getVCoreOffset
                // instead.
                case (int)ITEM_NUMBER.CPU_Core_Voltage:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)ITEM_NUMBER.CPU_Core_Voltage) != "")
                        {
                            int Vcore = 0;

                            if (read_INI.IniReadValue("VOL", "CPU").Equals("on") == false)
                            {
                                BIOS_value = Class_MSIBIOSDataService.GetBIOS(ref Vol_BIOS, "CPU Core Voltage", ref flag);

                                // If the plain lookup fails, GetBIOSC is tried with the name
                                // followed by a space and the group "Overclocking"; flag again
                                // tells whether a value came back.
                                if (flag == false)
                                {
                                    BIOS_value = Class_MSIBIOSDataService.GetBIOSC(ref Vol_BIOS, "CPU Core Voltage ", "Overclocking", ref flag, "", "", 1);
                                }
                                if (flag == true)
                                {
                                    try
                                    {
                                        // A positive BIOS number is scaled by 100, so 1250 becomes
                                        // 125000 and is later returned as 1.25; zero or a negative
                                        // number falls back to getVCoreOffset.
                                        Vcore = (int)Class_LogMessage.StringToInt(BIOS_value);
                                        m_Vol1 = Vcore > 0 ? Vcore * 100 : this.getVCoreOffset(); // BIOS value is mV, converted to 100uV units
                                    }
                                    catch (Exception) //當沒有在BIOS 讀到值時，直接由OFFSET 來取值
                                    {
                                        m_Vol1 = this.getVCoreOffset();
                                    }
                                }
                                else
                                {
                                    m_Vol1 = this.getVCoreOffset();
                                }
                            }
                            else // 當INI檔為ON ，我們也是要從OFFSET 來取值
                            {
                                m_Vol1 = this.getVCoreOffset();
                            }
                            // Snaps the value to the vt.Vol1 entry with the smallest
                            // GetVoltageDiscount against m_Vol1; OrderBy is a stable sort, so ties
                            // go to the earlier entry. First throws InvalidOperationException when
                            // vt.Vol1 is empty, so the table must be built before this branch
                            // runs.
                            pos1 = (int)(this.vt.Vol1.IndexOf((Int32)this.vt.Vol1.OrderBy(p => this.GetVoltageDiscount(m_Vol1, p)).First()));
                            
                            // When the position is in range, m_Vol1 becomes the snapped entry, so
                            // the returned value matches what setVol would apply at pos1.
                            if (pos1 >= 0 && pos1 < this.vt.Vol1.Count)
                            {
                                m_Vol1 = this.vt.Vol1[pos1];
                            }
                        }
                    }
                    a = (float)m_Vol1;
                    break;
                case (int)ITEM_NUMBER.SA_Voltage:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)ITEM_NUMBER.SA_Voltage) != "")
                        {
                            // The SA register byte is read from the VOL2 address and port and
                            // converted to a byte before the lookup.
                            regData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                            // A raw 0 is treated as code 0x80, which vt.Vol2ToSMBVal holds at
                            // position 45 with the value 105000, so a 0 reads back as 1.05.
                            if (regData == 0)
                                regData = 0x80;
                            // The code is matched against the code list, and the same position
                            // then indexes the value list, so both lists must stay the same length
                            // and order.
                            pos1 = (int)vt.Vol2ToSMBVal.IndexOf(regData);

                            // A code missing from the table leaves pos1 at -1 and m_Vol2 at its
                            // previous value.
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            {
                                m_Vol2 = vt.Vol2[pos1];
                            }
                        }
                    }
                    a = (float)m_Vol2;
                    break;
                case (int)ITEM_NUMBER.IO_Voltage:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)ITEM_NUMBER.IO_Voltage) != "")
                        {
                            // IO codes run 163 down to 129 and then 0 to 105, so 0x80 is not among
                            // them; a raw 0x80 is read as code 0, position 35, value 95000 (0.95).
                            regData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                            if (regData == 0x80)
                                regData = 0;
                            pos1 = (int)vt.Vol3ToSMBVal.IndexOf(regData);

                            if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            {
                                m_Vol3 = vt.Vol3[pos1];
                            }
                        }
                    }
                    a = (float)m_Vol3;
                    break;
                case (int)ITEM_NUMBER.PLLOC_Voltage:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)ITEM_NUMBER.PLLOC_Voltage) != "")
                        {
                            // Same mapping as IO: 0x80 becomes code 0, which vt.Vol4ToSMBVal holds
                            // at position 40 with the value 100000.
                            regData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                            if (regData == 0x80)
                                regData = 0;

                            pos1 = (int)vt.Vol4ToSMBVal.IndexOf(regData);

                            if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            {
                                m_Vol4 = vt.Vol4[pos1];
                            }
                        }
                    }
                    a = (float)m_Vol4;
                    break;
                case (int)ITEM_NUMBER.DRAM_Voltage:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)ITEM_NUMBER.DRAM_Voltage) != "")
                        {
                            // DRAM rail: 0x80 becomes code 0, position 60 in vt.Vol5ToSMBVal,
                            // value 120000.
                            regData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                            if (regData == 0x80)
                                regData = 0;

                            pos1 = (int)vt.Vol5ToSMBVal.IndexOf(regData);

                            if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            {
                                m_Vol5 = vt.Vol5[pos1];
                            }
                        }
                    }
                    a = (float)m_Vol5;
                    break;
                case (int)ITEM_NUMBER.PLLSA_Voltage:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)ITEM_NUMBER.PLLSA_Voltage) != "")
                        {
                            // For PLLSA, code 128 is sent to the device as 0 by setVol, so a raw 0
                            // is mapped back to 0x80, which is position 60 with the value 120000.
                            regData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                            if (regData == 0)
                                regData = 0x80;

                            pos1 = (int)vt.Vol6ToSMBVal.IndexOf(regData);

                            if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            {
                                m_Vol6 = vt.Vol6[pos1];
                            }
                        }
                    }
                    a = (float)m_Vol6;
                    break;
                case (int)ITEM_NUMBER.DDR_REF:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)ITEM_NUMBER.DDR_REF) != "")
                        {
                            // DDR_REF: 0x80 becomes code 0, position 126, value 250000.
                            regData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            if (regData == 0x80)
                                regData = 0;

                            pos1 = this.vt.DDRRefToSMBVal.IndexOf(regData);

                            if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count())
                            {
                                m_RefVol1 = this.vt.DDRRef[pos1];
                            }
                        }
                    }
                    a = (float)m_RefVol1;
                    break;
                case (int)ITEM_NUMBER.DDR_REF2:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)ITEM_NUMBER.DDR_REF2) != "")
                        {
                            // vt.DDRRef2ToSMBVal is rebuilt by buildRefVolTable2 from the PLLSA
                            // reading, so the position found here depends on the PLLSA value when
                            // that table was last built.
                            regData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                            if (regData == 0)
                                regData = 0x80;

                            pos1 = (int)vt.DDRRef2ToSMBVal.IndexOf(regData);

                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            {
                                m_RefVol2 = vt.DDRRef2[pos1];
                            }
                        }
                    }
                    a = (float)m_RefVol2;
                    break;
                case (int)ITEM_NUMBER.DDR_REF3:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)ITEM_NUMBER.DDR_REF3) != "")
                        {
                            // DDR_REF3 reads its own address and port but looks the code up in the
                            // DDRRef2 tables, the same tables getVolDefault, IsWarningLevel,
                            // getWarningLevel and setVol use for this item.
                            regData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                            if (regData == 0)
                                regData = 0x80;

                            pos1 = (int)vt.DDRRef2ToSMBVal.IndexOf(regData);


                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            {
                                m_RefVol3 = vt.DDRRef2[pos1];
                            }
                        }
                    }
                    a = (float)m_RefVol3;
                    break;
                case (int)ITEM_NUMBER.DDR_REF4:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)ITEM_NUMBER.DDR_REF4) != "")
                        {
                            // DDR_REF4 maps 0x80 to 0 the same way; its table holds code 0 at
                            // position 40, value 100000.
                            regData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                            if (regData == 0x80)
                                regData = 0;

                            pos1 = (int)vt.DDRRef4ToSMBVal.IndexOf(regData);

                            if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            {
                                m_RefVol4 = vt.DDRRef4[pos1];
                            }
                        }
                    }
                    a = (float)m_RefVol4;
                    break;
                case (int)ITEM_NUMBER.GT_Voltage:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)ITEM_NUMBER.GT_Voltage) != "")
                        {
                            // GT voltage follows the core-voltage path with the INI key GPU, the
                            // BIOS setting "CPU GT Voltage" and getGTOffset; setVol stores "on"
                            // under GPU after applying a value.
                            if (read_INI.IniReadValue("VOL", "GPU").Equals("on") == false)
                            {
                                int VccGT = 0;
                                BIOS_value = Class_MSIBIOSDataService.GetBIOS(ref Vol_BIOS, "CPU GT Voltage", ref flag);
                                if (flag == false)
                                {
                                    BIOS_value = Class_MSIBIOSDataService.GetBIOSC(ref Vol_BIOS, "CPU GT Voltage ", "Overclocking", ref flag, "false", "", 1);
                                }
                                if (flag == true)
                                {
                                    try
                                    {
                                        VccGT = (int)Class_LogMessage.StringToInt(BIOS_value);
                                        // As with the core voltage, a positive BIOS number is
                                        // multiplied by 100 (1000 becomes 100000, returned as
                                        // 1.0); otherwise the GT offset is used.
                                        m_RefVol5 = VccGT > 0 ? VccGT * 100 : this.getGTOffset();
                                    }
                                    catch (Exception)
                                    {
                                        m_RefVol5 = this.getGTOffset();
                                    }
                                }
                                else
                                {
                                    m_RefVol5 = this.getGTOffset();
                                }
                            }
                            else
                            {
                                m_RefVol5 = this.getGTOffset();
                            }
                            // Snaps to the nearest vt.DDRRef5 entry by GetVoltageDiscount; that
                            // table comes from buildRefVolTable5 and begins with -1, and First
                            // throws if it is empty.
                            pos1 = (int)(this.vt.DDRRef5.IndexOf((Int32)this.vt.DDRRef5.OrderBy(p => this.GetVoltageDiscount(m_RefVol5, p)).First()));
                            if (pos1 >= 0 && pos1 < this.vt.DDRRef5.Count)
                            {
                                m_RefVol5 = this.vt.DDRRef5[pos1];
                            }
                        }
                    }
                    a = (float)m_RefVol5;
                    break;
                case (int)ITEM_NUMBER.GTUA_Voltage:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)ITEM_NUMBER.GTUA_Voltage) != "")
                        {
                            regData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                            if (regData == 0x80)
                                regData = 0;

                            pos1 = (int)vt.DDRRef6ToSMBVal.IndexOf(regData);

                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            {
                                m_RefVol6 = vt.DDRRef6[pos1];
                            }
                        }
                    }
                    a = (float)m_RefVol6;
                    break;
                case (int)ITEM_NUMBER.PCH_Voltage:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)ITEM_NUMBER.PCH_Voltage) != "")
                        {
                            // PCH maps a raw 0 to 0x80 like SA and PLLSA, because setVol sends
                            // code 128 as 0; code 128 is position 45 in vt.DDRRef7ToSMBVal, value
                            // 105000.
                            regData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                            if (regData == 0)
                                regData = 0x80;

                            pos1 = (int)vt.DDRRef7ToSMBVal.IndexOf(regData);

                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            {
                                m_RefVol7 = vt.DDRRef7[pos1];
                            }
                        }
                    }
                    a = (float)m_RefVol7;
                    break;
                case (int)ITEM_NUMBER.ST_PLL_Voltage:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)ITEM_NUMBER.ST_PLL_Voltage) != "")
                        {
                            // ST PLL: 0x80 becomes code 0, position 45, value 105000.
                            regData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                            if (regData == 0x80)
                                regData = 0;

                            pos1 = (int)vt.DDRRef8ToSMBVal.IndexOf(regData);

                            if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            {
                                m_RefVol8 = vt.DDRRef8[pos1];
                            }
                        }
                    }
                    a = (float)m_RefVol8;
                    break;
                case (int)ITEM_NUMBER.TX_Vref:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)ITEM_NUMBER.TX_Vref) != "")
                        {
                            // TX_Vref: 0x80 becomes code 0, position 35, value 95000.
                            regData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                            if (regData == 0x80)
                                regData = 0;

                            pos1 = (int)vt.DDRRef9ToSMBVal.IndexOf(regData);

                            if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            {
                                m_RefVol9 = vt.DDRRef9[pos1];
                            }
                        }
                    }
                    a = (float)m_RefVol9;
                    break;
                case (int)ITEM_NUMBER.ST_PLLOC_Voltage:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)ITEM_NUMBER.ST_PLLOC_Voltage) != "")
                        {
                            // ST PLLOC: 0x80 becomes code 0, position 10, value 330000.
                            regData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                            if (regData == 0x80)
                                regData = 0;

                            pos1 = (int)vt.DDRRef10ToSMBVal.IndexOf(regData);

                            if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            {
                                m_RefVol10 = vt.DDRRef10[pos1];
                            }
                        }
                    }
                    a = (float)m_RefVol10;
                    break;
                case (int)ITEM_NUMBER.Vol_Offset1:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)ITEM_NUMBER.Vol_Offset1) != "")
                        {
                            // Offsets come from getVolOffset rather than a register read. The
                            // index passed for each item matches the one setVol hands to
                            // setVolOffset: Vol_Offset1 uses 0, Vol_Offset2 uses 2, Vol_Offset3
                            // uses 1, and the rest use 3, 4 and 5.
                            m_VolOffset1 = this.getVolOffset(0);

                            // Offset tables hold multiples of 100, so an offset of 5000 is found
                            // at position 50 and returns 0.05; a value that is not a multiple of
                            // 100 gives -1.
                            pos1 = (int)this.vt.VolOffset1.IndexOf((Int32)m_VolOffset1);
                        }
                    }
                    a = m_VolOffset1;
                    break;
                case (int)ITEM_NUMBER.Vol_Offset2:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)ITEM_NUMBER.Vol_Offset2) != "")
                        {
                            m_VolOffset2 = this.getVolOffset(2);
                            pos1 = (int)this.vt.VolOffset2.IndexOf((Int32)m_VolOffset2);
                        }
                    }
                    a = m_VolOffset2;
                    break;
                case (int)ITEM_NUMBER.Vol_Offset3:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)ITEM_NUMBER.Vol_Offset3) != "")
                        {
                            m_VolOffset3 = this.getVolOffset(1);

                            pos1 = (int)this.vt.VolOffset3.IndexOf((Int32)m_VolOffset3);
                        }
                    }
                    a = m_VolOffset3;
                    break;
                case (int)ITEM_NUMBER.Vol_Offset4:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)ITEM_NUMBER.Vol_Offset4) != "")
                        {
                            m_VolOffset4 = this.getVolOffset(3);

                            pos1 = (int)this.vt.VolOffset4.IndexOf((Int32)m_VolOffset4);
                        }
                    }
                    a = m_VolOffset4;
                    break;
                case (int)ITEM_NUMBER.Vol_Offset5:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)ITEM_NUMBER.Vol_Offset5) != "")
                        {
                            m_VolOffset5 = this.getVolOffset(4);

                            pos1 = (int)this.vt.VolOffset5.IndexOf((Int32)m_VolOffset5);
                        }
                    }
                    a = m_VolOffset5;
                    break;
                case (int)ITEM_NUMBER.Vol_Offset6:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)ITEM_NUMBER.Vol_Offset6) != "")
                        {
                            m_VolOffset6 = this.getVolOffset(5);

                            pos1 = (int)this.vt.VolOffset6.IndexOf((Int32)m_VolOffset6);
                        }
                    }
                    a = m_VolOffset6;
                    break;
                case (int)ITEM_NUMBER.HW_Monitor0:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)ITEM_NUMBER.HW_Monitor0) != "")
                        {
                            // Super I/O channel 139 is read once. The result is the reading
                            // divided by 1000, because it is multiplied by 100 here and divided by
                            // 100000 at the end.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                        }
                    }
                    a = m_HWVol1 * 100.0f;
                    break;
                case (int)ITEM_NUMBER.HW_Monitor1:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)ITEM_NUMBER.HW_Monitor1) != "")
                        {
                            int i = 0;
                            // Reads until the value is above zero, at most seven times: i runs
                            // from 0 to 6, and the loop breaks after the read made with i equal to
                            // 6. If every read is zero or below, the last one is kept.
                            do
                            {
                                // This channel's reading is doubled, so a raw 600 becomes 1200 and
                                // returns 1.2.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                                if (i > 5) { break; }
                                i++;
                            } while (m_HWVol2 <= 0);
                        }
                    }
                    a = m_HWVol2 * 100.0f;
                    break;
                case (int)ITEM_NUMBER.HW_Monitor2:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)ITEM_NUMBER.HW_Monitor2) != "")
                        {
                            int i = 0;
                            do
                            {
                                // Channel 134 is also read by HW_Monitor5 and HW_Monitor6, each
                                // into its own cache field.
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                if (i > 5) { break; }
                                i++;
                            } while (m_HWVol3 <= 0);
                        }
                    }
                    a = m_HWVol3 * 100.0f;
                    break;
                case (int)ITEM_NUMBER.HW_Monitor3:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)ITEM_NUMBER.HW_Monitor3) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                                if (i > 5) { break; }
                                i++;
                            } while (m_HWVol4 <= 0);
                        }
                    }
                    a = m_HWVol4 * 100.0f;
                    break;
                case (int)ITEM_NUMBER.HW_Monitor4:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)ITEM_NUMBER.HW_Monitor4) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                                if (i > 5) { break; }
                                i++;
                            } while (m_HWVol5 <= 0);
                        }
                    }
                    a = m_HWVol5 * 100.0f;
                    break;
                case (int)ITEM_NUMBER.HW_Monitor5:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)ITEM_NUMBER.HW_Monitor5) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                if (i > 5) { break; }
                                i++;
                            } while (m_HWVol6 <= 0);
                        }
                    }
                    a = m_HWVol6 * 100.0f;
                    break;
                case (int)ITEM_NUMBER.HW_Monitor6:
                    if (bHWAction == true)
                    {
                        if (SystemInfor((int)ITEM_NUMBER.HW_Monitor6) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                if (i > 5) { break; }
                                i++;
                            } while (m_HWVol7 <= 0);
                        }
                    }
                    a = m_HWVol7 * 100.0f;
                    break;
            }
            // Every branch ends here: a value of 120000 returns 1.2. The HW_Monitor values were
            // multiplied by 100 beforehand.
            float result = a / 100000.0f;

            return result;
        }

        /// <summary>
        /// Returns the table position that counts as the item's default, or -1 when the item has no
        /// case or its default is not in the table. Most register rails look up a default code in
        /// their ...ToSMBVal list, while DRAM, core and GT look up a value. The tables must already
        /// be built; the positions below assume the builders in this class.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double index = -1;
            switch (Vol)
            {
                // The cache item's default is position 0, with no lookup.
                case (int)ITEM_NUMBER.CPU_Cache_Voltage:
                    index = 0;
                    break;
                case (int)ITEM_NUMBER.GT_Ratio:
                    int min = 0;
                    int max = 0;
                    // The default CPU ratio is the minimum non-turbo ratio written into min, and
                    // its position in vt.Multiplier is returned.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref min, ref max);
                    index = (double)this.vt.Multiplier.IndexOf(min);
                    break;
                case (int)ITEM_NUMBER.GPU_Ratio:
                    if (this.SystemInfor((int)ITEM_NUMBER.IGPU) != "")
                    {
                        var GTRatioDefault = 0;
                        // Reads the default GT ratio from a fixed memory address through
                        // readMemory and returns its position in vt.GPURatio.
                        GTRatioDefault = Class_PELRAVELCommService.readMemory((uint)0xFED15998);
                        index = (double)this.vt.GPURatio.IndexOf(GTRatioDefault);
                    }
                    break;
                case (int)ITEM_NUMBER.CPU_Core_Voltage:
                    Int64 vol = 120000;
                    // buildVolTable1 puts the Auto entry -1 first, so with that table vt.Vol1[0]
                    // is negative and the default is Auto at position 0; 120000, at position 121,
                    // applies only to a table without it. vt.Vol1[0] throws if the list is empty.
                    if (vt.Vol1[0] < 0) vol = -1;
                    index = (double)this.vt.Vol1.IndexOf(vol);
                    break;
                case (int)ITEM_NUMBER.SA_Voltage:
                    // Code 128 follows the 45 codes from 45 down to 1, so the SA default is
                    // position 45, value 105000.
                    index = (double)vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case (int)ITEM_NUMBER.IO_Voltage:
                    // Code 0 follows the 35 codes from 163 down to 129: position 35, value 95000.
                    index = (double)this.vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)ITEM_NUMBER.PLLOC_Voltage:
                    // Code 0 follows the 40 codes from 168 down to 129: position 40, value 100000.
                    index = (double)this.vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)ITEM_NUMBER.DRAM_Voltage:
                    // DRAM looks up a value: 120000 is position 60 (code 0); with bNewCPU set,
                    // 130000 is position 70 (code 10).
                    index = this.vt.Vol5.IndexOf(MOTHERBOARD_VARIABLE.bNewCPU ? 130000 : 120000);
                    break;
                case (int)ITEM_NUMBER.PLLSA_Voltage:
                    {
                        // Code 128 follows the 60 codes from 60 down to 1: position 60, value
                        // 120000.
                        var match = 128;
                        index = (double)this.vt.Vol6ToSMBVal.IndexOf(match);
                        break;
                    }
                case (int)ITEM_NUMBER.DDR_REF:
                    // Code 0 follows the 126 codes from 254 down to 129: position 126, value
                    // 250000.
                    index = (double)this.vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)ITEM_NUMBER.DDR_REF2:
                case (int)ITEM_NUMBER.DDR_REF3:
                    // Both items use the rebuilt DDRRef2 table. With a PLLSA reading of 120000 it
                    // holds 96 low codes, so code 128 is at position 96, value 60000.
                    index = (double)this.vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case (int)ITEM_NUMBER.DDR_REF4:
                    // DDR_REF4 defaults to code 0, position 40, value 100000.
                    index = this.vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)ITEM_NUMBER.GT_Voltage:
                    Int64 defGT = 100000;
                    // As for the core voltage, the Auto entry -1 from buildRefVolTable5 makes
                    // position 0 the default; 100000 would be position 81.
                    if (vt.DDRRef5[0] < 0) defGT = -1;
                    index = (double)this.vt.DDRRef5.IndexOf(defGT);
                    break;
                case (int)ITEM_NUMBER.GTUA_Voltage:
                    // GTUA defaults to code 0, position 40, value 100000.
                    index = (double)this.vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)ITEM_NUMBER.PCH_Voltage:
                    // PCH: code 128 follows 45 low codes, position 45, value 105000.
                    index = (double)this.vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;
                case (int)ITEM_NUMBER.ST_PLL_Voltage:
                    // ST PLL: code 0 follows the 45 codes from 173 down to 129, position 45, value
                    // 105000.
                    index = (double)this.vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case (int)ITEM_NUMBER.TX_Vref:
                    // TX_Vref: code 0 at position 35, value 95000.
                    index = (double)vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case (int)ITEM_NUMBER.ST_PLLOC_Voltage:
                    // ST PLLOC: code 0 follows the 10 codes from 138 down to 129, position 10,
                    // value 330000.
                    index = (double)this.vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
                case (int)ITEM_NUMBER.Vol_Offset1:
                case (int)ITEM_NUMBER.Vol_Offset2:
                case (int)ITEM_NUMBER.Vol_Offset3:
                case (int)ITEM_NUMBER.Vol_Offset4:
                case (int)ITEM_NUMBER.Vol_Offset5:
                case (int)ITEM_NUMBER.Vol_Offset6:
                    // All six offsets look in vt.VolOffset2, whose first entry is 0, so each
                    // default is position 0.
                    index = (double)this.vt.VolOffset2.IndexOf(0);
                    break;
                default:
                    break;
            }

            return index;
        }

        /// <summary>
        /// Returns true when the table value at pos reaches the item's upper limit, or for FSB lies
        /// outside 97 to 103. pos must be a valid index into that table. Items with no case, such
        /// as TX_Vref, return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool returns = false;

            switch (Vtype)
            {
                case (int)ITEM_NUMBER.Fsb_Type:
                    // vt.FSB entries are compared as floats against both bounds, so 104 and 96
                    // warn while 97 and 103 do not.
                    if (vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower)
                        returns = true;
                    break;
                case (int)ITEM_NUMBER.CPU_Core_Voltage:
                    // Vcore warns from 136000 up, which in the table from buildVolTable1 is
                    // position 153 and above; the Auto entry -1 never warns.
                    if (vt.Vol1[pos] >= (float)VOLTAGE_THRESHOLD.Vol1_Upper)
                        returns = true;
                    break;
                case (int)ITEM_NUMBER.SA_Voltage:
                    if (vt.Vol2[pos] >= (float)VOLTAGE_THRESHOLD.Vol2_Upper)
                        returns = true;
                    break;
                case (int)ITEM_NUMBER.IO_Voltage:
                    if (vt.Vol3[pos] >= (float)VOLTAGE_THRESHOLD.Vol3_Upper)
                        returns = true;
                    break;
                case (int)ITEM_NUMBER.PLLOC_Voltage:
                    if (vt.Vol4[pos] >= (float)VOLTAGE_THRESHOLD.Vol4_Upper)
                        returns = true;
                    break;
                case (int)ITEM_NUMBER.DRAM_Voltage:
                    if (vt.Vol5[pos] >= (float)VOLTAGE_THRESHOLD.Vol5_Upper)
                        returns = true;
                    break;
                case (int)ITEM_NUMBER.PLLSA_Voltage:
                    if (vt.Vol6[pos] >= (float)VOLTAGE_THRESHOLD.Vol6_Upper)
                        returns = true;
                    break;
                case (int)ITEM_NUMBER.DDR_REF:               
                        // DDR_REF warns from 281000, position 157 in the table from
                        // buildRefVolTable.
                        if (vt.DDRRef[pos] >= (float)VOLTAGE_THRESHOLD.RefVol_Upper)
                            returns = true;
                    break;
                case (int)ITEM_NUMBER.DDR_REF2:
                case (int)ITEM_NUMBER.DDR_REF3:
                    // DDR_REF2 and DDR_REF3 share the rebuilt DDRRef2 table and the 81000 limit;
                    // with a PLLSA reading of 120000, 81000 is position 138.
                    if (vt.DDRRef2[pos] >= (float)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        returns = true;
                    break;                
                case (int)ITEM_NUMBER.DDR_REF4:
                    if (vt.DDRRef4[pos] >= (float)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        returns = true;
                    break;
                case (int)ITEM_NUMBER.GT_Voltage:
                    if (vt.DDRRef5[pos] >= (float)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        returns = true;
                    break;
                case (int)ITEM_NUMBER.GTUA_Voltage:
                    if (vt.DDRRef6[pos] >= (float)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        returns = true;
                    break;
                case (int)ITEM_NUMBER.PCH_Voltage:
                    if (vt.DDRRef7[pos] >= (float)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        returns = true;
                    break;
                case (int)ITEM_NUMBER.ST_PLL_Voltage:
                    if (vt.DDRRef8[pos] >= (float)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        returns = true;
                    break;

                case (int)ITEM_NUMBER.Vol_Offset1:
                case (int)ITEM_NUMBER.Vol_Offset2:
                    // Offsets 1 and 2 both check vt.VolOffset2 against 5000, so position 50 and
                    // above warn.
                    if (vt.VolOffset2[pos] >= (float)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        returns = true;
                    break;
                case (int)ITEM_NUMBER.Vol_Offset3:
                    // Offset 3 warns from 10000, position 100.
                    if (vt.VolOffset3[pos] >= (float)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        returns = true;
                    break;
                case (int)ITEM_NUMBER.Vol_Offset4:
                case (int)ITEM_NUMBER.Vol_Offset5:
                case (int)ITEM_NUMBER.Vol_Offset6:
                    // Offsets 4 to 6 all check vt.VolOffset4 against 20000, so position 200 and
                    // above warn.
                    if (vt.VolOffset4[pos] >= (float)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        returns = true;
                    break;
                default:
                    break;
            }

            return returns;
        }

        /// <summary>
        /// Reports the span of positions treated as normal: minIndex is the first allowed position
        /// and maxIndex the position of the upper limit. For voltages minIndex is 0 and maxIndex is
        /// the entry GetVoltageDiscount ranks nearest to the _Upper threshold. For an item with no
        /// case, both ref values are left as the caller passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            String strValue;
            int ivalue;
            
            switch (Vtype)
            {
                case (int)ITEM_NUMBER.Fsb_Type: // Base Clock
                    {
                        // Positions of the 97 and 103 entries in vt.FSB; a missing entry opens the
                        // range to the first or the last position.
                        minIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                        maxIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    }
                    break;
                case (int)ITEM_NUMBER.CPU_Core_Voltage:
                    strValue = vt.Vol1.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    ivalue = (int)Convert.ToDouble(strValue);

                    // The nearest entry came from the same table, so IndexOf normally finds it;
                    // both fallbacks give 0.
                    if (vt.Vol1.IndexOf(ivalue) > -1)
                    {
                        maxIndex = (vt.Vol1.IndexOf(ivalue) > -1) ? vt.Vol1.IndexOf(ivalue) : 0;
                    }
                    else
                    {
                        maxIndex = 0;
                    }

                    // Every voltage case starts the range at position 0, so the lowest entry,
                    // including an Auto -1, always counts as allowed.
                    minIndex = 0;
                    break;
                case (int)ITEM_NUMBER.SA_Voltage:
                    // SA against 121000, which buildVolTable2 holds at position 45 + 16 = 61.
                    ivalue = (int)(this.vt.Vol2.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First());

                    if (vt.Vol2.IndexOf(ivalue) > -1)
                    {
                        maxIndex = (vt.Vol2.IndexOf(ivalue) > -1) ? vt.Vol2.IndexOf(ivalue) : 0;
                    }
                    else
                    {
                        maxIndex = 0;
                    }

                    minIndex = 0;
                    break;
                case (int)ITEM_NUMBER.IO_Voltage:
                    // IO against 116000: position 35 + 21 = 56.
                    ivalue = (int)(this.vt.Vol3.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First());

                    if (vt.Vol3.IndexOf(ivalue) > -1)
                    {
                        maxIndex = (vt.Vol3.IndexOf(ivalue) > -1) ? vt.Vol3.IndexOf(ivalue) : 0;
                    }
                    else
                    {
                        maxIndex = 0;
                    }

                    minIndex = 0;
                    break;
                case (int)ITEM_NUMBER.PLLOC_Voltage:
                    // PLLOC against 131000: position 40 + 31 = 71.
                    ivalue = (int)(this.vt.Vol4.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First());

                    if (vt.Vol4.IndexOf(ivalue) > -1)
                    {
                        maxIndex = (vt.Vol4.IndexOf(ivalue) > -1) ? vt.Vol4.IndexOf(ivalue) : 0;
                    }
                    else
                    {
                        maxIndex = 0;
                    }

                    minIndex = 0;
                    break;
                case (int)ITEM_NUMBER.DRAM_Voltage:
                    // DRAM against 131000: position 60 + 11 = 71.
                    ivalue = (int)(this.vt.Vol5.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First());

                    if (vt.Vol5.IndexOf(ivalue) > -1)
                    {
                        maxIndex = (vt.Vol5.IndexOf(ivalue) > -1) ? vt.Vol5.IndexOf(ivalue) : 0;
                    }
                    else
                    {
                        maxIndex = 0;
                    }

                    minIndex = 0;
                    break;
                case (int)ITEM_NUMBER.PLLSA_Voltage:
                    // PLLSA against 146000: position 60 + 26 = 86.
                    ivalue = (int)(this.vt.Vol6.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First());

                    if (vt.Vol6.IndexOf(ivalue) > -1)
                    {
                        maxIndex = (vt.Vol6.IndexOf(ivalue) > -1) ? vt.Vol6.IndexOf(ivalue) : 0;
                    }
                    else
                    {
                        maxIndex = 0;
                    }

                    minIndex = 0;
                    break;               
                case (int)ITEM_NUMBER.DDR_REF:
                    // DDR_REF against 281000: position 126 + 31 = 157.
                    ivalue = (int)(this.vt.DDRRef.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First());

                    if (vt.DDRRef.IndexOf(ivalue) > -1)
                    {
                        maxIndex = (vt.DDRRef.IndexOf(ivalue) > -1) ? vt.DDRRef.IndexOf(ivalue) : 0;
                    }
                    else
                    {
                        maxIndex = 0;
                    }

                    minIndex = 0;
                    break;
                case (int)ITEM_NUMBER.DDR_REF2:
                case (int)ITEM_NUMBER.DDR_REF3:
                                        
                    // DDR_REF2 and DDR_REF3 share the DDRRef2 table; with the 120000 PLLSA
                    // example, 81000 is position 96 + 42 = 138.
                    ivalue = (int)(this.vt.DDRRef2.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First());

                    if (vt.DDRRef2.IndexOf(ivalue) > -1)
                    {
                        maxIndex = (vt.DDRRef2.IndexOf(ivalue) > -1) ? vt.DDRRef2.IndexOf(ivalue) : 0;
                    }
                    else
                    {
                        maxIndex = 0;
                    }

                    minIndex = 0;                    
                    break;               
                case (int)ITEM_NUMBER.DDR_REF4:
                    // DDR_REF4 against 131000: position 71, as for PLLOC.
                    ivalue = (int)(this.vt.DDRRef4.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First());

                    if (vt.DDRRef4.IndexOf(ivalue) > -1)
                    {
                        maxIndex = (vt.DDRRef4.IndexOf(ivalue) > -1) ? vt.DDRRef4.IndexOf(ivalue) : 0;
                    }
                    else
                    {
                        maxIndex = 0;
                    }

                    minIndex = 0;
                    break;
                case (int)ITEM_NUMBER.GT_Voltage:
                    // GT against 136000 in the Auto-first table from buildRefVolTable5: position
                    // 153.
                    ivalue = (int)(this.vt.DDRRef5.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First());

                    if (vt.DDRRef5.IndexOf(ivalue) > -1)
                    {
                        maxIndex = (vt.DDRRef5.IndexOf(ivalue) > -1) ? vt.DDRRef5.IndexOf(ivalue) : 0;
                    }
                    else
                    {
                        maxIndex = 0;
                    }

                    minIndex = 0;
                    break;
                case (int)ITEM_NUMBER.GTUA_Voltage:
                    // GTUA against 131000: position 71.
                    ivalue = (int)(this.vt.DDRRef6.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First());

                    if (vt.DDRRef6.IndexOf(ivalue) > -1)
                    {
                        maxIndex = (vt.DDRRef6.IndexOf(ivalue) > -1) ? vt.DDRRef6.IndexOf(ivalue) : 0;
                    }
                    else
                    {
                        maxIndex = 0;
                    }

                    minIndex = 0;
                    break;
                case (int)ITEM_NUMBER.PCH_Voltage:
                    // PCH against 121000: position 61, as for SA.
                    ivalue = (int)(this.vt.DDRRef7.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First());

                    if (vt.DDRRef7.IndexOf(ivalue) > -1)
                    {
                        maxIndex = (vt.DDRRef7.IndexOf(ivalue) > -1) ? vt.DDRRef7.IndexOf(ivalue) : 0;
                    }
                    else
                    {
                        maxIndex = 0;
                    }

                    minIndex = 0;
                    break;
                case (int)ITEM_NUMBER.ST_PLL_Voltage:
                    // ST PLL against 131000: position 45 + 26 = 71.
                    ivalue = (int)(this.vt.DDRRef8.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First());

                    if (vt.DDRRef8.IndexOf(ivalue) > -1)
                    {
                        maxIndex = (vt.DDRRef8.IndexOf(ivalue) > -1) ? vt.DDRRef8.IndexOf(ivalue) : 0;
                    }
                    else
                    {
                        maxIndex = 0;
                    }

                    minIndex = 0;
                    break;
                case (int)ITEM_NUMBER.Vol_Offset1:
                case (int)ITEM_NUMBER.Vol_Offset2:
                    // Offsets 1 and 2 use vt.VolOffset1 with the 5000 limit, giving position 50.
                    ivalue = (int)(this.vt.VolOffset1.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First());

                    if (vt.VolOffset1.IndexOf(ivalue) > -1)
                    {
                        // Unlike the voltage cases, an offset whose limit is not found falls back
                        // to the last position, leaving the whole table in range.
                        maxIndex = (vt.VolOffset1.IndexOf(ivalue) > -1) ? vt.VolOffset1.IndexOf(ivalue) : vt.VolOffset1.Count - 1;
                    }
                    else
                    {
                        maxIndex = vt.VolOffset1.Count - 1;
                    }

                    minIndex = 0;
                    break;
                case (int)ITEM_NUMBER.Vol_Offset3:
                    // Offset 3 against 10000: position 100.
                    ivalue = (int)(this.vt.VolOffset3.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First());

                    if (vt.VolOffset3.IndexOf(ivalue) > -1)
                    {
                        maxIndex = (vt.VolOffset3.IndexOf(ivalue) > -1) ? vt.VolOffset3.IndexOf(ivalue) : vt.VolOffset3.Count - 1;
                    }
                    else
                    {
                        maxIndex = vt.VolOffset3.Count - 1;
                    }

                    minIndex = 0;
                    break;
                case (int)ITEM_NUMBER.Vol_Offset4:
                case (int)ITEM_NUMBER.Vol_Offset5:
                case (int)ITEM_NUMBER.Vol_Offset6:
                    // Offsets 4 to 6 use vt.VolOffset4 against 20000: position 200.
                    ivalue = (int)(this.vt.VolOffset4.OrderBy(p => this.GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First());

                    if (vt.VolOffset4.IndexOf(ivalue) > -1)
                    {
                        maxIndex = (vt.VolOffset4.IndexOf(ivalue) > -1) ? vt.VolOffset4.IndexOf(ivalue) : vt.VolOffset4.Count - 1;
                    }
                    else
                    {
                        maxIndex = vt.VolOffset4.Count - 1;
                    }

                    minIndex = 0;
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Fills vt.Vol1 with no register codes; setVol hands the chosen value to setVol1 and
        /// setRingVol. The result is 186 entries: position 0 is Auto and position n holds 60000 +
        /// 500·(n − 1).
        /// </summary>
        void buildVolTable1()
        {
            Int64 low = 60000;  //min is 0.6v
            Int64 high = 152000; //max is 1.52v
            Int64 temp = 0;
            Int32 i = 0;

            // The Auto entry comes first, which is what getVolDefault tests with vt.Vol1[0] < 0.
            vt.Vol1.Add(-1); // Set to Auto

            // The loop stops only when temp equals high exactly, so high − low must stay a
            // multiple of 500 for it to end.
            do
            {
                temp = low + 500 * i;
                vt.Vol1.Add(temp);
                i++;
            } while (temp != high);
        }

        /// <summary>
        /// Pairs each SA code with a value. Codes 45 down to 1 give 60000 to 104000 (45 entries),
        /// then codes 128 to 223 give 105000 to 200000, 1000 per step, 141 entries in all, with
        /// code 128 at position 45.
        /// </summary>
        void buildVolTable2()
        {
            int i = 45;
            for (; i >= 1; --i)
            {
                vt.Vol2ToSMBVal.Add(Convert.ToInt16(i));
                // The product is formed in Int64 before dividing, and Math.Abs drops the sign: for
                // i = 1, (−44·44000)/−44 = 44000, so the entry is 104000.
                vt.Vol2.Add(60000 + Math.Abs(((Int64)(i - 45)) * 44000 / -44)); //min is 0.6v
            }
            // The upper part resumes at code 128 one step above the lower part, so values rise
            // without a gap across the jump in codes.
            for (i = 128; i <= 223; ++i)
            {
                vt.Vol2ToSMBVal.Add(Convert.ToInt16(i));
                vt.Vol2.Add(105000 + Math.Abs(((Int64)(i - 128)) * 95000 / 95));
            }

        }
        /// <summary>
        /// IO: codes 163 down to 129 give 60000 to 94000 (35 entries), then codes 0 to 105 give
        /// 95000 to 200000; 141 entries, code 0 at position 35.
        /// </summary>
        void buildVolTable3()
        {
            int i = 163;
            for (; i >= 129; --i)
            {
                vt.Vol3ToSMBVal.Add(Convert.ToInt16(i));
                vt.Vol3.Add(60000 + Math.Abs(((Int64)(i - 163)) * 34000 / -34)); //min is 0.6v
            }

            for (i = 0; i <= 105; ++i)
            {
                vt.Vol3ToSMBVal.Add(Convert.ToInt16(i));
                vt.Vol3.Add(95000 + Math.Abs(((Int64)i) * 105000 / 105));
            }
        }
        /// <summary>
        /// PLLOC: codes 168 down to 129 give 60000 to 99000 (40 entries), codes 0 to 100 give
        /// 100000 to 200000; 141 entries, code 0 at position 40.
        /// </summary>
        void buildVolTable4()
        {
            int i = 168;
            for (; i >= 129; --i)
            {
                vt.Vol4ToSMBVal.Add(Convert.ToInt16(i));
                vt.Vol4.Add(60000 + Math.Abs(((Int64)(i - 168)) * 39000 / -39)); //min is 0.6v
            }

            for (i = 0; i <= 100; ++i)
            {
                vt.Vol4ToSMBVal.Add(Convert.ToInt16(i));
                vt.Vol4.Add(100000 + Math.Abs(((Int64)i) * 100000 / 100));
            }
        }
        /// <summary>
        /// DRAM: codes 188 down to 129 give 60000 to 119000 (60 entries), codes 0 to 30 give 120000
        /// to 150000; 91 entries.
        /// </summary>
        void buildVolTable5()
        {
            int i = 188;
            for (; i >= 129; --i)
            {
                vt.Vol5ToSMBVal.Add(Convert.ToInt16(i));
                vt.Vol5.Add(60000 + Math.Abs(((Int64)(i - 188)) * 59000 / -59)); //min is 0.6v
            }

            for (i = 0; i <= 30; ++i)
            {
                vt.Vol5ToSMBVal.Add(Convert.ToInt16(i));
                vt.Vol5.Add(120000 + Math.Abs(((Int64)i) * 30000 / 30));
            }
        }
        /// <summary>
        /// PLLSA: codes 60 down to 1 give 60000 to 119000 (60 entries), codes 128 to 228 give
        /// 120000 to 220000; 161 entries. Code 128 at position 60 is the one setVol sends as 0 and
        /// getVol maps back.
        /// </summary>
        void buildVolTable6()
        {
            int i = 60;
            for (; i >= 1; --i)
            {
                vt.Vol6ToSMBVal.Add(Convert.ToInt16(i));
                vt.Vol6.Add(60000 + Math.Abs(((Int64)(i - 60)) * 59000 / -59)); //min is 0.6v
            }

            for (i = 128; i <= 228; ++i)
            {
                vt.Vol6ToSMBVal.Add(Convert.ToInt16(i));
                vt.Vol6.Add(120000 + Math.Abs(((Int64)(i - 128)) * 100000 / 100));
            }

        }
        /// <summary>
        /// Each offset table has 991 entries, code i and value i·100 for i from 0 to 990, so
        /// position 50 is 5000; i·100 is computed as int.
        /// </summary>
        void buildVolOffsetTable1()
        {
            for (Int16 i = 0; i <= 990; ++i)
            {
                vt.VolOffset1ToSMBVal.Add(Convert.ToInt16(i));
                vt.VolOffset1.Add(i * 100); 
            }

        }
        /// <summary>
        /// Same layout as buildVolOffsetTable1, filling the VolOffset2 lists.
        /// </summary>
        void buildVolOffsetTable2()
        {
            for (Int16 i = 0; i <= 990; ++i)
            {
                vt.VolOffset2ToSMBVal.Add(Convert.ToInt16(i));
                vt.VolOffset2.Add(i * 100); 
            }

        }
        /// <summary>
        /// Same layout, filling the VolOffset3 lists.
        /// </summary>
        void buildVolOffsetTable3()
        {
            for (Int16 i = 0; i <= 990; ++i)
            {
                vt.VolOffset3ToSMBVal.Add(Convert.ToInt16(i));
                vt.VolOffset3.Add(i * 100);  
            }

        }
        /// <summary>
        /// Same layout, filling the VolOffset4 lists.
        /// </summary>
        void buildVolOffsetTable4()
        {
            for (Int16 i = 0; i <= 990; ++i)
            {
                vt.VolOffset4ToSMBVal.Add(Convert.ToInt16(i));
                vt.VolOffset4.Add(i * 100); 
            }

        }
        /// <summary>
        /// Same layout, filling the VolOffset5 lists.
        /// </summary>
        void buildVolOffsetTable5()
        {
            for (Int16 i = 0; i <= 990; ++i)
            {
                vt.VolOffset5ToSMBVal.Add(Convert.ToInt16(i));
                vt.VolOffset5.Add(i * 100); 
            }

        }
        /// <summary>
        /// Same layout, filling the VolOffset6 lists.
        /// </summary>
        void buildVolOffsetTable6()
        {
            for (Int16 i = 0; i <= 990; ++i)
            {
                vt.VolOffset6ToSMBVal.Add(Convert.ToInt16(i));
                vt.VolOffset6.Add(i * 100);  
            }

        }
        /// <summary>
        /// Builds the table for one item. The ratio tables come from the CPU object, and every
        /// voltage and offset table is built only when SystemInfor gives a non-empty label. Apart
        /// from buildRefVolTable2, the builders append without clearing, so a second call for the
        /// same item adds a second copy of its entries.
        /// </summary>
        void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)ITEM_NUMBER.GPU_Ratio:
                    // The Count == 0 guard skips the ratio builders, which fill these lists
                    // through ref, once a list has entries.
                    if (this.vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref this.vt.GPURatio);
                    break;
                case (int)ITEM_NUMBER.Ring_Ratio:
                    if (this.vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref this.vt.RingRatio);
                    break;
                case (int)ITEM_NUMBER.GT_Ratio:
                    if (this.vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref this.vt.Multiplier, true);
                    break;
                case (int)ITEM_NUMBER.Fsb_Type:
                    // The FSB table has no guard and is built on every call for Fsb_Type.
                    this.CPU.BuildFSBTable(ref this.vt.FSB);
                    break;
                case (int)ITEM_NUMBER.CPU_Core_Voltage:
                    // SystemInfor gives a non-empty label for the core voltage only when sMB
                    // contains "Z3".
                    if (this.SystemInfor((int)ITEM_NUMBER.CPU_Core_Voltage) != "")
                        this.buildVolTable1();
                    break;
                case (int)ITEM_NUMBER.SA_Voltage:
                    if (this.SystemInfor((int)ITEM_NUMBER.SA_Voltage) != "")
                        this.buildVolTable2();
                    break;
                case (int)ITEM_NUMBER.IO_Voltage:
                    if (this.SystemInfor((int)ITEM_NUMBER.IO_Voltage) != "")
                        this.buildVolTable3();
                    break;
                case (int)ITEM_NUMBER.PLLOC_Voltage:
                    if (this.SystemInfor((int)ITEM_NUMBER.PLLOC_Voltage) != "")
                        this.buildVolTable4();
                    break;
                case (int)ITEM_NUMBER.DRAM_Voltage:
                    if (this.SystemInfor((int)ITEM_NUMBER.DRAM_Voltage) != "")
                        this.buildVolTable5();
                    break;
                case (int)ITEM_NUMBER.PLLSA_Voltage:
                    if (this.SystemInfor((int)ITEM_NUMBER.PLLSA_Voltage) != "")
                        this.buildVolTable6();
                    break;
                case (int)ITEM_NUMBER.DDR_REF:
                    if (this.SystemInfor((int)ITEM_NUMBER.DDR_REF) != "")
                        this.buildRefVolTable();
                    break;
                case (int)ITEM_NUMBER.DDR_REF2:
                    // buildRefVolTable2 reads the PLLSA register and indexes vt.Vol6, so the PLLSA
                    // table must be filled before this one.
                    if (this.SystemInfor((int)ITEM_NUMBER.DDR_REF2) != "")
                        this.buildRefVolTable2();
                    break;
                case (int)ITEM_NUMBER.DDR_REF3:
                    if (this.SystemInfor((int)ITEM_NUMBER.DDR_REF3) != "")
                        this.buildRefVolTable3();
                    break;
                case (int)ITEM_NUMBER.DDR_REF4:
                    if (this.SystemInfor((int)ITEM_NUMBER.DDR_REF4) != "")
                        this.buildRefVolTable4();
                    break;
                case (int)ITEM_NUMBER.GT_Voltage:
                    if (this.SystemInfor((int)ITEM_NUMBER.GT_Voltage) != "")
                        this.buildRefVolTable5();
                    break;
                case (int)ITEM_NUMBER.GTUA_Voltage:
                    if (this.SystemInfor((int)ITEM_NUMBER.GTUA_Voltage) != "")
                        this.buildRefVolTable6();
                    break;
                case (int)ITEM_NUMBER.PCH_Voltage:
                    if (this.SystemInfor((int)ITEM_NUMBER.PCH_Voltage) != "")
                        this.buildRefVolTable7();
                    break;
                case (int)ITEM_NUMBER.ST_PLL_Voltage:
                    if (this.SystemInfor((int)ITEM_NUMBER.ST_PLL_Voltage) != "")
                        this.buildRefVolTable8();
                    break;
                case (int)ITEM_NUMBER.TX_Vref:
                    if (this.SystemInfor((int)ITEM_NUMBER.TX_Vref) != "")
                        this.buildRefVolTable9();
                    break;
                case (int)ITEM_NUMBER.ST_PLLOC_Voltage:
                    if (this.SystemInfor((int)ITEM_NUMBER.ST_PLLOC_Voltage) != "")
                        this.buildRefVolTable10();
                    break;
                case (int)ITEM_NUMBER.Vol_Offset1:
                    if (this.SystemInfor((int)ITEM_NUMBER.Vol_Offset1) != "")
                        this.buildVolOffsetTable1();
                    break;
                case (int)ITEM_NUMBER.Vol_Offset2:
                    if (this.SystemInfor((int)ITEM_NUMBER.Vol_Offset2) != "")
                        this.buildVolOffsetTable2();
                    break;
                case (int)ITEM_NUMBER.Vol_Offset3:
                    if (this.SystemInfor((int)ITEM_NUMBER.Vol_Offset3) != "")
                        this.buildVolOffsetTable3();
                    break;
                case (int)ITEM_NUMBER.Vol_Offset4:
                    if (this.SystemInfor((int)ITEM_NUMBER.Vol_Offset4) != "")
                        this.buildVolOffsetTable4();
                    break;
                case (int)ITEM_NUMBER.Vol_Offset5:
                    if (this.SystemInfor((int)ITEM_NUMBER.Vol_Offset5) != "")
                        this.buildVolOffsetTable5();
                    break;
                case (int)ITEM_NUMBER.Vol_Offset6:
                    if (this.SystemInfor((int)ITEM_NUMBER.Vol_Offset6) != "")
                        this.buildVolOffsetTable6();
                    break;
                case (int)ITEM_NUMBER.Fanstop_thres:
                    {
                        String s_temp;
                        // Fan-stop thresholds are the 50 labels "100 rpm" to "5000 rpm" in steps
                        // of 100.
                        for (int i = 1; i <= 50; i++)
                        {
                            s_temp = (i * 100) + " rpm";
                            this.csFanThreshold.Add(s_temp);
                        }
                    }
                    break;
                case (int)ITEM_NUMBER.FanCtrl_MAX:
                case (int)ITEM_NUMBER.SENSOR_FanCtrl_MAX:
                    // FanCtrl_MAX and SENSOR_FanCtrl_MAX share the four percentage labels, in
                    // falling order.
                    this.csFanCtl.Add("100");
                    this.csFanCtl.Add("75");
                    this.csFanCtl.Add("50");
                    this.csFanCtl.Add("25");
                    break;
                case (int)ITEM_NUMBER.IGPU:
                    break;
            }
        }
        /// <summary>
        /// DDR_REF: codes 254 down to 129 give 124000 to 249000 (126 entries), then codes 0 to 127
        /// give 250000 to 377000; 254 entries, code 0 at position 126.
        /// </summary>
        void buildRefVolTable()
        {
            Int32 i = 254;
            for (; i >= 129; --i)
            {
                vt.DDRRefToSMBVal.Add(Convert.ToInt16(i));
                vt.DDRRef.Add(124000 + Math.Abs(((Int64)(i - 254)) * 125000 / -125));

            }
            for (i = 0; i <= 127; ++i)
            {
                vt.DDRRefToSMBVal.Add(Convert.ToInt16(i));
                vt.DDRRef.Add(250000 + Math.Abs(((Int64)i) * 127000 / 127));
            }
        }

        /// <summary>
        /// Builds DDRRef2 around half the present PLLSA voltage. The lower part maps codes f1 down
        /// to 1 onto 12000 to top, and the upper part maps codes 128 to f2 onto high to 123500.
        /// With PLLSA at 120000: max_pos7 = 60000 and top = 59500, giving 12000 to 59500 for codes
        /// 96 to 1, then 60000 to 123500 for codes 128 to 255, 500 per step.
        /// </summary>
        void buildRefVolTable2()
        {

            int pos1 = 0;
            getVol((int)ITEM_NUMBER.PLLSA_Voltage, ref pos1, true);
            // A pos1 of -1, meaning the PLLSA code was not in vt.Vol6ToSMBVal, falls back to
            // 60000.
            Int64 max_pos7 = pos1 >= 0 ? (this.vt.Vol6[pos1] / 2) : 60000; // half of the PLL SA voltage
            Int64 low = 1, top = max_pos7 - 500, max = 128, high = max_pos7;

            // Cleared first because the contents depend on the live PLLSA value, so each call
            // replaces the table rather than adding to it.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // f1 is the number of 500 steps from 12000 up to top, plus one: (59500 − 12000)/500 +
            // 1 = 96.
            int f1 = (int)((top - 12000) / 500) + 1;
            int i = f1;
            for (; i >= low; --i)
            {
                // Codes above 127 are clamped to 127, so a high PLLSA reading can put code 127 on
                // several entries, and IndexOf then finds the first.
                vt.DDRRef2ToSMBVal.Add(Convert.ToInt16((i > 127) ? 127 : i));
                // The entry is 12000 + (f1 − i)·(top − 12000)/(f1 − 1): at i = f1 it is 12000, and
                // at i = 1 it is top.
                vt.DDRRef2.Add(12000 + Math.Abs(((Int64)(i - f1)) * (top - 12000) / (low - f1)));
            }
            // f2 sets how far the upper codes run: (123500 − 60000)/500 + 128 = 255 in the
            // example.
            int f2 = (int)((123500 - high) / 500) + (int)max;
            for (i = (int)max; i <= f2; ++i)
            {
                // Codes above 254 are clamped to 254; in the example i = 255 gives code 254 a
                // second time, and getVol and setVol then meet the first of the two.
                vt.DDRRef2ToSMBVal.Add(Convert.ToInt16((i > 254) ? 254 : i));
                vt.DDRRef2.Add(high + Math.Abs(((Int64)(i - max)) * (123500 - high) / (f2 - max)));
            }
        }
        /// <summary>
        /// DDRRef3: codes 96 down to 1 give 12000 to 59500 and codes 128 to 255 give 60000 to
        /// 123500, 500 per step (47500/95 and 63500/127), 224 entries.
        /// </summary>
        void buildRefVolTable3()
        {
            int i = 96;
            for (; i >= 1; --i)
            {
                vt.DDRRef3ToSMBVal.Add(Convert.ToInt16(i));
                vt.DDRRef3.Add(12000 + Math.Abs(((Int64)(i - 96)) * 47500 / -95));
            }
            for (i = 128; i <= 255; ++i)
            {
                vt.DDRRef3ToSMBVal.Add(Convert.ToInt16(i));
                vt.DDRRef3.Add(60000 + Math.Abs(((Int64)(i - 128)) * 63500 / 127));
            }
        }
        /// <summary>
        /// DDRRef4 uses the same codes and values as vt.Vol4: code 0 at position 40, value 100000.
        /// </summary>
        void buildRefVolTable4()
        {
            int i = 168;
            for (; i >= 129; --i)
            {
                vt.DDRRef4ToSMBVal.Add(Convert.ToInt16(i));
                vt.DDRRef4.Add(60000 + Math.Abs(((Int64)(i - 168)) * 39000 / -39)); //min is 0.6v
            }

            for (i = 0; i <= 100; ++i)
            {
                vt.DDRRef4ToSMBVal.Add(Convert.ToInt16(i));
                vt.DDRRef4.Add(100000 + Math.Abs(((Int64)i) * 100000 / 100));
            }
        }
        /// <summary>
        /// Same layout as buildVolTable1, with Auto -1 and then 60000 to 152000 in steps of 500 and
        /// no codes; setVol passes the value to setGTVol. The loop again ends only on an exact
        /// match with high.
        /// </summary>
        void buildRefVolTable5()
        {
            Int64 low = 60000; //min is 0.6v
            Int64 high = 152000; //max is 1.52v
            Int64 temp = 0;
            Int32 i = 0;

            vt.DDRRef5.Add(-1);

            do
            {
                temp = low + 500 * i;
                vt.DDRRef5.Add(temp);
                i++;
            } while (temp != high);
        }
        /// <summary>
        /// DDRRef6 uses the same codes and values as vt.Vol4.
        /// </summary>
        void buildRefVolTable6()
        {
            int i = 168;
            for (; i >= 129; --i)
            {
                vt.DDRRef6ToSMBVal.Add(Convert.ToInt16(i));
                vt.DDRRef6.Add(60000 + Math.Abs(((Int64)(i - 168)) * 39000 / -39)); //min is 0.6v
            }

            for (i = 0; i <= 100; ++i)
            {
                vt.DDRRef6ToSMBVal.Add(Convert.ToInt16(i));
                vt.DDRRef6.Add(100000 + Math.Abs(((Int64)i) * 100000 / 100));
            }
        }
        /// <summary>
        /// DDRRef7 uses the same codes and values as vt.Vol2, including code 128 at position 45.
        /// </summary>
        void buildRefVolTable7()
        {
            int i = 45;
            for (; i >= 1; --i)
            {
                vt.DDRRef7ToSMBVal.Add(Convert.ToInt16(i));
                vt.DDRRef7.Add(60000 + Math.Abs(((Int64)(i - 45)) * 44000 / -44)); //min is 0.6v
            }
            for (i = 128; i <= 223; ++i)
            {
                vt.DDRRef7ToSMBVal.Add(Convert.ToInt16(i));
                vt.DDRRef7.Add(105000 + Math.Abs(((Int64)(i - 128)) * 95000 / 95));
            }
        }
        /// <summary>
        /// DDRRef8: codes 173 down to 129 give 60000 to 104000 (45 entries), codes 0 to 95 give
        /// 105000 to 200000; 141 entries.
        /// </summary>
        void buildRefVolTable8()
        {
            int i = 173;
            for (; i >= 129; --i)
            {
                vt.DDRRef8ToSMBVal.Add(Convert.ToInt16(i));
                vt.DDRRef8.Add(60000 + Math.Abs(((Int64)(i - 173)) * 44000 / -44)); //min is 0.6v
            }
            for (i = 0; i <= 95; ++i)
            {
                vt.DDRRef8ToSMBVal.Add(Convert.ToInt16(i));
                vt.DDRRef8.Add(105000 + Math.Abs(((Int64)i) * 95000 / 95));
            }
        }
        /// <summary>
        /// DDRRef9 uses the same codes and values as vt.Vol3.
        /// </summary>
        void buildRefVolTable9()
        {
            int i = 163;
            for (; i >= 129; --i)
            {
                vt.DDRRef9ToSMBVal.Add(Convert.ToInt16(i));
                vt.DDRRef9.Add(60000 + Math.Abs(((Int64)(i - 163)) * 34000 / -34)); //min is 0.6v
            }
            for (i = 0; i <= 105; ++i)
            {
                vt.DDRRef9ToSMBVal.Add(Convert.ToInt16(i));
                vt.DDRRef9.Add(95000 + Math.Abs(((Int64)i) * 105000 / 105));
            }
        }
        /// <summary>
        /// DDRRef10: codes 138 down to 129 give 320000 to 329000 (10 entries), codes 0 to 80 give
        /// 330000 to 410000; 91 entries.
        /// </summary>
        void buildRefVolTable10()
        {
            int i = 138;
            for (; i >= 129; --i)
            {
                vt.DDRRef10ToSMBVal.Add(Convert.ToInt16(i));
                vt.DDRRef10.Add(320000 + Math.Abs(((Int64)(i - 138)) * 9000 / -9));
            }
            for (i = 0; i <= 80; ++i)
            {
                vt.DDRRef10ToSMBVal.Add(Convert.ToInt16(i));
                vt.DDRRef10.Add(330000 + Math.Abs(((Int64)i) * 80000 / 80));
            }
        }

        /// <summary>
        /// Applies the table entry at pos for the item; pos must be a valid index into that item's
        /// table, and items without a case do nothing. Register rails write the stored code, most
        /// of them sending code 128 as 0, which getVol's 0-to-0x80 mapping reverses.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)ITEM_NUMBER.Ring_Ratio:
                    // The ring ratio is sent only when SystemInfor reports it, which needs
                    // CPU.LockMailBox() to return false.
                    if (this.SystemInfor((int)ITEM_NUMBER.Ring_Ratio) != "")
                        this.setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)ITEM_NUMBER.CPU_Core_Voltage: // CPU voltage
                    if (this.SystemInfor((int)ITEM_NUMBER.CPU_Core_Voltage) != "")
                    {
                        // The core voltage is applied through setVol1 and the same value through
                        // setRingVol; the Auto entry -1 at position 0 is passed as is.
                        this.setVol1((int)vt.Vol1[pos]);
                        this.setRingVol((int)vt.Vol1[pos]);
                        // Storing "on" makes later getVol calls read the core voltage from
                        // getVCoreOffset instead of the BIOS.
                        this.read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case (int)ITEM_NUMBER.SA_Voltage: // SA voltage        
                    // SA writes its code unchanged except 0, which becomes 128; code 128 itself is
                    // sent as 128.
                    if (this.SystemInfor((int)ITEM_NUMBER.SA_Voltage) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 0 ? 128 : vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)ITEM_NUMBER.IO_Voltage: // IO voltage        
                    // IO sends code 128 as 0; vt.Vol3ToSMBVal has no 128, so every IO code goes
                    // out as stored.
                    if (this.SystemInfor((int)ITEM_NUMBER.IO_Voltage) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)ITEM_NUMBER.PLLOC_Voltage: // PLL voltage              
                    // The PLLOC and DRAM tables hold no code 128 either, so their codes are sent
                    // as stored.
                    if (this.SystemInfor((int)ITEM_NUMBER.PLLOC_Voltage) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)ITEM_NUMBER.DRAM_Voltage: // DRAM       
                    if (this.SystemInfor((int)ITEM_NUMBER.DRAM_Voltage) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)ITEM_NUMBER.PLLSA_Voltage: // PLLSA               
                    if (this.SystemInfor((int)ITEM_NUMBER.PLLSA_Voltage) != "")
                    {
                        // Reads the present PLLSA code through getVol first; pos1 becomes its
                        // table position and the start of the stepping below.
                        int pos1 = 0;
                        this.getVol((int)ITEM_NUMBER.PLLSA_Voltage, ref pos1, true);
                        // When pos1 is set to pos, the first pass of either loop writes pos and
                        // stops.
                        if (pos1 < 0) pos1 = pos;
                        if (pos >= pos1)
                        {
                            // Moves at most 5 table positions per write. From index 10 to 22 it
                            // writes 15, 20, then 22; from 22 to 10 it writes 17, 12, then 10. The
                            // step from index 59 to 60 crosses from code 1 to code 128. If the
                            // current code was not found, pos1 is -1 and pos is written directly.
                            while (true)
                            {
                                pos1 = ((pos > (pos1 + 5)) ? pos1 + 5 : pos);
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos1] == 128 ? 0 : vt.Vol6ToSMBVal[pos1]);
                                if (pos == pos1)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                pos1 = ((pos < (pos1 - 5)) ? pos1 - 5 : pos);
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos1] == 128 ? 0 : vt.Vol6ToSMBVal[pos1]);
                                if (pos == pos1)
                                    break;
                            }
                        }
                    }
                    break;
                case (int)ITEM_NUMBER.DDR_REF:
                    // The GPIO call runs before the SystemInfor check, so for DDR_REF, DDR_REF2
                    // and DDR_REF3 it happens even when the register write is skipped.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                    if (this.SystemInfor((int)ITEM_NUMBER.DDR_REF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)ITEM_NUMBER.DDR_REF2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                    // vt.DDRRef2ToSMBVal contains 128 at the start of its upper part; that code is
                    // sent as 0, and getVol maps a read 0 back to 0x80.
                    if (this.SystemInfor((int)ITEM_NUMBER.DDR_REF2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)ITEM_NUMBER.DDR_REF3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                    // DDR_REF3 writes to its own address but takes the code from
                    // vt.DDRRef2ToSMBVal, the table getVol uses for it.
                    if (this.SystemInfor((int)ITEM_NUMBER.DDR_REF3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)ITEM_NUMBER.DDR_REF4:
                    if (this.SystemInfor((int)ITEM_NUMBER.DDR_REF4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)ITEM_NUMBER.GT_Voltage:
                    if (this.SystemInfor((int)ITEM_NUMBER.GT_Voltage) != "")
                    {
                        // GT applies the value through setGTVol and stores "on" under GPU,
                        // switching later getVol reads to getGTOffset.
                        this.setGTVol((int)vt.DDRRef5[pos]);
                        this.read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;
                case (int)ITEM_NUMBER.GTUA_Voltage:
                    if (this.SystemInfor((int)ITEM_NUMBER.GTUA_Voltage) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)ITEM_NUMBER.PCH_Voltage://PCH
                    // vt.DDRRef7ToSMBVal contains 128 at position 45, which is sent as 0; getVol's
                    // PCH branch turns a read 0 back into 0x80.
                    if (this.SystemInfor((int)ITEM_NUMBER.PCH_Voltage) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)ITEM_NUMBER.ST_PLL_Voltage://ST_PLL
                    if (this.SystemInfor((int)ITEM_NUMBER.ST_PLL_Voltage) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)ITEM_NUMBER.TX_Vref://TX_Vref
                    if (this.SystemInfor((int)ITEM_NUMBER.TX_Vref) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                case (int)ITEM_NUMBER.ST_PLLOC_Voltage://ST_PLLOC
                    if (this.SystemInfor((int)ITEM_NUMBER.ST_PLLOC_Voltage) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                
                // Offset index pairs match getVol: Vol_Offset1 uses 0, Vol_Offset2 uses 2,
                // Vol_Offset3 uses 1, then 3, 4 and 5.
                case (int)ITEM_NUMBER.Vol_Offset1:
                    if (this.SystemInfor((int)ITEM_NUMBER.Vol_Offset1) != "")
                        this.setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)ITEM_NUMBER.Vol_Offset2:
                    if (this.SystemInfor((int)ITEM_NUMBER.Vol_Offset2) != "")
                        this.setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)ITEM_NUMBER.Vol_Offset3:
                    if (this.SystemInfor((int)ITEM_NUMBER.Vol_Offset3) != "")
                        this.setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)ITEM_NUMBER.Vol_Offset4:
                    if (this.SystemInfor((int)ITEM_NUMBER.Vol_Offset4) != "")
                        this.setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)ITEM_NUMBER.Vol_Offset5:
                    if (this.SystemInfor((int)ITEM_NUMBER.Vol_Offset5) != "")
                        this.setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)ITEM_NUMBER.Vol_Offset6:
                    if (this.SystemInfor((int)ITEM_NUMBER.Vol_Offset6) != "")
                        this.setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Returns a label or flag for an item, or "" when the board does not offer it. The empty
        /// string is the gate the rest of the class checks: buildTable skips the table, getVol
        /// returns the cached value and setVol writes nothing. ITEM_NUMBER and SENSOR_API values
        /// share this switch, so their number ranges must not overlap, since C# rejects duplicate
        /// case labels.
        /// </summary>
        public override String SystemInfor(int info, int index = 0)
        {
            String msg = "";

            switch (info)
            {
                case (int)ITEM_NUMBER.CPU_Vendor:
                    msg = "Intel";
                    break;
                case (int)ITEM_NUMBER.BoardName:
                    msg = this.sMB;
                    break;
                case (int)SENSOR_API.CPUName:
                    msg = "Intel";
                    break;
                case (int)SENSOR_API.MBName:
                    msg = this.sMB;
                    break;
                case (int)SENSOR_API.ONBOARD: //Temperature
                    msg = "Nuvoton";
                    break;
                case (int)SENSOR_API.MOTHERBOARD_VENDOR:
                    msg = this.GetSuperIO();
                    break;
                case (int)ITEM_NUMBER.Ring_Ratio:
                    // Ring ratio is offered only while CPU.LockMailBox() returns false; OC_HW_Item
                    // applies the same test.
                    msg = this.CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (int)ITEM_NUMBER.GT_Ratio:
                    msg = "CPU Ratio";
                    break;
                case (int)ITEM_NUMBER.IGPU:
                    msg = "1";
                    break;
                case (int)ITEM_NUMBER.CPU_Core_Ratio:
                    msg = "1";
                    break;
                case (int)ITEM_NUMBER.Fsb_Type:
                    // Base clock, core voltage, GT voltage and EPU_PLL are offered only when the
                    // board name in sMB contains "Z3".
                    msg = (this.sMB.Contains("Z3")) ? "Base Clock (MHz)" : "";
                    break;
                case (int)ITEM_NUMBER.Fsb_Step:
                    msg = "1";
                    break;
                case (int)ITEM_NUMBER.Fsb_Save:
                    msg = "1";
                    break;
                case (int)ITEM_NUMBER.CPU_Core_Voltage: // 'CPU Vcore'
                    msg = (this.sMB.Contains("Z3")) ? "CPU Core voltage" : "";
                    break;
                case (int)ITEM_NUMBER.SA_Voltage:
                    msg = "SA voltage";
                    break;
                case (int)ITEM_NUMBER.IO_Voltage:
                    msg = "IO voltage";
                    break;
                case (int)ITEM_NUMBER.PLLOC_Voltage:
                    break;
                case (int)ITEM_NUMBER.DRAM_Voltage:
                    // DRAM_Voltage returns the label "PLL OC voltage" and PLLSA_Voltage returns
                    // "DRAM voltage"; OC_HW_Item pairs them with m_PLLOC_V and m_DRAM_V the same
                    // way.
                    msg = "PLL OC voltage";
                    break;
                case (int)ITEM_NUMBER.PLLSA_Voltage:
                    msg = "DRAM voltage";
                    break;
                case (int)ITEM_NUMBER.DDR_VREF:
                    msg = "DDR VREF";
                    break;
                case (int)ITEM_NUMBER.DDR_REF:
                    break;
                case (int)ITEM_NUMBER.DDR_REF2:
                    break;
                case (int)ITEM_NUMBER.DDR_REF3:
                    break;
                case (int)ITEM_NUMBER.DDR_REF4:
                    break;
                case (int)ITEM_NUMBER.GT_Voltage:
                    msg = (this.sMB.Contains("Z3")) ? "GT voltage" : "";
                    break;
                case (int)ITEM_NUMBER.GTUA_Voltage:
                    break;
                case (int)ITEM_NUMBER.PCH_Voltage:
                    msg = "PCH voltage";
                    break;
                case (int)ITEM_NUMBER.ST_PLL_Voltage:
                    msg = "ST PLL voltage";
                    break;
                case (int)ITEM_NUMBER.TX_Vref:
                    break;
                case (int)ITEM_NUMBER.ST_PLLOC_Voltage:
                    break;
                case (int)ITEM_NUMBER.Vol_Offset1:
                    break;
                case (int)ITEM_NUMBER.Vol_Offset2:
                    break;
                case (int)ITEM_NUMBER.Vol_Offset3:
                    break;
                case (int)ITEM_NUMBER.Vol_Offset4:
                    break;
                case (int)ITEM_NUMBER.Vol_Offset5:
                    break;
                case (int)ITEM_NUMBER.Vol_Offset6:
                    break;
                 case (int)ITEM_NUMBER.HW_Monitor0:
                    break;
                case (int)ITEM_NUMBER.HW_Monitor1:
                    msg = "DRAM voltage";
                    break;
                case (int)ITEM_NUMBER.HW_Monitor2:
                    msg = "CPU IO voltage";
                    break;
                case (int)ITEM_NUMBER.HW_Monitor3:
                    msg = "CPU SA voltage";
                    break;
                case (int)ITEM_NUMBER.HW_Monitor4:
                    msg = "PCH voltage";
                    break;
                case (int)ITEM_NUMBER.HW_Monitor5:
                    break;
                case (int)ITEM_NUMBER.HW_Monitor6:
                    break;
                case (int)ITEM_NUMBER.Fanstop_thres:
                    break;
                case (int)ITEM_NUMBER.Cpu_Tfn1:
                    msg = "CPU fan 1";
                    break;
                case (int)ITEM_NUMBER.Pump1_Tfn1:
                    msg = "PUMP fan 1";
                    break;
                case (int)ITEM_NUMBER.Sys1_Tfn1:
                    msg = "SYS fan 1";
                    break;
                case (int)ITEM_NUMBER.Sys2_Tfn1:
                    msg = "SYS fan 2";
                    break;
                case (int)ITEM_NUMBER.Sys3_Tfn1:
                    msg = "SYS fan 3";
                    break;
                case (int)ITEM_NUMBER.Sys4_Tfn1:
                    msg = "SYS fan 4";
                    break;
                case (int)ITEM_NUMBER.Sys5_Tfn1:
                    msg = "SYS fan 5";
                    break;
                case (int)ITEM_NUMBER.ECO_Mode:
                    msg = "1";
                    break;
                case (int)ITEM_NUMBER.LowLatency_Mode:
                    msg = "1";
                    break;           
                case (int)ITEM_NUMBER.EPU_PLL:
                    msg = (this.sMB.Contains("Z3")) ? "1" : "";
                    break;              
                case (int)ITEM_NUMBER.LED_TitaniumXChill_105M:
                    msg = "";
                    break;            
                case (int)SENSOR_API.CPU:
                    msg = "CPU";
                    break;
                case (int)SENSOR_API.CPUSOCKET: // CPU socket
                    msg = "CPU socket";
                    break;
                case (int)SENSOR_API.SYSTEM:
                    msg = "System";
                    break;
                case (int)SENSOR_API.TSI:
                    msg = "";
                    break;
                case (int)ITEM_NUMBER.CPU_Vendor_Dummy:
                    msg = "Intel";
                    break;
                case (int)ITEM_NUMBER.LowLatency_Mode_Dummy:
                    break;
                case (int)ITEM_NUMBER.Audio_Vendor_ID:
                    msg = "Realtek";
                    break;
                case (int)ITEM_NUMBER.HDMI:
                    msg = "1";
                    break;
                case (int)ITEM_NUMBER.Titanium_FAN_TEMP1:
                    {
                        // The flag is bit 7 of the get_NewBios byte: 0x80 and above give "1",
                        // anything lower gives "".
                        byte lifeTime = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        msg = (lifeTime >> 7) == 1 ? "1" : "";
                    }
                    break;
                case (int)ITEM_NUMBER.Titanium_FAN_TEMP2:
                    {
                        byte lifeTime = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        // Masking with 64 keeps bit 6 of the get_NewFlag byte, so 0x40 or 0xC0
                        // give "1" and 0x80 gives "".
                        lifeTime &= 64;
                        msg = (lifeTime >> 6) == 1 ? "1" : "";
                    }
                    break;
                default:
                    break;
            }

            return msg;
        }

        /// <summary>
        /// Returns the display text for an item, mostly looked up with
        /// Application.Current.FindResource, and "" for items not offered; the gates on Ring_Ratio,
        /// CPU_Core_Voltage and GT_Voltage match SystemInfor. FindResource throws
        /// ResourceReferenceKeyNotFoundException when a key is missing, so every key used here must
        /// exist in the application resources.
        /// </summary>
        public override String OC_HW_Item(int info)
        {
            String msg = "";

            switch (info)
            {                
                case (int)ITEM_NUMBER.Ring_Ratio:
                    msg = this.CPU.LockMailBox() ? "" : Application.Current.FindResource("m_Ringratio").ToString();
                    break;                
                case (int)ITEM_NUMBER.CPU_Core_Voltage: // 'CPU Vcore'
                    msg = (this.sMB.Contains("Z3")) ? Application.Current.FindResource("m_CPUCore_V").ToString() : "";
                    break;
                case (int)ITEM_NUMBER.SA_Voltage:
                    msg = Application.Current.FindResource("m_SA_V").ToString();
                    break;
                case (int)ITEM_NUMBER.IO_Voltage:
                    msg = Application.Current.FindResource("m_IO_V").ToString();
                    break;
                case (int)ITEM_NUMBER.PLLOC_Voltage:
                    break;
                case (int)ITEM_NUMBER.DRAM_Voltage:
                    msg = Application.Current.FindResource("m_PLLOC_V").ToString();
                    break;
                case (int)ITEM_NUMBER.PLLSA_Voltage:
                    msg = Application.Current.FindResource("m_DRAM_V").ToString();
                    break;
                case (int)ITEM_NUMBER.DDR_VREF:
                    msg = "DDR VREF";
                    break;
                case (int)ITEM_NUMBER.DDR_REF:
                    break;
                case (int)ITEM_NUMBER.DDR_REF2:
                    break;
                case (int)ITEM_NUMBER.DDR_REF3:
                    break;
                case (int)ITEM_NUMBER.DDR_REF4:
                    break;
                case (int)ITEM_NUMBER.GT_Voltage:
                    msg = (this.sMB.Contains("Z3")) ? Application.Current.FindResource("m_GT_V").ToString() : "";
                    break;
                case (int)ITEM_NUMBER.GTUA_Voltage:
                    break;
                case (int)ITEM_NUMBER.PCH_Voltage:
                    msg = Application.Current.FindResource("m_PCH_V").ToString();
                    break;
                case (int)ITEM_NUMBER.ST_PLL_Voltage:
                    msg = Application.Current.FindResource("m_STPLL_V").ToString();
                    break;
                case (int)ITEM_NUMBER.TX_Vref:
                    break;
                case (int)ITEM_NUMBER.ST_PLLOC_Voltage:
                    break;
                case (int)ITEM_NUMBER.Vol_Offset1:
                    break;
                case (int)ITEM_NUMBER.Vol_Offset2:
                    break;
                case (int)ITEM_NUMBER.Vol_Offset3:
                    break;
                case (int)ITEM_NUMBER.Vol_Offset4:
                    break;
                case (int)ITEM_NUMBER.Vol_Offset5:
                    break;
                case (int)ITEM_NUMBER.Vol_Offset6:
                    break;
                case (int)ITEM_NUMBER.HW_Monitor0:
                    break;
                case (int)ITEM_NUMBER.HW_Monitor1:
                    msg = Application.Current.FindResource("m_DRAM_V").ToString();
                    break;
                case (int)ITEM_NUMBER.HW_Monitor2:
                    msg = Application.Current.FindResource("m_IO_V").ToString();
                    break;
                case (int)ITEM_NUMBER.HW_Monitor3:
                    msg = Application.Current.FindResource("m_SA_V").ToString();
                    break;
                case (int)ITEM_NUMBER.HW_Monitor4:
                    msg = Application.Current.FindResource("m_PCH_V").ToString();
                    break;
                case (int)ITEM_NUMBER.HW_Monitor5:
                    break;
                case (int)ITEM_NUMBER.HW_Monitor6:
                    break;
                case (int)ITEM_NUMBER.Fanstop_thres:
                    break;
                case (int)ITEM_NUMBER.Cpu_Tfn1:
                    msg = "CPU fan 1";
                    break;
                case (int)ITEM_NUMBER.Pump1_Tfn1:
                    msg = "PUMP fan 1";
                    break;
                case (int)ITEM_NUMBER.Sys1_Tfn1:
                    msg = "SYS fan 1";
                    break;
                case (int)ITEM_NUMBER.Sys2_Tfn1:
                    msg = "SYS fan 2";
                    break;
                case (int)ITEM_NUMBER.Sys3_Tfn1:
                    msg = "SYS fan 3";
                    break;
                case (int)ITEM_NUMBER.Sys4_Tfn1:
                    msg = "SYS fan 4";
                    break;
                case (int)ITEM_NUMBER.Sys5_Tfn1:
                    msg = "SYS fan 5";
                    break;
                case (int)SENSOR_API.CPU: // CPU core
                    msg = "CPU core";
                    break;
                case (int)SENSOR_API.CPUSOCKET: // CPU socket               
                    msg = "CPU socket";
                    break;
                case (int)SENSOR_API.SYSTEM:
                    msg = Application.Current.FindResource("m_SYS").ToString();
                    break;
                case (int)SENSOR_API.TSI:
                    msg = "";
                    break;
                default:
                    break;
            }

            return msg;
        }
        /// <summary>
        /// Sensor and name items start at 15100000 and count up by one in declaration order; they
        /// share SystemInfor's switch with ITEM_NUMBER.
        /// </summary>
        public enum SENSOR_API
        {
            CPUName = 15100000,
            MBName,
            ONBOARD,
            MOTHERBOARD_VENDOR,
            CPU,
            CPUSOCKET,
            SYSTEM,
            TSI
        }
        /// <summary>
        /// Item numbers start at 15000000 and rise by one in declaration order, so inserting or
        /// moving a member renumbers every member after it; the range ends far below SENSOR_API's
        /// 15100000.
        /// </summary>
        public enum ITEM_NUMBER
        {
            ST_PLL_Voltage = 15000000,
            Vol_Offset1,
            Vol_Offset2,
            Vol_Offset3,
            Vol_Offset4,
            Vol_Offset5,
            Vol_Offset6,
            Fsb_Type,
            CPU_Core_Voltage,
            SA_Voltage,
            IO_Voltage,
            PLLOC_Voltage,
            DRAM_Voltage,
            PLLSA_Voltage,
            DDR_REF,
            DDR_REF2,
            DDR_REF3,
            DDR_REF4,
            GT_Voltage,
            GTUA_Voltage,
            PCH_Voltage,
            GPU_Ratio,
            Ring_Ratio,
            GT_Ratio,
            TX_Vref,
            ST_PLLOC_Voltage,
            Fanstop_thres,
            FanCtrl_MAX,
            SENSOR_FanCtrl_MAX,
            IGPU,
            CPU_Cache_Voltage,
            CPU_Vendor,
            BoardName,
            CPU_Core_Ratio,
            Fsb_Step,
            Fsb_Save,
            DDR_VREF,
            HW_Monitor0,
            HW_Monitor1,
            HW_Monitor2,
            HW_Monitor3,
            HW_Monitor4,
            HW_Monitor5,
            HW_Monitor6,
            Cpu_Tfn1,
            Pump1_Tfn1,
            Sys1_Tfn1,
            Sys2_Tfn1,
            Sys3_Tfn1,
            Sys4_Tfn1,
            Sys5_Tfn1,
            ECO_Mode,
            LowLatency_Mode,
            EPU_PLL,
            LED_TitaniumXChill_105M,
            CPU_Vendor_Dummy,
            LowLatency_Mode_Dummy,
            Audio_Vendor_ID,
            HDMI,
            Titanium_FAN_TEMP1,
            Titanium_FAN_TEMP2
        }
    }
}
