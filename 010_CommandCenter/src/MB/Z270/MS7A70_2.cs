/*
 * Drives the voltage and ratio controls of one board model on top of Mainboard. The constructor
 * fills lookup tables through buildTable; each table pairs a voltage step with the register byte
 * or setting value that produces it. getVol turns a live reading into a table position, returned
 * through pos1. That reading comes from device registers, BIOS setup values, the INI file or
 * monitor registers. setVol takes such a position and writes the matching byte or value back.
 * getVolDefault, IsWarningLevel and getWarningLevel give defaults and limits as positions in the
 * same tables, and an empty string from SystemInfor switches an item off.
 */
using System;

using System.Threading.Tasks;
using System.Windows;

using CommandCenter.Class;
using System.Collections.Generic;
using System.Linq;

namespace CommandCenter.MB.Z270
{
    /// <summary>
    /// Several fields used throughout are not declared here and come from Mainboard: vt with its
    /// paired value and byte lists, the m_ cached readings, read_INI, sMB, CPU and the fan lists.
    /// Each value list and its ToSMBVal list must keep the same order and length. A position found
    /// in a ToSMBVal list is used directly as an index into its value list.
    /// </summary>
    class MS7A70_2 : Mainboard
    {
        /// <summary>
        /// Bus address and register byte for each rail, used as SLV/PORT pairs by ByteRead and
        /// ByteWrite. Enum members may share a value, so several rails name the same device and
        /// differ only by port. Casting a number back to this enum would not tell those members
        /// apart.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x8A,
            VOL1_PORT = 0xFF,
            /// <summary>
            /// VOL2, VOL3 and REFVOL8 sit on the same device 0x20 and are reached through ports
            /// 0x01, 0x02 and 0x03.
            /// </summary>
            VOL2_SLV = 0x20,
            VOL2_PORT = 0x01,

	        VOL3_SLV = 0x20,
            VOL3_PORT = 0x02,

            VOL4_SLV = 0x2A,
            VOL4_PORT = 0x02,

            /// <summary>
            /// Device 0x26 carries VOL5, VOL6, REFVOL7 and REFVOL10. Device 0x28 carries REFVOL1 to
            /// REFVOL3, and 0x2A carries VOL4, REFVOL4, REFVOL6 and REFVOL9.
            /// </summary>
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

            REFVOL5_SLV = 0x8A,
            REFVOL5_PORT = 0xFF,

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

            	HW_MONITOR2 = 92
            	, HW_MONITOR3 = 90
        }

        /// <summary>
        /// Warning limits in the same scaled integers as the vt voltage tables. getVol divides
        /// those by 100000, so Vol1_Upper 136000 lines up with a reading of 1.36. IsWarningLevel
        /// flags a step at or above an Upper value, and getWarningLevel turns the Upper values into
        /// table positions.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// FSB limits are compared with vt.FSB entries as they are, without scaling. FSB is the
            /// only pair whose lower bound IsWarningLevel also checks.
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

            Vol6_Upper = 141000,
            Vol6_Lower = 0,

            /// <summary>
            /// The DDRRef table built by buildRefVolTable runs from 124000 to 377000. This limit of
            /// 281000 falls at position 157, which is byte 31 of its second part.
            /// </summary>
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
            /// Offset tables hold n*100 at position n. VolOffset1_Upper 5000 is therefore position
            /// 50, and VolOffset4_Upper 20000 is position 200.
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
        /// Loads the settings file first, then builds every table before the object is handed back.
        /// getVol, setVol and the limit methods index those tables directly.
        /// </summary>
        public MS7A70_2()
        {
            // read_INI holds the per-rail flags and values under section VOL, which getVol reads
            // and setVol writes. It has to exist before either of them runs.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            // Parallel.For runs ids 0 to 31 concurrently and in no set order, and returns only
            // when every iteration has finished. buildTable acts only on ids equal to one of its
            // case constants, and each voltage case fills its own vt lists. buildRefVolTable2
            // reads the DRAM rail through getVol and Vol6ToSMBVal, so its result depends on what
            // the DRAM table holds at that moment.
            Parallel.For(0, 32, (int i) =>
            {
                // The cast to Mainboard.SYSTEMINFOR only turns i into a readable name for the log
                // line; buildTable receives the plain number.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()));

                buildTable(i);
            });

            // Assigned after Parallel.For returns, so it is set once all table building is done.
            nSystemp = 146;
        }

        /// <summary>
        /// Returns the rail's value divided by 100000 and reports its table position through pos1.
        /// When bHWAction is true and SystemInfor names the rail, the cached m_ field is first
        /// refreshed from hardware, BIOS or INI. Otherwise the cached field is returned as it
        /// stands and pos1 stays 0, which looks the same as a real first position.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float tVol = 0f;
            byte bVol = 0;
            // pos1 is reset before the switch. A rail id that matches no case, or a call without
            // bHWAction, therefore reports position 0.
            pos1 = 0;
            // The BIOS lookups fill _Raw and _Supported; _Supported tells whether the named setup
            // item was found.
            List<String> _Raw = new List<string>();
            string StrValue = "";
            bool _Supported = false;
            // The cases use Mainboard.VOLINFO_INDEX. An id taken from this class's nested
            // VOLINFO_INDEX reaches a case only if its number happens to match.
            switch (Vol)
            {
                case (int)Mainboard.VOLINFO_INDEX.VOL_RING:
                    {
                    // The ring ratio is read only while SystemInfor returns its name, and that
                    // depends on CPU.LockMailBox being false.
                    if (bHWAction && SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_RING) != "")
                    {
                        // A non-blank Ring entry in the INI file takes precedence over the BIOS
                        // setting.
                        StrValue = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(StrValue))
                        {
                            // If the item is missing or its string does not parse, tVol becomes
                            // -1. RingRatio.IndexOf then finds nothing unless the table holds -1,
                            // and pos1 ends up -1.
                            StrValue = Class_MSIBIOSDataService.GetBIOS(ref _Raw, @"Ring Ratio", ref _Supported);
                            if (_Supported)
                            {
                                try
                                {tVol = (float)Class_LogMessage.StringToInt(StrValue);}catch (Exception){tVol    =-1;}
                            }
                            else {tVol = -1;}
                        }
                        else
                        {
                            // Convert.ToInt16 throws FormatException or OverflowException for a
                            // non-numeric or out-of-range INI value. Nothing in this method
                            // catches it, unlike the BIOS path, which falls back to -1.
                            tVol = Convert.ToInt16(StrValue);
                        }

                        // Unlike the voltage rails, the ring ratio keeps no cached field; only its
                        // position is kept.
                        pos1 = vt.RingRatio.IndexOf(tVol);
                    }

