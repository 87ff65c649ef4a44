/*
 * Converts this board's overclocking and monitoring items between slider positions, scaled
 * voltages and raw register bytes. The constructor fills the lists under vt for each item that
 * SystemInfor gives a non-empty label, then clears one bit in two fan-mode registers. getVol reads
 * a register, BIOS string, INI value or sensor, finds the matching list position, refreshes an m_
 * field and returns the value divided by 100000 with the position in pos1. setVol goes the other
 * way, from a position to register writes. getVolDefault, IsWarningLevel and getWarningLevel
 * answer in positions of the same lists, so those lists must already be built.
 */
using CommandCenter.Class;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CommandCenter.MB.Z390
{
    class MS7B21_1 : Mainboard
    {
        /// <summary>
        /// Limits in the same scaled units as the value lists, where 120000 comes back from getVol
        /// as 1.2. IsWarningLevel flags a position once its value reaches an _Upper member, with
        /// the FSB pair as a two-sided band. getWarningLevel turns the same members into slider
        /// positions.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// FSB limits are compared with vt.FSB entries directly. IsWarningLevel warns above 103
            /// or below 97, and getWarningLevel uses the positions of 97 and 103 as band edges when
            /// those values exist in the list.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,
            /// <summary>
            /// Example: vt.Vol1 holds -1 and then 60000 upward in steps of 500. The value 136000
            /// sits at position 153, so positions 153 and above warn for item 0x06.
            /// </summary>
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
            /// Offset limits use the offset lists' units, where position n holds n*100. 5000 is
            /// therefore position 50 and 20000 is position 200.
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
        /// Each VOLn/REFVOLn pair matches the device and register literals that the corresponding
        /// getVol and setVol cases pass to ByteRead and ByteWrite. Those methods use the numbers
        /// directly, so editing a member here does not change what they access.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0xE0,
            VOL1_PORT = 0xE3,
            VOL2_SLV = 0x26,
            VOL2_PORT = 0x02,
            VOL3_SLV = 0x26,
            VOL3_PORT = 0x03,
            VOL4_SLV = 0x2A,
            VOL4_PORT = 0x02,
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
            REFVOL5_SLV = 0xE0,
            REFVOL5_PORT = 0xE4,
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
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }

        /// <summary>
        /// read_INI is assigned first because getVol and setVol read and write its VOL keys. The
        /// list building, the fan register change and the field setup follow in that order.
        /// </summary>
        public MS7B21_1()
            : base()
        {
            // The path is joined by plain concatenation onto MOTHERBOARD_VARIABLE.strWindir, so
            // that value has to end with a path separator for the file to sit inside that folder.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            // Runs buildTable for ids 0 through 31 concurrently and in no fixed order, with each
            // id filling its own lists. The upper bound 32 is exclusive, so id 0x20 and the fan
            // ids in buildTable fall outside this range.
            Parallel.For(0, 32, i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

            // Fan Ctrl - disable fan_halt mode
            int nTemp = 0;
            int nTemp1 = 0;

            // Both fan-mode registers in bank 0 are read before they are changed, so each
            // write-back alters only the masked bit and keeps the rest of the register.
            nTemp = Class_PELRAVELSuperIOService.hw_getnFanMode(0, 0x5D);
            nTemp1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0, 0x5E);

            // Masking with 0xF7 clears bit 3 and keeps the other seven bits. For example, 0x2C
            // becomes 0x24, and 0x24 stays unchanged.
            nTemp &= 0xF7;
            nTemp1 &= 0xF7;

            Class_PELRAVELSuperIOService.hw_setnFanMode(0, 0x5D, nTemp);
            Class_PELRAVELSuperIOService.hw_setnFanMode(0, 0x5E, nTemp1);

            // getTemp passes nCPUtemp2 to hw_GetnVolt when it refreshes item 0x5D.
            nCPUtemp2 = 0x92;
            nSysFan1 = 0xC0;

            nSysFan1_Bank = 0x01;
            nSysFan1_Speed = 0x01;
            nDefaultSysFan_1 = 0x00;
            nDefaultSysFanSpeed_1 = 0x3F;
        }

        /// <summary>
        /// Returns the stored reading for a temperature item. The reading is refreshed from the
        /// sensor only when bHWAction is true and SystemInfor labels the item, so a call without
        /// bHWAction just returns the last stored m_ field. Ids with no case return 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int Value = 0x0;
            switch (Temp)
            {
                case 0x51:
                    {
                        // SystemInfor is consulted on every refresh, so its conditions apply at
                        // read time as well as when the lists are built.
                        if (bHWAction && SystemInfor(0x51, 0x0) != "")
                        {
                            m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp);

                            // A reading of 0 or 0xFF counts as no data and is replaced by Tjmax
                            // minus getCPUCoreTemp. For example, 100 and 35 give 65.
                            if (m_CPUTemp == 0x0 || m_CPUTemp == 0xFF)
                                m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        }

                        Value = m_CPUTemp;
                        break;
                    }
                // Uses the same 0 and 0xFF fallback as 0x51, with its own sensor number and its
                // own stored field.
                case 0x5D:
                    {
                        if (bHWAction && SystemInfor(0x5D, 0x0) != "")
                        {
                            m_CPUTemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp2);

                            if (m_CPUTemp2 == 0x0 || m_CPUTemp2 == 0xFF)
                                m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        }

                        Value = m_CPUTemp2;
                        break;
                    }
                case 0x52:
                    {
                        if (bHWAction && SystemInfor(0x52, 0x0) != "")
                        {
                            // Item 0x52 reads through hw7_GetTemperature(0), unlike the
                            // hw_GetnVolt reads used by the cases that follow.
                            Value = Class_PELRAVELSuperIOService.hw7_GetTemperature(0);
                            // Readings of 0xFF or more are discarded and the previous value is
                            // kept, so one bad read never reaches the caller. Items 0x53 to 0x57
                            // apply the same rule.
                            m_SYSTemp = (Value < 0xFF) ? Value : m_SYSTemp;
                        }

                        Value = m_SYSTemp;
                        break;
                    }
                case 0x53:
                    {
                        if (bHWAction && SystemInfor(0x53, 0x0) != "")
                        {
                            Value = Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);
                            m_NBTemp = (Value < 0xFF) ? Value : m_NBTemp;
                        }

                        Value = m_NBTemp;
                        break;
                    }
                case 0x54:
                    {
                        if (bHWAction && SystemInfor(0x54, 0x0) != "")
                        {
                            Value = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
                            m_SYSTemp2 = (Value < 0xFF) ? Value : m_SYSTemp2;
                        }

                        Value = m_SYSTemp2;
                        break;
                    }
                case 0x55:
                    {
                        if (bHWAction && SystemInfor(0x55, 0x0) != "")
                        {
                            Value = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp3);
                            m_SYSTemp3 = (Value < 0xFF) ? Value : m_SYSTemp3;
                        }

                        Value = m_SYSTemp3;
                        break;
                    }
                case 0x56:
                    {
                        if (bHWAction && SystemInfor(0x56, 0x0) != "")
                        {
                            Value = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp4);
                            m_SYSTemp4 = (Value < 0xFF) ? Value : m_SYSTemp4;
                        }

                        Value = m_SYSTemp4;
                        break;
                    }
                case 0x57:
                    {
                        if (bHWAction && SystemInfor(0x57, 0x0) != "")
                        {
                            Value = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp5);
                            m_SYSTemp5 = (Value < 0xFF) ? Value : m_SYSTemp5;
                        }

                        Value = m_SYSTemp5;
                        break;
                    }
                case 0x5E:
                    {
                        // Items 0x5E and 0x5F skip the stored fields and the SystemInfor gate and
                        // query the CPU service on every call.
                        Value = Class_MSICPUService.getCPUCoreTemp();
                        break;
                    }
                case 0x5F:
                    {
                        Value = Class_MSICPUService.getCPUCoreTempTjmax();
                        break;
                    }
            }

            return Value;
        }

        /// <summary>
        /// Returns the item's value divided by 100000, so 120000 becomes 1.2. pos1 is set to the
        /// matching position in the item's list, or -1 when the reading is not in it. The ring
        /// ratio case returns the position itself divided by 100000. Hardware is touched only when
        /// bHWAction is true and SystemInfor labels the item; otherwise the stored m_ field is
        /// returned and pos1 stays 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float Vol2;
            UInt16 SMBValue = 0;
            List<string> list = new List<string>();
            string str = "";
            bool bRes = false;
            // Both outputs start at 0, so unknown ids return 0 and any skipped read reports
            // position 0.
            pos1 = 0;
            Vol2 = 0;
            switch (Vol)
            {
                case 0x03:
                    if (bHWAction && SystemInfor(0x03, 0) != "")
                    {
                        // A non-blank INI Ring value takes priority over the BIOS string. A
                        // non-numeric INI value makes Convert.ToInt16 throw, while a failed BIOS
                        // lookup or parse becomes -1.
                        str = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(str))
                        {
                            str = Class_MSIBIOSDataService.GetBIOS(ref list, "Ring Ratio", ref bRes);
                            if (bRes)
                            {
                                try
                                {
                                    Vol2 = Class_LogMessage.StringToInt(str);
                                }
                                catch (Exception)
                                {
                                    Vol2 = -1.0f;
                                }
                            }
                            else
                            {
                                Vol2 = -1.0f;
                            }
                        }
                        else
                            Vol2 = Convert.ToInt16(str);

                        // The ratio is looked up by value, so -1 or a ratio missing from
                        // vt.RingRatio leaves pos1 at -1.
                        pos1 = vt.RingRatio.IndexOf(Vol2);
                    }
                    // The position replaces the ratio as the result. Position 12 comes back as
                    // 0.00012 after the final division.
                    Vol2 = pos1;
                    break;
                case 0x06:
                    if (bHWAction && SystemInfor(0x06, 0) != "")
                    {
                        // Until setVol writes "on" to the VOL/CPU key, the core voltage is taken
                        // from the BIOS setting. After that it is read back from the registers
                        // that setVol wrote.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            str = Class_MSIBIOSDataService.GetBIOS(ref list, "CPU Core Voltage", ref bRes);
                            // If the plain lookup fails, it is retried with GetBIOSC in the
                            // "Overclocking" section, using the name with a trailing space.
                            if (!bRes)
                                str = Class_MSIBIOSDataService.GetBIOSC(ref list, "CPU Core Voltage ", "Overclocking", ref bRes, "", "");
                            if (bRes)
                            {
                                try
                                {
                                    Int32 compare = (Int32)Class_LogMessage.StringToInt(str);
                                    // BIOS values are multiplied by 100 into list units, so a
                                    // parsed 1200 becomes 120000. Zero, negative or unparsable
                                    // values become -1, the first entry in vt.Vol1.
                                    m_Vol1 = compare > 0 ? compare * 100 : -1;
                                }
                                catch (Exception)
                                {
                                    m_Vol1 = -1;
                                }
                            }
                            else
                            {
                                m_Vol1 = -1;
                            }
                        }
                        else
                        {
                            // Each step of register 0xE3 adds 1000 list units, and bit 7 of 0xE5
                            // chooses whether the last part adds 500 or 1000. This matches how
                            // setVol 0x06 splits a value.
                            int digts = Class_MSISMBService.ByteRead(0xE0, 0xE3);
                            int reg = Class_MSISMBService.ByteRead(0xE0, 0xE5);
                            // Example: 0xE3 = 120 with bit 7 clear gives (1200 + 5) * 100 =
                            // 120500. With bit 7 set it gives (1200 + 10) * 100 = 121000.
                            int lastdi = ((reg & 0x80) >> 7) + 1;
                            m_Vol1 = (digts * 10 + lastdi * 5) * 100;
                            m_Vol1 = (m_Vol1 == 0) ? -1 : m_Vol1;
                        }

                        // The list is ordered by GetVoltageDiscount against the read value, the
                        // first entry is taken, and IndexOf finds its position. m_Vol1 is then
                        // replaced by that list value, so the result lands on a list entry. First
                        // throws if vt.Vol1 is empty.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount((long)m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count) m_Vol1 = vt.Vol1[pos1];
                    }

                    Vol2 = m_Vol1;
                    break;
                case 0x07:
                    if (bHWAction && SystemInfor(0x07, 0) != "")
                    {
                        // Convert.ToByte throws OverflowException if ByteRead returns anything
                        // outside 0 to 255. A stored 0x80 is read as 0, which matches setVol 0x07
                        // writing 0x80 for list byte 0.
                        SMBValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));
                        if (SMBValue == 0x80) SMBValue = 0;

                        // A byte with no entry in Vol2ToSMBVal leaves pos1 at -1 and m_Vol2
                        // unchanged. Example: byte 0 follows the 45 entries for 173 down to 129,
                        // so it is position 45, value 105000, returned as 1.05.
                        pos1 = vt.Vol2ToSMBVal.IndexOf(SMBValue);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count()) m_Vol2 = vt.Vol2[pos1];
                    }

                    Vol2 = m_Vol2;
                    break;
                case 0x08:
                    if (bHWAction && SystemInfor(0x08, 0) != "")
                    {
                        // Uses the same scheme with the Vol3 lists. Byte 0 is position 35 and maps
                        // to 95000.
                        SMBValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                        if (SMBValue == 0x80) SMBValue = 0;

                        pos1 = vt.Vol3ToSMBVal.IndexOf(SMBValue);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count()) m_Vol3 = vt.Vol3[pos1];
                    }
                    Vol2 = m_Vol3;
                    break;
                case 0x09:
                    if (bHWAction && SystemInfor(0x09, 0) != "")
                    {
                        // Vol4 lists: byte 0 is position 40, value 100000.
                        SMBValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x02));
                        if (SMBValue == 0x80) SMBValue = 0;

                        pos1 = vt.Vol4ToSMBVal.IndexOf(SMBValue);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos1];
                    }
                    Vol2 = m_Vol4;
                    break;
                case 0x0A:
                    if (bHWAction && SystemInfor(0x0A, 0) != "")
                    {
                        // Vol5 lists: byte 0 is position 60, value 120000. The device and register
                        // are the same ones item 0x08 reads.
                        SMBValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                        if (SMBValue == 0x80) SMBValue = 0;

                        pos1 = vt.Vol5ToSMBVal.IndexOf(SMBValue);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                    }
                    Vol2 = m_Vol5;
                    break;
                case 0x0B:
                    if (bHWAction && SystemInfor(0x0B, 0) != "")
                    {
                        // Vol6 lists: byte 0 is position 60, value 120000, and byte 10 is position
                        // 70, value 130000. setVol 0x0B and buildRefVolTable2 use this read to get
                        // the current position.
                        SMBValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                        if (SMBValue == 0x80) SMBValue = 0;

                        pos1 = vt.Vol6ToSMBVal.IndexOf(SMBValue);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
                    }
                    Vol2 = m_Vol6;
                    break;
                case 0x11:
                    if (bHWAction && SystemInfor(0x11, 0) != "")
                    {
                        // DDRRef lists: byte 254 is position 0 with 124000, and byte 0 is position
                        // 126 with 250000.
                        SMBValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x03));
                        if (SMBValue == 0x80) SMBValue = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(SMBValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
                    }
                    Vol2 = m_RefVol1;
                    break;
                case 0x12:
                    if (bHWAction && SystemInfor(0x12, 0) != "")
                    {
                        SMBValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                        // The mapping runs the other way here: a stored 0 is treated as 0x80, the
                        // byte at the start of DDRRef2ToSMBVal's upper segment.
                        if (SMBValue == 0x00) SMBValue = 0x80;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(SMBValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    Vol2 = m_RefVol2;
                    break;
                case 0x13:
                    if (bHWAction && SystemInfor(0x13, 0) != "")
                    {
                        SMBValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
                        if (SMBValue == 0x00) SMBValue = 0x80;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(SMBValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    Vol2 = m_RefVol3;
                    break;
                case 0x14:
                    if (bHWAction && SystemInfor(0x14, 0) != "")
                    {
                        // DDRRef4 has the Vol4 layout, so byte 0 is position 40 and maps to
                        // 100000.
                        SMBValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x01));
                        if (SMBValue == 0x80) SMBValue = 0;

                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(SMBValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count()) m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    Vol2 = m_RefVol4;
                    break;
                case 0x15:
                    if (bHWAction && SystemInfor(0x15, 0) != "")
                    {
                        // Uses the same encoding as item 0x06, but on register 0xE4 with bit 6 of
                        // 0xE5 as the half-step bit. For example, 0xE4 = 100 with bit 6 set gives
                        // (1000 + 10) * 100 = 101000.
                        int di = Class_MSISMBService.ByteRead(0xE0, 0xE4);
                        int reg = Class_MSISMBService.ByteRead(0xE0, 0xE5);
                        int lastdi = ((reg & 0x40) >> 6) + 1;
                        m_RefVol5 = (di * 10 + lastdi * 5) * 100;
                        m_RefVol5 = (m_RefVol5 == 0) ? -1 : m_RefVol5;

                        // Lands on the DDRRef5 entry that GetVoltageDiscount ranks first, as in
                        // item 0x06. First throws if DDRRef5 is empty.
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count) m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    Vol2 = m_RefVol5;
                    break;
                case 0x16:
                    if (bHWAction && SystemInfor(0x16, 0) != "")
                    {
                        SMBValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x03));
                        if (SMBValue == 0x80) SMBValue = 0;

                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(SMBValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count()) m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    Vol2 = m_RefVol6;
                    break;
                case 0x17:
                    if (bHWAction && SystemInfor(0x17, 0) != "")
                    {
                        SMBValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));
                        // Also treats a read of 0 as 0x80, which is position 45 in DDRRef7 with
                        // value 105000.
                        if (SMBValue == 0x00) SMBValue = 0x80;

                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(SMBValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count()) m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    Vol2 = m_RefVol7;
                    break;
                case 0x18:
                    if (bHWAction && SystemInfor(0x18, 0) != "")
                    {
                        // DDRRef8 follows the Vol2 layout on a different device address.
                        SMBValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x03));
                        if (SMBValue == 0x80) SMBValue = 0;

                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(SMBValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count()) m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    Vol2 = m_RefVol8;
                    break;
                case 0x19:
                    if (bHWAction && SystemInfor(0x19, 0) != "")
                    {
                        SMBValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x03));
                        if (SMBValue == 0x80) SMBValue = 0;

                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(SMBValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count()) m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    Vol2 = m_RefVol9;
                    break;
                case 0x1A:
                    if (bHWAction && SystemInfor(0x1A, 0) != "")
                    {
                        SMBValue = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                        if (SMBValue == 0x80) SMBValue = 0;

                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(SMBValue);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count()) m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    Vol2 = m_RefVol10;
                    break;
                case 0x1B:
                    if (bHWAction && SystemInfor(0x1B, 0) != "")
                    {
                        // getVolOffset gets 0 here, 2 for 0x1C, 1 for 0x1D and 3, 4 and 5 for 0x1E
                        // to 0x20. setVol uses the same numbers, and the two must stay in step.
                        // The offset is then found by value, so position n means n*100.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf(m_VolOffset1);
                    }
                    Vol2 = m_VolOffset1;
                    break;
                case 0x1C:
                    if (bHWAction && SystemInfor(0x1C, 0) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf(m_VolOffset2);
                    }
                    Vol2 = m_VolOffset2;
                    break;
                case 0x1D:
                    if (bHWAction && SystemInfor(0x1D, 0) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf(m_VolOffset3);
                    }
                    Vol2 = m_VolOffset3;
                    break;
                case 0x1E:
                    if (bHWAction && SystemInfor(0x1E, 0) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf(m_VolOffset4);
                    }
                    Vol2 = m_VolOffset4;
                    break;
                case 0x1F:
                    if (bHWAction && SystemInfor(0x1F, 0) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf(m_VolOffset5);
                    }
                    Vol2 = m_VolOffset5;
                    break;
                case 0x20:
                    if (bHWAction && SystemInfor(0x20, 0) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf(m_VolOffset6);
                    }
                    Vol2 = m_VolOffset6;
                    break;
                case 42:
                    if (bHWAction && SystemInfor(42, 0) != "")
                    {
                        // Sensor items from 42 up are not list-based. The raw reading is stored
                        // and multiplied by 100, so a reading of 1200 returns 1.2, and pos1 stays
                        // 0.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    Vol2 = m_HWVol1 * 100;
                    break;
                case 0x2B:
                    if (bHWAction && SystemInfor(0x2B, 0) != "")
                    {
                        int Count = 0;
                        // Retries while the reading is zero or negative, for at most seven reads.
                        // The Count > 5 test runs after each read, so the seventh read ends the
                        // loop whatever it returns.
                        do
                        {
                            // This reading is doubled before it is stored, so a raw 600 becomes
                            // 1200 and returns 1.2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (Count > 5)
                                break;
                            Count++;
                        } while (m_HWVol2 <= 0);
                    }
                    Vol2 = m_HWVol2 * 100;
                    break;
                case 0x2C:
                    if (bHWAction && SystemInfor(0x2C, 0) != "")
                    {
                        int Count = 0;
                        do
                        {
                            // Items 0x2C and 0x2D read hw_GetMCUVINTemp channels 0 and 1 instead
                            // of hw_GetnVolt.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetMCUVINTemp(0);
                            if (Count > 5)
                                break;
                            Count++;
                        } while (m_HWVol3 <= 0);
                    }
                    Vol2 = m_HWVol3 * 100;
                    break;
                case 0x2D:
                    if (bHWAction && SystemInfor(0x2D, 0) != "")
                    {
                        int Count = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetMCUVINTemp(1);
                            if (Count > 5)
                                break;
                            Count++;
                        } while (m_HWVol4 <= 0);
                    }
                    Vol2 = m_HWVol4 * 100;
                    break;
                case 0x2E:
                    if (bHWAction && SystemInfor(0x2E, 0) != "")
                    {
                        int Count = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (Count > 5)
                                break;
                            Count++;
                        } while (m_HWVol5 <= 0);
                    }
                    Vol2 = m_HWVol5 * 100;
                    break;
                case 0x2F:
                    if (bHWAction && SystemInfor(0x2F, 0) != "")
                    {
                        int Count = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (Count > 5)
                                break;
                            Count++;
                        } while (m_HWVol6 <= 0);
                    }
                    Vol2 = m_HWVol6 * 100;
                    break;
                case 0x30:
                    if (bHWAction && SystemInfor(0x30, 0) != "")
                    {
                        int Count = 0;
                        do
                        {
                            // Reads the same source number as item 0x2F but stores the result in
                            // its own field.
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (Count > 5)
                                break;
                            Count++;
                        } while (m_HWVol7 <= 0);
                    }
                    Vol2 = m_HWVol7 * 100;
                    break;
            }

            // Every list value and stored reading is divided by 100000 here, so the -1 list entry
            // returns -0.00001.
            return Vol2 / 100000f;
        }

        /// <summary>
        /// Returns, as a double, the slider position of an item's default, found by looking the
        /// default value or raw byte up in the item's list. -1 means an unknown id, or a default
        /// the list does not hold, as happens when the list was never built.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double Value = -1;
            switch (Vol)
            {
                // Ring ratio defaults to position 0.
                case 0x03:
                    Value = 0;
                    break;
                //CPU Ratio
                case 0x4:
                    Int32 min = 0;
                    Int32 fuse = 0;
                    // The default CPU ratio is the minimum non-turbo ratio written into min,
                    // looked up in vt.Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref min, ref fuse);
                    Value = vt.Multiplier.IndexOf(min);
                    break;
                case 0x0:
                    if (SystemInfor(0x1) != "")
                    {
                        int ratio = 0;
                        // Reads a fixed physical memory address and returns that value's position
                        // in vt.GPURatio. The gate checks SystemInfor(0x1), which always returns
                        // "1".
                        ratio = Class_PELRAVELCommService.readMemory(0xFED15998);
                        Value = Convert.ToDouble(vt.GPURatio.IndexOf(ratio));
                    }

                    break;
                case 0x06:
                    // Position 0 is the -1 entry that buildVolTable1 adds first. setVol 0x06
                    // handles that entry by zeroing the value registers.
                    Value = vt.Vol1.IndexOf(-1);
                    break;
                case 0x07:
                    // Raw byte 0 is position 45 in this list, value 105000. Items 0x08, 0x09 and
                    // 0x0A give positions 35, 40 and 60 the same way.
                    Value = vt.Vol2ToSMBVal.IndexOf(0x00);
                    break;
                case 0x08:
                    Value = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case 0x09:
                    Value = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case 0x0A:
                    Value = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case 0x0B:
                    // This default is looked up by value rather than byte.
                    // MOTHERBOARD_VARIABLE.bNewCPU chooses 130000, which is position 70, or
                    // 120000, which is position 60.
                    Value = vt.Vol6.IndexOf(MOTHERBOARD_VARIABLE.bNewCPU ? 130000 : 120000);
                    break;
                case 0x11:
                    Value = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case 0x12:
                    // For these lists the default byte is 0x80, the first byte of the upper
                    // segment. In DDRRef2 built from a start of 60000, that is position 96 with
                    // value 60000.
                    Value = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case 0x13:
                    Value = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case 0x14:
                    Value = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case 0x15:
                    Int64 ValueX = 0;
                    // Element 0 is tested to see whether the list begins with the -1 entry. If so,
                    // the default is that entry at position 0; otherwise it is the position of
                    // 100000. The list must hold at least one entry.
                    if (vt.DDRRef5[0] < 0)
                        ValueX = -1;
                    else
                        ValueX = 100000;
                    Value = vt.DDRRef5.IndexOf(ValueX);
                    break;
                case 0x16:
                    Value = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case 0x17:
                    Value = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case 0x18:
                    Value = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;
                case 0x19:
                    Value = vt.DDRRef9ToSMBVal.IndexOf(0x00);
                    break;
                case 0x1A:
                    Value = vt.DDRRef10ToSMBVal.IndexOf(0x0);
                    break;
                case 0x1B:
                    // All six offset ids look up 0 in vt.VolOffset2, which is position 0 in the 0
                    // to 990 lists.
                    Value = vt.VolOffset2.IndexOf(0);
                    break;
                case 0x1C:
                    Value = vt.VolOffset2.IndexOf(0);
                    break;
                case 0x1D:
                    Value = vt.VolOffset2.IndexOf(0);
                    break;
                case 0x1E:
                    Value = vt.VolOffset2.IndexOf(0);
                    break;
                case 0x1F:
                    Value = vt.VolOffset2.IndexOf(0);
                    break;
                case 0x20:
                    Value = vt.VolOffset2.IndexOf(0);
                    break;


            }

            return Value;
        }

        /// <summary>
        /// Reports whether position pos in the item's list reaches its upper limit, or falls
        /// outside the FSB band. pos is used as an index with no range check, and ids with no case
        /// return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bRes = false;
            switch (Vtype)
            {
                case 0x5:
                    // Example: FSB entries 104 and 96 warn, and 97 through 103 do not.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower) bRes = true;
                    break;
                case 0x06:
                    // The test is >=, so a value equal to the limit already warns. The -1 entry at
                    // position 0 never does.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper) bRes = true;
                    break;
                case 0x07:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper) bRes = true;
                    break;
                case 0x08:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper) bRes = true;
                    break;
                case 0x09:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper) bRes = true;
                    break;
                case 0x0A:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper) bRes = true;
                    break;
                case 0x0B:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper) bRes = true;
                    break;
                case 0x11:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper) bRes = true;
                    break;
                case 0x12:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper) bRes = true;
                    break;
                case 0x13:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper) bRes = true;
                    break;
                case 0x14:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper) bRes = true;
                    break;
                case 0x15:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper) bRes = true;
                    break;
                case 0x16:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper) bRes = true;
                    break;
                case 0x17:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper) bRes = true;
                    break;
                case 0x18:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper) bRes = true;
                    break;
                // 0x1B and 0x1C share vt.VolOffset2 with the 5000 limit, reached at position 50.
                // 0x1E to 0x20 share vt.VolOffset4 with 20000, reached at position 200.
                case 0x1B:
                case 0x1C:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper) bRes = true;
                    break;
                case 0x1D:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper) bRes = true;
                    break;
                case 0x1E:
                case 0x1F:
                case 0x20:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper) bRes = true;
                    break;
            }
            return bRes;
        }

        /// <summary>
        /// Gives the allowed slider range as positions. minIndex is 0 for each voltage, and
        /// maxIndex is the position of the entry that GetVoltageDiscount ranks first against the
        /// item's upper limit. Ids with no case leave both ref values as the caller passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string strOver = "";
            int over = 0;
            switch (Vtype)
            {
                case 0x5:
                    // If 97 or 103 is missing from vt.FSB, the band falls back to the first or
                    // last position.
                    minIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case 0x06:
                    strOver = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    over = (int)Convert.ToDouble(strOver);
                    // For voltage lists, a value that cannot be found sets maxIndex to 0, which
                    // leaves a range of one position.
                    if (vt.Vol1.IndexOf((int)over) > -1)
                        maxIndex = vt.Vol1.IndexOf((int)over);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 0x07:
                    strOver = vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First().ToString();
                    over = (int)Convert.ToDouble(strOver);
                    if (vt.Vol2.IndexOf((int)over) > -1)
                        maxIndex = vt.Vol2.IndexOf((int)over);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 0x08:
                    strOver = vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First().ToString();
                    over = (int)Convert.ToDouble(strOver);
                    if (vt.Vol3.IndexOf((int)over) > -1)
                        maxIndex = vt.Vol3.IndexOf((int)over);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 0x09:
                    strOver = vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First().ToString();
                    over = (int)Convert.ToDouble(strOver);
                    if (vt.Vol4.IndexOf((int)over) > -1)
                        maxIndex = vt.Vol4.IndexOf((int)over);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 0x0A:
                    strOver = vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First().ToString();
                    over = (int)Convert.ToDouble(strOver);
                    if (vt.Vol5.IndexOf((int)over) > -1)
                        maxIndex = vt.Vol5.IndexOf((int)over);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 0x0B:
                    strOver = vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First().ToString();
                    over = (int)Convert.ToDouble(strOver);
                    if (vt.Vol6.IndexOf((int)over) > -1)
                        maxIndex = vt.Vol6.IndexOf((int)over);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 0x11:
                    strOver = vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First().ToString();
                    over = (int)Convert.ToDouble(strOver);
                    if (vt.DDRRef.IndexOf((int)over) > -1)
                        maxIndex = vt.DDRRef.IndexOf((int)over);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 0x12:
                case 0x13:
                    // 0x12 and 0x13 share the DDRRef2 list and the RefVol2 limit.
                    strOver = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First().ToString();
                    over = (int)Convert.ToDouble(strOver);
                    if (vt.DDRRef2.IndexOf((int)over) > -1)
                        maxIndex = vt.DDRRef2.IndexOf((int)over);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 0x14:
                    strOver = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First().ToString();
                    over = (int)Convert.ToDouble(strOver);
                    if (vt.DDRRef4.IndexOf((int)over) > -1)
                        maxIndex = vt.DDRRef4.IndexOf((int)over);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 0x15:
                    strOver = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First().ToString();
                    over = (int)Convert.ToDouble(strOver);
                    if (vt.DDRRef5.IndexOf((int)over) > -1)
                        maxIndex = vt.DDRRef5.IndexOf((int)over);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 0x16:
                    strOver = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First().ToString();
                    over = (int)Convert.ToDouble(strOver);
                    if (vt.DDRRef6.IndexOf((int)over) > -1)
                        maxIndex = vt.DDRRef6.IndexOf((int)over);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 0x17:
                    strOver = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First().ToString();
                    over = (int)Convert.ToDouble(strOver);
                    if (vt.DDRRef7.IndexOf((int)over) > -1)
                        maxIndex = vt.DDRRef7.IndexOf((int)over);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 0x18:
                    strOver = vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First().ToString();
                    over = (int)Convert.ToDouble(strOver);
                    if (vt.DDRRef8.IndexOf((int)over) > -1)
                        maxIndex = vt.DDRRef8.IndexOf((int)over);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 0x1B:
                case 0x1C:
                    // For offsets, a value that cannot be found falls back to the last position
                    // instead of 0. Here 0x1B and 0x1C use VolOffset1 with the 5000 limit.
                    strOver = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First().ToString();
                    over = (int)Convert.ToDouble(strOver);
                    if (vt.VolOffset1.IndexOf((int)over) > -1)
                        maxIndex = vt.VolOffset1.IndexOf((int)over);
                    else
                        maxIndex = vt.VolOffset1.Count() - 1;
                    minIndex = 0;
                    break;
                case 0x1D:
                    strOver = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First().ToString();
                    over = (int)Convert.ToDouble(strOver);
                    if (vt.VolOffset3.IndexOf((int)over) > -1)
                        maxIndex = vt.VolOffset3.IndexOf((int)over);
                    else
                        maxIndex = vt.VolOffset3.Count() - 1;
                    minIndex = 0;
                    break;
                case 0x1E:
                case 0x1F:
                case 0x20:
                    strOver = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First().ToString();
                    over = (int)Convert.ToDouble(strOver);
                    if (vt.VolOffset4.IndexOf((int)over) > -1)
                        maxIndex = vt.VolOffset4.IndexOf((int)over);
                    else
                        maxIndex = vt.VolOffset4.Count() - 1;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Fills vt.Vol1 with -1 at position 0, then 60000 to 152000 in steps of 500, 186 entries
        /// in all. The loop ends only when ans equals max exactly, so max - min must stay a
        /// multiple of 500.
        /// </summary>
        private void buildVolTable1()
        {
            long min = 60000;
            long max = 152000;
            long ans = 0;
            int i = 0;
            vt.Vol1.Add(-1);

            do
            {
                ans = min + (500 * i);
                vt.Vol1.Add(ans);
                i++;
            } while (ans != max);
        }

        /// <summary>
        /// Builds paired lists where position n holds a raw byte in Vol2ToSMBVal and its value in
        /// Vol2. Bytes 173 down to 129 give 60000 to 104000, then bytes 0 to 95 give 105000 to
        /// 200000, each step 1000, 141 positions in all.
        /// </summary>
        private void buildVolTable2()
        {
            int i = 173;
            do
            {
                vt.Vol2ToSMBVal.Add(i);
                // (i - 173) * 44000 / -44 divides exactly and equals (173 - i) * 1000, so byte 150
                // adds 23000 and maps to 83000.
                vt.Vol2.Add(60000 + (Math.Abs(((i - 173) * 44000) / -44)));
                i--;
            } while (i >= 129);

            i = 0x00;
            do
            {
                vt.Vol2ToSMBVal.Add(i);
                // Bytes in this segment count up from 0, so byte 10 maps to 115000.
                vt.Vol2.Add(105000 + Math.Abs((i * 95000) / 95));
                i++;
            } while (i <= 95);
        }

        /// <summary>
        /// Uses the same two-segment layout: bytes 163 down to 129 give 60000 to 94000 and bytes 0
        /// to 105 give 95000 to 200000, 141 positions.
        /// </summary>
        private void buildVolTable3()
        {
            int i = 163;
            do
            {
                vt.Vol3ToSMBVal.Add(i);
                // The step equals (163 - i) * 1000, so byte 140 maps to 83000.
                vt.Vol3.Add(60000 + (Math.Abs(((i - 163) * 34000) / -34)));
                i--;
            } while (i >= 129);

            i = 0x00;
            do
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs((i * 105000) / 105));
                i++;
            } while (i <= 105);
        }

        /// <summary>
        /// Bytes 168 down to 129 give 60000 to 99000, and bytes 0 to 100 give 100000 to 200000, 141
        /// positions.
        /// </summary>
        private void buildVolTable4()
        {
            int i = 168;
            do
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + (Math.Abs(((i - 168) * 39000) / -39)));
                i--;
            } while (i >= 129);

            i = 0x00;
            do
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs((i * 100000) / 100));
                i++;
            } while (i <= 100);
        }

        /// <summary>
        /// Bytes 188 down to 129 give 60000 to 119000, and bytes 0 to 80 give 120000 to 200000, 141
        /// positions.
        /// </summary>
        private void buildVolTable5()
        {
            int i = 188;
            do
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + (Math.Abs(((i - 188) * 59000) / -59)));
                i--;
            } while (i >= 129);

            i = 0x00;
            do
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs((i * 80000) / 80));
                i++;
            } while (i <= 80);

        }

        /// <summary>
        /// Like Vol5, but the upper segment runs from byte 0 to 100 and reaches 220000, giving 161
        /// positions.
        /// </summary>
        private void buildVolTable6()
        {
            int i = 188;
            do
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + (Math.Abs(((i - 188) * 59000) / -59)));
                i--;
            } while (i >= 129);

            i = 0x00;
            do
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs((i * 100000) / 100));
                i++;
            } while (i <= 100);
        }

        /// <summary>
        /// Offset lists hold 991 positions, both derived from the position itself: position n holds
        /// byte n and value n*100, so 990 maps to 99000. The five builders below repeat this for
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
        /// Fills the lists for one id. The three ratio lists are filled only while empty, and FSB
        /// is handed to the CPU helper on every call. The voltage builders append without clearing,
        /// except buildRefVolTable2, so a second call would add a second copy.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0x0:
                    if (vt.GPURatio.Count == 0) CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 0x3:
                    if (vt.RingRatio.Count == 0) CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case 0x4:
                    if (vt.Multiplier.Count == 0) CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case 0x5:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 0x6:
                    // Voltage lists are built only for ids that SystemInfor labels. An id that
                    // gets an empty string keeps empty lists, so IndexOf lookups on them return
                    // -1.
                    if (SystemInfor(0x6, 0) != "") buildVolTable1();
                    break;
                case 0x7:
                    if (SystemInfor(0x7, 0) != "") buildVolTable2();
                    break;
                case 0x8:
                    if (SystemInfor(0x8, 0) != "") buildVolTable3();
                    break;
                case 0x9:
                    if (SystemInfor(0x9, 0) != "") buildVolTable4();
                    break;
                case 0xA:
                    if (SystemInfor(0xA, 0) != "") buildVolTable5();
                    break;
                case 0xB:
                    if (SystemInfor(0xB, 0) != "") buildVolTable6();
                    break;
                case 0x11:
                    if (SystemInfor(0x11, 0) != "") buildRefVolTable();
                    break;
                case 0x12:
                    if (SystemInfor(0x12, 0) != "") buildRefVolTable2();
                    break;
                case 0x13:
                    if (SystemInfor(0x13, 0) != "") buildRefVolTable3();
                    break;
                case 0x14:
                    if (SystemInfor(0x14, 0) != "") buildRefVolTable4();
                    break;
                case 0x15:
                    if (SystemInfor(0x15, 0) != "") buildRefVolTable5();
                    break;
                case 0x16:
                    if (SystemInfor(0x16, 0) != "") buildRefVolTable6();
                    break;
                case 0x17:
                    if (SystemInfor(0x17, 0) != "") buildRefVolTable7();
                    break;
                case 0x18:
                    if (SystemInfor(0x18, 0) != "") buildRefVolTable8();
                    break;
                case 0x19:
                    if (SystemInfor(0x19, 0) != "") buildRefVolTable9();
                    break;
                case 0x1A:
                    if (SystemInfor(0x1A, 0) != "") buildRefVolTable10();
                    break;
                case 0x1B:
                    if (SystemInfor(0x1B, 0) != "") buildVolOffsetTable1();
                    break;
                case 0x1C:
                    if (SystemInfor(0x1C, 0) != "") buildVolOffsetTable2();
                    break;
                case 0x1D:
                    if (SystemInfor(0x1D, 0) != "") buildVolOffsetTable3();
                    break;
                case 0x1E:
                    if (SystemInfor(0x1E, 0) != "") buildVolOffsetTable4();
                    break;
                case 0x1F:
                    if (SystemInfor(0x1F, 0) != "") buildVolOffsetTable5();
                    break;
                case 0x20:
                    if (SystemInfor(0x20, 0) != "") buildVolOffsetTable6();
                    break;
                //Fan Threshold
                case 0x21:
                    // Appends 50 labels, "100 rpm" to "5000 rpm", to csFanThreshold on each call.
                    for (int i = 1; i <= 50; i++)
                    {
                        string Value = i * 100 + " rpm";
                        csFanThreshold.Add(Value);
                    }
                    break;
                //Fan Ctrl
                case 0x3B:
                case 0x3C:
                    // Appends four percentage strings, from 100 down to 25, to csFanCtl for either
                    // fan-control id.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;

                /*OC UI mapping*/
                //GT Ratio
                case 0x1:
                //Max CPU Core Ratio Limit
                case 0x2:
                case 0xC:
                case 0x0D:
                case 0xE:
                case 0x0F:
                case 0x10:
                    break;
            }
        }

        /// <summary>
        /// Bytes 254 down to 129 give 124000 to 249000, and bytes 0 to 127 give 250000 to 377000.
        /// That makes 254 positions in steps of 1000.
        /// </summary>
        private void buildRefVolTable()
        {
            int i = 254;
            do
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * 125000 / -125));
                i--;
            } while (i >= 129);

            i = 0x00;
            do
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs((i * 127000) / 127));
                i++;
            } while (i <= 127);

        }

        /// <summary>
        /// Builds DDRRef2 around half of the current Vol6 value, read through getVol(0x0B) with
        /// bHWAction true. The build therefore accesses the device and uses vt.Vol6 as it is at
        /// that moment. Both lists are cleared first, so calling it again rebuilds them.
        /// </summary>
        private void buildRefVolTable2()
        {
            int SMBVal = 0;
            getVol(0x0B, ref SMBVal, true);
            // A negative position falls back to a start of 60000. Example: Vol6 position 60 holds
            // 120000, which gives a start of 60000.
            long start = (SMBVal >= 0) ? vt.Vol6[SMBVal] / 2 : 60000;
            long up = 1;
            long vdd2_0 = start - 500;
            long mid = 128;
            long vdd2_1 = start;
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // Lower segment for that start: upr = (59500 - 12000) / 500 + 1 = 96. Bytes 96 down to
            // 1 then cover 12000 to 59500.
            int upr = (int)((vdd2_0 - 12000) / 500) + 1;

            for (int i = upr; i >= up; i--)
            {
                // Bytes above 127 are written as 127. This is reached only when the start pushes
                // upr past 127.
                vt.DDRRef2ToSMBVal.Add((i > 127) ? 127 : i);
                // With upr 96 the divisor up - upr is -95 and the numerator is zero or negative,
                // so Math.Abs yields (96 - i) * 500. Byte 50 maps to 35000.
                vt.DDRRef2.Add(12000 + Math.Abs((i - upr) * (vdd2_0 - 12000) / (up - upr)));
            }
            // Upper segment for that start: lo = (123500 - 60000) / 500 + 128 = 255. Bytes 128 to
            // 255 cover 60000 to 123500, and byte 255 is written as 254, so 254 appears twice and
            // IndexOf finds the first.
            int lo = (int)((123500 - vdd2_1) / 500) + (int)mid;

            for (int i = (int)mid; i <= lo; i++)
            {
                vt.DDRRef2ToSMBVal.Add((i > 254) ? 254 : i);
                // For start 60000 this is (i - 128) * 63500 / 127, exactly 500 per byte, so byte
                // 200 maps to 96000.
                vt.DDRRef2.Add(vdd2_1 + Math.Abs((i - mid) * (123500 - vdd2_1) / (lo - mid)));
            }
        }

        /// <summary>
        /// Produces the values buildRefVolTable2 gives for a start of 60000, but into the DDRRef3
        /// lists and without clamping any byte.
        /// </summary>
        private void buildRefVolTable3()
        {
            int i = 96;
            do
            {
                vt.DDRRef3ToSMBVal.Add(i);
                // (i - 96) * 47500 / -95 equals (96 - i) * 500, so byte 1 maps to 59500.
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * 47500 / -95));
                i--;
            } while (i >= 1);

            i = 128;
            do
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs(((i - 128) * 63500) / 127));
                i++;
            } while (i <= 255);
        }

        /// <summary>
        /// Same bytes and values as Vol4, stored in the DDRRef4 lists.
        /// </summary>
        private void buildRefVolTable4()
        {
            int i = 168;
            do
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + (Math.Abs(((i - 168) * 39000) / -39)));
                i--;
            } while (i >= 129);

            i = 0x00;
            do
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs((i * 100000) / 100));
                i++;
            } while (i <= 100);
        }

        /// <summary>
        /// Fills DDRRef5 with -1, then 60000 to 172000 in steps of 500, 226 entries. As in
        /// buildVolTable1, the loop ends only on an exact match with max.
        /// </summary>
        private void buildRefVolTable5()
        {
            long min = 60000;
            long max = 172000;
            long ans = 0;
            int i = 0;
            vt.DDRRef5.Add(-1);

            do
            {
                ans = min + (500 * i);
                vt.DDRRef5.Add(ans);
                i++;
            } while (ans != max);
        }

        /// <summary>
        /// Same bytes and values as Vol4, stored in the DDRRef6 lists.
        /// </summary>
        private void buildRefVolTable6()
        {
            int i = 168;
            do
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + (Math.Abs(((i - 168) * 39000) / -39)));
                i--;
            } while (i >= 129);

            i = 0x00;
            do
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs((i * 100000) / 100));
                i++;
            } while (i <= 100);
        }

        /// <summary>
        /// Bytes 45 down to 1 give 60000 to 104000, then bytes 128 to 223 give 105000 to 200000, in
        /// steps of 1000, 141 positions. Byte 0x80 is position 45.
        /// </summary>
        private void buildRefVolTable7()
        {
            int i = 45;
            do
            {
                vt.DDRRef7ToSMBVal.Add(i);
                // Byte 20 maps to 60000 + 25 * 1000 = 85000.
                vt.DDRRef7.Add(60000 + (Math.Abs(((i - 45) * 44000) / -44)));
                i--;
            } while (i >= 1);

            i = 0x80;
            do
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(105000 + Math.Abs(((i - 128) * 95000) / 95));
                i++;
            } while (i <= 223);
        }

        /// <summary>
        /// Same bytes and values as Vol2, stored in the DDRRef8 lists.
        /// </summary>
        private void buildRefVolTable8()
        {
            int i = 173;
            do
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + (Math.Abs(((i - 173) * 44000) / -44)));
                i--;
            } while (i >= 129);

            i = 0x00;
            do
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(105000 + Math.Abs((i * 95000) / 95));
                i++;
            } while (i <= 95);
        }

        /// <summary>
        /// Same bytes and values as Vol3, stored in the DDRRef9 lists.
        /// </summary>
        private void buildRefVolTable9()
        {
            int i = 163;
            do
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + (Math.Abs(((i - 163) * 34000) / -34)));
                i--;
            } while (i >= 129);

            i = 0x00;
            do
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(95000 + Math.Abs((i * 105000) / 105));
                i++;
            } while (i <= 105);
        }

        /// <summary>
        /// Bytes 138 down to 129 give 320000 to 329000, and bytes 0 to 80 give 330000 to 410000, 91
        /// positions in steps of 1000.
        /// </summary>
        private void buildRefVolTable10()
        {
            int i = 138;
            do
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(320000 + (Math.Abs(((i - 138) * 9000) / -9)));
                i--;
            } while (i >= 129);

            i = 0x00;
            do
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(330000 + Math.Abs((i * 80000) / 80));
                i++;
            } while (i <= 80);
        }

        /// <summary>
        /// Applies slider position pos for item Vol by writing the byte or encoding stored at that
        /// position. pos indexes the lists with no range check. Most items are skipped when
        /// SystemInfor gives no label, and ids with no case do nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {

            switch (Vol)
            {
                case 0x03:
                    // Passes the ratio value at pos, not the position, to setRingMutilper.
                    if (SystemInfor(0x03, 0) != "") setRingMutilper(vt.RingRatio[pos]);
                    break;
                case 0x06:
                    if (SystemInfor(0x06, 0) != "")
                    {
                        // Position 0 holds -1 and takes the else branch. A positive value is split
                        // into the 0xE3 byte and bit 7 of 0xE5, the reverse of getVol 0x06.
                        int value = (int)vt.Vol1[pos];
                        if (value > 0)
                        {
                            int cate, reg;
                            // Example 121000: subtracting 500 gives 120500, dividing by 100 gives
                            // 1205, which is odd, so 5 comes off, bit 7 is set and 0xE3 gets 120.
                            // For 120500 the value 1200 is even, bit 7 is cleared and 0xE3 also
                            // gets 120.
                            value -= 500;
                            value /= 100;
                            bool remainder = value % 2 == 1;
                            // 0xE5 is read first so that only bit 7 changes. Bit 6 of the same
                            // register is written by item 0x15.
                            reg = Class_MSISMBService.ByteRead(0xE0, 0xE5);
                            if (remainder)
                            {
                                value -= 5;
                                reg |= 0x80;
                            }
                            else
                                reg &= 0x7F;

                            cate = value / 10;
                            Class_MSISMBService.ByteWrite(0xE0, 0xE3, cate);
                            Class_MSISMBService.ByteWrite(0xE0, 0xE5, reg);

                            // Replaces the low five bits of 0xEB with 0x02 and keeps the top
                            // three, then sets bit 6 of 0xEC.
                            int bit2bit0 = Class_MSISMBService.ByteRead(0xE0, 0xEB);
                            bit2bit0 &= 0xE0;
                            bit2bit0 |= 0x02;
                            Class_MSISMBService.ByteWrite(0xE0, 0xEB, bit2bit0);

                            int bit6 = Class_MSISMBService.ByteRead(0xE0, 0xEC);
                            bit6 |= 0x40;
                            Class_MSISMBService.ByteWrite(0xE0, 0xEC, bit6);
                        }
                        else
                        {
                            // The -1 entry zeroes 0xE3, clears bit 7 of 0xE5 and clears the same
                            // 0xEB and 0xEC fields that the other branch sets.
                            int reg = Class_MSISMBService.ByteRead(0xE0, 0xE5);
                            reg &= 0x7F;
                            Class_MSISMBService.ByteWrite(0xE0, 0xE3, 0);
                            Class_MSISMBService.ByteWrite(0xE0, 0xE5, reg);

                            int bit2bit0 = Class_MSISMBService.ByteRead(0xE0, 0xEB);
                            bit2bit0 &= 0xE0;
                            Class_MSISMBService.ByteWrite(0xE0, 0xEB, bit2bit0);

                            int bit6 = Class_MSISMBService.ByteRead(0xE0, 0xEC);
                            bit6 &= 0xBF;
                            Class_MSISMBService.ByteWrite(0xE0, 0xEC, bit6);
                        }
                        // Written after either branch, so from then on getVol 0x06 reads the
                        // registers instead of the BIOS value.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case 0x07:
                    // List byte 0 is written as 0x80 here, and getVol 0x07 reads 0x80 back as 0.
                    if (SystemInfor(0x07, 0) != "") Class_MSISMBService.ByteWrite(0x26, 0x02, vt.Vol2ToSMBVal[pos] == 0 ? 0x80 : vt.Vol2ToSMBVal[pos]);
                    break;
                case 0x08:
                    if (SystemInfor(0x08, 0) != "") Class_MSISMBService.ByteWrite(0x26, 0x03, vt.Vol3ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol3ToSMBVal[pos]);
                    break;
                case 0x09:
                    if (SystemInfor(0x09, 0) != "") Class_MSISMBService.ByteWrite(0x2A, 0x02, vt.Vol4ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol4ToSMBVal[pos]);
                    break;
                case 0x0A:
                    if (SystemInfor(0x0A, 0) != "") Class_MSISMBService.ByteWrite(0x26, 0x03, vt.Vol5ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol5ToSMBVal[pos]);
                    break;
                case 0x0B:
                    if (SystemInfor(0x0B, 0) != "")
                    {
                        var smbVol = 0;
                        // Reads the current Vol6 position from the device so the change can be
                        // made in steps.
                        getVol(0xB, ref smbVol, true);
                        if (smbVol < 0)
                            smbVol = pos;
                        // When the register byte has no entry in Vol6ToSMBVal, smbVol comes back
                        // as -1 and pos is then written directly.
                        if (pos >= smbVol)
                        {
                            while (true)
                            {
                                // Moves at most 5 positions toward pos with each write. Example:
                                // from 60 to 72 it writes positions 65, 70 and 72.
                                smbVol = pos > smbVol + 5 ? smbVol + 5 : pos;
                                // Each intermediate byte follows the same 0x80-to-0 rule as the
                                // other writers.
                                Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol6ToSMBVal[smbVol] == 0x80 ? 0x00 : vt.Vol6ToSMBVal[smbVol]);
                                if (pos == smbVol)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                // Mirrors the upward walk: from 72 to 60 it writes 67, 62 and 60.
                                // When pos already equals the current position, the upward branch
                                // runs and writes once.
                                smbVol = pos < smbVol - 5 ? smbVol - 5 : pos;

                                Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol6ToSMBVal[smbVol] == 0x80 ? 0x00 : vt.Vol6ToSMBVal[smbVol]);
                                if (pos == smbVol)
                                {
                                    break;
                                }
                            }
                        }
                       
                    }
                    break;
                case 0x11:
                    // The GPIO call runs for items 0x11 to 0x13 before the SystemInfor check and
                    // regardless of its result.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(0x11, 0) != "") Class_MSISMBService.ByteWrite(0x28, 0x03, vt.DDRRefToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRefToSMBVal[pos]);
                    break;
                case 0x12:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // DDRRef2's byte 0x80 is written as 0, and getVol 0x12 turns a read 0 back
                    // into 0x80, so the position comes back unchanged.
                    if (SystemInfor(0x12, 0) != "") Class_MSISMBService.ByteWrite(0x28, 0x01, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 0x13:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(0x13, 0) != "") Class_MSISMBService.ByteWrite(0x28, 0x02, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 0x14:
                    if (SystemInfor(0x14, 0) != "") Class_MSISMBService.ByteWrite(0x2A, 0x01, vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case 0x15:
                    if (SystemInfor(0x15, 0) != "")
                    {
                        // Uses the same split as item 0x06, onto 0xE4 and bit 6 of 0xE5 (0xBF
                        // clears it), without the 0xEB, 0xEC or INI steps. For example, 101000
                        // gives 0xE4 = 100 with bit 6 set.
                        int value = (int)vt.DDRRef5[pos];
                        if (value > 0)
                        {
                            int cate, reg;
                            value -= 500;
                            value /= 100;
                            bool remainder = value % 2 == 1;
                            reg = Class_MSISMBService.ByteRead(0xE0, 0xE5);
                            if (remainder)
                            {
                                value -= 5;
                                reg |= 0x40;
                            }
                            else
                                reg &= 0xBF;

                            cate = value / 10;
                            Class_MSISMBService.ByteWrite(0xE0, 0xE4, cate);
                            Class_MSISMBService.ByteWrite(0xE0, 0xE5, reg);
                        }
                        else
                        {
                            int reg = Class_MSISMBService.ByteRead(0xE0, 0xE5);
                            reg &= 0xBF;
                            Class_MSISMBService.ByteWrite(0xE0, 0xE4, 0);
                            Class_MSISMBService.ByteWrite(0xE0, 0xE5, reg);
                        }
                    }
                    break;
                case 0x16:
                    if (SystemInfor(0x16, 0) != "") Class_MSISMBService.ByteWrite(0x2A, 0x03, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case 0x17:
                    if (SystemInfor(0x17, 0) != "") Class_MSISMBService.ByteWrite(0x26, 0x02, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case 0x18:
                    if (SystemInfor(0x18, 0) != "") Class_MSISMBService.ByteWrite(0x20, 0x03, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case 0x19:
                    if (SystemInfor(0x19, 0) != "") Class_MSISMBService.ByteWrite(0x2A, 0x03, vt.DDRRef9ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                case 0x1A:
                    if (SystemInfor(0x1A, 0) != "") Class_MSISMBService.ByteWrite(0x26, 0x01, vt.DDRRef10ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                case 0x1B:
                    // Offset writes use getVol's mapping: 0x1B uses 0, 0x1C uses 2, 0x1D uses 1,
                    // and 0x1E to 0x20 use 3, 4 and 5.
                    if (SystemInfor(0x1B, 0) != "") { setVolOffset(0, (int)vt.VolOffset1[pos]); }
                    break;
                case 0x1C:
                    if (SystemInfor(0x1C, 0) != "") { setVolOffset(2, (int)vt.VolOffset2[pos]); }
                    break;
                case 0x1D:
                    if (SystemInfor(0x1D, 0) != "") { setVolOffset(1, (int)vt.VolOffset3[pos]); }
                    break;
                case 0x1E:
                    if (SystemInfor(0x1E, 0) != "") { setVolOffset(3, (int)vt.VolOffset4[pos]); }
                    break;
                case 0x1F:
                    if (SystemInfor(0x1F, 0) != "") { setVolOffset(4, (int)vt.VolOffset5[pos]); }
                    break;
                case 0x20:
                    if (SystemInfor(0x20, 0) != "") { setVolOffset(5, (int)vt.VolOffset6[pos]); }
                    break;

            }
        }

        /// <summary>
        /// Returns a label or "1" for each item this board offers, and an empty string otherwise,
        /// including every id with no case. Callers treat a non-empty result as permission to
        /// build, read or write the item. Some answers depend on state at call time: sMB,
        /// CPU.LockMailBox and MOTHERBOARD_VARIABLE.bAIO.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string str = "";
            byte isNew;
            switch (info)
            {
                case 0x64:
                    str = "Intel";
                    break;
                case 0x65:
                    str = sMB;
                    break;
                case 0x66:
                    str = "Intel";
                    break;
                case 0x67:
                    str = sMB;
                    break;
                case 0x68:
                    str = "Nuvoton";
                    break;
                case 0x69:
                    str = GetSuperIO();
                    break;
                case 0x3:
                    // Ring ratio is offered only while CPU.LockMailBox returns false.
                    str = (CPU.LockMailBox()) ? "" : "Ring Ratio" ;
                    break;
                case 0x4:
                    str = "CPU Ratio";
                    break;
                case 0x1:
                    str = "1";
                    break;
                case 0x2:
                    str = "1";
                    break;
                case 0x5:
                    // These items are offered only when sMB contains "Z3", a case-sensitive
                    // ordinal match.
                    str = (sMB.Contains("Z3")) ? "Base Clock (MHz)" : "";
                    break;
                case 0x24:
                    str = "1";
                    break;
                case 0x27:
                    str = "1";
                    break;
                case 0x6:
                    str = (sMB.Contains("Z3")) ? "CPU Core voltage" : "";
                    break;
                case 0x7:
                    str = "SA voltage";
                    break;
                case 0x8:
                    str = "IO voltage";
                    break;
                case 0x9:
                    //no use
                    break;
                case 0xA:
                    //no use
                    break;
                case 0xB:
                    str = "DRAM voltage";
                    break;
                case 0x10:
                    str = "DDR VREF";
                    break;
                case 0x11:
                    //no use
                    break;
                case 0x12:
                    //no use
                    break;
                case 0x13:
                    //no use
                    break;
                case 0x14:
                    //no use
                    break;
                case 0x15:
                    str = (sMB.Contains("Z3")) ? "GT voltage" : "";
                    break;
                case 0x16:
                    break;
                case 0x17:
                    break;
                case 0x18:
                    break;
                case 0x19:
                    break;
                case 0x1A:
                    break;
                case 0x1B:
                    break;
                case 0x1C:
                    break;
                case 0x1D:
                    break;
                case 0x1E:
                    break;
                case 0x1F:
                    break;
                case 0x20:
                    break;
                case 0x2A:
                    break;
                case 0x2B:
                    break;
                case 0x2C:
                    break;
                case 0x2D:
                    break;
                case 0x2E:
                    break;
                case 0x2F:
                    break;
                case 0x30:
                    break;
                case 0x21:
                    break;
                case 0x3B:
                    str = "CPU fan 1";
                    break;
                case 0x3C:
                    str = "";
                    break;
                case 0x3D:
                    // SYS fan 1 is hidden while MOTHERBOARD_VARIABLE.bAIO is set.
                    str = (MOTHERBOARD_VARIABLE.bAIO) ? "" : "SYS fan 1";
                    break;
                case 0x3E:
                    str = "";
                    break;
                case 0x3F:
                    str = "";
                    break;
                case 0x40:
                    str = "";
                    break;
                case 0x41:
                    str = "";
                    break;
                case 0x46:
                    str = "1";
                    break;
                case 0x4B:
                    str = "";
                    break;
                case 0x4C:
                    str = "1";
                    break;
                case 0x4D:
                    str = (sMB.Contains("Z3")) ? "1" : "";
                    break;
                case 0x4F:
                    str = "";
                    break;
                case 0x51:
                    str = "CPU";
                    break;
                case 0x5D:
                    str = "CPU socket";
                    break;
                case 0x52:
                    str = "System";
                    break;
                case 0x53:
                    str = "MOS";
                    break;
                case 0x54:
                    str = "";
                    break;
                case 0x55:
                    str = "";
                    break;
                case 0x56:
                    str = "";
                    break;
                case 0x60:
                    str = "Intel";
                    break;
                case 0x61:
                    str = "";
                    break;
                case 0x63:
                    str = "Realtek";
                    break;
                case 0x6D:
                    str = "1";
                    break;
                case 0x6F:
                    // Convert.ToByte throws if get_NewBios returns a value outside 0 to 255.
                    // Otherwise only bit 7 counts, so 0x80 to 0xFF give "1".
                    isNew = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    str = (isNew >> 7 == 1) ? "1" : "";
                    break;
                case 0x6E:
                    isNew = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Only bit 6 is kept, so 0x40 and 0x7F give "1" while 0xBF gives "".
                    isNew &= 0x40;
                    str = (isNew >> 6 == 1) ? "1" : "";
                    break;
            }
            return str;
        }

        /// <summary>
        /// Returns the display name for an item. Names come from WPF application resources through
        /// FindResource where a key is used, under the same LockMailBox, sMB and bAIO conditions
        /// that SystemInfor applies to those ids. FindResource throws when the key is missing, and
        /// the string cast throws if the resource is not a string.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string str = "";
            switch (info)
            {
                case 0x3:
                    str = (CPU.LockMailBox()) ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;
                case 0x6:
                    str = (sMB.Contains("Z3")) ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case 0x7:
                    str = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case 0x8:
                    str = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case 0xB:
                    str = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 0x10:
                    str = "DDR VREF";
                    break;
                case 0x15:
                    str = (sMB.Contains("Z3")) ? (string)Application.Current.FindResource("m_GT_V") : "";
                    break;

                //Fans
                case 0x3B:
                    str = "CPU fan 1";
                    break;
                case 0x3D:
                    str = (MOTHERBOARD_VARIABLE.bAIO) ? "" : "SYS fan 1";
                    break;

                //temps
                case 0x51:
                    str = "CPU core";
                    break;
                case 0x5D:
                    str = "CPU socket";
                    break;
                case 0x52:
                    str = (string)Application.Current.FindResource("m_SYS");
                    break;
                case 0x53:
                    str = "MOS";
                    break;
                // Any other id yields an empty string.
                default:
                    str = "";
                    break;

            }
            return str;
        }
    }
}
