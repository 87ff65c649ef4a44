/*
 * Board-specific overclocking support built on Mainboard. It fills lookup tables that pair
 * register codes with voltage values, reads current settings from SMB registers, BIOS data, an INI
 * file or hardware-monitor channels, and writes chosen settings back. The constructor opens an INI
 * file and runs buildTable for items 0 to 31, which fills the vt lists that every other method
 * indexes. Callers work in table positions: getVol turns a reading into a position (through pos1)
 * plus a value scaled down by 100000, and setVol takes a position and writes the matching code.
 * getVolDefault, IsWarningLevel and getWarningLevel answer questions about positions in the same
 * lists. For voltage items SystemInfor acts as the gate: an empty label leaves the table empty and
 * makes getVol and setVol skip hardware access, while the m_* fields cache the last value read.
 */
using CommandCenter.Class;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CommandCenter.MB.B360
{
    /// <summary>
    /// getVol, setVol, getVolDefault, IsWarningLevel and getWarningLevel all select a voltage item
    /// by the same integer. A value list (such as vt.Vol2) and its code list (such as
    /// vt.Vol2ToSMBVal) are built in step, so one index addresses both a voltage and the register
    /// code that selects it. Keep the two lists the same length when changing a builder, or lookups
    /// in one will index past the other.
    /// </summary>
    class MS7B23_3 : Mainboard
    {
        /// <summary>
        /// Pairs of SMB slave address and register number passed to ByteRead and ByteWrite, plus a
        /// few other addresses. C# lets enum members share a value, so several members here are
        /// equal: VOL2_SLV, VOL3_SLV, VOL5_SLV, VOL6_SLV, REFVOL7_SLV and REFVOL10_SLV are all 38.
        /// Every use in this class casts a member to int, which keeps the duplicates harmless.
        /// Enum.ToString on a shared value would not say which member was meant.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x80,
            VOL1_PORT = 0,
            /// <summary>
            /// Values mix hex and decimal forms, so 0x80 at VOL1_SLV and 128 at REFVOL5_SLV are the
            /// same number.
            /// </summary>
            VOL2_SLV = 38,
            VOL2_PORT = 2,
            VOL3_SLV = 38,
            VOL3_PORT = 3,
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
            REFVOL5_SLV = 128,
            REFVOL5_PORT = 1,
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
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }

        /// <summary>
        /// Limits in the same units as the vt value lists, so a table entry can be compared
        /// directly. For example, Vol1_Upper 136000 matches the Vol1 entry 136000, which getVol
        /// reports as 1.36. IsWarningLevel compares table values with &gt;= against the *_Upper
        /// members, and getWarningLevel searches the tables for them. Only the FSB pair is used
        /// here as a two-sided range.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// These are compared with vt.FSB entries as plain numbers. A value above 103 or below
            /// 97 warns, and 97 and 103 themselves do not.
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
            /// Offset limits use the 100-per-step scale of the VolOffset tables: 5000 is index 50,
            /// 10000 is index 100 and 20000 is index 200.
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
        /// Builds the item tables right away so the other methods can index the vt lists. When
        /// buildTable skips an item, its lists stay empty. Indexing an empty list at any position
        /// then throws ArgumentOutOfRangeException.
        /// </summary>
        public MS7B23_3()
            : base()
        {
            // The INI file holds per-item flags. getVol reads the Ring, CPU and GPU keys of the
            // VOL section, and setVol writes CPU and GPU as on after applying those voltages.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL" + "\\" + "Command Center" + "\\" + "MSICTL.cfg");
            // Parallel.For runs buildTable for 0 to 31 on pool threads in no fixed order, so a
            // builder in this range cannot rely on another having run first. Item numbers 32 and
            // above are not built here. Each step logs the SYSTEMINFOR name for its number, which
            // prints as a bare number when the enum has no member for it.
            Parallel.For(0, 32, (i) =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()));
                buildTable(i);
            });
        }

        /// <summary>
        /// Returns the current value of voltage item Vol divided by 100000, and sets pos1 to its
        /// index in that item's value list (or in RingRatio for item 3). With bHWAction false
        /// nothing is read, pos1 stays 0 and the cached m_* field is returned. With bHWAction true,
        /// an item whose SystemInfor label is empty also keeps pos1 at 0; otherwise its source is
        /// read and the cached field refreshed. For register-backed items, pos1 comes back -1 when
        /// the code read has no table entry, and the old cached value is returned.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float rval = 0f;
            byte i_temp = 0;

            List<string> strLsit = new List<string>();
            string str = "";
            int intT = 0;
            bool bGetNull = false;
            // pos1 starts at 0 on every call, so a caller testing for -1 only sees it after a real
            // read that found no match.
            pos1 = 0;
            // A Vol without a case falls through with rval 0, so the call returns 0 and pos1 0.
            switch (Vol)
            {
                // Item 3 yields an index rather than a voltage. rval is overwritten with pos1
                // after the lookup, so the result is pos1 / 100000, like every other case.
                case 3:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(Vol) == "")
                            {
                                pos1 = 0;
                            }
                            else
                            {
                                // A ring value stored under the INI Ring key takes precedence over
                                // the BIOS. Only an empty or whitespace entry falls back to the
                                // BIOS data lookup.
                                str = read_INI.IniReadValue("VOL", "Ring");
                                if (string.IsNullOrWhiteSpace(str))
                                {
                                    str = Class_MSIBIOSDataService.GetBIOS(ref strLsit, "Ring Ratio", ref bGetNull);
                                    // bGetNull set to true is treated as a usable BIOS value. A
                                    // false flag, or a string StringToInt cannot parse, leaves
                                    // rval at -1 before the RingRatio lookup.
                                    if (bGetNull)
                                    {
                                        try
                                        {
                                            rval = Class_LogMessage.StringToInt(str);
                                        }
                                        catch (Exception)
                                        {
                                            rval = -1;
                                        }
                                    }
                                    else
                                    {
                                        rval = -1;
                                    }
                                }
                                else
                                {
                                    // Convert.ToInt16 throws FormatException for a non-numeric INI
                                    // entry and OverflowException for one outside the Int16 range.
                                    // This branch does not catch either.
                                    rval = Convert.ToInt16(str);
                                }
                                // List IndexOf returns -1 when the ratio is not in RingRatio, so
                                // pos1 can come back -1 here.
                                pos1 = vt.RingRatio.IndexOf(rval);
                            }
                        }
                        rval = pos1;
                        break;
                    }
                case 6:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(Vol) == "")
                            {
                                pos1 = 0;
                            }
                            else
                            {
                                // Once setVol has written CPU=on to the INI, the BIOS value is no
                                // longer consulted and the voltage comes from getVCoreOffset. A
                                // value applied through this class is therefore what later reads
                                // report.
                                if (read_INI.IniReadValue("VOL", "CPU").Equals("on") == false)
                                {
                                    // The plain BIOS lookup is tried first. Only when it reports
                                    // bGetNull false is GetBIOSC asked for the name with a
                                    // trailing space under Overclocking, and that second flag
                                    // decides the next step.
                                    str = Class_MSIBIOSDataService.GetBIOS(ref strLsit, "CPU Core Voltage", ref bGetNull);

                                    if (bGetNull == false)
                                    {
                                        str = Class_MSIBIOSDataService.GetBIOSC(ref strLsit, "CPU Core Voltage ", "Overclocking", ref bGetNull, "", "", 1);
                                    }

                                    if (bGetNull)
                                    {
                                        try
                                        {
                                            intT = (int)Class_LogMessage.StringToInt(str);
                                            // A positive BIOS number is multiplied by 100 to reach
                                            // table scale, so 1200 becomes 120000, an entry of
                                            // Vol1. Zero, negative or unparsable values fall back
                                            // to getVCoreOffset.
                                            m_Vol1 = (intT > 0) ? (intT * 100) : getVCoreOffset();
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

                                // Snaps m_Vol1 to the table entry that GetVoltageDiscount ranks
                                // lowest against it. OrderBy is a stable sort, so among equally
                                // ranked entries the earliest wins. First throws
                                // InvalidOperationException on an empty vt.Vol1. Otherwise the
                                // entry comes from the list itself, so its index is always in
                                // range and pos1 is never -1 on this path.
                                int intVol1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                                if (0 <= intVol1 && intVol1 < vt.Vol1.Count)
                                {
                                    pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                                    m_Vol1 = vt.Vol1[pos1];
                                }
                            }
                        }
                        // m_Vol1 is in table units, so 120000 returns 1.2.
                        rval = m_Vol1;
                        break;
                    }
                case 7:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(Vol) == "")
                            {
                                pos1 = 0;
                            }
                            else
                            {
                                // Reads this item's register and looks the byte up in the code
                                // list. The matching index picks the voltage from the parallel
                                // value list.
                                i_temp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                                // Register value 0 appears as code 0x80 in Vol2ToSMBVal, so a read
                                // of 0 is turned into 0x80 before the lookup. 0x80 (128) is index
                                // 45, whose value 105000 makes getVol return 1.05.
                                if (i_temp == 0)
                                {
                                    i_temp = 0x80;
                                }
                                pos1 = vt.Vol2ToSMBVal.IndexOf(i_temp);
                                // When the code is not in the table, pos1 stays -1 and m_Vol2
                                // keeps its previous value.
                                if (0 <= pos1 && pos1 < vt.Vol2.Count())
                                {
                                    m_Vol2 = vt.Vol2[pos1];
                                }
                            }
                        }
                        rval = m_Vol2;
                        break;
                    }
                case 8:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(Vol) == "")
                            {
                                pos1 = 0;
                            }
                            else
                            {
                                // Here the mapping runs the other way: this table holds code 0 and
                                // no 0x80. A read of 0x80 becomes 0, which is index 35 with value
                                // 95000.
                                i_temp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                                if (i_temp == 0x0080)
                                {
                                    i_temp = 0x00;
                                }

                                pos1 = vt.Vol3ToSMBVal.IndexOf(i_temp);
                                if (0 <= pos1 && pos1 < vt.Vol3.Count())
                                {
                                    m_Vol3 = vt.Vol3[pos1];
                                }
                            }
                        }
                        rval = m_Vol3;
                        break;
                    }
                case 9:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(Vol) == "")
                            {
                                pos1 = 0;
                            }
                            else
                            {
                                // A read of 0x80 becomes code 0. That code sits at index 40 of
                                // Vol4ToSMBVal, after the 40 codes 168 down to 129, and gives
                                // 100000.
                                i_temp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                                if (i_temp == 0x0080)
                                {
                                    i_temp = 0x00;
                                }

                                pos1 = vt.Vol4ToSMBVal.IndexOf(i_temp);
                                if (0 <= pos1 && pos1 < vt.Vol4.Count())
                                {
                                    m_Vol4 = vt.Vol4[pos1];
                                }

                            }
                        }
                        rval = m_Vol4;
                        break;
                    }
                case 10:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(Vol) == "")
                            {
                                pos1 = 0;
                            }
                            else
                            {
                                // A read of 0x80 becomes code 0 at index 60, after codes 188 down
                                // to 129, and gives 120000.
                                i_temp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                                if (i_temp == 0x0080)
                                {
                                    i_temp = 0x00;
                                }

                                pos1 = vt.Vol5ToSMBVal.IndexOf(i_temp);
                                if (0 <= pos1 && pos1 < vt.Vol5.Count())
                                {
                                    m_Vol5 = vt.Vol5[pos1];
                                }
                            }
                        }
                        rval = m_Vol5;
                        break;
                    }
                case 11:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(Vol) == "")
                            {
                                pos1 = 0;
                            }
                            else
                            {
                                // A read of 0 becomes code 0x80 (128), index 60 after codes 60
                                // down to 1, giving 120000. setVol item 11 turns code 0x80 back
                                // into 0 when writing, so a value written and read again lands on
                                // the same index.
                                i_temp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                                if (i_temp == 0)
                                {
                                    i_temp = 0x0080;
                                }

                                pos1 = vt.Vol6ToSMBVal.IndexOf(i_temp);
                                if (0 <= pos1 && pos1 < vt.Vol6.Count())
                                {
                                    m_Vol6 = vt.Vol6[pos1];
                                }

                            }
                        }
                        rval = m_Vol6;
                        break;
                    }
                case 17:
                    {
                        if (bHWAction)
                        {
                            // Passes the literal 17 where the other cases pass Vol; inside this
                            // case they are the same value. A read of 0x80 becomes code 0 at index
                            // 126, after codes 254 down to 129, and gives 250000.
                            if (SystemInfor(17) == "")
                            {
                                pos1 = 0;
                            }
                            else
                            {
                                i_temp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                                if (i_temp == 0x0080)
                                {
                                    i_temp = 0x00;
                                }

                                pos1 = vt.DDRRefToSMBVal.IndexOf(i_temp);
                                if (0 <= pos1 && pos1 < vt.DDRRef.Count())
                                {
                                    m_RefVol1 = vt.DDRRef[pos1];
                                }
                            }
                        }
                        rval = m_RefVol1;
                        break;
                    }
                case 18:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(Vol) == "")
                            {
                                pos1 = 0;
                            }
                            else
                            {
                                // A read of 0 becomes 0x80 before the lookup in DDRRef2ToSMBVal.
                                // buildRefVolTable2 rebuilds that list from the DRAM value, so the
                                // index found depends on the table as last built. With DRAM at
                                // 120000, code 128 is index 96 with value 60000.
                                i_temp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                                if (i_temp == 0x00)
                                {
                                    i_temp = 0x80;
                                }

                                pos1 = vt.DDRRef2ToSMBVal.IndexOf(i_temp);
                                if (0 <= pos1 && pos1 < vt.DDRRef2.Count())
                                {
                                    m_RefVol2 = vt.DDRRef2[pos1];
                                }
                            }
                        }
                        rval = m_RefVol2;
                        break;
                    }
                case 19:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(Vol) == "")
                            {
                                pos1 = 0;
                            }
                            else
                            {
                                // Reads the REFVOL3 register but resolves the code through the
                                // DDRRef2 lists shared with item 18.
                                i_temp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                                if (i_temp == 0x00)
                                {
                                    i_temp = 0x80;
                                }

                                pos1 = vt.DDRRef2ToSMBVal.IndexOf(i_temp);
                                if (0 <= pos1 && pos1 < vt.DDRRef2.Count())
                                {
                                    m_RefVol3 = vt.DDRRef2[pos1];
                                }
                            }
                        }
                        rval = m_RefVol3;
                        break;
                    }
                case 20:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(Vol) == "")
                            {
                                pos1 = 0;
                            }
                            else
                            {
                                // A read of 0x80 becomes code 0. DDRRef4 has the same layout as
                                // Vol4, so code 0 is index 40 with value 100000.
                                i_temp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                                if (i_temp == 0x0080)
                                {
                                    i_temp = 0x00;
                                }

                                pos1 = vt.DDRRef4ToSMBVal.IndexOf(i_temp);
                                if (0 <= pos1 && pos1 < vt.DDRRef4.Count())
                                {
                                    m_RefVol4 = vt.DDRRef4[pos1];
                                }
                            }
                        }
                        rval = m_RefVol4;
                        break;
                    }
                case 21:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(Vol) == "")
                            {
                                pos1 = 0;
                            }
                            else
                            {
                                // Same flow as item 6, using the GPU INI key, the CPU GT Voltage
                                // BIOS names and getGTOffset. GetBIOSC gets "false" as its fifth
                                // argument where item 6 passes an empty string.
                                if (read_INI.IniReadValue("VOL", "GPU").Equals("on") == false)
                                {
                                    str = Class_MSIBIOSDataService.GetBIOS(ref strLsit, "CPU GT Voltage", ref bGetNull);
                                    if (bGetNull == false)
                                    {
                                        str = Class_MSIBIOSDataService.GetBIOSC(ref strLsit, "CPU GT Voltage ", "Overclocking", ref bGetNull, "false", "", 1);
                                    }
                                    if (bGetNull)
                                    {
                                        try
                                        {
                                            intT = (int)Class_LogMessage.StringToInt(str);
                                            // A positive BIOS number is multiplied by 100, so 1000
                                            // becomes 100000, an entry of DDRRef5. Anything else
                                            // falls back to getGTOffset.
                                            m_RefVol5 = (intT > 0) ? (intT * 100) : getGTOffset();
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
                                // Snaps m_RefVol5 to the DDRRef5 entry GetVoltageDiscount ranks
                                // lowest. The stable-ordering and empty-list rules are the same as
                                // for item 6.
                                int intVol1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                                if (0 <= intVol1 && intVol1 < vt.DDRRef5.Count)
                                {
                                    pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                                    m_RefVol5 = vt.DDRRef5[pos1];
                                }
                            }
                        }
                        rval = m_RefVol5;
                        break;
                    }
                case 22:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(Vol) == "")
                            {
                                pos1 = 0;
                            }
                            else
                            {
                                // DDRRef6 repeats the Vol4 layout, so a read of 0x80 becomes code
                                // 0 at index 40 with value 100000.
                                i_temp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                                if (i_temp == 0x0080)
                                {
                                    i_temp = 0x00;
                                }

                                pos1 = vt.DDRRef6ToSMBVal.IndexOf(i_temp);
                                if (0 <= pos1 && pos1 < vt.DDRRef6.Count())
                                {
                                    m_RefVol6 = vt.DDRRef6[pos1];
                                }
                            }
                        }
                        rval = m_RefVol6;
                        break;
                    }
                case 23:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(Vol) == "")
                            {
                                pos1 = 0;
                            }
                            else
                            {
                                // DDRRef7 repeats the Vol2 layout, so a read of 0 becomes 0x80
                                // (128) at index 45 with value 105000.
                                i_temp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                                if (i_temp == 0)
                                {
                                    i_temp = 0x80;
                                }

                                pos1 = vt.DDRRef7ToSMBVal.IndexOf(i_temp);
                                if (0 <= pos1 && pos1 < vt.DDRRef7.Count())
                                {
                                    m_RefVol7 = vt.DDRRef7[pos1];
                                }
                            }
                        }
                        rval = m_RefVol7;
                        break;
                    }
                case 24:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(Vol) == "")
                            {
                                pos1 = 0;
                            }
                            else
                            {
                                // DDRRef8 repeats the Vol4 layout, so code 0 is index 40 with
                                // value 100000.
                                i_temp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                                if (i_temp == 0x0080)
                                {
                                    i_temp = 0x00;
                                }

                                pos1 = vt.DDRRef8ToSMBVal.IndexOf(i_temp);
                                if (0 <= pos1 && pos1 < vt.DDRRef8.Count())
                                {
                                    m_RefVol8 = vt.DDRRef8[pos1];
                                }
                            }
                        }
                        rval = m_RefVol8;
                        break;
                    }
                case 25:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(Vol) == "")
                            {
                                pos1 = 0;
                            }
                            else
                            {
                                // DDRRef9 repeats the Vol3 layout, so code 0 is index 35 with
                                // value 95000.
                                i_temp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                                if (i_temp == 0x0080)
                                {
                                    i_temp = 0x00;
                                }

                                pos1 = vt.DDRRef9ToSMBVal.IndexOf(i_temp);
                                if (0 <= pos1 && pos1 < vt.DDRRef9.Count())
                                {
                                    m_RefVol9 = vt.DDRRef9[pos1];
                                }
                            }
                        }
                        rval = m_RefVol9;
                        break;
                    }
                case 26:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(Vol) == "")
                            {
                                pos1 = 0;
                            }
                            else
                            {
                                // DDRRef10 has ten codes, 138 down to 129, before code 0. A read
                                // of 0x80 therefore becomes 0 at index 10 with value 330000.
                                i_temp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                                if (i_temp == 0x0080)
                                {
                                    i_temp = 0x00;
                                }

                                pos1 = vt.DDRRef10ToSMBVal.IndexOf(i_temp);
                                if (0 <= pos1 && pos1 < vt.DDRRef10.Count())
                                {
                                    m_RefVol10 = vt.DDRRef10[pos1];
                                }
                            }
                        }
                        rval = m_RefVol10;
                        break;
                    }
                case 27:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(Vol) == "")
                            {
                                pos1 = 0;
                            }
                            else
                            {
                                // Items 27 to 32 call getVolOffset with 0, 2, 1, 3, 4 and 5 in
                                // that order, and setVol uses the same mapping, so change both
                                // together. The field is updated even when IndexOf finds nothing,
                                // so pos1 can be -1 while the return value already shows the new
                                // offset.
                                m_VolOffset1 = getVolOffset(0);
                                // Offset tables hold multiples of 100 from 0 to 99000. An offset
                                // of 2500 is index 25, and a value that is not such a multiple
                                // gives -1.
                                pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                            }
                        }
                        rval = m_VolOffset1;
                        break;
                    }
                case 28:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(Vol) == "")
                            {
                                pos1 = 0;
                            }
                            else
                            {
                                m_VolOffset2 = getVolOffset(2);
                                pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                            }
                        }
                        rval = m_VolOffset2;
                        break;
                    }
                case 29:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(Vol) == "")
                            {
                                pos1 = 0;
                            }
                            else
                            {
                                m_VolOffset3 = getVolOffset(1);
                                pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                            }
                        }
                        rval = m_VolOffset3;
                        break;
                    }
                case 30:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(Vol) == "")
                            {
                                pos1 = 0;
                            }
                            else
                            {
                                m_VolOffset4 = getVolOffset(3);
                                pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                            }
                        }
                        rval = m_VolOffset4;
                        break;
                    }
                case 31:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(Vol) == "")
                            {
                                pos1 = 0;
                            }
                            else
                            {
                                m_VolOffset5 = getVolOffset(4);
                                pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                            }
                        }
                        rval = m_VolOffset5;
                        break;
                    }
                case 32:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(Vol) == "")
                            {
                                pos1 = 0;
                            }
                            else
                            {
                                m_VolOffset6 = getVolOffset(5);
                                pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                            }
                        }
                        rval = m_VolOffset6;
                        break;
                    }
                case 42:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(Vol) == "")
                            {
                                pos1 = 0;
                            }
                            else
                            {
                                // Hardware-monitor items 42 to 48 never change pos1 from its
                                // initial 0. They return the channel reading scaled, with no table
                                // lookup.
                                m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                            }
                        }
                        // The reading is multiplied by 100 here and divided by 100000 at the end,
                        // which is a division by 1000 overall: a reading of 1200 returns 1.2.
                        rval = (m_HWVol1 * 100);
                        break;
                    }
                case 43:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(Vol) == "")
                            {
                                pos1 = 0;
                            }
                            else
                            {
                                int index = 0;
                                // Retries while the reading is zero or negative. A read happens at
                                // index 0 through 6, so there are up to seven reads, and after the
                                // seventh the last value is kept even if it is still not positive.
                                do
                                {
                                    // This channel's reading is doubled before caching, so 600 is
                                    // stored as 1200 and returned as 1.2.
                                    m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                                    if (index > 5)
                                    {
                                        break;
                                    }
                                    index++;
                                }
                                while (m_HWVol2 <= 0);
                            }
                        }
                        rval = (m_HWVol2 * 100);
                        break;
                    }
                case 44:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(Vol) == "")
                            {
                                pos1 = 0;
                            }
                            else
                            {
                                int index = 0;
                                do
                                {
                                    // Same retry pattern as item 43 on channel 134, without
                                    // doubling.
                                    m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                    if (index > 5)
                                    {
                                        break;
                                    }
                                    index++;
                                }
                                while (m_HWVol3 <= 0);
                            }
                        }
                        rval = (m_HWVol3 * 100);
                        break;
                    }
                case 45:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(Vol) == "")
                            {
                                pos1 = 0;
                            }
                            else
                            {
                                int index = 0;
                                do
                                {
                                    // Same retry pattern on channel 138.
                                    m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                                    if (index > 5)
                                    {
                                        break;
                                    }
                                    index++;
                                }
                                while (m_HWVol4 <= 0);
                            }
                        }
                        rval = (m_HWVol4 * 100);
                        break;
                    }
                case 46:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(Vol) == "")
                            {
                                pos1 = 0;
                            }
                            else
                            {
                                int index = 0;
                                do
                                {
                                    // Same retry pattern on channel 140.
                                    m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                                    if (index > 5)
                                    {
                                        break;
                                    }
                                    index++;
                                }
                                while (m_HWVol5 <= 0);
                            }
                        }
                        rval = (m_HWVol5 * 100);
                        break;
                    }
                case 47:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(Vol) == "")
                            {
                                pos1 = 0;
                            }
                            else
                            {
                                int index = 0;
                                do
                                {
                                    // Channel 134 is read by items 44, 47 and 48, each into its
                                    // own cached field.
                                    m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                    if (index > 5)
                                    {
                                        break;
                                    }
                                    index++;
                                }
                                while (m_HWVol6 <= 0);
                            }
                        }
                        rval = (m_HWVol6 * 100);
                        break;
                    }
                case 48:
                    {
                        if (bHWAction)
                        {
                            if (SystemInfor(Vol) == "")
                            {
                                pos1 = 0;
                            }
                            else
                            {
                                int index = 0;
                                do
                                {
                                    m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                    if (index > 5)
                                    {
                                        break;
                                    }
                                    index++;
                                }
                                while (m_HWVol7 <= 0);
                            }
                        }
                        rval = (m_HWVol7 * 100);
                        break;
                    }
            }
            // Every case ends here, so table values come back in units of 100000: 120000 returns
            // 1.2, and an offset of 5000 returns 0.05.
            return (rval / 100000);
        }

        /// <summary>
        /// Returns the list position of the default setting for item Vol, or -1 for items without a
        /// case. Positions come from IndexOf, so a default missing from its table also gives -1.
        /// Apart from the tables, only items 0 and 4 consult other services.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double pos = -1;
            switch (Vol)
            {
                case 3:
                    {
                        // Item 3's default is always the first RingRatio position.
                        pos = 0;
                        break;
                    }
                case 4:
                    {
                        int hi = 0;
                        int low = 0;
                        // The highest non-turbo ratio, returned in hi, is looked up in Multiplier.
                        Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref hi, ref low);
                        pos = vt.Multiplier.IndexOf((int)hi);
                        break;
                    }
                case 0:
                    {
                        // Only when SystemInfor(1) is non-empty is a value read from physical
                        // memory through readMemory and located in GPURatio. Otherwise pos stays
                        // -1.
                        if (SystemInfor(1) != "")
                        {
                            int iGTPercen = 0;
                            iGTPercen = Class_PELRAVELCommService.readMemory(0xFED15998);
                            pos = Convert.ToDouble(vt.GPURatio.IndexOf(iGTPercen));
                        }
                        break;
                    }
                case 6:
                    {
                        long def = 120000;
                        // buildVolTable1 always puts -1 at index 0, so this test holds whenever
                        // the table is built and the default becomes index 0 (the -1 entry) rather
                        // than 120000. An empty table makes vt.Vol1[0] throw
                        // ArgumentOutOfRangeException.
                        if (vt.Vol1[0] < 0L) def = -1;
                        pos = vt.Vol1.IndexOf(def);
                        break;
                    }
                case 7:
                    {
                        // Code 0x80 is index 45 of Vol2ToSMBVal with value 105000, the same entry
                        // getVol reports when the register reads 0.
                        pos = vt.Vol2ToSMBVal.IndexOf(0x0080);
                        break;
                    }
                case 8:
                    {
                        // Code 0 is index 35 of Vol3ToSMBVal with value 95000; the next cases find
                        // code 0 at index 40, 60 and so on in their own lists.
                        pos = vt.Vol3ToSMBVal.IndexOf(0x0000);
                        break;
                    }
                case 9:
                    {
                        pos = vt.Vol4ToSMBVal.IndexOf(0x0000);
                        break;
                    }
                case 10:
                    {
                        pos = vt.Vol5ToSMBVal.IndexOf(0x0000);
                        break;
                    }
                case 11:
                    {
                        // Found by value rather than by code. MOTHERBOARD_VARIABLE.bNewCPU selects
                        // 130000 (index 70); otherwise 120000 (index 60).
                        pos = vt.Vol6.IndexOf(MOTHERBOARD_VARIABLE.bNewCPU ? 130000 : 120000);
                        break;
                    }
                case 17:
                    {
                        pos = vt.DDRRefToSMBVal.IndexOf(0x0000);
                        break;
                    }
                case 18:
                case 19:
                    {
                        // Items 18 and 19 share the DDRRef2 code list. Code 0x80 sits at index fx
                        // from buildRefVolTable2, which is 96 when DRAM reads 120000.
                        pos = vt.DDRRef2ToSMBVal.IndexOf(0x0080);
                        break;
                    }
                case 20:
                    {
                        pos = vt.DDRRef4ToSMBVal.IndexOf(0x0000);
                        break;
                    }
                case 21:
                    {
                        long def = 100000;
                        // As with item 6, buildRefVolTable5 puts -1 first, so the default resolves
                        // to index 0.
                        if (vt.DDRRef5[0] < 0L) def = -1;
                        pos = vt.DDRRef5.IndexOf(def);
                        break;
                    }
                case 22:
                    {
                        pos = vt.DDRRef6ToSMBVal.IndexOf(0x0000);
                        break;
                    }
                case 23:
                    {
                        pos = vt.DDRRef7ToSMBVal.IndexOf(0x0080);
                        break;
                    }
                case 24:
                    {
                        pos = vt.DDRRef8ToSMBVal.IndexOf(0x0000);
                        break;
                    }
                case 25:
                    {
                        pos = vt.DDRRef9ToSMBVal.IndexOf(0x0000);
                        break;
                    }
                case 26:
                    {
                        pos = vt.DDRRef10ToSMBVal.IndexOf(0x0000);
                        break;
                    }
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                    {
                        // All six offset items take their default from VolOffset2. The offset
                        // tables are built identically, so 0 is index 0 in each.
                        pos = vt.VolOffset2.IndexOf(0);
                        break;
                    }
            }
            return pos;
        }

        /// <summary>
        /// Reports whether position pos of item Vtype holds a value at or above that item's upper
        /// limit; for FSB, whether it lies outside 97 to 103. Items without a case, including 25
        /// and 26, never warn. pos must be a valid index of the item's list, or the indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bWarningLevel = false;
            switch (Vtype)
            {
                case 5:
                    {
                        // The FSB test is strict on both sides, so entries equal to 97 or 103 are
                        // not warnings.
                        if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        {
                            bWarningLevel = true;
                        }
                        break;
                    }
                case 6:
                    {
                        // Vol1 index 153 holds 136000 (60000 + 500 × 152, after the -1 at index 0)
                        // and is the first position that warns. Index 152, holding 135500, does
                        // not.
                        if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        {
                            bWarningLevel = true;
                        }
                        break;
                    }
                case 7:
                    {
                        // Vol2 first reaches 121000 at index 61 (code 144), the first warning
                        // position.
                        if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        {
                            bWarningLevel = true;
                        }
                        break;
                    }
                case 8:
                    {
                        if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        {
                            bWarningLevel = true;
                        }
                        break;
                    }
                case 9:
                    {
                        if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        {
                            bWarningLevel = true;
                        }
                        break;
                    }
                case 10:
                    {
                        if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        {
                            bWarningLevel = true;
                        }
                        break;
                    }
                case 11:
                    {
                        if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        {
                            bWarningLevel = true;
                        }
                        break;
                    }
                case 17:
                    {
                        // DDRRef reaches its limit of 281000 at index 157, code 31.
                        if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        {
                            bWarningLevel = true;
                        }
                        break;
                    }
                case 18:
                case 19:
                    {
                        // Items 18 and 19 share DDRRef2 and the RefVol2 limit of 81000. DDRRef2
                        // depends on the DRAM value at build time, so the first warning index
                        // moves with it.
                        if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        {
                            bWarningLevel = true;
                        }
                        break;
                    }
                case 20:
                    {
                        if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        {
                            bWarningLevel = true;
                        }
                        break;
                    }
                case 21:
                    {
                        if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        {
                            bWarningLevel = true;
                        }
                        break;
                    }
                case 22:
                    {
                        if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        {
                            bWarningLevel = true;
                        }
                        break;
                    }
                case 23:
                    {
                        if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        {
                            bWarningLevel = true;
                        }
                        break;
                    }
                case 24:
                    {
                        if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        {
                            bWarningLevel = true;
                        }
                        break;
                    }
                case 27:
                case 28:
                    {
                        // Items 27 and 28 both read VolOffset2 against the VolOffset1 limit. All
                        // offset tables hold i × 100, so index 50 (5000) is the first warning
                        // position.
                        if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        {
                            bWarningLevel = true;
                        }
                        break;
                    }
                case 29:
                    {
                        // VolOffset3's limit of 10000 is first reached at index 100.
                        if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        {
                            bWarningLevel = true;
                        }
                        break;
                    }
                case 30:
                case 31:
                case 32:
                    {
                        // Items 30 to 32 share VolOffset4 and the 20000 limit, first reached at
                        // index 200.
                        if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        {
                            bWarningLevel = true;
                        }
                        break;
                    }
            }
            return bWarningLevel;
        }

        /// <summary>
        /// Gives the index range for item Vtype's warning scale. For voltage and offset items
        /// minIndex is 0, and maxIndex is the position of the entry GetVoltageDiscount ranks lowest
        /// against the item's upper limit. If that entry cannot be found again, maxIndex falls back
        /// to 0 for voltages and to the last index for offsets. Types without a case leave both ref
        /// values as the caller passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string def;
            bool bCheck = true;

            switch (Vtype)
            {
                case 5:
                    {
                        // FSB is a float list, and 97 and 103 are looked up as exact values. If
                        // either is missing, 0 or the last index is used instead.
                        minIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                        maxIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : (vt.FSB.Count - 1);
                        break;
                    }
                case 6:
                    {
                        bCheck = true;
                        def = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                        int temp = (int)((double)Convert.ToDouble(def));

                        // IndexOf runs twice, once for the test and once for the assignment, with
                        // the int and long forms of the same number.
                        if (vt.Vol1.IndexOf(temp) > -1)
                        {
                            maxIndex = vt.Vol1.IndexOf((long)temp);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        bCheck = false;
                        // minIndex is set after maxIndex in every voltage and offset case, so the
                        // range always starts at the first table entry.
                        minIndex = 0;
                        break;
                    }
                case 7:
                    {
                        bCheck = true;
                        def = vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First().ToString();
                        int temp = (int)((double)Convert.ToDouble(def));
                        if (vt.Vol2.IndexOf(temp) > -1)
                        {
                            maxIndex = vt.Vol2.IndexOf((long)temp);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        bCheck = false;
                        minIndex = 0;
                        break;
                    }
                case 8:
                    {
                        bCheck = true;
                        def = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First().ToString();
                        int temp = (int)((double)Convert.ToDouble(def));
                        if (vt.Vol3.IndexOf(temp) > -1)
                        {
                            maxIndex = vt.Vol3.IndexOf((long)temp);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        bCheck = false;
                        minIndex = 0;
                        break;
                    }

                case 9:
                    {
                        bCheck = true;
                        def = vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First().ToString();
                        int temp = (int)((double)Convert.ToDouble(def));
                        if (vt.Vol4.IndexOf(temp) > -1)
                        {
                            maxIndex = vt.Vol4.IndexOf((long)temp);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        bCheck = false;
                        minIndex = 0;
                        break;
                    }
                case 10:
                    {
                        bCheck = true;
                        def = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First().ToString();
                        int temp = (int)((double)Convert.ToDouble(def));
                        if (vt.Vol5.IndexOf(temp) > -1)
                        {
                            maxIndex = vt.Vol5.IndexOf((long)temp);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        bCheck = false;
                        minIndex = 0;
                        break;
                    }
                case 11:
                    {
                        bCheck = true;
                        def = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First().ToString();
                        int temp = (int)((double)Convert.ToDouble(def));
                        if (vt.Vol6.IndexOf(temp) > -1)
                        {
                            maxIndex = vt.Vol6.IndexOf((long)temp);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        bCheck = false;
                        minIndex = 0;
                        break;
                    }
                case 17:
                    {
                        bCheck = true;
                        // For DDRRef the limit 281000 is itself an entry, so maxIndex is 157 when
                        // GetVoltageDiscount ranks an exact match lowest.
                        def = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First().ToString();
                        int temp = (int)((double)Convert.ToDouble(def));
                        if (vt.DDRRef.IndexOf(temp) > -1)
                        {
                            maxIndex = vt.DDRRef.IndexOf((long)temp);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        bCheck = false;
                        minIndex = 0;
                        break;
                    }
                case 18:
                case 19:
                    {
                        bCheck = true;
                        def = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First().ToString();
                        int temp = (int)((double)Convert.ToDouble(def));
                        if (vt.DDRRef2.IndexOf(temp) > -1)
                        {
                            maxIndex = vt.DDRRef2.IndexOf((long)temp);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        bCheck = false;
                        minIndex = 0;
                        break;
                    }
                case 20:
                    {
                        bCheck = true;
                        def = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First().ToString();
                        int temp = (int)((double)Convert.ToDouble(def));
                        if (vt.DDRRef4.IndexOf(temp) > -1)
                        {
                            maxIndex = vt.DDRRef4.IndexOf((long)temp);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        bCheck = false;
                        minIndex = 0;
                        break;
                    }
                case 21:
                    {
                        bCheck = true;
                        def = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First().ToString();
                        int temp = (int)((double)Convert.ToDouble(def));
                        if (vt.DDRRef5.IndexOf(temp) > -1)
                        {
                            maxIndex = vt.DDRRef5.IndexOf((long)temp);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        bCheck = false;
                        minIndex = 0;
                        break;
                    }
                case 22:
                    {
                        bCheck = true;
                        def = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First().ToString();
                        int temp = (int)((double)Convert.ToDouble(def));
                        if (vt.DDRRef6.IndexOf(temp) > -1)
                        {
                            maxIndex = vt.DDRRef6.IndexOf((long)temp);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        bCheck = false;
                        minIndex = 0;
                        break;
                    }
                case 23:
                    {
                        bCheck = true;
                        def = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First().ToString();
                        int temp = (int)((double)Convert.ToDouble(def));
                        if (vt.DDRRef7.IndexOf(temp) > -1)
                        {
                            maxIndex = vt.DDRRef7.IndexOf((long)temp);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        bCheck = false;
                        minIndex = 0;
                        break;
                    }
                case 24:
                    {
                        bCheck = true;
                        def = vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First().ToString();
                        int temp = (int)((double)Convert.ToDouble(def));
                        if (vt.DDRRef8.IndexOf(temp) > -1)
                        {
                            maxIndex = vt.DDRRef8.IndexOf((long)temp);
                        }
                        else
                        {
                            maxIndex = 0;
                        }
                        bCheck = false;
                        minIndex = 0;
                        break;
                    }
                case 27:
                case 28:
                    {
                        bCheck = true;
                        // Items 27 and 28 search VolOffset1 for their limit; 5000 is index 50.
                        def = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First().ToString();
                        int temp = (int)((double)Convert.ToDouble(def));
                        if (vt.VolOffset1.IndexOf(temp) > -1)
                        {
                            maxIndex = vt.VolOffset1.IndexOf((long)temp);
                        }
                        else
                        {
                            // Offset cases fall back to the last index, 990, rather than 0 when
                            // the entry is not found.
                            maxIndex = vt.VolOffset1.Count - 1;
                        }
                        bCheck = false;
                        minIndex = 0;
                        break;
                    }
                case 29:
                    {
                        bCheck = true;
                        def = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First().ToString();
                        int temp = (int)((double)Convert.ToDouble(def));
                        if (vt.VolOffset3.IndexOf(temp) > -1)
                        {
                            maxIndex = vt.VolOffset3.IndexOf((long)temp);
                        }
                        else
                        {
                            maxIndex = vt.VolOffset3.Count - 1;
                        }
                        bCheck = false;
                        minIndex = 0;
                        break;
                    }
                case 30:
                case 31:
                case 32:
                    {
                        bCheck = true;
                        def = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First().ToString();
                        int temp = (int)((double)Convert.ToDouble(def));
                        if (vt.VolOffset4.IndexOf(temp) > -1)
                        {
                            maxIndex = vt.VolOffset4.IndexOf((long)temp);
                        }
                        else
                        {
                            maxIndex = vt.VolOffset4.Count - 1;
                        }
                        bCheck = false;
                        minIndex = 0;
                        break;
                    }
            }
        }
        /// <summary>
        /// Fills Vol1 with -1 followed by 60000 to 152000 in steps of 500, 186 entries in all.
        /// There is no code list, because setVol applies item 6 through setVol1 and setRingVol
        /// rather than a register write. The loop ends only when curletter equals endVal exactly,
        /// so endVal minus startVal must stay a multiple of 500.
        /// </summary>
        private void buildVolTable1()
        {
            long startVal = 60000;
            long endVal = 152000;
            long curletter = 0;
            int increment = 0;
            // The -1 entry at index 0 is the position getVolDefault returns for item 6.
            vt.Vol1.Add(-1);
            do
            {
                curletter = startVal + (500L * increment);
                vt.Vol1.Add(curletter);
                increment++;
            }
            while (curletter != endVal);
        }

        /// <summary>
        /// Builds Vol2 and its codes in two runs of 1000 per step. Codes 45 down to 1 give 60000 to
        /// 104000 at indices 0 to 44. Codes 128 to 223 then give 105000 to 200000 at indices 45 to
        /// 140, so values rise with the index while codes jump from 1 to 128.
        /// </summary>
        private void buildVolTable2()
        {
            for (int i = 45; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                // (i - 45) × 44000 / (-44) equals (45 - i) × 1000; code 30, for example, gives
                // 75000. The multiply happens before the divide, so the integer division is exact.
                vt.Vol2.Add(60000 + (Math.Abs((i - 45) * 44000 / (-44))));
            }   //  I2C_Register Value

            for (int i = 128; i <= 223; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                // (i - 128) × 95000 / 95 equals (i - 128) × 1000, so code 150 gives 127000.
                vt.Vol2.Add(105000 + (Math.Abs((i - 128) * 95000 / 95)));
            }
        }

        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000 at indices 0 to 34. Codes 0 to 105 then give
        /// 95000 to 200000 at indices 35 to 140, at 1000 per step.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + (Math.Abs((i - 163) * 34000 / (-34))));
            }   //  I2C_Register Value

            for (int i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + (Math.Abs(i * 105000 / 105)));
            }   //  V
        }

        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000 at indices 0 to 39. Codes 0 to 100 then give
        /// 100000 to 200000 at indices 40 to 140.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + (Math.Abs((i - 168) * 39000 / (-39))));
            }   //  I2C_Register Value

            for (int i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + (Math.Abs(i * 100000 / 100)));
            }   //  V
        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000 at indices 0 to 59. Codes 0 to 30 then give
        /// 120000 to 150000 at indices 60 to 90.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + (Math.Abs((i - 188) * 59000 / (-59))));
            }   //  I2C_Register Value

            for (int i = 0; i <= 30; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + (Math.Abs(i * 30000 / 30)));
            }   //  V
        }

        /// <summary>
        /// Codes 60 down to 1 give 60000 to 119000 at indices 0 to 59, and codes 128 to 228 give
        /// 120000 to 220000 at indices 60 to 160. buildRefVolTable2 and setVol item 11 index this
        /// list with positions returned by getVol.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 60; i >= 1; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + (Math.Abs((i - 60) * 59000 / (-59))));
            }   //  I2C_Register Value

            for (int i = 128; i <= 228; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + (Math.Abs((i - 128) * 100000 / 100)));
            }

            // V
        }

        /// <summary>
        /// All six offset builders are identical: 991 entries whose code equals the index and whose
        /// value is index × 100, from 0 to 99000. Each call appends, so a second call doubles the
        /// lists.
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
        /// Fills the lists for one item number. Ratio lists are built only while empty, and FSB is
        /// passed to BuildFSBTable on every call. Voltage and offset tables are built only when
        /// SystemInfor gives the item a label, and the fan lists are appended to. Apart from
        /// buildRefVolTable2, the voltage builders never clear, so a second call for the same item
        /// appends a second copy.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    {
                        // Case 0 is a literal, as is case 26 below. The Count checks skip the CPU
                        // builder whenever the list already has entries.
                        if (vt.GPURatio.Count == 0) CPU.BuildGPURatioTable(ref vt.GPURatio);
                        break;
                    }
                case (int)SYSTEMINFOR.RingRatio:
                    {
                        if (vt.RingRatio.Count == 0) CPU.BuildRingRatioTable(ref vt.RingRatio);
                        break;
                    }
                case (int)SYSTEMINFOR.CPURatio:
                    {
                        if (vt.Multiplier.Count == 0) CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                        break;
                    }
                case (int)SYSTEMINFOR.FSB:
                    {
                        // No emptiness check here, so whatever BuildFSBTable does with an already
                        // filled list happens on every call.
                        CPU.BuildFSBTable(ref vt.FSB);
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_Core_V:
                    {
                        // When SystemInfor returns an empty label for the item, the table is
                        // skipped and stays empty.
                        if (SystemInfor(Vol) != "") buildVolTable1();
                        break;
                    }
                case (int)SYSTEMINFOR.SA_V:
                    {
                        if (SystemInfor(Vol) != "") buildVolTable2();
                        break;
                    }
                case (int)SYSTEMINFOR.IO_V:
                    {
                        if (SystemInfor(Vol) != "") buildVolTable3();
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_IO_V:
                    {
                        if (SystemInfor(Vol) != "") buildVolTable4();
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_SA_V:
                    {
                        if (SystemInfor(Vol) != "") buildVolTable5();
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM_V:
                    {
                        if (SystemInfor(Vol) != "") buildVolTable6();
                        break;
                    }
                case (int)SYSTEMINFOR.CH_AB1_V:
                    {
                        if (SystemInfor(Vol) != "") buildRefVolTable();
                        break;
                    }
                case (int)SYSTEMINFOR.CH_AB2_V:
                    {
                        // buildRefVolTable2 calls getVol for DRAM_V with bHWAction true. Building
                        // this table therefore reads the DRAM register and needs vt.Vol6 already
                        // filled. SystemInfor returns an empty label for CH_AB2_V, so this branch
                        // is skipped.
                        if (SystemInfor(Vol) != "") buildRefVolTable2();
                        break;
                    }
                case (int)SYSTEMINFOR.CH_AB3_V:
                    {
                        if (SystemInfor(Vol) != "") buildRefVolTable3();
                        break;
                    }
                case (int)SYSTEMINFOR.CH_AB4_V:
                    {
                        if (SystemInfor(Vol) != "") buildRefVolTable4();
                        break;
                    }
                case (int)SYSTEMINFOR.GT_V:
                    {
                        if (SystemInfor(Vol) != "") buildRefVolTable5();
                        break;
                    }
                case (int)SYSTEMINFOR.CH_CD1_V:
                    {
                        if (SystemInfor(Vol) != "") buildRefVolTable6();
                        break;
                    }
                case (int)SYSTEMINFOR.CH_CD2_V:
                    {
                        if (SystemInfor(Vol) != "") buildRefVolTable7();
                        break;
                    }
                case (int)SYSTEMINFOR.CH_CD3_V:
                    {
                        if (SystemInfor(Vol) != "") buildRefVolTable8();
                        break;
                    }
                case (int)SYSTEMINFOR.CH_CD4_V:
                    {
                        if (SystemInfor(Vol) != "") buildRefVolTable9();
                        break;
                    }
                // 26 is a literal here, the same number getVol and setVol use for the DDRRef10
                // lists.
                case 26:
                    {
                        if (SystemInfor(Vol) != "") buildRefVolTable10();
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_Core_V_Offset:
                    {
                        if (SystemInfor(Vol) != "") buildVolOffsetTable1();
                        break;
                    }
                case (int)SYSTEMINFOR.SA_V_Offset:
                    {
                        if (SystemInfor(Vol) != "") buildVolOffsetTable2();
                        break;
                    }
                case (int)SYSTEMINFOR.IO_V_Offset:
                    {
                        if (SystemInfor(Vol) != "") buildVolOffsetTable3();
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_IO_V_Offset:
                    {
                        if (SystemInfor(Vol) != "") buildVolOffsetTable4();
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_SA_V_Offset:
                    {
                        if (SystemInfor(Vol) != "") buildVolOffsetTable5();
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM_V_Offset:
                    {
                        if (SystemInfor(Vol) != "") buildVolOffsetTable6();
                        break;
                    }
                case (int)SYSTEMINFOR.HW_Fan_RPM_Threshold:
                    {
                        // Appends 50 labels from "100 rpm" to "5000 rpm", each i × 100.
                        for (int i = 1; i <= 50; i++)
                        {
                            string aaa = (i * 100) + " rpm";
                            csFanThreshold.Add(aaa);
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.FAN1_Mode_Setting:
                case (int)SYSTEMINFOR.FAN1_PWM:
                    {
                        // Both FAN1 cases append the same four duty strings, 100 down to 25.
                        // csFanCtl therefore grows by four for each of them that is built.
                        csFanCtl.Add("100");
                        csFanCtl.Add("75");
                        csFanCtl.Add("50");
                        csFanCtl.Add("25");
                        break;
                    }
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000 at indices 0 to 125. Codes 0 to 127 then
        /// give 250000 to 377000 at indices 126 to 253, at 1000 per step.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + (Math.Abs((i - 254) * 125000 / (-125))));
            }

            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + (Math.Abs(i * 127000 / 127)));
            }   //  V
        }

        /// <summary>
        /// Builds the DDRRef2 table around half the DRAM value read at build time. Codes fx down to
        /// 1 cover 12000 up to intMax - 500, and codes 128 up to fx2 cover intMax up to 123500,
        /// both in steps of 500.
        /// </summary>
        private void buildRefVolTable2()
        {
            int pos = 0;
            // Reads the live DRAM position. pos is -1 when the register code has no table entry,
            // and 0 when the DRAM item's label is empty.
            getVol((int)SYSTEMINFOR.DRAM_V, ref pos, true);

            // Half of the DRAM table value: 120000 at index 60 gives 60000. An unmatched read also
            // uses 60000.
            long intMax = (pos >= 0) ? (vt.Vol6[pos] / 2) : 60000;

            long second = 1;
            long mod = intMax - 500;
            long startValue2 = 128;
            long temp = intMax;

            // Clearing first makes the build repeatable; the other builders only append.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // fx is the number of 500-steps from 12000 to mod, plus one. With intMax 60000, mod
            // 59500 gives (47500 / 500) + 1 = 96.
            int fx = (int)(((mod - 12000) / 500) + 1);
            for (int i = fx; i >= second; i--)
            {
                // Codes are capped at 127 so the low run stays below 128, where the high run
                // starts. With intMax 60000, codes 96 down to 1 give 12000 up to 59500.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                // The value is 12000 + (fx - i) × (mod - 12000) / (fx - 1). For fx 96, code 50
                // gives 12000 + 46 × 47500 / 95 = 35000.
                vt.DDRRef2.Add(12000 + (Math.Abs((i - fx) * (mod - 12000) / (second - fx))));
            }

            // fx2 is 128 plus the number of 500-steps from intMax to 123500. With intMax 60000
            // that is (63500 / 500) + 128 = 255.
            int fx2 = (int)(((123500 - temp) / 500) + startValue2);
            for (int i = (int)startValue2; i <= fx2; i++)
            {
                // Codes are capped at 254, so with fx2 255 the last two entries both carry code
                // 254 while their values are 123000 and 123500. IndexOf then returns the first of
                // them when a read yields 254.
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(temp + (Math.Abs((i - startValue2) * (123500 - temp) / (fx2 - startValue2))));
            }   //  V
        }

        /// <summary>
        /// A static table with the layout buildRefVolTable2 produces at intMax 60000. Codes 96 down
        /// to 1 give 12000 to 59500 and codes 128 to 255 give 60000 to 123500, at 500 per step,
        /// with 255 not capped. getVol and setVol for item 19 use the DDRRef2 lists rather than
        /// these.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + (Math.Abs((i - 96) * 47500 / (-95))));
            }

            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + (Math.Abs((i - 128) * 63500 / 127)));
            }   //  V
        }

        /// <summary>
        /// Same codes and values as buildVolTable4: 168 down to 129 for 60000 to 99000, then 0 to
        /// 100 for 100000 to 200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + (Math.Abs((i - 168) * 39000 / (-39))));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + (Math.Abs(i * 100000 / 100)));
            }   //  V
        }

        /// <summary>
        /// Same values as buildVolTable1: -1, then 60000 to 152000 in steps of 500, with no code
        /// list, since setVol applies item 21 through setGTVol. The loop stops only on an exact
        /// match with endVal.
        /// </summary>
        private void buildRefVolTable5()
        {
            long startVal = 60000;
            long endVal = 152000;
            long curletter = 0;
            int counter = 0;

            vt.DDRRef5.Add(-1);
            do
            {
                curletter = startVal + (500L * counter);
                vt.DDRRef5.Add(curletter);
                counter++;
            }
            while (curletter != endVal);
        }

        /// <summary>
        /// Same layout as buildVolTable4, so code 0 lands at index 40.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + (Math.Abs((i - 168) * 39000 / (-39))));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + (Math.Abs(i * 100000 / 100)));
            }   //  V
        }

        /// <summary>
        /// Same layout as buildVolTable2: codes 45 down to 1, then 128 to 223, for 60000 to 200000.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 45; i >= 1; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + (Math.Abs((i - 45) * 44000 / (-44))));
            }

            for (int i = 128; i <= 223; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(105000 + (Math.Abs((i - 128) * 95000 / 95)));
            }   //  V
        }

        /// <summary>
        /// Same layout as buildVolTable4.
        /// </summary>
        private void buildRefVolTable8()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + (Math.Abs((i - 168) * 39000 / (-39))));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + (Math.Abs(i * 100000 / 100)));
            }   //  V
        }

        /// <summary>
        /// Same layout as buildVolTable3: codes 163 down to 129, then 0 to 105, for 60000 to
        /// 200000.
        /// </summary>
        private void buildRefVolTable9()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + (Math.Abs((i - 163) * 34000 / (-34))));
            }

            for (int i = 0; i <= 105; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(95000 + (Math.Abs(i * 105000 / 105)));
            }   //  V
        }

        /// <summary>
        /// Codes 138 down to 129 give 320000 to 329000 at indices 0 to 9. Codes 0 to 80 then give
        /// 330000 to 410000 at indices 10 to 90.
        /// </summary>
        private void buildRefVolTable10()
        {
            for (int i = 138; i >= 129; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(320000 + (Math.Abs((i - 138) * 9000 / (-9))));
            }

            for (int i = 0; i <= 80; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(330000 + (Math.Abs(i * 80000 / 80)));
            }   //  V
        }


        /// <summary>
        /// Applies position pos of item Vol. Most items write the code at that position of the
        /// item's code list to its SMB register. Items 3, 6 and 21 go through ratio and voltage
        /// setters, and the offset items go through setVolOffset. An item whose SystemInfor label
        /// is empty does nothing, except that items 17 to 19 still make their GPIO call. pos must
        /// index the item's list, so passing a -1 from getVol straight in throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                // The ratio at pos of RingRatio goes to setRingMutilper.
                case 3:
                    {
                        if (SystemInfor(Vol) == "")
                        {
                        }
                        else
                            setRingMutilper(vt.RingRatio[pos]);
                        break;
                    }
                case 6:
                    {
                        if (SystemInfor(Vol) == "")
                        {
                        }
                        else
                        {
                            // The same table value goes to both setVol1 and setRingVol. Position
                            // 121, for example, sends 120000 to each, and position 0 sends -1.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            // Marks CPU as on in the INI, so the next getVol for item 6 uses
                            // getVCoreOffset instead of the BIOS value.
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                        break;
                    }
                // A code of 0 is written as 0x80, matching getVol, which maps a register read of 0
                // to code 0x80.
                case 7:
                    {
                        if (SystemInfor(Vol) == "")
                        {
                        }
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 0 ? 0x0080 : vt.Vol2ToSMBVal[pos]);
                        break;
                    }
                // This and the other plain register items write code 0x80 as 0 and any other code
                // unchanged.
                case 8:
                    {
                        if (SystemInfor(Vol) == "")
                        {
                        }
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 0x0080 ? 0x0000 : vt.Vol3ToSMBVal[pos]);
                        break;
                    }
                case 9:
                    {
                        if (SystemInfor(Vol) == "")
                        {
                        }
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 0x0080 ? 0x0000 : vt.Vol4ToSMBVal[pos]);
                        break;
                    }
                case 10:
                    {
                        if (SystemInfor(Vol) == "")
                        {
                        }
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 0x0080 ? 0x0000 : vt.Vol5ToSMBVal[pos]);
                        break;
                    }
                case 11:
                    {
                        if (SystemInfor(Vol) == "")
                        {
                        }
                        else
                        {
                            // DRAM moves in steps of at most five positions from where getVol
                            // reads it now, writing each intermediate code. Going from 60 to 72
                            // writes 65, 70 and 72. If the current read has no match, the walk
                            // starts at pos and writes once.
                            int oldVolPos = 0;
                            getVol((int)SYSTEMINFOR.DRAM_V, ref oldVolPos, true);
                            if (oldVolPos < 0) oldVolPos = pos;
                            // When pos equals the current position, the upward branch still writes
                            // once, so at least one register write happens.
                            if (pos >= oldVolPos)
                            {
                                do
                                {
                                    oldVolPos = pos > (oldVolPos + 5) ? (oldVolPos + 5) : pos;
                                    Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[oldVolPos] == 0x0080 ? 0x0000 : vt.Vol6ToSMBVal[oldVolPos]);
                                }
                                while (pos != oldVolPos);
                            }
                            else
                            {
                                do
                                {
                                    // The downward walk works the same way: going from 72 to 60
                                    // writes 67, 62 and 60.
                                    oldVolPos = pos < (oldVolPos - 5) ? (oldVolPos - 5) : pos;
                                    Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[oldVolPos] == 0x0080 ? 0x0000 : vt.Vol6ToSMBVal[oldVolPos]);
                                }
                                while (pos != oldVolPos);
                            }
                        }
                        break;
                    }
                case 17:
                    {
                        // This GPIO output call runs before the label check, so it happens even
                        // when the item has no label.
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 1);
                        if (SystemInfor(Vol) == "")
                        {
                        }
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 0x0080 ? 0x0000 : vt.DDRRefToSMBVal[pos]);
                        break;
                    }
                case 18:
                    {
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 1);
                        if (SystemInfor(Vol) == "")
                        {
                        }
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 0x0080 ? 0x0000 : vt.DDRRef2ToSMBVal[pos]);
                        break;
                    }
                case 19:
                    {
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 1);
                        if (SystemInfor(Vol) == "")
                        {
                        }
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 0x0080 ? 0x0000 : vt.DDRRef2ToSMBVal[pos]);
                        break;
                    }
                case 20:
                    {
                        if (SystemInfor(Vol) == "")
                        {
                        }
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 0x0080 ? 0x0000 : vt.DDRRef4ToSMBVal[pos]);
                        break;
                    }
                case 21:
                    {
                        if (SystemInfor(Vol) == "")
                        {
                        }
                        else
                        {
                            // The DDRRef5 value at pos goes to setGTVol. Writing GPU=on makes
                            // getVol item 21 use getGTOffset from then on.
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                        break;
                    }
                case 22:
                    {
                        if (SystemInfor(Vol) == "")
                        {
                        }
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 0x0080 ? 0x0000 : vt.DDRRef6ToSMBVal[pos]);
                        break;
                    }
                case 23:
                    {
                        if (SystemInfor(Vol) == "")
                        {
                        }
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 0x0080 ? 0x0000 : vt.DDRRef7ToSMBVal[pos]);
                        break;
                    }
                case 24:
                    {
                        if (SystemInfor(Vol) == "")
                        {
                        }
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 0x0080 ? 0x0000 : vt.DDRRef8ToSMBVal[pos]);
                        break;
                    }
                case 25:
                    {
                        if (SystemInfor(Vol) == "")
                        {
                        }
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 0x0080 ? 0x0000 : vt.DDRRef9ToSMBVal[pos]);
                        break;
                    }
                case 26:
                    {
                        if (SystemInfor(Vol) == "")
                        {
                        }
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 0x0080 ? 0x0000 : vt.DDRRef10ToSMBVal[pos]);
                        break;
                    }
                case 27:
                    {
                        // Offset items pass the table value (i × 100 for position i) to
                        // setVolOffset, with the same 0, 2, 1, 3, 4, 5 mapping getVol uses for
                        // items 27 to 32.
                        if (SystemInfor(Vol) == "")
                        {
                        }
                        else
                            setVolOffset(0, (int)vt.VolOffset1[pos]);
                        break;
                    }
                case 28:
                    {
                        if (SystemInfor(Vol) == "")
                        {
                        }
                        else
                            setVolOffset(2, (int)vt.VolOffset2[pos]);
                        break;
                    }
                case 29:
                    {
                        if (SystemInfor(Vol) == "")
                        {
                        }
                        else
                            setVolOffset(1, (int)vt.VolOffset3[pos]);
                        break;
                    }
                case 30:
                    {
                        if (SystemInfor(Vol) == "")
                        {
                        }
                        else
                            setVolOffset(3, (int)vt.VolOffset4[pos]);
                        break;
                    }
                case 31:
                    {
                        if (SystemInfor(Vol) == "")
                        {
                        }
                        else
                            setVolOffset(4, (int)vt.VolOffset5[pos]);
                        break;
                    }
                case 32:
                    {
                        if (SystemInfor(Vol) == "")
                        {
                        }
                        else
                            setVolOffset(5, (int)vt.VolOffset6[pos]);
                        break;
                    }
            }
        }


        /// <summary>
        /// Returns a label or flag string for item info. getVol, setVol, buildTable and
        /// getVolDefault treat an empty string as the item being absent. Several labels depend on
        /// the board string sMB containing "Z3", and the ring item also on CPU.LockMailBox. Items
        /// without a case return an empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string sys = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.SB_Vendor:
                    {
                        // Vendor cases return fixed strings, and the two model cases return sMB
                        // itself.
                        sys = "Intel";
                        break;
                    }
                case (int)SYSTEMINFOR.SB_Model:
                    {
                        sys = sMB;
                        break;
                    }
                case (int)SYSTEMINFOR.NB_Vendor:
                    {
                        sys = "Intel";
                        break;
                    }
                case (int)SYSTEMINFOR.NB_Model:
                    {
                        sys = sMB;
                        break;
                    }
                case (int)SYSTEMINFOR.SIO_Vendor:
                    {
                        sys = "Nuvoton";
                        break;
                    }
                case (int)SYSTEMINFOR.SIO_Model:
                    {
                        sys = GetSuperIO();
                        break;
                    }
                case (int)SYSTEMINFOR.RingRatio:
                    {
                        // When CPU.LockMailBox returns true the ring item gets no label;
                        // OC_HW_Item applies the same test.
                        if (CPU.LockMailBox()) sys = "";
                        else sys = "Ring Ratio";
                        break;
                    }
                case (int)SYSTEMINFOR.CPURatio:
                    {
                        sys = "CPU Ratio";
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_PLL_OC:
                    {
                        sys = "1";
                        break;
                    }
                case (int)SYSTEMINFOR.PCH_PLL_OC:
                    {
                        sys = "1";
                        break;
                    }
                case (int)SYSTEMINFOR.FSB:
                    {
                        // FSB, the CPU core and GT items and PCIE_OC are labelled only when sMB
                        // contains "Z3". On other boards they return empty, and buildTable then
                        // skips the CPU core and GT tables.
                        sys = sMB.Contains("Z3") ? "Base Clock (MHz)" : "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_PLL_OC_VOLTAGE:
                    {
                        sys = "1";
                        break;
                    }
                case (int)SYSTEMINFOR.PCH_PLL_OC_VOLTAGE:
                    {
                        sys = "1";
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_Core_V:
                    {
                        sys = sMB.Contains("Z3") ? "CPU Core voltage" : "";
                        break;
                    }
                case (int)SYSTEMINFOR.SA_V:
                    {
                        sys = "SA voltage";
                        break;
                    }
                case (int)SYSTEMINFOR.IO_V:
                    {
                        sys = "IO voltage";
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_IO_V:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_SA_V:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM_V:
                    {
                        sys = "DRAM voltage";
                        break;
                    }
                case (int)SYSTEMINFOR.DDR_Ref:
                    {
                        sys = "DDR VREF";
                        break;
                    }
                case (int)SYSTEMINFOR.CH_AB1_V:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CH_AB2_V:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CH_AB3_V:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CH_AB4_V:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.GT_V:
                    {
                        sys = sMB.Contains("Z3") ? "GT voltage" : "";
                        break;
                    }
                case (int)SYSTEMINFOR.CH_CD1_V:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CH_CD2_V:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CH_CD3_V:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CH_CD4_V:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_Core_V_Offset:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.SA_V_Offset:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.IO_V_Offset:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_IO_V_Offset:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_SA_V_Offset:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM_V_Offset:
                    {
                        sys = "";
                        break;
                    }
                // Cases 43 to 45 are numeric literals. These labels gate the hardware-monitor
                // readings that getVol takes for items 43 to 45.
                case 43:
                    {
                        sys = "DRAM voltage";
                        break;
                    }
                case 44:
                    {
                        sys = "CPU IO voltage";
                        break;
                    }
                case 45:
                    {
                        sys = "CPU SA voltage";
                        break;
                    }
                case (int)SYSTEMINFOR.HW_Fan_RPM_Threshold:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.FAN1_Mode_Setting:
                    {
                        sys = "CPU fan 1";
                        break;
                    }
                case (int)SYSTEMINFOR.FAN1_PWM:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.FAN2_Mode_Setting:
                    {
                        sys = "SYS fan 1";
                        break;
                    }
                case (int)SYSTEMINFOR.FAN3_Mode_Setting:
                    {
                        sys = "SYS fan 2";
                        break;
                    }
                case (int)SYSTEMINFOR.FAN4_Mode_Setting:
                    {
                        sys = "SYS fan 3";
                        break;
                    }
                case (int)SYSTEMINFOR.FAN5_Mode_Setting:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.FAN6_Mode_Setting:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.Temp1_Smart_Fan:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.GTSlicePercen:
                    {
                        sys = "1";
                        break;
                    }
                case (int)SYSTEMINFOR.PCIE_OC:
                    {
                        sys = sMB.Contains("Z3") ? "1" : "";
                        break;
                    }
                case (int)SYSTEMINFOR.PCIE_Peaking:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_Type:
                    {
                        sys = "CPU";
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_Socket_Type:
                    {
                        sys = "CPU socket";
                        break;
                    }
                case (int)SYSTEMINFOR.Channe_Number:
                    {
                        sys = "System";
                        break;
                    }
                case (int)SYSTEMINFOR.DIMM_Number:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.VendorPELRAVEL:
                    {
                        sys = "Intel";
                        break;
                    }
                case (int)SYSTEMINFOR.VendorASUS:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.Vendor3rd:
                    {
                        sys = "Realtek";
                        break;
                    }
                case (int)SYSTEMINFOR.GamingOSIsAlwaysReady:
                    {
                        sys = "1";
                        break;
                    }
                case (int)SYSTEMINFOR.NewFanFunction:
                    {
                        // Flag from bit 7 of the byte from get_NewBios. (tmp >> 7) is 1 only when
                        // that bit is set, so 0x80 gives "1" and 0x7F gives an empty string.
                        byte tmp = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        sys = (tmp >> 7) == 1 ? "1" : "";
                        break;
                    }
                case (int)SYSTEMINFOR.NewBios:
                    {
                        byte tmp = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        // Keeps only bit 6 of get_NewFlag's byte, so 0x40 or 0xC0 gives "1" and
                        // 0x80 gives an empty string.
                        tmp &= 0x40;
                        sys = (tmp >> 6) == 1 ? "1" : "";
                        break;
                    }
            }
            return sys;
        }

        /// <summary>
        /// Returns the display name for item info, mostly from WPF application resources.
        /// FindResource throws when a key is missing, and Application.Current must exist. For the
        /// voltage items the empty-string and "Z3" rules match SystemInfor, so an item hidden there
        /// is hidden here too. Items without a case return an empty string.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string sys = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.RingRatio:
                    {
                        // Same LockMailBox test as SystemInfor, so the ring item's label and
                        // display name appear or disappear together.
                        if (CPU.LockMailBox()) sys = "";
                        else sys = (string)System.Windows.Application.Current.FindResource("m_Ringratio");
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_Core_V:
                    {
                        sys = sMB.Contains("Z3") ? (string)System.Windows.Application.Current.FindResource("m_CPUCore_V") : "";
                        break;
                    }
                case (int)SYSTEMINFOR.SA_V:
                    {
                        sys = (string)System.Windows.Application.Current.FindResource("m_SA_V");
                        break;
                    }
                case (int)SYSTEMINFOR.IO_V:
                    {
                        sys = (string)System.Windows.Application.Current.FindResource("m_IO_V");
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_IO_V:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_SA_V:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM_V:
                    {
                        sys = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
                        break;
                    }
                case (int)SYSTEMINFOR.DDR_Ref:
                    {
                        sys = "DDR VREF";
                        break;
                    }
                case (int)SYSTEMINFOR.CH_AB1_V:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CH_AB2_V:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CH_AB3_V:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CH_AB4_V:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.GT_V:
                    {
                        sys = sMB.Contains("Z3") ? (string)System.Windows.Application.Current.FindResource("m_GT_V") : "";
                        break;
                    }
                case (int)SYSTEMINFOR.CH_CD1_V:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CH_CD2_V:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CH_CD3_V:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CH_CD4_V:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_Core_V_Offset:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.SA_V_Offset:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.IO_V_Offset:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_IO_V_Offset:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_SA_V_Offset:
                    {
                        sys = "";
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM_V_Offset:
                    {
                        sys = "";
                        break;
                    }
                // Items 43 to 45 reuse the DRAM, IO and SA resource keys of the voltage items
                // above.
                case 43:
                    {
                        sys = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
                        break;
                    }
                case 44:
                    {
                        sys = (string)System.Windows.Application.Current.FindResource("m_IO_V");
                        break;
                    }
                case 45:
                    {
                        sys = (string)System.Windows.Application.Current.FindResource("m_SA_V");
                        break;
                    }
                case (int)SYSTEMINFOR.FAN1_Mode_Setting:
                    {
                        sys = "CPU fan 1";
                        break;
                    }
                case (int)SYSTEMINFOR.FAN1_PWM:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.FAN2_Mode_Setting:
                    {
                        sys = "SYS fan 1";
                        break;
                    }
                case (int)SYSTEMINFOR.FAN3_Mode_Setting:
                    {
                        sys = "SYS fan 2";
                        break;
                    }
                case (int)SYSTEMINFOR.FAN4_Mode_Setting:
                    {
                        sys = "SYS fan 3";
                        break;
                    }
                case (int)SYSTEMINFOR.FAN5_Mode_Setting:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.FAN6_Mode_Setting:
                    {
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_Type:
                    {
                        // This text differs from SystemInfor's "CPU" for the same item.
                        sys = "CPU core";
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_Socket_Type:
                    {
                        sys = "CPU socket";
                        break;
                    }
                case (int)SYSTEMINFOR.Channe_Number:
                    {
                        sys = (string)System.Windows.Application.Current.FindResource("m_SYS");
                        break;
                    }
                case (int)SYSTEMINFOR.DIMM_Number:
                    {
                        sys = "";
                        break;
                    }
            }
            return sys;
        }
    }
}
