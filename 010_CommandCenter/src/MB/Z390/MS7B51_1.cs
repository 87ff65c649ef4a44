/*
 * Builds the option tables for one board's voltages, ratios and fans, mapping each position to a
 * voltage in units of 0.00001 V and, for most rails, to a register byte. The constructor fills the
 * tables once. getVol and setVol then convert between positions and hardware through
 * ByteRead/ByteWrite, up9506, the super I/O readers or the offset calls. getVolDefault and the two
 * warning methods turn fixed voltages into positions in those same tables. An empty string from
 * SystemInfor switches an item off for building, reading and writing, and getVol with bHWAction
 * true refreshes the m_ cache fields that calls without it return.
 */
using CommandCenter.Class;
using CommandCenter.UPI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CommandCenter.MB.Z390
{
    /// <summary>
    /// Every public override dispatches on an int compared with SYSTEMINFOR or WARNING_LEVEL
    /// members through an if/else chain, so a value that matches no branch falls through to that
    /// method's default result: 0 from getVol, -1 from getVolDefault, false from IsWarningLevel, an
    /// empty string from the label methods, and no action from setVol and getWarningLevel.
    /// </summary>
    class MS7B51_1 : Mainboard
    {
        /// <summary>
        /// Holds slave and register-port pairs plus a few single addresses. C# allows repeated
        /// values in an enum, so VOL2_SLV and VOL3_SLV, for example, are the same number under two
        /// names. Every member is cast to int where it is used.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 210,

            /// <summary>
            /// The VOL1 and REFVOL5 slaves are handed to up9506 (getVCoreVoltage/setVCore and
            /// getGPUVoltage/setVccGT). Every other _SLV/_PORT pair goes to ByteRead and ByteWrite
            /// as slave and register.
            /// </summary>
            VOL1_SLV = 138,
            VOL1_PORT = 255,

            VOL2_SLV = 32,
            VOL2_PORT = 1,

            VOL3_SLV = 32,
            VOL3_PORT = 2,

            VOL4_SLV = 42,
            VOL4_PORT = 2,

            VOL5_SLV = 38,
            VOL5_PORT = 3,

            VOL6_SLV = 38,
            VOL6_PORT = 1,

            REFVOL1_SLV = 40,
            REFVOL1_PORT = 3,

            REFVOL2_SLV = 40,
            REFVOL2_PORT = 1,

            REFVOL3_SLV = 40,
            REFVOL3_PORT = 2,

            REFVOL4_SLV = 42,
            REFVOL4_PORT = 1,

            REFVOL5_SLV = 138,
            REFVOL5_PORT = 255,

            REFVOL6_SLV = 42,
            REFVOL6_PORT = 3,

            REFVOL7_SLV = 38,
            REFVOL7_PORT = 2,

            REFVOL8_SLV = 32,
            REFVOL8_PORT = 3,

            REFVOL9_SLV = 42,
            REFVOL9_PORT = 3,

            REFVOL10_SLV = 38,
            REFVOL10_PORT = 1,

            HW_MONITOR2 = 92,
            HW_MONITOR3 = 90,
        }

        /// <summary>
        /// Limits that IsWarningLevel and getWarningLevel compare with table entries. Voltages use
        /// the same 0.00001 V units as the tables, so Vol1_Upper of 136000 is 1.36 V and Vol6_Upper
        /// of 146000 is 1.46 V. Only the FSB pair is tested on both sides; the voltage checks use
        /// the _Upper member alone.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// Compared directly with vt.FSB entries, so these share whatever unit BuildFSBTable
            /// fills that list with. A value above 103 or below 97 is flagged.
            /// </summary>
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
            /// The offset limits use the units of the offset tables, where position i holds i *
            /// 100. So 5000 sits at position 50, 10000 at position 100 and 20000 at position 200.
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
            VolOffset6_Lower = 0,
        }

        /// <summary>
        /// Sets up the INI reader, runs buildTable for the integers 0 to 31 only, and then creates
        /// up9506. A table whose SYSTEMINFOR member has a value outside 0 to 31 is never built
        /// here.
        /// </summary>
        public MS7B51_1()
        {
            // The settings path is formed by appending a fixed relative path to
            // MOTHERBOARD_VARIABLE.strWindir, so that value must already end with a path
            // separator.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            int begin = 0;
            int end = 32;

            // The end bound of Parallel.For is exclusive, so this covers 0 through 31. The bodies
            // run on pool threads in no fixed order, and Parallel.For returns only after all of
            // them finish. Each index logs its SYSTEMINFOR name, or the bare number when no member
            // has that value, and builds its tables alongside the others.
            Parallel.For(begin, end, (int i) =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

            // This constructor assigns up9506 only after every table is built, so no table builder
            // may take a path that calls up9506. getVol and setVol use it for the VOL1 and REFVOL5
            // rails.
            up9506 = new uP9506(Class_MSISMBService);
        }

        /// <summary>
        /// Returns the current setting of one item in volts and reports its table position through
        /// pos1. With bHWAction true and the item's numbered SystemInfor gate non-empty, a branch
        /// reads the hardware, looks the reading up in the item's table and stores the matched
        /// entry in an m_ field. Otherwise the branch returns that field as last stored. A cached
        /// 120000 comes back as 1.2.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float ret_Vol = 0f;
            List<string> csTag = new List<string>();
            bool bBIOS_SYSTEM = false;
            // pos1 stays 0 on any path that does not look a value up in a table, including all
            // READ_VOLTAGE branches even after they read hardware. A table lookup that misses
            // gives -1.
            pos1 = 0;

            // This if is separate from the else-if chain that follows, so that chain is still
            // tested after it. The ring ratio comes from the INI file first and from BIOS data
            // second, and is then turned into its position in vt.RingRatio.
            if (Vol == (int)SYSTEMINFOR.RING_LSDEF_WRITE)
            {
                if (bHWAction && SystemInfor(info: 3, index: 0) != "")
                {
                    // A blank or whitespace INI entry falls back to the BIOS lookup of "Ring
                    // Ratio". When bBIOS_SYSTEM comes back false, or StringToInt throws on the
                    // text, ret_Vol becomes -1.
                    string temp = read_INI.IniReadValue("VOL", "Ring");
                    if (string.IsNullOrWhiteSpace(temp))
                    {
                        temp = Class_MSIBIOSDataService.GetBIOS(ref csTag, "Ring Ratio", ref bBIOS_SYSTEM);

                        if (bBIOS_SYSTEM)
                        {
                            try
                            {
                                ret_Vol = Class_LogMessage.StringToInt(temp);
                            }
                            catch (Exception)
                            {
                                ret_Vol = -1;
                            }
                        }
                        else
                        {
                            ret_Vol = -1;
                        }
                    }
                    else
                    {
                        ret_Vol = Convert.ToInt16(temp);
                    }
                    // IndexOf returns -1 when the ratio is not in vt.RingRatio. That includes the
                    // -1 failure value, unless the list itself holds -1.
                    pos1 = vt.RingRatio.IndexOf(ret_Vol);
                }

                // For the ring item the return value carries the position, not a ratio. A pos1 of
                // 20 comes back as 0.0002 after the final division, and without bHWAction the
                // result is 0.
                ret_Vol = pos1;
            }
            
            // Starts the else-if chain for every other item. Each branch follows the same pattern
            // of read, look up and cache, and branches differ only in device, table and byte
            // folding.
            if (Vol == (int)SYSTEMINFOR.SA_AMODE_READ)
            {
                if (bHWAction && SystemInfor(info: 6, index: 0) != "")
                {
                    // The VOL1 rail is read through up9506 rather than as a register byte. The
                    // reading need not equal any table entry, so it is snapped to an entry chosen
                    // by GetVoltageDiscount instead of being matched exactly.
                    m_Vol1 = up9506.getVCoreVoltage((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV);
                    // OrderBy sorts the whole list by GetVoltageDiscount against the reading, and
                    // First takes the lowest-scoring entry. OrderBy is stable, so on a tie the
                    // earlier position wins. First throws InvalidOperationException on an empty
                    // vt.Vol1. Because the entry comes from the list, IndexOf finds it, and the -1
                    // entry at position 0 competes like any other value.
                    pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy<long, int>((long p) => GetVoltageDiscount(m_Vol1, p)).First<long>());

                    if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                    {
                        // Replaces the raw reading with the table value, so m_Vol1 holds a table
                        // entry after every read.
                        m_Vol1 = vt.Vol1[pos1];
                    }
                }
                ret_Vol = m_Vol1;
                    
            }
            else if (Vol == (int)SYSTEMINFOR.IA_AMODE_READ)
            {
                if (bHWAction && SystemInfor(info: 7, index: 0) != "")
                {
                    // The value from ByteRead is narrowed to a byte before lookup, because the
                    // ...ToSMBVal lists are searched by byte value.
                    byte tmp_Vol2 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                    // vt.Vol2ToSMBVal holds 1 to 45 and 128 to 223 but never 0. A register reading
                    // of 0 is therefore treated as 128, which sits at position 45 and means 105000
                    // (1.05 V). Branches whose table lacks 0 fold it this way: Vol2, Vol6, DDRRef2
                    // and DDRRef7.
                    if (tmp_Vol2 == 0)
                    {
                        tmp_Vol2 = 128;
                    }

                    // A byte outside the table leaves pos1 at -1 and m_Vol2 unchanged, so the
                    // previously cached voltage is returned.
                    pos1 = vt.Vol2ToSMBVal.IndexOf(tmp_Vol2);
                    if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                    {
                        m_Vol2 = vt.Vol2[pos1];
                    }
                }
                ret_Vol = m_Vol2;
            }
            else if (Vol == (int)SYSTEMINFOR.IO_AMODE_READ)
            {
                if (bHWAction && SystemInfor(info: 8, index: 0) != "")
                {
                    byte tmp_Vol3 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                    // The Vol3 table runs from 163 down to 129 and then from 0 to 105, without
                    // 128. A reading of 128 is folded onto 0, which is position 35 and worth 95000
                    // (0.95 V). Every branch whose table lacks 128 folds it onto 0 the same way.
                    if (tmp_Vol3 == 128)
                    {
                        tmp_Vol3 = 0;
                    }

                    pos1 = vt.Vol3ToSMBVal.IndexOf(tmp_Vol3);
                    if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                    {
                        m_Vol3 = vt.Vol3[pos1];
                    }
                }

                ret_Vol = m_Vol3;
            }
            else if (Vol == (int)SYSTEMINFOR.PLL_OC_AMODE_READ)
            {
                if (bHWAction && SystemInfor(info: 9, index: 0) != "")
                {
                    // Vol4 positions 0 to 39 hold bytes 168 down to 129 for 60000 to 99000, and
                    // positions 40 onward hold bytes 0 to 100 for 100000 to 200000. Byte 10
                    // therefore reads back as position 50, 110000.
                    byte tmp_Vol4 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                    if (tmp_Vol4 == 128)
                    {
                        tmp_Vol4 = 0;
                    }

                    pos1 = vt.Vol4ToSMBVal.IndexOf(tmp_Vol4);
                    if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                    {
                        m_Vol4 = vt.Vol4[pos1];
                    }
                }

                ret_Vol = m_Vol4;
            }
            else if (Vol == (int)SYSTEMINFOR.CPU_PLL_AMODE_READ)
            {
                if (bHWAction && SystemInfor(info: 10, index: 0) != "")
                {
                    // Vol5 spans bytes 188 down to 129 (60000 to 119000) and then 0 to 30 (120000
                    // to 150000). Byte 5 gives position 65, 125000.
                    byte tmp_Vol5 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                    if (tmp_Vol5 == 128)
                    {
                        tmp_Vol5 = 0;
                    }

                    pos1 = vt.Vol5ToSMBVal.IndexOf(tmp_Vol5);
                    if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                    {
                        m_Vol5 = vt.Vol5[pos1];
                    }
                }

                ret_Vol = m_Vol5;
            }
            else if (Vol == (int)SYSTEMINFOR.DRAM_AMODE_READ)
            {
                if (bHWAction && SystemInfor(info: 11, index: 0) != "")
                {
                    // The DRAM table holds bytes 1 to 60 and 128 to 228, so a reading of 0 becomes
                    // 128: position 60, 120000. setVol writes that entry as 0, so the two
                    // directions agree.
                    byte tmp_Vol6 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                    if (tmp_Vol6 == 0)
                    {
                        tmp_Vol6 = 128;
                    }

                    pos1 = vt.Vol6ToSMBVal.IndexOf(tmp_Vol6);
                    if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                    {
                        m_Vol6 = vt.Vol6[pos1];
                    }
                }

                ret_Vol = m_Vol6;
            }
            else if (Vol == (int)SYSTEMINFOR.DDR_VREF_C_AMODE_READ)
            {
                if (bHWAction && SystemInfor(info: 17, index: 0) != "")
                {
                    // DDRRef positions 0 to 125 are bytes 254 down to 129 (124000 to 249000), and
                    // positions 126 onward are bytes 0 to 127 (250000 to 377000). Byte 3 gives
                    // position 129, 253000.
                    byte tmp_RefVol1 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));

                    if (tmp_RefVol1 == 128)
                    {
                        tmp_RefVol1 = 0;
                    }

                    pos1 = vt.DDRRefToSMBVal.IndexOf(tmp_RefVol1);
                    if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                    {
                        m_RefVol1 = vt.DDRRef[pos1];
                    }
                }

                ret_Vol = m_RefVol1;
            }
            else if (Vol == (int)SYSTEMINFOR.DDR_VREF_D_AMODE_READ)
            {
                if (bHWAction && SystemInfor(info: 18, index: 0) != "")
                {
                    // buildRefVolTable2 builds vt.DDRRef2 from the DRAM voltage, so the position a
                    // byte maps to depends on the DRAM setting at build time. Byte 128 marks half
                    // the DRAM voltage, and a register reading of 0 also lands on it.
                    byte tmp_RefVol2 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));

                    if (tmp_RefVol2 == 0)
                    {
                        tmp_RefVol2 = 128;
                    }

                    pos1 = vt.DDRRef2ToSMBVal.IndexOf(tmp_RefVol2);
                    if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                    {
                        m_RefVol2 = vt.DDRRef2[pos1];
                    }
                }

                ret_Vol = m_RefVol2;
            }
            else if (Vol == (int)SYSTEMINFOR.DDR_VREF_C1_AMODE_READ)
            {
                if (bHWAction && SystemInfor(info: 19, index: 0) != "")
                {
                    byte tmp_RefVol3 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                    if (tmp_RefVol3 == 0)
                    {
                        tmp_RefVol3 = 128;
                    }

                    // Looked up in the same DDRRef2 lists as DDR_VREF_D, and setVol writes this
                    // item from those lists too, so both items share one layout.
                    pos1 = vt.DDRRef2ToSMBVal.IndexOf(tmp_RefVol3);
                    if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                    {
                        m_RefVol3 = vt.DDRRef2[pos1];
                    }
                }

                ret_Vol = m_RefVol3;
            }
            else if (Vol == (int)SYSTEMINFOR.DDR_VREF_E_AMODE_READ)
            {
                if (bHWAction && SystemInfor(info: 20, index: 0) != "")
                {
                    // DDRRef4 uses the Vol4 layout: bytes 168 down to 129, then 0 to 100, covering
                    // 60000 to 200000 in steps of 1000.
                    byte tmp_RefVol4 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                    if (tmp_RefVol4 == 128)
                    {
                        tmp_RefVol4 = 0;
                    }

                    pos1 = vt.DDRRef4ToSMBVal.IndexOf(tmp_RefVol4);
                    if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                    {
                        m_RefVol4 = vt.DDRRef4[pos1];
                    }
                }

                ret_Vol = m_RefVol4;
            }
            else if (Vol == (int)SYSTEMINFOR.DDR_VREF_C2_AMODE_READ)
            {
                if (bHWAction && SystemInfor(info: 21, index: 0) != "")
                {
                    // Like VOL1, this rail goes through up9506, and the reading is snapped to the
                    // DDRRef5 entry with the lowest GetVoltageDiscount score. m_RefVol5 ends as a
                    // table value after each read.
                    m_RefVol5 = up9506.getGPUVoltage((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV);
                    pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy<long, int>((long p) => GetVoltageDiscount(m_RefVol5, p)).First<long>());

                    if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                    {
                        m_RefVol5 = vt.DDRRef5[pos1];
                    }
                }

                ret_Vol = m_RefVol5;
            }
            else if (Vol == (int)SYSTEMINFOR.DDR_VREF_F_AMODE_READ)
            {
                if (bHWAction && SystemInfor(info: 22, index: 0) != "")
                {
                    // DDRRef6 repeats the Vol4 layout, so byte 10 reads as position 50, 110000.
                    byte tmp_RefVol6 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));

                    if (tmp_RefVol6 == 128)
                    {
                        tmp_RefVol6 = 0;
                    }

                    pos1 = vt.DDRRef6ToSMBVal.IndexOf(tmp_RefVol6);
                    if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                    {
                        m_RefVol6 = vt.DDRRef6[pos1];
                    }
                }

                ret_Vol = m_RefVol6;
            }
            else if (Vol == (int)SYSTEMINFOR.DDRVREF_AF_AMODE_READ)
            {
                if (bHWAction && SystemInfor(info: 23, index: 0) != "")
                {
                    // DDRRef7 repeats the Vol2 layout, including folding 0 onto 128, with byte 128
                    // at position 45 for 105000.
                    byte tmp_RefVol7 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                    if (tmp_RefVol7 == 0)
                    {
                        tmp_RefVol7 = 128;
                    }

                    pos1 = vt.DDRRef7ToSMBVal.IndexOf(tmp_RefVol7);
                    if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                    {
                        m_RefVol7 = vt.DDRRef7[pos1];
                    }
                }
                ret_Vol = m_RefVol7;
            }
            else if (Vol == (int)SYSTEMINFOR.ST_PLL_AMODE_READ)
            {
                if (bHWAction && SystemInfor(info: 24, index: 0) != "")
                {
                    // DDRRef8 holds bytes 173 down to 129 for 60000 to 104000, then 0 to 95 for
                    // 105000 to 200000. Byte 0 is position 45.
                    byte tmp_RefVol8 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                    if (tmp_RefVol8 == 128)
                    {
                        tmp_RefVol8 = 0;
                    }

                    pos1 = vt.DDRRef8ToSMBVal.IndexOf(tmp_RefVol8);
                    if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                    {
                        m_RefVol8 = vt.DDRRef8[pos1];
                    }
                }

                ret_Vol = m_RefVol8;
            }
            else if (Vol == (int)SYSTEMINFOR.DDRVREF_CD_AMODE_READ)
            {
                if (bHWAction && SystemInfor(info: 25, index: 0) != "")
                {
                    // DDRRef9 repeats the Vol3 layout, so byte 0 is position 35, 95000.
                    byte tmp_RefVol9 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                    if (tmp_RefVol9 == 128)
                    {
                        tmp_RefVol9 = 0;
                    }

                    pos1 = vt.DDRRef9ToSMBVal.IndexOf(tmp_RefVol9);
                    if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                    {
                        m_RefVol9 = vt.DDRRef9[pos1];
                    }
                }
                ret_Vol = m_RefVol9;
            }
            else if (Vol == (int)SYSTEMINFOR.DDR_CH360_VDD2_AMODE_READ)
            {
                if (bHWAction && SystemInfor(info: 26, index: 0) != "")
                {
                    // DDRRef10 holds bytes 138 down to 129 for 320000 to 329000, then 0 to 80 for
                    // 330000 to 410000. Byte 0 is position 10 and byte 80 is position 90.
                    byte tmp_RefVol10 = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                    if (tmp_RefVol10 == 128)
                    {
                        tmp_RefVol10 = 0;
                    }

                    pos1 = vt.DDRRef10ToSMBVal.IndexOf(tmp_RefVol10);
                    if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                    {
                        m_RefVol10 = vt.DDRRef10[pos1];
                    }
                }
                ret_Vol = m_RefVol10;
            }
            else if (Vol == (int)SYSTEMINFOR.VOL_OFFSET_SVID_READ)
            {
                if (bHWAction && SystemInfor(info: 27, index: 0) != "")
                {
                    // The offset branches pass getVolOffset a rail number that does not follow
                    // item order: 0 here, 2 for SA, 1 for IO, then 3, 4 and 5. setVol passes the
                    // same numbers, so reads and writes stay paired. The value is cast to int and
                    // found by exact match, so only multiples of 100 from 0 to 99000 give a
                    // position; 2500, for example, gives 25.
                    m_VolOffset1 = getVolOffset(0);
                    pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                }

                ret_Vol = m_VolOffset1;
            }
            else if (Vol == (int)SYSTEMINFOR.VOL_OFFSET_SA_READ)
            {
                if (bHWAction && SystemInfor(info: 28, index: 0) != "")
                {
                    m_VolOffset2 = getVolOffset(2);
                    pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                }

                ret_Vol = m_VolOffset2;
            }
            else if (Vol == (int)SYSTEMINFOR.VOL_OFFSET_IO_READ)
            {
                if (bHWAction && SystemInfor(info: 29, index: 0) != "")
                {
                    m_VolOffset3 = getVolOffset(1);
                    pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                }

                ret_Vol = m_VolOffset3;
            }
            else if (Vol == (int)SYSTEMINFOR.VOL_OFFSET_PLLOC_READ)
            {
                if (bHWAction && SystemInfor(info: 30, index: 0) != "")
                {
                    m_VolOffset4 = getVolOffset(3);
                    pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                }

                ret_Vol = m_VolOffset4;
            }
            else if (Vol == (int)SYSTEMINFOR.VOL_OFFSET_DRAM_READ)
            {
                if (bHWAction && SystemInfor(info: 31, index: 0) != "")
                {
                    m_VolOffset5 = getVolOffset(4);
                    pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                }

                ret_Vol = m_VolOffset5;
            }
            else if (Vol == (int)SYSTEMINFOR.VOL_OFFSET_ST_READ)
            {
                if (bHWAction && SystemInfor(info: 32, index: 0) != "")
                {
                    m_VolOffset6 = getVolOffset(5);
                    pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                }

                ret_Vol = m_VolOffset6;
            }
            else if (Vol == (int)SYSTEMINFOR.READ_VOLTAGE1)
            {
                // The READ_VOLTAGE items come from hw_GetnVolt with no table behind them, so pos1
                // stays 0. Multiplying by 100 and then dividing by 100000 means a reading of 1200
                // returns 1.2.
                if (bHWAction && SystemInfor(info: 42, index: 0) != "")
                {
                    m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                }
                ret_Vol = m_HWVol1 * 100;
            }
            else if (Vol == (int)SYSTEMINFOR.READ_VOLTAGE2)
            {
                if (bHWAction && SystemInfor(info: 43, index: 0) != "")
                {
                    //DRAM V
                    int i = 0;
                    // The do-while reads at least once and retries while the result is 0 or below.
                    // The counter is tested after each read and breaks once it exceeds 5, so there
                    // are at most seven reads, and a seventh non-positive value is kept as it is.
                    do
                    {
                        // The reading is doubled before it is stored, so a raw 600 becomes 1200
                        // and returns 1.2. The loop test sees the doubled value.
                        m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;

                        if (i > 5)
                        {
                            break;
                        }
                        i++;
                    }
                    while (m_HWVol2 <= 0);
                }
                ret_Vol = m_HWVol2 * 100;
            }
            else if (Vol == (int)SYSTEMINFOR.READ_VOLTAGE3)
            {
                if (bHWAction && SystemInfor(info: 44, index: 0) != "")
                {
                    int i = 0;
                    do
                    {
                        // READ_VOLTAGE3, READ_VOLTAGE6 and READ_VOLTAGE7 all call hw_GetnVolt with
                        // the same argument, 134, and each stores the result in its own m_HWVol
                        // field.
                        m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                        if (i > 5)
                        {
                            break;
                        }
                        i++;
                    }
                    while (m_HWVol3 <= 0);
                }
                ret_Vol = m_HWVol3 * 100;
            }
            else if (Vol == (int)SYSTEMINFOR.READ_VOLTAGE4)
            {
                if (bHWAction && SystemInfor(info: 45, index: 0) != "")
                {
                    int i = 0;
                    do
                    {
                        m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                        if (i > 5)
                        {
                            break;
                        }
                        i++;
                    }
                    while (m_HWVol4 <= 0);
                }
                ret_Vol = m_HWVol4 * 100;
            }
            else if (Vol == (int)SYSTEMINFOR.READ_VOLTAGE5)
            {
                if (bHWAction && SystemInfor(info: 46, index: 0) != "")
                {
                    int i = 0;
                    do
                    {
                        m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                        if (i > 5)
                        {
                            break;
                        }
                        i++;
                    }
                    while (m_HWVol5 <= 0);
                }
                ret_Vol = m_HWVol5 * 100;
            }
            else if (Vol == (int)SYSTEMINFOR.READ_VOLTAGE6)
            {
                if (bHWAction && SystemInfor(info: 47, index: 0) != "")
                {
                    int i = 0;
                    do
                    {
                        m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                        if (i > 5)
                        {
                            break;
                        }
                        i++;
                    }
                    while (m_HWVol6 <= 0);
                }
                ret_Vol = m_HWVol6 * 100;
            }
            else if (Vol == (int)SYSTEMINFOR.READ_VOLTAGE7)
            {
                if (bHWAction && SystemInfor(info: 48, index: 0) != "")
                {
                    int i = 0;
                    do
                    {
                        m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                        if (i > 5)
                        {
                            break;
                        }
                        i++;
                    }
                    while (m_HWVol7 <= 0);
                }
                ret_Vol = m_HWVol7 * 100;
            }

            // ret_Vol is a float, so this is floating-point division: 120000 in table units
            // becomes 1.2, and an unmatched Vol returns 0.
            return (float)(ret_Vol / 100000);
        }

        /// <summary>
        /// Returns the position of an item's default value in its table as a double. It returns -1
        /// when Vol matches no branch or the GPU gate is empty, and IndexOf also gives -1 for a
        /// default missing from its table. Some defaults are found by register byte in a
        /// ...ToSMBVal list and others by voltage. Either way gives the same position, because the
        /// builders fill both lists in step.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double ret_Pos = -1.0;

            if (Vol == (int)SYSTEMINFOR.RING_LSDEF_WRITE)
            {
                // The ring default is fixed at position 0.
                ret_Pos = Convert.ToDouble((int)0);
            }
            else if (Vol == (int)SYSTEMINFOR.CPU_MULTIPLIER_LS)
            {
                int Max = 0, Min = 0;
                // Asks for the maximum and minimum non-turbo ratios but uses only Max, looked up
                // as a float in vt.Multiplier. If BuildCPURatioTable did not put that ratio in the
                // list, the result is -1.
                Class_MSICPUService.getCPUMaxMinNonTurboRatio(Max: ref Max, Min: ref Min);
                ret_Pos = vt.Multiplier.IndexOf((float)Max);
            }
            else if (Vol == (int)SYSTEMINFOR.GPU_AMODE_READ)
            {
                if (SystemInfor(info: 1, index: 0) != "")
                {
                    int pvalue = 0;
                    // Reads a value with readMemory at a fixed address and returns its position in
                    // vt.GPURatio, or -1 if the value is absent.
                    pvalue = Class_PELRAVELCommService.readMemory(0xFED15998);
                    ret_Pos = Convert.ToDouble(vt.GPURatio.IndexOf(pvalue));
                }
            }
            else if (Vol == (int)SYSTEMINFOR.SA_AMODE_READ)
            {
                long default_Value = 120000;
                // buildVolTable1 puts -1 at position 0, so once the table is built this test
                // holds. The default then becomes position 0 rather than 120000 at position 121.
                // With an empty list, indexing [0] throws ArgumentOutOfRangeException.
                if (vt.Vol1[0] < 0)
                {
                    default_Value = -1;
                }
                ret_Pos = vt.Vol1.IndexOf(default_Value);
            }
            else if (Vol == (int)SYSTEMINFOR.IA_AMODE_READ)
            {
                // Byte 128 is position 45 in the Vol2 table, 105000.
                ret_Pos = vt.Vol2ToSMBVal.IndexOf(128);
            }
            else if (Vol == (int)SYSTEMINFOR.IO_AMODE_READ)
            {
                // Byte 0 is position 35, 95000.
                ret_Pos = vt.Vol3ToSMBVal.IndexOf(0);
            }
            else if (Vol == (int)SYSTEMINFOR.PLL_OC_AMODE_READ)
            {
                // Byte 0 is position 40, 100000.
                ret_Pos = vt.Vol4ToSMBVal.IndexOf(0);
            }
            else if (Vol == (int)SYSTEMINFOR.CPU_PLL_AMODE_READ)
            {
                // Looked up by voltage. 120000 is position 60, and 130000, chosen when
                // MOTHERBOARD_VARIABLE.bNewCPU is true, is position 70.
                ret_Pos = vt.Vol5.IndexOf(MOTHERBOARD_VARIABLE.bNewCPU ? 130000 : 120000);
            }
            else if (Vol == (int)SYSTEMINFOR.DRAM_AMODE_READ)
            {
                // Byte 128 is position 60, 120000.
                ret_Pos = vt.Vol6ToSMBVal.IndexOf(128);
            }
            else if (Vol == (int)SYSTEMINFOR.DDR_VREF_C_AMODE_READ)
            {
                // Byte 0 is position 126, 250000.
                ret_Pos = vt.DDRRefToSMBVal.IndexOf(0);
            }
            else if (Vol == (int)SYSTEMINFOR.DDR_VREF_D_AMODE_READ)
            {
                // Byte 128 starts the upper run of DDRRef2, whose voltage is half the DRAM voltage
                // read at build time. With DRAM at 135000, the lower run fills positions 0 to 110,
                // so the default is position 111, 67500.
                ret_Pos = vt.DDRRef2ToSMBVal.IndexOf(128);
            }
            else if (Vol == (int)SYSTEMINFOR.DDR_VREF_C1_AMODE_READ)
            {
                // Uses the same DDRRef2 list and byte as the item above, so both defaults are the
                // same position.
                ret_Pos = vt.DDRRef2ToSMBVal.IndexOf(128);
            }
            else if (Vol == (int)SYSTEMINFOR.DDR_VREF_E_AMODE_READ)
            {
                // Byte 0 is position 40 in the Vol4 layout, 100000.
                ret_Pos = vt.DDRRef4ToSMBVal.IndexOf(0);
            }
            else if (Vol == (int)SYSTEMINFOR.DDR_VREF_C2_AMODE_READ)
            {
                // As with SA, buildRefVolTable5 puts -1 at position 0, so a built table turns this
                // default into position 0 rather than 100000 at position 81.
                long default_Value = 100000;
                if (vt.DDRRef5[0] < 0)
                {
                    default_Value = -1;
                }
                ret_Pos = vt.DDRRef5.IndexOf(default_Value);
            }
            else if (Vol == (int)SYSTEMINFOR.DDR_VREF_F_AMODE_READ)
            {
                // Byte 0 is position 40, 100000.
                ret_Pos = vt.DDRRef6ToSMBVal.IndexOf(0);
            }
            else if (Vol == (int)SYSTEMINFOR.DDRVREF_AF_AMODE_READ)
            {
                // Byte 128 is position 45, 105000.
                ret_Pos = vt.DDRRef7ToSMBVal.IndexOf(128);
            }
            else if (Vol == (int)SYSTEMINFOR.ST_PLL_AMODE_READ)
            {
                // Byte 0 is position 45, 105000.
                ret_Pos = vt.DDRRef8ToSMBVal.IndexOf(0);
            }
            else if (Vol == (int)SYSTEMINFOR.DDRVREF_CD_AMODE_READ)
            {
                // Byte 0 is position 35, 95000.
                ret_Pos = vt.DDRRef9ToSMBVal.IndexOf(0);
            }
            else if (Vol == (int)SYSTEMINFOR.DDR_CH360_VDD2_AMODE_READ)
            {
                // Byte 0 is position 10, 330000.
                ret_Pos = vt.DDRRef10ToSMBVal.IndexOf(0);
            }
            else if (Vol == (int)SYSTEMINFOR.VOL_OFFSET_SVID_READ)
            {
                // Every offset table starts with 0 at position 0, and all six share one layout.
                // Looking in vt.VolOffset2 therefore gives position 0 for each offset item.
                ret_Pos = vt.VolOffset2.IndexOf(0);
            }
            else if (Vol == (int)SYSTEMINFOR.VOL_OFFSET_SA_READ)
            {
                ret_Pos = vt.VolOffset2.IndexOf(0);
            }
            else if (Vol == (int)SYSTEMINFOR.VOL_OFFSET_IO_READ)
            {
                ret_Pos = vt.VolOffset2.IndexOf(0);
            }
            else if (Vol == (int)SYSTEMINFOR.VOL_OFFSET_PLLOC_READ)
            {
                ret_Pos = vt.VolOffset2.IndexOf(0);
            }
            else if (Vol == (int)SYSTEMINFOR.VOL_OFFSET_DRAM_READ)
            {
                ret_Pos = vt.VolOffset2.IndexOf(0);
            }
            else if (Vol == (int)SYSTEMINFOR.VOL_OFFSET_ST_READ)
            {
                ret_Pos = vt.VolOffset2.IndexOf(0);
            }

            return ret_Pos;
        }

        /// <summary>
        /// Reports whether the table entry at pos, for the rail named by the WARNING_LEVEL value
        /// Vtype, reaches its VOLTAGE_THRESHOLD limit. pos indexes the list directly, so a negative
        /// or too large pos throws ArgumentOutOfRangeException. A Vtype that matches no branch
        /// returns false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool tmp = false;
            if (Vtype == (int)WARNING_LEVEL.FSB_FREQUENCY)
            {
                // The only two-sided test, and both comparisons are strict, so 103 and 97
                // themselves are not flagged.
                if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                {
                    tmp = true;
                }
            }
            else if (Vtype == (int)WARNING_LEVEL.VOL_Vcore)
            {
                // The upper test is inclusive. In the Vol1 layout 136000 is position 153, so
                // positions 153 to 185 warn, and the -1 entry at position 0 never does.
                if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                {
                    tmp = true;
                }
            }
            else if (Vtype == (int)WARNING_LEVEL.VOL_VccIO)
            {
                // In the Vol2 layout 121000 is position 61, so positions 61 to 140 warn.
                if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                {
                    tmp = true;
                }
            }
            else if (Vtype == (int)WARNING_LEVEL.VOL_VccSA)
            {
                // 116000 is position 56 in the Vol3 layout.
                if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                {
                    tmp = true;
                }
            }
            else if (Vtype == (int)WARNING_LEVEL.VOL_PLLOC)
            {
                // 131000 is position 71 in the Vol4 layout.
                if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                {
                    tmp = true;
                }
            }
            else if (Vtype == (int)WARNING_LEVEL.VOL_CPUPLL)
            {
                // 131000 is position 71 in the Vol5 layout, leaving positions 71 to 90 flagged.
                if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                {
                    tmp = true;
                }
            }
            else if (Vtype == (int)WARNING_LEVEL.VOL_DRAM)
            {
                // 146000 is position 86 in the DRAM layout, so the upper 75 of its 161 positions
                // warn.
                if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                {
                    tmp = true;
                }
            }
            else if (Vtype == (int)WARNING_LEVEL.REF_VOL1)
            {
                // 281000 is position 157 in the DDRRef layout.
                if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                {
                    tmp = true;
                }
            }
            else if (Vtype == (int)WARNING_LEVEL.REF_VOL2)
            {
                // Where 81000 falls depends on the DRAM-derived layout. With DRAM at 120000, the
                // upper run starts at 60000 in position 96 and moves in steps of 500, which puts
                // 81000 at position 138.
                if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                {
                    tmp = true;
                }
            }
            else if (Vtype == (int)WARNING_LEVEL.REF_VOL3)
            {
                if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                {
                    tmp = true;
                }
            }
            else if (Vtype == (int)WARNING_LEVEL.REF_VOL4)
            {
                // 131000 is position 71 in DDRRef4, which has the Vol4 layout.
                if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                {
                    tmp = true;
                }
            }
            else if (Vtype == (int)WARNING_LEVEL.REF_VOL5)
            {
                // DDRRef5 steps by 500 from position 1, so 136000 is position 153.
                if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                {
                    tmp = true;
                }
            }
            else if (Vtype == (int)WARNING_LEVEL.REF_VOL6)
            {
                // DDRRef6 has the same layout as DDRRef4, so the limit is at position 71.
                if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                {
                    tmp = true;
                }
            }
            else if (Vtype == (int)WARNING_LEVEL.REF_VOL7)
            {
                // 121000 is position 61, as in Vol2.
                if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                {
                    tmp = true;
                }
            }
            else if (Vtype == (int)WARNING_LEVEL.REF_VOL8)
            {
                // 131000 is position 71 in DDRRef8.
                if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                {
                    tmp = true;
                }
            }
            else if (Vtype == (int)WARNING_LEVEL.VOLTAGE_OFFSET_SVID)
            {
                // Offset entries are position times 100, so 5000 is position 50 and positions 50
                // to 990 warn.
                if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                {
                    tmp = true;
                }
            }
            else if (Vtype == (int)WARNING_LEVEL.VOLTAGE_OFFSET_SA)
            {
                if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                {
                    tmp = true;
                }
            }
            else if (Vtype == (int)WARNING_LEVEL.VOLTAGE_OFFSET_IO)
            {
                // 10000 is position 100.
                if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                {
                    tmp = true;
                }
            }
            else if (Vtype == (int)WARNING_LEVEL.VOLTAGE_OFFSET_PLLOC)
            {
                // 20000 is position 200.
                if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                {
                    tmp = true;
                }
            }
            else if (Vtype == (int)WARNING_LEVEL.VOLTAGE_OFFSET_DRAM)
            {
                if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                {
                    tmp = true;
                }
            }
            else if (Vtype == (int)WARNING_LEVEL.VOLTAGE_OFFSET_ST)
            {
                if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                {
                    tmp = true;
                }
            }

            return tmp;
        }

        /// <summary>
        /// Returns through minIndex and maxIndex a position range bounded by the thresholds for the
        /// rail named by Vtype. For FSB both ends come from thresholds. For every other rail,
        /// minIndex is 0 and maxIndex is the position of the entry that scores lowest on
        /// GetVoltageDiscount against the _Upper limit. A Vtype that matches no branch leaves both
        /// references as the caller passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            if (Vtype == (int)WARNING_LEVEL.FSB_FREQUENCY)
            {
                // The thresholds are converted to float and found by exact match in vt.FSB. A
                // bound that is not in the list widens to the first or last position instead.
                minIndex = vt.FSB.IndexOf(Convert.ToSingle((int)VOLTAGE_THRESHOLD.FSB_Lower));
                maxIndex = vt.FSB.IndexOf(Convert.ToSingle((int)VOLTAGE_THRESHOLD.FSB_Upper));
                if (minIndex == -1)
                {
                    minIndex = 0;
                }

                if (maxIndex == -1)
                {
                    maxIndex = vt.FSB.Count() - 1;
                }
            }
            else if (Vtype == (int)WARNING_LEVEL.VOL_Vcore)
            {
                bool bSucess = true;
                // Orders the table by GetVoltageDiscount against 136000 and takes the first entry,
                // which on a tie is the earliest, since OrderBy is stable. If that entry is 136000
                // itself, maxIndex becomes 153.
                string tmp = vt.Vol1.OrderBy<long, int>((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First<long>().ToString();

                int index = (int)Convert.ToDouble(tmp);
                if (vt.Vol1.IndexOf(index) > -1)
                {
                    maxIndex = vt.Vol1.IndexOf(index);
                }
                else
                {
                    maxIndex = 0;
                }
                bSucess = false;
                minIndex = 0;

            }
            else if (Vtype == (int)WARNING_LEVEL.VOL_VccIO)
            {
                bool bSucess = true;
                string tmp = vt.Vol2.OrderBy<long, int>((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First<long>().ToString();

                int index = (int)Convert.ToDouble(tmp);
                if (vt.Vol2.IndexOf(index) > -1)
                {
                    maxIndex = vt.Vol2.IndexOf(index);
                }
                else
                {
                    maxIndex = 0;
                }
                bSucess = false;
                minIndex = 0;

            }
            else if (Vtype == (int)WARNING_LEVEL.VOL_VccSA)
            {
                bool bSucess = true;
                string tmp = vt.Vol3.OrderBy<long, int>((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First<long>().ToString();

                int index = (int)Convert.ToDouble(tmp);
                if (vt.Vol3.IndexOf(index) > -1)
                {
                    maxIndex = vt.Vol3.IndexOf(index);
                }
                else
                {
                    maxIndex = 0;
                }
                bSucess = false;
                minIndex = 0;
            }
            else if (Vtype == (int)WARNING_LEVEL.VOL_PLLOC)
            {
                bool bSucess = true;
                string tmp = vt.Vol4.OrderBy<long, int>((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First<long>().ToString();

                int index = (int)Convert.ToDouble(tmp);
                if (vt.Vol4.IndexOf(index) > -1)
                {
                    maxIndex = vt.Vol4.IndexOf(index);
                }
                else
                {
                    maxIndex = 0;
                }
                bSucess = false;
                minIndex = 0;

            }
            else if (Vtype == (int)WARNING_LEVEL.VOL_CPUPLL)
            {
                bool bSucess = true;
                string tmp = vt.Vol5.OrderBy<long, int>((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First<long>().ToString();

                int index = (int)Convert.ToDouble(tmp);
                if (vt.Vol5.IndexOf(index) > -1)
                {
                    maxIndex = vt.Vol5.IndexOf(index);
                }
                else
                {
                    maxIndex = 0;
                }
                bSucess = false;
                minIndex = 0;

            }
            else if (Vtype == (int)WARNING_LEVEL.VOL_DRAM)
            {
                bool bSucess = true;
                string tmp = vt.Vol6.OrderBy<long, int>((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First<long>().ToString();

                int index = (int)Convert.ToDouble(tmp);
                if (vt.Vol6.IndexOf(index) > -1)
                {
                    maxIndex = vt.Vol6.IndexOf(index);
                }
                else
                {
                    maxIndex = 0;
                }
                bSucess = false;
                minIndex = 0;

            }
            else if (Vtype == (int)WARNING_LEVEL.REF_VOL1)
            {
                bool bSucess = true;
                // 281000 lies at position 157 of DDRRef, which maxIndex takes if that entry is
                // chosen.
                string tmp = vt.DDRRef.OrderBy<long, int>((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First<long>().ToString();

                int index = (int)Convert.ToDouble(tmp);
                if (vt.DDRRef.IndexOf(index) > -1)
                {
                    maxIndex = vt.DDRRef.IndexOf(index);
                }
                else
                {
                    maxIndex = 0;
                }
                bSucess = false;
                minIndex = 0;

            }
            else if (Vtype == (int)WARNING_LEVEL.REF_VOL2)
            {
                bool bSucess = true;
                // DDRRef2 depends on the DRAM voltage at build time, so maxIndex for this rail
                // moves with that voltage.
                string tmp = vt.DDRRef2.OrderBy<long, int>((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First<long>().ToString();

                int index = (int)Convert.ToDouble(tmp);
                if (vt.DDRRef2.IndexOf(index) > -1)
                {
                    maxIndex = vt.DDRRef2.IndexOf(index);
                }
                else
                {
                    maxIndex = 0;
                }
                bSucess = false;
                minIndex = 0;

            }
            else if (Vtype == (int)WARNING_LEVEL.REF_VOL3)
            {
                bool bSucess = true;
                string tmp = vt.DDRRef2.OrderBy<long, int>((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First<long>().ToString();

                int index = (int)Convert.ToDouble(tmp);
                if (vt.DDRRef2.IndexOf(index) > -1)
                {
                    maxIndex = vt.DDRRef2.IndexOf(index);
                }
                else
                {
                    maxIndex = 0;
                }
                bSucess = false;
                minIndex = 0;

            }
            else if (Vtype == (int)WARNING_LEVEL.REF_VOL4)
            {
                bool bSucess = true;
                string tmp = vt.DDRRef4.OrderBy<long, int>((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First<long>().ToString();

                int index = (int)Convert.ToDouble(tmp);
                if (vt.DDRRef4.IndexOf(index) > -1)
                {
                    maxIndex = vt.DDRRef4.IndexOf(index);
                }
                else
                {
                    maxIndex = 0;
                }
                bSucess = false;
                minIndex = 0;

            }
            else if (Vtype == (int)WARNING_LEVEL.REF_VOL5)
            {
                bool bSucess = true;
                string tmp = vt.DDRRef5.OrderBy<long, int>((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First<long>().ToString();

                int index = (int)Convert.ToDouble(tmp);
                if (vt.DDRRef5.IndexOf(index) > -1)
                {
                    maxIndex = vt.DDRRef5.IndexOf(index);
                }
                else
                {
                    maxIndex = 0;
                }
                bSucess = false;
                minIndex = 0;

            }
            else if (Vtype == (int)WARNING_LEVEL.REF_VOL6)
            {
                bool bSucess = true;
                string tmp = vt.DDRRef6.OrderBy<long, int>((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First<long>().ToString();

                int index = (int)Convert.ToDouble(tmp);
                if (vt.DDRRef6.IndexOf(index) > -1)
                {
                    maxIndex = vt.DDRRef6.IndexOf(index);
                }
                else
                {
                    maxIndex = 0;
                }
                bSucess = false;
                minIndex = 0;

            }
            else if (Vtype == (int)WARNING_LEVEL.REF_VOL7)
            {
                bool bSucess = true;
                string tmp = vt.DDRRef7.OrderBy<long, int>((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First<long>().ToString();

                int index = (int)Convert.ToDouble(tmp);
                if (vt.DDRRef7.IndexOf(index) > -1)
                {
                    maxIndex = vt.DDRRef7.IndexOf(index);
                }
                else
                {
                    maxIndex = 0;
                }
                bSucess = false;
                minIndex = 0;

            }
            else if (Vtype == (int)WARNING_LEVEL.REF_VOL8)
            {
                bool bSucess = true;
                string tmp = vt.DDRRef8.OrderBy<long, int>((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First<long>().ToString();

                int index = (int)Convert.ToDouble(tmp);
                if (vt.DDRRef8.IndexOf(index) > -1)
                {
                    maxIndex = vt.DDRRef8.IndexOf(index);
                }
                else
                {
                    maxIndex = 0;
                }
                bSucess = false;
                minIndex = 0;

            }
            else if (Vtype == (int)WARNING_LEVEL.VOLTAGE_OFFSET_SVID)
            {
                bool bSucess = true;
                // Offset rails fall back to the last position instead of 0 when the search misses.
                // If the chosen entry is 5000, maxIndex is 50.
                string tmp = vt.VolOffset1.OrderBy<long, int>((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First<long>().ToString();
                int index = (int)Convert.ToDouble(tmp);
                if (vt.VolOffset1.IndexOf(index) > -1)
                {
                    maxIndex = vt.VolOffset1.IndexOf(index);
                }
                else
                {
                    maxIndex = vt.VolOffset1.Count - 1;
                }
                bSucess = false;
                minIndex = 0;
            }
            else if (Vtype == (int)WARNING_LEVEL.VOLTAGE_OFFSET_SA)
            {
                bool bSucess = true;
                string tmp = vt.VolOffset1.OrderBy<long, int>((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First<long>().ToString();
                int index = (int)Convert.ToDouble(tmp);
                if (vt.VolOffset1.IndexOf(index) > -1)
                {
                    maxIndex = vt.VolOffset1.IndexOf(index);
                }
                else
                {
                    maxIndex = vt.VolOffset1.Count - 1;
                }

                bSucess = false;
                minIndex = 0;

            }
            else if (Vtype == (int)WARNING_LEVEL.VOLTAGE_OFFSET_IO)
            {
                bool bSucess = true;
                string tmp = vt.VolOffset3.OrderBy<long, int>((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First<long>().ToString();
                int index = (int)Convert.ToDouble(tmp);
                if (vt.VolOffset3.IndexOf(index) > -1)
                {
                    maxIndex = vt.VolOffset3.IndexOf(index);
                }
                else
                {
                    maxIndex = vt.VolOffset3.Count - 1;
                }

                bSucess = false;
                minIndex = 0;
            }
            else if (Vtype == (int)WARNING_LEVEL.VOLTAGE_OFFSET_PLLOC)
            {
                bool bSucess = true;
                string tmp = vt.VolOffset4.OrderBy<long, int>((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First<long>().ToString();
                int index = (int)Convert.ToDouble(tmp);
                if (vt.VolOffset4.IndexOf(index) > -1)
                {
                    maxIndex = vt.VolOffset4.IndexOf(index);
                }
                else
                {
                    maxIndex = vt.VolOffset4.Count - 1;
                }

                bSucess = false;
                minIndex = 0;
            }
            else if (Vtype == (int)WARNING_LEVEL.VOLTAGE_OFFSET_DRAM)
            {
                bool bSucess = true;
                string tmp = vt.VolOffset4.OrderBy<long, int>((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First<long>().ToString();
                int index = (int)Convert.ToDouble(tmp);
                if (vt.VolOffset4.IndexOf(index) > -1)
                {
                    maxIndex = vt.VolOffset4.IndexOf(index);
                }
                else
                {
                    maxIndex = vt.VolOffset4.Count - 1;
                }

                bSucess = false;
                minIndex = 0;
            }
            else if (Vtype == (int)WARNING_LEVEL.VOLTAGE_OFFSET_ST)
            {
                bool bSucess = true;
                string tmp = vt.VolOffset4.OrderBy<long, int>((long p) => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First<long>().ToString();
                int index = (int)Convert.ToDouble(tmp);
                if (vt.VolOffset4.IndexOf(index) > -1)
                {
                    maxIndex = vt.VolOffset4.IndexOf(index);
                }
                else
                {
                    maxIndex = vt.VolOffset4.Count - 1;
                }

                bSucess = false;
                minIndex = 0;
            }
        }

        //PRIVATE FUNCTION START


        private void buildVolTable1()
        {
            // Fills vt.Vol1 with a -1 entry and then 60000 to 152000 in steps of 500, 186 entries
            // in all. A position p above 0 holds 60000 + 500 * (p - 1), so position 121 is 120000.
            // There is no byte list, because getVol and setVol reach this rail through up9506 by
            // voltage.
            long end = 152000;    //1.52V
            long begin = 60000;     //0.6V
            long middle = 0;
            int cnt = 0;

            // Position 0 is reserved, which shifts every voltage up by one position; getVolDefault
            // and IsWarningLevel rely on this offset.
            vt.Vol1.Add(-1);       //User Mode

            // The loop stops only when middle equals end exactly, so end - begin must stay a
            // multiple of the 500 step for the loop to finish.
            do
            {
                middle = begin + 500 * cnt;
                vt.Vol1.Add(middle);
                cnt++;
            } while (middle != end);
        }

        /// <summary>
        /// Fills the Vol2 value list and its byte list in step, so one position indexes both. Bytes
        /// 45 down to 1 give 60000 to 104000 at positions 0 to 44, then bytes 128 to 223 give
        /// 105000 to 200000 at positions 45 to 140, each step 1000. Byte 0 never appears, and
        /// getVol folds a read of 0 onto 128.
        /// </summary>
        private void buildVolTable2()
        {
            for (int i = 45; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);

                // In integer arithmetic, (i - 45) * 44000 / -44 equals (45 - i) * 1000. At i = 1
                // it is -44 * 44000 / -44 = 44000, giving 104000. The division is exact at every
                // step, so no rounding enters.
                vt.Vol2.Add((60000 + Math.Abs((i - 45) * (44000) / -44)));
            }

            // The upper run restarts at byte 128, so the byte jumps from 1 to 128 between
            // positions 44 and 45 while the voltage steps evenly from 104000 to 105000.
            for (int i = (int)128; i <= 223; i++)
            {
                vt.Vol2ToSMBVal.Add(i);

                vt.Vol2.Add((105000 + Math.Abs(((i - 128) * (95000) / 95))));
            }
        }

        /// <summary>
        /// Bytes 163 down to 129 give 60000 to 94000 at positions 0 to 34, then bytes 0 to 105 give
        /// 95000 to 200000 at positions 35 to 140. The byte sequence wraps from 129 to 0, and 128
        /// is not used.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);

                vt.Vol3.Add((60000 + Math.Abs((i - 163) * (34000) / -34)));
            }

            for (int i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);

                vt.Vol3.Add((95000 + Math.Abs(i * 105000 / 105)));
            }
        }

        /// <summary>
        /// Same shape as buildVolTable3: bytes 168 down to 129 for 60000 to 99000 and bytes 0 to
        /// 100 for 100000 to 200000, 141 positions.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);

                vt.Vol4.Add((60000 + Math.Abs((i - 168) * (39000) / -39)));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);

                vt.Vol4.Add((100000 + Math.Abs(i * 100000 / 100)));
            }
        }

        /// <summary>
        /// Bytes 188 down to 129 cover 60000 to 119000, and bytes 0 to 30 cover 120000 to 150000,
        /// 91 positions. 130000 at position 70 is the default used when bNewCPU is set.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);

                vt.Vol5.Add((60000 + Math.Abs((i - 188) * (59000) / -59)));
            }

            for (int i = 0; i <= 30; i++)
            {
                vt.Vol5ToSMBVal.Add(i);

                vt.Vol5.Add((120000 + Math.Abs(i * 30000 / 30)));
            }
        }

        /// <summary>
        /// Bytes 60 down to 1 give 60000 to 119000, and bytes 128 to 228 give 120000 to 220000, 161
        /// positions. buildRefVolTable2 halves the entry that a DRAM read lands on here.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 60; i >= 1; i--)
            {
                vt.Vol6ToSMBVal.Add(i);

                vt.Vol6.Add((60000 + Math.Abs((i - 60) * (59000) / -59)));
            }

            for (int i = (int)128; i <= 228; i++)
            {
                vt.Vol6ToSMBVal.Add(i);

                vt.Vol6.Add((120000 + Math.Abs((i - 128) * (100000) / 100)));
            }
        }

        /// <summary>
        /// Each offset table has 991 positions, position i holding byte i and offset i * 100, from
        /// 0 to 99000. The six builders are identical, so a position means the same offset in every
        /// table.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);

                vt.VolOffset1.Add((i * 100));
            }
        }

        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);

                vt.VolOffset2.Add((i * 100));
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);

                vt.VolOffset3.Add((i * 100));
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);

                vt.VolOffset4.Add((i * 100));
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);

                vt.VolOffset5.Add((i * 100));
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);

                vt.VolOffset6.Add((i * 100));
            }
        }


        /// <summary>
        /// Fills the tables for one SYSTEMINFOR value. The constructor's Parallel.For calls it once
        /// per index, so branches for different values run at the same time. Voltage branches build
        /// only when their numbered SystemInfor gate is non-empty, and their builders append
        /// without clearing, except buildRefVolTable2.
        /// </summary>
        private void buildTable(int Vol)
        {

            if (Vol == (int)SYSTEMINFOR.GPU_AMODE_READ)
            {
                // The CPU-derived ratio tables are filled only while still empty, so a repeated
                // call keeps the existing entries instead of building them again.
                if (vt.GPURatio.Count == 0)
                {
                    this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                }
            }
            else if (Vol == (int)SYSTEMINFOR.RING_LSDEF_WRITE)
            {
                if (vt.RingRatio.Count == 0)
                {
                    this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                }
            }
            else if (Vol == (int)SYSTEMINFOR.CPU_MULTIPLIER_LS)
            {
                if (vt.Multiplier.Count == 0)
                {
                    this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                }
            }
            else if (Vol == (int)SYSTEMINFOR.CPU_CLK)
            {
                // The FSB table goes to BuildFSBTable with no emptiness check.
                this.CPU.BuildFSBTable(ref vt.FSB);
            }
            else if (Vol == (int)SYSTEMINFOR.SA_AMODE_READ)
            {
                // The gate passes a raw number rather than this branch's SYSTEMINFOR member, so
                // which item's support controls this table depends on the member with that number.
                // getVol and setVol test the same number for the same rail.
                if (SystemInfor(info: 6, index: 0) != "")
                {
                    buildVolTable1();
                }
            }
            else if (Vol == (int)SYSTEMINFOR.IA_AMODE_READ)
            {
                if (SystemInfor(info: 7, index: 0) != "")
                {
                    buildVolTable2();
                }
            }
            else if (Vol == (int)SYSTEMINFOR.IO_AMODE_READ)
            {
                if (SystemInfor(info: 8, index: 0) != "")
                {
                    buildVolTable3();
                }
            }
            else if (Vol == (int)SYSTEMINFOR.PLL_OC_AMODE_READ)
            {
                if (SystemInfor(info: 9, index: 0) != "")
                {
                    buildVolTable4();
                }
            }
            else if (Vol == (int)SYSTEMINFOR.CPU_PLL_AMODE_READ)
            {
                if (SystemInfor(info: 10, index: 0) != "")
                {
                    buildVolTable5();
                }
            }
            else if (Vol == (int)SYSTEMINFOR.DRAM_AMODE_READ)
            {
                if (SystemInfor(info: 11, index: 0) != "")
                {
                    buildVolTable6();
                }
            }
            else if (Vol == (int)SYSTEMINFOR.DDR_VREF_C_AMODE_READ)
            {
                if (SystemInfor(info: 17, index: 0) != "")
                {
                    buildRefVolTable();
                }
            }
            else if (Vol == (int)SYSTEMINFOR.DDR_VREF_D_AMODE_READ)
            {
                if (SystemInfor(info: 18, index: 0) != "")
                {
                    buildRefVolTable2();
                }
            }
            else if (Vol == (int)SYSTEMINFOR.DDR_VREF_C1_AMODE_READ)
            {
                if (SystemInfor(info: 19, index: 0) != "")
                {
                    buildRefVolTable3();
                }
            }
            else if (Vol == (int)SYSTEMINFOR.DDR_VREF_E_AMODE_READ)
            {
                if (SystemInfor(info: 20, index: 0) != "")
                {
                    buildRefVolTable4();
                }
            }
            else if (Vol == (int)SYSTEMINFOR.DDR_VREF_C2_AMODE_READ)
            {
                if (SystemInfor(info: 21, index: 0) != "")
                {
                    buildRefVolTable5();
                }
            }
            else if (Vol == (int)SYSTEMINFOR.DDR_VREF_F_AMODE_READ)
            {
                if (SystemInfor(info: 22, index: 0) != "")
                {
                    buildRefVolTable6();
                }
            }
            else if (Vol == (int)SYSTEMINFOR.DDRVREF_AF_AMODE_READ)
            {
                if (SystemInfor(info: 23, index: 0) != "")
                {
                    buildRefVolTable7();
                }
            }
            else if (Vol == (int)SYSTEMINFOR.ST_PLL_AMODE_READ)
            {
                if (SystemInfor(info: 24, index: 0) != "")
                {
                    buildRefVolTable8();
                }
            }
            else if (Vol == (int)SYSTEMINFOR.DDRVREF_CD_AMODE_READ)
            {
                if (SystemInfor(info: 25, index: 0) != "")
                {
                    buildRefVolTable9();
                }
            }
            else if (Vol == (int)SYSTEMINFOR.DDR_CH360_VDD2_AMODE_READ)
            {
                if (SystemInfor(info: 26, index: 0) != "")
                {
                    buildRefVolTable10();
                }
            }
            else if (Vol == (int)SYSTEMINFOR.VOL_OFFSET_SVID_READ)
            {
                if (SystemInfor(info: 27, index: 0) != "")
                {
                    buildVolOffsetTable1();
                }
            }
            else if (Vol == (int)SYSTEMINFOR.VOL_OFFSET_SA_READ)
            {
                if (SystemInfor(info: 28, index: 0) != "")
                {
                    buildVolOffsetTable2();
                }
            }
            else if (Vol == (int)SYSTEMINFOR.VOL_OFFSET_IO_READ)
            {
                if (SystemInfor(info: 29, index: 0) != "")
                {
                    buildVolOffsetTable3();
                }
            }
            else if (Vol == (int)SYSTEMINFOR.VOL_OFFSET_PLLOC_READ)
            {
                if (SystemInfor(info: 30, index: 0) != "")
                {
                    buildVolOffsetTable4();
                }
            }
            else if (Vol == (int)SYSTEMINFOR.VOL_OFFSET_DRAM_READ)
            {
                if (SystemInfor(info: 31, index: 0) != "")
                {
                    buildVolOffsetTable5();
                }
            }
            else if (Vol == (int)SYSTEMINFOR.VOL_OFFSET_ST_READ)
            {
                if (SystemInfor(info: 32, index: 0) != "")
                {
                    buildVolOffsetTable6();
                }
            }
            else if (Vol == (int)SYSTEMINFOR.FAN_SPEED_CONTROL)
            {
                // Adds 50 labels to csFanThreshold, from "100 rpm" to "5000 rpm" in steps of 100.
                // i * 100 is added to a string, so C# concatenates rather than adds.
                for (int i = 1; i <= 50; i++)
                {
                    string value = i * 100 + (" rpm");

                    csFanThreshold.Add(value);
                }
            }
            else if (Vol == (int)SYSTEMINFOR.FAN1_SWITCH || Vol == (int)SYSTEMINFOR.FAN2_SWITCH)
            {
                // Both fan switch values add the same four percentage labels, highest first, and
                // each matching index appends another four.
                csFanCtl.Add(("100"));
                csFanCtl.Add(("75"));
                csFanCtl.Add(("50"));
                csFanCtl.Add(("25"));
            }
        }

        /// <summary>
        /// Bytes 254 down to 129 map to 124000 to 249000 at positions 0 to 125, then bytes 0 to 127
        /// map to 250000 to 377000 at positions 126 to 253, in steps of 1000 throughout.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);

                vt.DDRRef.Add((124000 + Math.Abs((i - 254) * (125000) / -125)));
            }

            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);

                vt.DDRRef.Add((250000 + Math.Abs(i * 127000 / 127)));
            }
        }

        /// <summary>
        /// Builds the DDR_VREF_D table around half the current DRAM voltage. A lower run goes from
        /// 12000 up to half minus 500 on bytes counting down to 1. An upper run goes from half up
        /// to 123500 on bytes counting up from 128. Both runs use steps of 500, and the result
        /// depends on the DRAM setting when this runs.
        /// </summary>
        private void buildRefVolTable2()
        {
            int dramPos = 0;
            // This read needs vt.Vol6ToSMBVal and vt.Vol6 to hold the DRAM table, and it also
            // refreshes m_Vol6. dramPos becomes -1 if the register byte is not in the table, and
            // stays 0 if the DRAM gate is empty, because then no read happens.
            getVol((int)SYSTEMINFOR.DRAM_AMODE_READ, ref dramPos, true);

            // A DRAM position gives half its voltage, so 120000 gives 60000, and a failed lookup
            // uses 60000. Vol6 entries are multiples of 1000, so half is always a multiple of 500
            // and the step arithmetic below divides evenly.
            long half = dramPos >= 0 ? vt.Vol6[dramPos] / 2 : 60000;
            long lowSmb = 1;
            long lowEnd = half - 500;
            long highSmb = 128;
            long highBegin = half;

            // Clearing first means a second call replaces the lists instead of appending another
            // copy.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // lowCount is the number of 500 steps from 12000 to lowEnd, plus one. With half at
            // 60000, lowEnd is 59500 and lowCount is 95 + 1 = 96, so the loop runs bytes 96 down
            // to 1.
            int lowCount = (int)((lowEnd - 12000) / 500) + 1;
            for (int i = lowCount; i >= lowSmb; i--)
            {
                // Bytes above 127 are clamped to 127, which happens when lowCount exceeds 127,
                // that is, for half at 76000 or more. With DRAM at 160000, half is 80000 and
                // lowCount is 136. The first ten positions then all carry byte 127, so a read of
                // 127 maps back to position 0.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);

                // The value is 12000 + (lowCount - i) * (lowEnd - 12000) / (lowCount - 1). With
                // the numbers above this is 12000 + (96 - i) * 500, so byte 96 gives 12000 and
                // byte 1 gives 59500.
                vt.DDRRef2.Add((12000 + Math.Abs((i - lowCount) * (lowEnd - 12000) / (lowSmb - lowCount))));
            }

            // highCount is the last byte of the upper run. With half at 60000 it is (123500 -
            // 60000) / 500 + 128 = 255, so bytes 128 to 255 cover 60000 to 123500 in steps of 500.
            int highCount = (int)((123500 - highBegin) / 500) + (int)highSmb;
            for (int i = (int)highSmb; i <= highCount; i++)
            {
                // The top byte is clamped to 254. In that example bytes 254 and 255 both become
                // 254, and a read of 254 maps to the first of the two positions, 222, which is
                // 123000.
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);

                vt.DDRRef2.Add((highBegin + Math.Abs((i - highSmb) * (123500 - highBegin) / (highCount - highSmb))));
            }
        }

        /// <summary>
        /// Fixed form of the DDR_VREF_D shape: bytes 96 down to 1 for 12000 to 59500, and bytes 128
        /// to 255 for 60000 to 123500, 224 positions in steps of 500. This matches what
        /// buildRefVolTable2 produces for DRAM at 120000, except for that method's clamp on byte
        /// 255.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);

                vt.DDRRef3.Add((12000 + Math.Abs((i - 96) * (47500) / -95)));
            }

            for (int i = (int)128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);

                vt.DDRRef3.Add((60000 + Math.Abs((i - 128) * (63500) / 127)));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable4: bytes 168 down to 129, then 0 to 100, for 60000 to
        /// 200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);

                vt.DDRRef4.Add((60000 + Math.Abs((i - 168) * (39000) / -39)));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);

                vt.DDRRef4.Add((100000 + Math.Abs(i * 100000 / 100)));
            }
        }

        /// <summary>
        /// vt.DDRRef5 gets the -1 entry and then 60000 to 172000 in steps of 500, 226 entries. Like
        /// vt.Vol1 it has no byte list, because this rail is read and set through up9506, and the
        /// same exact-end rule applies to its loop.
        /// </summary>
        private void buildRefVolTable5()
        {
            long end = 172000;
            long begin = 60000;
            long middle = 0;
            int cnt = 0;

            vt.DDRRef5.Add(-1);       //User Mode

            do
            {
                middle = begin + 500 * cnt;
                vt.DDRRef5.Add(middle);
                cnt++;
            } while (middle != end);
        }

        /// <summary>
        /// Same layout as buildVolTable4 and buildRefVolTable4.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);

                vt.DDRRef6.Add((60000 + Math.Abs((i - 168) * (39000) / -39)));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);

                vt.DDRRef6.Add((100000 + Math.Abs(i * 100000 / 100)));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable2: bytes 45 down to 1, then 128 to 223, for 60000 to 200000
        /// in steps of 1000.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 45; i >= 1; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);

                vt.DDRRef7.Add((60000 + Math.Abs((i - 45) * (44000) / -44)));
            }

            for (int i = (int)128; i <= 223; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);

                vt.DDRRef7.Add((105000 + Math.Abs((i - 128) * (95000) / 95)));
            }
        }

        /// <summary>
        /// Bytes 173 down to 129 give 60000 to 104000, and bytes 0 to 95 give 105000 to 200000, 141
        /// positions.
        /// </summary>
        private void buildRefVolTable8()
        {
            for (int i = 173; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);

                vt.DDRRef8.Add((60000 + Math.Abs((i - 173) * (44000) / -44)));
            }

            for (int i = 0; i <= 95; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);

                vt.DDRRef8.Add((105000 + Math.Abs(i * 95000 / 95)));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable3: bytes 163 down to 129, then 0 to 105, with byte 0 at
        /// position 35.
        /// </summary>
        private void buildRefVolTable9()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);

                vt.DDRRef9.Add((60000 + Math.Abs((i - 163) * (34000) / -34)));
            }

            for (int i = 0; i <= 105; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);

                vt.DDRRef9.Add((95000 + Math.Abs(i * 105000 / 105)));
            }
        }

        /// <summary>
        /// Only ten positions come before the byte wrap. Bytes 138 down to 129 give 320000 to
        /// 329000, and bytes 0 to 80 give 330000 to 410000, 91 positions in all.
        /// </summary>
        private void buildRefVolTable10()
        {
            for (int i = 138; i >= 129; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);

                vt.DDRRef10.Add((320000 + Math.Abs((i - 138) * (9000) / -9)));
            }

            for (int i = 0; i <= 80; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);

                vt.DDRRef10.Add((330000 + Math.Abs(i * 80000 / 80)));
            }
        }

        /// <summary>
        /// Applies the table entry at pos to the hardware for the item named by Vol, behind the
        /// same numbered SystemInfor gates as getVol. Register rails write the position's byte with
        /// ByteWrite. The up9506 rails pass the voltage, the offset rails pass the offset to
        /// setVolOffset, and the ring passes its ratio to setRingMutilper. pos must be a valid
        /// index into that item's lists, because each list indexer throws
        /// ArgumentOutOfRangeException otherwise.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            if (Vol == (int)SYSTEMINFOR.RING_LSDEF_WRITE)
            {
                if (SystemInfor(info: 3, index: 0) != "")
                {
                    // vt.RingRatio[pos] is passed as the ratio itself, the reverse of the IndexOf
                    // lookup in getVol.
                    setRingMutilper(vt.RingRatio[pos]);
                }
            }
            else if (Vol == (int)SYSTEMINFOR.SA_AMODE_READ)
            {
                if (SystemInfor(info: 6, index: 0) != "")
                {
                    // A voltage, not a byte, goes to up9506. Position 0 of vt.Vol1 is the -1
                    // entry, which is passed on unchanged.
                    int vcore = (int)vt.Vol1[pos];
                    up9506.setVCore((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, vcore);
                }
            }
            else if (Vol == (int)SYSTEMINFOR.IA_AMODE_READ)
            {
                if (SystemInfor(info: 7, index: 0) != "")
                {
                    // The byte written is the position's entry in Vol2ToSMBVal, with 0 replaced by
                    // 128. That list holds no 0, so position 45 writes 128, and getVol reads it
                    // back as position 45.
                    Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 0 ? 128 : vt.Vol2ToSMBVal[pos]);
                }
            }
            else if (Vol == (int)SYSTEMINFOR.IO_AMODE_READ)
            {
                if (SystemInfor(info: 8, index: 0) != "")
                {
                    // A byte of 128 would be written as 0, but Vol3ToSMBVal holds no 128. Each
                    // position therefore writes its own byte, and getVol maps it back to the same
                    // position.
                    Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);
                }
            }
            else if (Vol == (int)SYSTEMINFOR.PLL_OC_AMODE_READ)
            {
                if (SystemInfor(info: 9, index: 0) != "")
                {
                    Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                }
            }
            else if (Vol == (int)SYSTEMINFOR.CPU_PLL_AMODE_READ)
            {
                if (SystemInfor(info: 10, index: 0) != "")
                {
                    Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                }
            }
            else if (Vol == (int)SYSTEMINFOR.DRAM_AMODE_READ)
            {
                if (SystemInfor(info: 11, index: 0) != "")
                {
                    // step the DRAM voltage by at most 5 table entries per write
                    int current = 0;
                    // Stepping starts from the register as read now, not from the cached m_Vol6,
                    // and this read refreshes that cache. If the byte is not in the table, current
                    // is -1 and pos is then written directly.
                    getVol((int)SYSTEMINFOR.DRAM_AMODE_READ, ref current, true);
                    if (current < 0)
                        current = pos;

                    if (pos >= current)
                    {
                        do
                        {
                            // Moving from position 60 to 72 writes positions 65, 70 and 72. When
                            // pos equals current, a single write of pos is made. Each byte goes
                            // through the same 128-to-0 replacement, so position 60 (120000) is
                            // written as 0, which getVol reads back as 128.
                            current = pos > current + 5 ? current + 5 : pos;
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[current] == 128 ? 0 : vt.Vol6ToSMBVal[current]);
                        }
                        while (pos != current);
                    }
                    else
                    {
                        do
                        {
                            // Moving from position 72 down to 60 writes 67, 62 and 60.
                            current = pos < current - 5 ? current - 5 : pos;
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[current] == 128 ? 0 : vt.Vol6ToSMBVal[current]);
                        }
                        while (pos != current);
                    }
                }
            }
            else if (Vol == (int)SYSTEMINFOR.DDR_VREF_C_AMODE_READ)
            {
                // This GPIO call comes before the gate test, so it runs even when the gate string
                // is empty. The same call precedes the D and C1 writes.
                Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                if (SystemInfor(info: 17, index: 0) != "")
                {
                    Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                }
            }
            else if (Vol == (int)SYSTEMINFOR.DDR_VREF_D_AMODE_READ)
            {
                Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                if (SystemInfor(info: 18, index: 0) != "")
                {
                    // The byte comes from the DDRRef2 lists as they were last built, so pos must
                    // refer to that DRAM-derived layout. The 128 entry, half the DRAM voltage, is
                    // written as 0.
                    Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                }
            }
            else if (Vol == (int)SYSTEMINFOR.DDR_VREF_C1_AMODE_READ)
            {
                Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                if (SystemInfor(info: 19, index: 0) != "")
                {
                    // Writes to the REFVOL3 device but takes the byte from the DDRRef2 lists,
                    // matching the lookup getVol uses for this item.
                    Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                }
            }
            else if (Vol == (int)SYSTEMINFOR.DDR_VREF_E_AMODE_READ)
            {
                if (SystemInfor(info: 20, index: 0) != "")
                {
                    Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                }
            }
            else if (Vol == (int)SYSTEMINFOR.DDR_VREF_C2_AMODE_READ)
            {
                if (SystemInfor(info: 21, index: 0) != "")
                {
                    // Passes the DDRRef5 voltage to up9506, which is -1 at position 0.
                    int gtVol = (int)vt.DDRRef5[pos];
                    up9506.setVccGT((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, gtVol);
                }
            }
            else if (Vol == (int)SYSTEMINFOR.DDR_VREF_F_AMODE_READ)
            {
                if (SystemInfor(info: 22, index: 0) != "")
                {
                    Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                }
            }
            else if (Vol == (int)SYSTEMINFOR.DDRVREF_AF_AMODE_READ)
            {
                if (SystemInfor(info: 23, index: 0) != "")
                {
                    Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                }
            }
            else if (Vol == (int)SYSTEMINFOR.ST_PLL_AMODE_READ)
            {
                if (SystemInfor(info: 24, index: 0) != "")
                {
                    Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                }
            }
            else if (Vol == (int)SYSTEMINFOR.DDRVREF_CD_AMODE_READ)
            {
                if (SystemInfor(info: 25, index: 0) != "")
                {
                    Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                }
            }
            else if (Vol == (int)SYSTEMINFOR.DDR_CH360_VDD2_AMODE_READ)
            {
                if (SystemInfor(info: 26, index: 0) != "")
                {
                    Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                }
            }
            else if (Vol == (int)SYSTEMINFOR.VOL_OFFSET_SVID_READ)
            {
                if (SystemInfor(info: 27, index: 0) != "")
                {
                    // The offset at pos is cast to int and handed to setVolOffset with rail number
                    // 0. The SA, IO, PLLOC, DRAM and ST branches pass 2, 1, 3, 4 and 5, the same
                    // numbers getVol gives getVolOffset.
                    setVolOffset(0, (int)vt.VolOffset1[pos]);
                }
            }
            else if (Vol == (int)SYSTEMINFOR.VOL_OFFSET_SA_READ)
            {
                if (SystemInfor(info: 28, index: 0) != "")
                {
                    setVolOffset(2, (int)vt.VolOffset2[pos]);
                }
            }
            else if (Vol == (int)SYSTEMINFOR.VOL_OFFSET_IO_READ)
            {
                if (SystemInfor(info: 29, index: 0) != "")
                {
                    setVolOffset(1, (int)vt.VolOffset3[pos]);
                }
            }
            else if (Vol == (int)SYSTEMINFOR.VOL_OFFSET_PLLOC_READ)
            {
                if (SystemInfor(info: 30, index: 0) != "")
                {
                    setVolOffset(3, (int)vt.VolOffset4[pos]);
                }
            }
            else if (Vol == (int)SYSTEMINFOR.VOL_OFFSET_DRAM_READ)
            {
                if (SystemInfor(info: 31, index: 0) != "")
                {
                    setVolOffset(4, (int)vt.VolOffset5[pos]);
                }
            }
            else if (Vol == (int)SYSTEMINFOR.VOL_OFFSET_ST_READ)
            {
                if (SystemInfor(info: 32, index: 0) != "")
                {
                    setVolOffset(5, (int)vt.VolOffset6[pos]);
                }
            }
        }

        /// <summary>
        /// Maps an item to a label, vendor string or flag, and returns an empty string for any item
        /// this board does not report. That empty string is what the numbered gates throughout the
        /// class test. Several answers are computed on each call: the ring item depends on
        /// CPU.LockMailBox, some items depend on sMB containing "Z3", and the last two depend on
        /// status bytes.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string tmp = "";
            if (info == (int)SYSTEMINFOR.CPU_SETUP)
            {
                tmp = "Intel";
            }
            else if (info == (int)SYSTEMINFOR.MOTHERBOARD_BIOS_SETUP)
            {
                tmp = sMB;
            }
            else if (info == (int)SYSTEMINFOR.PCH_SETUP)
            {
                tmp = "Intel";
            }
            else if (info == (int)SYSTEMINFOR.PCH_BIOS_SETUP)
            {
                tmp = sMB;
            }
            else if (info == (int)SYSTEMINFOR.SUPERIO_SETUP)
            {
                tmp = "Nuvoton";
            }
            else if (info == (int)SYSTEMINFOR.SUPERIO_MODEL)
            {
                // GetSuperIO is called on every query; the result is not kept here.
                tmp = GetSuperIO();
            }
            else if (info == (int)SYSTEMINFOR.RING_LSDEF_WRITE)
            {
                // While CPU.LockMailBox returns true, the ring item is empty, so anything gated on
                // it is switched off.
                tmp = CPU.LockMailBox() ? "" : "Ring Ratio";
            }
            else if (info == (int)SYSTEMINFOR.CPU_MULTIPLIER_LS)
            {
                tmp = "CPU Ratio";
            }
            else if (info == (int)SYSTEMINFOR.GPU_AMODE_WRITE)
            {
                tmp = "1";
            }
            else if (info == (int)SYSTEMINFOR.CPU_MULTIPLIER_AMODE_READ)
            {
                tmp = "1";
            }
            else if (info == (int)SYSTEMINFOR.CPU_CLK)
            {
                // Shown only when sMB contains "Z3". For any other board string the item is empty
                // and counts as unsupported.
                tmp = (sMB.Contains("Z3")) ? "Base Clock (MHz)" : "";
            }
            else if (info == (int)SYSTEMINFOR.VOLTAGE_MONITOR)
            {
                tmp = "1";
            }
            else if (info == (int)SYSTEMINFOR.TEMPERATURE_MONITOR)
            {
                tmp = "1";
            }
            else if (info == (int)SYSTEMINFOR.SA_AMODE_READ)
            {
                tmp = (sMB.Contains("Z3")) ? "CPU Core voltage" : "";
            }
            else if (info == (int)SYSTEMINFOR.IA_AMODE_READ)
            {
                tmp = "SA voltage";
            }
            else if (info == (int)SYSTEMINFOR.IO_AMODE_READ)
            {
                tmp = "IO voltage";
            }
            else if (info == (int)SYSTEMINFOR.CPU_PLL_AMODE_READ)
            {
                tmp = "PLL OC voltage";
            }
            else if (info == (int)SYSTEMINFOR.DRAM_AMODE_READ)
            {
                tmp = "DRAM voltage";
            }
            else if (info == (int)SYSTEMINFOR.DDR_VREF_C_AMODE_WRITE)
            {
                tmp = "DDR VREF";
            }
            else if (info == (int)SYSTEMINFOR.DDR_VREF_C2_AMODE_READ)
            {
                tmp = (sMB.Contains("Z3")) ? "GT voltage" : "";
            }
            else if (info == (int)SYSTEMINFOR.DDRVREF_AF_AMODE_READ)
            {
                tmp = "PCH voltage";
            }
            else if (info == (int)SYSTEMINFOR.ST_PLL_AMODE_READ)
            {
                tmp = "ST PLL voltage";
            }
            else if (info == (int)SYSTEMINFOR.READ_VOLTAGE2)
            {
                tmp = "DRAM voltage";
            }
            else if (info == (int)SYSTEMINFOR.READ_VOLTAGE3)
            {
                tmp = "CPU IO voltage";
            }
            else if (info == (int)SYSTEMINFOR.READ_VOLTAGE4)
            {
                tmp = "CPU SA voltage";
            }
            else if (info == (int)SYSTEMINFOR.READ_VOLTAGE5)
            {
                tmp = "PCH voltage";
            }
            else if (info == (int)SYSTEMINFOR.FAN1_SWITCH)
            {
                tmp = "CPU fan 1";
            }
            else if (info == (int)SYSTEMINFOR.FAN2_SWITCH)
            {
                tmp = "PUMP fan 1";
            }
            else if (info == (int)SYSTEMINFOR.FAN3_SWITCH)
            {
                tmp = "SYS fan 1";
            }
            else if (info == (int)SYSTEMINFOR.FAN4_SWITCH)
            {
                tmp = "SYS fan 2";
            }
            else if (info == (int)SYSTEMINFOR.FAN5_SWITCH)
            {
                tmp = "SYS fan 3";
            }
            else if (info == (int)SYSTEMINFOR.FAN6_SWITCH)
            {
                tmp = "SYS fan 4";
            }
            else if (info == (int)SYSTEMINFOR.FAN7_SWITCH)
            {
                tmp = "SYS fan 5";
            }
            else if (info == (int)SYSTEMINFOR.GAME_BOOST)
            {
                tmp = "1";
            }
            else if (info == (int)SYSTEMINFOR.IMON_IDROOP_READ)
            {
                tmp = "1";
            }
            else if (info == (int)SYSTEMINFOR.FreeBsync)
            {
                tmp = sMB.Contains("Z3") ? "1" : "";
            }
            else if (info == (int)SYSTEMINFOR.CPU_RIGION)
            {
                tmp = "CPU";
            }
            else if (info == (int)SYSTEMINFOR.CPU_SOCKET_TEMPRATURE)
            {
                tmp = "CPU socket";
            }
            else if (info == (int)SYSTEMINFOR.HW_MONITOR_THSET)
            {
                tmp = "System";
            }
            else if (info == (int)SYSTEMINFOR.MOS_TEMP)
            {
                tmp = "MOS";
            }
            else if (info == (int)SYSTEMINFOR.DLDO3_SETUP)
            {
                tmp = "Intel";
            }
            else if (info == (int)SYSTEMINFOR.ONBOARD_COLOR)
            {
                tmp = "Realtek";
            }
            else if (info == (int)SYSTEMINFOR.SW_ALERT_ITEM)
            {
                tmp = "1";
            }
            else if (info == (int)SYSTEMINFOR.EC_NEW_INTERFACE)
            {
                // Shifting the byte right by 7 leaves only its top bit, so the flag is "1" for
                // values 128 to 255 and empty otherwise.
                byte data = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                tmp = ((data >> 7) == 1) ? "1" : "";
            }
            else if (info == (int)SYSTEMINFOR.AMOLED_MODEL)
            {
                // Masking with 0x40 and shifting by 6 isolates bit 6. So 0x40 or 0x7F gives "1",
                // and 0x80 or 0x3F gives an empty string.
                byte extend_flag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                extend_flag = (byte)(extend_flag & 0x40);
                tmp = ((extend_flag >> 6) == 1) ? "1" : "";
            }
            return tmp;
        }

        /// <summary>
        /// Returns the display name for an item. Most voltage names come from WPF resources through
        /// Application.Current.FindResource, while fans, temperatures and DDR VREF keep fixed text,
        /// and unknown items give an empty string. The same LockMailBox and "Z3" conditions as in
        /// SystemInfor apply, so items hidden there are also nameless here.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string tmp = "";

            if (info == (int)SYSTEMINFOR.RING_LSDEF_WRITE)
            {
                // FindResource throws ResourceReferenceKeyNotFoundException when a key is absent
                // from the loaded resources. Application.Current must also exist, so these lookups
                // need a running WPF application.
                tmp = CPU.LockMailBox() ? "" : (string)Application.Current.FindResource("m_Ringratio");
            }
            else if (info == (int)SYSTEMINFOR.SA_AMODE_READ)
            {
                tmp = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
            }
            else if (info == (int)SYSTEMINFOR.IA_AMODE_READ)
            {
                tmp = (string)Application.Current.FindResource("m_SA_V");
            }
            else if (info == (int)SYSTEMINFOR.IO_AMODE_READ)
            {
                tmp = (string)Application.Current.FindResource("m_IO_V");
            }
            else if (info == (int)SYSTEMINFOR.CPU_PLL_AMODE_READ)
            {
                tmp = (string)Application.Current.FindResource("m_PLLOC_V");
            }
            else if (info == (int)SYSTEMINFOR.DRAM_AMODE_READ)
            {
                tmp = (string)Application.Current.FindResource("m_DRAM_V");
            }
            else if (info == (int)SYSTEMINFOR.DDR_VREF_C_AMODE_WRITE)
            {
                tmp = "DDR VREF";
            }
            else if (info == (int)SYSTEMINFOR.DDR_VREF_C2_AMODE_READ)
            {
                tmp = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_GT_V") : "";
            }
            else if (info == (int)SYSTEMINFOR.DDRVREF_AF_AMODE_READ)
            {
                tmp = (string)Application.Current.FindResource("m_PCH_V");
            }
            else if (info == (int)SYSTEMINFOR.ST_PLL_AMODE_READ)
            {
                tmp = (string)Application.Current.FindResource("m_STPLL_V");
            }
            else if (info == (int)SYSTEMINFOR.READ_VOLTAGE2)
            {
                tmp = (string)Application.Current.FindResource("m_DRAM_V");
            }
            else if (info == (int)SYSTEMINFOR.READ_VOLTAGE3)
            {
                tmp = (string)Application.Current.FindResource("m_IO_V");      //CPU IO 
            }
            else if (info == (int)SYSTEMINFOR.READ_VOLTAGE4)
            {
                tmp = (string)Application.Current.FindResource("m_SA_V");      //CPU SA
            }
            else if (info == (int)SYSTEMINFOR.READ_VOLTAGE5)
            {
                tmp = (string)Application.Current.FindResource("m_PCH_V");
            }
            else if (info == (int)SYSTEMINFOR.FAN1_SWITCH)
            {
                tmp = "CPU fan 1";
            }
            else if (info == (int)SYSTEMINFOR.FAN2_SWITCH)
            {
                tmp = "PUMP fan 1";
            }
            else if (info == (int)SYSTEMINFOR.FAN3_SWITCH)
            {
                tmp = "SYS fan 1";
            }
            else if (info == (int)SYSTEMINFOR.FAN4_SWITCH)
            {
                tmp = "SYS fan 2";
            }
            else if (info == (int)SYSTEMINFOR.FAN5_SWITCH)
            {
                tmp = "SYS fan 3";
            }
            else if (info == (int)SYSTEMINFOR.FAN6_SWITCH)
            {
                tmp = "SYS fan 4";
            }
            else if (info == (int)SYSTEMINFOR.FAN7_SWITCH)
            {
                tmp = "SYS fan 5";
            }
            else if (info == (int)SYSTEMINFOR.CPU_RIGION)
            {
                tmp = "CPU core";
            }
            else if (info == (int)SYSTEMINFOR.CPU_SOCKET_TEMPRATURE)
            {
                tmp = "CPU socket";
            }
            else if (info == (int)SYSTEMINFOR.HW_MONITOR_THSET)
            {
                tmp = (string)Application.Current.FindResource("m_SYS");
            }
            else if (info == (int)SYSTEMINFOR.MOS_TEMP)
            {
                tmp = "MOS";
            }

            return tmp;
        }


        /// <summary>
        /// Vtype values for IsWarningLevel and getWarningLevel. Only the first member has an
        /// explicit value, so the rest count up by one from 24100000, making FSB_FREQUENCY 24100008
        /// and REF_VOL6 24100020. Reordering members changes those numbers, so callers must pass
        /// the members rather than stored integers.
        /// </summary>
        public enum WARNING_LEVEL
        {
            REF_VOL7 = 24100000,
            REF_VOL8,
            VOLTAGE_OFFSET_SVID,
            VOLTAGE_OFFSET_SA,
            VOLTAGE_OFFSET_IO,
            VOLTAGE_OFFSET_PLLOC,
            VOLTAGE_OFFSET_DRAM,
            VOLTAGE_OFFSET_ST,
            FSB_FREQUENCY,
            VOL_Vcore,
            VOL_VccIO,
            VOL_VccSA,
            VOL_PLLOC,
            VOL_CPUPLL,
            VOL_DRAM,
            REF_VOL1,
            REF_VOL2,
            REF_VOL3,
            REF_VOL4,
            REF_VOL5,
            REF_VOL6
        }
    }//end of class
}//end of namespace
