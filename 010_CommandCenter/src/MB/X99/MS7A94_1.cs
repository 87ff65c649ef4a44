/*
 * Maps one mainboard's overclocking items to hardware, where each item number selects a table of
 * allowed values. Values are stored in units of 1/100000, as the /100000.0 formatting in
 * getVolCount shows. Register-backed tables also keep a parallel list of raw bytes at the same
 * indexes. The constructor fills the tables once through buildTable; getVol reads registers, the
 * CPU mailbox or sensor channels and returns the matching table index, and setVol takes an index
 * and writes the matching raw value back. SystemInfor's label gates every step, since an empty
 * label makes buildTable, getVol and setVol skip that item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using CommandCenter.CPU;

namespace CommandCenter.MB.X99
{
    /// <summary>
    /// Item numbers are shared by buildTable, getVol, getVolDefault, getVolCount, IsWarningLevel,
    /// getWarningLevel, setVol, SystemInfor and OC_HW_Item, so one number must name the same table
    /// in every switch. Items 6 to 11 are Vol1 to Vol6, 17 to 26 are DDRRef to DDRRef10, 27 to 32
    /// are VolOffset1 to VolOffset6, and 42 to 48 are sensor readings with no table. Adding an item
    /// means adding a matching case to each of these switches.
    /// </summary>
    class MS7A94_1 : Mainboard
    {
        #region Slave address
        /// <summary>
        /// Address and offset pairs, with each _SLV value paired with the _PORT value of the same
        /// name. The methods below pass the same numbers as literals, for example 0xE0 with 0xE3
        /// for Vol1 and 0xEA with 0xE4 for Vol4 in getVol and setVol, so editing an entry here
        /// moves no read or write. C# allows the repeated values seen here, such as REFVOL3_SLV and
        /// REFVOL4_SLV both being 0x26.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0xE0,
            VOL1_PORT = 0xE3,
            VOL2_SLV = 0xFF,
            VOL2_PORT = 0xFF,
            VOL3_SLV = 0xFF,
            VOL3_PORT = 0xFF,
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
            POWERGEN = 0x00,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        };
        #endregion

        #region Voltage Threshold
        /// <summary>
        /// Limits in the same 1/100000 units as the value tables, except the FSB pair, which
        /// compares directly against FSB table entries. IsWarningLevel flags an entry at or above
        /// an _Upper value, and getWarningLevel turns the same limits into table indexes. A few
        /// branches in both methods use literal limits such as 130000 or 65000 in place of these
        /// entries for particular CPU names.
        /// </summary>
        enum VOLTAGE_THRESHOLD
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
        #endregion

        private System.Collections.Generic.List<int> VCCINToSMBVal = new System.Collections.Generic.List<int>();
        /// <summary>
        /// Parallel to Vol1ToSMBVal: entry k holds the table value for mailbox code 1229 + k. It is
        /// filled by buidSVIDMailboxTable and read by getVol case 6 at the index that IndexOf finds
        /// in Vol1ToSMBVal. It stays empty when buildVolTable1 takes the "KabyLake" branch.
        /// </summary>
        public System.Collections.Generic.List<long> VCCIN = new System.Collections.Generic.List<long>();

        public MS7A94_1()
        {
            // Parallel.For runs buildTable for indexes 0 through 31, because the upper bound is
            // exclusive. It returns only after every iteration has finished, so all tables are
            // complete when the constructor ends. Most indexes write only their own lists. A case
            // that appended to a list filled by another index would have several pool threads
            // adding to it at once.
            System.Threading.Tasks.Parallel.For(0, 32, new System.Action<int>((int i) =>
            {
                // Logs each index cast to SYSTEMINFOR before its table is built; under the
                // parallel loop these lines appear in no fixed order.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", (SYSTEMINFOR)i), false);
                buildTable(i);
            }));
            // Set only after Parallel.For has returned, that is, after every table exists.
            MOTHERBOARD_VARIABLE.TwoDRAMVol = true;
        }

        /// <summary>
        /// Automatic fan control is delegated to Class_PELRAVELSuperIOService; setAutoFanEnd below
        /// makes the matching end call and passes that service's result back unchanged.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4(); //HW_MONITOR
        }

        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        /// <summary>
        /// Returns the cached m_CPUSensorVolt unless bHWAction is true, in which case it reads a
        /// fresh value first. A caller passing false gets whatever the last hardware read stored,
        /// or the field's initial value before any read.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                // The do-while reads at least once and repeats while the result is not positive.
                // The break fires after the read made with i at 6, so at most seven reads happen,
                // and a zero or negative reading can remain when the loop ends.
                int i = 0;
                do
                {
                    // Names containing "SkyLake" read VIN channel 12 divided by 1000. Other CPUs
                    // read channel 128, doubled and divided by 1000, so a raw 600 gives 1.2.
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                        m_CPUSensorVolt = (Class_PELRAVELSuperIOService.hw6_GetVINVoltage(12)) / 1000f;
                    else
                        m_CPUSensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(128) * 2f) / 1000; //HW_MONITOR
                    if (i > 5)
                        break;
                    i++;
                } while (m_CPUSensorVolt <= 0);

                // A reading under 0.5, including a loop that ended at zero, is replaced by the
                // value readMSR returns through alw divided by 8192, so 9830 gives about 1.2.
                if (m_CPUSensorVolt < 0.5)
                {
                    uint khw = 0;
                    uint alw = 0;
                    khw = Class_PELRAVELCommService.readMSR(0x198, ref alw);
                    m_CPUSensorVolt = (float)alw / 8192;
                }
            }
            return m_CPUSensorVolt;
        }

        /// <summary>
        /// Same cache-or-read pattern and seven-read limit as getCPUSensorVolt, using channel 131
        /// scaled as raw/1000 times 2, so a raw 1650 gives 3.3.
        /// </summary>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_33SensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(131) / 1000f) * 2; //HW_MONITOR
                    if (i > 5)
                        break;
                    i++;
                } while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }

        /// <summary>
        /// Channel 129 scaled as raw/1000 times 5, so a raw 1000 gives 5.0, with the same retry
        /// limit and caching.
        /// </summary>
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_5SensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(129) / 1000f) * 5; //HW_MONITOR
                    if (i > 5)
                        break;
                    i++;
                } while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }

        /// <summary>
        /// Channel 132 scaled as raw/1000 times 12, so a raw 1000 gives 12.0, with the same retry
        /// limit and caching.
        /// </summary>
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_12SensorVolt = (Class_PELRAVELSuperIOService.hw_GetnVolt(132) / 1000f) * 12; //HW_MONITOR
                    if (i > 5)
                        break;
                    i++;
                }
                while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }

        /// <summary>
        /// Computes a memory frequency from bus clock blck and a ratio read from hardware, and
        /// writes the raw ratio to ratio. The UInt32 casts truncate the result to a whole number
        /// before the float return. Which of two reading paths runs depends on the CPU name.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            UInt32 value = 0;
            Int32 memmode = 0;

            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake"))
            {
                Int32 deviceNumber = 0;
                // Bits 8 to 15 of the first readPCICFG result become deviceNumber, which is the
                // first argument of the second read, so where the second read looks depends on the
                // first.
                value = Class_PELRAVELCommService.readPCICFG(0, 2, 8, 0xCC, false);
                deviceNumber = ((int)value & 0xFF00) >> 8;

                value = Class_PELRAVELCommService.readPCICFG(deviceNumber, 1, 30, 0x98, true);
                // Bits 8 to 11 select the formula through memmode, and bits 0 to 5 give the ratio,
                // which is also handed back through ratio.
                memmode = (Int32)((value & 0xF00) >> 8);
                value = value & 0x3F;
                ratio = value;
                // memmode 0 adds 13333 per ratio step plus 5, then scales by blck/10000. Ratio 24
                // at blck 100 gives (24*13333+5)*100/10000 = 3199.97, truncated to 3199. Any other
                // memmode uses 10000 per step, so the same inputs give 2400.
                if (memmode == 0)
                    value = (UInt32)Convert.ToDouble(((value * 13333) + 5) * blck / 10000);
                else
                    value = (UInt32)Convert.ToDouble((value * 10000) * blck / 10000);
            }
            else
            {
                // Other CPUs read two bytes from physical memory, at 0xFED15E00 and the next
                // address. The first byte holds the ratio in bits 0 to 3 and the mode in bit 4;
                // the second byte is added to twice that ratio.
                value = (byte)Class_PELRAVELCommService.readMemory(0xFED15E00);
                byte memratio1 = (byte)Class_PELRAVELCommService.readMemory(0xFED15E01);

                memmode = (Int32)((value & 0x10) >> 4);
                value = value & 0xF;
                ratio = value;
                // The effective step count is value*2 + memratio1, so value 12 with memratio1 0
                // gives 24 steps. At blck 100 that yields 3199 in mode 0 and 2400 in the other
                // mode, as in the branch above.
                if (memmode == 0)
                    value = (UInt32)Convert.ToDouble(((((value * 2) + memratio1) * 13333) + 5) * blck / 10000);
                else
                    value = (UInt32)Convert.ToDouble((((value * 2) + memratio1) * 10000) * blck / 10000);
            }
            return (float)value;
        }

        /// <summary>
        /// Returns the current setting of item Vol divided by 100000 and writes its table index to
        /// pos1. A case reads hardware and refreshes its m_ field only when bHWAction is true and
        /// SystemInfor(Vol) is non-empty; otherwise the cached field is returned and pos1 stays 0.
        /// Register-backed items find their raw byte in a ToSMBVal list. Computed items are snapped
        /// to the table entry that GetVoltageDiscount ranks first.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float value = 0;
            byte rp6956 = 0;
            List<string> csItem = new List<string>();
            string h = "";
            bool hit = false;
            // pos1 starts at 0 so every path, including an unknown item number that falls to
            // default, leaves a defined index; the default path returns 0.
            pos1 = 0;
            switch (Vol)
            {
                // The ring ratio comes from INI key VOL/Ring when that key is set, and otherwise
                // from the BIOS item "Ring Ratio". A BIOS miss, or a string StringToInt rejects,
                // gives -1; IndexOf finds that -1 only if RingRatio contains a -1 entry, which
                // getVolCount shows as m_Auto.
                case 3:
                    if (bHWAction && SystemInfor(3) != "")
                    {
                        h = read_INI.IniReadValue("VOL", "Ring");
                        if (String.IsNullOrWhiteSpace(h))
                        {
                            h = Class_MSIBIOSDataService.GetBIOS(ref csItem, "Ring Ratio", ref hit);
                            if (hit)
                            {
                                try
                                {
                                    value = Class_LogMessage.StringToInt(h);
                                }
                                catch (Exception)
                                {
                                    value = -1;
                                }
                            }
                            else
                                value = -1;
                        }
                        else
                            value = Convert.ToInt16((string)h);
                        // IndexOf returns -1 when the value is absent from RingRatio, and that -1
                        // is passed on as pos1.
                        pos1 = vt.RingRatio.IndexOf(value);
                    }
                    value = pos1;
                    break;
                case 6:
                    if (bHWAction && SystemInfor(6) != "")
                    {
                        // Reads three things at address 0xE0: offset 0xE3 as the count, bit 7 of
                        // offset 0xE5 as a half step, and bit 1 of offset 0x58 as the step mode.
                        // setVol case 6 writes the same two offsets back.
                        byte rp6956_0 = (byte)Class_MSISMBService.ByteRead(0xE0, 0xE3);
                        byte tp6955_0 = (byte)Class_MSISMBService.ByteRead(0xE0, 0xE5);
                        byte cfg6952 = (byte)((tp6955_0 & 0x80) >> 7);
                        byte cfg6958 = (byte)Class_MSISMBService.ByteRead(0xE0, 0x58);
                        cfg6958 = (byte)((cfg6958 & 0x02) >> 1);

                        // Mode 0 counts 10 hundreds per step plus 5 for the half bit, while mode 1
                        // counts 20 plus 10. A count of 127 with the half bit gives (1270+5)*100 =
                        // 127500 in mode 0. A count of 95 with the bit gives (1900+10)*100 =
                        // 191000 in mode 1.
                        if (cfg6958 == 0)
                            m_Vol1 = (rp6956_0 * 10 + cfg6952 * 5) * 100;
                        else
                            m_Vol1 = (rp6956_0 * 20 + cfg6952 * 10) * 100;

                        // A zero reading becomes 190000 when the name contains "SkyLake", which
                        // routes it into the mailbox path below, and -1 otherwise.
                        m_Vol1 = m_Vol1 == 0 ? (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 190000 : -1) : m_Vol1;
                        // Snaps m_Vol1 to the Vol1 entry that GetVoltageDiscount ranks first.
                        // First throws if Vol1 is empty, so this relies on buildTable having
                        // filled it.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];

                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                        {
                            // 190000 selects the mailbox path. The setting is taken from
                            // getSVIDOffset, converted through the parallel Vol1ToSMBVal and VCCIN
                            // lists, rounded up to the step, and then snapped again.
                            if (m_Vol1 == 190000)
                            {
                                m_Vol1 = getSVIDOffset();

                                // getSVIDOffset only returns codes in 1229..3112, the range
                                // buidSVIDMailboxTable stored, so IndexOf finds a slot. For
                                // example, code 2000 sits at index 771, whose VCCIN entry is
                                // 120000 + 771*184000/1883 = 195339.
                                pos1 = vt.Vol1ToSMBVal.IndexOf((int)m_Vol1);
                                if (pos1 >= 0 && pos1 < VCCIN.Count())
                                    m_Vol1 = VCCIN[pos1];

                                // Rounds up to the table step set by bit 1 of offset 0x58: 195339
                                // becomes 195500 with the 500 step and 196000 with the 1000 step,
                                // and both values exist in Vol1.
                                if (cfg6958 == 0)
                                {
                                    m_Vol1 = (int)(Math.Ceiling(m_Vol1 / 500D) * 500D);
                                }
                                else
                                {
                                    m_Vol1 = (int)(Math.Ceiling(m_Vol1 / 1000D) * 1000D);
                                }
                                // An exact 120000, the first VCCIN value, is replaced by 190000
                                // before the final snap.
                                if (m_Vol1 == 120000)
                                    m_Vol1 = 190000;

                                pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                        }
                    }
                    value = m_Vol1;
                    break;
                case 7:
                    if (bHWAction && SystemInfor(7) != "")
                    {
                        // The core value comes from the mailbox through getVCoreOffset, which
                        // yields -1 for code 0 and otherwise 80000 to 180000 in steps of 100. The
                        // result is then snapped to Vol2, whose index 0 holds -1.
                        m_Vol2 = getVCoreOffset();

                        pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    value = m_Vol2;
                    break;
                case 8:
                    if (bHWAction && SystemInfor(8) != "")
                    {
                        // Same pattern as case 7, using getRingOffset and the Vol3 table.
                        m_Vol3 = getRingOffset();

                        pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    value = m_Vol3;
                    break;
                case 9:
                    if (bHWAction && SystemInfor(9) != "")
                    {
                        // Reads address 0xEA: offset 0xE4 is the count, bit 6 of offset 0xE5 is
                        // the half step, and bit 0 of offset 0x58 is the mode. setVol case 9
                        // writes these same bits, which differ from bit 7 and bit 1 that case 24
                        // uses in the same bytes.
                        byte rp6958 = (byte)Class_MSISMBService.ByteRead(0xEA, 0xE4);
                        byte tp6955 = (byte)Class_MSISMBService.ByteRead(0xEA, 0xE5);
                        byte cfg695b = (byte)((tp6955 & 0x40) >> 6);
                        byte cfg6958_0 = (byte)Class_MSISMBService.ByteRead(0xEA, 0x58);
                        cfg6958_0 = (byte)(cfg6958_0 & 0x01);

                        if (cfg6958_0 == 0)
                            m_Vol4 = (rp6958 * 10 + cfg695b * 5) * 100;
                        else
                            m_Vol4 = (rp6958 * 20 + cfg695b * 10) * 100;

                        // Zero becomes -1. Any other value gets a fixed 2000 added for "SkyLake"
                        // names or 1000 otherwise, and setVol case 9 subtracts that amount before
                        // writing. Count 90 with the half bit in mode 0 reads as 90500 and is
                        // shown as 91500 with the 1000 offset.
                        if (m_Vol4 == 0)
                            m_Vol4 = -1;
                        else
                            m_Vol4 += MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 2000 : 1000;
                        pos1 = vt.Vol4.IndexOf(vt.Vol4.OrderBy(p => GetVoltageDiscount(m_Vol4, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count)
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    value = m_Vol4;
                    break;
                case 10:
                    if (bHWAction && SystemInfor(10) != "")
                    {
                        // Register 0x42 via pv3203 times 100 gives table units. The value is
                        // replaced by the Vol5 entry GetVoltageDiscount ranks first, and pos1 is
                        // that entry's index.
                        m_Vol5 = pv3203.getVolReg(0x42) * 100; // Vol5
                        m_Vol5 = vt.Vol5.OrderBy(p => GetVoltageDiscount(m_Vol5, p)).First();
                        pos1 = vt.Vol5.IndexOf(m_Vol5);
                    }
                    value = m_Vol5;
                    break;
                case 11:
                    if (bHWAction && SystemInfor(11) != "")
                    {
                        // Same as case 10, for register 0x44 and the Vol6 table.
                        m_Vol6 = pv3203.getVolReg(0x44) * 100; // Vol6
                        m_Vol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount(m_Vol6, p)).First();
                        pos1 = vt.Vol6.IndexOf(m_Vol6);
                    }
                    value = m_Vol6;
                    break;
                case 17:
                    if (bHWAction && SystemInfor(17) != "")
                    {
                        // The raw byte at 0x2A/0x03 is located in DDRRefToSMBVal, and DDRRef at
                        // that index is the setting. A byte the list lacks, such as 128 or 255, or
                        // an empty list leaves pos1 at -1 and m_RefVol1 unchanged.
                        rp6956 = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x03));
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)rp6956);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol1;
                    break;
                case 18:
                    if (bHWAction && SystemInfor(18) != "")
                    {
                        // Same lookup at 0x28/0x03 against the DDRRef2 lists.
                        rp6956 = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x03));
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)rp6956);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    value = m_RefVol2;
                    break;
                case 19:
                    if (bHWAction && SystemInfor(19) != "")
                    {
                        // The register pair depends on the CPU name: 0x28/0x01 for "KabyLake"
                        // names, 0x26/0x02 otherwise. setVol case 19 writes the same pairs, so the
                        // two must change together.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                            rp6956 = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                        else
                            rp6956 = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));
                        pos1 = vt.DDRRef3ToSMBVal.IndexOf((int)rp6956);
                        if (pos1 >= 0 && pos1 < vt.DDRRef3.Count())
                            m_RefVol3 = vt.DDRRef3[pos1];
                    }
                    value = m_RefVol3;
                    break;
                case 20:
                    if (bHWAction && SystemInfor(20) != "")
                    {
                        // Same split as case 19, using 0x28/0x02 or 0x26/0x03 to match setVol case
                        // 20.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                            rp6956 = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
                        else
                            rp6956 = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf((int)rp6956);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    value = m_RefVol4;
                    break;
                case 21:
                    if (bHWAction && SystemInfor(21) != "")
                    {
                        // The GT value from getGTOffset is snapped to DDRRef5. buildRefVolTable5
                        // builds that table as -1 followed by 80000 to 210000 in steps of 100.
                        m_RefVol5 = getGTOffset();
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    value = m_RefVol5;
                    break;
                case 22:
                    if (bHWAction && SystemInfor(22) != "")
                    {
                        // "SkyLake" names read 0x28/0x01 and others read 0x24/0x03. The byte is
                        // looked up in DDRRef6ToSMBVal, whose contents buildRefVolTable6 also
                        // selects by CPU name.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            rp6956 = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                        else
                            rp6956 = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x03));
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)rp6956);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    value = m_RefVol6;
                    break;
                case 23:
                    if (bHWAction && SystemInfor(23) != "")
                    {
                        // Like case 22, using 0x28/0x02 or 0x24/0x02 and the DDRRef7 lists.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            rp6956 = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
                        else
                            rp6956 = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x02));
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)rp6956);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    value = m_RefVol7;
                    break;
                case 24:
                    if (bHWAction && SystemInfor(24) != "")
                    {
                        // Same encoding as case 6, but at address 0xEA. Offset 0xE3 holds the
                        // count, bit 7 of 0xE5 the half step, and bit 1 of 0x58 the mode, so this
                        // item shares bytes 0xE5 and 0x58 with case 9 but uses different bits.
                        byte rp6959 = (byte)Class_MSISMBService.ByteRead(0xEA, 0xE3);
                        byte tp6955_0 = (byte)Class_MSISMBService.ByteRead(0xEA, 0xE5);
                        byte cfg695d = (byte)((tp6955_0 & 0x80) >> 7);
                        byte cfg6959 = (byte)Class_MSISMBService.ByteRead(0xEA, 0x58);
                        cfg6959 = (byte)((cfg6959 & 0x02) >> 1);

                        if (cfg6959 == 0)
                            m_RefVol8 = (rp6959 * 10 + cfg695d * 5) * 100;
                        else
                            m_RefVol8 = (rp6959 * 20 + cfg695d * 10) * 100;

                        // Zero becomes -1. Otherwise a fixed 5000 for "SkyLake" names or 3000 is
                        // added, the same amount setVol case 24 removes. A mode 0 count of 80
                        // without the half bit reads 80000 and becomes 85000 or 83000.
                        if (m_RefVol8 == 0)
                            m_RefVol8 = -1;
                        else
                            m_RefVol8 += MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 5000 : 3000;
                        pos1 = vt.DDRRef8.IndexOf(vt.DDRRef8.OrderBy(p => GetVoltageDiscount(m_RefVol8, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    value = m_RefVol8;
                    break;
                case 25:
                    if (bHWAction && SystemInfor(25) != "")
                    {
                        // The byte at 0x24/0x01 is looked up in DDRRef9ToSMBVal. buildRefVolTable9
                        // leaves that list empty for "SkyLake" names, so pos1 ends at -1 there.
                        rp6956 = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x01));
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf((int)rp6956);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    value = m_RefVol9;
                    break;
                case 26:
                    if (bHWAction && SystemInfor(26) != "")
                    {
                        // A raw 0 is treated as 128 because DDRRef10ToSMBVal holds 40 down to 1
                        // and 128 to 228 but not 0. Raw 128 sits at index 40 and maps to 100000,
                        // the same index getVolDefault returns for this item.
                        rp6956 = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x01));
                        if (rp6956 == 0) // -120m
                            rp6956 = 128; // 0
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf((int)rp6956);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    value = m_RefVol10;
                    break;
                case 27:
                    if (bHWAction && SystemInfor(27) != "")
                    {
                        // The offsets are read through getVolOffset with selectors 0, 2, 1, 3, 4
                        // and 5 for items 27 to 32, the same selectors setVol passes to
                        // setVolOffset. pos1 is an exact IndexOf, which is -1 unless the value is
                        // a multiple of 100 from 0 to 99000.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf(m_VolOffset1);
                    }
                    value = m_VolOffset1;
                    break;
                case 28:
                    if (bHWAction && SystemInfor(28) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf(m_VolOffset2);
                    }
                    value = m_VolOffset2;
                    break;
                case 29:
                    if (bHWAction && SystemInfor(29) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf(m_VolOffset3);
                    }
                    value = m_VolOffset3;
                    break;
                case 30:
                    if (bHWAction && SystemInfor(30) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf(m_VolOffset4);
                    }
                    value = m_VolOffset4;
                    break;
                case 31:
                    if (bHWAction && SystemInfor(31) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf(m_VolOffset5);
                    }
                    value = m_VolOffset5;
                    break;
                case 32:
                    if (bHWAction && SystemInfor(32) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf(m_VolOffset6);
                    }
                    value = m_VolOffset6;
                    break;
                case 42:
                    if (bHWAction && SystemInfor(42) != "")
                    {
                        // For items 42 to 48, value is the reading times 100, so after the final
                        // division by 100000 the result is the reading divided by 1000. Channel
                        // 128 is doubled here without the retry loop the other sensor cases use.
                        m_HWVol1 = (Class_PELRAVELSuperIOService.hw_GetnVolt(128) * 2); // VSENSE
                    }
                    value = m_HWVol1 * 100;
                    break;
                case 43:
                    if (bHWAction && SystemInfor(43) != "")
                    {
                        // Up to seven reads of VIN channel 13 while the result is not positive, as
                        // in getCPUSensorVolt.
                        int i = 0;
                        do
                        {
                            m_HWVol2 = (Class_PELRAVELSuperIOService.hw6_GetVINVoltage(13)); // VCCSENSE
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol2 <= 0);
                    }
                    value = m_HWVol2 * 100;
                    break;
                case 44:
                    if (bHWAction && SystemInfor(44) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol3 = (Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2); // DDRSENSE_AB
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol3 <= 0);

                    }
                    value = m_HWVol3 * 100;
                    break;
                case 45:
                    if (bHWAction && SystemInfor(45) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol4 = (Class_PELRAVELSuperIOService.hw_GetnVolt(140) * 2); // DDRSENSE_CD
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol4 <= 0);

                    }
                    value = m_HWVol4 * 100;
                    break;
                case 46:
                    if (bHWAction && SystemInfor(46) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(14); // VCCGT 
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol5 <= 0);

                    }
                    value = m_HWVol5 * 100;
                    break;
                case 47:
                    if (bHWAction && SystemInfor(47) != "")
                    {
                        int i = 0;
                        do
                        {
                            // VIN channel 10 is halved before scaling.
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(10) / 2; // VGT
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol6 <= 0);

                    }
                    value = m_HWVol6 * 100;
                    break;
                case 48:
                    if (bHWAction && SystemInfor(48) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol7 = (Class_PELRAVELSuperIOService.hw_GetnVolt(134));//VIN2 
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol7 <= 0);
                    }
                    // Multiplying by both 1000 and 100 makes the division by 100000 return the
                    // channel 134 reading unscaled.
                    value = m_HWVol7 * 1000 * 100;
                    break;
                default:
                    break;
            }
            // Every case ends with this division, so a table entry of 120000 is returned as 1.2.
            return (value) / 100000;
            
            }

        /// <summary>
        /// Returns the table index of an item's default setting as a double. It returns -1 when the
        /// default is missing from the table or the item has no case.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double value = -1;
            switch (Vol)
            {
                case 3:
                    value = 0;
                    break;
                case 4:
                    int minr = 0;
                    int maxr = 0;
                    // The default CPU ratio is the index of the minimum non-turbo ratio from
                    // getCPUMaxMinNonTurboRatio, or -1 if Multiplier lacks it.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref minr, ref maxr);
                    value = vt.Multiplier.IndexOf(minr);
                    break;
                case 0:
                    if (SystemInfor(1) != "")
                    {
                        int r = 0;
                        // The byte read from physical address 0xFED15998 is located in GPURatio.
                        // This runs only when SystemInfor(1) is non-empty, and SystemInfor's case
                        // 1 returns an empty label, so value stays -1.
                        r = Class_PELRAVELCommService.readMemory(0xFED15998);
                        value = Convert.ToDouble(vt.GPURatio.IndexOf(r));
                    }
                    break;
                case 6:
                    // The target is 120000 for "KabyLake" names and 190000 otherwise, and becomes
                    // -1 when index 0 holds the -1 entry. The core table starts with -1, so that
                    // case returns 0. The mailbox table from buildSVIDTable has no -1, so 190000
                    // is found at (190000-120000)/500 = 140 with the 500 step.
                    long Vol1 = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? 120000 : 190000;
                    if (vt.Vol1[0] < 0)
                        Vol1 = -1;
                    value = vt.Vol1.IndexOf(Vol1);
                    break;
                case 7:
                    // buildVolTable2 puts -1 at index 0, so whenever that table has been built
                    // this branch is taken and the result is index 0; the same holds for Vol3,
                    // Vol4, DDRRef5 and DDRRef8 below.
                    long Vol2 = 120000;
                    if (vt.Vol2[0] < 0)
                        Vol2 = -1;
                    value = vt.Vol2.IndexOf(Vol2);
                    break;
                case 8:
                    long Vol3 = 120000;
                    if (vt.Vol3[0] < 0)
                        Vol3 = -1;
                    value = vt.Vol3.IndexOf(Vol3);
                    break;
                case 9:
                    long Vol4 = 100000;
                    if (vt.Vol4[0] < 0)
                        Vol4 = -1;
                    value = vt.Vol4.IndexOf(Vol4);
                    break;
                case 10:
                    long Vol5 = 120000;
                    if (vt.Vol5[0] < 0)
                        Vol5 = -1;
                    value = vt.Vol5.IndexOf(Vol5);
                    break;
                case 11:
                    long Vol6 = 120000;
                    if (vt.Vol6[0] < 0)
                        Vol6 = -1;
                    value = vt.Vol6.IndexOf(Vol6);
                    break;
                case 17:
                    // For register-backed items the default is the index whose raw byte is 0. In
                    // DDRRefToSMBVal that is index 126, after raw 254 down to 129, and it maps to
                    // 250000.
                    value = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 18:
                    value = vt.DDRRef2ToSMBVal.IndexOf(0);
                    break;
                case 19:
                    // Raw 0 is at index 96 of DDRRef3ToSMBVal and maps to 12000 + 96*500 = 60000.
                    value = vt.DDRRef3ToSMBVal.IndexOf(0);
                    break;
                case 20:
                    value = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case 21:
                    long DDRRef5 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        DDRRef5 = -1;
                    value = vt.DDRRef5.IndexOf(DDRRef5);
                    break;
                case 22:
                    value = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case 23:
                    value = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case 24:
                    long DDRRef8 = 85000;
                    if (vt.DDRRef8[0] < 0)
                        DDRRef8 = -1;
                    value = vt.DDRRef8.IndexOf(DDRRef8);
                    break;
                case 25:
                    value = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case 26:
                    // Raw 128 is at index 40, after raw 40 down to 1, and maps to 100000.
                    value = vt.DDRRef10ToSMBVal.IndexOf(128);
                    break;
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                    // Every offset table starts with value 0 at index 0, so this returns 0 for all
                    // six offset items.
                    value = vt.VolOffset2.IndexOf(0);
                    break;

                default:
                    break;
            }
            return value;
        }

        /// <summary>
        /// Clears csItem and refills it with one display string per table entry, in table order, so
        /// a list index equals the table index used by getVol and setVol. Returns the table size.
        /// For the fan threshold and fan control cases the strings are added but count stays 0.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int count = 0; string s;
            switch (Vol)
            {
                case 0: // Cache ratio
                    count = vt.GPURatio.Count();
                    for (int i = 0; i < count; i++)
                    {
                        s = String.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, s);
                    }
                    break;
                case 3: // Ring ratio
                    count = vt.RingRatio.Count();
                    for (int i = 0; i < count; i++)
                    {
                        // A -1 entry shows the m_Auto resource text; other entries are shown with
                        // one decimal place.
                        if (vt.RingRatio[i] == -1)
                            s = (string)Application.Current.FindResource("m_Auto");
                        else
                            s = String.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, s);
                    }
                    break;
                case 4:
                    count = vt.Multiplier.Count();
                    for (int i = 0; i < count; i++)
                    {
                        s = String.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, s);
                    }
                    break;
                case 5: // FSB
                    count = vt.FSB.Count();
                    for (int i = 0; i < count; i++)
                    {
                        s = String.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, s);
                    }
                    break;
                case 6: // Vol1
                    count = vt.Vol1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        // Voltages are shown as value/100000 with four decimals, so 120000 becomes
                        // "1.2000", while the -1 entry at index 0 shows m_Auto.
                        if (vt.Vol1[i] == -1)
                            s = String.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            s = String.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;
                case 7: // Vol2
                    count = vt.Vol2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            s = String.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            s = String.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;
                case 8: // Vol3
                    count = vt.Vol3.Count();
                    for (int i = 0; i < count; i++)
                    {
                        // The extra argument to String.Format has no effect unless the m_Auto text
                        // contains a placeholder.
                        if (vt.Vol3[i] == -1)
                            s = String.Format((string)Application.Current.FindResource("m_Auto"), vt.Vol3[i] / 100000.0);
                        else
                            s = String.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;
                case 9: // Vol4
                    count = vt.Vol4.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol4[i] == -1)
                            s = String.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            s = String.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;
                case 10: // Vol5
                    count = vt.Vol5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol5[i] == -1)
                            s = String.Format((string)Application.Current.FindResource("m_Auto"), vt.Vol5[i] / 100000.0);
                        else
                            s = String.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;
                case 11: // Vol6
                    count = vt.Vol6.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol6[i] == -1)
                            s = String.Format((string)Application.Current.FindResource("m_Auto"), vt.Vol6[i] / 100000.0);
                        else
                            s = String.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;
                case 17: // DDR Ref
                    count = vt.DDRRef.Count();
                    for (int i = 0; i < count; i++)
                    {
                        s = String.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;
                case 18:
                    count = vt.DDRRef2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        s = String.Format("{0:0.0000}", vt.DDRRef2[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;
                case 19:
                    count = vt.DDRRef3.Count();
                    for (int i = 0; i < count; i++)
                    {
                        s = String.Format("{0:0.0000}", vt.DDRRef3[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;
                case 20:
                    count = vt.DDRRef4.Count();
                    for (int i = 0; i < count; i++)
                    {
                        s = String.Format("{0:0.0000}", vt.DDRRef4[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;
                case 21:
                    count = vt.DDRRef5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            s = String.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            s = String.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;
                case 22:
                    count = vt.DDRRef6.Count();
                    for (int i = 0; i < count; i++)
                    {
                        s = String.Format("{0:0.0000}", vt.DDRRef6[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;
                case 23:
                    count = vt.DDRRef7.Count();
                    for (int i = 0; i < count; i++)
                    {
                        s = String.Format("{0:0.0000}", vt.DDRRef7[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;
                case 24:
                    count = vt.DDRRef8.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.DDRRef8[i] == -1)
                            s = String.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            s = String.Format("{0:0.0000}", vt.DDRRef8[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;
                case 25:
                    count = vt.DDRRef9.Count();
                    for (int i = 0; i < count; i++)
                    {
                        s = String.Format("{0:0.0000}", vt.DDRRef9[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;
                case 26:
                    count = vt.DDRRef10.Count();
                    for (int i = 0; i < count; i++)
                    {
                        s = String.Format("{0:0.0000}", vt.DDRRef10[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                    // All six offset items list VolOffset1. Each offset table holds the same 991
                    // values from 0 to 99000, so these strings line up with whichever offset table
                    // setVol indexes.
                    count = vt.VolOffset1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        s = String.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, s);
                    }
                    break;
                // These strings come from csFanThreshold and csFanCtl, which buildTable cases 33
                // and 59/60 fill.
                case 33: // Fan threshold
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                case 59:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
                default:
                    break;
            }
            return count;
        }

        /// <summary>
        /// Reads mailbox item 0x12 and clamps the result: codes above 3112 become 3112, and codes
        /// below 1229 become 1843. Every result therefore lies in 1229..3112, the range of
        /// Vol1ToSMBVal that getVol case 6 searches. Code 2000 passes through unchanged.
        /// </summary>
        public override long getSVIDOffset()
        {
            long value = 0;
            int r = 0;
            Class_MSICPUService.getMailBoxData(0x12, 0, ref r);
            value = r < 1229 ? 1843 : (r > 3112 ? 3112 : r);

            return value;
        }

        /// <summary>
        /// Reads mailbox item 0x10 as a code in 1/1024 steps. Code 0 returns -1; other codes are
        /// clamped to 819..1843, divided by 1024, then passed through (v*10000+5)/10, truncated and
        /// multiplied by 100. Code 1024 gives 100000, and code 1229 gives 1200 and then 120000,
        /// which setVol1 encodes back to 1229. Codes 819 and 1843 give 80000 and 180000.
        /// </summary>
        public override long getVCoreOffset()
        {
            long value = 0;
            int r = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0, ref r);
            value = (r == 0 ? -1 : (r < 819 ? 819 : (r > 1843 ? 1843 : r)));
            if (value >= 0)
            {
                double v = (Convert.ToDouble(value) / 1024);
                value = (int)(((((v) * 10000) + 5) / 10));
            }
            // The -1 marker is returned as is rather than multiplied by 100.
            return value >= 0 ? value * 100 : value;
        }


        /// <summary>
        /// Returns true when the entry at index pos of item Vtype's table is at or above its limit;
        /// for FSB it returns true when the entry is outside 97..103. pos must be a valid index,
        /// because the list indexer throws otherwise. Unlisted types return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool ret = false;
            switch (Vtype)
            {
                case 5: // FSB
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        ret = true;
                    break;
                case 6: // Vol1
                    // "KabyLake" names use the literal 130000 limit instead of Vol1_Upper, which
                    // is 230000.
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                    {
                        if (vt.Vol1[pos] >= 130000)
                            ret = true;
                    }
                    else
                    {
                        if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                            ret = true;
                    }
                    break;
                case 7: // Vol2
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        ret = true;
                    break;
                case 8: // Vol3
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        ret = true;
                    break;
                case 9: // Vol4
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        ret = true;
                    break;
                case 10: // Vol5
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        ret = true;
                    break;
                case 11: // Vol6
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        ret = true;
                    break;
                case 17: // DDR Ref
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        ret = true;
                    break;
                case 18:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        ret = true;
                    break;
                case 19:
                    if (vt.DDRRef3[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        ret = true;
                    break;
                case 20:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        ret = true;
                    break;
                case 21:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        ret = true;
                    break;
                case 22:
                    // "SkyLake" names use 65000, the same as RefVol3_Upper, because
                    // buildRefVolTable6 gives them the DDRRef3 layout; other names use
                    // RefVol6_Upper (131000).
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                    {
                        if (vt.DDRRef6[pos] >= 65000)
                            ret = true;
                    }
                    else
                    {
                        if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                            ret = true;
                    }
                    break;
                case 23:
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                    {
                        if (vt.DDRRef7[pos] >= 65000)
                            ret = true;
                    }
                    else
                    {
                        if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                            ret = true;
                    }
                    break;
                case 24:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        ret = true;
                    break;
                case 25:
                    if (vt.DDRRef9[pos] >= (int)VOLTAGE_THRESHOLD.RefVol9_Upper)
                        ret = true;
                    break;
                case 26:
                    if (vt.DDRRef10[pos] >= (int)VOLTAGE_THRESHOLD.RefVol10_Upper)
                        ret = true;
                    break;
                case 27:
                // Items 27 and 28 test VolOffset2 against 5000, and items 30 to 32 test VolOffset4
                // against 20000. Index k holds k*100, so warnings start at index 50 and at index
                // 200 respectively.
                case 28:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        ret = true;
                    break;
                case 29:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        ret = true;
                    break;
                case 30:
                case 31:
                case 32:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        ret = true;
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Returns, through minIndex and maxIndex, the index range treated as normal for an item.
        /// maxIndex comes from ordering the whole table by GetVoltageDiscount against the upper
        /// limit and finding the first entry's index. For each voltage item the lower limit is 0,
        /// so minIndex is 0.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            String rsp;
            int retV;
            switch (Vtype)
            {
                case 5: // FSB
                    // FSB uses exact matches for 97 and 103 and falls back to the first and last
                    // index when the FSB table lacks them.
                    minIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0);
                    maxIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1);
                    break;
                case 6: // Vol1
                    // upper is 130000 for "KabyLake" names and 230000 otherwise. Both branches of
                    // lower give Vol1_Lower (0), so the lower == 0 branch below sets minIndex to
                    // 0.
                    int upper = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? 130000 : (int)VOLTAGE_THRESHOLD.Vol1_Upper;
                    int lower = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (int)VOLTAGE_THRESHOLD.Vol1_Lower : (int)VOLTAGE_THRESHOLD.Vol1_Lower;
                    if (upper == 999999)
                    {
                        maxIndex = 0;
                    }
                    else
                    {
                        rsp = vt.Vol1.OrderBy(p => GetVoltageDiscount(upper, p)).First().ToString();
                        retV = (int)Convert.ToDouble(rsp);
                        if (vt.Vol1.IndexOf(retV) > -1)
                            maxIndex = vt.Vol1.IndexOf(retV);
                        else
                            maxIndex = 0;
                    }
                    if (lower == 0)
                    {
                        minIndex = 0;
                    }
                    else
                    {
                        retV = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                        if (vt.Vol1.IndexOf(retV) > -1)
                            minIndex = vt.Vol1.IndexOf(retV);
                        else
                            minIndex = 0;
                    }
                    break;
                case 7: // Vol2
                    // Each remaining limit is a literal equal to its VOLTAGE_THRESHOLD entry, and
                    // an IndexOf miss gives 0. In Vol2 as built, 130000 itself is stored at index
                    // 501: the -1 entry plus (130000-80000)/100.
                    retV = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount(130000L, p)).First();
                    maxIndex = (vt.Vol2.IndexOf(retV) > -1 ? vt.Vol2.IndexOf(retV) : 0);
                    minIndex = 0;
                    break;
                case 8: // Vol3
                    retV = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(120000L, p)).First();
                    maxIndex = (vt.Vol3.IndexOf(retV) > -1 ? vt.Vol3.IndexOf(retV) : 0);
                    minIndex = 0;
                    break;
                case 9: // Vol4
                    retV = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount(120000L, p)).First();
                    maxIndex = (vt.Vol4.IndexOf(retV) > -1 ? vt.Vol4.IndexOf(retV) : 0);
                    minIndex = 0;
                    break;
                case 10: // Vol5
                    retV = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(141000L, p)).First();
                    maxIndex = (vt.Vol5.IndexOf(retV) > -1 ? vt.Vol5.IndexOf(retV) : 0);
                    minIndex = 0;
                    break;
                case 11: // Vol6
                    retV = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(141000L, p)).First();
                    maxIndex = (vt.Vol6.IndexOf(retV) > -1 ? vt.Vol6.IndexOf(retV) : 0);
                    minIndex = 0;
                    break;
                case 17: // DDR Ref
                    // In DDRRef, 281000 is stored at index 126 + (281000-250000)/1000 = 157.
                    retV = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(281000L, p)).First();
                    maxIndex = (vt.DDRRef.IndexOf(retV) > -1 ? vt.DDRRef.IndexOf(retV) : 0);
                    minIndex = 0;
                    break;
                case 18:
                    retV = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount(281000L, p)).First();
                    maxIndex = (vt.DDRRef2.IndexOf(retV) > -1 ? vt.DDRRef2.IndexOf(retV) : 0);
                    minIndex = 0;
                    break;
                case 19:
                    // In DDRRef3 and DDRRef4, 65000 is stored at index 97 + (65000-60500)/500 =
                    // 106.
                    retV = (int)vt.DDRRef3.OrderBy(p => GetVoltageDiscount(65000L, p)).First();
                    maxIndex = (vt.DDRRef3.IndexOf(retV) > -1 ? vt.DDRRef3.IndexOf(retV) : 0);
                    minIndex = 0;
                    break;
                case 20:
                    retV = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount(65000L, p)).First();
                    maxIndex = (vt.DDRRef4.IndexOf(retV) > -1 ? vt.DDRRef4.IndexOf(retV) : 0);
                    minIndex = 0;
                    break;
                case 21:
                    // In DDRRef5, 120000 is stored at index 1 + (120000-80000)/100 = 401.
                    retV = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(120000L, p)).First();
                    maxIndex = (vt.DDRRef5.IndexOf(retV) > -1 ? vt.DDRRef5.IndexOf(retV) : 0);
                    minIndex = 0;
                    break;
                case 22:
                    // "SkyLake" names use 65000 and others use RefVol6_Upper (131000). lower is
                    // RefVol6_Lower (0) either way, so minIndex is 0.
                    upper = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 65000 : (int)VOLTAGE_THRESHOLD.RefVol6_Upper);
                    lower = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? (int)VOLTAGE_THRESHOLD.RefVol6_Lower : (int)VOLTAGE_THRESHOLD.RefVol6_Lower);

                    if (upper == 999999)
                        maxIndex = 0;
                    else
                    {
                        retV = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount(upper, p)).First();
                        if (vt.DDRRef6.IndexOf(retV) > -1)
                            maxIndex = vt.DDRRef6.IndexOf(retV);
                        else
                            maxIndex = 0;
                    }
                    if(lower == 0)
                    {
                        minIndex = 0;
                    }
                    else
                    {
                        retV = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                        if (vt.DDRRef6.IndexOf(retV) > -1)
                            minIndex = vt.DDRRef6.IndexOf(retV);
                        else
                            minIndex = 0;
                    }
                    break;
                case 23:
                    // Same choice for DDRRef7, between 65000 and RefVol7_Upper, again with a lower
                    // limit of 0.
                    upper = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 65000 : (int)VOLTAGE_THRESHOLD.RefVol7_Upper);
                    lower = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? (int)VOLTAGE_THRESHOLD.RefVol7_Lower : (int)VOLTAGE_THRESHOLD.RefVol7_Lower);
                    if (upper == 999999)
                        maxIndex = 0;
                    else
                    {
                        retV = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount(upper, p)).First();
                        if (vt.DDRRef7.IndexOf(retV) > -1)
                            maxIndex = vt.DDRRef7.IndexOf(retV);
                        else
                            maxIndex = 0;
                    }
                    if (lower == 0)
                    {
                        minIndex = 0;
                    }
                    else
                    {
                        retV = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                        if (vt.DDRRef7.IndexOf(retV) > -1)
                            minIndex = vt.DDRRef7.IndexOf(retV);
                        else
                            minIndex = 0;
                    }
                    break;
                case 24:
                    retV = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount(120000L, p)).First();
                    maxIndex = (vt.DDRRef8.IndexOf(retV) > -1 ? vt.DDRRef8.IndexOf(retV) : 0);
                    minIndex = 0;
                    break;
                case 25:
                    retV = (int)vt.DDRRef9.OrderBy(p => GetVoltageDiscount(131000L, p)).First();
                    maxIndex = (vt.DDRRef9.IndexOf(retV) > -1 ? vt.DDRRef9.IndexOf(retV) : 0);
                    minIndex = 0;
                    break;
                case 26:
                    retV = (int)vt.DDRRef10.OrderBy(p => GetVoltageDiscount(121000L, p)).First();
                    maxIndex = (vt.DDRRef10.IndexOf(retV) > -1 ? vt.DDRRef10.IndexOf(retV) : 0);
                    minIndex = 0;
                    break;
                case 27:
                case 28:
                    retV = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount(5000L, p)).First();
                    // For offset items an IndexOf miss falls back to the last index instead of 0.
                    maxIndex = (vt.VolOffset1.IndexOf(retV) > -1 ? vt.VolOffset1.IndexOf(retV) : vt.VolOffset1.Count - 1);
                    minIndex = 0;
                    break;
                case 29:
                    retV = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount(10000L, p)).First();
                    maxIndex = (vt.VolOffset3.IndexOf(retV) > -1 ? vt.VolOffset3.IndexOf(retV) : vt.VolOffset3.Count - 1);
                    minIndex = 0;
                    break;
                case 30:
                case 31:
                case 32:
                    retV = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount(20000L, p)).First();
                    maxIndex = (vt.VolOffset4.IndexOf(retV) > -1 ? vt.VolOffset4.IndexOf(retV) : vt.VolOffset4.Count - 1);
                    minIndex = 0;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds Vol1 for "KabyLake" names as -1 followed by 60000 to 210000. The step is 500 or
        /// 1000, chosen by bit 1 of offset 0x58 at address 0xE0, the same bit getVol and setVol
        /// case 6 read. With the 500 step that is 301 values after the -1.
        /// </summary>
        void buildCoreTable()
        {
            byte rp6958 = (byte)Class_MSISMBService.ByteRead(0xE0, 0x58);
            rp6958 = (byte)((rp6958 & 0x02) >> 1);

            long step = rp6958 == 0 ? 500 : 1000;
            long minValue = 60000L;
            long maxValue = 210000L;
            long data = 0;
            int step1 = 0;
            vt.Vol1.Add(-1);
            // The loop stops only when data equals maxValue exactly, so maxValue minus minValue
            // must stay a multiple of both possible steps; here 150000 is.
            do
            {
                data = minValue + step * step1;
                vt.Vol1.Add((int)data);
                step1++;
            } while (data != maxValue);
        }

        /// <summary>
        /// Builds Vol1 for the mailbox path as 120000 to 304000 in steps of 500 or 1000, with no -1
        /// entry, so index 0 is 120000 and getVolDefault's -1 check does not trigger. 184000
        /// divides evenly by both steps, as the equality-terminated loop requires.
        /// </summary>
        void buildSVIDTable()
        {
            byte rp6958 = (byte)Class_MSISMBService.ByteRead(0xE0, 0x58);
            rp6958 = (byte)((rp6958 & 0x02) >> 1);

            long step = rp6958 == 0 ? 500 : 1000;
            long minValue = 120000L;
            long maxValue = 304000L;
            long data = 0;
            int step1 = 0;
            do
            {
                data = minValue + step * step1;
                vt.Vol1.Add((int)data);
                step1++;
            } while (data != maxValue);
        }

        /// <summary>
        /// Fills Vol1ToSMBVal with every code from 0x04CD to 0x0C28, which is 1229 to 3112, or 1884
        /// codes. VCCIN gets a linear map onto 120000..304000: code 1229 gives 120000, 3112 gives
        /// 304000, and 2000 gives 120000 + 771*184000/1883 = 195339 after integer division.
        /// </summary>
        void buidSVIDMailboxTable()
        {
            const int s_SVIDOffsetStart = 0x04CD;
            const int s_SVIDOffsetEnd = 0x0C28;

            for (int i = s_SVIDOffsetStart; i <= s_SVIDOffsetEnd; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                VCCIN.Add(120000 + Math.Abs((i - s_SVIDOffsetStart) * (304000L - 120000L) / (s_SVIDOffsetEnd - s_SVIDOffsetStart)));
            }
        }

        /// <summary>
        /// Chooses the Vol1 layout by CPU name. Both builders append to Vol1, so exactly one of
        /// them may run.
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

        /// <summary>
        /// Vol2 gets -1 plus 1301 values. The formula 80000 + i*130000/1300 reduces to 80000 +
        /// 100*i, so index k (k &gt;= 1) holds 80000 + 100*(k-1), and Vol2ToSMBVal holds k-1.
        /// "KabyLake" names leave both lists empty.
        /// </summary>
        void buildVolTable2()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) return;// skip

            long MaxStep = 1300;
            long MaxV = 210000L;
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0; i <= MaxStep; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(80000 + Math.Abs(i * (MaxV - 80000L) / MaxStep));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable2, built for Vol3.
        /// </summary>
        void buildVolTable3()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) return;// skip

            long MaxStep = 1300;
            long MaxV = 210000L;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int i = 0; i <= MaxStep; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + Math.Abs(i * (MaxV - 80000L) / MaxStep));
            }
        }

        /// <summary>
        /// Vol4 takes its step from bit 0 of offset 0x58 at address 0xEA, the bit getVol and setVol
        /// case 9 read. After -1 it holds 80000 to 200000: 241 values at the 500 step or 121 at
        /// 1000.
        /// </summary>
        void buildVolTable4()
        {

            byte rp6958 = (byte)Class_MSISMBService.ByteRead(0xEA, 0x58);
            rp6958 = (byte)(rp6958 & 0x01);

            long step = rp6958 == 0 ? 500 : 1000;
            long minValue = 80000L;
            long maxValue = 200000L;
            long data = 0;
            int step1 = 0;
            vt.Vol4.Add(-1);
            do
            {
                data = minValue + step * step1;
                vt.Vol4.Add((int)data);
                step1++;
            } while (data != maxValue);
        }

        /// <summary>
        /// Vol5 holds 60000 to 200000 in fixed steps of 1000, 141 entries with no -1. "KabyLake"
        /// names leave it empty; Vol6 below has the same contents for every CPU.
        /// </summary>
        void buildVolTable5()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) return;// skip

            long minValue = 60000L;
            long maxValue = 200000L;
            long data = 0;
            int step = 0;
            do
            {
                data = minValue + 1000 * step;
                vt.Vol5.Add((int)data);
                step++;
            } while (data != maxValue);

        }

        void buildVolTable6()
        {
            long minValue = 60000L;
            long maxValue = 200000L;
            long data = 0;
            int step = 0;
            do
            {
                data = minValue + 1000 * step;
                vt.Vol6.Add((int)data);
                step++;
            } while (data != maxValue);
        }

        /// <summary>
        /// Each offset table holds 991 entries, value i*100 beside raw i, covering 0 to 99000; all
        /// six offset builders produce identical contents.
        /// </summary>
        void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++) // Vol_Offset
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }

        void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)// VID1_Offset
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }

        void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)// VID_IND_Offset
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }

        void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++) // VID_SOC_Offset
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
        /// Fills the table for one item number. The ratio tables are built only while still empty,
        /// FSB is built on every call, and each voltage table is built only when its SystemInfor
        /// label is non-empty.
        /// </summary>
        void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0: // GPURatio
                    // The CPU object's BuildGPURatioTable, BuildRingRatioTable and
                    // BuildCPURatioTable fill the list passed by ref.
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 3: // RingRatio
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case 4: // CPURatio
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier,true);
                    break;
                case 5: // FSB
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 6: // Vol1
                    if (SystemInfor(6) != "")
                        buildVolTable1();
                    break;
                case 7: // Vol2
                    if (SystemInfor(7) != "")
                        buildVolTable2();
                    break;
                case 8: // Vol3
                    if (SystemInfor(8) != "")
                        buildVolTable3();
                    break;
                case 9: // Vol4
                    if (SystemInfor(9) != "")
                        buildVolTable4();
                    break;
                case 10: // Vol5
                    if (SystemInfor(10) != "")
                        buildVolTable5();
                    break;
                case 11: // Vol6
                    if (SystemInfor(11) != "")
                        buildVolTable6();
                    break;
                case 17: // DDR Ref
                    if (SystemInfor(17) != "")
                        buildRefVolTable();
                    break;
                case 18: // DDR Ref2
                    if (SystemInfor(18) != "")
                        buildRefVolTable2();
                    break;
                case 19: // DDR Ref3
                    if (SystemInfor(19) != "")
                        buildRefVolTable3();
                    break;
                case 20: // DDR Ref4
                    if (SystemInfor(20) != "")
                        buildRefVolTable4();
                    break;
                case 21: // DDR Ref5
                    if (SystemInfor(21) != "")
                        buildRefVolTable5();
                    break;
                case 22: // DDR Ref6
                    if (SystemInfor(22) != "")
                        buildRefVolTable6();
                    break;
                case 23: // DDR Ref7
                    if (SystemInfor(23) != "")
                        buildRefVolTable7();
                    break;
                case 24: // DDR Ref8
                    if (SystemInfor(24) != "")
                        buildRefVolTable8();
                    break;
                case 25: // DDR Ref9
                    if (SystemInfor(25) != "")
                        buildRefVolTable9();
                    break;
                case 26: // DDR Ref10
                    if (SystemInfor(26) != "")
                        buildRefVolTable10();
                    break;
                case 27: // VolOffset1
                    if (SystemInfor(27) != "")
                        buildVolOffsetTable1();
                    break;
                case 28: // VolOffset2
                    if (SystemInfor(28) != "")
                        buildVolOffsetTable2();
                    break;
                case 29: // VolOffset3
                    if (SystemInfor(29) != "")
                        buildVolOffsetTable3();
                    break;
                case 30: // VolOffset4
                    if (SystemInfor(30) != "")
                        buildVolOffsetTable4();
                    break;
                case 31: // VolOffset5
                    if (SystemInfor(31) != "")
                        buildVolOffsetTable5();
                    break;
                case 32: // VolOffset6
                    if (SystemInfor(32) != "")
                        buildVolOffsetTable6();
                    break;
                case 33: // FanThreshold
                    // Produces fan threshold strings from "100 rpm" to "5000 rpm", 50 entries in
                    // steps of 100.
                    for (int i = 1; i <= 50; i++)
                    {
                        string s = i * 100 + " rpm";
                        csFanThreshold.Add(s);
                    }
                    break;
                // Cases 59 and 60 share this body, so running both appends the four duty strings
                // twice.
                case 59:
                case 60: // FanCtl
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                case 1:
                case 2:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                default:
                    break;
            }
        }

        /// <summary>
        /// DDRRef holds two runs and has no entry for raw 128 or raw 255. Raw 254 down to 129 map
        /// to 124000 + (254-raw)*1000, covering 124000 to 249000. Raw 0 to 127 map to 250000 +
        /// raw*1000, covering 250000 to 377000. Index and raw byte differ, so lookups go through
        /// DDRRefToSMBVal; "KabyLake" names leave both empty.
        /// </summary>
        void buildRefVolTable()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) return;// skip
            int i = 254;
            do
            {
                vt.DDRRefToSMBVal.Add(i);
                // The negative product over the negative span 129-254 divides exactly: raw 200
                // gives |(-54)*125000/(-125)| = 54000, so the value is 178000.
                vt.DDRRef.Add(124000L + Math.Abs((i - 254) * (249000L - 124000L) / (129 - 254)));
                --i;
            } while (i >= 129);

            i = 0;
            do
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(i * (377000 - 250000L) / (127 - 0)));
                ++i;
            } while (i <= 127);
        }

        /// <summary>
        /// Same contents as DDRRef, built for every CPU name.
        /// </summary>
        void buildRefVolTable2()
        {
            int i = 254;
            do
            {
                vt.DDRRef2ToSMBVal.Add(i);
                vt.DDRRef2.Add(124000L + Math.Abs((i - 254) * (249000L - 124000L) / (129 - 254)));
                --i;
            } while (i >= 129);

            i = 0;
            do
            {
                vt.DDRRef2ToSMBVal.Add(i);
                vt.DDRRef2.Add(250000 + Math.Abs(i * (377000 - 250000L) / (127 - 0)));
                ++i;
            } while (i <= 127);
        }

        /// <summary>
        /// Raw 96 down to 0 give 12000 to 60000 in steps of 500, 97 entries. Raw 129 to 255 give
        /// 60500 to 123500, 127 entries. Raw 97 to 128 have no entry, so getVol leaves pos1 at -1
        /// for them.
        /// </summary>
        void buildRefVolTable3()
        {
            int b = 500;
            int i = 96;
            do
            {
                vt.DDRRef3ToSMBVal.Add((byte)i);
                vt.DDRRef3.Add(12000 + ((96 - i) * b));
                --i;
            } while (i >= 0);

            i = 129;
            do
            {
                vt.DDRRef3ToSMBVal.Add((byte)i);
                vt.DDRRef3.Add(60500 + ((i - 129) * b));
                ++i;
            } while (i <= 255);
        }

        /// <summary>
        /// Same layout as buildRefVolTable3, built for DDRRef4.
        /// </summary>
        void buildRefVolTable4()
        {
            int b = 500;
            int i = 96;
            do
            {
                vt.DDRRef4ToSMBVal.Add((byte)i);
                vt.DDRRef4.Add(12000 + ((96 - i) * b));
                --i;
            } while (i >= 0);

            i = 129;
            do
            {
                vt.DDRRef4ToSMBVal.Add((byte)i);
                vt.DDRRef4.Add(60500 + ((i - 129) * b));
                ++i;
            } while (i <= 255);
        }

        /// <summary>
        /// DDRRef5 mirrors Vol2: -1, then 80000 to 210000 in steps of 100, beside raw 0 to 1300.
        /// </summary>
        void buildRefVolTable5()
        {
            long MaxStep = 1300;
            long MaxV = 210000L;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0; i <= MaxStep; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000 + Math.Abs(i * (MaxV - 80000L) / MaxStep));
            }

        }

        /// <summary>
        /// "SkyLake" names get the same 12000 to 123500 layout as DDRRef3. Other names get raw 168
        /// down to 129 as 60000 to 99000 and raw 0 to 127 as 100000 to 227000, in steps of 1000.
        /// </summary>
        void buildRefVolTable6()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
            {
                int b = 500;
                int i = 96;
                do
                {
                    vt.DDRRef6ToSMBVal.Add((byte)i);
                    vt.DDRRef6.Add(12000 + ((96 - i) * b));
                    --i;
                } while (i >= 0);

                i = 129;
                do
                {
                    vt.DDRRef6ToSMBVal.Add((byte)i);
                    vt.DDRRef6.Add(60500 + ((i - 129) * b));
                    ++i;
                } while (i <= 255);
            }
            else
            {
                int i = 168;
                do
                {
                    vt.DDRRef6ToSMBVal.Add(i);
                    vt.DDRRef6.Add(60000 + Math.Abs((i - 168) * (99000L - 60000L) / (129 - 168)));
                    --i;
                } while (i >= 129);

                i = 0;
                do
                {
                    vt.DDRRef6ToSMBVal.Add(i);
                    vt.DDRRef6.Add(100000L + Math.Abs(i * (227000L - 100000L) / (127 - 0)));
                    ++i;
                } while (i <= 127);
            }
        }

        /// <summary>
        /// "SkyLake" names get the DDRRef3 layout. Other names get raw 188 down to 129 as 60000 to
        /// 119000 and raw 0 to 127 as 120000 to 247000, in steps of 1000.
        /// </summary>
        void buildRefVolTable7()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) 
            {
                int b = 500;
                int i = 96;
                do
                {
                    vt.DDRRef7ToSMBVal.Add((byte)i);
                    vt.DDRRef7.Add(12000 + ((96 - i) * b));
                    --i;
                } while (i >= 0);

                i = 129;
                do
                {
                    vt.DDRRef7ToSMBVal.Add((byte)i);
                    vt.DDRRef7.Add(60500 + ((i - 129) * b));
                    ++i;
                } while (i <= 255);
            }
            else
            {
                int i = 188;
                do
                {
                    vt.DDRRef7ToSMBVal.Add(i);
                    vt.DDRRef7.Add(60000 + Math.Abs((i - 188) * (119000L - 60000L) / (129 - 188)));
                    --i;
                } while (i >= 129);

                i = 0;
                do
                {
                    vt.DDRRef7ToSMBVal.Add(i);
                    vt.DDRRef7.Add(120000 + Math.Abs(i * (247000L - 120000L) / (127 - 0)));
                    ++i;
                } while (i <= 127);
            }
        }

        /// <summary>
        /// DDRRef8 takes its step from bit 1 of offset 0x58 at address 0xEA, whereas Vol4 uses bit
        /// 0 of the same byte. It holds -1, then 80000 to 200000.
        /// </summary>
        void buildRefVolTable8()
        {
            byte rp6958 = (byte)Class_MSISMBService.ByteRead(0xEA, 0x58);
            rp6958 = (byte)((rp6958 & 0x02) >> 1);

            long step = rp6958 == 0 ? 500 : 1000;
            long minValue = 80000L;
            long maxValue = 200000L;
            long data = 0;
            int step1 = 0;
            vt.DDRRef8.Add(-1);
            do
            {
                data = minValue + step * step1;
                vt.DDRRef8.Add((int)data);
                step1++;
            } while (data != maxValue);
        }

        /// <summary>
        /// Empty for "SkyLake" names. Otherwise raw 168 down to 129 give 60000 to 99000 and raw 0
        /// to 100 give 100000 to 200000, in steps of 1000.
        /// </summary>
        void buildRefVolTable9()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) return;// skip
            int i = 168;
            do
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + Math.Abs((i - 168) * (99000 - 60000L) / (129 - 168)));
                --i;
            } while (i >= 129);

            i = 0;
            do
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(100000L + Math.Abs(i * (200000L - 100000L) / (100 - 0)));
                ++i;
            } while (i <= 100);
        }

        /// <summary>
        /// Raw 40 down to 1 give 60000 to 99000, and raw 128 to 228 give 100000 to 200000, in steps
        /// of 1000. Raw 0 is absent, which is why getVol case 26 reads 0 as 128.
        /// </summary>
        void buildRefVolTable10()
        {
            int i = 40;
            do
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(60000 + Math.Abs((i - 40) * (99000 - 60000L) / (1 - 40)));
                --i;
            } while (i >= 1);

            i = 128;
            do
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(100000L + Math.Abs((i - 128) * (200000 - 100000L) / (228 - 128)));
                ++i;
            } while (i <= 228);
        }
        #region setVol
        /// <summary>
        /// Applies table index pos for item Vol to hardware. pos must be a valid index into the
        /// item's table, because the list indexers throw otherwise. An item with an empty
        /// SystemInfor label writes nothing, except that cases 17 to 20 make their GPIO call before
        /// checking the label.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 3: // Ring ratio
                    if (SystemInfor(3) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case 6: // Vol1
                    if (SystemInfor(6) != "")
                    {
                        // For "SkyLake" names the value also goes to setSVIDVol before the
                        // register write below, so both paths receive it.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            setSVIDVol((int)vt.Vol1[pos]);
                        // The step mode is read before encoding because the same value encodes
                        // differently in the two modes.
                        byte cfg6958 = (byte)Class_MSISMBService.ByteRead(0xE0, 0x58);
                        cfg6958 = (byte)((cfg6958 & 0x02) >> 1);
                        long vVol1 = (int)vt.Vol1[pos];
                        if (vVol1 > 0)
                        {
                            bool hit = false;
                            // Reverses getVol case 6 in units of 100. In mode 0, 1275 is odd, so 5
                            // is removed and bit 7 is set, leaving count 127; 1200 is even, so bit
                            // 7 is cleared and the count is 120. The count is capped at 255.
                            vVol1 = vVol1 / 100;
                            byte tp6957 = (byte)Class_MSISMBService.ByteRead(0xE0, 0xE5);
                            byte vol1H = 0;
                            if (cfg6958 == 0)
                            {
                                hit = (vVol1 % 2 == 1);
                                if (hit)
                                {
                                    vVol1 -= 5;
                                    tp6957 |= 0x80;
                                }
                                else
                                    tp6957 &= 0x7F;

                                vol1H = (byte)Math.Min(vVol1 / 10, 255L);
                            }
                            else
                            {
                                // In mode 1, a remainder of 10 modulo 20 sets bit 7 and removes
                                // 10, so 1910 writes count 95 with the half bit and 1900 writes
                                // count 95 without it.
                                hit = (vVol1 % 20 == 10);
                                if (hit)
                                {
                                    vVol1 -= 10;
                                    tp6957 |= 0x80;
                                }
                                else
                                    tp6957 &= 0x7F;

                                vol1H = (byte)(vVol1 / 20);
                            }
                            // Only bit 7 of offset 0xE5 is changed. The other bits are written
                            // back as just read, so this read-modify-write keeps bits belonging to
                            // other settings.
                            Class_MSISMBService.ByteWrite(0xE0, 0xE3, vol1H);
                            Class_MSISMBService.ByteWrite(0xE0, 0xE5, tp6957);
                        }
                        else
                        {
                            // The -1 entry, or any value not above 0, writes count 0 and clears
                            // bit 7. getVol reads that back as 190000 or -1, depending on the CPU
                            // name.
                            byte tp6957 = (byte)Class_MSISMBService.ByteRead(0xE0, 0xE5);
                            tp6957 &= 0x7F;
                            Class_MSISMBService.ByteWrite(0xE0, 0xE3, 0);
                            Class_MSISMBService.ByteWrite(0xE0, 0xE5, tp6957);
                        }
                    }
                    break;
                case 7: // Vol2
                    // Vol2 goes to the mailbox through setVol1, which receives the table value
                    // itself rather than the index.
                    if (SystemInfor(7) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case 8: // Vol3 Ring vid
                    if (SystemInfor(8) != "")
                    {
                        setRingVol((int)vt.Vol3[pos]);
                    }
                    break;
                case 9: // Vol4 IO
                    if (SystemInfor(9) != "")
                    {
                        byte cfg6958 = (byte)Class_MSISMBService.ByteRead(0xEA, 0x58);
                        cfg6958 = (byte)(cfg6958 & 0x01);
                        Int32 vol4 = (int)vt.Vol4[pos];
                        if (vol4 > 0)
                        {
                            // Removes the fixed 2000 or 1000 that getVol case 9 adds, then encodes
                            // using bit 6 of 0xE5. For example, 91500 becomes 90500; 905 is odd,
                            // so bit 6 is set and count 90 is written.
                            vol4 -= MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 2000 : 1000;
                            bool hit = false;
                            vol4 = vol4 / 100;
                            byte tp6957 = (byte)Class_MSISMBService.ByteRead(0xEA, 0xE5);
                            byte vol4H = 0;
                            if (cfg6958 == 0)
                            {
                                hit = (vol4 % 2 == 1);
                                if (hit)
                                {
                                    vol4 -= 5;
                                    tp6957 |= 0x40;
                                }
                                else
                                    tp6957 &= 0xBF;

                                vol4H = (byte)(vol4 / 10);
                            }
                            else
                            {
                                hit = (vol4 % 20 == 10);
                                if (hit)
                                {
                                    vol4 -= 10;
                                    tp6957 |= 0x40;
                                }
                                else
                                    tp6957 &= 0xBF;

                                vol4H = (byte)(vol4 / 20);
                            }
                            Class_MSISMBService.ByteWrite(0xEA, 0xE4, vol4H);
                            Class_MSISMBService.ByteWrite(0xEA, 0xE5, tp6957);
                        }
                        else
                        {
                            byte tp6957 = (byte)Class_MSISMBService.ByteRead(0xEA, 0xE5);
                            tp6957 &= 0xBF;
                            Class_MSISMBService.ByteWrite(0xEA, 0xE4, 0);
                            Class_MSISMBService.ByteWrite(0xEA, 0xE5, tp6957);
                        }
                    }
                    break;
                case 10: // Vol5
                    if (SystemInfor(10) != "")
                    {
                        Int32 p = 0;
                        // Finds the current Vol5 index by reading hardware through getVol, then
                        // moves toward pos in steps of at most 5 indexes, writing each
                        // intermediate value. From index 10 to 23 it writes 15, 20 and 23; from 23
                        // to 10 it writes 18, 13 and 10. When pos already equals the current
                        // index, the do-while still writes once.
                        getVol(10, ref p, true);
                        if (pos >= p)
                        {
                            do
                            {
                                p = (pos > (p + 5)) ? (p + 5) : pos;

                                // Register values are table units divided by 100. They are written
                                // through setVolReg for "KabyLake" names and through
                                // setSkyLake_X_VolReg otherwise.
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg(0x42, (int)vt.Vol5[p] / 100);
                                else
                                    pv3203.setSkyLake_X_VolReg(0x42, (int)vt.Vol5[p] / 100);

                            } while (pos != p);

                        }
                        else
                        {
                            do
                            {
                                p = (pos < (p - 5)) ? (p - 5) : pos;

                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg(0x42, (int)vt.Vol5[p] / 100);
                                else
                                    pv3203.setSkyLake_X_VolReg(0x42, (int)vt.Vol5[p] / 100);

                            } while (pos != p);

                        }
                    }
                    break;
                case 11: // Vol6
                    if (SystemInfor(11) != "")
                    {
                        Int32 pos2 = 0;
                        // Same stepped approach for Vol6, at register 0x44.
                        getVol(11, ref pos2, true);
                        if (pos >= pos2)
                        {
                            do
                            {
                                pos2 = (pos > (pos2 + 5)) ? (pos2 + 5) : pos;

                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg(0x44, (int)vt.Vol6[pos2] / 100);
                                else
                                    pv3203.setSkyLake_X_VolReg(0x44, (int)vt.Vol6[pos2] / 100);

                            } while (pos != pos2);

                        }
                        else
                        {
                            do
                            {
                                pos2 = (pos < (pos2 - 5)) ? (pos2 - 5) : pos;

                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg(0x44, (int)vt.Vol6[pos2] / 100);
                                else
                                    pv3203.setSkyLake_X_VolReg(0x44, (int)vt.Vol6[pos2] / 100);

                            } while (pos != pos2);

                        }
                    }
                    break;
                case 17: // Ref Vol
                    // The GPIO call runs before the label check and does not depend on it. The
                    // byte written is the ToSMBVal entry at pos, not the table value.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(17) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x03, vt.DDRRefToSMBVal[pos]);
                    break;
                case 18: // Ref2 Vol
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(18) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x03, vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 19: // Ref3 Vol
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(19) != "")
                    {
                        // Writes to the same register pair that getVol case 19 reads for this CPU
                        // name.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                            Class_MSISMBService.ByteWrite(0x28, 0x01, vt.DDRRef3ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite(0x26, 0x02, vt.DDRRef3ToSMBVal[pos]);
                    }
                    break;
                case 20:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(20) != "")
                    {
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                            Class_MSISMBService.ByteWrite(0x28, 0x02, vt.DDRRef4ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite(0x26, 0x03, vt.DDRRef4ToSMBVal[pos]);
                    }
                    break;
                case 21: // Ref5 Vol
                    if (SystemInfor(21) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case 22: // Ref6 Vol
                    if (SystemInfor(22) != "")
                    {
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            Class_MSISMBService.ByteWrite(0x28, 0x01, vt.DDRRef3ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite(0x24, 0x03, vt.DDRRef6ToSMBVal[pos]);
                    }
                    break;
                case 23:
                    if (SystemInfor(23) != "")
                    {
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            Class_MSISMBService.ByteWrite(0x28, 0x02, vt.DDRRef4ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite(0x24, 0x02, vt.DDRRef7ToSMBVal[pos]);
                    }
                    break;
                case 24: // Ref8 Vol
                    if (SystemInfor(24) != "")
                    {
                        // Mirrors case 9 for item 24. It removes the 5000 or 3000 that getVol case
                        // 24 adds, encodes with bit 7 of 0xE5 at address 0xEA, and takes its mode
                        // from bit 1 of 0x58.
                        byte cfg6958 = (byte)Class_MSISMBService.ByteRead(0xEA, 0x58);
                        cfg6958 = (byte)((cfg6958 & 0x02) >> 1);
                        Int32 vol8 = (int)vt.DDRRef8[pos];
                        if (vol8 > 0)
                        {
                            vol8 -= MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 5000 : 3000;
                            bool hit = false;
                            vol8 = vol8 / 100;
                            byte tp6957 = (byte)Class_MSISMBService.ByteRead(0xEA, 0xE5);
                            byte vol8H = 0;
                            if (cfg6958 == 0)
                            {
                                hit = (vol8 % 2 == 1);
                                if (hit)
                                {
                                    vol8 -= 5;
                                    tp6957 |= 0x80;
                                }
                                else
                                    tp6957 &= 0x7F;

                                vol8H = (byte)(vol8 / 10);
                            }
                            else
                            {
                                hit = (vol8 % 20 == 10);
                                if (hit)
                                {
                                    vol8 -= 10;
                                    tp6957 |= 0x80;
                                }
                                else
                                    tp6957 &= 0x7F;

                                vol8H = (byte)(vol8 / 20);
                            }
                            Class_MSISMBService.ByteWrite(0xEA, 0xE3, vol8H);
                            Class_MSISMBService.ByteWrite(0xEA, 0xE5, tp6957);
                        }
                        else
                        {
                            byte tp6957 = (byte)Class_MSISMBService.ByteRead(0xEA, 0xE5);
                            tp6957 &= 0x7F;
                            Class_MSISMBService.ByteWrite(0xEA, 0xE3, 0);
                            Class_MSISMBService.ByteWrite(0xEA, 0xE5, tp6957);
                        }
                    }
                    break;
                case 25: // Vol9
                    // Raw bytes from the ToSMBVal lists go straight to the registers that getVol
                    // cases 25 and 26 read.
                    if (SystemInfor(25) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x01, vt.DDRRef9ToSMBVal[pos]);
                    break;
                case 26: // Vol10
                    if (SystemInfor(26) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x2A, 0x01, vt.DDRRef10ToSMBVal[pos]);
                    }
                    break;
                case 27: // Vol Offset 1
                    // Offset selectors match those used by getVol: items 27 to 32 pass 0, 2, 1, 3,
                    // 4 and 5.
                    if (SystemInfor(27) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case 28: // Vol Offset 2
                    if (SystemInfor(28) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case 29: // Vol Offset 3
                    if (SystemInfor(29) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case 30: // Vol Offset 4
                    if (SystemInfor(30) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case 31: // Vol Offset 5
                    if (SystemInfor(31) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case 32: // Vol Offset 6
                    if (SystemInfor(32) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        
        /// <summary>
        /// Encodes a table value as a mailbox code in 1/1024 steps using (value*1024/10000 + 5)/10
        /// with integer division. 120000 becomes (12288+5)/10 = 1229, which getVCoreOffset turns
        /// back into 120000. Negative values, including the -1 entry, send 0, which getVCoreOffset
        /// reports as -1.
        /// </summary>
        public override void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData(0x11, 0, pos < 0 ? 0 : (pos * 1024 / 10000 + 5) / 10, false);
        }
        /// <summary>
        /// Same encoding with mailbox selector 2 for the ring item; 80000 becomes (8192+5)/10 =
        /// 819.
        /// </summary>
        public override void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 2, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }

        /// <summary>
        /// Same encoding with selector 1 for the value set from DDRRef5.
        /// </summary>
        public override void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(0x11, 1, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }
        #endregion

        #region SystemInfor
        /// <summary>
        /// Returns an item's label, or an empty string when the item is absent for this board or
        /// CPU. Other methods treat an empty label as disabled, so changing a case here changes
        /// which tables buildTable builds and which registers getVol and setVol touch.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string i = "";
            byte v;
            switch (info)
            {
                case 100: // CPU Supplier (Intel)
                    i = "Intel";
                    break;
                case 101: // Sys Supplier
                    i = sMB;
                    break;
                case 102: // CPU Brand
                    i = "Intel";
                    break;
                case 103: // Sys Brand
                    i = sMB;
                    break;
                case 104: // SuperIO Supplier
                    i = "Nuvoton";
                    break;
                case 105: // SuperIO Model
                    i = GetSuperIO();
                    break;
                case 3: // Ring
                    // The ring item is hidden when CPU.LockMailBox returns true, and the CPU ratio
                    // item below is shown only when CPU.BoolKsku returns true.
                    i = CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case 4: // CPU Multiple
                    i = CPU.BoolKsku() ? "CPU Ratio" : "";
                    break;
                case 1: // Cache Ratio
                    break;
                case 2: // Support GPU Cara
                    i = "1";
                    break;
                case 5: // Base Clock
                    i = "Base Clock (MHz)";
                    break;
                case 36: // OC button
                    i = "1";
                    break;
                case 39: // DRAM SPD
                    break;
                case 6: // Vol1
                    // Item 6 gets the core label for "KabyLake" names and the other label
                    // otherwise, matching the two Vol1 layouts that buildVolTable1 chooses.
                    i = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "CPU Core voltage" :"VCCIN voltage";
                    break;
                case 7: // Vol2
                    i = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "CPU Core voltage";
                    break;
                case 8: // Vol3
                    i = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ?  "":"Ring voltage";
                    break;
                case 9: // Vol4
                    i = "IO voltage";
                    break;
                case 10: // Vol5
                    i = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "DRAM CH_A/B (V)";
                    break;
                case 11: // Vol6
                    i = "DRAM CH_C/D (V)";
                    break;
                case 16: // DDR Ref
                    i = "DDR VREF";
                    break;
                case 17: // DRAM_VPP_CH_A_B_V
                    i = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "DRAM VPP CH_A/B (V)";
                    break;
                case 18: // DRAM_VPP_CH_C_D_V
                    i = "DRAM VPP CH_C/D (V)";
                    break;
                case 19: // DRAM_VREF_A_V
                    i = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "DRAM VREF CH_C (V)" : "DRAM VREF CH_A (V)";
                    break;
                case 20: // DRAM_VREF_B_V
                    i = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "DRAM VREF CH_D (V)" : "DRAM VREF CH_B (V)";
                    break;
                case 21: // DDR Pll
                    break;
                case 22: // DDR Pll2
                    i = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? "DRAM VREF CH_C (V)" : "PLL voltage";
                    break;
                case 23: // DDR Pll3
                    i = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? "DRAM VREF CH_D (V)" : "PLL OC voltage";
                    break;
                case 24: // Vol8
                    i = "SA voltage";
                    break;
                case 25: // Vol9
                    i = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? "" : "ST voltage";
                    break;
                case 26: // Vol10
                    i = "PCH voltage";
                    break;
                case 27: // Vol Offset1
                    i = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ?  "":"CPU Core voltage offset";
                    break;
                case 28: // Vol Offset2
                    i = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ?  "":"Ring voltage offset";
                    break;
                case 29: // Vol Offset3
                    break;
                case 30: // Vol Offset4
                    i = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "Uncore voltage offset";
                    break;
                case 31: // Vol Offset5
                    i = "";
                    break;
                case 32: // Vol Offset6
                    i = "";
                    break;
                case 42: // HW Vol1
                    i = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "VCCIN voltage";
                    break;
                case 43: // HW Vol_2
                    i = "IO voltage";
                    break;
                case 44: // HW Vol_3
                    i = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "DRAM CH_A/B voltage";
                    break;
                case 45: // HW Vol_4
                    i = "DRAM CH_C/D voltage";
                    break;
                case 46:
                    i = "SA voltage";
                    break;
                case 47:
                    i = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "Ring voltage";
                    break;
                case 48:
                    break;
                case 33: // Threshold1_MB
                    break;

                case 59: // Fan 1 // CPU_FAN
                    i = "CPU fan 1";
                    break;
                case 60: // Fan 2 // PUMP_FAN
                    i = "PUMP fan 1";
                    break;
                case 61: // Fan 3 // SYS_FAN 1
                    i = "SYS fan 1";
                    break;
                case 62: // Fan 4 // SYS_FAN2
                    i = "SYS fan 2";
                    break;
                case 63: // Fan 5 // SYS_FAN3
                    i = "SYS fan 3";
                    break;
                case 64: // Fan 6 // SYS_FAN4
                    i = "SYS fan 4";
                    break;
                case 70:
                    i = "1";
                    break;
                case 76: // CPU Heat
                    i = "1";
                    break;
                case 77: // Sys Heat
                    i = "1";
                    break;
                case 109: //Heat Function
                    i = "1";
                    break;
                case 81: // CPU
                    i = "CPU";
                    break;
                case 93: // VRM
                    break;
                case 82: //"SYS":
                    i = "System";
                    break;
                case 83: // "VCC":
                    i = "MOS";
                    break;
                case 84: // "UCC":
                    i = "PCH";
                    break;
                case 85: // "PERP1'
                    i = "PCIE 1";
                    break;
                case 86: // "PERP2":
                    i = "M.2 1";
                    break;
                case 87: // "PERP3":
                    i = "M.2 2";
                    break;
                case 96: // LAN1
                    i = "Intel";
                    break;
                case 97: // LAN2
                    break;
                case 99: // LAN1 driver
                    i = "Realtek";
                    break;
                case 111: // Fan mode
                    // Fan mode is on when bit 7 of the get_NewBios byte is set. Convert.ToByte
                    // throws if that value is above 255.
                    v = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    i = (v >> 7) == 1 ? "1" : "";
                    break;
                case 110: // Heat Control
                    // Heat control tests bit 6 of the get_NewFlag byte in the same way.
                    v = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    v &= 0x40;
                    i = (v >> 6) == 1 ? "1" : "";
                    break;
                default:
                    break;
            }
            return i;
        }
        #endregion

        #region OC_HW_Item
        /// <summary>
        /// Returns an item's display name from the application resources, or an empty string for
        /// items hidden on this CPU. FindResource throws when a key is missing from the resources.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            String rsp = "";
            switch (info)
            {
                case 3: // Ring
                    // Hidden under the same CPU.LockMailBox test as SystemInfor case 3.
                    rsp = CPU.LockMailBox() ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;
                case 6: // Vol1
                    rsp = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (string)Application.Current.FindResource("m_CPUCore_V") : (string)Application.Current.FindResource("m_VCCIN_V");
                    break;
                case 7: // Vol2
                    rsp = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case 8: // Vol3
                    rsp = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (string)Application.Current.FindResource("m_STV6_V") : (string)Application.Current.FindResource("m_Ring_V");
                    break;
                case 9: // Vol4
                    rsp = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case 10: // Vol5
                    rsp = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)Application.Current.FindResource("m_DRAMCH_A_B_V");
                    break;
                case 11: // Vol6
                    rsp = (string)Application.Current.FindResource("m_DRAMCH_C_D_V");
                    break;
                case 17: // DRAM_VPP_CH_A_B_V
                    rsp = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)Application.Current.FindResource("m_DRAMVPPCH_A_B_V");
                    break;
                case 18: // DRAM_VPP_CH_C_D_V
                    rsp = (string)Application.Current.FindResource("m_DRAMVPPCH_C_D_V");
                    break;
                case 19: // DRAM_VREF_A_V
                    rsp = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (string)Application.Current.FindResource("m_DRAMVREF_C_V") : (string)Application.Current.FindResource("m_DRAMVREF_A_V");
                    break;
                case 20: // DRAM_VREF_B_V
                    rsp = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (string)Application.Current.FindResource("m_DRAMVREF_D_V") : (string)Application.Current.FindResource("m_DRAMVREF_B_V");
                    break;
                case 21: // DRAM_VREF_GT
                    break;
                case 22: // PLL
                    rsp = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? (string)Application.Current.FindResource("m_DRAMVREF_C_V") : (string)Application.Current.FindResource("m_PLL_V");
                    break;
                case 23: // PLL OC
                    rsp = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? (string)Application.Current.FindResource("m_DRAMVREF_D_V") : (string)Application.Current.FindResource("m_PLLOC_V");
                    break;
                case 24: // Vol8
                    rsp = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case 25: // Vol9
                    rsp = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? "" : (string)Application.Current.FindResource("m_ST_V");
                    break;
                case 26: // Vol10
                    rsp = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case 27: // Vol Offset1
                    rsp = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)Application.Current.FindResource("m_CPUCore_V_O");
                    break;
                case 28: // Vol Offset2
                    rsp = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)Application.Current.FindResource("m_Ring_V_O");
                    break;
                case 29: // Vol Offset3
                    break;
                case 30: // Vol Offset4
                    rsp = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)Application.Current.FindResource("m_UnCore_V_O");
                    break;
                case 31: // Vol Offset5
                    rsp = "";
                    break;
                case 32: // Vol Offset6
                    rsp = "";
                    break;
                case 42: // HW Vol1
                    rsp = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)Application.Current.FindResource("m_VCCIN_V");
                    break;
                case 43: // HW Vol_2
                    rsp = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case 44: // HW Vol_3
                    rsp = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)Application.Current.FindResource("m_DRAMCH_A_B_V");
                    break;
                case 45: // HW Vol_4
                    rsp = (string)Application.Current.FindResource("m_DRAMCH_C_D_V");
                    break;
                case 46:
                    rsp = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case 47:
                    rsp = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)Application.Current.FindResource("m_Ring_V");
                    break;
                case 48:
                    break;
                case 59: // Fan 1 // CPU_FAN
                    rsp = "CPU fan 1";
                    break;
                case 60: // Fan 2 // PUMP_FAN
                    rsp = "PUMP fan 1";
                    break;
                case 61: // Fan 3 // SYS_FAN 1
                    rsp = "SYS fan 1";
                    break;
                case 62: // Fan 4 // SYS_FAN2
                    rsp = "SYS fan 2";
                    break;
                case 63: // Fan 5 // SYS_FAN3
                    rsp = "SYS fan 3";
                    break;
                case 64: // Fan 6 // SYS_FAN4
                    rsp = "SYS fan 4";
                    break;
                case 81: // CPU
                    rsp = (string)Application.Current.FindResource("m_CPU");
                    break;
                case 93: // VRM
                    break;
                case 82: //"SYS":
                    rsp = (string)Application.Current.FindResource("m_SYS");
                    break;
                case 83: // "VCC":
                    rsp = "MOS";
                    break;
                case 84: // "UCC":
                    rsp = "PCH";
                    break;
                case 85: // "PERP1'
                    rsp = "PCIE 1";
                    break;
                case 86: // "PERP2":
                    rsp = "M.2 1";
                    break;
                case 87: // "PERP3":
                    rsp = "M.2 2";
                    break;
                default:
                    break;
            }
            return rsp;
        }
        #endregion
    }
}