                    // The ring result is the position itself, so after the final division a
                    // position of 3 returns 0.00003. The meaningful output here is pos1.
                    tVol = pos1;
                }
                break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_CPU_CORE:
                    {
                        // Gated on SystemInfor, which names this rail only when sMB contains Z2.
                        if (bHWAction && SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_CPU_CORE) != "")
                        {
                            // Once setVol has written CPU as on, later reads skip the BIOS setup
                            // value and take the reading from getVCoreOffset.
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                // The first lookup uses the item name alone. If that fails,
                                // GetBIOSC retries with a trailing space in the name and the
                                // Overclocking group.
                                StrValue = Class_MSIBIOSDataService.GetBIOS(ref _Raw, @"CPU Core Voltage", ref _Supported);
                                if (!_Supported)
                                    StrValue = Class_MSIBIOSDataService.GetBIOSC(ref _Raw, @"CPU Core Voltage ", @"Overclocking", ref _Supported, "", "");
                                if (_Supported)
                                {
                                    try
                                    {
                                        // The BIOS value is scaled by 100 into table units: 1250
                                        // becomes 125000, which getVol returns as 1.25. Zero, a
                                        // negative number or a parse exception falls back to
                                        // getVCoreOffset.
                                        int Vol_1 = (int)Class_LogMessage.StringToInt(StrValue);
                                        m_Vol1 = Vol_1 > 0 ? Vol_1 * 100 : getVCoreOffset();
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

                            // Snaps the reading to a table entry. The list is ordered by
                            // GetVoltageDiscount against m_Vol1, the first entry is taken and its
                            // index looked up. OrderBy is stable, so among equally ranked entries
                            // the one earlier in Vol1 wins. First throws if Vol1 is empty.
                            pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());

                            // After a successful lookup, m_Vol1 holds an exact step of Vol1 rather
                            // than the raw reading.
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }

                        tVol = m_Vol1;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_SA:
                    {
                        // The register rails below share one pattern. Read the byte from the
                        // rail's slave/port pair, normalize it, find its position in the ToSMBVal
                        // list, and cache the paired value if found.
                        if (bHWAction && SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_SA) != "")
                        {
                            bVol = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)(int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (Byte)(int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));

                            // Register value 0 is stored in Vol2ToSMBVal as 0x80, so it is
                            // translated before the lookup; setVol does the reverse. In
                            // buildVolTable2's layout, 0 therefore lands at position 45, which is
                            // 105000.
                            if (bVol == 0) bVol = 0x80;

                            pos1 = vt.Vol2ToSMBVal.IndexOf(bVol);

                            // A byte that is not in the table gives -1. m_Vol2 then keeps its
                            // previous value while pos1 reports -1.
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count()) m_Vol2 = vt.Vol2[pos1];
                        }

                        // Without bHWAction this returns the value cached by the last refreshing
                        // call, or the field's initial value if there was none.
                        tVol = m_Vol2;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_IO:
                    {
                        if (bHWAction && SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_IO) != "")
                        {
                            bVol = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)(int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (Byte)(int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));

                            // This table holds byte 0 but no 0x80, so a read of 128 is folded onto
                            // 0. In buildVolTable3's layout that is position 35, or 95000.
                            if (bVol == 128) bVol = 0;

                            pos1 = vt.Vol3ToSMBVal.IndexOf(bVol);

                            if (pos1 >= 0 && pos1 < vt.Vol3.Count()) m_Vol3 = vt.Vol3[pos1];
                        }

                        tVol = m_Vol3;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_PLLOC:
                    {
                        if (bHWAction && SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_PLLOC) != "")
                        {
                            bVol = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)(int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (Byte)(int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));

                            // Same folding for the PLLOC layout, where byte 0 is position 40 and
                            // 100000.
                            if (bVol == 128) bVol = 0;

                            pos1 = vt.Vol4ToSMBVal.IndexOf(bVol);

                            if (pos1 >= 0 && pos1 < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos1];
                        }

                        tVol = m_Vol4;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_VCCST:
                    {
                        if (bHWAction && SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_VCCST) != "")
                        {
                            bVol = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)(int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (Byte)(int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));

                            // In the VCCST layout, byte 0 is position 60 and 120000.
                            if (bVol == 128) bVol = 0;

                            pos1 = vt.Vol5ToSMBVal.IndexOf(bVol);

                            if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                        }

                        tVol = m_Vol5;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_DRAM:
                    {
                        if (bHWAction && SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_DRAM) != "")
                        {
                            bVol = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)(int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (Byte)(int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));

                            // DRAM follows the SA convention: a read of 0 is looked up as 0x80,
                            // which is position 60, or 120000, in buildVolTable6's layout.
                            if (bVol == 0) bVol = 0x80;

                            pos1 = vt.Vol6ToSMBVal.IndexOf(bVol);

                            if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
                        }

                        tVol = m_Vol6;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_DRAM_VREF:
                    {
                        if (bHWAction && SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_DRAM_VREF) != "")
                        {
                            bVol = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));

                            // DRAM_VREF uses the 128-to-0 folding. Byte 0 is position 126, value
                            // 250000, in buildRefVolTable's layout.
                            if (bVol == 128) bVol = 0;

                            pos1 = vt.DDRRefToSMBVal.IndexOf(bVol);

                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
                        }

                        tVol = m_RefVol1;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_ME:
                    {
                        if (bHWAction && SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_ME) != "")
                        {
                            bVol = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));

                            // The ME layout depends on the DRAM voltage at build time. With the
                            // fallback or a 120000 DRAM setting, byte 0x80 (a read of 0) sits at
                            // position 96, value 60000.
                            if (bVol == 0) bVol = 0x80;

                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(bVol);

                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol2 = vt.DDRRef2[pos1];
                        }

                        tVol = m_RefVol2;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_VCCH:
                    {
                        if (bHWAction && SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_VCCH) != "")
                        {
                            bVol = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));


                            if (bVol == 0) bVol = 0x80;

                            // VCCH is read from its own REFVOL3 slave/port but looked up in the
                            // DDRRef2 pair built for ME. setVol and getVolDefault use the same
                            // pair for this rail.
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(bVol);

                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol3 = vt.DDRRef2[pos1];
                        }

                        tVol = m_RefVol3;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_MCHO:
                    {
                        if (bHWAction && SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_MCHO) != "")
                        {
                            bVol = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));

                            // MCHO uses the PLLOC-shaped layout from buildRefVolTable4, where byte
                            // 0 is position 40, or 100000.
                            if (bVol == 128) bVol = 0;

                            pos1 = vt.DDRRef4ToSMBVal.IndexOf(bVol);

                            if (pos1 >= 0 && pos1 < vt.DDRRef4.Count()) m_RefVol4 = vt.DDRRef4[pos1];
                        }

                        tVol = m_RefVol4;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_VDDQ:
                    {
                        if (bHWAction && SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_VDDQ) != "")
                        {
                            // GT voltage mirrors the core voltage path: once setVol has written
                            // GPU as on, the BIOS lookup is skipped and getGTOffset supplies the
                            // reading.
                            if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                             {
                                StrValue = Class_MSIBIOSDataService.GetBIOS(ref _Raw, @"CPU GT Voltage", ref _Supported);
                                if (!_Supported)
                                    StrValue = Class_MSIBIOSDataService.GetBIOSC(ref _Raw, @"CPU GT Voltage ", @"Overclocking", ref _Supported, "false", "");
                                if (_Supported)
                                {
                                    try
                                    {
                                        int Vol_1 = (int)Class_LogMessage.StringToInt(StrValue);
                                        // Scaled by 100 like the core voltage, so a BIOS value of
                                        // 1000 becomes 100000, the GT default that getVolDefault
                                        // looks for.
                                        m_RefVol5 = Vol_1 > 0 ? Vol_1 * 100 : getGTOffset();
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

                            // Snapped to the nearest DDRRef5 step as ranked by GetVoltageDiscount;
                            // the stable ordering favours the earlier entry on ties.
                            pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());

                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }

                        tVol = m_RefVol5;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_V1P05:
                    {
                        if (bHWAction && SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_V1P05) != "")
                        {
                            bVol = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));

                            // V1P05 uses the PLLOC-shaped layout of buildRefVolTable6, so byte 0
                            // maps to 100000 at position 40.
                            if (bVol == 128) bVol = 0;

                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(bVol);

                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count()) m_RefVol6 = vt.DDRRef6[pos1];
                        }

                        tVol = m_RefVol6;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_PCHO:
                    {
                        if (bHWAction && SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_PCHO) != "")
                        {
                            bVol = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));

                            // PCH follows the 0-to-0x80 convention. In buildRefVolTable7's layout,
                            // 0x80 is position 40, value 100000.
                            if (bVol == 0) bVol = 0x80;

                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(bVol);

                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count()) m_RefVol7 = vt.DDRRef7[pos1];
                        }

                        tVol = m_RefVol7;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_1P8S:
                    {
                        if (bHWAction && SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_1P8S) != "")
                        {
                            bVol = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));

                            // 1P8S uses the PLLOC-shaped layout, where byte 0 is position 40, or
                            // 100000.
                            if (bVol == 128) bVol = 0;

                            pos1 = vt.DDRRef8ToSMBVal.IndexOf(bVol);

                            if (pos1 >= 0 && pos1 < vt.DDRRef8.Count()) m_RefVol8 = vt.DDRRef8[pos1];
                        }

                        tVol = m_RefVol8;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_VNN:
                    {
                        if (bHWAction && SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_VNN) != "")
                        {
                            bVol = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));

                            // VNN shares the IO-shaped layout, where byte 0 is position 35, or
                            // 95000.
                            if (bVol == 128) bVol = 0;

                            pos1 = vt.DDRRef9ToSMBVal.IndexOf(bVol);

                            if (pos1 >= 0 && pos1 < vt.DDRRef9.Count()) m_RefVol9 = vt.DDRRef9[pos1];
                        }

                        tVol = m_RefVol9;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_1P05M:
                    {
                        if (bHWAction && SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_1P05M) != "")
                        {
                            bVol = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));

                            // In buildRefVolTable10's layout, byte 0 is position 10, or 330000.
                            if (bVol == 128) bVol = 0;

                            pos1 = vt.DDRRef10ToSMBVal.IndexOf(bVol);

                            if (pos1 >= 0 && pos1 < vt.DDRRef10.Count()) m_RefVol10 = vt.DDRRef10[pos1];
                        }

                        tVol = m_RefVol10;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_CPU_CORE_OFFSET:
                    {
                        if (bHWAction && SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_CPU_CORE_OFFSET) != "")
                        {
                            // getVolOffset and setVolOffset take a channel number: core uses 0, IO
                            // 1, SA 2, PLLOC 3, VCCST 4 and DRAM 5. The two methods must keep the
                            // same mapping.
                            m_VolOffset1 = getVolOffset(0);
                            // Offset tables hold n*100 at position n, so an offset of 2500 gives
                            // pos1 25. A value that is not a multiple of 100, or lies above 99000,
                            // gives -1.
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }
                        tVol = m_VolOffset1;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_SA_OFFSET:
                    {
                        if (bHWAction && SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_SA_OFFSET) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                        tVol = m_VolOffset2;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_IO_OFFSET:
                    {
                        if (bHWAction && SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_IO_OFFSET) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                        tVol = m_VolOffset3;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_PLLOC_OFFSET:
                    {
                        if (bHWAction && SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_PLLOC_OFFSET) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                        tVol = m_VolOffset4;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_VCCST_OFFSET:
                    {
                        if (bHWAction && SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_VCCST_OFFSET) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                        tVol = m_VolOffset5;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_DRAM_OFFSET:
                    {
                        if (bHWAction && SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_DRAM_OFFSET) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                        tVol = m_VolOffset6;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_HW_MONITOR1:
                    {
                        if (bHWAction && SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_HW_MONITOR1) != "")
                        {
                            // Monitor 1 is read once with no retry, unlike monitors 2 to 7.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        }
                        // Scaled by 100 here and divided by 100000 at the end, a net division by
                        // 1000: a raw 1200 is returned as 1.2.
                        tVol = m_HWVol1 * 100;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_HW_MONITOR2:
                    {
                        if (bHWAction && SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_HW_MONITOR2) != "")
                        {
                            int count = 0;
                            // Retries while the reading is zero or negative. The count check comes
                            // after each read, so at most seven reads happen (count 0 to 6). The
                            // last reading is kept even if it is still not positive.
                            do
                            {
                                // This channel's raw reading is doubled before scaling: a raw 600
                                // becomes 1200 and is returned as 1.2.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;

                                if (count > 5) break;
                                count++;

                            } while (m_HWVol2 <= 0);
                        }
                        tVol = m_HWVol2 * 100;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_HW_MONITOR3:
                    {
                        if (bHWAction && SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_HW_MONITOR3) != "")
                        {
                            int count = 0;
                            do
                            {
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                                if (count > 5) break;
                                count++;

                            } while (m_HWVol3 <= 0);
                        }
                        tVol = m_HWVol3 * 100;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_HW_MONITOR4:
                    {
                        if (bHWAction && SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_HW_MONITOR4) != "")
                        {
                            int count = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);

                                if (count > 5) break;
                                count++;

                            } while (m_HWVol4 <= 0);
                        }
                        tVol = m_HWVol4 * 100;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_HW_MONITOR5:
                    {
                        if (bHWAction && SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_HW_MONITOR5) != "")
                        {
                            int count = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);

                                if (count > 5) break;
                                count++;

                            } while (m_HWVol5 <= 0);
                        }
                        tVol = m_HWVol5 * 100;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_HW_MONITOR6:
                    {
                        if (bHWAction && SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_HW_MONITOR6) != "")
                        {
                            int count = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                                if (count > 5) break;
                                count++;

                            } while (m_HWVol6 <= 0);
                        }
                        tVol = m_HWVol6 * 100;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_HW_MONITOR7:
                    {
                        if (bHWAction && SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_HW_MONITOR7) != "")
                        {
                            int count = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                                if (count > 5) break;
                                count++;

                            } while (m_HWVol7 <= 0);
                        }
                        tVol = m_HWVol7 * 100;
                    }
                    break;
                


            }
            // Each branch stores a scaled whole-number value, and this division turns it into the
            // returned float. 120000 becomes 1.2, and a -1 entry becomes -0.00001.
            tVol = tVol / 100000;
            return tVol;
        }

        /// <summary>
        /// Returns the table position of each item's default setting as a double. It returns -1
        /// when the item has no case here or the default entry is missing from its table. The
        /// positions refer to the same lists that setVol indexes.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double index = -1;

            switch (Vol)
            {
                case (int)Mainboard.VOLINFO_INDEX.VOL_RING:
                    // The ring default is simply the first entry of RingRatio.
                    index = 0;
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_CPU_RATIO:
                    int maxRatio = 0, nonTurboRatio = 0;
                    // The default multiplier is the position of maxRatio in vt.Multiplier, or -1
                    // if that ratio is not in the table.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxRatio, ref nonTurboRatio);
                    index = vt.Multiplier.IndexOf(maxRatio);
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_GPU_RATIO:

                    if (SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_GPU_RATIO1) != "")
                    {
                        int Ratio = 0;
                        // Reads the current graphics ratio from a fixed physical memory address
                        // and looks it up in GPURatio. When SystemInfor gives no name for
                        // VOL_GPU_RATIO1 the case is skipped, leaving -1.
                        Ratio = Class_PELRAVELCommService.readMemory(0xfedbe258);
                        index = Convert.ToDouble(vt.GPURatio.IndexOf(Ratio));
                    }

                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_CPU_CORE:
                    // 1200 * 100 is 120000, the 1.2 step of Vol1 at position 121: 60000 sits at
                    // position 1, plus 120 steps of 500. When Vol1 starts with the -1 entry from
                    // buildVolTable1, the search is for -1 instead, which is position 0.
                    long CoreVoltage = 1200 * 100;
                    if (vt.Vol1[0] < 0) CoreVoltage = -1;
                    index = vt.Vol1.IndexOf(CoreVoltage);
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_SA:
                    // 0x80 is where register value 0 lives in the SA table: position 45, 105000.
                    index = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_IO:
                    // Byte 0 in the IO table is position 35, value 95000.
                    index = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_PLLOC:
                    // Byte 0 is position 40 (100000) in the PLLOC table and position 60 (120000)
                    // in the VCCST table.
                    index = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_VCCST:
                    index = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_DRAM:
                    // 0x80 stands for register value 0 in the DRAM table: position 60, 120000.
                    index = vt.Vol6ToSMBVal.IndexOf(0x80);
                    break;


                case (int)Mainboard.VOLINFO_INDEX.VOL_DRAM_VREF:
                    // Byte 0 is position 126, value 250000.
                    index = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_ME:
                case (int)Mainboard.VOLINFO_INDEX.VOL_VCCH:
                    // ME and VCCH share the DDRRef2 pair, whose first 0x80 starts its second part.
                    // That is position fistPart from buildRefVolTable2, 96 with a 120000 DRAM
                    // setting.
                    index = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_MCHO:
                    index = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_VDDQ:
                    // 1000 * 10 * 10 is 100000, position 81 in DDRRef5 when the -1 entry is
                    // counted. As with the core voltage, a leading -1 entry replaces the target,
                    // giving position 0.
                    long GPUVoltage = 1000 * 10 * 10;
                    if (vt.DDRRef5[0] < 0) GPUVoltage = -1;
                    index = vt.DDRRef5.IndexOf(GPUVoltage);
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_V1P05:
                    // Byte 0 is position 40, value 100000.
                    index = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_PCHO:
                    // 0x80 in the PCH table is position 40, value 100000.
                    index = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_1P8S:
                    index = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_VNN:
                    index = vt.DDRRef9ToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_1P05M:
                    // Byte 0 is position 10, value 330000.
                    index = vt.DDRRef10ToSMBVal.IndexOf(0x00);
                    break;


                case (int)Mainboard.VOLINFO_INDEX.VOL_CPU_CORE_OFFSET:
                case (int)Mainboard.VOLINFO_INDEX.VOL_SA_OFFSET:
                case (int)Mainboard.VOLINFO_INDEX.VOL_IO_OFFSET:
                case (int)Mainboard.VOLINFO_INDEX.VOL_PLLOC_OFFSET:
                case (int)Mainboard.VOLINFO_INDEX.VOL_VCCST_OFFSET:
                case (int)Mainboard.VOLINFO_INDEX.VOL_DRAM_OFFSET:
                    // All six offset items take the position of 0 in VolOffset2, which is 0. Every
                    // offset table has the same layout, so that position also means zero offset in
                    // the others. If VolOffset2 holds nothing the result is -1.
                    index = vt.VolOffset2.IndexOf(0);
                    break;
            }

            return index;
        }

        /// <summary>
        /// Tells whether the step at pos is at or above its rail's Upper threshold; for the
        /// internal frequency it flags values outside 97 to 103. The case labels use this class's
        /// nested VOLINFO_INDEX, whose values start at 21800000, so Vtype must use those numbers.
        /// pos must be a valid index into the rail's table, or the lookup throws.
        /// </summary>
        public override Boolean IsWarningLevel(int pos, int Vtype)
        {
            Boolean bWLevel = false;

            switch (Vtype)
            {
                case (int)VOLINFO_INDEX.VOL_INT_FREQ:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        bWLevel = true;
                    break;
                case (int)VOLINFO_INDEX.VOL_CPU_CORE:
                    // Vol1 steps are 500 apart, starting from 60000 at position 1. Position 153
                    // (136000) is the first flagged step; 152 (135500) is not.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bWLevel = true;
                    break;
                case (int)VOLINFO_INDEX.VOL_SA:
                    // In the SA table, 121000 is position 61, the first flagged step; position 60
                    // holds 120000.
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bWLevel = true;
                    break;
                case (int)VOLINFO_INDEX.VOL_IO:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bWLevel = true;
                    break;
                case (int)VOLINFO_INDEX.VOL_PLLOC:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bWLevel = true;
                    break;
                case (int)VOLINFO_INDEX.VOL_VCCST:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bWLevel = true;
                    break;
                case (int)VOLINFO_INDEX.VOL_DRAM:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bWLevel = true;
                    break;
                case (int)VOLINFO_INDEX.VOL_DRAM_VREF:
                    // DDRRef reaches 281000 at position 157, which is byte 31 of its second part.
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWLevel = true;
                    break;
                case (int)VOLINFO_INDEX.VOL_ME:
                case (int)VOLINFO_INDEX.VOL_VCCH:
                    // ME and VCCH share the DDRRef2 table, so they share its limit too.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bWLevel = true;
                    break;
                case (int)VOLINFO_INDEX.VOL_MCHO:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bWLevel = true;
                    break;
                case (int)VOLINFO_INDEX.VOL_VDDQ:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bWLevel = true;
                    break;
                case (int)VOLINFO_INDEX.VOL_V1P05:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bWLevel = true;
                    break;
                case (int)VOLINFO_INDEX.VOL_PCHO:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bWLevel = true;
                    break;
                case (int)VOLINFO_INDEX.VOL_1P8S:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bWLevel = true;
                    break;
                // Core and SA offsets are both checked against VolOffset2 and the 5000 limit at
                // position 50. PLLOC, VCCST and DRAM offsets share VolOffset4 and the 20000 limit
                // at position 200.
                case (int)VOLINFO_INDEX.VOL_CPU_CORE_OFFSET:
                case (int)VOLINFO_INDEX.VOL_SA_OFFSET:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bWLevel = true;
                    break;
                case (int)VOLINFO_INDEX.VOL_IO_OFFSET:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bWLevel = true;
                    break;
                case (int)VOLINFO_INDEX.VOL_PLLOC_OFFSET:
                case (int)VOLINFO_INDEX.VOL_VCCST_OFFSET:
                case (int)VOLINFO_INDEX.VOL_DRAM_OFFSET:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bWLevel = true;
                    break;
            }

            return bWLevel;
        }

        /// <summary>
        /// Reports the range of table positions below a rail's warning level: minIndex is the first
        /// position, and maxIndex is the position matching the Upper threshold. Unlike
        /// IsWarningLevel, the cases here use Mainboard.VOLINFO_INDEX. Ids with no case leave both
        /// outputs as the caller passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)Mainboard.VOLINFO_INDEX.VOL_INT_FREQ:
                    // The FSB range is found by exact values: the positions of 97 and 103 if
                    // present, otherwise the table's first and last positions.
                    minIndex = vt.FSB.IndexOf(97) > -1 ? vt.FSB.IndexOf(97) : 0;
                    maxIndex = vt.FSB.IndexOf(103) > -1 ? vt.FSB.IndexOf(103) : vt.FSB.Count() - 1;
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_CPU_CORE:
                    {
                        string First_value;
                        // 136000 equals VOLTAGE_THRESHOLD.Vol1_Upper, written here as a literal.
                        int Discount_value = 136000;

                        // Ranks every step by GetVoltageDiscount against the limit and takes the
                        // first. Because OrderBy is stable, ties go to the earlier step. First
                        // throws on an empty table.
                        First_value = vt.Vol1.OrderBy(p => GetVoltageDiscount(Discount_value, p)).First().ToString();

                        // The chosen step goes through a string and back to an int. For the
                        // whole-number steps these tables hold, the round trip returns the same
                        // value, so IndexOf finds it.
                        int Discount_index = (int)Convert.ToDouble(First_value);

                        if (vt.Vol1.IndexOf(Discount_index) > -1)
                            maxIndex = vt.Vol1.IndexOf(Discount_index);
                        else
                            maxIndex = 0;

                        // The lower end of the range is the first position, which for Vol1 is the
                        // -1 entry.
                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_SA:
                    {
                        // Each remaining rail repeats the core pattern with its own table and
                        // Upper threshold. The limit is found by ranking rather than exact match,
                        // so it still lands on a step when no step equals the threshold.
                        string First_value = vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First().ToString();
                        int Discount_index = (int)Convert.ToDouble(First_value);

                        if (vt.Vol2.IndexOf(Discount_index) > -1)
                            maxIndex = vt.Vol2.IndexOf(Discount_index);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_IO:
                    {
                        string First_value = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First().ToString();
                        int Discount_index = (int)Convert.ToDouble(First_value);

                        if (vt.Vol3.IndexOf(Discount_index) > -1)
                            maxIndex = vt.Vol3.IndexOf(Discount_index);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_PLLOC:
                    {
                        string First_value = vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First().ToString();
                        int Discount_index = (int)Convert.ToDouble(First_value);

                        if (vt.Vol4.IndexOf(Discount_index) > -1)
                            maxIndex = vt.Vol4.IndexOf(Discount_index);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_VCCST:
                    {
                        string First_value = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First().ToString();
                        int Discount_index = (int)Convert.ToDouble(First_value);

                        if (vt.Vol5.IndexOf(Discount_index) > -1)
                            maxIndex = vt.Vol5.IndexOf(Discount_index);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_DRAM:
                    {
                        string First_value = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First().ToString();
                        int Discount_index = (int)Convert.ToDouble(First_value);

                        if (vt.Vol6.IndexOf(Discount_index) > -1)
                            maxIndex = vt.Vol6.IndexOf(Discount_index);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;

                case (int)Mainboard.VOLINFO_INDEX.VOL_DRAM_VREF:
                    {
                        string First_value = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First().ToString();
                        int Discount_index = (int)Convert.ToDouble(First_value);

                        if (vt.DDRRef.IndexOf(Discount_index) > -1)
                            maxIndex = vt.DDRRef.IndexOf(Discount_index);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_ME:
                case (int)Mainboard.VOLINFO_INDEX.VOL_VCCH:
                    {
                        // ME and VCCH both take their limit from the DDRRef2 table.
                        string First_value = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First().ToString();
                        int Discount_index = (int)Convert.ToDouble(First_value);

                        if (vt.DDRRef2.IndexOf(Discount_index) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(Discount_index);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_MCHO:
                    {
                        string First_value = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First().ToString();
                        int Discount_index = (int)Convert.ToDouble(First_value);

                        if (vt.DDRRef4.IndexOf(Discount_index) > -1)
                            maxIndex = vt.DDRRef4.IndexOf(Discount_index);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_VDDQ:
                    {
                        string First_value = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First().ToString();
                        int Discount_index = (int)Convert.ToDouble(First_value);

                        if (vt.DDRRef5.IndexOf(Discount_index) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(Discount_index);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_V1P05:
                    {
                        string First_value = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First().ToString();
                        int Discount_index = (int)Convert.ToDouble(First_value);

                        if (vt.DDRRef6.IndexOf(Discount_index) > -1)
                            maxIndex = vt.DDRRef6.IndexOf(Discount_index);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_PCHO:
                    {
                        string First_value = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First().ToString();
                        int Discount_index = (int)Convert.ToDouble(First_value);

                        if (vt.DDRRef7.IndexOf(Discount_index) > -1)
                            maxIndex = vt.DDRRef7.IndexOf(Discount_index);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_1P8S:
                    {
                        string First_value = vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First().ToString();
                        int Discount_index = (int)Convert.ToDouble(First_value);

                        if (vt.DDRRef8.IndexOf(Discount_index) > -1)
                            maxIndex = vt.DDRRef8.IndexOf(Discount_index);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_CPU_CORE_OFFSET:
                case (int)Mainboard.VOLINFO_INDEX.VOL_SA_OFFSET:
                    {
                        // For the offset tables, a missed lookup falls back to the last position
                        // rather than 0 as for the voltage rails.
                        string First_value = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First().ToString();
                        int Discount_index = (int)Convert.ToDouble(First_value);

                        if (vt.VolOffset1.IndexOf(Discount_index) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(Discount_index);
                        else
                            maxIndex = vt.VolOffset1.Count() - 1;

                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_IO_OFFSET:
                    {
                        string First_value = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First().ToString();
                        int Discount_index = (int)Convert.ToDouble(First_value);

                        if (vt.VolOffset3.IndexOf(Discount_index) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(Discount_index);
                        else
                            maxIndex = vt.VolOffset3.Count() - 1;

                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_PLLOC_OFFSET:
                case (int)Mainboard.VOLINFO_INDEX.VOL_VCCST_OFFSET:
                case (int)Mainboard.VOLINFO_INDEX.VOL_DRAM_OFFSET:
                    {
                        string First_value = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First().ToString();
                        int Discount_index = (int)Convert.ToDouble(First_value);

                        if (vt.VolOffset4.IndexOf(Discount_index) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(Discount_index);
                        else
                            maxIndex = vt.VolOffset4.Count() - 1;

                        minIndex = 0;
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds the core voltage table: a -1 entry, then 60000 to 152000 in steps of 500, 186
        /// entries in all. Vol1 has no byte list. setVol1 sets the core value, and getVol reads it
        /// back from BIOS or getVCoreOffset.
        /// </summary>
        private void buildVolTable1()
        {
            long upper = 152000;
            long lower = 60000;
            long value = 0;
            int i = 0;

            // getVolDefault looks for this -1 entry in Vol1[0]. It shifts every real step to a
            // position k holding 60000 + 500*(k-1).
            vt.Vol1.Add(-1);
            // The loop stops only on exact equality with upper. It ends because 152000 - 60000 is
            // a multiple of 500, so any change to the bounds or the step must keep that true.
            do
            {
                value = lower + (500 * i);
                vt.Vol1.Add(value);

                i = i + 1;
            } while (value != upper);
        }

        /// <summary>
        /// Pairs SA register bytes with values in two runs. Bytes 45 down to 1 give 60000 up to
        /// 104000, and bytes 0x80 to 0xDF give 105000 up to 200000, all in steps of 1000. The
        /// values rise through all 141 entries.
        /// </summary>
        private void buildVolTable2()
        {
            int v_if = 0x2D;

            for (; v_if >= 0x01; v_if--)
            {
                vt.Vol2ToSMBVal.Add(v_if);
                // For byte b the value is 60000 + |(b - 45) * 44000 / -44|: b = 45 gives 60000, 44
                // gives 61000 and 1 gives 104000. The multiplication happens before the integer
                // division, so each step is exact.
                vt.Vol2.Add(60000 + Math.Abs(((v_if - 45) * (65000 - 21000)) / (1 - 45)));
            }

            for (v_if = 0x80; v_if <= 0xDF; v_if++)
            {
                vt.Vol2ToSMBVal.Add(v_if);
                // For byte b the value is 105000 + (b - 128) * 95000 / 95: 0x80 gives 105000, and
                // 0xDF (223) gives 200000. Here 0x80 stands for register value 0, as getVol and
                // setVol translate it.
                vt.Vol2.Add(105000 + ((Math.Abs(v_if - 128) * (200000 - 105000)) / (223 - 128)));
            }
        }

        /// <summary>
        /// IO layout: bytes 0xA3 down to 0x81 give 60000 to 94000, then bytes 0 to 0x69 give 95000
        /// to 200000, in steps of 1000 over 141 entries. Byte 0 is in the table directly, which is
        /// why getVol folds a read of 128 onto 0.
        /// </summary>
        private void buildVolTable3()
        {
            int v_if = 0xA3;

            for (v_if = 0xA3; v_if >= 0x81; v_if--)
            {
                vt.Vol3ToSMBVal.Add(v_if);
                vt.Vol3.Add(60000 + Math.Abs(((v_if - 163) * (94000 - 60000)) / (129 - 163)));
            }

            for (v_if = 0x00; v_if <= 0x69; v_if++)
            {
                vt.Vol3ToSMBVal.Add(v_if);
                vt.Vol3.Add(95000 + ((Math.Abs((v_if) * (200000 - 95000))) / (105)));
            }
        }

        /// <summary>
        /// PLLOC layout: bytes 0xA8 down to 0x81 give 60000 to 99000 (40 entries), then bytes 0 to
        /// 0x64 give 100000 to 200000 (101 entries). buildRefVolTable4, 6 and 8 build the same
        /// shape for their own lists.
        /// </summary>
        private void buildVolTable4()
        {
            int v_if = 0xA8;

            for (; v_if >= 0x81; v_if--)
            {
                vt.Vol4ToSMBVal.Add(v_if);
                vt.Vol4.Add(60000 + Math.Abs(((v_if - 168) * (99000 - 60000)) / (129 - 168)));
            }

            for (v_if = 0x00; v_if <= 0x64; v_if++)
            {
                vt.Vol4ToSMBVal.Add(v_if);
                vt.Vol4.Add(100000 + ((Math.Abs((v_if) * (200000 - 100000))) / (100)));
            }
        }

        /// <summary>
        /// VCCST layout: bytes 0xBC down to 0x81 give 60000 to 119000 (60 entries), then bytes 0 to
        /// 0x50 give 120000 to 200000 (81 entries).
        /// </summary>
        private void buildVolTable5()
        {
            int v_if = 0xBC;

            for (; v_if >= 0x81; v_if--)
            {
                vt.Vol5ToSMBVal.Add(v_if);
                vt.Vol5.Add(60000 + Math.Abs(((v_if - 188) * (119000 - 60000)) / (129 - 188)));
            }

            for (v_if = 0x00; v_if <= 0x50; v_if++)
            {
                vt.Vol5ToSMBVal.Add(v_if);
                // For byte b the value is 120000 + b * 80000 / 80, one step of 1000 per byte
                // value, so 0x50 (80) reaches 200000.
                vt.Vol5.Add(120000 + ((Math.Abs((v_if) * (200000 - 120000))) / (80)));
            }
        }

        /// <summary>
        /// DRAM layout: bytes 0x3C down to 0x01 give 60000 to 119000 (60 entries), then 0x80 to
        /// 0xE4 give 120000 to 220000 (101 entries). That makes 161 entries in steps of 1000, and
        /// 0x80 at position 60 stands for register value 0.
        /// </summary>
        private void buildVolTable6()
        {
            int v_if = 0x3C;

            for (; v_if >= 0x01; v_if--)
            {
                vt.Vol6ToSMBVal.Add(v_if);
                vt.Vol6.Add(60000 + Math.Abs(((v_if - 60) * (119000 - 60000)) / (1 - 60)));
            }


            for (v_if = 0x80; v_if <= 0xE4; v_if++)
            {
                vt.Vol6ToSMBVal.Add(v_if);
                vt.Vol6.Add(120000 + ((Math.Abs((v_if - 128) * (220000 - 120000))) / (100)));
            }
        }

        /// <summary>
        /// Each offset table pairs n with n*100 for n from 0 to 990, giving 991 entries up to
        /// 99000. The six builders differ only in the lists they fill.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            int v_if = 0x00;

            for (v_if = 0x00; v_if <= 990; v_if++)
            {
                vt.VolOffset1ToSMBVal.Add(v_if);
                vt.VolOffset1.Add(v_if * 100);
            }
        }

        private void buildVolOffsetTable2()
        {
            int v_if = 0x00;

            for (v_if = 0x00; v_if <= 990; v_if++)
            {
                vt.VolOffset2ToSMBVal.Add(v_if);
                vt.VolOffset2.Add(v_if * 100);
            }
        }

        private void buildVolOffsetTable3()
        {
            int v_if = 0x00;

            for (v_if = 0x00; v_if <= 990; v_if++)
            {
                vt.VolOffset3ToSMBVal.Add(v_if);
                vt.VolOffset3.Add(v_if * 100);
            }
        }

        private void buildVolOffsetTable4()
        {
            int v_if = 0x00;

            for (v_if = 0x00; v_if <= 990; v_if++)
            {
                vt.VolOffset4ToSMBVal.Add(v_if);
                vt.VolOffset4.Add(v_if * 100);
            }
        }

        private void buildVolOffsetTable5()
        {
            int v_if = 0x00;

            for (v_if = 0x00; v_if <= 990; v_if++)
            {
                vt.VolOffset5ToSMBVal.Add(v_if);
                vt.VolOffset5.Add(v_if * 100);
            }
        }

        private void buildVolOffsetTable6()
        {
            int v_if = 0x00;

            for (v_if = 0x00; v_if <= 990; v_if++)
            {
                vt.VolOffset6ToSMBVal.Add(v_if);
                vt.VolOffset6.Add(v_if * 100);
            }
        }

        /// <summary>
        /// Fills the table or list belonging to one id. Voltage tables are built only when
        /// SystemInfor returns a name for the id. The ratio tables come from CPU helpers and are
        /// built only while still empty, so a second call does not double them. Ids with no case do
        /// nothing.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)Mainboard.VOLINFO_INDEX.VOL_GPU_RATIO:
                    // CPU.BuildGPURatioTable fills the list passed by ref; the Count check leaves
                    // an existing list untouched.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_RING:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_CPU_RATIO:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_INT_FREQ:
                    // FSB has no emptiness check, so another call leaves it to BuildFSBTable
                    // whether the list is added to or rebuilt.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_CPU_CORE:
                    // Unqualified VOLINFO_INDEX here is this class's nested enum, which hides
                    // Mainboard.VOLINFO_INDEX and starts at 21800000. SystemInfor's cases use
                    // Mainboard.VOLINFO_INDEX. The gate therefore passes only when the nested
                    // value equals the number of a case that returns a name.
                    if (SystemInfor((int)VOLINFO_INDEX.VOL_CPU_CORE) != "")
                        buildVolTable1();
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_SA:
                    if (SystemInfor((int)VOLINFO_INDEX.VOL_SA) != "")
                        buildVolTable2();
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_IO:
                    if (SystemInfor((int)VOLINFO_INDEX.VOL_IO) != "")
                        buildVolTable3();
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_PLLOC:
                    if (SystemInfor((int)VOLINFO_INDEX.VOL_PLLOC) != "")
                        buildVolTable4();
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_VCCST:
                    if (SystemInfor((int)VOLINFO_INDEX.VOL_VCCST) != "")
                        buildVolTable5();
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_DRAM:
                    if (SystemInfor((int)VOLINFO_INDEX.VOL_DRAM) != "")
                        buildVolTable6();
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_DRAM_VREF:
                    if (SystemInfor((int)VOLINFO_INDEX.VOL_DRAM_VREF) != "")
                        buildRefVolTable();
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_ME:
                    if (SystemInfor((int)VOLINFO_INDEX.VOL_ME) != "")
                        buildRefVolTable2();
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_VCCH:
                    if (SystemInfor((int)VOLINFO_INDEX.VOL_VCCH) != "")
                        buildRefVolTable3();
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_MCHO:
                    if (SystemInfor((int)VOLINFO_INDEX.VOL_MCHO) != "")
                        buildRefVolTable4();
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_VDDQ:
                    if (SystemInfor((int)VOLINFO_INDEX.VOL_VDDQ) != "")
                        buildRefVolTable5();
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_V1P05:
                    if (SystemInfor((int)VOLINFO_INDEX.VOL_V1P05) != "")
                        buildRefVolTable6();
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_PCHO:
                    if (SystemInfor((int)VOLINFO_INDEX.VOL_PCHO) != "")
                        buildRefVolTable7();
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_1P8S:
                    if (SystemInfor((int)VOLINFO_INDEX.VOL_1P8S) != "")
                        buildRefVolTable8();
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_VNN:
                    if (SystemInfor((int)VOLINFO_INDEX.VOL_VNN) != "")
                        buildRefVolTable9();
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_1P05M:
                    if (SystemInfor((int)VOLINFO_INDEX.VOL_1P05M) != "")
                        buildRefVolTable10();
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_CPU_CORE_OFFSET:
                    if (SystemInfor((int)VOLINFO_INDEX.VOL_CPU_CORE_OFFSET) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_SA_OFFSET:
                    if (SystemInfor((int)VOLINFO_INDEX.VOL_SA_OFFSET) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_IO_OFFSET:
                    if (SystemInfor((int)VOLINFO_INDEX.VOL_IO_OFFSET) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_PLLOC_OFFSET:
                    if (SystemInfor((int)VOLINFO_INDEX.VOL_PLLOC_OFFSET) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_VCCST_OFFSET:
                    if (SystemInfor((int)VOLINFO_INDEX.VOL_VCCST_OFFSET) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_DRAM_OFFSET:
                    if (SystemInfor((int)VOLINFO_INDEX.VOL_DRAM_OFFSET) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)Mainboard.VOLINFO_INDEX.HW_MONITOR_CPU_FAN_SPEED:
                    {
                        // Adds 50 fan speed thresholds, "100 rpm" to "5000 rpm" in steps of 100,
                        // to csFanThreshold.
                        for (int i = 1; i <= 50; i++)
                        {
                            string strfan;
                            strfan = (i * 100) + " rpm";
                            csFanThreshold.Add(strfan);
                        }
                        break;
                    }
                case (int)Mainboard.VOLINFO_INDEX.HW_MONITOR_CPU_FAN_NAME:
                case (int)Mainboard.VOLINFO_INDEX.HW_MONITOR_CPU_FAN_CTL:
                    {
                        // The fan name and fan control ids both append these four percentages.
                        // Each of those ids that reaches buildTable adds another four entries to
                        // csFanCtl.
                        csFanCtl.Add("100");
                        csFanCtl.Add("75");
                        csFanCtl.Add("50");
                        csFanCtl.Add("25");
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// DRAM_VREF layout: bytes 0xFE down to 0x81 give 124000 to 249000 (126 entries), then
        /// bytes 0 to 0x7F give 250000 to 377000 (128 entries). That makes 254 entries in steps of
        /// 1000.
        /// </summary>
        private void buildRefVolTable()
        {
            int v_if = 0xFE;

            for (; v_if >= 0x81; v_if--)
            {
                vt.DDRRefToSMBVal.Add(v_if);
                vt.DDRRef.Add(124000 + Math.Abs(((v_if - 254) * (249000 - 124000)) / (129 - 254)));
            }

            for (v_if = 0x00; v_if <= 0x7F; v_if++)
            {
                vt.DDRRefToSMBVal.Add(v_if);
                vt.DDRRef.Add(250000 + ((Math.Abs((v_if) * (377000 - 250000))) / (127)));
            }
        }

        /// <summary>
        /// Builds the ME table around half the current DRAM voltage, in steps of 500. The first
        /// part runs from 12000 up to half-DRAM minus 500, and the second from half-DRAM up to
        /// 123500. With DRAM at 120000, half is 60000: bytes 96 down to 1 give 12000 to 59500, and
        /// bytes from 0x80 upward give 60000 to 123500.
        /// </summary>
        private void buildRefVolTable2()
        {
            //ME
            int DRAM_V_position = -1;
            // getVol resets pos1 to 0, then sets it to the DRAM position, or to -1 when the
            // register byte is not in Vol6ToSMBVal. The id comes from the nested VOLINFO_INDEX, so
            // getVol's DRAM case runs only if its number matches Mainboard's. Otherwise pos1 stays
            // 0 and Vol6[0] is halved.
            getVol((int)VOLINFO_INDEX.VOL_DRAM, ref DRAM_V_position, true);
            long DRAM_V;
            // A negative position falls back to 60000, the same half value that a 120000 DRAM
            // setting gives.
            if (DRAM_V_position >= 0)
                DRAM_V = (vt.Vol6[DRAM_V_position]) / 2;
            else
                DRAM_V = (600) * 100;
            long v_min = 1;
            // v_max_1 is the top of the first part, one 500 step below the split at v_max; v_min
            // and v_base are the lowest bytes of the two parts.
            long v_max_1 = DRAM_V - 500;
            long v_base = (0x80);
            long v_max = DRAM_V;

            // Clearing makes a rebuild replace the table rather than append a second copy behind
            // the first.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // Counts the 500 steps from 12000 to v_max_1, plus one: (59500 - 12000) / 500 + 1 = 96
            // in the worked case. The integer cast truncates, so a half-DRAM value that is not on
            // a 500 boundary loses the remainder.
            int fistPart = (int)((v_max_1 - 12000) / 500) + 1;
            int indx = fistPart;
            #region "  1 ~ 80"
            for (; indx >= v_min; indx--)
            {
                // Bytes above 0x7F are clamped to 0x7F. Once half the DRAM voltage reaches 76000,
                // several top entries of the first part share byte 0x7F, and IndexOf finds only
                // the first of them.
                vt.DDRRef2ToSMBVal.Add(indx > 0x7F ? 0x7F : indx);
                // The value runs linearly from 12000 at byte fistPart to v_max_1 at byte 1. With
                // fistPart 96, byte 96 gives 12000, byte 95 gives 12500 and byte 1 gives 59500.
                vt.DDRRef2.Add(12000 + Math.Abs(((indx - fistPart) * (v_max_1 - 12000)) / (v_min - fistPart)));
            }
            #endregion

            // Last byte of the second part: (123500 - 60000) / 500 + 0x80 = 127 + 128 = 255 in the
            // worked case.
            int secondPart = (int)((123500 - v_max) / 500) + (int)v_base;
            indx = (int)v_base;
            #region "  80 ~ 254"
            for (; indx <= secondPart; indx++)
            {
                // Clamping to 0xFE stores byte 255 as 0xFE, so in the worked case the last two
                // entries (123000 and 123500) both carry 0xFE. A read of 0xFE finds the 123000
                // entry, and setVol at the last position writes 0xFE.
                vt.DDRRef2ToSMBVal.Add(indx > 0xFE ? 0xFE : indx);
                // The value runs linearly from v_max at byte 0x80 to 123500 at byte secondPart,
                // using integer division by secondPart - v_base. In the worked case, 128 gives
                // 60000 and 129 gives 60500.
                vt.DDRRef2.Add(v_max + ((Math.Abs(indx - v_base) * (123500 - v_max)) / (secondPart - v_base)));
            }
            #endregion
        }

        /// <summary>
        /// Fills the DDRRef3 pair in steps of 500 over 224 entries. Bytes 0x60 down to 0x01 give
        /// 12000 to 59500, then bytes 0x80 to 0xFF give 60000 to 123500. This matches the ME table
        /// at a 120000 DRAM setting, apart from the 0xFE clamp, without depending on a reading.
        /// </summary>
        private void buildRefVolTable3()
        {
            int v_if = 0x60;

            for (; v_if >= 0x01; v_if--)
            {
                vt.DDRRef3ToSMBVal.Add(v_if);
                vt.DDRRef3.Add(12000 + Math.Abs(((v_if - 96) * (59500 - 12000)) / (1 - 96)));
            }

            for (v_if = 0x80; v_if <= 0xFF; v_if++)
            {
                vt.DDRRef3ToSMBVal.Add(v_if);
                vt.DDRRef3.Add(60000 + ((Math.Abs((v_if - 128) * (123500 - 60000))) / (127)));
            }
        }

        private void buildRefVolTable4()
        {
            int v_if = 0xA8;

            for (; v_if >= 0x81; v_if--)
            {
                vt.DDRRef4ToSMBVal.Add(v_if);
                vt.DDRRef4.Add(60000 + Math.Abs(((v_if - 168) * (99000 - 60000)) / (129 - 168)));
            }

            for (v_if = 0x00; v_if <= 0x64; v_if++)
            {
                vt.DDRRef4ToSMBVal.Add(v_if);
                vt.DDRRef4.Add(100000 + ((Math.Abs((v_if) * (200000 - 100000))) / (100)));
            }
        }

        /// <summary>
        /// GT table: a -1 entry, then 60000 to 215500 in steps of 500, 313 entries. Like Vol1 it
        /// has no byte list; setVol hands the value itself to setGTVol. The loop relies on 215500 -
        /// 60000 being a multiple of 500 to reach upper exactly.
        /// </summary>
        private void buildRefVolTable5()
        {
            long upper = 215500;
            long lower = 60000;
            long value = 0;
            int i = 0;

            vt.DDRRef5.Add(-1);
            do
            {
                value = lower + (500 * i);
                vt.DDRRef5.Add(value);

                i = i + 1;
            } while (value != upper);

        }

        /// <summary>
        /// V1P05 uses the PLLOC layout: 0xA8 down to 0x81 for 60000 to 99000, then 0 to 0x64 for
        /// 100000 to 200000.
        /// </summary>
        private void buildRefVolTable6()
        {
            int v_if = 0xA8;

            for (; v_if >= 0x81; v_if--)
            {
                vt.DDRRef6ToSMBVal.Add(v_if);
                vt.DDRRef6.Add(60000 + Math.Abs(((v_if - 168) * (99000 - 60000)) / (129 - 168)));
            }

            for (v_if = 0x00; v_if <= 0x64; v_if++)
            {
                vt.DDRRef6ToSMBVal.Add(v_if);
                vt.DDRRef6.Add(100000 + ((Math.Abs((v_if) * (200000 - 100000))) / (100)));
            }
        }

        /// <summary>
        /// PCH layout: bytes 0x28 down to 0x01 give 60000 to 99000 (40 entries), then 0x80 to 0xE4
        /// give 100000 to 200000 (101 entries). 0x80 stands for register value 0.
        /// </summary>
        private void buildRefVolTable7()
        {
            int v_if = 0x28;

            for (; v_if >= 0x01; v_if--)
            {
                vt.DDRRef7ToSMBVal.Add(v_if);
                vt.DDRRef7.Add(60000 + Math.Abs(((v_if - 40) * (99000 - 60000)) / (1 - 40)));
            }

            for (v_if = 0x80; v_if <= 0xE4; v_if++)
            {
                vt.DDRRef7ToSMBVal.Add(v_if);
                vt.DDRRef7.Add(100000 + ((Math.Abs((v_if - 128) * (200000 - 100000))) / (100)));
            }
        }

        /// <summary>
        /// 1P8S repeats the PLLOC layout in its own lists.
        /// </summary>
        private void buildRefVolTable8()
        {
            int v_if = 0xA8;

            for (; v_if >= 0x81; v_if--)
            {
                vt.DDRRef8ToSMBVal.Add(v_if);
                vt.DDRRef8.Add(60000 + Math.Abs(((v_if - 168) * (99000 - 60000)) / (129 - 168)));
            }

            for (v_if = 0x00; v_if <= 0x64; v_if++)
            {
                vt.DDRRef8ToSMBVal.Add(v_if);
                vt.DDRRef8.Add(100000 + ((Math.Abs((v_if) * (200000 - 100000))) / (100)));
            }
        }

        /// <summary>
        /// VNN repeats the IO layout: 0xA3 down to 0x81 for 60000 to 94000, then 0 to 0x69 for
        /// 95000 to 200000.
        /// </summary>
        private void buildRefVolTable9()
        {
            int v_if = 0xA3;

            for (; v_if >= 0x81; v_if--)
            {
                vt.DDRRef9ToSMBVal.Add(v_if);
                vt.DDRRef9.Add(60000 + Math.Abs(((v_if - 163) * (94000 - 60000)) / (129 - 163)));
            }

            for (v_if = 0x00; v_if <= 0x69; v_if++)
            {
                vt.DDRRef9ToSMBVal.Add(v_if);
                vt.DDRRef9.Add(95000 + ((Math.Abs((v_if) * (200000 - 95000))) / (105)));
            }
        }

        /// <summary>
        /// 1P05M layout: bytes 0x8A down to 0x81 give 320000 to 329000 (10 entries), then 0 to 0x50
        /// give 330000 to 410000 (81 entries), in steps of 1000.
        /// </summary>
        private void buildRefVolTable10()
        {
            int v_if = 0x8A;

            for (; v_if >= 0x81; v_if--)
            {
                vt.DDRRef10ToSMBVal.Add(v_if);
                vt.DDRRef10.Add(320000 + Math.Abs(((v_if - 138) * (329000 - 320000)) / (129 - 138)));
            }

            for (v_if = 0x00; v_if <= 0x50; v_if++)
            {
                vt.DDRRef10ToSMBVal.Add(v_if);
                vt.DDRRef10.Add(330000 + ((Math.Abs((v_if) * (410000 - 330000))) / (80)));
            }
        }

        /// <summary>
        /// Applies the step at position pos for one item, using the same tables that getVol and
        /// getVolDefault report positions in. pos is used without a range check, so an out-of-range
        /// value throws. Each hardware write is gated on SystemInfor naming the item; only the GPIO
        /// calls for three reference rails run before that gate.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)Mainboard.VOLINFO_INDEX.VOL_RING:
                    {
                        // RingRatio[pos] is passed as the ratio itself. Nothing is written to the
                        // INI Ring entry, which getVol would read in preference to BIOS.
                        if (SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_RING) != "")
                            setRingMutilper(vt.RingRatio[pos]);
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_CPU_CORE:
                    {
                        if (SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_CPU_CORE) != "")
                        {
                            // Position 0 holds the -1 entry, so pos 0 passes -1 to both setVol1
                            // and setRingVol. The same core step goes to both setters.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            // The on flag makes later getVol calls take the core voltage from
                            // getVCoreOffset instead of the BIOS setup value; this method never
                            // clears it.
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_SA:
                    {
                        // A table byte of 0x80 is written as 0, undoing getVol's read-side
                        // translation; any other byte is written as stored.
                        if (SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_SA) != "")
                            Class_MSISMBService.ByteWrite((Byte)(int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (Byte)(int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 0x80 ? (Byte)0 : (Byte)vt.Vol2ToSMBVal[pos]);
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_IO:
                    {
                        // The IO table has no 0x80 entry, so its stored byte goes out unchanged.
                        if (SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_IO) != "")
                            Class_MSISMBService.ByteWrite((Byte)(int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (Byte)(int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 0x80 ? (Byte)0 : (Byte)vt.Vol3ToSMBVal[pos]);
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_PLLOC:
                    {
                        if (SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_PLLOC) != "")
                            Class_MSISMBService.ByteWrite((Byte)(int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (Byte)(int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 0x80 ? (Byte)0 : (Byte)vt.Vol4ToSMBVal[pos]);
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_VCCST:
                    {
                        if (SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_VCCST) != "")
                            Class_MSISMBService.ByteWrite((Byte)(int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (Byte)(int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 0x80 ? (Byte)0 : (Byte)vt.Vol5ToSMBVal[pos]);
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_DRAM:
                    {
                        if (SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_DRAM) != "")
                        {
                            // Starts from the step the regulator reports now. getVol overwrites
                            // this 0 with the found index, or with -1 when the reading is not in
                            // the table. From -1, pos is written directly.
                            int DRAM_V_position = 0;
                            getVol((int)VOLINFO_INDEX.VOL_DRAM, ref DRAM_V_position, true);
                            // If the current DRAM position could not be found, the ramp starts at
                            // the target itself and makes a single write.
                            if (DRAM_V_position < 0) DRAM_V_position = pos;
                            // The voltage moves at most five table positions per write, in
                            // whichever direction pos lies. From position 60 (120000) to 72
                            // (132000) the writes go to 65, 70 and 72; from 72 down to 60 they go
                            // to 67, 62 and 60.
                            if (pos >= DRAM_V_position)
                                while (true)
                                {
                                    // When the target already equals the current position, the
                                    // first pass writes it once and stops.
                                    DRAM_V_position = pos > (DRAM_V_position + 5) ? DRAM_V_position + 5 : pos;
                                    Class_MSISMBService.ByteWrite((Byte)(int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (Byte)(int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[(int)DRAM_V_position] == 0x80 ? (Byte)0 : (Byte)vt.Vol6ToSMBVal[(int)DRAM_V_position]);
                                    if (pos == DRAM_V_position)
                                        break;
                                }
                            else
                                while (true)
                                {
                                    DRAM_V_position = pos < (DRAM_V_position - 5) ? DRAM_V_position - 5 : pos;
                                    Class_MSISMBService.ByteWrite((Byte)(int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (Byte)(int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[(int)DRAM_V_position] == 0x80 ? (Byte)0 : (Byte)vt.Vol6ToSMBVal[(int)DRAM_V_position]);
                                    if (pos == DRAM_V_position)
                                        break;
                                }
                        }
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_DRAM_VREF:
                    {
                        // The GPIO output is set before the SystemInfor check, so it runs on every
                        // call for this item whether or not a byte write follows.
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                        if (SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_DRAM_VREF) != "")
                            Class_MSISMBService.ByteWrite((Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 0x80 ? (Byte)0 : (Byte)vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_ME:
                    {
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                        if (SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_ME) != "")
                            Class_MSISMBService.ByteWrite((Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? (Byte)0 : (Byte)vt.DDRRef2ToSMBVal[pos]);
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_VCCH:
                    {
                        Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                        // VCCH writes to its REFVOL3 register but takes the byte from the DDRRef2
                        // pair, the same table its getVol branch reads from.
                        if (SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_VCCH) != "")
                            Class_MSISMBService.ByteWrite((Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? (Byte)0 : (Byte)vt.DDRRef2ToSMBVal[pos]);
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_MCHO:
                    {
                        if (SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_MCHO) != "")
                            Class_MSISMBService.ByteWrite((Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 0x80 ? (Byte)0 : (Byte)vt.DDRRef4ToSMBVal[pos]);
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_VDDQ:
                    {
                        if (SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_VDDQ) != "")
                        {
                            // The GT value goes to setGTVol as a number. The GPU flag then makes
                            // later getVol calls use getGTOffset instead of BIOS.
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_V1P05:
                    {
                        if (SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_V1P05) != "")
                            Class_MSISMBService.ByteWrite((Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 0x80 ? (Byte)0 : (Byte)vt.DDRRef6ToSMBVal[pos]);
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_PCHO:
                    {
                        if (SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_PCHO) != "")
                            Class_MSISMBService.ByteWrite((Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 0x80 ? (Byte)0 : (Byte)vt.DDRRef7ToSMBVal[pos]);
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_1P8S:
                    {
                        if (SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_1P8S) != "")
                            Class_MSISMBService.ByteWrite((Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 0x80 ? (Byte)0 : (Byte)vt.DDRRef8ToSMBVal[pos]);
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_VNN:
                    {
                        if (SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_VNN) != "")
                            Class_MSISMBService.ByteWrite((Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 0x80 ? (Byte)0 : (Byte)vt.DDRRef9ToSMBVal[pos]);
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_1P05M:
                    {
                        if (SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_1P05M) != "")
                            Class_MSISMBService.ByteWrite((Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (Byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 0x80 ? (Byte)0 : (Byte)vt.DDRRef10ToSMBVal[pos]);
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_CPU_CORE_OFFSET:
                    {
                        // Channel numbers match getVol: 0 core, 2 SA, 1 IO, 3 PLLOC, 4 VCCST, 5
                        // DRAM. The value passed is the offset table's pos*100, so pos 25 sends
                        // 2500.
                        if (SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_CPU_CORE_OFFSET) != "")
                            setVolOffset(0, (int)vt.VolOffset1[pos]);
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_SA_OFFSET:
                    {
                        if (SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_SA_OFFSET) != "")
                            setVolOffset(2, (int)vt.VolOffset2[pos]);
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_IO_OFFSET:
                    {
                        if (SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_IO_OFFSET) != "")
                            setVolOffset(1, (int)vt.VolOffset3[pos]);
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_PLLOC_OFFSET:
                    {
                        if (SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_PLLOC_OFFSET) != "")
                            setVolOffset(3, (int)vt.VolOffset4[pos]);
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_VCCST_OFFSET:
                    {
                        if (SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_VCCST_OFFSET) != "")
                            setVolOffset(4, (int)vt.VolOffset5[pos]);
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_DRAM_OFFSET:
                    {
                        if (SystemInfor((int)Mainboard.VOLINFO_INDEX.VOL_DRAM_OFFSET) != "")
                            setVolOffset(5, (int)vt.VolOffset6[pos]);
                    }
                    break;
            }
        }

        /// <summary>
        /// Answers both system-description ids (Mainboard.SYSTEMINFOR) and item ids
        /// (Mainboard.VOLINFO_INDEX) in one switch, so their numbers cannot coincide. A returned
        /// name means the item is offered on this board and an empty string means it is not.
        /// getVol, setVol and buildTable all use that test.
        /// </summary>
        public override String SystemInfor(int info, int index = 0)
        {
            string strValue = "";

            switch (info)
            {
                // Vendor and model entries are fixed strings or sMB; the south-bridge model comes
                // from GetSuperIO.
                case (int)Mainboard.SYSTEMINFOR.CPUVender:
                    strValue = "Intel";
                    break;
                case (int)Mainboard.SYSTEMINFOR.CPUSKU:
                    strValue = sMB;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CHIPVender_NB:
                    strValue = "Intel";
                    break;
                case (int)Mainboard.SYSTEMINFOR.CHIPSKU_NB:
                    strValue = sMB;
                    break;
                case (int)Mainboard.SYSTEMINFOR.CHIPVender_SB:
                    strValue = "Nuvoton";
                    break;
                case (int)Mainboard.SYSTEMINFOR.CHIPSKU_SB:
                    strValue = GetSuperIO();
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_RING:
                    {
                        // The ring ratio is offered only while CPU.LockMailBox returns false.
                        if (!(CPU.LockMailBox()))
                            strValue = "Ring Ratio";
                        else
                            strValue = "";
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_CPU_RATIO:
                    strValue = "CPU Ratio";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_GPU_RATIO1:
                    strValue = "1";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_GPU_RATIO2:
                    strValue = "1";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_INT_FREQ:
                    // Base clock, core voltage, GT voltage and the OC tweaker are offered only
                    // when sMB contains Z2.
                    strValue = sMB.Contains("Z2") ? "Base Clock (MHz)" : "";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_MEM_RATIO:
                    strValue = "1";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_MEM_RATIO1:
                    strValue = "1";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_CPU_CORE:
                    strValue = sMB.Contains("Z2") ? "CPU Core voltage" : "";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_SA:
                    strValue = "SA voltage";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_IO:
                    strValue = "IO voltage";
                    break;
                // Items that break with strValue still empty are reported as not offered, and
                // getVol and setVol then leave them untouched.
                case (int)Mainboard.VOLINFO_INDEX.VOL_PLLOC:
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_VCCST:
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_DRAM:
                    strValue = "DRAM voltage";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_DDR_VREF:
                    strValue = "DDR VREF";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_DRAM_VREF:
                case (int)Mainboard.VOLINFO_INDEX.VOL_ME:
                case (int)Mainboard.VOLINFO_INDEX.VOL_VCCH:
                case (int)Mainboard.VOLINFO_INDEX.VOL_MCHO:
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_VDDQ:
                    strValue = sMB.Contains("Z2") ? "GT voltage" : "";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_V1P05:
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_PCHO:
                    strValue = "PCH voltage";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_1P8S:
                    strValue = "ST PLL voltage";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_VNN:
                case (int)Mainboard.VOLINFO_INDEX.VOL_1P05M:
                case (int)Mainboard.VOLINFO_INDEX.VOL_CPU_CORE_OFFSET:
                case (int)Mainboard.VOLINFO_INDEX.VOL_SA_OFFSET:
                case (int)Mainboard.VOLINFO_INDEX.VOL_IO_OFFSET:
                case (int)Mainboard.VOLINFO_INDEX.VOL_PLLOC_OFFSET:
                case (int)Mainboard.VOLINFO_INDEX.VOL_VCCST_OFFSET:
                case (int)Mainboard.VOLINFO_INDEX.VOL_DRAM_OFFSET:
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_HW_MONITOR1:
                    strValue = "GT voltage";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_HW_MONITOR2:
                    strValue = "DRAM voltage";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_HW_MONITOR3:
                    strValue = "CPU IO voltage";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_HW_MONITOR4:
                    strValue = "CPU SA voltage";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_HW_MONITOR5:
                    strValue = "PCH voltage";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_HW_MONITOR6:
                case (int)Mainboard.VOLINFO_INDEX.VOL_HW_MONITOR7:
                    break;
                case (int)Mainboard.VOLINFO_INDEX.HW_MONITOR_CPU_FAN_SPEED:
                    break;
                case (int)Mainboard.VOLINFO_INDEX.HW_MONITOR_CPU_FAN_NAME:
                    strValue = "CPU fan 1";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.HW_MONITOR_CPU_FAN_CTL:
                    break;
                case (int)Mainboard.VOLINFO_INDEX.HW_MONITOR_SYS_FAN_NAME:
                    strValue = "SYS fan 1";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.HW_MONITOR_SYS_FAN_CTL1:
                    strValue = "SYS fan 2";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.HW_MONITOR_SYS_FAN_CTL2:
                case (int)Mainboard.VOLINFO_INDEX.HW_MONITOR_SYS_FAN_CTL3:
                    break;
                case (int)Mainboard.VOLINFO_INDEX.HW_MONITOR_CPU_FAN_ALERT:
                    break;
                case (int)Mainboard.VOLINFO_INDEX.OC_GENIE:
                    strValue = "1";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.OC_GENIE_TWEAKER:
                    strValue = sMB.Contains("Z2") ? "1" : "";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.OC_GENIE_TWEAKER2:
                    strValue = "";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.OC_GENIE_CPU:
                    strValue = "CPU";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.OC_GENIE_SYS:
                    strValue = "System";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.OC_GENIE_FIVR:
                    strValue = "";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.AUDIO_VENDER:
                    strValue = "Realtek";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.AUDIO_SKU:
                    break;
                case (int)Mainboard.VOLINFO_INDEX.AUDIO_VENDER1:
                    strValue = "Realtek";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.OC_FORCE_ROM_MODE:
                    strValue = "1";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.OC_IS_ROM_BIOS:
                    {
                        // Tests bit 7 of the value from get_NewBios: 0x80 or above gives "1".
                        // Convert.ToByte throws when that value does not fit a byte.
                        byte value = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        strValue = ((int)(value >> 7) == 1) ? "1" : "";
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.OC_IS_ROM2_PHAND_NAISEN_BIOS:
                    {
                        byte value = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        // Masks bit 6 of get_NewFlag: 0x40 or 0x7F gives "1", while 0x3F gives the
                        // empty string.
                        value = (byte)(value & (64));
                        strValue = ((int)(value >> 6) == 1) ? "1" : "";
                    }
                    break;
            }
            // Any id without a case returns the empty string, meaning not offered.
            return strValue;
        }

        /// <summary>
        /// Looks up the localized label for an item in the application's resource dictionary, under
        /// the same Z2 and LockMailBox conditions as SystemInfor. FindResource throws if a key is
        /// missing, so every key used here must exist in the loaded resources. Fan names come back
        /// as fixed English strings.
        /// </summary>
        public override String OC_HW_Item(int info)
        {
            string strValue = "";

            switch (info)
            {
                case (int)Mainboard.VOLINFO_INDEX.VOL_RING:
                    {
                        if (!(CPU.LockMailBox()))
                            strValue = (string)(Application.Current.FindResource("m_Ringratio"));
                        else
                            strValue = "";
                    }
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_CPU_CORE:
                    strValue = sMB.Contains("Z2") ? (string)(Application.Current.FindResource("m_CPUCore_V")) : "";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_SA:
                    strValue = (string)(Application.Current.FindResource("m_SA_V"));
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_IO:
                    strValue = (string)(Application.Current.FindResource("m_IO_V"));
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_PLLOC:
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_VCCST:
                    // VCCST is labeled with the m_PLLOC_V resource; PLLOC gets no label.
                    strValue = (string)(Application.Current.FindResource("m_PLLOC_V"));
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_DRAM:
                    strValue = (string)(Application.Current.FindResource("m_DRAM_V"));
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_DRAM_VREF:
                case (int)Mainboard.VOLINFO_INDEX.VOL_ME:
                case (int)Mainboard.VOLINFO_INDEX.VOL_VCCH:
                case (int)Mainboard.VOLINFO_INDEX.VOL_MCHO:
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_VDDQ:
                    strValue = sMB.Contains("Z2") ? (string)(Application.Current.FindResource("m_GT_V")) : "";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_V1P05:
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_PCHO:
                    strValue = (string)(Application.Current.FindResource("m_PCH_V"));
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_1P8S:
                    strValue = (string)(Application.Current.FindResource("m_STPLL_V"));
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_VNN:
                case (int)Mainboard.VOLINFO_INDEX.VOL_1P05M:
                case (int)Mainboard.VOLINFO_INDEX.VOL_CPU_CORE_OFFSET:
                case (int)Mainboard.VOLINFO_INDEX.VOL_SA_OFFSET:
                case (int)Mainboard.VOLINFO_INDEX.VOL_IO_OFFSET:
                case (int)Mainboard.VOLINFO_INDEX.VOL_PLLOC_OFFSET:
                case (int)Mainboard.VOLINFO_INDEX.VOL_VCCST_OFFSET:
                case (int)Mainboard.VOLINFO_INDEX.VOL_DRAM_OFFSET:
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_HW_MONITOR1:
                    // The hardware monitor labels reuse the rail labels: monitor 1 shows as GT, 2
                    // as DRAM, 3 as IO, 4 as SA and 5 as PCH.
                    strValue = (string)(Application.Current.FindResource("m_GT_V"));
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_HW_MONITOR2:
                    strValue = (string)(Application.Current.FindResource("m_DRAM_V"));
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_HW_MONITOR3:
                    strValue = (string)(Application.Current.FindResource("m_IO_V"));
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_HW_MONITOR4:
                    strValue = (string)(Application.Current.FindResource("m_SA_V"));
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_HW_MONITOR5:
                    strValue = (string)(Application.Current.FindResource("m_PCH_V"));
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_HW_MONITOR6:
                case (int)Mainboard.VOLINFO_INDEX.VOL_HW_MONITOR7:
                    break;
                case (int)Mainboard.VOLINFO_INDEX.HW_MONITOR_CPU_FAN_SPEED:
                    break;
                case (int)Mainboard.VOLINFO_INDEX.HW_MONITOR_CPU_FAN_NAME:
                    strValue = "CPU fan 1";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.HW_MONITOR_CPU_FAN_CTL:
                    break;
                case (int)Mainboard.VOLINFO_INDEX.HW_MONITOR_SYS_FAN_NAME:
                    strValue = "SYS fan 1";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.HW_MONITOR_SYS_FAN_CTL1:
                    strValue = "SYS fan 2";
                    break;
                case (int)Mainboard.VOLINFO_INDEX.HW_MONITOR_SYS_FAN_CTL2:
                case (int)Mainboard.VOLINFO_INDEX.HW_MONITOR_SYS_FAN_CTL3:
                    break;
                case (int)Mainboard.VOLINFO_INDEX.HW_MONITOR_CPU_FAN_ALERT:
                    break;
                case (int)Mainboard.VOLINFO_INDEX.OC_GENIE_CPU:
                    strValue = (string)(Application.Current.FindResource("m_CPU"));
                    break;
                case (int)Mainboard.VOLINFO_INDEX.OC_GENIE_SYS:
                    strValue = (string)(Application.Current.FindResource("m_SYS"));
                    break;
                case (int)Mainboard.VOLINFO_INDEX.OC_GENIE_FIVR:
                    break;
                case (int)Mainboard.VOLINFO_INDEX.VOL_CPU_RATIO:
                case (int)Mainboard.VOLINFO_INDEX.VOL_INT_FREQ:
                    break;
            }
            return strValue;
        }
        /// <summary>
        /// Public nested enum that hides Mainboard.VOLINFO_INDEX wherever this class writes
        /// VOLINFO_INDEX unqualified. That happens in buildTable, IsWarningLevel, buildRefVolTable2
        /// and setVol's DRAM read. Its members count up by one from 21800000, so VOL_DRAM is
        /// 21800005 and VOL_INT_FREQ is 21800022.
        /// </summary>
        public enum VOLINFO_INDEX
        {
            VOL_CPU_CORE = 21800000,
            VOL_SA,
            VOL_IO,
            VOL_PLLOC,
            VOL_VCCST,
            VOL_DRAM,
            VOL_DRAM_VREF,
            VOL_ME,
            VOL_VCCH,
            VOL_MCHO,
            VOL_VDDQ,
            VOL_V1P05,
            VOL_PCHO,
            VOL_1P8S,
            VOL_VNN,
            VOL_1P05M,
            VOL_CPU_CORE_OFFSET,
            VOL_SA_OFFSET,
            VOL_IO_OFFSET,
            VOL_PLLOC_OFFSET,
            VOL_VCCST_OFFSET,
            VOL_DRAM_OFFSET,
            VOL_INT_FREQ
        }
    }
}
