/*
 * Reads, converts and writes the voltage, ratio and fan settings of one mainboard model. Each rail
 * gets a pair of lists: one holds register codes and the other holds the voltage at the same
 * index. getVol, setVol, getVolDefault, IsWarningLevel and getWarningLevel all work by table
 * position, so the constructor has to finish building every table before any of them is used. An
 * item exists only when SystemInfor gives it a non-empty label, and almost every build, read and
 * write path checks that first. Voltages are stored as integers scaled by 100000, so 120000 comes
 * out of getVol as 1.2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using CommandCenter.Class;

namespace CommandCenter.MB.Z270
{
    /// <summary>
    /// Overrides the Mainboard hooks for this board. Hardware readings are cached in inherited m_
    /// fields such as m_Vol1 and m_RefVol2. A getVol call with bHWAction false only returns what
    /// the last hardware read, or setVol's VREF capture, left in those fields.
    /// </summary>
    class MS7A58_1: Mainboard
    {
        #region Enum
        /// <summary>
        /// Each rail has a slave address (_SLV) and a register (_PORT), and each is cast to a byte
        /// for ByteRead and ByteWrite. Values repeat: REFVOL1 to REFVOL3 share slave 0x28, REFVOL5
        /// uses VOL1's slave 0xE0, and many ports are 0x01 to 0x03. The members therefore work only
        /// as numbers, and turning one into its name may give another member's name.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,   // 210
            /// <summary>
            /// VOL1 uses three consecutive registers on slave 0xE0. The core code is at 0xE3, the
            /// GT code at 0xE4 (REFVOL5_PORT = VOL1_PORT + 1), and a shared flag byte is at 0xE5.
            /// In the flag byte, bit 7 adds a half step to the core value and bit 6 adds one to the
            /// GT value.
            /// </summary>
            VOL1_SLV = 0xE0,   // 224
            VOL1_PORT = 0xE3,   // 227
            VOL2_SLV = 0x44,    // 68
            VOL2_PORT = 0x01,   // 01
            VOL3_SLV = 0x20,    // 32
            VOL3_PORT = 0x02,   // 02
            VOL4_SLV = 0x2A,    // 42
            VOL4_PORT = 0x02,   // 02
            VOL5_SLV = 0x26,    // 38
            VOL5_PORT = 0x03,   // 03
            VOL6_SLV = 0x42,    // 66
            VOL6_PORT = 0x01,   // 01
            REFVOL1_SLV = 0x28, // 40
            REFVOL1_PORT = 0x03,// 03
            REFVOL2_SLV = 0x28, // 40
            REFVOL2_PORT = 0x01,// 01
            REFVOL3_SLV = 0x28, // 40
            REFVOL3_PORT = 0x02,// 02
            REFVOL4_SLV = 0x2A, // 42
            REFVOL4_PORT = 0x01,// 01
            REFVOL5_SLV = 0xE0, // 224
            REFVOL5_PORT = 0xE4,// 228
            REFVOL6_SLV = 0x20, // 32
            REFVOL6_PORT = 0x01,// 01
            REFVOL7_SLV = 0x26, // 38
            REFVOL7_PORT = 0x02,// 02
            REFVOL8_SLV = 0x20, // 32
            REFVOL8_PORT = 0x03,// 03
            REFVOL9_SLV = 0x2A, // 42
            REFVOL9_PORT = 0x03,// 03
            REFVOL10_SLV = 0x26,// 38
            REFVOL10_PORT = 0x01,// 01   
        
            HW_MONITOR2 = 0x5C,  // 92
            HW_MONITOR3 = 0x5A,  // 90
        }

        /// <summary>
        /// Warning limits in the same scaled units as the tables: 136000 reads as 1.36 after
        /// getVol's division, and the FSB limits are plain table values. IsWarningLevel repeats
        /// most rail limits as literals, while getWarningLevel reads them from this enum, so
        /// changing a limit means changing both places. Apart from FSB_Lower, every _Lower member
        /// is 0, and the code sets minIndex to 0 directly instead of reading them.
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
            Vol6_Upper = 141000,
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
        #endregion
        
        /// <summary>
        /// The order of steps matters. The Super I/O write and the two GPIO samples must come
        /// before the table build because buildVolTable3, buildVolTable4, buildRefVolTable4 and
        /// buildRefVolTable6 choose their ranges from bGP80. SystemInfor also hides PLLVOL and
        /// REFVOL6 according to bSeparate, and buildTable consults SystemInfor before building.
        /// </summary>
        public MS7A58_1()
        {
            int a = 0;
            // Read-modify-write of Super I/O register 42: bit 7 is set and the other seven bits
            // are written back as they were read.
            a = Class_PELRAVELSuperIOService.hw_ReadSuperIO(42);
            a |= 0x80;
            Class_PELRAVELSuperIOService.hw_WriteSuperIO(42, a);
            // bGP80 is true only when GPIO (8, 0) reads exactly 1; any other value leaves the
            // default ranges.
            bGP80 = Class_PELRAVELSuperIOService.hw_getGPIO(8, 0) == 1 ? true : false;
            // bSeparate is the inverse of the GPP_G.G_21 pin: it is true when the pin reads false.
            bSeparate = Class_PELRAVELCommService.GetIntelGPIO(Class_PELRAVELCommService.GPP_G.G_21) ? false : true;

            // Parallel.For passes indices 0 through 31 (the end is exclusive). Any SYSTEMINFOR
            // item with a value of 32 or more gets no buildTable call from this loop.
            int iStart = 0;
            int iEnd = 32;
            // Iterations run concurrently, so two builders may share a list only under a lock, as
            // buildVolTable6 does with Vol6. The item is logged by its SYSTEMINFOR name before its
            // table is built.
            Action<int> pAction = (i) =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", (Mainboard.SYSTEMINFOR)i), false);
                buildTable(i);
            };
            // Parallel.For returns only after every iteration has finished, so all tables are
            // complete when the constructor ends. An exception thrown in any iteration surfaces
            // here as an AggregateException.
            Parallel.For(iStart, iEnd, pAction);
        }

        #region Override
        /// <summary>
        /// With bHWAction false this returns the cached reading unchanged. Otherwise it reads
        /// monitor input 128 and scales it; for example, a raw 1000 gives 1000 / 8 * 96 / 10000f =
        /// 1.2.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    // The division by 10000f makes the result a float. The loop repeats while the
                    // result is zero or negative.
                    m_CPUSensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(128) / 8 * 96) / 10000f;
                    // Passes with i from 0 to 5 can end the loop with a positive reading. On the
                    // seventh pass the value is set to 1 and the loop stops whatever was read, so
                    // a sensor that never gives a positive value yields 1.
                    if (i > 5)
                    { m_CPUSensorVolt = 1; break; }
                    i++;
                } while (m_CPUSensorVolt <= 0);
            }
            return m_CPUSensorVolt;
        }

        #region getVol
        /// <summary>
        /// Returns item Vol's setting divided by 100000 and puts its table position in pos1. When
        /// bHWAction is true and SystemInfor labels the item, the rail is read from hardware,
        /// converted to a table value and cached in its m_ field. Otherwise the cached field is
        /// returned. For example, a cached m_Vol1 of 120500 returns 1.205. Vol numbers without a
        /// case return 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float VolDefault = 0;
            Byte SMBVol = 0;
            List<string> CL = new List<string>();
            string SIVol = "";
            bool bIsNum = false;

            // pos1 is cleared first, so a skipped hardware read reports position 0 rather than
            // whatever the caller passed in.
            pos1 = 0;
            switch (Vol)
            {
                case 3:
                    // The ring ratio is read from the INI key VOL/Ring when that key holds text.
                    // Otherwise it comes from the BIOS item "Ring Ratio". A BIOS value that is not
                    // numeric, or that StringToInt cannot parse, becomes -1.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Ring) != "")
                    {
                        SIVol = read_INI.IniReadValue("VOL", "Ring");
                        if (String.IsNullOrWhiteSpace(SIVol))
                        {
                            // GetBIOS sets bIsNum through its ref argument; only a numeric result
                            // is converted, and a non-numeric one becomes -1.
                            SIVol = Class_MSIBIOSDataService.GetBIOS(ref CL, "Ring Ratio", ref bIsNum);
                            if (bIsNum)
                            {
                                try
                                {
                                    VolDefault = Class_LogMessage.StringToInt(SIVol);
                                }
                                catch (Exception)
                                {
                                    VolDefault = -1;
                                }
                            }
                            else
                                VolDefault = -1;
                        }
                        else
                            VolDefault = Convert.ToInt16(SIVol);

                        // pos1 becomes the first position of that ratio in RingRatio, or -1 when
                        // the ratio is not listed.
                        pos1 = vt.RingRatio.IndexOf(VolDefault);
                    }
                    // For this case the returned number is a position, not a ratio. Position 12
                    // comes back as 12 / 100000 = 0.00012, and without bHWAction both the result
                    // and pos1 are 0.
                    VolDefault = pos1;
                    break;
                case 6:// CPU CORE
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUCORE) != "")
                    {
                        int rd1 = 0;
                        int rd2 = 0;
                        int NegativeFlag = 0;
                        rd1 = Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (Byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                        rd2 = Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (Byte)(DEVICE_SLAVE_ADDRESS.VOL1_PORT + 2));
                        // The core value is rd1 in tens plus a half step taken from bit 7 of the
                        // flag byte at VOL1_PORT + 2, all times 100. For example, rd1 = 120 with
                        // the bit set gives (1200 + 5) * 100 = 120500. setVol uses the inverse of
                        // this encoding.
                        NegativeFlag = (rd2 & 0x80) >> 7;
                        m_Vol1 = ((rd1 * 10) + (NegativeFlag * 5)) * 100;
                        // A zero reading becomes -1 so that it matches the -1 entry buildVolTable1
                        // places at index 0 of Vol1.
                        m_Vol1 = m_Vol1 == 0 ? -1 : m_Vol1;
                        // Takes the Vol1 entry with the smallest GetVoltageDiscount key against
                        // the reading; OrderBy keeps list order on ties, so the earliest entry
                        // wins, and its index is then found. First throws on an empty list, so
                        // Vol1 must already be built.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        // If an index was found, m_Vol1 is replaced by the exact table entry, so
                        // the cached value matches the position returned in pos1.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    VolDefault = m_Vol1;
                    break;
                case 7: // SA Voltage
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SAVol) != "")
                    {
                        // The register value at 0x44 is multiplied by 100 into table units (1050
                        // becomes 105000) and snapped to the Vol2 entry with the smallest
                        // GetVoltageDiscount key. Because the snapped value comes from Vol2,
                        // IndexOf finds it and pos1 is its first position.
                        m_Vol2 = pv3203.getVolReg(0x44) * 100;
                        m_Vol2 = vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First();
                        pos1 = vt.Vol2.IndexOf(m_Vol2);
                    }
                    VolDefault = m_Vol2;
                    break;
                case 8: // IO VOLTAGE
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.IOVOL) != "")
                    {
                        // Convert.ToByte throws OverflowException if ByteRead yields a value
                        // outside 0 to 255.
                        SMBVol = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (Byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // A raw 0x80 is treated as code 0, which matches setVol writing 0 for code
                        // 128. Code 0 starts the upper range, for example 95000 in Vol3 without
                        // bGP80.
                        if (SMBVol == 0x80)
                            SMBVol = 0;

                        // The raw code is looked up in Vol3ToSMBVal and the value at the same
                        // index is read from Vol3, since buildVolTable3 fills both lists in step.
                        // A code that is not in the table gives pos1 = -1 and leaves m_Vol3
                        // unchanged.
                        pos1 = vt.Vol3ToSMBVal.IndexOf(SMBVol);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    VolDefault = m_Vol3;
                    break;
                case 9: // PLL VOLT
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PLLVOL) != "")
                    {
                        // Same decoding as the IO rail, against Vol4ToSMBVal and Vol4.
                        SMBVol = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (Byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (SMBVol == 0x80)
                            SMBVol = 0;

                        pos1 = vt.Vol4ToSMBVal.IndexOf(SMBVol);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    VolDefault = m_Vol4;
                    break;
                case 10: // PLL OC VOLT
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PLLOCVOL) != "")
                    {
                        // Same decoding, against Vol5ToSMBVal and Vol5; in that table code 0
                        // stands for 120000.
                        SMBVol = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (Byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (SMBVol == 0x80)
                            SMBVol = 0;

                        pos1 = vt.Vol5ToSMBVal.IndexOf(SMBVol);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    VolDefault = m_Vol5;
                    break;
                case 11: // DRAM VOLTAGE
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAMVOL) != "")
                    {
                        // Same read-and-snap as the SA rail, using register 0x42 and the Vol6
                        // table.
                        m_Vol6 = pv3203.getVolReg(0x42) * 100;
                        m_Vol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount(m_Vol6, p)).First();
                        pos1 = vt.Vol6.IndexOf(m_Vol6);
                    }
                    VolDefault = m_Vol6;
                    break;
                case 17: // VREF CH 1
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL1) != "")
                    {
                        // Same decoding against DDRRefToSMBVal. There, codes 254 down to 129 give
                        // 124000 to 249000, and codes 0 to 127 give 250000 to 377000.
                        SMBVol = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (SMBVol == 0x80)
                            SMBVol = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(SMBVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    VolDefault = m_RefVol1;
                    break;
                case 18:    // DRAM VREF CHA
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL2) != "")
                    {
                        SMBVol = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // The mapping here runs the other way: a raw 0 is taken as code 0x80
                        // (128), the first upper-range code of DDRRef2, whose value is half the
                        // current DRAM table value. setVol writes code 128 back as 0, so reading
                        // and writing agree.
                        if (SMBVol == 0x00)
                            SMBVol = 0x80;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(SMBVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    VolDefault = m_RefVol2;
                    break;
                case 19: // DRAM VREF CHB
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL3) != "")
                    {
                        SMBVol = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (SMBVol == 0x00)
                            SMBVol = 0x80;

                        // Channel B is decoded with the same DDRRef2ToSMBVal and DDRRef2 lists as
                        // channel A.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(SMBVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    VolDefault = m_RefVol3;
                    break;
                case 20: // ST VOLTAGE
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL4) != "")
                    {
                        // Same decoding as the IO rail, against DDRRef4ToSMBVal and DDRRef4.
                        SMBVol = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (SMBVol == 0x80)
                            SMBVol = 0;

                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(SMBVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    VolDefault = m_RefVol4;
                    break;
                case 21: // Set GT Voltage form 20-40
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL5) != "")
                    {
                        int rd1 = 0;
                        int rd2 = 0;
                        int NegativeFlag = 0;
                        rd1 = Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                        rd2 = Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (Byte)(DEVICE_SLAVE_ADDRESS.REFVOL5_PORT + 1));
                        // This uses the same encoding as the core rail, but on GT code register
                        // 0xE4, with bit 6 of the shared flag byte at 0xE5 as the half step. For
                        // example, rd1 = 100 with bit 6 set gives (1000 + 5) * 100 = 100500.
                        NegativeFlag = (rd2 & 0x40) >> 6;
                        m_RefVol5 = ((rd1 * 10) + (NegativeFlag * 5)) * 100;
                        // Zero maps to -1, which matches the -1 entry buildRefVolTable5 adds at
                        // index 0 of DDRRef5.
                        m_RefVol5 = m_RefVol5 == 0 ? -1 : m_RefVol5;
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    VolDefault = m_RefVol5;
                    break;
                case 22: // ST V6
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL6) != "")
                    {
                        SMBVol = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (SMBVol == 0x80)
                            SMBVol = 0;

                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(SMBVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    VolDefault = m_RefVol6;
                    break;
                case 23: // PCH Voltage
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL7) != "")
                    {
                        SMBVol = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        // As with the DRAM VREF channels, a raw 0 means code 0x80, the first
                        // upper-range code of DDRRef7, whose value is 100000.
                        if (SMBVol == 0x00)
                            SMBVol = 0x80;

                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(SMBVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    VolDefault = m_RefVol7;
                    break;
                case 24:// PCH CLK
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL8) != "")
                    {
                        // Same decoding as the IO rail, against DDRRef8ToSMBVal and DDRRef8.
                        SMBVol = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (SMBVol == 0x80)
                            SMBVol = 0;

                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(SMBVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    VolDefault = m_RefVol8;
                    break;
                case 25:// DMI
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL9) != "")
                    {
                        SMBVol = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                        if (SMBVol == 0x80)
                            SMBVol = 0;

                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(SMBVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    VolDefault = m_RefVol9;
                    break;
                case 26:// DMI
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFVOL10) != "")
                    {
                        SMBVol = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        if (SMBVol == 0x80)
                            SMBVol = 0;

                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(SMBVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    VolDefault = m_RefVol10;
                    break;
                case 27:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset1) != "")
                    {
                        // getVolOffset takes 0 for VolOffset1, 2 for VolOffset2, 1 for VolOffset3,
                        // and 3, 4 and 5 for VolOffset4 to VolOffset6; setVol passes the same
                        // numbers to setVolOffset. The table holds multiples of 100 from 0 to
                        // 99000, so only such values give a position.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    VolDefault = m_VolOffset1;
                    break;
                case 28:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset2) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    VolDefault = m_VolOffset2;
                    break;
                case 29:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset3) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    VolDefault = m_VolOffset3;
                    break;
                case 30:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset4) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    VolDefault = m_VolOffset4;
                    break;
                case 31:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset5) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    VolDefault = m_VolOffset5;
                    break;
                case 32:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset6) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    VolDefault = m_VolOffset6;
                    break;

                ////// HW monitor 
                case 42:
                    // Input 139 is read once, with no retry. The HW cases multiply by 100 before
                    // the shared division by 100000, so the result is the raw reading divided by
                    // 1000.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL1) != "")
                    { m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139); }
                    VolDefault = m_HWVol1 * 100;
                    break;
                case 43:// DRAM VOLT
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL2) != "")
                    {
                        int i = 0;
                        do
                        {
                            // Input 141 is doubled. The loop retries while the reading is zero or
                            // negative and makes at most seven reads (i from 0 to 6). Unlike
                            // getCPUSensorVolt, it keeps the last reading even if that reading is
                            // not positive.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (i > 5)
                            { break; }
                            i++;
                        } while (m_HWVol2 <= 0);
                    }
                    VolDefault = m_HWVol2 * 100;
                    break;
                case 44:// CPU IO VOLT
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL3) != "")
                    {
                        int i = 0;
                        do
                        {
                            // Cases 44, 47 and 48 all read input 134, each into its own cached
                            // field.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (i > 5)
                            { break; }
                            i++;
                        } while (m_HWVol3 <= 0);
                    }
                    VolDefault = m_HWVol3 * 100;
                    break;
                case 45:// CPU SA VOLT
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL4) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (i > 5)
                            { break; }
                            i++;
                        } while (m_HWVol4 <= 0);
                    }
                    VolDefault = m_HWVol4 * 100;
                    break;
                case 46:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL5) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (i > 5)
                            { break; }
                            i++;
                        } while (m_HWVol5 <= 0);
                    }
                    VolDefault = m_HWVol5 * 100;
                    break;
                case 47:
                    // SystemInfor returns an empty label for HW_VOL6 and HW_VOL7, so these reads
                    // are skipped and the cached fields are returned scaled.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL6) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (i > 5)
                            { break; }
                            i++;
                        } while (m_HWVol6 <= 0);
                    }
                    VolDefault = m_HWVol6 * 100;
                    break;
                case 48:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_VOL7) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (i > 5)
                            { break; }
                            i++;
                        } while (m_HWVol7 <= 0);
                    }
                    VolDefault = m_HWVol7 * 100;
                    break;

            }

            // Every case ends here. Dividing the float by 100000 turns table values into display
            // units, so 120000 gives 1.2 and 120500 gives 1.205.
            return VolDefault / 100000;
        }
        #endregion
        #region getVolDefault
        /// <summary>
        /// Returns the table position of each item's default setting as a double. It returns -1
        /// when the value is not found or the case is not handled, for example FSB. The position
        /// for Ring is simply 0.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double pos1 = -1;
            switch (Vol)
            {
                case 3: // Ring
                    pos1 = 0;
                    break;
                case 4: // CPU Ratio
                    int iMax = 0;
                    int iMin = 0;
                    // The default CPU ratio is the highest non-turbo ratio reported through iMax,
                    // located in Multiplier; if that ratio is not listed, the result is -1.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref iMax, ref iMin);
                    pos1 = vt.Multiplier.IndexOf(iMax);
                    break;
                case 0: // GPU Freq
                    if (SystemInfor((int)SYSTEMINFOR.IGPU) != "")
                    {
                        int MMIOV = 0;
                        // The current GPU value is read from a fixed memory address, and its
                        // position in GPURatio becomes the default. This happens only when IGPU is
                        // labelled; otherwise the result stays -1.
                        MMIOV = Class_PELRAVELCommService.readMemory(0xFED15998);
                        pos1 = Convert.ToDouble(vt.GPURatio.IndexOf(MMIOV));
                    }
                    break;
                case 6: // CPU Core
                    // When Vol1 starts with the -1 entry, as buildVolTable1 builds it, the default
                    // is that entry at position 0. Otherwise the default is the position of
                    // 120000.
                    long iDF = 120000;
                    if (vt.Vol1[0] < 0)
                        iDF = -1;
                    pos1 = vt.Vol1.IndexOf(iDF);
                    break;
                case 7: // CPU SA
                    // buildVolTable2 adds no -1 entry, so the default is 105000, which sits at
                    // index (105000 − 60000) / 1000 = 45.
                    long iDF1 = 105000;
                    if (vt.Vol2[0] < 0)
                        iDF1 = -1;
                    pos1 = vt.Vol2.IndexOf(iDF1);
                    break;
                case 8: // IO VOLTAGE
                    // For these rails the default is the position of code 0, the first upper-range
                    // entry: index 35 (95000) without bGP80, or index 60 (120000) with it.
                    pos1 = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case 9: // PLL VOLT
                    // For PLL, code 0 sits at index 40 (100000) without bGP80, or index 60
                    // (120000) with it.
                    pos1 = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case 10: // PLL OC VOLT
                    // For PLL OC, code 0 always sits after the 60 lower codes, at index 60
                    // (120000).
                    pos1 = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case 11: // DRAM VOLTAGE
                    // Vol6 as built starts at 60000, so the default 120000 is at index 60.
                    long iDF3 = 120000;
                    if (vt.Vol6[0] < 0)
                        iDF3 = -1;
                    pos1 = vt.Vol6.IndexOf(iDF3);
                    break;
                case 17: // VREF CH 1
                    pos1 = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case 18: // DRAM VREF CHA
                case 19: // DRAM VREF CHB
                    // Both VREF channels default to 60000 in DDRRef2. That table is rebuilt from
                    // the DRAM voltage, so the position moves with it; it is index 96 when DRAM is
                    // at 120000.
                    pos1 = vt.DDRRef2.IndexOf(60000);
                    break;
                case 20: // ST VOLTAGE
                    pos1 = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case 21: // GT
                    // Same rule as the core rail: with the leading -1 entry from
                    // buildRefVolTable5, the default is position 0.
                    long iDF6 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        iDF6 = -1;
                    pos1 = vt.DDRRef5.IndexOf(iDF6);
                    break;
                case 22: // ST V6
                    pos1 = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case 23: // PCH Voltage
                    // PCH uses code 0x80, its first upper-range code with value 100000. This sits
                    // at index 40, after the 40 lower codes.
                    pos1 = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case 24:// PCH CLK
                    pos1 = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;
                case 25:// DMI
                    pos1 = vt.DDRRef9ToSMBVal.IndexOf(0x00);
                    break;
                case 26:// DMI
                    pos1 = vt.DDRRef10ToSMBVal.IndexOf(0x00);
                    break;
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                    // All six offset items take the position of 0 in VolOffset2, which is index 0
                    // as built. Every offset table holds the same values, 0 to 99000.
                    pos1 = vt.VolOffset2.IndexOf(0x00);
                    break;
            }
            return pos1;
        }
        #endregion
        #region IsWarningLevel
        /// <summary>
        /// Returns true when the entry at pos in the item's table reaches its upper limit. FSB is
        /// the only two-sided check, warning when strictly above 103 or below 97. Types without a
        /// case, such as 25 and 26, return false. pos must be a valid index into that item's table.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            Boolean bIsWarningLevel = false;
            switch (Vtype)
            {
                case 5: // FSB
                    // The FSB limits are compared as floats with strict inequalities, so 97 and
                    // 103 themselves do not warn.
                    if (vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower)
                        bIsWarningLevel = true;
                    break;
                case 6: // CPU Core
                    // Example: the Vol1 entry 136000, at index 1 + (136000 − 60000) / 500 = 153 as
                    // built, warns; 135500 does not.
                    if (vt.Vol1[pos] >= 136000L)
                        bIsWarningLevel = true;
                    break;
                case 7: // CPU SA
                    if (vt.Vol2[pos] >= 121000L)
                        bIsWarningLevel = true;
                    break;
                case 8: // IO VOLTAGE
                    if (vt.Vol3[pos] >= 116000L)
                        bIsWarningLevel = true;
                    break;
                case 9: // PLL VOLT
                    if (vt.Vol4[pos] >= 131000L)
                        bIsWarningLevel = true;
                    break;
                case 10: // PLL OC VOLT
                    if (vt.Vol5[pos] >= 131000L)
                        bIsWarningLevel = true;
                    break;
                case 11: // DRAM VOLTAGE
                    if (vt.Vol6[pos] >= 141000L)
                        bIsWarningLevel = true;
                    break;
                case 17: //REF VOLTAGE
                    if (vt.DDRRef[pos] >= 281000L)
                        bIsWarningLevel = true;
                    break;
                case 18: // DRAM VREF CHA
                case 19: // DRAM VREF CHB
                    if (vt.DDRRef2[pos] >= 81000L)
                        bIsWarningLevel = true;
                    break;
                case 20: // ST VOLTAGE
                    if (vt.DDRRef4[pos] >= 131000L)
                        bIsWarningLevel = true;
                    break;
                case 21: // GT VOLTAGE
                    if (vt.DDRRef5[pos] >= 136000L)
                        bIsWarningLevel = true;
                    break;
                case 22: // ST V6
                    if (vt.DDRRef6[pos] >= 131000L)
                        bIsWarningLevel = true;
                    break;
                case 23: // PCH VOLTAGE
                    if (vt.DDRRef7[pos] >= 121000L)
                        bIsWarningLevel = true;
                    break;
                case 24:// PCH CLK VOLTAGE
                    if (vt.DDRRef8[pos] >= 131000L)
                        bIsWarningLevel = true;
                    break;
                case 27: //vplt
                case 28: //SA
                    // Items 27 and 28 compare VolOffset2 with VolOffset1_Upper (5000, at index
                    // 50). Item 29 warns from 10000 (index 100). Items 30 to 32 share VolOffset4
                    // and 20000 (index 200).
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        bIsWarningLevel = true;
                    break;
                case 29: // IO
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bIsWarningLevel = true;
                    break;
                case 30: // VCCST
                case 31: //DRAM MISC
                case 32: // PCH
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bIsWarningLevel = true;
                    break;

            }
            return bIsWarningLevel;
        }
        #endregion
        #region getWarningLevel
        /// <summary>
        /// Fills minIndex and maxIndex for item Vtype. Types without a case leave both as the
        /// caller passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)    // using for get min and max warning index
        {
            switch (Vtype)
            {
                case 5: // FSB
                    // FSB looks up the exact values 97 and 103. If either is missing, the range
                    // opens to the first or last entry.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case 6: // CPU Core
                    // Picks the entry with the smallest GetVoltageDiscount key against the upper
                    // limit. Because that entry comes from the list, IndexOf finds it, and the
                    // else branch is not reached for these values. Going through ToString and
                    // Convert.ToInt32 gives the same number as the direct casts in the other
                    // cases.
                    string Vol1_Pos = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    int iVol1_Pos = Convert.ToInt32(Vol1_Pos);
                    if (vt.Vol1.IndexOf(iVol1_Pos) > -1)
                        maxIndex = vt.Vol1.IndexOf(iVol1_Pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 7: // CPU SA
                    int Vol2_Pos = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(Vol2_Pos) > -1)
                        maxIndex = vt.Vol2.IndexOf(Vol2_Pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 8: // IO VOLTAGE
                    int Vol3_Pos = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(Vol3_Pos) > -1)
                        maxIndex = vt.Vol3.IndexOf(Vol3_Pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 9: // PLL VOLT
                    int Vol4_Pos = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(Vol4_Pos) > -1)
                        maxIndex = vt.Vol4.IndexOf(Vol4_Pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 10: // PLL OC VOLT
                    int Vol5_Pos = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(Vol5_Pos) > -1)
                        maxIndex = vt.Vol5.IndexOf(Vol5_Pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 11: // DRAM VOLTAGE
                    int Vol6_Pos = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(Vol6_Pos) > -1)
                        maxIndex = vt.Vol6.IndexOf(Vol6_Pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 17: // VREF CH 1
                    int RefVol1_Pos = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(RefVol1_Pos) > -1)
                        maxIndex = vt.DDRRef.IndexOf(RefVol1_Pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 18: // DRAM VREF CHA
                case 19: // DRAM VREF CHB
                    int RefVol2_Pos = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(RefVol2_Pos) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(RefVol2_Pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 20: // CPU VCC_ST
                    int RefVol4_Pos = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(RefVol4_Pos) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(RefVol4_Pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 21: // Set GT Voltage form 20-40
                    int RefVol5_Pos = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(RefVol5_Pos) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(RefVol5_Pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 22: // ST V6
                    int RefVol6_Pos = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(RefVol6_Pos) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(RefVol6_Pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 23: // PCH Voltage
                    int RefVol7_Pos = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(RefVol7_Pos) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(RefVol7_Pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 24: // PCH CLK
                    int RefVol8_Pos = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    if (vt.DDRRef8.IndexOf(RefVol8_Pos) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(RefVol8_Pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 27: // VPLT
                case 28:// CPU SA
                    // Items 27 and 28 search VolOffset1 using VolOffset2_Upper (5000). For the
                    // offset items the fallback maxIndex is the last index rather than 0.
                    int VolOffset2_Pos = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(VolOffset2_Pos) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(VolOffset2_Pos);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case 29: // CPU_IO
                    int VolOffset3_Pos = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(VolOffset3_Pos) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(VolOffset3_Pos);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case 30:// CPU_VCCST
                case 31: // DRAM_mist
                case 32: // PCH
                    int VolOffset4_Pos = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(VolOffset4_Pos) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(VolOffset4_Pos);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;

            }
        }
        #endregion

        #region BuildTable
        /// <summary>
        /// Fills Vol1 with a leading -1 followed by 60000 to 215500 in steps of 500: 312 values,
        /// 313 entries. getVol maps a zero reading to that -1, and getVolDefault picks it.
        /// </summary>
        void buildVolTable1()
        {
            // CPU Core Voltage
            long iStart = 60000;
            long iEnd = 215500;

            long CalValue = 0;
            int i = 0;

            // The -1 entry must come first, because getVolDefault tests Vol1[0] < 0 to choose its
            // default.
            vt.Vol1.Add(-1);

            do
            {
                CalValue = (iStart) + ((500) * i);

                vt.Vol1.Add(CalValue);
                i++;

            } while (CalValue != iEnd);

        }

        /// <summary>
        /// Fills Vol2 with 60000 to 200000 in steps of nStep * 1000 = 1000, giving 141 entries and
        /// no -1 entry. The loop stops only when CalValue equals iEnd exactly, so iEnd must lie on
        /// the step grid.
        /// </summary>
        void buildVolTable2()
        {
            double nStep = 1;
            // SA voltage 
            // Volt = 0.6v + 0.01V * out value
            long iStart = 60000;
            long iEnd = 200000;

            long CalValue = 0;

            int i = 0;
            do
            {
                CalValue = iStart + Convert.ToInt64((nStep * 1000) * i);

                vt.Vol2.Add(CalValue);
                i++;

            } while (CalValue != iEnd);
        }

        /// <summary>
        /// Fills Vol3ToSMBVal with register codes and Vol3 with the value at the same index, in two
        /// linear ranges. Without bGP80, codes 163 down to 129 give 60000 to 94000, and codes 0 to
        /// 105 give 95000 to 200000. With bGP80, codes 188 down to 129 give 60000 to 119000, and
        /// codes 0 to 80 give 120000 to 200000. Either way there are 141 entries.
        /// </summary>
        void buildVolTable3()
        {
            long BasePoint = 163;
            long StartPoint = 129;
            long VolStart = 60000;
            long VolEnd = 94000;

            long SMBStart = 0;
            long SMBEnd = 105;
            long VolStart1 = 95000;
            long VolEnd1 = 200000;


            if (bGP80)
            {
                BasePoint = 188;
                StartPoint = 129;

                VolStart = 60000;
                VolEnd = 119000;

                SMBStart = 0;
                SMBEnd = 80;
                VolStart1 = 120000;
                VolEnd1 = 200000;
            }


            for (int i = (int)BasePoint; i >= StartPoint; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                // The product is formed before the division, so the steps stay exact. For i = 162:
                // |(−1 × 34000) / (−34)| = 1000, giving 61000. Endpoints whose span does not
                // divide evenly would give truncated values.
                vt.Vol3.Add(VolStart + Math.Abs((i - BasePoint) * (VolEnd - VolStart) / (StartPoint - BasePoint)));
            }

            for (int i = (int)SMBStart; i <= SMBEnd; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(VolStart1 + Math.Abs((i - SMBStart) * (VolEnd1 - VolStart1) / (SMBEnd - SMBStart)));
            }
        }

        /// <summary>
        /// Same two-range layout in Vol4ToSMBVal and Vol4. Without bGP80, codes 168 down to 129
        /// give 60000 to 99000, and codes 0 to 100 give 100000 to 200000, 141 entries in all. With
        /// bGP80 the ranges are those of Vol3.
        /// </summary>
        void buildVolTable4()
        {
            long BasePoint = 168;
            long StartPoint = 129;
            long VolStart = 60000;
            long VolEnd = 99000;

            long SMBStart = 0;
            long SMBEnd = 100;
            long VolStart1 = 100000;
            long VolEnd1 = 200000;


            if (bGP80)
            {
                BasePoint = 188;
                StartPoint = 129;

                VolStart = 60000;
                VolEnd = 119000;

                SMBStart = 0;
                SMBEnd = 80;
                VolStart1 = 120000;
                VolEnd1 = 200000;
            }

            for (int i = (int)BasePoint; i >= StartPoint; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(VolStart + Math.Abs((i - BasePoint) * (VolEnd - VolStart) / (StartPoint - BasePoint)));
            }

            for (int i = (int)SMBStart; i <= SMBEnd; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(VolStart1 + Math.Abs((i - SMBStart) * (VolEnd1 - VolStart1) / (SMBEnd - SMBStart)));
            }
        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000, and codes 0 to 30 give 120000 to 150000: 91
        /// entries, with no bGP80 branch.
        /// </summary>
        void buildVolTable5()
        {
            long BasePoint = 188;
            long StartPoint = 129;
            long VolStart = 60000;
            long VolEnd = 119000;

            long SMBStart = 0;
            long SMBEnd = 30;
            long VolStart1 = 120000;
            long VolEnd1 = 150000;

            for (int i = (int)BasePoint; i >= StartPoint; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(VolStart + Math.Abs((i - BasePoint) * (VolEnd - VolStart) / (StartPoint - BasePoint)));
            }

            for (int i = (int)SMBStart; i <= SMBEnd; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(VolStart1 + Math.Abs((i - SMBStart) * (VolEnd1 - VolStart1) / (SMBEnd - SMBStart)));
            }
        }

        /// <summary>
        /// Builds Vol6 once: 60000 to 220000 in steps of 1000, 161 entries, with 120000 at index
        /// 60.
        /// </summary>
        void buildVolTable6()
        {
            // The DRAMVOL iteration and the REFVOL2 iteration (through buildRefVolTable2) of the
            // parallel build can both reach this method. The flag is set and the list is filled
            // inside the lock, so a second caller waits and then returns with Vol6 already
            // complete.
            lock (thisLock)
            {
                if (bBuildVol6) return;

                bBuildVol6 = true;

                // DRAM Voltage
                double nStep = 1;
                long VolStart = 60000;
                long VolEnd = 220000;

                long CalValue = 0;

                int i = 0;

                do
                {
                    CalValue = (VolStart) + Convert.ToInt64((nStep * 1000) * i);

                    vt.Vol6.Add(CalValue);
                    i++;

                } while (CalValue != VolEnd);
            }
        }
        /// <summary>
        /// Pairs codes 0 to 990 with values 0 to 99000 in steps of 100, 991 entries. The code
        /// equals the index, so code 50 holds 5000.
        /// </summary>
        void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }

        /// <summary>
        /// Same layout, for VolOffset2. getVolDefault and IsWarningLevel also read this table for
        /// the other offset items.
        /// </summary>
        void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }

        void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {

                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }

        void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {

                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }

        void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {

                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }

        void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {

                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }

        /// <summary>
        /// Builds the tables for one SYSTEMINFOR index and is called concurrently from the
        /// constructor. The GPU, ring and CPU ratio tables are built only while still empty. Rail
        /// tables are built only when SystemInfor labels the rail, so a hidden rail's lists stay
        /// empty and its getVol snap or setVol index would fail.
        /// </summary>
        void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    // Index 0 is matched as a literal and builds the GPU ratio table that
                    // getVolDefault's case 0 searches.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.Ring:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPURatio:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.FSB:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.CPUCORE:
                    if (SystemInfor((int)SYSTEMINFOR.CPUCORE) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.SAVol:
                    if (SystemInfor((int)SYSTEMINFOR.SAVol) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.IOVOL:
                    if (SystemInfor((int)SYSTEMINFOR.IOVOL) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.PLLVOL:
                    if (SystemInfor((int)SYSTEMINFOR.PLLVOL) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.PLLOCVOL:
                    if (SystemInfor((int)SYSTEMINFOR.PLLOCVOL) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.DRAMVOL:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVOL) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.REFVOL1:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL1) != "")
                        buildRefVolTable();
                    break;
                // REFVOL2's builder also builds Vol6 and reads the DRAM rail from hardware, so
                // this iteration touches hardware during construction.
                case (int)SYSTEMINFOR.REFVOL2:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL2) != "")
                        buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.REFVOL3:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL3) != "")
                        buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.REFVOL4:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL4) != "")
                        buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL5) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.REFVOL6:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL6) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.REFVOL7:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL7) != "")
                        buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.REFVOL8:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL8) != "")
                        buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.REFVOL9:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL9) != "")
                        buildRefVolTable9();
                    break;
                case (int)SYSTEMINFOR.REFVOL10:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL10) != "")
                        buildRefVolTable10();
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset1) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.VolOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset2) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset3) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset4) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.VolOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset5) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.VolOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset6) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.CPUFAN_Sensor:
                    // Fan thresholds run from "100 rpm" to "5000 rpm" in steps of 100: 50 strings.
                    string sFanThreshold;
                    for (int i = 1; i <= 50; i++)
                    {
                        sFanThreshold = (i * 100) + " rpm";
                        csFanThreshold.Add(sFanThreshold);
                    }
                    break;
                case (int)SYSTEMINFOR.CPUFAN:
                case (int)SYSTEMINFOR.Water_Pump:
                    // Fan control choices as strings, highest first. The CPUFAN and Water_Pump
                    // cases both append to the same csFanCtl list.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                // IGPU and GPU_Sensor need no table.
                case (int)SYSTEMINFOR.IGPU:
                case (int)SYSTEMINFOR.GPU_Sensor:
                    break;
            }
        }

        /// <summary>
        /// Fills DDRRef. Codes 254 down to 129 give 124000 to 249000 in steps of 1000 (126
        /// entries), then codes 0 to 127 give 250000 to 377000 (128 entries). Code 0 therefore sits
        /// at index 126.
        /// </summary>
        void buildRefVolTable()
        {
            int i = 254;
            do
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * (249000 - 124000) / (129 - 254)));
                i--;
            } while (i >= 129);

            i = 0;
            do
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(i * (377000 - 250000) / (127 - 0)));
                i++;
            } while (i <= 127);

        }

        /// <summary>
        /// Rebuilds DDRRef2 around CPUVol, half the current DRAM table value, which is read live
        /// through getVol; the call to buildVolTable6 ensures Vol6 exists first. Codes from
        /// endRange down to 1 cover values below CPUVol, code 128 holds CPUVol, and higher codes
        /// climb to 123500. Lower codes above 127 are clamped to 127, and upper codes above 254 are
        /// clamped to 254.
        /// </summary>
        void buildRefVolTable2()
        {
            int iPos = 0;
            buildVolTable6();
            getVol((int)SYSTEMINFOR.DRAMVOL, ref iPos, true);
            // If DRAMVOL were hidden, getVol would give position 0 and CPUVol would be Vol6[0] / 2
            // = 30000. The 60000 fallback applies only to a negative position.
            long CPUVol = iPos >= 0 ? (vt.Vol6[iPos] / 2) : 60000;

            long DFStart = 1;
            long DFEnd = CPUVol - 500;

            long SMBStart = 128;
            long SMBEnd = CPUVol;

            // Both lists are cleared first because setVol for DRAMVOL calls this method again
            // after every DRAM change.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // Example with DRAM at 120000: CPUVol = 60000, DFEnd = 59500, and endRange = (59500 −
            // 12000) / 500 + 1 = 96. Codes 96 down to 1 then give 12000 up to 59500 in steps of
            // 500.
            int endRange = (int)(DFEnd - 12000) / 500 + 1;
            for (int i = endRange; i >= DFStart; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(12000 + Math.Abs((i - endRange) * (DFEnd - 12000) / (DFStart - endRange)));
            }

            // Same example: newRange = (123500 − 60000) / 500 + 128 = 255, so codes 128 to 255
            // give 60000 to 123500. Code 255 is clamped to 254, so the last two entries share code
            // 254, and a lookup by code finds the first of them (123000). The values always run
            // from 12000 to 123500 in steps of 500; only the code attached to each value shifts
            // with the DRAM voltage.
            int newRange = (int)(123500 - SMBEnd) / 500 + (int)SMBStart;
            for (int i = (int)SMBStart; i <= newRange; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(SMBEnd + Math.Abs((i - SMBStart) * (123500 - SMBEnd) / (newRange - SMBStart)));
            }
        }

        /// <summary>
        /// Fills DDRRef3ToSMBVal and DDRRef3 with a fixed layout. Codes 96 down to 1 give 12000 to
        /// 59500, and codes 128 to 255 give 60000 to 123500, both in steps of 500. This equals
        /// DDRRef2 with DRAM at 120000, except that code 255 is not clamped.
        /// </summary>
        void buildRefVolTable3()
        {
            // DRAM VREF CHB
            int i = 96;
            int end_dest = 1;
            do
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * 47500 / (1 - 96)));
                i--;
            } while (i >= end_dest);

            i = 128;
            do
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * (123500 - 60000) / (255 - 128)));
                i++;
            } while (i <= 255);
        }

        /// <summary>
        /// Same ranges and the same bGP80 switch as buildVolTable4, written into DDRRef4ToSMBVal
        /// and DDRRef4.
        /// </summary>
        void buildRefVolTable4()
        {
            long BasePoint = 168;
            long StartPoint = 129;
            long VolStart = 60000;
            long VolEnd = 99000;

            long SMBStart = 0;
            long SMBEnd = 100;
            long VolStart1 = 100000;
            long VolEnd1 = 200000;


            if (bGP80)
            {
                BasePoint = 188;
                StartPoint = 129;

                VolStart = 60000;
                VolEnd = 119000;

                SMBStart = 0;
                SMBEnd = 80;
                VolStart1 = 120000;
                VolEnd1 = 200000;
            }

            for (int i = (int)BasePoint; i >= StartPoint; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(VolStart + Math.Abs((i - BasePoint) * (VolEnd - VolStart) / (StartPoint - BasePoint)));
            }

            for (int i = (int)SMBStart; i <= SMBEnd; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(VolStart1 + Math.Abs((i - SMBStart) * (VolEnd1 - VolStart1) / (SMBEnd - SMBStart)));
            }
        }

        /// <summary>
        /// Same content as Vol1: -1 at index 0, then 60000 to 215500 in steps of 500, 313 entries.
        /// getVol relies on that -1 for a zero GT reading.
        /// </summary>
        void buildRefVolTable5()
        {
            // CPU VCC_GT
            long iStart = 60000;
            long iEnd = 215500;

            long CalValue = 0;
            int i = 0;

            vt.DDRRef5.Add(-1);

            do
            {
                CalValue = (iStart) + ((500) * i);

                vt.DDRRef5.Add(CalValue);
                i++;

            } while (CalValue != iEnd);
        }

        /// <summary>
        /// Same ranges and the same bGP80 switch as buildVolTable4, written into DDRRef6ToSMBVal
        /// and DDRRef6.
        /// </summary>
        void buildRefVolTable6()
        {
            long BasePoint = 168;
            long StartPoint = 129;
            long VolStart = 60000;
            long VolEnd = 99000;

            long SMBStart = 0;
            long SMBEnd = 100;
            long VolStart1 = 100000;
            long VolEnd1 = 200000;


            if (bGP80)
            {
                BasePoint = 188;
                StartPoint = 129;

                VolStart = 60000;
                VolEnd = 119000;

                SMBStart = 0;
                SMBEnd = 80;
                VolStart1 = 120000;
                VolEnd1 = 200000;
            }

            for (int i = (int)BasePoint; i >= StartPoint; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(VolStart + Math.Abs((i - BasePoint) * (VolEnd - VolStart) / (StartPoint - BasePoint)));
            }

            for (int i = (int)SMBStart; i <= SMBEnd; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(VolStart1 + Math.Abs((i - SMBStart) * (VolEnd1 - VolStart1) / (SMBEnd - SMBStart)));
            }
        }

        /// <summary>
        /// Codes 40 down to 1 give 60000 to 99000, and codes 128 to 228 give 100000 to 200000, in
        /// steps of 1000: 141 entries, with code 128 at index 40.
        /// </summary>
        void buildRefVolTable7()
        {
            // PCH voltage

            int i = 40;

            do
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + Math.Abs((i - 40) * (99000 - 60000) / (1 - 40)));
                i--;
            } while (i >= 1);

            i = 128;
            do
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + Math.Abs((i - 128) * (200000 - 100000) / (228 - 128)));
                i++;
            } while (i <= 228);
        }

        /// <summary>
        /// Same ranges as buildVolTable4 without bGP80; this builder has no bGP80 branch.
        /// </summary>
        void buildRefVolTable8()
        {
            long BasePoint = 168;
            long StartPoint = 129;
            long VolStart = 60000;
            long VolEnd = 99000;

            long SMBStart = 0;
            long SMBEnd = 100;
            long VolStart1 = 100000;
            long VolEnd1 = 200000;

            for (int i = (int)BasePoint; i >= StartPoint; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(VolStart + Math.Abs((i - BasePoint) * (VolEnd - VolStart) / (StartPoint - BasePoint)));
            }

            for (int i = (int)SMBStart; i <= SMBEnd; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(VolStart1 + Math.Abs((i - SMBStart) * (VolEnd1 - VolStart1) / (SMBEnd - SMBStart)));
            }
        }

        /// <summary>
        /// Same ranges as buildVolTable3 without bGP80: 141 entries, with code 0 at index 35.
        /// </summary>
        void buildRefVolTable9()
        {
            long BasePoint = 163;
            long StartPoint = 129;
            long VolStart = 60000;
            long VolEnd = 94000;

            long SMBStart = 0;
            long SMBEnd = 105;
            long VolStart1 = 95000;
            long VolEnd1 = 200000;

            for (int i = (int)BasePoint; i >= StartPoint; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(VolStart + Math.Abs((i - BasePoint) * (VolEnd - VolStart) / (StartPoint - BasePoint)));
            }

            for (int i = (int)SMBStart; i <= SMBEnd; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(VolStart1 + Math.Abs((i - SMBStart) * (VolEnd1 - VolStart1) / (SMBEnd - SMBStart)));
            }
        }

        /// <summary>
        /// Codes 138 down to 129 give 320000 to 329000, and codes 0 to 80 give 330000 to 410000: 91
        /// entries. buildTable builds this only if SystemInfor labels REFVOL10, and the label shown
        /// is empty.
        /// </summary>
        void buildRefVolTable10()
        {

            long BasePoint = 138;
            long StartPoint = 129;
            long VolStart = 320000;
            long VolEnd = 329000;

            long SMBStart = 0;
            long SMBEnd = 80;
            long VolStart1 = 330000;
            long VolEnd1 = 410000;

            for (int i = (int)BasePoint; i >= StartPoint; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(VolStart + Math.Abs((i - BasePoint) * (VolEnd - VolStart) / (StartPoint - BasePoint)));
            }

            for (int i = (int)SMBStart; i <= SMBEnd; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(VolStart1 + Math.Abs((i - SMBStart) * (VolEnd1 - VolStart1) / (SMBEnd - SMBStart)));
            }
        }
        #endregion

        #region setVol
        /// <summary>
        /// Writes the entry at pos of item Vol's table to hardware, each rail only when SystemInfor
        /// labels it. pos must index that item's table, as given by getVol or getVolDefault.
        /// Code-based rails write the code at pos, with code 128 written as 0, which is the inverse
        /// of getVol's decoding.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            int sValue;
            bool bNeg;
            int nOld;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.Ring:// Ring
                    if (SystemInfor((int)SYSTEMINFOR.Ring) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.CPUCORE:// CPU Core
                    if (SystemInfor((int)SYSTEMINFOR.CPUCORE) != "")
                    {
                        // Encoding the core voltage: 120500 / 100 = 1205 is odd, so 5 is removed,
                        // bit 7 of the flag byte is set, and 1200 / 10 = 120 is written as the
                        // code. 120000 gives 1200, which is even, so bit 7 is cleared and the code
                        // is 120. Table values are 60000 + 500·k, so after dividing by 100 they
                        // are odd exactly when a half step is needed.
                        sValue = (int)vt.Vol1[pos];
                        if (sValue > 0)
                        {
                            sValue = sValue / 100;
                            bNeg = (sValue % 2 == 1);
                            // The flag byte is read fresh and only bit 7 changes, which leaves bit
                            // 6 of the GT rail as it was.
                            nOld = Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (Byte)(DEVICE_SLAVE_ADDRESS.VOL1_PORT + 2));
                            if (bNeg)
                            {
                                sValue -= 5;
                                nOld |= 0x80;
                            }
                            else
                                nOld &= 0x7F;

                            sValue = sValue / 10;
                            // The code is written before the flag byte, so between the two writes
                            // the registers hold the new code with the old half-step bit.
                            Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (Byte)(DEVICE_SLAVE_ADDRESS.VOL1_PORT), sValue);
                            Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (Byte)(DEVICE_SLAVE_ADDRESS.VOL1_PORT + 2), nOld);
                        }
                        else
                        {
                            // A non-positive entry, such as the -1 at index 0, writes code 0 and
                            // clears bit 7. getVol reads that back as 0 and turns it into -1.
                            nOld = Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (Byte)(DEVICE_SLAVE_ADDRESS.VOL1_PORT + 2));
                            nOld &= 0x7F;
                            Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (Byte)(DEVICE_SLAVE_ADDRESS.VOL1_PORT), 0);
                            Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (Byte)(DEVICE_SLAVE_ADDRESS.VOL1_PORT + 2), nOld);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.SAVol:// SA Voltage
                    // The SA value goes to register 0x44 divided by 100, so 105000 is sent as
                    // 1050, which is the inverse of getVol's multiply by 100.
                    if (SystemInfor((int)SYSTEMINFOR.SAVol) != "")
                        pv3203.setVolReg(0x44, (int)vt.Vol2[pos] / 100);
                    break;
                case (int)SYSTEMINFOR.IOVOL:// IO VOLTAGE
                    // Code-based write: the code at pos goes to the rail's register, with code 128
                    // written as 0.
                    if (SystemInfor((int)SYSTEMINFOR.IOVOL) != "")
                        Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (Byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.PLLVOL:// PLL VOLT
                    if (SystemInfor((int)SYSTEMINFOR.PLLVOL) != "")
                        Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (Byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.PLLOCVOL:// PLL OC VOLT
                    if (SystemInfor((int)SYSTEMINFOR.PLLOCVOL) != "")
                        Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (Byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAMVOL:// DRAM VOLTAGE
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVOL) != "")
                    {
                        int ref1 = 0;
                        // Both VREF channel voltages are captured from the current DDRRef2 before
                        // the DRAM change, because that table's code-to-voltage mapping depends on
                        // the DRAM voltage. These raw reads are not remapped the way getVol remaps
                        // them, so a raw 0 is not found and that channel keeps its cached m_RefVol
                        // value.
                        ref1 = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        int ref1_pos = vt.DDRRef2ToSMBVal.IndexOf(ref1);
                        if (ref1_pos >= 0 && ref1_pos < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[ref1_pos];

                        int ref2 = 0;
                        ref2 = Convert.ToByte(Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        int ref2_pos = vt.DDRRef2ToSMBVal.IndexOf(ref2);
                        if (ref2_pos >= 0 && ref2_pos < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[ref2_pos];

                        int VolPos = 0;
                        // The current DRAM position comes from a live hardware read through
                        // getVol.
                        getVol((int)SYSTEMINFOR.DRAMVOL, ref VolPos, true);
                        if (pos >= VolPos)
                        {
                            // The DRAM rail moves at most five table positions (5000 in Vol6
                            // units) per write until it reaches pos. From 60 to 72 the writes go
                            // to 65, 70 and 72; from 72 to 60 they go to 67, 62 and 60. When pos
                            // equals the current position, a single write is made.
                            while (true)
                            {
                                VolPos = pos > (VolPos + 5) ? (VolPos + 5) : pos;
                                pv3203.setVolReg(0x42, (int)vt.Vol6[VolPos] / 100);
                                if (pos == VolPos)
                                    break;
                            }

                        }
                        else
                        {
                            while (true)
                            {
                                VolPos = pos < (VolPos - 5) ? (VolPos - 5) : pos;
                                pv3203.setVolReg(0x42, (int)vt.Vol6[VolPos] / 100);
                                if (pos == VolPos)
                                    break;

                            }
                        }
                        // DDRRef2 is rebuilt for the new DRAM voltage; buildRefVolTable2 reads the
                        // DRAM rail through getVol again.
                        buildRefVolTable2();// Need reset REF_VOLAGE by DRAM volatge

                        // For each channel whose raw code was not 0, the old voltage is looked up
                        // in the rebuilt table, and the code now at that position is written
                        // through setVol.
                        if (ref1 != 0)
                        {
                            ref1_pos = vt.DDRRef2.IndexOf(m_RefVol2);
                            setVol((int)SYSTEMINFOR.REFVOL2, ref1_pos);
                        }

                        if (ref2 != 0)
                        {
                            ref2_pos = vt.DDRRef2.IndexOf(m_RefVol3);
                            setVol((int)SYSTEMINFOR.REFVOL3, ref2_pos);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.REFVOL1:// CH 1, VREF
                    // This GPIO output call runs for all three VREF items, before the label check
                    // and regardless of its result.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL1) != "")
                        Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.REFVOL2:// DRAM_REFCHA
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // Both channels use DDRRef2ToSMBVal, with code 128 written as 0, which matches
                    // getVol reading 0 as 128.
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL2) != "")
                        Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.REFVOL3:// DRAM_REFCHB
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL3) != "")
                        Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.REFVOL4:// CPU VCC_ST
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL4) != "")
                        Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.REFVOL5:// CPU VCC_GT
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL5) != "")
                    {
                        // GT uses the core rail's encoding on the same slave, 0xE0. The code goes
                        // to VOL1_PORT + 1 (0xE4), and bit 6 of the shared flag byte at 0xE5 is
                        // set with 0x40 or cleared with 0xBF. For example, 100500 → 1005, which is
                        // odd, so bit 6 is set and the code is 100. Bit 7, used by the core rail,
                        // is kept.
                        sValue = (int)vt.DDRRef5[pos];
                        if (sValue > 0)
                        {
                            sValue = sValue / 100;
                            bNeg = (sValue % 2 == 1);
                            nOld = Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (Byte)(DEVICE_SLAVE_ADDRESS.VOL1_PORT + 2));
                            if (bNeg)
                            {
                                sValue -= 5;
                                nOld |= 0x40;
                            }
                            else
                                nOld &= 0xBF;

                            sValue = sValue / 10;
                            Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (Byte)(DEVICE_SLAVE_ADDRESS.VOL1_PORT + 1), sValue);
                            Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (Byte)(DEVICE_SLAVE_ADDRESS.VOL1_PORT + 2), nOld);
                        }
                        else
                        {
                            // A non-positive entry, such as the -1 at index 0, writes code 0 and
                            // clears bit 6.
                            nOld = Class_MSISMBService.ByteRead((Byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (Byte)(DEVICE_SLAVE_ADDRESS.VOL1_PORT + 2));
                            nOld &= 0xBF;
                            Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (Byte)(DEVICE_SLAVE_ADDRESS.VOL1_PORT + 1), 0);
                            Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (Byte)(DEVICE_SLAVE_ADDRESS.VOL1_PORT + 2), nOld);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.REFVOL6:// CPU ST_V6
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL6) != "")
                        Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.REFVOL7:// PCH_CORE
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL7) != "")
                        Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.REFVOL8:// PCH_CLK
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL8) != "")
                        Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.REFVOL9: // DMI
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL9) != "")
                        Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.REFVOL10: // DMIPLL
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL10) != "")
                        Class_MSISMBService.ByteWrite((Byte)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (Byte)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset1:// PLL2
                    // setVolOffset receives the same selector numbers that getVol passes to
                    // getVolOffset, plus the value at pos; pos 50 sends 5000.
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset1) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset2:// SA
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset3:// IO
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset3) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset4:// CPUST
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset4) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset5:// DramMISC
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset5) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.VolOffset6:// PCH
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset6) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        #endregion

        #region SystemInfor
        /// <summary>
        /// Returns a label or flag for each item; an empty string marks the item as absent, and the
        /// build, read and write paths all test for it. The DMIPLL item, all six offsets and
        /// HW_VOL6 and HW_VOL7 get empty labels, so their tables are never built and their hardware
        /// paths never run. index is not used.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string sInfor = "";
            switch (info)
            {
                // General
                case (int)SYSTEMINFOR.CPU:
                    // The general items return fixed vendor strings or the board name held in sMB.
                    sInfor = "Intel";
                    break;
                case (int)SYSTEMINFOR.MB:
                    sInfor = sMB;
                    break;
                case (int)SYSTEMINFOR.GCHIP:
                    sInfor = "Intel";
                    break;
                case (int)SYSTEMINFOR.SBCHIP:
                    sInfor = sMB;
                    break;
                case (int)SYSTEMINFOR.SUPERIO:
                    sInfor = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.LUID:
                    // LUID returns whatever GetSuperIO reports.
                    sInfor = GetSuperIO();
                    break;
                // System infor
                case (int)SYSTEMINFOR.Ring:
                    // Ring is labelled only when CPU.LockMailBox() returns false. The call runs
                    // every time the label is requested, including from buildTable, getVol and
                    // setVol.
                    sInfor = CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.CPURatio:
                    sInfor = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.IGPU:
                    sInfor = "1";
                    break;
                case (int)SYSTEMINFOR.GPU_Sensor:
                    sInfor = "1";
                    break;
                case (int)SYSTEMINFOR.FSB:
                    sInfor = sMB.Contains("Z2") ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.FSBNoBurn:
                    sInfor = "1";
                    break;
                case (int)SYSTEMINFOR.VIEW_FSB:
                    sInfor = "1";
                    break;
                case (int)SYSTEMINFOR.CPUCORE:
                    sInfor = sMB.Contains("Z2") ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.SAVol:
                    sInfor = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.IOVOL:
                    sInfor = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.PLLVOL:
                    sInfor = bSeparate ? "PLL voltage" : "";
                    break;
                case (int)SYSTEMINFOR.PLLOCVOL:
                    sInfor = "PLL OC voltage";
                    break;
                case (int)SYSTEMINFOR.DRAMVOL:
                    sInfor = "DRAM voltage";
                    break;
                case 16:
                    sInfor = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.REFVOL1:
                    sInfor = "DRAM VPP voltage";
                    break;
                case (int)SYSTEMINFOR.REFVOL2:
                    sInfor = "DRAM CH__A VREF (V)";
                    break;
                case (int)SYSTEMINFOR.REFVOL3:
                    sInfor = "DRAM CH__B VREF (V)";
                    break;
                case (int)SYSTEMINFOR.REFVOL4:
                    sInfor = "ST voltage";
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    sInfor = sMB.Contains("Z2") ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.REFVOL6:
                    sInfor = bSeparate ? "ST V6 voltage" : "";
                    break;
                case (int)SYSTEMINFOR.REFVOL7:
                    sInfor = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.REFVOL8:
                    sInfor = "PCH CLK voltage";
                    break;
                case (int)SYSTEMINFOR.REFVOL9: // DMI
                    sInfor = "DMI voltage";
                    break;
                case (int)SYSTEMINFOR.REFVOL10: // DMIPLL
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                    break;
                case (int)SYSTEMINFOR.VolOffset2:
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                    break;
                case (int)SYSTEMINFOR.VolOffset5:
                    break;
                case (int)SYSTEMINFOR.VolOffset6:
                    break;
                case (int)SYSTEMINFOR.HW_VOL1:
                    sInfor = "GT voltage";
                    break;
                case (int)SYSTEMINFOR.HW_VOL2:
                    sInfor = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.HW_VOL3:
                    sInfor = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.HW_VOL4:
                    sInfor = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.HW_VOL5:
                    sInfor = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.HW_VOL6:
                    break;
                case (int)SYSTEMINFOR.HW_VOL7:
                    break;
                case (int)SYSTEMINFOR.CPUFAN_Sensor:
                    break;
                case (int)SYSTEMINFOR.CPUFAN:
                    sInfor = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.Water_Pump:
                    sInfor = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.SYS_Fan1:
                    sInfor = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SYS_Fan2:
                    sInfor = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SYS_Fan3:
                    sInfor = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.SYS_Fan4:
                    sInfor = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.FAN_SensorCorrection:
                    break;
                case (int)SYSTEMINFOR.CPU_CtrlSpeedRange:
                    sInfor = "CPU";
                    break;
                case (int)SYSTEMINFOR.CorePerBin:
                    sInfor = "1";
                    break;
                case (int)SYSTEMINFOR.Multi_Cores_Enable:
                    break;
                case (int)SYSTEMINFOR.GTOCTargetFreq:
                    sInfor = "1";
                    break;
                case (int)SYSTEMINFOR.GPUFreq:
                    sInfor = sMB.Contains("Z2") ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.EPP_Support:
                    break;
                case (int)SYSTEMINFOR.SYS_Sensor:
                    break;
                case (int)SYSTEMINFOR.SYS_CtrlSpeedRange:
                    sInfor = "System";
                    break;
                case (int)SYSTEMINFOR.DebuggingOptions:
                    sInfor = "";
                    break;
                case (int)SYSTEMINFOR.InMode:
                    break;
                case (int)SYSTEMINFOR.OutMode:
                    break;
                case (int)SYSTEMINFOR.MisscDelay:
                    break;
                case (int)SYSTEMINFOR.CPUInfor:
                    sInfor = "Intel";
                    break;
                case (int)SYSTEMINFOR.CPUCacheInfor:
                    sInfor = "Intel";
                    break;
                case (int)SYSTEMINFOR.RTCDevice:
                    sInfor = "Realtek";
                    break;
                case (int)SYSTEMINFOR.SetDebug:
                    sInfor = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_OSVoltage:
                    // The OS voltage flag is bit 7 of the get_NewBios value after conversion to a
                    // byte, and it gives "1" when set. Convert.ToByte throws if the value lies
                    // outside 0 to 255.
                    byte bTemp = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    sInfor = (bTemp >> 7) == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.bInGame:
                    // The in-game flag is bit 6 of get_NewFlag: masking with 0x40 and shifting
                    // right by 6 leaves 1 or 0.
                    byte bTemp1 = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    bTemp1 = (byte)(bTemp1 & 0x40);
                    sInfor = (bTemp1 >> 6) == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.FanCtl_Enable:
                    break;
                case (int)SYSTEMINFOR.OC_MODE:
                    break;
                case (int)SYSTEMINFOR.CPUOC_Support:
                    break;
                case (int)SYSTEMINFOR.DDROC_Support:
                    break;
                case (int)SYSTEMINFOR.GTOC:
                    break;
                case (int)SYSTEMINFOR.LowPowerMode:
                    break;
                default:
                    break;
            }

            return sInfor;
        }

        /// <summary>
        /// Applies the same gating as SystemInfor, meaning the "Z2" board name, bSeparate and the
        /// ring lock, but returns localized labels from the application's resources. This needs
        /// Application.Current, and FindResource throws when a key is missing. Fan names are plain
        /// strings, and every other item returns an empty string.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string sInfor = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.Ring:
                    sInfor = CPU.LockMailBox() ? "" : System.Windows.Application.Current.FindResource("m_Ringratio").ToString();
                    break;
                case (int)SYSTEMINFOR.CPUCORE:
                    sInfor = sMB.Contains("Z2") ? System.Windows.Application.Current.FindResource("m_CPUCore_V").ToString() : "";
                    break;
                case (int)SYSTEMINFOR.SAVol:
                    sInfor = System.Windows.Application.Current.FindResource("m_SA_V").ToString();
                    break;
                case (int)SYSTEMINFOR.IOVOL:
                    sInfor = System.Windows.Application.Current.FindResource("m_IO_V").ToString();
                    break;
                case (int)SYSTEMINFOR.PLLVOL:
                    sInfor = bSeparate ? System.Windows.Application.Current.FindResource("m_PLL_V").ToString() : "";
                    break;
                case (int)SYSTEMINFOR.PLLOCVOL:
                    sInfor = System.Windows.Application.Current.FindResource("m_PLLOC_V").ToString();
                    break;
                case (int)SYSTEMINFOR.DRAMVOL:
                    sInfor = System.Windows.Application.Current.FindResource("m_DRAM_V").ToString();
                    break;
                case (int)SYSTEMINFOR.REFVOL1:
                    sInfor = System.Windows.Application.Current.FindResource("m_DRAMVPP_V").ToString();
                    break;
                case (int)SYSTEMINFOR.REFVOL2:
                    sInfor = System.Windows.Application.Current.FindResource("m_DRAM_A_VREF_V").ToString();
                    break;
                case (int)SYSTEMINFOR.REFVOL3:
                    sInfor = System.Windows.Application.Current.FindResource("m_DRAM_B_VREF_V").ToString();
                    break;
                case (int)SYSTEMINFOR.REFVOL4:
                    sInfor = System.Windows.Application.Current.FindResource("m_ST_V").ToString();
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    sInfor = sMB.Contains("Z2") ? System.Windows.Application.Current.FindResource("m_GT_V").ToString() : "";
                    break;
                case (int)SYSTEMINFOR.REFVOL6:
                    sInfor = bSeparate ? System.Windows.Application.Current.FindResource("m_STV6_V").ToString() : "";
                    break;
                case (int)SYSTEMINFOR.REFVOL7:
                    sInfor = System.Windows.Application.Current.FindResource("m_PCH_V").ToString();
                    break;
                case (int)SYSTEMINFOR.REFVOL8:
                    sInfor = System.Windows.Application.Current.FindResource("m_PCHCLK_V").ToString();
                    break;
                case (int)SYSTEMINFOR.REFVOL9: // DMI
                    sInfor = System.Windows.Application.Current.FindResource("m_DMI_V").ToString();
                    break;
                case (int)SYSTEMINFOR.REFVOL10: // DMIPLL
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                    break;
                case (int)SYSTEMINFOR.VolOffset2:
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                    break;
                case (int)SYSTEMINFOR.VolOffset5:
                    break;
                case (int)SYSTEMINFOR.VolOffset6:
                    break;
                case (int)SYSTEMINFOR.HW_VOL1:
                    // The HW_VOL items reuse rail label resources: HW_VOL1 uses the GT label,
                    // HW_VOL3 the IO label and HW_VOL4 the SA label.
                    sInfor = System.Windows.Application.Current.FindResource("m_GT_V").ToString();
                    break;
                case (int)SYSTEMINFOR.HW_VOL2:
                    sInfor = System.Windows.Application.Current.FindResource("m_DRAM_V").ToString();
                    break;
                case (int)SYSTEMINFOR.HW_VOL3:
                    sInfor = System.Windows.Application.Current.FindResource("m_IO_V").ToString();
                    break;
                case (int)SYSTEMINFOR.HW_VOL4:
                    sInfor = System.Windows.Application.Current.FindResource("m_SA_V").ToString();
                    break;
                case (int)SYSTEMINFOR.HW_VOL5:
                    sInfor = System.Windows.Application.Current.FindResource("m_PCH_V").ToString();
                    break;
                case (int)SYSTEMINFOR.HW_VOL6:
                    break;
                case (int)SYSTEMINFOR.HW_VOL7:
                    break;
                case (int)SYSTEMINFOR.CPUFAN:
                    sInfor = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.Water_Pump:
                    sInfor = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.SYS_Fan1:
                    sInfor = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SYS_Fan2:
                    sInfor = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SYS_Fan3:
                    sInfor = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.SYS_Fan4:
                    sInfor = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.FAN_SensorCorrection:
                    break;
                case(int)SYSTEMINFOR.CPU_CtrlSpeedRange:
                    sInfor = System.Windows.Application.Current.FindResource("m_CPU").ToString();
                    break;
                case (int)SYSTEMINFOR.SYS_CtrlSpeedRange:
                    sInfor = System.Windows.Application.Current.FindResource("m_SYS").ToString();
                    break;
                case (int)SYSTEMINFOR.SetDebug:
                    break;
                case (int)SYSTEMINFOR.CPURatio:
                case (int)SYSTEMINFOR.FSB:
                case (int)SYSTEMINFOR.CorePerBin:
                case (int)SYSTEMINFOR.Multi_Cores_Enable:
                case (int)SYSTEMINFOR.GTOCTargetFreq:
                case (int)SYSTEMINFOR.GPUFreq:
                case (int)SYSTEMINFOR.EPP_Support:
                case (int)SYSTEMINFOR.DebuggingOptions:
                case (int)SYSTEMINFOR.InMode:
                case (int)SYSTEMINFOR.OutMode:
                case (int)SYSTEMINFOR.MisscDelay:
                case (int)SYSTEMINFOR.CPUInfor:
                case (int)SYSTEMINFOR.CPUCacheInfor:
                case (int)SYSTEMINFOR.RTCDevice:
                case (int)SYSTEMINFOR.VIEW_FSB:
                case (int)SYSTEMINFOR.FSBNoBurn:
                case (int)SYSTEMINFOR.IGPU:
                case (int)SYSTEMINFOR.CPU_OSVoltage:
                case (int)SYSTEMINFOR.SYS_Sensor:
                case (int)SYSTEMINFOR.GPU_Sensor:
                case (int)SYSTEMINFOR.CPUFAN_Sensor:
                case (int)SYSTEMINFOR.FanCtl_Enable:
                case (int)SYSTEMINFOR.OC_MODE:
                case (int)SYSTEMINFOR.CPUOC_Support:
                case (int)SYSTEMINFOR.DDROC_Support:
                case (int)SYSTEMINFOR.GTOC:
                case (int)SYSTEMINFOR.LowPowerMode:
                    break;
                default:
                    break;
            }

            return sInfor;
        }
        #endregion
        #endregion

        /// <summary>
        /// Set once in the constructor from the inverted G_21 pin. When true it shows the PLL and
        /// ST V6 rails in SystemInfor and OC_HW_Item.
        /// </summary>
        bool bSeparate = false;
        /// <summary>
        /// Set in the constructor before any table is built. It switches buildVolTable3,
        /// buildVolTable4, buildRefVolTable4 and buildRefVolTable6 to their alternative code
        /// ranges.
        /// </summary>
        private bool bGP80 = false;
        /// <summary>
        /// Read and written only under thisLock in buildVolTable6.
        /// </summary>
        private bool bBuildVol6 = false;
        /// <summary>
        /// Taken only in buildVolTable6, around the check and set of bBuildVol6 and the filling of
        /// Vol6.
        /// </summary>
        private object thisLock = new object();

    }
}
