/*
 * Overclocking backend for one mainboard model. It builds lookup tables that pair each selectable
 * voltage or ratio with the raw code used by a regulator register, a CPU mailbox or an SMBus
 * device, then reads current settings back from hardware and writes new ones. The constructor
 * fills the shared vt tables once. getVolCount turns those tables into display strings, getVol
 * maps a hardware reading to a table position, and setVol maps a chosen position back to a
 * hardware write, while getVolDefault, IsWarningLevel and getWarningLevel report default and
 * warning positions in the same tables. For the voltage items SystemInfor acts as the gate: an
 * empty string marks the item unsupported, so its table is not built and getVol and setVol skip
 * the hardware. Voltages are integers in hundred-thousandths of the shown value, so 120000
 * displays as 1.2000, and many branches test CPU_Real_Name for a family string, which changes the
 * register, table or label used for the same item.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace CommandCenter.MB.X99
{
    /// <summary>
    /// Board-specific overrides of the Mainboard hooks. The tables live in vt and the last readings
    /// live in the m_Vol*, m_RefVol*, m_VolOffset*, m_HWVol* and m_*SensorVolt fields, none of
    /// which are declared in this class. Any getter called without bHWAction therefore returns
    /// whatever the last hardware read left in its field.
    /// </summary>
    class MS7B05_2 : Mainboard
    {
        /// <summary>
        /// Warning limits in the same hundred-thousandths units as the voltage tables, so 230000 is
        /// 2.3 on screen. FSB is the exception: its bounds compare directly with base-clock table
        /// values. IsWarningLevel flags an entry at or above an _Upper value, and getWarningLevel
        /// looks for the table position of that limit. Every _Lower is 0 and is only used as an
        /// additive base, as in Vol1_Lower + 130000.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// IsWarningLevel warns when the base clock is above 103 or below 97, so 97 and 103
            /// themselves are not flagged; getWarningLevel uses the positions of exactly these two
            /// values as the range ends.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,
            /// <summary>
            /// The general VCCIN limit, used when Vol1 holds the SVID table that runs up to 304000.
            /// On the other family branch IsWarningLevel and getWarningLevel use 130000 instead.
            /// </summary>
            Vol1_Upper = 230000,
            Vol1_Lower = 0,

            Vol2_Upper = 130000,
            Vol2_Lower = 0,
            Vol3_Upper = 120000,
            Vol3_Lower = 0,
            Vol4_Upper = 120000,
            Vol4_Lower = 0,

            Vol5_Upper = 141000,
            Vol5_Lower = 0,
            Vol6_Upper = 141000,
            Vol6_Lower = 0,

            RefVol_Upper = 281000,
            RefVol_Lower = 0,
            RefVol2_Upper = 281000,
            RefVol2_Lower = 0,
            RefVol3_Upper = 65000,
            RefVol3_Lower = 0,
            RefVol4_Upper = 65000,
            RefVol4_Lower = 0,
            RefVol5_Upper = 120000,
            RefVol5_Lower = 0,
            RefVol6_Upper = 131000,
            RefVol6_Lower = 0,
            RefVol7_Upper = 131000,
            RefVol7_Lower = 0,
            RefVol8_Upper = 120000,
            RefVol8_Lower = 0,
            RefVol9_Upper = 131000,
            RefVol9_Lower = 0,
            RefVol10_Upper = 121000,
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

        /// <summary>
        /// Pairs of SMBus device address (_SLV) and register (_PORT) passed to
        /// Class_MSISMBService.ByteRead and ByteWrite. Several items share a device: REFVOL3 and
        /// REFVOL4 are registers 2 and 3 of the same address, REFVOL6, REFVOL7 and REFVOL9 share
        /// another, and VOL4_SLV equals REFVOL8_SLV.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            POWERGEN = 0x00,

            /// <summary>
            /// 0xE0 equals the literal 224 that buildCoreTable and buildSVIDTable read register
            /// 0x58 from. Changing this address without those literals would let the table step
            /// size and the decode scale come from different devices.
            /// </summary>
            VOL1_SLV = 0xE0,
            VOL1_PORT = 0xE3,
            VOL2_SLV = 0xFF,
            VOL2_PORT = 0xFF,
            VOL3_SLV = 0xFF,
            VOL3_PORT = 0xFF,
            VOL4_SLV = 0xEA,
            VOL4_PORT = 0xE4,

            /// <summary>
            /// 0x42 and 0x44 also appear as literals in getVol's pv3203.getVolReg calls. The read
            /// address and the write address for each of these two rails must therefore be changed
            /// together.
            /// </summary>
            VOL5_SLV = 0x42,
            VOL5_PORT = 0x01,
            VOL6_SLV = 0x44,
            VOL6_PORT = 0x01,

            REFVOL1_SLV = 0x2A,
            REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x03,
            REFVOL3_SLV = 0x26,
            REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x26,
            REFVOL4_PORT = 0x03,
            REFVOL5_SLV = 0xFF,
            REFVOL5_PORT = 0xFF,
            REFVOL6_SLV = 0x24,
            REFVOL6_PORT = 0x03,
            REFVOL7_SLV = 0x24,
            REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0xEA,
            REFVOL8_PORT = 0xE3,
            REFVOL9_SLV = 0x24,
            REFVOL9_PORT = 0x01,
            REFVOL10_SLV = 0x2A,
            REFVOL10_PORT = 0x01,
            VREF_C_SLV = 0x28,
            VREF_C_PORT = 0x01,
            VREF_D_SLV = 0x28,
            VREF_D_PORT = 0x02,

            CPU_PHASE = 0x8A,
            POWER_METER = 0xB4,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }

        List<int> VCCINToSMBVal = new List<int>(); //VCCIN to skylake msg value

        /// <summary>
        /// Filled by buidSVIDMailboxTable in step with vt.Vol1ToSMBVal. Entry k holds the voltage
        /// for mailbox code 1229 + k, from 120000 at code 1229 to 304000 at code 3112. getVol uses
        /// it to turn a getSVIDOffset code into a voltage before rounding and snapping.
        /// </summary>
        public List<long> VCCIN = new List<long>();


        /// <summary>
        /// Builds every table once, before any getVol, setVol or getVolCount call can index them.
        /// </summary>
        public MS7B05_2()
        {
            // Each integer 0..31 is cast to SYSTEMINFOR, logged by name and passed to buildTable.
            // The iterations run concurrently, so the order in which tables are built is not
            // fixed, and an integer that matches no case in buildTable adds nothing.
            Parallel.For(0, 32, i =>
                {
                    Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
                    buildTable(i);
                }
            );

            // Parallel.For returns only after every iteration has finished, so all tables are
            // complete by the time this flag is set.
            MOTHERBOARD_VARIABLE.TwoDRAMVol = true;
        }

        /// <summary>
        /// Delegates to hw_setnAutoFan4 in the Super I/O service; setAutoFanEnd returns the result
        /// of the matching hw_SetnAutoFanEnd4 call unchanged.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        /// <summary>
        /// CPU SENSOR 電壓
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            // Without bHWAction no hardware is touched and the cached m_CPUSensorVolt from the
            // last read is returned.
            if (bHWAction)
            {
                int timeoutcount = 0;

                // Up to seven reads while the result is zero or negative: timeoutcount runs 0..6
                // and the break fires after the seventh read, which leaves the last value in place
                // even if it is still not positive.
                do
                {
                    // The source depends on the CPU family string. On that family
                    // hw6_GetVINVoltage(12) is divided by 1000; otherwise hw_GetnVolt(0x80) is
                    // doubled and then divided by 1000, so a raw 600 gives 1.2.
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                        m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(12) / 1000f;
                    else
                        m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2f / 1000f;

                    if (timeoutcount > 5)
                        break;
                    timeoutcount++;
                } while (m_CPUSensorVolt <= 0f);

                //用這種方式讀取core 電壓
                if (m_CPUSensorVolt < 0.5f)
                {
                    // A result below 0.5, including one left at zero by the retries, is replaced
                    // by the value from MSR 0x198. The register half returned through eax is
                    // divided by 8192, so eax = 9830 gives about 1.2.
                    UInt32 value = 0;
                    UInt32 eax = 0;
                    value = Class_PELRAVELCommService.readMSR(0x198, ref eax);
                    m_CPUSensorVolt = (float)eax / (float)8192;
                }
            }

            return m_CPUSensorVolt;
        }

        /// <summary>
        /// 3.3V SENSOR 電壓
        /// </summary>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            // Uses the same seven-read retry as getCPUSensorVolt. The raw reading from channel
            // 0x83 is divided by 1000 and doubled, so 1650 becomes 3.3; without bHWAction the
            // cached value is returned.
            if (bHWAction)
            {
                int timeoutcount = 0;

                do
                {
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000f * 2f;

                    if (timeoutcount > 5)
                        break;
                    timeoutcount++;
                } while (m_33SensorVolt <= 0f);
            }

            return m_33SensorVolt;
        }

        /// <summary>
        /// 5V SENSOR 電壓
        /// </summary>
        public override float get5SensorVolt(bool bHWAction = false)
        {
            // Uses the same retry pattern on channel 0x81, with the reading divided by 1000 and
            // multiplied by 5, so a raw 1000 gives 5.0.
            if (bHWAction)
            {
                int timeoutcount = 0;

                do
                {
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / 1000f * 5f;

                    if (timeoutcount > 5)
                        break;
                    timeoutcount++;
                } while (m_5SensorVolt <= 0f);
            }

            return m_5SensorVolt;
        }

        /// <summary>
        /// 12V SENSOR 電壓
        /// </summary>
        public override float get12SensorVolt(bool bHWAction = false)
        {
            // Uses the same retry pattern on channel 0x84, with the reading divided by 1000 and
            // multiplied by 12, so a raw 1000 gives 12.0.
            if (bHWAction)
            {
                int timeoutcount = 0;

                do
                {
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000f * 12f;

                    if (timeoutcount > 5)
                        break;
                    timeoutcount++;
                } while (m_12SensorVolt <= 0f);
            }

            return m_12SensorVolt;
        }


        /// <summary>
        /// Computes a frequency from the base clock blck and a multiplier read from hardware, and
        /// passes the raw multiplier back through ratio. Each of the two branches reads a different
        /// place and uses one bit to choose between a 13333-per-step and a 10000-per-step scale.
        /// The final UInt32 conversion truncates the fraction.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            UInt32 Memory = 0;
            UInt32 Memory2 = 0;
            int temp;
            // For either family string tested here the multiplier comes from PCI configuration
            // reads. Bits 8–15 of the first read become the first argument of the second
            // readPCICFG call.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake"))
            {
                temp = 0;
                Memory = Class_PELRAVELCommService.readPCICFG(0, 2, 8, 204, false);
                temp = (int)((Memory & 0xFF00)) >> 8;
                Memory = Class_PELRAVELCommService.readPCICFG(temp, 1, 30, 152, true);
                // V is bits 8–11 and the ratio is the low six bits of the second read. With V == 0
                // the result is (ratio * 13333 + 5) * blck / 10000, so ratio 20 at blck 100 gives
                // 2666.65, truncated to 2666; any other V gives ratio * blck, which is 2000 for
                // the same inputs.
                int V = (int)((Memory & 0xF00)) >> 8;
                Memory = Memory & 0x3F;
                ratio = Memory;
                if (V == 0)
                    Memory = (UInt32)Convert.ToDouble((((Memory * 13333) + 5) * blck) / 10000);
                else
                    Memory = (uint)Convert.ToDouble(((Memory * 10000) * blck) / 10000);
            }
            else
            {
                // Otherwise two single bytes are read from physical address 0xFED15E00 and the
                // byte after it. Bit 4 of the first byte picks the scale, its low nibble is the
                // ratio reported through ratio, and the second byte is added to twice that nibble.
                Memory = (byte)Class_PELRAVELCommService.readMemory((uint)0xFED15E00);
                Memory2 = (byte)Class_PELRAVELCommService.readMemory((uint)(0xFED15E00 + 1));
                temp = (int)((Memory & 0x0010)) >> 4;
                Memory = Memory & 0x0F;
                ratio = Memory;
                // With bit 4 clear the result is ((nibble * 2 + second byte) * 13333 + 5) * blck /
                // 10000, so nibble 8, second byte 0 and blck 100 give 2133. With bit 4 set, 10000
                // replaces 13333 and the same inputs give 1600.
                if (temp == 0)
                    Memory = (UInt32)Convert.ToDouble(((((Memory * 2) + Memory2) * 13333) + 5) * blck / 10000);
                else
                    Memory = (uint)Convert.ToDouble(((((Memory * 2) + Memory2) * 10000) * blck) / 10000);

            }


            return (float)Memory;
        }

        /// <summary>
        /// Returns item Vol's current value divided by 100000 and reports its table position
        /// through pos1. With bHWAction the hardware is read and that item's cache field is
        /// refreshed; without it only the cached field is converted. A pos1 of -1 means the reading
        /// matched no table entry, and in the code-lookup cases the cache field then keeps its
        /// previous value.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float DefaultValue1 = 0f;
            byte value = 0x00;
            string test;
            List<string> csItem = new List<string>();
            string strTemp1 = "";
            bool bIsValidVol = false;

            // pos1 is reset first, so an unsupported item, an unknown Vol or a call without
            // bHWAction reports position 0.
            pos1 = 0;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.RingRatio:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.RingRatio) != "")
                        {
                            // An INI value under section VOL, key Ring, takes priority. Only when
                            // it is blank is the BIOS item Ring Ratio consulted, and a parse
                            // failure or an invalid BIOS item gives -1.
                            strTemp1 = read_INI.IniReadValue("VOL".ToString(), "Ring");
                            if (string.IsNullOrWhiteSpace(strTemp1))
                            {
                                strTemp1 = Class_MSIBIOSDataService.GetBIOS(ref csItem, "Ring Ratio", ref bIsValidVol);
                                if (bIsValidVol)
                                {
                                    try
                                    {
                                        DefaultValue1 = Class_LogMessage.StringToInt(strTemp1);
                                    }
                                    catch (Exception ex)
                                    {
                                        DefaultValue1 = -1;
                                    }
                                }
                                else
                                    DefaultValue1 = -1;
                            }
                            else
                                DefaultValue1 = Convert.ToInt16(strTemp1);
                            // IndexOf finds exact matches only. A value of -1 lands on the Auto
                            // entry of the ring table when the table has one; otherwise pos1
                            // becomes -1.
                            pos1 = vt.RingRatio.IndexOf(DefaultValue1);
                        }
                    }
                   
                    // This case returns the position, not the ratio, after the final division by
                    // 100000.
                    DefaultValue1 = pos1;
                    break;
                case (int)SYSTEMINFOR.VCCIN:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VCCIN) != "")
                        {
                            // The regulator value is rebuilt from three reads on VOL1_SLV: the
                            // code in VOL1_PORT, bit 7 of register 0xE5 as a half step, and bit 1
                            // of register 0x58 as the scale. This is the inverse of the VCCIN
                            // encoding in setVol, and the same scale bit sets the Vol1 step size
                            // in buildCoreTable and buildSVIDTable.
                            value = (byte)(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT));

                            byte value2 = (byte)(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5));

                            byte a2 = (byte)((byte)(value2 & (1 << 7)) >> 7);

                            byte _4bits33 = (byte)(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x58));

                            _4bits33 = (byte)((byte)(_4bits33 & (1 << 1)) >> 1);

                            // With the scale bit clear the value is (code * 10 + half * 5) * 100,
                            // so code 120 with the half bit set gives 120500. With the scale bit
                            // set both terms double, and the same inputs give 241000.
                            if (_4bits33 == 0)
                                m_Vol1 = (value * 10 + a2 * 5) * 100;
                            else
                                m_Vol1 = (value * 20 + a2 * 10) * 100;

                            // A zero reading is replaced. On the family tested here it becomes
                            // 190000, which the next block treats as the cue to read the CPU
                            // mailbox instead; otherwise it becomes -1, the value buildCoreTable
                            // places at Vol1[0] as its Auto entry.
                            m_Vol1 = m_Vol1 == 0 ? MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 190000 : -1 : m_Vol1;



                            // Snaps the reading to the Vol1 entry that comes first when the table
                            // is ordered by GetVoltageDiscount against the reading, and takes that
                            // entry's index. First needs at least one entry, so Vol1 must already
                            // be built.
                            pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());

                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            {
                                m_Vol1 = vt.Vol1[pos1];
                            }

                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            {
                                // On that family, 190000 means the voltage comes from the mailbox.
                                // getSVIDOffset returns a code clamped to 1229..3112, its position
                                // in Vol1ToSMBVal indexes the VCCIN list, and the result is
                                // rounded up to the step size. For example, code 1843 is position
                                // 614 and gives 120000 + 614 * 184000 / 1883 = 179997, which
                                // rounds up to 180000.
                                if (m_Vol1 == 190000)
                                {
                                    //offset
                                    m_Vol1 = getSVIDOffset();
                                    pos1 = vt.Vol1ToSMBVal.IndexOf((int)m_Vol1);//linear search for ratio index
                                    if (pos1 >= 0 && pos1 < VCCIN.Count())
                                    {
                                        m_Vol1 = VCCIN[pos1];
                                    }

                                    // The rounding step follows the same scale bit as the table
                                    // (500 or 1000), so the value lies on a Vol1 grid point before
                                    // the final snap.
                                    if (_4bits33 == 0)
                                    {
                                        m_Vol1 = (int)(Math.Ceiling(m_Vol1 / 500.0) * 500);
                                    }
                                    else
                                    {
                                        m_Vol1 = (int)(Math.Ceiling(m_Vol1 / 1000.0) * 1000);
                                    }


                                    // 120000 is the voltage of the lowest code, 1229. It is
                                    // reported as 190000 before the second snap, so it maps to the
                                    // same position as the zero-reading case.
                                    if (m_Vol1 == 120000)
                                        m_Vol1 = 190000;

                                    pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());

                                    if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                    {
                                        m_Vol1 = vt.Vol1[pos1];
                                    }

                                }
                            }

                        }
                    }
                    
                    DefaultValue1 = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.VSLECT:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VSLECT) != "")
                        {

                            // getVCoreOffset already returns table units, or -1 for a zero code,
                            // so the value only needs snapping to Vol2. Mailbox code 1229 becomes
                            // 120000, which sits at Vol2 position 401 behind the Auto entry.
                            m_Vol2 = getVCoreOffset();

                            pos1 = vt.Vol2.IndexOf((int)vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());

                            if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            {
                                m_Vol2 = vt.Vol2[pos1];
                            }
                        }
                    }
                    DefaultValue1 = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.VRING:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VRING) != "")
                        {

                            // Same snapping as VSLECT, applied to the value from getRingOffset
                            // against Vol3, which has the same Auto-then-80000..210000 layout.
                            m_Vol3 = getRingOffset();

                            pos1 = vt.Vol3.IndexOf((int)vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());

                            if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                            {
                                m_Vol3 = vt.Vol3[pos1];
                            }
                        }
                    }
                    DefaultValue1 = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.VIO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VIO) != "")
                        {
                            // Same three-register decoding as VCCIN but on VOL4_SLV. The half step
                            // comes from bit 6 of 0xE5 and the scale from bit 0 of 0x58, the bit
                            // that buildVolTable4 also uses for the Vol4 step size.
                            value = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT);

                            byte value2 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0xE5);

                            byte a3 = (byte)((byte)(value2 & (1 << 6)) >> 6);

                            byte _4bit33 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x58);

                            _4bit33 = (byte)(_4bit33 & (1 << 0));

                            if (_4bit33 == 0)
                                m_Vol4 = (value * 10 + a3 * 5) * 100;
                            else
                                m_Vol4 = (value * 20 + a3 * 10) * 100;

                            // Zero maps to -1, the Auto entry at Vol4[0]. Any other value gets a
                            // fixed 2000 added on the family tested here, or 1000 otherwise, and
                            // setVol subtracts the same amount. Off that family, code 100 without
                            // the half bit reads as 100000 + 1000 = 101000.
                            if (m_Vol4 == 0)
                            {
                                m_Vol4 = -1;
                            }
                            else
                            {
                                m_Vol4 += MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 2000 : 1000;
                            }


                            pos1 = vt.Vol4.IndexOf((int)vt.Vol4.OrderBy(p => GetVoltageDiscount(m_Vol4, p)).First());

                            if (pos1 >= 0 && pos1 < vt.Vol4.Count)
                            {
                                m_Vol4 = vt.Vol4[pos1];
                            }
                        }
                    }
                    
                    DefaultValue1 = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.VCCGT:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VCCGT) != "")
                        {
                            // The pv3203 register value is multiplied by 100 into table units and
                            // snapped to Vol5. Because pos1 is searched for with the snapped entry
                            // itself, it is a valid position whenever Vol5 has entries.
                            m_Vol5 = pv3203.getVolReg(0x42) * 100;
                            m_Vol5 = vt.Vol5.OrderBy(p => GetVoltageDiscount(m_Vol5, p)).First();
                            pos1 = vt.Vol5.IndexOf(m_Vol5);
                        }
                    }
                  
                    DefaultValue1 = m_Vol5;
                    break;

                case (int)SYSTEMINFOR.CPU_VCCSA_VOLT:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_VCCSA_VOLT) != "")
                        {
                            // Same as VCCGT, using register 0x44 and the Vol6 table.
                            m_Vol6 = pv3203.getVolReg(0x44) * 100;
                            m_Vol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount(m_Vol6, p)).First();
                            pos1 = vt.Vol6.IndexOf(m_Vol6);
                        }
                    }

                    DefaultValue1 = m_Vol6;
                    break;

                case (int)SYSTEMINFOR.DDR_REF:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DDR_REF) != "")
                        {
                            // The raw code is looked up in DDRRefToSMBVal, which runs in parallel
                            // with DDRRef. Codes 128 and 255 are not in that list, so such a
                            // reading leaves pos1 at -1 and m_RefVol1 unchanged.
                            value = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            pos1 = vt.DDRRefToSMBVal.IndexOf((byte)value);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            {
                                m_RefVol1 = vt.DDRRef[pos1];
                            }
                        }
                    }
                   
                    DefaultValue1 = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.DDR_REF_2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DDR_REF_2) != "")
                        {
                            // Same reverse lookup for the second device, through DDRRef2ToSMBVal,
                            // whose layout matches DDRRef.
                            value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf((byte)value);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            {
                                m_RefVol2 = vt.DDRRef2[pos1];
                            }
                        }
                    }
                    
                    DefaultValue1 = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.VDDQ1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VDDQ1) != "")
                        {
                            // The register read depends on the family string: VREF_C on the tested
                            // family, REFVOL3 otherwise. Both decode through DDRRef3, where codes
                            // 96 down to 0 give 12000..60000 and codes 129..255 give
                            // 60500..123500, so codes 97..128 are not found.
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VREF_C_SLV, (int)DEVICE_SLAVE_ADDRESS.VREF_C_PORT));
                            else
                                value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                            pos1 = vt.DDRRef3ToSMBVal.IndexOf((byte)value);
                            if (pos1 >= 0 && pos1 < vt.DDRRef3.Count())
                            {
                                m_RefVol3 = vt.DDRRef3[pos1];
                            }
                        }
                    }
                    DefaultValue1 = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.VDDQ2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VDDQ2) != "")
                        {
                            // Mirrors VDDQ1, using VREF_D or REFVOL4 and the DDRRef4 table, which
                            // has the same layout as DDRRef3.
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VREF_D_SLV, (int)DEVICE_SLAVE_ADDRESS.VREF_D_PORT));
                            else
                                value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                            pos1 = vt.DDRRef4ToSMBVal.IndexOf((byte)value);
                            if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            {
                                m_RefVol4 = vt.DDRRef4[pos1];
                            }
                        }
                    }
                    DefaultValue1 = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.VTTDDR:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VTTDDR) != "")
                        {
                            // The value from getGTOffset is snapped to DDRRef5, which has the same
                            // Auto-then-80000..210000 step-100 layout as Vol2.
                            m_RefVol5 = getGTOffset();

                            pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());

                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            {
                                m_RefVol5 = vt.DDRRef5[pos1];
                            }
                        }
                    }

                    DefaultValue1 = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.VCCPLL_2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VCCPLL_2) != "")
                        {
                            // As in VDDQ1 the register depends on the family, but this test uses a
                            // different family string. The code is decoded through DDRRef6, whose
                            // layout buildRefVolTable6 chooses with the same test.
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                                value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VREF_C_SLV, (int)DEVICE_SLAVE_ADDRESS.VREF_C_PORT));
                            else
                                value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf((byte)value);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            {
                                m_RefVol6 = vt.DDRRef6[pos1];
                            }
                        }
                    }
                    DefaultValue1 = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.VCCPLL_3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VCCPLL_3) != "")
                        {
                            // Mirrors VCCPLL_2, using VREF_D or REFVOL7 and DDRRef7.
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                                value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VREF_D_SLV, (int)DEVICE_SLAVE_ADDRESS.VREF_D_PORT));
                            else
                                value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf((byte)value);
                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            {
                                m_RefVol7 = vt.DDRRef7[pos1];
                            }
                        }
                    }
                    DefaultValue1 = m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.VCCSA_2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VCCSA_2) != "")
                        {
                            // Same decoding as VCCIN but on REFVOL8_SLV, with the half step in bit
                            // 7 of 0xE5 and the scale in bit 1 of 0x58. The scale bit is compared
                            // unshifted, so only zero versus non-zero matters, matching
                            // buildRefVolTable8.
                            value = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT);

                            byte value2 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0xE5);

                            byte a3 = (byte)((byte)(value2 & (1 << 7)) >> 7);

                            byte _4bit33 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0x58);

                            _4bit33 = (byte)(_4bit33 & (1 << 1));

                            if (_4bit33 == 0)
                                m_RefVol8 = (value * 10 + a3 * 5) * 100;
                            else
                                m_RefVol8 = (value * 20 + a3 * 10) * 100;

                            // Zero maps to -1, the Auto entry at DDRRef8[0]. Any other value gets
                            // 5000 added on the family tested here, or 3000 otherwise; setVol
                            // removes the same amount.
                            if (m_RefVol8 == 0)
                            {
                                m_RefVol8 = -1;
                            }
                            else
                            {
                                m_RefVol8 += MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 5000 : 3000;
                            }

                            pos1 = vt.DDRRef8.IndexOf((int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount(m_RefVol8, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            {
                                m_RefVol8 = vt.DDRRef8[pos1];
                            }
                        }
                    }
                    DefaultValue1 = m_RefVol8;
                    break;
                case (int)SYSTEMINFOR.DDR_RTT_WR:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DDR_RTT_WR) != "")
                        {
                            // Reverse lookup through DDRRef9ToSMBVal, whose codes are 168 down to
                            // 129 and 0..100.
                            value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                            pos1 = vt.DDRRef9ToSMBVal.IndexOf((byte)value);
                            if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            {
                                m_RefVol9 = vt.DDRRef9[pos1];
                            }
                        }
                    }
                    DefaultValue1 = m_RefVol9;
                    break;

                case (int)SYSTEMINFOR.DDR_IOVOLT:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DDR_IOVOLT) != "")
                        {
                            value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));

                            // A zero code is read as 128, because 0 is absent from
                            // DDRRef10ToSMBVal. Code 128 is the first code of the upper segment
                            // (value 100000) and is also the default that getVolDefault reports.
                            if (value == 0)
                                value = 128;

                            pos1 = vt.DDRRef10ToSMBVal.IndexOf((byte)value);
                            if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            {
                                m_RefVol10 = vt.DDRRef10[pos1];
                            }
                        }
                    }
                    DefaultValue1 = m_RefVol10;
                    break;
                case (int)SYSTEMINFOR.INTEL_CORE_IA:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.INTEL_CORE_IA) != "")
                        {
                            // Offsets come from getVolOffset with a plane number: 0 here, 2 for
                            // INTEL_VCC_GT, 1 for VCCSA, and 3, 4 and 5 for the remaining cases.
                            // They are matched exactly rather than snapped, so a value off the
                            // table's 100-unit grid leaves pos1 at -1.
                            m_VolOffset1 = getVolOffset(0);
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }
                    }
                   
                    DefaultValue1 = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.INTEL_VCC_GT:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.INTEL_VCC_GT) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                    }
                   
                    DefaultValue1 = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.VCCSA:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VCCSA) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                    }
                    
                    DefaultValue1 = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.INTEL_VCC_OTHER:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.INTEL_VCC_OTHER) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                    }
                    
                    DefaultValue1 = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLT1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLT1) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                    }

                    DefaultValue1 = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLT2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLT2) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                    }

                    DefaultValue1 = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.SENSOR_CPU_VOLT:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SENSOR_CPU_VOLT) != "")
                        {

                            // Sensor cases store the raw reading. Multiplying by 100 here and
                            // dividing by 100000 at the exit gives reading / 1000, so
                            // hw_GetnVolt(0x80) = 600, doubled to 1200, returns 1.2. This case
                            // reads once, without the retry loop used below.
                            m_HWVol1 = (Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2);
                        }
                    }
                   
                    DefaultValue1 = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.SENSOR_VIN10_VOLT:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SENSOR_VIN10_VOLT) != "")
                        {
                            // Retries up to seven reads while the reading is not positive, as in
                            // getCPUSensorVolt, and keeps the last reading if every attempt fails.
                            int timeoutcount = 0;
                            do
                            {
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(13);
                                if (timeoutcount > 5)
                                    break;
                                timeoutcount++;
                            } while (m_HWVol2 <= 0f);
                        }
                    }
                   
                    DefaultValue1 = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.SENSOR_VIN13_VOLT:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SENSOR_VIN13_VOLT) != "")
                        {
                            int timeoutcount = 0;
                            do
                            {
                                // Channel 0x8d doubled, with the same retry; channel 0x8c in the
                                // next case follows the same pattern.
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2;
                                if (timeoutcount > 5)
                                    break;
                                timeoutcount++;
                            } while (m_HWVol3 <= 0f);
                        }
                    }
                   
                    DefaultValue1 = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.SENSOR_VIN11_VOLT:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SENSOR_VIN11_VOLT) != "")
                        {
                            int timeoutcount = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c) * 2;
                                if (timeoutcount > 5)
                                    break;
                                timeoutcount++;
                            } while (m_HWVol4 <= 0f);
                        }
                    }
                  
                    DefaultValue1 = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.SENSOR_VIN14_VOLT:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SENSOR_VIN14_VOLT) != "")
                        {
                            int timeoutcount = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(14);
                                if (timeoutcount > 5)
                                    break;
                                timeoutcount++;
                            } while (m_HWVol5 <= 0f);
                        }
                    }
                    DefaultValue1 = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.SENSOR_VIN12_VOLT:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SENSOR_VIN12_VOLT) != "")
                        {
                            int timeoutcount = 0;
                            do
                            {
                                // The reading from hw6_GetVINVoltage(10) is halved before the
                                // usual division by 1000.
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(10) / 2f;
                                if (timeoutcount > 5)
                                    break;
                                timeoutcount++;
                            } while (m_HWVol6 <= 0f);
                        }
                    }
                   
                    DefaultValue1 = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.SENSOR_5V_VOLT:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SENSOR_5V_VOLT) != "")
                        {
                            int timeoutcount = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (timeoutcount > 5)
                                    break;
                                timeoutcount++;
                            } while (m_HWVol7 <= 0f);
                        }
                    }
                   
                    // This case is scaled by 100000 instead of 100, so the raw reading comes back
                    // unchanged after the final division.
                    DefaultValue1 = m_HWVol7 * 100000;
                    break;
            }

            // The shared exit divides by 100000, turning table units into shown units, so 120000
            // becomes 1.2. An unknown Vol returns 0.
            return DefaultValue1 / 100000;
        }

        /// <summary>
        /// Returns the table position of each item's default setting, or -1 when the default is not
        /// in the table or the item has no case here. Where a table starts with an Auto entry (a
        /// negative first value) the default is replaced by -1, so the result is position 0.
        /// Reading [0] requires that table to have been built.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double test2 = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RingRatio:
                    test2 = 0;
                    break;
                // The default is the position of the minimum non-turbo ratio in Multiplier, using
                // the min value filled in by getCPUMaxMinNonTurboRatio.
                case (int)SYSTEMINFOR.CPURatio:
                    int min = 0;
                    int max = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref min, ref max);
                    test2 = vt.Multiplier.IndexOf(min);
                    break; 
                // Reads the current value at physical address 0xFED15998 and returns its position
                // in GPURatio, or -1 if it is absent. When the item is unsupported the result
                // stays -1.
                case (int)SYSTEMINFOR.GPU_MAX:
                    if (SystemInfor((int)SYSTEMINFOR.GPU_MAX) != "")
                    {
                        int temp = 0;
                        temp = Class_PELRAVELCommService.readMemory((uint)0xFED15998);
                        test2 = Convert.ToDouble(vt.GPURatio.IndexOf(temp));
                    }
                    break;
                // On the family that builds the core table, Vol1[0] is -1, so the result is 0
                // (Auto) whatever vcc was. The SVID table starts at 120000 with no Auto entry, so
                // there 190000 is position 140 at step 500 or 70 at step 1000.
                case (int)SYSTEMINFOR.VCCIN:
                    long vcc = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? 120000 : 190000;
                    if (vt.Vol1[0] < 0)
                        vcc = -1;
                    test2 = vt.Vol1.IndexOf(vcc);
                    break;
                case (int)SYSTEMINFOR.VSLECT:
                    // Vol2, Vol3, Vol4, DDRRef5 and DDRRef8 all begin with -1, so these cases
                    // return position 0, the Auto entry, once the table exists.
                    long vcore = 120000;
                    if (vt.Vol2[0] < 0)
                        vcore = -1;
                    test2 = vt.Vol2.IndexOf(vcore);
                    break;
                case (int)SYSTEMINFOR.VRING:
                    long ring = (int)VOLTAGE_THRESHOLD.Vol3_Upper;
                    if (vt.Vol3[0] < 0)
                        ring = -1;
                    test2 = vt.Vol3.IndexOf(ring);
                    break;
                case (int)SYSTEMINFOR.VIO:
                    long io = 100000;
                    if (vt.Vol4[0] < 0)
                        io = -1;
                    test2 = vt.Vol4.IndexOf(io);
                    break;
                // Vol5 starts at 60000 with no Auto entry and steps by 1000, so 120000 is position
                // 60; the same applies to Vol6 in the next case.
                case (int)SYSTEMINFOR.VCCGT:
                    long vccgt = 120000;
                    if (vt.Vol5[0] < 0)
                        vccgt = -1;
                    test2 = vt.Vol5.IndexOf(vccgt);
                    break;
                case (int)SYSTEMINFOR.CPU_VCCSA_VOLT:
                    long vccsa = 120000;
                    if (vt.Vol6[0] < 0)
                        vccsa = -1;
                    test2 = vt.Vol6.IndexOf(vccsa);
                    break;
                // Code-based tables default to the position of raw code 0, which sits right after
                // the first segment. That is position 126 (value 250000) in DDRRef and DDRRef2,
                // and position 96 (value 60000) in DDRRef3 and DDRRef4.
                case (int)SYSTEMINFOR.DDR_REF:
                    test2 = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DDR_REF_2:
                    test2 = vt.DDRRef2ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VDDQ1:
                    test2 = vt.DDRRef3ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VDDQ2:
                    test2 = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.VTTDDR:
                    long vttddr = 100000;
                    if (vt.DDRRef5[0] < 0)
                        vttddr = -1;
                    test2 = vt.DDRRef5.IndexOf(vttddr);
                    break;
                // In DDRRef6, code 0 is position 96 (60000) with the VREF layout and 40 (100000)
                // with the other layout. DDRRef7 gives 96 or 60 (120000), and DDRRef9 gives 40
                // (100000).
                case (int)SYSTEMINFOR.VCCPLL_2:
                    test2 = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VCCPLL_3:
                    test2 = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VCCSA_2:
                    long vccsa2 = 85000;
                    if (vt.DDRRef8[0] < 0)
                        vccsa2 = -1;
                    test2 = vt.DDRRef8.IndexOf(vccsa2);
                    break;
                case (int)SYSTEMINFOR.DDR_RTT_WR:
                    test2 = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                // Code 128 opens the upper DDRRef10 segment at position 40, value 100000, which
                // matches the substitution getVol makes for a zero code.
                case (int)SYSTEMINFOR.DDR_IOVOLT:
                    test2 = vt.DDRRef10ToSMBVal.IndexOf(128);
                    break;
                // Each offset case returns the position of value 0, and every offset table starts
                // at 0, so the result is position 0 once the table is built.
                case (int)SYSTEMINFOR.INTEL_CORE_IA:
                    test2 = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.INTEL_VCC_GT:
                    test2 = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VCCSA:
                    test2 = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.INTEL_VCC_OTHER:
                    test2 = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLT1:
                    test2 = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLT2:
                    test2 = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return test2;
        }




        /// <summary>
        /// Fills csItem with one display string per table entry, in table order, so a list position
        /// equals the table position used by getVol and setVol; the return value is the entry
        /// count. Entries of -1 show the m_Auto resource, ratios use one decimal place, and
        /// voltages are divided by 100000 and shown with four decimals, so 120000 shows as 1.2000.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // The list is cleared first, so Insert at index i on the growing list behaves like
            // Add, and items with no case return 0 with csItem empty.
            csItem.Clear();
            int num = 0;
            String str;
            switch (Vol)
            {
                //倍頻
                case (int)SYSTEMINFOR.GPU_MAX:
                    num = vt.GPURatio.Count();
                    for (int i = 0; i < num; i++)
                    {
                        str = String.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, str);
                    }
                    break;
                //倍頻
                case (int)SYSTEMINFOR.RingRatio:
                    num = vt.RingRatio.Count();
                    for (int i = 0; i < num; i++)
                    {
                        // The -1 entry of the ring table is shown with the localized m_Auto string
                        // instead of a number.
                        if (vt.RingRatio[i] == -1)
                            str = (String)Application.Current.FindResource("m_Auto");
                        else
                            str = String.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, str);
                    }
                    break;
                //倍頻
                case (int)SYSTEMINFOR.CPURatio:
                    num = vt.Multiplier.Count();
                    for (int i = 0; i < num; i++)
                    {
                        str = String.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.BIOS_BCLK_RATIO:
                    num = vt.FSB.Count();
                    for (int i = 0; i < num; i++)
                    {
                        str = String.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, str);
                    }
                    break;
                // Voltage tables show -1 as m_Auto and every other entry divided by 100000, so
                // Vol1 entry 190000 reads 1.9000.
                case (int)SYSTEMINFOR.VCCIN:
                    num = vt.Vol1.Count();
                    for (int i = 0; i < num; i++)
                    {
                        if (vt.Vol1[i] == -1)
                            str = string.Format((String)Application.Current.FindResource("m_Auto"));
                        else
                            str = String.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.VSLECT:
                    num = vt.Vol2.Count();
                    for (int i = 0; i < num; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            str = string.Format((String)Application.Current.FindResource("m_Auto"));
                        else
                            str = String.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.VRING:
                    num = vt.Vol3.Count();
                    for (int i = 0; i < num; i++)
                    {
                        if (vt.Vol3[i] == -1)
                            str = string.Format((String)Application.Current.FindResource("m_Auto"), vt.Vol3[i] / 100000.0);
                        else
                            str = String.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.VIO:
                    num = vt.Vol4.Count();
                    for (int i = 0; i < num; i++)
                    {
                        if (vt.Vol4[i] == -1)
                            str = string.Format((String)Application.Current.FindResource("m_Auto"));
                        else
                            str = String.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.VCCGT:
                    num = vt.Vol5.Count();
                    for (int i = 0; i < num; i++)
                    {
                        if (vt.Vol5[i] == -1)
                            str = String.Format((String)Application.Current.FindResource("m_Auto"), vt.Vol5[i] / 100000.0);
                        else
                            str = String.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_VCCSA_VOLT:
                    num = vt.Vol6.Count();
                    for (int i = 0; i < num; i++)
                    {
                        if (vt.Vol6[i] == -1)
                            str = String.Format((String)Application.Current.FindResource("m_Auto"), vt.Vol6[i] / 100000.0);
                        else
                            str = String.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_REF:
                    num = vt.DDRRef.Count();
                    for (int i = 0; i < num; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_REF_2:
                    num = vt.DDRRef2.Count();
                    for (int i = 0; i < num; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.DDRRef2[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.VDDQ1:
                    num = vt.DDRRef3.Count();
                    for (int i = 0; i < num; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.DDRRef3[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.VDDQ2:
                    num = vt.DDRRef4.Count();
                    for (int i = 0; i < num; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.DDRRef4[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.VTTDDR:
                    num = vt.DDRRef5.Count();
                    for (int i = 0; i < num; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            str = string.Format((String)Application.Current.FindResource("m_Auto"), vt.DDRRef5[i] / 100000.0);
                        else
                            str = String.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.VCCPLL_2:
                    num = vt.DDRRef6.Count();
                    for (int i = 0; i < num; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.DDRRef6[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.VCCPLL_3:
                    num = vt.DDRRef7.Count();
                    for (int i = 0; i < num; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.DDRRef7[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.VCCSA_2:
                    num = vt.DDRRef8.Count();
                    for (int i = 0; i < num; i++)
                    {
                        if (vt.DDRRef8[i] == -1)
                            str = string.Format((String)Application.Current.FindResource("m_Auto"), vt.DDRRef8[i] / 100000.0);
                        else
                            str = String.Format("{0:0.0000}", vt.DDRRef8[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_RTT_WR:
                    num = vt.DDRRef9.Count();
                    for (int i = 0; i < num; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.DDRRef9[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_IOVOLT:
                    num = vt.DDRRef10.Count();
                    for (int i = 0; i < num; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.DDRRef10[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.INTEL_CORE_IA:
                    num = vt.VolOffset1.Count();
                    for (int i = 0; i < num; i++)
                    {
                        // Offset entries go through the same division, so offset 5000 displays as
                        // 0.0500.
                        str = String.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.INTEL_VCC_GT:
                    num = vt.VolOffset1.Count();
                    for (int i = 0; i < num; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.VCCSA:
                    num = vt.VolOffset1.Count();
                    for (int i = 0; i < num; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.INTEL_VCC_OTHER:
                    num = vt.VolOffset1.Count();
                    for (int i = 0; i < num; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLT1:
                    num = vt.VolOffset1.Count();
                    for (int i = 0; i < num; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLT2:
                    num = vt.VolOffset1.Count();
                    for (int i = 0; i < num; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, str);
                    }
                    break;

                //風扇閥值
                case (int)SYSTEMINFOR.CPU_Fan_Speed_1:
                    {
                        // Fan lists are copied into csItem, but num is not set for them, so the
                        // return value stays 0 in these cases.
                        for (int i = 0; i < csFanThreshold.Count(); i++)
                            csItem.Insert(i, csFanThreshold[i]);
                    }
                    break;
                //風扇控制
                case (int)SYSTEMINFOR.CPUFan1_Min_Duty:
                case (int)SYSTEMINFOR.PUMP_Min_Duty_1:
                case (int)SYSTEMINFOR.SYSTEM_Min_Duty_1:
                case (int)SYSTEMINFOR.SYSTEM_Min_Duty_2:
                case (int)SYSTEMINFOR.SYSTEM_Min_Duty_3:
                case (int)SYSTEMINFOR.SYSTEM_Min_Duty_4:
                    {
                        for (int i = 0; i < csFanCtl.Count(); i++)
                            csItem.Insert(i, csFanCtl[i]);
                    }
                    break;

            }
            // num equals csItem.Count for every table-based case above.
            return num;
        }



        //--------------------------------------------------------------BUILD VOLTAGE TABLE------------------------------------------------------------//

        public override long getSVIDOffset()
        {
            //裡面的數值單位同Vcore都是V
            long ans = 0;
            // Reads mailbox command 0x12. Codes below 1229, including a code left at 0, become
            // 1843, and codes above 3112 are capped at 3112, so the result always lies within
            // buidSVIDMailboxTable's 1229..3112 range.
            int SVIDoffset = 0;
            Class_MSICPUService.getMailBoxData(0x12, 0, ref SVIDoffset);
            ans = SVIDoffset < 1229 ? 1843 : SVIDoffset > 3112 ? 3112 : SVIDoffset;
            return ans;
        }


        public override long getVCoreOffset()
        {
            //裡面的數值單位同Vcore都是V
            long ans = 0;
            // Reads mailbox command 0x10. Zero becomes -1, the Auto entry; other codes are clamped
            // to 819..1843, converted to code / 1024 * 1000 with rounding, and multiplied by 100
            // into table units. Code 1229 gives 1.2002, then (12001.95 + 5) / 10 = 1200, then
            // 120000; the clamp limits give 80000 and 180000.
            int VCOREoffset = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0, ref VCOREoffset);
            ans = VCOREoffset == 0 ? -1 : VCOREoffset < 819 ? 819 : VCOREoffset > 1843 ? 1843 : VCOREoffset;
            if (ans >= 0)
            {
                // Adding 5 before dividing by 10 rounds the four-decimal value to three decimals,
                // which is the inverse of the rounding in setVol1.
                double temp1 = Convert.ToDouble(ans) / 1024;
                ans = (int)(((temp1 * 10000) + 5) / 10);
            }
            return ans >= 0 ? ans * 100 : ans;
        }
        /// <summary>
        /// Returns true when the table entry at pos is at or above the item's upper limit, or
        /// outside 97..103 for the base clock. pos must be a valid index into that item's table,
        /// and items with no case, such as RingRatio, never warn.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool ans = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.RingRatio:
                    break;
                case (int)SYSTEMINFOR.BIOS_BCLK_RATIO:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        ans = true;
                    break;
                case (int)SYSTEMINFOR.VCCIN:
                    // The limit is 130000 on the family that builds the core table and 230000 with
                    // the SVID table, which runs up to 304000.
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                    {
                        if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Lower + 130000)
                            ans = true;
                    }
                    else
                    {
                        if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                            ans = true;
                    }
                    break;
                case (int)SYSTEMINFOR.VSLECT:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        ans = true;
                    break;
                case (int)SYSTEMINFOR.VRING:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        ans = true;
                    break;
                case (int)SYSTEMINFOR.VIO:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        ans = true;
                    break;
                case (int)SYSTEMINFOR.VCCGT:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        ans = true;
                    break;
                case (int)SYSTEMINFOR.CPU_VCCSA_VOLT:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        ans = true;
                    break;
                case (int)SYSTEMINFOR.DDR_REF:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        ans = true;
                    break;
                case (int)SYSTEMINFOR.DDR_REF_2:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        ans = true;
                    break;
                case (int)SYSTEMINFOR.VDDQ1:
                    if (vt.DDRRef3[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        ans = true;
                    break;
                case (int)SYSTEMINFOR.VDDQ2:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        ans = true;
                    break;
                case (int)SYSTEMINFOR.VTTDDR:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        ans = true;
                    break;
                // The limit follows the table layout that buildRefVolTable6 picks with the same
                // test: 65000 for the VREF-style table that reaches 123500, and 131000 for the
                // table that reaches 227000.
                case (int)SYSTEMINFOR.VCCPLL_2:
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                    {
                        if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Lower + 65000)
                            ans = true;
                    }
                    else
                    {
                        if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Lower + 131000)
                            ans = true;
                    }
                    break;
 
                case (int)SYSTEMINFOR.VCCPLL_3:
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                    {
                        if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Lower + 65000)
                            ans = true;
                    }
                    else
                    {
                        if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Lower + 131000)
                            ans = true;
                    }
                    break;
                case (int)SYSTEMINFOR.VCCSA_2:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        ans = true;
                    break;
                case (int)SYSTEMINFOR.DDR_RTT_WR:
                    if (vt.DDRRef9[pos] >= (int)VOLTAGE_THRESHOLD.RefVol9_Upper)
                        ans = true;
                    break;
                case (int)SYSTEMINFOR.DDR_IOVOLT:
                    if (vt.DDRRef10[pos] >= (int)VOLTAGE_THRESHOLD.RefVol10_Upper)
                        ans = true;
                    break;
                case (int)SYSTEMINFOR.INTEL_CORE_IA:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        ans = true;
                    break;
                case (int)SYSTEMINFOR.INTEL_VCC_GT:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        ans = true;
                    break;
                case (int)SYSTEMINFOR.VCCSA:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        ans = true;
                    break;
                case (int)SYSTEMINFOR.INTEL_VCC_OTHER:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        ans = true;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLT1:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        ans = true;
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLT2:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        ans = true;
                    break;
            }
            return ans;
        }

        /// <summary>
        /// Sets maxIndex to the table position found for the item's upper limit, and minIndex to 0
        /// for every voltage item, since all lower limits are 0. RingRatio and unknown items leave
        /// both values untouched. The search orders the table by GetVoltageDiscount against the
        /// limit and takes the first entry.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string strVal;
            int index;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.RingRatio:
                    break;
                case (int)SYSTEMINFOR.BIOS_BCLK_RATIO:
                    // Exact positions of 97 and 103 in FSB, falling back to the first and last
                    // entries when either value is missing.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.VCCIN:
                    {
                        int upper, lower;
                        // The upper limit matches IsWarningLevel. 230000 itself sits at SVID-table
                        // position 220 at step 500 or 110 at step 1000; 130000 sits at core-table
                        // position 141 or 71, because Auto occupies position 0.
                        upper = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (int)VOLTAGE_THRESHOLD.Vol1_Lower + 130000 : (int)VOLTAGE_THRESHOLD.Vol1_Upper;
                        lower = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (int)VOLTAGE_THRESHOLD.Vol1_Lower : (int)VOLTAGE_THRESHOLD.Vol1_Lower;

                        if (upper == 999999)
                            maxIndex = 0;
                        else
                        {
                            strVal = (vt.Vol1.OrderBy(p => GetVoltageDiscount(upper, p)).First()).ToString();
                            index = (int)Convert.ToDouble(strVal);
                            if (vt.Vol1.IndexOf(index) > -1)
                                maxIndex = vt.Vol1.IndexOf(index);
                            else
                                maxIndex = 0;
                        }

                        if (lower == 0)
                            minIndex = 0;
                        else
                        {
                            index = (int)(vt.Vol1.OrderBy(p => GetVoltageDiscount(lower, p)).First());
                            if (vt.Vol1.IndexOf(index) > -1)
                                minIndex = vt.Vol1.IndexOf(index);
                            else
                                minIndex = 0;
                        }

                        break;
                    }
                case (int)SYSTEMINFOR.VSLECT:
                    {
                        bool bIsRingRAtio = true;
                        minIndex = -1;
                        // 130000 itself sits at Vol2 position 501, behind the Auto entry and 80000
                        // plus 100 per step.
                        index = (int)(vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First());
                        if (vt.Vol2.IndexOf(index) > -1)
                            maxIndex = vt.Vol2.IndexOf(index);
                        else
                            maxIndex = 0;
                        bIsRingRAtio = false;

                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.VRING:
                    {
                        bool bIsRingRAtio = true;
                        minIndex = -1;
                        // 120000 itself sits at Vol3 position 401.
                        index = (int)(vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First());
                        if (vt.Vol3.IndexOf(index) > -1)
                            maxIndex = vt.Vol3.IndexOf(index);
                        else
                            maxIndex = 0;
                        bIsRingRAtio = false;

                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.VIO:
                    {
                        bool bIsRingRAtio = true;
                        minIndex = -1;
                        // 120000 itself sits at Vol4 position 81 at step 500 or 41 at step 1000,
                        // behind the Auto entry.
                        index = (int)(vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First());
                        if (vt.Vol4.IndexOf(index) > -1)
                            maxIndex = vt.Vol4.IndexOf(index);
                        else
                            maxIndex = 0;
                        bIsRingRAtio = false;

                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.VCCGT:
                    {
                        bool bIsRingRAtio = true;
                        minIndex = -1;
                        // 141000 itself sits at Vol5 position 81, counting from 60000 in steps of
                        // 1000; Vol6 in the next case has the same layout.
                        index = (int)(vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First());
                        if (vt.Vol5.IndexOf(index) > -1)
                            maxIndex = vt.Vol5.IndexOf(index);
                        else
                            maxIndex = 0;
                        bIsRingRAtio = false;

                        minIndex = 0;
                       
                        break;
                    }
                case (int)SYSTEMINFOR.CPU_VCCSA_VOLT:
                    {
                        bool bIsRingRAtio = true;
                        minIndex = -1;
                        index = (int)(vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First());
                        if (vt.Vol6.IndexOf(index) > -1)
                            maxIndex = vt.Vol6.IndexOf(index);
                        else
                            maxIndex = 0;
                        bIsRingRAtio = false;

                        minIndex = 0;
                        
                        break;
                    }
                case (int)SYSTEMINFOR.DDR_REF:
                    {
                        bool bIsRingRAtio = true;
                        minIndex = -1;
                        // 281000 itself sits at DDRRef position 157: the upper segment starts at
                        // position 126 with 250000, and 31 steps of 1000 follow.
                        index = (int)(vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First());
                        if (vt.DDRRef.IndexOf(index) > -1)
                            maxIndex = vt.DDRRef.IndexOf(index);
                        else
                            maxIndex = 0;
                        bIsRingRAtio = false;

                        minIndex = 0;
                      
                        break;
                    }
                case (int)SYSTEMINFOR.DDR_REF_2:
                    {
                        bool bIsRingRAtio = true;
                        minIndex = -1;
                        index = (int)(vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First());
                        if (vt.DDRRef2.IndexOf(index) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(index);
                        else
                            maxIndex = 0;
                        bIsRingRAtio = false;

                        minIndex = 0;
                       
                        break;
                    }
                case (int)SYSTEMINFOR.VDDQ1:
                    {
                        bool bIsRingRAtio = true;
                        minIndex = -1;
                        // 65000 itself sits at DDRRef3 position 106: the upper segment starts at
                        // position 97 with 60500, and 9 steps of 500 follow.
                        index = (int)(vt.DDRRef3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol3_Upper, p)).First());
                        if (vt.DDRRef3.IndexOf(index) > -1)
                            maxIndex = vt.DDRRef3.IndexOf(index);
                        else
                            maxIndex = 0;
                        bIsRingRAtio = false;

                        minIndex = 0;
                        
                        break;
                    }
                case (int)SYSTEMINFOR.VDDQ2:
                    {
                        bool bIsRingRAtio = true;
                        minIndex = -1;
                        index = (int)(vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First());
                        if (vt.DDRRef4.IndexOf(index) > -1)
                            maxIndex = vt.DDRRef4.IndexOf(index);
                        else
                            maxIndex = 0;
                        bIsRingRAtio = false;

                        minIndex = 0;
                       
                        break;
                    }
                case (int)SYSTEMINFOR.VTTDDR:
                    {
                        bool bIsRingRAtio = true;
                        minIndex = -1;
                        // 120000 itself sits at DDRRef5 position 401, the same as in Vol3.
                        index = (int)(vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First());
                        if (vt.DDRRef5.IndexOf(index) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(index);
                        else
                            maxIndex = 0;
                        bIsRingRAtio = false;

                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.VCCPLL_2:
                    {
                        int upper, lower;
                        // 65000 sits at position 106 in the VREF-style DDRRef6, and 131000 at
                        // position 71 in the other layout (40 lower entries, then 100000 plus 31
                        // steps).
                        upper = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? (int)VOLTAGE_THRESHOLD.RefVol6_Lower + 65000 : (int)VOLTAGE_THRESHOLD.RefVol6_Lower + 131000;
                        lower = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? (int)VOLTAGE_THRESHOLD.RefVol6_Lower : (int)VOLTAGE_THRESHOLD.RefVol6_Lower;

                        if (upper == 999999)
                            maxIndex = 0;
                        else
                        {
                            index = (int)(vt.DDRRef6.OrderBy(p => GetVoltageDiscount(upper, p)).First());
                            if (vt.DDRRef6.IndexOf(index) > -1)
                                maxIndex = vt.DDRRef6.IndexOf(index);
                            else
                                maxIndex = 0;
                        }

                        if (lower == 0)
                            minIndex = 0;
                        else
                        {
                            index = (int)(vt.DDRRef6.OrderBy(p => GetVoltageDiscount(lower, p)).First());
                            if (vt.DDRRef6.IndexOf(index) > -1)
                                minIndex = vt.DDRRef6.IndexOf(index);
                            else
                                minIndex = 0;
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.VCCPLL_3:
                    {
                        int upper, lower;
                        upper = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? (int)VOLTAGE_THRESHOLD.RefVol7_Lower + 65000 : (int)VOLTAGE_THRESHOLD.RefVol7_Lower + 131000;
                        lower = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? (int)VOLTAGE_THRESHOLD.RefVol7_Lower : (int)VOLTAGE_THRESHOLD.RefVol7_Lower;

                        if (upper == 999999)
                            maxIndex = 0;
                        else
                        {
                            index = (int)(vt.DDRRef7.OrderBy(p => GetVoltageDiscount(upper, p)).First());
                            if (vt.DDRRef7.IndexOf(index) > -1)
                                maxIndex = vt.DDRRef7.IndexOf(index);
                            else
                                maxIndex = 0;
                        }

                        if (lower == 0)
                            minIndex = 0;
                        else
                        {
                            index = (int)(vt.DDRRef7.OrderBy(p => GetVoltageDiscount(lower, p)).First());
                            if (vt.DDRRef7.IndexOf(index) > -1)
                                minIndex = vt.DDRRef7.IndexOf(index);
                            else
                                minIndex = 0;
                        }
                        break;
                    }
                case (int)SYSTEMINFOR.VCCSA_2:
                    {
                        bool bIsRingRAtio = true;
                        minIndex = -1;
                        // DDRRef8 has Vol4's layout, so 120000 sits at position 81 or 41 depending
                        // on the step bit.
                        index = (int)(vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First());
                        if (vt.DDRRef8.IndexOf(index) > -1)
                            maxIndex = vt.DDRRef8.IndexOf(index);
                        else
                            maxIndex = 0;
                        bIsRingRAtio = false;

                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.DDR_RTT_WR:
                    {
                        bool bIsRingRAtio = true;
                        minIndex = -1;
                        // 131000 sits at DDRRef9 position 71: 40 lower entries, then 100000 plus
                        // 31 steps of 1000.
                        index = (int)(vt.DDRRef9.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol9_Upper, p)).First());
                        if (vt.DDRRef9.IndexOf(index) > -1)
                            maxIndex = vt.DDRRef9.IndexOf(index);
                        else
                            maxIndex = 0;
                        bIsRingRAtio = false;

                        minIndex = 0;
                      
                        break;
                    }
                case (int)SYSTEMINFOR.DDR_IOVOLT:
                    {
                        bool bIsRingRAtio = true;
                        minIndex = -1;
                        // 121000 sits at DDRRef10 position 61: 40 lower entries, then 100000 plus
                        // 21 steps of 1000.
                        index = (int)(vt.DDRRef10.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol10_Upper, p)).First());
                        if (vt.DDRRef10.IndexOf(index) > -1)
                            maxIndex = vt.DDRRef10.IndexOf(index);
                        else
                            maxIndex = 0;
                        bIsRingRAtio = false;

                        minIndex = 0;
                       
                        break;
                    }
                case (int)SYSTEMINFOR.INTEL_CORE_IA:
                    {
                        bool bIsRingRAtio = true;
                        minIndex = -1;
                        // Offset tables step by 100 from 0, so 5000 sits at position 50. When the
                        // limit is not found, the last entry becomes maxIndex, unlike the voltage
                        // cases, which fall back to 0.
                        index = (int)(vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First());
                        if (vt.VolOffset1.IndexOf(index) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(index);
                        else
                            maxIndex = vt.VolOffset1.Count - 1;
                        bIsRingRAtio = false;

                        minIndex = 0;
                       
                        break;
                    }
                case (int)SYSTEMINFOR.INTEL_VCC_GT:
                    {
                        bool bIsRingRAtio = true;
                        minIndex = -1;
                        index = (int)(vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First());
                        if (vt.VolOffset1.IndexOf(index) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(index);
                        else
                            maxIndex = vt.VolOffset1.Count - 1;
                        bIsRingRAtio = false;

                        minIndex = 0;
                       
                        break;
                    }
                case (int)SYSTEMINFOR.VCCSA:
                    {
                        bool bIsRingRAtio = true;
                        minIndex = -1;
                        index = (int)(vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First());
                        if (vt.VolOffset3.IndexOf(index) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(index);
                        else
                            maxIndex = vt.VolOffset3.Count - 1;
                        bIsRingRAtio = false;

                        minIndex = 0;
                       
                        break;
                    }
                case (int)SYSTEMINFOR.INTEL_VCC_OTHER:
                    {
                        bool bIsRingRAtio = true;
                        minIndex = -1;
                        // 20000 sits at position 200 in the offset table.
                        index = (int)(vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset6_Upper, p)).First());
                        if (vt.VolOffset4.IndexOf(index) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(index);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;
                        bIsRingRAtio = false;

                        minIndex = 0;
                       
                        break;
                    }
                case (int)SYSTEMINFOR.DRAM_VOLT1:
                case (int)SYSTEMINFOR.DRAM_VOLT2:
                    {
                        bool bIsRingRAtio = true;
                        minIndex = -1;
                        index = (int)(vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First());
                        if (vt.VolOffset4.IndexOf(index) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(index);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;
                        bIsRingRAtio = false;

                        minIndex = 0;
                        break;
                    }

            }
        }

        /// <summary>
        /// Fills Vol1 with an Auto entry (-1) followed by 60000..210000. The step is 500 when bit 1
        /// of register 0x58 on device 224 is clear and 1000 when it is set, giving 302 or 152
        /// entries.
        /// </summary>
        private void buildCoreTable()
        {
            byte _4bits43 = (byte)(Class_MSISMBService.ByteRead(224, 0x58));

            _4bits43 = (byte)((byte)(_4bits43 & (1 << 1)) >> 1);

            long stepSize = _4bits43 == 0 ? 500 : 1000;

            long Min = 60000;
            long Max = 210000;

            long vol = 0;

            int step = 0;

            vt.Vol1.Add(-1);

            // The loop stops only when vol equals Max exactly, so Max - Min must stay a multiple
            // of both step sizes.
            do
            {
                vol = Min + (stepSize * step);

                vt.Vol1.Add(vol);

                step++;

            } while (vol != Max);
        }

        /// <summary>
        /// Same step choice as buildCoreTable, but covering 120000..304000 with no Auto entry: 369
        /// entries at step 500, 185 at step 1000. The same exact-equality stop rule applies.
        /// </summary>
        private void buildSVIDTable()
        {
            byte _4bits43 = (byte)(Class_MSISMBService.ByteRead(224, 0x58));

            _4bits43 = (byte)((byte)(_4bits43 & (1 << 1)) >> 1);

            long stepSize = _4bits43 == 0 ? 500 : 1000;

            long Min = 120000;
            long Max = 304000;

            long vol = 0;

            int step = 0;

            do
            {
                vol = Min + (stepSize * step);

                vt.Vol1.Add(vol);

                step++;

            } while (vol != Max);
        }

        /// <summary>
        /// Maps each mailbox code 1229..3112 (1884 codes) linearly onto 120000..304000 with integer
        /// division, 120000 + (code - 1229) * 184000 / 1883, so code 3112 gives exactly 304000 and
        /// code 1843 gives 179997.
        /// </summary>
        private void buidSVIDMailboxTable()
        {
            for (long i = 1229; i <= 3112; i++)
            {
                vt.Vol1ToSMBVal.Add((int)i);

                VCCIN.Add(120000 + (Math.Abs((i - 1229) * (304000 - 120000) / (3112 - 1229))));
            }
        }

        /// <summary>
        /// Builds the core table on the family tested here, and otherwise the SVID table together
        /// with the mailbox mapping. getVolDefault, IsWarningLevel and getWarningLevel make the
        /// same test when they interpret Vol1.
        /// </summary>
        private void buildVolTable1()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                buildCoreTable();

            else
            {
                buildSVIDTable();
                buidSVIDMailboxTable();
            }
        }

        /// <summary>
        /// Builds nothing on the family tested here, where SystemInfor also hides the item.
        /// Otherwise Vol2 is Auto (-1) followed by 80000 + i * 130000 / 1300 = 80000 + 100 * i for
        /// i = 0..1300, 1302 entries in all, and Vol2ToSMBVal holds -1 and then i in step.
        /// </summary>
        private void buildVolTable2()
        {

            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                return;

            long counts = 1300;
            long Max = 210000;

            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0; i <= counts; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(80000 + (Math.Abs(i * (Max - 80000) / counts)));
            }
        }

        /// <summary>
        /// Same layout and family test as buildVolTable2, for Vol3 and Vol3ToSMBVal.
        /// </summary>
        private void buildVolTable3()
        {

            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                return;

            long counts = 1300;
            long Max = 210000;

            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int i = 0; i <= counts; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + (Math.Abs(i * (Max - 80000) / counts)));
            }
        }

        /// <summary>
        /// The step comes from bit 0 of register 0x58 on VOL4_SLV, the bit that getVol and setVol
        /// decode for VIO. The table is Auto followed by 80000..200000: 242 entries at step 500,
        /// 122 at step 1000.
        /// </summary>
        private void buildVolTable4()
        {
            byte value = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x58);
            value = (byte)((byte)(value & (1 << 0)));

            long stepSize = value == 0 ? 500 : 1000;

            long Min = 80000;
            long Max = 200000;

            long vol = 0;

            int step = 0;

            vt.Vol4.Add(-1);

            do
            {
                vol = Min + (stepSize * step);

                vt.Vol4.Add(vol);

                step++;

            } while (vol != Max);


        }
        /// <summary>
        /// Covers 60000..200000 in steps of 1000, 141 entries with no Auto entry; skipped on the
        /// family tested here.
        /// </summary>
        private void buildVolTable5()
        {

            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                return;

            long Min = 60000;
            long Max = 200000;

            long vol = 0;

            int step = 0;
            do
            {
                vol = Min + (1000 * step);

                vt.Vol5.Add(vol);

                step++;

            } while (vol != Max);
        }

        /// <summary>
        /// Same range and step as buildVolTable5 for Vol6, built on every family.
        /// </summary>
        private void buildVolTable6()
        {

            long Min = 60000;
            long Max = 200000;

            long vol = 0;

            int step = 0;
            do
            {
                vol = Min + (1000 * step);

                vt.Vol6.Add(vol);

                step++;

            } while (vol != Max);
        }

        /// <summary>
        /// Each offset table holds 0..99000 in steps of 100 (991 entries), with its code list
        /// holding 0..990 in step, so position, code and value / 100 all coincide.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            long counts = 990;

            for (int i = 0; i <= counts; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * (int)1e2);
            }
        }
        private void buildVolOffsetTable2()
        {
            long counts = 990;

            for (int i = 0; i <= counts; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * (int)1e2);
            }
        }
        private void buildVolOffsetTable3()
        {
            long counts = 990;

            for (int i = 0; i <= counts; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * (int)1e2);
            }
        }
        private void buildVolOffsetTable4()
        {
            long counts = 990;

            for (int i = 0; i <= counts; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * (int)1e2);
            }
        }
        private void buildVolOffsetTable5()
        {
            long counts = 990;

            for (int i = 0; i <= counts; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * (int)1e2);
            }
        }
        private void buildVolOffsetTable6()
        {
            long counts = 990;

            for (int i = 0; i <= counts; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * (int)1e2);
            }
        }

        /// <summary>
        /// Builds the table for one item. The ratio tables are filled by the CPU object only while
        /// they are empty, so a repeated call adds no duplicates; voltage tables are built only
        /// when SystemInfor reports the item.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {

                //倍頻
                case (int)SYSTEMINFOR.GPU_MAX:
                    // BuildGPURatioTable, BuildRingRatioTable and BuildCPURatioTable receive the
                    // vt list by ref and fill it in place.
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                //倍頻
                case (int)SYSTEMINFOR.RingRatio:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                //倍頻
                case (int)SYSTEMINFOR.CPURatio:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                //BCLK
                case (int)SYSTEMINFOR.BIOS_BCLK_RATIO:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.VCCIN:
                    // The same SystemInfor labels that decide support here also gate getVol and
                    // setVol, so an unbuilt table is never indexed through those paths.
                    if (SystemInfor((int)SYSTEMINFOR.VCCIN) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.VSLECT:
                    if (SystemInfor((int)SYSTEMINFOR.VSLECT) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.VRING:
                    if (SystemInfor((int)SYSTEMINFOR.VRING) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.VIO:
                    if (SystemInfor((int)SYSTEMINFOR.VIO) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.VCCGT:
                    if (SystemInfor((int)SYSTEMINFOR.VCCGT) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.CPU_VCCSA_VOLT:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VCCSA_VOLT) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.DDR_REF:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REF) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.DDR_REF_2:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REF_2) != "")
                        buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.VDDQ1:
                    if (SystemInfor((int)SYSTEMINFOR.VDDQ1) != "")
                        buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.VDDQ2:
                    if (SystemInfor((int)SYSTEMINFOR.VDDQ2) != "")
                        buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.VTTDDR:
                    if (SystemInfor((int)SYSTEMINFOR.VTTDDR) != "")
                        buildRefVolTable5();
                    break;


                case (int)SYSTEMINFOR.VCCPLL_2:
                    if (SystemInfor((int)SYSTEMINFOR.VCCPLL_2) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.VCCPLL_3:
                    if (SystemInfor((int)SYSTEMINFOR.VCCPLL_3) != "")
                        buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.VCCSA_2:
                    if (SystemInfor((int)SYSTEMINFOR.VCCSA_2) != "")
                        buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.DDR_RTT_WR:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_RTT_WR) != "")
                        buildRefVolTable9();
                    break;
                case (int)SYSTEMINFOR.DDR_IOVOLT:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_IOVOLT) != "")
                        buildRefVolTable10();
                    break;
                case (int)SYSTEMINFOR.INTEL_CORE_IA:
                    if (SystemInfor((int)SYSTEMINFOR.INTEL_CORE_IA) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.INTEL_VCC_GT:
                    if (SystemInfor((int)SYSTEMINFOR.INTEL_VCC_GT) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.VCCSA:
                    if (SystemInfor((int)SYSTEMINFOR.VCCSA) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.INTEL_VCC_OTHER:
                    if (SystemInfor((int)SYSTEMINFOR.INTEL_VCC_OTHER) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLT1:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLT1) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLT2:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLT2) != "")
                        buildVolOffsetTable6();
                    break;


                //風扇閥值
                case (int)SYSTEMINFOR.CPU_Fan_Speed_1:
                    {
                        // Fan threshold choices from "100 rpm" to "5000 rpm" in steps of 100, 50
                        // strings.
                        for (int i = 1; i <= 50; i++)
                        {
                            String str = i * 100 + " rpm";
                            csFanThreshold.Add(str);
                        }
                    }
                    break;
                //風扇控制
                case (int)SYSTEMINFOR.CPUFan1_Min_Duty:
                case (int)SYSTEMINFOR.PUMP_Min_Duty_1:
                    {
                        // Duty choices in descending order. Either case label enters this block,
                        // and each pass appends four strings to csFanCtl.
                        csFanCtl.Add("100");
                        csFanCtl.Add("75");
                        csFanCtl.Add("50");
                        csFanCtl.Add("25");

                    }
                    break;

                default: break;
            }
        }



        /// <summary>
        /// Skipped on the family tested here. Codes 254 down to 129 map to 124000..249000 and codes
        /// 0..127 to 250000..377000, both in steps of 1000, so the voltage list rises while the
        /// code list runs down and then up; codes 128 and 255 have no entry.
        /// </summary>
        private void buildRefVolTable()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                return;

            int counts2 = 254;
            for (; counts2 >= 129; counts2--)
            {
                vt.DDRRefToSMBVal.Add(counts2);

                // (c - 254) * 125000 / (129 - 254) reduces to (254 - c) * 1000, so code 254 gives
                // 124000 and code 129 gives 249000; the long literal keeps the product in 64-bit
                // arithmetic.
                vt.DDRRef.Add(124000 + Math.Abs((counts2 - 254) * 125000L / (129 - 254)));
            }

            counts2 = 0;

            // The second segment continues directly from 250000, so the value list rises without a
            // gap.
            for (; counts2 <= 127; counts2++)
            {
                vt.DDRRefToSMBVal.Add(counts2);
                vt.DDRRef.Add(250000 + Math.Abs(counts2 * 127000L / 127));
            }


        }
        /// <summary>
        /// Same layout as buildRefVolTable for DDRRef2, built on every family.
        /// </summary>
        private void buildRefVolTable2()
        {
            int counts2 = 254;
            for (; counts2 >= 129; counts2--)
            {
                vt.DDRRef2ToSMBVal.Add(counts2);

                vt.DDRRef2.Add(124000 + Math.Abs((counts2 - 254) * 125000L / (129 - 254)));
            }

            counts2 = 0;

            for (; counts2 <= 127; counts2++)
            {
                vt.DDRRef2ToSMBVal.Add(counts2);
                vt.DDRRef2.Add(250000 + Math.Abs(counts2 * 127000L / 127));
            }

        }
        /// <summary>
        /// Codes 96 down to 0 map to 12000..60000 and codes 129..255 map to 60500..123500, in steps
        /// of 500, so the values join with no gap at 60000/60500.
        /// </summary>
        private void buildRefVolTable3()
        {
            long counts1 = 500;
            long Min1 = 12000;

            for (int i = 96; i >= 0; i--)
            {
                vt.DDRRef3ToSMBVal.Add((byte)i);
                vt.DDRRef3.Add(Min1 + (96 - i) * counts1);

            }
            for (int i = 129; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add((byte)i);
                vt.DDRRef3.Add(60500 + (i - 129) * counts1);
            }
        }
        /// <summary>
        /// Same layout as buildRefVolTable3 for DDRRef4.
        /// </summary>
        private void buildRefVolTable4()
        {
            long counts1 = 500;
            long Min1 = 12000;

            for (int i = 96; i >= 0; i--)
            {
                vt.DDRRef4ToSMBVal.Add((byte)i);
                vt.DDRRef4.Add(Min1 + (96 - i) * counts1);
            }

            for (int i = 129; i <= 255; i++)
            {
                vt.DDRRef4ToSMBVal.Add((byte)i);
                vt.DDRRef4.Add(60500 + (i - 129) * counts1);
            }

        }

        /// <summary>
        /// Same Auto-plus-1301-entry layout as Vol2: -1, then 80000..210000 in steps of 100, with
        /// codes -1 and 0..1300 alongside.
        /// </summary>
        private void buildRefVolTable5()
        {
            long counts = 1300;
            long Max = 210000;

            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0; i <= counts; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);

                vt.DDRRef5.Add(80000 + (Math.Abs(i * (Max - 80000) / counts)));
            }

        }


        /// <summary>
        /// On the tested family this copies the DDRRef3 layout, since getVol reads the VREF_C
        /// register for this item there. Otherwise codes 168 down to 129 map to 60000..99000 and
        /// codes 0..127 map to 100000..227000, in steps of 1000.
        /// </summary>
        private void buildRefVolTable6()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
            {
                long counts1 = 500;
                long Min1 = 12000;

                for (int i = 96; i >= 0; i--)
                {
                    vt.DDRRef6ToSMBVal.Add((byte)i);
                    vt.DDRRef6.Add(Min1 + (96 - i) * counts1);

                }
                for (int i = 129; i <= 255; i++)
                {
                    vt.DDRRef6ToSMBVal.Add((byte)i);
                    vt.DDRRef6.Add(60500 + (i - 129) * counts1);
                }
            }
            else
            {
                int counts2 = 168;
                for (; counts2 >= 129; counts2--)
                {
                    vt.DDRRef6ToSMBVal.Add(counts2);

                    vt.DDRRef6.Add(60000 + Math.Abs((counts2 - 168) * (99000 - 60000) / (129 - 168)));
                }

                counts2 = 0;

                for (; counts2 <= 127; counts2++)
                {
                    vt.DDRRef6ToSMBVal.Add(counts2);
                    vt.DDRRef6.Add(100000 + Math.Abs(counts2 * (227000 - 100000) / 127));
                }
            }
        }

        /// <summary>
        /// Same structure as buildRefVolTable6. In the second layout, codes 188 down to 129 map to
        /// 60000..119000 and codes 0..127 map to 120000..247000.
        /// </summary>
        private void buildRefVolTable7()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
            {
                long counts1 = 500;
                long Min1 = 12000;

                for (int i = 96; i >= 0; i--)
                {
                    vt.DDRRef7ToSMBVal.Add((byte)i);
                    vt.DDRRef7.Add(Min1 + (96 - i) * counts1);

                }
                for (int i = 129; i <= 255; i++)
                {
                    vt.DDRRef7ToSMBVal.Add((byte)i);
                    vt.DDRRef7.Add(60500 + (i - 129) * counts1);
                }
            }
            else
            {
                int counts2 = 188;
                for (; counts2 >= 129; counts2--)
                {
                    vt.DDRRef7ToSMBVal.Add(counts2);

                    vt.DDRRef7.Add(60000 + Math.Abs((counts2 - 188) * (119000 - 60000) / (129 - 188)));
                }

                counts2 = 0;

                for (; counts2 <= 127; counts2++)
                {
                    vt.DDRRef7ToSMBVal.Add(counts2);
                    vt.DDRRef7.Add(120000 + Math.Abs(counts2 * (247000 - 120000) / 127));
                }
            }

        }


        /// <summary>
        /// Like buildVolTable4, but the step comes from bit 1 of register 0x58 on REFVOL8_SLV, the
        /// bit that getVol and setVol use for VCCSA_2. The table is Auto followed by 80000..200000.
        /// </summary>
        private void buildRefVolTable8()
        {
            byte value = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0x58);
            value = (byte)((byte)(value & (1 << 1)) >> 1);

            long stepSize = value == 0 ? 500 : 1000;

            long Min = 80000;
            long Max = 200000;

            long vol = 0;

            int step = 0;

            vt.DDRRef8.Add(-1);

            do
            {
                vol = Min + (stepSize * step);

                vt.DDRRef8.Add(vol);

                step++;

            } while (vol != Max);

            return;
        }


        /// <summary>
        /// Empty on the tested family, where SystemInfor also hides DDR_RTT_WR. Otherwise codes 168
        /// down to 129 map to 60000..99000 and codes 0..100 map to 100000..200000, in steps of
        /// 1000.
        /// </summary>
        private void buildRefVolTable9()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                return;

            int counts2 = 168;
            for (; counts2 >= 129; counts2--)
            {
                vt.DDRRef9ToSMBVal.Add(counts2);

                vt.DDRRef9.Add(60000 + Math.Abs((counts2 - 168) * (99000 - 60000) / (129 - 168)));
            }

            counts2 = 0;

            for (; counts2 <= 100; counts2++)
            {
                vt.DDRRef9ToSMBVal.Add(counts2);
                vt.DDRRef9.Add(100000 + Math.Abs(counts2 * (200000 - 100000) / 100));
            }
        }

        /// <summary>
        /// Codes 40 down to 1 map to 60000..99000 and codes 128..228 map to 100000..200000, in
        /// steps of 1000. Code 0 is absent, which is why getVol reads 0 as 128.
        /// </summary>
        private void buildRefVolTable10()
        {
            int counts1 = 40;
            for (; counts1 >= 1; counts1--)
            {
                vt.DDRRef10ToSMBVal.Add(counts1);
                vt.DDRRef10.Add(60000 + Math.Abs((counts1 - 40) * (99000 - 60000) / (1 - 40)));
            }

            counts1 = 128;
            for (; counts1 <= 228; counts1++)
            {
                vt.DDRRef10ToSMBVal.Add(counts1);
                vt.DDRRef10.Add(100000 + Math.Abs((counts1 - 128) * (200000 - 100000) / (228 - 128)));
            }
        }

        //--------------------------------------------------------------BUILD VOLTAGE TABLE------------------------------------------------------------//


        //--------------------------------------------------------------SET VOLTAGE VALUE------------------------------------------------------------//
        public override void setVol(int Vol, int pos)
        {
            byte value = 0x00;
            int index = 0;
            Boolean bIsMinimalStepEqual1dot25mv = false;

            // Writes the setting at table position pos for item Vol; pos must index that item's
            // table, as listed by getVolCount. Items that SystemInfor reports as empty are not
            // written, and each write uses the register, mailbox or regulator call that getVol
            // reads for the same item.
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RingRatio:
                    if (SystemInfor((int)SYSTEMINFOR.RingRatio) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.VCCIN:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIN) != "")
                    {
                        // On the tested family the value also goes to the CPU through setSVIDVol.
                        // In every case the VOL1 regulator registers are then written.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            setSVIDVol((int)vt.Vol1[pos]);

                        value = (byte)(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x58));

                        byte _4bits43 = (byte)((byte)(value & (1 << 1)) >> 1);

                        index = (int)vt.Vol1[pos];
                        // Positive entries are encoded. -1 (Auto) and 0 write code 0 and clear bit
                        // 7 of 0xE5.
                        if (index > 0)
                        {
                            bIsMinimalStepEqual1dot25mv = false;
                            index = index / (int)1e2;
                            byte setValue = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5);
                            byte value2 = 0x00;

                            // With the scale bit clear, the value in hundreds (table value / 100)
                            // is split into code * 10 plus an optional 5 carried in bit 7. For
                            // 120500, 1205 is odd, so 5 is removed and bit 7 is set, writing code
                            // 120, which getVol decodes back to 120500. The code is capped at 255.
                            if (_4bits43 == 0)//500
                            {
                                bIsMinimalStepEqual1dot25mv = index % 2 == 1;

                                if (bIsMinimalStepEqual1dot25mv)
                                {
                                    index -= 5;

                                    setValue = (byte)(setValue |= (1 << 7));
                                }
                                else
                                    setValue = (byte)(setValue & ~(1 << 7));

                                value2 = (byte)Math.Min(index / 10, 255);
                            }
                            else//1000
                            {
                                // With the scale bit set, a remainder of 10 modulo 20 goes into
                                // bit 7 and the code is index / 20. So 121000 becomes 1210, then
                                // code 60 with bit 7 set, which decodes as (60 * 20 + 10) * 100.
                                bIsMinimalStepEqual1dot25mv = index % 20 == 10;

                                if (bIsMinimalStepEqual1dot25mv)
                                {
                                    index -= 10;

                                    setValue = (byte)(setValue |= (1 << 7));
                                }
                                else
                                    setValue = (byte)(setValue & ~(1 << 7));

                                value2 = (byte)(index / 20);
                            }


                            // 0xE5 was read before the change and only bit 7 was altered, so its
                            // other bits are written back as they were read.
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT, value2);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5, setValue);
                        }
                        else
                        {
                            byte setValue = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5);

                            setValue = (byte)(setValue & ~(1 << 7));

                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT, 0x00);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5, setValue);
                        }
                    }

                    break;
                case (int)SYSTEMINFOR.VSLECT:
                    if (SystemInfor((int)SYSTEMINFOR.VSLECT) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case (int)SYSTEMINFOR.VRING:
                    if (SystemInfor((int)SYSTEMINFOR.VRING) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case (int)SYSTEMINFOR.VIO:
                    if (SystemInfor((int)SYSTEMINFOR.VIO) != "")
                    {
                        value = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x58);

                        value = (byte)(value & 1);

                        index = (int)vt.Vol4[pos];
                        if (index > 0)
                        {
                            // Removes the same 2000 or 1000 that getVol adds, then encodes as for
                            // VCCIN using bit 6 of 0xE5 and bit 0 of 0x58. Off the tested family,
                            // 101000 becomes 100000, then 1000, which is even, so code 100 is
                            // written with bit 6 clear.
                            index -= MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? (int)VOLTAGE_THRESHOLD.Vol4_Lower + 2000 : (int)VOLTAGE_THRESHOLD.Vol4_Lower + 1000;

                            bIsMinimalStepEqual1dot25mv = false;

                            index = index / (int)1e2;
                            byte setValue = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0xE5);
                            byte value2 = 0x00;
                            if (value == 0)//500
                            {
                                bIsMinimalStepEqual1dot25mv = index % 2 == 1;

                                if (bIsMinimalStepEqual1dot25mv)
                                {
                                    index -= 5;
                                    setValue = (byte)(setValue |= (1 << 6));
                                }
                                else
                                    setValue = (byte)(setValue & ~(1 << 6));

                                value2 = (byte)(index / 10);
                            }
                            else//1000
                            {
                                bIsMinimalStepEqual1dot25mv = index % 20 == 10;

                                if (bIsMinimalStepEqual1dot25mv)
                                {
                                    index -= 10;

                                    setValue = (byte)(setValue |= (1 << 6));
                                }
                                else
                                    setValue = (byte)(setValue & ~(1 << 6));

                                value2 = (byte)(index / 20);
                            }


                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, value2);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0xE5, setValue);
                        }
                        else
                        {
                            byte setValue = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0xE5);

                            setValue = (byte)(setValue & ~(1 << 6));

                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, 0x00);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0xE5, setValue);
                        }
                    }


                    break;
                case (int)SYSTEMINFOR.VCCGT:
                    if (SystemInfor((int)SYSTEMINFOR.VCCGT) != "")
                    {
                        int pos1 = 0;
                        // Reads the current position through getVol with hardware access, then
                        // walks toward pos in jumps of at most 5 table positions, writing each
                        // intermediate value. The value written is the table value / 100, the
                        // inverse of getVolReg * 100. Going from 60 to 72 writes positions 65, 70
                        // and 72; a pos equal to the current one is written once.
                        getVol((int)SYSTEMINFOR.VCCGT, ref pos1, true);
                        if (pos >= pos1)
                        {
                            do
                            {
                                // Which regulator call is used depends on the family string; both
                                // receive the VOL5_SLV address and the same value / 100.
                                pos1 = pos > pos1 + 5 ? pos1 + 5 : pos;
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)vt.Vol5[pos1] / 100);
                                else
                                    pv3203.setSkyLake_X_VolReg((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)vt.Vol5[pos1] / 100);
                            } while (pos != pos1);
                        }
                        else
                        {
                            do
                            {
                                pos1 = pos < pos1 - 5 ? pos1 - 5 : pos;
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)vt.Vol5[pos1] / 100);
                                else
                                    pv3203.setSkyLake_X_VolReg((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)vt.Vol5[pos1] / 100);
                            } while (pos != pos1);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_VCCSA_VOLT:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VCCSA_VOLT) != "")
                    {
                        int pos1 = 0;
                        // Same stepped walk as VCCGT, for VOL6_SLV and the Vol6 table.
                        getVol((int)SYSTEMINFOR.CPU_VCCSA_VOLT, ref pos1, true);
                        if (pos >= pos1)
                        {
                            do
                            {
                                pos1 = pos > pos1 + 5 ? pos1 + 5 : pos;
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)vt.Vol6[pos1] / 100);
                                else
                                    pv3203.setSkyLake_X_VolReg((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)vt.Vol6[pos1] / 100);
                            } while (pos != pos1);
                        }
                        else
                        {
                            do
                            {
                                pos1 = pos < pos1 - 5 ? pos1 - 5 : pos;
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)vt.Vol6[pos1] / 100);
                                else
                                    pv3203.setSkyLake_X_VolReg((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)vt.Vol6[pos1] / 100);
                            } while (pos != pos1);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_REF:
                    // The GPIO output is set first, regardless of SystemInfor. The raw code paired
                    // with the chosen value is then written, so the written byte is
                    // DDRRefToSMBVal[pos] and not the shown voltage.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x03, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_REF_2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x03, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_REF_2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (byte)vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VDDQ1:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x03, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.VDDQ1) != "")
                    {
                        // The target register follows the same family test as getVol's VDDQ1 read,
                        // so the value written is read back from the same place.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VREF_C_SLV, (int)DEVICE_SLAVE_ADDRESS.VREF_C_PORT, (byte)vt.DDRRef3ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (byte)vt.DDRRef3ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.VDDQ2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x03, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.VDDQ2) != "")
                    {
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VREF_D_SLV, (int)DEVICE_SLAVE_ADDRESS.VREF_D_PORT, (byte)vt.DDRRef4ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (byte)vt.DDRRef4ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.VTTDDR:
                    // setGTVol converts the table value to a mailbox code with the same arithmetic
                    // as setVol1.
                    if (SystemInfor((int)SYSTEMINFOR.VTTDDR) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;


                case (int)SYSTEMINFOR.VCCPLL_2:
                    if (SystemInfor((int)SYSTEMINFOR.VCCPLL_2) != "")
                    {
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VREF_C_SLV, (int)DEVICE_SLAVE_ADDRESS.VREF_C_PORT, (byte)vt.DDRRef3ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (byte)vt.DDRRef6ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.VCCPLL_3:
                    if (SystemInfor((int)SYSTEMINFOR.VCCPLL_3) != "")
                    {
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VREF_D_SLV, (int)DEVICE_SLAVE_ADDRESS.VREF_D_PORT, (byte)vt.DDRRef4ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (byte)vt.DDRRef7ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.VCCSA_2:
                    if (SystemInfor((int)SYSTEMINFOR.VCCSA_2) != "")
                    {
                        // Mirror of getVol's VCCSA_2 decoding: subtract 5000 or 3000 by family,
                        // then encode into the code register and bit 7 of 0xE5. The scale bit is
                        // tested unshifted, so only zero versus non-zero matters.
                        byte _4bits33 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0x58);

                        _4bits33 = (byte)(_4bits33 & (1 << 1));

                        index = (int)vt.DDRRef8[pos];
                        if (index > 0)
                        {
                            index -= MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? (int)VOLTAGE_THRESHOLD.RefVol8_Lower + 5000 : (int)VOLTAGE_THRESHOLD.RefVol8_Lower + 3000;

                            bIsMinimalStepEqual1dot25mv = false;

                            index = index / (int)1e2;
                            byte setValue = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0xE5);
                            byte value3 = 0x00;

                            if (_4bits33 == 0)//500
                            {
                                bIsMinimalStepEqual1dot25mv = index % 2 == 1;

                                if (bIsMinimalStepEqual1dot25mv)
                                {
                                    index -= 5;

                                    setValue = (byte)(setValue |= (1 << 7));
                                }
                                else
                                    setValue = (byte)(setValue & ~(1 << 7));

                                value3 = (byte)(index / 10);
                            }
                            else//1000
                            {
                                bIsMinimalStepEqual1dot25mv = index % 20 == 10;

                                if (bIsMinimalStepEqual1dot25mv)
                                {
                                    index -= 10;

                                    setValue = (byte)(setValue |= (1 << 7));
                                }
                                else
                                    setValue = (byte)(setValue & ~(1 << 7));

                                value3 = (byte)(index / 20);
                            }


                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, value3);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0xE5, setValue);
                        }
                        else
                        {
                            byte setValue = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0xE5);

                            setValue = (byte)(setValue & ~(1 << 7));


                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, 0x00);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0xE5, setValue);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_RTT_WR:
                    // Writes the DDRRef9 code for pos; the DDR_IOVOLT case below does the same
                    // with DDRRef10.
                    if (SystemInfor((int)SYSTEMINFOR.DDR_RTT_WR) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, (byte)vt.DDRRef9ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_IOVOLT:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_IOVOLT) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, (byte)vt.DDRRef10ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.INTEL_CORE_IA:
                    // setVolOffset receives the same plane numbers that getVol passes to
                    // getVolOffset, together with the raw table value.
                    if (SystemInfor((int)SYSTEMINFOR.INTEL_CORE_IA) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.INTEL_VCC_GT:
                    if (SystemInfor((int)SYSTEMINFOR.INTEL_VCC_GT) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.VCCSA:
                    if (SystemInfor((int)SYSTEMINFOR.VCCSA) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.INTEL_VCC_OTHER:
                    if (SystemInfor((int)SYSTEMINFOR.INTEL_VCC_OTHER) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLT1:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLT1) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLT2:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLT2) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }


        //VCCIN_V
        public override void setVol1(int pos)
        {
            // Converts a table value carried in pos into a mailbox code: value * 1024 / 10000,
            // then rounded to tens by (x + 5) / 10. 120000 gives 12288 and then 1229, the code
            // that getVCoreOffset turns back into 120000. A negative value (Auto) sends 0, which
            // getVCoreOffset reads as -1.
            int Vol = pos < 0 ? 0 : pos * 1024 / (int)0x2710;

            Vol = Vol == 0 ? 0 : (Vol + (int)5) / (int)10;

            Class_MSICPUService.setMailBoxData(0x11, 0, Vol, false);
        }

        public override void setRingVol(int Vol)
        {
            // Same conversion as setVol1, sent with second argument 2; setGTVol uses 1 and setVol1
            // uses 0.
            Vol = Vol < 0 ? 0 : Vol * 1024 / (int)0x2710;

            Vol = Vol == 0 ? 0 : (Vol + (int)5) / (int)10;

            Class_MSICPUService.setMailBoxData(0x11, 2, Vol, false);

            return;
        }
        public override void setGTVol(int Vol)
        {
            // Same conversion, sent with second argument 1; 80000 gives 8192 and then 819, the
            // lower clamp used in getVCoreOffset.
            Vol = Vol < 0 ? 0 : Vol * 1024 / (int)0x2710;

            Vol = Vol == 0 ? 0 : (Vol + (int)5) / (int)10;

            Class_MSICPUService.setMailBoxData(0x11, 1, Vol, false);

            return;
        }


        //--------------------------------------------------------------SET VOLTAGE VALUE------------------------------------------------------------//

        //--------------------------------------------------------------System information------------------------------------------------------------//

        public override string SystemInfor(int info, int index = 0)
        {
            // Returns a fixed label for each item, or an empty string when the item is not offered
            // on this board or CPU family; the rest of the class treats empty as unsupported. The
            // 0x0060..0x0069 codes return vendor or board names, and several items return "1" as a
            // plain flag.
            string ans = "";
            byte ModeValue = 0x00;
            switch (info)
            {
                //------主機版------//
                case 0x0064:
                    ans = "Intel";
                    break;
                case 0x0065:
                    ans = sMB;
                    break;
                case 0x0066:
                    ans = "Intel";
                    break;
                case 0x0067:
                    ans = sMB;
                    break;
                case 0x0068:
                    ans = "Nuvoton";
                    break;
                case 0x0069:
                    ans = GetSuperIO();
                    break;

                //------超頻能力值是否支援------//

                //ratio限制解除
                case (int)SYSTEMINFOR.RingRatio:
                    // RingRatio is offered only while the CPU mailbox is not locked, and CPURatio
                    // only when BoolKsku is true.
                    ans = this.CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.CPURatio:
                    ans = this.CPU.BoolKsku() ? "CPU Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.BIOS_BCLK_MODE:
                    ans = "1";
                    break;
                //base clock頻率
                case (int)SYSTEMINFOR.BIOS_BCLK_RATIO:
                    ans = "Base Clock (MHz)";
                    break;
                //電壓控制
                case (int)SYSTEMINFOR.VCCIN_MODE:
                    ans = "1";
                    break;
                //電壓
                case (int)SYSTEMINFOR.VCCIN:
                    // Labels and support follow CPU_Real_Name. On one family VCCIN is labelled as
                    // the core voltage, and VSLECT, VRING, VCCGT, DDR_REF and most offsets return
                    // empty.
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "CPU Core voltage" : "VCCIN voltage";
                    break;
                case (int)SYSTEMINFOR.VSLECT:
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "CPU Core voltage";
                    break;
                case (int)SYSTEMINFOR.VRING:
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "Ring voltage";
                    break;
                case (int)SYSTEMINFOR.VIO:
                    ans = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.VCCGT:
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "DRAM CH_A/B (V)";
                    break;
                case (int)SYSTEMINFOR.CPU_VCCSA_VOLT:
                    ans = "DRAM CH_C/D (V)";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    ans = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DDR_REF:
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "DRAM VPP CH_A/B (V)";
                    break;
                case (int)SYSTEMINFOR.DDR_REF_2:
                    ans = "DRAM VPP CH_C/D (V)";
                    break;
                case (int)SYSTEMINFOR.VDDQ1:
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "DRAM VREF CH_C (V)" : "DRAM VREF CH_A (V)";
                    break;
                case (int)SYSTEMINFOR.VDDQ2:
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "DRAM VREF CH_D (V)" : "DRAM VREF CH_B (V)";
                    break;
                case (int)SYSTEMINFOR.VTTDDR:
                    ans = "";
                    break;

                case (int)SYSTEMINFOR.VCCPLL_2:
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? "DRAM VREF CH_C (V)" : "PLL voltage";
                    break;
                case (int)SYSTEMINFOR.VCCPLL_3:
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? "DRAM VREF CH_D (V)" : "PLL OC voltage";
                    break;
                case (int)SYSTEMINFOR.VCCSA_2:
                    ans = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_RTT_WR:
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? "" : "ST voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_IOVOLT:
                    ans = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.INTEL_CORE_IA:
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "CPU Core voltage offset";
                    break;
                case (int)SYSTEMINFOR.INTEL_VCC_GT:
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "Ring voltage offset";
                    break;
                case (int)SYSTEMINFOR.VCCSA:
                    ans = "";
                    break;
                case (int)SYSTEMINFOR.INTEL_VCC_OTHER:
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "Uncore voltage offset";
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLT1:
                    ans = "";
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLT2:
                    ans = "";
                    break;
                case (int)SYSTEMINFOR.SENSOR_CPU_VOLT:
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "VCCIN voltage";
                    break;
                case (int)SYSTEMINFOR.SENSOR_VIN10_VOLT:
                    ans = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.SENSOR_VIN13_VOLT:
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "DRAM CH_A/B voltage";
                    break;
                case (int)SYSTEMINFOR.SENSOR_VIN11_VOLT:
                    ans = "DRAM CH_C/D voltage";
                    break;
                case (int)SYSTEMINFOR.SENSOR_VIN14_VOLT:
                    ans = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.SENSOR_VIN12_VOLT:
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "Ring voltage";
                    break;
                case (int)SYSTEMINFOR.SENSOR_5V_VOLT:
                    ans = "";
                    break;

                //------超頻前風扇閥值設定------//
                case (int)SYSTEMINFOR.CPU_Fan_Speed_1:
                    ans = "";
                    break;


                //------風扇轉速------//
                case (int)SYSTEMINFOR.CPUFan1_Fan_Speed:
                    ans = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.PUMPFan_Fan_Speed_1:
                    ans = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_Fan_Speed_1:
                    ans = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_Fan_Speed_2:
                    ans = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_Fan_Speed_3:
                    ans = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_Fan_Speed_4:
                    ans = "SYS fan 4";
                    break;

                // These raw codes return "1" unconditionally.
                case 0x0046:
                    ans = "1";
                    break;
                case 0x004C:
                    ans = "1";
                    break;
                case 0x004D:
                    ans = "1";
                    break;
                case 0x006D:
                    ans = "1";
                    break;

                //------OC LAB CPU T PH------//
                case (int)SYSTEMINFOR.Intel_Temperature:
                    ans = "CPU";
                    break;

                //------OC LAB MB T 2PH------//
                case (int)SYSTEMINFOR.Mother_Board_Temperature1:
                    ans = "System";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_Temperature_2:
                    ans = "MOS";
                    break;
                case (int)SYSTEMINFOR.PCH_Temperature:
                    ans = "PCH";
                    break;
                case (int)SYSTEMINFOR.M2_1_Temperature:
                    ans = "PCIE 1";
                    break;
                case (int)SYSTEMINFOR.M2_1_Temperature_1:
                    ans = "M.2 1";
                    break;
                case (int)SYSTEMINFOR.M2_2_Temperature_1:
                    ans = "M.2 2";
                    break;
                case 0x0060:
                    ans = "Intel";
                    break;
                case 0x0061:
                    break;
                case 0x0063:
                    ans = "Realtek";
                    break;

                case (int)SYSTEMINFOR.BIOS_Version:
                    // Bit 7 of get_NewBios decides BIOS_Version. Convert.ToByte requires the value
                    // to fit in 0..255.
                    ModeValue = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    ans = (ModeValue >> 7) == 0x01 ? "1" : "";
                    break;

                case (int)SYSTEMINFOR.ACC_CHG:
                    // Only bit 6 of get_NewFlag is kept; shifting it down gives 1 when it is set,
                    // and "1" is returned.
                    ModeValue = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    ModeValue &= (1 << 6);
                    ans = (ModeValue >> 6) == 0x01 ? "1" : "";
                    break;
                default:
                    break;

            }
            return ans;
        }
        //--------------------------------------------------------------System information------------------------------------------------------------//

        //--------------------------------------------------------------OC Table item name------------------------------------------------------------//

        public override string OC_HW_Item(int info)
        {
            // Localized display names for the same items, taken from application resources, with
            // the same empty-string rule. FindResource throws when a key is missing, so every key
            // used here must exist in the loaded resource dictionaries.
            string ans = "";

            switch (info)
            {
                //ratio限制解除
                case (int)SYSTEMINFOR.RingRatio:
                    // Uses the same mailbox-lock test as SystemInfor, so the visible name and the
                    // supported state stay in step.
                    ans = this.CPU.LockMailBox() ? "" : (String)Application.Current.FindResource("m_Ringratio");
                    break;

                //電壓
                case (int)SYSTEMINFOR.VCCIN:
                    // The choice of key follows the same family test as SystemInfor, so VRING
                    // shows the m_STV6_V name on one family even though SystemInfor hides that
                    // item there.
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (String)Application.Current.FindResource("m_CPUCore_V") : (String)Application.Current.FindResource("m_VCCIN_V");
                    break;
                case (int)SYSTEMINFOR.VSLECT:
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (String)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case (int)SYSTEMINFOR.VRING:
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (String)Application.Current.FindResource("m_STV6_V") : (String)Application.Current.FindResource("m_Ring_V");
                    break;
                case (int)SYSTEMINFOR.VIO:
                    ans = (String)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.VCCGT:
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (String)Application.Current.FindResource("m_DRAMCH_A_B_V");
                    break;
                case (int)SYSTEMINFOR.CPU_VCCSA_VOLT:
                    ans = (String)Application.Current.FindResource("m_DRAMCH_C_D_V");
                    break;
                case (int)SYSTEMINFOR.DDR_REF:
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (String)Application.Current.FindResource("m_DRAMVPPCH_A_B_V");
                    break;
                case (int)SYSTEMINFOR.DDR_REF_2:
                    ans = (String)Application.Current.FindResource("m_DRAMVPPCH_C_D_V");
                    break;
                case (int)SYSTEMINFOR.VDDQ1:
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (String)Application.Current.FindResource("m_DRAMVREF_C_V") : (String)Application.Current.FindResource("m_DRAMVREF_A_V");
                    break;
                case (int)SYSTEMINFOR.VDDQ2:
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (String)Application.Current.FindResource("m_DRAMVREF_D_V") : (String)Application.Current.FindResource("m_DRAMVREF_B_V");
                    break;
                case (int)SYSTEMINFOR.VTTDDR:
                    ans = "";
                    break;
                case (int)SYSTEMINFOR.VCCPLL_2:
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? (String)Application.Current.FindResource("m_DRAMVREF_C_V") : (String)Application.Current.FindResource("m_PLL_V");
                    break;
                case (int)SYSTEMINFOR.VCCPLL_3:
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? (String)Application.Current.FindResource("m_DRAMVREF_D_V") : (String)Application.Current.FindResource("m_PLLOC_V");
                    break;
                case (int)SYSTEMINFOR.VCCSA_2:
                    ans = (String)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.DDR_RTT_WR:
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? "" : (String)Application.Current.FindResource("m_ST_V");
                    break;
                case (int)SYSTEMINFOR.DDR_IOVOLT:
                    ans = (String)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.INTEL_CORE_IA:
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (String)Application.Current.FindResource("m_CPUCore_V_O");
                    break;
                case (int)SYSTEMINFOR.INTEL_VCC_GT:
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (String)Application.Current.FindResource("m_Ring_V_O");
                    break;
                case (int)SYSTEMINFOR.VCCSA:
                    ans = "";
                    break;
                case (int)SYSTEMINFOR.INTEL_VCC_OTHER:
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (String)Application.Current.FindResource("m_UnCore_V_O");
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLT1:
                    ans = "";
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLT2:
                    ans = "";
                    break;
                case (int)SYSTEMINFOR.SENSOR_CPU_VOLT:
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (String)Application.Current.FindResource("m_VCCIN_V");
                    break;
                case (int)SYSTEMINFOR.SENSOR_VIN10_VOLT:
                    ans = (String)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.SENSOR_VIN13_VOLT:
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (String)Application.Current.FindResource("m_DRAMCH_A_B_V");
                    break;
                case (int)SYSTEMINFOR.SENSOR_VIN11_VOLT:
                    ans = (String)Application.Current.FindResource("m_DRAMCH_C_D_V");
                    break;
                case (int)SYSTEMINFOR.SENSOR_VIN14_VOLT:
                    ans = (String)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.SENSOR_VIN12_VOLT:
                    ans = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (String)Application.Current.FindResource("m_Ring_V");
                    break;
                case (int)SYSTEMINFOR.SENSOR_5V_VOLT:
                    ans = "";
                    break;

                case (int)SYSTEMINFOR.CPU_Fan_Speed_1:
                    ans = "";
                    break;
                //------風扇轉速------//
                case (int)SYSTEMINFOR.CPUFan1_Fan_Speed:
                    ans = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.PUMPFan_Fan_Speed_1:
                    ans = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_Fan_Speed_1:
                    ans = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_Fan_Speed_2:
                    ans = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_Fan_Speed_3:
                    ans = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_Fan_Speed_4:
                    ans = "SYS fan 4";
                    break;

                //------OC LAB CPU T PH------//
                case (int)SYSTEMINFOR.Intel_Temperature:
                    ans = (String)Application.Current.FindResource("m_CPU");
                    break;

                //------OC LAB MB T 2PH------//
                case (int)SYSTEMINFOR.Mother_Board_Temperature1:
                    ans = (String)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.SYSTEM_Temperature_2:
                    ans = "MOS";
                    break;
                case (int)SYSTEMINFOR.PCH_Temperature:
                    ans = "PCH";
                    break;
                case (int)SYSTEMINFOR.M2_1_Temperature:
                    ans = "PCIE 1";
                    break;
                case (int)SYSTEMINFOR.M2_1_Temperature_1:
                    ans = "M.2 1";
                    break;
                case (int)SYSTEMINFOR.M2_2_Temperature_1:
                    ans = "M.2 2";
                    break;

                default:
                    break;

            }
            return ans;
        }
        //--------------------------------------------------------------OC Table item name------------------------------------------------------------//
    }

}
