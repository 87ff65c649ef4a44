/*
 * Maps one board's tunable voltages, ratios and offsets between the scroller positions the UI
 * works with and the raw register bytes, BIOS strings and sensor readings the hardware services
 * exchange. The table builders fill paired lists in vt: a value list scaled so that 100000 reads
 * as 1.0 and, for byte-driven items, a register list whose bytes share the same indexes. getVol
 * reads hardware when asked and turns the result into a table index plus a cached m_ value. setVol
 * does the reverse by index, and getVolDefault, IsWarningLevel and getWarningLevel answer by index
 * against the same tables. SystemInfor doubles as the capability switch: an empty string makes
 * getVol, setVol and buildTable skip that item's hardware path, so a table must be built before
 * any index into it is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CommandCenter.MB.H370
{
    /// <summary>
    /// Board-specific Mainboard subclass. All of its methods dispatch on SCROLLER_ITEM values and
    /// share the vt tables and the m_ cached readings. An index that getVol reports stays
    /// meaningful for setVol only while the matching table is not rebuilt.
    /// </summary>
    class MS7B31_1 : Mainboard
    {
        #region Enum
        /// <summary>
        /// Byte-driven items each use a _SLV and _PORT pair, passed together to ByteRead and
        /// ByteWrite. Several members share a value; VOL2_SLV and VOL3_SLV are both 0x20 and differ
        /// only by port, which C# allows. The code only casts these members to int, but
        /// Enum.ToString on a shared value may yield either name.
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
            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 0x3,
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 0x1,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }
        /// <summary>
        /// Warning bounds on the same scale as the vt tables, so Vol1_Upper of 136000 matches a
        /// getVol result of 1.36. IsWarningLevel and getWarningLevel compare against the _Upper
        /// members, and FSB is the one item whose lower bound is also checked. Members are int, so
        /// long table entries are compared against casts to int.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// FSB bounds are plain FSB table values, not scaled: an entry counts as a warning
            /// above 103 or below 97.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,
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
            Vol6_Upper = 146000,
            Vol6_Lower = 0000,
            /// <summary>
            /// RefVol_Upper is the REFVOL1 bound. REFVOL2 and REFVOL3 have separate bounds, but
            /// both are checked against the DDRRef2 table.
            /// </summary>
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
            RefVol9_Upper = 116000,
            RefVol9_Lower = 0000,
            RefVol10_Upper = 350000,
            RefVol10_Lower = 0000,
            /// <summary>
            /// Offset bounds apply to the VolOffset tables, whose entries step by 100, so 5000 sits
            /// at index 50, 10000 at index 100 and 20000 at index 200.
            /// </summary>
            VolOffset1_Upper = 5000,
            VolOffset1_Lower = 0000,
            VolOffset2_Upper = 5000,
            VolOffset2_Lower = 0000,
            VolOffset3_Upper = 10000,
            VolOffset3_Lower = 0000,
            VolOffset4_Upper = 20000,
            VolOffset4_Lower = 0000,
            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 0000,
            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 0000,
        }
        #endregion
        #region Overlay Function

        /// <summary>
        /// Opens the settings file under the Windows directory first, because getVol and setVol
        /// read and write its VOL section. It then calls buildTable on the thread pool for each
        /// integer 0 through 31, logging each index under its Mainboard.SYSTEMINFOR name. These
        /// calls may run concurrently and in any order.
        /// </summary>
        public MS7B31_1()
        {
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            // Parallel.For treats its upper bound as exclusive, so i runs from 0 to 31, and the
            // constructor returns only after every iteration has finished.
            Parallel.For(0, 32, i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });
        }

        /// <summary>
        /// Returns the item's value divided by 100000 and reports its table index through pos1.
        /// With bHWAction false, or when SystemInfor returns "" for the item, no hardware is
        /// touched: pos1 stays 0 and the cached m_ field is returned. After a hardware read, pos1
        /// is the matching index, or -1 when the value read is not in the table; in that case the
        /// cached field keeps its old value. Example: VOL6 with m_Vol6 at 120000 returns 1.2F.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float vol = 0;
            Byte bData = 0;
            List<string> LogMessage = new List<string>();
            string tmp = "";
            bool bSuccess = false;

            // pos1 is reset before the switch, so a skipped read reports index 0 rather than
            // whatever the caller passed in. A Vol with no case also returns 0.
            pos1 = 0;
            switch (Vol)
            {
                #region CPU Ring Ratio
                case (int)SCROLLER_ITEM.RINGRATIO:
                    // A non-empty INI "Ring" key takes precedence, and the BIOS is asked only when
                    // that key is empty or whitespace. A failed BIOS query or parse sets vol to
                    // -1, which gives pos1 = -1 unless the ratio table holds -1.
                    if (bHWAction && SystemInfor((int)SCROLLER_ITEM.RINGRATIO) != "")
                    {
                        tmp = read_INI.IniReadValue("VOL", "Ring");

                        if (string.IsNullOrWhiteSpace(tmp))
                        {
                            tmp = Class_MSIBIOSDataService.GetBIOS(ref LogMessage, "Ring Ratio", ref bSuccess);
                            if (bSuccess)
                            {
                                try
                                {
                                    vol = Class_LogMessage.StringToInt(tmp);
                                }
                                catch (Exception)
                                {
                                    vol = -1;
                                }
                            }
                            else
                                vol = -1;
                        }
                        else
                            vol = Convert.ToInt16(tmp);
                        pos1 = vt.RingRatio.IndexOf(vol);
                    }

                    // The ratio itself is dropped here and vol becomes the index, so the return
                    // value is pos1 / 100000 (index 12 returns 0.00012); callers read the position
                    // from pos1.
                    vol = pos1;
                    break;
                #endregion
                case (int)SCROLLER_ITEM.VOL1:
                    #region CPU Vcore Voltage
                    if (bHWAction && SystemInfor((int)SCROLLER_ITEM.VOL1) != "")
                    {
                        // Once setVol has written a core voltage, the INI CPU key is "on" and
                        // getVCoreOffset is used directly. Otherwise the BIOS value is requested
                        // by name, then once more through GetBIOSC with a trailing-space name
                        // under "Overclocking".
                        if (read_INI.IniReadValue("VOL", "CPU").Equals("on") == false)
                        {
                            tmp = Class_MSIBIOSDataService.GetBIOS(ref LogMessage, "CPU Core Voltage", ref bSuccess);

                            if (!bSuccess)
                            {
                                tmp = Class_MSIBIOSDataService.GetBIOSC(ref LogMessage, "CPU Core Voltage ", "Overclocking", ref bSuccess, "", "", 1);
                            }

                            if (bSuccess)
                            {
                                try
                                {
                                    // The BIOS figure is multiplied by 100 to reach table scale,
                                    // so "1200" becomes 120000 (1.2). Zero, a negative figure or a
                                    // parse exception falls back to getVCoreOffset.
                                    int Vol1_Offset = (int)Class_LogMessage.StringToInt(tmp);
                                    m_Vol1 = Vol1_Offset > 0 ? Vol1_Offset * 100 : getVCoreOffset();
                                }
                                catch (Exception err)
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
                        // Snaps the value to the Vol1 entry that GetVoltageDiscount ranks lowest
                        // against m_Vol1. OrderBy is stable, so on a tie the earlier entry wins.
                        // The cached value is then replaced with that table entry, so later calls
                        // without hardware return a value that lies on the table. On an empty
                        // Vol1, First throws, so the table must exist before this runs.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                        {
                            m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    vol = m_Vol1;
                    break;
                #endregion
                #region Memoery VDIMM1 Voltage
                case (int)SCROLLER_ITEM.VOL2:
                    if (bHWAction && SystemInfor((int)SCROLLER_ITEM.VOL2) != "")
                    {
                        // ByteRead's result is converted to a byte, and Convert.ToByte throws
                        // above 255. A raw 0 is treated as 0x80 because Vol2ToSMBVal holds bytes 1
                        // to 45 and 128 to 223 but no 0. After this fold, 0 lands on index 45,
                        // value 105000 (1.05).
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        bData = bData == 0x0 ? (byte)0x80 : bData;
                        // The register list and the value list are parallel, so the index found
                        // among the bytes selects the value at the same position. The bounds check
                        // keeps -1 for an unknown byte from indexing Vol2.
                        pos1 = vt.Vol2ToSMBVal.IndexOf(bData);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                        {
                            m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    vol = m_Vol2;
                    break;
                #endregion
                #region CPU VCCIO Voltage
                case (int)SCROLLER_ITEM.VOL3:
                    if (bHWAction && SystemInfor((int)SCROLLER_ITEM.VOL3) != "")
                    {
                        // This is the opposite fold: 0x80 becomes 0, because Vol3ToSMBVal holds
                        // 163 down to 129 and 0 to 105 but not 128. A read of 0x80 or 0 therefore
                        // maps to index 35, value 95000 (0.95).
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        bData = bData == 0x80 ? (byte)0 : bData;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(bData);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                        {
                            m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    vol = m_Vol3;
                    break;
                #endregion
                #region CPU VCCSA Voltage
                case (int)SCROLLER_ITEM.VOL4:
                    if (bHWAction && SystemInfor((int)SCROLLER_ITEM.VOL4) != "")
                    {
                        // Uses the same 0x80-to-0 rule. Vol4ToSMBVal holds 168 down to 129, then 0
                        // to 100, so byte 0 is index 40 (100000) and byte 168 is index 0 (60000).
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        bData = bData == 0x80 ? (byte)0 : bData;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(bData);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                        {
                            m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    vol = m_Vol4;
                    break;
                #endregion
                #region PCH Voltage
                case (int)SCROLLER_ITEM.VOL5:
                    if (bHWAction && SystemInfor((int)SCROLLER_ITEM.VOL5) != "")
                    {
                        // Vol5ToSMBVal runs 188 down to 129, then 0 to 30. Byte 0 maps to index 60
                        // (120000), and byte 30 maps to the top entry, 150000.
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        bData = bData == 0x80 ? (byte)0 : bData;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(bData);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                        {
                            m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    vol = m_Vol5;
                    break;
                #endregion
                #region CPU 1_0 Voltage
                case (int)SCROLLER_ITEM.VOL6:
                    if (bHWAction && SystemInfor((int)SCROLLER_ITEM.VOL6) != "")
                    {
                        // Vol6 shares VOL5's lower half, but its upper half runs over bytes 0 to
                        // 100 and reaches 220000. setVol and buildRefVolTable2 both call this case
                        // with bHWAction true to learn the present index.
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        bData = bData == 0x80 ? (byte)0 : bData;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(bData);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                        {
                            m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    vol = m_Vol6;
                    break;
                #endregion
                #region DDR REF Voltage
                case (int)SCROLLER_ITEM.REFVOL1:
                    if (bHWAction && SystemInfor((int)SCROLLER_ITEM.REFVOL1) != "")
                    {
                        // DDRRefToSMBVal holds 254 down to 129, then 0 to 127. After 0x80 is
                        // folded to 0, byte 0 maps to index 126 (250000) and byte 254 maps to
                        // index 0 (124000).
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        bData = bData == 0x80 ? (byte)0x0 : bData;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                        {
                            m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    vol = m_RefVol1;
                    break;
                case (int)SCROLLER_ITEM.REFVOL2:
                    if (bHWAction && SystemInfor((int)SCROLLER_ITEM.REFVOL2) != "")
                    {
                        // As with VOL2, 0 is folded to 0x80. That is the first byte of DDRRef2's
                        // upper half, so it reads back as vddq, the value that table was built
                        // around.
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        bData = bData == 0x0 ? (byte)0x80 : bData;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(bData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                        {
                            m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }
                    vol = m_RefVol2;
                    break;
                case (int)SCROLLER_ITEM.REFVOL3:
                    if (bHWAction && SystemInfor((int)SCROLLER_ITEM.REFVOL3) != "")
                    {
                        // REFVOL3 has its own address and port, but it is looked up in the DDRRef2
                        // lists, so its index lines up with REFVOL2's.
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        bData = bData == 0x0 ? (byte)0x80 : bData;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(bData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                        {
                            m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }
                    vol = m_RefVol3;
                    break;
                case (int)SCROLLER_ITEM.REFVOL4:
                    if (bHWAction && SystemInfor((int)SCROLLER_ITEM.REFVOL4) != "")
                    {
                        // DDRRef4 has the VOL4 layout, so byte 0, or 0x80 folded to 0, gives index
                        // 40, value 100000.
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        bData = bData == 0x80 ? (byte)0x0 : bData;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(bData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                        {
                            m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }
                    vol = m_RefVol4;
                    break;
                case (int)SCROLLER_ITEM.REFVOL5:
                    if (bHWAction && SystemInfor((int)SCROLLER_ITEM.REFVOL5) != "")
                    {
                        // Mirrors the VOL1 path, using the INI GPU key, the BIOS item "CPU GT
                        // Voltage" and getGTOffset. The BIOS figure is scaled by 100, then snapped
                        // to the DDRRef5 entry ranked first, and that table begins with a -1
                        // entry.
                        if (read_INI.IniReadValue("VOL", "GPU").Equals("on") == false)
                        {
                            tmp = Class_MSIBIOSDataService.GetBIOS(ref LogMessage, "CPU GT Voltage", ref bSuccess);

                            if (!bSuccess)
                            {
                                tmp = Class_MSIBIOSDataService.GetBIOSC(ref LogMessage, "CPU GT Voltage ", "Overclocking", ref bSuccess, "false", "", 1);
                            }

                            if (bSuccess)
                            {
                                try
                                {
                                    int Gt_Offset = (int)Class_LogMessage.StringToInt(tmp);
                                    m_RefVol5 = Gt_Offset > 0 ? Gt_Offset * 100 : getGTOffset();
                                }
                                catch (Exception err)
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
                        // As with VOL1, an empty DDRRef5 makes First throw. When the table is
                        // built, the chosen entry is always found, so pos1 is never -1 here.
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())
                        {
                            m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    vol = m_RefVol5;
                    break;
                case (int)SCROLLER_ITEM.REFVOL6:
                    if (bHWAction && SystemInfor((int)SCROLLER_ITEM.REFVOL6) != "")
                    {
                        // DDRRef6 has the VOL4 layout: bytes 168 to 129 cover 60000 to 99000, and
                        // bytes 0 to 100 cover 100000 to 200000.
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        bData = bData == 0x80 ? (byte)0x0 : bData;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(bData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                        {
                            m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }
                    vol = m_RefVol6;
                    break;
                case (int)SCROLLER_ITEM.REFVOL7:
                    if (bHWAction && SystemInfor((int)SCROLLER_ITEM.REFVOL7) != "")
                    {
                        // DDRRef7ToSMBVal holds only bytes 128 to 163, so a raw 0 is folded to
                        // 0x80 to reach index 0, value 105000. Any byte outside that range gives
                        // pos1 = -1.
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        bData = bData == 0x0 ? (byte)0x80 : bData;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(bData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                        {
                            m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }
                    vol = m_RefVol7;
                    break;
                case (int)SCROLLER_ITEM.REFVOL8:
                    if (bHWAction && SystemInfor((int)SCROLLER_ITEM.REFVOL8) != "")
                    {
                        // DDRRef8 runs bytes 173 down to 129 for 60000 to 104000 and bytes 0 to 95
                        // for 105000 to 200000, so byte 0 sits at index 45.
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        bData = bData == 0x80 ? (byte)0x0 : bData;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(bData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                        {
                            m_RefVol8 = vt.DDRRef8[pos1];
                        }
                    }
                    vol = m_RefVol8;
                    break;
                case (int)SCROLLER_ITEM.REFVOL9:
                    if (bHWAction && SystemInfor((int)SCROLLER_ITEM.REFVOL9) != "")
                    {
                        // DDRRef9 has the VOL3 layout, so byte 0 maps to index 35, value 95000.
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                        bData = bData == 0x80 ? (byte)0x0 : bData;
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(bData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                        {
                            m_RefVol9 = vt.DDRRef9[pos1];
                        }
                    }
                    vol = m_RefVol9;
                    break;
                case (int)SCROLLER_ITEM.REFVOL10:
                    if (bHWAction && SystemInfor((int)SCROLLER_ITEM.REFVOL10) != "")
                    {
                        // DDRRef10 has the narrowest lower half: bytes 138 down to 129 give 320000
                        // to 329000, then bytes 0 to 80 give 330000 to 410000, so byte 0 is index
                        // 10.
                        bData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        bData = bData == 0x80 ? (byte)0x0 : bData;
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(bData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                        {
                            m_RefVol10 = vt.DDRRef10[pos1];
                        }
                    }
                    vol = m_RefVol10;
                    break;
                #endregion
                #region VID Offset
                case (int)SCROLLER_ITEM.VOLOFFSET1:
                    if (bHWAction && SystemInfor((int)SCROLLER_ITEM.VOLOFFSET1) != "")
                    {
                        // The slot number handed to getVolOffset does not follow item order:
                        // VOLOFFSET1 uses 0, VOLOFFSET2 uses 2, VOLOFFSET3 uses 1, and VOLOFFSET4
                        // to 6 use 3 to 5. setVol passes the same numbers, so reads and writes
                        // stay paired. The value is found only if it is a multiple of 100 from 0
                        // to 99000; otherwise pos1 is -1, and the raw value is still cached and
                        // returned.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((long)m_VolOffset1);
                    }
                    vol = m_VolOffset1;
                    break;
                case (int)SCROLLER_ITEM.VOLOFFSET2:
                    if (bHWAction && SystemInfor((int)SCROLLER_ITEM.VOLOFFSET2) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((long)m_VolOffset2);
                    }
                    vol = m_VolOffset2;
                    break;
                case (int)SCROLLER_ITEM.VOLOFFSET3:
                    if (bHWAction && SystemInfor((int)SCROLLER_ITEM.VOLOFFSET3) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((long)m_VolOffset3);
                    }
                    vol = m_VolOffset3;
                    break;
                case (int)SCROLLER_ITEM.VOLOFFSET4:
                    if (bHWAction && SystemInfor((int)SCROLLER_ITEM.VOLOFFSET4) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((long)m_VolOffset4);
                    }
                    vol = m_VolOffset4;
                    break;
                case (int)SCROLLER_ITEM.VOLOFFSET5:
                    if (bHWAction && SystemInfor((int)SCROLLER_ITEM.VOLOFFSET5) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((long)m_VolOffset5);
                    }
                    vol = m_VolOffset5;
                    break;
                case (int)SCROLLER_ITEM.VOLOFFSET6:
                    if (bHWAction && SystemInfor((int)SCROLLER_ITEM.VOLOFFSET6) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((long)m_VolOffset6);
                    }
                    vol = m_VolOffset6;
                    break;
                #endregion
                #region Monitor Voltage
                case (int)SCROLLER_ITEM.HW_VCORE:
                    if (bHWAction && SystemInfor((int)SCROLLER_ITEM.HW_VCORE) != "")
                    {
                        // The core reading is taken once, without the retry the other monitor
                        // items use. It is multiplied by 100 and later divided by 100000, a net
                        // scale of one thousandth, so a reading of 1200 returns 1.2. pos1 stays 0
                        // because there is no table.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(HW_EVENT_ACTIVE.HW_VCCCORE);
                    }
                    vol = m_HWVol1 * 100;
                    break;
                case (int)SCROLLER_ITEM.HW_VDIMM1:
                    if (bHWAction && SystemInfor((int)SCROLLER_ITEM.HW_VDIMM1) != "")
                    {
                        // Retries while the reading is zero or negative, for at most seven reads.
                        // nTryCount reaches 6 on the seventh pass, and the break fires before the
                        // loop test. The last reading is kept even if it is still not positive.
                        // Only this item doubles the sensor value, so a reading of 600 returns
                        // 1.2.
                        int nTryCount = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(HW_EVENT_ACTIVE.HW_VDIMM1) * 2;
                            if (nTryCount > 5)
                                break;
                            nTryCount++;
                        } while (m_HWVol2 <= 0);
                    }
                    vol = m_HWVol2 * 100;
                    break;
                case (int)SCROLLER_ITEM.HW_VDIMM2:
                    if (bHWAction && SystemInfor((int)SCROLLER_ITEM.HW_VDIMM2) != "")
                    {
                        // Uses the same bounded retry as HW_VDIMM1, without the doubling.
                        int nTryCount = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(HW_EVENT_ACTIVE.HW_VDIMM2);
                            if (nTryCount > 5)
                                break;
                            nTryCount++;
                        } while (m_HWVol3 <= 0);
                    }
                    vol = m_HWVol3 * 100;
                    break;
                case (int)SCROLLER_ITEM.HW_VSA:
                    if (bHWAction && SystemInfor((int)SCROLLER_ITEM.HW_VSA) != "")
                    {
                        // Same seven-read limit. The SA reading is cached in m_HWVol4 and returned
                        // at one thousandth of its value.
                        int nTryCount = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(HW_EVENT_ACTIVE.HW_VSA);
                            if (nTryCount > 5)
                                break;
                            nTryCount++;
                        } while (m_HWVol4 <= 0);
                    }
                    vol = m_HWVol4 * 100;
                    break;
                case (int)SCROLLER_ITEM.HW_VIO:
                    if (bHWAction && SystemInfor((int)SCROLLER_ITEM.HW_VIO) != "")
                    {
                        int nTryCount = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(HW_EVENT_ACTIVE.HW_VIO);
                            if (nTryCount > 5)
                                break;
                            nTryCount++;
                        } while (m_HWVol5 <= 0);
                    }
                    vol = m_HWVol5 * 100;
                    break;
                case (int)SCROLLER_ITEM.HW_VPCH:
                    if (bHWAction && SystemInfor((int)SCROLLER_ITEM.HW_VPCH) != "")
                    {
                        int nTryCount = 0;
                        do
                        {
                            // HW_VPCH and NOTEBOOK_VDIMM query the sensor id HW_VDIMM2 also uses,
                            // each caching into its own field. SystemInfor returns "" for both in
                            // this class, so they return their cached field.
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(HW_EVENT_ACTIVE.HW_VDIMM2);
                            if (nTryCount > 5)
                                break;
                            nTryCount++;
                        } while (m_HWVol6 <= 0);
                    }
                    vol = m_HWVol6 * 100;
                    break;
                case (int)SCROLLER_ITEM.NOTEBOOK_VDIMM:
                    if (bHWAction && SystemInfor((int)SCROLLER_ITEM.NOTEBOOK_VDIMM) != "")
                    {
                        int nTryCount = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(HW_EVENT_ACTIVE.HW_VDIMM2);
                            if (nTryCount > 5)
                                break;
                            nTryCount++;
                        } while (m_HWVol7 <= 0);
                    }
                    vol = m_HWVol7 * 100;
                    break;
                #endregion
            }
            // Every branch leaves vol on table scale, or at the sensor reading times 100, so this
            // single division yields the caller's float. Values such as 152000 convert to float
            // exactly.
            return (vol / 100000.0F);
        }

        /// <summary>
        /// Returns the table index of each item's default setting, or -1 when the default is not in
        /// the table or the item has no case. The return type is double, but every path stores a
        /// whole-number index.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double pos = -1;
            switch (Vol)
            {
                case (int)SCROLLER_ITEM.RINGRATIO:
                    pos = 0;
                    break;
                case (int)SCROLLER_ITEM.CPURATIO:
                    int CPUMulti = 0;
                    int CPUMultiMin = 0;
                    // Only the maximum non-turbo ratio is used; its position in the multiplier
                    // table is the default.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref CPUMulti, ref CPUMultiMin);
                    pos = vt.Multiplier.IndexOf(CPUMulti);
                    break;
                case (int)SCROLLER_ITEM.GPURATIO:
                    // The default graphics ratio is the index of a value read from a fixed
                    // physical memory address. BCLK always reports "1" in this class, so the read
                    // always happens, and pos stays -1 only if that value is not in GPURatio.
                    if (SystemInfor((int)SCROLLER_ITEM.BCLK) != "")
                    {
                        int TablePos = 0;
                        TablePos = Class_PELRAVELCommService.readMemory(0xFED15998);
                        pos = Convert.ToDouble(vt.GPURatio.IndexOf(TablePos));
                    }
                    break;
                case (int)SCROLLER_ITEM.VOL1:
                    // buildVolTable1 puts -1 first, so with the table built, v1 becomes -1 and the
                    // default index is 0. 120000 (index 121) is used only when the first entry is
                    // not negative. Reading [0] throws on an empty table.
                    long v1 = 120000;
                    if (vt.Vol1[0] < 0)  v1 = -1;
                    pos = vt.Vol1.IndexOf(v1);
                    break;
                case (int)SCROLLER_ITEM.VOL2:
                    // Defaults for byte-driven items are looked up by register byte, not by value.
                    // 0x80 is index 45 in Vol2ToSMBVal (105000), while VOL3, VOL4 and VOL5 look
                    // for byte 0 at indexes 35, 40 and 60.
                    pos = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SCROLLER_ITEM.VOL3:
                    pos = vt.Vol3ToSMBVal.IndexOf(0x0);
                    break;
                case (int)SCROLLER_ITEM.VOL4:
                    pos = vt.Vol4ToSMBVal.IndexOf(0x0);
                    break;
                case (int)SCROLLER_ITEM.VOL5:
                    pos = vt.Vol5ToSMBVal.IndexOf(0x0);
                    break;
                case (int)SCROLLER_ITEM.VOL6:
                    // The VOL6 default is looked up by value: 130000 (index 70) when bNewCPU is
                    // set, else 120000 (index 60).
                    pos = vt.Vol6.IndexOf(MOTHERBOARD_VARIABLE.bNewCPU ? 130000 : 120000);
                    break;
                case (int)SCROLLER_ITEM.REFVOL1:
                    // Byte 0 is index 126 in DDRRefToSMBVal, value 250000.
                    pos = vt.DDRRefToSMBVal.IndexOf(0x0);
                    break;
                case (int)SCROLLER_ITEM.REFVOL2:
                    // Byte 0x80 opens DDRRef2's upper half, so the default is vddq itself; with
                    // vddq at 60000 that is index 96.
                    pos = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SCROLLER_ITEM.REFVOL3:
                    pos = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SCROLLER_ITEM.REFVOL4:
                    pos = vt.DDRRef4ToSMBVal.IndexOf(0x0);
                    break;
                case (int)SCROLLER_ITEM.REFVOL5:
                    // Follows the VOL1 rule: the leading -1 entry makes the default index 0.
                    long r5 = 100000;
                    if (vt.DDRRef5[0] < 0) r5 = -1;
                    pos = vt.DDRRef5.IndexOf(r5);
                    break;
                case (int)SCROLLER_ITEM.REFVOL6:
                    pos = vt.DDRRef6ToSMBVal.IndexOf(0x0);
                    break;
                case (int)SCROLLER_ITEM.REFVOL7:
                    // 0x80 is the first byte of DDRRef7, so REFVOL7 defaults to index 0 (105000).
                    pos = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SCROLLER_ITEM.REFVOL8:
                    pos = vt.DDRRef8ToSMBVal.IndexOf(0x0);
                    break;
                case (int)SCROLLER_ITEM.REFVOL9:
                    pos = vt.DDRRef9ToSMBVal.IndexOf(0x0);
                    break;
                case (int)SCROLLER_ITEM.REFVOL10:
                    pos = vt.DDRRef10ToSMBVal.IndexOf(0x0);
                    break;
                case (int)SCROLLER_ITEM.VOLOFFSET1:
                case (int)SCROLLER_ITEM.VOLOFFSET2:
                case (int)SCROLLER_ITEM.VOLOFFSET3:
                case (int)SCROLLER_ITEM.VOLOFFSET4:
                case (int)SCROLLER_ITEM.VOLOFFSET5:
                case (int)SCROLLER_ITEM.VOLOFFSET6:
                    // All six offsets default to the index of 0 in VolOffset2, which is 0. Every
                    // offset table has the same layout, so that index fits each of them.
                    pos = vt.VolOffset2.IndexOf(0);
                    break;

            }

            return pos;
        }
        /// <summary>
        /// Reports whether table position pos is at or above the item's upper bound; for FSB,
        /// whether it lies outside 97 to 103. pos indexes a list directly, so -1 or a position past
        /// the end throws ArgumentOutOfRangeException. Items without a case, including REFVOL9 and
        /// REFVOL10, never warn.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bRet = false;
            switch (Vtype)
            {
                case (int)SCROLLER_ITEM.FSB:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        bRet = true;
                    break;
                case (int)SCROLLER_ITEM.VOL1:
                    // Vol1 starts -1, 60000, 60500, and so on, so 136000 sits at index 153, and
                    // positions 153 through 185 warn.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bRet = true;
                    break;
                case (int)SCROLLER_ITEM.VOL2:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bRet = true;
                    break;
                case (int)SCROLLER_ITEM.VOL3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bRet = true;
                    break;
                case (int)SCROLLER_ITEM.VOL4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bRet = true;
                    break;
                case (int)SCROLLER_ITEM.VOL5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bRet = true;
                    break;
                case (int)SCROLLER_ITEM.VOL6:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bRet = true;
                    break;
                case (int)SCROLLER_ITEM.REFVOL1:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bRet = true;
                    break;
                case (int)SCROLLER_ITEM.REFVOL2:
                    // With vddq at 60000, DDRRef2 first reaches 81000 at index 138 (96 lower
                    // entries plus 42 steps of 500). That position and every later one warn.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bRet = true;
                    break;
                case (int)SCROLLER_ITEM.REFVOL3:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        bRet = true;
                    break;
                case (int)SCROLLER_ITEM.REFVOL4:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bRet = true;
                    break;
                case (int)SCROLLER_ITEM.REFVOL5:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bRet = true;
                    break;
                case (int)SCROLLER_ITEM.REFVOL6:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bRet = true;
                    break;
                case (int)SCROLLER_ITEM.REFVOL7:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bRet = true;
                    break;
                case (int)SCROLLER_ITEM.REFVOL8:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bRet = true;
                    break;
                // VOLOFFSET1 and VOLOFFSET2 share VolOffset2 and its 5000 bound (index 50).
                // VOLOFFSET4 to 6 share VolOffset4 and its 20000 bound (index 200). The offset
                // tables are identical, so the table chosen does not change the answer.
                case (int)SCROLLER_ITEM.VOLOFFSET1:
                case (int)SCROLLER_ITEM.VOLOFFSET2:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bRet = true;
                    break;
                case (int)SCROLLER_ITEM.VOLOFFSET3:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bRet = true;
                    break;
                case (int)SCROLLER_ITEM.VOLOFFSET4:
                case (int)SCROLLER_ITEM.VOLOFFSET5:
                case (int)SCROLLER_ITEM.VOLOFFSET6:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bRet = true;
                    break;
            }
            return bRet;
        }

        /// <summary>
        /// Sets the first and last index of the range treated as normal for an item. For a voltage
        /// item, maxIndex is the position of the entry GetVoltageDiscount ranks first against the
        /// upper bound, with a fallback of 0 for voltages and the last index for offsets. minIndex
        /// is 0 everywhere except FSB. For a Vtype with no case, both ref arguments are left as
        /// passed in.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string tmpVol;
            double Vol;
            switch (Vtype)
            {
                case (int)SCROLLER_ITEM.FSB:
                    // FSB bounds are looked up by exact value, giving the indexes of 97 and 103.
                    // If either is missing, the range falls back to the table's first or last
                    // index.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)SCROLLER_ITEM.VOL1:
                    // The ranked entry passes through a string and a double before the cast to
                    // long; a whole number of this size survives that round trip, so IndexOf finds
                    // it. First throws on an empty table. If 136000 ranks first, maxIndex is 153.
                    tmpVol = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    Vol = Convert.ToDouble(tmpVol);
                    if (vt.Vol1.IndexOf((long)Vol) > -1)
                        maxIndex = vt.Vol1.IndexOf((long)Vol);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SCROLLER_ITEM.VOL2:
                    // Vol2 holds 121000 at index 61 (45 lower-half entries plus 16 steps of 1000),
                    // so that is maxIndex if it ranks first.
                    tmpVol = vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First().ToString();
                    Vol = Convert.ToDouble(tmpVol);
                    if (vt.Vol2.IndexOf((long)Vol) > -1)
                        maxIndex = vt.Vol2.IndexOf((long)Vol);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SCROLLER_ITEM.VOL3:
                    // Vol3 holds 116000 at index 56 (35 lower-half entries plus 21 steps).
                    tmpVol = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First().ToString();
                    Vol = Convert.ToDouble(tmpVol);
                    if (vt.Vol3.IndexOf((long)Vol) > -1)
                        maxIndex = vt.Vol3.IndexOf((long)Vol);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SCROLLER_ITEM.VOL4:
                    // Vol4 holds 131000 at index 71 (40 lower-half entries plus 31 steps).
                    tmpVol = vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First().ToString();
                    Vol = Convert.ToDouble(tmpVol);
                    if (vt.Vol4.IndexOf((long)Vol) > -1)
                        maxIndex = vt.Vol4.IndexOf((long)Vol);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SCROLLER_ITEM.VOL5:
                    // Vol5 holds 131000 at index 71 (60 lower-half entries plus 11 steps).
                    tmpVol = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First().ToString();
                    Vol = Convert.ToDouble(tmpVol);
                    if (vt.Vol5.IndexOf((long)Vol) > -1)
                        maxIndex = vt.Vol5.IndexOf((long)Vol);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SCROLLER_ITEM.VOL6:
                    // Vol6 holds 146000 at index 86 (60 lower-half entries plus 26 steps).
                    tmpVol = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First().ToString();
                    Vol = Convert.ToDouble(tmpVol);
                    if (vt.Vol6.IndexOf((long)Vol) > -1)
                        maxIndex = vt.Vol6.IndexOf((long)Vol);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SCROLLER_ITEM.REFVOL1:
                    // DDRRef holds 281000 at index 157 (126 lower-half entries plus 31 steps).
                    tmpVol = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First().ToString();
                    Vol = Convert.ToDouble(tmpVol);
                    if (vt.DDRRef.IndexOf((long)Vol) > -1)
                        maxIndex = vt.DDRRef.IndexOf((long)Vol);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SCROLLER_ITEM.REFVOL2:
                case (int)SCROLLER_ITEM.REFVOL3:
                    // REFVOL2 and REFVOL3 both use DDRRef2 and RefVol2_Upper. With vddq at 60000,
                    // 81000 sits at index 138.
                    tmpVol = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First().ToString();
                    Vol = Convert.ToDouble(tmpVol);
                    if (vt.DDRRef2.IndexOf((long)Vol) > -1)
                        maxIndex = vt.DDRRef2.IndexOf((long)Vol);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SCROLLER_ITEM.REFVOL4:
                    // DDRRef4 has the VOL4 layout, so 131000 is at index 71.
                    tmpVol = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First().ToString();
                    Vol = Convert.ToDouble(tmpVol);
                    if (vt.DDRRef4.IndexOf((long)Vol) > -1)
                        maxIndex = vt.DDRRef4.IndexOf((long)Vol);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SCROLLER_ITEM.REFVOL5:
                    // DDRRef5 matches Vol1's shape, so 136000 is at index 153.
                    tmpVol = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First().ToString();
                    Vol = Convert.ToDouble(tmpVol);
                    if (vt.DDRRef5.IndexOf((long)Vol) > -1)
                        maxIndex = vt.DDRRef5.IndexOf((long)Vol);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SCROLLER_ITEM.REFVOL6:
                    tmpVol = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First().ToString();
                    Vol = Convert.ToDouble(tmpVol);
                    if (vt.DDRRef6.IndexOf((long)Vol) > -1)
                        maxIndex = vt.DDRRef6.IndexOf((long)Vol);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SCROLLER_ITEM.REFVOL7:
                    // DDRRef7 starts at 105000, so 121000 is at index 16.
                    tmpVol = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First().ToString();
                    Vol = Convert.ToDouble(tmpVol);
                    if (vt.DDRRef7.IndexOf((long)Vol) > -1)
                        maxIndex = vt.DDRRef7.IndexOf((long)Vol);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SCROLLER_ITEM.REFVOL8:
                    // DDRRef8 holds 131000 at index 71 (45 lower-half entries plus 26 steps).
                    tmpVol = vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First().ToString();
                    Vol = Convert.ToDouble(tmpVol);
                    if (vt.DDRRef8.IndexOf((long)Vol) > -1)
                        maxIndex = vt.DDRRef8.IndexOf((long)Vol);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SCROLLER_ITEM.VOLOFFSET1:
                case (int)SCROLLER_ITEM.VOLOFFSET2:
                    // VOLOFFSET1 and VOLOFFSET2 rank VolOffset1 entries against 5000, found at
                    // index 50. Unlike the voltage items, the fallback is the last index, leaving
                    // the whole range open.
                    tmpVol = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First().ToString();
                    Vol = Convert.ToDouble(tmpVol);
                    if (vt.VolOffset1.IndexOf((long)Vol) > -1)
                        maxIndex = vt.VolOffset1.IndexOf((long)Vol);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SCROLLER_ITEM.VOLOFFSET3:
                    // 10000 sits at index 100 of VolOffset3.
                    tmpVol = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First().ToString();
                    Vol = Convert.ToDouble(tmpVol);
                    if (vt.VolOffset3.IndexOf((long)Vol) > -1)
                        maxIndex = vt.VolOffset3.IndexOf((long)Vol);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SCROLLER_ITEM.VOLOFFSET4:
                case (int)SCROLLER_ITEM.VOLOFFSET5:
                case (int)SCROLLER_ITEM.VOLOFFSET6:
                    // VOLOFFSET4 to 6 share VolOffset4 and 20000, found at index 200.
                    tmpVol = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First().ToString();
                    Vol = Convert.ToDouble(tmpVol);
                    if (vt.VolOffset4.IndexOf((long)Vol) > -1)
                        maxIndex = vt.VolOffset4.IndexOf((long)Vol);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Builds Vol1 as a -1 entry followed by 60000 to 152000 in steps of 500, 186 entries in
        /// all. The loop stops on exact equality with tMax, which works because 92000 is a multiple
        /// of 500; a start, step or maximum that skipped tMax would never stop. There is no
        /// register list, because VOL1 is set through setVol1. Each call appends, so a second call
        /// would duplicate entries, and IndexOf would keep finding the first copy.
        /// </summary>
        private void buildVolTable1()
        {
            long tStart = 60000;
            long tMax = 152000;
            long tmp = 0;
            int i = 0;
            vt.Vol1.Add(-1);
            do
            {
                tmp = tStart + 500 * i;
                vt.Vol1.Add(tmp);
                i++;
            } while (!(tmp == tMax));
        }
        /// <summary>
        /// Fills Vol2ToSMBVal and Vol2 in step, so a byte and its value share an index. The
        /// multiplication happens before the division, so each step is exactly 1000: bytes 45 down
        /// to 1 give 60000 to 104000, and bytes 128 to 223 give 105000 to 200000, 141 entries in
        /// all.
        /// </summary>
        private void buildVolTable2()
        {
            for (int i = 45; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(60000 + Math.Abs(((i - 45) * (44000) / (-44))));
            }

            for (int i = 128; i <= 223; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(105000 + Math.Abs(((i - 128) * (95000) / (95))));
            }
        }
        /// <summary>
        /// Bytes 163 down to 129 give 60000 to 94000, and bytes 0 to 105 give 95000 to 200000, each
        /// step 1000, 141 entries. Byte 128 is absent, which is why reads and writes fold 0x80 to
        /// 0.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + Math.Abs(((i - 163) * (34000) / (-34))));
            }

            for (int i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs((i * (105000) / (105))));
            }
        }
        /// <summary>
        /// Bytes 168 down to 129 give 60000 to 99000, and bytes 0 to 100 give 100000 to 200000: 141
        /// entries, with byte 0 at index 40.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs((i - 168) * (39000) / (-39)));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs((i * (100000) / (100))));
            }
        }
        /// <summary>
        /// Bytes 188 down to 129 give 60000 to 119000, and bytes 0 to 30 give 120000 to 150000, 91
        /// entries.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs((i - 188) * (59000) / (-59)));
            }

            for (int i = 0; i <= 30; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs((i * (30000) / (30))));
            }
        }
        /// <summary>
        /// Uses VOL5's lower half, with the upper half extended to byte 100 (220000), 161 entries.
        /// setVol walks this table five positions at a time.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs((i - 188) * (59000) / (-59)));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs((i * (100000) / (100))));
            }
        }
        /// <summary>
        /// Offset tables pair indexes 0 to 990 with values 0 to 99000 in steps of 100, 991 entries,
        /// and the register list simply repeats the index. The six offset builders differ only in
        /// the lists they fill.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }
        /// <summary>
        /// Uses the buildVolOffsetTable1 layout, filling the VolOffset2 lists.
        /// </summary>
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
        /// Fills the table for one SCROLLER_ITEM value. The ratio tables are built only when empty,
        /// while FSB and the fan lists are appended to on every call. Each voltage and offset table
        /// is built only when SystemInfor names the item, so an unsupported item keeps an empty
        /// table. Every voltage builder except buildRefVolTable2 appends without clearing.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SCROLLER_ITEM.GPURATIO:
                    // The GPU, ring and CPU ratio tables are filled by the CPU helper only while
                    // still empty, so repeated calls do not duplicate them.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SCROLLER_ITEM.RINGRATIO:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SCROLLER_ITEM.CPURATIO:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SCROLLER_ITEM.FSB:
                    // FSB is built on every call, without the emptiness check the ratio tables
                    // get.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SCROLLER_ITEM.VOL1:
                    // In this class, SystemInfor names VOL1 and REFVOL5 only when sMB contains
                    // "Z3", and always names VOL6 and REFVOL7. Every other voltage and offset
                    // table stays empty.
                    if (SystemInfor((int)SCROLLER_ITEM.VOL1) != "")
                        buildVolTable1();
                    break;
                case (int)SCROLLER_ITEM.VOL2:
                    if (SystemInfor((int)SCROLLER_ITEM.VOL2) != "")
                        buildVolTable2();
                    break;
                case (int)SCROLLER_ITEM.VOL3:
                    if (SystemInfor((int)SCROLLER_ITEM.VOL3) != "")
                        buildVolTable3();
                    break;
                case (int)SCROLLER_ITEM.VOL4:
                    if (SystemInfor((int)SCROLLER_ITEM.VOL4) != "")
                        buildVolTable4();
                    break;
                case (int)SCROLLER_ITEM.VOL5:
                    if (SystemInfor((int)SCROLLER_ITEM.VOL5) != "")
                        buildVolTable5();
                    break;
                case (int)SCROLLER_ITEM.VOL6:
                    if (SystemInfor((int)SCROLLER_ITEM.VOL6) != "")
                        buildVolTable6();
                    break;
                case (int)SCROLLER_ITEM.REFVOL1:
                    if (SystemInfor((int)SCROLLER_ITEM.REFVOL1) != "")
                        buildRefVolTable();
                    break;
                case (int)SCROLLER_ITEM.REFVOL2:
                    // buildRefVolTable2 reads the live VOL6 setting. If the VOL6 tables are still
                    // empty, getVol reports -1 and the builder uses 60000 as vddq.
                    if (SystemInfor((int)SCROLLER_ITEM.REFVOL2) != "")
                        buildRefVolTable2();
                    break;
                case (int)SCROLLER_ITEM.REFVOL3:
                    if (SystemInfor((int)SCROLLER_ITEM.REFVOL3) != "")
                        buildRefVolTable3();
                    break;
                case (int)SCROLLER_ITEM.REFVOL4:
                    if (SystemInfor((int)SCROLLER_ITEM.REFVOL4) != "")
                        buildRefVolTable4();
                    break;
                case (int)SCROLLER_ITEM.REFVOL5:
                    if (SystemInfor((int)SCROLLER_ITEM.REFVOL5) != "")
                        buildRefVolTable5();
                    break;
                case (int)SCROLLER_ITEM.REFVOL6:
                    if (SystemInfor((int)SCROLLER_ITEM.REFVOL6) != "")
                        buildRefVolTable6();
                    break;
                case (int)SCROLLER_ITEM.REFVOL7:
                    if (SystemInfor((int)SCROLLER_ITEM.REFVOL7) != "")
                        buildRefVolTable7();
                    break;
                case (int)SCROLLER_ITEM.REFVOL8:
                    if (SystemInfor((int)SCROLLER_ITEM.REFVOL8) != "")
                        buildRefVolTable8();
                    break;
                case (int)SCROLLER_ITEM.REFVOL9:
                    if (SystemInfor((int)SCROLLER_ITEM.REFVOL9) != "")
                        buildRefVolTable9();
                    break;
                case (int)SCROLLER_ITEM.REFVOL10:
                    if (SystemInfor((int)SCROLLER_ITEM.REFVOL10) != "")
                        buildRefVolTable10();
                    break;
                case (int)SCROLLER_ITEM.VOLOFFSET1:
                    if (SystemInfor((int)SCROLLER_ITEM.VOLOFFSET1) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SCROLLER_ITEM.VOLOFFSET2:
                    if (SystemInfor((int)SCROLLER_ITEM.VOLOFFSET2) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SCROLLER_ITEM.VOLOFFSET3:
                    if (SystemInfor((int)SCROLLER_ITEM.VOLOFFSET3) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SCROLLER_ITEM.VOLOFFSET4:
                    if (SystemInfor((int)SCROLLER_ITEM.VOLOFFSET4) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SCROLLER_ITEM.VOLOFFSET5:
                    if (SystemInfor((int)SCROLLER_ITEM.VOLOFFSET5) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SCROLLER_ITEM.VOLOFFSET6:
                    if (SystemInfor((int)SCROLLER_ITEM.VOLOFFSET6) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)SCROLLER_ITEM.HW_FANSPEED1:
                    // The fan threshold list gets 50 strings, "100 rpm" to "5000 rpm" in steps of
                    // 100.
                    string tmp;
                    for (int i = 1; i <= 50; i++)
                    {
                        tmp = (i * 100) + " rpm";
                        csFanThreshold.Add(tmp);
                    }
                    break;
                // FANCTL1 and FANCTL2 share csFanCtl, so building both appends the four
                // percentages twice.
                case (int)SCROLLER_ITEM.FANCTL1:
                case (int)SCROLLER_ITEM.FANCTL2:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Bytes 254 down to 129 give 124000 to 249000, and bytes 0 to 127 give 250000 to 377000,
        /// 254 entries in steps of 1000. Byte 128 is absent, matching the 0x80-to-0 fold.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs(((i - 254) * (125000) / (-125))));
            }

            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(((i) * (127000) / (127))));
            }
        }

        /// <summary>
        /// Builds DDRRef2 around vddq, half the current VOL6 value, in steps of 500. The lower half
        /// runs from 12000 up to vddq - 500 over bytes ZeroVoltPos down to 1. The upper half runs
        /// from vddq up to 123500 over bytes 128 upward.
        /// </summary>
        private void buildRefVolTable2()
        {
            int pos = 0;
            // pos is -1 when the VOL6 byte is not in Vol6ToSMBVal, and vddq is then 60000.
            getVol((int)SCROLLER_ITEM.VOL6, ref pos, true);
            long vddq = -1;
            if (pos >= 0)
                vddq = vt.Vol6[pos] / 2;
            else
                vddq = 60000;

            long max = vddq - 500;
            long min = 1;
            long end = 128;
            long start = vddq;
            // Clearing first makes a rebuild replace the table, so it can be re-run after VOL6
            // changes; any index taken before the rebuild may now point at a different value.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // With vddq at 60000, max is 59500 and ZeroVoltPos is (59500 - 12000) / 500 + 1 = 96,
            // so bytes 96 down to 1 get 12000 + (96 - i) * 500, ending at 59500. Bytes above 127
            // are recorded as 127; a large vddq repeats 127, and IndexOf then finds only the first
            // of them.
            int ZeroVoltPos = (int)((max - 12000) / 500) + 1;
            for (int i = ZeroVoltPos; i >= min; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(12000 + Math.Abs(((i - ZeroVoltPos) * (max - 12000) / (min - ZeroVoltPos))));
            }

            // endPoint is (123500 - 60000) / 500 + 128 = 255, so bytes 128 to 255 give 60000 to
            // 123500 in steps of 500, and a byte above 254 is recorded as 254.
            int endPoint = (int)((123500 - start) / 500) + (int)end;
            for (int i = (int)end; i <= endPoint; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(start + Math.Abs(((i - end) * (123500 - start) / (endPoint - end))));
            }
        }
        /// <summary>
        /// Fills DDRRef3 with the layout buildRefVolTable2 produces for vddq 60000, but fixed:
        /// bytes 96 down to 1 give 12000 to 59500, and bytes 128 to 255 give 60000 to 123500, with
        /// byte 255 kept as is.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs(((i - 96) * (47500) / (-95))));
            }

            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs(((i - 128) * (63500) / (127))));
            }
        }
        /// <summary>
        /// Uses the buildVolTable4 layout, filling the DDRRef4 lists.
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs((i - 168) * (39000) / (-39)));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs((i * (100000) / (100))));
            }
        }
        /// <summary>
        /// Uses the buildVolTable1 shape: -1, then 60000 to 152000 in steps of 500. REFVOL5 is
        /// written through setGTVol, so no byte list is built.
        /// </summary>
        private void buildRefVolTable5()
        {
            long tStart = 60000;
            long tMax = 152000;
            long tmp = 0;
            int i = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                tmp = tStart + 500 * i;
                vt.DDRRef5.Add(tmp);
                i++;
            } while (!(tmp == tMax));
        }
        /// <summary>
        /// Uses the VOL4 layout, filling the DDRRef6 lists.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs((i - 168) * (39000) / (-39)));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs((i * (100000) / (100))));
            }
        }
        /// <summary>
        /// Has only an upper half: bytes 128 to 163 give 105000 to 140000, 36 entries.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 128; i <= 163; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(105000 + Math.Abs(((i - 128) * (35000) / (35))));
            }
        }
        /// <summary>
        /// Bytes 173 down to 129 give 60000 to 104000, and bytes 0 to 95 give 105000 to 200000, 141
        /// entries.
        /// </summary>
        private void buildRefVolTable8()
        {
            for (int i = 173; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs((i - 173) * (44000) / (-44)));
            }

            for (int i = 0; i <= 95; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(105000 + Math.Abs((i * (95000) / (95))));
            }
        }
        /// <summary>
        /// Uses the VOL3 layout, filling the DDRRef9 lists.
        /// </summary>
        private void buildRefVolTable9()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + Math.Abs((i - 163) * (34000) / (-34)));
            }

            for (int i = 0; i <= 105; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(95000 + Math.Abs((i * (105000) / (105))));
            }
        }
        /// <summary>
        /// Bytes 138 down to 129 give 320000 to 329000, and bytes 0 to 80 give 330000 to 410000, 91
        /// entries.
        /// </summary>
        private void buildRefVolTable10()
        {
            for (int i = 138; i >= 129; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(320000 + Math.Abs((i - 138) * (9000) / (-9)));
            }

            for (int i = 0; i <= 80; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(330000 + Math.Abs((i * (80000) / (80))));
            }
        }

        /// <summary>
        /// Applies table position pos to an item. Every path indexes a vt list with pos, so pos
        /// must come from the same table, and an out-of-range value throws. Items that SystemInfor
        /// leaves empty are skipped, except for the GPIO call at the top of REFVOL1 to REFVOL3.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                #region CPU Ring Ratio
                case (int)SCROLLER_ITEM.RINGRATIO:
                    if (SystemInfor((int)SCROLLER_ITEM.RINGRATIO) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                #endregion
                case (int)SCROLLER_ITEM.VOL1:
                    #region CPU Vcore Voltage
                    if (SystemInfor((int)SCROLLER_ITEM.VOL1) != "")
                    {
                        // The core value goes to both setVol1 and setRingVol. The INI CPU key is
                        // then set to "on", so later getVol calls read it back through
                        // getVCoreOffset instead of the BIOS. Choosing the table's -1 entry passes
                        // -1 to both setters.
                        setVol1((int)vt.Vol1[pos]);
                        setRingVol((int)vt.Vol1[pos]);
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                #endregion
                #region Memoery VDIMM1 Voltage
                case (int)SCROLLER_ITEM.VOL2:
                    if (SystemInfor((int)SCROLLER_ITEM.VOL2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (vt.Vol2ToSMBVal[pos] == 0 ? (byte)0x80 : (byte)vt.Vol2ToSMBVal[pos]));
                    break;
                #endregion
                #region CPU VCCIO Voltage
                case (int)SCROLLER_ITEM.VOL3:
                    if (SystemInfor((int)SCROLLER_ITEM.VOL3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (vt.Vol3ToSMBVal[pos] == (byte)0x80 ? (byte)0x0 : (byte)vt.Vol3ToSMBVal[pos]));
                    break;
                #endregion
                #region CPU VCCSA Voltage
                case (int)SCROLLER_ITEM.VOL4:
                    if (SystemInfor((int)SCROLLER_ITEM.VOL4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (vt.Vol4ToSMBVal[pos] == (byte)0x80 ? (byte)0x0 : (byte)vt.Vol4ToSMBVal[pos]));
                    break;
                #endregion
                #region PCH Voltage
                case (int)SCROLLER_ITEM.VOL5:
                    if (SystemInfor((int)SCROLLER_ITEM.VOL5) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (vt.Vol5ToSMBVal[pos] == (byte)0x80 ? (byte)0x0 : (byte)vt.Vol5ToSMBVal[pos]));
                    break;
                #endregion
                #region CPU 1_0 Voltage
                case (int)SCROLLER_ITEM.VOL6:
                    if (SystemInfor((int)SCROLLER_ITEM.VOL6) != "")
                    {
                        int VdimmPos = 0;
                        // VOL6 is changed gradually. The present index is read back first, and an
                        // unknown byte (-1) is treated as already being at pos, which gives a
                        // single write.
                        getVol((int)SCROLLER_ITEM.VOL6, ref VdimmPos, true);
                        if (VdimmPos < 0) VdimmPos = pos;
                        // Moving up, each write advances at most five table positions until pos is
                        // reached: from index 60 to 72, the writes go to 65, 70 and 72. The loop
                        // ends because VdimmPos only moves toward pos and is capped at it; when
                        // pos equals the current index, it writes once.
                        if (pos >= VdimmPos)
                        {
                            while (true)
                            {
                                VdimmPos = pos > (VdimmPos + 5) ? (VdimmPos + 5) : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (vt.Vol6ToSMBVal[VdimmPos] == (byte)0x80 ? (byte)0x0 : (byte)vt.Vol6ToSMBVal[VdimmPos]));
                                if (pos == VdimmPos)
                                    break;
                            }
                        }
                        else
                        {
                            // Moving down mirrors this: from index 72 to 60, the writes go to 67,
                            // 62 and 60.
                            while (true)
                            {
                                VdimmPos = pos < (VdimmPos - 5) ? (VdimmPos - 5) : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (vt.Vol6ToSMBVal[VdimmPos] == (byte)0x80 ? (byte)0x0 : (byte)vt.Vol6ToSMBVal[VdimmPos]));
                                if (pos == VdimmPos)
                                    break;
                            }
                        }
                    }
                    break;
                #endregion
                #region DDR REF Voltage
                case (int)SCROLLER_ITEM.REFVOL1:
                    // The GPIO output is set before the SystemInfor check, so it happens even when
                    // REFVOL1 is not reported and no byte is written. REFVOL2 and REFVOL3 do the
                    // same.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                    if (SystemInfor((int)SCROLLER_ITEM.REFVOL1) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (vt.DDRRefToSMBVal[pos] == (byte)0x80 ? (byte)0x0 : (byte)vt.DDRRefToSMBVal[pos]));
                    break;
                case (int)SCROLLER_ITEM.REFVOL2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                    if (SystemInfor((int)SCROLLER_ITEM.REFVOL2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (vt.DDRRef2ToSMBVal[pos] == (byte)0x80 ? (byte)0x0 : (byte)vt.DDRRef2ToSMBVal[pos]));

                    break;
                case (int)SCROLLER_ITEM.REFVOL3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                    // REFVOL3 writes a DDRRef2 byte to its own address and port, matching how
                    // getVol reads it back through DDRRef2.
                    if (SystemInfor((int)SCROLLER_ITEM.REFVOL3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (vt.DDRRef2ToSMBVal[pos] == (byte)0x80 ? (byte)0x0 : (byte)vt.DDRRef2ToSMBVal[pos]));

                    break;
                case (int)SCROLLER_ITEM.REFVOL4:
                    if (SystemInfor((int)SCROLLER_ITEM.REFVOL4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (vt.DDRRef4ToSMBVal[pos] == (byte)0x80 ? (byte)0x0 : (byte)vt.DDRRef4ToSMBVal[pos]));
                    break;
                case (int)SCROLLER_ITEM.REFVOL5:
                    if (SystemInfor((int)SCROLLER_ITEM.REFVOL5) != "")
                    {
                        // The GT value goes through setGTVol, and the INI GPU key is set to "on",
                        // so later reads use getGTOffset instead of the BIOS.
                        setGTVol((int)vt.DDRRef5[pos]);
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;
                case (int)SCROLLER_ITEM.REFVOL6:
                    if (SystemInfor((int)SCROLLER_ITEM.REFVOL6) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (vt.DDRRef6ToSMBVal[pos] == (byte)0x80 ? (byte)0x0 : (byte)vt.DDRRef6ToSMBVal[pos]));

                    break;
                case (int)SCROLLER_ITEM.REFVOL7:
                    if (SystemInfor((int)SCROLLER_ITEM.REFVOL7) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (vt.DDRRef7ToSMBVal[pos] == (byte)0x80 ? (byte)0x0 : (byte)vt.DDRRef7ToSMBVal[pos]));

                    break;
                case (int)SCROLLER_ITEM.REFVOL8:
                    if (SystemInfor((int)SCROLLER_ITEM.REFVOL8) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, (vt.DDRRef8ToSMBVal[pos] == (byte)0x80 ? (byte)0x0 : (byte)vt.DDRRef8ToSMBVal[pos]));

                    break;
                case (int)SCROLLER_ITEM.REFVOL9:
                    if (SystemInfor((int)SCROLLER_ITEM.REFVOL9) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, (vt.DDRRef9ToSMBVal[pos] == (byte)0x80 ? (byte)0x0 : (byte)vt.DDRRef9ToSMBVal[pos]));

                    break;
                case (int)SCROLLER_ITEM.REFVOL10:
                    if (SystemInfor((int)SCROLLER_ITEM.REFVOL10) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, (vt.DDRRef10ToSMBVal[pos] == (byte)0x80 ? (byte)0x0 : (byte)vt.DDRRef10ToSMBVal[pos]));

                    break;
                #endregion
                #region VID Offset
                case (int)SCROLLER_ITEM.VOLOFFSET1:
                    if (SystemInfor((int)SCROLLER_ITEM.VOLOFFSET1) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SCROLLER_ITEM.VOLOFFSET2:
                    if (SystemInfor((int)SCROLLER_ITEM.VOLOFFSET2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SCROLLER_ITEM.VOLOFFSET3:
                    if (SystemInfor((int)SCROLLER_ITEM.VOLOFFSET3) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SCROLLER_ITEM.VOLOFFSET4:
                    if (SystemInfor((int)SCROLLER_ITEM.VOLOFFSET4) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SCROLLER_ITEM.VOLOFFSET5:
                    if (SystemInfor((int)SCROLLER_ITEM.VOLOFFSET5) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SCROLLER_ITEM.VOLOFFSET6:
                    if (SystemInfor((int)SCROLLER_ITEM.VOLOFFSET6) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
                    #endregion
            }
        }
        #endregion
        #region Base Function
        /// <summary>
        /// Returns a display label or flag for an item, and "" when the board does not offer it;
        /// getVol, setVol and buildTable treat "" as unsupported. Items with no case here, such as
        /// VOL2, VOL5, REFVOL1 to REFVOL4 and the six offsets, get "", so their gated reads, writes
        /// and table builds are skipped.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string str = "";
            Byte bMBDefault = 0;

            switch (info)
            {
                #region Configuration
                case (int)SCROLLER_ITEM.CPU_SOCKET:
                    str = "Intel";
                    break;
                case (int)SCROLLER_ITEM.MAINBOARD:
                    str = sMB;
                    break;
                case (int)SCROLLER_ITEM.I2C:
                    str = "Intel";
                    break;
                case (int)SCROLLER_ITEM.MONITOR:
                    str = sMB;
                    break;
                case (int)SCROLLER_ITEM.AIBOX:
                    str = "Nuvoton";
                    break;
                case (int)SCROLLER_ITEM.HW_MONITOR:
                    str = GetSuperIO();
                    break;
                #endregion
                #region OverClock Hardware Monitor
                case (int)SCROLLER_ITEM.RINGRATIO:
                    // The ring ratio is reported as unavailable whenever CPU.LockMailBox() returns
                    // true.
                    str = CPU.LockMailBox() == true ? "" : "Ring Ratio";
                    break;
                case (int)SCROLLER_ITEM.CPURATIO:
                    str = "CPU Ratio";
                    break;
                case (int)SCROLLER_ITEM.BCLK:
                    str = "1";
                    break;
                case (int)SCROLLER_ITEM.VCCIO:
                    str = "1";
                    break;
                case (int)SCROLLER_ITEM.FSB:
                    // FSB, VOL1, REFVOL5 and SMART_SETTING2 are offered only when the board name
                    // in sMB contains "Z3".
                    str = sMB.Contains("Z3") ? "Base Clock (MHz)" : "";
                    break;
                case (int)SCROLLER_ITEM.CPU_PLL:
                    str = "1";
                    break;
                case (int)SCROLLER_ITEM.DRAM_REF:
                    str = "1";
                    break;
                case (int)SCROLLER_ITEM.VOL1:
                    str = sMB.Contains("Z3") ? "CPU Core voltage" : "";
                    break;
                case (int)SCROLLER_ITEM.VOL3:
                    str = "";
                    break;
                case (int)SCROLLER_ITEM.VOL4:
                    str = "";
                    break;
                case (int)SCROLLER_ITEM.VOL6:
                    str = "DRAM voltage";
                    break;
                case (int)SCROLLER_ITEM.DDRREFVOL:
                    str = "DDR VREF";
                    break;
                case (int)SCROLLER_ITEM.REFVOL5:
                    str = sMB.Contains("Z3") ? "GT voltage" : "";
                    break;
                case (int)SCROLLER_ITEM.REFVOL7:
                    str = "PCH voltage";
                    break;
                #endregion
                #region Monitor Hardware Monitor
                case (int)SCROLLER_ITEM.HW_VCORE:
                    str = "";
                    break;
                case (int)SCROLLER_ITEM.HW_VDIMM1:
                    str = "DRAM voltage";
                    break;
                case (int)SCROLLER_ITEM.HW_VDIMM2:
                    str = "CPU IO voltage";
                    break;
                case (int)SCROLLER_ITEM.HW_VSA:
                    str = "CPU SA voltage";
                    break;
                case (int)SCROLLER_ITEM.HW_VIO:
                    str = "PCH voltage";
                    break;
                #endregion
                #region Fan Control
                case (int)SCROLLER_ITEM.HW_FANSPEED1:
                    str = "CPU fan 1";
                    break;
                case (int)SCROLLER_ITEM.HW_FANSPEED3:
                    // With bAIO set, both system fan entries are hidden.
                    str = MOTHERBOARD_VARIABLE.bAIO ? "" : "SYS fan 1";
                    break;
                case (int)SCROLLER_ITEM.HW_FANSPEED4:
                    str = MOTHERBOARD_VARIABLE.bAIO ? "" : "SYS fan 2";
                    break;
                #endregion
                #region CPU Smart
                case (int)SCROLLER_ITEM.CPUSMART:
                    str = "1";
                    break;
                case (int)SCROLLER_ITEM.CPUSMARTTABLE:
                    str = "";
                    break;
                case (int)SCROLLER_ITEM.SMART_SETTING1:
                    str = "1";
                    break;
                case (int)SCROLLER_ITEM.SMART_SETTING2:
                    str = sMB.Contains("Z3") ? "1" : "";
                    break;
                #endregion
                #region VRM/PCH/Integrated/VDDQ Thermal Sensor
                case (int)SCROLLER_ITEM.AI_CPU_DEVICE:
                    str = "CPU";
                    break;
                case (int)SCROLLER_ITEM.AI_CPU_SENSOR:
                    str = "CPU socket";
                    break;
                case (int)SCROLLER_ITEM.AI_MAINBOARD:
                    str = "System";
                    break;
                case (int)SCROLLER_ITEM.AIBOXTABLE:
                    str = "";
                    break;
                #endregion
                #region Audio Codec
                case (int)SCROLLER_ITEM.CODEC:
                    str = "Realtek";
                    break;
                case (int)SCROLLER_ITEM.CODECTABLE:
                    str = "";
                    break;
                case (int)SCROLLER_ITEM.AUDIOCODEC:
                    str = "Realtek";
                    break;
                #endregion
                #region Function Control
                case (int)SCROLLER_ITEM.FREEZE_CPURATIO:
                    str = "1";
                    break;
                case (int)SCROLLER_ITEM.NEW_PROFILE:
                    // NEW_PROFILE is enabled when bit 7 of get_NewBios is set; 0x80 shifted right
                    // by 7 is 1. Convert.ToByte throws if the value is above 255.
                    bMBDefault = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    if ((bMBDefault >> 7) == 0x1)
                        str = "1";
                    break;
                case (int)SCROLLER_ITEM.M2_FEATURE:
                    bMBDefault = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // M2_FEATURE keeps only bit 6 (mask 64) and shifts it down, so 0x40 or 0xC0
                    // gives "1" and 0x80 gives "".
                    bMBDefault = (Byte)(bMBDefault & 64);
                    if ((bMBDefault >> 6) == 0x1)
                        str = "1";
                    break;
                    #endregion
            }
            return str;
        }

        /// <summary>
        /// Returns the on-screen name for an item, mostly localised through
        /// Application.Current.FindResource, which throws if a key is missing. Where an item
        /// appears in both this method and SystemInfor, the hiding conditions are the same; items
        /// without a case return "".
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string str = "";
            switch (info)
            {
                case (int)SCROLLER_ITEM.RINGRATIO:
                    str = CPU.LockMailBox() == true ? "" : (string)System.Windows.Application.Current.FindResource("m_Ringratio");
                    break;
                case (int)SCROLLER_ITEM.VOL1:
                    str = sMB.Contains("Z3") ? (string)System.Windows.Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case (int)SCROLLER_ITEM.VOL3:
                    str = "";
                    break;
                case (int)SCROLLER_ITEM.VOL4:
                    str = "";
                    break;
                case (int)SCROLLER_ITEM.VOL6:
                    str = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SCROLLER_ITEM.DDRREFVOL:
                    str = "DDR VREF";
                    break;
                case (int)SCROLLER_ITEM.REFVOL5:
                    str = sMB.Contains("Z3") ? (string)System.Windows.Application.Current.FindResource("m_GT_V") : "";
                    break;
                case (int)SCROLLER_ITEM.REFVOL7:
                    str = (string)System.Windows.Application.Current.FindResource("m_PCH_V");
                    break;
                #region Monitor Hardware Monitor
                case (int)SCROLLER_ITEM.HW_VDIMM1:
                    str = (string)System.Windows.Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SCROLLER_ITEM.HW_VDIMM2:
                    str = (string)System.Windows.Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SCROLLER_ITEM.HW_VSA:
                    str = (string)System.Windows.Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SCROLLER_ITEM.HW_VIO:
                    str = (string)System.Windows.Application.Current.FindResource("m_PCH_V");
                    break;
                #endregion
                #region Fan Control
                case (int)SCROLLER_ITEM.HW_FANSPEED1:
                    str = "CPU fan 1";
                    break;
                case (int)SCROLLER_ITEM.HW_FANSPEED3:
                    str = MOTHERBOARD_VARIABLE.bAIO ? "" : "SYS fan 1";
                    break;
                case (int)SCROLLER_ITEM.HW_FANSPEED4:
                    str = MOTHERBOARD_VARIABLE.bAIO ? "" : "SYS fan 2";
                    break;
                #endregion
                #region VRM/PCH/Integrated/VDDQ Thermal Sensor
                case (int)SCROLLER_ITEM.AI_CPU_DEVICE:
                    // AI_CPU_DEVICE is named "CPU core" here but "CPU" in SystemInfor.
                    str = "CPU core";
                    break;
                case (int)SCROLLER_ITEM.AI_CPU_SENSOR:
                    str = "CPU socket";
                    break;
                case (int)SCROLLER_ITEM.AI_MAINBOARD:
                    str = (string)System.Windows.Application.Current.FindResource("m_SYS");
                    break;
                    #endregion
            }
            return str;
        }
        #endregion
        /// <summary>
        /// Sensor ids passed to hw_GetnVolt, numbered consecutively from 15300000, a range separate
        /// from SCROLLER_ITEM's values that start at 15200000.
        /// </summary>
        public static class HW_EVENT_ACTIVE
        {
            public const int HW_VCCCORE = 15300000;
            public const int HW_VDIMM1 = 15300001;
            public const int HW_VDIMM2 = 15300002;
            public const int HW_VSA = 15300003;
            public const int HW_VIO = 15300004;
        }
        /// <summary>
        /// Item ids for every switch in this class. Only the first member has an explicit value and
        /// the rest count up by one, so inserting or reordering a member changes the number of
        /// every later member. VOLOFFSET4 to 6 come first (15200000 to 15200002), and VOLOFFSET1 to
        /// 3 follow REFVOL10 (15200023 to 15200025).
        /// </summary>
        public enum SCROLLER_ITEM
        {
            VOLOFFSET4 = 15200000,
            VOLOFFSET5,
            VOLOFFSET6,
            GPURATIO,
            RINGRATIO,
            CPURATIO,
            FSB,
            VOL1,
            VOL2,
            VOL3,
            VOL4,
            VOL5,
            VOL6,
            REFVOL1,
            REFVOL2,
            REFVOL3,
            REFVOL4,
            REFVOL5,
            REFVOL6,
            REFVOL7,
            REFVOL8,
            REFVOL9,
            REFVOL10,
            VOLOFFSET1,
            VOLOFFSET2,
            VOLOFFSET3,
            HW_FANSPEED1,
            FANCTL1,
            FANCTL2,
            CPU_SOCKET,
            MAINBOARD,
            I2C,
            MONITOR,
            AIBOX,
            HW_MONITOR,
            BCLK,
            VCCIO,
            CPU_PLL,
            DRAM_REF,
            DDRREFVOL,
            HW_VCORE,
            HW_VDIMM1,
            HW_VDIMM2,
            HW_VSA,
            HW_VIO,
            HW_FANSPEED3,
            HW_FANSPEED4,
            CPUSMART,
            CPUSMARTTABLE,
            SMART_SETTING1,
            SMART_SETTING2,
            AI_CPU_DEVICE,
            AI_CPU_SENSOR,
            AI_MAINBOARD,
            AIBOXTABLE,
            CODEC,
            CODECTABLE,
            AUDIOCODEC,
            FREEZE_CPURATIO,
            NEW_PROFILE,
            M2_FEATURE,
            HW_VPCH,
            NOTEBOOK_VDIMM
        }
    }
}
