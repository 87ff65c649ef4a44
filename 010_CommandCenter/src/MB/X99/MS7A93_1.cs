/*
 * Board-specific Mainboard implementation that builds lookup tables of selectable voltage and
 * ratio settings, reads the present hardware values back as table positions, writes a chosen
 * position to the hardware, and supplies labels and warning limits for each setting. The
 * constructor fills the shared vt tables first, and getVol, getVolCount, getVolDefault,
 * IsWarningLevel, getWarningLevel and setVol then all index those same lists, so a position means
 * the same entry in every method. Voltage table values are stored at 100000 times the shown value,
 * so 120000 is listed as 1.2000 and getVol returns 1.2. SystemInfor is the gate for most settings:
 * an empty label means the setting is not offered for the current CPU name, and buildTable, getVol
 * and setVol then skip it. Hardware is reached through byte reads and writes to device/register
 * pairs, CPU mailbox commands, sensor-chip voltage readers, and PCI configuration or fixed-address
 * memory reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CommandCenter.MB.X99
{
    class MS7A93_1 : Mainboard
    {
        //SVID mailbox only
        private List<Int32> VCCINToSMBVal = new List<Int32>();
        /// <summary>
        /// Filled by buidSVIDMailboxTable in step with vt.Vol1ToSMBVal, so VCCIN[k] is the voltage
        /// for mailbox value vt.Vol1ToSMBVal[k]. Entry 0 is 120000 and the last entry is 304000.
        /// getVol's Vol_1 case uses it to turn a mailbox reading into a voltage.
        /// </summary>
        public List<Int64> VCCIN = new List<Int64>();

        /// <summary>
        /// Device addresses (the _SLV members) paired with register numbers (the _PORT members) for
        /// the byte reads and writes. setVol passes a _SLV member as the device and the matching
        /// _PORT member as the register. getVol spells several of the same pairs as literals, for
        /// example 0x2A/0x03 for the first reference setting. Equal values, such as REFVOL3_SLV and
        /// REFVOL4_SLV, are allowed because members are only ever cast to Int32.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0xE0,
            VOL1_PORT = 0xe3,
            VOL2_SLV = 0xff,
            VOL2_PORT = 0xff,
            VOL3_SLV = 0xff,
            VOL3_PORT = 0xff,
            VOL4_SLV = 0xEA,
            VOL4_PORT = 0xE4,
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
            REFVOL5_SLV = 0xff,
            REFVOL5_PORT = 0xff,
            REFVOL6_SLV = 0x24,
            REFVOL6_PORT = 0x03,
            REFVOL7_SLV = 0x24,
            REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0xEA,
            REFVOL8_PORT = 0xe3,
            REFVOL9_SLV = 0x24,
            REFVOL9_PORT = 0x01,
            REFVOL10_SLV = 0x2A,
            REFVOL10_PORT = 0x01,
            VREF_C_SLV = 0x28,
            VREF_C_PORT = 0x01,
            VREF_D_SLV = 0x28,
            VREF_D_PORT = 0x02,
            CPU_PHASE = 0x8A,
            POWER_METER = 0xb4,

            POWERGEN = 0x00,

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }

        /// <summary>
        /// Warning limits in the units of the tables they are compared with. The FSB bounds are
        /// compared directly with vt.FSB entries. The voltage limits are compared with table
        /// values, which are 100000 times the shown value, so Vol2_Upper 130000 is 1.3000 on
        /// screen. IsWarningLevel reads only the upper limits and both FSB bounds. getWarningLevel
        /// also reads the lower limits, and a lower limit of 0 makes position 0 the minimum.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 103,
            FSB_Lower = 97,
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
            VolOffset6_Lower = 0
        };

        /// <summary>
        /// Builds every table before any getter can run. Indexes 0 to 31 are cast to SYSTEMINFOR
        /// and handed to buildTable on thread-pool threads, so the builds run concurrently and in
        /// no set order. Parallel.For returns only after every iteration has finished, so the
        /// tables are complete when the constructor ends.
        /// </summary>
        public MS7A93_1()
        {

            System.Threading.Tasks.Parallel.For(0, 32, (i) =>
            {
                // The index is logged by its SYSTEMINFOR name, which shows which table is being
                // built if a build throws.
                Class_LogMessage.WriteLog(String.Format("Motherboard check table : {0}",(Mainboard.SYSTEMINFOR)i),false);
                buildTable(i);
            });
            // Set once the tables exist. The two DRAM supply settings, Vol_5 and Vol_6, carry the
            // CH_A/B and CH_C/D labels in SystemInfor.
            MOTHERBOARD_VARIABLE.TwoDRAMVol = true;
        }
        /// <summary>
        /// Both fan calls delegate to the fourth-numbered fan routines of the sensor-chip service.
        /// setAutoFanEnd returns that service's result unchanged.
        /// </summary>
        public override void setAutoFan() { Class_PELRAVELSuperIOService.hw_setnAutoFan4(); }
        public override bool setAutoFanEnd() { return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4(); }
        /// <summary>
        /// Returns the cached m_CPUSensorVolt unless bHWAction is true, in which case the sensor is
        /// read again first. A read that yields zero or less is retried, with at most seven reads:
        /// i runs from 0 to 6 before the break. Which channel is read depends on the CPU name, as
        /// the comment inside the loop notes.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    //skylake mb reads 12 (VSB),skylake-X mb read 128 (12v)
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                        m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(12) / 1000f;
                    else
                    m_CPUSensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(128) * 2f) / 1000f;
                    // Breaks after the seventh read even if the value is still not positive, so a
                    // sensor that keeps returning 0 cannot hold the loop forever.
                    if (i > 5)
                        break;
                    i++;
                } while (m_CPUSensorVolt <= 0);

                //When the 12v value is not correct,
                //Read value from MSR to repair CPU Core voltage (duty 50%)
                if (m_CPUSensorVolt < 0.5)
                {
                    // Fallback used when the retried reading stays below 0.5. The low 32 bits
                    // returned by readMSR are divided by 8192, so 9830 gives about 1.2 and 8192
                    // gives exactly 1.0. The high half returned by readMSR plays no part in the
                    // result.
                    uint measr_edx = 0;
                    uint measr_eax = 0;

                    measr_edx = Class_PELRAVELCommService.readMSR(0x198, ref measr_eax);

                    m_CPUSensorVolt = (float)measr_eax / 8192f;//1/(2^13)
                }
            }
            return m_CPUSensorVolt;
        }
        /// <summary>
        /// Same cache-or-read pattern as getCPUSensorVolt. Channel 131 is read in thousandths and
        /// doubled, so a raw 1650 gives 3.3. The read is retried up to seven times while the value
        /// is not positive.
        /// </summary>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_33SensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(131) / 1000f) * 2;
                    if (i > 5)
                        break;
                    i++;
                } while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    // Scaled by 5, so a raw 1000 gives 5.0. The retry and cache rules are the same
                    // as for the 3.3 V reading.
                    m_5SensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(129) / 1000f) * 5;
                    if (i > 5)
                        break;
                    i++;
                } while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    // Scaled by 12, so a raw 1000 gives 12.0.
                    m_12SensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(132) / 1000f) * 12;
                    if (i > 5)
                        break;
                    i++;
                } while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }
        #region "get / set"
        /// <summary>
        /// Computes the memory frequency from a raw ratio field and blck, and stores the raw ratio
        /// in ratio. The CPU name chooses between two read paths: a chain of two PCI configuration
        /// reads, or two bytes at a fixed memory address. In each path a mode bit picks a 1.3333
        /// multiplier (13333/10000) or a 1.0 multiplier applied to the ratio times blck.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            UInt32 temp0;
            UInt32 temp2;
            Int32 temp3;

            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake"))
            {
                Int32 uBUS = 0;
                // The first configuration read carries a bus number in bits 8 to 15. That bus
                // number addresses the second read, so the second read depends on the first.
                temp2 = Class_PELRAVELCommService.readPCICFG(0, 2, 8, 0xCC, false);
                uBUS = (int)(temp2 & 0xFF00) >> 8;

                temp0 = Class_PELRAVELCommService.readPCICFG(uBUS, 1, 30, 0x98, true);
                // Bits 8 to 11 select the scale, and the low six bits (mask 0x3F) are the ratio
                // returned through ratio.
                temp3 = (Int32)(temp0 & 0xF00) >> 8;
                temp0 &= 0x3F;
                ratio = temp0;
                // In mode 0, ratio 20 at blck 100 gives (266660 + 5) * 100 / 10000 = 2666.65,
                // which the UInt32 cast truncates to 2666. In the other mode the same inputs give
                // 20 * 100 = 2000.
                if (temp3 == 0)
                    temp0 = (UInt32)Convert.ToDouble(((temp0 * 13333) + 5) * blck / 10000);
                else
                    temp0 = (UInt32)Convert.ToDouble(((temp0 * 10000) * blck / 10000));
            }
            else
            {
                // The first byte holds a 4-bit ratio and a scale bit (bit 4). The second byte is
                // added to twice the ratio, so ratio 10 with a second byte of 1 counts as 21
                // steps. ratio receives only the 4-bit field.
                temp0 = (byte)Class_PELRAVELCommService.readMemory(0xFED15E00);
                byte temp1 = (byte)Class_PELRAVELCommService.readMemory(0xFED15E01);
                temp3 = (Int32)(temp0 & 0x10) >> 4;
                temp0 &= 0xF;
                ratio = temp0;
                // Mode 0 example: 21 * 13333 + 5 = 279998, times blck 100 and divided by 10000,
                // gives 2799.98, stored as 2799. The other mode gives 21 * 100 = 2100.
                if (temp3 == 0)
                    temp0 = (UInt32)Convert.ToDouble((((temp0 * 2 + temp1) * 13333) + 5) * blck / 10000);
                else//100.xx x ratio
                    temp0 = (UInt32)Convert.ToDouble(((temp0 * 2 + temp1) * 10000) * blck / 10000);

            }
            // Returned as a float, but the value is already a truncated whole number.
            return temp0;
        }
        /// <summary>
        /// Reads one setting, chosen by Vol, and returns it divided by 100000; pos1 receives its
        /// position in the matching vt table. With bHWAction false nothing is read and the cached
        /// m_ field is returned. With bHWAction true, a setting whose SystemInfor label is empty is
        /// also left at its cached value. Most voltage cases snap the raw reading to the table
        /// entry that GetVoltageDiscount ranks first, so the value shown is a selectable entry.
        /// setVol's Vol_5 and Vol_6 ramps call this method to find their starting position.
        /// </summary>
        public override float getVol(Int32 Vol, ref Int32 pos1, bool bHWAction = false)
        {
            float pos0 = 0;
            Byte temp0 = 0;
            List<string> csItem = new List<string>();
            string str0 = "";
            bool bReadini = false;
            // Reset so that a skipped, uncached or unsupported case reports position 0 to the
            // caller.
            pos1 = 0;

            switch (Vol)
            {
                case (Int32)SYSTEMINFOR.Vol_Ring:
                    if (bHWAction)
                    {
                        // The ring ratio comes first from the VOL/Ring key of the INI file. Only
                        // when that key is blank is it fetched through GetBIOS. A failed fetch, or
                        // text that StringToInt cannot parse, gives -1.
                        if (SystemInfor((Int32)SYSTEMINFOR.Vol_Ring) != "")
                        {
                            str0 = read_INI.IniReadValue("VOL", "Ring");
                            if (string.IsNullOrWhiteSpace(str0))
                            {
                                str0 = Class_MSIBIOSDataService.GetBIOS(ref csItem, "Ring Ratio", ref bReadini);
                                if (bReadini)
                                {
                                    try
                                    {
                                        pos0 = (float)Class_LogMessage.StringToInt(str0);
                                    }
                                    catch (Exception)
                                    {
                                        pos0 = -1;
                                    }
                                }
                                else
                                    pos0 = -1;
                            }
                            else
                                pos0 = Convert.ToInt16(str0);
                            // The ratio is turned into its position in vt.RingRatio. A ratio that
                            // is not in the list gives -1.
                            pos1 = vt.RingRatio.IndexOf(pos0);
                        }
                    }
                    // This case returns the position itself, not the ratio, divided by 100000
                    // below. When bHWAction is false or the label is empty, pos1 is still 0 here.
                    pos0 = pos1;
                    break;
                case (Int32)SYSTEMINFOR.Vol_1:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.Vol_1) != "")
                        {
                            #region "SVID"

                            // Three reads from device 0xE0 give the voltage: the code byte
                            // (register 0xE3), a half-step flag (bit 7 of 0xE5) and the step mode
                            // (bit 1 of 0x58). Mode 0 computes code*10 + half*5 and mode 1
                            // computes code*20 + half*10, each then times 100. Example: code 120,
                            // half 1, mode 0 gives 120500 (1.2050); code 60, half 1, mode 1 gives
                            // 121000.
                            m_Vol1 = (byte)Class_MSISMBService.ByteRead((Int32)0xE0, 0xE3);
                            byte temp1 = (byte)Class_MSISMBService.ByteRead((Int32)0xE0, 0xE5);
                            byte temp2 = (byte)((temp1 & 0x80) >> 7);
                            byte temp3 = (byte)Class_MSISMBService.ByteRead((Int32)0xE0, 0x58);
                            temp3 = (byte)((temp3 & 0x2) >> 1);
                            if (temp3 == 0)
                                m_Vol1 = ((m_Vol1 * 10) + (temp2 * 5)) * (100);
                            else//20mV
                                m_Vol1 = ((m_Vol1 * 20) + (temp2 * 10)) * (100);
                            // A zero code means no fixed value is written. Under the CPU-name
                            // check it becomes the marker 190000, which sends control into the
                            // mailbox path below; otherwise it becomes -1, the Auto entry of the
                            // core table.
                            m_Vol1 = (m_Vol1 == 0) ? (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 190000 : -1) : m_Vol1;
                            // Snaps to the entry GetVoltageDiscount ranks first. The bounds check
                            // leaves m_Vol1 unchanged if IndexOf fails.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            {
                                // Only the 190000 marker switches to the mailbox value.
                                // getSVIDOffset returns that value already clamped, it is looked
                                // up in vt.Vol1ToSMBVal, and the same position in VCCIN gives the
                                // voltage. Example: mailbox 2000 is position 771, and VCCIN holds
                                // 120000 + 771*184000/1883 = 195339.
                                if (m_Vol1 == 190000)
                                {
                                    m_Vol1 = getSVIDOffset();
                                    pos1 = vt.Vol1ToSMBVal.IndexOf((Int32)m_Vol1);
                                    if (pos1 >= 0 && pos1 < VCCIN.Count)
                                        m_Vol1 = VCCIN[pos1];

                                    // Rounded up to the step the table uses, as read from the mode
                                    // bit above. In the example, 195339 becomes 195500 with 500
                                    // steps or 196000 with 1000 steps.
                                    if (temp3 == 0)
                                    {
                                        m_Vol1 = (Int32)(Math.Ceiling((double)m_Vol1 / (double)500) * 500);
                                    }
                                    else
                                    {
                                        m_Vol1 = (Int32)(Math.Ceiling((double)m_Vol1 / (double)1000) * 1000);
                                    }
                                    // Only mailbox value 1229 yields exactly 120000, and that
                                    // result is turned back into the 190000 marker before the
                                    // final snap.
                                    m_Vol1 = m_Vol1 == 120000 ? 190000 : m_Vol1;
                                    pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                                    if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                        m_Vol1 = vt.Vol1[pos1];
                                }
                            }

                            #endregion
                        }
                    }
                    pos0 = m_Vol1;
                    break;
                case (Int32)SYSTEMINFOR.Vol_2:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.Vol_2) != "")
                        {
                            // getVCoreOffset returns the mailbox value already scaled, so 1229
                            // becomes 120000, or -1 when the mailbox reads 0. The value is then
                            // snapped to vt.Vol2, whose first entry is -1 (Auto).
                            m_Vol2 = getVCoreOffset();
                            pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                                m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    pos0 = m_Vol2;
                    break;
                case (Int32)SYSTEMINFOR.Vol_3:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.Vol_3) != "")
                        {
                            // The value from getRingOffset gets the same snapping against vt.Vol3,
                            // which has the same layout as vt.Vol2.
                            m_Vol3 = getRingOffset();
                            pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    pos0 = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.Vol_4:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.Vol_4) != "")
                        {
                            // Same encoding as Vol_1, but on device 0xEA: the code is in 0xE4, the
                            // half-step flag is bit 6 of 0xE5, and the mode is bit 0 of 0x58. This
                            // is the same bit buildVolTable4 uses to choose its step.
                            byte temp1 = (byte)Class_MSISMBService.ByteRead((Int32)0xEA, 0xE4);
                            byte temp2 = (byte)Class_MSISMBService.ByteRead((Int32)0xEA, 0xE5);
                            byte temp3 = (byte)((temp2 & 0x40) >> 6);
                            byte temp4 = (byte)Class_MSISMBService.ByteRead((Int32)0xEA, 0x58);
                            temp4 &= 0x01;
                            if (temp4 == 0)
                                m_Vol4 = ((temp1 * 10) + (temp3 * 5)) * (100);
                            else//20mV
                                m_Vol4 = ((temp1 * 20) + (temp3 * 10)) * (100);
                            // A zero code means Auto (-1). Any other value gets a fixed addition,
                            // 2000 under the CPU-name check and 1000 otherwise, which setVol
                            // subtracts again before writing. Example: code 100, mode 0, no
                            // half-step gives 100000 + 1000 = 101000.
                            if (m_Vol4 == 0)
                            {
                                m_Vol4 = -1;
                            }
                            else
                            {
                                m_Vol4 = m_Vol4 + (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 2000 : 1000);
                            }
                            pos1 = vt.Vol4.IndexOf(vt.Vol4.OrderBy(p => GetVoltageDiscount(m_Vol4, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count)
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    pos0 = m_Vol4;
                    break;
                case (Int32)SYSTEMINFOR.Vol_5:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.Vol_5) != "")
                        {
                            // The register 0x42 reading times 100 is snapped to vt.Vol5, which
                            // runs from 60000 to 200000 in steps of 1000. A reading of 1200 gives
                            // 120000 at position 60, because position k holds 60000 + 1000*k.
                            m_Vol5 = pv3203.getVolReg(0x42) * 100;
                            m_Vol5 = vt.Vol5.OrderBy(p => GetVoltageDiscount(m_Vol5, p)).First();
                            pos1 = vt.Vol5.IndexOf(m_Vol5);
                        }
                    }
                    pos0 = m_Vol5;
                    break;
                case (Int32)SYSTEMINFOR.Vol_6:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.Vol_6) != "")
                        {
                            // Register 0x44 is handled the same way against vt.Vol6, which has the
                            // Vol5 layout.
                            m_Vol6 = pv3203.getVolReg(0x44) * 100;
                            m_Vol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount(m_Vol6, p)).First();
                            pos1 = vt.Vol6.IndexOf(m_Vol6);
                        }
                    }
                    pos0 = m_Vol6;
                    break;

                #region "RefVol"
                case (Int32)SYSTEMINFOR.Vol_DDRRef:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRRef) != "")
                        {
                            // Each reference case reads one byte and finds it in the ...ToSMBVal
                            // list; the same position in the value list gives the voltage. A byte
                            // that is not in the list leaves pos1 at -1 and m_RefVol1 at its
                            // previous value. Example: byte 0 is position 126 and maps to 250000.
                            temp0 = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x03));
                            pos1 = vt.DDRRefToSMBVal.IndexOf(temp0);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    pos0 = m_RefVol1;
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef2:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRRef2) != "")
                        {
                            temp0 = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x03));
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(temp0);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count)
                                m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }
                    pos0 = m_RefVol2;
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef3:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRRef3) != "")
                        {
                            // The register depends on the CPU name. The matched branch reads
                            // device 0x28 register 0x01, the VREF_C pair that setVol writes in
                            // that branch; other names read 0x26/0x02. In the DDRRef3 table byte 0
                            // is position 96, value 60000.
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                temp0 = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                            else
                                temp0 = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));

                            pos1 = vt.DDRRef3ToSMBVal.IndexOf(temp0);
                            if (pos1 >= 0 && pos1 < vt.DDRRef3.Count)
                                m_RefVol3 = vt.DDRRef3[pos1];
                        }
                    }
                    pos0 = m_RefVol3;
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef4:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRRef4) != "")
                        {
                            // Same as the case above, with the VREF_D pair 0x28/0x02 in the
                            // matched branch and 0x26/0x03 otherwise.
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                temp0 = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
                            else
                                temp0 = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));

                            pos1 = vt.DDRRef4ToSMBVal.IndexOf(temp0);
                            if (pos1 >= 0 && pos1 < vt.DDRRef4.Count)
                                m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }
                    pos0 = m_RefVol4;
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef5:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRRef5) != "")
                        {
                            // The value from getGTOffset is snapped to vt.DDRRef5, laid out like
                            // vt.Vol2: -1 first, then 80000 to 210000 in steps of 100.
                            m_RefVol5 = getGTOffset();
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    pos0 = m_RefVol5;
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef6:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRRef6) != "")
                        {
                            // Under this CPU-name check the read uses the 0x28/0x01 register, and
                            // the table built in the same branch has the DDRRef3 layout. Otherwise
                            // the read uses 0x24/0x03, and in that table byte 0 maps to 100000 at
                            // position 40.
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                                temp0 = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                            else
                                temp0 = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x03));
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(temp0);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count)
                                m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }
                    pos0 = m_RefVol6;
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef7:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRRef7) != "")
                        {
                            // The read uses 0x28/0x02 under the CPU-name check and 0x24/0x02
                            // otherwise. In the non-matched table byte 0 maps to 120000 at
                            // position 60.
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                                temp0 = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
                            else
                                temp0 = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x02));
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(temp0);
                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count)
                                m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }
                    pos0 = m_RefVol7;
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef8:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRRef8) != "")
                        {
                            // Same code, half-step and mode encoding as Vol_1 (bit 7 of 0xE5, bit
                            // 1 of 0x58), but on device 0xEA register 0xE3. A zero code becomes
                            // Auto (-1); any other value gets 5000 or 3000 added depending on the
                            // CPU name.
                            temp0 = (byte)Class_MSISMBService.ByteRead(0xEA, 0xE3);
                            byte temp1 = (byte)Class_MSISMBService.ByteRead(0xEA, 0xE5);
                            byte temp2 = (byte)((temp1 & 0x80) >> 7);
                            byte temp3 = (byte)Class_MSISMBService.ByteRead((Int32)0xEA, 0x58);
                            temp3 = (byte)((temp3 & 0x2) >> 1);
                            if (temp3 == 0)
                                m_RefVol8 = ((temp0 * 10) + (temp2 * 5)) * (100);
                            else//20mV
                                m_RefVol8 = ((temp0 * 20) + (temp2 * 10)) * (100);
                            if (m_RefVol8 == 0)
                            {
                                m_RefVol8 = -1;
                            }
                            else
                            {
                                m_RefVol8 = m_RefVol8 + (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 5000 : 3000);
                            }
                            pos1 = vt.DDRRef8.IndexOf(vt.DDRRef8.OrderBy(p => GetVoltageDiscount(m_RefVol8, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef8.Count)
                                m_RefVol8 = vt.DDRRef8[pos1];
                        }
                    }
                    pos0 = m_RefVol8;
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef9:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRRef9) != "")
                        {
                            // Byte 0 maps to 100000 at position 40.
                            temp0 = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x01));
                            pos1 = vt.DDRRef9ToSMBVal.IndexOf(temp0);
                            if (pos1 >= 0 && pos1 < vt.DDRRef9.Count)
                                m_RefVol9 = vt.DDRRef9[pos1];
                        }
                    }
                    pos0 = m_RefVol9;
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef10:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRRef10) != "")
                        {
                            temp0 = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x01));
                            // A zero byte is read as 0x80, which getVolDefault treats as the
                            // default and which maps to 100000. Byte 0 itself is not in
                            // vt.DDRRef10ToSMBVal, which holds only 1 to 40 and 128 to 228.
                            if (temp0 == 0)
                            {
                                temp0 = 0x80;
                            }
                            pos1 = vt.DDRRef10ToSMBVal.IndexOf(temp0);
                            if (pos1 >= 0 && pos1 < vt.DDRRef10.Count)
                                m_RefVol10 = vt.DDRRef10[pos1];
                        }
                    }
                    pos0 = m_RefVol10;
                    break;
                #endregion

                #region "VolOffset"
                case (Int32)SYSTEMINFOR.Vol_Offset1:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.Vol_Offset1) != "")
                        {
                            // Offset settings map to getVolOffset indexes 0, 2, 1, 3, 4 and 5 for
                            // Offset1 to Offset6; setVol passes the same mapping to setVolOffset.
                            // The position comes from an exact IndexOf, so only multiples of 100
                            // from 0 to 99000 are found and any other value gives -1.
                            m_VolOffset1 = getVolOffset(0);
                            pos1 = vt.VolOffset1.IndexOf(m_VolOffset1);
                        }
                    }
                    pos0 = m_VolOffset1;
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset2:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.Vol_Offset2) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf(m_VolOffset2);
                        }
                    }
                    pos0 = m_VolOffset2;
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset3:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.Vol_Offset3) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf(m_VolOffset3);
                        }
                    }
                    pos0 = m_VolOffset3;
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset4:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.Vol_Offset4) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf(m_VolOffset4);
                        }
                    }
                    pos0 = m_VolOffset4;
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset5:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.Vol_Offset5) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf(m_VolOffset5);
                        }
                    }
                    pos0 = m_VolOffset5;
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset6:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.Vol_Offset6) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf(m_VolOffset6);
                        }
                    }
                    pos0 = m_VolOffset6;
                    break;
                #endregion

                case (Int32)SYSTEMINFOR.H_DynSensorVol:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.H_DynSensorVol) != "")
                        {
                            // The hardware-monitor cases return sensor readings rather than table
                            // entries, and pos1 stays 0. The reading is multiplied by 100 here and
                            // divided by 100000 below, so the net effect is a division by 1000.
                            // Example: channel 128 reading 600 is doubled to 1200 and returns 1.2.
                            // This case reads once, while the following ones retry up to seven
                            // reads while the value is not positive.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(128) * 2;
                        }
                    }
                    pos0 = m_HWVol1 * 100f;
                    break;
                case (Int32)SYSTEMINFOR.H_VINVol:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.H_VINVol) != "")
                        {
                            int i = 0;
                            do
                            {
                                // Channel 13 is read through hw6_GetVINVoltage and used without
                                // doubling.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(13);
                                if (i > 5)
                                    break;
                                i++;
                            } while (m_HWVol2 <= 0);
                        }
                    }
                    pos0 = m_HWVol2 * 100f;
                    break;
                case (Int32)SYSTEMINFOR.H_33VinVol:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.H_33VinVol) != "")
                        {
                            int i = 0;
                            do
                            {
                                // Channels 141 and 140 are doubled like channel 128.
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                                if (i > 5)
                                    break;
                                i++;
                            } while (m_HWVol3 <= 0);
                        }
                    }
                    pos0 = m_HWVol3 * 100f;
                    break;
                case (Int32)SYSTEMINFOR.H_5SenVol:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.H_5SenVol) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(140) * 2;
                                if (i > 5)
                                    break;
                                i++;
                            } while (m_HWVol4 <= 0);
                        }
                    }
                    pos0 = m_HWVol4 * 100f;
                    break;
                case (Int32)SYSTEMINFOR.H_12SenVol:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.H_12SenVol) != "")
                        {
                            int i = 0;
                            do
                            {
                                // Channel 14 is read through hw6_GetVINVoltage without scaling.
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(14);
                                if (i > 5)
                                    break;
                                i++;
                            } while (m_HWVol5 <= 0);
                        }
                    }
                    pos0 = m_HWVol5 * 100f;
                    break;
                case (Int32)SYSTEMINFOR.H_AVCCVol:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.H_AVCCVol) != "")
                        {
                            int i = 0;
                            do
                            {
                                // Channel 10 is halved before scaling.
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(10) / 2;
                                if (i > 5)
                                    break;
                                i++;
                            } while (m_HWVol6 <= 0);
                        }
                    }
                    pos0 = m_HWVol6 * 100f;
                    break;
                case (Int32)SYSTEMINFOR.H_3VSBVol:
                    if (bHWAction)
                    {
                        if (SystemInfor((Int32)SYSTEMINFOR.H_3VSBVol) != "")
                        {
                            int i = 0;
                            do
                            {
                                // This reading is multiplied by 100000 rather than 100, so after
                                // the final division the returned value equals the raw reading.
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                if (i > 5)
                                    break;
                                i++;
                            } while (m_HWVol7 <= 0);
                        }
                    }
                    pos0 = m_HWVol7 * 100000f;
                    break;
            }
            // Common conversion back to display units, for example 120500 becomes 1.205.
            float value = pos0 / 100000f;

            return value;
        }
        #endregion
        #region "get /set default value"
        /// <summary>
        /// Returns the table position of a setting's default, or -1 when Vol has no case or the
        /// default value is missing. Voltage cases whose table starts with -1 resolve to position
        /// 0, the Auto entry. Most reference cases return the position of byte 0 (0x80 for
        /// DDRRef10). Example: Vol_1 built without an Auto entry returns the position of 190000,
        /// which is 140 with 500 steps and 70 with 1000 steps.
        /// </summary>
        public override double getVolDefault(Int32 Vol)
        {
            double temp0 = -1;
            switch (Vol)
            {
                case (Int32)SYSTEMINFOR.Vol_Ring:
                    temp0 = (double)0;
                    break;
                case (Int32)SYSTEMINFOR.Cpu_Multplier:
                    //CPU Multiplier
                    int iMultiple = 0;
                    int iMultipleMin = 0;
                    // The default CPU ratio is the position of the maximum non-turbo ratio
                    // reported by getCPUMaxMinNonTurboRatio in vt.Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref iMultiple, ref iMultipleMin);
                    temp0 = vt.Multiplier.IndexOf(iMultiple);
                    break;
                case (Int32)SYSTEMINFOR.Vol_GFXMultplier:
                    //CPU Graphics Ratio 
                    if (SystemInfor((Int32)SYSTEMINFOR.Cpu_GFXMultplier) != "")
                    {
                        int mulvalue = 0;
                        // The graphics ratio is read from a fixed memory address and looked up in
                        // vt.GPURatio. A ratio that is not in the list gives -1.
                        mulvalue = Class_PELRAVELCommService.readMemory(0xFED15998); ;
                        temp0 = Convert.ToDouble(vt.GPURatio.IndexOf(mulvalue));
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_1:
                    //Core Voltage
                    long value = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? 120000 : 190000;
                    // vt.Vol1[0] must exist, so the table has to be built before this call. A
                    // leading -1 marks an Auto entry, which then becomes the default.
                    if (vt.Vol1[0] < 0)
                        value = -1;
                    temp0 = vt.Vol1.IndexOf(value);
                    break;
                case (Int32)SYSTEMINFOR.Vol_2:
                    long value1 = 120000;
                    // vt.Vol2 always starts with -1 when built, so this resolves to position 0.
                    if (vt.Vol2[0] < 0)
                        value1 = -1;
                    temp0 = vt.Vol2.IndexOf(value1);
                    break;
                case (Int32)SYSTEMINFOR.Vol_3:
                    //Ring Voltage
                    long value2 = 120000;
                    if (vt.Vol3[0] < 0)
                        value2 = -1;
                    temp0 = vt.Vol3.IndexOf(value2);
                    break;
                case (Int32)SYSTEMINFOR.Vol_4:
                    // vt.Vol4 also starts with -1. The 100000 value is used only when the first
                    // entry is not negative.
                    long value3 = 100000;
                    if (vt.Vol4[0] < 0)
                        value3 = -1;
                    temp0 = vt.Vol4.IndexOf(value3);
                    break;
                case (Int32)SYSTEMINFOR.Vol_5:
                    long value4 = 120000;
                    // vt.Vol5 and vt.Vol6 have no Auto entry, so 120000 at position 60 is the
                    // default.
                    if (vt.Vol5[0] < 0)
                        value4 = -1;
                    temp0 = vt.Vol5.IndexOf(value4);
                    break;
                case (Int32)SYSTEMINFOR.Vol_6:
                    long value5 = 120000;
                    if (vt.Vol6[0] < 0)
                        value5 = -1;
                    temp0 = vt.Vol6.IndexOf(value5);
                    break;
                #region "Ref"
                case (Int32)SYSTEMINFOR.Vol_DDRRef:
                    // Byte 0 sits at position 126 in both VPP tables, with value 250000.
                    temp0 = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef2:
                    temp0 = vt.DDRRef2ToSMBVal.IndexOf(0);
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef3:
                    // Byte 0 is position 96 (value 60000) in the DDRRef3 and DDRRef4 layout.
                    temp0 = vt.DDRRef3ToSMBVal.IndexOf(0);
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef4:
                    temp0 = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef5:
                    long value6 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        value6 = -1;
                    temp0 = vt.DDRRef5.IndexOf(value6);
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef6:
                    temp0 = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef7:
                    temp0 = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef8:
                    // vt.DDRRef8 starts with -1, so this resolves to position 0.
                    long value7 = 85000;
                    if (vt.DDRRef8[0] < 0)
                        value7 = -1;
                    temp0 = vt.DDRRef8.IndexOf(value7);
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef9:
                    temp0 = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef10:
                    // 0x80 is position 40, value 100000.
                    temp0 = vt.DDRRef10ToSMBVal.IndexOf(0x80);
                    break;
                #endregion
                #region "VolOffset"
                case (Int32)SYSTEMINFOR.Vol_Offset1:
                case (Int32)SYSTEMINFOR.Vol_Offset2:
                case (Int32)SYSTEMINFOR.Vol_Offset3:
                case (Int32)SYSTEMINFOR.Vol_Offset4:
                case (Int32)SYSTEMINFOR.Vol_Offset5:
                case (Int32)SYSTEMINFOR.Vol_Offset6:
                    // All six offsets use vt.VolOffset2's position of 0, which is position 0
                    // because every offset builder starts at i = 0.
                    temp0 = vt.VolOffset2.IndexOf(0);
                    break;
                #endregion
            }
            return temp0;
        }

        /// <summary>
        /// Fills csItem with the display text of every entry in the requested table and returns the
        /// entry count. Each string is inserted at its own index into the just-cleared list, so a
        /// csItem position matches a table position. Voltages are divided by 100000 and shown with
        /// four decimals in the current culture's format, so 120500 becomes 1.2050; -1 entries show
        /// the m_Auto resource text.
        /// </summary>
        public override Int32 getVolCount(Int32 Vol, ref List<string> csItem)
        {
            // Cleared first so that repeated calls do not append to earlier entries.
            csItem.Clear();
            Int32 iCount = 0;
            string aa;
            switch (Vol)
            {
                case (Int32)SYSTEMINFOR.Vol_GFXMultplier:
                    // Ratios are shown with one decimal, so 35 becomes 35.0.
                    iCount = vt.GPURatio.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        aa = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, aa);
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_Ring:
                    iCount = vt.RingRatio.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        // A -1 ratio is the Auto choice and is shown with the resource text
                        // instead of a number.
                        if (vt.RingRatio[i] == (float)-1)
                            aa = (string)System.Windows.Application.Current.FindResource("m_Auto");
                        else
                            aa = string.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, aa);
                    }
                    break;
                case (Int32)SYSTEMINFOR.Cpu_Multplier:
                    iCount = vt.Multiplier.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        aa = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, aa);
                    }
                    break;
                case (Int32)SYSTEMINFOR.Cpu_FSB:
                    iCount = vt.FSB.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        aa = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, aa);
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_1:
                    iCount = vt.Vol1.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        // FindResource throws if the m_Auto key is missing from the application's
                        // resources.
                        if (vt.Vol1[i] == -1)
                            aa = string.Format((string)System.Windows.Application.Current.FindResource("m_Auto"));
                        else
                            aa = string.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);
                        csItem.Insert(i, aa);
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_2:
                    iCount = vt.Vol2.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            aa = string.Format((string)System.Windows.Application.Current.FindResource("m_Auto"));
                        else
                            aa = string.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, aa);
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_3:
                    iCount = vt.Vol3.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        if (vt.Vol3[i] == -1)
                            aa = string.Format((string)System.Windows.Application.Current.FindResource("m_Auto"), vt.Vol3[i] / 100000.0);
                        else
                            aa = string.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, aa);
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_4:
                    iCount = vt.Vol4.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        if (vt.Vol4[i] == -1)
                            aa = string.Format((string)System.Windows.Application.Current.FindResource("m_Auto"));
                        else
                            aa = string.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, aa);
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_5:
                    iCount = vt.Vol5.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        if (vt.Vol5[i] == -1)
                            aa = string.Format((string)System.Windows.Application.Current.FindResource("m_Auto"), vt.Vol5[i] / 100000.0);
                        else
                            aa = string.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, aa);
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_6:
                    iCount = vt.Vol6.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        if (vt.Vol6[i] == -1)
                            aa = string.Format((string)System.Windows.Application.Current.FindResource("m_Auto"), vt.Vol6[i] / 100000.0);
                        else
                            aa = string.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, aa);
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef:
                    iCount = vt.DDRRef.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        // Reference tables have no Auto entry, so every entry is shown as a
                        // number. Their order follows the byte runs of the builders, not ascending
                        // bytes.
                        aa = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, aa);
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef2:
                    iCount = vt.DDRRef2.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        aa = string.Format("{0:0.0000}", vt.DDRRef2[i] / 100000.0);
                        csItem.Insert(i, aa);
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef3:
                    iCount = vt.DDRRef3.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        aa = string.Format("{0:0.0000}", vt.DDRRef3[i] / 100000.0);
                        csItem.Insert(i, aa);
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef4:
                    iCount = vt.DDRRef4.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        aa = string.Format("{0:0.0000}", vt.DDRRef4[i] / 100000.0);
                        csItem.Insert(i, aa);
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef5:
                    iCount = vt.DDRRef5.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        // DDRRef5 and DDRRef8 start with -1, so their first line is the Auto text.
                        if (vt.DDRRef5[i] == -1)
                            aa = string.Format((string)System.Windows.Application.Current.FindResource("m_Auto"));
                        else
                            aa = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, aa);
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef6:
                    iCount = vt.DDRRef6.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        aa = string.Format("{0:0.0000}", vt.DDRRef6[i] / 100000.0);
                        csItem.Insert(i, aa);
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef7:
                    iCount = vt.DDRRef7.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        aa = string.Format("{0:0.0000}", vt.DDRRef7[i] / 100000.0);
                        csItem.Insert(i, aa);
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef8:
                    iCount = vt.DDRRef8.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        if (vt.DDRRef8[i] == -1)
                            aa = string.Format((string)System.Windows.Application.Current.FindResource("m_Auto"));
                        else
                            aa = string.Format("{0:0.0000}", vt.DDRRef8[i] / 100000.0);
                        csItem.Insert(i, aa);
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef9:
                    iCount = vt.DDRRef9.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        aa = string.Format("{0:0.0000}", vt.DDRRef9[i] / 100000.0);
                        csItem.Insert(i, aa);
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef10:
                    iCount = vt.DDRRef10.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        aa = string.Format("{0:0.0000}", vt.DDRRef10[i] / 100000.0);
                        csItem.Insert(i, aa);
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset1:
                case (Int32)SYSTEMINFOR.Vol_Offset2:
                case (Int32)SYSTEMINFOR.Vol_Offset3:
                case (Int32)SYSTEMINFOR.Vol_Offset4:
                case (Int32)SYSTEMINFOR.Vol_Offset5:
                case (Int32)SYSTEMINFOR.Vol_Offset6:
                    // All six offset settings list vt.VolOffset1: 991 entries from 0.0000 to
                    // 0.9900.
                    iCount = vt.VolOffset1.Count();
                    for (Int32 i = 0; i < iCount; i++)
                    {
                        aa = string.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, aa);
                    }
                    break;
                // Fan lists are copied from csFanThreshold and csFanCtl as buildTable filled them.
                // iCount is set only by the table cases above.
                case (Int32)SYSTEMINFOR.Fan_Threshold:
                    for (Int32 i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case (Int32)SYSTEMINFOR.Fan_Ctrl1:
                case (Int32)SYSTEMINFOR.Fan_Ctrl2:
                case (Int32)SYSTEMINFOR.Fan_Ctrl3:
                case (Int32)SYSTEMINFOR.Fan_Ctrl4:
                case (Int32)SYSTEMINFOR.Fan_Ctrl5:
                case (Int32)SYSTEMINFOR.Fan_Ctrl6:
                    for (Int32 i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }
            return iCount;
        }
        /// <summary>
        /// Reads mailbox command 0x12 and bounds it to the range of vt.Vol1ToSMBVal (1229 to 3112).
        /// A value above 3112 becomes 3112, while a value below 1229 becomes 1843 rather than 1229.
        /// Because the result is always inside the mailbox table, getVol's lookup in
        /// vt.Vol1ToSMBVal finds a position.
        /// </summary>
        public override Int64 getSVIDOffset()
        {
            long lTemp = 0;
            int iSBVID = 0;

            Class_MSICPUService.getMailBoxData(0x12, 0x00, ref iSBVID);
            lTemp = iSBVID < 1229 ? 1843 : iSBVID > 3112 ? 3112 : iSBVID;

            return lTemp;
        }
        /// <summary>
        /// Converts mailbox command 0x10 into table units. A value of 0 gives -1 (Auto); any other
        /// value is clamped to 819 to 1843, divided by 1024, rounded to thousandths and multiplied
        /// by 100. Example: 1229/1024 = 1.20019, (12001.95 + 5)/10 = 1200.69, truncated to 1200,
        /// returned as 120000. The clamp ends 819 and 1843 give 80000 and 180000, inside vt.Vol2.
        /// </summary>
        public override Int64 getVCoreOffset()
        {
            long lTemp = 0;
            int iSBVID = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0x00, ref iSBVID);
            lTemp = iSBVID == 0 ? -1 : iSBVID < 819 ? 819 : iSBVID > 1843 ? 1843 : iSBVID;
            if (lTemp >= 0)
            {
                double varray = Convert.ToDouble(lTemp) / 1024.0;
                lTemp = (int)((varray * 10000 + 5) / 10);
            }
            return lTemp >= 0 ? lTemp * 100 : lTemp;
        }
        #endregion
        #region "Warning Level"
        /// <summary>
        /// True when the entry at pos in the setting's table is at or above its upper limit, or,
        /// for FSB, outside 97 to 103. pos must be a valid index of that table, or the indexer
        /// throws. Settings without a case return false. Example: vt.Vol2 position 501 holds
        /// 130000, equal to Vol2_Upper, so it warns.
        /// </summary>
        public override Boolean IsWarningLevel(Int32 pos, Int32 Vtype)
        {
            bool bWarningLevel = false;
            switch (Vtype)
            {
                case (Int32)SYSTEMINFOR.Cpu_FSB:
                    // FSB compares the raw table entry: 104 or 96 warns, while 97 to 103 does not.
                    if (vt.FSB[pos] > (Int32)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (Int32)VOLTAGE_THRESHOLD.FSB_Lower)
                        bWarningLevel = true;
                    break;
                case (Int32)SYSTEMINFOR.Vol_1:
                    // Under the CPU-name check Vol1 warns from 130000; otherwise from Vol1_Upper,
                    // which is 230000.
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                    {
                        if (vt.Vol1[pos] >= 130000)
                            bWarningLevel = true;
                    }
                    else
                    {
                        if (vt.Vol1[pos] >= (Int32)VOLTAGE_THRESHOLD.Vol1_Upper)
                            bWarningLevel = true;
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_2:
                    // vt.Vol2 position k holds 80000 + (k-1)*100, so 130000 is position 501 and
                    // everything after it warns.
                    if (vt.Vol2[pos] >= (Int32)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bWarningLevel = true;
                    break;
                case (Int32)SYSTEMINFOR.Vol_3:
                    // Vol3 shares Vol2's layout, so 120000 at position 401 is the first entry that
                    // warns.
                    if (vt.Vol3[pos] >= (Int32)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bWarningLevel = true;
                    break;
                case (Int32)SYSTEMINFOR.Vol_4:
                    // 120000 in vt.Vol4 is position 81 with 500 steps ((120000-80000)/500 + 1) and
                    // position 41 with 1000 steps.
                    if (vt.Vol4[pos] >= (Int32)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bWarningLevel = true;
                    break;
                case (Int32)SYSTEMINFOR.Vol_5:
                    // 141000 is position 81 in vt.Vol5, and the same position in vt.Vol6.
                    if (vt.Vol5[pos] >= (Int32)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bWarningLevel = true;
                    break;
                case (Int32)SYSTEMINFOR.Vol_6:
                    if (vt.Vol6[pos] >= (Int32)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bWarningLevel = true;
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef:
                    // 281000 in vt.DDRRef is byte 31 at position 157 (126 + 31). Every later
                    // position holds a higher value.
                    if (vt.DDRRef[pos] >= (Int32)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWarningLevel = true;
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef2:
                    if (vt.DDRRef2[pos] >= (Int32)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bWarningLevel = true;
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef3:
                    // 65000 is byte 138 at position 106 (97 + 9) in the DDRRef3 and DDRRef4
                    // layout.
                    if (vt.DDRRef3[pos] >= (Int32)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        bWarningLevel = true;
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef4:
                    if (vt.DDRRef4[pos] >= (Int32)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bWarningLevel = true;
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef5:
                    // 120000 in vt.DDRRef5 is position 401, as in vt.Vol3.
                    if (vt.DDRRef5[pos] >= (Int32)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bWarningLevel = true;
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef6:
                    // Under this CPU-name check vt.DDRRef6 and vt.DDRRef7 hold the DDRRef3 layout,
                    // so that layout's 65000 limit is used.
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                    {
                        if (vt.DDRRef6[pos] >= (Int32)VOLTAGE_THRESHOLD.RefVol3_Upper)
                            bWarningLevel = true;
                    }
                    else
                    {
                        if (vt.DDRRef6[pos] >= (Int32)VOLTAGE_THRESHOLD.RefVol6_Upper)
                            bWarningLevel = true;
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef7:
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                    {
                        if (vt.DDRRef7[pos] >= (Int32)VOLTAGE_THRESHOLD.RefVol3_Upper)
                            bWarningLevel = true;
                    }
                    else
                    {
                        // 131000 in the non-matched vt.DDRRef7 is byte 11 at position 71 (60 +
                        // 11).
                        if (vt.DDRRef7[pos] >= (Int32)VOLTAGE_THRESHOLD.RefVol7_Upper)
                            bWarningLevel = true;
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef8:
                    // 120000 in vt.DDRRef8 is position 81 with 500 steps and 41 with 1000 steps.
                    if (vt.DDRRef8[pos] >= (Int32)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bWarningLevel = true;
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef9:
                    // 131000 in vt.DDRRef9 is byte 31 at position 71.
                    if (vt.DDRRef9[pos] >= (Int32)VOLTAGE_THRESHOLD.RefVol9_Upper)
                        bWarningLevel = true;
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef10:
                    // 121000 in vt.DDRRef10 is byte 149 at position 61 (40 + 21).
                    if (vt.DDRRef10[pos] >= (Int32)VOLTAGE_THRESHOLD.RefVol10_Upper)
                        bWarningLevel = true;
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset1:
                case (Int32)SYSTEMINFOR.Vol_Offset2:
                    // Offset1 and Offset2 are checked in vt.VolOffset2 against 5000, which is
                    // position 50. Every offset table holds i*100, so the table choice does not
                    // change the position.
                    if (vt.VolOffset2[pos] >= (Int32)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        bWarningLevel = true;
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset3:
                    // 10000 is position 100.
                    if (vt.VolOffset3[pos] >= (Int32)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bWarningLevel = true;
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset4:
                case (Int32)SYSTEMINFOR.Vol_Offset5:
                case (Int32)SYSTEMINFOR.Vol_Offset6:
                    // Offset4 to Offset6 share vt.VolOffset4, where 20000 is position 200.
                    if (vt.VolOffset4[pos] >= (Int32)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bWarningLevel = true;
                    break;
            }
            return bWarningLevel;
        }

        /// <summary>
        /// Sets minIndex and maxIndex to the table positions that bound the non-warning range of a
        /// setting. The upper position comes from the entry GetVoltageDiscount ranks first against
        /// the upper limit. A lower limit of 0 sets minIndex to 0 without a lookup. Both ref values
        /// are left unchanged for settings without a case.
        /// </summary>
        public override void getWarningLevel(Int32 Vtype, ref Int32 minIndex, ref Int32 maxIndex)
        {
            switch (Vtype)
            {
                case (Int32)SYSTEMINFOR.Cpu_FSB:
                    // Exact lookups of 97 and 103 in vt.FSB. When a value is missing, the bound
                    // falls back to the first or the last position.
                    minIndex = vt.FSB.IndexOf((Int32)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((Int32)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((Int32)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((Int32)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (Int32)SYSTEMINFOR.Vol_1:
                    {
                        //Upper
                        int upper = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? 130000 : (Int32)VOLTAGE_THRESHOLD.Vol1_Upper;
                        if (upper == 999999)
                        {
                            maxIndex = 0;
                        }
                        else
                        {
                            var tempvalue = vt.Vol1.OrderBy(p => GetVoltageDiscount(upper, p)).First().ToString();
                            int i = (Int32)System.Convert.ToDouble(tempvalue);
                            if (vt.Vol1.IndexOf(i) > -1)
                                maxIndex = vt.Vol1.IndexOf(i);
                            else
                                maxIndex = 0;
                        }
                        //Lower
                        int lower = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) ? (Int32)VOLTAGE_THRESHOLD.Vol1_Lower : (Int32)VOLTAGE_THRESHOLD.Vol1_Lower;
                        if (lower == 0)
                        {
                            minIndex = 0;
                        }
                        else
                        {
                            int i = (Int32)vt.Vol1.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                            if (vt.Vol1.IndexOf(i) > -1)
                                minIndex = vt.Vol1.IndexOf(i);
                            else
                                minIndex = 0;
                        }
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_2:
                    {
                        //Upper
                        int upper = (Int32)VOLTAGE_THRESHOLD.Vol2_Upper;
                        if (upper == 0x0ffff)
                        {
                            maxIndex = 0;
                        }
                        else
                        {
                            // When the exact value 130000 is present and ranked first, maxIndex
                            // becomes 501, the same position at which IsWarningLevel starts
                            // warning.
                            var tempvalue = vt.Vol2.OrderBy(p => GetVoltageDiscount(upper, p)).First().ToString();
                            int i = (Int32)System.Convert.ToDouble(tempvalue);
                            if (vt.Vol2.IndexOf(i) > -1)
                                maxIndex = vt.Vol2.IndexOf(i);
                            else
                                maxIndex = 0;
                        }
                        //Lower
                        int lower = (Int32)VOLTAGE_THRESHOLD.Vol2_Lower;
                        if (lower == 0)
                        {
                            minIndex = 0;
                        }
                        else
                        {
                            int i = (Int32)vt.Vol2.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                            if (vt.Vol2.IndexOf(i) > -1)
                                minIndex = vt.Vol2.IndexOf(i);
                            else
                                minIndex = 0;
                        }
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_3:
                    {
                        //Upper
                        int upper = (Int32)VOLTAGE_THRESHOLD.Vol3_Upper;
                        if (upper == 0x0ffff)
                        {
                            maxIndex = 0;
                        }
                        else
                        {
                            // With limit 120000, the exact match in vt.Vol3 is position 401.
                            var tempvalue = vt.Vol3.OrderBy(p => GetVoltageDiscount(upper, p)).First().ToString();
                            int i = (Int32)System.Convert.ToDouble(tempvalue);
                            if (vt.Vol3.IndexOf(i) > -1)
                                maxIndex = vt.Vol3.IndexOf(i);
                            else
                                maxIndex = 0;
                        }
                        //Lower
                        int lower = (Int32)VOLTAGE_THRESHOLD.Vol3_Lower;
                        if (lower == 0)
                        {
                            minIndex = 0;
                        }
                        else
                        {
                            int i = (Int32)vt.Vol3.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                            if (vt.Vol3.IndexOf(i) > -1)
                                minIndex = vt.Vol3.IndexOf(i);
                            else
                                minIndex = 0;
                        }
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_4:
                    {
                        //Upper
                        int upper = (Int32)VOLTAGE_THRESHOLD.Vol4_Upper;
                        if (upper == 0x0ffff)
                        {
                            maxIndex = 0;
                        }
                        else
                        {
                            // With limit 120000, the exact match in vt.Vol4 is position 81 or 41,
                            // depending on the step read when the table was built.
                            var tempvalue = vt.Vol4.OrderBy(p => GetVoltageDiscount(upper, p)).First().ToString();
                            int i = (Int32)System.Convert.ToDouble(tempvalue);
                            if (vt.Vol4.IndexOf(i) > -1)
                                maxIndex = vt.Vol4.IndexOf(i);
                            else
                                maxIndex = 0;
                        }
                        //Lower
                        int lower = (Int32)VOLTAGE_THRESHOLD.Vol4_Lower;
                        if (lower == 0)
                        {
                            minIndex = 0;
                        }
                        else
                        {
                            int i = (Int32)vt.Vol4.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                            if (vt.Vol4.IndexOf(i) > -1)
                                minIndex = vt.Vol4.IndexOf(i);
                            else
                                minIndex = 0;
                        }
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_5:
                    {
                        //Upper
                        int upper = (Int32)VOLTAGE_THRESHOLD.Vol5_Upper;
                        if (upper == 0x0ffff)
                        {
                            maxIndex = 0;
                        }
                        else
                        {
                            // With limit 141000, the exact match in vt.Vol5 is position 81. Lower
                            // limit 0 gives position 0, value 60000.
                            var tempvalue = vt.Vol5.OrderBy(p => GetVoltageDiscount(upper, p)).First().ToString();
                            int i = (Int32)System.Convert.ToDouble(tempvalue);
                            if (vt.Vol5.IndexOf(i) > -1)
                                maxIndex = vt.Vol5.IndexOf(i);
                            else
                                maxIndex = 0;
                        }
                        //Lower
                        int lower = (Int32)VOLTAGE_THRESHOLD.Vol5_Lower;
                        if (lower == 0)
                        {
                            minIndex = 0;
                        }
                        else
                        {
                            int i = (Int32)vt.Vol5.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                            if (vt.Vol5.IndexOf(i) > -1)
                                minIndex = vt.Vol5.IndexOf(i);
                            else
                                minIndex = 0;
                        }
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_6:
                    {
                        //Upper
                        int upper = (Int32)VOLTAGE_THRESHOLD.Vol6_Upper;
                        if (upper == 0x0ffff)
                        {
                            maxIndex = 0;
                        }
                        else
                        {
                            // vt.Vol6 has the Vol5 layout, so the same positions result.
                            var tempvalue = vt.Vol6.OrderBy(p => GetVoltageDiscount(upper, p)).First().ToString();
                            int i = (Int32)System.Convert.ToDouble(tempvalue);
                            if (vt.Vol6.IndexOf(i) > -1)
                                maxIndex = vt.Vol6.IndexOf(i);
                            else
                                maxIndex = 0;
                        }
                        //Lower
                        int lower = (Int32)VOLTAGE_THRESHOLD.Vol6_Lower;
                        if (lower == 0)
                        {
                            minIndex = 0;
                        }
                        else
                        {
                            int i = (Int32)vt.Vol6.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                            if (vt.Vol6.IndexOf(i) > -1)
                                minIndex = vt.Vol6.IndexOf(i);
                            else
                                minIndex = 0;
                        }
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef:
                    {
                        //Upper
                        int upper = (Int32)VOLTAGE_THRESHOLD.RefVol_Upper;
                        // The reference cases have no sentinel check: the upper lookup always
                        // runs. Position 157 (281000) is the exact match in vt.DDRRef.
                        var tempvalue = vt.DDRRef.OrderBy(p => GetVoltageDiscount(upper, p)).First().ToString();
                        int i = (Int32)System.Convert.ToDouble(tempvalue);
                        if (vt.DDRRef.IndexOf(i) > -1)
                            maxIndex = vt.DDRRef.IndexOf(i);
                        else
                            maxIndex = 0;
                        //Lower
                        int lower = (Int32)VOLTAGE_THRESHOLD.RefVol_Lower;
                        if (lower == 0)
                        {
                            minIndex = 0;
                        }
                        else
                        {
                            i = (Int32)vt.DDRRef.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                            if (vt.DDRRef.IndexOf(i) > -1)
                                minIndex = vt.DDRRef.IndexOf(i);
                            else
                                minIndex = 0;
                        }
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef2:
                    {
                        //Upper
                        int upper = (Int32)VOLTAGE_THRESHOLD.RefVol2_Upper;
                        // vt.DDRRef2 has vt.DDRRef's layout, so 281000 is again position 157.
                        var tempvalue = vt.DDRRef2.OrderBy(p => GetVoltageDiscount(upper, p)).First().ToString();
                        int i = (Int32)System.Convert.ToDouble(tempvalue);
                        if (vt.DDRRef2.IndexOf(i) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(i);
                        else
                            maxIndex = 0;
                        //Lower
                        int lower = (Int32)VOLTAGE_THRESHOLD.RefVol2_Lower;
                        if (lower == 0)
                        {
                            minIndex = 0;
                        }
                        else
                        {
                            i = (Int32)vt.DDRRef2.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                            if (vt.DDRRef2.IndexOf(i) > -1)
                                minIndex = vt.DDRRef2.IndexOf(i);
                            else
                                minIndex = 0;
                        }
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef3:
                    {
                        //Upper
                        int upper = (Int32)VOLTAGE_THRESHOLD.RefVol3_Upper;
                        // 65000 is position 106 in the DDRRef3 layout.
                        var tempvalue = vt.DDRRef3.OrderBy(p => GetVoltageDiscount(upper, p)).First().ToString();
                        int i = (Int32)System.Convert.ToDouble(tempvalue);
                        if (vt.DDRRef3.IndexOf(i) > -1)
                            maxIndex = vt.DDRRef3.IndexOf(i);
                        else
                            maxIndex = 0;
                        //Lower
                        int lower = (Int32)VOLTAGE_THRESHOLD.RefVol3_Lower;
                        if (lower == 0)
                        {
                            minIndex = 0;
                        }
                        else
                        {
                            i = (Int32)vt.DDRRef3.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                            if (vt.DDRRef3.IndexOf(i) > -1)
                                minIndex = vt.DDRRef3.IndexOf(i);
                            else
                                minIndex = 0;
                        }
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef4:
                    {
                        //Upper
                        int upper = (Int32)VOLTAGE_THRESHOLD.RefVol4_Upper;
                        // vt.DDRRef4 has the DDRRef3 layout, so 65000 is again position 106.
                        var tempvalue = vt.DDRRef4.OrderBy(p => GetVoltageDiscount(upper, p)).First().ToString();
                        int i = (Int32)System.Convert.ToDouble(tempvalue);
                        if (vt.DDRRef4.IndexOf(i) > -1)
                            maxIndex = vt.DDRRef4.IndexOf(i);
                        else
                            maxIndex = 0;
                        //Lower
                        int lower = (Int32)VOLTAGE_THRESHOLD.RefVol4_Lower;
                        if (lower == 0)
                        {
                            minIndex = 0;
                        }
                        else
                        {
                            i = (Int32)vt.DDRRef4.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                            if (vt.DDRRef4.IndexOf(i) > -1)
                                minIndex = vt.DDRRef4.IndexOf(i);
                            else
                                minIndex = 0;
                        }
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef5:
                    {
                        //Upper
                        int upper = (Int32)VOLTAGE_THRESHOLD.RefVol5_Upper;
                        // 120000 is position 401 in vt.DDRRef5.
                        var tempvalue = vt.DDRRef5.OrderBy(p => GetVoltageDiscount(upper, p)).First().ToString();
                        int i = (Int32)System.Convert.ToDouble(tempvalue);
                        if (vt.DDRRef5.IndexOf(i) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(i);
                        else
                            maxIndex = 0;
                        //Lower
                        int lower = (Int32)VOLTAGE_THRESHOLD.RefVol5_Lower;
                        if (lower == 0)
                        {
                            minIndex = 0;
                        }
                        else
                        {
                            i = (Int32)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                            if (vt.DDRRef5.IndexOf(i) > -1)
                                minIndex = vt.DDRRef5.IndexOf(i);
                            else
                                minIndex = 0;
                        }
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef6:
                    {
                        //Upper
                        int upper = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) ? (Int32)VOLTAGE_THRESHOLD.RefVol3_Upper : (Int32)VOLTAGE_THRESHOLD.RefVol6_Upper;
                        if (upper == 999999)
                        {
                            maxIndex = 0;
                        }
                        else
                        {
                            // Under the CPU-name check the RefVol3 limits (65000) are used here,
                            // matching IsWarningLevel's choice for the same table.
                            var tempvalue = vt.DDRRef6.OrderBy(p => GetVoltageDiscount(upper, p)).First().ToString();
                            int i = (Int32)System.Convert.ToDouble(tempvalue);
                            if (vt.DDRRef6.IndexOf(i) > -1)
                                maxIndex = vt.DDRRef6.IndexOf(i);
                            else
                                maxIndex = 0;
                        }
                        //Lower
                        int lower = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) ? (Int32)VOLTAGE_THRESHOLD.RefVol3_Lower : (Int32)VOLTAGE_THRESHOLD.RefVol6_Lower;
                        if (lower == 0)
                        {
                            minIndex = 0;
                        }
                        else
                        {
                            int i = (Int32)vt.DDRRef6.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                            if (vt.DDRRef6.IndexOf(i) > -1)
                                minIndex = vt.DDRRef6.IndexOf(i);
                            else
                                minIndex = 0;
                        }
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef7:
                    {
                        //Upper
                        int upper = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) ? (Int32)VOLTAGE_THRESHOLD.RefVol3_Upper : (Int32)VOLTAGE_THRESHOLD.RefVol7_Upper;
                        if (upper == 999999)
                        {
                            maxIndex = 0;
                        }
                        else
                        {
                            // Same rule for vt.DDRRef7: the RefVol3 limits under the CPU-name
                            // check, RefVol7 otherwise.
                            var tempvalue = vt.DDRRef7.OrderBy(p => GetVoltageDiscount(upper, p)).First().ToString();
                            int i = (Int32)System.Convert.ToDouble(tempvalue);
                            if (vt.DDRRef7.IndexOf(i) > -1)
                                maxIndex = vt.DDRRef7.IndexOf(i);
                            else
                                maxIndex = 0;
                        }
                        //Lower
                        int lower = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) ? (Int32)VOLTAGE_THRESHOLD.RefVol3_Lower : (Int32)VOLTAGE_THRESHOLD.RefVol7_Lower;
                        if (lower == 0)
                        {
                            minIndex = 0;
                        }
                        else
                        {
                            int i = (Int32)vt.DDRRef7.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                            if (vt.DDRRef7.IndexOf(i) > -1)
                                minIndex = vt.DDRRef7.IndexOf(i);
                            else
                                minIndex = 0;
                        }
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef8:
                    {
                        //Upper
                        int upper = (Int32)VOLTAGE_THRESHOLD.RefVol8_Upper;
                        // 120000 is position 81 or 41 in vt.DDRRef8, depending on its step.
                        var tempvalue = vt.DDRRef8.OrderBy(p => GetVoltageDiscount(upper, p)).First().ToString();
                        int i = (Int32)System.Convert.ToDouble(tempvalue);
                        if (vt.DDRRef8.IndexOf(i) > -1)
                            maxIndex = vt.DDRRef8.IndexOf(i);
                        else
                            maxIndex = 0;
                        //Lower
                        int lower = (Int32)VOLTAGE_THRESHOLD.RefVol8_Lower;
                        if (lower == 0)
                        {
                            minIndex = 0;
                        }
                        else
                        {
                            i = (Int32)vt.DDRRef8.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                            if (vt.DDRRef8.IndexOf(i) > -1)
                                minIndex = vt.DDRRef8.IndexOf(i);
                            else
                                minIndex = 0;
                        }
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef9:
                    {
                        //Upper
                        int upper = (Int32)VOLTAGE_THRESHOLD.RefVol9_Upper;
                        // 131000 is position 71 in vt.DDRRef9.
                        var tempvalue = vt.DDRRef9.OrderBy(p => GetVoltageDiscount(upper, p)).First().ToString();
                        int i = (Int32)System.Convert.ToDouble(tempvalue);
                        if (vt.DDRRef9.IndexOf(i) > -1)
                            maxIndex = vt.DDRRef9.IndexOf(i);
                        else
                            maxIndex = 0;
                        //Lower
                        int lower = (Int32)VOLTAGE_THRESHOLD.RefVol9_Lower;
                        if (lower == 0)
                        {
                            minIndex = 0;
                        }
                        else
                        {
                            i = (Int32)vt.DDRRef9.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                            if (vt.DDRRef9.IndexOf(i) > -1)
                                minIndex = vt.DDRRef9.IndexOf(i);
                            else
                                minIndex = 0;
                        }
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef10:
                    {
                        //Upper
                        int upper = (Int32)VOLTAGE_THRESHOLD.RefVol10_Upper;
                        // 121000 is position 61 in vt.DDRRef10.
                        var tempvalue = vt.DDRRef10.OrderBy(p => GetVoltageDiscount(upper, p)).First().ToString();
                        int i = (Int32)System.Convert.ToDouble(tempvalue);
                        if (vt.DDRRef10.IndexOf(i) > -1)
                            maxIndex = vt.DDRRef10.IndexOf(i);
                        else
                            maxIndex = 0;
                        //Lower
                        int lower = (Int32)VOLTAGE_THRESHOLD.RefVol10_Lower;
                        if (lower == 0)
                        {
                            minIndex = 0;
                        }
                        else
                        {
                            i = (Int32)vt.DDRRef10.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                            if (vt.DDRRef10.IndexOf(i) > -1)
                                minIndex = vt.DDRRef10.IndexOf(i);
                            else
                                minIndex = 0;
                        }
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset1:
                case (Int32)SYSTEMINFOR.Vol_Offset2:
                    {
                        //Upper
                        int upper = (Int32)VOLTAGE_THRESHOLD.VolOffset1_Upper;
                        // Offsets fall back to the last position, not 0, when the lookup fails.
                        // Limit 5000 is position 50.
                        var tempvalue = vt.VolOffset1.OrderBy(p => GetVoltageDiscount(upper, p)).First().ToString();
                        int i = (Int32)System.Convert.ToDouble(tempvalue);
                        if (vt.VolOffset1.IndexOf(i) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(i);
                        else
                            maxIndex = vt.VolOffset1.Count - 1;
                        //Lower
                        int lower = (Int32)VOLTAGE_THRESHOLD.VolOffset1_Lower;
                        if (lower == 0)
                        {
                            minIndex = 0;
                        }
                        else
                        {
                            i = (Int32)vt.VolOffset1.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                            if (vt.VolOffset1.IndexOf(i) > -1)
                                minIndex = vt.VolOffset1.IndexOf(i);
                            else
                                minIndex = 0;
                        }
                    }
                    break;

                case (Int32)SYSTEMINFOR.Vol_Offset3:
                    {
                        //Upper
                        int upper = (Int32)VOLTAGE_THRESHOLD.VolOffset3_Upper;
                        // Limit 10000 is position 100 in vt.VolOffset3.
                        var tempvalue = vt.VolOffset3.OrderBy(p => GetVoltageDiscount(upper, p)).First().ToString();
                        int i = (Int32)System.Convert.ToDouble(tempvalue);
                        if (vt.VolOffset3.IndexOf(i) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(i);
                        else
                            maxIndex = vt.VolOffset3.Count - 1;
                        //Lower
                        int lower = (Int32)VOLTAGE_THRESHOLD.VolOffset3_Lower;
                        if (lower == 0)
                        {
                            minIndex = 0;
                        }
                        else
                        {
                            i = (Int32)vt.VolOffset3.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                            if (vt.VolOffset3.IndexOf(i) > -1)
                                minIndex = vt.VolOffset3.IndexOf(i);
                            else
                                minIndex = 0;
                        }
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset4:
                case (Int32)SYSTEMINFOR.Vol_Offset5:
                case (Int32)SYSTEMINFOR.Vol_Offset6:
                    {
                        //Upper
                        int upper = (Int32)VOLTAGE_THRESHOLD.VolOffset4_Upper;
                        // Limit 20000 is position 200 in vt.VolOffset4, shared by Offset4 to
                        // Offset6.
                        var tempvalue = vt.VolOffset4.OrderBy(p => GetVoltageDiscount(upper, p)).First().ToString();
                        int i = (Int32)System.Convert.ToDouble(tempvalue);
                        if (vt.VolOffset4.IndexOf(i) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(i);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;
                        //Lower
                        int lower = (Int32)VOLTAGE_THRESHOLD.VolOffset4_Lower;
                        if (lower == 0)
                        {
                            minIndex = 0;
                        }
                        else
                        {
                            i = (Int32)vt.VolOffset4.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                            if (vt.VolOffset4.IndexOf(i) > -1)
                                minIndex = vt.VolOffset4.IndexOf(i);
                            else
                                minIndex = 0;
                        }
                    }
                    break;
            }
        }

        #endregion
        #region "CPU Vol generation 1"
        /// <summary>
        /// Builds vt.Vol1 in the core-voltage layout: -1 (Auto), then 60000 to 210000. The step
        /// comes from bit 1 of register 0x58 on the VOL1 device, the same bit getVol and setVol
        /// read as the step mode. That gives 302 entries with 500 steps and 152 with 1000 steps.
        /// The do-while ends only when it reaches maxvol exactly, and both steps reach it because
        /// 150000 divides evenly by each.
        /// </summary>
        void buildCoreTable()
        {
            byte temp1 = (byte)Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x58);
            temp1 = (byte)((temp1 & 0x2) >> 1);
            long increvol = temp1 == 0 ? 500 : 1000; //5mV or 10mV
            long minvol = 60000;
            long maxvol = 210000;
            long vollimit = 0;
            int j = 0;
            vt.Vol1.Add(-1);
            do
            {
                vollimit = minvol + (increvol * j);
                vt.Vol1.Add(vollimit);
                j++;
            } while (vollimit != maxvol);
        }
        /// <summary>
        /// Same stepping from 120000 to 304000, but without an Auto entry: 369 entries with 500
        /// steps and 185 with 1000 steps. getVol's 190000 marker is in this table at position 140
        /// or 70.
        /// </summary>
        void buildSVIDTable()
        {
            byte temp1 = (byte)Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x58);
            temp1 = (byte)((temp1 & 0x2) >> 1);
            long increvol = temp1 == 0 ? 500 : 1000;//5mV or 10mV
            long minvol = 120000;
            long maxvol = 304000;
            long vollimit = 0;
            int j = 0;
            do
            {
                vollimit = minvol + (increvol * j);
                vt.Vol1.Add(vollimit);
                j++;
            } while (vollimit != maxvol);
        }
        /// <summary>
        /// Pairs the 1884 mailbox values from 1229 to 3112 with voltages by linear interpolation,
        /// 120000 + (i-1229)*184000/1883. So 1229 gives 120000 and 3112 gives 304000, the same ends
        /// as buildSVIDTable. Integer division truncates: 1230 gives 120097.
        /// </summary>
        void buidSVIDMailboxTable()
        {
            for (Int32 i = 1229; i <= 3112; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                VCCIN.Add(120000 + (Math.Abs(((Int64)i - 1229) * 184000) / (Int64)1883));
            }
        }
        /// <summary>
        /// The CPU-name check picks either the core table alone or the SVID table plus its mailbox
        /// pairing. These are the lists getVol's Vol_1 case expects for the same check.
        /// </summary>
        void buildVolTable1()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                buildCoreTable();
            else
            {
                buildSVIDTable();
                buidSVIDMailboxTable();
            }
        }

        #endregion
        #region "CPU Vol generation 2"
        /// <summary>
        /// -1 (Auto), then 1301 entries of 80000 + i*100 up to 210000, paired with index values -1
        /// and 0 to 1300. Nothing is built under the CPU-name check, where SystemInfor also gives
        /// Vol_2 an empty label.
        /// </summary>
        void buildVolTable2()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                return;

            long max = 1300;
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0; i <= max; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(80000 + Math.Abs(i * ((Int64)210000 - 80000) / max));
            }
        }
        /// <summary>
        /// Same layout as buildVolTable2, used for the ring voltage.
        /// </summary>
        void buildVolTable3()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                return;

            long max = 1300;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int i = 0; i <= max; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + Math.Abs(i * ((Int64)210000 - 80000) / max));
            }
        }
        /// <summary>
        /// -1 (Auto), then 80000 to 200000, with the step taken from bit 0 of 0x58 on the VOL4
        /// device; getVol and setVol read the same bit as Vol_4's mode. That gives 242 entries with
        /// 500 steps and 122 with 1000 steps.
        /// </summary>
        void buildVolTable4()
        {
            byte temp1 = (byte)Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x58);
            temp1 &= 0x1;
            long increvol = temp1 == 0 ? 500 : 1000;  //5mV or 10mV
            long minvol = 80000;
            long maxvol = 200000;
            long vollimit = 0;
            int j = 0;
            vt.Vol4.Add(-1);
            do
            {
                vollimit = minvol + (increvol * j);
                vt.Vol4.Add(vollimit);
                j++;
            } while (vollimit != maxvol);
        }
        /// <summary>
        /// 60000 to 200000 in fixed 1000 steps, 141 entries with no Auto entry, so position k is
        /// 60000 + 1000*k. setVol's ramp relies on that fixed spacing.
        /// </summary>
        void buildVolTable5()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                return;
            long minvol = 60000;
            long maxvol = 200000;
            long vollimit = 0;
            int j = 0;
            do
            {
                vollimit = minvol + 1000 * j;
                vt.Vol5.Add(vollimit);
                j++;
            } while (vollimit != maxvol);
        }
        /// <summary>
        /// Same table as buildVolTable5, but built without the CPU-name exit.
        /// </summary>
        void buildVolTable6()
        {
            long minvol = 60000;
            long maxvol = 200000;
            long vollimit = 0;
            int j = 0;
            do
            {
                vollimit = minvol + 1000 * j;
                vt.Vol6.Add(vollimit);
                j++;
            } while (vollimit != maxvol);
        }
        /// <summary>
        /// 991 entries from 0 to 99000 in steps of 100, with a matching index list 0 to 990. The
        /// six offset builders produce identical lists.
        /// </summary>
        void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }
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
        /// Builds one table per call. Ratio tables are skipped when already filled, the FSB table
        /// is built without that check, and voltage and reference tables are built only when
        /// SystemInfor gives the setting a label.
        /// </summary>
        void buildTable(Int32 Vol)
        {
            switch (Vol)
            {
                case (Int32)SYSTEMINFOR.Vol_GFXMultplier:
                    // The Count check means a repeated call does not append a second copy of the
                    // ratios.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (Int32)SYSTEMINFOR.Vol_Ring:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (Int32)SYSTEMINFOR.Cpu_Multplier:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (Int32)SYSTEMINFOR.Cpu_FSB:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (Int32)SYSTEMINFOR.Vol_1:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_1) != "")
                        buildVolTable1();
                    break;
                case (Int32)SYSTEMINFOR.Vol_2:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_2) != "")
                        buildVolTable2();
                    break;
                case (Int32)SYSTEMINFOR.Vol_3:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_3) != "")
                        buildVolTable3();
                    break;
                case (Int32)SYSTEMINFOR.Vol_4:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_4) != "")
                        buildVolTable4();
                    break;
                case (Int32)SYSTEMINFOR.Vol_5:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_5) != "")
                        buildVolTable5();
                    break;
                case (Int32)SYSTEMINFOR.Vol_6:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_6) != "")
                        buildVolTable6();
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRRef) != "")
                        buildRefVolTable();
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef2:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRRef2) != "")
                        buildRefVolTable2();
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef3:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRRef3) != "")
                        buildRefVolTable3();
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef4:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRRef4) != "")
                        buildRefVolTable4();
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef5:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRRef5) != "")
                        buildRefVolTable5();
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef6:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRRef6) != "")
                        buildRefVolTable6();
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef7:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRRef7) != "")
                        buildRefVolTable7();
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef8:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRRef8) != "")
                        buildRefVolTable8();
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef9:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRRef9) != "")
                        buildRefVolTable9();
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef10:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRRef10) != "")
                        buildRefVolTable10();
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset1:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_Offset1) != "")
                        buildVolOffsetTable1();
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset2:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_Offset2) != "")
                        buildVolOffsetTable2();
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset3:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_Offset3) != "")
                        buildVolOffsetTable3();
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset4:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_Offset4) != "")
                        buildVolOffsetTable4();
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset5:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_Offset5) != "")
                        buildVolOffsetTable5();
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset6:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_Offset6) != "")
                        buildVolOffsetTable6();
                    break;
                case (Int32)SYSTEMINFOR.Fan_Threshold:
                    string sFanThershold;
                    // Fan thresholds: 50 labels from 100 rpm to 5000 rpm.
                    for (Int32 i = 1; i <= 50; i++)
                    {
                        sFanThershold = (i * 100).ToString() + " rpm";
                        csFanThreshold.Add(sFanThershold);
                    }
                    break;
                case (Int32)SYSTEMINFOR.Fan_Ctrl1:
                case (Int32)SYSTEMINFOR.Fan_Ctrl2:
                    // Each call for Fan_Ctrl1 or Fan_Ctrl2 appends the four duty labels 100, 75,
                    // 50 and 25 to csFanCtl.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        #endregion
        #region "vol refence"
        /// <summary>
        /// Builds one list from two byte runs. Bytes 254 down to 129 give 124000 + (254-i)*1000
        /// (124000 to 249000), then bytes 0 to 127 give 250000 + i*1000 (up to 377000). Values rise
        /// along the list while the byte first falls through the high half and then climbs from 0,
        /// 254 entries in all. Nothing is built under the CPU-name check.
        /// </summary>
        void buildRefVolTable()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                return;
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * (249000 - 124000) / -125));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(i * (377000 - 250000) / 127));
            }
        }
        /// <summary>
        /// Same layout as buildRefVolTable, but built for every CPU name.
        /// </summary>
        void buildRefVolTable2()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i);
                vt.DDRRef2.Add(124000 + Math.Abs((i - 254) * (249000 - 124000) / -125));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i);
                vt.DDRRef2.Add(250000 + Math.Abs(i * (377000 - 250000) / 127));
            }
        }
        /// <summary>
        /// Bytes 96 down to 0 give 12000 to 60000 in 500 steps (97 entries), then bytes 129 to 255
        /// give 60500 to 123500 (127 entries). Byte 128 and bytes 97 to 127 have no entry, so
        /// reading one of them leaves getVol's position at -1.
        /// </summary>
        void buildRefVolTable3()
        {
            for (int i = 96; i >= (0b0 << 7); i--)
            {
                vt.DDRRef3ToSMBVal.Add((Byte)i);
                vt.DDRRef3.Add(12000 + (((Int64)96 - i) * 500));
            }
            for (int i = (0b1 << 7) + 1; i <= 0x0ff; i++)
            {
                vt.DDRRef3ToSMBVal.Add((Byte)i);
                vt.DDRRef3.Add(60500 + (((Int64)i - 129) * 500));
            }
        }
        /// <summary>
        /// Same layout as buildRefVolTable3.
        /// </summary>
        void buildRefVolTable4()
        {
            for (int i = 96; i >= (0b0 << 7); i--)
            {
                vt.DDRRef4ToSMBVal.Add((Byte)i);
                vt.DDRRef4.Add(12000 + (((Int64)96 - i) * 500));
            }
            for (int i = (0b1 << 7) + 1; i <= 0x0ff; i++)
            {
                vt.DDRRef4ToSMBVal.Add((Byte)i);
                vt.DDRRef4.Add(60500 + (((Int64)i - 129) * 500));
            }
        }
        /// <summary>
        /// -1 (Auto), then 1301 entries of 80000 + i*100 up to 210000, the same layout as vt.Vol2.
        /// </summary>
        void buildRefVolTable5()
        {
            long minvol = 80000;
            long maxvol = 210000;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0; i <= 1300; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(minvol + Math.Abs(i * ((Int64)maxvol - minvol) / 1300));
            }
        }
        void buildRefVolTable6()
        {

            // Under the CPU-name check this uses the DDRRef3 layout. Otherwise bytes 168 down to
            // 129 give 60000 to 99000, and bytes 0 to 127 give 100000 to 227000, 1000 apart.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
            {
                for (int i = 96; i >= (0b0 << 7); i--)
                {
                    vt.DDRRef6ToSMBVal.Add((Byte)i);
                    vt.DDRRef6.Add(12000 + (((Int64)96 - i) * 500));
                }
                for (int i = (0b1 << 7) + 1; i <= 0x0ff; i++)
                {
                    vt.DDRRef6ToSMBVal.Add((Byte)i);
                    vt.DDRRef6.Add(60500 + (((Int64)i - 129) * 500));
                }
            }
            else
            {
                for (int i = 168; i >= 129; i--)
                {
                    vt.DDRRef6ToSMBVal.Add(i);
                    vt.DDRRef6.Add(60000 + Math.Abs((i - 168) * (99000 - 60000) / -39));
                }
                for (int i = 0; i <= 127; i++)
                {
                    vt.DDRRef6ToSMBVal.Add(i);
                    vt.DDRRef6.Add(100000 + Math.Abs(i * (227000 - 100000) / 127));
                }
            }
        }
        void buildRefVolTable7()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
            {
                for (int i = 96; i >= (0b0 << 7); i--)
                {
                    vt.DDRRef7ToSMBVal.Add((Byte)i);
                    vt.DDRRef7.Add(12000 + (((Int64)96 - i) * 500));
                }
                for (int i = (0b1 << 7) + 1; i <= 0x0ff; i++)
                {
                    vt.DDRRef7ToSMBVal.Add((Byte)i);
                    vt.DDRRef7.Add(60500 + (((Int64)i - 129) * 500));
                }
            }
            else
            {
                // Bytes 188 down to 129 give 60000 to 119000, then bytes 0 to 127 give 120000 to
                // 247000.
                for (int i = 188; i >= 129; i--)
                {
                    vt.DDRRef7ToSMBVal.Add(i);
                    vt.DDRRef7.Add(60000 + Math.Abs((i - 188) * (119000 - 60000) / -59));
                }
                for (int i = 0; i <= 127; i++)
                {
                    vt.DDRRef7ToSMBVal.Add(i);
                    vt.DDRRef7.Add(120000 + Math.Abs(i * (247000 - 120000) / 127));
                }
            }
        }
        /// <summary>
        /// Like buildVolTable4, from 80000 to 200000, but with the step taken from bit 1 of 0x58 on
        /// the REFVOL8 device (0xEA), the bit getVol's DDRRef8 case reads.
        /// </summary>
        void buildRefVolTable8()
        {
            byte temp1 = (byte)Class_MSISMBService.ByteRead((Int32)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0x58);
            temp1 = (byte)((temp1 & 0x2) >> 1);
            long increvol = temp1 == 0 ? 500 : 1000;//5mV or 10mV
            long minvol = 80000;
            long maxvol = 200000;
            long vollimit = 0;
            int j = 0;
            vt.DDRRef8.Add(-1);
            do
            {
                vollimit = minvol + (increvol * j);
                vt.DDRRef8.Add(vollimit);
                j++;
            } while (vollimit != maxvol);
        }
        /// <summary>
        /// Bytes 168 down to 129 give 60000 to 99000, and bytes 0 to 100 give 100000 to 200000.
        /// Nothing is built under this method's CPU-name check.
        /// </summary>
        void buildRefVolTable9()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                return;
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + Math.Abs((i - 168) * (99000 - 60000) / -39));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(100000 + Math.Abs(i * (200000 - 100000) / 100));
            }

        }
        /// <summary>
        /// Bytes 40 down to 1 give 60000 to 99000, and bytes 128 to 228 give 100000 to 200000. Byte
        /// 0x80 (128) is the default, at position 40.
        /// </summary>
        void buildRefVolTable10()
        {
            for (int i = 40; i >= 1; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(60000 + Math.Abs((i - 40) * (99000 - 60000) / -39));
            }
            for (int i = 128; i <= 228; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(100000 + Math.Abs((i - 128) * (200000 - 100000) / 100));
            }
        }
        #endregion
        #region "Set Vol"
        /// <summary>
        /// Applies table position pos of a setting to the hardware. pos must be a valid index of
        /// that setting's table, or the indexer throws. Settings whose SystemInfor label is empty
        /// are skipped, except that the first four reference cases drive the GPIO output before the
        /// label check.
        /// </summary>
        public override void setVol(Int32 Vol, Int32 pos)
        {
            switch (Vol)
            {
                case (Int32)SYSTEMINFOR.Vol_Ring:
                    // Ring passes the ratio value at pos to setRingMutilper, not a voltage.
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_Ring) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (Int32)SYSTEMINFOR.Vol_1:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_1) != "")
                    {
                        #region "SVID"
                        // Under the CPU-name check the value also goes to setSVIDVol before the
                        // register writes below.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            setSVIDVol((Int32)vt.Vol1[pos]);
                        byte temp2 = (byte)Class_MSISMBService.ByteRead(0xE0, 0x58);
                        temp2 = (byte)((temp2 & 0x2) >> 1);
                        Int32 volVal = (Int32)vt.Vol1[pos];
                        // Encodes the inverse of getVol's Vol_1 read. Mode 0: 120500 becomes 1205,
                        // which is odd, so bit 7 is set and the code is 1200/10 = 120, capped at
                        // 255. Mode 1: 121000 becomes 1210, and 1210 % 20 == 10, so bit 7 is set
                        // and the code is 1200/20 = 60.
                        if (volVal > 0)
                        {
                            bool bBinary = false;
                            volVal /= 100;
                            byte temp1 = (byte)Class_MSISMBService.ByteRead(0xE0, 0xE5);
                            byte temp0 = 0;
                            if (temp2 == 0)
                            {
                                //5mV
                                bBinary = (volVal % 2 == 1);
                                if (bBinary)
                                {
                                    volVal -= 5;
                                    temp1 |= (0x1 << 7);
                                }
                                else
                                    temp1 &= (Int32)0b01111111;
                                temp0 = (byte)Math.Min(volVal / 10, 255);
                            }
                            else
                            {
                                //10mV
                                bBinary = (volVal % 20 == 10);
                                if (bBinary)
                                {
                                    volVal -= 10;
                                    temp1 |= (0x1 << 7);
                                }
                                else
                                    temp1 &= ((Int32)0b01111111);
                                temp0 = (byte)(volVal / 20);
                            }
                            // The code byte goes to 0xE3. The 0xE5 byte is written back with its
                            // other bits kept from the read, so only the half-step bit changes.
                            Class_MSISMBService.ByteWrite(0xE0, 0xE3, (UInt16)(int)temp0);
                            Class_MSISMBService.ByteWrite(0xE0, 0xE5, (UInt16)(int)temp1);
                        }
                        else
                        {
                            // Auto (-1) writes code 0 and clears the half-step bit. getVol reads
                            // that back as a zero reading, which is Auto or the 190000 marker.
                            byte temp1 = (byte)Class_MSISMBService.ByteRead(0xE0, 0xE5);
                            temp1 &= ((Int32)0b01111111);
                            Class_MSISMBService.ByteWrite(0xE0, 0xE3, 0);
                            Class_MSISMBService.ByteWrite(0xE0, 0xE5, (UInt16)(int)temp1);
                        }
                        #endregion
                    }

                    break;
                case (Int32)SYSTEMINFOR.Vol_2:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_2) != "")
                        setVol1((Int32)vt.Vol2[pos]);
                    break;
                case (Int32)SYSTEMINFOR.Vol_3:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_3) != "")
                        setRingVol((Int32)vt.Vol3[pos]);
                    break;
                case (int)SYSTEMINFOR.Vol_4:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_4) != "")
                    {
                        byte temp2 = (byte)Class_MSISMBService.ByteRead(0xEA, 0x58);
                        temp2 &= 0x1;
                        Int32 volVal = (Int32)vt.Vol4[pos];
                        if (volVal > 0)
                        {
                            // Removes the same fixed addition getVol adds, so 101000 under the
                            // other CPU name becomes 100000, then code 100 with bit 6 clear.
                            // Unlike Vol_1, the code is not capped at 255.
                            volVal = volVal - (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 2000 : 1000);
                            bool bBinary = false;
                            volVal /= 100;
                            byte temp1 = (byte)Class_MSISMBService.ByteRead(0xEA, 0xE5);
                            byte temp0 = 0;
                            if (temp2 == 0)
                            {
                                //5mV
                                bBinary = (volVal % 2 == 1);
                                if (bBinary)
                                {
                                    volVal -= 5;
                                    temp1 |= 1 << 6;
                                }
                                else
                                    temp1 &= ((Int32)0b10111111);
                                temp0 = (byte)(volVal / 10);
                            }
                            else
                            {
                                //10mV
                                bBinary = (volVal % 20 == 10);
                                if (bBinary)
                                {
                                    volVal -= 10;
                                    temp1 |= 1 << 6;
                                }
                                else
                                    temp1 &= ((Int32)0b10111111);
                                temp0 = (byte)(volVal / 20);
                            }

                            Class_MSISMBService.ByteWrite(0xEA, 0xE4, (UInt16)(int)temp0);
                            Class_MSISMBService.ByteWrite(0xEA, 0xE5, (UInt16)(int)temp1);
                        }
                        else
                        {
                            byte temp1 = (byte)Class_MSISMBService.ByteRead(0xEA, 0xE5);
                            temp1 &= ((Int32)0b10111111);
                            Class_MSISMBService.ByteWrite(0xEA, 0xE4, 0);
                            Class_MSISMBService.ByteWrite(0xEA, 0xE5, (UInt16)(int)temp1);
                        }
                    }

                    break;
                case (Int32)SYSTEMINFOR.Vol_5:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_5) != "")
                    {
                        // Reads the current position from the hardware, then walks toward pos in
                        // steps of at most five positions (5000 units), writing every intermediate
                        // value. Example: from 60 to 72 it writes 65, 70 and 72; from 72 to 60 it
                        // writes 67, 62 and 60. Each write sends the table value divided by 100,
                        // so 120000 is sent as 1200.
                        Int32 CurrPos = 0;
                        getVol((Int32)SYSTEMINFOR.Vol_5, ref CurrPos, true);
                        if (pos >= CurrPos)
                        {
                            while (true)
                            {
                                CurrPos = pos > (CurrPos + 5) ? (CurrPos + 5) : pos;
                                // The CPU-name check selects which register writer is used at
                                // every step.
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg(0x42, Convert.ToUInt16(vt.Vol5[CurrPos] / 100));
                                else
                                    pv3203.setSkyLake_X_VolReg(0x42, Convert.ToUInt16(vt.Vol5[CurrPos] / 100));
                                if (pos == CurrPos)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                CurrPos = pos < (CurrPos - 5) ? (CurrPos - 5) : pos;
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg(0x42, Convert.ToUInt16(vt.Vol5[CurrPos] / 100));
                                else
                                    pv3203.setSkyLake_X_VolReg(0x42, Convert.ToUInt16(vt.Vol5[CurrPos] / 100));
                                if (pos == CurrPos)
                                    break;
                            }
                        }
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_6:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_6) != "")
                    {
                        // Same ramp on register 0x44, using vt.Vol6.
                        Int32 CurrPos = 0;
                        getVol((Int32)SYSTEMINFOR.Vol_6, ref CurrPos, true);
                        if (pos >= CurrPos)
                        {
                            while (true)
                            {
                                CurrPos = pos > (CurrPos + 5) ? (CurrPos + 5) : pos;
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg(0x44, Convert.ToUInt16(vt.Vol6[CurrPos] / 100));
                                else
                                    pv3203.setSkyLake_X_VolReg(0x44, Convert.ToUInt16(vt.Vol6[CurrPos] / 100));
                                if (pos == CurrPos)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                CurrPos = pos < (CurrPos - 5) ? (CurrPos - 5) : pos;
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg(0x44, Convert.ToUInt16(vt.Vol6[CurrPos] / 100));
                                else
                                    pv3203.setSkyLake_X_VolReg(0x44, Convert.ToUInt16(vt.Vol6[CurrPos] / 100));
                                if (pos == CurrPos)
                                    break;
                            }
                        }
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef:
                    /* Open DDR Vref */
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0, -1, -1, -1);
                    // The GPIO call above runs even when the label is empty. The byte written is
                    // the table byte at pos, for example position 126 writes 0 (250000), to the
                    // REFVOL1 pair that getVol reads.
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRRef) != "")
                        Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT + 0x0, vt.DDRRefToSMBVal[pos]);
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef2:
                    /* Open DDR Vref */
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0, -1, -1, -1);
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRRef2) != "")
                        Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT + 0x0, vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef3:
                    /* Open DDR Vref */
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0, -1, -1, -1);
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRRef3) != "")
                    {
                        // The CPU-name check picks the VREF_C pair, the register getVol reads in
                        // that branch. Other names write the REFVOL3 pair 0x26/0x02.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                            Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.VREF_C_SLV, (Int32)DEVICE_SLAVE_ADDRESS.VREF_C_PORT + 0x0, vt.DDRRef3ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT + 0x0, vt.DDRRef3ToSMBVal[pos]);
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef4:
                    /* Open DDR Vref */
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0, -1, -1, -1);
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRRef4) != "")
                    {
                        // Likewise the VREF_D pair under the check, and REFVOL4 (0x26/0x03)
                        // otherwise.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                            Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.VREF_D_SLV, (Int32)DEVICE_SLAVE_ADDRESS.VREF_D_PORT + 0x0, vt.DDRRef4ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT + 0x0, vt.DDRRef4ToSMBVal[pos]);

                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef5:
                    // setGTVol receives the voltage value at pos, with -1 for Auto.
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRRef5) != "")
                        setGTVol((Int32)vt.DDRRef5[pos]);
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef6:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRRef6) != "")
                    {
                        // Under the CPU-name check this writes vt.DDRRef3ToSMBVal[pos] to the
                        // VREF_C pair. In this branch vt.DDRRef6 is built with the same layout as
                        // DDRRef3, so the byte at pos is the same.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.VREF_C_SLV, (Int32)DEVICE_SLAVE_ADDRESS.VREF_C_PORT + 0x0, vt.DDRRef3ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT + 0x0, vt.DDRRef6ToSMBVal[pos]);
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef7:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRRef7) != "")
                    {
                        // The same applies to DDRRef7, using vt.DDRRef4ToSMBVal and the VREF_D
                        // pair.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.VREF_D_SLV, (Int32)DEVICE_SLAVE_ADDRESS.VREF_D_PORT + 0x0, vt.DDRRef4ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT + 0x0, vt.DDRRef7ToSMBVal[pos]);
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef8:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRRef8) != "")
                    {
                        byte temp2 = (byte)Class_MSISMBService.ByteRead(0xEA, 0x58);
                        temp2 = (byte)((temp2 & 0x2) >> 1);
                        Int32 volVal = (Int32)vt.DDRRef8[pos];
                        // Inverse of getVol's DDRRef8 read: subtract 5000 or 3000, then use the
                        // Vol_1 encoding with bit 7 of 0xE5 on device 0xEA. Example with 3000 and
                        // mode 0: 85000 becomes 82000, then 820, which is even, so the code is 82
                        // with bit 7 clear.
                        if (volVal > 0)
                        {
                            volVal = volVal - (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 5000 : 3000);
                            bool bBinary = false;
                            volVal /= 100;
                            byte temp1 = (byte)Class_MSISMBService.ByteRead(0xEA, 0xE5);
                            byte temp0 = 0;
                            if (temp2 == 0)
                            {
                                //5mV
                                bBinary = (volVal % 2 == 1);
                                if (bBinary)
                                {
                                    volVal -= 5;
                                    temp1 |= (0x1 << 7);
                                }
                                else
                                    temp1 &= (Int32)0b01111111;
                                temp0 = (byte)(volVal / 10);
                            }
                            else
                            {
                                //10mV
                                bBinary = (volVal % 20 == 10);
                                if (bBinary)
                                {
                                    volVal -= 10;
                                    temp1 |= (0x1 << 7);
                                }
                                else
                                    temp1 &= ((Int32)0b01111111);
                                temp0 = (byte)(volVal / 20);
                            }

                            Class_MSISMBService.ByteWrite(0xEA, 0xE3, (UInt16)(int)temp0);
                            Class_MSISMBService.ByteWrite(0xEA, 0xE5, (UInt16)(int)temp1);
                        }
                        else
                        {
                            byte temp1 = (byte)Class_MSISMBService.ByteRead(0xEA, 0xE5);
                            temp1 &= ((Int32)0b01111111);
                            Class_MSISMBService.ByteWrite(0xEA, 0xE3, 0);
                            Class_MSISMBService.ByteWrite(0xEA, 0xE5, (UInt16)(int)temp1);
                        }
                    }

                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef9:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRRef9) != "")
                        Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT + 0x0, vt.DDRRef9ToSMBVal[pos]);
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef10:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_DDRRef10) != "")
                    {
                        Class_MSISMBService.ByteWrite((Int32)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (Int32)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT + 0x0, vt.DDRRef10ToSMBVal[pos]);
                    }
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset1:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_Offset1) != "")
                        setVolOffset(0, (Int32)vt.VolOffset1[pos]);
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset2:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_Offset2) != "")
                        setVolOffset(2, (Int32)vt.VolOffset2[pos]);
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset3:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_Offset3) != "")
                        setVolOffset(1, (Int32)vt.VolOffset3[pos]);
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset4:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_Offset4) != "")
                        setVolOffset(3, (Int32)vt.VolOffset4[pos]);
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset5:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_Offset5) != "")
                        setVolOffset(4, (Int32)vt.VolOffset5[pos]);
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset6:
                    if (SystemInfor((Int32)SYSTEMINFOR.Vol_Offset6) != "")
                        setVolOffset(5, (Int32)vt.VolOffset6[pos]);
                    break;
            }

        }

        /// <summary>
        /// The pos parameter receives a voltage in table units. The method sends mailbox command
        /// 0x11, sub 0x00: a negative value sends 0 (Auto), otherwise (v*1024/10000 + 5)/10.
        /// Example: 120000 gives 12288 + 5 = 12293, then 1229, which getVCoreOffset reads back as
        /// 120000. The largest vt.Vol2 value, 210000, times 1024 stays within Int32.
        /// </summary>
        public override void setVol1(Int32 pos)
        {
            if (pos < 0)
                Class_MSICPUService.setMailBoxData(0x11, 0x00, 0);
            else
            {
                Class_MSICPUService.setMailBoxData(0x11, 0x00, ((pos * 1024 / 10000) + 5) / 10);
            }
        }
        /// <summary>
        /// Same conversion with sub 0x02, for the ring voltage that getRingOffset reads back.
        /// </summary>
        public override void setRingVol(Int32 Vol)
        {
            if (Vol < 0)
                Class_MSICPUService.setMailBoxData(0x11, 0x02, 0);
            else
            {
                Class_MSICPUService.setMailBoxData(0x11, 0x02, ((Vol * 1024 / 10000) + 5) / 10);
            }
        }
        /// <summary>
        /// Same conversion with sub 0x01. Example: 210000 gives 21504, then (21504 + 5)/10 = 2150.
        /// </summary>
        public override void setGTVol(Int32 Vol)
        {
            if (Vol < 0)
                Class_MSICPUService.setMailBoxData(0x11, 0x01, 0);
            else
            {
                Class_MSICPUService.setMailBoxData(0x11, 0x01, ((Vol * 1024 / 10000) + 5) / 10);
            }
        }
        #endregion
        #region "SystemInfor"
        /// <summary>
        /// Returns the label for an info code, or an empty string. The empty string is the signal
        /// buildTable, getVol and setVol use to treat a setting as absent. Several labels depend on
        /// the CPU name, so the set of offered settings changes with it: Vol_2 and Vol_3, for
        /// example, exist only outside the first name check. Codes without a case return an empty
        /// string.
        /// </summary>
        public override string SystemInfor(Int32 info, Int32 index = 0)
        {
            string aa = "";
            switch (info)
            {
                case (Int32)SYSTEMINFOR.SI_Board_Information:
                    aa = "Intel";
                    break;
                case (Int32)SYSTEMINFOR.OCD_Board_Information:
                    aa = sMB;
                    break;
                case (Int32)SYSTEMINFOR.SI_Chipset_Information:
                    aa = "Intel";
                    break;
                case (Int32)SYSTEMINFOR.OCD_Chipset_Information:
                    aa = sMB;
                    break;
                case (Int32)SYSTEMINFOR.OCD_TEMP_SENSOR_CHIP:
                    aa = "Nuvoton";
                    break;
                case (Int32)SYSTEMINFOR.OCD_WINBOND_CHIP:
                    aa = GetSuperIO();
                    break;
                case (Int32)SYSTEMINFOR.OCD_Ring_Multiplier:
                    // The ring ratio is offered only when CPU.LockMailBox() is false. The CPU
                    // ratio is offered only when CPU.BoolKsku() is true.
                    aa = CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (Int32)SYSTEMINFOR.OCD_CPU_Multiplier:
                    aa = CPU.BoolKsku() ? "CPU Ratio" : "";
                    break;
                case (Int32)SYSTEMINFOR.SI_Vcore:
                    break;
                case (Int32)SYSTEMINFOR.OCD_Vcore_Int:
                    aa = "1";
                    break;
                case (Int32)SYSTEMINFOR.OCD_BCLK_MHZ:
                    aa = "Base Clock (MHz)";
                    break;
                case (Int32)SYSTEMINFOR.OCD_PlatformRef_MHZ:
                    aa = "1";
                    break;
                case (Int32)SYSTEMINFOR.OCD_Memory_name:
                    break;


                case (Int32)SYSTEMINFOR.Vol_1:
                    // Vol_1 has a label for every CPU name, so its table is always built.
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "CPU Core voltage" : "VCCIN voltage";
                    break;
                case (Int32)SYSTEMINFOR.Vol_2:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "CPU Core voltage";
                    break;
                case (Int32)SYSTEMINFOR.Vol_3:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "Ring voltage";
                    break;
                case (Int32)SYSTEMINFOR.Vol_4:
                    aa = "IO voltage";
                    break;
                case (Int32)SYSTEMINFOR.Vol_5:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "DRAM CH_A/B (V)";
                    break;
                case (Int32)SYSTEMINFOR.Vol_6:
                    aa = "DRAM CH_C/D (V)";
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRVref:
                    aa = "DDR VREF";
                    break;

                case (Int32)SYSTEMINFOR.Vol_DDRRef:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "DRAM VPP CH_A/B (V)";
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef2:
                    aa = "DRAM VPP CH_C/D (V)";
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef3:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "DRAM VREF CH_C (V)" : "DRAM VREF CH_A (V)";
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef4:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "DRAM VREF CH_D (V)" : "DRAM VREF CH_B (V)";
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef5:
                    // Vol_DDRRef5, Vol_Offset3, Vol_Offset5 and Vol_Offset6 are empty for every
                    // CPU name, so buildTable, getVol and setVol always skip them.
                    aa = "";
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef6:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? "DRAM VREF CH_C (V)" : "PLL voltage";
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef7:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? "DRAM VREF CH_D (V)" : "PLL OC voltage";
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef8:
                    aa = "SA voltage";
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef9:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? "" : "ST voltage";
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef10:
                    aa = "PCH voltage";
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset1:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "CPU Core voltage offset";
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset2:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "Ring voltage offset";
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset3:
                    aa = "";
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset4:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "Uncore voltage offset";
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset5:
                    aa = "";
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset6:
                    aa = "";
                    break;
                case (Int32)SYSTEMINFOR.H_DynSensorVol:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "VCCIN voltage";
                    break;
                case (Int32)SYSTEMINFOR.H_VINVol:
                    aa = "IO voltage";
                    break;
                case (Int32)SYSTEMINFOR.H_33VinVol:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "DRAM CH_A/B voltage";
                    break;
                case (Int32)SYSTEMINFOR.H_5SenVol:
                    aa = "DRAM CH_C/D voltage";
                    break;
                case (Int32)SYSTEMINFOR.H_12SenVol:
                    aa = "SA voltage";
                    break;
                case (Int32)SYSTEMINFOR.H_AVCCVol:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "Ring voltage";
                    break;
                case (Int32)SYSTEMINFOR.H_3VSBVol:
                    break;
                case (Int32)SYSTEMINFOR.Fan_Threshold:
                    break;
                case (Int32)SYSTEMINFOR.Fan_Pump_Sensor:
                    aa = "CPU fan 1";
                    break;
                case (Int32)SYSTEMINFOR.Fan_Pump_Speed:
                    aa = "PUMP fan 1";
                    break;
                case (Int32)SYSTEMINFOR.Fan_CHA_Sensor:
                    aa = "SYS fan 1";
                    break;
                case (Int32)SYSTEMINFOR.Fan_CHA_Speed:
                    aa = "SYS fan 2";
                    break;
                case (Int32)SYSTEMINFOR.Fan_CHB_Sensor:
                    aa = "SYS fan 3";
                    break;
                case (Int32)SYSTEMINFOR.Fan_CHB_Speed:
                    aa = "SYS fan 4";
                    break;
                case (Int32)SYSTEMINFOR.H_TMPIN1:
                    aa = "1";
                    break;
                case (Int32)SYSTEMINFOR.Fan_Pump_PWM:
                    aa = "1";
                    break;
                case (Int32)SYSTEMINFOR.Fan_CHA_PWM:
                    aa = "1";
                    break;
                case (Int32)SYSTEMINFOR.Fan_CHB_PWM:
                    aa = "1";
                    break;
                case (Int32)SYSTEMINFOR.TMPIN1:
                    aa = "CPU";
                    break;
                case (Int32)SYSTEMINFOR.TMPIN2:
                    aa = "System";
                    break;
                case (Int32)SYSTEMINFOR.TMPIN3:
                    aa = "MOS";
                    break;
                case (Int32)SYSTEMINFOR.TMPIN5:
                    aa = "PCH";
                    break;
                case (Int32)SYSTEMINFOR.TMPIN6:
                    aa = "PCIE 1";
                    break;
                case (Int32)SYSTEMINFOR.TMPIN7:
                    aa = "M.2 1";
                    break;
                case (Int32)SYSTEMINFOR.TMPIN8:
                    aa = "M.2 2";
                    break;
                case (Int32)SYSTEMINFOR.SI_DRAM_INFORMATION:
                    aa = "Intel";
                    break;
                case (Int32)SYSTEMINFOR.SI_LAN_INFORMATION:
                    aa = "Intel";
                    break;
                case (Int32)SYSTEMINFOR.OCD_Audio:
                    aa = "Realtek";
                    break;
                case (Int32)SYSTEMINFOR.OCD_New_Bios:
                    byte temp_Newflag1 = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Bit 7 of the get_NewBios value gives 1; a clear bit gives an empty string.
                    aa = (temp_Newflag1 >> 7) == 1 ? "1" : "";
                    break;
                case (Int32)SYSTEMINFOR.OCD_Disable_Bios_Write_Flag:
                    byte temp_Newflag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masks bit 6 (0b1000000) and reports 1 when it is set.
                    temp_Newflag = (byte)(temp_Newflag & 0b1000000);
                    aa = (temp_Newflag >> 6) == 1 ? "1" : "";
                    break;
            }
            return aa;
        }

        #endregion
        #region "OC_HW_Item"
        /// <summary>
        /// Display counterpart of SystemInfor: labels come from application resources through
        /// FindResource, with the same CPU-name rules for which entries are empty. Vol_3 differs:
        /// under the first name check it returns the m_STV6_V resource, while SystemInfor returns
        /// an empty string there. FindResource throws if a key is missing from the application's
        /// resources.
        /// </summary>
        public override string OC_HW_Item(Int32 info)
        {
            string aa = "";
            switch (info)
            {
                case (Int32)SYSTEMINFOR.OCD_Ring_Multiplier:
                    // The Ring label is hidden by the same LockMailBox test that SystemInfor uses.
                    aa = CPU.LockMailBox() ? "" : (string)System.Windows.Application.Current.FindResource("m_Ringratio");
                    break;
                case (Int32)SYSTEMINFOR.Vol_1:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (string)System.Windows.Application.Current.FindResource("m_CPUCore_V") : (string)System.Windows.Application.Current.FindResource("m_VCCIN_V");
                    break;
                case (Int32)SYSTEMINFOR.Vol_2:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)System.Windows.Application.Current.FindResource("m_CPUCore_V");
                    break;
                case (Int32)SYSTEMINFOR.Vol_3:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (string)System.Windows.Application.Current.FindResource("m_STV6_V") : (string)System.Windows.Application.Current.FindResource("m_Ring_V");
                    break;
                case (Int32)SYSTEMINFOR.Vol_4:
                    aa = (string)System.Windows.Application.Current.FindResource("m_IO_V");
                    break;
                case (Int32)SYSTEMINFOR.Vol_5:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)System.Windows.Application.Current.FindResource("m_DRAMCH_A_B_V");
                    break;
                case (Int32)SYSTEMINFOR.Vol_6:
                    aa = (string)System.Windows.Application.Current.FindResource("m_DRAMCH_C_D_V");
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)System.Windows.Application.Current.FindResource("m_DRAMVPPCH_A_B_V");
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef2:
                    aa = (string)System.Windows.Application.Current.FindResource("m_DRAMVPPCH_C_D_V");
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef3:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (string)System.Windows.Application.Current.FindResource("m_DRAMVREF_C_V") : (string)System.Windows.Application.Current.FindResource("m_DRAMVREF_A_V");
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef4:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (string)System.Windows.Application.Current.FindResource("m_DRAMVREF_D_V") : (string)System.Windows.Application.Current.FindResource("m_DRAMVREF_B_V");
                    break;
                // DDRRef5 returns an empty string, matching SystemInfor, so the setting has no
                // label here either.
                case (Int32)SYSTEMINFOR.Vol_DDRRef5:
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef6:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? (string)System.Windows.Application.Current.FindResource("m_DRAMVREF_C_V") : (string)System.Windows.Application.Current.FindResource("m_PLL_V");
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef7:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? (string)System.Windows.Application.Current.FindResource("m_DRAMVREF_D_V") : (string)System.Windows.Application.Current.FindResource("m_PLLOC_V");
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef8:
                    aa = (string)System.Windows.Application.Current.FindResource("m_SA_V");
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef9:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? "" : (string)System.Windows.Application.Current.FindResource("m_ST_V");
                    break;
                case (Int32)SYSTEMINFOR.Vol_DDRRef10:
                    aa = (string)System.Windows.Application.Current.FindResource("m_PCH_V");
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset1:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)System.Windows.Application.Current.FindResource("m_CPUCore_V_O");
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset2:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)System.Windows.Application.Current.FindResource("m_Ring_V_O");
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset3:
                    aa = "";
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset4:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)System.Windows.Application.Current.FindResource("m_UnCore_V_O");
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset5:
                    aa = "";
                    break;
                case (Int32)SYSTEMINFOR.Vol_Offset6:
                    aa = "";
                    break;
                case (Int32)SYSTEMINFOR.H_DynSensorVol:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)System.Windows.Application.Current.FindResource("m_VCCIN_V");
                    break;
                case (Int32)SYSTEMINFOR.H_VINVol:
                    aa = (string)System.Windows.Application.Current.FindResource("m_IO_V");
                    break;
                case (Int32)SYSTEMINFOR.H_33VinVol:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)System.Windows.Application.Current.FindResource("m_DRAMCH_A_B_V");
                    break;
                case (Int32)SYSTEMINFOR.H_5SenVol:
                    aa = (string)System.Windows.Application.Current.FindResource("m_DRAMCH_C_D_V");
                    break;
                case (Int32)SYSTEMINFOR.H_12SenVol:
                    aa = (string)System.Windows.Application.Current.FindResource("m_SA_V");
                    break;
                case (Int32)SYSTEMINFOR.H_AVCCVol:
                    aa = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)System.Windows.Application.Current.FindResource("m_Ring_V");
                    break;
                case (Int32)SYSTEMINFOR.H_3VSBVol:
                    break;
                case (Int32)SYSTEMINFOR.Fan_Pump_Sensor:
                    aa = "CPU fan 1";
                    break;
                case (Int32)SYSTEMINFOR.Fan_Pump_Speed:
                    aa = "PUMP fan 1";
                    break;
                case (Int32)SYSTEMINFOR.Fan_CHA_Sensor:
                    aa = "SYS fan 1";
                    break;
                case (Int32)SYSTEMINFOR.Fan_CHA_Speed:
                    aa = "SYS fan 2";
                    break;
                case (Int32)SYSTEMINFOR.Fan_CHB_Sensor:
                    aa = "SYS fan 3";
                    break;
                case (Int32)SYSTEMINFOR.Fan_CHB_Speed:
                    aa = "SYS fan 4";
                    break;
                case (Int32)SYSTEMINFOR.TMPIN1:
                    // The CPU and system temperature names are localized resources. The other
                    // sensor names are fixed strings.
                    aa = (string)System.Windows.Application.Current.FindResource("m_CPU");
                    break;
                case (Int32)SYSTEMINFOR.TMPIN2:
                    aa = (string)System.Windows.Application.Current.FindResource("m_SYS");
                    break;
                case (Int32)SYSTEMINFOR.TMPIN3:
                    aa = "MOS";
                    break;
                case (Int32)SYSTEMINFOR.TMPIN5:
                    aa = "PCH";
                    break;
                case (Int32)SYSTEMINFOR.TMPIN6:
                    aa = "PCIE 1";
                    break;
                case (Int32)SYSTEMINFOR.TMPIN7:
                    aa = "M.2 1";
                    break;
                case (Int32)SYSTEMINFOR.TMPIN8:
                    aa = "M.2 2";
                    break;
            }
            return aa;
        }
        #endregion
    }
}
