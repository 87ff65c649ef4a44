/*
 * Exposes one mainboard's adjustable and monitored voltages to the rest of the program by item id.
 * It keeps position tables in vt that map a list position to a register code and to a voltage, in
 * units of 100000 per volt. The constructor fills those tables through buildTable. SystemInfor is
 * the gate used everywhere: an item whose SystemInfor string is empty gets no table and is skipped
 * by getVol and setVol. getVol turns a register byte, BIOS setting or sensor reading into a
 * position (through pos1) and a voltage, caching it in the m_ fields; setVol takes a position and
 * writes the matching code back, and getVolDefault, IsWarningLevel and getWarningLevel answer
 * questions about the same tables by position.
 */
using CommandCenter.Class;
using CommandCenter.CPU;
using CommandCenter.MB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CommandCenter.MB.Z270
{
    /// <summary>
    /// Every public method here overrides Mainboard. The vt tables, the m_ cache fields, sMB,
    /// read_INI and the fan lists are inherited rather than declared in this class.
    /// </summary>
    class MS7A72_1 : Mainboard
    {
        /// <summary>
        /// Register address and port pairs for each adjustable rail. The literal arguments to
        /// ByteRead and ByteWrite in getVol and setVol use the same pairs; for example, VOL2 is
        /// 0x20 port 0x01, read by item 7. Several members share a value, so converting a value
        /// back to a name yields only one of them.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,

            /// <summary>
            /// VOL1 and REFVOL5 carry port 0xFF. Their items, 6 and 21, are the two that getVol and
            /// setVol handle through BIOS settings and helper methods instead of ByteRead and
            /// ByteWrite.
            /// </summary>
            VOL1_SLV = 0x8A,
            VOL1_PORT = 0xFF,

            VOL2_SLV = 0x20,
            VOL2_PORT = 0x01,

            VOL3_SLV = 0x20,
            VOL3_PORT = 0x2,

            VOL4_SLV = 0x2A,
            VOL4_PORT = 0x02,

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

            REFVOL5_SLV = 0x8A,
            REFVOL5_PORT = 0xFF,

            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 0x3,

            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x2,

            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x3,

            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 0x3,

            /// <summary>
            /// REFVOL10 names the same pair as VOL6, and REFVOL9 the same as REFVOL6, so each of
            /// those item pairs reads a single register.
            /// </summary>
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 0x1,

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }

        /// <summary>
        /// Warning limits in the units of the vt tables: voltages use 100000 per volt, so 136000 is
        /// 1.36, and FSB uses the raw vt.FSB numbers. For voltage items only the _Upper members are
        /// compared. A position warns when its table value is at or above the limit.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /** FSB Range 97~103 **/
            FSB_Upper = 103,
            /// <summary>
            /// FSB is the only item whose lower bound is compared. IsWarningLevel flags values
            /// below 97 or above 103, so both ends pass. getWarningLevel uses the positions of
            /// these exact two values in vt.FSB as its window.
            /// </summary>
            FSB_Lower = 97,

            /** Voltage 1 **/
            Vol1_Upper = 136000,
            Vol1_Lower = 0,

            /** Voltage 2 **/
            Vol2_Upper = 121000,
            Vol2_Lower = 0,

            /** Voltage 3 **/
            Vol3_Upper = 116000,
            Vol3_Lower = 0,

            /** Voltage 4 **/
            Vol4_Upper = 131000,
            Vol4_Lower = 0,

            /** Voltage 5 **/
            Vol5_Upper = 131000,
            Vol5_Lower = 0,

            /** Voltage 6 **/
            Vol6_Upper = 141000,
            Vol6_Lower = 0,

            /** Voltage Reference **/
            RefVol_Upper = 281000,
            RefVol_Lower = 0,

            /// <summary>
            /// Items 18 and 19 both use this limit because they share the DDRRef2 table.
            /// </summary>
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

            /** Voltage Offset **/
            VolOffset1_Upper = 5000,
            VolOffset1_Lower = 0,

            /// <summary>
            /// Items 27 and 28 are checked against this limit. 5000 is offset position 50, which
            /// getVol reports as 0.05.
            /// </summary>
            VolOffset2_Upper = 5000,
            VolOffset2_Lower = 0,

            VolOffset3_Upper = 10000,
            VolOffset3_Lower = 0,

            /// <summary>
            /// Items 30 to 32 use this limit. 20000 is offset position 200, reported as 0.2.
            /// </summary>
            VolOffset4_Upper = 20000,
            VolOffset4_Lower = 0,

            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 0,

            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 0
        }

        /// <summary>
        /// Loads the settings file that stores the CPU and GPU voltage flags and the ring ratio,
        /// then builds tables for ids 0 through 31. Parallel.For excludes its upper bound, so ids
        /// 32, 33, 59 and 60, which buildTable also handles, are not built here.
        /// </summary>
        public MS7A72_1()
        {
            // The path is a plain concatenation, so strWindir must already end with a path
            // separator.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            // Ids run concurrently and in no fixed order, and each id appends only to its own vt
            // lists. A builder that reads another table, as buildRefVolTable2 reads vt.Vol6,
            // cannot count on that table being filled yet.
            Parallel.For(0, 32, i =>
            {
                // The id is cast to SYSTEMINFOR only to label the log line.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            }); // Parallel.For
        }

        #region getVol
        /// <summary>
        /// Returns item Vol's voltage as its stored value divided by 100000 and reports the table
        /// position through pos1. With bHWAction false nothing is read: the cached m_ field is
        /// returned and pos1 stays 0. With it true, supported items are re-read from a register,
        /// the BIOS or a sensor, and the cache is updated. Unknown ids return 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float a = 0f;
            byte b;
            List<string> error = new List<string>();
            string sValue = "";
            bool blOut = false;

            // pos1 is also 0 for unsupported items, so 0 alone does not show that a read happened.
            // For register items, a code that is not in the table sets it to -1 through IndexOf.
            pos1 = 0;

            a = 0;

            switch (Vol)
            {
                // Ring ratio. Unlike the other cases, the value handed back is the position
                // itself, so a position of 12 returns 0.00012 after the final division, and 0 when
                // bHWAction is false.
                case 3:
                    if (bHWAction)
                    {
                        if (SystemInfor(3) != "")
                        {
                            // A non-blank stored value takes precedence over the BIOS. It goes
                            // through Convert.ToInt16, which throws on text that is not a whole
                            // number, and that exception is not caught here.
                            sValue = read_INI.IniReadValue("VOL", "Ring");
                            if (string.IsNullOrWhiteSpace(sValue))
                            {
                                // blOut reports whether the BIOS lookup found the setting. A
                                // failed lookup, or a string StringToInt cannot parse, sets a to
                                // -1, which then matches no ring table position.
                                sValue = Class_MSIBIOSDataService.GetBIOS(ref error, "Ring Ratio", ref blOut);
                                if (blOut)
                                {
                                    try
                                    {
                                        a = Class_LogMessage.StringToInt(sValue);
                                    }
                                    catch (System.Exception)
                                    {
                                        a = -1;
                                    }
                                }
                                else
                                {
                                    a = -1;
                                }
                            }
                            else a = Convert.ToInt16(sValue);

                            // IndexOf gives -1 when the ratio is not in vt.RingRatio.
                            pos1 = vt.RingRatio.IndexOf(a);
                        }
                    }
                    a = pos1;
                    break;
                // Core voltage. When read from hardware, the value comes from BIOS settings or
                // getVCoreOffset and never from a register.
                case 6:
                    if (bHWAction)
                    {
                        if (SystemInfor(6) != "")
                        {
                            // setVol case 6 writes "on" here after applying a core voltage. From
                            // then on the BIOS value is ignored and getVCoreOffset supplies the
                            // value.
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                sValue = Class_MSIBIOSDataService.GetBIOS(ref error, "CPU Core Voltage", ref blOut);
                                if (!blOut)
                                {
                                    // Fallback lookup: the key carries a trailing space and is
                                    // searched under "Overclocking". Both lookups report success
                                    // through blOut.
                                    sValue = Class_MSIBIOSDataService.GetBIOSC(ref error, "CPU Core Voltage ", "Overclocking", ref blOut);
                                }

                                if (blOut)
                                {
                                    try
                                    {
                                        int ivalue = (int)(Class_LogMessage.StringToInt(sValue));
                                        // A positive BIOS value is scaled by 100 into table units;
                                        // for example, 1250 becomes 125000, which is returned as
                                        // 1.25. Zero, a negative value or an unparsable string
                                        // falls back to getVCoreOffset.
                                        m_Vol1 = (ivalue > 0) ? ivalue * 100 : getVCoreOffset();
                                    }
                                    catch (System.Exception e)
                                    {
                                        m_Vol1 = getVCoreOffset();
                                    }
                                }
                                else m_Vol1 = getVCoreOffset();
                            }
                            else m_Vol1 = getVCoreOffset();

                            // Snaps the value to the table entry that sorts first by
                            // GetVoltageDiscount against m_Vol1. OrderBy is stable, so ties go to
                            // the earlier position, and First throws if vt.Vol1 is empty. The
                            // cache is then overwritten with that table value.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count) m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    // The same return serves fresh and cached calls; for a cached call it is
                    // whatever the last hardware read or the base class left in m_Vol1.
                    a = m_Vol1;
                    break;
                case 7:
                    if (bHWAction)
                    {
                        if (SystemInfor(7) != "")
                        {
                            // The byte is a register code, not a voltage. Convert.ToByte throws if
                            // ByteRead returns something outside 0 to 255.
                            b = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x1));
                            // The Vol2 code list contains 128 but not 0, so a read of 0 is treated
                            // as 128; lists that contain 0 but not 128 do the reverse, as in the
                            // next case. Example: 0 becomes 128, found at position 45, which holds
                            // 105000 and returns 1.05.
                            if (b == 0) b = 128;
                            pos1 = vt.Vol2ToSMBVal.IndexOf(b);
                            // A code missing from the list leaves pos1 at -1 and keeps the
                            // previous m_Vol2.
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count()) m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    a = m_Vol2;
                    break;
                case 8:
                    if (bHWAction)
                    {
                        if (SystemInfor(8) != "")
                        {
                            // Vol3 contains 0 but not 128, so 128 is folded to 0. That code sits
                            // at position 35 with 95000, returned as 0.95.
                            b = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x2));
                            if (b == 128) b = 0;
                            pos1 = vt.Vol3ToSMBVal.IndexOf(b);
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count()) m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    a = m_Vol3;
                    break;
                case 9:
                    if (bHWAction)
                    {
                        if (SystemInfor(9) != "")
                        {
                            b = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x2));
                            if (b == 128) b = 0;
                            pos1 = vt.Vol4ToSMBVal.IndexOf(b);
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    a = m_Vol4;
                    break;
                case 10:
                    if (bHWAction)
                    {
                        if (SystemInfor(10) != "")
                        {
                            b = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x3));
                            if (b == 128) b = 0;
                            pos1 = vt.Vol5ToSMBVal.IndexOf(b);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    a = m_Vol5;
                    break;
                case 11:
                    if (bHWAction)
                    {
                        if (SystemInfor(11) != "")
                        {
                            // DRAM register. Code 0 becomes 128, found at position 60 with 120000,
                            // returned as 1.20. setVol case 11 and buildRefVolTable2 both call
                            // this case to learn the current DRAM position.
                            b = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x1));
                            if (b == 0) b = 128;
                            pos1 = vt.Vol6ToSMBVal.IndexOf(b);
                            if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    a = m_Vol6;
                    break;
                case 17:
                    if (bHWAction)
                    {
                        if (SystemInfor(17) != "")
                        {
                            b = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x3));
                            if (b == 128) b = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(b);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    a = m_RefVol1;
                    break;
                case 18:
                    if (bHWAction)
                    {
                        if (SystemInfor(18) != "")
                        {
                            b = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x1));
                            if (b == 0) b = 128;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(b);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }
                    a = m_RefVol2;
                    break;
                case 19:
                    if (bHWAction)
                    {
                        if (SystemInfor(19) != "")
                        {
                            b = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x2));
                            if (b == 0) b = 128;
                            // Item 19 reads its own register but looks the code up in the DDRRef2
                            // lists shared with item 18, and stores the result in m_RefVol3.
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(b);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }
                    a = m_RefVol3;
                    break;
                case 20:
                    if (bHWAction)
                    {
                        if (SystemInfor(20) != "")
                        {
                            b = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x1));
                            if (b == 128) b = 0;
                            pos1 = vt.DDRRef4ToSMBVal.IndexOf(b);
                            if (pos1 >= 0 && pos1 < vt.DDRRef4.Count()) m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }
                    a = m_RefVol4;
                    break;
                case 21:
                    if (bHWAction)
                    {
                        if (SystemInfor(21) != "")
                        {
                            // setVol case 21 writes "on" to VOL/GPU. After that the BIOS setting
                            // is skipped and getGTOffset supplies the value.
                            if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                            {

                                sValue = Class_MSIBIOSDataService.GetBIOS(ref error, "CPU GT Voltage", ref blOut);
                                if (!blOut)
                                {
                                    // Fallback lookup under "Overclocking" with a trailing-space
                                    // key and an extra "false" argument passed through to
                                    // GetBIOSC.
                                    sValue = Class_MSIBIOSDataService.GetBIOSC(ref error, "CPU GT Voltage ", "Overclocking", ref blOut, "false");
                                }

                                if (blOut)
                                {
                                    try
                                    {
                                        int ivalue = (int)Class_LogMessage.StringToInt(sValue);
                                        // Same scaling as the core voltage: a positive value times
                                        // 100, otherwise getGTOffset.
                                        m_RefVol5 = (ivalue > 0) ? ivalue * 100 : getGTOffset();
                                    }
                                    catch (System.Exception e)
                                    {
                                        m_RefVol5 = getGTOffset();
                                    }
                                }
                                else m_RefVol5 = getGTOffset();
                            }
                            else m_RefVol5 = getGTOffset();

                            // Snaps the value to the DDRRef5 entry that sorts first by
                            // GetVoltageDiscount. The -1 first entry of DDRRef5 takes part in this
                            // ordering like any other.
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count) m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    a = m_RefVol5;
                    break;
                case 22:
                    if (bHWAction)
                    {
                        if (SystemInfor(22) != "")
                        {
                            b = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x3));
                            if (b == 128) b = 0;
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(b);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count()) m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }
                    a = m_RefVol6;
                    break;
                case 23:
                    if (bHWAction)
                    {
                        if (SystemInfor(23) != "")
                        {
                            b = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x2));
                            if (b == 0) b = 128;
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(b);
                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count()) m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }
                    a = m_RefVol7;
                    break;
                case 24:
                    if (bHWAction)
                    {
                        if (SystemInfor(24) != "")
                        {
                            b = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x3));
                            if (b == 128) b = 0;
                            pos1 = vt.DDRRef8ToSMBVal.IndexOf(b);
                            if (pos1 >= 0 && pos1 < vt.DDRRef8.Count()) m_RefVol8 = vt.DDRRef8[pos1];
                        }
                    }
                    a = m_RefVol8;
                    break;
                case 25:
                    if (bHWAction)
                    {
                        if (SystemInfor(25) != "")
                        {
                            // Item 25 reads the same pair as item 22, 0x2A port 0x3, but maps the
                            // code through the DDRRef9 lists.
                            b = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x3));
                            if (b == 128) b = 0;
                            pos1 = vt.DDRRef9ToSMBVal.IndexOf(b);
                            if (pos1 >= 0 && pos1 < vt.DDRRef9.Count()) m_RefVol9 = vt.DDRRef9[pos1];
                        }
                    }
                    a = m_RefVol9;
                    break;
                case 26:
                    if (bHWAction)
                    {
                        if (SystemInfor(26) != "")
                        {
                            // Item 26 reads the DRAM pair 0x26 port 0x1 but maps the code through
                            // the DDRRef10 lists, folding 128 to 0 where case 11 folds 0 to 128.
                            b = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x1));
                            if (b == 128) b = 0;
                            pos1 = vt.DDRRef10ToSMBVal.IndexOf(b);
                            if (pos1 >= 0 && pos1 < vt.DDRRef10.Count()) m_RefVol10 = vt.DDRRef10[pos1];
                        }
                    }
                    a = m_RefVol10;
                    break;
                case 27:
                    if (bHWAction)
                    {
                        if (SystemInfor(27) != "")
                        {

                            // Items 27 to 32 take their values from getVolOffset with indices 0,
                            // 2, 1, 3, 4 and 5 in that order. setVol passes the same indices to
                            // setVolOffset, so the two mappings must change together.
                            m_VolOffset1 = getVolOffset(0);
                            // The offset is not snapped to the table. A value that is not a
                            // multiple of 100, or is above 99000, has no position and sets pos1 to
                            // -1, but the raw value is still returned.
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }
                    }
                    a = m_VolOffset1;
                    break;
                case 28:
                    if (bHWAction)
                    {
                        if (SystemInfor(28) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                    }
                    a = m_VolOffset2;
                    break;
                case 29:
                    if (bHWAction)
                    {
                        if (SystemInfor(29) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                    }
                    a = m_VolOffset3;
                    break;
                case 30:
                    if (bHWAction)
                    {
                        if (SystemInfor(30) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                    }
                    a = m_VolOffset4;
                    break;
                case 31:
                    if (bHWAction)
                    {
                        if (SystemInfor(31) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                    }
                    a = m_VolOffset5;
                    break;
                case 32:
                    if (bHWAction)
                    {
                        if (SystemInfor(32) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                    }
                    a = m_VolOffset6;
                    break;

                case 42:
                    if (bHWAction)
                    {
                        if (SystemInfor(42) != "")
                        {
                            // Sensor items 42 to 48 go through hw_GetnVolt with a fixed channel
                            // argument. Item 42 reads once and accepts any result.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        }
                    }
                    a = m_HWVol1 * 100;
                    break;
                case 43:
                    if (bHWAction)
                    {
                        if (SystemInfor(43) != "")
                        {
                            // Retries while the reading is zero or negative. i is checked after
                            // each read, so at most seven reads are made (i from 0 to 6), and the
                            // last value is kept even if it is still not positive.
                            int i = 0;
                            do
                            {
                                // This channel's reading is doubled before it is stored.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                                if (i > 5)
                                {
                                    break;
                                }
                                i++;
                            } while (m_HWVol2 <= 0);
                        }
                    }
                    // Sensor values are scaled by 100 before the shared division by 100000, so a
                    // stored 1200 comes back as 1.2.
                    a = m_HWVol2 * 100;
                    break;
                case 44:
                    if (bHWAction)
                    {
                        if (SystemInfor(44) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (i > 5)
                                {
                                    break;
                                }
                                i++;
                            } while (m_HWVol3 <= 0);
                        }
                    }
                    a = m_HWVol3 * 100;
                    break;
                case 45:
                    if (bHWAction)
                    {
                        if (SystemInfor(45) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                                if (i > 5)
                                {
                                    break;
                                }
                                i++;
                            } while (m_HWVol4 <= 0);
                        }
                    }
                    a = m_HWVol4 * 100;
                    break;
                case 46:
                    if (bHWAction)
                    {
                        if (SystemInfor(46) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                                if (i > 5)
                                {
                                    break;
                                }
                                i++;
                            } while (m_HWVol5 <= 0);
                        }
                    }
                    a = m_HWVol5 * 100;
                    break;

                case 47:
                    if (bHWAction)
                    {
                        if (SystemInfor(47) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (i > 5)
                                {
                                    break;
                                }
                                i++;
                            } while (m_HWVol6 <= 0);
                        }
                    }
                    a = m_HWVol6 * 100;
                    break;
                case 48:
                    if (bHWAction)
                    {
                        if (SystemInfor(48) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (i > 5)
                                {
                                    break;
                                }
                                i++;
                            } while (m_HWVol7 <= 0);
                        }
                    }
                    a = m_HWVol7 * 100;
                    break;
            }//switch

            // Every case ends here; table and cache values are in units of 100000 per volt.
            float result = a / 100000;
            return result;
        }
        #endregion

        #region getVolDefault
        /// <summary>
        /// Returns the table position each item starts from. It returns -1 for ids with no case and
        /// when the default value is missing from its table. For register items the default is the
        /// position of code 0 or 128, whichever that table holds.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double result = -1;

            switch (Vol)
            {
                case 3:
                    result = 0;
                    break;

                case 4:
                    int idx = 0;
                    int maxIdx = 0;
                    // idx receives a ratio from the CPU service, and its position in vt.Multiplier
                    // is returned; IndexOf gives -1 when the ratio is absent.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref idx, ref maxIdx);
                    result = (float)(vt.Multiplier.IndexOf((float)idx)); 
                    break;

                case 0:
                    if (SystemInfor(1) != "")
                    {
                        int value = 0;
                        // Reads a value from a fixed memory address and returns its position in
                        // vt.GPURatio. SystemInfor(1) always returns "1", so this read always
                        // runs.
                        value = Class_PELRAVELCommService.readMemory(0xFED15998);
                        result = Convert.ToDouble(vt.GPURatio.IndexOf(value));
                    }
                    break;

                case 6:
                    int f = 120000;
                    // buildVolTable1 always puts -1 first, so vt.Vol1[0] is negative and the
                    // default becomes position 0, the -1 entry. The position of 120000 (position
                    // 121) is used only when no such entry exists. Indexing [0] throws when the
                    // table was never built.
                    if (vt.Vol1[0] < 0) f = -1;
                    result = vt.Vol1.IndexOf(f);
                    break;

                case 7:
                    // Code 128 is position 45 of Vol2, which holds 1.05.
                    result = vt.Vol2ToSMBVal.IndexOf(128);
                    break;

                case 8:
                    // Code 0 is position 35 of Vol3 (0.95). Items 9 and 10 below resolve to
                    // positions 40 (1.00) and 60 (1.20).
                    result = vt.Vol3ToSMBVal.IndexOf(0);
                    break;

                case 9:
                    result = vt.Vol4ToSMBVal.IndexOf(0);
                    break;

                case 10:
                    result = vt.Vol5ToSMBVal.IndexOf(0);
                    break;

                case 11:
                    // Code 128 is position 60 of Vol6, which holds 1.20.
                    result = vt.Vol6ToSMBVal.IndexOf(128);
                    break;

                case 17:
                    // Code 0 comes after the 126 entries for codes 254 to 129, so the default is
                    // position 126, holding 250000.
                    result = vt.DDRRefToSMBVal.IndexOf(0);
                    break;

                case 18:
                case 19:
                    // Both items use the DDRRef2 code list.
                    result = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;

                case 20:
                    result = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;

                case 21:
                    long g = 100000;
                    // Same sentinel rule as item 6: DDRRef5 starts with -1, so the default is
                    // position 0 rather than the position of 100000.
                    if (vt.DDRRef5[0] < 0) g = -1;
                    result = vt.DDRRef5.IndexOf(g);
                    break;

                case 22:
                    result = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;

                case 23:
                    result = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;

                case 24:
                    result = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;

                case 25:
                    result = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;

                case 26:
                    result = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;

                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                    // All six offset items use VolOffset2's position for 0. That is position 0,
                    // since every offset table starts at 0.
                    result = vt.VolOffset2.IndexOf(0);
                    break;
            }

            return result;
        }
        #endregion

        #region IsWarningLevel
        /// <summary>
        /// Reports whether position pos of item Vtype is at or beyond its warning limit. pos must
        /// be a valid index into that item's table, and ids without a case return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bresult = false;

            switch (Vtype)
            {
                case 5:
                    // FSB warns on either side of the 97 to 103 window.
                    if (vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper
                        || vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower)
                    {
                        bresult = true;
                    }
                    break;

                case 6:
                    // Reaching the limit exactly already warns: Vol1 position 153 holds 136000 and
                    // returns true, while position 152 holds 135500 and returns false.
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                    {
                        bresult = true;
                    }
                    break;
                case 7:
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                    {
                        bresult = true;
                    }
                    break;
                case 8:
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                    {
                        bresult = true;
                    }
                    break;
                case 9:
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                    {
                        bresult = true;
                    }
                    break;
                case 10:
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                    {
                        bresult = true;
                    }
                    break;
                case 11:
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                    {
                        bresult = true;
                    }
                    break;
                case 17:
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                    {
                        bresult = true;
                    }
                    break;
                case 18:
                case 19:
                    // Items 18 and 19 share the DDRRef2 table and its 81000 limit.
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper)
                    {
                        bresult = true;
                    }
                    break;
                case 20:
                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper)
                    {
                        bresult = true;
                    }
                    break;
                case 21:
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                    {
                        bresult = true;
                    }
                    break;
                case 22:
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper)
                    {
                        bresult = true;
                    }
                    break;
                case 23:
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper)
                    {
                        bresult = true;
                    }
                    break;
                case 24:
                    if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper)
                    {
                        bresult = true;
                    }
                    break;

                case 27:
                case 28:
                    // Offsets of 5000 or more warn, which is position 50 and up.
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                    {
                        bresult = true;
                    }
                    break;

                case 29:
                    // Item 29 warns from position 100, which holds 10000.
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                    {
                        bresult = true;
                    }
                    break;

                case 30:
                case 31:
                case 32:
                    // Items 30 to 32 warn from position 200, which holds 20000.
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                    {
                        bresult = true;
                    }
                    break;
            }

            return bresult;
        }
        #endregion

        #region getWarningLevel
        /// <summary>
        /// Sets the allowed position window for item Vtype. minIndex is the first position, and
        /// maxIndex is the position of the table entry that sorts first by GetVoltageDiscount
        /// against the upper limit. Ids without a case leave both references as they came in.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string a;
            int idx;

            switch (Vtype)
            {
                case 5:
                    // When 97 or 103 is not in vt.FSB, the window falls back to the first or last
                    // position.
                    minIndex = ((vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower)) > -1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = ((vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper)) > -1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;

                case 6:
                    bool blFirstMax = true;
                    a = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    idx = (int)Convert.ToDouble(a);

                    // IndexOf returns the first occurrence of the chosen value. A miss falls back
                    // to position 0 here, while the offset items below fall back to the last
                    // position.
                    if (vt.Vol1.IndexOf(idx) > -1) maxIndex = vt.Vol1.IndexOf(idx);
                    else maxIndex = 0;
                    blFirstMax = false;


                    minIndex = 0;
                    break;

                case 7:
                    blFirstMax = true;
                    // In Vol2 the exact limit 121000 sits at position 61.
                    int idx2 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(idx2) > -1) maxIndex = vt.Vol2.IndexOf(idx2);
                    else maxIndex = 0;
                    blFirstMax = false;

                    minIndex = 0;
                    break;

                case 8:
                    blFirstMax = true;
                    int idx3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(idx3) > -1) maxIndex = vt.Vol3.IndexOf(idx3);
                    else maxIndex = 0;
                    blFirstMax = false;
                    minIndex = 0;
                    break;

                case 9:
                    blFirstMax = true;
                    int idx4 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(idx4) > -1) maxIndex = vt.Vol4.IndexOf(idx4);
                    else maxIndex = 0;
                    blFirstMax = false;
                    minIndex = 0;
                    break;

                case 10:
                    blFirstMax = true;
                    int idx5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(idx5) > -1) maxIndex = vt.Vol5.IndexOf(idx5);
                    else maxIndex = 0;
                    blFirstMax = false;
                    minIndex = 0;
                    break;

                case 11:
                    blFirstMax = true;
                    int idx6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(idx6) > -1) maxIndex = vt.Vol6.IndexOf(idx6);
                    else maxIndex = 0;
                    blFirstMax = false;
                    minIndex = 0;
                    break;

                case 17:
                    blFirstMax = true;
                    int idx7 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(idx7) > -1) maxIndex = vt.DDRRef.IndexOf(idx7);
                    else maxIndex = 0;
                    blFirstMax = false;
                    minIndex = 0;
                    break;

                case 18:
                case 19:
                    blFirstMax = true;
                    int idx8 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(idx8) > -1) maxIndex = vt.DDRRef2.IndexOf(idx8);
                    else maxIndex = 0;
                    blFirstMax = false;
                    minIndex = 0;
                    break;

                case 20:
                    blFirstMax = true;
                    int idx9 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(idx9) > -1) maxIndex = vt.DDRRef4.IndexOf(idx9);
                    else maxIndex = 0;
                    blFirstMax = false;
                    minIndex = 0;
                    break;

                case 21:
                    blFirstMax = true;
                    int idx10 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(idx10) > -1) maxIndex = vt.DDRRef5.IndexOf(idx10);
                    else maxIndex = 0;
                    blFirstMax = false;
                    minIndex = 0;
                    break;

                case 22:
                    blFirstMax = true;
                    int idx11 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(idx11) > -1) maxIndex = vt.DDRRef6.IndexOf(idx11);
                    else maxIndex = 0;
                    blFirstMax = false;
                    minIndex = 0;
                    break;

                case 23:
                    blFirstMax = true;
                    int idx12 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(idx12) > -1) maxIndex = vt.DDRRef7.IndexOf(idx12);
                    else maxIndex = 0;
                    blFirstMax = false;
                    minIndex = 0;
                    break;

                case 24:
                    blFirstMax = true;
                    int idx13 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();

                    if (vt.DDRRef8.IndexOf(idx13) > -1) maxIndex = vt.DDRRef8.IndexOf(idx13);
                    else maxIndex = 0;
                    blFirstMax = false;
                    minIndex = 0;
                    break;

                case 27:
                case 28:
                    blFirstMax = true;
                    // Items 27 and 28 are windowed on VolOffset1 and its limit, while
                    // IsWarningLevel checks them against VolOffset2. Both tables and both limits
                    // are built the same way.
                    int idx14 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(idx14) > -1) maxIndex = vt.VolOffset1.IndexOf(idx14);
                    else maxIndex = vt.VolOffset1.Count - 1;
                    blFirstMax = false;
                    minIndex = 0;
                    break;

                case 29:
                    blFirstMax = true;
                    int idx15 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(idx15) > -1) maxIndex = vt.VolOffset3.IndexOf(idx15);
                    else maxIndex = vt.VolOffset3.Count - 1;
                    blFirstMax = false;
                    minIndex = 0;
                    break;

                case 30:
                case 31:
                case 32:
                    blFirstMax = true;
                    int idx16 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(idx16) > -1) maxIndex = vt.VolOffset4.IndexOf(idx16);
                    else maxIndex = vt.VolOffset4.Count - 1;
                    blFirstMax = false;
                    minIndex = 0;
                    break;
            }
        }
        #endregion

        #region build voltage tables
        /// <summary>
        /// Core voltage table: a -1 entry followed by 60000 to 152000 in steps of 500, 186 entries
        /// in all. Position k of 1 or more holds 60000 + 500·(k−1).
        /// </summary>
        private void buildVolTable1()
        {
            /* 0.6 ~ 1.52 */
            long start = 600 * 100;
            long end = 1520 * 100;
            long step = 0;
            int i = 0;

            vt.Vol1.Add(-1);

            // The loop stops only when step equals end exactly, so end minus start must stay a
            // multiple of 500 or the loop never ends.
            do
            {
                step = start + (500 * i);
                vt.Vol1.Add(step);
                i++;
            } while (step != end);

        }

        /// <summary>
        /// Vol2ToSMBVal holds register codes and Vol2 holds voltages, and one position indexes
        /// both. Each code therefore gets exactly one Add to each list, giving 45 + 96 = 141
        /// positions.
        /// </summary>
        private void buildVolTable2()
        {
            /* 45 ~ 1 : 0.6 ~ 1.04 */
            /* 128 ~ 223 : 1.05 ~ 2 */
            for (int i = 45; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                // The formula reduces to 60000 + (45 − i)·1000: i = 45 adds 0 and i = 1 adds
                // 44000. Math.Abs cancels the negative divisor.
                vt.Vol2.Add(60000 + Math.Abs((((long)i - 45) * 44000) / -44));
            }

            for (int i = 128; i <= 223; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                // Reduces to 105000 + (i − 128)·1000, so code 223 gives 200000.
                vt.Vol2.Add(105000 + (Math.Abs((((long)i - 128) * 95000) / 95)));
            }
        }

        /// <summary>
        /// 35 descending codes followed by 106 ascending ones, 141 positions in all. The upper
        /// segment starts at code 0, which is why reads fold 128 to 0.
        /// </summary>
        private void buildVolTable3()
        {
            /* 163 ~ 129 : 0.6 ~ 0.94 */
            /* 0 ~ 105 : 0.95 ~ 2.0 */
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                // Reduces to 60000 + (163 − i)·1000.
                vt.Vol3.Add(60000 + Math.Abs((((long)i - 163) * 34000) / -34));
            }

            for (int i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + (Math.Abs((long)i * 105000) / 105));
            }
        }

        /// <summary>
        /// 40 + 101 positions, with code 0 at position 40 holding 100000. buildRefVolTable4, 6 and
        /// 8 produce the same values in their own lists.
        /// </summary>
        private void buildVolTable4()
        {
            /* 168 ~ 129 : 0.6 ~ 0.99 */
            /* 0 ~ 100 : 1 ~ 2.0*/

            for (int i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs((((long)i - 168) * 39000) / -39));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + (Math.Abs((long)i * 100000) / 100));
            }

        }

        /// <summary>
        /// 60 + 81 positions, with code 0 at position 60 holding 120000, the default for item 10.
        /// </summary>
        private void buildVolTable5()
        {
            /* 188 ~ 129 : 0.6 ~ 1.19 */
            /* 0 ~ 80 : 1.2 ~ 2.0 */
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs((((long)i - 188) * 59000) / -59));
            }

            for (int i = 0; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + (Math.Abs((long)i * 80000) / 80));
            }

        }

        /// <summary>
        /// DRAM table: 60 + 101 positions. Code 128 is at position 60 with 120000, and the last
        /// code, 228, gives 220000.
        /// </summary>
        private void buildVolTable6()
        {
            /* 60 ~ 1 : 0.6 ~ 1.19 */
            /* 128 ~ 228 : 1.2 ~ 2.2 */
            for (int i = 60; i >= 1; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs((((long)i - 60) * 59000) / -59));
            }
            for (int i = 128; i <= 228; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + (Math.Abs((long)(((long)i - 128) * 100000) / 100)));
            }

        }

        /// <summary>
        /// Each offset table has 991 positions, where code i maps to i·100. Position and code
        /// therefore coincide, and 99000 (0.99) is the top; the other five offset builders are
        /// identical for their own lists.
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
            // 0 ~ 990 mV
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }

        private void buildVolOffsetTable3()
        {
            // 0 ~ 990 mV
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }

        private void buildVolOffsetTable4()
        {
            // 0 ~ 990 mV
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }

        private void buildVolOffsetTable5()
        {
            // 0 ~ 990 mV
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }

        private void buildVolOffsetTable6()
        {
            // 0 ~ 990 mV
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }
        #endregion

        #region buildTable
        /// <summary>
        /// Fills the tables for one item id. Voltage tables are built only when SystemInfor reports
        /// the item, and those builders append without clearing, so building an id twice doubles
        /// its lists. The CPU ratio tables use an emptiness check instead.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                // GPU Ratio Table
                case 0:
                    // The ratio tables are built only while empty; later calls keep the existing
                    // lists.
                    if (vt.GPURatio.Count == 0) CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                // Ring Ratio Table
                case 3:
                    if (vt.RingRatio.Count == 0) CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;

                // Multiplier Ratio Table 
                case 4:
                    if (vt.Multiplier.Count == 0) CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;

                case 5:
                    // The FSB list goes to the CPU helper on every call, without the emptiness
                    // check the other CPU tables use.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case 6:
                    // With the current SystemInfor answers, tables are built for ids 6 and 21 when
                    // sMB contains "Z2", and always for 7, 8, 10, 11, 23 and 24. The other voltage
                    // ids get an empty string and are skipped.
                    if (SystemInfor(6) != "") buildVolTable1();
                    break;

                case 7:
                    if (SystemInfor(7) != "") buildVolTable2();
                    break;

                case 8:
                    if (SystemInfor(8) != "") buildVolTable3();
                    break;

                case 9:
                    if (SystemInfor(9) != "") buildVolTable4();
                    break;

                case 10:
                    if (SystemInfor(10) != "") buildVolTable5();
                    break;

                case 11:
                    if (SystemInfor(11) != "") buildVolTable6();
                    break;

                case 17:
                    if (SystemInfor(17) != "") buildRefVolTable();
                    break;

                case 18:
                    if (SystemInfor(18) != "") buildRefVolTable2();
                    break;

                case 19:
                    if (SystemInfor(19) != "") buildRefVolTable3();
                    break;

                case 20:
                    if (SystemInfor(20) != "") buildRefVolTable4();
                    break;

                case 21:
                    if (SystemInfor(21) != "") buildRefVolTable5();
                    break;

                case 22:
                    if (SystemInfor(22) != "") buildRefVolTable6();
                    break;

                case 23:
                    if (SystemInfor(23) != "") buildRefVolTable7();
                    break;

                case 24:
                    if (SystemInfor(24) != "") buildRefVolTable8();
                    break;

                case 25:
                    if (SystemInfor(25) != "") buildRefVolTable9();
                    break;

                case 26:
                    if (SystemInfor(26) != "") buildRefVolTable10();
                    break;

                case 27:
                    if (SystemInfor(27) != "") buildVolOffsetTable1();
                    break;

                case 28:
                    if (SystemInfor(28) != "") buildVolOffsetTable2();
                    break;

                case 29:
                    if (SystemInfor(29) != "") buildVolOffsetTable3();
                    break;

                case 30:
                    if (SystemInfor(30) != "") buildVolOffsetTable4();
                    break;

                case 31:
                    if (SystemInfor(31) != "") buildVolOffsetTable5();
                    break;

                case 32:
                    if (SystemInfor(32) != "") buildVolOffsetTable6();
                    break;

                case 33:
                    // Fan threshold choices from "100 rpm" to "5000 rpm" in steps of 100, 50
                    // strings in all.
                    for (int i = 1; i <= 50; i++)
                    {
                        string strValue = (i * 100) + " rpm";
                        csFanThreshold.Add(strValue);
                    }
                    break;
                case 59:
                case 60:
                    // Ids 59 and 60 share this list, so building both adds the four percentages
                    // twice.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;

                // These ids have no table.
                case 1:
                    break;

                case 2:
                    break;

                case 12:
                    break;

                case 13:
                    break;

                case 14:
                    break;

                case 15:
                    break;

                case 16:
                    break;
            }
        }
        #endregion

        #region buildRefVoltages
        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000, and codes 0 to 127 give 250000 to 377000.
        /// That is 126 + 128 positions, with code 0 at position 126.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(1240 * 100 + Math.Abs((((long)i - 254) * 125000) / -125));
            }

            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(2500 * 100 + (Math.Abs((long)i * 127000) / 127));
            }
        }

        /// <summary>
        /// Builds the DDRRef2 lists around the live DRAM voltage. The lower segment runs from 12000
        /// up to half the DRAM voltage minus 500, and the upper segment from half the DRAM voltage
        /// up to 123500, both in steps of 500. It reads hardware through getVol(11), which also
        /// refreshes m_Vol6, so vt.Vol6 must already be built.
        /// </summary>
        private void buildRefVolTable2()
        {
            int VaildMark = 128;
            int a = 0;
            // a receives the DRAM position. When the register code is not in vt.Vol6 it is -1, and
            // 60000 is used as the midpoint.
            getVol(11, ref a, true);
            // Example: DRAM at position 60 holds 120000, so VaildVol is 60000.
            long VaildVol = a >= 0 ? vt.Vol6[a] / 2 : 600 * 100;

            long Vol1 = (long)(1);
            long Vol2 = (long)(120 * 100);
            long Vol3 = VaildVol - 500;
            long Vol4 = VaildVol;
            long Vol5 = (long)(1235 * 100);
            long Vol6 = (long)(128);
            int i;

            // Both lists are cleared first, so unlike the other builders this one can be rerun to
            // follow a new DRAM voltage.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // Number of lower positions. With VaildVol 60000, Vol3 is 59500 and (59500 −
            // 12000)/500 + 1 = 96, so codes 96 down to 1 are generated.
            int nDDRRef20Mark = (((int)(Vol3 - Vol2) / 500) + 1);
            int nDDRRef20Count = nDDRRef20Mark;
            for (i = nDDRRef20Count; i >= 1; i--)
            {
                // Codes above 127 are stored as 127; this happens only when the lower segment has
                // more than 127 positions.
                vt.DDRRef2ToSMBVal.Add((i > 127) ? 127 : i);
                // Because Vol1 is 1, the divisor is 1 − count. When VaildVol is a multiple of 500,
                // as half of any vt.Vol6 entry is, the expression reduces to 12000 + (count −
                // i)·500: code 96 gives 12000 and code 1 gives 59500.
                vt.DDRRef2.Add(120 * 100 + Math.Abs((((long)i - nDDRRef20Count) * (Vol3 - Vol2)) / (Vol1 - nDDRRef20Count)));
            }
            // Upper end code is (123500 − VaildVol)/500 + 128. For VaildVol 60000 that is 127 +
            // 128 = 255, giving codes 128 to 255.
            int nDDRRef21Mark = (((int)(Vol5 - Vol4) / 500) + VaildMark);
            int nDDRRef21Count = nDDRRef21Mark;
            for (i = (int)Vol6; i <= nDDRRef21Count; i++)
            {
                // Codes above 254 are stored as 254, so in the example the last two positions both
                // carry 254 and IndexOf finds the earlier one. The voltage reduces to VaildVol +
                // (i − 128)·500, ending at 123500.
                vt.DDRRef2ToSMBVal.Add((i > 254) ? 254 : i);
                vt.DDRRef2.Add(Vol4 + Math.Abs((((long)i - Vol6) * (Vol5 - Vol4)) / (nDDRRef21Mark - Vol6)));
            }
        }

        /// <summary>
        /// Fixed form of the DDRRef2 layout for a midpoint of 60000, filling DDRRef3. Codes 96 down
        /// to 1 give 12000 to 59500, and codes 128 to 255 give 60000 to 123500, with code 255 kept
        /// as is.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(120 * 100 + Math.Abs((((long)i - 96) * 47500) / -95));
            }

            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(6000 * 10 + Math.Abs((((long)i - 128) * 63500) / 127));
            }
        }

        /// <summary>
        /// Same codes and voltages as buildVolTable4, written to the DDRRef4 lists.
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs((((long)i - 168) * 39000) / -39));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + (Math.Abs((long)i * 100000) / 100));
            }
        }

        /// <summary>
        /// A -1 entry followed by 60000 to 215500 in steps of 500, 313 entries in all. As in
        /// buildVolTable1, end minus start must be a multiple of 500 for the loop to stop.
        /// </summary>
        private void buildRefVolTable5()
        {
            long start = 600 * 100;
            long end = 2155 * 100;
            long step = 0;
            int i = 0;

            vt.DDRRef5.Add(-1);

            do
            {
                step = start + (500 * i);
                vt.DDRRef5.Add(step);
                i++;
            } while (step != end);

        }

        /// <summary>
        /// Same codes and voltages as buildVolTable4, for DDRRef6.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs((((long)i - 168) * 39000) / -39));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + (Math.Abs((long)i * 100000) / 100));
            }
        }

        /// <summary>
        /// Codes 40 down to 1 give 60000 to 99000, and codes 128 to 228 give 100000 to 200000; code
        /// 128 is position 40.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 40; i >= 1; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + Math.Abs((((long)i - 40) * 39000) / -39));
            }

            for (int i = 128; i <= 228; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + (Math.Abs((long)(((long)i - 128) * 100000) / 100)));
            }
        }

        /// <summary>
        /// Same codes and voltages as buildVolTable4, for DDRRef8.
        /// </summary>
        private void buildRefVolTable8()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs((((long)i - 168) * 39000) / -39));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + (Math.Abs((long)i * 100000) / 100));
            }
        }

        /// <summary>
        /// Same codes and voltages as buildVolTable3, for DDRRef9.
        /// </summary>
        private void buildRefVolTable9()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + Math.Abs((((long)i - 163) * 34000) / -34));
            }

            for (int i = 0; i <= 105; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(95000 + (Math.Abs((long)i * 105000) / 105));
            }
        }

        /// <summary>
        /// Codes 138 down to 129 give 320000 to 329000, and codes 0 to 80 give 330000 to 410000;
        /// code 0 is position 10.
        /// </summary>
        private void buildRefVolTable10()
        {
            for (int i = 138; i >= 129; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(320000+Math.Abs((((long)i - 138)* 9000) / -9));
            }

            for (int i = 0; i <= 80; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(330000+(Math.Abs((long)i * 80000) / 80));
            }
        }
        #endregion

        #region setVol
        /// <summary>
        /// Applies table position pos to item Vol; pos must be a valid index into that item's
        /// table. Register items write the code at pos, sending 128 as 0 to match the folding in
        /// getVol. Unsupported items do nothing, apart from the GPIO call for ids 17 to 19.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 3:
                    // Passes the ratio stored at pos, not the position, to setRingMutilper.
                    if (SystemInfor(3) != "") setRingMutilper(vt.RingRatio[pos]);
                    break;

                case 6:
                    if (SystemInfor(6) != "")
                    {
                        // The same core voltage value goes to both setVol1 and setRingVol. The
                        // "on" flag then makes later hardware reads in getVol use getVCoreOffset
                        // instead of the BIOS setting.
                        setVol1((int)vt.Vol1[pos]);
                        setRingVol((int)vt.Vol1[pos]);
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;

                case 7:
                    // Example: position 45 holds code 128 and is written as 0.
                    if (SystemInfor(7) != "") Class_MSISMBService.ByteWrite(0x20, 0x1, vt.Vol2ToSMBVal[pos] == 128 ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;

                case 8:
                    if (SystemInfor(8) != "") Class_MSISMBService.ByteWrite(0x20, 0x2, vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;

                case 9:
                    if (SystemInfor(9) != "") Class_MSISMBService.ByteWrite(0x2A, 0x2, vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;

                case 10:
                    if (SystemInfor(10) != "") Class_MSISMBService.ByteWrite(0x26, 0x3, vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;

                case 11:
                    if (SystemInfor(11) != "")
                    {
                        int iPos = 0;
                        // Re-reads the DRAM register to find the starting position, which also
                        // refreshes m_Vol6.
                        getVol(11, ref iPos, true);
                        if (iPos < 0) iPos = pos;

                        // The DRAM voltage moves toward the target no more than five table
                        // positions per write. For example, going from position 60 to 72 writes
                        // 65, 70, then 72. If the current register value is not in the table, iPos
                        // is -1 and pos is written directly.
                        if (pos >= iPos)
                        {
                            while (true)
                            {
                                iPos = (pos > (iPos + 5)) ? iPos + 5 : pos;
                                Class_MSISMBService.ByteWrite(0x26, 0x1, vt.Vol6ToSMBVal[iPos] == 128 ? 0 : vt.Vol6ToSMBVal[iPos]);
                                if (pos == iPos) break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                iPos = (pos < (iPos - 5)) ? iPos - 5 : pos;
                                Class_MSISMBService.ByteWrite(0x26, 0x1, vt.Vol6ToSMBVal[iPos] == 128 ? 0 : vt.Vol6ToSMBVal[iPos]);
                                if (pos == iPos) break;
                            }
                        }
                    }

                    break;

                case 17:
                    // This GPIO call runs whether or not SystemInfor reports the item. SystemInfor
                    // returns an empty string for ids 17 to 19, so only the GPIO write happens for
                    // them.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1); // for DDR VREF disable
                    if (SystemInfor(17) != "") Class_MSISMBService.ByteWrite(0x28, 0x3, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;

                case 18:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1); // for DDR VREF disable
                    if (SystemInfor(18) != "") Class_MSISMBService.ByteWrite(0x28, 0x1, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case 19:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1); // for DDR VREF disable
                    if (SystemInfor(19) != "") Class_MSISMBService.ByteWrite(0x28, 0x2, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case 20:
                    if (SystemInfor(20) != "") Class_MSISMBService.ByteWrite(0x2A, 0x1, vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;

                case 21:
                    if (SystemInfor(21) != "")
                    {
                        // Writes the GT value at pos through setGTVol and sets the GPU flag that
                        // getVol case 21 checks.
                        setGTVol((int)vt.DDRRef5[pos]);
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;

                case 22:
                    if (SystemInfor(22) != "") Class_MSISMBService.ByteWrite(0x2A, 0x3, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;

                case 23:
                    if (SystemInfor(23) != "") Class_MSISMBService.ByteWrite(0x26, 0x2, vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;

                case 24:
                    if (SystemInfor(24) != "") Class_MSISMBService.ByteWrite(0x20, 0x3, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;

                case 25:
                    if (SystemInfor(25) != "") Class_MSISMBService.ByteWrite(0x2A, 0x3, vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;

                case 26:
                    if (SystemInfor(26) != "") Class_MSISMBService.ByteWrite(0x26, 0x1, vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;

                case 27:
                    if (SystemInfor(27) != "")
                    {
                        // Same index mapping as getVol: 27 to 0, 28 to 2, 29 to 1, 30 to 3, 31 to
                        // 4 and 32 to 5.
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    }
                    break;

                case 28:
                    if (SystemInfor(28) != "")
                    {
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    }
                    break;

                case 29:
                    if (SystemInfor(29) != "")
                    {
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    }
                    break;

                case 30:
                    if (SystemInfor(30) != "")
                    {
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    }
                    break;

                case 31:
                    if (SystemInfor(31) != "")
                    {
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    }
                    break;

                case 32:
                    if (SystemInfor(32) != "")
                    {
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    }
                    break;
            }//switch
        }
        #endregion

        #region SystemInfor
        /// <summary>
        /// Answers whether this board supports item info. A non-empty string means supported and
        /// usually doubles as the item's label; an empty string means unsupported. Ids without a
        /// case, and the many explicit empty cases, return the empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string result = "";
            byte baseClockOffset = 0;
            switch (info)
            {
                // Ids 101 and 103 return the board string sMB; 96, 99, 100, 102 and 104 return
                // fixed vendor names.
                case 100:
                    result = "Intel";
                    break;
                case 101:
                    result = sMB;
                    break;
                case 102:
                    result = "Intel";
                    break;
                case 103:
                    result = sMB;
                    break;

                case 104:
                    result = "Nuvoton";
                    break;

                case 105:
                    // The base-class GetSuperIO supplies this answer.
                    result = GetSuperIO();
                    break;

                case 3:
                    // Ring ratio is offered only while CPU.LockMailBox() returns false.
                    result = ((CPU.LockMailBox()) ? "" : "Ring Ratio");
                    break;

                case 4:
                    result = "CPU Ratio";
                    break;

                case 1:
                    result = "1";
                    break;

                case 2:
                    result = "1";
                    break;

                case 5:
                    // Ids 5, 6, 21 and 77 depend on sMB containing "Z2". When it does not, the
                    // tables for 6 and 21 are not built, and getVol and setVol skip those items.
                    result = sMB.Contains("Z2") ? "Base Clock (MHz)" : "";
                    break;

                case 36:
                    result = "1";
                    break;

                case 39:
                    result = "1";
                    break;

                case 6:
                    result = sMB.Contains("Z2") ? "CPU Core voltage" : "";
                    break;

                case 7:
                    result = "SA voltage";
                    break;

                case 8:
                    result = "IO voltage";
                    break;

                case 9:
                    break;

                case 10:
                    result = "PLL OC voltage";
                    break;

                case 11:
                    result = "DRAM voltage";
                    break;

                case 16:
                    result = "DDR VREF";
                    break;

                case 17:
                    break;

                case 18:
                    break;

                case 19:
                    break;

                case 20:
                    break;

                case 21:
                    result = sMB.Contains("Z2") ? "GT voltage" : "";
                    break;

                case 22:
                    break;

                case 23:
                    result = "PCH voltage";
                    break;

                case 24:
                    result = "ST PLL voltage";
                    break;

                case 25:
                    break;

                case 26:
                    break;

                case 27:
                    break;

                case 28:
                    break;

                case 29:
                    break;

                case 30:
                    break;

                case 31:
                    break;

                case 32:
                    break;
                case 42:
                    result = "GT voltage";
                    break;

                case 43:
                    result = "DRAM voltage";
                    break;

                case 44:
                    result = "CPU IO voltage";
                    break;

                case 45:
                    result = "CPU SA voltage";
                    break;

                case 46:
                    result = "PCH voltage";
                    break;

                case 47:
                    break;

                case 48:
                    break;
                case 33:
                    break;

                case 59:
                    result = "CPU fan 1";
                    break;

                case 60:
                    result = "PUMP fan 1";
                    break;

                case 61:
                    result = "SYS fan 1";
                    break;

                case 62:
                    result = "SYS fan 2";
                    break;

                case 63:
                    result = "SYS fan 3";
                    break;

                case 64:
                    result = "SYS fan 4";
                    break;

                case 65:
                    break;

                case 70:
                    result = "1";
                    break;

                case 76:
                    result = "1";
                    break;

                case 77:
                    result = sMB.Contains("Z2") ? "1" : "";
                    break;

                case 79:
                    result = "";
                    break;

                case 81:
                    result = "CPU";
                    break;

                case 82:
                    result = "System";
                    break;

                case 83:
                    result = "";
                    break;

                case 96:
                    result = "Intel";
                    break;

                case 97:
                    break;

                case 99:
                    result = "Realtek";
                    break;

                case 109:
                    result = "1";
                    break;

                case 111:
                    // Only bit 7 of the returned byte matters: 0x80 to 0xFF give "1", lower values
                    // give the empty string. Convert.ToByte throws on values outside 0 to 255.
                    baseClockOffset = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    result = ((baseClockOffset >> 7) == 0x1) ? "1" : "";
                    break;
                case 110:
                    baseClockOffset = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masks bit 6 and shifts it down, so 0xC0 becomes 0x40, then 1, then "1".
                    baseClockOffset &= 0x40;
                    result = ((baseClockOffset >> 6) == 0x1) ? "1" : "";
                    break;
            }
            return result;
        }
        #endregion

        #region OC_HW_Item
        /// <summary>
        /// Returns the display name for item info, fetched as an application resource, and an empty
        /// string to hide the item. Ids 3, 6 and 21 use the same support conditions as SystemInfor.
        /// FindResource throws if a key is missing, and the cast throws if a resource is not a
        /// string.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string result = "";

            switch (info)
            {
                case 3:
                    // Same LockMailBox condition as SystemInfor id 3, so the label and the support
                    // gate agree.
                    result = (CPU.LockMailBox()) ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;

                case 6:
                    result = sMB.Contains("Z2") ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;

                case 7:
                    result = (string)Application.Current.FindResource("m_SA_V");
                    break;

                case 8:
                    result = (string)Application.Current.FindResource("m_IO_V");
                    break;

                case 9:
                    break;

                case 10:
                    result = (string)Application.Current.FindResource("m_PLLOC_V");
                    break;

                case 11:
                    result = (string)Application.Current.FindResource("m_DRAM_V");
                    break;

                case 17:
                    break;

                case 18:
                    break;

                case 19:
                    break;

                case 20:
                    break;

                case 21:
                    result = sMB.Contains("Z2") ? (string)Application.Current.FindResource("m_GT_V") : "";
                    break;

                case 22:
                    break;

                case 23:
                    result = (string)Application.Current.FindResource("m_PCH_V");
                    break;

                case 24:
                    result = (string)Application.Current.FindResource("m_STPLL_V");
                    break;

                case 25:
                    break;

                case 26:
                    break;

                case 27:
                    break;

                case 28:
                    break;

                case 29:
                    break;

                case 30:
                    break;

                case 31:
                    break;

                case 32:
                    break;

                case 42:
                    // Sensor ids reuse the keys of the matching adjustable items: 42 GT, 43 DRAM,
                    // 44 IO, 45 SA and 46 PCH.
                    result = (string)Application.Current.FindResource("m_GT_V");
                    break;

                case 43:
                    result = (string)Application.Current.FindResource("m_DRAM_V");
                    break;

                case 44:
                    result = (string)Application.Current.FindResource("m_IO_V");
                    break;

                case 45:
                    result = (string)Application.Current.FindResource("m_SA_V");
                    break;

                case 46:
                    result = (string)Application.Current.FindResource("m_PCH_V");
                    break;

                case 47:
                    break;

                case 48:
                    break;

                case 59:
                    // Fan names are fixed strings rather than resource lookups.
                    result = "CPU fan 1";
                    break;

                case 60:
                    result = "PUMP fan 1";
                    break;

                case 61:
                    result = "SYS fan 1";
                    break;

                case 62:
                    result = "SYS fan 2";
                    break;

                case 63:
                    result = "SYS fan 3";
                    break;

                case 64:
                    result = "SYS fan 4";
                    break;

                case 65:
                    break;

                case 81:
                    result = (string)Application.Current.FindResource("m_CPU");
                    break;

                case 82:
                    result = (string)Application.Current.FindResource("m_SYS");
                    break;

                case 83:
                    break;
                    
                // These explicit empty cases behave the same as an unknown id.
                case 4:
                    break;

                case 5:
                    break;

                case 12:
                    break;

                case 13:
                    break;

                case 14:
                    break;

                case 15:
                    break;

                case 16:
                    break;

                case 33:
                    break;

                case 34:
                    break;

                case 35:
                    break;

                case 36:
                    break;

                case 37:
                    break;

                case 38:
                    break;

                case 39:
                    break;

                case 40:
                    break;

                case 41:
                    break;

                case 49:
                    break;

                case 50:
                    break;

                case 51:
                    break;

                case 52:
                    break;

                case 53:
                    break;

                case 54:
                    break;

                case 55:
                    break;

                case 56:
                    break;

                case 57:
                    break;

                case 58:
                    break;
            }

            return result;

        }
        #endregion
    }
}
