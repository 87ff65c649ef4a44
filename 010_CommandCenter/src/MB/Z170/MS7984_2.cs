/*
 * Implements the Mainboard overrides for one board. The constructor fills the value tables in vt
 * in parallel, and the other methods use those tables to convert between list positions and
 * hardware values. Each tunable item has a list of values and, for most voltages, a parallel list
 * of raw codes. getVol reads the device and returns the scaled value and its position, setVol
 * writes the code or value at a given position, and getVolDefault, IsWarningLevel and
 * getWarningLevel answer questions about positions in the same lists. SystemInfor gives each
 * item's label, and an empty label turns off table building, reads and writes for that item. State
 * shared across calls lives in the m_ fields that cache the last value read and in an INI flag set
 * once VCore has been written.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using System.Windows; 

namespace CommandCenter.MB.Z170
{
    /// <summary>
    /// Every override switches on a SYSTEMINFOR value passed as an int. An unlisted item falls
    /// through with the method's initial result: 0 from getVol, -1 from getVolDefault, false from
    /// IsWarningLevel, unchanged refs from getWarningLevel, no action from setVol and buildTable,
    /// and an empty string from SystemInfor.
    /// </summary>
    class MS7984_2 : Mainboard
    {
        /// <summary>
        /// Each *_SLV and *_PORT pair gives the first two arguments of Class_MSISMBService.ByteRead
        /// and ByteWrite for one voltage. Several members share a value, which C# permits: VOL2,
        /// VOL3 and REFVOL8 use the same first argument with different second arguments, so a pair
        /// must always be used together and never matched by value alone.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            // Voltage
            VOL1_SLV = 0x80,
            VOL1_PORT = 0x00,
            VOL2_SLV = 0x20,
            VOL2_PORT = 0x01,
            VOL3_SLV = 0x20,
            VOL3_PORT = 0x02,
            VOL4_SLV = 0x2A, //42,
            VOL4_PORT = 0x02,
            VOL5_SLV = 0x26, //38,
            VOL5_PORT = 0x03,
            VOL6_SLV = 0x26, //38,
            VOL6_PORT = 0x01,
            // Reference Voltage
            REFVOL1_SLV = 0x28, //40,
            REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28, //40
            REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x28, //40
            REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x2A, //42,
            REFVOL4_PORT = 0x01,
            REFVOL5_SLV = 0x80,
            REFVOL5_PORT = 0x01,
            REFVOL6_SLV = 0x2A, //42,
            REFVOL6_PORT = 0x03,
            REFVOL7_SLV = 0x26, //38,
            REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x03,

            // HW Monitor
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        };

        // Waring Level
        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// IsWarningLevel uses the FSB pair as a band: a base clock table value above 103 or
            /// below 97 warns. getWarningLevel looks up the literals 97 and 103 in vt.FSB instead
            /// of reading these members, so both places must be changed together.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,
            // CPU Core
            Vol1_Upper = 136000,
            /// <summary>
            /// Each *_Upper voltage limit uses the same scale as the vt tables; getVol divides by
            /// 100000, so 136000 is returned as 1.36. IsWarningLevel compares with &gt;=, so a
            /// table entry equal to the limit already warns.
            /// </summary>
            Vol1_Lower = 0000,
            // CPU SA
            Vol2_Upper = 121000,
            Vol2_Lower = 000,
            // CPU I/O
            Vol3_Upper = 116000,
            Vol3_Lower = 0000,
            // PLL OC
            Vol4_Upper = 131000,
            Vol4_Lower = 0000,
            // CPU GT
            Vol5_Upper = 131000,
            Vol5_Lower = 0000,
            // DRAM
            Vol6_Upper = 141000,
            Vol6_Lower = 0000,
            // DDR VREF  
            RefVol_Upper = 281000,
            RefVol_Lower = 00000,
            // DDRFREF_C0
            RefVol2_Upper = 81000,
            RefVol2_Lower = 0000,
            // DDRFREF_C1
            RefVol3_Upper = 81000,
            RefVol3_Lower = 0000,
            // PCH DDR_VTT_CTRL
            RefVol4_Upper = 131000,
            RefVol4_Lower = 0000,
            // CPU SA_VTT_CTRL
            RefVol5_Upper = 136000,
            RefVol5_Lower = 0000,
            // PCH DDR_VDDQ_CTRL
            RefVol6_Upper = 131000,
            RefVol6_Lower = 0000,
            // PCH AAB_VCCST_CTRL
            RefVol7_Upper = 121000,
            RefVol7_Lower = 0000,
            // PCH VCCST_CTRL
            RefVol8_Upper = 131000,
            RefVol8_Lower = 0000,

            // CPU Core Voltage
            VolOffset1_Upper = 5000,
            VolOffset1_Lower = 0000,
            // CPU Cache Voltage
            VolOffset2_Upper = 5000,
            VolOffset2_Lower = 0000,
            // Dram Voltage
            VolOffset3_Upper = 10000,
            VolOffset3_Lower = 0000,
            // CPU AUxiliary Voltage
            VolOffset4_Upper = 20000,
            VolOffset4_Lower = 0000,
            // CPU System Agent Voltage
            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 0000,
            // PCH Voltage
            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 0000,
        }

        /// <summary>
        /// Loads the INI file that holds the VOL/CPU flag, then builds tables by calling buildTable
        /// once for each SYSTEMINFOR value from 0 to 27, logging each item's name first. Items
        /// whose enum value is 28 or higher are not built here.
        /// </summary>
        public MS7984_2()
        {
            int min = 0;
            int max = 28;
            // read_INI holds the VOL/CPU flag. setVol writes "on" after a VCore write, and from
            // then on getVol reads VCore from the controller instead of the BIOS.
            read_INI = new CommandCenter.Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            // The cast to SYSTEMINFOR only affects the log text; buildTable receives the raw int.
            Action<int> function = i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            };
            
            // The upper bound of Parallel.For is exclusive, so i runs from 0 to 27, and the
            // library gives no order between iterations. A builder that reads another item's
            // table, as buildRefVolTable2 does with vt.Vol6, may therefore find that table still
            // empty.
            Parallel.For(min, max, function);          
        }

        /// <summary>
        /// Returns the item's value divided by 100000 and sets pos1 to its position in the item's
        /// table. When bHWAction is false or SystemInfor gives an empty label, nothing is read:
        /// pos1 stays 0 and the m_ value cached by an earlier read is returned. For byte-read
        /// items, a code missing from the table gives pos1 -1 and leaves the cached value
        /// unchanged.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float retval = 0;
            // pos1 is reset here, so a call that reads nothing hands back index 0.
            pos1 = 0;
            byte x=0;
            List<string> csBIOS = new List<string>();
            string strTemp = "";
            bool bGetBIOSSuccess = false;

            switch (Vol)
            {
                // Ring Ratio
                case (int)SYSTEMINFOR._PLL_Function:
                {
                    // The ring ratio case reports a position only; its retval is pos1, not the
                    // multiplier.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR._PLL_Function,0) != "")
                    {
                        float fRingset = getRingsetMutilper(true);
                        // Both 0 and 83 are looked up as -1, so the position is found only if
                        // vt.RingRatio contains a -1 entry.
                        float fReal = (fRingset == 0 || fRingset == 83) ? -1 : fRingset;
                        pos1 = vt.RingRatio.IndexOf(fReal);
                    }
                    // retval takes the index, so this case returns pos1 / 100000.
                    retval = pos1;
                }
                    break;

                // VCore Voltage                
                case (int)SYSTEMINFOR._CPU_VCore:
                {
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR._CPU_VCore, 0) != "")
                    {
                        
                        // Until setVol has written VCore and stored "on" under VOL/CPU, the
                        // current value comes from the BIOS setting. After that it is read back
                        // with the same isl95858 arguments that setVol writes with.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            // The code decides success from bGetBIOSSuccess, not from strTemp. The
                            // setting name includes its trailing space.
                            strTemp = Class_MSIBIOSDataService.GetBIOSC(ref csBIOS, "CPU Core Voltage ", "Overclocking", ref bGetBIOSSuccess, "false", "", 1);
                            if (bGetBIOSSuccess)
                            {
                                try
                                {
                                    int nTemp = (int)Class_LogMessage.StringToInt(strTemp);
                                    // A positive BIOS value is scaled by 100 into table units. For
                                    // example, a string that converts to 1200 becomes 120000,
                                    // which is index 121 of vt.Vol1, and getVol returns 1.2. Zero
                                    // or less falls back to getVCoreOffset.
                                    m_Vol1 = (nTemp > 0) ? nTemp * 100 : getVCoreOffset();
                                }
                                catch (Exception e)
                                {
                                    // Both a conversion exception and a failed BIOS query fall
                                    // back to the controller read.
                                    m_Vol1 = isl95858.getVolReg(0x80, 0);
                                }
                            }
                            else
                                m_Vol1 = isl95858.getVolReg(0x80, 0);


                        }
                        else
                            m_Vol1 = isl95858.getVolReg(0x80, 0);


                        // m_Vol1 must equal a table entry exactly; a value that is not on the 500
                        // step of vt.Vol1 gives pos1 -1.
                        pos1 = vt.Vol1.IndexOf(m_Vol1);
                    }
                    // m_Vol1 is returned even when pos1 is -1, so a voltage off the table grid is
                    // still reported.
                    retval = m_Vol1;
                }
                    break;

                // GT Oltage
                case (int)SYSTEMINFOR._GT_Voltage:
                {
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR._GT_Voltage, 0) != "")
                    {
                        // The byte read at the VOL2 pair is the raw code. vt.Vol2ToSMBVal holds
                        // codes in the same order as the voltages in vt.Vol2, so the code's index
                        // is also the voltage's index.
                        x = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int) DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        // A read of 0 is treated as 0x80 because setVol sends table code 128 as 0.
                        // 0 itself is not in the Vol2 code list (1 to 50 and 128 to 218), so
                        // without this step the 110000 setting would look up as -1.
                        if (x == 0) x = 0x80;
                        pos1 = vt.Vol2ToSMBVal.IndexOf(x);
                        // The bounds check keeps an index of -1 away from the list indexer, so an
                        // unknown code leaves m_Vol2 as it was.
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    retval = m_Vol2;
                }
                    break;

                // CPU IO Voltage
                case (int)SYSTEMINFOR._CPUIO_Voltage:
                {
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR._CPUIO_Voltage, 0) != "")
                    {
                        x = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int) DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // Here the mapping runs the other way. The Vol3 code list (163 down to
                        // 129, then 0 to 105) has no 128, so a read of 128 is treated as 0, which
                        // is index 35, value 95000.
                        if (x == 128) x = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(x);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    retval = m_Vol3;
                }
                    break;

                // CPU PLL OC Voltage
                case (int)SYSTEMINFOR._PLLOC_Voltage:
                {
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR._PLLOC_Voltage,0) != "")
                    {
                        // Vol4 codes run from 168 down to 129, then 0 to 100, so 128 becomes 0,
                        // which is index 40, value 100000.
                        x = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int) DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (x == 128) x = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(x);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    retval = m_Vol4;
                }
                    break;

                // CPU GT Voltage
                case (int)SYSTEMINFOR._GTOC_Voltage:
                {
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR._GTOC_Voltage,0) != "")
                    {
                        // Vol5 codes run from 188 down to 129, then 0 to 80, so 128 becomes 0,
                        // which is index 60, value 120000.
                        x = Convert.ToByte(Class_MSISMBService.ByteRead((int) DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int) DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (x == 128) x = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(x);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    retval = m_Vol5;
                }
                    break;

                // DRAM Voltage                
                case (int)SYSTEMINFOR._DRAM_Voltage:
                {
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR._DRAM_Voltage,0) != "")
                    {
                        x = Convert.ToByte(Class_MSISMBService.ByteRead((int) DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int) DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        // Same convention as Vol2: Vol6 codes run from 60 down to 1, then 128 to
                        // 228, so a read of 0 becomes 128, which is index 60, value 120000.
                        if (x == 0) x = 0x80;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(x);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    retval = m_Vol6;
                }
                    break;

                // DRAM AB
                case (int)SYSTEMINFOR._A_VDD2:
                {
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR._A_VDD2,0) != "")
                    {
                        x = Convert.ToByte(Class_MSISMBService.ByteRead((int) DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int) DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        // DDRRef codes run from 254 down to 129, then 0 to 127, so 128 becomes 0,
                        // which is index 126, value 250000.
                        if (x == 128) x = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(x);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    retval = m_RefVol1;
                }
                    break;

                // DRAM CD
                case (int)SYSTEMINFOR._B_VDD2:
                {
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR._B_VDD2,0) != "")
                    {
                        x = Convert.ToByte(Class_MSISMBService.ByteRead((int) DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int) DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // The positive half of the DDRRef2 code list starts at 128. A read of 0 is
                        // mapped back to 128 to match setVol sending 128 as 0.
                        if (x == 0) x = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(x);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    retval = m_RefVol2;
                }
                    break;

                case (int)SYSTEMINFOR._C_VDD2:
                {
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR._C_VDD2,0) != "")
                    {
                        // This item reads its own slave and port but decodes the code with the
                        // DDRRef2 lists it shares with _B_VDD2, and setVol encodes it with the
                        // same lists.
                        x = Convert.ToByte(Class_MSISMBService.ByteRead((int) DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int) DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (x == 0) x = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(x);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    retval = m_RefVol3;
                }
                    break;

                case (int)SYSTEMINFOR._PCH_VDD2:
                {
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR._PCH_VDD2,0) != "")
                    {
                        // DDRRef4 uses the Vol4 layout: codes 168 down to 129, then 0 to 100.
                        x = Convert.ToByte(Class_MSISMBService.ByteRead((int) DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int) DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (x == 128) x = 0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(x);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    retval = m_RefVol4;
                }
                    break;

                case (int)SYSTEMINFOR._SA_VDD2:
                {
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR._SA_VDD2,0) != "")
                    {
                        // This item is read through isl95858 with 1 as the second argument, not by
                        // byte read. vt.DDRRef5 has no code list, so the value itself is looked
                        // up, as for VCore.
                        m_RefVol5 = isl95858.getVolReg(0x80, 1);
                        pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                    }
                    retval = m_RefVol5;
                }
                    break;

                case (int)SYSTEMINFOR._Rail_VDD2:
                {
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR._Rail_VDD2,0) != "")
                    {
                        // DDRRef6, DDRRef7 and DDRRef8 all use the Vol4 layout, so the same change
                        // of 128 to 0 applies in this case and the next two.
                        x = Convert.ToByte(Class_MSISMBService.ByteRead((int) DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int) DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (x == 128) x = 0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(x);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    retval = m_RefVol6;
                }
                    break;

                case (int)SYSTEMINFOR._CPUVccsa_VDD2:
                {
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR._CPUVccsa_VDD2,0) != "")
                    {
                        x = Convert.ToByte(Class_MSISMBService.ByteRead((int) DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int) DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (x == 128) x = 0;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(x);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    retval = m_RefVol7;
                }
                    break;

                case (int)SYSTEMINFOR._PCH_VDD2_VCCST:
                {
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR._PCH_VDD2_VCCST,0) != "")
                    {
                        x = Convert.ToByte(Class_MSISMBService.ByteRead((int) DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int) DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (x == 128) x = 0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(x);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    retval = m_RefVol8;
                }
                    break;

                // Vcore Offset
                case (int)SYSTEMINFOR._VCORE_OFFSET:
                {
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR._VCORE_OFFSET, 0) != "")
                    {
                        // The argument selects which offset to read: _VCORE_OFFSET 0,
                        // _Dram_Voltage 1, _VCE_Voltage 2, _PLL_Voltage 3, _CPUVccsa_Voltage 4,
                        // _PCH_Voltage 5. setVol passes the same numbers.
                        m_VolOffset1 = getVolOffset(0);
                        // The offset tables step by 100 from 0 to 99000, so an offset of 2500 is
                        // index 25. A value off that grid gives -1, while m_VolOffset1 still keeps
                        // the value that was read.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    retval = m_VolOffset1;
                }
                    break;

                // VCE Voltage
                case (int)SYSTEMINFOR._VCE_Voltage:
                {
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR._VCE_Voltage,0) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    retval = m_VolOffset2;
                }
                    break;

                // DRAM Voltage
                case (int)SYSTEMINFOR._Dram_Voltage:
                {
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR._Dram_Voltage,0) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    retval = m_VolOffset3;
                }
                    break;

                // VCCSA Auxilury Voltage
                case (int)SYSTEMINFOR._PLL_Voltage:
                {
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR._PLL_Voltage,0) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    retval = m_VolOffset4;
                }
                    break;

                // VCCSA_System Agent Voltage
                case (int)SYSTEMINFOR._CPUVccsa_Voltage:
                {
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR._CPUVccsa_Voltage,0) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    retval = m_VolOffset5;
                }
                    break;

                case (int)SYSTEMINFOR._PCH_Voltage:
                {
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR._PCH_Voltage,0) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    retval = m_VolOffset6;
                }
                    break;

                // HW monitor
                case (int)SYSTEMINFOR._HW_MONITOR1:
                {
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR._HW_MONITOR1,0) != "")
                    {
                        // This monitor is read once and multiplied by 100, so after the final
                        // division by 100000 the result is the reading divided by 1000.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);//Level0
                    }
                    retval = m_HWVol1 * 100;
                }
                    break;

                case (int)SYSTEMINFOR._HW_MONITOR2:
                {
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR._HW_MONITOR2,0) != "")
                    {
                        // Retries while the reading is zero or negative. index counts completed
                        // reads and the break fires on the seventh read, so at most seven reads
                        // are made and a non-positive last reading is kept.
                        var index = 0;
                        do
                        {
                            // This channel's reading is doubled before it is cached, as is
                            // _HW_MONITOR5's; the other monitors use the reading as it comes.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;//Level1
                            if (5 < index) break;
                            index++;
                        } while (m_HWVol2 <= 0);
                    }
                    retval = m_HWVol2 * 100;
                }
                    break;

                case (int)SYSTEMINFOR._HW_MONITOR3:
                {
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR._HW_MONITOR3,0) != "")
                    {
                        var index = 0;
                        do
                        {
                            // _HW_MONITOR3, _HW_MONITOR6 and _HW_MONITOR7 all read the same
                            // channel, and each caches into its own field.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);//Level2
                            if (5 < index) break;
                            index++;
                        } while (m_HWVol3 <= 0);
                    }
                    retval = m_HWVol3 * 100;
                }
                    break;

                case (int)SYSTEMINFOR._HW_MONITOR4:
                {
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR._HW_MONITOR4,0) != "")
                    {
                        var index = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);//Level3
                            if (5 < index) break;
                            index++;
                        } while (m_HWVol4 <= 0);
                    }
                    retval = m_HWVol4 * 100;
                }
                    break;

                case (int)SYSTEMINFOR._HW_MONITOR5:
                {
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR._HW_MONITOR5,0) != "")
                    {
                        var index = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80)*2;//Level6
                            if (5 < index) break;
                            index++;
                        } while (m_HWVol5 <= 0);
                    }
                    retval = m_HWVol5 * 100;
                }
                    break;

                case (int)SYSTEMINFOR._HW_MONITOR6:
                {
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR._HW_MONITOR6,0) != "")
                    {
                        var index = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);//Level7
                            if (5 < index) break;
                            index++;
                        } while (m_HWVol6 <= 0);
                    }
                    retval = m_HWVol6 * 100;
                }
                    break;

                case (int)SYSTEMINFOR._HW_MONITOR7:
                {
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR._HW_MONITOR7,0) != "")
                    {
                        var index = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);//Level8
                            if (5 < index) break;
                            index++;
                        } while (m_HWVol7 <= 0);
                    }
                    retval = m_HWVol7 * 100;
                }
                    break;
            }

            // All cases share one scale. A table value such as 120000 gives 1.2, and the monitor
            // cases, which were multiplied by 100, give their reading divided by 1000.
            return (float)retval / 100000;
        }

        /// <summary>
        /// Returns the position of the item's default setting in its table, or -1 for items not
        /// listed. Only the ring ratio, CPU ratio and GT ratio cases call other services; the rest
        /// are fixed lookups of a code or a value. The cached m_ values are never changed.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double retval = -1;

            switch (Vol)
            {
                // Ring Ratio
                case (int)SYSTEMINFOR._PLL_Function:
                    {
                        float vccsa = 0;
                        vccsa = getDefaultRingMutilper();
                        // The default multiplier is truncated to an int. 0 and 83 both map to
                        // position 0, and any other value maps to its index in vt.RingRatio, or to
                        // -1 if absent.
                        if ((int)vccsa == 0 || (int)vccsa == 83)
                        {
                            retval = 0;
                        }
                        else
                        {
                            retval = vt.RingRatio.IndexOf((float)(int)vccsa);
                        }
                    }
                    break;

                // CPU Ratio
                case (int)SYSTEMINFOR._CPU_Multiplier:
                {
                    int nMax = 0, nMin = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref nMax, ref nMin); 
                    // The default CPU ratio is the nMax that getCPUMaxMinNonTurboRatio fills in,
                    // looked up in vt.Multiplier.
                    retval = vt.Multiplier.IndexOf(nMax);
                }
                    break;
                    
                // GT Ratio
                case (int)SYSTEMINFOR._GT_Ratio:
                {
                    // The label for _GT_Gear_Ratio is always "1", so this branch always runs. The
                    // value read from the fixed memory address is looked up in vt.GPURatio.
                    if (SystemInfor((int)SYSTEMINFOR._GT_Gear_Ratio,0) != "")
                    {
                        int val = 0;
                        val = Class_PELRAVELCommService.readMemory(0xFED15998);
                        retval = Convert.ToDouble(vt.GPURatio.IndexOf(val));
                    }
                }
                    break;

                // VCore
                case (int)SYSTEMINFOR._CPU_VCore:
                {
                    // buildVolTable1 puts -1 at index 0, so once the table exists the default is
                    // that -1 entry at index 0. 120000 is used only if the first entry is not
                    // negative, and an empty table makes the [0] access throw.
                    long Vol1 = 120000;
                    if (vt.Vol1[0] < 0) Vol1 = -1;
                    retval = vt.Vol1.IndexOf(Vol1);
                }
                    break;

                // GT Voltage
                case (int)SYSTEMINFOR._GT_Voltage:
                {
                    // Each default code is the point where a table's two halves meet. Code 0x80 is
                    // index 50 in vt.Vol2, value 110000.
                    retval = vt.Vol2ToSMBVal.IndexOf(0x80);
                }
                    break;

                // CPUIO Voltage
                case (int)SYSTEMINFOR._CPUIO_Voltage:
                {
                    // Code 0 is index 35 in vt.Vol3, value 95000.
                    retval = vt.Vol3ToSMBVal.IndexOf(0x00);
                }
                    break;

                // PLL OC Voltage
                case (int)SYSTEMINFOR._PLLOC_Voltage:
                {
                    // Code 0 is index 40 in vt.Vol4, value 100000.
                    retval = vt.Vol4ToSMBVal.IndexOf(0x00);
                }
                    break;

                // CPU GT Voltage
                case (int)SYSTEMINFOR._GTOC_Voltage:
                {
                    // Code 0 is index 60 in vt.Vol5, value 120000.
                    retval = vt.Vol5ToSMBVal.IndexOf(0x00);
                }
                    break;

                // DRAM Voltage
                case (int)SYSTEMINFOR._DRAM_Voltage:
                {
                    // Code 0x80 is index 60 in vt.Vol6, value 120000.
                    retval = vt.Vol6ToSMBVal.IndexOf(0x80);
                }
                    break;

                case (int)SYSTEMINFOR._A_VDD2:
                {
                    // Code 0 is index 126 in vt.DDRRef, value 250000.
                    retval = vt.DDRRefToSMBVal.IndexOf(0x00);
                }
                    break;

                // DRAM CD
                case (int)SYSTEMINFOR._B_VDD2:
                case (int)SYSTEMINFOR._C_VDD2:
                {
                    // Both items use code 0x80 in the shared DDRRef2 lists. Its index depends on
                    // the DRAM voltage read when buildRefVolTable2 ran: with a DRAM value of
                    // 120000 it is index 96, value 60000.
                    retval = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                }
                    break;

                case (int)SYSTEMINFOR._PCH_VDD2:
                {
                    // Code 0 is index 40 in vt.DDRRef4, value 100000.
                    retval = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                }
                    break;

                case (int)SYSTEMINFOR._SA_VDD2:
                {
                    // Same rule as VCore: vt.DDRRef5 also starts with -1, so the default is index
                    // 0.
                    long lVol = 100000;
                    if (vt.DDRRef5[0] < 0) lVol = -1;
                    retval = vt.DDRRef5.IndexOf(lVol);
                }
                    break;

                case (int)SYSTEMINFOR._Rail_VDD2:
                {
                    // Code 0 is index 40 in each of vt.DDRRef6, DDRRef7 and DDRRef8, value 100000.
                    retval = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                }
                    break;

                case (int)SYSTEMINFOR._CPUVccsa_VDD2:
                {
                    retval = vt.DDRRef7ToSMBVal.IndexOf(0x00);
                }
                    break;

                case (int)SYSTEMINFOR._PCH_VDD2_VCCST:
                {
                    retval = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                }
                    break;

                // Vcore Offset
                case (int)SYSTEMINFOR._VCORE_OFFSET:
                // VCE Offset
                case (int)SYSTEMINFOR._VCE_Voltage:
                // Dram Offset
                case (int)SYSTEMINFOR._Dram_Voltage:
                // VCCSA_Auxilury
                case (int)SYSTEMINFOR._PLL_Voltage:
                // CPUVccsa
                case (int)SYSTEMINFOR._CPUVccsa_Voltage:
                // PCH 
                case (int)SYSTEMINFOR._PCH_Voltage:
                {
                    // All six offset items take the position of 0 in vt.VolOffset2. That is index
                    // 0 when the table has been built, and -1 when it has not.
                    retval = vt.VolOffset2.IndexOf(0);
                }
                    break;
            }

            return retval;
        }

        /// <summary>
        /// Returns true when the table entry at pos is at or above the item's upper limit, or, for
        /// the base clock, outside 97 to 103. pos must be a valid index, or the list indexer
        /// throws.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool x = false;

            switch ((int)Vtype)
            {
                case (int)SYSTEMINFOR._Base_Frequency:
                {
                    // The limits are exclusive: 97 and 103 themselves do not warn.
                    if (vt.FSB[pos] > (double)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (double)VOLTAGE_THRESHOLD.FSB_Lower) x = true;
                }
                    break;

                // VCore
                case (int)SYSTEMINFOR._CPU_VCore:
                {
                    // With vt.Vol1 as built by buildVolTable1, index 152 is 135500 and does not
                    // warn, while index 153 is 136000 and does.
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper) x = true;
                }
                    break;

                // GT Voltage
                case (int)SYSTEMINFOR._GT_Voltage:
                {
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper) x = true;
                }
                    break;

                // CPUIO
                case (int)SYSTEMINFOR._CPUIO_Voltage:
                {
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper) x = true;
                }
                    break;

                // PLL OS
                case (int)SYSTEMINFOR._PLLOC_Voltage:
                {
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper) x = true;
                }
                    break;

                // GT OS
                case (int)SYSTEMINFOR._GTOC_Voltage:
                {
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper) x = true;
                }
                    break;

                // DRAM Voltage
                case (int)SYSTEMINFOR._DRAM_Voltage:
                {
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper) x = true;
                }
                    break;

                // DDR VTAB
                case (int)SYSTEMINFOR._A_VDD2:
                {
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper) x = true;
                }
                    break;

                // DDR VTCD
                case (int)SYSTEMINFOR._B_VDD2:
                case (int)SYSTEMINFOR._C_VDD2:
                {
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper) x = true;
                }
                    break;

                // PCH
                case (int)SYSTEMINFOR._PCH_VDD2:
                {
                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper) x = true;
                }
                    break;

                // Reserved
                case (int)SYSTEMINFOR._SA_VDD2:
                {
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper) x = true;
                }
                    break;

                case (int)SYSTEMINFOR._Rail_VDD2:
                {
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper) x = true;
                }
                    break;

                // PCH PCH_AAB_VCCST
                case (int)SYSTEMINFOR._CPUVccsa_VDD2:
                {
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper) x = true;
                }
                    break;

                // PCH_VCCST
                case (int)SYSTEMINFOR._PCH_VDD2_VCCST:
                {
                    if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper) x = true;
                }
                    break;

                // VCORE Offset
                case (int)SYSTEMINFOR._VCORE_OFFSET:
                // CPU Cache
                case (int)SYSTEMINFOR._VCE_Voltage:
                {
                    // Both offset items are checked against vt.VolOffset2 and its 5000 limit,
                    // which means index 50 onward.
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper) x = true;
                }
                    break;

                // CPU SA
                case (int)SYSTEMINFOR._Dram_Voltage:
                {
                    // The limit is 10000, which is index 100 onward in vt.VolOffset3.
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper) x = true;
                }
                    break;

                // PLL Aux
                case (int)SYSTEMINFOR._PLL_Voltage:
                case (int)SYSTEMINFOR._CPUVccsa_Voltage:
                case (int)SYSTEMINFOR._PCH_Voltage:
                {
                    // Three items share vt.VolOffset4 and its 20000 limit, which is index 200
                    // onward.
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper) x = true;
                }
                    break;
            }
            return x;
        }

        /// <summary>
        /// Sets minIndex and maxIndex for an item. For the base clock they are the indexes of 97
        /// and 103 in vt.FSB. For voltages, minIndex is 0 and maxIndex is the index of the entry
        /// that GetVoltageDiscount ranks first against the item's upper limit. Items not listed
        /// leave both refs as passed in.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch ((int)Vtype)
            {
                case (int)SYSTEMINFOR._Base_Frequency:
                    // A missing 97 falls back to the first index, and a missing 103 falls back to
                    // the last.
                    minIndex = vt.FSB.IndexOf(97) > -1 ? vt.FSB.IndexOf(97) : 0;
                    maxIndex = vt.FSB.IndexOf(103) > -1 ? vt.FSB.IndexOf(103) : vt.FSB.Count - 1;
                    break;

                //Vcore
                case (int)SYSTEMINFOR._CPU_VCore:
                {
                    bool b = true;
                    // OrderBy is stable, so among entries with equal GetVoltageDiscount results
                    // the earliest one in the list wins. First throws on an empty table, so the
                    // item's table must already be built. Here the value also passes through
                    // string and double before the index lookup.
                    string sVol = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    int nVol = (int)Convert.ToDouble(sVol);
                    // nVol came from the list itself, so the lookup finds it unless the
                    // conversions changed the value.
                    if (vt.Vol1.IndexOf(nVol) > -1) maxIndex = vt.Vol1.IndexOf(nVol);
                    else maxIndex = 0;
                    b = false;

                    minIndex = 0;
                }
                    break;

                // GT Voltage
                case (int)SYSTEMINFOR._GT_Voltage:
                {
                    bool b = true;
                    // Same pattern as VCore without the string step. The int cast keeps the value,
                    // since the table entries fit in an int.
                    int nVol = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();

                    if (vt.Vol2.IndexOf(nVol) > -1) maxIndex = vt.Vol2.IndexOf(nVol);
                    else maxIndex = 0;
                    b = false;

                    minIndex = 0;
                }
                    break;

                // CPUIO
                case (int)SYSTEMINFOR._CPUIO_Voltage:
                {
                    bool b = true;
                    int nVol = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();

                    if (vt.Vol3.IndexOf(nVol) > -1) maxIndex = vt.Vol3.IndexOf(nVol);
                    else maxIndex = 0;
                    b = false;
                    minIndex = 0;
                }
                    break;

                // PLL OC
                case (int)SYSTEMINFOR._PLLOC_Voltage:
                {
                    bool b = true;
                    int nVol = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(nVol) > -1) maxIndex = vt.Vol4.IndexOf(nVol);
                    else maxIndex = 0;
                    b = false;

                    minIndex = 0;
                }
                    break;

                // GT OC
                case (int)SYSTEMINFOR._GTOC_Voltage:
                {
                    bool b = true;
                    int nVol = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(nVol) > -1) maxIndex = vt.Vol5.IndexOf(nVol);
                    else maxIndex = 0;
                    b = false;

                    minIndex = 0;
                }
                    break;

                // DRAM Voltage
                case (int)SYSTEMINFOR._DRAM_Voltage:
                {
                    bool b = true;
                    int nVol = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(nVol) > -1) maxIndex = vt.Vol6.IndexOf(nVol);
                    else maxIndex = 0;
                    b = false;

                    minIndex = 0;
                }
                    break;

                // VDD2 1/4
                case (int)SYSTEMINFOR._A_VDD2:
                {
                    bool b = true;
                    int nVol = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();

                    if (vt.DDRRef.IndexOf(nVol) > -1) maxIndex = vt.DDRRef.IndexOf(nVol);
                    else maxIndex = 0;
                    b = false;

                    minIndex = 0;
                }
                    break;

                // VDD2 2/3
                case (int)SYSTEMINFOR._B_VDD2:
                case (int)SYSTEMINFOR._C_VDD2:
                {
                    bool b = true;
                    int nVol = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();

                    if (vt.DDRRef2.IndexOf(nVol) > -1) maxIndex = vt.DDRRef2.IndexOf(nVol);
                    else maxIndex = 0;
                    b = false;

                    minIndex = 0;
                }
                    break;

                // PCH Voltage
                case (int)SYSTEMINFOR._PCH_VDD2:
                {
                    bool b = true;
                    int nVol = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();

                    if (vt.DDRRef4.IndexOf(nVol) > -1) maxIndex = vt.DDRRef4.IndexOf(nVol);
                    else maxIndex = 0;
                    b = false;

                    minIndex = 0;
                }
                    break;

                // Reserved
                case (int)SYSTEMINFOR._SA_VDD2:
                {
                    bool b = true;
                    int nVol = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();

                    if (vt.DDRRef5.IndexOf(nVol) > -1) maxIndex = vt.DDRRef5.IndexOf(nVol);
                    else maxIndex = 0;
                    b = false;

                    minIndex = 0;
                }
                    break;

                // PCH Voltage
                case (int)SYSTEMINFOR._Rail_VDD2:
                {
                    bool b = true;
                    int nVol = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();

                    if (vt.DDRRef6.IndexOf(nVol) > -1) maxIndex = vt.DDRRef6.IndexOf(nVol);
                    else maxIndex = 0;
                    b = false;

                    minIndex = 0;
                }
                    break;

                // PCH Voltage
                case (int)SYSTEMINFOR._CPUVccsa_VDD2:
                {
                    bool b = true;
                    int nVol = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();

                    if (vt.DDRRef7.IndexOf(nVol) > -1) maxIndex = vt.DDRRef7.IndexOf(nVol);
                    else maxIndex = 0;
                    b = false;

                    minIndex = 0;
                }
                    break;

                // PCH VCCST
                case (int)SYSTEMINFOR._PCH_VDD2_VCCST:
                {
                    bool b = true;
                    int nVol = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();

                    if (vt.DDRRef8.IndexOf(nVol) > -1) maxIndex = vt.DDRRef8.IndexOf(nVol);
                    else maxIndex = 0;
                    b = false;

                    minIndex = 0;
                }
                    break;

                // VCore Offset
                case (int)SYSTEMINFOR._VCORE_OFFSET:
                case (int)SYSTEMINFOR._VCE_Voltage:
                {
                    bool b = true;
                    // Both offset items use vt.VolOffset1 and VolOffset1_Upper here, while
                    // IsWarningLevel checks them against vt.VolOffset2. The two tables are built
                    // the same way, so their positions agree when both exist.
                    int nVol = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();

                    // The offset cases fall back to the last index instead of 0 when the value is
                    // not found.
                    if (vt.VolOffset1.IndexOf(nVol) > -1) maxIndex = vt.VolOffset1.IndexOf(nVol);
                    else maxIndex = vt.VolOffset1.Count - 1;
                    b = false;

                    minIndex = 0;
                }
                    break;

                // VCCIO Offset
                case (int)SYSTEMINFOR._Dram_Voltage:
                {
                    bool b = true;
                    int nVol = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();

                    if (vt.VolOffset3.IndexOf(nVol) > -1) maxIndex = vt.VolOffset3.IndexOf(nVol);
                    else maxIndex = vt.VolOffset3.Count - 1;
                    b = false;

                    minIndex = 0;
                }
                    break;

                // VCCPLL Offset
                case (int)SYSTEMINFOR._PLL_Voltage:
                case (int)SYSTEMINFOR._CPUVccsa_Voltage:
                case (int)SYSTEMINFOR._PCH_Voltage:
                {
                    bool b = true;
                    int nVol = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();

                    if (vt.VolOffset4.IndexOf(nVol) > -1) maxIndex = vt.VolOffset4.IndexOf(nVol);
                    else maxIndex = vt.VolOffset4.Count - 1;
                    b = false;

                    minIndex = 0;
                }
                    break;
            }
        }
        /// <summary>
        /// Fills vt.Vol1 with -1 at index 0, then 60000 to 155000 in steps of 500, 192 entries in
        /// all; index k above 0 holds 60000 + 500*(k-1). The loop stops when Vol equals Max, which
        /// it reaches exactly because 155000 - 60000 is a multiple of 500. There is no code list,
        /// since VCore is read and written as a value through isl95858.
        /// </summary>
        void buildVolTable1()
        {
            long Min = 60000;
            long Max = 155000;
            long Vol = 0;
            int i = 0;
            vt.Vol1.Add(-1);
            do
            {
                Vol = Min + 500 * i;
                vt.Vol1.Add(Vol);
                i++;
            }
            while (Vol != Max);
        }
        /// <summary>
        /// Builds vt.Vol2 and its code list one entry at a time, so index n in one list pairs with
        /// index n in the other. Codes 50 down to 1 give 60000 to 109000, and codes 128 to 218 give
        /// 110000 to 200000, both in steps of 1000. For example, code 130 is index 52, value
        /// 112000.
        /// </summary>
        void buildVolTable2()
        {
            // Calc negative part
            for (long i = 50; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add((int)i);
                // (i - 50) * 49000 / -49 works out to exactly (50 - i) * 1000, with no rounding.
                vt.Vol2.Add(60000 + Math.Abs(((i - 50) * 49000) / (-49)));
            }
            // Calc positive part
            for (long i = 128; i <= 218; i++)
            {
                vt.Vol2ToSMBVal.Add((int)i);
                vt.Vol2.Add(110000 + Math.Abs(((i - 128) * 90000) / (90)));
            }
        }
        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000, and codes 0 to 105 give 95000 to 200000, in
        /// steps of 1000, 141 entries. Code 128 is not in the list, which is why getVol changes a
        /// read of 128 to 0.
        /// </summary>
        void buildVolTable3()
        {
            // Calc negative part
            for (long i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add((int)i);
                vt.Vol3.Add(60000 + Math.Abs(((i - 163) * 34000) / (-34)));
            }
            // Calc positive part
            for (long i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add((int)i);
                vt.Vol3.Add(95000 + Math.Abs((i * 105000) / (105)));
            }

        }
        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000, and codes 0 to 100 give 100000 to 200000, 141
        /// entries.
        /// </summary>
        void buildVolTable4()
        {
            // Calc negative part
            for (long i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add((int)i);
                vt.Vol4.Add(60000 + Math.Abs(((i - 168) * 39000) / (-39)));
            }
            // Calc positive part
            for (long i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add((int)i);
                vt.Vol4.Add(100000 + Math.Abs((i * 100000) / (100)));
            }
        }
        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000, and codes 0 to 80 give 120000 to 200000, 141
        /// entries.
        /// </summary>
        void buildVolTable5()
        {
            // Calc negative part
            for (long i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add((int)i);
                //60000 ~119000
                vt.Vol5.Add(60000 + Math.Abs(((i - 188) * 59000) / (-59)));
            }
            // Calc positive part
            for (long i = 0; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add((int)i);
                vt.Vol5.Add(120000 + Math.Abs((i * 80000) / (80)));
            }
        }
        /// <summary>
        /// Codes 60 down to 1 give 60000 to 119000, and codes 128 to 228 give 120000 to 220000, 161
        /// entries. buildRefVolTable2 halves an entry of this table.
        /// </summary>
        void buildVolTable6()
        {
            // Calc negative part
            for (long i = 60; i >= 1; i--)
            {
                vt.Vol6ToSMBVal.Add((int)i);
                vt.Vol6.Add(60000 + Math.Abs(((i - 60) * 59000) / (-59)));
            }
            // Calc positive part
            for (long i = 128; i <= 228; i++)
            {
                vt.Vol6ToSMBVal.Add((int)i);
                vt.Vol6.Add(120000 + Math.Abs(((i - 128) * 100000) / (100)));
            }
        }
        /// <summary>
        /// Each offset table holds 991 entries, 0 to 99000 in steps of 100, with the code equal to
        /// the index. The six builders differ only in the lists they fill.
        /// </summary>
        void buildVolOffsetTable1()
        {
            for (long i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add((int)i);
                vt.VolOffset1.Add(i * 100);
            }
        }
        void buildVolOffsetTable2()
        {
            for (long i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add((int)i);
                vt.VolOffset2.Add(i * 100);
            }
        }
        void buildVolOffsetTable3()
        {
            for (long i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add((int)i);
                vt.VolOffset3.Add(i * 100);
            }
        }
        void buildVolOffsetTable4()
        {
            for (long i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add((int)i);
                vt.VolOffset4.Add(i * 100);
            }
        }
        void buildVolOffsetTable5()
        {
            for (long i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add((int)i);
                vt.VolOffset5.Add(i * 100);
            }
        }
        void buildVolOffsetTable6()
        {
            for (long i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add((int)i);
                vt.VolOffset6.Add(i * 100);
            }
        }

        /// <summary>
        /// Builds the lists for one item. The three ratio tables are built only while empty, but
        /// the voltage and offset builders append without clearing, except buildRefVolTable2.
        /// Calling this twice for one of those items doubles its table and shifts every lookup.
        /// Voltage and offset tables are skipped when SystemInfor gives the item an empty label.
        /// </summary>
        void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR._GT_Ratio:
                {
                    if (vt.GPURatio.Count == 0) CPU.BuildGPURatioTable(ref vt.GPURatio);
                }
                    break;

                case (int)SYSTEMINFOR._PLL_Function:
                {
                    if (vt.RingRatio.Count == 0) CPU.BuildRingRatioTable(ref vt.RingRatio);
                }
                    break;

                case (int)SYSTEMINFOR._CPU_Multiplier:
                {
                    if (vt.Multiplier.Count == 0) CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                }
                    break;

                case (int)SYSTEMINFOR._Base_Frequency:
                {
                    // Unlike the three ratio cases above, this one has no emptiness check.
                    CPU.BuildFSBTable(ref vt.FSB);
                }
                    break;
                
                case (int)SYSTEMINFOR._CPU_VCore:
                {
                    if (SystemInfor((int)SYSTEMINFOR._CPU_VCore, 0) != "") buildVolTable1();
                }
                    break;

                case (int)SYSTEMINFOR._GT_Voltage:
                {
                    if (SystemInfor((int)SYSTEMINFOR._GT_Voltage, 0) != "") buildVolTable2();
                }
                    break;

                case (int)SYSTEMINFOR._CPUIO_Voltage:
                {
                    if (SystemInfor((int)SYSTEMINFOR._CPUIO_Voltage, 0) != "") buildVolTable3();
                }
                    break;

                case (int)SYSTEMINFOR._PLLOC_Voltage:
                {
                    if (SystemInfor((int)SYSTEMINFOR._PLLOC_Voltage,0) != "") buildVolTable4();
                }
                    break;

                case (int)SYSTEMINFOR._GTOC_Voltage:
                {
                    if (SystemInfor((int)SYSTEMINFOR._GTOC_Voltage,0) != "") buildVolTable5();
                }
                    break;

                case (int)SYSTEMINFOR._DRAM_Voltage:
                {
                    if (SystemInfor((int)SYSTEMINFOR._DRAM_Voltage, 0) != "") buildVolTable6();
                }
                    break;

                case (int)SYSTEMINFOR._A_VDD2:
                {
                    if (SystemInfor((int)SYSTEMINFOR._A_VDD2, 0) != "") buildRefVolTable();
                }
                    break;

                case (int)SYSTEMINFOR._B_VDD2:
                {
                    if (SystemInfor((int)SYSTEMINFOR._B_VDD2, 0) != "") buildRefVolTable2();
                }
                    break;

                case (int)SYSTEMINFOR._C_VDD2:
                {
                    if (SystemInfor((int)SYSTEMINFOR._C_VDD2, 0) != "") buildRefVolTable3();
                }
                    break;

                case (int)SYSTEMINFOR._PCH_VDD2:
                {
                    if (SystemInfor((int)SYSTEMINFOR._PCH_VDD2, 0) != "") buildRefVolTable4();
                }
                    break;

                case (int)SYSTEMINFOR._SA_VDD2:
                {
                    if (SystemInfor((int)SYSTEMINFOR._SA_VDD2, 0) != "") buildRefVolTable5();
                }
                    break;

                case (int)SYSTEMINFOR._Rail_VDD2:
                {
                    if (SystemInfor((int)SYSTEMINFOR._Rail_VDD2,0) != "") buildRefVolTable6();
                }
                    break;

                case (int)SYSTEMINFOR._CPUVccsa_VDD2:
                {
                    if (SystemInfor((int)SYSTEMINFOR._CPUVccsa_VDD2, 0) != "") buildRefVolTable7();
                }
                    break;

                case (int)SYSTEMINFOR._PCH_VDD2_VCCST:
                {
                    if (SystemInfor((int)SYSTEMINFOR._PCH_VDD2_VCCST,0) != "") buildRefVolTable8();
                }
                    break;

                // Vcore Offset
                case (int)SYSTEMINFOR._VCORE_OFFSET:
                {
                    if (SystemInfor((int)SYSTEMINFOR._VCORE_OFFSET, 0) != "") buildVolOffsetTable1();
                }
                    break;

                // VCE Offset
                case (int)SYSTEMINFOR._VCE_Voltage:
                {
                    if (SystemInfor((int)SYSTEMINFOR._VCE_Voltage,0) != "") buildVolOffsetTable2();
                }
                    break;

                // Dram Offset
                case (int)SYSTEMINFOR._Dram_Voltage:
                {
                    if (SystemInfor((int)SYSTEMINFOR._Dram_Voltage,0) != "") buildVolOffsetTable3();
                }
                    break;

                // PLL_Aux Offset
                case (int)SYSTEMINFOR._PLL_Voltage:
                {
                    if (SystemInfor((int)SYSTEMINFOR._PLL_Voltage, 0) != "") buildVolOffsetTable4();
                }
                    break;

                // CPU SA Offset
                case (int)SYSTEMINFOR._CPUVccsa_Voltage:
                {
                    if (SystemInfor((int)SYSTEMINFOR._CPUVccsa_Voltage,0) != "") buildVolOffsetTable5();
                }
                    break;

                //PCH Offset
                case (int)SYSTEMINFOR._PCH_Voltage:
                {
                    if (SystemInfor((int)SYSTEMINFOR._PCH_Voltage,0) != "") buildVolOffsetTable6();
                }
                    break;

                // TVB
                case (int)SYSTEMINFOR._CPU_TVB_flag:
                {
                    // Appends fifty labels to csFanThreshold, "100 rpm" to "5000 rpm" in steps of
                    // 100.
                    string tvbRatio; 
                    for(int i =1; i <= 50;i++)
                    {
                        tvbRatio = (i*100).ToString() + " rpm";
                        csFanThreshold.Add(tvbRatio);
                    } 
                }
                    break;

                case (int)SYSTEMINFOR._CPU_Fan_Speed1:
                case (int)SYSTEMINFOR._CPU_Fan_Speed2:
                {
                    // Both fan items append the same four percentages to one list, so if both are
                    // built, csFanCtl holds each value twice.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                }
                    break;
            }
        }
        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000, and codes 0 to 127 give 250000 to 377000,
        /// in steps of 1000, 254 entries. 128 is absent, so getVol changes a read of 128 to 0.
        /// </summary>
        void buildRefVolTable()
        {
            // Calc negative part
            for (long i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add((int)i);
                vt.DDRRef.Add(124000 + Math.Abs(((i - 254) * 125000) / (-125)));
            }
            // Calc positive part
            for (long i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add((int)i);
                vt.DDRRef.Add(250000 + Math.Abs((i * 127000) / (127)));
            }
        }
        /// <summary>
        /// Rebuilds the shared DDRRef2 lists around half the DRAM voltage read at build time.
        /// Entries rise in steps of 500 from 12000 to 500 below that midpoint, on codes counting
        /// down to 1, then from the midpoint to 123500, on codes from 128 upward. Both lists are
        /// cleared first, so this can be rerun after the DRAM voltage changes without doubling the
        /// table.
        /// </summary>
        void buildRefVolTable2()
        {
            // Calc negative part
            int nIndex = 0;
            // Reads the live DRAM code (bHWAction is true), so this depends on vt.Vol6 being
            // built; nIndex becomes -1 when the code is not found or the table is still empty.
            getVol((int)SYSTEMINFOR._DRAM_Voltage, ref nIndex, true);
            // When sb shutdown or motherboard boot for first time.
            // the most BIOS setting Voltage is auto.
            long vccd_main = nIndex > -1 ? vt.Vol6[nIndex] / 2 : 60000;

            // Worked example: a DRAM code of 128 is index 60 in vt.Vol6, value 120000, so
            // vccd_main is 60000, dwMidPoint is 59500 and dwMinData is 60000. With no valid index,
            // vccd_main is also 60000.
            long dwStartLevel = 1;
            long dwMidPoint = vccd_main - 500;
            long dwMaxData = 128;
            long dwMinData = vccd_main;

            long Vol;


            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // This is the number of lower entries, one per step of 500 from 12000 up to the
            // midpoint: (59500 - 12000) / 500 + 1 = 96 in the example.
            int loop_cnt1 = (int)((dwMidPoint - 12000) / 500) + 1;
            int loop_cnt2 = loop_cnt1;
            for (long i = loop_cnt2; i >= dwStartLevel; i--)
            {
                // Codes above 127 are clamped to 127. This happens only when vccd_main is 76000 or
                // more, and then several entries share that code; IndexOf maps a read of 127 to
                // the first of them.
                vt.DDRRef2ToSMBVal.Add((int)((i > 127) ? 127 : i));
                // Linear interpolation from 12000 at i = loop_cnt1 down to dwMidPoint at i = 1. In
                // the example, (i - 96) * 47500 / -95 is (96 - i) * 500, so code 96 gives 12000
                // and code 1 gives 59500.
                Vol = 12000 + Math.Abs(((i - loop_cnt1) * (dwMidPoint - 12000)) / (dwStartLevel - loop_cnt1));
                vt.DDRRef2.Add(Vol);
            }

            // Calc positive part
            int loop_cnt = (int)((123500 - dwMinData) / 500) + (int)dwMaxData;
            // The upper end is (123500 - 60000) / 500 + 128 = 255 in the example, so i runs from
            // 128 to 255. The clamp gives the last two entries both code 254, and a read of 254
            // maps to the first of them.
            for (long i = dwMaxData; i <= loop_cnt; i++)
            {
                vt.DDRRef2ToSMBVal.Add((int)((i > 254) ? 254 : i));
                // Interpolates from dwMinData at code 128 to 123500 at the last entry. In the
                // example each step is 500, and code 128 gives 60000.
                Vol = dwMinData + Math.Abs((i - dwMaxData) * (123500 - dwMinData) / (loop_cnt - dwMaxData));
                vt.DDRRef2.Add(Vol);
            }
        }
        /// <summary>
        /// Fills vt.DDRRef3: codes 96 down to 1 give 12000 to 59500, and codes 128 to 255 give
        /// 60000 to 123500. Both halves step by exactly 500, since 47500 / 95 and 63500 / 127 are
        /// both 500.
        /// </summary>
        void buildRefVolTable3()
        {
            // Calc negative part
            for (long i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add((int)i);
                vt.DDRRef3.Add(12000 + Math.Abs(((i - 96) * 47500) / (-95)));
            }
            // Calc positive part
            for (long i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add((int)i);
                vt.DDRRef3.Add(60000 + Math.Abs(((i - 128) * 63500) / (127)));
            }
        }
        /// <summary>
        /// Same layout and values as buildVolTable4, stored in the DDRRef4 lists used by _PCH_VDD2.
        /// </summary>
        void buildRefVolTable4()
        {
            // Calc negative part
            for (long i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add((int)i);
                vt.DDRRef4.Add(60000 + Math.Abs(((i - 168) * 39000) / (-39)));
            }
            // Calc positive part
            for (long i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add((int)i);
                vt.DDRRef4.Add(100000 + Math.Abs((i * 100000) / (100)));
            }
        }
        /// <summary>
        /// Same contents as buildVolTable1, -1 followed by 60000 to 155000 in steps of 500, stored
        /// in vt.DDRRef5. This item is read and written as a value through isl95858, so it has no
        /// code list.
        /// </summary>
        void buildRefVolTable5()  
        {
            long Min = 60000;
            long Max = 155000;
            long Vol = 0;
            int i = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                Vol = Min + 500 * i;
                vt.DDRRef5.Add(Vol);
                i++;
            }
            while (Vol != Max);
        }
        /// <summary>
        /// buildRefVolTable6, 7 and 8 repeat the buildVolTable4 layout, each into its own lists.
        /// </summary>
        void buildRefVolTable6()
        {
            // Calc negative part
            for (long i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add((int)i);
                vt.DDRRef6.Add(60000 + Math.Abs(((i - 168) * 39000) / (-39)));
            }
            // Calc positive part
            for (long i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add((int)i);
                vt.DDRRef6.Add(100000 + Math.Abs((i * 100000) / (100)));
            }
        }
        void buildRefVolTable7()
        {
            // Calc negative part
            for (long i = 168; i >= 129; i--)
            {
                vt.DDRRef7ToSMBVal.Add((int)i);
                vt.DDRRef7.Add(60000 + Math.Abs(((i - 168) * 39000) / (-39)));
            }
            // Calc positive part
            for (long i = 0; i <= 100; i++)
            {
                vt.DDRRef7ToSMBVal.Add((int)i);
                vt.DDRRef7.Add(100000 + Math.Abs((i * 100000) / (100)));
            }
        }
        void buildRefVolTable8()
        {
            // Calc negative part
            for (long i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add((int)i);
                vt.DDRRef8.Add(60000 + Math.Abs(((i - 168) * 39000) / (-39)));
            }
            // Calc positive part
            for (long i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add((int)i);
                vt.DDRRef8.Add(100000 + Math.Abs((i * 100000) / (100)));
            }
        }

        /// <summary>
        /// Writes the table entry at pos to the hardware. Only items with a non-empty SystemInfor
        /// label are written, except that the three VDD2 items below call hw_setOutputGPIO first in
        /// any case. pos must be a valid index into the item's table.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                // Ring Ratio Set
                case (int)SYSTEMINFOR._PLL_Function:
                {
                    // Passes the multiplier itself, not its index.
                    if (SystemInfor((int)SYSTEMINFOR._PLL_Function,0) != "") setRingMutilper(vt.RingRatio[pos]);
                }
                    break;

                // VCore Set
                case (int)SYSTEMINFOR._CPU_VCore:
                {
                    if (SystemInfor((int)SYSTEMINFOR._CPU_VCore, 0) != "")
                    {
                        // VCore is written as a value, vt.Vol1[pos], so index 0 passes -1. The INI
                        // flag set next makes later getVol calls read this controller instead of
                        // the BIOS.
                        isl95858.setVolReg(0x80, (int)vt.Vol1[pos], 0);
                        
                        read_INI.IniWriteValue("VOL", "CPU", "on");

                    }
                }
                    break;

                // GT Set
                case (int)SYSTEMINFOR._GT_Voltage:
                {
                    // Code 128 is sent as 0, which pairs with getVol reading 0 back as 0x80. Lists
                    // with no 128 code, such as those for Vol3 to Vol5, are sent unchanged.
                    if (SystemInfor((int)SYSTEMINFOR._GT_Voltage,0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.Vol2ToSMBVal[pos]);
                }
                    break;

                // CPUIO Set
                case (int)SYSTEMINFOR._CPUIO_Voltage:
                {
                    if (SystemInfor((int)SYSTEMINFOR._CPUIO_Voltage, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.Vol3ToSMBVal[pos]);
                }
                    break;

                // PLL OC Set
                case (int)SYSTEMINFOR._PLLOC_Voltage:
                {
                    if (SystemInfor((int)SYSTEMINFOR._PLLOC_Voltage, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.Vol4ToSMBVal[pos]);
                }
                    break;

                // GT OC Set
                case (int)SYSTEMINFOR._GTOC_Voltage:
                {
                    if (SystemInfor((int)SYSTEMINFOR._GTOC_Voltage,0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.Vol5ToSMBVal[pos]);
                }
                    break;

                // DRAM Set
                case (int)SYSTEMINFOR._DRAM_Voltage:
                {
                    if (SystemInfor((int)SYSTEMINFOR._DRAM_Voltage, 0) != "")
                    {
                        // Moves the DRAM setting toward pos by at most 5 table positions per
                        // write. The start position comes from a live read; if that code is not in
                        // the table, the start is pos itself, which gives a single write.
                        int pos1 = 0;
                        getVol((int)SYSTEMINFOR._DRAM_Voltage, ref pos1, true);
                        if (pos1 < 0) pos1 = pos;

                        #region -

                        if (pos < pos1)
                        {
                            do
                            {
                                // Example going down from index 72 to 60: writes 67, 62, then 60.
                                pos1 = pos < pos1 - 5 ? pos1 - 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos1] == 128 ? (byte)0 : (byte)vt.Vol6ToSMBVal[pos1]);
                            } while (pos != pos1);
                        }
                        else
                        {
                            do
                            {
                                // Example going up from 60 to 72: writes 65, 70, then 72. When pos
                                // equals the current position, this branch writes once.
                                pos1 = pos > pos1 + 5 ? pos1 + 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[pos1] == 128 ? (byte)0 : (byte)vt.Vol6ToSMBVal[pos1]);
                            } while (pos != pos1);
                        }
                        #endregion
                        
                    }
                }
                    break;

                // VDD2 1/4
                case (int)SYSTEMINFOR._A_VDD2:
                {
                    // The GPIO call runs before the label check and regardless of it. _A_VDD2,
                    // _B_VDD2 and _C_VDD2 all have empty labels in SystemInfor, so for these items
                    // only the GPIO call takes effect.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR._A_VDD2, 0) != "") 
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.DDRRefToSMBVal[pos]);
                }
                    break;

                // VDD2 2/3
                case (int)SYSTEMINFOR._B_VDD2:
                {
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR._B_VDD2, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.DDRRef2ToSMBVal[pos]);
                }
                    break;
                case (int)SYSTEMINFOR._C_VDD2:
                {
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // Encoded with the DDRRef2 code list, the same one getVol uses to decode this
                    // item.
                    if (SystemInfor((int)SYSTEMINFOR._C_VDD2, 0) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.DDRRef2ToSMBVal[pos]);
                }
                    break;

                // PCH Voltage
                case (int)SYSTEMINFOR._PCH_VDD2:
                {
                    if (SystemInfor((int)SYSTEMINFOR._PCH_VDD2, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.DDRRef4ToSMBVal[pos]);
                }
                    break;

                // Reserved
                case (int)SYSTEMINFOR._SA_VDD2:
                {
                    // Written as a value through isl95858 with 0x01 as the last argument, matching
                    // the 1 that getVol passes when reading it back.
                    if (SystemInfor((int)SYSTEMINFOR._SA_VDD2, 0) != "")
                        isl95858.setVolReg(0x80, (int)vt.DDRRef5[pos], 0x01);
                }
                    break;

                // PCH_AAB_VDD2
                case (int)SYSTEMINFOR._Rail_VDD2:
                {
                    if (SystemInfor((int)SYSTEMINFOR._Rail_VDD2, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.DDRRef6ToSMBVal[pos]);
                }
                    break;

                // PCH_VCCST_VDD2
                case (int)SYSTEMINFOR._CPUVccsa_VDD2:
                {
                    if (SystemInfor((int)SYSTEMINFOR._CPUVccsa_VDD2, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.DDRRef7ToSMBVal[pos]);
                }
                    break;

                // PCH_VCCST
                case (int)SYSTEMINFOR._PCH_VDD2_VCCST:
                {
                    if (SystemInfor((int)SYSTEMINFOR._PCH_VDD2_VCCST, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.DDRRef8ToSMBVal[pos]);
                }
                    break;

                // VCORE Offset
                case (int)SYSTEMINFOR._VCORE_OFFSET:
                {
                    // The offset, a multiple of 100, is passed with the same selector number that
                    // getVol uses for this item.
                    if (SystemInfor((int)SYSTEMINFOR._VCORE_OFFSET, 0) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                }
                    break;
                    
                // VCE Offset
                case (int)SYSTEMINFOR._VCE_Voltage:
                {
                    if (SystemInfor((int)SYSTEMINFOR._VCE_Voltage, 0) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                }
                    break;

                // Dram Offset
                case (int)SYSTEMINFOR._Dram_Voltage:
                {
                    if (SystemInfor((int)SYSTEMINFOR._Dram_Voltage, 0) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                }
                    break;

                // PLL_Aux Offset
                case (int)SYSTEMINFOR._PLL_Voltage:
                {
                    if (SystemInfor((int)SYSTEMINFOR._PLL_Voltage,0) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                }
                    break;
                    
                // CPU SA Offset
                case (int)SYSTEMINFOR._CPUVccsa_Voltage:
                {
                    if (SystemInfor((int)SYSTEMINFOR._CPUVccsa_Voltage,0) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                }
                    break;
                    
                //PCH Offset
                case (int)SYSTEMINFOR._PCH_Voltage:
                {
                    if (SystemInfor((int)SYSTEMINFOR._PCH_Voltage, 0) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                }
                    break;
            }
        }
        /// <summary>
        /// Returns the board's label for an item. An empty string means the item is not offered,
        /// and buildTable, getVol and setVol check for it before building, reading or writing. The
        /// text need not match the member name: _GT_Voltage returns "SA voltage", and _SA_VDD2
        /// returns "GT voltage" when sMB contains Z1.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string str = "";
            byte reg;
            switch (info)
            {
                case (int)SYSTEMINFOR._CPU_Brand:       str = "Intel"; break;   // intel
                case (int)SYSTEMINFOR._MB_Manufacturer: str = sMB;     break;
                case (int)SYSTEMINFOR._CPU_Type:        str = "Intel"; break;   // intel
                case (int)SYSTEMINFOR._Product_Line:    str = sMB;     break;
                case (int)SYSTEMINFOR._SIO_Vendor:      str = "Nuvoton"; break;   //"Nuvoton"
                case (int)SYSTEMINFOR._SIO_Type:        str = "NCT6793D"; break;   //"NCT6793D"
                // Empty when the CPU mailbox is locked; otherwise "Ring Ratio" only if the last
                // vt.Multiplier entry is 83. This reads vt.Multiplier, so the CPU ratio table must
                // be built before this item is queried, or the indexer throws.
                case (int)SYSTEMINFOR._PLL_Function:    str = (this.CPU.LockMailBox()) ? "" : (vt.Multiplier[vt.Multiplier.Count - 1] == 83) ? "Ring Ratio" : ""; break;
                case (int)SYSTEMINFOR._CPU_Multiplier:  str = "CPU Ratio"; break;
                case (int)SYSTEMINFOR._GT_Gear_Ratio:   str = "1";         break;
                case (int)SYSTEMINFOR._iGPU_Gear_Ratio: str = "1";         break;
                // The base clock, CPU VCore, _SA_VDD2 and _GT_Display items are offered only when
                // sMB contains "Z1".
                case (int)SYSTEMINFOR._Base_Frequency:  str = (sMB.Contains("Z1")) ? "Base Clock (MHz)" : ""; break;
                case (int)SYSTEMINFOR._Bclk_Gear_Ratio: str = "1";         break;
                case (int)SYSTEMINFOR._Bclk_PLL:        str = "1";         break;
                case (int)SYSTEMINFOR._CPU_VCore:       str = (sMB.Contains("Z1")) ? "CPU Core voltage" : ""; break;
                case (int)SYSTEMINFOR._GT_Voltage:      str = "SA voltage";    break;
                case (int)SYSTEMINFOR._CPUIO_Voltage:   str = "IO voltage";     break;
                case (int)SYSTEMINFOR._PLLOC_Voltage:   str = "";          break;
                case (int)SYSTEMINFOR._GTOC_Voltage:    str = "PLL OC voltage";         break;
                case (int)SYSTEMINFOR._DRAM_Voltage:    str = "DRAM voltage";   break;
                case (int)SYSTEMINFOR._DDR_VREF:        str = "DDR VREF";       break;
                case (int)SYSTEMINFOR._A_VDD2:          str = "";               break;
                case (int)SYSTEMINFOR._B_VDD2:          str = "";               break;
                case (int)SYSTEMINFOR._C_VDD2:          str = "";               break;
                case (int)SYSTEMINFOR._PCH_VDD2:        str = "";               break;
                case (int)SYSTEMINFOR._SA_VDD2:         str = (sMB.Contains("Z1")) ? "GT voltage" : ""; break;
                case (int)SYSTEMINFOR._Rail_VDD2:       str = "";               break;
                case (int)SYSTEMINFOR._CPUVccsa_VDD2:   str = "PCH voltage";    break;
                case (int)SYSTEMINFOR._PCH_VDD2_VCCST:  str = "ST PLL Voltage"; break;
                case (int)SYSTEMINFOR._VCORE_OFFSET:    str = "";               break;
                case (int)SYSTEMINFOR._VCE_Voltage:     str = "";               break;
                case (int)SYSTEMINFOR._Dram_Voltage:    str = "";               break;
                case (int)SYSTEMINFOR._PLL_Voltage:     str = "";               break;
                case (int)SYSTEMINFOR._CPUVccsa_Voltage:str = "";               break;
                case (int)SYSTEMINFOR._PCH_Voltage:     str = "";               break;
                case (int)SYSTEMINFOR._HW_MONITOR1:     str = "GT voltage";     break;//Level0
                case (int)SYSTEMINFOR._HW_MONITOR2:     str = "DRAM voltage";   break;//Level1
                case (int)SYSTEMINFOR._HW_MONITOR3:     str = "CPU IO voltage"; break;//Level2
                case (int)SYSTEMINFOR._HW_MONITOR4:     str = "CPU SA voltage"; break;//Level3
                case (int)SYSTEMINFOR._HW_MONITOR5:     str = ""; break;//Level4
                case (int)SYSTEMINFOR._HW_MONITOR6:     str = ""; break;//Level5
                case (int)SYSTEMINFOR._HW_MONITOR7:     str = ""; break;//Level6
                case (int)SYSTEMINFOR._CPU_TVB_flag: str = ""; break;
                case (int)SYSTEMINFOR._CPU_Fan_Speed1: str = "CPU fan 1"; break;
                case (int)SYSTEMINFOR._CPU_Fan_Speed2: str = "CPU fan 2"; break;
                case (int)SYSTEMINFOR._SYS_Fan_Speed1: str = "SYS fan 1"; break;
                case (int)SYSTEMINFOR._SYS_Fan_Speed2: str = "SYS fan 2"; break;
                case (int)SYSTEMINFOR._SYS_Fan_Speed3: str = "SYS fan 3"; break;
                case (int)SYSTEMINFOR._SYS_Fan_Speed4: str = ""; break;
                case (int)SYSTEMINFOR._Voltage_Display: str = "1"; break;
                case (int)SYSTEMINFOR._GT_Display: str = (sMB.Contains("Z1")) ? "1" : ""; break;
                case (int)SYSTEMINFOR._CPUIO_Display: str = "1"; break;
                case (int)SYSTEMINFOR._iGPU: str = "CPU"; break;
                case (int)SYSTEMINFOR._DDR_Topology: str = "System"; break;
                case (int)SYSTEMINFOR._DDR_Data: str = ""; break;
                case (int)SYSTEMINFOR._VENDOR_INTEL: str = "Intel"; break;
                case (int)SYSTEMINFOR._HDAudio_device: str = "Realtek"; break;
                case (int)SYSTEMINFOR._Graphic_VID:
                {
                    // Bit 7 of the byte from get_NewBios sets the flag: a byte of 0x80 or more
                    // gives "1".
                    reg = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    str = (byte)((reg >> 7)) == 1 ? "1" : "";
                    
                }
                    break;
                case (int)SYSTEMINFOR._PCH_Type:
                {
                    reg = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Only bit 6 of the get_NewFlag byte is kept, so after the shift the test
                    // checks exactly whether that bit is set.
                    reg = (byte) (reg & 0x40);
                    str = (byte)((reg >> 6)) == 1 ? "1" : "";
                }
                    break;
            }
            return str;
        }
    }
}
