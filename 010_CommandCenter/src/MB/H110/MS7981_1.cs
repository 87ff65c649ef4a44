/*
 * Reads and sets board voltages, ratios and offsets as positions in lookup tables. The constructor
 * fills the vt lists through buildTable. Most lists pair values, held at 100000 times the figure
 * getVol returns, with a parallel list of register codes written by Class_MSISMBService.ByteWrite.
 * getVol reads a register or helper and maps the result to a table index, and setVol writes the
 * entry at an index. getVolDefault, IsWarningLevel and getWarningLevel turn indices into defaults
 * and warning bounds. SystemInfor returns an empty string for unsupported and other text for
 * supported, and most build, read and write paths check it first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.MemoryMappedFiles;
using System.Threading.Tasks;

namespace CommandCenter.MB.H110
{
#region MS7981_1H110
    /// <summary>
    /// Board-specific Mainboard override. The m_* fields cache the last value read for each
    /// channel. getVol refreshes a field only when bHWAction is true and the channel's SystemInfor
    /// flag is non-empty; otherwise it returns what the field already holds. Indices passed to and
    /// from callers are positions in the vt lists, so a channel's table must be built before any
    /// read, write or warning query uses it.
    /// </summary>
    class MS7981_1 : Mainboard
    {
        /// <summary>
        /// Slave address and register pairs for each adjustable channel, used with ByteRead,
        /// ByteWrite or the isl95858 helper. Several channels share one slave and differ by
        /// register: 0x20 serves VOL2, VOL3 and REFVOL8 on registers 1, 2 and 3, and 0x26, 0x28 and
        /// 0x2A are split the same way. C# allows the duplicate values, and every use here goes
        /// through an (int) cast, so the duplicates never need to be told apart by name.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x80,
            VOL1_PORT = 0x0,
            VOL2_SLV = 0x20,
            VOL2_PORT = 0x1,
            VOL3_SLV = 0x20,
            VOL3_PORT = 0x2,
            VOL4_SLV = 0x2A,
            VOL4_PORT = 0x2,
            VOL5_SLV = 0x26,
            VOL5_PORT = 0x3,
            VOL6_SLV = 0x26,
            VOL6_PORT = 0x1,
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x3,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x1,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x2,
            REFVOL4_SLV = 0x2A,
            REFVOL4_PORT = 0x1,
            REFVOL5_SLV = 0x80,
            REFVOL5_PORT = 0x1,
            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 0x3,
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x2,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x3,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }

        /// <summary>
        /// Warning limits in the same scaled units as the vt tables, so Vol1_Upper 136000
        /// corresponds to 1.36 after getVol's division by 100000. FSB is tested against both of its
        /// bounds. Voltage and offset entries are tested against their Upper value alone, and the
        /// limit itself already counts as a warning.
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
            VolOffset6_Lower = 0
        }

        /// <summary>
        /// The order of steps matters. read_INI and bSupportISL are set before the tables are
        /// built, because the voltage read and write paths consult both, and a table builder may
        /// call getVol while it runs.
        /// </summary>
        public MS7981_1()
        {
            // Holds the VOL section flags. setVol writes them as "on" after a software CPU or GT
            // voltage change, and getVol checks them to decide whether to ask the BIOS data
            // service for the current value. The file sits under the directory held in
            // MOTHERBOARD_VARIABLE.strWindir.
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            // Probed once at construction. When it is true, CPU core and GT voltages go through
            // isl95858.getVolReg and setVolReg using the raw table value. The BIOS data lookup and
            // the setVol1 and setGTVol helpers are then skipped.
            bSupportISL = isl95858.CheckSupport((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
            // Each index is logged by its SYSTEMINFOR name and then handed to buildTable.
            // buildTable's switch picks the table to fill for that key, and an index that matches
            // no case builds nothing.
            Action<int> action = delegate (int i)
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            };
            int from = 0;
            int to = 28;
            // Runs indices 0 to 27, since the upper bound 28 is exclusive. Indices run on pool
            // threads in no fixed order, and Parallel.For returns only after all of them have
            // finished. The fan fields below are therefore set after every buildTable call has
            // ended.
            Parallel.For(from, to, action);

            // Board-specific values for the system temperature reading and two system fan
            // channels, each with a bank, a speed value and defaults. These are plain assignments
            // and do not touch hardware here.
            nSystemp = 0x92;
            nSysFan1 = 0xC0;
            nSysFan2 = 0xC4;
            nSysFan1_Bank = 1;
            nSysFan2_Bank = 3;
            nSysFan1_Speed = 0x01;
            nSysFan2_Speed = 0x11;
            nDefaultSysFan_1 = 0x00;
            nDefaultSysFan_2 = 0x12;
            nDefaultSysFanSpeed_1 = 0x36;
            nDefaultSysFanSpeed_2 = 0x38;
        }
        /// <summary>
        /// Both fan overrides forward to Class_PELRAVELSuperIOService. The end call returns that
        /// service's bool result unchanged.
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
        /// Returns a channel's value divided by 100000 and reports its table index through pos1.
        /// pos1 starts at 0 and can end as -1 when a value read from hardware is not in the table.
        /// Each case follows one pattern: with bHWAction and a non-empty support flag, it reads
        /// hardware, looks up the raw code or value in the matching vt list and refreshes the m_*
        /// cache. Without them it returns the cache. A Vol with no case returns 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float result = 0;
            byte gtvol = 0;
            pos1 = 0;
            // list and isRead are filled only by the two GetBIOSC calls in the CPU core and GT
            // cases.
            List<string> list = new List<string>();
            bool isRead = false;

            switch (Vol)
            {
                // Ring ratio case. pos1 becomes the ring ratio's index, and result takes that
                // index rather than a voltage, so after the final division an index of 5 returns
                // 0.00005. Callers wanting the index read pos1. Ratios reported as 0 or 83 are
                // looked up as -1.
                case (int)SYSTEMINFOR.nVol3:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Support_RingRatio) != String.Empty)
                            {
                                float RingRatio = getRingsetMutilper(true);
                                RingRatio = (RingRatio == 0 || RingRatio == 83) ? -1 : RingRatio;
                                pos1 = vt.RingRatio.IndexOf(RingRatio);
                            }
                        }
                        result = pos1;
                    }
                    break;
                // CPU core voltage comes from one of three sources: the ISL register, the BIOS
                // setup value or getVCoreOffset. The BIOS value is consulted only while the INI
                // CPU flag is not "on". Once setVol has written a software voltage, the flag is
                // set and getVCoreOffset is used instead.
                case (int)SYSTEMINFOR.nVol6:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Support_SET_CPU_VOLTAGE) != String.Empty)
                            {
                                if (bSupportISL == true)
                                {
                                    // The ISL reading is used as it is. If it is not an exact Vol1
                                    // entry, pos1 becomes -1 while m_Vol1 keeps the raw reading.
                                    m_Vol1 = (long)isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                                    pos1 = vt.Vol1.IndexOf(m_Vol1);
                                }
                                else
                                {
                                    if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                                    {
                                        // The setup item name includes its trailing space. isRead,
                                        // set by this call, decides whether the returned string is
                                        // parsed or getVCoreOffset is used.
                                        String BIOSC0C = Class_MSIBIOSDataService.GetBIOSC(ref list,
                                            "CPU Core Voltage ",
                                            "Overclocking",
                                            ref isRead, "false", "", 1);
                                        if (isRead)
                                        {
                                            try
                                            {
                                                int k = (int)Class_LogMessage.StringToInt(BIOSC0C);
                                                // The parsed number is scaled by 100 into table
                                                // units, so 1200 becomes 120000 and is returned as
                                                // 1.2. Zero, a negative number or any exception
                                                // during parsing falls back to getVCoreOffset.
                                                m_Vol1 = (k > 0) ? k * 100 : getVCoreOffset();
                                            }
                                            catch (Exception e)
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
                                    // Nearby Compare
                                    pos1 = vt.Vol1.IndexOf((long)(int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                                    // The value is snapped to the Vol1 entry that
                                    // GetVoltageDiscount ranks first against it, and m_Vol1
                                    // becomes that entry, so the cache holds a table value
                                    // afterwards. The bounds test guards the indexer should
                                    // IndexOf return -1. An empty Vol1 would make First throw
                                    // InvalidOperationException.
                                    if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                    {
                                        m_Vol1 = vt.Vol1[pos1];
                                    }
                                }
                            }
                        }
                        result = m_Vol1;
                    }
                    break;
                case (int)SYSTEMINFOR.nVol7:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Support_SET_SA_VOLTAGE) != String.Empty)
                            {
                                // A raw 0 is read as code 0x80, the form the Vol2 table stores.
                                // Register 0 therefore lands on index 45, the 105000 entry. setVol
                                // does the reverse and writes 0 for code 0x80.
                                gtvol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x01));
                                if (gtvol == 0x00)
                                    gtvol = 0x80;
                                pos1 = vt.Vol2ToSMBVal.IndexOf(gtvol);
                                // When the code is absent from Vol2ToSMBVal, pos1 is -1 and m_Vol2
                                // keeps its previous value. The same holds for every table lookup
                                // below.
                                if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                                {
                                    m_Vol2 = vt.Vol2[pos1];
                                }
                            }
                        }
                        result = m_Vol2;
                    }
                    break;
                case (int)SYSTEMINFOR.nVol8:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.nVol8) != String.Empty)
                            {
                                // Here the mapping runs the other way: a raw 0x80 is treated as
                                // code 0, which Vol3 lists at index 35 with value 95000. nVol9,
                                // nVol10, nVol11 and reference channels 1, 4, 6 and 8 use this
                                // 0x80-to-0 rule. nRefVol2, nRefVol3 and nRefVol7 use the
                                // 0-to-0x80 rule, like nVol7.
                                gtvol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, 0x2));
                                if (gtvol == 0x80)
                                    gtvol = 0x00;
                                pos1 = vt.Vol3ToSMBVal.IndexOf(gtvol);
                                if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                                {
                                    m_Vol3 = vt.Vol3[pos1];
                                }
                            }
                        }
                        result = m_Vol3;
                    }
                    break;
                case (int)SYSTEMINFOR.nVol9:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.nVol9) != String.Empty)
                            {
                                // Code 0 sits at index 40 of Vol4 with value 100000. Codes 168
                                // down to 129 fill the 60000 to 99000 entries below it.
                                gtvol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x2));
                                if (gtvol == 0x80)
                                    gtvol = 0x00;
                                pos1 = vt.Vol4ToSMBVal.IndexOf(gtvol);
                                if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                                {
                                    m_Vol4 = vt.Vol4[pos1];
                                }
                            }
                        }
                        result = m_Vol4;
                    }
                    break;
                case (int)SYSTEMINFOR.nVol10:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.nVol10) != String.Empty)
                            {
                                // Code 0 sits at index 60 of Vol5 with value 120000.
                                gtvol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 0x03));
                                if (gtvol == 0x80)
                                    gtvol = 0x00;
                                pos1 = vt.Vol5ToSMBVal.IndexOf(gtvol);
                                if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                {
                                    m_Vol5 = vt.Vol5[pos1];
                                }
                            }
                        }
                        result = m_Vol5;
                    }
                    break;
                case (int)SYSTEMINFOR.nVol11:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.nVol11) != String.Empty)
                            {
                                // Vol6 has 46 entries. Codes 143 to 129 give 135000 to 149000,
                                // then codes 0 to 30 give 150000 to 180000, so a raw 0 maps to
                                // index 15. buildRefVolTable2 and the stepped write in setVol both
                                // read this index.
                                gtvol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, 0x01));
                                if (gtvol == 0x80)
                                    gtvol = 0x00;
                                pos1 = vt.Vol6ToSMBVal.IndexOf(gtvol);
                                if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                                {
                                    m_Vol6 = vt.Vol6[pos1];
                                }
                            }
                        }
                        result = m_Vol6;
                    }
                    break;
                case (int)SYSTEMINFOR.nRefVol1:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.nRefVol1) != String.Empty)
                            {
                                // DDRRef spans 124000 to 249000 for codes 254 down to 129, and
                                // 250000 to 377000 for codes 0 to 127. Code 0 is at index 126.
                                gtvol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                                if (gtvol == 0x80)
                                    gtvol = 0x00;
                                pos1 = vt.DDRRefToSMBVal.IndexOf(gtvol);
                                if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                {
                                    m_RefVol1 = vt.DDRRef[pos1];
                                }
                            }
                        }
                        result = m_RefVol1;
                    }
                    break;
                case (int)SYSTEMINFOR.nRefVol2:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.nRefVol2) != String.Empty)
                            {
                                // A raw 0 becomes code 0x80, the first entry of DDRRef2's upper
                                // half. Its value is MidVol from buildRefVolTable2, half the Vol6
                                // reading at build time.
                                gtvol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                                if (gtvol == 0x00)
                                    gtvol = 0x80;
                                pos1 = vt.DDRRef2ToSMBVal.IndexOf(gtvol);
                                if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                {
                                    m_RefVol2 = vt.DDRRef2[pos1];
                                }
                            }
                        }
                        result = m_RefVol2;
                    }
                    break;
                case (int)SYSTEMINFOR.nRefVol3:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.nRefVol3) != String.Empty)
                            {
                                // Reads the REFVOL3 register but looks it up in the DDRRef2
                                // tables, storing the entry in m_RefVol3. setVol writes nRefVol3
                                // from the same tables.
                                gtvol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                                if (gtvol == 0x00)
                                    gtvol = 0x80;
                                pos1 = vt.DDRRef2ToSMBVal.IndexOf(gtvol);
                                if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                {
                                    m_RefVol3 = vt.DDRRef2[pos1];
                                }
                            }
                        }
                        result = m_RefVol3;
                    }
                    break;
                case (int)SYSTEMINFOR.nRefVol4:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.nRefVol4) != String.Empty)
                            {
                                // DDRRef4 has the same layout as Vol4, so code 0 is index 40 with
                                // value 100000.
                                gtvol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                                if (gtvol == 0x80)
                                    gtvol = 0x00;
                                pos1 = vt.DDRRef4ToSMBVal.IndexOf(gtvol);
                                if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                                {
                                    m_RefVol4 = vt.DDRRef4[pos1];
                                }
                            }
                        }
                        result = m_RefVol4;
                    }
                    break;
                case (int)SYSTEMINFOR.nRefVol5:
                    {
                        if (bHWAction)
                        {
                            // GT voltage mirrors the CPU core case. It uses the ISL register when
                            // supported. Otherwise it uses the BIOS value while the INI GPU flag
                            // is not "on", and getGTOffset after that. The result is then snapped
                            // to the DDRRef5 entry ranked first by GetVoltageDiscount.
                            if (SystemInfor((int)SYSTEMINFOR.Support_SET_CPU_GT_VOLTAGE) != String.Empty)
                            {
                                if (bSupportISL == true)
                                {
                                    m_RefVol5 = (long)isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                                    pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                                }
                                else
                                {
                                    if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                                    {
                                        String BIODAB0 = Class_MSIBIOSDataService.GetBIOSC(ref list,
                                            "CPU GT Voltage ",
                                            "Overclocking",
                                            ref isRead, "false", "", 1);
                                        if (isRead)
                                        {
                                            try
                                            {
                                                int k = (int)Class_LogMessage.StringToInt(BIODAB0);
                                                // A parsed 1000 becomes 100000 and is returned as
                                                // 1.0. A non-positive result or any exception falls
                                                // back to getGTOffset.
                                                m_RefVol5 = (k > 0) ? k * 100 : getGTOffset();
                                            }
                                            catch (Exception e)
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
                                    // Nearby compare
                                    pos1 = vt.DDRRef5.IndexOf((long)(int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                                    if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                    {
                                        m_RefVol5 = vt.DDRRef5[pos1];
                                    }
                                }
                            }
                        }
                        result = m_RefVol5;
                    }
                    break;
                case (int)SYSTEMINFOR.nRefVol6:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Support_SET_SKLH_VOLTAGE) != String.Empty)
                            {
                                // DDRRef6 uses the Vol4 layout: code 0 at index 40, value 100000.
                                gtvol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                                if (gtvol == 0x80)
                                    gtvol = 0x00;
                                pos1 = vt.DDRRef6ToSMBVal.IndexOf(gtvol);
                                if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                                {
                                    m_RefVol6 = vt.DDRRef6[pos1];
                                }
                            }
                        }
                        result = m_RefVol6;
                    }
                    break;
                case (int)SYSTEMINFOR.nRefVol7:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.nRefVol7) != String.Empty)
                            {
                                // DDRRef7 lists codes 40 down to 1, then 128 to 228. A raw 0 is
                                // turned into 0x80 and lands on index 40, value 100000.
                                gtvol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                                if (gtvol == 0x00)
                                    gtvol = 0x80;
                                pos1 = vt.DDRRef7ToSMBVal.IndexOf(gtvol);
                                if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                                {
                                    m_RefVol7 = vt.DDRRef7[pos1];
                                }
                            }
                        }
                        result = m_RefVol7;
                    }
                    break;
                case (int)SYSTEMINFOR.nRefVol8:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.nRefVol8) != String.Empty)
                            {
                                // DDRRef8 uses the Vol4 layout as well, with code 0 at index 40.
                                gtvol = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                                if (gtvol == 0x80)
                                    gtvol = 0x00;
                                pos1 = vt.DDRRef8ToSMBVal.IndexOf(gtvol);
                                if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                                {
                                    m_RefVol8 = vt.DDRRef8[pos1];
                                }
                            }
                        }
                        result = m_RefVol8;
                    }
                    break;
                case (int)SYSTEMINFOR.nVolOffset1:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Support_SET_CPU_VoltageOffsetMode) != String.Empty)
                            {
                                // Offset channels read through getVolOffset with one selector per
                                // channel: 0 for offset 1, 2 for offset 2, 1 for offset 3, then 3,
                                // 4 and 5 for offsets 4 to 6. setVol passes the same selectors, so
                                // changing one side needs the other. The int-cast value is looked
                                // up directly, so with tables holding i*100 a reading of 2500
                                // gives pos1 25.
                                m_VolOffset1 = getVolOffset(0x0);
                                pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                            }
                        }
                        result = m_VolOffset1;
                    }
                    break;
                case (int)SYSTEMINFOR.nVolOffset2:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.nVolOffset2) != String.Empty)
                            {
                                m_VolOffset2 = getVolOffset(0x2);
                                pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                            }
                        }
                        result = m_VolOffset2;
                    }
                    break;
                case (int)SYSTEMINFOR.nVolOffset3:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.nVolOffset3) != String.Empty)
                            {
                                m_VolOffset3 = getVolOffset(0x1);
                                pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                            }
                        }
                        result = m_VolOffset3;
                    }
                    break;
                case (int)SYSTEMINFOR.nVolOffset4:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Support_AVX_VoltageOffset) != String.Empty)
                            {
                                m_VolOffset4 = getVolOffset(0x3);
                                pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                            }
                        }
                        result = m_VolOffset4;
                    }
                    break;
                case (int)SYSTEMINFOR.nVolOffset5:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Support_SET_DDR_Voltage_Offset) != String.Empty)
                            {
                                m_VolOffset5 = getVolOffset(0x4);
                                pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                            }
                        }
                        result = m_VolOffset5;
                    }
                    break;
                case (int)SYSTEMINFOR.nVolOffset6:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Support_SET_GT_Voltage_Offset) != String.Empty)
                            {
                                m_VolOffset6 = getVolOffset(0x5);
                                pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                            }
                        }
                        result = m_VolOffset6;
                    }
                    break;
                case (int)SYSTEMINFOR.nHWMVol1:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Support_Monitor_CPU_CORE) != String.Empty)
                            {
                                // Monitor readings are stored unscaled and multiplied by 100
                                // before the common division, a net division by 1000, so a reading
                                // of 1250 returns 1.25. This CPU core read is the only monitor
                                // taken once; the others retry.
                                m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                            }
                        }
                        result = (float)m_HWVol1 * 100;
                    }
                    break;
                case (int)SYSTEMINFOR.nHWMVol2:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Support_Monitor_PCH_CORE) != String.Empty)
                            {
                                int iRetryCount = 0;
                                // The loop retries while the reading is zero or negative and
                                // breaks once the counter has passed 5. It makes at most seven
                                // reads, and a reading that stays non-positive is returned as it
                                // is. PCH and 12V readings are doubled before being stored, so 600
                                // returns 1.2.
                                do
                                {
                                    m_HWVol2 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                                    if (iRetryCount > 5)
                                        break;
                                    else
                                        iRetryCount++;
                                } while (m_HWVol2<=0);
                            }
                        }
                        result = (float)m_HWVol2 * 100;
                    }
                    break;

                case (int)SYSTEMINFOR.nHWMVol3:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Support_Monitor_CPU_GT) != String.Empty)
                            {
                                int iRetryCount = 0;
                                do
                                {
                                    // The CPU GT, 5V and 3V monitor cases all read selector 0x86
                                    // with the same retry loop.
                                    m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                    if (iRetryCount > 5)
                                        break;
                                    else
                                        iRetryCount++;
                                } while (m_HWVol3 <= 0);

                            }
                        }
                        result = (float)m_HWVol3 * 100;
                    }
                    break;

                case (int)SYSTEMINFOR.nHWMVol4:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Support_Monitor_DRAM) != String.Empty)
                            {
                                int iRetryCount = 0;
                                do
                                {
                                    // DRAM monitoring reads selector 0x8A with no doubling.
                                    m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                                    if (iRetryCount > 5)
                                        break;
                                    else
                                        iRetryCount++;
                                } while (m_HWVol4 <= 0);
                            }
                        }
                        result = (float)m_HWVol4 * 100;
                    }
                    break;
                case (int)SYSTEMINFOR.nHWMVol5:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Support_Monitor_By12V) != String.Empty)
                            {
                                int iRetryCount = 0;
                                do
                                {
                                    m_HWVol5 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                                    if (iRetryCount > 5)
                                        break;
                                    else
                                        iRetryCount++;
                                } while (m_HWVol5 <= 0);
                            }
                        }
                        result = (float)m_HWVol5 * 100;
                    }
                    break;

                case (int)SYSTEMINFOR.nHWMVol6:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Support_Monitor_By5V) != String.Empty)
                            {
                                int iRetryCount = 0;
                                do
                                {
                                    m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                    if (iRetryCount > 5)
                                        break;
                                    else
                                        iRetryCount++;
                                } while (m_HWVol6 <= 0);
                            }
                        }
                        result = (float)m_HWVol6 * 100;
                    }
                    break;

                case (int)SYSTEMINFOR.nHWMVol7:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor((int)SYSTEMINFOR.Support_Monitor_By3V) != String.Empty)
                            {
                                int iRetryCount = 0;
                                do
                                {
                                    m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                    if (iRetryCount > 5)
                                        break;
                                    else
                                        iRetryCount++;
                                } while (m_HWVol7 <= 0);
                            }
                        }
                        result = (float)m_HWVol7 * 100;
                    }
                    break;
            }

            // Common scaling for every case: table units are divided by 100000. So 120000 returns
            // 1.2, and the -1 sentinels in Vol1 and DDRRef5 return -0.00001.
            result = result / 100000;
            return result;
        }

        /// <summary>
        /// Returns the table index a channel should reset to. It returns -1 when the key has no
        /// case or its default is not in the table. Most voltage defaults are the index of code 0
        /// or 0x80, whichever form getVol converts raw readings into for that table, so a reset and
        /// a later read agree on the same index.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double pos = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.nVol3://3
                    float DefaultRingMutilper = 0;
                    DefaultRingMutilper = getDefaultRingMutilper();
                    // Ring ratios of 0 or 83 give index 0 here. Other ratios are truncated to int
                    // before the lookup.
                    if (((int)DefaultRingMutilper) == 0 || ((int)DefaultRingMutilper == 83))
                    {
                        pos = 0.0;
                    }
                    else
                    {
                        pos = vt.RingRatio.IndexOf((int)DefaultRingMutilper);
                    }
                    break;
                case (int)SYSTEMINFOR.nVol5://4
                    int cpu = 0;
                    int turbo = 0;
                    // The default CPU ratio is the index of the maximum non-turbo ratio reported
                    // by Class_MSICPUService.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref cpu, ref turbo);
                    pos = vt.Multiplier.IndexOf(cpu);
                    break;
                case (int)SYSTEMINFOR.nVol2://0
                    if (SystemInfor((int)SYSTEMINFOR.Support_GT_Maximum) != String.Empty)
                    {
                        Int32 maxFrequency = 0;
                        // The value read through readMemory at that fixed address is matched as it
                        // is against GPURatio. A value not in the table leaves -1.
                        maxFrequency = Class_PELRAVELCommService.readMemory(0xFED15998);
                        pos = Convert.ToDouble(vt.GPURatio.IndexOf(maxFrequency));
                    }
                    break;

                #region Voltage
                case (int)SYSTEMINFOR.nVol6://6
                    {
                        // With buildVolTable1's -1 sentinel at index 0, DefalutVol becomes -1 and
                        // the default index is 0. 120000 is looked up only when the first entry is
                        // not negative.
                        long DefalutVol = 120000;
                        if (vt.Vol1[0] < 0)
                            DefalutVol = -1;
                        pos = vt.Vol1.IndexOf(DefalutVol);
                    }
                    break;
                case (int)SYSTEMINFOR.nVol7://7
                    // Code 0x80 is index 45 of Vol2, value 105000. The cases below give index 35
                    // (95000) for Vol3, 40 (100000) for Vol4, 60 (120000) for Vol5 and 15 (150000)
                    // for Vol6.
                    pos = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.nVol8://8
                    pos = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.nVol9://9
                    pos = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.nVol10://10
                    pos = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.nVol11://11
                    pos = vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.nRefVol1://13
                    // Code 0 is index 126 of DDRRef, value 250000.
                    pos = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.nRefVol2://14
                case (int)SYSTEMINFOR.nRefVol3://15
                    // Code 0x80 opens DDRRef2's upper half, so both reference channels reset to
                    // MidVol, half the Vol6 value when the table was built.
                    pos = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.nRefVol4://16
                    pos = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.nRefVol5://17
                    {
                        // Same sentinel rule as Vol1: a DDRRef5 built by buildRefVolTable5 starts
                        // with -1, which gives index 0.
                        long DefalutVol = 100000;
                        if (vt.DDRRef5[0] < 0)
                            DefalutVol = -1;
                        pos = vt.DDRRef5.IndexOf(DefalutVol);
                    }
                    break;
                case (int)SYSTEMINFOR.nRefVol6://18
                    pos = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.nRefVol7://19
                    // DDRRef7 stores 0x80 rather than 0, at index 40 with value 100000. DDRRef4, 6
                    // and 8 store code 0 at index 40 as well.
                    pos = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.nRefVol8://20
                    pos = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.nVolOffset1://23
                    // Every offset default is the index of 0 in VolOffset2. The offset builders
                    // all put i*100 at index i, so this is index 0 for each channel.
                    pos = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.nVolOffset2://24
                    pos = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.nVolOffset3://25
                    pos = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.nVolOffset4://26
                    pos = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.nVolOffset5://27
                    pos = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.nVolOffset6://28
                    pos = vt.VolOffset2.IndexOf(0);
                    break;
                #endregion
            }
            return pos;
        }
        /// <summary>
        /// Reports whether the value at index pos of the channel's table reaches its upper limit.
        /// For example, Vol1 index 153 holds 136000 and warns, while index 152 holds 135500 and
        /// does not. pos must be a valid index for that table, since it goes straight to the
        /// indexer. An unknown Vtype returns false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool Warning = false;
            switch (Vtype)
            {
                case INFORMATION.FSB://5
                    // FSB warns only outside the range 97 to 103; both bounds themselves pass.
                    if ((vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper) ||
                        (vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower))
                        Warning = true;
                    break;
                case INFORMATION.nVol6://6
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        Warning = true;
                    break;
                case INFORMATION.nVol7://7
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        Warning = true;
                    break;
                case INFORMATION.nVol8://8
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        Warning = true;
                    break;
                case INFORMATION.nVol9://9
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        Warning = true;
                    break;
                case INFORMATION.nVol10://10
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        Warning = true;
                    break;
                case INFORMATION.nVol11://11
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        Warning = true;
                    break;
                case INFORMATION.nRefVol1://13
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        Warning = true;
                    break;
                case INFORMATION.nRefVol2://14
                // nRefVol3 shares DDRRef2 and the 81000 limit with nRefVol2, matching how getVol
                // and setVol treat it.
                case INFORMATION.nRefVol3://15
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        Warning = true;
                    break;
                case INFORMATION.nRefVol4://16
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        Warning = true;
                    break;
                case INFORMATION.nRefVol5://17
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        Warning = true;
                    break;
                case INFORMATION.nRefVol6://18
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        Warning = true;
                    break;
                case INFORMATION.nRefVol7://19
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        Warning = true;
                    break;
                case INFORMATION.nRefVol8://20
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        Warning = true;
                    break;
                // Offset keys share tables. Offsets 1 and 2 test VolOffset2 against 5000, so index
                // 50 is the first warning. Offset 3 tests VolOffset3 against 10000 (index 100),
                // and offsets 4 to 6 test VolOffset4 against 20000 (index 200).
                case INFORMATION.nVolOffset1://23
                case INFORMATION.nVolOffset2://24
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        Warning = true;
                    break;
                case INFORMATION.nVolOffset3://25
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        Warning = true;
                    break;
                case INFORMATION.nVolOffset4://26
                case INFORMATION.nVolOffset5://27
                case INFORMATION.nVolOffset6://28
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        Warning = true;
                    break;
            }
            return Warning;
        }
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            String result;
            // Each case assigns its scratch variable before reading it, so reusing a name across
            // cases carries no value between them.
            int testcompare1, testcompare2, testcompare3, testcompare4, testcompare5, testcompare6, testcompare7, testcompare8, testcompare9, testcompare10, testcompare11, testcompare12, testcompare13, testcompare14;
            switch (Vtype)
            {
                #region FSB
                case (int)INFORMATION.FSB://5
                    // FSB uses the literals 97 and 103, the same numbers as FSB_Lower and
                    // FSB_Upper. When either is absent, the range widens to that end of the table.
                    minIndex = vt.FSB.IndexOf(97) > -1 ? vt.FSB.IndexOf(97) : 0;
                    maxIndex = vt.FSB.IndexOf(103) > -1 ? vt.FSB.IndexOf(103) : vt.FSB.Count - 1;
                    break;
                #endregion

                #region Voltage
                case (int)INFORMATION.nVol6://6
                    #region
                    // Upper Threshold
                    result = vt.Vol1.OrderBy(p => GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.Vol1_Upper), p)).First().ToString();
                    // 136000 is an exact Vol1 entry at index 153: the -1 sentinel, then 60000 plus
                    // 152 steps of 500. maxIndex is 153 when GetVoltageDiscount ranks the exact
                    // match first.
                    testcompare3 = (int)(Convert.ToDouble(result));
                    if (vt.Vol1.IndexOf(testcompare3) > -1)
                        maxIndex = vt.Vol1.IndexOf(testcompare3);
                    else
                    {
                        maxIndex = 0;
                    }
                    minIndex = 0;
                    break;
                #endregion
                case (int)INFORMATION.nVol7://7
                    #region
                    // Upper Threshold
                    result = vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First().ToString();
                    // 121000 is index 61 of Vol2: 45 low entries, then 105000 plus 16 steps of
                    // 1000.
                    testcompare4 = (int)(Convert.ToDouble(result));

                    if (vt.Vol2.IndexOf(testcompare4) > -1)
                    {
                        maxIndex = vt.Vol2.IndexOf(testcompare4);
                    }
                    else
                    {
                        maxIndex = 0;
                    }
                    minIndex = 0;
                    break;
                #endregion
                case (int)INFORMATION.nVol8://8
                    #region
                    // Upper Threshold
                    result = vt.Vol3.OrderBy(p => GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.Vol3_Upper), p)).First().ToString();
                    // 116000 is index 56 of Vol3: code 0 at index 35 is 95000, plus 21 steps.
                    testcompare5 = (int)(Convert.ToDouble(result));

                    if (vt.Vol3.IndexOf(testcompare5) > -1)
                        maxIndex = vt.Vol3.IndexOf(testcompare5);
                    else
                    {
                        maxIndex = 0;
                    }
                    minIndex = 0;
                    break;
                #endregion
                case (int)INFORMATION.nVol9://9
                    #region
                    // Upper Threshold
                    result = vt.Vol4.OrderBy(p => GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.Vol4_Upper), p)).First().ToString();
                    // 131000 is index 71 of Vol4: 100000 at index 40, plus 31 steps.
                    testcompare6 = (int)(Convert.ToDouble(result));

                    if (vt.Vol4.IndexOf(testcompare6) > -1)
                        maxIndex = vt.Vol4.IndexOf(testcompare6);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                #endregion
                case (int)INFORMATION.nVol10://10
                    #region
                    // Upper Threshold
                    result = vt.Vol5.OrderBy(p => GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.Vol5_Upper), p)).First().ToString();
                    // 131000 is index 71 of Vol5: 120000 at index 60, plus 11 steps.
                    testcompare7 = (int)(Convert.ToDouble(result));

                    if (vt.Vol5.IndexOf(testcompare7) > -1)
                        maxIndex = vt.Vol5.IndexOf(testcompare7);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                #endregion
                case (int)INFORMATION.nVol11://11
                    #region
                    // Upper Threshold
                    result = vt.Vol6.OrderBy(p => GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.Vol6_Upper), p)).First().ToString();
                    // 180000 is the last Vol6 entry, index 45.
                    testcompare8 = (int)(Convert.ToDouble(result));

                    if (vt.Vol6.IndexOf(testcompare8) > -1)
                        maxIndex = vt.Vol6.IndexOf(testcompare8);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                #endregion
                case (int)INFORMATION.nRefVol1://13
                    #region
                    // Upper Threshold
                    result = vt.DDRRef.OrderBy(p => GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.RefVol_Upper), p)).First().ToString();
                    // 281000 is index 157 of DDRRef: 250000 at index 126, plus 31 steps.
                    testcompare9 = (int)(Convert.ToDouble(result));

                    if (vt.DDRRef.IndexOf(testcompare9) > -1)
                        maxIndex = vt.DDRRef.IndexOf(testcompare9);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                #endregion
                case (int)INFORMATION.nRefVol2://14
                case (int)INFORMATION.nRefVol3://15
                    #region
                    // Upper Threshold
                    result = vt.DDRRef2.OrderBy(p => GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.RefVol2_Upper), p)).First().ToString();
                    // The index depends on the midpoint chosen at build time. With MidVol 60000
                    // the lower half has 96 entries, and 81000 is 42 steps of 500 into the upper
                    // half, so it sits at index 138.
                    testcompare10 = (int)(Convert.ToDouble(result));
                    if (vt.DDRRef2.IndexOf(testcompare10) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(testcompare10);
                    else
                    {
                        maxIndex = 0;
                    }
                    minIndex = 0;
                    break;
                #endregion
                case (int)INFORMATION.nRefVol4://16
                    #region
                    // Upper Threshold
                    result = vt.DDRRef4.OrderBy(p => GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.RefVol4_Upper), p)).First().ToString();
                    // 131000 is index 71, as in Vol4.
                    testcompare11 = (int)(Convert.ToDouble(result));

                    if (vt.DDRRef4.IndexOf(testcompare11) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(testcompare11);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                #endregion
                case (int)INFORMATION.nRefVol5://17
                    #region
                    // Upper Threshold
                    result = vt.DDRRef5.OrderBy(p => GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.RefVol5_Upper), p)).First().ToString();
                    // 136000 is index 153, as in Vol1.
                    testcompare12 = (int)(Convert.ToDouble(result));

                    if (vt.DDRRef5.IndexOf(testcompare12) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(testcompare12);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                #endregion
                case (int)INFORMATION.nRefVol6://18
                    #region
                    // Upper Threshold
                    result = vt.DDRRef6.OrderBy(p => GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.RefVol6_Upper), p)).First().ToString();
                    // 131000 is index 71 in DDRRef6.
                    testcompare13 = (int)(Convert.ToDouble(result));

                    if (vt.DDRRef6.IndexOf(testcompare13) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(testcompare13);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                #endregion
                case (int)INFORMATION.nRefVol7://19
                    #region
                    // Upper Threshold
                    result = vt.DDRRef7.OrderBy(p => GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.RefVol7_Upper), p)).First().ToString();
                    // 121000 is index 61 of DDRRef7: 100000 at index 40, plus 21 steps.
                    testcompare14 = (int)(Convert.ToDouble(result));

                    if (vt.DDRRef7.IndexOf(testcompare14) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(testcompare14);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                #endregion
                case (int)INFORMATION.nRefVol8://20
                    #region
                    // Upper Threshold
                    result = vt.DDRRef8.OrderBy(p => GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.RefVol8_Upper), p)).First().ToString();
                    // 131000 is index 71 in DDRRef8.
                    testcompare1 = (int)(Convert.ToDouble(result));

                    if (vt.DDRRef8.IndexOf(testcompare1) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(testcompare1);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                #endregion
                case (int)INFORMATION.nVolOffset1: //23
                case (int)INFORMATION.nVolOffset2://24
                    #region
                    // Upper Threshold
                    result = vt.VolOffset1.OrderBy(p => GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.VolOffset2_Upper), p)).First().ToString();
                    // Offsets 1 and 2 search VolOffset1 for 5000, found at index 50. With no
                    // match, the whole table up to index 990 is allowed.
                    testcompare2 = (int)(Convert.ToDouble(result));

                    if (vt.VolOffset1.IndexOf(testcompare2) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(testcompare2);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                #endregion
                case (int)INFORMATION.nVolOffset3://25
                    #region
                    // Upper Threshold
                    result = vt.VolOffset3.OrderBy(p => GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.VolOffset3_Upper), p)).First().ToString();
                    // 10000 is index 100 of VolOffset3.
                    testcompare4 = (int)(Convert.ToDouble(result));

                    if (vt.VolOffset3.IndexOf(testcompare4) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(testcompare4);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                #endregion
                case (int)INFORMATION.nVolOffset4://26
                case (int)INFORMATION.nVolOffset5://27
                case (int)INFORMATION.nVolOffset6://28
                    #region
                    // Upper Threshold
                    result = vt.VolOffset4.OrderBy(p => GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.VolOffset4_Upper), p)).First().ToString();
                    // 20000 is index 200 of VolOffset4, shared by offsets 4 to 6.
                    testcompare5 = (int)(Convert.ToDouble(result));

                    if (vt.VolOffset4.IndexOf(testcompare5) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(testcompare5);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
                #endregion
                #endregion
            }
        }
        /// <summary>
        /// Vol1 is a value-only list: a -1 sentinel at index 0, then 60000 to 155000 in steps of
        /// 500, 192 entries in all. The core voltage is written by value through isl95858 or
        /// setVol1. The loop stops on exact equality with MAX, so MIN, MAX and the step must keep
        /// MAX reachable or the loop will not end.
        /// </summary>
        private void buildVolTable1()
        {
            long MIN = 60000, MAX = 155000, volValue = 0;
            int i = 0;
            vt.Vol1.Add(-1);
            do
            {
                volValue = MIN + 500 * i;
                vt.Vol1.Add(volValue);
                i++;
            } while (volValue != MAX);
        }
        /// <summary>
        /// Builds Vol2 and its code list together. Codes 45 down to 1 give 60000 to 104000, then
        /// codes 128 to 223 give 105000 to 200000, at 1000 per code. (i - 45) * 44000 / -44 equals
        /// (45 - i) * 1000, so code 10 yields 95000. Both lists must be appended in the same order,
        /// because one index is used for both.
        /// </summary>
        private void buildVolTable2()
        {
            int i = 45;
            for (; !(i < 1); i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(60000 + (uint)Math.Abs((i - 45) * 44000 / -44));
            }
            i = 128;
            for (; !(i > 223); i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(105000 + (uint)Math.Abs((i - 128) * 95000 / 95));
            }
        }
        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000, and codes 0 to 105 give 95000 to 200000. That
        /// is 141 entries, with code 0 at index 35.
        /// </summary>
        private void buildVolTable3()
        {
            int i = 163;
            for (; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + Math.Abs((i - 163) * 34000 / -34));
            }

            for (i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs(i * 105000 / 105));
            }
        }
        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000, then codes 0 to 100 give 100000 to 200000,
        /// with code 0 at index 40. buildRefVolTable4, 6 and 8 use this same layout.
        /// </summary>
        private void buildVolTable4()
        {
            int i = 168;
            for (; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
            }
            for (i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }
        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000, and codes 0 to 80 give 120000 to 200000.
        /// Code 0 is at index 60.
        /// </summary>
        private void buildVolTable5()
        {
            int i = 188;
            for (; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs((i - 188) * 59000 / -59));
            }
            for (i = 0; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs(i * 80000 / 80));
            }
        }
        /// <summary>
        /// buildRefVolTable2 reads this table to place DDRRef2's midpoint. For example, code 5 is
        /// index 20 with value 155000.
        /// </summary>
        private void buildVolTable6()
        {
            int i = 143;
            for (; i >= 129; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(135000 + Math.Abs((i - 143) * 14000 / -14));
            }
            for (i = 0; i <= 30; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(150000 + Math.Abs(i * 30000 / 30));
            }
        }
        /// <summary>
        /// Each offset table maps index i to code i and value i*100, from 0 to 99000 in 991
        /// entries, so index and code are the same number. The six offset builders differ only in
        /// the vt lists they fill.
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
        /// Fills the vt lists for one key and is called once per index by the constructor, possibly
        /// on several threads at once. The GPU, ring and CPU ratio tables are built only while
        /// empty, so a repeat call leaves them alone. FSB and most voltage builders append on every
        /// call. Voltage tables are built only when SystemInfor reports the channel as supported.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)INFORMATION.nVol2://0
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)INFORMATION.nVol3://3
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)INFORMATION.nVol5://4
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)INFORMATION.FSB:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)INFORMATION.nVol6://6
                    if (SystemInfor((int)INFORMATION.Support_SET_CPU_VOLTAGE) != string.Empty)
                        buildVolTable1();
                    break;
                case (int)INFORMATION.nVol7://7
                    if (SystemInfor((int)INFORMATION.Support_SET_SA_VOLTAGE) != string.Empty)
                        buildVolTable2();
                    break;
                case (int)INFORMATION.nVol8://8
                    if (SystemInfor((int)INFORMATION.nVol8) != string.Empty)
                        buildVolTable3();
                    break;
                case (int)INFORMATION.nVol9://9
                    if (SystemInfor((int)INFORMATION.nVol9) != string.Empty)
                        buildVolTable4();
                    break;
                case (int)INFORMATION.nVol10://10
                    if (SystemInfor((int)INFORMATION.nVol10) != string.Empty)
                        buildVolTable5();
                    break;
                case (int)INFORMATION.nVol11://11
                    if (SystemInfor((int)INFORMATION.nVol11) != string.Empty)
                        buildVolTable6();
                    break;
                case (int)INFORMATION.nRefVol1://13
                    if (SystemInfor((int)INFORMATION.nRefVol1) != string.Empty)
                        buildRefVolTable();
                    break;
                case (int)INFORMATION.nRefVol2://14
                    if (SystemInfor((int)INFORMATION.nRefVol2) != string.Empty)
                        buildRefVolTable2();
                    break;
                case (int)INFORMATION.nRefVol3://15
                    if (SystemInfor((int)INFORMATION.nRefVol3) != string.Empty)
                        buildRefVolTable3();
                    break;
                case (int)INFORMATION.nRefVol4://16
                    if (SystemInfor((int)INFORMATION.nRefVol4) != string.Empty)
                        buildRefVolTable4();
                    break;
                case (int)INFORMATION.nRefVol5://17
                    // CPU GT voltage uses the value-only DDRRef5 list, as core voltage uses Vol1.
                    if (SystemInfor((int)INFORMATION.Support_SET_CPU_GT_VOLTAGE) != string.Empty)
                        buildRefVolTable5();
                    break;
                case (int)INFORMATION.nRefVol6://18
                    if (SystemInfor((int)INFORMATION.Support_SET_SKLH_VOLTAGE) != string.Empty)
                        buildRefVolTable6();
                    break;
                case (int)INFORMATION.nRefVol7://19
                    if (SystemInfor((int)INFORMATION.nRefVol7) != string.Empty)
                        buildRefVolTable7();
                    break;
                case (int)INFORMATION.nRefVol8://20
                    if (SystemInfor((int)INFORMATION.nRefVol8) != string.Empty)
                        buildRefVolTable8();
                    break;
                case (int)INFORMATION.nVolOffset1://23
                    if (SystemInfor((int)INFORMATION.Support_SET_CPU_VoltageOffsetMode) != string.Empty)
                        buildVolOffsetTable1();
                    break;
                case (int)INFORMATION.nVolOffset2://24
                    if (SystemInfor((int)INFORMATION.nVolOffset2) != string.Empty)
                        buildVolOffsetTable2();
                    break;
                case (int)INFORMATION.nVolOffset3://25
                    if (SystemInfor((int)INFORMATION.nVolOffset3) != string.Empty)
                        buildVolOffsetTable3();
                    break;
                case (int)INFORMATION.nVolOffset4://26
                    if (SystemInfor((int)INFORMATION.Support_AVX_VoltageOffset) != string.Empty)
                        buildVolOffsetTable4();
                    break;
                case (int)INFORMATION.nVolOffset5://27
                    if (SystemInfor((int)INFORMATION.Support_SET_DDR_Voltage_Offset) != string.Empty)
                        buildVolOffsetTable5();
                    break;
                case (int)INFORMATION.nVolOffset6://28 
                    {
                        if (SystemInfor((int)INFORMATION.Support_SET_GT_Voltage_Offset) != string.Empty)
                            buildVolOffsetTable6();
                    }
                    break;
                case (int)INFORMATION.nFanThreshold1:
                    {
                        string Value;

                        // Appends 50 strings from "100 rpm" to "5000 rpm", in steps of 100, to
                        // csFanThreshold.
                        for (int i = 1; i <= 50; i++)
                        {
                            Value = (i * 100) + " rpm";
                            csFanThreshold.Add(Value);
                        }
                    }
                    break;
                case (int)INFORMATION.nFanCtl1://52
                case (int)INFORMATION.nFanCtl2://53
                    // Either fan control key appends the strings 100, 75, 50 and 25, in that
                    // order.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000, then codes 0 to 127 give 250000 to 377000,
        /// 254 entries in all. For example, code 200 is index 54 with value 178000.
        /// </summary>
        private void buildRefVolTable()
        {
            int i = 254;
            for (; !(i < 129); i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + (uint)Math.Abs((i - 254) * 125000 / -125));
            }

            for (i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + (uint)Math.Abs(i * 127000 / 127));
            }
        }
        /// <summary>
        /// Builds DDRRef2 around half the live Vol6 value. Vol6 must therefore already exist, and
        /// this builder reads hardware through getVol. With no valid Vol6 index, the midpoint is
        /// 60000. Both lists are cleared first, so a repeat call replaces the table rather than
        /// appending to it.
        /// </summary>
        private void buildRefVolTable2()
        {
            int idx = 0;
            getVol((int)INFORMATION.nVol11, ref idx, true);
            long vol = idx >= 0 ? vt.Vol6[idx] / 2 : 60000;
            long MIN = 1, MAX = 128;
            long MinVol = 12000, MaxVol = vol - 500, MidVol = vol;
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // Lower half: buildcount codes, from buildcount down to 1, at 500 per step from 12000
            // up to MidVol - 500. With MidVol 60000, buildcount is (59500 - 12000) / 500 + 1 = 96,
            // so code 96 gives 12000 and code 1 gives 59500. Codes above 127 are clamped to 127,
            // which begins once MidVol reaches 76000.
            int buildcount = (int)((MaxVol - MinVol) / 500) + 1;
            int buildcountvalue = buildcount;

            //MinVol 12 ~ 60
            for (int i = buildcountvalue; i >= MIN; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(MinVol + (uint)Math.Abs((i - buildcount) * (MaxVol - MinVol) / (MIN - buildcount)));
            }

            //MaxVol 60 ~ 122
            int maxrbuildcount = (int)((123500 - MidVol) / 500) + (int)MAX;
            // Upper half: codes 128 upward at 500 per step, from MidVol to 123500. With MidVol
            // 60000, maxrbuildcount is 63500 / 500 + 128 = 255, so the last entry, 123500, has its
            // code clamped from 255 to 254. Code 128, the first entry here, is the 0x80 default
            // and the entry getVol maps a raw 0 to.
            for (int i = (int)MAX; i <= maxrbuildcount; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(MidVol + (uint)Math.Abs((i - MAX) * (123500 - MidVol) / (maxrbuildcount - MAX)));
            }
        }
        /// <summary>
        /// Fills the DDRRef3 lists with the numbers DDRRef2 gets at MidVol 60000. Codes 96 down to
        /// 1 give 12000 to 59500 in 500 steps, then codes 128 to 255 give 60000 to 123500. The
        /// voltage paths here read and write nRefVol3 through the DDRRef2 tables instead.
        /// </summary>
        private void buildRefVolTable3()
        {
            int i = 96;
            for (; !(i < 1); i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + (uint)Math.Abs((i - 96) * 47500 / -95));
            }

            for (i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + (uint)Math.Abs((i - 128) * 63500 / 127));
            }
        }
        /// <summary>
        /// Same layout as Vol4: code 0 at index 40, value 100000.
        /// </summary>
        private void buildRefVolTable4()
        {
            int i = 168;
            for (; !(i < 129); i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + (uint)Math.Abs((i - 168) * 39000 / -39));
            }

            for (i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + (uint)Math.Abs(i * 100000 / 100));
            }
        }
        /// <summary>
        /// Value-only like Vol1: a -1 sentinel, then 60000 to 155000 in steps of 500, written back
        /// through isl95858 or setGTVol.
        /// </summary>
        private void buildRefVolTable5()
        {
            long MIN = 60000, MAX = 155000, RefValue = 0;
            int i = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                RefValue = MIN + 500 * i;
                vt.DDRRef5.Add(RefValue);
                i++;
            } while (RefValue != MAX);
        }
        /// <summary>
        /// Same layout as Vol4, with code 0 at index 40.
        /// </summary>
        private void buildRefVolTable6()
        {
            int i = 168;
            for (; !(i < 129); i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + (uint)Math.Abs((i - 168) * 39000 / -39));
            }

            for (i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + (uint)Math.Abs(i * 100000 / 100));
            }
        }
        /// <summary>
        /// Codes 40 down to 1 give 60000 to 99000, and codes 128 to 228 give 100000 to 200000. Code
        /// 0x80 is at index 40.
        /// </summary>
        private void buildRefVolTable7()
        {
            int i = 40;
            for (; !(i < 1); i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + (uint)Math.Abs((i - 40) * 39000 / -39));
            }

            for (i = 128; i <= 228; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + (uint)Math.Abs((i - 128) * 100000 / 100));
            }
        }
        /// <summary>
        /// Same layout as Vol4, with code 0 at index 40.
        /// </summary>
        private void buildRefVolTable8()
        {
            int i = 168;
            for (; !(i < 129); i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + (uint)Math.Abs((i - 168) * 39000 / -39));
            }

            for (i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + (uint)Math.Abs(i * 100000 / 100));
            }
        }
        /// <summary>
        /// Applies the entry at table index pos to the channel. pos is used as given, so it must
        /// come from the same table that getVol, getVolDefault or getWarningLevel indexed. Register
        /// channels write the code-list entry, turning code 0x80 into 0, the inverse of getVol's
        /// conversion for tables that store 0x80. Each register write is skipped when the channel's
        /// SystemInfor flag is empty.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                #region Multilper
                case (int)SYSTEMINFOR.nVol3://3 Ring
                    if (SystemInfor((int)INFORMATION.Support_RingRatio) != String.Empty)
                    {
                        // The ratio value itself, not its index, is passed to setRingMutilper.
                        setRingMutilper(vt.RingRatio[pos]);
                    }
                    break;
                #endregion
                #region Voltage
                case (int)INFORMATION.nVol6://6
                    if (SystemInfor((int)INFORMATION.Support_SET_CPU_VOLTAGE) != String.Empty)
                    {
                        if (bSupportISL == true)
                        {
                            // With ISL, the table value is written as the register value, since
                            // Vol1 has no code list.
                            isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)vt.Vol1[pos], (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                        }
                        else
                        {
                            // Without ISL, core and ring voltage are both set to the same value.
                            // The INI CPU flag is then set, so getVol reads back through
                            // getVCoreOffset instead of BIOS data.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }
                    break;
                case (int)INFORMATION.nVol7://7
                    // For Vol2 the 0x80 conversion matters: pos 45 holds code 128 and is written
                    // as 0. getVol reads 0 back as 0x80, which is index 45 again.
                    if (SystemInfor((int)INFORMATION.Support_SET_SA_VOLTAGE) != String.Empty)
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (((int)vt.Vol2ToSMBVal[pos]) == 0x80) ? 0x0 : (int)vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)INFORMATION.nVol8://8
                    if (SystemInfor((int)INFORMATION.nVol8) != String.Empty)
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (((int)vt.Vol3ToSMBVal[pos]) == 0x80) ? 0x0 : (int)vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)INFORMATION.nVol9://9
                    if (SystemInfor((int)INFORMATION.nVol9) != String.Empty)
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (((int)vt.Vol4ToSMBVal[pos]) == 0x80) ? 0x0 : (int)vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)INFORMATION.nVol10://10
                    if (SystemInfor((int)INFORMATION.nVol10) != String.Empty)
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (((int)vt.Vol5ToSMBVal[pos]) == 0x80) ? 0x0 : (int)vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)INFORMATION.nVol11://11  
                    if (SystemInfor((int)INFORMATION.nVol11) != String.Empty)
                    {
                        //Step at most 5 entries per write
                        int i = 0;
                        // Reads the current Vol6 index, then moves toward pos with one register
                        // write per step. Going from index 3 to 14 writes 8, 13 and 14, and going
                        // from 20 to 8 writes 15, 10 and 8. When pos equals the current index, a
                        // single write of pos is made.
                        getVol((int)INFORMATION.nVol11, ref i, true);
                        if (pos >= i)
                            while (true)
                            {
                                // Takes the smaller of i + 5 and pos, so the last step lands
                                // exactly on pos and the equality test ends the loop. The downward
                                // branch mirrors this with i - 5.
                                i = (pos > (i + 5)) ? (i + 5) : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (((int)vt.Vol6ToSMBVal[i]) == 0x80) ? 0x0 : (int)vt.Vol6ToSMBVal[i]);
                                if (pos == i)
                                    break;
                            }
                        else
                            while (true)
                            {
                                i = (pos < (i - 5)) ? (i - 5) : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (((int)vt.Vol6ToSMBVal[i]) == 0x80) ? 0x0 : (int)vt.Vol6ToSMBVal[i]);
                                if (pos == i)
                                    break;
                            }
                    }
                    break;
                // The GPIO output is set before the support check, so it is driven even when the
                // channel is reported unsupported. nRefVol2 and nRefVol3 do the same.
                case (int)INFORMATION.nRefVol1://13
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x3, 0, -1, -1, -1);    //工程特別需求 --當CMOS RAM提昇DRAM內壓超過1.1V時 需先設定為高才能輸出電壓
                    if (SystemInfor((int)INFORMATION.nRefVol1) != String.Empty)
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (((int)vt.DDRRefToSMBVal[pos]) == 0x80) ? 0x0 : (int)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)INFORMATION.nRefVol2://14
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x3, 0, -1, -1, -1);    //工程特別需求 --當CMOS RAM提昇DRAM內壓超過1.1V時 需先設定為高才能輸出電壓
                    if (SystemInfor((int)INFORMATION.nRefVol2) != String.Empty)
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (((int)vt.DDRRef2ToSMBVal[pos]) == 0x80) ? 0x0 : (int)vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)INFORMATION.nRefVol3://15
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x3, 0, -1, -1, -1);    //工程特別需求 --當CMOS RAM提昇DRAM內壓超過1.1V時 需先設定為高才能輸出電壓
                    // Writes from DDRRef2ToSMBVal, matching getVol's read of nRefVol3 from the
                    // DDRRef2 tables.
                    if (SystemInfor((int)INFORMATION.nRefVol3) != String.Empty)
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (((int)vt.DDRRef2ToSMBVal[pos]) == 0x80) ? 0x0 : (int)vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)INFORMATION.nRefVol4://16
                    if (SystemInfor((int)INFORMATION.nRefVol4) != String.Empty)
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (((int)vt.DDRRef4ToSMBVal[pos]) == 0x80) ? 0x0 : (int)vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)INFORMATION.nRefVol5://17
                    if (SystemInfor((int)INFORMATION.Support_SET_CPU_GT_VOLTAGE) != String.Empty)
                    {
                        if (bSupportISL == true)
                        {
                            // GT voltage through ISL uses REFVOL5's slave and register with the
                            // raw DDRRef5 value.
                            isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)vt.DDRRef5[pos], (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);

                        }
                        else
                        {
                            // After setGTVol, the INI GPU flag is set, which switches getVol's GT
                            // read from BIOS data to getGTOffset.
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;
                case (int)INFORMATION.nRefVol6://18
                    if (SystemInfor((int)INFORMATION.Support_SET_SKLH_VOLTAGE) != String.Empty)
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (((int)vt.DDRRef6ToSMBVal[pos]) == 0x80) ? 0x0 : (int)vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)INFORMATION.nRefVol7://19
                    if (SystemInfor((int)INFORMATION.nRefVol7) != String.Empty)
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (((int)vt.DDRRef7ToSMBVal[pos]) == 0x80) ? 0x0 : (int)vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)INFORMATION.nRefVol8://20
                    if (SystemInfor((int)INFORMATION.nRefVol8) != String.Empty)
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, (((int)vt.DDRRef8ToSMBVal[pos]) == 0x80) ? 0x0 : (int)vt.DDRRef8ToSMBVal[pos]);
                    break;
                #endregion

                #region Voltage Offset
                case (int)INFORMATION.nVolOffset1://23
                    if (SystemInfor((int)INFORMATION.Support_SET_CPU_VoltageOffsetMode) != String.Empty)
                        setVolOffset(0x0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)INFORMATION.nVolOffset2://24
                    if (SystemInfor((int)INFORMATION.nVolOffset2) != String.Empty)
                        setVolOffset(0x2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)INFORMATION.nVolOffset3://25
                    if (SystemInfor((int)INFORMATION.nVolOffset3) != String.Empty)
                        setVolOffset(0x1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)INFORMATION.nVolOffset4://26
                    if (SystemInfor((int)INFORMATION.Support_AVX_VoltageOffset) != String.Empty)
                        setVolOffset(0x3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)INFORMATION.nVolOffset5://27
                    if (SystemInfor((int)INFORMATION.Support_SET_DDR_Voltage_Offset) != String.Empty)
                        setVolOffset(0x4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)INFORMATION.nVolOffset6://28
                    if (SystemInfor((int)INFORMATION.Support_SET_GT_Voltage_Offset) != String.Empty)
                        setVolOffset(0x5, (int)vt.VolOffset6[pos]);
                    break;
                    #endregion
            }
        }
        /// <summary>
        /// Answers capability and name queries. An empty string means unsupported or unknown, and
        /// any other text means supported, which is what most callers test. Keys with no case, and
        /// the FSB and fan threshold cases, return the empty string. CPU core voltage, GT voltage
        /// and clock generator support depend on sMB containing "Z1".
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string result = "";
            byte tempValue;
            switch (info)
            {
                #region ICName
                case (int)INFORMATION.HardwareICName://71
                    // Fixed vendor and chip name strings, while the two board-name keys return
                    // sMB.
                    result = "Intel";
                    break;
                case (int)INFORMATION.MotherboardNameICName://72
                    result = sMB;
                    break;
                case (int)INFORMATION.SouthBridgeICName://73
                    result = "Intel";
                    break;
                case (int)INFORMATION.SouthBridgeNameICName://74
                    result = sMB;
                    break;
                case (int)INFORMATION.SuperIOICName://75
                    result = "Nuvoton";
                    break;
                case (int)INFORMATION.SuperIONameICName://76
                    result = "NCT5563D";
                    break;
                #endregion

                #region Multilper
                case (int)INFORMATION.Support_RingRatio://3
                    // Ring ratio support is off whenever CPU.LockMailBox() returns true. Otherwise
                    // it requires the last entry of vt.Multiplier to equal 83f, so Multiplier must
                    // already hold at least one entry.
                    result = (CPU.LockMailBox() == true) ? string.Empty : ((vt.Multiplier[vt.Multiplier.Count - 1].Equals(83f)) ? "Ring Ratio" : string.Empty);
                    break;
                case (int)INFORMATION.SupportMultiple_CPU_Turbo_Ratio://4
                    result = "CPU Ratio";
                    break;
                case (int)INFORMATION.SupportCPU://1
                    result = "1";
                    break;
                case (int)INFORMATION.SupportGraphic://2
                    result = "1";
                    break;
                #endregion

                #region FSB
                case (int)INFORMATION.FSB:
                    {

                    }
                    break;
                #endregion

                #region Voltage
                case (int)INFORMATION.Support_IA_CFG_OverCurrentProtection://32
                    result = "1";
                    break;
                case (int)INFORMATION.Support_IA_VR_Tdc_Setting://35
                    result = "1";
                    break;
                case (int)INFORMATION.Support_SET_CPU_VOLTAGE://6
                    // buildTable and setVol check this key before touching core voltage, so on a
                    // board name without "Z1" neither Vol1 nor the core voltage write is used.
                    result = (sMB.Contains("Z1")) ? "CPU Core voltage" : string.Empty;
                    break;
                case (int)INFORMATION.Support_SET_SA_VOLTAGE://7
                    // An empty answer switches the matching build and write paths off. For
                    // example, this one keeps buildTable from filling Vol2 and setVol from writing
                    // SA voltage.
                    result = string.Empty;
                    break;
                case (int)INFORMATION.Support_SET_DRAM_CONTROLLER_VOLTAGE://8
                    result = string.Empty;
                    break;
                case (int)INFORMATION.Support_SET_SVID_MODE://9
                    result = string.Empty;
                    break;
                case (int)INFORMATION.Support_SET_DRAM_VOLTAGE_OFFSET://10
                    result = string.Empty;
                    break;
                case (int)INFORMATION.Support_SET_DRAM_VOLTAGE://11
                    result = "DRAM voltage";
                    break;
                case (int)INFORMATION.Support_SET_DDR_VREF://12
                    result = "DDR VREF";
                    break;
                case (int)INFORMATION.Support_SET_DRAM_S3Holding://13
                    result = string.Empty;
                    break;
                case (int)INFORMATION.Support_SET_DRAM_S4Holding://14
                    result = string.Empty;
                    break;
                case (int)INFORMATION.Support_SET_12V_DUAL_CHANNEL_VOLTAGE://15
                    result = string.Empty;
                    break;
                case (int)INFORMATION.Support_SET_12V_SINGLE_CHANNEL_VOLTAGE://16
                    result = string.Empty;
                    break;
                case (int)INFORMATION.Support_SET_CPU_GT_VOLTAGE://17
                    result = (sMB.Contains("Z1")) ? "GT voltage" : string.Empty;
                    break;
                case (int)INFORMATION.Support_SET_SKLH_VOLTAGE://18
                    result = string.Empty;
                    break;
                case (int)INFORMATION.Support_SET_PCH_VOLTAGE://19
                    result = "PCH voltage";
                    break;
                case (int)INFORMATION.Support_SET_PCH_DDR_VOLTAGE://20
                    result = string.Empty;
                    break;
                case (int)INFORMATION.Support_SET_CPU_VoltageOffsetMode://23
                    // Each offset support key answers empty, so buildTable and setVol skip the
                    // offset channels tied to them.
                    result = string.Empty;
                    break;
                case (int)INFORMATION.Support_SET_SA_VoltageOffsetMode://24
                    result = string.Empty;
                    break;
                case (int)INFORMATION.Support_AVX_VoltageOffset://26
                    result = string.Empty;
                    break;
                case (int)INFORMATION.Support_SET_DDR_Voltage_Offset://27
                    result = string.Empty;
                    break;
                case (int)INFORMATION.Support_SET_GT_Voltage_Offset://28
                    result = string.Empty;
                    break;
                case (int)INFORMATION.Support_Monitor_CPU_CORE://38
                    // Every monitor support key answers empty here.
                    result = string.Empty;
                    break;
                case (int)INFORMATION.Support_Monitor_PCH_CORE://39
                    result = string.Empty;
                    break;
                case (int)INFORMATION.Support_Monitor_CPU_GT://40
                    result = string.Empty;
                    break;
                case (int)INFORMATION.Support_Monitor_DRAM://41
                    result = string.Empty;
                    break;
                case (int)INFORMATION.Support_Monitor_By12V://42
                    result = string.Empty;
                    break;
                case (int)INFORMATION.Support_Monitor_By5V://43
                    result = string.Empty;
                    break;
                case (int)INFORMATION.Support_Monitor_By3V://44
                    result = string.Empty;
                    break;
                #endregion

                #region FAN
                case (int)INFORMATION.nFanThreshold1://29
                    break;
                case (int)INFORMATION.nFanCtl1://52
                    // Of the fan keys, only the first fan control and the first monitor return a
                    // label.
                    result = "CPU fan 1";
                    break;
                case (int)INFORMATION.nFanCtl2://53
                    result = string.Empty;
                    break;
                case (int)INFORMATION.nMonitor1://54
                    result = "SYS fan 1";
                    break;
                case (int)INFORMATION.nMonitor2://55
                    result = string.Empty;
                    break;
                case (int)INFORMATION.nMonitor3://57
                    result = string.Empty;
                    break;
                #endregion

                #region SMBus
                case (int)INFORMATION.Support_I2C_Bridge_Over_SMBUS://59
                    result = "1";
                    break;
                case (int)INFORMATION.Support_Clock_Gen://60
                    // Clock generator support follows the same "Z1" test as CPU core and GT
                    // voltage.
                    result = (sMB.Contains("Z1")) ? "1" : string.Empty;
                    break;
                case (int)INFORMATION.Support_HWMonitor://61
                    result = "1";
                    break;
                #endregion

                #region SaveData
                case (int)INFORMATION.HeatName1://63
                    result = "CPU";
                    break;
                case (int)INFORMATION.HeatName2://64
                    result = "System";
                    break;
                case (int)INFORMATION.HeatName3://65
                    result = string.Empty;
                    break;
                #endregion

                #region LAN

                case (int)INFORMATION.WAN://68
                case (int)INFORMATION.LAN://70
                    result = "Realtek";
                    break;
                #endregion

                #region HPET
                case (int)SYSTEMINFOR.CurrentHPET://81
                    {
                        tempValue = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());

                        // Bit 7 of the value decides the answer: 0x80 to 0xFF give "1", and lower
                        // values give an empty string.
                        if ((tempValue >> 7) == 1)
                            result = "1";
                        else
                            result = "";
                    }
                    break;
                #endregion

                #region GNB_TDC
                case (int)SYSTEMINFOR.CurrentGNBTDCBit://80
                    {
                        tempValue = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());

                        // Masking with 0x40 isolates bit 6, so a flag of 0x45 gives "1" and 0x85
                        // gives an empty string.
                        tempValue &= 0x40;
                        if ((tempValue >> 6) == 1)
                            result = "1";
                        else
                            result = "";
                    }
                    break;
                #endregion
            }
            return result;

        }
        /// <summary>
        /// Board-local keys for SystemInfor, buildTable, setVol and the warning methods. As a
        /// nested class, it is the INFORMATION these methods resolve to, ahead of any same-named
        /// type outside the class. The values run consecutively from 13800000 and must stay
        /// distinct, because each is used as a case label and duplicate labels in one switch do not
        /// compile.
        /// </summary>
        public static class INFORMATION
        {
            public const int nVolOffset4 = 13800000;
            public const int nVolOffset5 = 13800001;
            public const int nVolOffset6 = 13800002;
            public const int FSB = 13800003;
            public const int nVol6 = 13800004;
            public const int nVol7 = 13800005;
            public const int nVol8 = 13800006;
            public const int nVol9 = 13800007;
            public const int nVol10 = 13800008;
            public const int nVol11 = 13800009;
            public const int nRefVol1 = 13800010;
            public const int nRefVol2 = 13800011;
            public const int nRefVol3 = 13800012;
            public const int nRefVol4 = 13800013;
            public const int nRefVol5 = 13800014;
            public const int nRefVol6 = 13800015;
            public const int nRefVol7 = 13800016;
            public const int nRefVol8 = 13800017;
            public const int nVolOffset1 = 13800018;
            public const int nVolOffset2 = 13800019;
            public const int nVolOffset3 = 13800020;
            public const int nVol2 = 13800021;
            public const int nVol3 = 13800022;
            public const int nVol5 = 13800023;
            public const int Support_SET_CPU_VOLTAGE = 13800024;
            public const int Support_SET_SA_VOLTAGE = 13800025;
            public const int Support_SET_CPU_GT_VOLTAGE = 13800026;
            public const int Support_SET_SKLH_VOLTAGE = 13800027;
            public const int Support_SET_CPU_VoltageOffsetMode = 13800028;
            public const int Support_AVX_VoltageOffset = 13800029;
            public const int Support_SET_DDR_Voltage_Offset = 13800030;
            public const int Support_SET_GT_Voltage_Offset = 13800031;
            public const int nFanThreshold1 = 13800032;
            public const int nFanCtl1 = 13800033;
            public const int nFanCtl2 = 13800034;
            public const int Support_RingRatio = 13800035;
            public const int HardwareICName = 13800036;
            public const int MotherboardNameICName = 13800037;
            public const int SouthBridgeICName = 13800038;
            public const int SouthBridgeNameICName = 13800039;
            public const int SuperIOICName = 13800040;
            public const int SuperIONameICName = 13800041;
            public const int SupportMultiple_CPU_Turbo_Ratio = 13800042;
            public const int SupportCPU = 13800043;
            public const int SupportGraphic = 13800044;
            public const int Support_IA_CFG_OverCurrentProtection = 13800045;
            public const int Support_IA_VR_Tdc_Setting = 13800046;
            public const int Support_SET_DRAM_CONTROLLER_VOLTAGE = 13800047;
            public const int Support_SET_SVID_MODE = 13800048;
            public const int Support_SET_DRAM_VOLTAGE_OFFSET = 13800049;
            public const int Support_SET_DRAM_VOLTAGE = 13800050;
            public const int Support_SET_DDR_VREF = 13800051;
            public const int Support_SET_DRAM_S3Holding = 13800052;
            public const int Support_SET_DRAM_S4Holding = 13800053;
            public const int Support_SET_12V_DUAL_CHANNEL_VOLTAGE = 13800054;
            public const int Support_SET_12V_SINGLE_CHANNEL_VOLTAGE = 13800055;
            public const int Support_SET_PCH_VOLTAGE = 13800056;
            public const int Support_SET_PCH_DDR_VOLTAGE = 13800057;
            public const int Support_SET_SA_VoltageOffsetMode = 13800058;
            public const int Support_Monitor_CPU_CORE = 13800059;
            public const int Support_Monitor_PCH_CORE = 13800060;
            public const int Support_Monitor_CPU_GT = 13800061;
            public const int Support_Monitor_DRAM = 13800062;
            public const int Support_Monitor_By12V = 13800063;
            public const int Support_Monitor_By5V = 13800064;
            public const int Support_Monitor_By3V = 13800065;
            public const int nMonitor1 = 13800066;
            public const int nMonitor2 = 13800067;
            public const int nMonitor3 = 13800068;
            public const int Support_I2C_Bridge_Over_SMBUS = 13800069;
            public const int Support_Clock_Gen = 13800070;
            public const int Support_HWMonitor = 13800071;
            public const int HeatName1 = 13800072;
            public const int HeatName2 = 13800073;
            public const int HeatName3 = 13800074;
            public const int WAN = 13800075;
            public const int LAN = 13800076;
        }
    }
    #endregion
}
