/*
 * Implements the Mainboard overrides for one board. It builds the lists of selectable values for
 * each voltage and ratio item, reads the current hardware setting back as a list index and value,
 * writes a chosen index to regulator registers or the CPU mailbox, and supplies labels and warning
 * limits. The constructor fills the lists once through buildTable, and getVol, setVol,
 * getVolDefault, getVolCount, IsWarningLevel and getWarningLevel then index the same lists, so a
 * position means the same entry in all of them. An empty SystemInfor label acts as the off switch
 * for an item: no list is built and the item is neither read nor written. Voltages are integers
 * where 100000 displays as 1.0000, and many branches depend on substrings of CPU_Real_Name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Threading.Tasks;

namespace CommandCenter.MB.X99
{
    /// <summary>
    /// Derives from Mainboard. The cached readings (m_Vol1, m_RefVol1, m_HWVol1 and the rest),
    /// csFanThreshold, csFanCtl and pv3203 are not declared in this class and come from the base.
    /// Each getVol case writes one of those cached fields, so a later call with bHWAction false
    /// returns the last value read.
    /// </summary>
    class MS7A90_1 : Mainboard
    {
        List<int> VCCINToSMBVal = new List<int>();
        /// <summary>
        /// Filled by buidSVIDMailboxTable in the same loop as vt.Vol1ToSMBVal, so entry k holds the
        /// voltage for mailbox code 1229 + k. The values run linearly from 120000 at code 1229 to
        /// 304000 at code 3112. getVol uses this list to turn the code from getSVIDOffset into a
        /// voltage.
        /// </summary>
        public List<long> VCCIN = new List<long>();

        /// <summary>
        /// Slave and register numbers passed as pairs to ByteRead and ByteWrite: an _SLV member is
        /// the slave argument and the matching _PORT member is the register. Several members share
        /// a value, so compare by member, not by number. getVol and setVol also reach neighbouring
        /// registers by arithmetic on these members, such as VOL1_PORT + 2 and REFVOL2_PORT - 1, so
        /// changing one value moves those registers too.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 210,
            VOL1_SLV = 224,
            VOL1_PORT = 227,
            VOL2_SLV = 0xff,
            VOL2_PORT = 0xff,
            VOL3_SLV = 0xff,
            VOL3_PORT = 0xff,
            VOL4_SLV = 234,
            VOL4_PORT = 228,
            VOL5_SLV = 66,
            VOL5_PORT = 1,
            VOL6_SLV = 68,
            VOL6_PORT = 1,
            REFVOL1_SLV = 42,
            REFVOL1_PORT = 3,
            REFVOL2_SLV = 40,
            REFVOL2_PORT = 3,
            REFVOL3_SLV = 38,
            REFVOL3_PORT = 2,
            REFVOL4_SLV = 38,
            REFVOL4_PORT = 3,
            REFVOL5_SLV = 0xff,
            REFVOL5_PORT = 0xff,
            REFVOL6_SLV = 36,
            REFVOL6_PORT = 3,
            REFVOL7_SLV = 36,
            REFVOL7_PORT = 2,
            REFVOL8_SLV = 234,
            REFVOL8_PORT = 227,
            REFVOL9_SLV = 36,
            REFVOL9_PORT = 1,
            REFVOL10_SLV = 42,
            REFVOL10_PORT = 1,
            VREF_C_SLV = 40,
            VREF_C_PORT = 1,
            VREF_D_SLV = 40,
            VREF_D_PORT = 2,
            ST_V6_SLV = 42,
            ST_V6_PORT = 2,

            CPU_PHASE = 0x8a,
            POWER_METER = 0xb4,
            POWERGEN = 0x00,
            HW_MONITOR2 = 0x5c,
            HW_MONITOR3 = 0x5a
        }

        /// <summary>
        /// Limits for IsWarningLevel and getWarningLevel, in the same units as the voltage lists
        /// (230000 displays as 2.3000). The FSB pair is the exception: it is compared as floats
        /// with vt.FSB entries. Every _Lower member is 0. An _Upper value is inclusive, so an entry
        /// equal to it already counts as a warning.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 103,         //FSB upper limit
            FSB_Lower = 97,          //FSB lower limit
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

            /// <summary>
            /// Offset limits use the same units, so 5000 appears as 0.0500 in the strings built by
            /// getVolCount.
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
        }

        /// <summary>
        /// Builds every list before any other method can index into it. Parallel.For passes the
        /// SYSTEMINFOR values 0 through 31 to buildTable, one value per iteration and in no fixed
        /// order. A buildTable case whose enum value lies outside that range is never reached from
        /// here.
        /// </summary>
        public MS7A90_1() : base()
        {
            Parallel.For
            (0, 32,
            i =>
            {
                // Each item name is logged before its list is built. Because the iterations run in
                // parallel, the log order need not follow the enum order.
                Class_LogMessage.WriteLog(String.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            }
            );

            // Parallel.For returns only after every iteration has finished, so this flag is set
            // after all the lists exist.
            MOTHERBOARD_VARIABLE.TwoDRAMVol = true;
        }

        #region Override Functions

        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        /// <summary>
        /// Returns the cached m_CPUSensorVolt unless bHWAction is true; then it rereads the sensor
        /// and stores the result. The loop reads again while the result is zero or negative, for at
        /// most seven reads: cnt is tested after each read, and the loop breaks once cnt has passed
        /// 5.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int cnt = 0;
                do
                {
                    // When the CPU_Real_Name test passes, the value comes from input 12 of
                    // hw6_GetVINVoltage; otherwise input 128 of hw_GetnVolt is doubled. Both are
                    // divided by 1000, so a doubled reading of 1200 gives 1.2.
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                        m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(12) / 1000.0f;
                    else
                        m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(128) * 2 / 1000.0f;
                    if (cnt > 5)
                        break;
                    cnt++;
                } while (m_CPUSensorVolt <= 0);

                // If the value is still below 0.5 after the retries, it is taken from readMSR
                // instead. The returned EAX value is divided by 0x2000 (8192), so 9830 gives about
                // 1.2.
                if (m_CPUSensorVolt < 0.5)
                {
                    uint status = 0;
                    uint UIeax = 0;
                    status = Class_PELRAVELCommService.readMSR(0x198, ref UIeax);
                    m_CPUSensorVolt = (float)UIeax / 0x2000;
                }
            }

            return m_CPUSensorVolt;
        }
        /// <summary>
        /// Uses the same retry pattern as getCPUSensorVolt, up to seven reads while the result is
        /// not positive. Input 131 is scaled by 2/1000, so a raw 1650 gives 3.3. Without bHWAction
        /// the stored value is returned unchanged.
        /// </summary>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int cnt = 0;
                do
                {
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(131) / 1000.0f * 2;
                    if (cnt > 5)
                        break;
                    cnt++;
                } while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }
        /// <summary>
        /// Input 129 is scaled by 5/1000, so a raw 1000 gives 5.0. Retries work as in
        /// get33SensorVolt.
        /// </summary>
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int cnt = 0;
                do
                {
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(129) / 1000.0f * 5;
                    if (cnt > 5)
                        break;
                    cnt++;
                } while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }
        /// <summary>
        /// Input 132 is scaled by 12/1000, so a raw 1000 gives 12.0. Retries work as in
        /// get33SensorVolt.
        /// </summary>
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int cnt = 0;
                do
                {
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(132) / 1000.0f * 12;
                    if (cnt > 5)
                        break;
                    cnt++;
                } while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }

        /// <summary>
        /// Computes the memory frequency from a ratio field and the caller's blck, and returns the
        /// raw ratio field through ratio. Each branch reads a mode bit. Mode 0 scales the
        /// multiplier by 133.33 (13333 with +5 before dividing by 10000, then times blck); mode 1
        /// scales it by exactly blck. The cast to uint drops any fraction before the value is
        /// returned as float.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            uint val = 0;
            uint val1 = 0;
            int ddrspeed, ddr4o;
            // For the two CPU names tested here the values come from PCI configuration reads. The
            // first read gives a bus number in bits 8-15. The second read, on that bus, holds the
            // mode in bits 8-11 and the ratio in bits 0-5.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake"))
            {
                int bus = 0;
                val1 = Class_PELRAVELCommService.readPCICFG(0, 2, 8, 0xcc, false);
                bus = ((int)val1 & 0xFF00) >> 8;
                val = Class_PELRAVELCommService.readPCICFG(bus, 1, 30, 0x98, true);
                ddr4o = ((int)val & 0xF00) >> 8;
                val &= 0x3F;
                ratio = val;
                // Example: ratio 24, mode 0, blck 100 gives (24*13333 + 5) * 100 / 10000 =
                // 3199.97, returned as 3199. With mode 1 the same ratio gives 24 * 100 = 2400.
                if (ddr4o == 0)
                    val = (uint)Convert.ToDouble(((val * 13333) + 5) * blck / 10000.0);
                else
                    val = (uint)Convert.ToDouble((val * 10000) * blck / 10000.0);
            }
            else
            {
                // Otherwise two bytes are read from memory. Bit 4 of the first byte is the mode
                // and its low nibble is the ratio; the second byte is added to twice that nibble
                // to form the multiplier. The ratio argument receives only the nibble, not the
                // combined multiplier.
                val = (byte)Class_PELRAVELCommService.readMemory(0xff02A000);
                byte val2 = (byte)Class_PELRAVELCommService.readMemory(0xff02A000 + 0x1);
                ddr4o = (int)(val & 0x10) >> 4;
                val &= 0xF;
                ratio = val;
                // Example: first byte 0x0C, second byte 0, blck 100. The mode is 0, the nibble is
                // 12 and the multiplier 24, so the result is 3199, as in the other branch.
                if (ddr4o == 0)
                    val = (uint)Convert.ToDouble((((val * 2) + val2) * 13333 + 5) * blck / 10000.0);
                else
                    val = (uint)Convert.ToDouble(((val * 2) + val2) * 10000 * blck / 10000.0);
            }
            return val;
        }

        /// <summary>
        /// Reports the current setting of one item. With bHWAction true and a non-empty SystemInfor
        /// label, it reads the hardware, matches the reading to an entry in the item's list, caches
        /// it in the item's m_ field and returns that entry's index in pos1. Otherwise it returns
        /// the cached value and pos1 stays 0. The list value is divided by 100000 at the end, so
        /// 120000 returns 1.2. The OrderBy(...).First() lookups need a non-empty list; buildTable
        /// builds each list under the same label check used here.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float m_Set_vol = 0;
            byte val = 0;
            List<string> csTemp = new List<string>();
            string csVal = "";
            bool asRP = false;
            switch (Vol)
            {
                // The ring ratio comes from the VOL/Ring entry of the INI file when that entry is
                // not blank; only a blank entry makes the code ask the BIOS for "Ring Ratio". A
                // BIOS miss (asRP false) or a parse failure gives -1, which can match a -1 entry
                // in vt.RingRatio, the entry getVolCount labels with m_Auto.
                case (int)SYSTEMINFOR.Ring_Mul:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Ring_Mul) != "")
                    {
                        csVal = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(csVal))
                        {
                            csVal = Class_MSIBIOSDataService.GetBIOS(ref csTemp, "Ring Ratio", ref asRP);
                            if (asRP)
                            {
                                try
                                {
                                    m_Set_vol = Class_LogMessage.StringToInt(csVal);
                                }
                                catch (Exception ex)
                                {
                                    m_Set_vol = -1;
                                }
                            }
                            else
                                m_Set_vol = -1;
                        }
                        else
                            m_Set_vol = Convert.ToInt16(csVal);
                        // IndexOf looks up the ratio as a float. A ratio that is not in
                        // vt.RingRatio gives pos1 = -1.
                        pos1 = vt.RingRatio.IndexOf(m_Set_vol);
                    }
                    // For this item the value returned is the list index itself, divided by 100000
                    // like every other case, so index 5 returns 0.00005.
                    m_Set_vol = pos1;
                    break;
                case (int)SYSTEMINFOR.vol1_Value:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.vol1_Value) != "")
                    {
                        // The setting is spread over three registers on VOL1_SLV: a step count at
                        // VOL1_PORT, a half-step flag in bit 7 of 0xE5 and a step-size mode in bit
                        // 1 of 0x58. Mode 0 counts 10 per step plus 5 for the flag, mode 1 counts
                        // 20 plus 10, and the sum is multiplied by 100. Example: count 120 with
                        // the flag set gives 120500 in mode 0; count 60 with the flag set gives
                        // 121000 in mode 1. setVol writes the same three fields.
                        byte val3 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                        byte val2 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5);
                        byte val4 = (byte)((val2 & 0x80) >> 7);
                        byte val5 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x58);
                        val5 = (byte)((val5 & 0x2) >> 1);
                        if (val5 == 0)
                            m_Vol1 = (val3 * 10 + val4 * 5) * 100;
                        else
                            m_Vol1 = (val3 * 20 + val4 * 10) * 100;
                        // A decoded 0 becomes 190000 when the CPU_Real_Name test passes and -1
                        // otherwise. A value of 190000 sends the code into the mailbox path below.
                        m_Vol1 = m_Vol1 == 0 ? (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 190000 : -1) : m_Vol1;
                        // The reading is replaced by the list entry that sorts first under
                        // GetVoltageDiscount(reading, entry), and pos1 becomes that entry's index.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                        {
                            // On this path 190000 acts as a marker, and the real value is taken
                            // from the mailbox. Example: getSVIDOffset returns 1843, its index in
                            // vt.Vol1ToSMBVal is 614, and VCCIN[614] = 120000 + 614*184000/1883 =
                            // 179997. Rounding up to a 500 step gives 180000, which is then
                            // matched to vt.Vol1.
                            if (m_Vol1 == 190000)
                            {
                                m_Vol1 = getSVIDOffset();
                                // The code's position in vt.Vol1ToSMBVal is also its position in
                                // VCCIN, because buidSVIDMailboxTable fills both lists in one
                                // loop. A code not found leaves m_Vol1 at the marker value.
                                pos1 = vt.Vol1ToSMBVal.IndexOf((int)m_Vol1);
                                if (pos1 >= 0 && pos1 < VCCIN.Count())
                                    m_Vol1 = VCCIN[pos1];
                                // Rounding goes up to the step the list was built with, 500 in
                                // mode 0 and 1000 in mode 1, so the result lands on an entry of
                                // vt.Vol1.
                                if (val5 == 0)
                                {
                                    m_Vol1 = (int)(Math.Ceiling(m_Vol1 / 500d)*500);
                                }
                                else
                                {
                                    m_Vol1 = (int)(Math.Ceiling(m_Vol1 / 1000d)* 1000);
                                }
                                // Exactly 120000 is the VCCIN value for code 1229, and it is
                                // turned back into 190000 before the final match.
                                if (m_Vol1 == 120000)
                                    m_Vol1 = 190000;

                                pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                        }
                    }
                    m_Set_vol = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.vol2_Value:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.vol2_Value) != "")
                    {
                        // getVCoreOffset returns a value in list units or -1. The result is
                        // matched to vt.Vol2 with GetVoltageDiscount, as for vol1.
                        m_Vol2 = getVCoreOffset();
                        pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    m_Set_vol = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.vol3_Value:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.vol3_Value) != "")
                    {
                        if (!MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                        {
                            // Outside KabyLake the value is read through getRingOffset and snapped
                            // to the Vol3 table.
                            m_Vol3 = getRingOffset();
                            pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                                m_Vol3 = vt.Vol3[pos1];
                        }
                        else
                        {
                            // The byte at slave 0x2A, register 0x2, is a code looked up in
                            // vt.Vol3ToSMBVal. Codes 168 down to 129 map to 60000-99000, and codes
                            // 0-100 map to 100000-200000, in steps of 1000. A code in neither
                            // range leaves pos1 at -1 and m_Vol3 unchanged.
                            val = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x2));
                            pos1 = vt.Vol3ToSMBVal.IndexOf(val);
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    m_Set_vol = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.vol4_Value:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.vol4_Value) != "")
                    {
                        // Uses the same three-field encoding as vol1 but on VOL4_SLV: the
                        // half-step flag is bit 6 of 0xE5 and the mode is bit 0 of 0x58.
                        byte val3 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT);
                        byte val2 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0xE5);
                        byte val4 = (byte)((val2 & 0x40) >> 6);
                        byte val5 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x58);
                        val5 = (byte)(val5 & 0x1);
                        if (val5 == 0)
                            m_Vol4 = (val3 * 10 + val4 * 5) * 100;
                        else
                            m_Vol4 = (val3 * 20 + val4 * 10) * 100;
                        // A non-zero reading gets 2000 added when the CPU_Real_Name test passes
                        // and 1000 otherwise. setVol subtracts the same amount before encoding, so
                        // the two stay inverse. Example: count 100, no flag, mode 0, on the other
                        // CPU gives 100000 + 1000 = 101000. Zero becomes -1.
                        if (m_Vol4 == 0)
                        {
                            m_Vol4 = -1;
                        }
                        else
                        {
                            m_Vol4 += MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 2000 : 1000;
                        }
                        pos1 = vt.Vol4.IndexOf(vt.Vol4.OrderBy(p => GetVoltageDiscount(m_Vol4, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count)
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    m_Set_vol = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.vol5_Value:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.vol5_Value) != "")
                    {
                        // The register value from pv3203.getVolReg(0x42) is multiplied by 100 to
                        // reach list units, so 120 becomes 120000. The matched entry is cached and
                        // its index returned in pos1. setVol writes the same register with the
                        // value divided by 100.
                        m_Vol5 = pv3203.getVolReg(0x42) * 100;
                        m_Vol5 = vt.Vol5.OrderBy(p => GetVoltageDiscount(m_Vol5, p)).First();
                        pos1 = vt.Vol5.IndexOf(m_Vol5);
                    }
                    m_Set_vol = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.vol6_Value:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.vol6_Value) != "")
                    {
                        // Same as vol5, on register 0x44.
                        m_Vol6 = pv3203.getVolReg(0x44) * 100;
                        m_Vol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount(m_Vol6, p)).First();
                        pos1 = vt.Vol6.IndexOf(m_Vol6);
                    }
                    m_Set_vol = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.RefVol_Value:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol_Value) != "")
                    {
                        // The byte read is a code, not a voltage. Its index in vt.DDRRefToSMBVal
                        // picks the voltage at the same index of vt.DDRRef. Example: code 0x00
                        // sits at index 126 and gives 250000. A code not in the list leaves pos1
                        // at -1 and m_RefVol1 unchanged.
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        pos1 = vt.DDRRefToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    m_Set_vol = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.RefVol2_Value:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol2_Value) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    m_Set_vol = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.RefVol3_Value:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol3_Value) != "")
                    {
                        // When the CPU_Real_Name test passes, the code is read from REFVOL2_SLV at
                        // REFVOL2_PORT - 2, and RefVol4 uses REFVOL2_PORT - 1. setVol writes to
                        // the same pairs, so each item reads and writes one register.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                            val = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT - 2));
                        else
                            val = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        pos1 = vt.DDRRef3ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef3.Count())
                            m_RefVol3 = vt.DDRRef3[pos1];
                    }
                    m_Set_vol = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.RefVol4_Value:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol4_Value) != "")
                    {
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                            val = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT - 1));
                        else
                            val = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    m_Set_vol = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.RefVol5_Value:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol5_Value) != "")
                    {
                        // The value comes from getGTOffset and is matched to vt.DDRRef5 with
                        // GetVoltageDiscount. setVol sends the chosen entry back through setGTVol.
                        m_RefVol5 = getGTOffset();
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    m_Set_vol = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.RefVol6_Value:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol6_Value) != "")
                    {
                        // For RefVol6 and RefVol7 the register choice follows a different
                        // CPU_Real_Name test. A match reads REFVOL2_SLV at port - 2 or port - 1,
                        // and other CPUs use the item's own slave and port.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            val = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT - 2));
                        else
                            val = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    m_Set_vol = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.RefVol7_Value:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol7_Value) != "")
                    {
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            val = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT - 1));
                        else
                            val = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    m_Set_vol = m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.RefVol8_Value:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol8_Value) != "")
                    {
                        // Decoded exactly as vol1, from REFVOL8_SLV: the flag is bit 7 of 0xE5 and
                        // the mode is bit 1 of 0x58.
                        byte val3 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT);
                        byte val2 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0xE5);
                        byte val4 = (byte)((val2 & 0x80) >> 7);
                        byte val5 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0x58);
                        val5 = (byte)((val5 & 0x2) >> 1);
                        if (val5 == 0)
                            m_RefVol8 = (val3 * 10 + val4 * 5) * 100;
                        else
                            m_RefVol8 = (val3 * 20 + val4 * 10) * 100;

                        // Zero becomes -1. Otherwise 5000 is added when the CPU_Real_Name test
                        // passes and 3000 when it fails; setVol removes the same amount.
                        if (m_RefVol8 == 0)
                        {
                            m_RefVol8 = -1;
                        }
                        else
                        {
                            m_RefVol8 += MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 5000 : 3000;
                        }
                        pos1 = vt.DDRRef8.IndexOf(vt.DDRRef8.OrderBy(p => GetVoltageDiscount(m_RefVol8, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    m_Set_vol = m_RefVol8;
                    break;
                case (int)SYSTEMINFOR.RefVol9_Value:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol9_Value) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    m_Set_vol = m_RefVol9;
                    break;
                case (int)SYSTEMINFOR.RefVol10_Value:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol10_Value) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        // A raw 0 is read as 128, the first code of the upper range, which maps to
                        // 100000. getVolDefault uses the same 0x80 as the default code.
                        if (val == 0)
                            val = 128;
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    m_Set_vol = m_RefVol10;
                    break;

                case (int)SYSTEMINFOR.Volpl_Offset_Value:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Volpl_Offset_Value) != "")
                    {
                        // getVolOffset takes a selector: 0, 2, 1, 3, 4 and 5 for the six offset
                        // items in the order they appear here. setVol passes the same selector to
                        // setVolOffset for each item. Because IndexOf is exact, a value that is
                        // not a multiple of 100 between 0 and 99000 gives pos1 = -1.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf(m_VolOffset1);
                    }
                    m_Set_vol = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.VR_Offset_Value:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VR_Offset_Value) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf(m_VolOffset2);
                    }
                    m_Set_vol = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.CPU_VR_Offset_Value:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VR_Offset_Value) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf(m_VolOffset3);
                    }
                    m_Set_vol = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.UnCore_VR_Offset_Value:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.UnCore_VR_Offset_Value) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf(m_VolOffset4);
                    }
                    m_Set_vol = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.Load_VR_Offset_Value1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Load_VR_Offset_Value1) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf(m_VolOffset5);
                    }
                    m_Set_vol = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.Load_VR_Offset_Value2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Load_VR_Offset_Value2) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf(m_VolOffset6);
                    }
                    m_Set_vol = m_VolOffset6;
                    break;


                case (int)SYSTEMINFOR.HW_Vol1_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_Vol1_V) != "")
                    {
                        // Sensor readings are kept in thousandths. Example: a raw 600 doubled is
                        // 1200, times 100 is 120000, and the final division returns 1.2. This item
                        // reads once, with no retry.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(128) * 2;
                    }
                    m_Set_vol = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_Vol2_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_Vol2_V) != "")
                    {
                        // Reads up to seven times while the result is not positive, like the
                        // sensor methods above.
                        int cnt = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(13);
                            if (cnt > 5)
                                break;
                            cnt++;
                        } while (m_HWVol2 <= 0);
                    }
                    m_Set_vol = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_Vol3_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_Vol3_V) != "")
                    {
                        int cnt = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (cnt > 5)
                                break;
                            cnt++;
                        } while (m_HWVol3 <= 0);
                    }
                    m_Set_vol = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_Vol4_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_Vol4_V) != "")
                    {
                        int cnt = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(140) * 2;
                            if (cnt > 5)
                                break;
                            cnt++;
                        } while (m_HWVol4 <= 0);
                    }
                    m_Set_vol = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_Vol5_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_Vol5_V) != "")
                    {
                        int cnt = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(14);
                            if (cnt > 5)
                                break;
                            cnt++;
                        } while (m_HWVol5 <= 0);
                    }
                    m_Set_vol = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_Vol6_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_Vol6_V) != "")
                    {
                        int cnt = 0;
                        do
                        {
                            // Input 10 is halved before scaling, so a raw 2400 gives 1.2.
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(10) / 2.0f;
                            if (cnt > 5)
                                break;
                            cnt++;
                        } while (m_HWVol6 <= 0);
                    }
                    m_Set_vol = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.HW_Vol14_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_Vol14_V) != "")
                    {
                        int cnt = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (cnt > 5)
                                break;
                            cnt++;
                        } while (m_HWVol7 <= 0);
                    }
                    // The extra factor of 1000 cancels the final division by 100000 together with
                    // the factor of 100, so the raw reading is returned unscaled.
                    m_Set_vol = m_HWVol7 * 100 * 1000;
                    break;

            }
            m_Set_vol = m_Set_vol / 100000;
            return m_Set_vol;
        }

        /// <summary>
        /// Returns, as a double, the list index of an item's default setting, or -1 when the
        /// default value is not in the list. Where a list begins with -1, the test on element 0
        /// turns the default into -1, so the index is 0, the entry getVolCount shows as m_Auto.
        /// Reading element 0 requires the list to be non-empty.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double pos = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.Ring_Mul:
                    pos = 0;
                    break;
                // The default CPU multiplier is the highest non-turbo ratio from
                // getCPUMaxMinNonTurboRatio; Min is not used.
                case (int)SYSTEMINFOR.CPU_Mul:
                    int Max = 0, Min = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref Max, ref Min);
                    pos = vt.Multiplier.IndexOf(Max);
                    break;
                case (int)SYSTEMINFOR.GPU_Mul:
                    if (SystemInfor((int)SYSTEMINFOR.DramSpeed_Value) != "")
                    {
                        int val = 0;
                        // The current GPU ratio is read from memory, and its index in vt.GPURatio
                        // is returned, or -1 if the value is not listed.
                        val = Class_PELRAVELCommService.readMemory(0xffd73210);
                        pos = Convert.ToDouble(vt.GPURatio.IndexOf(val));
                    }
                    break;
                case (int)SYSTEMINFOR.vol1_Value:
                    // When this CPU_Real_Name test passes, buildVolTable1 used buildCoreTable,
                    // whose list starts with -1, so the default becomes -1 and the index 0.
                    // Otherwise buildSVIDTable has no -1 entry, and 190000 is found at index 140
                    // with a 500 step or 70 with a 1000 step.
                    long pos1 = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? 120000 : 190000;
                    if (vt.Vol1[0] < 0)
                        pos1 = -1;
                    pos = vt.Vol1.IndexOf(pos1);
                    break;
                case (int)SYSTEMINFOR.vol2_Value:
                    // When built, vt.Vol2 begins with -1, so the default becomes index 0. vol4 and
                    // RefVol5 below work the same way.
                    long pos2 = 120000;
                    if (vt.Vol2[0] < 0)
                        pos2 = -1;
                    pos = vt.Vol2.IndexOf(pos2);
                    break;
                case (int)SYSTEMINFOR.vol3_Value:
                    // On the mailbox-based list the default is found like vol2's. On the
                    // code-based list, code 0 sits at index 40, which maps to 100000.
                    if (!MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                    {
                        long pos3 = 120000;
                        if (vt.Vol3[0] < 0)
                            pos3 = -1;
                        pos = vt.Vol3.IndexOf(pos3);
                    }
                    else
                        pos = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.vol4_Value:
                    long pos4 = 100000;
                    if (vt.Vol4[0] < 0)
                        pos4 = -1;
                    pos = vt.Vol4.IndexOf(pos4);
                    break;
                case (int)SYSTEMINFOR.vol5_Value:
                    // vt.Vol5 starts at 60000 in steps of 1000 with no -1 entry, so 120000 is
                    // found at index 60. vol6 gives the same index.
                    long pos5 = 120000;
                    if (vt.Vol5[0] < 0)
                        pos5 = -1;
                    pos = vt.Vol5.IndexOf(pos5);
                    break;
                case (int)SYSTEMINFOR.vol6_Value:
                    long pos6 = 120000;
                    if (vt.Vol6[0] < 0)
                        pos6 = -1;
                    pos = vt.Vol6.IndexOf(pos6);
                    break;
                case (int)SYSTEMINFOR.RefVol_Value:
                    // The default code 0x00 comes after the 126 codes 0xFE-0x81, so it sits at
                    // index 126 with 250000. RefVol2 gives the same result.
                    pos = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.RefVol2_Value:
                    pos = vt.DDRRef2ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.RefVol3_Value:
                    // In the 0x60-down-to-0x00 layout, code 0 is at index 96, voltage 60000.
                    // RefVol4, RefVol6 and RefVol7 use that layout when their build takes the same
                    // branch.
                    pos = vt.DDRRef3ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.RefVol4_Value:
                    pos = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.RefVol5_Value:
                    // vt.DDRRef5 begins with -1, so the default is index 0.
                    long pos7 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        pos7 = -1;
                    pos = vt.DDRRef5.IndexOf(pos7);
                    break;
                case (int)SYSTEMINFOR.RefVol6_Value:
                    pos = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.RefVol7_Value:
                    pos = vt.DDRRef7ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.RefVol8_Value:
                    // vt.DDRRef8 begins with -1, so the test on element 0 replaces 85000 and the
                    // result is index 0.
                    long pos9 = 85000;
                    if (vt.DDRRef8[0] < 0)
                        pos9 = -1;
                    pos = vt.DDRRef8.IndexOf(pos9);
                    break;
                case (int)SYSTEMINFOR.RefVol9_Value:
                    // Code 0 follows the 40 codes 168-129, so it is index 40 with 100000.
                    pos = vt.DDRRef9ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.RefVol10_Value:
                    // Code 0x80 (128) follows the 40 codes 40-1, so it is index 40 with 100000.
                    pos = vt.DDRRef10ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.Volpl_Offset_Value:
                    pos = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VR_Offset_Value:
                    pos = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.CPU_VR_Offset_Value:
                    pos = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.UnCore_VR_Offset_Value:
                    pos = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.Load_VR_Offset_Value1:
                    pos = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.Load_VR_Offset_Value2:
                    pos = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return pos;
        }

        /// <summary>
        /// Clears csItem and refills it with one display string per list entry, in list order, so
        /// the string at index i describes the entry a caller later passes back as pos. Returns the
        /// number of entries. Voltages are shown as the value over 100000 with four decimals
        /// (120500 becomes 1.2050), ratios with one decimal, and -1 entries as the m_Auto resource.
        /// For an unhandled item, csItem stays empty and 0 is returned.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int pos = 0;
            string cs = "";
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_Mul:
                    pos = vt.GPURatio.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        // Insert at i after Clear appends in order, so csItem[i] always matches
                        // the list entry at i.
                        cs = String.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, cs);
                    }
                    break;
                case (int)SYSTEMINFOR.Ring_Mul:
                    pos = vt.RingRatio.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        if (vt.RingRatio[i] == -1)
                            cs = (string)Application.Current.FindResource("m_Auto");
                        else
                            cs = String.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, cs);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_Mul:
                    pos = vt.Multiplier.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        cs = String.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, cs);
                    }
                    break;
                case (int)SYSTEMINFOR.BCLK_Value:
                    pos = vt.FSB.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        cs = String.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, cs);
                    }
                    break;
                case (int)SYSTEMINFOR.vol1_Value:
                    pos = vt.Vol1.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        // Example: -1 shows the m_Auto string, and 60000 shows as 0.6000.
                        if (vt.Vol1[i] == -1)
                            cs = String.Format((string)System.Windows.Application.Current.FindResource("m_Auto"));
                        else
                            cs = String.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);
                        csItem.Insert(i, cs);
                    }
                    break;
                case (int)SYSTEMINFOR.vol2_Value:
                    pos = vt.Vol2.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            cs = String.Format((string)System.Windows.Application.Current.FindResource("m_Auto"));
                        else
                            cs = String.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, cs);
                    }
                    break;
                case (int)SYSTEMINFOR.vol3_Value:
                    pos = vt.Vol3.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        if (vt.Vol3[i] == -1)
                            cs = String.Format((string)System.Windows.Application.Current.FindResource("m_Auto"), vt.Vol3[i] / 100000.0);
                        else
                            cs = String.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, cs);
                    }
                    break;
                case (int)SYSTEMINFOR.vol4_Value:
                    pos = vt.Vol4.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        if (vt.Vol4[i] == -1)
                            cs = String.Format((string)System.Windows.Application.Current.FindResource("m_Auto"));
                        else
                            cs = String.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, cs);
                    }
                    break;
                case (int)SYSTEMINFOR.vol5_Value:
                    pos = vt.Vol5.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        if (vt.Vol5[i] == -1)
                            cs = String.Format((string)System.Windows.Application.Current.FindResource("m_Auto"), vt.Vol5[i] / 100000.0);
                        else
                            cs = String.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, cs);
                    }
                    break;
                case (int)SYSTEMINFOR.vol6_Value:
                    pos = vt.Vol6.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        if (vt.Vol6[i] == -1)
                            cs = String.Format((string)System.Windows.Application.Current.FindResource("m_Auto"), vt.Vol6[i] / 100000.0);
                        else
                            cs = String.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, cs);
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol_Value:
                    pos = vt.DDRRef.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        cs = String.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, cs);
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol2_Value:
                    pos = vt.DDRRef2.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        cs = String.Format("{0:0.0000}", vt.DDRRef2[i] / 100000.0);
                        csItem.Insert(i, cs);
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol3_Value:
                    pos = vt.DDRRef3.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        cs = String.Format("{0:0.0000}", vt.DDRRef3[i] / 100000.0);
                        csItem.Insert(i, cs);
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol4_Value:
                    pos = vt.DDRRef4.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        cs = String.Format("{0:0.0000}", vt.DDRRef4[i] / 100000.0);
                        csItem.Insert(i, cs);
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol5_Value:
                    pos = vt.DDRRef5.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            cs = String.Format((string)System.Windows.Application.Current.FindResource("m_Auto"));
                        else
                            cs = String.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, cs);
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol6_Value:
                    pos = vt.DDRRef6.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        cs = String.Format("{0:0.0000}", vt.DDRRef6[i] / 100000.0);
                        csItem.Insert(i, cs);
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol7_Value:
                    pos = vt.DDRRef7.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        cs = String.Format("{0:0.0000}", vt.DDRRef7[i] / 100000.0);
                        csItem.Insert(i, cs);
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol8_Value:
                    pos = vt.DDRRef8.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        if (vt.DDRRef8[i] == -1)
                            cs = String.Format((string)System.Windows.Application.Current.FindResource("m_Auto"));
                        else
                            cs = String.Format("{0:0.0000}", vt.DDRRef8[i] / 100000.0);
                        csItem.Insert(i, cs);
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol9_Value:
                    pos = vt.DDRRef9.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        cs = String.Format("{0:0.0000}", vt.DDRRef9[i] / 100000.0);
                        csItem.Insert(i, cs);
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol10_Value:
                    pos = vt.DDRRef10.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        cs = String.Format("{0:0.0000}", vt.DDRRef10[i] / 100000.0);
                        csItem.Insert(i, cs);
                    }
                    break;
                case (int)SYSTEMINFOR.Volpl_Offset_Value:
                    pos = vt.VolOffset1.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        cs = String.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, cs);
                    }
                    break;
                case (int)SYSTEMINFOR.VR_Offset_Value:
                    pos = vt.VolOffset1.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        cs = String.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, cs);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_VR_Offset_Value:
                    pos = vt.VolOffset1.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        cs = String.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, cs);
                    }
                    break;
                case (int)SYSTEMINFOR.UnCore_VR_Offset_Value:
                    pos = vt.VolOffset1.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        cs = String.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, cs);
                    }
                    break;
                case (int)SYSTEMINFOR.Load_VR_Offset_Value1:
                    pos = vt.VolOffset1.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        cs = String.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, cs);
                    }
                    break;
                case (int)SYSTEMINFOR.Load_VR_Offset_Value2:
                    pos = vt.VolOffset1.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        cs = String.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, cs);
                    }
                    break;
                // Fan items copy the strings buildTable stored in csFanThreshold and csFanCtl, in
                // the same order.
                case (int)SYSTEMINFOR.Fan1_Threshold:
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;

                case (int)SYSTEMINFOR.CPUFan1_Ctl:
                case (int)SYSTEMINFOR.PUMPFan1_Ctl:
                case (int)SYSTEMINFOR.SYSFan1_Ctl:
                case (int)SYSTEMINFOR.SYSFan2_Ctl:
                case (int)SYSTEMINFOR.SYSFan3_Ctl:
                case (int)SYSTEMINFOR.SYSFan4_Ctl:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }
            return pos;
        }


        /// <summary>
        /// Reads mailbox item 0x12 and limits it to 1229-3112, the code range of vt.Vol1ToSMBVal
        /// and VCCIN. A code below 1229 yields 1843, not 1229, and one above 3112 yields 3112.
        /// </summary>
        public override long getSVIDOffset()
        {
            long offset = 0;
            int val = 0;
            Class_MSICPUService.getMailBoxData(0x12, 0, ref val);
            offset = val < 1229 ? 1843 : (val > 3112 ? 3112 : val);
            return offset;
        }

        /// <summary>
        /// Reads mailbox item 0x10 and converts the code to list units. A code of 0 gives -1; other
        /// codes are clamped to 819-1843, divided by 1024, rounded to three decimals and multiplied
        /// by 100000. Example: 1229 / 1024 = 1.20020, (12002.0 + 5) / 10 = 1200, times 100 gives
        /// 120000, the value setVol1 turns back into 1229. The clamp limits results to
        /// 80000-180000.
        /// </summary>
        public override long getVCoreOffset()
        {
            long offset = 0;
            int val = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0, ref val);
            offset = val == 0 ? -1 : (val < 819 ? 819 : (val > 1843 ? 1843 : val));
            if (offset >= 0)
            {
                double vtmp = Convert.ToDouble(offset) / 1024.0;
                offset = (int)((vtmp * 10000.0 + 5) / 10);
            }
            return offset >= 0 ? offset * 100 : offset;
        }

        /// <summary>
        /// Tells whether the entry at pos in an item's list is at or above the item's upper limit.
        /// Only the base clock also checks a lower limit. pos is used without a range check, so it
        /// must be a valid index. A -1 entry is below every limit and never warns, and items not
        /// listed return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool result = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.BCLK_Value:
                    // Values above 103 or below 97 warn; 97 and 103 themselves do not.
                    if ((vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper) ||
                        (vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower))
                        result = true;
                    break;
                case (int)SYSTEMINFOR.vol1_Value:
                    // When this CPU_Real_Name test passes, the limit is 130000; otherwise it is
                    // 230000, equal to Vol1_Upper. Example: 180000 warns only on the first path.
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                    {
                        if (vt.Vol1[pos] >= (long)130000)
                            result = true;
                    }
                    else
                    {
                        if (vt.Vol1[pos] >= (long)120000 + 110000)
                            result = true;
                    }
                    break;
                case (int)SYSTEMINFOR.vol2_Value:
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.vol3_Value:
                    // A match uses Vol3_Upper (120000); other CPUs use 131000.
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                    {
                        if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                            result = true;
                    }
                    else
                    {
                        if (vt.Vol3[pos] >= (long)120000 + 11000)
                            result = true;
                    }
                    break;
                case (int)SYSTEMINFOR.vol4_Value:
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.vol5_Value:
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.vol6_Value:
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.RefVol_Value:
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.RefVol2_Value:
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.RefVol3_Value:
                    if (vt.DDRRef3[pos] >= (long)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.RefVol4_Value:
                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.RefVol5_Value:
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.RefVol6_Value:
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                    {
                        if (vt.DDRRef6[pos] >= (long)65000)
                            result = true;
                    }
                    else
                    {
                        // Other CPUs warn from 131000, written here as 60000 + 71000. A match uses
                        // 65000.
                        if (vt.DDRRef6[pos] >= (long)60000 + 71000)
                            result = true;
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol7_Value:
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                    {
                        if (vt.DDRRef7[pos] >= (long)65000)
                            result = true;
                    }
                    else
                    {
                        if (vt.DDRRef7[pos] >= (long)60000 + 71000)
                            result = true;
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol8_Value:
                    if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.RefVol9_Value:
                    if (vt.DDRRef9[pos] >= (long)VOLTAGE_THRESHOLD.RefVol9_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.RefVol10_Value:
                    if (vt.DDRRef10[pos] >= (long)VOLTAGE_THRESHOLD.RefVol10_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.Volpl_Offset_Value:
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.VR_Offset_Value:
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.CPU_VR_Offset_Value:
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.UnCore_VR_Offset_Value:
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.Load_VR_Offset_Value1:
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset5_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.Load_VR_Offset_Value2:
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset6_Upper)
                        result = true;
                    break;
            }

            return result;
        }

        /// <summary>
        /// Returns through minIndex and maxIndex the list positions of the limits that
        /// IsWarningLevel applies. maxIndex is the entry that sorts first under GetVoltageDiscount
        /// against the upper limit. If that value cannot be found again, maxIndex falls back to 0,
        /// or to the last index for the offset items and the base clock. minIndex is 0 for every
        /// voltage item, since every lower limit used is 0. Unhandled items leave both arguments as
        /// passed.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string x;
            int value;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.BCLK_Value:
                    // The base-clock limits must match an entry exactly. If 97 is not found,
                    // minIndex is 0; if 103 is not found, maxIndex is the last index.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.vol1_Value:
                    // The upper limit depends on CPU_Real_Name as in IsWarningLevel: 130000 or
                    // 230000.
                    int upper = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (int)130000 : (int)120000 + 110000;
                    int lower = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (int)VOLTAGE_THRESHOLD.Vol1_Lower : 0;
                    if (upper == 999999)
                        maxIndex = 0;
                    else
                    {
                        x = vt.Vol1.OrderBy(p => GetVoltageDiscount(upper, p)).First().ToString();
                        value = (int)Convert.ToDouble(x);
                        if (vt.Vol1.IndexOf(value) > -1)
                            maxIndex = vt.Vol1.IndexOf(value);
                        else
                            maxIndex = 0;
                    }
                    if (lower == 0)
                        minIndex = 0;
                    else
                    {
                        value = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                        if (vt.Vol1.IndexOf(value) > -1)
                            minIndex = vt.Vol1.IndexOf(value);
                        else
                            minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.vol2_Value:
                    bool bSkip = true;
                    // The vol2 upper limit is 130000, the same as Vol2_Upper in IsWarningLevel.
                    value = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)130000, p)).First();
                    if (vt.Vol2.IndexOf(value) > -1)
                        maxIndex = vt.Vol2.IndexOf(value);
                    else
                        maxIndex = 0;
                    bSkip = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.vol3_Value:
                    upper = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (int)120000 + 11000 : (int)VOLTAGE_THRESHOLD.Vol3_Upper;
                    lower = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (int)VOLTAGE_THRESHOLD.Vol3_Lower : 0;
                    if (upper == 999999)
                        maxIndex = 0;
                    else
                    {
                        value = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(upper, p)).First();
                        if (vt.Vol3.IndexOf(value) > -1)
                            maxIndex = vt.Vol3.IndexOf(value);
                        else
                            maxIndex = 0;
                    }
                    if (lower == 0)
                        minIndex = 0;
                    else
                    {
                        value = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                        if (vt.Vol3.IndexOf(value) > -1)
                            minIndex = vt.Vol3.IndexOf(value);
                        else
                            minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.vol4_Value:
                    bSkip = true;
                    value = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)120000, p)).First();
                    if (vt.Vol4.IndexOf(value) > -1)
                        maxIndex = vt.Vol4.IndexOf(value);
                    else
                        maxIndex = 0;
                    bSkip = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.vol5_Value:
                    bSkip = true;
                    value = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)141000, p)).First();
                    if (vt.Vol5.IndexOf(value) > -1)
                        maxIndex = vt.Vol5.IndexOf(value);
                    else
                        maxIndex = 0;
                    bSkip = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.vol6_Value:
                    bSkip = true;
                    value = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)141000, p)).First();
                    if (vt.Vol6.IndexOf(value) > -1)
                        maxIndex = vt.Vol6.IndexOf(value);
                    else
                        maxIndex = 0;
                    bSkip = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.RefVol_Value:
                    bSkip = true;
                    value = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)281000, p)).First();
                    if (vt.DDRRef.IndexOf(value) > -1)
                        maxIndex = vt.DDRRef.IndexOf(value);
                    else
                        maxIndex = 0;
                    bSkip = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.RefVol2_Value:
                    bSkip = true;
                    value = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)281000, p)).First();
                    if (vt.DDRRef2.IndexOf(value) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(value);
                    else
                        maxIndex = 0;
                    bSkip = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.RefVol3_Value:
                    bSkip = true;
                    value = (int)vt.DDRRef3.OrderBy(p => GetVoltageDiscount((int)65000, p)).First();
                    if (vt.DDRRef3.IndexOf(value) > -1)
                        maxIndex = vt.DDRRef3.IndexOf(value);
                    else
                        maxIndex = 0;
                    bSkip = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.RefVol4_Value:
                    bSkip = true;
                    value = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)65000, p)).First();
                    if (vt.DDRRef4.IndexOf(value) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(value);
                    else
                        maxIndex = 0;
                    bSkip = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.RefVol5_Value:
                    bSkip = true;
                    value = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)120000, p)).First();
                    if (vt.DDRRef5.IndexOf(value) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(value);
                    else
                        maxIndex = 0;
                    bSkip = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.RefVol6_Value:
                    upper = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? (int)65000 : (int)60000 + 71000;
                    lower = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? (int)VOLTAGE_THRESHOLD.RefVol6_Lower : 0;
                    if (upper == 999999)
                        maxIndex = 0;
                    else
                    {
                        value = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount(upper, p)).First();
                        if (vt.DDRRef6.IndexOf(value) > -1)
                            maxIndex = vt.DDRRef6.IndexOf(value);
                        else
                            maxIndex = 0;
                    }
                    if (lower == 0)
                        minIndex = 0;
                    else
                    {
                        value = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                        if (vt.DDRRef6.IndexOf(value) > -1)
                            minIndex = vt.DDRRef6.IndexOf(value);
                        else
                            minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol7_Value:
                    upper = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? (int)65000 : (int)60000 + 71000;
                    lower = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? (int)VOLTAGE_THRESHOLD.RefVol7_Lower : 0;
                    if (upper == 999999)
                        maxIndex = 0;
                    else
                    {
                        value = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount(upper, p)).First();
                        if (vt.DDRRef7.IndexOf(value) > -1)
                            maxIndex = vt.DDRRef7.IndexOf(value);
                        else
                            maxIndex = 0;
                    }
                    if (lower == 0)
                        minIndex = 0;
                    else
                    {
                        value = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                        if (vt.DDRRef7.IndexOf(value) > -1)
                            minIndex = vt.DDRRef7.IndexOf(value);
                        else
                            minIndex = 0;
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol8_Value:
                    bSkip = true;
                    value = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)120000, p)).First();
                    if (vt.DDRRef8.IndexOf(value) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(value);
                    else
                        maxIndex = 0;
                    bSkip = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.RefVol9_Value:
                    bSkip = true;
                    value = (int)vt.DDRRef9.OrderBy(p => GetVoltageDiscount((int)131000, p)).First();
                    if (vt.DDRRef9.IndexOf(value) > -1)
                        maxIndex = vt.DDRRef9.IndexOf(value);
                    else
                        maxIndex = 0;
                    bSkip = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.RefVol10_Value:
                    bSkip = true;
                    value = (int)vt.DDRRef10.OrderBy(p => GetVoltageDiscount((int)121000, p)).First();
                    if (vt.DDRRef10.IndexOf(value) > -1)
                        maxIndex = vt.DDRRef10.IndexOf(value);
                    else
                        maxIndex = 0;
                    bSkip = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Volpl_Offset_Value:
                case (int)SYSTEMINFOR.VR_Offset_Value:
                    bSkip = true;
                    value = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)5000, p)).First();
                    if (vt.VolOffset1.IndexOf(value) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(value);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    bSkip = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.CPU_VR_Offset_Value:
                    bSkip = true;
                    value = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)10000, p)).First();
                    if (vt.VolOffset3.IndexOf(value) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(value);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    bSkip = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.UnCore_VR_Offset_Value:
                case (int)SYSTEMINFOR.Load_VR_Offset_Value1:
                case (int)SYSTEMINFOR.Load_VR_Offset_Value2:
                    bSkip = true;
                    value = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)20000, p)).First();
                    if (vt.VolOffset4.IndexOf(value) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(value);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    bSkip = false;
                    minIndex = 0;
                    break;
            }
        }
        #endregion

        #region Table build
        /// <summary>
        /// Fills vt.Vol1 with -1 followed by 60000 to 210000. The step comes from bit 1 of register
        /// 0x58 on VOL1_SLV: 500 when clear (302 entries) or 1000 when set (152 entries). The loop
        /// stops only when x equals end exactly, so end - start must stay a multiple of both steps.
        /// getVol and setVol read the same bit on every call.
        /// </summary>
        private void buildCoreTable()
        {
            byte vid_Over_Mode = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x58);
            vid_Over_Mode = (byte)((vid_Over_Mode & 0x2) >> 1);
            long orignal = vid_Over_Mode == 0 ? (long)500 : (long)1000;
            long start = 60000;
            long end = 210000;
            long x = 0;
            int cnt = 0;
            vt.Vol1.Add(-1);
            do
            {
                x = start + orignal * cnt;
                vt.Vol1.Add(x);
                cnt++;
            } while (x != end);
        }
        /// <summary>
        /// Fills vt.Vol1 with 120000 to 304000 in the same mode-dependent step, with no leading -1:
        /// 369 entries at 500 or 185 at 1000. The range matches the VCCIN values built next, which
        /// getVol rounds onto these entries.
        /// </summary>
        private void buildSVIDTable()
        {
            byte vid_Over_Mode = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x58);
            vid_Over_Mode = (byte)((vid_Over_Mode & 0x2) >> 1);
            long orignal = vid_Over_Mode == 0 ? (long)500 : (long)1000;
            long start = 120000;
            long end = 304000;
            long x = 0;
            int cnt = 0;
            do
            {
                x = start + orignal * cnt;
                vt.Vol1.Add(x);
                cnt++;
            } while (x != end);
        }
        /// <summary>
        /// Pairs each mailbox code from 1229 to 3112 (1884 codes) with a voltage on a straight line
        /// from 120000 to 304000. The product (i - 1229) * 184000 stays below 347 million, within
        /// int range. Example: code 1843 gives 120000 + 614*184000/1883 = 179997.
        /// </summary>
        private void buidSVIDMailboxTable()
        {
            for (int i = 1229; i <= 3112; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                VCCIN.Add(120000 + Math.Abs((i - 1229) * (184000) / (3112 - 1229)));
            }
        }
        /// <summary>
        /// CPU_Real_Name picks the list style. One choice is the step list with an auto entry. The
        /// other is the 120000-304000 list plus the mailbox code pairs that getVol needs for its
        /// 190000 path.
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
        /// Skipped when this CPU_Real_Name test passes; SystemInfor then gives vol2 no label
        /// either. Otherwise the list is -1 followed by codes 0-1300 mapping to 80000 + 100 * code,
        /// covering 80000 to 210000. vt.Vol2ToSMBVal holds the codes at the same positions.
        /// </summary>
        private void buildVolTable2()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                return;
            long start = 1300;
            long end = 210000;
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0; i <= start; i++)
            {
                vt.Vol2ToSMBVal.Add((int)i);
                vt.Vol2.Add(80000 + Math.Abs(i * (end - 80000) / (start)));
            }
        }

        /// <summary>
        /// When the CPU_Real_Name test passes, codes 168 down to 129 map to 60000-99000 and codes
        /// 0-100 to 100000-200000, each in steps of 1000. Example: code 150 gives 60000 +
        /// 18*39000/39 = 78000. getVol looks the register byte up in vt.Vol3ToSMBVal, and setVol
        /// writes the code at the chosen index. Otherwise the list has the same -1 plus
        /// 80000-210000 shape as vt.Vol2.
        /// </summary>
        private void buildVolTable3()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
            {
                for (int i = 168; i >= 129; i--)
                {
                    vt.Vol3ToSMBVal.Add(i);
                    vt.Vol3.Add(60000 + Math.Abs((i - 168) * (99000 - 60000) / (129 - 168)));
                }
                for (int i = 0; i <= 100; i++)
                {
                    vt.Vol3ToSMBVal.Add(i);
                    vt.Vol3.Add(100000 + Math.Abs(i * (200000 - 100000) / (100 - 0)));
                }
            }
            else
            {
                long start = 1300;
                long end = 210000;
                vt.Vol3.Add(-1);
                vt.Vol3ToSMBVal.Add(-1);
                for (int i = 0; i <= start; i++)
                {
                    vt.Vol3ToSMBVal.Add((int)i);
                    vt.Vol3.Add(80000 + Math.Abs(i * (end - 80000) / (start)));
                }
            }
        }

        /// <summary>
        /// Builds -1 followed by 80000-200000. The step comes from bit 0 of 0x58 on VOL4_SLV, the
        /// bit getVol and setVol use for vol4, giving 242 or 122 entries.
        /// </summary>
        private void buildVolTable4()
        {
            byte vid_Over_Mode = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x58);
            vid_Over_Mode = (byte)(vid_Over_Mode & 0x1);
            long orignal = vid_Over_Mode == 0 ? (long)500 : (long)1000;
            long start = 80000;
            long end = 200000;
            long x = 0;
            int cnt = 0;
            vt.Vol4.Add(-1);
            do
            {
                x = start + orignal * cnt;
                vt.Vol4.Add(x);
                cnt++;
            } while (x != end);
        }

        /// <summary>
        /// Builds 60000-200000 in steps of 1000, 141 entries, with no auto entry. Skipped when the
        /// CPU_Real_Name test passes, the case in which vol5 has no label.
        /// </summary>
        private void buildVolTable5()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) return;
            long start = 60000;
            long end = 200000;
            long x = 0;
            int cnt = 0;
            do
            {
                x = start + (long)1000 * cnt;
                vt.Vol5.Add(x);
                cnt++;
            } while (x != end);
        }

        /// <summary>
        /// Builds the same values as vt.Vol5, for every CPU.
        /// </summary>
        private void buildVolTable6()
        {
            long start = 60000;
            long end = 200000;
            long x = 0;
            int cnt = 0;
            do
            {
                x = start + (long)1000 * cnt;
                vt.Vol6.Add(x);
                cnt++;
            } while (x != end);
        }


        /// <summary>
        /// Each offset list pairs codes 0-990 with values 0-99000 in steps of 100, 991 entries. The
        /// five builders below fill their lists the same way.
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
        /// Builds the lists for one SYSTEMINFOR item. The ratio lists are built only while empty.
        /// Each voltage list is built only when SystemInfor gives the item a label, the same
        /// condition getVol and setVol test before they index the list. Items without a case here
        /// get no list.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_Mul:
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.Ring_Mul:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPU_Mul:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.BCLK_Value:
                    // BuildFSBTable receives the list by ref on every call, without the empty
                    // check used for the ratio lists.
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case (int)SYSTEMINFOR.vol1_Value:
                    // The label check matches the one in getVol and setVol, so each list exists
                    // whenever those methods will index it.
                    if (SystemInfor((int)SYSTEMINFOR.vol1_Value) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.vol2_Value:
                    if (SystemInfor((int)SYSTEMINFOR.vol2_Value) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.vol3_Value:
                    if (SystemInfor((int)SYSTEMINFOR.vol3_Value) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.vol4_Value:
                    if (SystemInfor((int)SYSTEMINFOR.vol4_Value) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.vol5_Value:
                    if (SystemInfor((int)SYSTEMINFOR.vol5_Value) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.vol6_Value:
                    if (SystemInfor((int)SYSTEMINFOR.vol6_Value) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.RefVol_Value:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol_Value) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.RefVol2_Value:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol2_Value) != "")
                        buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.RefVol3_Value:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol3_Value) != "")
                        buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.RefVol4_Value:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol4_Value) != "")
                        buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.RefVol5_Value:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol5_Value) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.RefVol6_Value:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol6_Value) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.RefVol7_Value:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol7_Value) != "")
                        buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.RefVol8_Value:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol8_Value) != "")
                        buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.RefVol9_Value:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol9_Value) != "")
                        buildRefVolTable9();
                    break;
                case (int)SYSTEMINFOR.RefVol10_Value:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol10_Value) != "")
                        buildRefVolTable10();
                    break;

                case (int)SYSTEMINFOR.Volpl_Offset_Value:
                    if (SystemInfor((int)SYSTEMINFOR.Volpl_Offset_Value) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.VR_Offset_Value:
                    if (SystemInfor((int)SYSTEMINFOR.VR_Offset_Value) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.CPU_VR_Offset_Value:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VR_Offset_Value) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.UnCore_VR_Offset_Value:
                    if (SystemInfor((int)SYSTEMINFOR.UnCore_VR_Offset_Value) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.Load_VR_Offset_Value1:
                    if (SystemInfor((int)SYSTEMINFOR.Load_VR_Offset_Value1) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.Load_VR_Offset_Value2:
                    if (SystemInfor((int)SYSTEMINFOR.Load_VR_Offset_Value2) != "")
                        buildVolOffsetTable6();
                    break;

                // Adds 50 threshold strings, from "100 rpm" to "5000 rpm".
                case (int)SYSTEMINFOR.Fan1_Threshold:
                    string x;
                    for (int i = 1; i <= 50; i++)
                    {
                        x = String.Concat(i * 100, " rpm");
                        csFanThreshold.Add(x);
                    }
                    break;
                // Appends four percentage strings to csFanCtl, highest first.
                case (int)SYSTEMINFOR.CPUFan1_Ctl:
                case (int)SYSTEMINFOR.PUMPFan1_Ctl:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Skipped when the CPU_Real_Name test passes. Codes 0xFE down to 0x81 give 124000-249000,
        /// and codes 0x00-0x7F give 250000-377000, all in steps of 1000, 254 entries in total.
        /// Example: code 0xF0 gives 124000 + 14*1000 = 138000. Codes 0x80 and 0xFF are not listed,
        /// so a register holding either gives pos1 = -1 in getVol.
        /// </summary>
        private void buildRefVolTable()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) return;
            for (int i = 0xfe; i >= 0x81; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 0xfe) * (249000 - 124000) / (0x81 - 0xfe)));
            }
            for (int i = 0x00; i <= 0x7f; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(i * (377000 - 250000) / (0x7f)));
            }
        }
        /// <summary>
        /// Builds the same codes and voltages as buildRefVolTable, for every CPU.
        /// </summary>
        private void buildRefVolTable2()
        {
            for (int i = 0xfe; i >= 0x81; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i);
                vt.DDRRef2.Add(124000 + Math.Abs((i - 0xfe) * (249000 - 124000) / (0x81 - 0xfe)));
            }
            for (int i = 0x00; i <= 0x7f; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i);
                vt.DDRRef2.Add(250000 + Math.Abs(i * (377000 - 250000) / (0x7f)));
            }
        }
        /// <summary>
        /// Codes 0x60 down to 0x00 give 12000-60000, and codes 0x81-0xFF give 60500-123500, in
        /// steps of 500, 224 entries in total. Codes 0x61-0x80 are not listed. Example: code 0x10
        /// gives 12000 + 80*500 = 52000.
        /// </summary>
        private void buildRefVolTable3()
        {
            int offset = 500;
            for (int i = 0x60; i >= 0x00; i--)
            {
                vt.DDRRef3ToSMBVal.Add((byte)i);
                vt.DDRRef3.Add(12000 + (0x60 - i) * offset);
            }
            for (int i = 0x81; i <= 0xff; i++)
            {
                vt.DDRRef3ToSMBVal.Add((byte)i);
                vt.DDRRef3.Add(60500 + (i - 0x81) * offset);
            }
        }
        /// <summary>
        /// Same layout as buildRefVolTable3, for vt.DDRRef4.
        /// </summary>
        private void buildRefVolTable4()
        {
            int offset = 500;
            for (int i = 0x60; i >= 0x00; i--)
            {
                vt.DDRRef4ToSMBVal.Add((byte)i);
                vt.DDRRef4.Add(12000 + (0x60 - i) * offset);
            }
            for (int i = 0x81; i <= 0xff; i++)
            {
                vt.DDRRef4ToSMBVal.Add((byte)i);
                vt.DDRRef4.Add(60500 + (i - 0x81) * offset);
            }
        }
        /// <summary>
        /// Builds -1 followed by 80000-210000 in steps of 100, the same shape as vt.Vol2.
        /// </summary>
        private void buildRefVolTable5()
        {
            long start = 1300;
            long end = 210000;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0; i <= start; i++)
            {
                vt.DDRRef5ToSMBVal.Add((int)i);
                vt.DDRRef5.Add(80000 + Math.Abs(i * (end - 80000) / (start)));
            }
        }
        /// <summary>
        /// When the CPU_Real_Name test passes, this is the 12000-123500 layout of
        /// buildRefVolTable3. Otherwise codes 168 down to 129 give 60000-99000, and codes 0-100
        /// give 100000-200000, in steps of 1000.
        /// </summary>
        private void buildRefVolTable6()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
            {
                int offset = 500;
                for (int i = 0x60; i >= 0x00; i--)
                {
                    vt.DDRRef6ToSMBVal.Add((byte)i);
                    vt.DDRRef6.Add(12000 + (0x60 - i) * offset);
                }
                for (int i = 0x81; i <= 0xff; i++)
                {
                    vt.DDRRef6ToSMBVal.Add((byte)i);
                    vt.DDRRef6.Add(60500 + (i - 0x81) * offset);
                }
            }
            else
            {
                long start = 168;
                long middle = 129;
                long v1 = (long)60000;
                long v2 = (long)99000;
                long start2 = 0;
                long end2 = 100;
                long v3 = (long)100000;
                long v4 = (long)200000;

                for (int i = (int)start; i >= middle; i--)
                {
                    vt.DDRRef6ToSMBVal.Add(i);
                    vt.DDRRef6.Add(v1 + Math.Abs((i - start) * (v2 - v1) / (middle - start)));
                }
                for (int i = (int)start2; i <= end2; i++)
                {
                    vt.DDRRef6ToSMBVal.Add(i);
                    vt.DDRRef6.Add(v3 + Math.Abs((i - start2) * (v4 - v3) / (end2 - start2)));
                }
            }
        }
        /// <summary>
        /// When the CPU_Real_Name test passes, this uses the buildRefVolTable3 layout. Otherwise
        /// codes 188 down to 129 give 60000-119000, and codes 0-80 give 120000-200000, each step
        /// 1000.
        /// </summary>
        private void buildRefVolTable7()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
            {
                int offset = 500;
                for (int i = 0x60; i >= 0x00; i--)
                {
                    vt.DDRRef7ToSMBVal.Add((byte)i);
                    vt.DDRRef7.Add(12000 + (0x60 - i) * offset);
                }
                for (int i = 0x81; i <= 0xff; i++)
                {
                    vt.DDRRef7ToSMBVal.Add((byte)i);
                    vt.DDRRef7.Add(60500 + (i - 0x81) * offset);
                }
            }
            else
            {
                long start = 188;
                long middle = 129;
                long v1 = (long)60000;
                long v2 = (long)119000;
                long start2 = 0;
                long end2 = 80;
                long v3 = (long)120000;
                long v4 = (long)200000;

                for (int i = (int)start; i >= middle; i--)
                {
                    vt.DDRRef7ToSMBVal.Add(i);
                    vt.DDRRef7.Add(v1 + Math.Abs((i - start) * (v2 - v1) / (middle - start)));
                }
                for (int i = (int)start2; i <= end2; i++)
                {
                    vt.DDRRef7ToSMBVal.Add(i);
                    vt.DDRRef7.Add(v3 + Math.Abs((i - start2) * (v4 - v3) / (end2 - start2)));
                }
            }

        }
        /// <summary>
        /// Builds -1 followed by 80000-200000. The step comes from bit 1 of 0x58 on REFVOL8_SLV,
        /// the bit getVol and setVol read for this item.
        /// </summary>
        private void buildRefVolTable8()
        {
            byte vid_Over_Mode = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0x58);
            vid_Over_Mode = (byte)((vid_Over_Mode & 0x2) >> 1);
            long orignal = vid_Over_Mode == 0 ? (long)500 : (long)1000;
            long start = 80000;
            long end = 200000;
            long x = 0;
            int cnt = 0;
            vt.DDRRef8.Add(-1);
            do
            {
                x = start + orignal * cnt;
                vt.DDRRef8.Add(x);
                cnt++;
            } while (x != end);
        }
        /// <summary>
        /// Skipped when the CPU_Real_Name test passes. Otherwise it uses the same code layout as
        /// the code-based vt.Vol3, so code 0 is index 40 with 100000.
        /// </summary>
        private void buildRefVolTable9()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) return;
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + Math.Abs((i - 168) * (99000 - 60000) / (129 - 168)));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(100000 + Math.Abs(i * (200000 - 100000) / (100 - 0)));
            }

        }
        /// <summary>
        /// Codes 40 down to 1 give 60000-99000, and codes 128-228 give 100000-200000, in steps of
        /// 1000, 141 entries. Code 0 is not listed, and getVol reads a raw 0 as 128.
        /// </summary>
        private void buildRefVolTable10()
        {
            for (int i = 40; i >= 1; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(60000 + Math.Abs((i - 40) * (99000 - 60000) / (1 - 40)));
            }
            for (int i = 128; i <= 228; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(100000 + Math.Abs((i - 128) * (200000 - 100000) / (228 - 128)));
            }
        }

        #endregion

        #region SMB read/write func

        /// <summary>
        /// Writes the list entry at pos for one item, the inverse of getVol. Code lists write the
        /// code stored at the same index; value lists are encoded into register fields or sent to
        /// the mailbox. pos must be a valid index into the item's list. Items with an empty
        /// SystemInfor label are not written.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            byte val;
            int tmp;
            bool checkVal;
            byte slave;
            byte port;
            byte tmp2;
            byte btVal;
            int Vol10Pos, pos1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.Ring_Mul:
                    // Passes the ratio at pos to setRingMutilper. The label is empty while
                    // LockMailBox is true.
                    if (SystemInfor((int)SYSTEMINFOR.Ring_Mul) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.vol1_Value:
                    if (SystemInfor((int)SYSTEMINFOR.vol1_Value) != "")
                    {
                        // When this CPU_Real_Name test passes, the value is also sent through
                        // setSVIDVol before the register write below.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))//KL no need
                            setSVIDVol((int)vt.Vol1[pos]);
                        val = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x58);
                        val = (byte)((val & 0x2) >> 1);
                        // Encoding, the inverse of getVol: divide by 100. In mode 0 an odd result
                        // means a trailing half step, so 5 is removed and bit 7 of register port +
                        // 2 (0xE5) is set; the rest divided by 10 is the count. Mode 1 treats a
                        // remainder of 10 modulo 20 the same way and divides by 20. Example:
                        // 120500 gives 1205, odd, so 1200 and count 120 with bit 7 set.
                        tmp = (int)vt.Vol1[pos];
                        if (tmp > 0)
                        {
                            checkVal = false;
                            tmp = tmp / 100;
                            slave = (byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV;
                            port = (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT;
                            // The flag register is read first, so only bit 7 changes and its other
                            // bits are written back as they were.
                            tmp2 = (byte)Class_MSISMBService.ByteRead(slave, (byte)port + 0x2);
                            btVal = 0;
                            if (val == 0)
                            {
                                // The odd test works because with a 500 step every value divided
                                // by 100 is a multiple of 5, so only a half step leaves it odd.
                                checkVal = ((tmp % 2) == 0x01);
                                if (checkVal)
                                {
                                    tmp = tmp - 5;
                                    tmp2 = (byte)(tmp2 | 0x80);
                                }
                                else
                                    tmp2 = (byte)(tmp2 & 0x7F);
                                btVal = (byte)Math.Min(tmp / 10, 255);
                            }
                            else
                            {
                                checkVal = ((tmp % 20) == 10);
                                if (checkVal)
                                {
                                    tmp -= 10;
                                    tmp2 = (byte)(tmp2 | 0x80);
                                }
                                else
                                    tmp2 = (byte)(tmp2 & 0x7F);
                                btVal = (byte)(tmp / 20);
                            }
                            // The count is written before the flag register. getVol needs both
                            // fields to read the value back.
                            Class_MSISMBService.ByteWrite(slave, port, btVal);
                            Class_MSISMBService.ByteWrite(slave, (byte)port + 0x2, tmp2);
                        }
                        else
                        {
                            // The -1 auto entry writes count 0 and clears the flag. getVol reads
                            // that 0 back as -1, or as 190000 when its CPU_Real_Name test passes.
                            slave = (byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV;
                            port = (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT;
                            tmp2 = (byte)Class_MSISMBService.ByteRead(slave, (byte)port + 0x2);
                            tmp2 = (byte)(tmp2 & 0x7F);
                            Class_MSISMBService.ByteWrite(slave, port, 0x00);
                            Class_MSISMBService.ByteWrite(slave, (byte)port + 0x2, tmp2);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.vol2_Value:
                    // setVol1 receives the voltage value from vt.Vol2, not the index.
                    if (SystemInfor((int)SYSTEMINFOR.vol2_Value) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case (int)SYSTEMINFOR.vol3_Value:
                    if (SystemInfor((int)SYSTEMINFOR.vol3_Value) != "")
                    {
                        // Outside KabyLake this goes through the mailbox. KabyLake writes the code at
                        // the same index straight to 0x2A/0x2, the register getVol reads.
                        if (!MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))//KL no need
                            setRingVol((int)vt.Vol3[pos]);
                        else
                            Class_MSISMBService.ByteWrite(0x2A, 0x2, vt.Vol3ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.vol4_Value:
                    if (SystemInfor((int)SYSTEMINFOR.vol4_Value) != "")
                    {
                        val = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x58);
                        val = (byte)(val & 0x1);
                        // Encoded as vol1, after removing the 2000 or 1000 that getVol adds; the
                        // half-step flag is bit 6 of port + 1 (0xE5). Example: 101000 on the other
                        // CPU becomes 100000, then 1000, even, so count 100 with the flag cleared.
                        tmp = (int)vt.Vol4[pos];
                        if (tmp > 0)
                        {
                            tmp -= MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 2000 : 1000;
                            checkVal = false;
                            tmp = tmp / 100;
                            slave = (byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV;
                            port = (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT;
                            // Reading the flag register first keeps every bit other than bit 6 as
                            // it was.
                            tmp2 = (byte)Class_MSISMBService.ByteRead(slave, (byte)port + 0x1);
                            btVal = 0;
                            if (val == 0)
                            {
                                checkVal = ((tmp % 2) == 0x01);
                                if (checkVal)
                                {
                                    tmp = tmp - 5;
                                    tmp2 = (byte)(tmp2 | 0x40);
                                }
                                else
                                    tmp2 = (byte)(tmp2 & 0xBF);
                                btVal = (byte)(tmp / 10);
                            }
                            else
                            {
                                checkVal = ((tmp % 20) == 10);
                                if (checkVal)
                                {
                                    tmp -= 10;
                                    tmp2 = (byte)(tmp2 | 0x40);
                                }
                                else
                                    tmp2 = (byte)(tmp2 & 0xBF);
                                btVal = (byte)(tmp / 20);
                            }
                            Class_MSISMBService.ByteWrite(slave, port, btVal);
                            Class_MSISMBService.ByteWrite(slave, (byte)port + 0x1, tmp2);
                        }
                        else
                        {
                            slave = (byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV;
                            port = (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT;
                            tmp2 = (byte)Class_MSISMBService.ByteRead(slave, (byte)port + 0x1);
                            tmp2 = (byte)(tmp2 & 0xBF);
                            Class_MSISMBService.ByteWrite(slave, port, 0x00);
                            Class_MSISMBService.ByteWrite(slave, (byte)port + 0x1, tmp2);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.vol5_Value:
                    if (SystemInfor((int)SYSTEMINFOR.vol5_Value) != "")
                    {
                        // The regulator is moved in stages. getVol, called with bHWAction true,
                        // gives the current index in Vol10Pos; each write then advances at most 5
                        // entries (5000) toward pos until pos is reached. Example: from index 60
                        // to 72 the writes are at 65, 70 and 72; from 60 down to 48 they are at
                        // 55, 50 and 48. Each write sends the value divided by 100, the unit
                        // getVol multiplies back.
                        Vol10Pos = 0;
                        getVol((int)SYSTEMINFOR.vol5_Value, ref Vol10Pos, true);
                        if (pos >= Vol10Pos)
                        {
                            do
                            {
                                Vol10Pos = pos > (Vol10Pos + 5) ? (Vol10Pos + 5) : pos;
                                // The CPU_Real_Name test picks between the two pv3203 setters;
                                // both target register 0x42.
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg(0x42, (int)(vt.Vol5[Vol10Pos] / (long)100));
                                else
                                    pv3203.setSkyLake_X_VolReg(0x42, (int)(vt.Vol5[Vol10Pos] / (long)100));
                                if (pos == Vol10Pos)
                                    break;
                            } while (true);
                        }
                        else
                        {
                            do
                            {
                                Vol10Pos = pos < (Vol10Pos - 5) ? (Vol10Pos - 5) : pos;
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg(0x42, (int)(vt.Vol5[Vol10Pos] / (long)100));
                                else
                                    pv3203.setSkyLake_X_VolReg(0x42, (int)(vt.Vol5[Vol10Pos] / (long)100));
                                if (pos == Vol10Pos)
                                    break;
                            } while (true);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.vol6_Value:
                    if (SystemInfor((int)SYSTEMINFOR.vol6_Value) != "")
                    {
                        // Same staged writes as vol5, on register 0x44.
                        Vol10Pos = 0;
                        getVol((int)SYSTEMINFOR.vol6_Value, ref Vol10Pos, true);
                        if (pos >= Vol10Pos)
                        {
                            do
                            {
                                Vol10Pos = pos > (Vol10Pos + 5) ? (Vol10Pos + 5) : pos;
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg(0x44, (int)(vt.Vol6[Vol10Pos] / (long)100));
                                else
                                    pv3203.setSkyLake_X_VolReg(0x44, (int)(vt.Vol6[Vol10Pos] / (long)100));
                                if (pos == Vol10Pos)
                                    break;
                            } while (true);
                        }
                        else
                        {
                            do
                            {
                                Vol10Pos = pos < (Vol10Pos - 5) ? (Vol10Pos - 5) : pos;
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg(0x44, (int)(vt.Vol6[Vol10Pos] / (long)100));
                                else
                                    pv3203.setSkyLake_X_VolReg(0x44, (int)(vt.Vol6[Vol10Pos] / (long)100));
                                if (pos == Vol10Pos)
                                    break;
                            } while (true);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol_Value:
                    // The GPIO output call runs before the label check, so it runs even when the
                    // item has no label. The write that follows sends the code stored at pos in
                    // vt.DDRRefToSMBVal, the same index getVol returns for that code.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.RefVol_Value) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.RefVol2_Value:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.RefVol2_Value) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.RefVol3_Value:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.RefVol3_Value) != "")
                    {
                        // When the CPU_Real_Name test passes, the code goes to REFVOL2_SLV at port
                        // - 2, the register getVol reads for this item.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT - 2, vt.DDRRef3ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef3ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol4_Value:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                    if (SystemInfor((int)SYSTEMINFOR.RefVol4_Value) != "")
                    {
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT - 1, vt.DDRRef4ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol5_Value:
                    // setGTVol receives the voltage value; getVol reads the item back through
                    // getGTOffset.
                    if (SystemInfor((int)SYSTEMINFOR.RefVol5_Value) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case (int)SYSTEMINFOR.RefVol6_Value:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol6_Value) != "")
                    {
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT - 2, vt.DDRRef3ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol7_Value:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol7_Value) != "")
                    {
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT - 1, vt.DDRRef4ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol8_Value:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol8_Value) != "")
                    {
                        val = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0x58);
                        val = (byte)((val & 0x2) >> 1);
                        tmp = (int)vt.DDRRef8[pos];
                        // Encoded as vol1 on REFVOL8_SLV after removing the 5000 or 3000 that
                        // getVol adds. The -1 auto entry writes count 0 and clears bit 7 of port +
                        // 2.
                        if (tmp > 0)
                        {
                            tmp -= MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 5000 : 3000;
                            checkVal = false;
                            tmp = tmp / 100;
                            slave = (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV;
                            port = (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT;
                            tmp2 = (byte)Class_MSISMBService.ByteRead(slave, (byte)port + 0x2);
                            btVal = 0;
                            if (val == 0)
                            {
                                checkVal = ((tmp % 2) == 0x01);
                                if (checkVal)
                                {
                                    tmp = tmp - 5;
                                    tmp2 = (byte)(tmp2 | 0x80);
                                }
                                else
                                    tmp2 = (byte)(tmp2 & 0x7F);
                                btVal = (byte)(tmp / 10);
                            }
                            else
                            {
                                checkVal = ((tmp % 20) == 10);
                                if (checkVal)
                                {
                                    tmp -= 10;
                                    tmp2 = (byte)(tmp2 | 0x80);
                                }
                                else
                                    tmp2 = (byte)(tmp2 & 0x7F);
                                btVal = (byte)(tmp / 20);
                            }
                            Class_MSISMBService.ByteWrite(slave, port, btVal);
                            Class_MSISMBService.ByteWrite(slave, (byte)port + 0x2, tmp2);
                        }
                        else
                        {
                            slave = (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV;
                            port = (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT;
                            tmp2 = (byte)Class_MSISMBService.ByteRead(slave, (byte)port + 0x2);
                            tmp2 = (byte)(tmp2 & 0x7F);
                            Class_MSISMBService.ByteWrite(slave, port, 0x00);
                            Class_MSISMBService.ByteWrite(slave, (byte)port + 0x2, tmp2);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol9_Value:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol9_Value) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.RefVol10_Value:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol10_Value) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Volpl_Offset_Value:
                    // These selector numbers match those getVol passes to getVolOffset for the
                    // same item.
                    if (SystemInfor((int)SYSTEMINFOR.Volpl_Offset_Value) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.VR_Offset_Value:
                    if (SystemInfor((int)SYSTEMINFOR.VR_Offset_Value) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_VR_Offset_Value:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VR_Offset_Value) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.UnCore_VR_Offset_Value:
                    if (SystemInfor((int)SYSTEMINFOR.UnCore_VR_Offset_Value) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.Load_VR_Offset_Value1:
                    if (SystemInfor((int)SYSTEMINFOR.Load_VR_Offset_Value1) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.Load_VR_Offset_Value2:
                    if (SystemInfor((int)SYSTEMINFOR.Load_VR_Offset_Value2) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        /// <summary>
        /// Sends a voltage in list units to mailbox item 0x11, selector 0, as a code with 1024
        /// steps per 100000, rounded. Example: 120000 * 1024 / 10000 = 12288, plus 5, divided by 10
        /// gives 1229, the code getVCoreOffset turns back into 120000. A negative value such as the
        /// -1 auto entry sends 0, which getVCoreOffset reads as -1. The multiply is int arithmetic,
        /// so values above about 2097000 would overflow.
        /// </summary>
        public override void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData((int)0x11, 0x0, pos < 0 ? 0 : ((pos * 1024 / 10000) + 5) / 10, false);
        }

        /// <summary>
        /// Same conversion as setVol1, with selector 2. setVol uses it for vol3 when that item's
        /// CPU_Real_Name test fails.
        /// </summary>
        public override void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData((int)0x11, 0x2, Vol < 0 ? 0 : ((Vol * 1024 / 10000) + 5) / 10, false);
        }

        /// <summary>
        /// Same conversion as setVol1, with selector 1, used for RefVol5.
        /// </summary>
        public override void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData((int)0x11, 0x1, Vol < 0 ? 0 : ((Vol * 1024 / 10000) + 5) / 10, false);
        }

        /// <summary>
        /// Returns the English label for an item, or an empty string when no label is given here.
        /// The empty string is the switch the rest of the class tests: buildTable does not build
        /// the list, and getVol and setVol neither read nor write the item. index is not used.
        /// Labels that test CPU_Real_Name follow the name in effect when they are read, so the
        /// constructor's lists reflect the name at construction time.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string csVal = "";
            byte val;
            switch (info)
            {
                case (int)SYSTEMINFOR.Vender_CPU:
                    csVal = "Intel";
                    break;
                case (int)SYSTEMINFOR.Vender_MB:
                    csVal = sMB;
                    break;
                case (int)SYSTEMINFOR.Generation:
                    csVal = "Intel";
                    break;
                case (int)SYSTEMINFOR.VendorStr:
                    csVal = sMB;
                    break;
                case (int)SYSTEMINFOR.Superio_Vendor:
                    csVal = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.Superio_Model:
                    csVal = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.Ring_Mul:
                    // Empty while LockMailBox is true, so getVol and setVol skip the ring ratio
                    // then.
                    csVal = this.CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.CPU_Mul:
                    // The CPU ratio gets a label only when BoolKsku is true.
                    csVal = this.CPU.BoolKsku() ? "CPU Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.GPU_Mul:
                    break;
                case (int)SYSTEMINFOR.BIOS_Text:
                    csVal = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_nonTurbo:
                    break;
                case (int)SYSTEMINFOR.BCLK_Support:
                    csVal = "1";
                    break;
                case (int)SYSTEMINFOR.BCLK_Value:
                    csVal = "Base Clock (MHz)";
                    break;
                case (int)SYSTEMINFOR.ITU_Support:
                    csVal = "1";
                    break;
                case (int)SYSTEMINFOR.ICC_Max_Value:
                    break;
                case (int)SYSTEMINFOR.vol1_Value:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "CPU Core voltage" : "VCCIN voltage";
                    break;
                case (int)SYSTEMINFOR.vol2_Value:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "CPU Core voltage";
                    break;
                case (int)SYSTEMINFOR.vol3_Value:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "ST V6 voltage" : "Ring voltage";
                    break;
                case (int)SYSTEMINFOR.vol4_Value:
                    csVal = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.vol5_Value:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "DRAM CH_A/B (V)";
                    break;
                case (int)SYSTEMINFOR.vol6_Value:
                    csVal = "DRAM CH_C/D (V)";
                    break;
                case (int)SYSTEMINFOR.vol11_Value:
                    csVal = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.RefVol_Value:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "DRAM VPP CH_A/B (V)";
                    break;
                case (int)SYSTEMINFOR.RefVol2_Value:
                    csVal = "DRAM VPP CH_C/D (V)";
                    break;
                case (int)SYSTEMINFOR.RefVol3_Value:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "DRAM VREF CH_C (V)" : "DRAM VREF CH_A (V)";
                    break;
                case (int)SYSTEMINFOR.RefVol4_Value:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "DRAM VREF CH_D (V)" : "DRAM VREF CH_B (V)";
                    break;
                case (int)SYSTEMINFOR.RefVol5_Value:
                    break;
                case (int)SYSTEMINFOR.RefVol6_Value:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? "DRAM VREF CH_C (V)" : "PLL voltage";
                    break;
                case (int)SYSTEMINFOR.RefVol7_Value:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? "DRAM VREF CH_D (V)" : "PLL OC voltage";
                    break;
                case (int)SYSTEMINFOR.RefVol8_Value:
                    csVal = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.RefVol9_Value:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? "" : "ST voltage";
                    break;
                case (int)SYSTEMINFOR.RefVol10_Value:
                    csVal = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.Volpl_Offset_Value:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "CPU Core voltage offset";
                    break;
                case (int)SYSTEMINFOR.VR_Offset_Value:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "Ring voltage offset";
                    break;
                case (int)SYSTEMINFOR.CPU_VR_Offset_Value:
                    break;
                case (int)SYSTEMINFOR.UnCore_VR_Offset_Value:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "Uncore voltage offset";
                    break;
                case (int)SYSTEMINFOR.Load_VR_Offset_Value1:
                    break;
                case (int)SYSTEMINFOR.Load_VR_Offset_Value2:
                    break;
                case (int)SYSTEMINFOR.HW_Vol1_V:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "VCCIN voltage";
                    break;
                case (int)SYSTEMINFOR.HW_Vol2_V:
                    csVal = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.HW_Vol3_V:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "DRAM CH_A/B voltage";
                    break;
                case (int)SYSTEMINFOR.HW_Vol4_V:
                    csVal = "DRAM CH_C/D voltage";
                    break;
                case (int)SYSTEMINFOR.HW_Vol5_V:
                    csVal = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.HW_Vol6_V:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "Ring voltage";
                    break;
                case (int)SYSTEMINFOR.HW_Vol14_V:
                    break;
                case (int)SYSTEMINFOR.Fan1_Threshold:
                    break;
                case (int)SYSTEMINFOR.CPUFan1_Ctl:
                    csVal = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.PUMPFan1_Ctl:
                    csVal = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSFan1_Ctl:
                    csVal = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSFan2_Ctl:
                    csVal = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SYSFan3_Ctl:
                    csVal = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.SYSFan4_Ctl:
                    csVal = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.Sensor_1:
                    csVal = "1";
                    break;
                case (int)SYSTEMINFOR.Sensor_2:
                    csVal = "1";
                    break;
                case (int)SYSTEMINFOR.Sensor_3:
                    csVal = "1";
                    break;
                case (int)SYSTEMINFOR.Fan1SpeedText:
                    csVal = "CPU";
                    break;
                case (int)SYSTEMINFOR.Fan2SpeedText:
                    break;
                case (int)SYSTEMINFOR.Fan3SpeedText:
                    csVal = "System";
                    break;
                case (int)SYSTEMINFOR.Fan4SpeedText:
                    csVal = "MOS";
                    break;
                case (int)SYSTEMINFOR.Fan5SpeedText:
                    csVal = "PCH";
                    break;
                case (int)SYSTEMINFOR.Fan6SpeedText:
                    csVal = "PCIE 1";
                    break;
                case (int)SYSTEMINFOR.Fan7SpeedText:
                    csVal = "M.2 1";
                    break;
                case (int)SYSTEMINFOR.Fan8SpeedText:
                    csVal = "M.2 2";
                    break;
                case (int)SYSTEMINFOR.MB_Killer:
                    csVal = "Killer";
                    break;
                case (int)SYSTEMINFOR.PCICard_Text:
                    break;
                case (int)SYSTEMINFOR.NIC_Realtek:
                    csVal = "Realtek";
                    break;
                case (int)SYSTEMINFOR.BIOS_Select:
                    // The value is converted to a byte and bit 7 is tested; the label is "1" when
                    // the bit is set and empty otherwise.
                    val = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    csVal = (val >> 0x07) == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.BIOS_Flag:
                    // Masking with 0x40 and shifting right by 6 tests bit 6 alone; the label is
                    // "1" when it is set.
                    val = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    val = (byte)(val & 0x40);
                    csVal = (val >> 0x06) == 1 ? "1" : "";
                    break;
            }
            return csVal;
        }

        /// <summary>
        /// Returns the localized label for an item from the application resources, mostly following
        /// the CPU_Real_Name conditions of SystemInfor, or an empty string.
        /// Application.FindResource throws when a key is not found, so every key named here must
        /// exist in the resources.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string csVal = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.Ring_Mul:
                    // LockMailBox is tested here as in SystemInfor, so the ring item loses its
                    // label in both methods together.
                    csVal = this.CPU.LockMailBox() ? "" : (string)System.Windows.Application.Current.FindResource("m_Ringratio");
                    break;
                case (int)SYSTEMINFOR.vol1_Value:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (string)System.Windows.Application.Current.FindResource("m_CPUCore_V") : (string)System.Windows.Application.Current.FindResource("m_VCCIN_V");
                    break;
                case (int)SYSTEMINFOR.vol2_Value:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)System.Windows.Application.Current.FindResource("m_CPUCore_V");
                    break;
                case (int)SYSTEMINFOR.vol3_Value:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (string)System.Windows.Application.Current.FindResource("m_STV6_V") : (string)System.Windows.Application.Current.FindResource("m_Ring_V");
                    break;
                case (int)SYSTEMINFOR.vol4_Value:
                    csVal = (string)System.Windows.Application.Current.FindResource("m_IO_V"); ;
                    break;
                case (int)SYSTEMINFOR.vol5_Value:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)System.Windows.Application.Current.FindResource("m_DRAMCH_A_B_V");
                    break;
                case (int)SYSTEMINFOR.vol6_Value:
                    csVal = (string)System.Windows.Application.Current.FindResource("m_DRAMCH_C_D_V");
                    break;
                case (int)SYSTEMINFOR.RefVol_Value:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)System.Windows.Application.Current.FindResource("m_DRAMVPPCH_A_B_V");
                    break;
                case (int)SYSTEMINFOR.RefVol2_Value:
                    csVal = (string)System.Windows.Application.Current.FindResource("m_DRAMVPPCH_C_D_V");
                    break;
                case (int)SYSTEMINFOR.RefVol3_Value:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (string)System.Windows.Application.Current.FindResource("m_DRAMVREF_C_V") : (string)System.Windows.Application.Current.FindResource("m_DRAMVREF_A_V");
                    break;
                case (int)SYSTEMINFOR.RefVol4_Value:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (string)System.Windows.Application.Current.FindResource("m_DRAMVREF_D_V") : (string)System.Windows.Application.Current.FindResource("m_DRAMVREF_B_V");
                    break;
                case (int)SYSTEMINFOR.RefVol5_Value:
                    break;
                case (int)SYSTEMINFOR.RefVol6_Value:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? (string)System.Windows.Application.Current.FindResource("m_DRAMVREF_C_V") : (string)System.Windows.Application.Current.FindResource("m_PLL_V");
                    break;
                case (int)SYSTEMINFOR.RefVol7_Value:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? (string)System.Windows.Application.Current.FindResource("m_DRAMVREF_D_V") : (string)System.Windows.Application.Current.FindResource("m_PLLOC_V");
                    break;
                case (int)SYSTEMINFOR.RefVol8_Value:
                    csVal = (string)System.Windows.Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.RefVol9_Value:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? "" : (string)System.Windows.Application.Current.FindResource("m_ST_V");
                    break;
                case (int)SYSTEMINFOR.RefVol10_Value:
                    csVal = (string)System.Windows.Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.Volpl_Offset_Value:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)System.Windows.Application.Current.FindResource("m_CPUCore_V_O");
                    break;
                case (int)SYSTEMINFOR.VR_Offset_Value:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)System.Windows.Application.Current.FindResource("m_Ring_V_O");
                    break;
                case (int)SYSTEMINFOR.CPU_VR_Offset_Value:
                    break;
                case (int)SYSTEMINFOR.UnCore_VR_Offset_Value:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)System.Windows.Application.Current.FindResource("m_UnCore_V_O");
                    break;
                case (int)SYSTEMINFOR.Load_VR_Offset_Value1:
                    break;
                case (int)SYSTEMINFOR.Load_VR_Offset_Value2:
                    break;


                case (int)SYSTEMINFOR.HW_Vol1_V:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)System.Windows.Application.Current.FindResource("m_VCCIN_V");
                    break;
                case (int)SYSTEMINFOR.HW_Vol2_V:
                    csVal = (string)System.Windows.Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.HW_Vol3_V:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)System.Windows.Application.Current.FindResource("m_DRAMCH_A_B_V");
                    break;
                case (int)SYSTEMINFOR.HW_Vol4_V:
                    csVal = (string)System.Windows.Application.Current.FindResource("m_DRAMCH_C_D_V");
                    break;
                case (int)SYSTEMINFOR.HW_Vol5_V:
                    csVal = (string)System.Windows.Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.HW_Vol6_V:
                    csVal = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)System.Windows.Application.Current.FindResource("m_Ring_V");
                    break;
                case (int)SYSTEMINFOR.HW_Vol14_V:
                    break;

                case (int)SYSTEMINFOR.CPUFan1_Ctl:
                    csVal = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.PUMPFan1_Ctl:
                    csVal = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSFan1_Ctl:
                    csVal = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSFan2_Ctl:
                    csVal = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SYSFan3_Ctl:
                    csVal = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.SYSFan4_Ctl:
                    csVal = "SYS fan 4";
                    break;

                case (int)SYSTEMINFOR.Fan1SpeedText:
                    csVal = (string)System.Windows.Application.Current.FindResource("m_CPU");
                    break;
                case (int)SYSTEMINFOR.Fan2SpeedText:
                    break;
                case (int)SYSTEMINFOR.Fan3SpeedText:
                    csVal = (string)System.Windows.Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.Fan4SpeedText:
                    csVal = "MOS";
                    break;
                case (int)SYSTEMINFOR.Fan5SpeedText:
                    csVal = "PCH";
                    break;
                case (int)SYSTEMINFOR.Fan6SpeedText:
                    csVal = "PCIE 1";
                    break;
                case (int)SYSTEMINFOR.Fan7SpeedText:
                    csVal = "M.2 1";
                    break;
                case (int)SYSTEMINFOR.Fan8SpeedText:
                    csVal = "M.2 2";
                    break;


                // These items return no label from this method.
                case (int)SYSTEMINFOR.GPU_Mul:
                    break;
                case (int)SYSTEMINFOR.CPU_Mul:
                    break;
                case (int)SYSTEMINFOR.CPU_nonTurbo:
                    break;
                case (int)SYSTEMINFOR.BCLK_Value:
                    break;
                case (int)SYSTEMINFOR.ICC_Max_Value:
                    break;
                case (int)SYSTEMINFOR.Fan1_Threshold:
                    break;
                case (int)SYSTEMINFOR.Fan2_Threshold:
                    break;
                case (int)SYSTEMINFOR.Fan3_Threshold:
                    break;
                case (int)SYSTEMINFOR.Fan4_Threshold:
                    break;
                case (int)SYSTEMINFOR.Fan5_Threshold:
                    break;
                case (int)SYSTEMINFOR.Fan6_Threshold:
                    break;
                case (int)SYSTEMINFOR.Fan7_Threshold:
                    break;
                case (int)SYSTEMINFOR.Fan8_Threshold:
                    break;
                case (int)SYSTEMINFOR.Sensor_1:
                    break;
                case (int)SYSTEMINFOR.Sensor_2:
                    break;
                case (int)SYSTEMINFOR.Sensor_3:
                    break;
                case (int)SYSTEMINFOR.MB_Killer:
                    break;
                case (int)SYSTEMINFOR.PCICard_Text:
                    break;
                case (int)SYSTEMINFOR.NIC_Text:
                    break;
                case (int)SYSTEMINFOR.BIOS_Select:
                    break;
                case (int)SYSTEMINFOR.BIOS_Flag:
                    break;
            }
            return csVal;
        }
        #endregion
    }
}
