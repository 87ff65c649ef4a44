/*
 * Maps this board's voltage, ratio and fan settings between UI list positions and hardware values.
 * The constructor fills the lists in vt through buildTable. Each voltage list pairs a display
 * value with the raw byte read from or written to an SMBus slave and register, and getVol divides
 * the display value by 100000 for its result. getVol reads the live byte, a BIOS setting or a
 * Super I/O sensor and reports the matching position in pos1; setVol takes a position back through
 * the same lists to write a byte, call setters such as setVol1 and setGTVol, or set INI flags.
 * SystemInfor gates most steps: an empty string means the item is unsupported, so its list is not
 * built and its reads and writes are skipped. getVolDefault, IsWarningLevel and getWarningLevel
 * index the same lists, so they rely on those lists having been built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CommandCenter.MB.B360
{
    /// <summary>
    /// Overrides the Mainboard members for this board. The m_ fields that getVol fills act as a
    /// cache. When getVol runs with bHWAction false it skips all reads and returns whatever the
    /// last live read left there, so a live read has to happen first for a current value.
    /// </summary>
    class MS7B23_1 : Mainboard
    {
        /// <summary>
        /// Pairs of SMBus slave address and register for each regulator. Enum members may share a
        /// value, so several names here resolve to the same number. getVol and setVol pass the same
        /// pairs as literal numbers, for example 0x26 with 0x02 for Vol2, so an address change has
        /// to be made at those call sites as well.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            // Clock Gen
            CLOCK_GEN = 0xd2,
            
            // CPU VID
            VOL1_SLV = 0x80,       //SLAVE:[0x80]       
            VOL1_PORT = 0x00,
            VOL2_SLV = 0x26,     //SLAVE:[0x26]
            VOL2_PORT = 0x02,
            /// <summary>
            /// VOL3 and VOL5 resolve to the same pair, slave 0x26 register 0x03. getVol and setVol
            /// treat Vol3 and Vol5 as separate items, but a write through one changes what the
            /// other reads back.
            /// </summary>
            VOL3_SLV = 0x26,     //SLAVE:[0x26]
            VOL3_PORT = 0x03,
            VOL4_SLV = 0x2a,     //SLAVE:[0x2a]
            VOL4_PORT = 0x02,
            VOL5_SLV = 0x26,     //SLAVE:[0x26]
            VOL5_PORT = 0x03,
            VOL6_SLV = 0x26,     //SLAVE:[0x26]
            VOL6_PORT = 0x01,

            // DDR VREF
            REFVOL1_SLV = 0x28,   //SLAVE:[0x28]
            REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28,   //SLAVE:[0x28]
            REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x28,   //SLAVE:[0x28]
            REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x2a,   //SLAVE:[0x2a]
            REFVOL4_PORT = 0x01,
            REFVOL5_SLV = 0x80,   //SLAVE:[0x80]
            REFVOL5_PORT = 0x01,
            REFVOL6_SLV = 0x2a,   //SLAVE:[0x2a]
            REFVOL6_PORT = 0x03,
            /// <summary>
            /// REFVOL7 repeats VOL2's pair and REFVOL10 repeats VOL6's, and REFVOL6 and REFVOL9
            /// share 0x2a/0x03, so those items also read and write the same registers in pairs.
            /// </summary>
            REFVOL7_SLV = 0x26,   //SLAVE:[0x26]
            REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20,   //SLAVE:[0x20]
            REFVOL8_PORT = 0x03,
            REFVOL9_SLV = 0x2a,   //SLAVE:[0x2a]
            REFVOL9_PORT = 0x03,
            REFVOL10_SLV = 0x26,   //SLAVE:[0x26]
            REFVOL10_PORT = 0x01,

            // HW Monitor
            HW_MONITOR2 = 0x5c,
            HW_MONITOR3 = 0x5a
        }

        /// <summary>
        /// Warning limits in the same units as the vt value lists: 136000 appears as 1.36 after
        /// getVol's division. IsWarningLevel flags a position whose list value is at or above an
        /// _Upper member. FSB is the one item checked against both of its limits, and both are
        /// exclusive there, so 97 and 103 themselves do not warn.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            // FSB
            FSB_Upper = 103,
            FSB_Lower = 97,

            // CPU and Cache
            Vol1_Upper = 136000,
            Vol1_Lower = 000000,

            //SA
            Vol2_Upper = 121000,
            Vol2_Lower = 000000,

            //IO
            Vol3_Upper = 116000,
            Vol3_Lower = 000000,

            //IO2 
            Vol4_Upper = 131000,
            Vol4_Lower = 000000,

            //GT
            Vol5_Upper = 131000,
            Vol5_Lower = 000000,

            //PCH & DRAM
            Vol6_Upper = 146000,
            Vol6_Lower = 000000,

            /// <summary>
            /// Limit for the DDRRef1 list, whose values run from 124000 to 377000; 281000 is the
            /// entry at index 157.
            /// </summary>
            RefVol_Upper = 281000,
            RefVol_Lower = 000000,

            /// <summary>
            /// RefVol2_Upper serves both DDRRef2 and DDRRef3, because both items go through the
            /// DDRRef2 list.
            /// </summary>
            RefVol2_Upper = 81000,
            RefVol2_Lower = 000000,

            RefVol3_Upper = 81000,
            RefVol3_Lower = 000000,

            RefVol4_Upper = 131000,
            RefVol4_Lower = 000000,

            RefVol5_Upper = 136000,
            RefVol5_Lower = 000000,

            RefVol6_Upper = 131000,
            RefVol6_Lower = 000000,

            RefVol7_Upper = 121000,
            RefVol7_Lower = 000000,

            RefVol8_Upper = 131000,
            RefVol8_Lower = 000000,

            RefVol9_Upper = 116000,
            RefVol9_Lower = 000000,

            RefVol10_Upper = 350000,
            RefVol10_Lower = 000000,

            /// <summary>
            /// The offset limits apply to lists holding i * 100 for i from 0 to 990, so 5000 sits
            /// at index 50, 10000 at index 100 and 20000 at index 200.
            /// </summary>
            VolOffset1_Upper = 5000,
            VolOffset1_Lower = 000000,

            VolOffset2_Upper = 5000,
            VolOffset2_Lower = 000000,

            VolOffset3_Upper = 10000,
            VolOffset3_Lower = 000000,

            VolOffset4_Upper = 20000,
            VolOffset4_Lower = 000000,

            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 000000,

            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 000000,
        }

        /// <summary>
        /// Opens the INI file in which setVol sets the CPU and GPU flags that getVol checks, then
        /// builds every lookup list. buildTable calls SystemInfor, which reads sMB and CPU, so both
        /// must already be usable when this body runs.
        /// </summary>
        public MS7B23_1()
        {
            // The path is strWindir with a fixed relative path appended directly, so strWindir has
            // to end with a path separator for the file to be found.
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            // Indices 0 to 31 run on thread-pool threads in no fixed order, and Parallel.For
            // returns only after all of them finish, so every list is built when the constructor
            // returns. Each index selects one list in buildTable. buildRefVolTable2 reads vt.Vol6,
            // so its result depends on whether Vol6's list is already filled at that moment.
            Parallel.For(0, 32, i =>
            {
                // The log names each index as a SYSTEMINFOR member, while buildTable compares the
                // same number against VOLTAGE_ALL members, so the logged name need not match the
                // list that is built.
                Class_LogMessage.WriteLog(String.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()));
                buildTable(i);
            });
        }

        

        /// <summary>
        /// Returns the item's value divided by 100000 and reports its list position in pos1. With
        /// bHWAction true and the item supported, the value is refreshed from hardware, the BIOS or
        /// the INI file and stored in the item's m_ field. Otherwise pos1 stays 0 and the cached
        /// field is returned. For Ring_Ratio the result is the position itself divided by 100000,
        /// not a ratio. An unknown Vol returns 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float dataVal = 0f;
            byte level = 0;
            List<string> bios = new List<string>();
            string stmp = "";
            bool bRc = false;
            // pos1 is cleared first, so a skipped read or an unknown Vol reports position 0 rather
            // than the caller's previous value.
            pos1 = 0;

            switch (Vol)
            {
                case (int)MB.Mainboard.VOLTAGE_ALL.Ring_Ratio:
                    if (bHWAction)
                    {
                        // The live read happens only when SystemInfor reports Ring Ratio support,
                        // which depends on the CPU mailbox check there.
                        if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.RingRatio) != "")
                        {
                            // A non-blank INI value under VOL/Ring takes priority over the BIOS.
                            // That value goes through Convert.ToInt16 without a try, so a
                            // non-numeric entry throws FormatException out of getVol.
                            stmp = read_INI.IniReadValue("VOL", "Ring");

                            if (String.IsNullOrWhiteSpace(stmp))
                            {
                                // If the BIOS query fails or StringToInt throws, dataVal becomes
                                // -1, so pos1 is -1 unless the RingRatio list itself contains -1.
                                stmp = Class_MSIBIOSDataService.GetBIOS(ref bios, "Ring Ratio", ref bRc);
                                if (bRc)
                                {
                                    try
                                    {
                                        dataVal = (float)Class_LogMessage.StringToInt(stmp);
                                    }
                                    catch (Exception)
                                    {
                                        dataVal = -0x01;
                                    }
                                }
                                else
                                    dataVal = -0x01;
                            }
                            else
                                dataVal = Convert.ToInt16(stmp);

                            pos1 = vt.RingRatio.IndexOf(dataVal);
                        }
                    }
                    // The position, not the ratio, becomes the result, so a caller receives pos1 /
                    // 100000 from this case; with bHWAction false that is 0.
                    dataVal = pos1;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_1) != "")
                        {
                            // setVol sets VOL/CPU to "on" after it writes Vol1. From then on the
                            // BIOS value is skipped and getVCoreOffset supplies the value.
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                stmp = Class_MSIBIOSDataService.GetBIOS(ref bios, "CPU Core Voltage", ref bRc);
                                // The fallback query repeats the name with a trailing space and
                                // adds an "Overclocking" argument. A value from either query is
                                // accepted when bRc comes back true.
                                if (!bRc)
                                    stmp = Class_MSIBIOSDataService.GetBIOSC(ref bios, "CPU Core Voltage ", "Overclocking", ref bRc);

                                if (bRc)
                                {
                                    try
                                    {
                                        int vtemp = (int)Class_LogMessage.StringToInt(stmp);
                                        // A positive parsed number is scaled by 100 into list
                                        // units, so 1200 becomes 120000, which is 1.2 after the
                                        // final division. Zero or a negative number falls back to
                                        // getVCoreOffset, and so does a parse exception.
                                        m_Vol1 = vtemp > 0 ? vtemp * 100 : getVCoreOffset();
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
                                m_Vol1 = getVCoreOffset();

                            // The value is snapped to the Vol1 entry that GetVoltageDiscount
                            // scores lowest against m_Vol1. OrderBy is stable, so on a tie the
                            // earlier entry wins. First throws on an empty list; buildTable fills
                            // Vol1 under the same Voltage_1 check used here.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            // The chosen entry came from Vol1 itself, so IndexOf finds it and the
                            // write-back stores that exact entry in m_Vol1.
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    dataVal = m_Vol1;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_2) != "")
                        {
                            // Raw byte from slave 0x26 register 0x02, the pair that DDRRef7 also
                            // uses.
                            level = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));
                            // Vol2ToSMBVal holds 45 down to 1 and 128 to 223 but no 0, so a read
                            // of 0 is treated as 128. That is the 105000 entry at index 45.
                            if (level == 0)
                                level = 128;

                            // A byte outside the list, for example 100, gives pos1 -1 and leaves
                            // m_Vol2 at its previous value. The same applies to every byte-decoded
                            // case below.
                            pos1 = vt.Vol2ToSMBVal.IndexOf(level);
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                                m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    dataVal = m_Vol2;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_3) != "")
                        {
                            level = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                            // Vol3's byte list holds 163..129 and 0..105 but not 0x80, so a read
                            // of 0x80 is taken as 0. That is the 95000 entry at index 35.
                            if (level == 0x80)
                                level = 0;

                            pos1 = vt.Vol3ToSMBVal.IndexOf(level);
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    dataVal = m_Vol3;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_4) != "")
                        {
                            // Same pattern on slave 0x2A register 0x02: 0x80 maps to 0, the 100000
                            // entry at index 40 of Vol4.
                            level = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x02));
                            if (level == 0x80)
                                level = 0;

                            pos1 = vt.Vol4ToSMBVal.IndexOf(level);
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    dataVal = m_Vol4;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_5) != "")
                        {
                            // This is the register Vol3 reads, decoded through Vol5's lists
                            // instead. There, byte 0 is index 60, the 120000 entry.
                            level = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                            if (level == 0x80)
                                level = 0;

                            pos1 = vt.Vol5ToSMBVal.IndexOf(level);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    dataVal = m_Vol5;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_6) != "")
                        {
                            level = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                            // A read of 0 is taken as 0x80, the 120000 entry at index 60. setVol
                            // writes that entry back as 0, so the two mappings round-trip.
                            if (level == 0x00)
                                level = 0x80;

                            pos1 = vt.Vol6ToSMBVal.IndexOf(level);
                            if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                                m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    dataVal = m_Vol6;
                    break;

                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_8) != "")
                        {
                            // DDRRef's byte list holds 254..129 and then 0..127, so 0x80 is read
                            // as 0. That is the 250000 entry at index 126.
                            level = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x03));
                            if (level == 0x80)
                                level = 0;

                            pos1 = vt.DDRRefToSMBVal.IndexOf(level);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    dataVal = m_RefVol1;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_9) != "")
                        {
                            level = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                            // The upper half of DDRRef2ToSMBVal starts at 128, so a read of 0 maps
                            // there. setVol writes 128 as 0, so the two mappings round-trip.
                            if (level == 0x00)
                                level = 0x80;

                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(level);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }
                    dataVal = m_RefVol2;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_10) != "")
                        {
                            level = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
                            if (level == 0x00)
                                level = 0x80;

                            // DDRRef3 reads register 0x02 on slave 0x28 but decodes through the
                            // DDRRef2 lists, as setVol, getVolDefault and the warning methods also
                            // do. It therefore shares DDRRef2's positions and limits.
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(level);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }
                    dataVal = m_RefVol3;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_11) != "")
                        {
                            level = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x01));
                            // Byte 0x80 is read as 0, the 100000 entry at index 40 of DDRRef4.
                            if (level == 0x80)
                                level = 0;

                            pos1 = vt.DDRRef4ToSMBVal.IndexOf(level);
                            if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                                m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }
                    dataVal = m_RefVol4;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_12) != "")
                        {
                            // Mirrors the Vol1 case for the GT voltage. The VOL/GPU INI flag, set
                            // by setVol, switches from the BIOS value to getGTOffset.
                            if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                            {
                                // The fallback query passes an extra "false" argument that the
                                // Vol1 fallback does not.
                                stmp = Class_MSIBIOSDataService.GetBIOS(ref bios, "CPU GT Voltage", ref bRc);
                                if (!bRc)
                                    stmp = Class_MSIBIOSDataService.GetBIOSC(ref bios, "CPU GT Voltage ", "Overclocking", ref bRc, "false");

                                if (bRc)
                                {
                                    try
                                    {
                                        int vtemp = (int)Class_LogMessage.StringToInt(stmp);
                                        // As with Vol1, a positive parsed value times 100 is used;
                                        // otherwise getGTOffset supplies the value.
                                        m_RefVol5 = vtemp > 0 ? vtemp * 100 : getGTOffset();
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
                                m_RefVol5 = getGTOffset();

                            // Snapped to the DDRRef5 entry with the lowest GetVoltageDiscount
                            // score. DDRRef5 has the same contents as Vol1: -1, then 60000 to
                            // 152000.
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    dataVal = m_RefVol5;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_13) != "")
                        {
                            // Slave 0x2A register 0x03, the register DDRRef9 also reads, decoded
                            // through DDRRef6's lists; 0 is the 100000 entry at index 40.
                            level = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x03));
                            if (level == 0x80)
                                level = 0;

                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(level);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                                m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }
                    dataVal = m_RefVol6;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef7:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_14) != "")
                        {
                            level = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));
                            // Same register as Vol2 and a list of the same shape, so 128 is the
                            // 105000 entry at index 45. setVol writes that byte as 0, and a 0 read
                            // maps back to 128 here.
                            if (level == 0x00)
                                level = 0x80;

                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(level);
                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                                m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }
                    dataVal = m_RefVol7;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef8:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_15) != "")
                        {
                            // Slave 0x20 register 0x03. Byte 0x80 reads as 0, the 100000 entry at
                            // index 40.
                            level = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x03));
                            if (level == 0x80)
                                level = 0;

                            pos1 = vt.DDRRef8ToSMBVal.IndexOf(level);
                            if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                                m_RefVol8 = vt.DDRRef8[pos1];
                        }
                    }
                    dataVal = m_RefVol8;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef9:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_16) != "")
                        {
                            // Shares DDRRef6's register. Its list has Vol3's shape, so byte 0 is
                            // the 95000 entry at index 35.
                            level = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x03));
                            if (level == 0x80)
                                level = 0;

                            pos1 = vt.DDRRef9ToSMBVal.IndexOf(level);
                            if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                                m_RefVol9 = vt.DDRRef9[pos1];
                        }
                    }
                    dataVal = m_RefVol9;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef10:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_17) != "")
                        {
                            level = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                            // Shares Vol6's register, slave 0x26 register 0x01, but here 0x80 is
                            // mapped to 0, the reverse of the Vol6 case. Byte 0 is the 330000
                            // entry at index 10 of DDRRef10.
                            if (level == 0x80)
                                level = 0;

                            pos1 = vt.DDRRef10ToSMBVal.IndexOf(level);
                            if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                                m_RefVol10 = vt.DDRRef10[pos1];
                        }
                    }
                    dataVal = m_RefVol10;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.VolOffset1) != "")
                        {
                            // getVolOffset receives 0 for VolOffset1, 2 for VolOffset2, 1 for
                            // VolOffset3, and 3, 4 and 5 for the rest. setVol uses the same
                            // numbering with setVolOffset, so the two have to change together.
                            m_VolOffset1 = getVolOffset(0);
                            // The offset lists hold multiples of 100 from 0 to 99000. A value that
                            // is not such a multiple, or lies outside that range, gives pos1 -1.
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }
                    }
                    dataVal = m_VolOffset1;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.VolOffset2) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                    }
                    dataVal = m_VolOffset2;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.VolOffset3) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                    }
                    dataVal = m_VolOffset3;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.VolOffset4) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                    }
                    dataVal = m_VolOffset4;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.VolOffset5) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                    }
                    dataVal = m_VolOffset5;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.VolOffset6) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                    }
                    dataVal = m_VolOffset6;
                    break;


                case (int)MB.Mainboard.VOLTAGE_ALL.HW_MONITOR1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.HW_MONITOR1) != "")
                        {
                            // A single hw_GetnVolt read with argument 0x8B and no retry.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        }
                    }
                    // Multiplying by 100 here and dividing by 100000 at the end scales the reading
                    // down by 1000 overall, so a reading of 1200 comes back as 1.2.
                    dataVal = m_HWVol1 * 100;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.HW_MONITOR2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.HW_MONITOR2) != "")
                        {
                            // The read is retried while it returns zero or less. Attempts run for
                            // i = 0 to 6, so there are at most seven reads, and the last reading
                            // is kept even if it is still not positive.
                            for (int i = 0; ; i++)
                            {
                                // This reading is doubled before use; the other monitor items use
                                // theirs as read.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                                if (i > 5)
                                    break;
                                if (m_HWVol2 > 0)
                                    break;
                            }
                        }
                    }
                    dataVal = m_HWVol2 * 100;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.HW_MONITOR3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.HW_MONITOR3) != "")
                        {
                            for (int i = 0; ; i++)
                            {
                                // HW_MONITOR3, HW_MONITOR6 and HW_MONITOR7 all pass 0x86, so all
                                // three report the same source.
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (i > 5)
                                    break;
                                if (m_HWVol3 > 0)
                                    break;
                            }
                        }
                    }
                    dataVal = m_HWVol3 * 100;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.HW_MONITOR4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.HW_MONITOR4) != "")
                        {
                            for (int i = 0; ; i++)
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                                if (i > 5)
                                    break;
                                if (m_HWVol4 > 0)
                                    break;
                            }
                        }
                    }
                    dataVal = m_HWVol4 * 100;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.HW_MONITOR5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.HW_MONITOR5) != "")
                        {
                            for (int i = 0; ; i++)
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                                if (i > 5)
                                    break;
                                if (m_HWVol5 > 0)
                                    break;
                            }
                        }
                    }
                    dataVal = m_HWVol5 * 100;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.HW_MONITOR6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.HW_MONITOR6) != "")
                        {
                            for (int i = 0; ; i++)
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (i > 5)
                                    break;
                                if (m_HWVol6 > 0)
                                    break;
                            }
                        }
                    }
                    dataVal = m_HWVol6 * 100;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.HW_MONITOR7:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.HW_MONITOR7) != "")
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
                    }
                    dataVal = m_HWVol7 * 100;
                    break;

                // Any other Vol leaves dataVal at 0 and pos1 at 0, so the method returns 0.
                default:
                    break;
            }

            // All branches share this scaling: a list value of 120000 returns 1.2f, subject to
            // float precision.
            float retVol = dataVal / 100000;
            return retVol;
        }

        /// <summary>
        /// Returns the list position the UI treats as an item's default, as a double. It returns -1
        /// when the item has no case or its default value is not in the list. Only CPURatio and
        /// GPULevel query outside services. The method indexes vt directly, so the lists have to be
        /// built already.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double pos1 = -1;
            switch (Vol)
            {
                case (int)MB.Mainboard.VOLTAGE_ALL.Ring_Ratio:
                    pos1 = 0;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.CPURatio:
                    int iMax = 0;
                    int iMin = 0;
                    // The default is the position of iMax, the maximum non-turbo ratio, in
                    // Multiplier, or -1 if that ratio is absent.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref iMax, ref iMin);
                    pos1 = vt.Multiplier.IndexOf(iMax);
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.GPULevel:
                    if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.GPURatio) != "")
                    {
                        int gpuMax = 0;
                        // The GPU default comes from a fixed memory address and is looked up in
                        // GPURatio. Without GPURatio support, pos1 stays -1.
                        gpuMax = Class_PELRAVELCommService.readMemory(0xfed15998);
                        pos1 = Convert.ToDouble(vt.GPURatio.IndexOf(gpuMax));
                    }
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol1:
                    // buildVolTable1 puts -1 first, so with a built list this case looks up -1 and
                    // returns position 0. 120000 is used only if the first entry is not negative.
                    // An empty Vol1 list makes the indexer throw.
                    long iVcore = 120000;
                    if (vt.Vol1[0] < 0)
                        iVcore = -1;

                    pos1 = vt.Vol1.IndexOf(iVcore);
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol2:
                    // Byte 128 follows the 45 entries for bytes 45 down to 1, so the default is
                    // index 45, the 105000 entry.
                    pos1 = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol3:
                    // Byte 0 follows the 35 entries for 163..129, so the default is index 35, the
                    // 95000 entry.
                    pos1 = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol4:
                    // Index 40, the 100000 entry.
                    pos1 = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol5:
                    // Index 60, the 120000 entry.
                    pos1 = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol6:
                    // Vol6's default is looked up by value rather than by byte. 0x1FBD0 is 130000
                    // and 0x1D4C0 is 120000; they sit at indices 70 and 60 of Vol6, and bNewCPU
                    // chooses between them.
                    pos1 = vt.Vol6.IndexOf(MOTHERBOARD_VARIABLE.bNewCPU ? 0x1FBD0 : 0x1D4C0);

                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef1:
                    // Byte 0 follows the 126 entries for 254..129, giving index 126, the 250000
                    // entry.
                    pos1 = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef2:
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef3:
                    // DDRRef2 and DDRRef3 share the DDRRef2 lists. Byte 128 starts the upper half,
                    // so the index equals the number of lower-half entries buildRefVolTable2
                    // produced: 96 for a midpoint of 60000.
                    pos1 = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef4:
                    pos1 = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef5:
                    // Same rule as Vol1: buildRefVolTable5 puts -1 first, so the default is
                    // position 0.
                    long GT = 100000;
                    if (vt.DDRRef5[0] < 0)
                        GT = -1;
                    pos1 = vt.DDRRef5.IndexOf(GT);
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef6:
                    pos1 = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef7:
                    // Index 45, the 105000 entry.
                    pos1 = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef8:
                    // Index 40, the 100000 entry.
                    pos1 = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef9:
                    // Index 35, the 95000 entry.
                    pos1 = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef10:
                    // Byte 0 follows the ten entries for 138..129, so the default is index 10, the
                    // 330000 entry.
                    pos1 = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;

                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset1:
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset2:
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset3:
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset4:
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset5:
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset6:
                    // Every offset item takes its default from VolOffset2. That list starts with
                    // 0, so once it is built the result is position 0.
                    pos1 = vt.VolOffset2.IndexOf(0);
                    break;
                default:
                    break;
            }

            return pos1;
        }



        /// <summary>
        /// Tells whether the list value at pos reaches the item's upper limit. pos is used as an
        /// index without a range check, so an out-of-range position throws from the indexer. Items
        /// with no case, such as DDRRef9 and DDRRef10, never warn.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool warning = false;

            switch (Vtype)
            {
                //FSB
                case (int)MB.Mainboard.VOLTAGE_ALL.FSB:
                    // FSB warns only outside 97..103; both ends are allowed.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        warning = true;
                    break;
                //CPU and Cache			
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol1:
                    // At or above 136000, which is 1.36 after getVol's scaling, warns: 135500 does
                    // not, 136000 does.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        warning = true;
                    break;
                //SA			
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol2:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        warning = true;
                    break;
                //IO			
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        warning = true;
                    break;
                //IO2		
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        warning = true;
                    break;
                //GT			
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        warning = true;
                    break;
                //PCH and DRAM			
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol6:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        warning = true;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef1:
                    // In DDRRef1's list, positions from 157 (281000) upward warn.
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        warning = true;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef2:
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef3:
                    // DDRRef3 is checked against the DDRRef2 list and limit, consistent with how
                    // getVol and setVol handle it.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        warning = true;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef4:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        warning = true;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef5:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        warning = true;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef6:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        warning = true;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef7:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        warning = true;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef8:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        warning = true;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset1:
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset2:
                    // VolOffset1 is checked through VolOffset2's list and limit. Both lists hold i
                    // * 100, so index 50 (5000) and above warn.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        warning = true;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset3:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        warning = true;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset4:
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset5:
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset6:
                    // VolOffset5 and VolOffset6 use VolOffset4's list and its 20000 limit, which
                    // is index 200.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        warning = true;
                    break;
            }

            return warning;
        }


        /// <summary>
        /// Sets the allowed index range for an item. minIndex is the first position, and maxIndex
        /// is the entry that GetVoltageDiscount scores closest to a limit. The limits are written
        /// here as literals equal to the VOLTAGE_THRESHOLD uppers, so a limit change has to be made
        /// in both places. Items with no case leave both ref arguments as the caller passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string sTemp;
            int idx;
            int iTemp1, iTemp2, iTemp3, iTemp4, iTemp5, iTemp6, iTemp7, iTemp8, iTemp9, iTemp10, iTemp11, iTemp12;

            switch (Vtype)
            {
                case (int)MB.Mainboard.VOLTAGE_ALL.FSB:
                    // Each FSB limit falls back to a list end when 97 or 103 is missing from FSB.
                    minIndex = vt.FSB.IndexOf(97) > -1 ? vt.FSB.IndexOf(97) : 0;

                    maxIndex = vt.FSB.IndexOf(103) > -1 ? vt.FSB.IndexOf(103) : vt.FSB.Count - 1;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol1:
                    bool bIsLgaDefault = true;

                    // The chosen entry is turned into a string, parsed as a double and truncated
                    // to int, so 136000 comes back as 136000 for the IndexOf below. First throws
                    // when Vol1 is empty, so this case needs a built list.
                    sTemp = vt.Vol1.OrderBy(p => GetVoltageDiscount(136000, p)).First().ToString();
                    iTemp1 = (int)Convert.ToDouble(sTemp);
                    // The candidate came from Vol1 itself, so IndexOf finds it. The fallback to 0
                    // applies only if the round trip changed the value.
                    if (vt.Vol1.IndexOf(iTemp1) > -1)
                        maxIndex = vt.Vol1.IndexOf(iTemp1);
                    else
                        maxIndex = 0;
                    bIsLgaDefault = false;

                    minIndex = 0;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol2:
                    bIsLgaDefault = true;

                    // 121000 is itself in Vol2, at index 61 (45 + 16).
                    iTemp2 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount(121000, p)).First();
                    if (vt.Vol2.IndexOf(iTemp2) > -1)
                        maxIndex = vt.Vol2.IndexOf(iTemp2);
                    else
                        maxIndex = 0;
                    bIsLgaDefault = false;

                    minIndex = 0;
                    break;

                case (int)MB.Mainboard.VOLTAGE_ALL.Vol3:
                    bIsLgaDefault = true;

                    // 116000 is at index 56 of Vol3 (35 + 21).
                    iTemp3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(116000, p)).First();
                    if (vt.Vol3.IndexOf(iTemp3) > -1)
                        maxIndex = vt.Vol3.IndexOf(iTemp3);
                    else
                        maxIndex = 0;
                    bIsLgaDefault = false;

                    minIndex = 0;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol4:
                    bIsLgaDefault = true;

                    // 131000 is at index 71 of Vol4 (40 + 31).
                    iTemp4 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                    if (vt.Vol4.IndexOf(iTemp4) > -1)
                        maxIndex = vt.Vol4.IndexOf(iTemp4);
                    else
                        maxIndex = 0;
                    bIsLgaDefault = false;

                    minIndex = 0;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol5:
                    bIsLgaDefault = true;

                    // 131000 is at index 71 of Vol5 (60 + 11).
                    iTemp5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                    if (vt.Vol5.IndexOf(iTemp5) > -1)
                        maxIndex = vt.Vol5.IndexOf(iTemp5);
                    else
                        maxIndex = 0;
                    bIsLgaDefault = false;

                    minIndex = 0;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol6:
                    bIsLgaDefault = true;

                    // 146000 is at index 86 of Vol6 (60 + 26).
                    iTemp6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(146000, p)).First();
                    if (vt.Vol6.IndexOf(iTemp6) > -1)
                        maxIndex = vt.Vol6.IndexOf(iTemp6);
                    else
                        maxIndex = 0;
                    bIsLgaDefault = false;

                    minIndex = 0;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef1:
                    bIsLgaDefault = true;

                    // 281000 is at index 157 of DDRRef (126 + 31).
                    iTemp7 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(281000, p)).First();
                    if (vt.DDRRef.IndexOf(iTemp7) > -1)
                        maxIndex = vt.DDRRef.IndexOf(iTemp7);
                    else
                        maxIndex = 0;
                    bIsLgaDefault = false;

                    minIndex = 0;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef2:
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef3:
                    bIsLgaDefault = true;

                    // With a midpoint of 60000, 81000 lies (81000 − 60000) / 500 = 42 steps past
                    // the first upper-half entry at index 96, so it is at index 138.
                    iTemp8 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount(81000, p)).First();
                    if (vt.DDRRef2.IndexOf(iTemp8) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(iTemp8);
                    else
                        maxIndex = 0;
                    bIsLgaDefault = false;

                    minIndex = 0;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef4:
                    bIsLgaDefault = true;

                    // 131000 is at index 71, since DDRRef4 has Vol4's layout.
                    iTemp9 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                    if (vt.DDRRef4.IndexOf(iTemp9) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(iTemp9);
                    else
                        maxIndex = 0;
                    bIsLgaDefault = false;

                    minIndex = 0;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef5:
                    bIsLgaDefault = true;

                    // In DDRRef5, -1 is at index 0 and 60000 at index 1, so 136000 is at (136000 −
                    // 60000) / 500 + 1 = 153.
                    iTemp10 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(136000, p)).First();
                    if (vt.DDRRef5.IndexOf(iTemp10) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(iTemp10);
                    else
                        maxIndex = 0;
                    bIsLgaDefault = false;

                    minIndex = 0;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef6:
                    bIsLgaDefault = true;

                    // 131000 is at index 71 of DDRRef6.
                    iTemp11 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                    if (vt.DDRRef6.IndexOf(iTemp11) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(iTemp11);
                    else
                        maxIndex = 0;
                    bIsLgaDefault = false;

                    minIndex = 0;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef7:
                    bIsLgaDefault = true;

                    // 121000 is at index 61 of DDRRef7, whose list has Vol2's shape.
                    iTemp12 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount(121000, p)).First();
                    if (vt.DDRRef7.IndexOf(iTemp12) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(iTemp12);
                    else
                        maxIndex = 0;
                    bIsLgaDefault = false;

                    minIndex = 0;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef8:
                    bIsLgaDefault = true;

                    // idx holds a list value here, not a position; 131000 is at index 71 of
                    // DDRRef8.
                    idx = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                    if (vt.DDRRef8.IndexOf(idx) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(idx);
                    else
                        maxIndex = 0;
                    bIsLgaDefault = false;

                    minIndex = 0;
                    break;

                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset1:
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset2:
                    bIsLgaDefault = true;

                    // VolOffset1 and VolOffset2 are both bounded through VolOffset1's list, where
                    // 5000 is index 50. Unlike the voltage cases, the fallback is the last
                    // position rather than 0.
                    idx = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount(5000, p)).First();
                    if (vt.VolOffset1.IndexOf(idx) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(idx);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    bIsLgaDefault = false;

                    minIndex = 0;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset3:
                    bIsLgaDefault = true;

                    // 10000 is at index 100 of VolOffset3.
                    idx = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount(10000, p)).First();
                    if (vt.VolOffset3.IndexOf(idx) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(idx);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    bIsLgaDefault = false;

                    minIndex = 0;
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset4:
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset5:
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset6:
                    bIsLgaDefault = true;

                    // 20000 is at index 200 of VolOffset4, which also bounds VolOffset5 and
                    // VolOffset6.
                    idx = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount(20000, p)).First();
                    if (vt.VolOffset4.IndexOf(idx) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(idx);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    bIsLgaDefault = false;

                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Fills Vol1 with -1 followed by 60000 to 152000 in steps of 500, 186 entries in all. This
        /// list has no byte list, because Vol1 is written through setVol1 rather than an SMBus
        /// byte.
        /// </summary>
        private void buildVolTable1()
        {
            long baseValue = 60000;
            long maxValue = 152000;
            long vid = 0;
            int count = 0;

            // The leading -1 shifts every voltage up one index, so 60000 is at index 1 and 120000
            // at index 121.
            vt.Vol1.Add(-1);
            do
            {
                // The loop stops only when vid equals maxValue exactly, so maxValue has to be
                // baseValue plus a multiple of 500, or the loop never ends.
                vid = baseValue + 500 * count;
                vt.Vol1.Add(vid);
                count += 1;
            } while (vid != maxValue);
        }
        /// <summary>
        /// Builds Vol2 and its byte list side by side, one entry each per byte, so one position
        /// indexes both. Bytes 45 down to 1 give 60000 to 104000, and bytes 128 to 223 give 105000
        /// to 200000, all 1000 apart. Values therefore rise with position even though the bytes do
        /// not.
        /// </summary>
        private void buildVolTable2()
        {
            int valueTemp;

            valueTemp = 45;
            while (valueTemp >= 1)
            {
                vt.Vol2ToSMBVal.Add(valueTemp);
                // For byte 44: (44 − 45) × 44000 / −44 = 1000, so the entry is 61000. The
                // multiplication happens before the integer division, so each step is exact.
                vt.Vol2.Add(60000 + (Math.Abs((valueTemp - 45) * 44000 / -44)));
                valueTemp--;
            }

            valueTemp = 128;
            while (valueTemp <= 223)
            {
                vt.Vol2ToSMBVal.Add(valueTemp);
                // Byte 150 gives 105000 + 22 × 1000 = 127000.
                vt.Vol2.Add(105000 + (Math.Abs((valueTemp - 128) * 95000 / 95)));
                valueTemp++;
            }
        }
        /// <summary>
        /// Bytes 163 down to 129 give 60000..94000 (35 entries), and bytes 0 to 105 give
        /// 95000..200000 (106 entries), 1000 apart.
        /// </summary>
        private void buildVolTable3()
        {
            int valueTemp;

            valueTemp = 163;
            while (valueTemp >= 129)
            {
                vt.Vol3ToSMBVal.Add(valueTemp);
                vt.Vol3.Add(60000 + (Math.Abs((valueTemp - 163) * 34000 / -34)));
                valueTemp--;
            }

            valueTemp = 0;
            while (valueTemp <= 105)
            {
                vt.Vol3ToSMBVal.Add(valueTemp);
                vt.Vol3.Add(95000 + (Math.Abs((valueTemp) * 105000 / 105)));
                valueTemp++;
            }
        }
        /// <summary>
        /// Bytes 168..129 give 60000..99000 (40 entries), and bytes 0..100 give 100000..200000 (101
        /// entries).
        /// </summary>
        private void buildVolTable4()
        {
            int valueTemp;

            valueTemp = 168;
            while (valueTemp >= 129)
            {
                vt.Vol4ToSMBVal.Add(valueTemp);
                vt.Vol4.Add(60000 + (Math.Abs((valueTemp - 168) * 39000 / -39)));
                valueTemp--;
            }

            valueTemp = 0;
            while (valueTemp <= 100)
            {
                vt.Vol4ToSMBVal.Add(valueTemp);
                vt.Vol4.Add(100000 + (Math.Abs((valueTemp) * 100000 / 100)));
                valueTemp++;
            }
        }
        /// <summary>
        /// Bytes 188..129 give 60000..119000 (60 entries), and bytes 0..30 give 120000..150000 (31
        /// entries).
        /// </summary>
        private void buildVolTable5()
        {
            int valueTemp;

            valueTemp = 188;
            while (valueTemp >= 129)
            {
                vt.Vol5ToSMBVal.Add(valueTemp);
                vt.Vol5.Add(60000 + (Math.Abs((valueTemp - 188) * 59000 / -59)));
                valueTemp--;
            }

            valueTemp = 0;
            while (valueTemp <= 30)
            {
                vt.Vol5ToSMBVal.Add(valueTemp);
                vt.Vol5.Add(120000 + (Math.Abs((valueTemp) * 30000 / 30)));
                valueTemp++;
            }
        }
        /// <summary>
        /// Bytes 60..1 give 60000..119000, and bytes 128..228 give 120000..220000, 161 entries.
        /// setVol moves through this list at most five positions, which is 5000, per write.
        /// </summary>
        private void buildVolTable6()
        {
            int valueTemp;

            valueTemp = 60;
            while (valueTemp >= 1)
            {
                vt.Vol6ToSMBVal.Add(valueTemp);
                vt.Vol6.Add(60000 + (Math.Abs((valueTemp - 60) * 59000 / -59)));
                valueTemp--;
            }

            valueTemp = 128;
            while (valueTemp <= 228)
            {
                vt.Vol6ToSMBVal.Add(valueTemp);
                vt.Vol6.Add(120000 + (Math.Abs((valueTemp - 128) * 100000 / 100)));
                valueTemp++;
            }
        }
        /// <summary>
        /// Each offset list holds i × 100 for i from 0 to 990, with a byte list equal to i: 991
        /// entries, so 5000 sits at index 50. The six offset builders differ only in the lists they
        /// fill.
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
        /// Fills the list for one VOLTAGE_ALL item. Ratio lists come from the CPU object and are
        /// skipped when already filled. Each voltage list is built only when SystemInfor reports
        /// the matching item, so an unsupported item keeps an empty list.
        /// </summary>
        private void buildTable(int Vol)
        {
            string sTemp;

            switch (Vol)
            {
                case (int)MB.Mainboard.VOLTAGE_ALL.GPULevel:
                    // The Count check keeps a second call from appending a duplicate set of
                    // ratios.
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.Ring_Ratio:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.CPURatio:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                // FSB has no Count check, so each call hands the list to BuildFSBTable again.
                case (int)MB.Mainboard.VOLTAGE_ALL.FSB:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol1:
                    // Voltage_1 is non-empty only when sMB contains "Z3", so on other boards Vol1
                    // stays empty.
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_1) != "")
                        buildVolTable1();
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol2:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_2) != "")
                        buildVolTable2();
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol3:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_3) != "")
                        buildVolTable3();
                    break;
                // SystemInfor has no branch for Voltage_4 or Voltage_5, so those return empty and
                // the Vol4 and Vol5 lists are not built.
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol4:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_4) != "")
                        buildVolTable4();
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol5:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_5) != "")
                        buildVolTable5();
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol6:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_6) != "")
                        buildVolTable6();
                    break;
                // Of Voltage_8 to Voltage_17, SystemInfor names only Voltage_12, and only for "Z3"
                // boards. The others return the empty string, so their lists stay empty.
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef1:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_8) != "")
                        buildRefVolTable();
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef2:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_9) != "")
                        buildRefVolTable2();
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef3:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_10) != "")
                        buildRefVolTable3();
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef4:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_11) != "")
                        buildRefVolTable4();
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef5:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_12) != "")
                        buildRefVolTable5();
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef6:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_13) != "")
                        buildRefVolTable6();
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef7:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_14) != "")
                        buildRefVolTable7();
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef8:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_15) != "")
                        buildRefVolTable8();
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef9:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_16) != "")
                        buildRefVolTable9();
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef10:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_17) != "")
                        buildRefVolTable10();
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset1:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset1) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset2) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset3) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset4) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset5) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset6) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.PROCHOTOutDelay:
                    break;
                // Fills csFanThreshold with "100 rpm" to "5000 rpm" in steps of 100, 50 strings.
                case (int)MB.Mainboard.VOLTAGE_ALL.FanThreshold:
                    //FanThreshold
                    for (int i = 1; i <= 50; i++)
                    {
                        sTemp = (i * 100).ToString() + " rpm";
                        csFanThreshold.Add(sTemp);
                    }
                    break;
                //FanControl
                case 0x3b:
                // Appends the four fan duty choices from 100 down to 25; each call adds another
                // four.
                case 0x3c:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        /// <summary>
        /// Bytes 254 down to 129 give 124000..249000, and bytes 0..127 give 250000..377000, 1000
        /// apart, 254 entries. Byte 0x80 is not among them, which is why getVol reads it as 0.
        /// </summary>
        private void buildRefVolTable()
        {
            int valueTemp = 254;
            while (valueTemp >= 129)
            {
                vt.DDRRefToSMBVal.Add(valueTemp);
                vt.DDRRef.Add(124000 + (Math.Abs((valueTemp - 254) * 125000 / -125)));
                valueTemp--;
            }

            valueTemp = 0;
            while (valueTemp <= 127)
            {
                vt.DDRRefToSMBVal.Add(valueTemp);
                vt.DDRRef.Add(250000 + (Math.Abs((valueTemp) * 127000 / 127)));
                valueTemp++;
            }
        }
        /// <summary>
        /// Builds DDRRef2 around a midpoint taken from Vol6: half the Vol6 value at the index
        /// getVol reports, or 60000 if that index is negative. The lower half runs from 12000 up to
        /// 500 below the midpoint, on bytes endValue down to 1. The upper half runs from the
        /// midpoint up to 123500, on bytes from 128. Unlike the other builders, it clears both
        /// lists first.
        /// </summary>
        private void buildRefVolTable2()
        {
            int iTemp = 0;
            // The unqualified VOLTAGE_ALL here is the nested enum at the end of this class, so the
            // value passed is 11600000. No getVol case matches it, so iTemp comes back as 0 and no
            // hardware is read.
            getVol((int)VOLTAGE_ALL.Vol6, ref iTemp, true);
            // With iTemp 0 the midpoint is vt.Vol6[0] / 2, which is 30000 once Vol6 is built,
            // since its first entry is 60000. An empty Vol6 list makes this indexer throw.
            long volValMid = (iTemp >= 0 ? vt.Vol6[iTemp] / 2 : 60000);

            long startTemp = 1;
            // The lower half ends 500 below the midpoint, so the midpoint appears only once, as
            // the first upper-half entry.
            long startValue = volValMid - 500;
            long midTemp = 128;
            long midValue = volValMid;

            // Clearing lets the build run again without duplicated entries.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // endValue is both the number of lower-half entries and the byte of the 12000 entry.
            // For a midpoint of 60000: (59500 − 12000) / 500 + 1 = 96, so bytes 96 down to 1 carry
            // 12000 up to 59500. If endValue came out as 1, the divisor startTemp − endValue below
            // would be zero.
            int endValue = (int)((startValue - 12000) / 500) + 1;
            int i = endValue;
            while (i >= startTemp)
            {
                // Bytes above 127 are clamped to 127, so the lower half never reaches byte 128,
                // where the upper half begins.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                // For byte 95 with a midpoint of 60000: |(95 − 96) × 47500 / −95| = 500, so the
                // entry is 12500.
                vt.DDRRef2.Add(12000 + (Math.Abs((i - endValue) * (startValue - 12000) / (startTemp - endValue))));
                i--;
            }

            // For a midpoint of 60000, endTemp = (123500 − 60000) / 500 + 128 = 255, so i runs
            // from 128 to 255 and values rise 500 per byte to 123500.
            int endTemp = (int)((123500 - midValue) / 500) + (int)midTemp;
            i = (int)midTemp;
            while (i <= endTemp)
            {
                // Bytes past 254 are clamped to 254. With endTemp 255 the last two entries both
                // carry byte 254, and getVol's IndexOf returns the first of them. A smaller
                // midpoint clamps more entries: with 30000, endTemp is 315 and 62 entries share
                // byte 254.
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                // If endTemp equalled 128, this division would be by zero. With a midpoint of
                // 60000 it works out to (i − 128) × 63500 / 127, which is 500 per byte.
                vt.DDRRef2.Add(midValue + (Math.Abs((i - midTemp) * (123500 - midValue) / (endTemp - midTemp))));
                i++;
            }
        }
        /// <summary>
        /// The same layout buildRefVolTable2 produces for a midpoint of 60000, except that byte 255
        /// is kept rather than clamped to 254. Bytes 96..1 give 12000..59500, and bytes 128..255
        /// give 60000..123500.
        /// </summary>
        private void buildRefVolTable3()
        {
            int valueTemp;

            valueTemp = 96;
            while (valueTemp >= 1)
            {
                vt.DDRRef3ToSMBVal.Add(valueTemp);
                vt.DDRRef3.Add(12000 + (Math.Abs((valueTemp - 96) * 47500 / -95)));
                valueTemp--;
            }

            valueTemp = 128;
            while (valueTemp <= 255)
            {
                vt.DDRRef3ToSMBVal.Add(valueTemp);
                vt.DDRRef3.Add(60000 + (Math.Abs((valueTemp - 128) * 63500 / 127)));
                valueTemp++;
            }
        }
        /// <summary>
        /// Same contents as Vol4's lists: 60000..99000 on bytes 168..129, then 100000..200000 on
        /// bytes 0..100.
        /// </summary>
        private void buildRefVolTable4()
        {
            int valueTemp;

            valueTemp = 168;
            while (valueTemp >= 129)
            {
                vt.DDRRef4ToSMBVal.Add(valueTemp);
                vt.DDRRef4.Add(60000 + (Math.Abs((valueTemp - 168) * 39000 / -39)));
                valueTemp--;
            }

            valueTemp = 0;
            while (valueTemp <= 100)
            {
                vt.DDRRef4ToSMBVal.Add(valueTemp);
                vt.DDRRef4.Add(100000 + (Math.Abs((valueTemp) * 100000 / 100)));
                valueTemp++;
            }
        }
        /// <summary>
        /// Same contents as Vol1: -1, then 60000 to 152000 in steps of 500. The loop again depends
        /// on reaching maxValue exactly.
        /// </summary>
        private void buildRefVolTable5()
        {
            long baseValue = 60000;
            long maxValue = 152000;
            long vid = 0;
            int count = 0;

            vt.DDRRef5.Add(-1);
            do
            {
                vid = baseValue + 500 * count;
                vt.DDRRef5.Add(vid);
                count += 1;
            } while (vid != maxValue);
        }
        /// <summary>
        /// Same layout as DDRRef4, with byte 0 at index 40.
        /// </summary>
        private void buildRefVolTable6()
        {
            int valueTemp;

            valueTemp = 168;
            while (valueTemp >= 129)
            {
                vt.DDRRef6ToSMBVal.Add(valueTemp);
                vt.DDRRef6.Add(60000 + (Math.Abs((valueTemp - 168) * 39000 / -39)));
                valueTemp--;
            }

            valueTemp = 0;
            while (valueTemp <= 100)
            {
                vt.DDRRef6ToSMBVal.Add(valueTemp);
                vt.DDRRef6.Add(100000 + (Math.Abs((valueTemp) * 100000 / 100)));
                valueTemp++;
            }
        }
        /// <summary>
        /// Same layout as Vol2, with byte 128 at index 45.
        /// </summary>
        private void buildRefVolTable7()
        {
            int valueTemp;

            valueTemp = 45;
            while (valueTemp >= 1)
            {
                vt.DDRRef7ToSMBVal.Add(valueTemp);
                vt.DDRRef7.Add(60000 + (Math.Abs((valueTemp - 45) * 44000 / -44)));
                valueTemp--;
            }

            valueTemp = 128;
            while (valueTemp <= 223)
            {
                vt.DDRRef7ToSMBVal.Add(valueTemp);
                vt.DDRRef7.Add(105000 + (Math.Abs((valueTemp - 128) * 95000 / 95)));
                valueTemp++;
            }
        }
        /// <summary>
        /// Same layout as DDRRef4.
        /// </summary>
        private void buildRefVolTable8()
        {
            int valueTemp;

            valueTemp = 168;
            while (valueTemp >= 129)
            {
                vt.DDRRef8ToSMBVal.Add(valueTemp);
                vt.DDRRef8.Add(60000 + (Math.Abs((valueTemp - 168) * 39000 / -39)));
                valueTemp--;
            }

            valueTemp = 0;
            while (valueTemp <= 100)
            {
                vt.DDRRef8ToSMBVal.Add(valueTemp);
                vt.DDRRef8.Add(100000 + (Math.Abs((valueTemp) * 100000 / 100)));
                valueTemp++;
            }
        }
        /// <summary>
        /// Same layout as Vol3, with byte 0 at index 35.
        /// </summary>
        private void buildRefVolTable9()
        {
            int valueTemp;

            valueTemp = 163;
            while (valueTemp >= 129)
            {
                vt.DDRRef9ToSMBVal.Add(valueTemp);
                vt.DDRRef9.Add(60000 + (Math.Abs((valueTemp - 163) * 34000 / -34)));
                valueTemp--;
            }

            valueTemp = 0;
            while (valueTemp <= 105)
            {
                vt.DDRRef9ToSMBVal.Add(valueTemp);
                vt.DDRRef9.Add(95000 + (Math.Abs((valueTemp) * 105000 / 105)));
                valueTemp++;
            }
        }
        /// <summary>
        /// Bytes 138..129 give 320000..329000, and bytes 0..80 give 330000..410000, 91 entries.
        /// </summary>
        private void buildRefVolTable10()
        {
            int valueTemp;

            valueTemp = 138;
            while (valueTemp >= 129)
            {
                vt.DDRRef10ToSMBVal.Add(valueTemp);
                vt.DDRRef10.Add(320000 + (Math.Abs((valueTemp - 138) * 9000 / -9)));
                valueTemp--;
            }

            valueTemp = 0;
            while (valueTemp <= 80)
            {
                vt.DDRRef10ToSMBVal.Add(valueTemp);
                vt.DDRRef10.Add(330000 + (Math.Abs((valueTemp) * 80000 / 80)));
                valueTemp++;
            }
        }

        /// <summary>
        /// Applies the list entry at pos for an item, mostly by writing its byte to the register
        /// getVol reads, so a later live getVol reports the same position. pos is not
        /// range-checked. Unsupported items are skipped, except that the DDRRef1 to DDRRef3 cases
        /// drive the GPIO before checking support.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)MB.Mainboard.VOLTAGE_ALL.Ring_Ratio:
                    if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.RingRatio) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol1:
                    if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_1) != "")
                    {
                        // setVol1 and setRingVol both receive the same Vol1 entry.
                        setVol1((int)vt.Vol1[pos]);
                        setRingVol((int)vt.Vol1[pos]);
                        // Sets VOL/CPU to "on"; from then on getVol ignores the BIOS value for
                        // Vol1 and uses getVCoreOffset.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                //SA
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol2:
                    // The 0-to-128 mapping mirrors getVol's read mapping. Vol2ToSMBVal contains no
                    // 0, so each byte is written as listed.
                    if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_2) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x02, vt.Vol2ToSMBVal[pos] == 0 ? 128 : vt.Vol2ToSMBVal[pos]);
                    break;

                //IO
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol3:
                    // 0x80 is not in Vol3ToSMBVal, so each byte goes out as listed; the 95000
                    // entry is written as 0.
                    if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_3) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x03, vt.Vol3ToSMBVal[pos] == 0x80 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;

                //IO2
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol4:
                    if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_4) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x02, vt.Vol4ToSMBVal[pos] == 0x80 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;

                //GT
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol5:
                    // Writes the register Vol3 uses, so setting Vol5 also changes what getVol
                    // reports for Vol3.
                    if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_5) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x03, vt.Vol5ToSMBVal[pos] == 0x80 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;

                //PCH and DRAM
                case (int)MB.Mainboard.VOLTAGE_ALL.Vol6:
                    if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_6) != "")
                    {
                        int curpos = 0;
                        // The starting position comes from a live read. If that reading is not in
                        // Vol6ToSMBVal, curpos is -1, and the target is then written directly.
                        getVol((int)MB.Mainboard.VOLTAGE_ALL.Vol6, ref curpos, true);
                        if (curpos < 0)
                            curpos = pos;
                        // Moves toward the target in jumps of at most five positions and writes
                        // each intermediate byte. Vol6 entries are 1000 apart, so no single write
                        // changes the value by more than 5000. Moving from position 60 to 72
                        // writes 65, then 70, then 72.
                        if (pos >= curpos)
                        {
                            while (true)
                            {
                                curpos = pos > (curpos + 5) ? (curpos + 5) : pos;

                                // Byte 0x80, the 120000 entry, is written as 0, which getVol reads
                                // back as 0x80.
                                Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol6ToSMBVal[curpos] == 0x80 ? 0 : vt.Vol6ToSMBVal[curpos]);
                                // The clamp on the line above sets curpos to exactly pos on the
                                // last step, so this test ends the loop.
                                if (pos == curpos)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                // Downward moves mirror the upward ones: going from 72 to 60
                                // writes 67, then 62, then 60.
                                curpos = pos < (curpos - 5) ? (curpos - 5) : pos;

                                Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol6ToSMBVal[curpos] == 0x80 ? 0 : vt.Vol6ToSMBVal[curpos]);
                                if (pos == curpos)
                                    break;
                            }
                        }
                    }
                    break;

                //DDRRef1
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef1:
                    // The GPIO call runs before and regardless of the support check, in each of
                    // the three DDRRef cases that write slave 0x28.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                    if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_8) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x03, vt.DDRRefToSMBVal[pos] == 0x80 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;

                //DDRRef2
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                    if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_9) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x01, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                //DDRRef3
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                    // DDRRef3 writes register 0x02 using the DDRRef2 byte list, matching how
                    // getVol decodes it.
                    if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_10) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x02, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                //DDRRef4
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef4:
                    if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_11) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x01, vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;

                //DDRRef5
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef5:
                    if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_12) != "")
                    {
                        // setGTVol receives the list value. The VOL/GPU flag set next makes getVol
                        // use getGTOffset instead of the BIOS value.
                        setGTVol((int)vt.DDRRef5[pos]);
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;

                //DDRRef6
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef6:
                    if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_13) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x03, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;

                //DDRRef7
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef7:
                    // Same register as Vol2. Here byte 128, the 105000 entry, is written as 0, and
                    // getVol maps a 0 read back to 128.
                    if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_14) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x02, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;

                //DDRRef8
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef8:
                    if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_15) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x03, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;

                //DDRRef9
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef9:
                    if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_16) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x03, vt.DDRRef9ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;

                //DDRRef10
                case (int)MB.Mainboard.VOLTAGE_ALL.DDRRef10:
                    // Writes Vol6's register using DDRRef10's bytes. 0x80 is not in that list, so
                    // bytes go out as listed.
                    if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.Voltage_17) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x01, vt.DDRRef10ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;

                // Offsets go through setVolOffset with the same numbering getVol passes to
                // getVolOffset: 0, 2, 1, 3, 4, 5 for VolOffset1 to VolOffset6.
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset1:
                    if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.VolOffset1) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset2:
                    if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.VolOffset2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset3:
                    if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.VolOffset3) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset4:
                    if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.VolOffset4) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset5:
                    if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.VolOffset5) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)MB.Mainboard.VOLTAGE_ALL.VolOffset6:
                    if (SystemInfor((int)MB.Mainboard.SYSTEMINFOR.VolOffset6) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }


        /// <summary>
        /// Returns a label or flag for each SYSTEMINFOR item. An empty string means unsupported,
        /// and list building, getVol and setVol all gate on that. Each if is tested in turn, and
        /// items named by no branch return empty. Several answers depend on sMB containing "Z3".
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string sInformation = "";
            byte value;

            //Chipset and Super I/O
            if (info == (int)MB.Mainboard.SYSTEMINFOR.NorthBridgeVendor)
                sInformation = "Intel";
            if (info == (int)MB.Mainboard.SYSTEMINFOR.NorthBridgeModel)
                sInformation = sMB;
            if (info == (int)MB.Mainboard.SYSTEMINFOR.SouthBridgeVendor)
                sInformation = "Intel";
            if (info == (int)MB.Mainboard.SYSTEMINFOR.SouthBridgeModel)
                sInformation = sMB;
            if (info == (int)MB.Mainboard.SYSTEMINFOR.SuperIOVendor)
                sInformation = "Nuvoton";
            if (info == (int)MB.Mainboard.SYSTEMINFOR.SuperIOModel)
                sInformation = GetSuperIO();

            // Ring Ratio is reported only when CPU.LockMailBox returns false.
            if (info == (int)SYSTEMINFOR.RingRatio)
            {
                //check support mailbox
                if (!this.CPU.LockMailBox())
                    sInformation = "Ring Ratio";
            }
            if (info == (int)MB.Mainboard.SYSTEMINFOR.CPURatio)
                sInformation = "CPU Ratio";

            if (info == (int)MB.Mainboard.SYSTEMINFOR.HardwareMonitor1)
                sInformation = "1";

            if (info == (int)MB.Mainboard.SYSTEMINFOR.HardwareMonitor2)
                sInformation = "1";


            //FBS
            if (info == (int)MB.Mainboard.SYSTEMINFOR.Baseclock)
                sInformation = sMB.Contains("Z3") ? "Base Clock (MHz)" : "";

            //Real Time Memory Frequency
            if (info == (int)MB.Mainboard.SYSTEMINFOR.RealTimeMemoryFrequency)
                sInformation = "1";
            if (info == (int)MB.Mainboard.SYSTEMINFOR.RealTimeMemoryFrequency2)
                sInformation = "1";

            //Voltage
            if (info == (int)MB.Mainboard.SYSTEMINFOR.Voltage_1)
                sInformation = sMB.Contains("Z3") ? "CPU Core voltage" : "";
            // SA, IO and DRAM voltage are reported without conditions, so Vol2, Vol3 and Vol6 are
            // built and driven on every board this class handles.
            if (info == (int)MB.Mainboard.SYSTEMINFOR.Voltage_2)
                sInformation = "SA voltage";
            if (info == (int)MB.Mainboard.SYSTEMINFOR.Voltage_3)
                sInformation = "IO voltage";
            if (info == (int)MB.Mainboard.SYSTEMINFOR.Voltage_6)
                sInformation = "DRAM voltage";
            if (info == (int)MB.Mainboard.SYSTEMINFOR.Voltage_7)
                sInformation = "DDR VREF";
            // GT voltage, the DDRRef5 item, is reported only on "Z3" boards, like Voltage_1.
            if (info == (int)MB.Mainboard.SYSTEMINFOR.Voltage_12)
                sInformation = sMB.Contains("Z3") ? "GT voltage" : "";
            if (info == (int)MB.Mainboard.SYSTEMINFOR.HW_MONITOR2)
                sInformation = "DRAM voltage";
            if (info == (int)MB.Mainboard.SYSTEMINFOR.HW_MONITOR3)
                sInformation = "CPU IO voltage";
            if (info == (int)MB.Mainboard.SYSTEMINFOR.HW_MONITOR4)
                sInformation = "CPU SA voltage";
            if (info == (int)MB.Mainboard.SYSTEMINFOR.HW_MONITOR5)
                sInformation = "";
            if (info == (int)MB.Mainboard.SYSTEMINFOR.HW_MONITOR6)
                sInformation = "";
            if (info == (int)MB.Mainboard.SYSTEMINFOR.HW_MONITOR7)
                sInformation = "";

            //FanThreshold
            if (info == (int)MB.Mainboard.SYSTEMINFOR.FanThreshold)
                sInformation = "";

            //FanControl
            if (info == (int)MB.Mainboard.SYSTEMINFOR.FanControl) //CPU
                sInformation = "CPU fan 1";
            if (info == (int)MB.Mainboard.SYSTEMINFOR.FanControl2)
                sInformation = "";
            if (info == (int)MB.Mainboard.SYSTEMINFOR.FanControl3) //System 1
                sInformation = "SYS fan 1";
            if (info == (int)MB.Mainboard.SYSTEMINFOR.FanControl4) //System 2
                sInformation = "SYS fan 2";
            if (info == (int)MB.Mainboard.SYSTEMINFOR.FanControl5) //System 3
                sInformation = "SYS fan 3";
            if (info == (int)MB.Mainboard.SYSTEMINFOR.FanControl6)
                sInformation = "";
            if (info == (int)MB.Mainboard.SYSTEMINFOR.FanControl7)
                sInformation = "";

            //Lowest power Platform Power State
            if (info == (int)MB.Mainboard.SYSTEMINFOR.PCH_F4h_GPIODeepSx)
                sInformation = "";

            //PROCHOT
            if (info == (int)MB.Mainboard.SYSTEMINFOR.PROCHOT)
                sInformation = "1";
            if (info == (int)MB.Mainboard.SYSTEMINFOR.PROCHOT2)
                sInformation = sMB.Contains("Z3") ? "1" : "";

            //uncore multiplier
            if (info == (int)MB.Mainboard.SYSTEMINFOR.Uncoremultiplier)
                sInformation = "";


            //IA CORE INTEGRATED REGULATOR
            if (info == (int)MB.Mainboard.SYSTEMINFOR.CPU1)
                sInformation = "CPU";
            if (info == (int)MB.Mainboard.SYSTEMINFOR.CPU2)
                sInformation = "CPU socket";
            if (info == (int)MB.Mainboard.SYSTEMINFOR.SYS)
                sInformation = "System";
            if (info == (int)MB.Mainboard.SYSTEMINFOR.SYS1)
                sInformation = "";

            //GT INTEGRATED REGULATOR
            if (info == (int)MB.Mainboard.SYSTEMINFOR.Intel)
                sInformation = "Intel";
            if (info == (int)MB.Mainboard.SYSTEMINFOR.GT1)
                sInformation = "";
            if (info == (int)MB.Mainboard.SYSTEMINFOR.Realtek)
                sInformation = "Realtek";

            //UCORE REGULATOR IICS
            if (info == (int)MB.Mainboard.SYSTEMINFOR.Uncore_IICS)
                sInformation = "1";

            //CPU Trust
            if (info == (int)MB.Mainboard.SYSTEMINFOR.CPU_Trust)
            {
                value = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                // Bit 7 of the get_NewBios value decides CPU_Trust: 0x80 or 0xC0 give "1", 0x7F
                // gives empty.
                sInformation = ((value & 0x80) >> 7) == 1 ? "1" : "";
            }

            //Button OC Support
            if (info == (int)MB.Mainboard.SYSTEMINFOR.OC_Flag)
            {
                value = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                // Masking keeps only bit 6: 0x40 or 0x60 give "1", 0x20 gives empty.
                value = (byte)(value & 0x40);
                sInformation = ((value & 0x40) >> 6) == 1 ? "1" : "";
            }

            return sInformation;
        }

        /// <summary>
        /// Returns the display label for an item, taking localized text from the WPF application
        /// resources where it can. Gating for Ring Ratio, CPU core and GT voltage matches
        /// SystemInfor, and items without a branch return empty. FindResource throws when a key is
        /// not found, so each key used here has to exist in the application's resources.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string sInformation = "";

            if (info == (int)SYSTEMINFOR.RingRatio)
            {
                //check support mailbox
                if (!this.CPU.LockMailBox())
                    sInformation = (string)Application.Current.FindResource("m_Ringratio");
            }

            if (info == (int)SYSTEMINFOR.Voltage_1)
                sInformation = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
            if (info == (int)SYSTEMINFOR.Voltage_2)
                sInformation = (string)Application.Current.FindResource("m_SA_V");
            if (info == (int)SYSTEMINFOR.Voltage_3)
                sInformation = (string)Application.Current.FindResource("m_IO_V");
            if (info == (int)SYSTEMINFOR.Voltage_6)
                sInformation = (string)Application.Current.FindResource("m_DRAM_V");
            // DDR VREF is a fixed English string rather than a resource lookup.
            if (info == (int)SYSTEMINFOR.Voltage_7)
                sInformation = "DDR VREF";
            if (info == (int)SYSTEMINFOR.Voltage_12)
                sInformation = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_GT_V") : "";
            if (info == (int)SYSTEMINFOR.HW_MONITOR2)
                sInformation = (string)Application.Current.FindResource("m_DRAM_V");
            if (info == (int)SYSTEMINFOR.HW_MONITOR3)
                sInformation = (string)Application.Current.FindResource("m_IO_V");
            if (info == (int)SYSTEMINFOR.HW_MONITOR4)
                sInformation = (string)Application.Current.FindResource("m_SA_V");

            //FanControl
            if (info == (int)SYSTEMINFOR.FanControl) //CPU
                sInformation = "CPU fan 1";
            if (info == (int)SYSTEMINFOR.FanControl3) //System 1
                sInformation = "SYS fan 1";
            if (info == (int)SYSTEMINFOR.FanControl4) //System 2
                sInformation = "SYS fan 2";
            if (info == (int)SYSTEMINFOR.FanControl5) //System 3
                sInformation = "SYS fan 3";

            //IA CORE INTEGRATED REGULATOR
            if (info == (int)SYSTEMINFOR.CPU1)
                sInformation = "CPU core";
            if (info == (int)SYSTEMINFOR.CPU2)
                sInformation = "CPU socket";
            if (info == (int)SYSTEMINFOR.SYS)
                sInformation = (string)Application.Current.FindResource("m_SYS");

            return sInformation;
        }
        /// <summary>
        /// Within MS7B23_1, an unqualified VOLTAGE_ALL names this nested enum and hides the
        /// Mainboard one. The rest of the class writes MB.Mainboard.VOLTAGE_ALL, except the getVol
        /// call in buildRefVolTable2.
        /// </summary>
        public enum VOLTAGE_ALL
        {
            /// <summary>
            /// 11600000 matches no case in getVol, which then returns 0 with position 0.
            /// </summary>
            Vol6 = 11600000
        }
    }
}
