/*
 * Builds lookup tables of selectable voltages, ratios and offsets for a Mainboard subclass, reads
 * each item's current setting from hardware, firmware or the INI file, writes a chosen setting
 * back, and flags settings at or above fixed limits. Callers work in table positions: getVol
 * returns the current value scaled down by 100000 and reports its position through pos1,
 * getVolDefault returns a default position, setVol applies a position, and IsWarningLevel and
 * getWarningLevel judge or bound positions. For most voltage items each position pairs a scaled
 * value with a register code in a parallel ToSMBVal list, and the code is read and written with
 * ByteRead and ByteWrite at a fixed slave address and port. SystemInfor gives each item index a
 * label, and an empty label hides the item, which gates table building, reads and writes
 * throughout. The constructor decides once which voltage-controller path items 6 and 17 use and
 * fills the tables that every other method indexes into.
 */
using CommandCenter.Class;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CommandCenter.MB.B150
{
    /// <summary>
    /// Declares no fields of its own: the vt tables, the cached m_ readings, bSupportISL and
    /// read_INI come from Mainboard and are shared by all methods here, so a getVol call with
    /// bHWAction refreshes the cache that later calls without it return.
    /// </summary>
    class MS7971_3 : Mainboard
    {

        /// <summary>
        /// Slave address and port pairs for the byte-read and byte-write calls, one pair per
        /// voltage item, plus three single addresses. getVol and setVol pass the same numbers as
        /// literals rather than through these members, so editing a value here changes neither.
        /// Several members share a value (VOL2_SLV and VOL3_SLV are both 0x20), which C# allows for
        /// enums.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xd2,
            /// <summary>
            /// Slave 0x80 with port 0 is what the constructor probes with isl95858.CheckSupport and
            /// what the core voltage uses on that path; REFVOL5 (0x80, port 1) likewise matches
            /// item 17.
            /// </summary>
            VOL1_SLV = 0x80,
            VOL1_PORT = 0,
            /// <summary>
            /// VOL2 through VOL6 match items 7 to 11 in getVol and setVol: 0x20 port 1, 0x20 port
            /// 2, 0x2a port 2, 0x26 port 3 and 0x26 port 1.
            /// </summary>
            VOL2_SLV = 0x20,
            VOL2_PORT = 1,
            VOL3_SLV = 0x20,
            VOL3_PORT = 2,
            VOL4_SLV = 0x2a,
            VOL4_PORT = 2,
            VOL5_SLV = 0x26,
            VOL5_PORT = 3,
            VOL6_SLV = 0x26,
            VOL6_PORT = 1,
            /// <summary>
            /// REFVOL1 to REFVOL8 line up with items 13 to 20: 0x28 port 3, 0x28 port 1, 0x28 port
            /// 2, 0x2a port 1, 0x80 port 1, 0x2a port 3, 0x26 port 2 and 0x20 port 3.
            /// </summary>
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 3,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 1,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 2,
            REFVOL4_SLV = 0x2a,
            REFVOL4_PORT = 1,
            REFVOL5_SLV = 0x80,
            REFVOL5_PORT = 1,
            REFVOL6_SLV = 0x2a,
            REFVOL6_PORT = 3,
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 2,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 3,
            HW_MONITOR2 = 0x5c,
            HW_MONITOR3 = 0x5a
        }
        /// <summary>
        /// Warning limits in the same scaled units as the vt value tables (getVol divides by
        /// 100000, so 121000 reads back as 1.21), except the FSB pair, which is compared directly
        /// with FSB entries. Being a private nested enum it is read only by IsWarningLevel and
        /// getWarningLevel, and of the lower bounds only FSB_Lower is read; the others are 0.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// IsWarningLevel warns for FSB entries above 103 or below 97, so both bounds
            /// themselves pass; getWarningLevel searches the FSB table for these exact numbers.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,
            /// <summary>
            /// 136000 sits at position 153 of Vol1 (the -1 entry, then 60000 upward in steps of
            /// 500), so IsWarningLevel warns from that position on.
            /// </summary>
            Vol1_Upper = 136000,
            Vol1_Lower = 0000,
            Vol2_Upper = 121000,
            Vol2_Lower = 0000,
            Vol3_Upper = 116000,
            Vol3_Lower = 0000,
            Vol4_Upper = 131000,
            Vol4_Lower = 0000,
            Vol5_Upper = 131000,
            Vol5_Lower = 0000,
            Vol6_Upper = 141000,
            Vol6_Lower = 0000,

            RefVol_Upper = 281000,
            RefVol_Lower = 0000,

            RefVol2_Upper = 81000,
            RefVol2_Lower = 0000,

            RefVol3_Upper = 81000,
            RefVol3_Lower = 0000,

            RefVol4_Upper = 131000,
            RefVol4_Lower = 0000,

            RefVol5_Upper = 136000,
            RefVol5_Lower = 0000,

            RefVol6_Upper = 131000,
            RefVol6_Lower = 0000,

            RefVol7_Upper = 121000,
            RefVol7_Lower = 0000,

            RefVol8_Upper = 131000,
            RefVol8_Lower = 0000,

            /// <summary>
            /// Leading zeros don't make these octal: C# has no octal literals, so 05000 is five
            /// thousand and 0000 is zero.
            /// </summary>
            VolOffset1_Upper = 05000,
            VolOffset1_Lower = 0000,

            VolOffset2_Upper = 05000,
            VolOffset2_Lower = 0000,

            VolOffset3_Upper = 10000,
            VolOffset3_Lower = 0000,

            VolOffset4_Upper = 20000,
            VolOffset4_Lower = 0000,

            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 0000,

            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 0000
        }
        /// <summary>
        /// Sets up the INI reader, picks the voltage-controller path, then fills the vt tables;
        /// getVol, setVol and the warning methods all index into those tables and rely on this
        /// having run.
        /// </summary>
        public MS7971_3()
            : base()
        {
            // The INI file holds the VOL section's CPU and GPU flags that setVol writes and getVol
            // checks before using the firmware setting.
            this.read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "" + @"PELRAVEL\Command Center\MSICTL.cfg");

            // bSupportISL fixes, for the object's lifetime, whether items 6 and 17 go through
            // isl95858 register reads and writes at 0x80 or through firmware lookups and the
            // setVol1, setRingVol and setGTVol setters.
            bSupportISL = isl95858.CheckSupport(0x80, 0);


            // Each index is logged by its SYSTEMINFOR name before buildTable decides whether
            // anything is built for it.
            Action<int> buildAction = delegate(int i)
            {
                Class_LogMessage.WriteLog(String.Format("Motherboard-{0}", (SYSTEMINFOR)i).ToString(), false);
                buildTable(i);
            };
            // Parallel.For treats the second bound as exclusive, so buildTable runs once for each
            // index from the first bound up to one below the second, in no set order and possibly
            // on several threads at once. It returns only after every iteration ends, so the
            // tables are complete when the constructor returns, and an exception inside buildTable
            // surfaces here wrapped in an AggregateException.
            var loopResult = Parallel.For(
                (int)SYSTEMINFOR.SYSTEMINFOR_GPU_FREQUENCY,                //0  GPU RATIO
                (int)SYSTEMINFOR.SYSTEMINFOR_VOL_CPU_IO_OFFSET,         //28  SYSTEMINFOR_VOL_CPU_IO_OFFSET
                buildAction);
        }

        /// <summary>
        /// Returns the current value of item Vol divided by 100000 and, through pos1, its position
        /// in the matching vt table. Hardware, firmware or the INI file are consulted only when
        /// bHWAction is true and SystemInfor(Vol) is non-empty; otherwise the cached m_ field from
        /// the last such read is returned. Where a case looks a value up, pos1 is -1 when it has no
        /// table entry, and for the register-code items the cache then keeps its earlier value.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // Stays 0 for any Vol without a case, so those return 0.
            float rValueFloat = 0.0f;

            byte[] rVal = new byte[3];
            // Reset first, so without a hardware read every case reports position 0 rather than
            // the caller's input.
            pos1 = 0;
            System.Collections.Generic.List<string> sOutput = new System.Collections.Generic.List<string>();
            string sShow = "";
            bool br = false;
            switch (Vol)
            {
                case 3:     //3 SYSTEMINFOR_CPU_RING_RATIO 
                    // The ring multiplier from getRingsetMutilper(true) is located in RingRatio.
                    if (bHWAction && SystemInfor(3) != "")
                    {
                        float multiper = getRingsetMutilper(true);
                        // A reading of 0 or 83 is replaced by -1 before the lookup; IndexOf then
                        // finds a -1 entry if RingRatio has one and returns -1 otherwise.
                        multiper = (multiper == 0 || multiper == 83) ? -1 : multiper;
                        pos1 = vt.RingRatio.IndexOf(multiper);
                    }
                    // Unlike the voltage cases, the position itself is the value here, so position
                    // 20 comes back as 20 / 100000.
                    rValueFloat = pos1;
                    break;
                case 6:     //6 VCORE					
                    // Core voltage, read one of two ways depending on bSupportISL.
                    if (bHWAction && SystemInfor(6) != "")
                    {
                        if (bSupportISL)
                        {
                            // On the isl95858 path the register value is cached as is and must
                            // equal a Vol1 entry exactly, otherwise pos1 is -1 while m_Vol1 still
                            // holds the reading.
                            m_Vol1 = isl95858.getVolReg(0x80, 0);
                            pos1 = vt.Vol1.IndexOf((int)m_Vol1);
                        }
                        else
                        {
                            // After setVol writes the core voltage through setVol1 it stores "on"
                            // under VOL/CPU, and from then on the firmware setting is skipped in
                            // favour of getVCoreOffset().
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                // GetBIOSC looks up the "CPU Core Voltage " item, trailing space
                                // included, under "Overclocking"; br decides whether the text in
                                // sShow is used at all.
                                sShow = Class_MSIBIOSDataService.GetBIOSC(ref sOutput, "CPU Core Voltage ", "Overclocking", ref br, "false", "", 1);
                                if (br)
                                {
                                    try
                                    {
                                        int tmepVcore = (int)Class_LogMessage.StringToInt(sShow);
                                        // A positive parsed value is multiplied by 100 into table
                                        // units, so 1250 becomes 125000 and is returned as 1.25;
                                        // zero or a negative value falls back to getVCoreOffset().
                                        m_Vol1 = (tmepVcore > 0) ? tmepVcore * 100 : getVCoreOffset();
                                    }
                                    catch (Exception e)
                                    {
                                        // A parse failure falls back to the same getVCoreOffset()
                                        // value as a missing or non-positive setting.
                                        m_Vol1 = getVCoreOffset();
                                    }
                                }
                                else
                                    m_Vol1 = getVCoreOffset();
                            }
                            else
                                m_Vol1 = getVCoreOffset();
                            // Vol1 is ordered by GetVoltageDiscount against the value, the first
                            // entry is taken and located again with IndexOf. OrderBy is stable, so
                            // ties go to the earlier entry; First throws InvalidOperationException
                            // on an empty Vol1, so buildVolTable1 must have run.
                            pos1 = vt.Vol1.IndexOf(
                                (int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First()
                                );
                            // Snaps the cache to the chosen entry, so later calls without
                            // bHWAction return a value that exists in Vol1.
                            if (pos1>=0&&pos1<vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    rValueFloat = m_Vol1;
                    break;
                case 7:     //7 VCCSA					
                    if (bHWAction && SystemInfor(7) != "")
                    {
                        // Item 7: the code read from slave 0x20 port 1 is found in Vol2ToSMBVal
                        // and translated through the parallel Vol2 list. Convert.ToByte throws if
                        // ByteRead's result does not fit in a byte.
                        rVal[0] = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 1));
                        // Codes 0 and 0x80 count as the same setting: Vol2 holds 0x80 (position
                        // 45, value 105000) and no 0, so a read of 0 is mapped to 0x80. setVol
                        // does the reverse and writes 0 for 0x80.
                        rVal[0] = (byte)((rVal[0] == 0) ? 0x80 : rVal[0]);
                        // A code outside both ranges, such as 0x50 between 45 and 128, gives pos1
                        // = -1 and leaves m_Vol2 unchanged.
                        pos1 = vt.Vol2ToSMBVal.IndexOf((int)rVal[0]);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }

                    rValueFloat = m_Vol2;
                    break;
                case 8:     //8 VCCIO					
                    if (bHWAction && SystemInfor(8) != "")
                    {
                        rVal[0] = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 2));
                        // Vol3's codes run 163 down to 129 and then 0 to 105, so it holds 0 but
                        // not 0x80; the mapping goes the other way here and 0x80 reads as code 0,
                        // position 35, value 95000.
                        rVal[0] = (byte)((rVal[0] == 0x80) ? 0x00 : rVal[0]);
                        pos1 = vt.Vol3ToSMBVal.IndexOf((int)rVal[0]);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    rValueFloat = m_Vol3;
                    break;
                case 9:     //9 PLL SOC
                    if (bHWAction && SystemInfor(9) != "")
                    {
                        // Item 9 reads slave 0x2a port 2 into the Vol4 lists, where code 0 is
                        // position 40, value 100000.
                        rVal[0] = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 2));
                        rVal[0] = (byte)((rVal[0] == 0x80) ? 0x00 : rVal[0]);
                        pos1 = vt.Vol4ToSMBVal.IndexOf((int)rVal[0]);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    rValueFloat = m_Vol4;
                    break;
                case 10:    //10 PLL OC				
                    if (bHWAction && SystemInfor(10) != "")
                    {
                        // Item 10 reads slave 0x26 port 3 into the Vol5 lists; code 0 is position
                        // 60, value 120000.
                        rVal[0] = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 3));
                        rVal[0] = (byte)((rVal[0] == 0x80) ? 0x00 : rVal[0]);
                        pos1 = vt.Vol5ToSMBVal.IndexOf((int)rVal[0]);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    rValueFloat = m_Vol5;
                    break;
                case 11:    //11 DRAM VDD	
                    if (bHWAction && SystemInfor(11) != "")
                    {
                        rVal[0] = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 1));
                        // Like Vol2, Vol6 holds 0x80 (position 60, value 120000) rather than 0, so
                        // a DRAM read of 0 is mapped up to 0x80.
                        rVal[0] = (byte)((rVal[0] == 0) ? 0x80 : rVal[0]);
                        pos1 = vt.Vol6ToSMBVal.IndexOf((int)rVal[0]);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    rValueFloat = m_Vol6;
                    break;
                case 13:    //13 DDR Ref Voltage.V				
                    if (bHWAction && SystemInfor(13) != "")
                    {
                        // DDRRef holds code 0 at position 126 (value 250000) and no 0x80, so 0x80
                        // is folded to 0.
                        rVal[0] = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 3));
                        rVal[0] = (byte)((rVal[0] == 0x80) ? 0x00 : rVal[0]);
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)rVal[0]);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    rValueFloat = m_RefVol1;
                    break;
                case 14:    //14 VDDG CH2				
                    if (bHWAction && SystemInfor(14) != "")
                    {
                        rVal[0] = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 1));
                        // DDRRef2's codes include 128 but not 0, hence 0 becomes 0x80.
                        // buildRefVolTable2 derives DDRRef2 from the DRAM setting, so the same
                        // code can map to a different value after the DRAM voltage changes.
                        rVal[0] = (byte)((rVal[0] == 0x0) ? 0x80 : rVal[0]);
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)rVal[0]);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    rValueFloat = m_RefVol2;
                    break;
                case 15:    //15 VDDG CH3				
                    if (bHWAction && SystemInfor(15) != "")
                    {
                        rVal[0] = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 2));
                        rVal[0] = (byte)((rVal[0] == 0x0) ? 0x80 : rVal[0]);
                        // Item 15 reads port 2 of the same slave and resolves the code through the
                        // same DDRRef2 lists as item 14.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)rVal[0]);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    rValueFloat = m_RefVol3;
                    break;
                case 16:    //16 VDDG CH4				
                    if (bHWAction && SystemInfor(16) != "")
                    {
                        // Item 16 reads slave 0x2a port 1 into the DDRRef4 lists, laid out like
                        // Vol4: code 0 is position 40, value 100000.
                        rVal[0] = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 1));
                        rVal[0] = (byte)((rVal[0] == 0x80) ? 0x00 : rVal[0]);
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf((int)rVal[0]);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    rValueFloat = m_RefVol4;
                    break;
                // Item 17 mirrors item 6: isl95858 register 1 when bSupportISL is set, otherwise
                // the firmware "CPU GT Voltage " setting, the VOL/GPU flag and getGTOffset(),
                // snapped to DDRRef5.
                case 17:    //17 XTU_VOL				
                    if (bHWAction && SystemInfor(17) != "")
                    {
                        if (bSupportISL)
                        {
                            m_RefVol5 = isl95858.getVolReg(0x80, 1);                            
                            pos1 = vt.DDRRef5.IndexOf((int)m_RefVol5);
                        }
                        else
                        {
                            // setVol stores "on" under VOL/GPU after a setGTVol write, after which
                            // the firmware lookup is skipped.
                            if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                            {
                                sShow = Class_MSIBIOSDataService.GetBIOSC(ref sOutput, "CPU GT Voltage ", "Overclocking", ref br, "false", "", 1);
                                if (br)
                                {
                                    try
                                    {
                                        int tmepVcore = (int)Class_LogMessage.StringToInt(sShow);
                                        // Same scaling as the core voltage: a parsed 1100 becomes
                                        // 110000.
                                        m_RefVol5 = (tmepVcore > 0) ? tmepVcore * 100 : getGTOffset();
                                    }
                                    catch (Exception e)
                                    {
                                        m_RefVol5 = getGTOffset();
                                    }
                                }
                                else
                                    m_RefVol5 = getGTOffset();
                            }
                            else
                                m_RefVol5 = getGTOffset();
                            // Same nearest-entry search as for Vol1; DDRRef5 has the same
                            // -1-then-60000-to-155000 layout, and an empty table makes First
                            // throw.
                            pos1 = vt.DDRRef5.IndexOf(
                                (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First()
                                );
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                    m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    rValueFloat = m_RefVol5;
                    break;
                // Items 18, 19 and 20 read slave 0x2a port 3, 0x26 port 2 and 0x20 port 3 into the
                // DDRRef6, DDRRef7 and DDRRef8 lists, all laid out like Vol4, so code 0 is
                // position 40, value 100000.
                case 18:    //18 IOL CH4						
                    if (bHWAction && SystemInfor(18) != "")
                    {
                        rVal[0] = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 3));
                        rVal[0] = (byte)((rVal[0] == 0x80) ? 0x00 : rVal[0]);
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)rVal[0]);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    rValueFloat = m_RefVol6;
                    break;
                case 19:    //19 VCCUNCORE	
                    if (bHWAction && SystemInfor(19) != "")
                    {
                        rVal[0] = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 2));
                        rVal[0] = (byte)((rVal[0] == 0x80) ? 0x00 : rVal[0]);
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)rVal[0]);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    rValueFloat = m_RefVol7;
                    break;
                case 20:    //20 VCCSTG						
                    if (bHWAction && SystemInfor(20) != "")
                    {
                        rVal[0] = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 3));
                        rVal[0] = (byte)((rVal[0] == 0x80) ? 0x00 : rVal[0]);
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf((int)rVal[0]);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    rValueFloat = m_RefVol8;
                    break;

                // Items 23 to 28 ask getVolOffset for domains 0, 2, 1, 3, 4 and 5 in that order,
                // the same numbers setVol passes to setVolOffset. The result must equal an entry,
                // a multiple of 100 from 0 to 99000, for pos1 to be found.
                case 23:    //23 VCORE OVERCLOCK OFFSET				
                    if (bHWAction && SystemInfor(23) != "")
                    {
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    rValueFloat = m_VolOffset1;
                    break;
                case 24:    //24 INTERGRATED GRAPHICS OVERCLOCK OFFSET				
                    if (bHWAction && SystemInfor(24) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    rValueFloat = m_VolOffset2;
                    break;
                case 25:    //25 PCH OVERCLOCK OFFSET				
                    if (bHWAction && SystemInfor(25) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    rValueFloat = m_VolOffset3;
                    break;
                case 26:    //26 UNCORE CORE OVERCLOCK OFFSET				
                    if (bHWAction && SystemInfor(26) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    rValueFloat = m_VolOffset4;
                    break;
                case 27:    //27 PLL SOC OVERCLOCK OFFSET				
                    if (bHWAction && SystemInfor(27) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    rValueFloat = m_VolOffset5;
                    break;
                case 28:    //28 PLL OC OVERCLOCK OFFSET				
                    if (bHWAction && SystemInfor(28) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    rValueFloat = m_VolOffset6;
                    break;
                #region Thermal Status

                // Monitor readings have no table, so pos1 stays 0. The value is the reading times
                // 100, so after the final division the result is the reading divided by 1000: 1200
                // comes back as 1.2.
                case 38:    //CPU vol
                    if (bHWAction && SystemInfor(38) != "")
                    {
                        // Item 38 reads register 0x8b once, with no retry, unlike items 39 to 44.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b);
                    }
                    rValueFloat = m_HWVol1 * 100;
                    break;
                case 39:                //DRAM vol
                    if (bHWAction && SystemInfor(39) != "")
                    {

                        int rCount = 0;
                        // Re-reads while the value is zero or negative. The count check sits
                        // between the read and the increment, so at most seven reads happen, and
                        // the last one is kept even if it is still not positive.
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D);
                            // Doubling happens inside the loop, so the doubled reading is what is
                            // tested and cached: a raw 600 becomes 1200 and is returned as 1.2.
                            m_HWVol2 *= 2.0f;
                            if (rCount > 5) break;
                            rCount++;
                        } while (m_HWVol2 <= 0);
                    }
                    rValueFloat = m_HWVol2 * 100;
                    break;
                case 40:                //CPU IO vol
                    if (bHWAction && SystemInfor(40) != "")
                    {
                        int rCount = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (rCount > 5) break;
                            rCount++;
                        } while (m_HWVol3 <= 0);
                    }
                    rValueFloat = m_HWVol3 * 100;
                    break;
                case 41:                //CPU SA vol
                    if (bHWAction && SystemInfor(41) != "")
                    {
                        int rCount = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8a);
                            if (rCount > 5) break;
                            rCount++;
                        } while (m_HWVol4 <= 0);
                    }
                    rValueFloat = m_HWVol4 * 100;
                    break;
                // Item 42 doubles register 0x80's reading like item 39; items 40, 43 and 44 all
                // read register 0x86 without doubling.
                case 42:
                    if (bHWAction && SystemInfor(42) != "")
                    {

                        int rCount = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80);
                            m_HWVol5 *= 2;
                            if (rCount > 5) break;
                            rCount++;
                        } while (m_HWVol5 <= 0);

                    }
                    rValueFloat = m_HWVol5 * 100;
                    break;
                case 43:
                    if (bHWAction && SystemInfor(43) != "")
                    {
                        int rCount = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (rCount > 5) break;
                            rCount++;
                        } while (m_HWVol6 <= 0);
                    }
                    rValueFloat = m_HWVol6 * 100;
                    break;
                case 44:
                    if (bHWAction && SystemInfor(44) != "")
                    {
                        int rCount = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (rCount > 5) break;
                            rCount++;
                        } while (m_HWVol7 <= 0);
                    }
                    rValueFloat = m_HWVol7 * 100;
                    break;
                #endregion
            }
            // Tables and cached values are all scaled by 100000, so 120000 is returned as 1.2; the
            // division applies to every case, the ring-ratio position included.
            float rValue = rValueFloat / 100000;
            return rValue;
        }

        /// <summary>
        /// Returns the default position of item Vol. Most cases search the code list for the
        /// default register code, 0 or 0x80, so the answer depends on the table being built and is
        /// -1 on an empty list; items 6 and 17 read the first entry and throw on an empty table.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            // Items without a case return this -1.
            double rValue = -1;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.SYSTEMINFOR_CPU_RING_RATIO:                //3
                    {
                        float m_Ratio = 0;
                        m_Ratio = getDefaultRingMutilper();

                        // A default multiplier of 0 or 83 gives position 0; any other value has
                        // its fraction dropped before the search, so 40.5 is looked up as 40.
                        if ((int)m_Ratio == 0 || (int)m_Ratio == 83)
                        {
                            rValue = 0;
                        }
                        else
                        {
                            rValue = vt.RingRatio.IndexOf((float)(int)m_Ratio);
                        }
                    }
                    break;
                case 4:
                    {
                        int rMax = 0, rMin = 0;
                        // The highest non-turbo ratio from the CPU service is located in the
                        // Multiplier table.
                        Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref rMax, ref rMin);
                        rValue = vt.Multiplier.IndexOf((float)rMax);
                    }
                    break;
                case 0:
                    // Gated on SystemInfor(1), which is "1" in this class; the value readMemory
                    // returns for the fixed address is located in GPURatio, and -1 results when it
                    // is absent.
                    if (SystemInfor(1) != "")
                    {
                        int m_Rate = 0;
                        m_Rate = Class_PELRAVELCommService.readMemory(0xFED15998);
                        rValue = Convert.ToDouble(vt.GPURatio.IndexOf(m_Rate));
                    }
                    break;
                case 6:
                    long volDefaultValue = 120000;
                    // buildVolTable1 always puts -1 first, so the sentinel branch applies and the
                    // default is position 0; 120000 is searched only when the first entry is not
                    // negative.
                    if (vt.Vol1[0] < 0)
                        volDefaultValue = -1;
                    rValue = vt.Vol1.IndexOf(volDefaultValue);
                    break;
                case 7:
                    // Vol2 lists codes 45 down to 1 before 128, so 0x80 is position 45, value
                    // 105000.
                    rValue = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                case 8:
                    // Code 0 follows the 35 codes 163–129 in Vol3: position 35, value 95000.
                    rValue = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                // Code 0 is position 40 (100000) in Vol4 and position 60 (120000) in Vol5.
                case 9:
                    rValue = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case 10:
                    rValue = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 11:
                    // 0x80 follows the 60 codes 60–1 in Vol6: position 60, value 120000.
                    rValue = vt.Vol6ToSMBVal.IndexOf(0x80);
                    break;
                case 13:
                    // Code 0 follows the 126 codes 254–129 in DDRRef: position 126, value 250000.
                    rValue = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 14:
                case 15:
                    // Both items take DDRRef2's first code-128 entry, whose value is half the DRAM
                    // setting the table was built from; for a DRAM value of 120000 that is
                    // position 96, value 60000.
                    rValue = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case 16:
                    rValue = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case 17:
                    // Same sentinel rule as item 6: DDRRef5 starts with -1, so 100000 is searched
                    // only if that first entry is not negative.
                    volDefaultValue = 100000;
                    if (vt.DDRRef5[0] < 0)
                        volDefaultValue = -1;
                    rValue = vt.DDRRef5.IndexOf(volDefaultValue);
                    break;
                // DDRRef6, DDRRef7 and DDRRef8 share Vol4's layout, so code 0 is position 40,
                // value 100000.
                case 18:
                    rValue = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case 19:
                    rValue = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case 20:
                    rValue = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;

                case 23:                    //23 VCORE OVERCLOCK OFFSET				
                case 24:                    //24 INTERGRATED GRAPHICS OVERCLOCK OFFSET				
                case 25:                    //25 PCH OVERCLOCK OFFSET				
                case 26:                    //26 UNCORE CORE OVERCLOCK OFFSET				
                case 27:                    //27 PLL SOC OVERCLOCK OFFSET				
                case 28:                    //28 PLL OC OVERCLOCK OFFSET				
                    // All six offset items take the position of 0 in VolOffset2; every offset
                    // table starts at 0, so this is position 0 once VolOffset2 is built and -1
                    // while it is empty.
                    rValue = vt.VolOffset2.IndexOf(0);
                    break;
            }

            return rValue;
        }
        /// <summary>
        /// Tells whether position pos of item Vtype is at or above that item's upper limit, or
        /// outside 97–103 for FSB. It reads the value list, not the code list, and indexes it
        /// directly, so pos must be a valid position or the list indexer throws
        /// ArgumentOutOfRangeException. Items without a case never warn.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool rValue = false;
            switch (Vtype)
            {
                case 5:
                    // FSB entries are compared as floats against the plain bounds, not against
                    // scaled values.
                    if (vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower)
                        rValue = true;
                    break;
                case 6:     //6 VCORE					
                    // Vol1 ascends from its -1 entry, so warnings start at 136000 (position 153)
                    // and position 0 never warns.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)//>=
                        rValue = true;
                    break;
                case 7:     //7 VCCSA					
                    // Vol2 ascends through both code ranges, so position 61 (121000) is the first
                    // that warns and position 60 (120000) does not.
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)//指20190425　VCCSA 1.2以上會有警告 會影響到記憶體 >=
                        rValue = true;
                    break;
                case 8:     //8 VCCIO					
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)//>=
                        rValue = true;
                    break;
                case 9:     //9 PLL SOC
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)//>=
                        rValue = true;
                    break;
                case 10:    //10 PLL OC				
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)//>=
                        rValue = true;
                    break;
                case 11:    //11 DRAM VDD	
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)//>=
                        rValue = true;
                    break;
                case 13:    //13 DDR Ref Voltage.V				
                    // DDRRef starts at 124000 and rises by 1000, so the 281000 limit is first
                    // reached at position 157.
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)//>=
                        rValue = true;
                    break;
                case 14:    //14 VDDG CH2				
                case 15:    //15 VDDG CH3				
                    // DDRRef2's values depend on the DRAM setting it was last built from; for a
                    // DRAM value of 120000 the 81000 limit falls at position 138.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)//>=
                        rValue = true;
                    break;
                case 16:    //16 VDDG CH4				
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)//>=
                        rValue = true;
                    break;
                case 17:    //17 XTU_VOL				
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)//>=
                        rValue = true;
                    break;
                case 18:    //18 IOL CH4						
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)//>=
                        rValue = true;
                    break;
                case 19:    //19 VCCUNCORE	
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)//>=
                        rValue = true;
                    break;
                case 20:    //20 VCCSTG						
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)//>=
                        rValue = true;
                    break;

                case 23:    //23 VCORE OVERCLOCK OFFSET				
                case 24:    //24 INTERGRATED GRAPHICS OVERCLOCK OFFSET				
                    // Items 23 and 24 test VolOffset2 against VolOffset1_Upper (5000); with
                    // entries of i * 100 that is position 50 onward.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper)//>=
                    rValue = true;
                    break;
                case 25:    //25 PCH OVERCLOCK OFFSET				
                    // The 10000 limit is position 100 of VolOffset3.
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)//>=
                        rValue = true;
                    break;
                case 26:    //26 UNCORE CORE OVERCLOCK OFFSET				
                case 27:    //27 PLL SOC OVERCLOCK OFFSET				
                case 28:    //28 PLL OC OVERCLOCK OFFSET				
                    // Items 26 to 28 share VolOffset4 and its 20000 limit, position 200.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)//>=
                        rValue = true;
                    break;
            }

            return rValue;
        }

        /// <summary>
        /// Fills minIndex and maxIndex with the positions bounding item Vtype: minIndex is the
        /// first position and maxIndex the entry GetVoltageDiscount ranks first against the item's
        /// upper limit. Items without a case leave both arguments as the caller passed them. Each
        /// voltage case calls First on its table, which throws InvalidOperationException if that
        /// table was never built.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string value;
            int temp;

            switch (Vtype)
            {
                case (int)SYSTEMINFOR.SYSTEMINFOR_FSB:
                    // The exact bounds 97 and 103 are searched; a missing bound widens the range
                    // to the first or last position instead.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1
                        ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1
                        ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case 6:     //6 VCORE					
                    {
                        // 136000 is itself an entry of Vol1, at position 153, so that is the index
                        // returned whenever the ranking puts the exact match first.
                        value = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, (int)p)).First().ToString();

                        // The detour through a string and a double gives back the same whole
                        // number for these integer entries before the IndexOf search.
                        temp = (int)Convert.ToDouble(value);

                        // Voltage cases fall back to position 0 when the chosen value cannot be
                        // found again, while the offset cases further down fall back to the last
                        // position.
                        if (vt.Vol1.IndexOf(temp) > -1)
                            maxIndex = vt.Vol1.IndexOf(temp);
                        else
                            maxIndex = 0;

                        // minIndex is 0 for every voltage and offset item, so only the upper end
                        // is bounded.
                        minIndex = 0;
                    }
                    break;
                case 7:     //v7 VCCSA					
                    {
                        temp = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, (int)p)).First();
                        if (vt.Vol2.IndexOf(temp) > -1)
                            maxIndex = vt.Vol2.IndexOf(temp);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 8:     //8 VCCIO					
                    {
                        temp = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, (int)p)).First();
                        if (vt.Vol3.IndexOf(temp) > -1)
                            maxIndex = vt.Vol3.IndexOf(temp);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 9:     //9 PLL SOC
                    {
                        temp = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, (int)p)).First();
                        if (vt.Vol4.IndexOf(temp) > -1)
                            maxIndex = vt.Vol4.IndexOf(temp);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 10:    //10 PLL OC				
                    {
                        temp = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, (int)p)).First();
                        if (vt.Vol5.IndexOf(temp) > -1)
                            maxIndex = vt.Vol5.IndexOf(temp);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 11:    //11 DRAM VDD	
                    {
                        // The 141000 DRAM limit is position 81 of Vol6.
                        temp = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, (int)p)).First();
                        if (vt.Vol6.IndexOf(temp) > -1)
                            maxIndex = vt.Vol6.IndexOf(temp);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 13:    //13 DDR Ref Voltage.V				
                    {
                        temp = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, (int)p)).First();
                        if (vt.DDRRef.IndexOf(temp) > -1)
                            maxIndex = vt.DDRRef.IndexOf(temp);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 14:    //14 VDDG CH2				
                case 15:    //15 VDDG CH3				
                    {
                        // For items 14 and 15 the bound is computed on DDRRef2 as it stands, which
                        // changes whenever buildRefVolTable2 rebuilds it from the DRAM setting.
                        temp = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, (int)p)).First();
                        if (vt.DDRRef2.IndexOf(temp) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(temp);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 16:    //16 VDDG CH4				
                    {
                        temp = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, (int)p)).First();
                        if (vt.DDRRef4.IndexOf(temp) > -1)
                            maxIndex = vt.DDRRef4.IndexOf(temp);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 17:    //17 XTU_VOL				
                    {
                        temp = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, (int)p)).First();
                        if (vt.DDRRef5.IndexOf(temp) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(temp);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 18:    //18 IOL CH4						
                    {
                        temp = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, (int)p)).First();
                        if (vt.DDRRef6.IndexOf(temp) > -1)
                            maxIndex = vt.DDRRef6.IndexOf(temp);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 19:    //19 VCCUNCORE	
                    {
                        temp = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, (int)p)).First();
                        if (vt.DDRRef7.IndexOf(temp) > -1)
                            maxIndex = vt.DDRRef7.IndexOf(temp);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 20:    //20 VCCSTG						
                    {
                        temp = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, (int)p)).First();
                        if (vt.DDRRef8.IndexOf(temp) > -1)
                            maxIndex = vt.DDRRef8.IndexOf(temp);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;

                case 23:    //23 VCORE OVERCLOCK OFFSET				
                case 24:    //24 INTERGRATED GRAPHICS OVERCLOCK OFFSET				
                    {
                        // Items 23 and 24 search VolOffset1 for the 5000 limit, which is position
                        // 50 of any of the identical offset tables.
                        temp = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, (int)p)).First();
                        if (vt.VolOffset1.IndexOf(temp) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(temp);
                        else
                            maxIndex = vt.VolOffset1.Count - 1;
                        minIndex = 0;
                    }
                    break;
                case 25:    //25 PCH OVERCLOCK OFFSET				
                    {
                        temp = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, (int)p)).First();
                        if (vt.VolOffset3.IndexOf(temp) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(temp);
                        else
                            maxIndex = vt.VolOffset3.Count - 1;
                        minIndex = 0;
                    }
                    break;
                case 26:    //26 UNCORE CORE OVERCLOCK OFFSET				
                case 27:    //27 PLL SOC OVERCLOCK OFFSET				
                case 28:    //28 PLL OC OVERCLOCK OFFSET				
                    {
                        temp = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, (int)p)).First();
                        if (vt.VolOffset4.IndexOf(temp) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(temp);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;
                        minIndex = 0;
                    }
                    break;
            }
        }
        /// <summary>
        /// Fills Vol1 with a -1 entry followed by 60000 to 155000 in steps of 500, 192 entries in
        /// all. There is no code list, because the core voltage is set through isl95858 or setVol1
        /// rather than by a byte write.
        /// </summary>
        private void buildVolTable1()
        {
            int st = 60000, et = 155000;
            int volTemp = 0, i = 0;
            vt.Vol1.Add(-1);

            // The do-while stops only when volTemp equals et exactly, so et must be st plus a
            // whole multiple of 500 or the loop never ends. Nothing is cleared first, so a second
            // call would double the table.
            do
            {
                volTemp = st + (500 * i);
                vt.Vol1.Add(volTemp);
                i++;
            } while (volTemp != et);
        }

        /// <summary>
        /// Item 7's lists: codes 45 down to 1 give 60000 to 104000, then codes 128 to 223 give
        /// 105000 to 200000, 1000 per step and 141 entries. Position 44 is code 1 (104000) and
        /// position 45 is code 128 (105000), so values ascend by position although the codes jump.
        /// </summary>
        private void buildVolTable2()
        {
            for (int i = 45; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                // (i - 45) * 44000 / -44 is (45 - i) * 1000 in integer arithmetic, so code 30
                // gives 60000 + 15000 = 75000; multiplying before dividing keeps the result exact.
                vt.Vol2.Add(60000 + Math.Abs((i - 45) * 44000 / -44));
            }
            // The upper range starts at code 128 (0x80), the entry that getVol maps a register
            // value of 0 to.
            for (int i = 128; i <= 223; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(105000 + Math.Abs((i - 128) * 95000 / 95));
            }
        }

        /// <summary>
        /// Item 8 uses the same scheme with the upper range starting at code 0: codes 163–129 give
        /// 60000–94000 and codes 0–105 give 95000–200000, 141 entries.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + Math.Abs((i - 163) * 34000 / -34));
            }
            for (int i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs(i * 105000 / 105));
            }
        }

        /// <summary>
        /// Item 9's lists: codes 168–129 for 60000–99000, then 0–100 for 100000–200000, 141
        /// entries; buildRefVolTable4, 6, 7 and 8 build the same values.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs(i * 100000 / 100));
            }

        }

        /// <summary>
        /// Item 10's lists: codes 188–129 cover 60000–119000 and codes 0–80 cover 120000–200000,
        /// 141 entries.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs((i - 188) * 59000 / -59));
            }
            for (int i = 0; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs(i * 80000 / 80));
            }
        }

        /// <summary>
        /// Item 11's lists: codes 60–1 cover 60000–119000 and codes 128–208 cover 120000–200000,
        /// 141 entries. buildRefVolTable2 reads this table through getVol, so it has to be filled
        /// before that runs.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 60; i >= 1; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs((i - 60) * 59000 / -59));
            }
            for (int i = 128; i <= 208; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs((i - 128) * 80000 / 80));
            }
        }
        /// <summary>
        /// Code i and value i * 100 for i from 0 to 990, 991 entries, so position, code and value /
        /// 100 coincide (position 50 holds 5000). The other five offset builders do the same for
        /// their own lists.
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
        /// Builds the lookup data for one item index; the constructor runs it once per index,
        /// possibly concurrently with other indices. Most voltage cases build only when SystemInfor
        /// gives the item a non-empty label, so hidden items keep empty tables, and any code that
        /// calls First on or indexes those tables must stay behind the same label check.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.SYSTEMINFOR_GPU_FREQUENCY:                //0  GPU RATIO
                    // The CPU-built tables are filled only while empty, so a repeat call doesn't
                    // append a second copy.
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_CPU_RING_RATIO:               //3 RingRatio 
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_CPU_FREQUENCY:                //4 Ratio
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_FSB:                          //5 FSB
                    // Unlike the three cases above, FSB is rebuilt on every call with no emptiness
                    // check.
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_CPU_CORE:                 //6  CPU vol
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_VOL_CPU_CORE) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_SA:                       //7  SA vol
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_VOL_SA) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_IO:                       //8  IO vol
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_VOL_IO) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_PLL:                      //9  PLL vol
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_VOL_PLL) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_PLL_OC:                   //10 PLL OC vol
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_VOL_PLL_OC)  != "")             
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_DRAM:                     //11 DARM vol                                    
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_VOL_DRAM) != "")             
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_CPU_VRM_FIXED:            //13 vol                                    
                    if (SystemInfor ((int)SYSTEMINFOR.SYSTEMINFOR_VOL_CPU_VRM_FIXED) != "") 
                        buildRefVolTable();
                    break;
                // Items 14 to 16 are gated by their own labels, which SystemInfor leaves empty in
                // this class, so buildTable leaves their tables empty.
                case 14:                                                        //14 vol                                    
                    if (SystemInfor(14) != "") buildRefVolTable2();
                    break;
                case 15:                                                        //15 vol                                    
                    if (SystemInfor(15) != "") buildRefVolTable3();
                    break;
                case 16:                                                        //16 vol                                    
                    if (SystemInfor(16) != "") buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_XTU_VOL:                  //17 vol                                    
                    if (SystemInfor(17) != "") buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_CPU_MISC:                 //18
                    if (SystemInfor(18) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_PCH:                      //19 vol                                    
                    if (SystemInfor(19) != "") buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_DRAM_MISC:                //20 vol                                    
                    if (SystemInfor(20) != "") buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_CPU_CORE_OFFSET:          //23
                    if (SystemInfor(23) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_RING_OFFSET:              //24
                    if (SystemInfor(24) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_PCH_OFFSET:               //25
                    if (SystemInfor(25) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_DRAM_OFFSET:              //26
                    if (SystemInfor(26) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_ST_OFFSET:                //27
                    if (SystemInfor(27) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_CPU_IO_OFFSET:            //28
                    if (SystemInfor(28) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_CPUTHERMAL_TURBON:            //29
                    {
                        string temp;
                        // Appends "100 rpm" to "5000 rpm" in steps of 100, 50 strings, to
                        // csFanThreshold.
                        for (int i = 1; i <= 50; i++)
                        {
                            temp = (i * 100) + " rpm";
                            csFanThreshold.Add(temp);
                        }
                    }
                    break;
                // Items 52 and 53 fill the one shared csFanCtl list with the same four percentage
                // strings; the list isn't cleared, so building both leaves each string twice.
                case 52:                                                        //52  cpu fan
                case 53:                                                        //53
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                // Indices with nothing to build are listed so that they do nothing.
                case (int)SYSTEMINFOR.SYSTEMINFOR_CPU_CORE:                     //1
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_CPU_THREAD:                   //2
                    break;
                case 12:
                    break;
                case 21:
                    break;
                case 22:
                    break;
            }
        }

        /// <summary>
        /// Item 13's lists: codes 254 down to 129 give 124000 to 249000, then codes 0 to 127 give
        /// 250000 to 377000, 1000 per step and 254 entries; code 200, for example, is position 54
        /// with value 178000.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs(((i - 254) * 125000 / -125)));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs((i * 127000) / 127));
            }

        }
        /// <summary>
        /// Builds item 14's lists around half the current DRAM setting, so unlike the other
        /// builders it depends on hardware state and on Vol6 being filled. The lower segment steps
        /// by 500 from 12000 up to 500 below that half, the upper one by 500 from the half up to
        /// 123500, with codes counting down to 1 and then up from 128.
        /// </summary>
        private void buildRefVolTable2()
        {
            int nVol = 0;

            // With bHWAction true, getVol reads the DRAM code from hardware and reports its Vol6
            // position, refreshing the cached DRAM value as a side effect.
            getVol((int)SYSTEMINFOR.SYSTEMINFOR_VOL_DRAM, ref nVol, true);

            // VolNum is half the DRAM value, 60000 for 120000; when the code has no Vol6 entry
            // (position -1), 60000 is used.
            long VolNum = nVol >= 0 ? vt.Vol6[nVol] / 2
                : 60000;

            long rstart = 1;
            long rend = VolNum - 500;
            long fstart = 128;
            long fend = VolNum;

            // Cleared first because the contents depend on the DRAM setting at call time;
            // appending would mix two layouts.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // end1 is the number of 500 steps from 12000 to rend, plus one. For VolNum 60000: rend
            // is 59500, end1 = 47500 / 500 + 1 = 96, and the loop writes codes 96 down to 1 with
            // values 12000 + (96 - i) * 500, from 12000 up to 59500.
            int end1 = (int)((rend - 12000) / 500) + 1;
            int i = end1;
            while (!(i < rstart))
            {
                // Codes above 127 are clamped to 127, so with a DRAM value of 152000 or more
                // several lower-segment entries share code 127, and getVol's IndexOf resolves that
                // code to the first of them, the 12000 entry.
                vt.DDRRef2ToSMBVal.Add((i > 127) ? 127 : i);
                vt.DDRRef2.Add((12000) + Math.Abs(((i - end1) * (rend - 12000) / (rstart - end1))));
                i--;
            }

            // end2 is 128 plus the number of 500 steps from fend to 123500; for fend 60000 that is
            // 127 + 128 = 255, giving codes 128 to 255 with values 60000 + (i - 128) * 500, ending
            // at 123500.
            int end2 = (int)((123500 - fend) / 500) + (int)fstart;
            i = (int)fstart;
            while (!(i > end2))
            {
                // Code 255 and above are clamped to 254, so with a DRAM value of 120000 or less
                // the top entries share code 254; at 120000 those are 123000 and 123500, and a
                // read of 254 resolves to 123000.
                vt.DDRRef2ToSMBVal.Add((i > 254) ? 254 : i);
                vt.DDRRef2.Add((fend) + Math.Abs(((i - fstart) * (123500 - fend) / (end2 - fstart))));
                i++;
            }


        }
        /// <summary>
        /// Fixed lists: codes 96–1 give 12000–59500 and codes 128–255 give 60000–123500, 500 per
        /// step, the values buildRefVolTable2 produces for a DRAM value of 120000 but with code 255
        /// kept rather than clamped.
        /// </summary>
        private void buildRefVolTable3()
        {

            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * 47500 / -95));
            }
            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * 63500 / 127));
            }
        }

        /// <summary>
        /// Same lists as buildVolTable4, for item 16.
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// Same values as buildVolTable1, a -1 entry then 60000 to 155000 by 500, for item 17,
        /// which is set through setGTVol or isl95858 rather than by a byte write. The loop has the
        /// same exact-equality stop.
        /// </summary>
        private void buildRefVolTable5()
        {
            int st = 60000, et = 155000;
            long volTemp = 0;
            int i = 0;
            vt.DDRRef5.Add(-1);

            do
            {
                volTemp = st + (500 * i);
                vt.DDRRef5.Add(volTemp);
                i++;
            } while (volTemp != et);
        }


        /// <summary>
        /// Item 18 gets the buildVolTable4 layout: codes 168–129 then 0–100, values 60000–200000.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// The same layout, for item 19.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// The same layout, for item 20.
        /// </summary>
        private void buildRefVolTable8()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }


        /// <summary>
        /// Applies position pos of item Vol, but only when SystemInfor gives the item a non-empty
        /// label; items 13 to 15 make their hw_setOutputGPIO call before that check. pos indexes
        /// the lists directly, so it must be a position in this item's table, as getVol or
        /// getVolDefault report it; -1 or any out-of-range value makes the list indexer throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.SYSTEMINFOR_CPU_RING_RATIO:                //3
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_CPU_RING_RATIO) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_CPU_CORE:                 //6  CPU vol
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_VOL_CPU_CORE) != "")
                    {
                        if (bSupportISL)
                        {
                            // On the isl95858 path the table value goes to register 0 at 0x80 and
                            // the INI flag is left alone, so getVol keeps reading the register.
                            isl95858.setVolReg(0x80, (int)vt.Vol1[pos], 0);
                        }
                        else
                        {
                            // The same value goes to setVol1 and setRingVol, then VOL/CPU is set
                            // to "on" so later getVol calls use getVCoreOffset() instead of the
                            // firmware setting. Position 0 passes the -1 entry to both setters.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_SA:                       //7  SA vol
                    // Code 0x80 is written as 0, the inverse of getVol's read mapping, so both
                    // register values denote the same table entry; every other code is written
                    // unchanged.
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_VOL_SA) != "")
                        Class_MSISMBService.ByteWrite(0x20, 1, (vt.Vol2ToSMBVal[pos] == 0x80) ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_IO:                       //8  IO vol
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_VOL_IO) != "")
                        Class_MSISMBService.ByteWrite(0x20, 2, (vt.Vol3ToSMBVal[pos] == 0x80) ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_PLL:                      //9  PLL vol
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_VOL_PLL) != "")
                        Class_MSISMBService.ByteWrite(0x2a, 2, (vt.Vol4ToSMBVal[pos] == 0x80) ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_PLL_OC:                   //10 PLL OC vol
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_VOL_PLL_OC) != "")
                        Class_MSISMBService.ByteWrite(0x26, 3, (vt.Vol5ToSMBVal[pos] == 0x80) ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_DRAM:                     //11 DDR vol
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_VOL_DRAM) != "")                    
                    {
                        int cVol6 = 0;
                        int sVol6 = 0;
                        // Reads the current DRAM position first, then moves toward pos by at most
                        // 5 positions (5000 units) per write. For example, going from position 60
                        // (120000) to 72 writes 65, then 70, then 72. If the current code is
                        // unknown, sVol6 is -1 and pos is written directly. Both loops end on a
                        // write of pos itself.
                        getVol((int)SYSTEMINFOR.SYSTEMINFOR_VOL_DRAM, ref sVol6, true);
                        if (sVol6 < 0) sVol6 = pos;
                        if (pos >= sVol6)
                        {
                            do
                            {
                                // Steps count positions, not codes, so going from position 58 to
                                // 62 is a single write even though it crosses from code 2 to code
                                // 130.
                                cVol6 = (pos > sVol6 + 5) ? sVol6 + 5 : pos;
                                // Each step uses the same 0x80-to-0 translation as the
                                // single-write items.
                                Class_MSISMBService.ByteWrite(0x26, 1, (vt.Vol6ToSMBVal[cVol6] == 0x80) ? 0 : vt.Vol6ToSMBVal[cVol6]);
                                sVol6 = cVol6;
                            } while (pos != cVol6);
                        }
                        else
                        {
                            do
                            {
                                cVol6 = (pos < sVol6 - 5) ? sVol6 - 5 : pos;
                                Class_MSISMBService.ByteWrite(0x26, 1, (vt.Vol6ToSMBVal[cVol6] == 0x80) ? 0 : vt.Vol6ToSMBVal[cVol6]);
                                sVol6 = cVol6;
                            } while (pos != cVol6);
                        }                        
                    }
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_CPU_VRM_FIXED:            //13 vol                                    
                    // The output call comes before the label check, so it runs on every call for
                    // items 13, 14 and 15 even when no byte is written; SystemInfor leaves all
                    // three labels empty in this class.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0x00, -1, -1, -1);        //20181114 與b450一樣 need turn off
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_VOL_CPU_VRM_FIXED) != "")
                        Class_MSISMBService.ByteWrite(0x28, 3, (vt.DDRRefToSMBVal[pos] == 0x80) ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case 14:                                                        //14 vol                                        
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0x00, -1, -1, -1);
                    // Items 14 and 15 both take their codes from DDRRef2ToSMBVal, written to ports
                    // 1 and 2 of slave 0x28.
                    if (SystemInfor(14) != "")
                       Class_MSISMBService.ByteWrite(0x28, 1, (vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                       break;
                case 15:                                                        //15 vol                                    
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0x00, -1, -1, -1);
                    if (SystemInfor(15) != "")
                        Class_MSISMBService.ByteWrite(0x28, 2, (vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 16:                                                        //16
                    // Item 16 writes slave 0x2a port 1 with no output call beforehand.
                    if (SystemInfor(16) != "")
                        Class_MSISMBService.ByteWrite(0x2a, 1, (vt.DDRRef4ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_XTU_VOL:                  //17 
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_VOL_XTU_VOL) != "")
                    {
                        // Item 17 follows item 6: isl95858 register 1 on that path, otherwise
                        // setGTVol and the VOL/GPU flag that makes getVol use getGTOffset().
                        if (bSupportISL)
                        {
                            isl95858.setVolReg(0x80, (int)vt.DDRRef5[pos], 1);
                        }
                        else
                        {
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;
                // Items 18 to 20 write slave 0x2a port 3, 0x26 port 2 and 0x20 port 3 from their
                // own code lists.
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_CPU_MISC:                 //18
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_VOL_CPU_MISC) != "")
                        Class_MSISMBService.ByteWrite(0x2a, 3, (vt.DDRRef6ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_PCH:                      //19 vol                                        
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_VOL_PCH) != "")
                        Class_MSISMBService.ByteWrite(0x26, 2, (vt.DDRRef7ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_DRAM_MISC:                //20 vol                                        
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_VOL_DRAM_MISC) != "")
                        Class_MSISMBService.ByteWrite(0x20, 3, (vt.DDRRef8ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;

                // Offset items pass the table value, a multiple of 100, to setVolOffset with
                // domains 0, 2, 1, 3, 4 and 5 for items 23 to 28, matching getVol's getVolOffset
                // calls.
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_CPU_CORE_OFFSET:          //23                    
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_VOL_CPU_CORE_OFFSET) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_RING_OFFSET:              //24                    
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_VOL_RING_OFFSET) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_PCH_OFFSET:               //25                    
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_VOL_PCH_OFFSET) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_DRAM_OFFSET:              //26                    
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_VOL_DRAM_OFFSET) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_ST_OFFSET:                //27                    
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_VOL_ST_OFFSET) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_CPU_IO_OFFSET:            //28                    
                    if (SystemInfor((int)SYSTEMINFOR.SYSTEMINFOR_VOL_CPU_IO_OFFSET) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        /// <summary>
        /// Maps an item index to a display string. For adjustable items an empty string means the
        /// item isn't offered, and buildTable, getVol, setVol and getVolDefault all test for that;
        /// other indices return fixed vendor or chip names, "1" flags, or bits from the firmware
        /// flag calls. Any index without a case returns an empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string rValue = "";
            byte dataValue;
            switch (info)
            {
                // Fixed category strings for indices 71 to 76; 72 and 74 return sMB as is.
                case 71:                                                         //71  CPU category
                    rValue = "Intel";
                    break;
                case 72:                                                         //72  PCH category
                    rValue = sMB;
                    break;
                case 73:                                                         //73  DRAM category
                    rValue = "Intel";
                    break;
                case 74:                                                         //74
                    rValue = sMB;
                    break;
                case 75:                                                         //75
                    rValue = "Nuvoton";
                    break;
                case 76:                                                         //76
                    rValue = "NCT6793D";
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_CPU_RING_RATIO:                //3 SYSTEMINFOR_CPU_RING_RATIO 
                    // Empty when CPU.LockMailBox() returns true; otherwise the item is offered
                    // only when the last Multiplier entry is 83. Multiplier must be non-empty or
                    // the Count - 1 index throws, and getVol and setVol for item 3 depend on this
                    // label.
                    rValue = CPU.LockMailBox() ? "" : vt.Multiplier[vt.Multiplier.Count - 1].Equals(83F) ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_CPU_FREQUENCY:                 //4 SYSTEMINFOR_CPU_FREQUENCY
                    rValue = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_CPU_CORE:                      //1 SYSTEMINFOR_CPU_CORE
                    rValue = "1";
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_CPU_THREAD:                    //2 SYSTEMINFOR_CPU_THREAD
                    rValue = "1";
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_FSB:                           //5 SYSTEMINFOR_FSB
                    // Items gated on sMB containing "Z1" (FSB, core voltage, GT voltage and
                    // category 60) are hidden, and their tables not built, when sMB lacks that
                    // substring.
                    rValue = sMB.Contains("Z1") ? "Base Clock (MHz)" : "";
                    break;
                #region PG

                case 32:                                                         //32
                    rValue = "1";
                    break;
                case 35:                                                         //35
                    rValue = "1";
                    break;
                #endregion

                #region Z170

                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_CPU_CORE:                  //6 SYSTEMINFOR_VOL_CPU_CORE
                    rValue = sMB.Contains("Z1") ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_SA:                        //7 SYSTEMINFOR_VOL_SA
                    rValue = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_IO:                        //8 SYSTEMINFOR_VOL_IO
                    rValue = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_PLL:                       //9 SYSTEMINFOR_VOL_PLL
                    // An empty string hides item 9: buildTable skips its table and getVol and
                    // setVol skip the item.
                    rValue = "";
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_PLL_OC:                    //10 SYSTEMINFOR_VOL_PLL_OC
                    rValue = "PLL OC voltage";
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_DRAM:                      //11 SYSTEMINFOR_VOL_DRAM
                    rValue = "DRAM voltage";
                    break;
                case 12:                                                         //12
                    rValue = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_CPU_VRM_FIXED:             //13 SYSTEMINFOR_VOL_CPU_VRM_FIXED
                    rValue = "";
                    break;
                case 14:
                    rValue = "";
                    break;
                case 15:
                    rValue = "";
                    break;
                case 16:
                    rValue = "";
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_XTU_VOL:                   //17 SYSTEMINFOR_VOL_XTU_VOL 
                    rValue = sMB.Contains("Z1") ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_CPU_MISC:                  //18 SYSTEMINFOR_VOL_CPU_MISC
                    rValue = "";
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_PCH:                       //19 SYSTEMINFOR_VOL_PCH
                    rValue = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_DRAM_MISC:                 //20 SYSTEMINFOR_VOL_DRAM_MISC
                    rValue = "ST PLL Voltage";
                    break;
                #endregion

                #region Z97

                // All six offset items are hidden, so buildTable leaves their tables empty and
                // getVolDefault's lookup for them returns -1.
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_CPU_CORE_OFFSET:           //23  SYSTEMINFOR_VOL_CPU_CORE_OFFSET
                    rValue = "";
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_RING_OFFSET:               //24  SYSTEMINFOR_VOL_RING_OFFSET
                    rValue = "";
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_PCH_OFFSET:                //25  SYSTEMINFOR_VOL_PCH_OFFSET
                    rValue = "";
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_DRAM_OFFSET:               //26  SYSTEMINFOR_VOL_DRAM_OFFSET
                    rValue = "";
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_ST_OFFSET:                 //27  SYSTEMINFOR_VOL_ST_OFFSET
                    rValue = "";
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_VOL_CPU_IO_OFFSET:             //28  SYSTEMINFOR_VOL_CPU_IO_OFFSET
                    rValue = "";
                    break;
                #endregion

                #region Thermal Status
                // Labels 38 to 41 gate the hw_GetnVolt reads in getVol; 42 to 44 are empty, so
                // getVol never reads those registers in this class.
                case 38:                                                         //38 CPU voltage HW
                    rValue = "GT voltage";
                    break;
                case 39:                                                         //39 DRAM voltage HW
                    rValue = "DRAM voltage";
                    break;
                case 40:                                                         //40 CPU IO voltage HW
                    rValue = "CPU IO voltage";
                    break;
                case 41:                                                         //41 CPU SA voltage HW
                    rValue = "CPU SA voltage";
                    break;
                case 42:
                    rValue = "";
                    break;
                case 43:
                    rValue = "";
                    break;
                case 44:
                    rValue = "";
                    break;
                case (int)SYSTEMINFOR.SYSTEMINFOR_CPUTHERMAL_TURBON:             //29
                    rValue = "";
                    break;

                case 52:
                    rValue = "CPU fan 1";
                    break;
                case 53:
                    rValue = "CPU fan 2";
                    break;
                case 54:
                    rValue = "SYS fan 1";
                    break;
                case 55:
                    rValue = "SYS fan 2";
                    break;
                case 56:
                    rValue = "SYS fan 3";
                    break;
                case 57:
                    rValue = "";
                    break;
                #endregion

                #region CommandCenterCatrgory
                case 59:
                    rValue = "1";
                    break;
                case 60:
                    rValue = sMB.Contains("Z1") ? "1" : "";
                    break;

                case 61:
                    rValue = "1";
                    break;

                #endregion

                #region Profile control

                case 63:
                    rValue = "CPU";
                    break;
                case 64:
                    rValue = "System";
                    break;
                #endregion

                case 65:
                    rValue = "";
                    break;
                case 68:
                    rValue = "Realtek";
                    break;

                case 70:
                    rValue = "Realtek";
                    break;
                case 81:
                    {
                        // Bit 7 of the get_NewBios value decides the flag, so any value of 0x80 or
                        // above gives "1". Convert.ToByte requires the value to fit in a byte.
                        dataValue = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        rValue = ((dataValue >> 7) == 1) ? "1" : "";
                    }
                    break;
                case 80:
                    {
                        dataValue = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        // Masking with 0x40 leaves only bit 6, so 0x40, 0x41 and 0xC0 all give "1"
                        // while 0x80 gives an empty string.
                        dataValue = (byte)(dataValue & 0x40);
                        rValue = ((dataValue >> 6) == 1) ? "1" : "";
                    }
                    break;

            }

            return rValue;
        }
    }
}
