/*
 * Reads, lists and applies this board's overclocking voltages, ratios and fan settings, and reads
 * its live voltage sensors. The constructor runs buildTable in parallel for ids 0 to 31 to fill
 * the shared vt lookup tables. getVolCount, getVolDefault, IsWarningLevel and getWarningLevel then
 * work only on those tables, by index. getVol reads SMB registers, super-I/O channels, CPU mailbox
 * codes, an MSR, PCI config or memory when bHWAction is true, snaps the reading to a table entry,
 * caches it in an m_ field and returns it in volts. setVol takes a table index and writes that
 * entry back. Table voltages are in units of 1e-5 V, so 120000 shows as 1.2000, and -1 marks an
 * Auto entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows;

namespace CommandCenter.MB.X99
{
    /// <summary>
    /// Caches each item's last reading in inherited m_ fields, so any getter called with bHWAction
    /// false returns whatever the last hardware read left there. The other fields and tables are
    /// also inherited from Mainboard.
    /// </summary>
    internal class MS7B06_1 : Mainboard
    {
        #region Variable
        List<int> VCCINToSMBVal = new List<int>();
        /// <summary>
        /// Voltage, in 1e-5 V units, for each SVID mailbox code in vt.Vol1ToSMBVal at the same
        /// index. buidSVIDMailboxTable fills both lists together, so index k of one always pairs
        /// with index k of the other.
        /// </summary>
        public List<long> VCCIN = new List<long>();

        /// <summary>
        /// Device address and register pairs for the board's regulators and monitors. The VOL1 pair
        /// 0xE0/0xE3, the VOL4 pair 0xEA/0xE4 and the REFVOL8 pair 0xEA/0xE3 match the literals
        /// used for CPU_Core_V1, ST_V and SA_V in getVol and setVol, so an address change has to be
        /// made in both places.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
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
        }

        /// <summary>
        /// Warning limits per setting, in the same 1e-5 V units as the tables, except the FSB pair,
        /// which is compared directly with vt.FSB entries. Every _Lower value is 0, which is why
        /// getWarningLevel returns minIndex 0 for the voltage items.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// IsWarningLevel flags an FSB entry above 103 or below 97, and getWarningLevel looks
            /// up these exact values in vt.FSB.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,
            /// <summary>
            /// 2.30 V in table units. For one CPU family, IsWarningLevel and getWarningLevel use
            /// 130000 (1.30 V) instead.
            /// </summary>
            Vol1_Upper = 230000,
            Vol1_Lower = 000000,
            Vol2_Upper = 130000,
            Vol2_Lower = 000000,
            Vol3_Upper = 120000,
            Vol3_Lower = 000000,
            Vol4_Upper = 120000,
            Vol4_Lower = 000000,
            Vol5_Upper = 141000,
            Vol5_Lower = 000000,
            Vol6_Upper = 141000,
            Vol6_Lower = 000000,
            RefVol_Upper = 281000,
            RefVol_Lower = 000000,
            RefVol2_Upper = 281000,
            RefVol2_Lower = 000000,
            RefVol3_Upper = 065000,
            RefVol3_Lower = 000000,
            RefVol4_Upper = 065000,
            RefVol4_Lower = 000000,
            RefVol5_Upper = 120000,
            RefVol5_Lower = 000000,
            RefVol6_Upper = 131000,
            RefVol6_Lower = 000000,
            RefVol7_Upper = 131000,
            RefVol7_Lower = 000000,
            RefVol8_Upper = 120000,
            RefVol8_Lower = 000000,
            RefVol9_Upper = 131000,
            RefVol9_Lower = 000000,
            RefVol10_Upper = 121000,
            RefVol10_Lower = 000000,
            /// <summary>
            /// The offset tables step by 100 per entry, so the 5000 limit (0.05 V) falls at index
            /// 50, 10000 at index 100 and 20000 at index 200.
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
        #endregion

        /// <summary>
        /// Every table is built before any other method can query it. buildTable runs concurrently
        /// for several ids, so a table must not depend on another id's table being built first, and
        /// the log lines come out in varying order.
        /// </summary>
        public MS7B06_1()
            : base()
        {
            Parallel.For(0, 32, delegate(int i)
            {
                // Enum formatting prints the member name, so an id in 0..31 with no SYSTEMINFOR
                // member is logged as a bare number.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", (SYSTEMINFOR)i), false);
                this.buildTable(i);
            });
            // These assignments run only after Parallel.For returns, and Parallel.For waits for
            // every buildTable call to finish.
            nSystemp3 = 0x94;
            nSystemp4 = 0x92;
            nSystemp5 = 0x93;
            // This board has two DRAM voltage settings: CPU_Core_V3 and DRAMCH_AB_V, which getVol
            // and setVol drive through pv3203 registers 0x42 and 0x44.
            MOTHERBOARD_VARIABLE.TwoDRAMVol = true;

        }
        /// <summary>
        /// Hands automatic fan control to the super-I/O service's hw_setnAutoFan4 routine.
        /// setAutoFanEnd below calls the matching end routine and passes its bool result through.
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
        /// Returns the cached CPU voltage unless bHWAction is true. In that case it polls the
        /// sensor until it reads above zero, then falls back to MSR 0x198 if the result is under
        /// 0.5 V.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    // One CPU family reads VIN channel 0xC in thousandths, so a raw 1200 gives 1.2
                    // V. The others read channel 0x80 and double it, so a raw 600 also gives 1.2
                    // V.
                    if(MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                        m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(0xC) / 1000f;
                    else
                        m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2 / 1000f;
                    // The break comes after the read, so the loop makes at most seven reads (i = 0
                    // to 6). A sensor that keeps returning zero or less still ends the loop,
                    // keeping its last value.
                    if (i > 5)
                        break;
                    i++;
                }
                while (m_CPUSensorVolt <= 0);
                // Below 0.5 V the value is replaced by the MSR reading: eax divided by 8192, so
                // eax 9830 gives about 1.2 V. The returned status is not examined.
                if (m_CPUSensorVolt < 0.5f)
                {
                    uint status = 0;
                    uint eax = 0;
                    status = Class_PELRAVELCommService.readMSR(0x198, ref eax);
                    m_CPUSensorVolt = ((eax*1f) / 8192);
                }
            }
            return m_CPUSensorVolt;
        }
        /// <summary>
        /// Same polling as getCPUSensorVolt, with no MSR fallback: channel 0x83 in thousandths,
        /// doubled, so a raw 1650 reads as 3.3 V.
        /// </summary>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000f * 2;
                    if (i > 5)
                        break;
                    i++;
                }
                while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }
        /// <summary>
        /// Channel 0x81 in thousandths, times 5, so a raw 1000 reads as 5.0 V. The loop makes at
        /// most seven reads while the value is zero or negative.
        /// </summary>
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / 1000f * 5;
                    if (i > 5)
                        break;
                    i++;
                }
                while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }
        /// <summary>
        /// Channel 0x84 in thousandths, times 12, so a raw 1000 reads as 12.0 V. The loop uses the
        /// same seven-read limit.
        /// </summary>
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000f * 12;
                    if (i > 5)
                        break;
                    i++;
                }
                while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }
        /// <summary>
        /// Derives the DRAM frequency from a memory ratio field and the base clock blck, and stores
        /// the raw ratio field in ratio. One CPU-name test selects PCI config reads, the other path
        /// reads memory-mapped registers. In each path a mode bit picks either 13333 or 10000 per
        /// ratio step, scaled by blck/10000.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            uint data = 0;
            uint busbus = 0;
            int temp;
            if(MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake"))
            {
                temp = 0;
                // Bits 8 to 15 of this first read become the first argument of the second read, so
                // the two reads must stay in this order.
                busbus = Class_PELRAVELCommService.readPCICFG(0x00, 0x02, 0x08, 0xCC, false);
                temp = (int)(busbus & 0xFF00) >> 8;
                data = Class_PELRAVELCommService.readPCICFG(temp, 0x01, 0x1E, 0x98, true);
                // Bits 8 to 11 of the second read select the multiplier mode and bits 0 to 5 hold
                // the ratio.
                temp = (int)(data & 0xF00) >> 8;
                data = data & 0x3F;
                ratio = data;
                // For ratio 16 and blck 100, mode 0 gives (16*13333+5)*100/10000 = 2133, and any
                // other mode gives 16*10000*100/10000 = 1600. The uint cast drops the fraction.
                if (temp == 0)
                    data = (uint)(Convert.ToDouble((data*13333 + 5) * blck/10000));
                else
                    data = (uint)(Convert.ToDouble(data*10000*blck/10000));
            }
            else
            {
                // Only the low byte of each memory read is kept. Bit 4 of the first byte selects
                // the mode, its low four bits are the ratio, and the whole second byte is added to
                // twice the ratio.
                data = (byte)Class_PELRAVELCommService.readMemory(0xFED15E00);

                byte dataExt= (byte)Class_PELRAVELCommService.readMemory(0xFED15E01);
                temp = (int)(data & 0x10) >> 4;
                data = data & 0xF;
                ratio = data;
                // For ratio 8, second byte 0 and blck 100, mode 0 gives (16*13333+5)*100/10000 =
                // 2133, and the other mode gives 16*10000*100/10000 = 1600.
                if (temp == 0)
                    data = (uint)(Convert.ToDouble(((data * 2) + dataExt) * 13333 + 5) * blck/10000);
                else
                    data = (uint)(Convert.ToDouble(((data * 2) + dataExt) * 10000) * blck/10000);
            }
            // The whole-number uint result is widened to float on return, so fractions lost in the
            // casts above stay lost.
            return data;
        }
        /// <summary>
        /// Returns the value of item Vol in volts (the stored 1e-5 V value divided by 100000) and
        /// sets pos1 to its index in the matching vt table. With bHWAction false, or when
        /// SystemInfor gives the item an empty label, no hardware is touched: pos1 stays 0 and the
        /// cached m_ field is returned. Snapped readings are replaced by the entry
        /// GetVoltageDiscount ranks first before the index is taken.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float m_Vol = 0;
            byte volData;
            List<string> csItem = new List<string>();
            string val = "";
            bool m_bValue = false;
            switch (Vol)
            {
                // The ratio comes from the INI key Ring in section VOL when it has text. Otherwise
                // it comes from the BIOS setting "Ring Ratio", and it becomes -1 if that lookup
                // fails or its text does not parse. A non-numeric INI value makes Convert.ToInt16
                // throw.
                case (int)SYSTEMINFOR.Ring_Multiper://ring multiplier
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Ring_Multiper) != "")
                    {
                        val = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(val))
                        {
                            val = Class_MSIBIOSDataService.GetBIOS(ref csItem, "Ring Ratio", ref m_bValue);
                            if (m_bValue)
                            {
                                try
                                {
                                    m_Vol = (float)Class_LogMessage.StringToInt(val);
                                }
                                catch (Exception)
                                {
                                    m_Vol = -1;

                                }
                            }
                            else
                                m_Vol = -1;
                        }
                        else
                            m_Vol = Convert.ToInt16(val);
                        // Only the ratio's index survives: m_Vol is overwritten with pos1 below.
                        // pos1 is -1 when the ratio is not in vt.RingRatio.
                        pos1 = vt.RingRatio.IndexOf(m_Vol);
                    }
                    m_Vol = pos1;
                    break;
                case (int)SYSTEMINFOR.CPU_Core_V1://CPU Core Voltage
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_Core_V1) != "")
                    {
                        // Device 0xE0 register 0xE3 holds the whole steps, bit 7 of 0xE5 a half
                        // step, and bit 1 of 0x58 the step size. Step bit 0 with 120 and a half
                        // step gives (1200+5)*100 = 120500. Step bit 1 with 60 and no half step
                        // gives 1200*100 = 120000.
                        byte STV6, VCCINVal;
                        STV6 = (byte)Class_MSISMBService.ByteRead(0xE0, 0xE3);
                        VCCINVal = (byte)Class_MSISMBService.ByteRead(0xE0, 0xE5);
                        volData = (byte)((VCCINVal & 0x80) >> 7);
                        byte CPUSVIDValue = (byte)Class_MSISMBService.ByteRead(0xE0, 0x58);
                        CPUSVIDValue = (byte)((CPUSVIDValue &0x2) >> 1);
                        if (CPUSVIDValue == 0)
                            m_Vol1 = ((STV6 * 10) + (volData * 5)) * 100;
                        else
                            m_Vol1 = ((STV6 * 20) + (volData * 10)) * 100;

                        // A zero register becomes 190000 for the family this test matches, which
                        // the block below resolves through the mailbox. For other families it
                        // becomes -1, the Auto entry.
                        m_Vol1 = m_Vol1 == 0 ? (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 190000 : -1) : m_Vol1;

                        // Snaps the reading to the table entry GetVoltageDiscount ranks first. The
                        // index is then used to copy that exact entry back into m_Vol1.
                        pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                        {                          
                            // When the snapped value is 190000 (what a zero register becomes
                            // above), the voltage is read through the SVID mailbox instead.
                            // getSVIDOffset's code, clamped to 0x4CD..0xC28, indexes
                            // vt.Vol1ToSMBVal, and VCCIN at the same index gives the value.
                            if (m_Vol1 == 190000)
                            {
                                m_Vol1 = getSVIDOffset();
                                pos1 = vt.Vol1ToSMBVal.IndexOf((int)m_Vol1);
                                if (pos1 >= 0 && pos1 < VCCIN.Count())
                                    m_Vol1 = VCCIN[pos1];

                                // Rounds up to the register step. Code 1250 gives 122052, which
                                // becomes 122500 with 500 steps and 123000 with 1000 steps.
                                if (CPUSVIDValue ==0)
                                {
                                    m_Vol1 = (int)(Math.Ceiling(m_Vol1 / 500d) * 500d);
                                }
                                else
                                {
                                    m_Vol1 = (int)(Math.Ceiling(m_Vol1 / 1000d) * 1000d);
                                }
                                // Exactly 120000 is the bottom of the VCCIN range, which code
                                // 0x4CD maps to. It is turned back into 190000 before the final
                                // snap.
                                if (m_Vol1 == 120000)
                                    m_Vol1 = 190000;
                                pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                        }
                    }
                    m_Vol = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.CPU_Core_V2://CPU Core Voltage Offset
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_Core_V2) != "")
                    {
                        // getVCoreOffset returns -1 or 80000..180000. The result is snapped into
                        // vt.Vol2, which holds Auto followed by 80000..210000 in steps of 100.
                        m_Vol2 = getVCoreOffset();
                        pos1 = vt.Vol2.IndexOf((int)vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    m_Vol = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.Ring_V://Ring Voltage Offset
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Ring_V) != "")
                    {
                        // getRingOffset's value is snapped into vt.Vol3, which has the same
                        // Auto-plus-80000..210000 layout as vt.Vol2.
                        m_Vol3 = getRingOffset();
                        pos1 = vt.Vol3.IndexOf((int)vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                            m_Vol3 = vt.Vol3[pos1];

                    }
                    m_Vol = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.ST_V://ST Voltage
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.ST_V) != "")
                    {
                        // Device 0xEA register 0xE4 holds the whole steps, bit 6 of 0xE5 the half
                        // step, and bit 0 of 0x58 the step size. In mode 0, 100 with no half step
                        // gives 100000.
                        byte ST, VCCST;
                        ST = (byte)Class_MSISMBService.ByteRead(0xEA, 0xE4);
                        VCCST = (byte)Class_MSISMBService.ByteRead(0xEA, 0xE5);
                        volData = (byte)((VCCST & 0x40) >> 6);
                        byte SVIDValue = (byte)Class_MSISMBService.ByteRead(0xEA, 0x58);
                        SVIDValue &= 1;
                        if (SVIDValue == 0)
                            m_Vol4 = ((ST * 10) + (volData * 5)) * 100;
                        else
                            m_Vol4 = ((ST * 20) + (volData * 10)) * 100;
                        // Zero means Auto (-1). Any other value gets 2000 or 1000 added, chosen by
                        // CPU name, and setVol subtracts the same amount before encoding. So a
                        // decoded 100000 returns as 102000 or 101000.
                        if (m_Vol4 == 0)
                        {
                            m_Vol4 = -1;
                        }
                        else
                        {
                            m_Vol4 += MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")? 2000:1000;
                        }
                        pos1 = vt.Vol4.IndexOf((int)vt.Vol4.OrderBy(p => GetVoltageDiscount(m_Vol4, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count)
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    m_Vol = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.CPU_Core_V3://DRAM CH_A/B Voltage
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_Core_V3) != "")
                    {
                        // The pv3203 register 0x42 value times 100 is snapped into vt.Vol5, so a
                        // register value of 1200 becomes 120000 at index 60.
                        m_Vol5 = pv3203.getVolReg(0x42) * 100;
                        m_Vol5 = vt.Vol5.OrderBy(p => GetVoltageDiscount(m_Vol5, p)).First();
                        pos1 = vt.Vol5.IndexOf(m_Vol5);
                    }
                    m_Vol = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.DRAMCH_AB_V://DRAM CH_C/D Voltage
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAMCH_AB_V) != "")
                    {
                        // Same as the case above, for register 0x44 and vt.Vol6.
                        m_Vol6 = pv3203.getVolReg(0x44) * 100;
                        m_Vol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount(m_Vol6, p)).First();
                        pos1 = vt.Vol6.IndexOf(m_Vol6);
                    }
                    m_Vol = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.DRAMVREF_AB_V://DRAM VREF CH_A/B Voltage
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAMVREF_AB_V) != "")
                    {
                        // The raw byte from device 0x2A register 0x03 is looked up as a code in
                        // vt.DDRRefToSMBVal, and the voltage at that index becomes m_RefVol1. An
                        // unknown code leaves pos1 at -1 and the cached value unchanged.
                        volData = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x03));
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)volData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    m_Vol = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.DRAMVREF_CD_V://DRAM VREF CH_C/D Voltage
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAMVREF_CD_V) != "")
                    {
                        // Device 0x28 register 0x03 is looked up the same way in
                        // vt.DDRRef2ToSMBVal.
                        volData = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x03));
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)volData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    m_Vol = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.DRAMVREF_A_V://DRAM VREF CH_A Voltage
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAMVREF_A_V) != "")
                    {
                        // The device and register depend on the CPU name: 0x28 register 1 for one
                        // family, 0x26 register 2 otherwise. setVol writes to the same pair.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                            volData = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 1));
                        else
                            volData = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));
                        pos1 = vt.DDRRef3ToSMBVal.IndexOf((int)volData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef3.Count())
                            m_RefVol3 = vt.DDRRef3[pos1];
                    }
                    m_Vol = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.DRAMVREF_B_V://DRAM VREF CH_B Voltage
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAMVREF_B_V) != "")
                    {
                        // The same family choice applies here: 0x28 register 2, or 0x26 register
                        // 3.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                            volData = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 2));
                        else
                            volData = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf((int)volData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    m_Vol = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.DDRVREF://DDR VREF Voltage
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRVREF) != "")
                    {
                        // getGTOffset's value is snapped into vt.DDRRef5 (Auto plus 80000..210000
                        // in steps of 100).
                        m_RefVol5 = getGTOffset();
                        pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    m_Vol = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.DRAMVREF_C_V://DRAM VREF CH_C Voltage
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAMVREF_C_V) != "")
                    {
                        // Reads device 0x28 register 1 for one family and device 0x24 register 3
                        // for the other. The code's index in vt.DDRRef6ToSMBVal gives the voltage.
                        if(MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            volData = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 1));
                        else
                            volData = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x03));
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)volData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    m_Vol = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.DRAMVREF_D_V://DRAM VREF CH_D Voltage
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAMVREF_D_V) != "")
                    {
                        // Reads device 0x28 register 2 for one family and device 0x24 register 2
                        // for the other, then looks the code up in vt.DDRRef7ToSMBVal.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            volData = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
                        else
                            volData = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x02));
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)volData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    m_Vol = m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.SA_V://CPU System Agent Voltage
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SA_V) != "")
                    {
                        byte VCCSA, VCCSAVal;
                        // Uses the same encoding as CPU_Core_V1, on device 0xEA: the step count in
                        // register 0xE3, the half step in bit 7 of 0xE5, and the step size in bit
                        // 1 of 0x58.
                        VCCSA = (byte)Class_MSISMBService.ByteRead(0xEA, 0xE3);
                        VCCSAVal = (byte)Class_MSISMBService.ByteRead(0xEA, 0xE5);
                        volData = (byte)((VCCSAVal & 0x80) >> 7);
                        byte VCCSASVIDValue = (byte)Class_MSISMBService.ByteRead(0xEA, 0x58);
                        VCCSASVIDValue = (byte)((VCCSASVIDValue & 2) >> 1);
                        if (VCCSASVIDValue == 0)
                            m_RefVol8 = ((VCCSA * 10) + (volData * 5))*100;
                        else
                            m_RefVol8 = ((VCCSA * 20) + (volData * 10))*100;
                        // Zero means Auto. Otherwise 5000 or 3000 is added by CPU name, the same
                        // amount setVol removes before writing. So a decoded 80000 returns as
                        // 85000 or 83000.
                        if (m_RefVol8 == 0)
                        {
                            m_RefVol8 = -1;
                        }
                        else
                        {
                            m_RefVol8 += MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")?5000:3000;

                        }
                        pos1 = vt.DDRRef8.IndexOf((int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount(m_RefVol8, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    m_Vol = m_RefVol8;
                    break;
                case (int)SYSTEMINFOR.PLLOC_V://PLLOC
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PLLOC_V) != "")
                    {
                        // The raw byte from device 0x24 register 1 is looked up in
                        // vt.DDRRef9ToSMBVal. That table is empty for one CPU family, so pos1 is
                        // -1 there.
                        volData = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x01));
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf((int)volData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    m_Vol = m_RefVol9;
                    break;
                case (int)SYSTEMINFOR.PCH_V://PCH Voltage
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH_V) != "")
                    {
                        volData = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x01));
                        // 0 is not a code in vt.DDRRef10ToSMBVal, so a zero byte is read as 128
                        // (0x80). 128 is the first code of the table's upper segment (100000) and
                        // the code getVolDefault uses for this item.
                        if (volData == 0)
                            volData = 128;
                        
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf((int)volData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    m_Vol = m_RefVol10;
                    break;
                case (int)SYSTEMINFOR.VCore_Offset://CPU Core Voltage Offset
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCore_Offset) != "")
                    {
                        // Offset items call getVolOffset with a channel number: 0 here, 2 for
                        // ring, then 1, 3, 4 and 5. Its value is matched exactly in the offset
                        // table, so anything other than a multiple of 100 in 0..99000 gives pos1
                        // -1.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    m_Vol = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.Ring_Offset:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Ring_Offset) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    m_Vol = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.VTT_V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VTT_V) != "")
                    {

                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    m_Vol = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.Un_Core_Offset:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Un_Core_Offset) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    m_Vol = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.SA_Core_Offset:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SA_Core_Offset) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    m_Vol = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.System_Agent_Offset:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.System_Agent_Offset) != "")
                    {

                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    m_Vol = m_VolOffset6;
                    break;
                case (int)HWSTATUS.CPU_Core_Voltage:
                    if (bHWAction && SystemInfor((int)HWSTATUS.CPU_Core_Voltage) != "")
                    {
                        // Sensor cases keep raw readings in m_HWVol fields. Here channel 0x80 is
                        // doubled and read only once. A raw 600 becomes 1200, then 120000, and
                        // returns 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) *2;
                    }
                    m_Vol = m_HWVol1 * 100;
                    break;
                case (int)HWSTATUS.CPU_Input_Voltage:
                    if (bHWAction && SystemInfor((int)HWSTATUS.CPU_Input_Voltage) != "")
                    {
                        // Polls VIN channel 0xd up to seven times until it is positive. The *100
                        // here and the /100000 at the end make the return the raw value divided by
                        // 1000.
                        int i = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(0xd);
                            if (i > 5)
                                break;
                            i++;
                        }
                        while (m_HWVol2 <= 0);
                    }
                    m_Vol = m_HWVol2 * 100;
                    break;
                case (int)HWSTATUS.VCCSA:
                    if (bHWAction && SystemInfor((int)HWSTATUS.VCCSA) != "")
                    {
                        int i = 0;
                        do
                        {
                            // Channel 0x8d is doubled, so a raw 600 returns 1.2.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2;
                            if (i > 5)
                                break;
                            i++;
                        }
                        while (m_HWVol3 <= 0);
                    }
                    m_Vol = m_HWVol3 * 100;
                    break;
                case (int)HWSTATUS.DRAMCH_AB_Voltage:
                    if (bHWAction && SystemInfor((int)HWSTATUS.DRAMCH_AB_Voltage) != "")
                    {
                        int i = 0;
                        do
                        {
                            // Channel 0x8c is doubled, with the same seven-read limit.
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c) * 2;
                            if (i > 5)
                                break;
                            i++;
                        }
                        while (m_HWVol4 <= 0);
                    }
                    m_Vol = m_HWVol4 * 100;
                    break;
                case (int)HWSTATUS.PU_SA_Voltage:
                    if (bHWAction && SystemInfor((int)HWSTATUS.PU_SA_Voltage) != "")
                    {
                        int i = 0;
                        do
                        {
                            // VIN channel 0xe is read in thousandths, so a raw 1050 returns 1.05.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(0xe);
                            if (i > 5)
                                break;
                            i++;
                        }
                        while (m_HWVol5 <= 0);
                    }
                    m_Vol = m_HWVol5 * 100;
                    break;
                case (int)HWSTATUS.PU_PCH_Voltage:
                    if (bHWAction && SystemInfor((int)HWSTATUS.PU_PCH_Voltage) != "")
                    {
                        int i = 0;
                        do
                        {
                            // VIN channel 10 is halved before scaling, so a raw 2000 returns 1.0.
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(10) / 2f;
                            if (i > 5)
                                break;
                            i++;
                        }
                        while (m_HWVol6 <= 0);
                    }
                    m_Vol = m_HWVol6 * 100;
                    break;
                case (int)HWSTATUS.CPU_GT_Voltage:
                    if (bHWAction && SystemInfor((int)HWSTATUS.CPU_GT_Voltage) != "")
                    {
                        int i = 0;
                        do
                        {
                            // This reading is scaled by 100000 instead of 100, so the final
                            // division returns the raw reading unchanged.
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                                break;
                            i++;
                        }
                        while (m_HWVol7 <= 0);
                    }
                    m_Vol = m_HWVol7 * 100000;
                    break;
            }
            // Every case stores its value in 1e-5 V units, so this single division turns 120000
            // into 1.2f. A Vol id with no case leaves m_Vol at 0 and returns 0.
            var ret1Val = m_Vol / 100000f;
            return ret1Val;
        }
        /// <summary>
        /// Returns the table index of each item's default entry, or -1 for unhandled ids and values
        /// that are not found. When a table starts with the -1 Auto entry, the default is that
        /// entry at index 0; otherwise the listed value is looked up exactly. Reading element 0 of
        /// an empty table throws.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double pos1 = -1;
            switch ((SYSTEMINFOR)Vol)
            {
                case SYSTEMINFOR.Ring_Multiper://ring multiplier
                    // The ring default is always index 0.
                    pos1 = 0;
                    break;
                case SYSTEMINFOR.CPU_Ratio:
                    int nMSRRatio = 0;
                    int nPMax = 0;
                    // The default CPU ratio is the non-turbo maximum reported by the CPU service,
                    // found by value in vt.Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref nMSRRatio,ref nPMax);
                    pos1 = vt.Multiplier.IndexOf(nMSRRatio);
                    break;
                case SYSTEMINFOR.GPU_Freq:
                    // Looks up the value read from memory 0xFED15998 in vt.GPURatio, but only when
                    // SystemInfor gives CPU_Clock a label. This class returns an empty string for
                    // CPU_Clock, so pos1 stays -1.
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Clock) != "")
                    {
                        int m_x77B20008 = 0;
                        m_x77B20008 = Class_PELRAVELCommService.readMemory(0xFED15998);
                        pos1 = Convert.ToDouble(vt.GPURatio.IndexOf(m_x77B20008));
                    }
                    break;
                case SYSTEMINFOR.CPU_Core_V1://CPU Core Voltage
                    // The mailbox table has no Auto entry, so 190000 is at (190000-120000)/500 =
                    // 140, or 70 with 1000 steps. The core table starts with -1, so it returns
                    // index 0 whichever value was chosen.
                    long val = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? 120000 : 190000;
                    if (vt.Vol1[0] < 0) val = -1;
                    pos1 = vt.Vol1.IndexOf(val);
                    break;
                case SYSTEMINFOR.CPU_Core_V2://CPU Core Voltage
                    long altval = 120000;
                    // vt.Vol2 always starts with -1 when built, so this returns 0. Without that
                    // entry, 120000 would sit at index 400.
                    if (vt.Vol2[0] < 0) altval = -1;
                    pos1 = vt.Vol2.IndexOf(altval);
                    break;
                case SYSTEMINFOR.Ring_V://Ring Voltage
                    // The same Auto-first rule applies for vt.Vol3, with Vol3_Upper (120000) as
                    // the value otherwise.
                    long val1 = (long)VOLTAGE_THRESHOLD.Vol3_Upper;
                    if (vt.Vol3[0] < 0) val1 = -1;
                    pos1 = vt.Vol3.IndexOf(val1);
                    break;
                case SYSTEMINFOR.ST_V://ST Voltage
                    // vt.Vol4 begins with Auto, so its default index is 0.
                    long val2 = 100000;
                    if (vt.Vol4[0] < 0) val2 = -1;
                    pos1 = vt.Vol4.IndexOf(val2);
                    break;
                case SYSTEMINFOR.CPU_Core_V3:
                    // vt.Vol5 has no Auto entry, so 120000 is found at (120000-60000)/1000 = 60.
                    // vt.Vol6 below also gives 60.
                    long val3 = 120000;
                    if (vt.Vol5[0] < 0) val3 = -1;
                    pos1 = vt.Vol5.IndexOf(val3);
                    break;
                case SYSTEMINFOR.DRAMCH_AB_V:
                    long val4 = 120000;
                    if (vt.Vol6[0] < 0) val4 = -1;
                    pos1 = vt.Vol6.IndexOf(val4);
                    break;
                case SYSTEMINFOR.DRAMVREF_AB_V://DRAM VREF CH_A/B Voltage
                    // The VREF defaults are the position of code 0. In vt.DDRRefToSMBVal code 0
                    // follows the 126 codes 0xFE..0x81, so it is index 126, worth 250000.
                    pos1 = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.DRAMVREF_CD_V://DRAM VREF CH_C/D Voltage
                    pos1 = vt.DDRRef2ToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.DRAMVREF_A_V://DRAM VREF CH_A Voltage
                    // In vt.DDRRef3ToSMBVal the codes run from 0x60 down to 0, so code 0 is index
                    // 96, worth 60000.
                    pos1 = vt.DDRRef3ToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.DRAMVREF_B_V://DRAM VREF CH_B Voltage
                    pos1 = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.DDRVREF://DDR VREF Voltage
                    // vt.DDRRef5 starts with Auto, so the default is index 0.
                    long val5 = 100000;
                    if (vt.DDRRef5[0] < 0) val5 = -1;
                    pos1 = vt.DDRRef5.IndexOf(val5);
                    break;
                case SYSTEMINFOR.DRAMVREF_C_V://DRAM VREF CH_C Voltage
                    // The index depends on which layout buildRefVolTable6 built: 96 (60000) for
                    // one family, 40 (100000) for the other.
                    pos1 = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.DRAMVREF_D_V://DRAM VREF CH_D Voltage
                    // In the non-matching family's layout, code 0 follows the 60 codes 0xBC..0x81,
                    // so it is index 60, worth 120000. The other layout gives 96.
                    pos1 = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.SA_V://SA Voltage
                    long val6 = 85000;
                    // vt.DDRRef8 starts with Auto, so the default is index 0.
                    if (vt.DDRRef8[0] < 0) val6 = -1;
                    pos1 = vt.DDRRef8.IndexOf(val6);
                    break;
                case SYSTEMINFOR.PLLOC_V://PLLOC Voltage
                    // Code 0 follows the 40 codes 0xA8..0x81, so index 40, worth 100000. For the
                    // family that skips this table, IndexOf returns -1.
                    pos1 = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.PCH_V://PCH Voltage
                    // Code 128 follows the 40 codes 0x28..0x01, so it is index 40, worth 100000.
                    pos1 = vt.DDRRef10ToSMBVal.IndexOf(128);
                    break;
                case SYSTEMINFOR.VCore_Offset://CPU Core Voltage Offset
                    // All six offset ids look up 0 in vt.VolOffset2, which is index 0 whenever
                    // that table was built and -1 otherwise.
                    pos1 = vt.VolOffset2.IndexOf(0);
                    break;
                case SYSTEMINFOR.Ring_Offset://Ring Voltage Offset
                    pos1 = vt.VolOffset2.IndexOf(0);
                    break;
                case SYSTEMINFOR.VTT_V:
                    pos1 = vt.VolOffset2.IndexOf(0);
                    break;
                case SYSTEMINFOR.Un_Core_Offset:
                    pos1 = vt.VolOffset2.IndexOf(0);
                    break;
                case SYSTEMINFOR.SA_Core_Offset:
                    pos1 = vt.VolOffset2.IndexOf(0);
                    break;
                case SYSTEMINFOR.System_Agent_Offset:
                    pos1 = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return pos1;
        }
        /// <summary>
        /// Clears csItem and fills it with the display strings for item Vol, returning the number
        /// of entries added. Ratios print with one decimal and voltages as value/1e5 with four
        /// decimals (120500 shows as 1.2050). A -1 entry shows as the m_Auto resource string.
        /// </summary>
        public override int getVolCount(int Vol, ref List<String> csItem)
        {
            csItem.Clear();
            int pos = 0;
            string temp;
            switch (Vol)
            {
                case 0://GPU ratio
                    pos = vt.GPURatio.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        temp = string.Format("{0:0.0}", vt.GPURatio[i]);
                        // Inserting at i into a list that was just cleared is the same as
                        // appending, so csItem index i matches table index i, which is the pos
                        // later passed to setVol.
                        csItem.Insert(i, temp);
                    }
                    break;
                case 3://ring ratio
                    pos = vt.RingRatio.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        // Ring ratio -1 is Auto. FindResource throws if the m_Auto key is missing
                        // from the application resources.
                        if (vt.RingRatio[i] == -1)
                            temp = (string)Application.Current.FindResource("m_Auto");
                        else
                            temp = string.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, temp);
                    }
                    break;
                case 4:
                    pos = vt.Multiplier.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        temp = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, temp);
                    }
                    break;
                case 5:
                    pos = vt.FSB.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        temp = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, temp);
                    }
                    break;
                case 6://CPU Core voltage
                    // Lists vt.Vol1, whose layout (Auto-first core steps, or the 120000..304000
                    // SVID steps) was chosen by CPU name when the table was built.
                    pos = vt.Vol1.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        if (vt.Vol1[i] == -1)
                            temp = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            temp = string.Format("{0:0.0000}", vt.Vol1[i] / 1e5);
                        csItem.Insert(i, temp);
                    }
                    break;
                case 7:
                    pos = vt.Vol2.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            temp = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            temp = string.Format("{0:0.0000}", vt.Vol2[i] / 1e5);
                        csItem.Insert(i, temp);
                    }
                    break;
                case 8:
                    pos = vt.Vol3.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        // The extra argument only matters if the m_Auto string has a format
                        // placeholder; otherwise the plain Auto text results.
                        if (vt.Vol3[i] == -1)
                            temp = string.Format((string)Application.Current.FindResource("m_Auto"), vt.Vol3[i] / 1e5);
                        else
                            temp = string.Format("{0:0.0000}", vt.Vol3[i] / 1e5);
                        csItem.Insert(i, temp);
                    }
                    break;
                case 9://ST Voltage
                    pos = vt.Vol4.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        if (vt.Vol4[i] == -1)
                            temp = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            temp = string.Format("{0:0.0000}", vt.Vol4[i] / 1e5);
                        csItem.Insert(i, temp);
                    }
                    break;
                case 10:
                    pos = vt.Vol5.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        if (vt.Vol5[i] == -1)
                            temp = string.Format((string)Application.Current.FindResource("m_Auto"), vt.Vol5[i] / 1e5);
                        else
                            temp = string.Format("{0:0.0000}", vt.Vol5[i] / 1e5);
                        csItem.Insert(i, temp);
                    }
                    break;
                case 11:
                    pos = vt.Vol6.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        if (vt.Vol6[i] == -1)
                            temp = string.Format((string)Application.Current.FindResource("m_Auto"), vt.Vol6[i] / 1e5);
                        else
                            temp = string.Format("{0:0.0000}", vt.Vol6[i] / 1e5);
                        csItem.Insert(i, temp);
                    }
                    break;
                case 17://DRAM VREF CH_A/B Voltage
                    pos = vt.DDRRef.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        temp = string.Format("{0:0.0000}", vt.DDRRef[i] / 1e5);
                        csItem.Insert(i, temp);
                    }
                    break;
                case 18://DRAM VREF CH_C/D Voltage
                    pos = vt.DDRRef2.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        temp = string.Format("{0:0.0000}", vt.DDRRef2[i] / 1e5);
                        csItem.Insert(i, temp);
                    }
                    break;
                case 19://DRAM VREF CH_A Voltage
                    pos = vt.DDRRef3.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        temp = string.Format("{0:0.0000}", vt.DDRRef3[i] / 1e5);
                        csItem.Insert(i, temp);
                    }
                    break;
                case 20://DRAM VREF CH_B Voltage
                    pos = vt.DDRRef4.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        temp = string.Format("{0:0.0000}", vt.DDRRef4[i] / 1e5);
                        csItem.Insert(i, temp);
                    }
                    break;
                case 21://DDR VREF Voltage
                    pos = vt.DDRRef5.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            temp = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            temp = string.Format("{0:0.0000}", vt.DDRRef5[i] / 1e5);
                        csItem.Insert(i, temp);
                    }
                    break;
                case 22://DRAM VREF CH_C Voltage
                    pos = vt.DDRRef6.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        temp = string.Format("{0:0.0000}", vt.DDRRef6[i] / 1e5);
                        csItem.Insert(i, temp);
                    }
                    break;
                case 23://DRAM VREF CH_D Voltage
                    pos = vt.DDRRef7.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        temp = string.Format("{0:0.0000}", vt.DDRRef7[i] / 1e5);
                        csItem.Insert(i, temp);
                    }
                    break;
                case 24://SA Voltage
                    pos = vt.DDRRef8.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        if (vt.DDRRef8[i] == -1)
                            temp = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            temp = string.Format("{0:0.0000}", vt.DDRRef8[i] / 1e5);
                        csItem.Insert(i, temp);
                    }
                    break;
                case 25://PLLOC Voltage
                    pos = vt.DDRRef9.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        temp = string.Format("{0:0.0000}", vt.DDRRef9[i] / 1e5);
                        csItem.Insert(i, temp);
                    }
                    break;
                case 26://PCH Voltage
                    pos = vt.DDRRef10.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        temp = string.Format("{0:0.0000}", vt.DDRRef10[i] / 1e5);
                        csItem.Insert(i, temp);
                    }
                    break;
                case 27://CPU Core Voltage
                    // Cases 27 to 32 all list vt.VolOffset1 entries, 0.0000 to 0.9900 in steps of
                    // 0.0010.
                    pos = vt.VolOffset1.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        temp = string.Format("{0:0.0000}",vt.VolOffset1[i] / 1e5);
                        csItem.Insert(i, temp);
                    }
                    break;
                case 28://Ring Voltage
                    pos = vt.VolOffset1.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        temp = string.Format("{0:0.0000}", vt.VolOffset1[i] / 1e5);
                        csItem.Insert(i, temp);
                    }
                    break;
                case 29:
                    pos = vt.VolOffset1.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        temp = string.Format("{0:0.0000}", vt.VolOffset1[i] / 1e5);
                        csItem.Insert(i, temp);
                    }
                    break;
                case 30://Un Core Voltage
                    pos = vt.VolOffset1.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        temp = string.Format("{0:0.0000}", vt.VolOffset1[i] / 1e5);
                        csItem.Insert(i, temp);
                    }
                    break;
                case 31:
                    pos = vt.VolOffset1.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        temp = string.Format("{0:0.0000}", vt.VolOffset1[i] / 1e5);
                        csItem.Insert(i, temp);
                    }
                    break;
                case 32:
                    pos = vt.VolOffset1.Count();
                    for (int i = 0; i < pos; i++)
                    {
                        temp = string.Format("{0:0.0000}", vt.VolOffset1[i] / 1e5);
                        csItem.Insert(i, temp);
                    }
                    break;
                case 33://fan Threshold
                    // The fan cases copy strings as they are but leave pos at 0, so the method
                    // returns 0 and the list size is only available as csItem.Count.
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;                
                case (int)SYSTEMINFOR.CPU_Fan1:
                case (int)SYSTEMINFOR.CPU_Fan2:
                case (int)SYSTEMINFOR.System_Fan1:
                case (int)SYSTEMINFOR.System_Fan2:
                case (int)SYSTEMINFOR.System_Fan3:
                case (int)SYSTEMINFOR.System_Fan4:
                    // All six fan ids share csFanCtl, which buildTable fills in its CPU fan case.
                    for (int i = 0; i < csFanCtl.Count; i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }
            return pos;
        }
        /// <summary>
        /// Reads mailbox command 0x12 and limits the code to the 0x4CD..0xC28 span of
        /// vt.Vol1ToSMBVal. Below that span it returns 1843 (0x733), above it 3112, so getVol's
        /// IndexOf on the result never misses.
        /// </summary>
        public override long getSVIDOffset()
        {
            long offset = 0;
            int code = 0;
            Class_MSICPUService.getMailBoxData(0x12, 0, ref code);
            offset = code < 0x4CD ? 1843 : (code > 0xC28 ? 3112 : code);
            return offset;
        }
        /// <summary>
        /// Reads mailbox command 0x10, treats 0 as Auto (-1), and clamps other codes to 819..1843.
        /// It then converts the code, in 1/1024 V, to the 1e-5 V table units.
        /// </summary>
        public override long getVCoreOffset()
        {
            long offset = 0;
            int code = 0;
            Class_MSICPUService.getMailBoxData(0x10, 0, ref code);
            offset = code == 0 ? -1 : (code < 0x333 ? 819 : (code > 0x733 ? 1843 : (int)code));
            if (offset >= 0)
            {
                // For code 1229: 1229/1024 = 1.2002, and (12001.95+5)/10 truncates to 1200,
                // returned as 120000. Code 819 gives 80000 and code 1843 gives 180000. setVol1
                // performs the reverse conversion.
                double val = Convert.ToDouble(offset) / 1024d;
                offset = (int)((val * 10000d + 5d) / 10d);
            }
            // Only non-negative results are scaled, so Auto stays -1.
            return offset>=0 ? offset*100 :offset;
        }
        /// <summary>
        /// Reports whether the entry at index pos of the item's table reaches that item's upper
        /// limit; for FSB, whether it falls outside 97..103. Ids without a case return false. pos
        /// must be a valid index, or the list indexer throws.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bWarning = false;
            switch ((SYSTEMINFOR)Vtype)
            {
                case SYSTEMINFOR.FSB:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper ||
                        vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.CPU_Core_V1://CPU Core Voltage
                    // For one CPU family the core limit is 130000 (1.30 V) instead of Vol1_Upper
                    // (2.30 V), matching the 60000..210000 core table.
                    if(MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                    {
                        if (vt.Vol1[pos] >= 130000)
                            bWarning = true;
                    }
                    else
                    {
                        if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                            bWarning = true;
                    }
                    break;
                case SYSTEMINFOR.CPU_Core_V2://CPU Core Voltage
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.Ring_V://Ring Voltage
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.ST_V://ST Voltage
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.CPU_Core_V3:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.DRAMCH_AB_V:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.DRAMVREF_AB_V://DRAM VREF CH_A/B Voltage
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.DRAMVREF_CD_V://DRAM VREF CH_C/D Voltage
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.DRAMVREF_A_V://DRAM VREF CH_A Voltage
                    if (vt.DDRRef3[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.DRAMVREF_B_V://DRAM VREF CH_B Voltage
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.DDRVREF://DDR VREF Voltage
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.DRAMVREF_C_V://DRAM VREF CH_C Voltage
                    // For one family the CH_C and CH_D VREF limits drop to 65000, which fits its
                    // 12000..123500 table.
                    if(MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                    {
                        if (vt.DDRRef6[pos] >= 65000)
                            bWarning = true;
                    }
                    else
                    {
                        if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                            bWarning = true;
                    }
                    break;
                case SYSTEMINFOR.DRAMVREF_D_V://DRAM VREF CH_D Voltage
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                    {
                        if (vt.DDRRef7[pos] >= 65000)
                            bWarning = true;
                    }
                    else
                    {
                        if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                            bWarning = true;
                    }
                    break;
                case SYSTEMINFOR.SA_V://SA Voltage
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.PLLOC_V://PLLOC Voltage
                    if (vt.DDRRef9[pos] >= (int)VOLTAGE_THRESHOLD.RefVol9_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.PCH_V://PCH Voltage
                    if (vt.DDRRef10[pos] >= (int)VOLTAGE_THRESHOLD.RefVol10_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VCore_Offset://CPU Core Voltage
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.Ring_Offset://Ring Voltage
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.VTT_V:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.Un_Core_Offset://Un Core Voltage
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.SA_Core_Offset:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bWarning = true;
                    break;
                case SYSTEMINFOR.System_Agent_Offset:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bWarning = true;
                    break;
            }
            return bWarning;
        }
        /// <summary>
        /// Sets the index range bounded by the warning limits. maxIndex is the index of the entry
        /// GetVoltageDiscount ranks closest to the upper limit, and minIndex is 0 because every
        /// lower limit is 0. If the chosen entry is not found again, maxIndex falls back to 0, or
        /// to the last index for FSB and the offset items.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string strTemp;
            int pos1;
            switch ((SYSTEMINFOR)Vtype)
            {
                case SYSTEMINFOR.FSB:
                    // FSB uses exact matches of 97 and 103 rather than nearest entries.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;//minimum frequency index (low warning)
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;//maximum frequency index (high warning)
                    break;
                case SYSTEMINFOR.CPU_Core_V1://CPU Core Voltage
                    int val, lower;
                    if(MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                    {
                        val = 130000;
                        lower = (int)VOLTAGE_THRESHOLD.Vol1_Lower;
                    }
                    else
                    {
                        val = (int)VOLTAGE_THRESHOLD.Vol1_Upper;
                        lower = (int)VOLTAGE_THRESHOLD.Vol1_Lower;
                    }
                    if (val == 999999)
                        maxIndex = 0;
                    else
                    {
                        // The nearest entry goes through a string and back to int; table entries
                        // are whole numbers, so the value is unchanged. In the 500-step core
                        // table, 130000 is found exactly at index 1+140 = 141.
                        strTemp = vt.Vol1.OrderBy(p => GetVoltageDiscount(val, p)).First().ToString();
                        pos1 = (int)Convert.ToDouble(strTemp);
                        if (vt.Vol1.IndexOf(pos1) > -1)
                            maxIndex = vt.Vol1.IndexOf(pos1);//maximum index (high warning)
                        else
                            maxIndex = 0;
                    }
                    // Lower limits are 0, so minIndex is 0 without a search.
                    if (lower == 0)
                        minIndex = 0;
                    else
                    {
                        pos1 = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                        if (vt.Vol1.IndexOf(pos1) > -1)
                            minIndex = vt.Vol1.IndexOf(pos1);
                        else
                            minIndex = 0;
                    }
                    break;
                case SYSTEMINFOR.CPU_Core_V2:
                    // Vol2_Upper (130000) sits at index 1+500 = 501 in vt.Vol2 (Auto, then 80000 +
                    // 100*i).
                    pos1 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(pos1) > -1)
                        maxIndex = vt.Vol2.IndexOf(pos1);//maximum index (high warning)
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.Ring_V://Ring Voltage
                    // Vol3_Upper (120000) sits at index 1+400 = 401 in vt.Vol3.
                    pos1 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(pos1) > -1)
                        maxIndex = vt.Vol3.IndexOf(pos1);//maximum index (high warning)
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.ST_V://ST Voltage
                    // Vol4_Upper (120000) is index 81 with 500 steps or 41 with 1000 steps,
                    // counting the leading Auto entry.
                    pos1 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(pos1) > -1)
                        maxIndex = vt.Vol4.IndexOf(pos1);//maximum index (high warning)
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.CPU_Core_V3:
                    // Vol5_Upper (141000) is index (141000-60000)/1000 = 81.
                    pos1 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(pos1) > -1)
                        maxIndex = vt.Vol5.IndexOf(pos1);//maximum index (high warning)
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.DRAMCH_AB_V:
                    pos1 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(pos1) > -1)
                        maxIndex = vt.Vol6.IndexOf(pos1);//maximum index (high warning)
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.DRAMVREF_AB_V://DRAM VREF CH_A/B Voltage
                    // RefVol_Upper (281000) is code 31 of the upper segment, so index 126+31 =
                    // 157.
                    pos1 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(pos1) > -1)
                        maxIndex = vt.DDRRef.IndexOf(pos1);//maximum index (high warning)
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.DRAMVREF_CD_V://DRAM VREF CH_C/D Voltage
                    pos1 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(pos1) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(pos1);//maximum index (high warning)
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.DRAMVREF_A_V://DRAM VREF CH_A Voltage
                    pos1 = (int)vt.DDRRef3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol3_Upper, p)).First();
                    if (vt.DDRRef3.IndexOf(pos1) > -1)
                        maxIndex = vt.DDRRef3.IndexOf(pos1);//maximum index (high warning)
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.DRAMVREF_B_V://DRAM VREF CH_B Voltage
                    pos1 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(pos1) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(pos1);//maximum index (high warning)
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.DDRVREF://DDR VREF Voltage
                    // RefVol5_Upper (120000) is index 401 in vt.DDRRef5, counting Auto.
                    pos1 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(pos1) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(pos1);//maximum index (high warning)
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.DRAMVREF_C_V://DRAM VREF CH_C Voltage
                    {
                        // With 65000, the 12000..123500 table gives index 97+9 = 106. With 131000,
                        // the 60000..227000 layout gives index 40+31 = 71.
                        int upper = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 65000 : (int)VOLTAGE_THRESHOLD.RefVol6_Upper;
                        int lowerLimit = (int)VOLTAGE_THRESHOLD.RefVol6_Lower;
                        if (upper == 999999)
                            maxIndex = 0;
                        else
                        {
                            strTemp = vt.DDRRef6.OrderBy(p => GetVoltageDiscount(upper, p)).First().ToString();
                            pos1 = (int)Convert.ToDouble(strTemp);
                            if (vt.DDRRef6.IndexOf(pos1) > -1)
                                maxIndex = vt.DDRRef6.IndexOf(pos1);
                            else
                                maxIndex = 0;
                        }
                        if (lowerLimit == 0)
                            minIndex = 0;
                        else
                        {
                            strTemp = vt.DDRRef6.OrderBy(p => GetVoltageDiscount(lowerLimit, p)).First().ToString();
                            pos1 = (int)Convert.ToDouble(strTemp);
                            if (vt.DDRRef6.IndexOf(pos1) > -1)
                                minIndex = vt.DDRRef6.IndexOf(pos1);
                            else
                                minIndex = 0;
                        }
                    }
                    break;
                case SYSTEMINFOR.DRAMVREF_D_V://DRAM VREF CH_D Voltage
                    {
                        // In the non-matching family's layout, 131000 is index 60+11 = 71. With
                        // 65000, the 500-step layout gives 106.
                        int upper = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 65000 : (int)VOLTAGE_THRESHOLD.RefVol7_Upper;
                        int lowerLimit = (int)VOLTAGE_THRESHOLD.RefVol7_Lower;
                        if (upper == 999999)
                            maxIndex = 0;
                        else
                        {
                            strTemp = vt.DDRRef7.OrderBy(p => GetVoltageDiscount(upper, p)).First().ToString();
                            pos1 = (int)Convert.ToDouble(strTemp);
                            if (vt.DDRRef7.IndexOf(pos1) > -1)
                                maxIndex = vt.DDRRef7.IndexOf(pos1);
                            else
                                maxIndex = 0;
                        }
                        if (lowerLimit == 0)
                            minIndex = 0;
                        else
                        {
                            strTemp = vt.DDRRef7.OrderBy(p => GetVoltageDiscount(lowerLimit, p)).First().ToString();
                            pos1 = (int)Convert.ToDouble(strTemp);
                            if (vt.DDRRef7.IndexOf(pos1) > -1)
                                minIndex = vt.DDRRef7.IndexOf(pos1);
                            else
                                minIndex = 0;
                        }
                    }
                    break;
                case SYSTEMINFOR.SA_V://SA Voltage
                    // RefVol8_Upper (120000) is index 81 or 41, depending on the step size read
                    // when the table was built.
                    pos1 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    if (vt.DDRRef8.IndexOf(pos1) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(pos1);//maximum index (high warning)
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.PLLOC_V://PLLOC Voltage
                    // RefVol9_Upper (131000) is index 40+31 = 71.
                    pos1 = (int)vt.DDRRef9.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol9_Upper, p)).First();
                    if (vt.DDRRef9.IndexOf(pos1) > -1)
                        maxIndex = vt.DDRRef9.IndexOf(pos1);//maximum index (high warning)
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.PCH_V://PCH Voltage
                    // RefVol10_Upper (121000) is index 40+21 = 61.
                    pos1 = (int)vt.DDRRef10.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol10_Upper, p)).First();
                    if (vt.DDRRef10.IndexOf(pos1) > -1)
                        maxIndex = vt.DDRRef10.IndexOf(pos1);//maximum index (high warning)
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VCore_Offset://CPU Core Voltage
                    // VolOffset1_Upper (5000) is index 50 in the 0..99000 offset table. A failed
                    // lookup falls back to the last index.
                    pos1 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(pos1) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(pos1);//maximum index (high warning)
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.Ring_Offset://Ring Voltage
                    pos1 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(pos1) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(pos1);//maximum index (high warning)
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.VTT_V:
                    // VolOffset3_Upper (10000) is index 100.
                    pos1 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(pos1) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(pos1);//maximum index (high warning)
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.Un_Core_Offset://Un Core Voltage
                    // VolOffset4_Upper (20000) is index 200. The same limit is used for the two
                    // ids below.
                    pos1 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(pos1) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(pos1);//maximum index (high warning)
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.SA_Core_Offset:
                    pos1 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(pos1) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(pos1);//maximum index (high warning)
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
                case SYSTEMINFOR.System_Agent_Offset:
                    pos1 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(pos1) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(pos1);//maximum index (high warning)
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }
        /// <summary>
        /// Builds the core table: Auto (-1), then 60000 to 210000 in steps set by bit 1 of device
        /// 0xE0 register 0x58 (500 or 1000), giving 302 or 152 entries. The do-while stops on an
        /// exact hit of end, which both step sizes reach.
        /// </summary>
        private void buildCoreTable()//CPU Core Voltage
        {
            byte volData ;

            volData = (byte)Class_MSISMBService.ByteRead(0xE0, 0x58);
            volData = (byte)((volData & 2) >> 1);

            long step = volData == 0 ?500 : 1000;
            long start = 60000,end = 210000,data = 0;
            int count = 0;
            vt.Vol1.Add(-1);
            do
            {
                data = start + (step * count);
                vt.Vol1.Add(data);
                count++;
            } while (data != end);
        }
        /// <summary>
        /// Builds a table from 120000 to 304000 in 500 or 1000 steps (369 or 185 entries) with no
        /// Auto entry, so getVolDefault finds 190000 by value.
        /// </summary>
        private void buildSVIDTable()
        {
            byte svidData;
            svidData = (byte)Class_MSISMBService.ByteRead(0xE0, 0x58);
            svidData = (byte)((svidData & 2) >> 1);
            long step = svidData == 0 ? 500 : 1000;
            long start = 120000, end = 304000, data = 0;
            int count = 0;
            do
            {
                data = start + (step * count);
                vt.Vol1.Add(data);
                count++;
            } while (data != end);
        }
        /// <summary>
        /// Pairs each mailbox code 0x4CD..0xC28 (1884 codes) with a voltage rising linearly from
        /// 120000 to 304000. Code c gives 120000 + (c-0x4CD)*184000/1883 with integer division, so
        /// 0x733 gives 179997.
        /// </summary>
        private void buidSVIDMailboxTable()
        {
            for (int i = 0x4CD; i <= 0xC28; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                VCCIN.Add(120000 + (Math.Abs((i - 0x4CD) * 184000 / 1883)));
            }

        }
        /// <summary>
        /// Picks the table layout by CPU name. The other family gets both the stepped table and the
        /// mailbox code map that getVol uses to decode a zero register.
        /// </summary>
        private void buildVolTable1()
        {
            if(MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                this.buildCoreTable();
            else
            {
                this.buildSVIDTable();
                this.buidSVIDMailboxTable();
            }
        }
        /// <summary>
        /// Skipped for one CPU family. Otherwise builds Auto plus 1301 entries: 80000 +
        /// i*(210000-80000)/1300 = 80000 + 100*i for i = 0..1300. vt.Vol2ToSMBVal holds -1 and then
        /// i at the same positions.
        /// </summary>
        private void buildVolTable2()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                return;
            long upper = 1300,lower = 210000;
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0; i <= upper; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add((80000) + (Math.Abs(i * (lower - 80000) / upper)));
            }
        }
        /// <summary>
        /// Same layout as buildVolTable2, for vt.Vol3 and vt.Vol3ToSMBVal.
        /// </summary>
        private void buildVolTable3()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                return;
            long upper = 1300, lower = 210000;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int i = 0; i <= upper; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add((80000) + (Math.Abs(i * (lower - 80000) / upper)));
            }
        }
        /// <summary>
        /// Builds Auto, then 80000 to 200000 with the step from bit 0 of device 0xEA register 0x58
        /// (241 or 121 entries). getVol and setVol test the same bit, so decoding uses the same
        /// step.
        /// </summary>
        private void buildVolTable4()//ST Voltage
        {
            byte volData = (byte)Class_MSISMBService.ByteRead(0xEA, 0x58);
            volData &= 1;
            long step = volData == 0 ? 500 : 1000;
            long start = 80000, end = 200000, data = 0;
            int count = 0;
            vt.Vol4.Add(-1);
            do
            {
                data = start + (step * count);
                vt.Vol4.Add(data);
                count++;
            } while (data != end);
        }
        /// <summary>
        /// Skipped for one CPU family. Otherwise builds 60000..200000 in steps of 1000 (141
        /// entries), with no Auto entry.
        /// </summary>
        private void buildVolTable5()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                return;
            long start = 60000, end = 200000, data = 0;
            int count = 0;
            do
            {
                data = start + (1000 * count);
                vt.Vol5.Add(data);
                count++;
            } while (data != end);
        }
        /// <summary>
        /// Same values as buildVolTable5, built for every CPU.
        /// </summary>
        private void buildVolTable6()
        {
            long start = 60000, end = 200000, data = 0;
            int count = 0;
            do
            {
                data = start + (1000 * count);
                vt.Vol6.Add(data);
                count++;
            } while (data != end);
        }
        /// <summary>
        /// Builds 991 entries, 0..99000 in steps of 100, with codes 0..990 in the matching
        /// positions. The five builders below produce identical tables in their own lists.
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
        /// Fills the tables for one id and is run for many ids at once by the constructor. Ratio
        /// tables come from the CPU object and are built only when empty. Voltage tables are built
        /// only for items SystemInfor labels, so an unsupported item keeps an empty table.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch ((SYSTEMINFOR)Vol)
            {
                case SYSTEMINFOR.CPU_Clock:
                    break;
                case SYSTEMINFOR.GPU_Freq:
                    // The Count check leaves an already filled GPU ratio table alone.
                    if(vt.GPURatio.Count==0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case SYSTEMINFOR.Ring_Multiper:
					if(vt.RingRatio.Count==0)
						this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case SYSTEMINFOR.CPU_Ratio:
					if(vt.Multiplier.Count==0)
						this.CPU.BuildCPURatioTable(ref vt.Multiplier,true);
                    break;
                case SYSTEMINFOR.FSB:
					// The FSB table is built without a Count or SystemInfor check.
					this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case SYSTEMINFOR.CPU_Core_V1://CPU Core Voltage
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Core_V1) != "")
                        this.buildVolTable1();
                    break;
                case SYSTEMINFOR.CPU_Core_V2://CPU Core Voltage Offset
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Core_V2) != "")
                        this.buildVolTable2();
                    break;
                case SYSTEMINFOR.Ring_V://Ring Offset
                    if (SystemInfor((int)SYSTEMINFOR.Ring_V) != "")
                        this.buildVolTable3();
                    break;
                case SYSTEMINFOR.ST_V://ST Voltage
                    if (SystemInfor((int)SYSTEMINFOR.ST_V) != "")
                        this.buildVolTable4();
                    break;
                case SYSTEMINFOR.CPU_Core_V3:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Core_V3) != "")
                        this.buildVolTable5();
                    break;
                case SYSTEMINFOR.DRAMCH_AB_V:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMCH_AB_V) != "")
                        this.buildVolTable6();
                    break;
                case SYSTEMINFOR.DRAMVREF_AB_V://DRAM VREF CH_A/B Voltage
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVREF_AB_V) != "")
                        this.buildRefVolTable();
                    break;
                case SYSTEMINFOR.DRAMVREF_CD_V://DRAM VREF CH_C/D Voltage
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVREF_CD_V) != "")
                        this.buildRefVolTable2();
                    break;
                case SYSTEMINFOR.DRAMVREF_A_V://DRAM VREF CH_A Voltage
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVREF_A_V) != "")
                        this.buildRefVolTable3();
                    break;
                case SYSTEMINFOR.DRAMVREF_B_V://DRAM VREF CH_B Voltage
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVREF_B_V) != "")
                        this.buildRefVolTable4();
                    break;
                case SYSTEMINFOR.DDRVREF://DDR VREF Voltage
                    if (SystemInfor((int)SYSTEMINFOR.DDRVREF) != "")
                        this.buildRefVolTable5();
                    break;
                case SYSTEMINFOR.DRAMVREF_C_V://DRAM VREF CH_C Voltage
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVREF_C_V) != "")
                        this.buildRefVolTable6();
                    break;
                case SYSTEMINFOR.DRAMVREF_D_V://DRAM VREF CH_D Voltage
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVREF_D_V) != "")
                        this.buildRefVolTable7();
                    break;
                case SYSTEMINFOR.SA_V://CPU SA Voltage
                    if (SystemInfor((int)SYSTEMINFOR.SA_V) != "")
                        this.buildRefVolTable8();
                    break;
                case SYSTEMINFOR.PLLOC_V:
                    if (SystemInfor((int)SYSTEMINFOR.PLLOC_V) != "")
                        this.buildRefVolTable9();
                    break;
                case SYSTEMINFOR.PCH_V:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_V) != "")
                        this.buildRefVolTable10();
                    break;
                case SYSTEMINFOR.VCore_Offset://CPU Core Voltage
                    if (SystemInfor((int)SYSTEMINFOR.VCore_Offset) != "")
                        this.buildVolOffsetTable1();
                    break;
                case SYSTEMINFOR.Ring_Offset://Ring Voltage
                    if (SystemInfor((int)SYSTEMINFOR.Ring_Offset) != "")
                        this.buildVolOffsetTable2();
                    break;
                case SYSTEMINFOR.VTT_V:
                    if (SystemInfor((int)SYSTEMINFOR.VTT_V) != "")
                        this.buildVolOffsetTable3();
                    break;
                case SYSTEMINFOR.Un_Core_Offset://Un Core Voltage
                    if (SystemInfor((int)SYSTEMINFOR.Un_Core_Offset) != "")
                        this.buildVolOffsetTable4();
                    break;
                case SYSTEMINFOR.SA_Core_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.SA_Core_Offset) != "")
                        this.buildVolOffsetTable5();
                    break;
                case SYSTEMINFOR.System_Agent_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.System_Agent_Offset) != "")
                        this.buildVolOffsetTable6();
                    break;
                // Fan thresholds run from 100 rpm to 5000 rpm in 100 rpm steps, 50 strings in all.
                case SYSTEMINFOR.Fan_Threshold://fan threshold
                    int i = 1;
                    string strTemp;
                    for (; i <= 50; i++)
                    {
                        strTemp = (i * 100).ToString() + " rpm";
                        csFanThreshold.Add(strTemp);
                    }
                    break;
                // Fan duty levels are added in descending order. Nothing clears csFanCtl first, so
                // each run of this case appends another four strings.
                case SYSTEMINFOR.CPU_Fan1:
                case SYSTEMINFOR.CPU_Fan2://fan 0%~100%
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Skipped for one CPU family. Codes 0xFE down to 0x81 map to 124000 + (0xFE-code)*1000,
        /// i.e. 124000..249000. Codes 0..0x7F then map to 250000..377000, so the list rises in
        /// voltage across 254 codes.
        /// </summary>
        private void buildRefVolTable()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                return;
            int i = 0xFE;
            for (; i >= 0x81; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs(((i - 0xFE) * (125000) / (-125))));
            }
            i = 0;
            for (; i <= 0x7F; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs((i * 127000 / 127)));
            }
        }

        /// <summary>
        /// Same code-to-voltage map as buildRefVolTable, built for every CPU.
        /// </summary>
        private void buildRefVolTable2()
        {
            int i = 0xFE;
            for (; i >= 0x81; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i);
                vt.DDRRef2.Add(124000 + Math.Abs(((i - 0xFE) * (125000) / (-125))));
            }
            i = 0;
            for (; i <= 0x7F; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i);
                vt.DDRRef2.Add(250000 + Math.Abs((i * 127000 / 127)));
            }
        }

        /// <summary>
        /// Codes 0x60 down to 0 give 12000..60000 in 500 steps (97 entries), then 0x81..0xFF give
        /// 60500..123500 (127 entries). Codes 0x61..0x80 have no entry, so reading one leaves
        /// getVol's cached value.
        /// </summary>
        private void buildRefVolTable3()
        {
            int step = 5 * 100;
            int i = 0x60;
            for (; i >= 0; i--)
            {
                vt.DDRRef3ToSMBVal.Add((byte)i);
                vt.DDRRef3.Add(12000 + ((0x60 - i) * step));
            }
            i = 0x81;
            for (; i <= 0xFF; i++)
            {
                vt.DDRRef3ToSMBVal.Add((byte)i);
                vt.DDRRef3.Add(60500 + ((i - 0x81) * step));
            }
        }

        /// <summary>
        /// Same layout as buildRefVolTable3, for channel B's lists.
        /// </summary>
        private void buildRefVolTable4()
        {
            int step = 5 * 100;
            int i = 0x60;
            for (; i >= 0; i--)
            {
                vt.DDRRef4ToSMBVal.Add((byte)i);
                vt.DDRRef4.Add(12000 + ((0x60 - i) * step));
            }
            i = 0x81;
            for (; i <= 0xFF; i++)
            {
                vt.DDRRef4ToSMBVal.Add((byte)i);
                vt.DDRRef4.Add(60500 + ((i - 0x81) * step));
            }
        }

        /// <summary>
        /// Same Auto-plus-80000..210000 layout as buildVolTable2, built for every CPU.
        /// </summary>
        private void buildRefVolTable5()
        {
            long upper = 1300, lower = 210000;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0; i <= upper; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add((80000) + (Math.Abs(i * (lower - 80000) / upper)));
            }
        }

        /// <summary>
        /// One family gets the 12000..123500 layout of buildRefVolTable3. The other gets codes
        /// 0xA8..0x81 for 60000..99000, then 0..0x7F for 100000..227000, in 1000 steps.
        /// </summary>
        private void buildRefVolTable6()
        {
            if(MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
            {
                int step = 5 * 100;
                int i = 0x60;
                for (; i >= 0; i--)
                {
                    vt.DDRRef6ToSMBVal.Add((byte)i);
                    vt.DDRRef6.Add(12000 + ((0x60 - i) * step));
                }
                i = 0x81;
                for (; i <= 0xFF; i++)
                {
                    vt.DDRRef6ToSMBVal.Add((byte)i);
                    vt.DDRRef6.Add(60500 + ((i - 0x81) * step));
                }
            }
            else
            {
                int i = 0xA8;
                for (; i >= 0x81; i--)
                {
                    vt.DDRRef6ToSMBVal.Add(i);
                    vt.DDRRef6.Add(60000 + Math.Abs((i - 0xA8) * (39000) / (-39)));
                }
                i = 0;
                for (; i <= 0x7F; i++)
                {
                    vt.DDRRef6ToSMBVal.Add(i);
                    vt.DDRRef6.Add(100000 + Math.Abs(i * 127000 / 127));
                }
            }
        }

        /// <summary>
        /// Same split as buildRefVolTable6. The second layout here uses codes 0xBC..0x81 for
        /// 60000..119000 and 0..0x7F for 120000..247000.
        /// </summary>
        private void buildRefVolTable7()
        {
            if(MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
            {
                int step = 5 * 100;
                int i = 0x60;
                for (; i >= 0; i--)
                {
                    vt.DDRRef7ToSMBVal.Add((byte)i);
                    vt.DDRRef7.Add(12000 + ((0x60 - i) * step));
                }
                i = 0x81;
                for (; i <= 0xFF; i++)
                {
                    vt.DDRRef7ToSMBVal.Add((byte)i);
                    vt.DDRRef7.Add(60500 + ((i - 0x81) * step));
                }
            }
            else
            {
                int i = 0xBC;
                for (; i >= 0x81; i--)
                {
                    vt.DDRRef7ToSMBVal.Add(i);
                    vt.DDRRef7.Add(60000 + Math.Abs((i - 0xBC) * (59000) / (-59)));
                }
                i = 0;
                for (; i <= 0x7F; i++)
                {
                    vt.DDRRef7ToSMBVal.Add(i);
                    vt.DDRRef7.Add(120000 + Math.Abs(i * 127000 / 127));
                }
            }
        }

        /// <summary>
        /// Builds Auto, then 80000..200000 with the step from bit 1 of device 0xEA register 0x58,
        /// the bit getVol and setVol test for SA_V.
        /// </summary>
        private void buildRefVolTable8()//CPU System Agent Voltage
        {
            byte volData = (byte)Class_MSISMBService.ByteRead(0xEA, 0x58);
            volData = (byte)((volData & 2) >> 1);
            long step = volData == 0 ? 500 : 1000;
            long start = 80000, end = 200000, data = 0;
            int count = 0;
            vt.DDRRef8.Add(-1);
            do
            {
                data = start + step * count;
                vt.DDRRef8.Add(data);
                count++;
            } while (data != end);
        }

        /// <summary>
        /// Skipped for one family. Otherwise codes 0xA8..0x81 give 60000..99000 and codes 0..0x64
        /// give 100000..200000.
        /// </summary>
        private void buildRefVolTable9()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                return;
            int i = 0xA8;
            for (; i >= 0x81; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + Math.Abs((i - 0xA8) * (39000) / (-39)));
            }
            i = 0;
            for (; i <= 0x64; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// Codes 0x28 down to 1 give 60000..99000, then 0x80..0xE4 give 100000 + (code-0x80)*1000
        /// up to 200000: 141 entries. Code 0 is absent, which is why getVol treats a zero read as
        /// 128.
        /// </summary>
        private void buildRefVolTable10()
        {
            int i = 0x28;
            for (; i >= 0x1; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(60000 + Math.Abs((i - 0x28) * (39000) / (-39)));
            }
            i = 0x80;
            for (; i <= 0xE4; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(100000 + Math.Abs((i - 0x80) * 100000 / (0xE4 - 0x80)));
            }
        }

        /// <summary>
        /// Applies entry pos of the item's table to the hardware; pos is an index into the list
        /// getVolCount produced. An out-of-range pos throws from the list indexer. Items
        /// SystemInfor labels empty are skipped, except that the four VREF cases for A/B, C/D, A
        /// and B make the GPIO call before that check.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            byte volData;
            switch ((SYSTEMINFOR)Vol)
            {
                case SYSTEMINFOR.Ring_Multiper://ring multiplier
                    // setRingMutilper receives the ratio value at pos, not the index.
                    if (SystemInfor((int)SYSTEMINFOR.Ring_Multiper) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case SYSTEMINFOR.CPU_Core_V1://CPU Core Voltage
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Core_V1) != "")
                    {
                        // For one family the value also goes to setSVIDVol. The register encoding
                        // below then runs for every CPU.
                        if(MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            setSVIDVol( ((int)vt.Vol1[pos]) );
                        byte CPUSVIDValue = (byte)Class_MSISMBService.ByteRead(0xE0, 0x58);
                        CPUSVIDValue = (byte)((CPUSVIDValue & 2) >> 1);
                        int CPUSVIDVal = (int)vt.Vol1[pos];
                        // Encoding reverses getVol's decode. In mode 0, 120500 becomes 1205, which
                        // is odd, so bit 7 of 0xE5 is set and 1200/10 = 120 goes to 0xE3. In mode
                        // 1, 121000 becomes 1210, and 1210%20 = 10, so bit 7 is set and 1200/20 =
                        // 60 is written.
                        if (CPUSVIDVal > 0)
                        {
                            bool AorVal = false;
                            CPUSVIDVal /= 100;
                            // 0xE5 is read first so that only bit 7 changes and the other bits are
                            // written back as they were.
                            volData = (byte)Class_MSISMBService.ByteRead(0xE0, 0xE5);
                            byte STV6Val = 0;
                            if (CPUSVIDValue == 0)
                            {
                                AorVal = (CPUSVIDVal % 2) == 1;
                                if (AorVal)
                                {
                                    CPUSVIDVal -= 5;
                                    volData |= 0x80;
                                }
                                else
                                    volData &= 0x7F;
                                // Math.Min keeps the quotient at most 255 before the byte cast.
                                STV6Val = (byte)Math.Min(CPUSVIDVal / 10, 255);
                            }
                            else
                            {
                                AorVal = (CPUSVIDVal % 20) == 10;
                                if (AorVal)
                                {
                                    CPUSVIDVal -= 10;
                                    volData |= 0x80;
                                }
                                else
                                    volData &= 0x7F;
                                STV6Val = (byte)(CPUSVIDVal / 20);
                            }


                            Class_MSISMBService.ByteWrite(0xE0, 0xE3, STV6Val);
                            Class_MSISMBService.ByteWrite(0xE0, 0xE5, volData);
                        }
                        else
                        {
                            // Auto (-1 or 0) writes 0 to 0xE3 and clears bit 7. getVol reads that
                            // back as zero, which it treats as Auto.
                            volData = (byte)Class_MSISMBService.ByteRead(0xE0, 0xE5);
                            volData &= 0x7F;
                            Class_MSISMBService.ByteWrite(0xE0, 0xE3, 0x00);
                            Class_MSISMBService.ByteWrite(0xE0, 0xE5, volData);
                        }
                    }
                    break;
                case SYSTEMINFOR.CPU_Core_V2://CPU Core Voltage Offset
                    // The value goes to the mailbox through setVol1 as code value*1024/100000,
                    // rounded.
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Core_V2) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case SYSTEMINFOR.Ring_V://Ring Voltage
                    if (SystemInfor((int)SYSTEMINFOR.Ring_V) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case SYSTEMINFOR.ST_V://ST Voltage
                    if (SystemInfor((int)SYSTEMINFOR.ST_V) != "")
                    {
                        byte SVIDValue = (byte)Class_MSISMBService.ByteRead(0xEA, 0x58);
                        SVIDValue &= 1;
                        int SVIDVal = (int)vt.Vol4[pos];
                        if (SVIDVal > 0)
                        {
                            // Removes the 2000 or 1000 that getVol adds, then encodes into
                            // register 0xE4 and bit 6 (0x40/0xBF) of 0xE5. For example, 101500
                            // minus 1000 is 1005, odd, so 100 is written with bit 6 set.
                            SVIDVal -= MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")? 2000:1000;
                            bool AorVal = false;
                            SVIDVal /= 100;
                            volData = (byte)Class_MSISMBService.ByteRead(0xEA, 0xE5);
                            byte STVal = 0;
                            if (SVIDValue == 0)
                            {
                                AorVal = (SVIDVal % 2) == 1;
                                if (AorVal)
                                {
                                    SVIDVal -= 5;
                                    volData |= 0x40;
                                }
                                else
                                    volData &= 0xBF;
                                STVal = (byte)(SVIDVal / 10);
                            }
                            else
                            {
                                AorVal = (SVIDVal % 20) == 10;
                                if (AorVal)
                                {
                                    SVIDVal -= 10;
                                    volData |= 0x40;
                                }
                                else
                                    volData &= 0xBF;
                                STVal = (byte)(SVIDVal / 20);
                            }


                            Class_MSISMBService.ByteWrite(0xEA, 0xE4, STVal);
                            Class_MSISMBService.ByteWrite(0xEA, 0xE5, volData);
                        }
                        else
                        {
                            volData = (byte)Class_MSISMBService.ByteRead(0xEA, 0xE5);
                            volData &= 0xBF;
                            Class_MSISMBService.ByteWrite(0xEA, 0xE4, 0x00);
                            Class_MSISMBService.ByteWrite(0xEA, 0xE5, volData);
                        }
                    }
                    break;
                case SYSTEMINFOR.CPU_Core_V3:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Core_V3) != "")
                    {
                        // Moves the regulator toward pos at most five table entries per write,
                        // starting from the index getVol reads back now. Going from index 10 to 23
                        // writes 15, 20 and 23. With Vol5's 1000 step, that is at most 0.05 V per
                        // write.
                        int j = 0;
                        getVol((int)SYSTEMINFOR.CPU_Core_V3, ref j, true);
                        if (pos >= j)
                        {
                            while (true)
                            {
                                // Each write sends the table value divided by 100, e.g. 120000
                                // becomes 1200, the inverse of getVol's times 100.
                                j = (pos) > j + 5 ? j + 5 : pos;
                                if(MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg(0x42, (int)vt.Vol5[j] / 100);
                                else
                                    pv3203.setSkyLake_X_VolReg(0x42, (int)vt.Vol5[j] / 100);
                                if (pos == j)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                // Downward moves mirror this, five entries at a time, until pos is
                                // reached.
                                j = (pos) < j - 5 ? j - 5 : pos;
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg(0x42, (int)vt.Vol5[j] / 100);
                                else
                                    pv3203.setSkyLake_X_VolReg(0x42, (int)vt.Vol5[j] / 100);
                                if (pos == j)
                                    break;
                            }
                        }
                    }
                    break;
                case SYSTEMINFOR.DRAMCH_AB_V:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMCH_AB_V) != "")
                    {
                        int j = 0;
                        // Same stepped approach on register 0x44 with vt.Vol6.
                        getVol((int)SYSTEMINFOR.DRAMCH_AB_V, ref j, true);
                        if (pos >= j)
                        {
                            while (true)
                            {
                                j = (pos) > j + 5 ? j + 5 : pos;
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg(0x44, (int)vt.Vol6[j] / 100);
                                else
                                    pv3203.setSkyLake_X_VolReg(0x44, (int)vt.Vol6[j] / 100);
                                if (pos == j)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                j = (pos) < j - 5 ? j - 5 : pos;
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg(0x44, (int)vt.Vol6[j] / 100);
                                else
                                    pv3203.setSkyLake_X_VolReg(0x44, (int)vt.Vol6[j] / 100);
                                if (pos == j)
                                    break;
                            }
                        }
                    }
                    break;
                case SYSTEMINFOR.DRAMVREF_AB_V://DRAM VREF CH_A/B Voltage
                    // The GPIO call runs before the SystemInfor check, so it happens even for an
                    // unsupported item. The byte written is the code at pos in vt.DDRRefToSMBVal.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVREF_AB_V) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x03, vt.DDRRefToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.DRAMVREF_CD_V://DRAM VREF CH_C/D Voltage
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVREF_CD_V) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x03, vt.DDRRef2ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.DRAMVREF_A_V://DRAM VREF CH_A Voltage
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVREF_A_V) != "")
                    {
                        // The device and register follow the same CPU-name choice getVol uses to
                        // read this item back.
                        if(MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                            Class_MSISMBService.ByteWrite(0x28, 0x01, vt.DDRRef3ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite(0x26, 0x02, vt.DDRRef3ToSMBVal[pos]);
                    }
                    break;
                case SYSTEMINFOR.DRAMVREF_B_V://DRAM VREF CH_B Voltage
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVREF_B_V) != "")
                    {
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                            Class_MSISMBService.ByteWrite(0x28, 0x02, vt.DDRRef4ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite(0x26, 0x03, vt.DDRRef4ToSMBVal[pos]);
                    }
                    break;
                case SYSTEMINFOR.DDRVREF://DDR VREF Voltage
                    // The value goes to the mailbox through setGTVol, or as 0 for Auto.
                    if (SystemInfor((int)SYSTEMINFOR.DDRVREF) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case SYSTEMINFOR.DRAMVREF_C_V://DRAM VREF CH_C Voltage
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVREF_C_V) != "")
                    {
                        if(MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            Class_MSISMBService.ByteWrite(0x28, 0x01, vt.DDRRef3ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite(0x24, 0x03, vt.DDRRef6ToSMBVal[pos]);
                    }
                    break;
                case SYSTEMINFOR.DRAMVREF_D_V://DRAM VREF CH_D Voltage
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVREF_D_V) != "")
                    {
                        if(MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            Class_MSISMBService.ByteWrite(0x28, 0x02, vt.DDRRef4ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite(0x24, 0x02, vt.DDRRef7ToSMBVal[pos]);
                    }
                    break;
                case SYSTEMINFOR.SA_V://CPU System Agent Voltage
                    if (SystemInfor((int)SYSTEMINFOR.SA_V) != "")
                    {
                        byte SVIDValue = (byte)Class_MSISMBService.ByteRead(0xEA, 0x58);
                        SVIDValue = (byte)((SVIDValue & 2) >> 1);
                        // Removes the 5000 or 3000 that getVol adds, then writes the step count to
                        // register 0xE3 with the half step in bit 7 of 0xE5. In mode 0, 85000
                        // minus 5000 gives 800, even, so 80 is written and bit 7 cleared.
                        int SVIDVal = (int)vt.DDRRef8[pos];
                        if (SVIDVal > 0)
                        {
                            SVIDVal -= MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")?5000:3000;
                            bool AorVal = false;
                            SVIDVal /= 100;
                            volData = (byte)Class_MSISMBService.ByteRead(0xEA, 0xE5);
                            byte SAVal = 0;
                            if (SVIDValue == 0)
                            {
                                AorVal = (SVIDVal % 2) == 1;
                                if (AorVal)
                                {
                                    SVIDVal -= 5;
                                    volData |= 0x80;
                                }
                                else
                                    volData &= 0x7F;
                                SAVal = (byte)(SVIDVal / 10);
                            }
                            else
                            {
                                AorVal = (SVIDVal % 20) == 10;
                                if (AorVal)
                                {
                                    SVIDVal -= 10;
                                    volData |= 0x80;
                                }
                                else
                                    volData &= 0x7F;
                                SAVal = (byte)(SVIDVal / 20);
                            }


                            Class_MSISMBService.ByteWrite(0xEA, 0xE3, SAVal);
                            Class_MSISMBService.ByteWrite(0xEA, 0xE5, volData);
                        }
                        else
                        {
                            volData = (byte)Class_MSISMBService.ByteRead(0xEA, 0xE5);
                            volData &= 0x7F;
                            Class_MSISMBService.ByteWrite(0xEA, 0xE3, 0x00);
                            Class_MSISMBService.ByteWrite(0xEA, 0xE5, volData);
                        }
                    }
                    break;
                case SYSTEMINFOR.PLLOC_V://PLLOC Voltage
                    // Writes the code at pos straight to device 0x24 register 1.
                    if (SystemInfor((int)SYSTEMINFOR.PLLOC_V) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x01, vt.DDRRef9ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.PCH_V://PCH Voltage
                    if (SystemInfor((int)SYSTEMINFOR.PCH_V) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x01, vt.DDRRef10ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.VCore_Offset://CPU Core Voltage Offset
                    // Offsets go out through setVolOffset with the same channel numbers getVol
                    // uses to read them back.
                    if (SystemInfor((int)SYSTEMINFOR.VCore_Offset) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case SYSTEMINFOR.Ring_Offset://Ring Voltage Offset
                    if (SystemInfor((int)SYSTEMINFOR.Ring_Offset) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case SYSTEMINFOR.VTT_V:
                    if (SystemInfor((int)SYSTEMINFOR.VTT_V) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case SYSTEMINFOR.Un_Core_Offset://Un Core Voltage Offset
                    if (SystemInfor((int)SYSTEMINFOR.Un_Core_Offset) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case SYSTEMINFOR.SA_Core_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.SA_Core_Offset) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case SYSTEMINFOR.System_Agent_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.System_Agent_Offset) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        /// <summary>
        /// Converts a 1e-5 V value to the mailbox code (1/1024 V), rounded to nearest:
        /// 120000*1024/10000 = 12288, and (12288+5)/10 = 1229, which getVCoreOffset turns back into
        /// 120000. -1 sends 0, which getVCoreOffset reads as Auto. The largest entry, 210000, times
        /// 1024 stays within int.
        /// </summary>
        public override void setVol1(int pos)
        {
            int msgword = 0;
            msgword = pos < 0 ? 0 : (pos * 1024 / 10000 + 5) / 10;
            Class_MSICPUService.setMailBoxData(0x11, 0x00,msgword, false);
        }
        /// <summary>
        /// Same conversion, sent with command 0x11, sub-index 2.
        /// </summary>
        public override void setRingVol(int Vol)
        {
            int msgword = 0;
            msgword = Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10;
            Class_MSICPUService.setMailBoxData(0x11,0x02, msgword, false);
        }

        /// <summary>
        /// Same conversion, sent with command 0x11, sub-index 1.
        /// </summary>
        public override void setGTVol(int Vol)
        {
            int msgword = 0;
            msgword = Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10;
            Class_MSICPUService.setMailBoxData(0x11, 0x01, msgword, false);
        }
        /// <summary>
        /// Chipset and Mainboard Information Check
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            // An empty string is the "not supported" answer that getVol, setVol and buildTable
            // check. Making a label empty here disables reading, writing and table building for
            // that item.
            string str ="";
            byte bVal;
            switch ((SYSTEMINFOR)info)
            {
                case SYSTEMINFOR.CPUType:
                    str = "Intel";
                    break;
                case SYSTEMINFOR.MBType:
                    str = sMB;
                    break;
                case SYSTEMINFOR.ChipsetType1:
                    str = "Intel";
                    break;
                case SYSTEMINFOR.ChipsetType2:
                    str = sMB;
                    break;
                case SYSTEMINFOR.MotherBoardClass:
                    str = "Nuvoton";
                    break;
                case SYSTEMINFOR.MotherBoardModel:
                    str = GetSuperIO();
                    break;
                case SYSTEMINFOR.Ring_Multiper://Ring Multiplier
                    // The ring ratio is unsupported while CPU.LockMailBox() returns true.
                    str  = this.CPU.LockMailBox() ? "" : "Ring Ratio"; 
                    break;
                case SYSTEMINFOR.CPU_Ratio://CPU Multiplier
                    // The CPU ratio is offered only when CPU.BoolKsku() is true.
                    str = !this.CPU.BoolKsku() ? "" : "CPU Ratio";
                    break;
                case SYSTEMINFOR.CPU_Clock://CPU Clock
                    break;
                case SYSTEMINFOR.Ring_Support://Ring Support
                    str = "1";
                    break;
                case SYSTEMINFOR.FSB:
                    break;
                case SYSTEMINFOR.ChipsetRings:
                    str = "1";
                    break;
                case SYSTEMINFOR.CPU_Core_V1://CPU Core Voltage
                    // The choice here also decides which vt.Vol1 layout buildVolTable1 builds.
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")? "CPU Core voltage" : "VCCIN voltage";
                    break;
                case SYSTEMINFOR.CPU_Core_V2://CPU Core Voltage Offset
                    // Items that one family labels empty are also skipped by buildTable, so their
                    // tables stay empty for that family.
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")? "":"CPU Core voltage";
                    break;
                case SYSTEMINFOR.Ring_V://Ring Voltage
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")? "":"Ring voltage";
                    break;
                case SYSTEMINFOR.ST_V://ST Voltage
                    str = "IO voltage";
                    break;
                case SYSTEMINFOR.CPU_Core_V3:
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")? "" : "DRAM CH_A/B (V)";
                    break;
                case SYSTEMINFOR.DRAMCH_AB_V:
                    str = "DRAM CH_C/D (V)";
                    break;
                case SYSTEMINFOR.DDRVREF_V:
                    str = "DDR VREF";
                    break;
                case SYSTEMINFOR.DRAMVREF_AB_V:
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "DRAM VPP CH_A/B (V)";
                    break;
                case SYSTEMINFOR.DRAMVREF_CD_V:
                    str = "DRAM VPP CH_C/D (V)";
                    break;
                case SYSTEMINFOR.DRAMVREF_A_V://DRAM VREF CH_A Voltage
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "DRAM VREF CH_C (V)" : "DRAM VREF CH_A (V)";
                    break;
                case SYSTEMINFOR.DRAMVREF_B_V://DRAM VREF CH_B Voltage
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "DRAM VREF CH_D (V)" : "DRAM VREF CH_B (V)";
                    break;
                case SYSTEMINFOR.DDRVREF:
                    break;
                case SYSTEMINFOR.DRAMVREF_C_V:
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? "DRAM VREF CH_C (V)" : "PLL voltage";
                    break;
                case SYSTEMINFOR.DRAMVREF_D_V:
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? "DRAM VREF CH_D (V)" : "PLL OC voltage";
                    break;
                case SYSTEMINFOR.SA_V://CPU System-Agent(SA/VCCSA)Voltage
                    str = "SA voltage";
                    break;
                case SYSTEMINFOR.PLLOC_V:
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? "" : "ST voltage";
                    break;
                case SYSTEMINFOR.PCH_V:
                    str = "PCH voltage";
                    break;
                case SYSTEMINFOR.VCore_Offset://CPU Core Voltage
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "CPU Core voltage offset";
                    break;
                case SYSTEMINFOR.Ring_Offset://Ring Voltage
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "Ring voltage offset";
                    break;
                case SYSTEMINFOR.VTT_V:
                    break;
                case SYSTEMINFOR.Un_Core_Offset://Un Core Voltage
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "Uncore voltage offset";
                    break;
                case SYSTEMINFOR.SA_Core_Offset:
                    break;
                case SYSTEMINFOR.System_Agent_Offset:
                    break;
                // HWSTATUS ids are cast into this switch. The switch would not compile if any of
                // them equalled another case value.
                case (SYSTEMINFOR)HWSTATUS.CPU_Core_Voltage:
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "VCCIN voltage";
                    break;
                case (SYSTEMINFOR)HWSTATUS.CPU_Input_Voltage:
                    str = "IO voltage";
                    break;
                case (SYSTEMINFOR)HWSTATUS.VCCSA:
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "DRAM CH_A/B voltage";
                    break;
                case (SYSTEMINFOR)HWSTATUS.DRAMCH_AB_Voltage:
                    str = "DRAM CH_C/D voltage";
                    break;
                case (SYSTEMINFOR)HWSTATUS.PU_SA_Voltage:
                    str = "SA voltage";
                    break;
                case (SYSTEMINFOR)HWSTATUS.PU_PCH_Voltage:
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "Ring voltage";
                    break;
                case (SYSTEMINFOR)HWSTATUS.CPU_GT_Voltage:
                    break;
                case SYSTEMINFOR.Fan_Threshold:
                    break;
                case SYSTEMINFOR.CPU_Fan1:
                    str = "CPU fan 1";
                    break;
                case SYSTEMINFOR.CPU_Fan2:
                    str = "PUMP fan 1";
                    break;
                case SYSTEMINFOR.System_Fan1:
                    str = "SYS fan 1";
                    break;
                case SYSTEMINFOR.System_Fan2:
                    str = "SYS fan 2";
                    break;
                case SYSTEMINFOR.System_Fan3:
                    str = "SYS fan 3";
                    break;
                case SYSTEMINFOR.System_Fan4:
                    str = "SYS fan 4";
                    break;
                case SYSTEMINFOR.CPU_Temp:
                    str = "1";
                    break;
                case SYSTEMINFOR.CPU_Usage:
                    str = "1";
                    break;
                case SYSTEMINFOR.Temp2:
                    str = "1";
                    break;
                case SYSTEMINFOR.DebugCheck:
                    str = "1";
                    break;
                case SYSTEMINFOR.cb_show_t1:
                    str = "CPU";
                    break;
                case SYSTEMINFOR.cb_show_t2:
                    break;
                case SYSTEMINFOR.cb_show_t3:
                    str = "System";
                    break;
                case SYSTEMINFOR.cb_show_t4:
                    str = "MOS";
                    break;
                case SYSTEMINFOR.cb_show_t5:
                    str = "PCH";
                    break;
                case SYSTEMINFOR.cb_show_t6:
                    str = "PCIE 1";
                    break;
                case SYSTEMINFOR.cb_show_t7:
                    str = "M.2 1";
                    break;
                case SYSTEMINFOR.cb_show_t8:
                    str = "M.2 2";
                    break;
                case SYSTEMINFOR.ChipsetType5:
                    str = "Intel";
                    break;
                case SYSTEMINFOR.ChipsetType6:
                    str = "Intel";
                    break;
                case SYSTEMINFOR.ChipsetType7:
                    str = "Realtek";
                    break;
                case SYSTEMINFOR.MBupdatestart:
                    bVal = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Only bit 7 of the get_NewBios value decides the answer.
                    str = bVal >> 7 == 0x01 ? "1" : "";
                    break;
                case SYSTEMINFOR.MBupdateEnable:
                    // Only bit 6 of the get_NewFlag value is tested.
                    bVal = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    bVal &= 0x40;
                    str = bVal >> 6 == 0x01 ? "1" : "";
                    break;
            }
            return str;
        }

        /// <summary>
        /// Returns the display name for an item from the application resources, with the same
        /// empty-string convention and CPU-name choices as SystemInfor. FindResource throws if a
        /// key is missing. Fan and sensor-slot names are returned as literals.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string str = "";
            switch ((SYSTEMINFOR)info)
            {
                case SYSTEMINFOR.Ring_Multiper:
                    // Hidden while CPU.LockMailBox() is true, as in SystemInfor.
                    str = this.CPU.LockMailBox() ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;
                case SYSTEMINFOR.CPU_Core_V1:
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")? (string)Application.Current.FindResource("m_CPUCore_V") : (string)Application.Current.FindResource("m_VCCIN_V");//CPU Core Voltage
                    break;
                case SYSTEMINFOR.CPU_Core_V2:
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")? "" :(string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case SYSTEMINFOR.Ring_V:
                    // Here Ring_V also gets a label for the family that SystemInfor leaves empty:
                    // the m_STV6_V resource.
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (string)Application.Current.FindResource("m_STV6_V") : (string)Application.Current.FindResource("m_Ring_V");//Ring Voltage
                    break;
                case SYSTEMINFOR.ST_V://ST Voltage
                    str = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case SYSTEMINFOR.CPU_Core_V3:
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")? "" : (string)Application.Current.FindResource("m_DRAMCH_A_B_V");
                    break;
                case SYSTEMINFOR.DRAMCH_AB_V:
                    str = (string)Application.Current.FindResource("m_DRAMCH_C_D_V");
                    break;
                case SYSTEMINFOR.DRAMVREF_AB_V:
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")? "":(string)Application.Current.FindResource("m_DRAMVPPCH_A_B_V");
                    break;
                case SYSTEMINFOR.DRAMVREF_CD_V:
                    str = (string)Application.Current.FindResource("m_DRAMVPPCH_C_D_V");
                    break;
                case SYSTEMINFOR.DRAMVREF_A_V://DRAM VREF CH_A Voltage
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")? (string)Application.Current.FindResource("m_DRAMVREF_C_V"):(string)Application.Current.FindResource("m_DRAMVREF_A_V");
                    break;
                case SYSTEMINFOR.DRAMVREF_B_V://DRAM VREF CH_B Voltage
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")? (string)Application.Current.FindResource("m_DRAMVREF_D_V"): (string)Application.Current.FindResource("m_DRAMVREF_B_V");
                    break;
                case SYSTEMINFOR.DDRVREF:
                    break;
                case SYSTEMINFOR.DRAMVREF_C_V:
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")? (string)Application.Current.FindResource("m_DRAMVREF_C_V"):(string)Application.Current.FindResource("m_PLL_V");
                    break;
                case SYSTEMINFOR.DRAMVREF_D_V:
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")?(string)Application.Current.FindResource("m_DRAMVREF_D_V"):(string)Application.Current.FindResource("m_PLLOC_V");
                    break;
                case SYSTEMINFOR.SA_V://CPU System Agent Voltage
                    str = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case SYSTEMINFOR.PLLOC_V:
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")? "":(string)Application.Current.FindResource("m_ST_V");
                    break;
                case SYSTEMINFOR.PCH_V:
                    str = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case SYSTEMINFOR.VCore_Offset://CPU Core Voltage
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")? "":(string)Application.Current.FindResource("m_CPUCore_V_O");
                    break;
                case SYSTEMINFOR.Ring_Offset://Ring Voltage
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")? "":(string)Application.Current.FindResource("m_Ring_V_O");
                    break;
                case SYSTEMINFOR.VTT_V:
                    break;
                case SYSTEMINFOR.Un_Core_Offset:
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")? "":(string)Application.Current.FindResource("m_UnCore_V_O");
                    break;
                case SYSTEMINFOR.SA_Core_Offset:
                    break;
                case SYSTEMINFOR.System_Agent_Offset:
                    break;
                case (SYSTEMINFOR)HWSTATUS.CPU_Core_Voltage:
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")? "" :(string)Application.Current.FindResource("m_VCCIN_V");
                    break;
                case (SYSTEMINFOR)HWSTATUS.CPU_Input_Voltage:
                    str = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (SYSTEMINFOR)HWSTATUS.VCCSA:
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")? "":(string)Application.Current.FindResource("m_DRAMCH_A_B_V");
                    break;
                case (SYSTEMINFOR)HWSTATUS.DRAMCH_AB_Voltage:
                    str = (string)Application.Current.FindResource("m_DRAMCH_C_D_V");
                    break;
                case (SYSTEMINFOR)HWSTATUS.PU_SA_Voltage:
                    str = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (SYSTEMINFOR)HWSTATUS.PU_PCH_Voltage:
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")? "":(string)Application.Current.FindResource("m_Ring_V");
                    break;
                case (SYSTEMINFOR)HWSTATUS.CPU_GT_Voltage:
                    break;
                case SYSTEMINFOR.CPU_Fan1:
                    str = "CPU fan 1";
                    break;
                case SYSTEMINFOR.CPU_Fan2:
                    str = "PUMP fan 1";
                    break;
                case SYSTEMINFOR.System_Fan1:
                    str = "SYS fan 1";
                    break;
                case SYSTEMINFOR.System_Fan2:
                    str = "SYS fan 2";
                    break;
                case SYSTEMINFOR.System_Fan3:
                    str = "SYS fan 3";
                    break;
                case SYSTEMINFOR.System_Fan4:
                    str = "SYS fan 4";
                    break;
                case SYSTEMINFOR.cb_show_t1:
                    str = (string)Application.Current.FindResource("m_CPU");
                    break;
                case SYSTEMINFOR.cb_show_t2:
                    break;
                case SYSTEMINFOR.cb_show_t3:
                    str = (string)Application.Current.FindResource("m_SYS");
                    break;
                case SYSTEMINFOR.cb_show_t4:
                    str = "MOS";
                    break;
                case SYSTEMINFOR.cb_show_t5:
                    str = "PCH";
                    break;
                case SYSTEMINFOR.cb_show_t6:
                    str = "PCIE 1";
                    break;
                case SYSTEMINFOR.cb_show_t7:
                    str = "M.2 1";
                    break;
                case SYSTEMINFOR.cb_show_t8:
                    str = "M.2 2";
                    break;
                case SYSTEMINFOR.CPU_Ratio:
                    break;
                case SYSTEMINFOR.FSB:
                    break;
                case SYSTEMINFOR.DDRVREF_V:
                    break;
                case SYSTEMINFOR.Fan_Threshold:
                    break;
                case SYSTEMINFOR.ChipsetRings:
                    break;
                case SYSTEMINFOR.CPU_Temp:
                    break;
                case SYSTEMINFOR.CPU_Usage:
                    break;
                case SYSTEMINFOR.Temp2:
                    break;
            }
            return str;
        }
        /// <summary>
        /// Ids for live sensor readings, handled by getVol, SystemInfor and OC_HW_Item. Numbering
        /// starts at 20000000, and each later member is one higher.
        /// </summary>
        public enum HWSTATUS
        {
            CPU_Core_Voltage = 20000000,
            CPU_Input_Voltage,
            VCCSA,
            DRAMCH_AB_Voltage,
            PU_SA_Voltage,
            PU_PCH_Voltage,
            CPU_GT_Voltage
        }
    }
}
