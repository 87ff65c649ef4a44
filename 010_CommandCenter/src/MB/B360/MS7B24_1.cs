/*
 * Reads, sets and bounds the adjustable voltages, ratios and fan settings of one mainboard model
 * for the Mainboard base class. Each item has a value table in vt, and register-backed items also
 * have a parallel ...ToSMBVal table of register codes, so one index names the same entry in both.
 * getVol turns a register byte, a BIOS setting or a monitor reading into a table index and caches
 * the value in an m_* field. setVol takes an index and writes back the matching code or value.
 * SystemInfor gates every item: an empty answer means its table is not built and it is neither
 * read nor written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using CommandCenter.Class;

namespace CommandCenter.MB.B360
{
    /// <summary>
    /// Table entries and the m_* cache fields share one scale in which 100000 stands for 1, so an
    /// entry of 120000 comes out of getVol as 1.2. The build* methods append to lists in vt. An
    /// index from getVol, getVolDefault or getWarningLevel is only meaningful against the table
    /// that was current when it was produced.
    /// </summary>
    class MS7B24_1 : Mainboard
    {
        #region "Enumerations"

        /// <summary>
        /// Slave address and port pairs, cast to byte and passed to ByteRead and ByteWrite. Several
        /// members share a numeric value, which C# allows, and only the number survives the cast.
        /// VOL3 and VOL5 therefore name the same slave and port, so IO_V and CPUSA_V reach the same
        /// register. REFVOL7 has the same pair as VOL2, and REFVOL10 the same pair as VOL6.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x80,
            VOL1_PORT = 0,
            VOL2_SLV = 0x26,
            VOL2_PORT = 2,
            VOL3_SLV = 0x26,
            VOL3_PORT = 3,
            VOL4_SLV = 0x2A,
            VOL4_PORT = 2,
            VOL5_SLV = 0x26,
            VOL5_PORT = 3,
            VOL6_SLV = 0x26,
            VOL6_PORT = 1,
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 3,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 1,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 2,
            REFVOL4_SLV = 0x2A,
            REFVOL4_PORT = 1,
            REFVOL5_SLV = 0x80,
            REFVOL5_PORT = 1,
            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 3,
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 2,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 3,
            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 3,
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 1,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        };

        /// <summary>
        /// Warning limits on the table scale, so 136000 means 1.36. FSB is the exception: its
        /// bounds compare directly with vt.FSB entries. Every _Lower value is 0. IsWarningLevel and
        /// getWarningLevel repeat these numbers as literals, so a change here has to be copied into
        /// both methods.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// IsWarningLevel warns strictly above 103 or below 97. getWarningLevel looks for
            /// exactly 97 and 103 in vt.FSB to build its index range.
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
            /// The offset tables hold i * 100 at index i, so 5000 is index 50, 10000 is index 100
            /// and 20000 is index 200.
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

        #endregion "Enumerations"

        /// <summary>
        /// The configuration file is opened into read_INI before anything else, because getVol and
        /// setVol read and write its VOL section.
        /// </summary>
        public MS7B24_1()
        {
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            // Runs on parallel threads, passing each index 0 through 31 to buildTable. buildTable
            // acts only on a number that equals one of its OC_ITEM case values and otherwise falls
            // to its empty default. The log text casts the index to SYSTEMINFOR, so it shows the
            // SYSTEMINFOR member with that number, not an OC_ITEM name.
            System.Threading.Tasks.Parallel.For(0, 32, i => { Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false); buildTable(i); });
        }

        /// <summary>
        /// Get Voltage
        /// </summary>
        /// <param name="Vol"></param>
        /// <param name="pos1"></param>
        /// <param name="bHWAction">if true will reload status from BIOS eeprom</param>
        /// <returns></returns>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // With bHWAction false, no hardware is touched and the case returns the last cached
            // m_* value. With bHWAction true and the item enabled by SystemInfor, the case reads
            // hardware and sets pos1 to the reading's table index, which is -1 when IndexOf finds
            // nothing. It updates the cache only when pos1 is in range, so a bad code leaves the
            // old value in place. An unrecognised Vol returns 0.
            float fValue = 0;
            byte bValue = 0;
            List<string> resultBIOS = new List<string>();
            string value = "";
            // Filled in by the BIOS lookups. The returned string is parsed only when this comes
            // back true.
            bool bPassWeekKey = false;

            // pos1 stays 0 whenever no hardware read happens. A caller reading only the cache
            // therefore gets index 0, not the cached value's real position.
            pos1 = 0;

            switch (Vol)
            {
                case (int)OC_ITEM.Ring:
                    // A ratio stored under VOL/Ring in the configuration file takes priority over
                    // the BIOS. Convert.ToInt16 throws FormatException if that stored text is not
                    // a number. A BIOS value that is missing or fails to parse becomes -1. IndexOf
                    // then finds no entry unless RingRatio holds -1, and pos1 ends as -1.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Ring) != "")
                    {
                        value = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(value))
                        {
                            value = Class_MSIBIOSDataService.GetBIOS(ref resultBIOS, "Ring Ratio", ref bPassWeekKey);
                            if (bPassWeekKey)
                            {
                                try
                                {
                                    fValue = Class_LogMessage.StringToInt(value);
                                }
                                catch (Exception)
                                {
                                    fValue = -1;
                                }
                            }
                            else
                                fValue = -1;
                        }
                        else
                            fValue = Convert.ToInt16(value);

                        // Only a RingRatio entry equal to fValue gives a position; otherwise pos1
                        // is -1.
                        pos1 = vt.RingRatio.IndexOf(fValue);
                    }

                    // Ring returns its index rather than the ratio, and the index also goes
                    // through the final division: index 5 is returned as 0.00005.
                    fValue = pos1;
                    break;
                case (int)OC_ITEM.CoreVol:
                    // While VOL/CPU is not "on", the BIOS setting decides. GetBIOS is tried first,
                    // then GetBIOSC with the Overclocking section. A positive reading is
                    // multiplied by 100, so 1200 becomes 120000. Zero, negative, unparsable or
                    // unavailable readings fall back to getVCoreOffset. After setVol has written
                    // VOL/CPU as "on", the BIOS is skipped and getVCoreOffset supplies the value
                    // directly.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cVol1) != "")
                    {
                        if (!(read_INI.IniReadValue("VOL","CPU").Equals("on")))
                        {
                            value = Class_MSIBIOSDataService.GetBIOS(ref resultBIOS, "CPU Core Voltage", ref bPassWeekKey);
                            if (!bPassWeekKey)
                                value = Class_MSIBIOSDataService.GetBIOSC(ref resultBIOS, "CPU Core Voltage " , "Overclocking", ref bPassWeekKey, "", "", Class_MSIBIOSDataService.READ_TYPE.ReadUnkOver);

                            if (bPassWeekKey)
                            {
                                try
                                {
                                    int bios = (int)Class_LogMessage.StringToInt(value);
                                    m_Vol1 = bios > 0 ? bios * 100 : getVCoreOffset();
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
                        {
                            m_Vol1 = getVCoreOffset();
                        }
                        // Picks the Vol1 entry that GetVoltageDiscount ranks lowest against the
                        // reading. OrderBy is stable, so on a tie the earlier entry wins. First
                        // throws InvalidOperationException when vt.Vol1 is empty. m_Vol1 is then
                        // replaced by that exact entry. In buildVolTable1's table, 120000 sits at
                        // index 121, because index 0 holds -1 and the steps are 500.
                        pos1 = vt.Vol1.IndexOf((from p in vt.Vol1 orderby GetVoltageDiscount(m_Vol1, p) ascending select p).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }

                    fValue = m_Vol1;
                    break;
                case (int)OC_ITEM.SA_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cVol2) != "")
                    {
                        // Vol2ToSMBVal holds code 128 but no 0, so a read of 0 is looked up as
                        // 128. Code 128 is index 45 and gives 105000, returned as 1.05. Codes 45
                        // down to 1 occupy indices 0 to 44. A byte missing from the table leaves
                        // pos1 at -1 and m_Vol2 unchanged.
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        if (bValue == 0)
                            bValue = 128;
                        pos1 = vt.Vol2ToSMBVal.IndexOf(bValue);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }

                    fValue = m_Vol2;
                    break;
                case (int)OC_ITEM.IO_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cVol3) != "")
                    {
                        // The reverse of SA_V's mapping: Vol3ToSMBVal holds 0 but no 128, so a
                        // read of 128 is looked up as 0. Code 0 is index 35 and gives 95000. The
                        // 35 codes from 0xA3 down to 0x81 cover 60000 to 94000 below it.
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (bValue == 128)
                            bValue = 0;

                        pos1 = vt.Vol3ToSMBVal.IndexOf(bValue);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }

                    fValue = m_Vol3;
                    break;
                case (int)OC_ITEM.CPUIO_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cVol4) != "")
                    {
                        // Same 128-to-0 mapping against the Vol4 table, where code 0 is index 40
                        // and gives 100000. SystemInfor as written returns an empty string for
                        // cVol4, so this block is skipped and the cached m_Vol4 is returned.
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (bValue == 128)
                            bValue = 0;

                        pos1 = vt.Vol4ToSMBVal.IndexOf(bValue);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }

                    fValue = m_Vol4;
                    break;
                case (int)OC_ITEM.CPUSA_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cVol5) != "")
                    {
                        // Uses the VOL5 pair, which has the same slave and port numbers as VOL3,
                        // and decodes the byte against the Vol5 table. There, code 0 is index 60
                        // and gives 120000. cVol5 is empty in SystemInfor, so the block is
                        // skipped.
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (bValue == 128)
                            bValue = 0;

                        pos1 = vt.Vol5ToSMBVal.IndexOf(bValue);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }

                    fValue = m_Vol5;
                    break;
                case (int)OC_ITEM.Vol6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cVol6) != "")
                    {
                        // A read of 0 is looked up as 128, the reverse of setVol, which writes
                        // code 0x80 as 0. Code 128 is index 60 (120000), and each code above it
                        // adds 1000, so code 138 is index 70 (130000). setVol and
                        // buildRefVolTable2 call this case to learn the current index.
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (bValue == 0)
                            bValue = 128;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(bValue);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }

                    fValue = m_Vol6;
                    break;
                case (int)OC_ITEM.Vol7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cVol7) != "")
                    {
                        // A read of 128 is looked up as 0. DDRRefToSMBVal lists codes 254 down to
                        // 129 (124000 to 249000), then 0 to 127 (250000 to 377000), so code 0 is
                        // index 126 and returns 2.5.
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (bValue == 128)
                            bValue = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }

                    fValue = m_RefVol1;
                    break;
                case (int)OC_ITEM.Vol8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cVol8) != "")
                    {
                        // A read of 0 is looked up as 128, the first code of DDRRef2's upper
                        // segment. That table was laid out from the Vol6 value read when
                        // buildRefVolTable2 ran. Codes keep that scale until the table is rebuilt.
                        // Code 254 appears twice in that table, and IndexOf returns the first.
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (bValue == 0)
                            bValue = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(bValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }

                    fValue = m_RefVol2;
                    break;
                case (int)OC_ITEM.Vol9:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cVol9) != "")
                    {
                        // Reads the REFVOL3 pair and stores into m_RefVol3, but decodes the byte
                        // against DDRRef2, the same tables Vol8 uses.
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (bValue == 0)
                            bValue = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(bValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }

                    fValue = m_RefVol3;
                    break;
                case (int)OC_ITEM.Vol10:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cVol10) != "")
                    {
                        // Same 128-to-0 mapping against DDRRef4, which has the Vol4 layout: code 0
                        // is index 40 and gives 100000.
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (bValue == 128)
                            bValue = 0;

                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(bValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                        {
                            m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }

                    fValue = m_RefVol4;
                    break;
                case (int)OC_ITEM.Vol11:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cVol11) != "")
                    {
                        // Follows the CoreVol pattern for Vol11, using the CPU GT Voltage BIOS
                        // setting, the VOL/GPU flag and getGTOffset, and stores the result in
                        // m_RefVol5. The GetBIOSC fallback passes "false" where CoreVol passes an
                        // empty string. A BIOS reading of 1000 becomes 100000.
                        if (!(read_INI.IniReadValue("VOL", "GPU").Equals("on")))
                        {
                            value = Class_MSIBIOSDataService.GetBIOS(ref resultBIOS, "CPU GT Voltage", ref bPassWeekKey);
                            if (!bPassWeekKey)
                                value = Class_MSIBIOSDataService.GetBIOSC(ref resultBIOS, "CPU GT Voltage ", "Overclocking", ref bPassWeekKey, "false", "",Class_MSIBIOSDataService.READ_TYPE.ReadUnkOver);

                            if (bPassWeekKey)
                            {
                                try
                                {
                                    int bios = (int)Class_LogMessage.StringToInt(value);
                                    m_RefVol5 = bios > 0 ? bios * 100 : getGTOffset();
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
                        {
                            m_RefVol5 = getGTOffset();
                        }
                        // Snaps to DDRRef5 the way CoreVol snaps to Vol1. buildRefVolTable5 builds
                        // the same sequence as buildVolTable1, so 100000 is index 81 and 136000 is
                        // index 153. First throws when DDRRef5 is empty.
                        pos1 = vt.DDRRef5.IndexOf((from p in vt.DDRRef5 orderby GetVoltageDiscount(m_RefVol5, p) ascending select p).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }

                    fValue = m_RefVol5;
                    break;
                case (int)OC_ITEM.Vol12:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cVol12) != "")
                    {
                        // DDRRef6 has the Vol4 layout, so after the 128-to-0 mapping, code 0 is
                        // index 40.
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (bValue == 128)
                            bValue = 0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(bValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }

                    fValue = m_RefVol6;
                    break;
                case (int)OC_ITEM.Vol13:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cVol13) != "")
                    {
                        // A read of 0 is looked up as 128, as for SA_V. DDRRef7 has the Vol2
                        // layout, so code 128 is index 45 (105000).
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (bValue == 0)
                            bValue = 128;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(bValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }

                    fValue = m_RefVol7;
                    break;
                case (int)OC_ITEM.Vol14:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cVol14) != "")
                    {
                        // DDRRef8 has the Vol4 layout; code 0 is index 40 and gives 100000.
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (bValue == 128)
                            bValue = 0;

                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(bValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }

                    fValue = m_RefVol8;
                    break;
                case (int)OC_ITEM.Vol15:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cVol15) != "")
                    {
                        // DDRRef9 has the Vol3 layout; code 0 is index 35 and gives 95000.
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                        if (bValue == 128)
                            bValue = 0;

                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(bValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }

                    fValue = m_RefVol9;
                    break;
                case (int)OC_ITEM.Vol16:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cVol16) != "")
                    {

                        // DDRRef10 lists codes 0x8A down to 0x81 (320000 to 329000), then 0 to 80
                        // (330000 to 410000), so code 0 is index 10 and returns 3.3.
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        if (bValue == 128)
                            bValue = 0;

                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(bValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }

                    fValue = m_RefVol10;
                    break;
                case (int)OC_ITEM.VolOffset1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cVolOffset1) != "")
                    {
                        // getVolOffset takes a slot number rather than the item number. VolOffset1
                        // uses 0, VolOffset2 uses 2, VolOffset3 uses 1, and VolOffset4 to
                        // VolOffset6 use 3, 4 and 5; setVol uses the same mapping. pos1 is the
                        // index of the exact value: 2500 gives 25, and any value that is not a
                        // multiple of 100 gives -1.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }

                    fValue = m_VolOffset1;
                    break;
                case (int)OC_ITEM.VolOffset2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cVolOffset2) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }

                    fValue = m_VolOffset2;
                    break;
                case (int)OC_ITEM.VolOffset3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cVolOffset3) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }

                    fValue = m_VolOffset3;
                    break;
                case (int)OC_ITEM.VolOffset4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cVolOffset4) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }

                    fValue = m_VolOffset4;
                    break;
                case (int)OC_ITEM.VolOffset5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cVolOffset5) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }

                    fValue = m_VolOffset5;
                    break;
                case (int)OC_ITEM.VolOffset6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cVolOffset6) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }

                    fValue = m_VolOffset6;
                    break;
                case (int)OC_ITEM.VCCIN:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cVin1) != "")
                    {
                        // Reads hw_GetnVolt with argument 0x8B once, with no retry. The cached
                        // reading is multiplied by 100 before the shared division, so the net
                        // effect is a division by 1000: a reading of 1200 returns 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    fValue = m_HWVol1 * 100;
                    break;
                case (int)OC_ITEM.VCCVR:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cVin2) != "")
                    {
                        // Retries while the reading is not positive. The i > 5 test comes after
                        // the read, so there are at most seven reads (i = 0 to 6), and the last
                        // value is kept even if it is 0 or negative. The reading is doubled before
                        // caching: a raw 600 is stored as 1200 and returned as 1.2.
                        for (int i = 0; ; i++)
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (i > 5)
                                break;
                            if (m_HWVol2 > 0)
                                break;
                        }
                    }
                    fValue = m_HWVol2 * 100;
                    break;
                case (int)OC_ITEM.VCORE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cVin3) != "")
                    {
                        // Same bounded retry as VCCVR, without doubling, using argument 0x86.
                        for (int i = 0; ; i++)
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                                break;
                            if (m_HWVol3 > 0)
                                break;
                        }
                    }
                    fValue = m_HWVol3 * 100;
                    break;
                case (int)OC_ITEM.VCCSA:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cVin4) != "")
                    {
                        // Same bounded retry, using argument 0x8A.
                        for (int i = 0; ; i++)
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (i > 5)
                                break;
                            if (m_HWVol4 > 0)
                                break;
                        }
                    }
                    fValue = m_HWVol4 * 100;
                    break;
                case (int)OC_ITEM.VCCIO:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cVin5) != "")
                    {
                        // Same bounded retry, using argument 0x8C. cVin5 is empty in SystemInfor,
                        // so it only returns the cache.
                        for (int i = 0; ; i++)
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (i > 5)
                                break;
                            if (m_HWVol5 > 0)
                                break;
                        }
                    }
                    fValue = m_HWVol5 * 100;
                    break;
                case (int)OC_ITEM.VCORE_1U:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cVin6) != "")
                    {
                        // Reads argument 0x86, as VCORE does, into its own cache field. cVin6 and
                        // cVin7 are empty in SystemInfor, so this case and the next one return
                        // their caches.
                        for (int i = 0; ; i++)
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                                break;
                            if (m_HWVol6 > 0)
                                break;
                        }
                    }
                    fValue = m_HWVol6 * 100;
                    break;
                case (int)OC_ITEM.VCCSA_1U:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.cVin7) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                                break;
                            if (m_HWVol7 > 0)
                                break;
                        }
                    }
                    fValue = m_HWVol7 * 100;
                    break;
            }

            // One scaling for every case: tables and caches use 100000 for 1, so 95000 returns
            // 0.95.
            fValue = fValue / 100000;

            return fValue;
        }

        /// <summary>
        /// Get Voltage Default
        /// </summary>
        /// <param name="Vol"></param>
        /// <returns></returns>
        public override double getVolDefault(int Vol)
        {
            // Returns a table index for the item's default setting, not a voltage, or -1 for items
            // without a default. Register items look up their reset code, so the answer depends on
            // the tables built for this instance. IndexOf yields -1 when a table is empty or lacks
            // the code.
            double v = -1;
            switch (Vol)
            {
                case (int)OC_ITEM.Ring:
                    v = 0;
                    break;
                case (int)OC_ITEM.MaxRatio:
                    int b = 0;
                    int c = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref b, ref c);
                    // Returns the index of the first value filled in by getCPUMaxMinNonTurboRatio
                    // within vt.Multiplier.
                    v = vt.Multiplier.IndexOf(b);
                    break;
                case (int)OC_ITEM.GFXRatio:
                    // Only when SystemInfor gives a non-empty answer for SystemMemory: reads a
                    // value at a fixed memory address and returns its index in GPURatio. Otherwise
                    // the result stays -1.
                    if (SystemInfor((int)SYSTEMINFOR.SystemMemory) != "")
                    {
                        int value = 0;

                        value = Class_PELRAVELCommService.readMemory(0xFED15998);

                        v = Convert.ToDouble(vt.GPURatio.IndexOf(value));
                    }
                    break;
                case (int)OC_ITEM.CoreVol:
                    // buildVolTable1 puts -1 first, so with that table the default is index 0, the
                    // -1 entry. 120000, at index 121, is sought only when the first entry is not
                    // negative. Reading vt.Vol1[0] throws when the table is empty.
                    var dbv = 120000;
                    if (vt.Vol1[0] < 0)
                        dbv = -1;
                    v = vt.Vol1.IndexOf(dbv);
                    break;
                case (int)OC_ITEM.SA_V:
                    // Code 128 is index 45 of Vol2ToSMBVal (105000). The IO, CPU IO and CPU SA
                    // defaults use code 0, which is index 35, 40 and 60 in their tables.
                    v = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case (int)OC_ITEM.IO_V:
                    v = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)OC_ITEM.CPUIO_V:
                    v = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)OC_ITEM.CPUSA_V:
                    v = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)OC_ITEM.Vol6:
                    // Depends on bNewCPU: 130000, at index 70, or 120000, at index 60 of Vol6.
                    v = vt.Vol6.IndexOf(MOTHERBOARD_VARIABLE.bNewCPU ? 130000 : 120000);
                    break;
                case (int)OC_ITEM.Vol7:
                    v = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)OC_ITEM.Vol8:
                    // Code 128 comes right after DDRRef2's lower segment. With the table built
                    // from a 120000 Vol6 value, the default is index 96, whose value is 60000,
                    // half of that value. Vol9 shares this lookup.
                    v = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case (int)OC_ITEM.Vol9:
                    v = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case (int)OC_ITEM.Vol10:
                    v = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)OC_ITEM.Vol11:
                    // Same rule as CoreVol: buildRefVolTable5 starts DDRRef5 with -1, so the
                    // default is index 0. 100000 (index 81) is sought only when the first entry is
                    // not negative.
                    var gdv = 100000;
                    if (vt.DDRRef5[0] < 0)
                        gdv = -1;
                    v = vt.DDRRef5.IndexOf(gdv);
                    break;
                case (int)OC_ITEM.Vol12:
                    v = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)OC_ITEM.Vol13:
                    v = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;
                case (int)OC_ITEM.Vol14:
                    v = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case (int)OC_ITEM.Vol15:
                    v = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case (int)OC_ITEM.Vol16:
                    v = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
                case (int)OC_ITEM.VolOffset1:
                case (int)OC_ITEM.VolOffset2:
                case (int)OC_ITEM.VolOffset3:
                case (int)OC_ITEM.VolOffset4:
                case (int)OC_ITEM.VolOffset5:
                case (int)OC_ITEM.VolOffset6:
                    // All six offset items default to the index of 0 in VolOffset2, which is 0
                    // when that table is built. The other offset tables share its layout.
                    v = vt.VolOffset2.IndexOf(0);
                    break;
                default:
                    v = -1;
                    break;
            }
            return v;
        }

        /// <summary>
        /// Tells whether the table entry at pos is at or beyond its warning limit. Vtype here is a
        /// small raw number from 5 to 32, not an OC_ITEM value. pos must be a valid index into the
        /// chosen table. The limits equal VOLTAGE_THRESHOLD's upper values. An unlisted Vtype
        /// returns false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool b = false;

            switch (Vtype)
            {
                case 5:
                    // Both FSB bounds are strict, so entries equal to 97 or 103 do not warn.
                    if ((vt.FSB[pos] > 103) || (vt.FSB[pos] < 97)) b = true;
                    break;
                case 6:
                    if (vt.Vol1[pos] >= 136000) b = true;
                    break;
                case 7:
                    if (vt.Vol2[pos] >= 121000) b = true;
                    break;
                case 8:
                    if (vt.Vol3[pos] >= 116000) b = true;
                    break;
                case 9:
                    if (vt.Vol4[pos] >= 131000) b = true;
                    break;
                case 10:
                    if (vt.Vol5[pos] >= 131000) b = true;
                    break;
                case 11:
                    if (vt.Vol6[pos] >= 146000) b = true;
                    break;
                case 17:
                    if (vt.DDRRef[pos] >= 281000) b = true;
                    break;
                case 18:
                    // Cases 18 and 19 both test DDRRef2, the table that Vol8 and Vol9 share.
                    if (vt.DDRRef2[pos] >= 81000) b = true;
                    break;
                case 19:
                    if (vt.DDRRef2[pos] >= 81000) b = true;
                    break;
                case 20:
                    if (vt.DDRRef4[pos] >= 131000) b = true;
                    break;
                case 21:
                    if (vt.DDRRef5[pos] >= 136000) b = true;
                    break;
                case 22:
                    if (vt.DDRRef6[pos] >= 131000) b = true;
                    break;
                case 23:
                    if (vt.DDRRef7[pos] >= 121000) b = true;
                    break;
                case 24:
                    if (vt.DDRRef8[pos] >= 131000) b = true;
                    break;
                // Cases 27 and 28 test VolOffset2, and cases 30 to 32 test VolOffset4. Every
                // offset table holds i * 100, so the warning starts at index 50, 100 or 200.
                case 27:
                case 28:
                    if (vt.VolOffset2[pos] >= 5000) b = true;
                    break;
                case 29:
                    if (vt.VolOffset3[pos] >= 10000) b = true;
                    break;
                case 30:
                case 31:
                case 32:
                    if (vt.VolOffset4[pos] >= 20000) b = true;
                    break;
            }

            return b;
        }

        /// <summary>
        /// Get Warning Level index range
        /// </summary>
        /// <param name="Vtype"></param>
        /// <returns></returns>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // Sets minIndex and maxIndex for an item's range; an unlisted Vtype leaves both as the
            // caller passed them. Voltage cases choose the entry that GetVoltageDiscount ranks
            // lowest against the item's upper limit, use its index as the maximum, and use 0 as
            // the minimum. First throws InvalidOperationException when the table is empty.
            string v = "";
            int i;
            switch (Vtype)
            {
                case (int)OC_ITEM.FSB:
                    // Uses the exact positions of 97 and 103. A bound that is missing from vt.FSB
                    // widens to the first or last entry.
                    minIndex = vt.FSB.IndexOf(97) > -1 ? vt.FSB.IndexOf(97) : 0; 
                    maxIndex = vt.FSB.IndexOf(103)> -1 ? vt.FSB.IndexOf(103) : vt.FSB.Count-1;
                    break;

                case (int)OC_ITEM.CoreVol:
                    bool conti = true;
                    // The chosen entry goes through a string and a double before becoming an int.
                    // For whole-number entries, this gives the same number. In buildVolTable1's
                    // table, 136000 is index 153.
                    v = ( from p in vt.Vol1 orderby GetVoltageDiscount(136000, p) ascending select p).First().ToString();
                    i = (int)Convert.ToDouble(v);
                    if (vt.Vol1.IndexOf(i) > -1)
                        maxIndex = vt.Vol1.IndexOf(i);
                    else
                        maxIndex = 0 ;
                    conti = false;
                    minIndex = 0;
                    break;

                case (int)OC_ITEM.SA_V:
                    conti = true;
                    // In the Vol2 table, 121000 is index 61, code 144.
                    i = (int)( from p in vt.Vol2 orderby GetVoltageDiscount(121000, p) ascending select p).First();
                    if (vt.Vol2.IndexOf(i) > -1)
                        maxIndex = vt.Vol2.IndexOf(i);
                    else
                        maxIndex = 0;
                    conti = false;
                    minIndex = 0;
                    break;

                case (int)OC_ITEM.IO_V:
                    conti = true;
                    // In the Vol3 table, 116000 is index 56, code 21.
                    i = (int)( from p in vt.Vol3 orderby GetVoltageDiscount(116000, p) ascending select p).First();
                    if (vt.Vol3.IndexOf(i) > -1)
                        maxIndex = vt.Vol3.IndexOf(i);
                    else
                        maxIndex = 0;
                    conti = false;
                    minIndex = 0;
                    break;

                case (int)OC_ITEM.CPUIO_V:
                    conti = true;
                    // In the Vol4 table, 131000 is index 71, code 31.
                    i = (int)( from p in vt.Vol4 orderby GetVoltageDiscount(131000, p) ascending select p).First();
                    if (vt.Vol4.IndexOf(i) > -1)
                        maxIndex = vt.Vol4.IndexOf(i);
                    else
                        maxIndex = 0;
                    conti = false;
                    minIndex = 0;
                    break;

                case (int)OC_ITEM.CPUSA_V:
                    conti = true;
                    // In the Vol5 table, 131000 is also index 71, code 11.
                    i = (int)( from p in vt.Vol5 orderby GetVoltageDiscount(131000, p) ascending select p).First();
                    if (vt.Vol5.IndexOf(i) > -1)
                        maxIndex = vt.Vol5.IndexOf(i);
                    else
                        maxIndex = 0;
                    conti = false;
                    minIndex = 0;
                    break;

                case (int)OC_ITEM.Vol6:
                    conti = true;
                    // In the Vol6 table, 146000 is index 86, code 154.
                    i = (int)( from p in vt.Vol6 orderby GetVoltageDiscount(146000, p) ascending select p).First();
                    if (vt.Vol6.IndexOf(i) > -1)
                        maxIndex = vt.Vol6.IndexOf(i);
                    else
                        maxIndex = 0;
                    conti = false;
                    minIndex = 0;
                    break;

                case (int)OC_ITEM.Vol7:
                    conti = true;
                    // In DDRRef, 281000 is index 157, code 31.
                    i = (int)( from p in vt.DDRRef orderby GetVoltageDiscount(281000, p) ascending select p).First();
                    if (vt.DDRRef.IndexOf(i) > -1)
                        maxIndex = vt.DDRRef.IndexOf(i);
                    else
                        maxIndex = 0;
                    conti = false;
                    minIndex = 0;
                    break;

                case (int)OC_ITEM.Vol8:
                case (int)OC_ITEM.Vol9:
                    conti = true;
                    // Vol8 and Vol9 share DDRRef2. With the table built from a 120000 Vol6 value,
                    // 81000 is index 138, code 170.
                    i = (int)( from p in vt.DDRRef2 orderby GetVoltageDiscount(81000, p) ascending select p).First();
                    if (vt.DDRRef2.IndexOf(i) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(i);
                    else
                        maxIndex = 0;
                    conti = false;
                    minIndex = 0;
                    break;

                case (int)OC_ITEM.Vol10:
                    conti = true;
                    // DDRRef4 has the Vol4 layout, so 131000 is index 71.
                    i = (int)( from p in vt.DDRRef4 orderby GetVoltageDiscount(131000, p) ascending select p).First();
                    if (vt.DDRRef4.IndexOf(i) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(i);
                    else
                        maxIndex = 0;
                    conti = false;
                    minIndex = 0;
                    break;

                case (int)OC_ITEM.Vol11:
                    conti = true;
                    // DDRRef5 matches Vol1, so 136000 is index 153.
                    i = (int)( from p in vt.DDRRef5 orderby GetVoltageDiscount(136000, p) ascending select p).First();
                    if (vt.DDRRef5.IndexOf(i) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(i);
                    else
                        maxIndex = 0;
                    conti = false;
                    minIndex = 0;
                    break;
                case (int)OC_ITEM.Vol12:
                    conti = true;
                    // DDRRef6 has the Vol4 layout, so 131000 is index 71.
                    i = (int)( from p in vt.DDRRef6 orderby GetVoltageDiscount(131000, p) ascending select p).First();
                    if (vt.DDRRef6.IndexOf(i) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(i);
                    else
                        maxIndex = 0;
                    conti = false;
                    minIndex = 0;
                    break;

                case (int)OC_ITEM.Vol13:
                    conti = true;
                    // DDRRef7 has the Vol2 layout, so 121000 is index 61.
                    i = (int)( from p in vt.DDRRef7 orderby GetVoltageDiscount(121000, p) ascending select p).First();
                    if (vt.DDRRef7.IndexOf(i) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(i);
                    else
                        maxIndex = 0;
                    conti = false;
                    minIndex = 0;
                    break;

                case (int)OC_ITEM.Vol14:
                    conti = true;
                    // DDRRef8 has the Vol4 layout, so 131000 is index 71.
                    i = (int)( from p in vt.DDRRef8 orderby GetVoltageDiscount(131000, p) ascending select p).First();
                    if (vt.DDRRef8.IndexOf(i) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(i);
                    else
                        maxIndex = 0;
                    conti = false;
                    minIndex = 0;
                    break;

                case (int)OC_ITEM.VolOffset1:
                case (int)OC_ITEM.VolOffset2:
                    conti = true;
                    // VolOffset1 and VolOffset2 share this range, and 5000 is index 50. Unlike the
                    // voltage cases, a failed lookup here sets the maximum to the last index
                    // instead of 0.
                    i = (int)( from p in vt.VolOffset1 orderby GetVoltageDiscount(5000, p) ascending select p).First();
                    if (vt.VolOffset1.IndexOf(i) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(i);
                    else
                        maxIndex = vt.VolOffset1.Count() -1;
                    conti = false;
                    minIndex = 0;
                    break;

                case (int)OC_ITEM.VolOffset3:
                    conti = true;
                    // 10000 is index 100 of VolOffset3.
                    i = (int)( from p in vt.VolOffset3 orderby GetVoltageDiscount(10000, p) ascending select p).First();
                    if (vt.VolOffset3.IndexOf(i) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(i);
                    else
                        maxIndex = vt.VolOffset3.Count() -1;
                    conti = false;
                    minIndex = 0;
                    break;

                case (int)OC_ITEM.VolOffset4:
                case (int)OC_ITEM.VolOffset5:
                case (int)OC_ITEM.VolOffset6:
                    conti = true;
                    // VolOffset4 to VolOffset6 share this range, and 20000 is index 200.
                    i = (int)(from p in vt.VolOffset4 orderby GetVoltageDiscount(20000, p) ascending select p).First();
                    if (vt.VolOffset4.IndexOf(i) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(i);
                    else
                        maxIndex = vt.VolOffset4.Count() - 1;
                    conti = false;
                    minIndex = 0;
                    break;
                default:
                    break;
            }
        }

        //Defined the table idex & value

        /* ------------------------------------------------------------------------------ */
        #region "Motherboard Table Build"
        private void buildVolTable1()
        {
            // Fills vt.Vol1 with -1 followed by 60000 to 152000 in steps of 500, 186 entries in
            // all. The loop ends only when lastValue equals v exactly, so v minus i must stay a
            // multiple of 500 or it never stops. No code table is built, because setVol hands the
            // value to setVol1 and setRingVol.
            var i = 60000;
            var v = 152000;
            var lastValue = 0;
            var x = 0;
            // getVolDefault detects this leading -1 and makes index 0 the default.
            vt.Vol1.Add(-1);
            do
            {
                lastValue = i + 500 * x;
                vt.Vol1.Add(lastValue);
                x += 1;
            } while (lastValue != v);
        }

        private void buildVolTable2()
        {
            // Two segments share one index. Codes 45 down to 1 give 60000 + (45 - i) * 1000, that
            // is 60000 to 104000. Codes 128 to 223 give 105000 to 200000. Both divisions are
            // exact, so every step is 1000; for example, code 40 gives 65000 at index 5.
            for (int i = 0x2D; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add((60000 + (Math.Abs(((i - 45) * 44000) / -44))));
            }
            for (int i = 128; i <= 223; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add((105000 + (Math.Abs(((i - 128) * 95000) / 95))));
            }
        }

        private void buildVolTable3()
        {
            // The byte counts down from 0xA3 and the loop stops when it reaches 0x80, so it does
            // not wrap. Codes 163 to 129 give 60000 to 94000, then codes 0 to 105 give 95000 to
            // 200000, putting code 0 at index 35.
            byte i = 0xA3;
            for (; i >= 0x81; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add((60000 + (Math.Abs((i - 163) * 34000 / -34))));
            }
            for (i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add((95000 + (Math.Abs((i * 105000) / 105))));
            }
        }

        private void buildVolTable4()
        {
            // Codes 168 to 129 give 60000 to 99000 (40 entries), then codes 0 to 100 give 100000
            // to 200000, so code 0 is index 40.
            byte i = 0xA8;
            for (; i >= 0x81; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((60000 + (Math.Abs((i - 168) * 39000 / -39))));
            }
            for (i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((100000 + (Math.Abs((i * 100000) / 100))));
            }
        }

        private void buildVolTable5()
        {
            // Codes 188 to 129 give 60000 to 119000 (60 entries), then codes 0 to 30 give 120000
            // to 150000, so code 0 is index 60.
            byte i = 0xBC;
            for (; i >= 0x81; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((60000 + (Math.Abs((i - 188) * 59000 / -59))));
            }
            for (i = 0; i <= 30; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((120000 + (Math.Abs((i * 30000) / 30))));
            }
        }

        private void buildVolTable6()
        {
            // Codes 60 down to 1 give 60000 to 119000, then codes 128 to 228 give 120000 to
            // 220000, 161 entries. The byte loop stops at 0 and at 229, inside the byte range.
            byte i = 0x3C;
            for (; i >= 1; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add((60000 + (Math.Abs((i - 60) * 59000 / -59))));
            }
            for (i = 128; i <= 228; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add((120000 + (Math.Abs((i - 128) * 100000 / 100))));
            }
        }

        private void buildVolOffsetTable1()
        {
            // Codes 0 to 990 map to i * 100, that is 0 to 99000, so index, code and value divided
            // by 100 all coincide: index 50 holds 5000.
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add((i * 100));
            }
        }

        private void buildVolOffsetTable2()
        {
            // Same layout as buildVolOffsetTable1.
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add((i * 100));
            }
        }

        private void buildVolOffsetTable3()
        {
            // Same layout as buildVolOffsetTable1.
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
        /// Builds one item's table. Ratio tables are built only while they are empty. FSB goes to
        /// BuildFSBTable with no such check. Each voltage table is built only when SystemInfor
        /// enables its item. The voltage builders append without clearing, so running a case twice
        /// doubles its entries and IndexOf finds the first copy. buildRefVolTable2 is the
        /// exception, because it clears its lists first.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)OC_ITEM.GFXRatio:
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)OC_ITEM.Ring:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)OC_ITEM.MaxRatio:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)OC_ITEM.FSB:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)OC_ITEM.CoreVol:
                    if (SystemInfor((int)SYSTEMINFOR.cVol1) != "")
                        buildVolTable1();
                    break;
                case (int)OC_ITEM.SA_V:
                    if (SystemInfor((int)SYSTEMINFOR.cVol2) != "")
                        buildVolTable2();
                    break;
                case (int)OC_ITEM.IO_V:
                    if (SystemInfor((int)SYSTEMINFOR.cVol3) != "")
                        buildVolTable3();
                    break;
                case (int)OC_ITEM.CPUIO_V:
                    if (SystemInfor((int)SYSTEMINFOR.cVol4) != "")
                        buildVolTable4();
                    break;
                case (int)OC_ITEM.CPUSA_V:
                    if (SystemInfor((int)SYSTEMINFOR.cVol5) != "")
                        buildVolTable5();
                    break;
                case (int)OC_ITEM.Vol6:
                    if (SystemInfor((int)SYSTEMINFOR.cVol6) != "")
                        buildVolTable6();
                    break;

                case (int)OC_ITEM.Vol7:
                    if (SystemInfor((int)SYSTEMINFOR.cVol7) != "")
                        buildRefVolTable();
                    break;

                case (int)OC_ITEM.Vol8:
                    if (SystemInfor((int)SYSTEMINFOR.cVol8) != "")
                        buildRefVolTable2();
                    break;

                case (int)OC_ITEM.Vol9:
                    if (SystemInfor((int)SYSTEMINFOR.cVol9) != "")
                        buildRefVolTable3();
                    break;
                case (int)OC_ITEM.Vol10:
                    if (SystemInfor((int)SYSTEMINFOR.cVol10) != "")
                        buildRefVolTable4();
                    break;
                case (int)OC_ITEM.Vol11:
                    if (SystemInfor((int)SYSTEMINFOR.cVol11) != "")
                        buildRefVolTable5();
                    break;
                case (int)OC_ITEM.Vol12:
                    if (SystemInfor((int)SYSTEMINFOR.cVol12) != "")
                        buildRefVolTable6();
                    break;
                case (int)OC_ITEM.Vol13:
                    if (SystemInfor((int)SYSTEMINFOR.cVol13) != "")
                        buildRefVolTable7();
                    break;
                case (int)OC_ITEM.Vol14:
                    if (SystemInfor((int)SYSTEMINFOR.cVol14) != "")
                        buildRefVolTable8();
                    break;
                case (int)OC_ITEM.Vol15:
                    if (SystemInfor((int)SYSTEMINFOR.cVol15) != "")
                        buildRefVolTable9();
                    break;
                case (int)OC_ITEM.Vol16:
                    if (SystemInfor((int)SYSTEMINFOR.cVol16) != "")
                        buildRefVolTable10();
                    break;
                case (int)OC_ITEM.VolOffset1:
                    if (SystemInfor((int)SYSTEMINFOR.cVolOffset1) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)OC_ITEM.VolOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.cVolOffset2) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)OC_ITEM.VolOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.cVolOffset3) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)OC_ITEM.VolOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.cVolOffset4) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)OC_ITEM.VolOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.cVolOffset5) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)OC_ITEM.VolOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.cVolOffset6) != "")
                        buildVolOffsetTable6();
                    break;
                // Adds 50 labels, "100 rpm" to "5000 rpm" in steps of 100, to csFanThreshold.
                case (int)OC_ITEM.Thre_H:
                    for (int i = 1; i <= 50; i++)
                    {
                        string s = (i * 100) + " rpm";
                        csFanThreshold.Add(s);
                    }
                    break;
                // Run and Stop share csFanCtl, so building both cases appends the four percentages
                // twice.
                case (int)OC_ITEM.Fan_PWM_Run:
                case (int)OC_ITEM.Fan_PWM_Stop:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                default:
                    break;
            }
        }
        #endregion "Motherboard Table Build"

        /* ------------------------------------------------------------------------------ */
        #region "Set/Get Voltage"

        private void buildRefVolTable()
        {
            // Codes 254 down to 129 give 124000 to 249000, then codes 0 to 127 give 250000 to
            // 377000: 254 entries, 1000 apart. The byte loops stop at 128 in both directions.
            byte s = 254;
            for (; s >= 129; s--)
            {
                vt.DDRRefToSMBVal.Add(s);
                vt.DDRRef.Add(124000 + (Math.Abs((s - 254) * 125000 / -125)));
            }
            for (s = 0; s <= 127; s++)
            {
                vt.DDRRefToSMBVal.Add(s);
                vt.DDRRef.Add(250000 + (Math.Abs(s * 127000 / 127)));
            }
        }

        private void buildRefVolTable2()
        {
            // Lays out DDRRef2 around half the current Vol6 value. It needs vt.Vol6 built and
            // makes a hardware read through getVol. If the register code is not in Vol6ToSMBVal,
            // tmp is -1 and 60000 is used.
            int tmp = 0;
            getVol((int)OC_ITEM.Vol6, ref tmp, true);

            long vol = tmp >= 0 ? vt.Vol6[tmp] / 2 : 60000;
            long minValue = 1;
            long maxValue = vol - 500;

            // y is the first code of the upper segment and z is its value, the halved Vol6 value.
            long y = 128;
            long z = vol;            

            // Cleared first, so rebuilding after a Vol6 change replaces the table instead of
            // adding to it.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // Lower segment, from vol 60000: maxValue is 59500 and startNum1 is (59500 - 12000) /
            // 500 + 1 = 96, so codes 96 down to 1 map to 12000 through 59500 in steps of 500. At
            // vol 65000, startNum1 is 106. Codes above 127 are clamped to 127.
            int startNum1 = (int)((maxValue - 12000) / 500) + 1;
            for (int i = startNum1; i >= minValue; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(12000 + (Math.Abs((i - startNum1) * (maxValue - 12000) / (minValue - startNum1))));
            }

            // Upper segment: codes from 128 upward run from vol to 123500. From vol 60000,
            // startNum2 is 127 + 128 = 255, giving 128 entries 500 apart. The last code is clamped
            // to 254, so 254 appears twice. For that vol, the values equal buildRefVolTable3's
            // fixed table.
            int startNum2 = (int)((123500 - z) / 500) + (int)y;
            for (int i = (int)y; i <= startNum2; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(z + (Math.Abs((i - y) * (123500 - z) / (startNum2 - y))));
            }
        }

        private void buildRefVolTable3()
        {
            // A fixed form of the DDRRef2 layout: codes 96 down to 1 give 12000 to 59500, and
            // codes 128 to 255 give 60000 to 123500, each step 500. s is an int here, so the loop
            // up to 255 ends normally.
            int s = 96;
            for (; s >= 1; s--)
            {
                vt.DDRRef3ToSMBVal.Add(s);
                vt.DDRRef3.Add(12000 + (Math.Abs((s - 96) * 47500 / -95)));
            }
            for (s = 128; s <= 255; s++)
            {
                vt.DDRRef3ToSMBVal.Add(s);
                vt.DDRRef3.Add(60000 + (Math.Abs((s - 128) * 63500 / 127)));
            }
        }

        private void buildRefVolTable4()
        {
            // Vol4 layout: codes 0xA8 down to 0x81 give 60000 to 99000, then 0 to 100 give 100000
            // to 200000, so code 0 is index 40.
            byte s = 0xA8;
            for (; s >= 0x81; s--)
            {
                vt.DDRRef4ToSMBVal.Add(s);
                vt.DDRRef4.Add(60000 + (Math.Abs((s - 168) * 39000 / -39)));
            }
            for (s = 0; s <= 100; s++)
            {
                vt.DDRRef4ToSMBVal.Add(s);
                vt.DDRRef4.Add(100000 + (Math.Abs(s * 100000 / 100)));
            }
        }

        private void buildRefVolTable5()
        {
            // Same sequence as buildVolTable1: -1, then 60000 to 152000 in steps of 500. The
            // do-while also stops only if z minus y is a multiple of 500.
            var y = 60000;
            var z = 152000;
            var g = 0;
            var x = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                g = y + 500 * x;
                vt.DDRRef5.Add(g);
                x = x + 1;
            } while (g != z);
        }

        private void buildRefVolTable6()
        {
            // Same values and codes as buildRefVolTable4.
            byte s = 0xA8;
            for (; s >= 0x81; s--)
            {
                vt.DDRRef6ToSMBVal.Add(s);
                vt.DDRRef6.Add(60000 + (Math.Abs((s - 168) * 39000 / -39)));
            }
            for (s = 0; s <= 100; s++)
            {
                vt.DDRRef6ToSMBVal.Add(s);
                vt.DDRRef6.Add(100000 + (Math.Abs(s * 100000 / 100)));
            }
        }

        private void buildRefVolTable7()
        {
            // Vol2 layout: codes 45 down to 1, then 128 to 223. The byte loop stops once s reaches
            // 0.
            byte s = 0x2D;
            for (; s >= 1; s--)
            {
                vt.DDRRef7ToSMBVal.Add(s);
                vt.DDRRef7.Add(60000 + (Math.Abs((s - 45) * 44000 / -44)));
            }
            for (s = 128; s <= 223; s++)
            {
                vt.DDRRef7ToSMBVal.Add(s);
                vt.DDRRef7.Add(105000 + (Math.Abs((s - 128) * 95000 / 95)));
            }
        }

        private void buildRefVolTable8()
        {
            // Same values and codes as buildRefVolTable4.
            byte s = 0xA8;
            for (; s >= 0x81; s--)
            {
                vt.DDRRef8ToSMBVal.Add(s);
                vt.DDRRef8.Add(60000 + (Math.Abs((s - 168) * 39000 / -39)));
            }
            for (s = 0; s <= 100; s++)
            {
                vt.DDRRef8ToSMBVal.Add(s);
                vt.DDRRef8.Add(100000 + (Math.Abs(s * 100000 / 100)));
            }
        }

        private void buildRefVolTable9()
        {
            // Vol3 layout: codes 0xA3 down to 0x81, then 0 to 105, so code 0 is index 35.
            byte s = 0xA3;
            for (; s >= 0x81; s--)
            {
                vt.DDRRef9ToSMBVal.Add(s);
                vt.DDRRef9.Add(60000 + (Math.Abs((s - 163) * 34000 / -34)));
            }
            for (s = 0; s <= 105; s++)
            {
                vt.DDRRef9ToSMBVal.Add(s);
                vt.DDRRef9.Add(95000 + (Math.Abs(s * 105000 / 105)));
            }
        }

        private void buildRefVolTable10()
        {
            // Ten codes from 0x8A down to 0x81 give 320000 to 329000, then codes 0 to 80 give
            // 330000 to 410000.
            byte s = 0x8A;
            for (; s >= 0x81; s--)
            {
                vt.DDRRef10ToSMBVal.Add(s);
                vt.DDRRef10.Add(320000 + (Math.Abs((s - 138) * 9000 / -9)));
            }
            for (s = 0; s <= 80; s++)
            {
                vt.DDRRef10ToSMBVal.Add(s);
                vt.DDRRef10.Add(330000 + (Math.Abs(s * 80000 / 80)));
            }            
        }

        /// <summary>
        /// Writes the setting at table index pos, which must be a valid index for that item's
        /// table. Register items write the table code after mapping 128 to 0, or 0 to 0x80 for
        /// SA_V; this reverses getVol's read mapping. CoreVol, Vol11 and the offsets go through
        /// helper setters. Items whose SystemInfor answer is empty write nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)OC_ITEM.Ring:
                    if (SystemInfor((int)SYSTEMINFOR.Ring) != "")
                    {
                        // Passes the ratio value at pos, not the index.
                        setRingMutilper(vt.RingRatio[pos]);
                    }
                    break;
                case (int)OC_ITEM.CoreVol:
                    if (SystemInfor((int)SYSTEMINFOR.cVol1) != "")
                    {
                        // Index 0 passes the table's -1 entry. The same value goes to setVol1 and
                        // setRingVol. Writing VOL/CPU as "on" makes getVol stop reading the BIOS
                        // value for CoreVol and ask getVCoreOffset instead.
                        setVol1((int)vt.Vol1[pos]);
                        setRingVol((int)vt.Vol1[pos]);
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case (int)OC_ITEM.SA_V:
                    // Writes the Vol2 code, sending a code of 0 as 0x80.
                    if (SystemInfor((int)SYSTEMINFOR.cVol2) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (byte)(vt.Vol2ToSMBVal[pos] == 0 ? 0x80 : vt.Vol2ToSMBVal[pos]));
                    break;
                case (int)OC_ITEM.IO_V:
                    if (SystemInfor((int)SYSTEMINFOR.cVol3) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (byte)(vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]));
                    break;
                case (int)OC_ITEM.CPUIO_V:
                    if (SystemInfor((int)SYSTEMINFOR.cVol4) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (byte)(vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]));
                    break;
                case (int)OC_ITEM.CPUSA_V:
                    if (SystemInfor((int)SYSTEMINFOR.cVol5) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (byte)(vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]));
                    break;
                case (int)OC_ITEM.Vol6:
                    if (SystemInfor((int)SYSTEMINFOR.cVol6) != "")
                    {
                        int tmp = 0;
                        // Reads the current Vol6 index from the regulator, which also refreshes
                        // m_Vol6. The stepping starts from this index, or from the default index
                        // when the regulator code is not in the table.
                        getVol((int)OC_ITEM.Vol6, ref tmp, true);
                        if (tmp < 0)
                            tmp = (int)getVolDefault((int)OC_ITEM.Vol6);
                        // Moves toward pos by at most five indices per write. From index 60 to 72
                        // it writes 65, 70, then 72; from 70 down to 58 it writes 65, 60, then 58.
                        // When pos equals the current index, it writes once.
                        if (pos >= tmp)
                        {
                            while (true)
                            {
                                tmp = pos > (tmp + 5) ? (tmp + 5) : pos;
                                // Code 0x80 is sent as 0, which getVol reads back as 128.
                                Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (byte)(vt.Vol6ToSMBVal[tmp] == 0x80 ? 0 : vt.Vol6ToSMBVal[tmp]));

                                if (pos == tmp)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                tmp = pos < (tmp - 5) ? (tmp - 5) : pos;
                                Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (byte)(vt.Vol6ToSMBVal[tmp] == 0x80 ? 0 : vt.Vol6ToSMBVal[tmp]));

                                if (pos == tmp)
                                    break;
                            }
                        }
                    }
                    break;
                case (int)OC_ITEM.Vol7:
                    // The GPIO call runs before the SystemInfor check and regardless of it.
                    // SystemInfor as written leaves cVol7 empty, so here only the GPIO call
                    // happens; Vol8 and Vol9 follow the same order.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1); 
                    if (SystemInfor((int)SYSTEMINFOR.cVol7) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (byte)(vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]));
                    break;
                case (int)OC_ITEM.Vol8:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1); 
                    if (SystemInfor((int)SYSTEMINFOR.cVol8) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (byte)(vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]));
                    break;
                case (int)OC_ITEM.Vol9:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1); 
                    // Writes the REFVOL3 pair using DDRRef2 codes, the table Vol8 also uses.
                    if (SystemInfor((int)SYSTEMINFOR.cVol9) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (byte)(vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]));
                    break;
                case (int)OC_ITEM.Vol10:
                    if (SystemInfor((int)SYSTEMINFOR.cVol10) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (byte)(vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]));
                    break;
                case (int)OC_ITEM.Vol11:
                    if (SystemInfor((int)SYSTEMINFOR.cVol11) != "")
                    {
                        // Sends the DDRRef5 value, where index 0 is -1. Setting VOL/GPU to "on"
                        // makes getVol use getGTOffset for Vol11 from then on.
                        setGTVol((int)vt.DDRRef5[pos]);
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;
                case (int)OC_ITEM.Vol12:
                    if (SystemInfor((int)SYSTEMINFOR.cVol12) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (byte)(vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]));
                    break;
                case (int)OC_ITEM.Vol13:
                    if (SystemInfor((int)SYSTEMINFOR.cVol13) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (byte)(vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]));
                    break;
                case (int)OC_ITEM.Vol14:
                    if (SystemInfor((int)SYSTEMINFOR.cVol14) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, (byte)(vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]));
                    break;
                case (int)OC_ITEM.Vol15:
                    if (SystemInfor((int)SYSTEMINFOR.cVol15) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, (byte)(vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]));
                    break;
                case (int)OC_ITEM.Vol16:
                    if (SystemInfor((int)SYSTEMINFOR.cVol16) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, (byte)(vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : vt.DDRRef10ToSMBVal[pos]));
                    break;
                case (int)OC_ITEM.VolOffset1:
                    // Slot numbers passed to setVolOffset follow getVol's mapping, so VolOffset2
                    // uses 2 and VolOffset3 uses 1.
                    if (SystemInfor((int)SYSTEMINFOR.cVolOffset1) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)OC_ITEM.VolOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.cVolOffset2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)OC_ITEM.VolOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.cVolOffset3) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)OC_ITEM.VolOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.cVolOffset4) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)OC_ITEM.VolOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.cVolOffset5) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)OC_ITEM.VolOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.cVolOffset6) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        #endregion "Set/Get Voltage"

        /* ------------------------------------------------------------------------------ */
        #region "HW & OC Infomation"

        /// <summary>
        /// MotherBoard Information, attibutes OC .
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override string SystemInfor(int info, int index = 0)
        {
            // For adjustable items, the answer is also an enable flag, and every method in this
            // class treats an empty string as not available. SA, IO and DRAM voltages are always
            // enabled. CoreVol, Vol11, BaseClock and InnerVol need a board name containing "Z3".
            // Ring needs CPU.LockMailBox to return false. Other items return fixed labels or
            // vendor strings.
            string s = "";
            byte b = 0;
            switch (info)
            {
                case (int)SYSTEMINFOR.bCPU:
                    s = "Intel";
                    break;
                case (int)SYSTEMINFOR.bM:
                    s = sMB;
                    break;
                case (int)SYSTEMINFOR.mCPU:/* CPU Format*/
                    s = "Intel";
                    break;
                case (int)SYSTEMINFOR.mM:/* Board Format */
                    s = sMB;
                    break;
                case (int)SYSTEMINFOR.mSio:
                    s = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.sIO:
                    s = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.Ring://Ring
                    // LockMailBox is called on every query, so the Ring answer can differ between
                    // calls.
                    s = this.CPU.LockMailBox() == true ? "" : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.mAdjClk:
                    s = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.Ratio:
                    s = "1";
                    break;
                case (int)SYSTEMINFOR.FSB:
                    s = "1";
                    break;
                case (int)SYSTEMINFOR.BaseClock:
                    s = sMB.Contains("Z3") ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.MaxRatio:
                    s = "1";
                    break;
                case (int)SYSTEMINFOR.GFXRatio:
                    s = "1";
                    break;
                case (int)SYSTEMINFOR.cVol1:
                    s = sMB.Contains("Z3") ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.cVol2:
                    s = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.cVol3:
                    s = "IO voltage";
                    break;
                // cVol4, cVol5, cVol7 to cVol10, cVol12 to cVol16 and all six offsets return
                // empty. Their tables are never built, and getVol returns their cached fields
                // unchanged.
                case (int)SYSTEMINFOR.cVol4:
                    break;
                case (int)SYSTEMINFOR.cVol5:
                    break;
                case (int)SYSTEMINFOR.cVol6:
                    s = "DRAM voltage";
                    break;
                // 16 is a raw number, not a SYSTEMINFOR member. It cannot equal a member used in
                // another case here, because duplicate case values do not compile.
                case 16:
                    s = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.cVol7:
                    break;
                case (int)SYSTEMINFOR.cVol8:
                    break;
                case (int)SYSTEMINFOR.cVol9:
                    break;
                case (int)SYSTEMINFOR.cVol10:
                    break;
                case (int)SYSTEMINFOR.cVol11:
                    s = sMB.Contains("Z3") ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.cVol12:
                    break;
                case (int)SYSTEMINFOR.cVol13:
                    break;
                case (int)SYSTEMINFOR.cVol14:
                    break;
                case (int)SYSTEMINFOR.cVol15:
                    break;
                case (int)SYSTEMINFOR.cVol16:
                    break;
                case (int)SYSTEMINFOR.cVolOffset1:
                    break;
                case (int)SYSTEMINFOR.cVolOffset2:
                    break;
                case (int)SYSTEMINFOR.cVolOffset3:
                    break;
                case (int)SYSTEMINFOR.cVolOffset4:
                    break;
                case (int)SYSTEMINFOR.cVolOffset5:
                    break;
                case (int)SYSTEMINFOR.cVolOffset6:
                    break;
                // Of the monitor inputs, only cVin2 to cVin4 are enabled, which covers VCCVR,
                // VCORE and VCCSA in getVol.
                case (int)SYSTEMINFOR.cVin1:
                    break;
                case (int)SYSTEMINFOR.cVin2:
                    s = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.cVin3:
                    s = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.cVin4:
                    s = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.cVin5:
                    break;
                case (int)SYSTEMINFOR.cVin6:
                    break;
                case (int)SYSTEMINFOR.cVin7:
                    break;
                case (int)SYSTEMINFOR.cThre_H:
                    break;
                case (int)SYSTEMINFOR.Fan_Speed_1:
                    s = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.Fan_Speed_2:
                    break;
                case (int)SYSTEMINFOR.Fan_Speed_3:
                    s = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.Fan_Speed_4:
                    s = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.Fan_Speed_5:
                    break;
                case (int)SYSTEMINFOR.Fan_Speed_6:
                    break;
                case (int)SYSTEMINFOR.cTemperature_1:
                    break;
                case (int)SYSTEMINFOR.BootMode:
                    s = "1";
                    break;
                case (int)SYSTEMINFOR.InnerVol:
                    s = sMB.Contains("Z3") ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.Temperature:
                    s = "";
                    break;
                case (int)SYSTEMINFOR.Temp_Senser_1:
                    s = "CPU";
                    break;
                case (int)SYSTEMINFOR.Temp_Senser_8:
                    s = "CPU socket";
                    break;
                case (int)SYSTEMINFOR.Temp_Senser_2:
                    s = "System";
                    break;
                case (int)SYSTEMINFOR.Temp_Senser_7:
                    s = "";
                    break;
                case (int)SYSTEMINFOR.bSSD:
                    break;
                case (int)SYSTEMINFOR.bAudio:
                    s = "Realtek";
                    break;
                case (int)SYSTEMINFOR.dAudio:
                    break;
                case (int)SYSTEMINFOR.tAudio:
                    s = "Realtek";
                    break;
                case (int)SYSTEMINFOR.cVioletStorm:
                    s = "1";
                    break;
                case (int)SYSTEMINFOR.bNewBIOS:/* New BIOS */
                    // Tests bit 7 of the byte from get_NewBios, so any value from 0x80 upward
                    // gives "1".
                    b = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    s = (b >> 7) == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.bNewFlag:/* New Flag */
                    // Keeps only bit 6, so 0x40 and 0xC0 both give "1", while 0x80 gives an empty
                    // string.
                    b = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    b = (byte)(b & 0x40);
                    s = (b >> 6) == 1 ? "1" : "";
                    break;
            }
            return s;
        }

        /// <summary>
        /// Returns display labels, mostly from WPF application resources through FindResource,
        /// which throws when a key is missing. Ring, cVol1 and cVol11 use the same conditions as
        /// SystemInfor. Case 3 is a raw number, checked with the same LockMailBox test that
        /// SystemInfor applies to Ring.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string s = "";
            switch (info)
            {
                case 3://Ring
                    s = this.CPU.LockMailBox() == true ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;
                case (int)SYSTEMINFOR.cVol1:
                    s = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case (int)SYSTEMINFOR.cVol2:
                    s = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.cVol3:
                    s = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.cVol4:
                    break;
                case (int)SYSTEMINFOR.cVol5:
                    break;
                case (int)SYSTEMINFOR.cVol6:
                    s = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 16:
                    s = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.cVol7:
                    break;
                case (int)SYSTEMINFOR.cVol8:
                    break;
                case (int)SYSTEMINFOR.cVol9:
                    break;
                case (int)SYSTEMINFOR.cVol10:
                    break;
                case (int)SYSTEMINFOR.cVol11:
                    s = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_GT_V") : "";
                    break;
                case (int)SYSTEMINFOR.cVol12:
                    break;
                case (int)SYSTEMINFOR.cVol13:
                    break;
                case (int)SYSTEMINFOR.cVol14:
                    break;
                case (int)SYSTEMINFOR.cVol15:
                    break;
                case (int)SYSTEMINFOR.cVol16:
                    break;
                case (int)SYSTEMINFOR.cVolOffset1:
                    break;
                case (int)SYSTEMINFOR.cVolOffset2:
                    break;
                case (int)SYSTEMINFOR.cVolOffset3:
                    break;
                case (int)SYSTEMINFOR.cVolOffset4:
                    break;
                case (int)SYSTEMINFOR.cVolOffset5:
                    break;
                case (int)SYSTEMINFOR.cVolOffset6:
                    break;
                case (int)SYSTEMINFOR.cVin2:
                    s = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.cVin3:
                    s = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.cVin4:
                    s = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.cVin5:
                    break;
                case (int)SYSTEMINFOR.cVin6:
                    break;
                case (int)SYSTEMINFOR.cVin7:
                    break;
                case (int)SYSTEMINFOR.Fan_Speed_1:
                    s = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.Fan_Speed_2:
                    break; 
                case (int)SYSTEMINFOR.Fan_Speed_3:
                    s = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.Fan_Speed_4:
                    s = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.Fan_Speed_5:
                    break;
                case (int)SYSTEMINFOR.Fan_Speed_6:
                    break;
                case (int)SYSTEMINFOR.Temp_Senser_1:
                    s = "CPU core";
                    break;
                case (int)SYSTEMINFOR.Temp_Senser_8:
                    s = "CPU socket";
                    break;
                case (int)SYSTEMINFOR.Temp_Senser_2:
                    s = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.Temp_Senser_7:
                    break;
                case (int)SYSTEMINFOR.mAdjClk:
                    break;
                case (int)SYSTEMINFOR.Ratio:
                    break;
                case (int)SYSTEMINFOR.FSB:
                    break;
                case (int)SYSTEMINFOR.BaseClock:
                    break;
                case (int)SYSTEMINFOR.MaxRatio:
                    break;
                case (int)SYSTEMINFOR.GFXRatio:
                    break;
                case (int)SYSTEMINFOR.cVin1:
                    break;
                case (int)SYSTEMINFOR.cThre_H:
                    break;
                case (int)SYSTEMINFOR.Temperature:
                    break;
                case (int)SYSTEMINFOR.BootMode:
                    break;
                case (int)SYSTEMINFOR.InnerVol:
                    break;
            }
            return s;
        }
        #endregion
        /// <summary>
        /// Item numbers for getVol, setVol, getVolDefault, getWarningLevel and buildTable. This
        /// nested enum is the OC_ITEM that every case label in this class refers to. Members count
        /// up from 11700000, so VolOffset6 is 11700005, CoreVol is 11700010 and VCCSA_1U is
        /// 11700035, and these switches match only that range. Inserting or reordering members
        /// renumbers every later one.
        /// </summary>
        public enum OC_ITEM
        {
            VolOffset1 = 11700000,
            VolOffset2,
            VolOffset3,
            VolOffset4,
            VolOffset5,
            VolOffset6,
            GFXRatio,
            Ring,
            MaxRatio,
            FSB,
            CoreVol,
            SA_V,
            IO_V,
            CPUIO_V,
            CPUSA_V,
            Vol6,
            Vol7,
            Vol8,
            Vol9,
            Vol10,
            Vol11,
            Vol12,
            Vol13,
            Vol14,
            Vol15,
            Vol16,
            Thre_H,
            Fan_PWM_Run,
            Fan_PWM_Stop,
            VCCIN,
            VCCVR,
            VCORE,
            VCCSA,
            VCCIO,
            VCORE_1U,
            VCCSA_1U
        }
    }
}
