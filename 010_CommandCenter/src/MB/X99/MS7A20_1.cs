/*
 * Implements board-specific settings for one mainboard. It builds lookup tables that pair each
 * selectable ratio, voltage or offset with the raw code, register value or mailbox value the
 * hardware uses. It reads current settings back and converts them to table positions, and it
 * writes a chosen position back. The constructor fills the tables through buildTable on parallel
 * threads and returns only once all are built, so the other methods can index into them
 * afterwards. Callers work in positions: getVolCount lists the display strings, getVol with
 * bHWAction true reads hardware and reports the matching position through pos1, setVol takes a
 * position and writes the paired value, and the warning methods test positions against limits.
 * Table voltages are volts times 100000, and a non-empty SystemInfor label is what enables an item
 * in buildTable, getVol and setVol.
 */
using System;
using System.Collections.Generic;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Linq;
using System.Threading.Tasks;

namespace CommandCenter.MB.X99
{
    /// <summary>
    /// Board class whose methods share state through vt (value lists and their paired raw-code
    /// lists), the m_ cached readings and the csFanThreshold and csFanCtl string lists. Every
    /// public method addresses those lists by position, so a position is only meaningful together
    /// with the item whose table it came from.
    /// </summary>
    class MS7A20_1 :Mainboard
    {

        /// <summary>
        /// Raw level codes for the VOL1 SMBus port, kept index-aligned with vt.Vol1 by
        /// buildVolTable1. Entry i is 71 + i / 10 with integer division, so positions 0 to 9 all
        /// give 71 and position 1840 gives 255, the top of a byte. setVol sends VCCINToSMBVal[pos]
        /// after setSVIDVol.
        /// </summary>
        List<int> VCCINToSMBVal = new List<int>();
        
        public MS7A20_1()
        {
            // Logs the item name, formed by casting the index back to SYSTEMINFOR, and then builds
            // that item's table.
            Action<int> act = delegate(int i)
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", (SYSTEMINFOR)i), false);
                buildTable(i);
            };

            // Runs the delegate for each integer from 0 up to, but not including,
            // LoadLine_2ndIO_Offset on pool threads. Parallel.For returns only after every
            // iteration has finished, so the tables are filled once the constructor completes.
            // Iterations run in no fixed order, so one builder cannot count on another table being
            // filled already.
            Parallel.For(0, (int)SYSTEMINFOR.LoadLine_2ndIO_Offset, act);
        }
        //environments of mainboards
        public override void   setAutoFan() 
        {
            // Delegates straight to the super I/O service and keeps no state on the board side.
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }
        public override bool setAutoFanEnd()
        {
            // Returns whatever the super I/O service reports for ending automatic fan control.
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }


       /// <summary>
       /// Returns the cached m_CPUSensorVolt, first refreshing it from hardware when bHWAction is
       /// true. Passing false gives the value stored by the last hardware call.
       /// </summary>
       public override float getCPUSensorVolt(bool bHWAction = false)
       {
           if (bHWAction)
           {

                int i;
                uint Word, Result;
                // With more than 7 cores the super I/O sensor is tried first and the MSR is the
                // fallback. With 7 or fewer cores the MSR alone is used.
                if (m_CoreNo > 7)
                {
                    i = 0;
                    // Retries the sensor read while it yields zero or less. The break fires after
                    // the read made with i equal to 6, so there are at most seven reads, and a
                    // positive reading ends the loop at once. The raw value is divided by 1000, so
                    // 1200 becomes 1.2.
                    do
                    {
                        m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt((uint)HW_VOLTAGE_ID.CPU_Core) / 1000.0f;
                        if (i > 5)
                            break;
                        i++;
                    } while (m_CPUSensorVolt <= 0);
                    
                    // A result under 0.5 is replaced by the MSR-based value. This includes a value
                    // still at zero or below after all seven reads.
                    if (m_CPUSensorVolt < 0.5)
                    {
                        Word = 0x00;
                        Result = 0x00;
                        // The value returned in Result is divided by 8192 (2 to the 13th), so for
                        // instance 9830 yields about 1.2.
                        Word = Class_PELRAVELCommService.readMSR(0x198, ref Result);
                        m_CPUSensorVolt = (float)Result / 8192;
                    }
                }
                else
                {
                    Word = 0x00;
                    Result = 0x00;
                    Word = Class_PELRAVELCommService.readMSR(0x198, ref Result);
                    m_CPUSensorVolt = (float)Result / 8192;
                }
           }
           return m_CPUSensorVolt;
       }
        /// <summary>
        /// Same cached-or-refresh pattern as getCPUSensorVolt, on the p3V3 channel. The retry makes
        /// at most seven reads and stops at the first positive one. The reading is divided by 1000
        /// and doubled, so a raw 1650 gives 3.3.
        /// </summary>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int i = 0;
                do
                {
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt((uint)HW_VOLTAGE_ID.p3V3) / 1000.0f * 2.0f;
                    if (i > 5)
                        break;
                    i++;
                } while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }
        /// <summary>
        /// The 5 V rail is read and cached the same way. The reading is divided by 1000 and
        /// multiplied by 5, so a raw 1000 gives 5.0. If all seven reads are zero or less, that last
        /// value is what gets cached and returned.
        /// </summary>
        public override float get5SensorVolt(bool bHWAction = false)
       {
           if (bHWAction)
           { 
                int i = 0;
                do
                {
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt((uint)HW_VOLTAGE_ID.p5Vdual) / 1000.0f * 5.0f;
                    if (i > 5)
                        break;
                    i++;
                } while (m_5SensorVolt <= 0);
           }
           return m_5SensorVolt;

       }
       /// <summary>
       /// The 12 V rail follows the same pattern. The reading is divided by 1000 and multiplied by
       /// 12, so a raw 1000 gives 12.0.
       /// </summary>
       public override float get12SensorVolt(bool bHWAction = false)
       {
           if (bHWAction)
           { 
                int i = 0;
                do
                {
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt((uint)HW_VOLTAGE_ID.p12V0) / 1000.0f * 12.0f;
                    if (i > 5)
                        break;
                    i++;
                } while (m_12SensorVolt <= 0);
           }
           return m_12SensorVolt;

       }

        //common functions
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {

            // Reads a 32-bit PCI configuration register at bus 255, device 1, function 30, offset
            // 0x98. Bits 8 to 11 select the formula and bits 0 to 5 give the ratio. The ratio is
            // also handed back through the ratio argument as the raw field value.
            UInt32 Value = 0;
            Value = Class_PELRAVELCommService.readPCICFG(255, 1, 30, 0x98);
            uint VCOSelect = (Value & 0x0F00) >> 8;
            Value &= 0x003F;
            ratio = Value;
            // With select 0, ratio 16 and blck 100 give (16 * 13333 + 5) * 100 / 10000 = 2133.33,
            // which Convert.ToUInt32 rounds to 2133. Any other select value gives ratio times
            // blck, so 16 * 100 = 1600.
            if (VCOSelect == 0x00)
                Value = Convert.ToUInt32((Value * 13333L + 0x05) * blck/10000 );
            else
                Value = Convert.ToUInt32((Value * 10000) * blck / 10000f);

            return (float)Value;
        }
        /// <summary>
        /// Dispatches on the SYSTEMINFOR item. A case touches hardware only when bHWAction is true
        /// and SystemInfor gives the item a non-empty label; it then refreshes the matching m_
        /// cache and sets pos1 to the table position. Otherwise the cached value is returned. Every
        /// result passes through the division by 100000 at the end.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float Value = 0f;
            Byte Int;
            int Word;
            double Clk;
            // This is the position reported by cases that skip hardware and by cases with no
            // table, such as the HW_Monitoring ones.
            pos1 = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPURatio:
                    // The GPU frequency is the value read from physical memory at 0xFED15949 times
                    // half the CPU clock. It is pre-multiplied by 100000 so the final division
                    // cancels it, so a read of 22 with clock 100 returns 22 * 50 = 1100.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPURatio) != "")
                    {
                        Word = 0x0;
                        Word = Class_PELRAVELCommService.readMemory(0xFED15949);
                        // When getCPUClock(true) returns 0, 100 is used instead. Otherwise the
                        // clock comes from a second call without the flag.
                        Clk = getCPUClock(true) == 0 ? 100 : getCPUClock();
                        m_GPUFrequency = Word * (float)(Clk / 2) * 100000;
                    }
                    Value = m_GPUFrequency;
                    break;
                // Yields a position, not a frequency. pos1 holds the index of the read value in
                // vt.GPURatio, or -1 when absent. The returned float is that position divided by
                // 100000, so the position is usable only through pos1.
                case (int)SYSTEMINFOR.GPURatioIndex:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPURatio) != "")
                    {
                        Word = 0x0;
                        Word = Class_PELRAVELCommService.readMemory(0xFED15949);
                        pos1 = vt.GPURatio.IndexOf(Word);
                    }
                    Value = pos1;
                    break;
                // The ring ratio is reported as a position only. A multiplier of 0 or 80 is looked
                // up as -1, the entry getVolCount lists as Auto. Any other multiplier is looked up
                // as itself, and a miss gives -1.
                case (int)SYSTEMINFOR.Ring_Ratio:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Ring_Ratio) != "")
                    {
                        float Rsm = getRingsetMutilper(true);
                        float Rm = (Rsm == 0 || Rsm == 80) ? -1 : Rsm;
                        pos1 = vt.RingRatio.IndexOf(Rm);
                    }
                    Value = pos1;
                    break;
                // Reads VCCIN through getSVIDOffset, which is already in table units and within
                // 120000..303900. It takes the vt.Vol1 entry that GetVoltageDiscount ranks first
                // against the reading and stores that entry back in the cache, so the returned
                // value is a listed one. Vol1 entries are 100 apart, and 180000 sits at index 600.
                case (int)SYSTEMINFOR.VCCIN:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCIN) != "")
                    {
                        m_Vol1 = getSVIDOffset();
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count )
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    Value = (float)m_Vol1;
                    break;
                // Core voltage uses getVCoreOffset and vt.Vol2 in the same way. Vol2 holds -1 at
                // index 0, and value v from 80000 to 210000 at index (v - 80000) / 100 + 1.
                case (int)SYSTEMINFOR.VCCIN_Offset:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCIN_Offset) != "")
                    {
                        m_Vol2 = getVCoreOffset();
                        pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    Value = (float)m_Vol2;
                    break;
                // The ring offset follows the same path with getRingOffset and vt.Vol3, which has
                // the same layout as Vol2.
                case (int)SYSTEMINFOR.Ring_Offset:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Ring_Offset) != "")
                    {
                        m_Vol3 = getRingOffset();
                        pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count )
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    Value = (float)m_Vol3;
                    break;
                // VCCIO is read back as the raw byte at the VOL4 slave and port. It is turned into
                // a position by searching vt.Vol4ToSMBVal. A byte not in the table gives pos1 -1
                // and leaves m_Vol4 unchanged. Byte 0 is at position 35, where vt.Vol4 holds
                // 105000 (95000 on Broadwell).
                case (int)SYSTEMINFOR.VCCIO:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCIO) != "")
                    {
                        Int = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        pos1 = vt.Vol4ToSMBVal.IndexOf(Int);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    Value = (float)m_Vol4;
                    break;
                // DRAM A/B voltage comes from pv3203 register 0x42, times 100 to reach table
                // units, so 1200 becomes 120000 (1.2 V). It is then replaced by the vt.Vol5 entry
                // ranked first by GetVoltageDiscount and that entry's position is found. Vol5 runs
                // 60000..200000 in steps of 1000, so 120000 is index 60.
                case (int)SYSTEMINFOR.VDDR_CH_AB:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VDDR_CH_AB) != "")
                    {
                        m_Vol5 = pv3203.getVolReg(0x42) * 100;
                        m_Vol5 = vt.Vol5.OrderBy(p => GetVoltageDiscount(m_Vol5, p)).First();
                        pos1 = vt.Vol5.IndexOf(m_Vol5);
                    }
                    Value = (float)m_Vol5;
                    break;
                // Same as the A/B case, but with register 0x44 and vt.Vol6.
                case (int)SYSTEMINFOR.VDDR_CH_CD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VDDR_CH_CD) != "")
                    {
                        m_Vol6 = pv3203.getVolReg(0x44) * 100;
                        m_Vol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount(m_Vol6, p)).First();
                        pos1 = vt.Vol6.IndexOf(m_Vol6);
                    }
                    Value = (float)m_Vol6;
                    break;
                // Raw-byte readback as for VCCIO, using the REFVOL1 slave and port with
                // vt.DDRRefToSMBVal and vt.DDRRef. Byte 0 is position 126, which holds 250000.
                case (int)SYSTEMINFOR.VDDR_CPU_Tx:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VDDR_CPU_Tx) != "")
                    {
                        Int = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        pos1 = vt.DDRRefToSMBVal.IndexOf(Int);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    Value = (float)m_RefVol1;
                    break;
                // Uses the REFVOL2 slave and port with the DDRRef2 tables, which have the same
                // codes and values as DDRRef.
                case (int)SYSTEMINFOR.VDDR_CH_AB_Ref2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VDDR_CH_AB_Ref2) != "")
                    {
                        Int = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(Int);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    Value = (float)m_RefVol2;
                    break;
                // Uses the REFVOL3 slave and port with DDRRef3. Byte 0 is position 96, which holds
                // 60000.
                case (int)SYSTEMINFOR.VDDR_CH_CD_Ref2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VDDR_CH_CD_Ref2) != "")
                    {
                        Int=Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        pos1 = vt.DDRRef3ToSMBVal.IndexOf(Int);
                        if (pos1 >= 0 && pos1 < vt.DDRRef3.Count())
                            m_RefVol3 = vt.DDRRef3[pos1];
                    }
                    Value = (float)m_RefVol3;
                    break;
                // Uses the REFVOL4 slave and port with DDRRef4, which is laid out like DDRRef3.
                case (int)SYSTEMINFOR.VDDR_CPU_Tx_Ref2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VDDR_CPU_Tx_Ref2) != "")
                    {
                        Int = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(Int);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    Value = (float)m_RefVol4;
                    break;
                // The GT offset is read with getGTOffset and snapped to the DDRRef5 entry ranked
                // first by GetVoltageDiscount, as for VCCIN_Offset.
                case (int)SYSTEMINFOR.VDDR_CPUGT_Offset:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VDDR_CPUGT_Offset) != "")
                    {
                        m_RefVol5 = getGTOffset();
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    Value = (float)m_RefVol5;
                    break;
                // Uses the REFVOL6 slave and port with DDRRef6. Byte 0 is position 35, which holds
                // 105000.
                case (int)SYSTEMINFOR.PCH_1p05Vsense:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH_1p05Vsense) != "")
                    {
                        Int = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(Int);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                        m_RefVol6 =vt.DDRRef6[pos1];
                    }
                    Value = (float)m_RefVol6;
                    break;
                // Uses the REFVOL7 slave and port with DDRRef7. Byte 0 is position 70, which holds
                // 150000.
                case (int)SYSTEMINFOR.PCH_1p5Vsense:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH_1p5Vsense) != "")
                    {
                        Int = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(Int);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                        m_RefVol7 =vt.DDRRef7[pos1];
                    }
                    Value = (float)m_RefVol7;
                    break;
                // Load-line offsets read numbered slots: Offset1 uses 0, Bclk 2, DRAM 1, SA 3, IO
                // 4 and 2ndIO 5, the same slots setVol writes. The lookup is exact, so a value
                // that is not a multiple of 100 within 0..99000 gives pos1 -1.
                case (int)SYSTEMINFOR.CPU_LoadLine_Offset1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_LoadLine_Offset1) != "")
                    {
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf(m_VolOffset1);
                    }
                    Value = (float)m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.LoadLine_Bclk_Offset:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LoadLine_Bclk_Offset) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf(m_VolOffset2);
                    }
                    Value = (float)m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.LoadLine_DRAM_Offset:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LoadLine_DRAM_Offset) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf(m_VolOffset3);
                    }
                    Value = (float)m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.LoadLine_SA_Offset:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LoadLine_SA_Offset) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf(m_VolOffset4);
                    }
                    Value = (float)m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.LoadLine_IO_Offset:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LoadLine_IO_Offset) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf(m_VolOffset5);
                    }
                    Value = (float)m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.LoadLine_2ndIO_Offset:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.LoadLine_2ndIO_Offset) != "")
                    {
                        m_VolOffset6=getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf(m_VolOffset6);
                    }
                    Value = (float)m_VolOffset6;
                    break;
                // Monitoring values are not tied to a table and leave pos1 at 0. This one is read
                // once, without retry, and doubled. Because Value is m_HWVol1 times 100, the
                // result is reading * 2 / 1000, so 900 becomes 1.8.
                case (int)SYSTEMINFOR.HW_Monitoring_Vcore:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_Monitoring_Vcore) != "")
                    {                 
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt((uint)HW_VOLTAGE_ID.VCCIN) * 2;
                    }
                    Value = m_HWVol1*100;
                    break;
                // Retries up to seven reads until one is positive, as in the sensor-volt methods.
                // The result is the reading divided by 1000.
                case (int)SYSTEMINFOR.HW_Monitoring_VDDR_CD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_Monitoring_VDDR_CD) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt((uint)HW_VOLTAGE_ID.Vddr_Cd);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol2 <= 0);
                    }
                    Value = m_HWVol2*100;
                    break;
                // Uses the seven-read retry. The reading is doubled here and divided by 1000 by
                // the final step, so 600 gives 1.2.
                case (int)SYSTEMINFOR.HW_Monitoring_Vterm_CA:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_Monitoring_Vterm_CA) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt((uint)HW_VOLTAGE_ID.VtermCA) * 2.0f;
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol3 <= 0);   
                    }
                    Value = m_HWVol3 *100;
                    break;
                // Same as Vterm_CA, but on the VtermDB channel.
                case (int)SYSTEMINFOR.HW_Monitoring_Vterm_DB:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_Monitoring_Vterm_DB) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt((uint)HW_VOLTAGE_ID.VtermDB) * 2.0f;
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol4 <= 0);
                    }
                    Value = m_HWVol4*100;
                    break;
                // Uses the seven-read retry on the CPU_VccIO channel. The result is the reading
                // divided by 1000.
                case (int)SYSTEMINFOR.HW_Monitoring_CPU_VCCIO:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_Monitoring_CPU_VCCIO) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt((uint)HW_VOLTAGE_ID.CPU_VccIO) ;
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol5 <= 0);
                    }
                    Value = m_HWVol5*100;
                    break;
                // Uses the seven-read retry on the CPU_VccSA channel. The result is the reading
                // divided by 1000.
                case (int)SYSTEMINFOR.HW_Monitoring_CPU_SA:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_Monitoring_CPU_SA) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt((uint)HW_VOLTAGE_ID.CPU_VccSA);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol6 <= 0);
                    }
                    Value = m_HWVol6 * 100;
                    break;
                // Uses the seven-read retry. Because Value is m_HWVol7 times 100000, the final
                // division returns the reading unscaled rather than divided by 1000.
                case (int)SYSTEMINFOR.HW_Monitoring_CPU_GTS:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_Monitoring_CPU_GTS) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt((uint)HW_VOLTAGE_ID.Vddr_Cd);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol7 <= 0);
                    }
                    Value = m_HWVol7*100000;
                    break;
            }

            // Converts table units to volts, so 120000 becomes 1.2. Position-only cases come out
            // as position / 100000.
            return Value / 100000f;
        }
        /// <summary>
        /// Returns the position of the item's default in its table, or -1 when the default is not
        /// found or the item has no case. Only the ratio and GPU cases make calls; the rest search
        /// fixed values.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double iPos = -1;
            switch (Vol)
            {
                // A default multiplier of 0 or 80 maps to position 0. Any other multiplier is
                // truncated to int and searched for in vt.RingRatio.
                case (int)SYSTEMINFOR.Ring_Ratio:
                    float Multi = 0;
                    Multi = getDefaultRingMutilper();
                    if ((int)Multi == 0 || (int)Multi == 80)
                    {
                        iPos = 0;
                    }
                    else
                    {
                        iPos = vt.RingRatio.IndexOf((int)Multi);
                    }
                    break;
                // The default CPU ratio is the position of the maximum non-turbo ratio reported by
                // the CPU service.
                case (int)SYSTEMINFOR.CPU_Ratio:
                    int Max=0;
                    int Min=0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref Max,ref Min);
                    iPos = vt.Multiplier.IndexOf(Max);
                    break;
                // The default comes from physical memory at 0xFED15998, a different address from
                // the one getVol reads for the current value.
                case (int)SYSTEMINFOR.GPURatioIndex:
                    if (SystemInfor((int)SYSTEMINFOR.GPURatio) != "")
                    {
                        int Word = 0x0;
                        Word = Class_PELRAVELCommService.readMemory(0xFED15998);
                        iPos = vt.GPURatio.IndexOf(Word);
                    }
                    break; 
                // The default is 180000 (1.8 V), or -1 when the table starts with an Auto entry.
                // buildVolTable1 starts at 120000, so the search finds 180000 at (180000 - 120000)
                // / 100 = 600.
                case (int)SYSTEMINFOR.VCCIN:
                    long VCCIN = 180000;
                    if (vt.Vol1[0] < 0)
                        VCCIN = -1;
                    iPos = vt.Vol1.IndexOf(VCCIN);
                    break;
                // buildVolTable2 puts -1 first, so the default resolves to -1 at position 0, the
                // Auto entry.
                case (int)SYSTEMINFOR.VCCIN_Offset:
                    long v = 120000;
                    if (vt.Vol2[0] < 0)
                        v = -1;
                    iPos = vt.Vol2.IndexOf(v);
                    break;
                // Vol3 is also built with -1 first, so its default is position 0.
                case (int)SYSTEMINFOR.Ring_Offset:
                    long Vcc = 120000;
                    if (vt.Vol3[0] < 0)
                        Vcc = -1;
                    iPos = vt.Vol3.IndexOf(Vcc);
                    break;
                // The default VCCIO is raw byte 0. It follows the 35 codes 163..129, so it sits at
                // position 35.
                case (int)SYSTEMINFOR.VCCIO:
                    iPos = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                // Vol5 starts at 60000, not -1, so the default 120000 is found at (120000 - 60000)
                // / 1000 = 60.
                case (int)SYSTEMINFOR.VDDR_CH_AB:
                    long VDDR_CH_AB = 120000;
                    if (vt.Vol5[0] < 0)
                        VDDR_CH_AB = -1;
                    iPos = vt.Vol5.IndexOf(VDDR_CH_AB);
                    break;
                // The same rule applies to Vol6, giving position 60 again.
                case (int)SYSTEMINFOR.VDDR_CH_CD:
                    long VDDR_CH_CD = 120000;
                    if (vt.Vol6[0] < 0)
                        VDDR_CH_CD = -1;
                    iPos = vt.Vol6.IndexOf(VDDR_CH_CD);
                    break;
                // Raw-byte items default to the position of byte 0. That is 126 for DDRRef and
                // DDRRef2, 96 for DDRRef3 and DDRRef4, 35 for DDRRef6 and 70 for DDRRef7.
                case (int)SYSTEMINFOR.VDDR_CPU_Tx:
                    iPos = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VDDR_CH_AB_Ref2:
                    iPos = vt.DDRRef2ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VDDR_CH_CD_Ref2:
                    iPos = vt.DDRRef3ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.VDDR_CPU_Tx_Ref2:
                    iPos = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                // DDRRef5 is built with -1 first, so this resolves to position 0, the Auto entry.
                case (int)SYSTEMINFOR.VDDR_CPUGT_Offset:
                    long GTOffset = 100000;
                    if (vt.DDRRef5[0] < 0)
                        GTOffset = -1;
                    iPos = vt.DDRRef5.IndexOf(GTOffset);
                    break;
                case (int)SYSTEMINFOR.PCH_1p05Vsense:
                    iPos = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.PCH_1p5Vsense:
                    iPos = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                // Every load-line item searches for a zero offset. Each offset table starts with
                // 0, so the default position is 0.
                case (int)SYSTEMINFOR.CPU_LoadLine_Offset1:
                    iPos = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.LoadLine_Bclk_Offset:
                    iPos = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.LoadLine_DRAM_Offset:
                    iPos = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.LoadLine_SA_Offset:
                    iPos = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.LoadLine_IO_Offset:
                    iPos = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.LoadLine_2ndIO_Offset:
                    iPos = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return iPos;
        }
        /// <summary>
        /// Fills csItem with one display string per table position, in table order, so list index
        /// equals position, and returns the table length. The list is cleared first so repeated
        /// calls do not accumulate. Items with no case return 0 and an empty list.
        /// </summary>
        public override int  getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int count = 0;
            string sItem;
            switch (Vol)
            {
                // Ratio tables are printed with one decimal, so 22 becomes 22.0.
                case (int)SYSTEMINFOR.GPURatioIndex:
                    count = vt.GPURatio.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sItem = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, sItem);
                    }
                    break;
                // An entry of -1 is listed as Auto; getVol maps multipliers 0 and 80 to that
                // entry.
                case (int)SYSTEMINFOR.Ring_Ratio:
                    count = vt.RingRatio.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.RingRatio[i] == -1)
                            sItem = "Auto";
                        else
                            sItem = string.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_Ratio:
                    count = vt.Multiplier.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sItem = string.Format("{0:0.0}", vt.Multiplier[i]);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.Bclk_Sense:
                    count = vt.FSB.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sItem = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, sItem);
                    }
                    break; 
                // Voltage tables are divided by 100000 and printed with four decimals, so 120000
                // becomes 1.2000. An entry of -1 is printed as Auto.
                case (int)SYSTEMINFOR.VCCIN:
                    count = vt.Vol1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol1[i] == -1)
                            sItem = string.Format("Auto", vt.Vol1[i] / 100000.0);
                        else
                            sItem = string.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.VCCIN_Offset:
                    count = vt.Vol2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            sItem = string.Format("Auto", vt.Vol2[i] / 100000.0);
                        else
                            sItem = string.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.Ring_Offset:
                    count = vt.Vol3.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol3[i] == -1)
                            sItem = string.Format("Auto", vt.Vol3[i] / 100000.0);
                        else
                            sItem = string.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, sItem);
                    }
                    break;
                // VCCIO has no Auto entry. Only voltages are shown, from 0.7000 to 2.3000, or
                // 0.6000 to 2.2000 on Broadwell.
                case (int)SYSTEMINFOR.VCCIO:
                    count = vt.Vol4.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.VDDR_CH_AB:
                    count = vt.Vol5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.VDDR_CH_CD:
                    count = vt.Vol6.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, sItem);
                    }
                    break;
                // DDRRef lists 1.2400 to 3.7700 in 0.01 V steps.
                case (int)SYSTEMINFOR.VDDR_CPU_Tx:
                    count = vt.DDRRef.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.VDDR_CH_AB_Ref2:
                    count = vt.DDRRef2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.DDRRef2[i] / 100000.0);
                        csItem.Insert(i, sItem);
                    }
                    break;
                // DDRRef3 lists 0.1200 to 1.2350 in 0.005 V steps.
                case (int)SYSTEMINFOR.VDDR_CH_CD_Ref2:
                    count = vt.DDRRef3.Count();
                    for (int i = 0; i < count; i++)
                    {
                            sItem = string.Format("{0:0.0000}", vt.DDRRef3[i]/100000.0);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.VDDR_CPU_Tx_Ref2:
                    count = vt.DDRRef4.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.DDRRef4[i] / 100000.0);
                        csItem.Insert(i, sItem);
                    }
                    break;
                // DDRRef5 lists Auto, then 0.8000 to 2.1000 in 0.001 V steps.
                case (int)SYSTEMINFOR.VDDR_CPUGT_Offset:
                    count = vt.DDRRef5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            sItem = string.Format("Auto", vt.DDRRef5[i] / 100000.0);
                        else
                            sItem = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, sItem);
                    }
                    break;
                // DDRRef6 lists 0.7000 to 2.3200 in 0.01 V steps.
                case (int)SYSTEMINFOR.PCH_1p05Vsense:
                    count = vt.DDRRef6.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.DDRRef6[i] / 100000.0);
                        csItem.Insert(i, sItem);
                    }
                    break;
                // DDRRef7 lists 0.8000 to 2.3000 in 0.01 V steps.
                case (int)SYSTEMINFOR.PCH_1p5Vsense:
                    count = vt.DDRRef7.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.DDRRef7[i] / 100000.0);
                        csItem.Insert(i, sItem);
                    }
                    break;
                // Every load-line item lists vt.VolOffset1. The offset builders all produce the
                // same 0..99000 values in steps of 100, so positions line up across the offset
                // tables. Entries print as 0.0000 to 0.9900.
                case (int)SYSTEMINFOR.CPU_LoadLine_Offset1:
                    count = vt.VolOffset1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.LoadLine_Bclk_Offset:
                    count = vt.VolOffset1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.LoadLine_DRAM_Offset:
                    count = vt.VolOffset1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.LoadLine_SA_Offset:
                    count = vt.VolOffset1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.LoadLine_IO_Offset:
                    count = vt.VolOffset1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, sItem);
                    }
                    break;
                case (int)SYSTEMINFOR.LoadLine_2ndIO_Offset:
                    count = vt.VolOffset1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        sItem = string.Format("{0:0.0000}", vt.VolOffset1[i] / 100000.0);
                        csItem.Insert(i, sItem);
                    }
                    break;
                // The choices are the 50 threshold strings from buildTable. count is not changed
                // in this case, so the return value stays 0 while csItem holds the entries.
                case (int)SYSTEMINFOR.FanThreshold:

                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                // Every fan channel shares the csFanCtl duty list. As in the threshold case, the
                // return value stays 0.
                case (int)SYSTEMINFOR.CPU_FAN_1:
                case (int)SYSTEMINFOR.PUMP_FAN_1:
                case (int)SYSTEMINFOR.SYS_FAN_1:
                case (int)SYSTEMINFOR.SYS_FAN_2:
                case (int)SYSTEMINFOR.SYS_FAN_3:
                case (int)SYSTEMINFOR.SYS_FAN_4:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }
            return count;
        }

        /// <summary>
        /// Reads mailbox item 18 and converts it to table units. A reading under 1229, including 0,
        /// becomes 1843, and one over 3112 is capped at 3112. The value is in 1/1024 V; times
        /// 10000, plus 5, divided by 10 gives whole thousandths, and times 100 gives table units.
        /// So 1843 gives 1800 and then 180000, 3112 gives 303900 and 1229 gives 120000, all inside
        /// Vol1's 120000..304000.
        /// </summary>
        public override long getSVIDOffset()
        {
            long Offset = 0;
            int Data = 0;
            Class_MSICPUService.getMailBoxData(18, 0, ref Data);
            Offset = Data < 1229 ? 1843 : Data > 3112 ? 3112 : Data;
            double Volt = Convert.ToDouble(Offset) / 1024;
            Offset = (int)((Volt * 10000 + 5) / 10);
            return Offset * 100;
        }

        /// <summary>
        /// Reads mailbox item 16. A reading of 0 becomes -1, which is returned unchanged and
        /// matches the Auto entry at vt.Vol2[0]. Other readings are clamped to 819..1843 and
        /// converted as in getSVIDOffset, so 819 gives 80000 and 1843 gives 180000, both inside
        /// Vol2's 80000..210000.
        /// </summary>
        public override long getVCoreOffset()
        {
            long Offset = 0;
            int Data = 0;
            Class_MSICPUService.getMailBoxData(16, 0, ref Data);
            Offset = Data == 0 ? -1 : Data < 819 ? 819 : Data > 1843 ? 1843 : Data;
            if (Offset >= 0)
            {
                double Volt = Convert.ToDouble(Offset) / 1024;
                Offset = (int)((Volt * 10000 + 5) / 10);
            }
            return Offset >= 0 ? Offset * 100 : Offset;
        }

        /// <summary>
        /// Reports whether the entry at pos is at or above the item's upper threshold; for
        /// Bclk_Sense it checks whether the entry is outside 97..103. pos must be a valid index
        /// into that table, or the list indexer throws. Items with no case never warn.
        /// vt.Vol1[1100] is 230000, equal to Vol1_Upper, so positions 1100 and above warn.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bWarning = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.Bclk_Sense:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.VCCIN:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.VCCIN_Offset:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.Ring_Offset:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.VCCIO:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.VDDR_CH_AB:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.VDDR_CH_CD:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.VDDR_CPU_Tx:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.VDDR_CH_AB_Ref2:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.VDDR_CH_CD_Ref2:
                    if (vt.DDRRef3[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.VDDR_CPU_Tx_Ref2:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.VDDR_CPUGT_Offset:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.PCH_1p05Vsense:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.PCH_1p5Vsense:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bWarning = true;
                    break;
                // The offset items share tables and limits: Offset1 and Bclk test VolOffset2
                // against 5000, and SA, IO and 2ndIO test VolOffset4 against 20000.
                case (int)SYSTEMINFOR.CPU_LoadLine_Offset1:
                case (int)SYSTEMINFOR.LoadLine_Bclk_Offset:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.LoadLine_DRAM_Offset:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.LoadLine_SA_Offset:
                case (int)SYSTEMINFOR.LoadLine_IO_Offset:
                case (int)SYSTEMINFOR.LoadLine_2ndIO_Offset:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bWarning = true;
                    break;
            }
            return bWarning;
        }

        /// <summary>
        /// Takes the table entry ranked first by GetVoltageDiscount against threshold and truncates
        /// it to int. It then returns that entry's position, or notFound when the search fails. In
        /// vt.Vol1 the entry 230000 sits at index 1100.
        /// </summary>
        private int getMaxWarningIndex(List<long> table, long threshold, int notFound)
        {
            int Nearest = (int)table.OrderBy(p => GetVoltageDiscount(threshold, p)).First();
            int Index = table.IndexOf(Nearest);
            return Index > -1 ? Index : notFound;
        }

        /// <summary>
        /// Sets the lower and upper warning positions for an item. minIndex is 0 for every item
        /// except Bclk_Sense, and maxIndex is the position matched to the upper threshold. Items
        /// with no case leave both arguments as passed in.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                // For the clock, both bounds are exact searches for 97 and 103. They fall back to
                // the first and last positions when the value is absent.
                case (int)SYSTEMINFOR.Bclk_Sense:
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.VCCIN:
                    maxIndex = getMaxWarningIndex(vt.Vol1, (long)VOLTAGE_THRESHOLD.Vol1_Upper, 0);
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VCCIN_Offset:
                    maxIndex = getMaxWarningIndex(vt.Vol2, (long)VOLTAGE_THRESHOLD.Vol2_Upper, 0);
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Ring_Offset:
                    maxIndex = getMaxWarningIndex(vt.Vol3, (long)VOLTAGE_THRESHOLD.Vol3_Upper, 0);
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VCCIO:
                    maxIndex = getMaxWarningIndex(vt.Vol4, (long)VOLTAGE_THRESHOLD.Vol4_Upper, 0);
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VDDR_CH_AB:
                    maxIndex = getMaxWarningIndex(vt.Vol5, (long)VOLTAGE_THRESHOLD.Vol5_Upper, 0);
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VDDR_CH_CD:
                    maxIndex = getMaxWarningIndex(vt.Vol6, (long)VOLTAGE_THRESHOLD.Vol6_Upper, 0);
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VDDR_CPU_Tx:
                    maxIndex = getMaxWarningIndex(vt.DDRRef, (long)VOLTAGE_THRESHOLD.RefVol_Upper, 0);
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VDDR_CH_AB_Ref2:
                    maxIndex = getMaxWarningIndex(vt.DDRRef2, (long)VOLTAGE_THRESHOLD.RefVol2_Upper, 0);
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VDDR_CH_CD_Ref2:
                    maxIndex = getMaxWarningIndex(vt.DDRRef3, (long)VOLTAGE_THRESHOLD.RefVol3_Upper, 0);
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VDDR_CPU_Tx_Ref2:
                    maxIndex = getMaxWarningIndex(vt.DDRRef4, (long)VOLTAGE_THRESHOLD.RefVol4_Upper, 0);
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VDDR_CPUGT_Offset:
                    maxIndex = getMaxWarningIndex(vt.DDRRef5, (long)VOLTAGE_THRESHOLD.RefVol5_Upper, 0);
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.PCH_1p05Vsense:
                    maxIndex = getMaxWarningIndex(vt.DDRRef6, (long)VOLTAGE_THRESHOLD.RefVol6_Upper, 0);
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.PCH_1p5Vsense:
                    maxIndex = getMaxWarningIndex(vt.DDRRef7, (long)VOLTAGE_THRESHOLD.RefVol7_Upper, 0);
                    minIndex = 0;
                    break;
                // Offset items fall back to the last position rather than 0. 5000 is at index 50
                // of VolOffset1, 10000 at index 100 of VolOffset3 and 20000 at index 200 of
                // VolOffset4.
                case (int)SYSTEMINFOR.CPU_LoadLine_Offset1:
                case (int)SYSTEMINFOR.LoadLine_Bclk_Offset:
                    maxIndex = getMaxWarningIndex(vt.VolOffset1, (long)VOLTAGE_THRESHOLD.VolOffset1_Upper, vt.VolOffset1.Count - 1);
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.LoadLine_DRAM_Offset:
                    maxIndex = getMaxWarningIndex(vt.VolOffset3, (long)VOLTAGE_THRESHOLD.VolOffset3_Upper, vt.VolOffset3.Count - 1);
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.LoadLine_SA_Offset:
                case (int)SYSTEMINFOR.LoadLine_IO_Offset:
                case (int)SYSTEMINFOR.LoadLine_2ndIO_Offset:
                    maxIndex = getMaxWarningIndex(vt.VolOffset4, (long)VOLTAGE_THRESHOLD.VolOffset4_Upper, vt.VolOffset4.Count - 1);
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Builds 1841 VCCIN entries with value 120000 + i * 100; the expression i * 184000 / 1840
        /// divides exactly. This gives 1.2 V to 3.04 V in 0.001 V steps. The raw list holds i, and
        /// VCCINToSMBVal is filled in the same pass, so all three lists stay index-aligned.
        /// </summary>
        private void buildVolTable1()
        {
            for (int i = 0; i <= 1840; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                vt.Vol1.Add(120000 + Math.Abs(i * 184000L / 1840L));
                VCCINToSMBVal.Add(71 + i / 10);
            }
        }
        /// <summary>
        /// Entry 0 is -1 in both lists, the Auto choice. Then come 1301 entries of 80000 + i * 100,
        /// so position p of 1 or more holds 80000 + (p - 1) * 100, from 0.8 V to 2.1 V.
        /// </summary>
        private void buildVolTable2()
        {
            long Steps = 1300;
            long MaxVol = 210000;
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0; i <= Steps; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(80000 + Math.Abs(i * (MaxVol - 80000) / Steps));
            }
        }
        /// <summary>
        /// Same layout as buildVolTable2, for vt.Vol3.
        /// </summary>
        private void buildVolTable3()
        {
            long Steps = 1300;
            long MaxVol = 210000;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int i = 0; i <= Steps; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + Math.Abs(i * (MaxVol - 80000) / Steps));
            }
        }
        /// <summary>
        /// Builds two segments of raw codes. Codes 163 down to 129 map linearly onto
        /// HighMin..HighMax: (i - 163) * 34000 / -34 is (163 - i) * 1000, so 163 gives 70000 and
        /// 129 gives 104000. Codes 0 to 125 give LowMin + i * 1000, 105000 to 230000. The result is
        /// 161 entries rising in 0.01 V steps.
        /// </summary>
        private void buildVolTable4()
        {
            long HighStart = 163;
            long HighEnd = 129;
            long HighMin = 70000;
            long HighMax = 104000;
            long LowStart = 0;
            long LowEnd = 125;
            long LowMin = 105000;
            long LowMax = 230000;
            // A CPU name containing Broadwell moves both segments down by 10000, to 0.60..2.20 V.
            // m_CPUName is read while the constructor runs, so it must hold the name by then.
            if (m_CPUName.Contains("Broadwell"))
            {
                HighMin = 60000;
                HighMax = 94000;
                LowMin = 95000;
                LowMax = 220000;
            }
            for (int i = (int)HighStart; i >= HighEnd; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(HighMin + Math.Abs((i - HighStart) * (HighMax - HighMin) / (HighEnd - HighStart)));
            }
            for (int i = (int)LowStart; i <= LowEnd; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(LowMin + Math.Abs((i - LowStart) * (LowMax - LowMin) / (LowEnd - LowStart)));
            }
        }
        /// <summary>
        /// Adds 60000, 61000 and so on, stopping after the value equal to MaxVol, for 141 entries.
        /// The loop ends only on exact equality, so MaxVol - MinVol must stay a multiple of 1000.
        /// There is no raw list; setVol derives register values by dividing by 100.
        /// </summary>
        private void buildVolTable5()
        {
            long MinVol = 60000;
            long MaxVol = 200000;
            long Vol = 0;
            int i = 0;
            do
            {
                Vol = MinVol + 1000L * i;
                vt.Vol5.Add(Vol);
                i++;
            } while (Vol != MaxVol);
        }
        /// <summary>
        /// Identical to buildVolTable5, but fills vt.Vol6.
        /// </summary>
        private void buildVolTable6()
        {
            long MinVol = 60000;
            long MaxVol = 200000;
            long Vol = 0;
            int i = 0;
            do
            {
                Vol = MinVol + 1000L * i;
                vt.Vol6.Add(Vol);
                i++;
            } while (Vol != MaxVol);
        }
        /// <summary>
        /// Builds 991 entries of i * 100, from 0 to 99000, with the raw list holding i. The other
        /// offset builders produce the same values for their own tables.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100L);
            }
        }
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100L);
            }
        }
        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100L);
            }
        }
        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100L);
            }
        }
        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100L);
            }
        }
        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100L);
            }
        }
        /// <summary>
        /// Builds the table for one item and is called concurrently from the constructor. Ratio
        /// tables come from the CPU helper only while still empty, and the clock table is built
        /// unconditionally. Voltage tables are built only when SystemInfor gives a non-empty label,
        /// so items without a label keep empty tables.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPURatioIndex:
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.Ring_Ratio:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPU_Ratio:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.Bclk_Sense:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.VCCIN:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIN) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.VCCIN_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIN_Offset) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.Ring_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.Ring_Offset) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.VCCIO:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIO) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.VDDR_CH_AB:
                    if (SystemInfor((int)SYSTEMINFOR.VDDR_CH_AB) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.VDDR_CH_CD:
                    if (SystemInfor((int)SYSTEMINFOR.VDDR_CH_CD) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.VDDR_CPU_Tx:
                    if (SystemInfor((int)SYSTEMINFOR.VDDR_CPU_Tx) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.VDDR_CH_AB_Ref2:
                    if (SystemInfor((int)SYSTEMINFOR.VDDR_CPU_Tx) != "")
                        buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.VDDR_CH_CD_Ref2:
                    if (SystemInfor((int)SYSTEMINFOR.VDDR_CPU_Tx) != "")
                        buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.VDDR_CPU_Tx_Ref2:
                    if (SystemInfor((int)SYSTEMINFOR.VDDR_CPU_Tx) != "")
                        buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.VDDR_CPUGT_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.VDDR_CPUGT_Offset) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.PCH_1p05Vsense:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_1p05Vsense) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.PCH_1p5Vsense:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_1p5Vsense) != "")
                        buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.CPU_LoadLine_Offset1:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_LoadLine_Offset1) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.LoadLine_Bclk_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.LoadLine_Bclk_Offset) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.LoadLine_DRAM_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.LoadLine_DRAM_Offset) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.LoadLine_SA_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.LoadLine_SA_Offset) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.LoadLine_IO_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.LoadLine_IO_Offset) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.LoadLine_2ndIO_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.LoadLine_2ndIO_Offset) != "")
                        buildVolOffsetTable6();
                    break;
                // Produces fifty threshold strings from 100 rpm to 5000 rpm in 100 rpm steps.
                case (int)SYSTEMINFOR.FanThreshold:
                    for (int i = 1; i <= 50; i++)
                        csFanThreshold.Add(i * 100 + " rpm");
                    break;
                // These duty strings become the choices getVolCount lists for every fan channel.
                case (int)SYSTEMINFOR.CPU_FAN_1:
                case (int)SYSTEMINFOR.PUMP_FAN_1:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        /// <summary>
        /// Codes 254 down to 129 give 124000 + (254 - i) * 1000, from 124000 to 249000. Codes 0 to
        /// 127 give 250000 + i * 1000, up to 377000. That is 254 entries in 0.01 V steps, with byte
        /// 0 at position 126.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 254L) * 125000L / -125L));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(i * 127000L / 127L));
            }
        }
        /// <summary>
        /// Same codes and values as buildRefVolTable, for the DDRRef2 lists.
        /// </summary>
        private void buildRefVolTable2()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i);
                vt.DDRRef2.Add(124000 + Math.Abs((i - 254L) * 125000L / -125L));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i);
                vt.DDRRef2.Add(250000 + Math.Abs(i * 127000L / 127L));
            }
        }
        /// <summary>
        /// Codes 96 down to 0 give 12000 + (96 - i) * 500, from 12000 to 60000. Codes 129 to 255
        /// give 60500 + (i - 129) * 500, up to 123500. That is 224 entries in 0.005 V steps, and
        /// codes 97 to 128 do not appear.
        /// </summary>
        private void buildRefVolTable3()
        {
            int Step = 500;
            for (int i = 96; i >= 0; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + (96L - i) * Step);
            }
            for (int i = 129; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60500 + (i - 129L) * Step);
            }
        }
        /// <summary>
        /// Same codes and values as buildRefVolTable3, for the DDRRef4 lists.
        /// </summary>
        private void buildRefVolTable4()
        {
            int Step = 500;
            for (int i = 96; i >= 0; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(12000 + (96L - i) * Step);
            }
            for (int i = 129; i <= 255; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60500 + (i - 129L) * Step);
            }
        }
        /// <summary>
        /// Same layout as buildVolTable2: -1 first, then 80000 to 210000 in steps of 100.
        /// </summary>
        private void buildRefVolTable5()
        {
            long Steps = 1300;
            long MaxVol = 210000;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0; i <= Steps; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000 + Math.Abs(i * (MaxVol - 80000) / Steps));
            }
        }
        /// <summary>
        /// Codes 163 down to 129 give 70000 + (163 - i) * 1000. Codes 0 to 127 give 105000 + i *
        /// 1000, up to 232000. Byte 0 lands at position 35.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(70000 + Math.Abs((i - 163L) * 34000L / -34L));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(105000 + Math.Abs(i * 127000L / 127L));
            }
        }
        /// <summary>
        /// Codes 198 down to 129 give 80000 + (198 - i) * 1000, from 80000 to 149000. Codes 0 to 80
        /// give 150000 to 230000. Byte 0 lands at position 70.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 198; i >= 129; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(80000 + Math.Abs((i - 198L) * 69000L / -69L));
            }
            for (int i = 0; i <= 80; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(150000 + Math.Abs(i * 80000L / 80L));
            }
        }

        /// <summary>
        /// Applies the setting at position pos of the item's table. pos is an index into the list
        /// getVolCount produced and must be in range. Nothing is written when the item's
        /// SystemInfor label is empty.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            int Current;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.Ring_Ratio:
                    if (SystemInfor((int)SYSTEMINFOR.Ring_Ratio) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                // VCCIN is written two ways. setSVIDVol receives the voltage. Then three SMBus
                // writes to the VOL1 slave set register 0xd4 to 0x21, register 0xd6 to 0x03 and
                // finally the VOL1 port to the level code. Position 600 sends 180000 and code 71 +
                // 60 = 131.
                case (int)SYSTEMINFOR.VCCIN:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIN) != "")
                    {
                        setSVIDVol((int)vt.Vol1[pos]);
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xd4, 0x21);
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xd6, 0x03);
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT, VCCINToSMBVal[pos]);
                    }
                    break;
                // Core, ring and GT offsets pass the table value itself to the mailbox writers
                // below, with -1 for Auto.
                case (int)SYSTEMINFOR.VCCIN_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIN_Offset) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case (int)SYSTEMINFOR.Ring_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.Ring_Offset) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                // Writes the raw code paired with the position, so position 35 writes byte 0.
                case (int)SYSTEMINFOR.VCCIO:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIO) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                // DRAM voltage moves in steps. The current position is read back with getVol, then
                // the register is written at most five positions (0.05 V) at a time until pos is
                // reached. From 60 to 72 the writes go to 65, 70 and 72; from 72 to 60 they go to
                // 67, 62 and 60. The register takes the table value divided by 100, so 120000
                // becomes 1200.
                case (int)SYSTEMINFOR.VDDR_CH_AB:
                    if (SystemInfor((int)SYSTEMINFOR.VDDR_CH_AB) != "")
                    {
                        Current = 0;
                        getVol((int)SYSTEMINFOR.VDDR_CH_AB, ref Current, true);
                        if (pos >= Current)
                        {
                            do
                            {
                                Current = pos > Current + 5 ? Current + 5 : pos;
                                pv3203.setVolReg(0x42, (int)vt.Vol5[Current] / 100);
                            } while (pos != Current);
                        }
                        else
                        {
                            do
                            {
                                Current = pos < Current - 5 ? Current - 5 : pos;
                                pv3203.setVolReg(0x42, (int)vt.Vol5[Current] / 100);
                            } while (pos != Current);
                        }
                    }
                    break;
                // Same stepping as the A/B case, on register 0x44 with vt.Vol6.
                case (int)SYSTEMINFOR.VDDR_CH_CD:
                    if (SystemInfor((int)SYSTEMINFOR.VDDR_CH_CD) != "")
                    {
                        Current = 0;
                        getVol((int)SYSTEMINFOR.VDDR_CH_CD, ref Current, true);
                        if (pos >= Current)
                        {
                            do
                            {
                                Current = pos > Current + 5 ? Current + 5 : pos;
                                pv3203.setVolReg(0x44, (int)vt.Vol6[Current] / 100);
                            } while (pos != Current);
                        }
                        else
                        {
                            do
                            {
                                Current = pos < Current - 5 ? Current - 5 : pos;
                                pv3203.setVolReg(0x44, (int)vt.Vol6[Current] / 100);
                            } while (pos != Current);
                        }
                    }
                    break;
                // Each reference voltage writes its paired raw code to its slave and port, the
                // reverse of the readback in getVol.
                case (int)SYSTEMINFOR.VDDR_CPU_Tx:
                    if (SystemInfor((int)SYSTEMINFOR.VDDR_CPU_Tx) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VDDR_CH_AB_Ref2:
                    if (SystemInfor((int)SYSTEMINFOR.VDDR_CH_AB_Ref2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VDDR_CH_CD_Ref2:
                    if (SystemInfor((int)SYSTEMINFOR.VDDR_CH_CD_Ref2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef3ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VDDR_CPU_Tx_Ref2:
                    if (SystemInfor((int)SYSTEMINFOR.VDDR_CPU_Tx_Ref2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VDDR_CPUGT_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.VDDR_CPUGT_Offset) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case (int)SYSTEMINFOR.PCH_1p05Vsense:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_1p05Vsense) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.PCH_1p5Vsense:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_1p5Vsense) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos]);
                    break;
                // The slot numbers match those getVol reads, so Bclk uses slot 2 and DRAM uses
                // slot 1.
                case (int)SYSTEMINFOR.CPU_LoadLine_Offset1:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_LoadLine_Offset1) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.LoadLine_Bclk_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.LoadLine_Bclk_Offset) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.LoadLine_DRAM_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.LoadLine_DRAM_Offset) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.LoadLine_SA_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.LoadLine_SA_Offset) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.LoadLine_IO_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.LoadLine_IO_Offset) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.LoadLine_2ndIO_Offset:
                    if (SystemInfor((int)SYSTEMINFOR.LoadLine_2ndIO_Offset) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        /// <summary>
        /// Writes mailbox item 17, sub-index 0. A negative value, including -1 for Auto, writes 0.
        /// Otherwise (pos * 1024 / 10000 + 5) / 10 converts table units to 1/1024 V with integer
        /// rounding, the reverse of getVCoreOffset: 120000 gives 12288 + 5 = 12293 and then 1229.
        /// The top table value 210000 times 1024 is 215040000, within int range.
        /// </summary>
        public override void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData(17, 0, pos < 0 ? 0 : (pos * 1024 / 10000 + 5) / 10, false);
        }
        /// <summary>
        /// Same conversion, written to mailbox item 17, sub-index 2.
        /// </summary>
        public override void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(17, 2, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }
        /// <summary>
        /// Same conversion, written to mailbox item 17, sub-index 1.
        /// </summary>
        public override void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(17, 1, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10, false);
        }

        /// <summary>
        /// Returns a display label or flag for an item. An empty string marks the item as not
        /// offered, and buildTable, getVol and setVol all skip such items. Items with no case here,
        /// such as LoadLine_DRAM_Offset, VDDR_CPUGT_Offset and LoadLine_2ndIO_Offset, return an
        /// empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string sInfo = "";
            byte Flag;
            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_Vendor: sInfo = "Intel"; break;
                case (int)SYSTEMINFOR.MB_Name: sInfo = sMB; break;
                case (int)SYSTEMINFOR.Chipset_Vendor: sInfo = "Intel"; break;
                case (int)SYSTEMINFOR.Chipset_Name: sInfo = sMB; break;
                case (int)SYSTEMINFOR.SIO_Vendor: sInfo = "Nuvoton"; break;
                case (int)SYSTEMINFOR.SIO_Name: sInfo = "NCT6792D"; break;
                // The ring ratio is offered only when CPU.LockMailBox() is false and the last
                // vt.Multiplier entry equals 80. The indexer needs vt.Multiplier to be non-empty.
                case (int)SYSTEMINFOR.Ring_Ratio:
                    sInfo = CPU.LockMailBox() ? "" : vt.Multiplier[vt.Multiplier.Count - 1].Equals(80f) ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.CPU_Ratio:
                    // The CPU ratio is hidden only when m_CoreNo exceeds 8 and CPU.BoolKsku() is
                    // false.
                    sInfo = !(m_CoreNo > 8 && !CPU.BoolKsku()) ? "CPU Ratio" : "";
                    break;
                // Entries returning 1 act only as non-empty markers, not as display text.
                case (int)SYSTEMINFOR.ICS9LPR3853A: sInfo = "1"; break;
                case (int)SYSTEMINFOR.Bclk_Sense: sInfo = "Base Clock (MHz)"; break;
                case (int)SYSTEMINFOR.CPUGTS_VtpminSense_Offset: sInfo = "1"; break;
                case (int)SYSTEMINFOR.VCCIN: sInfo = "VCCIN voltage"; break;
                case (int)SYSTEMINFOR.VCCIN_Offset: sInfo = "CPU Core voltage"; break;
                case (int)SYSTEMINFOR.Ring_Offset: sInfo = "Ring voltage"; break;
                case (int)SYSTEMINFOR.VCCIO: sInfo = "CPU VCCIO voltage"; break;
                case (int)SYSTEMINFOR.VDDR_CH_AB: sInfo = "DRAM CH_A/B (V)"; break;
                case (int)SYSTEMINFOR.VDDR_CH_CD: sInfo = "DRAM CH_C/D (V)"; break;
                case (int)SYSTEMINFOR.VDDR_CPU_Ref2: sInfo = "DDR VREF"; break;
                case (int)SYSTEMINFOR.VDDR_CPU_Tx: sInfo = "DRAM VPP CH_A/B (V)"; break;
                case (int)SYSTEMINFOR.VDDR_CH_AB_Ref2: sInfo = "DRAM VPP CH_C/D (V)"; break;
                case (int)SYSTEMINFOR.VDDR_CH_CD_Ref2: sInfo = "DRAM VREF CH_A/B (V)"; break;
                case (int)SYSTEMINFOR.VDDR_CPU_Tx_Ref2: sInfo = "DRAM VREF CH_C/D (V)"; break;
                case (int)SYSTEMINFOR.PCH_1p05Vsense: sInfo = "PCH 1.05 voltage"; break;
                case (int)SYSTEMINFOR.PCH_1p5Vsense: sInfo = "PCH 1.5 voltage"; break;
                case (int)SYSTEMINFOR.CPU_LoadLine_Offset1: sInfo = "CPU Core voltage offset"; break;
                case (int)SYSTEMINFOR.LoadLine_Bclk_Offset: sInfo = "Ring voltage offset"; break;
                case (int)SYSTEMINFOR.LoadLine_SA_Offset: sInfo = "SA voltage offset"; break;
                // Offered only when m_CPUName contains Broadwell.
                case (int)SYSTEMINFOR.LoadLine_IO_Offset:
                    sInfo = m_CPUName.Contains("Broadwell") ? "IO Analog voltage offset" : "";
                    break;
                case (int)SYSTEMINFOR.HW_Monitoring_Vcore: sInfo = "VCCIN voltage"; break;
                case (int)SYSTEMINFOR.HW_Monitoring_VDDR_CD: sInfo = "CPU VCCIO voltage"; break;
                case (int)SYSTEMINFOR.HW_Monitoring_Vterm_CA: sInfo = "DRAM CH_A/B voltage"; break;
                case (int)SYSTEMINFOR.HW_Monitoring_Vterm_DB: sInfo = "DRAM CH_C/D voltage"; break;
                case (int)SYSTEMINFOR.HW_Monitoring_CPU_VCCIO: sInfo = "Ring voltage"; break;
                case (int)SYSTEMINFOR.HW_Monitoring_CPU_SA: sInfo = "CPU SA voltage"; break;
                case (int)SYSTEMINFOR.CPU_FAN_1: sInfo = "CPU fan 1"; break;
                case (int)SYSTEMINFOR.PUMP_FAN_1: sInfo = "PUMP fan 1"; break;
                case (int)SYSTEMINFOR.SYS_FAN_1: sInfo = "SYS fan 1"; break;
                case (int)SYSTEMINFOR.SYS_FAN_2: sInfo = "SYS fan 2"; break;
                case (int)SYSTEMINFOR.SYS_FAN_3: sInfo = "SYS fan 3"; break;
                case (int)SYSTEMINFOR.FanCtlMode: sInfo = "1"; break;
                case (int)SYSTEMINFOR.Temp1_Sel: sInfo = "1"; break;
                case (int)SYSTEMINFOR.Temp2_Sel: sInfo = "1"; break;
                case (int)SYSTEMINFOR.CPU: sInfo = "CPU"; break;
                case (int)SYSTEMINFOR.System: sInfo = "System"; break;
                case (int)SYSTEMINFOR.LAN_Vendor: sInfo = "Intel"; break;
                case (int)SYSTEMINFOR.Audio_Vendor: sInfo = "Realtek"; break;
                // Reports 1 when bit 7 of the byte from get_NewBios is set.
                case (int)SYSTEMINFOR.NewBIOS_Support_BSOD:
                    Flag = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    sInfo = Flag >> 7 == 1 ? "1" : "";
                    break;
                // Masks bit 6 of the byte from get_NewFlag and reports 1 when it is set.
                case (int)SYSTEMINFOR.NewBIOSFlag:
                    Flag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    Flag &= 0x40;
                    sInfo = Flag >> 6 == 1 ? "1" : "";
                    break;
            }
            return sInfo;
        }


        /// <summary>
        /// SMBus slave addresses and register ports for Class_MSISMBService, paired by prefix such
        /// as VOL4_SLV with VOL4_PORT. Several pairs share one slave and differ only in port.
        /// REFVOL1 and REFVOL3 use 0x24, REFVOL2 and REFVOL4 use 0x20, and VOL4, REFVOL6 and
        /// REFVOL7 use 0x2a.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x8a,
            VOL1_PORT = 0xda,
            VOL2_SLV = 0xff,
            VOL2_PORT = 0xff,
            VOL3_SLV = 0xff,
            VOL3_PORT = 0xff,
            VOL4_SLV = 0x2a,
            VOL4_PORT = 0x03,
            VOL5_SLV = 0x42,
            VOL5_PORT = 0x01,
            VOL6_SLV = 0x44,
            VOL6_PORT = 0x01,
            REFVOL1_SLV = 0x24,
            REFVOL1_PORT = 0x01,
            REFVOL2_SLV = 0x20,
            REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x24,
            REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x20,
            REFVOL4_PORT = 0x02,
            REFVOL5_SLV = 0xff,
            REFVOL5_PORT = 0xff,
            REFVOL6_SLV = 0x2a,
            REFVOL6_PORT = 0x01,
            REFVOL7_SLV = 0x2a,
            REFVOL7_PORT = 0x02,
            CPU_PHASE = 0x8a,
            POWER_METER = 0xb4,
            POWERGEN = 0x00,
            HW_MONITOR2 = 0x5c,
            HW_MONITOR3 = 0x5a,
        };
        
        /// <summary>
        /// Warning limits in the same units as the tables they are compared with, so Vol1_Upper
        /// 230000 is 2.3 V. The FSB bounds are compared directly with vt.FSB entries.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 103,
            FSB_Lower = 97,

            Vol1_Upper = 230000,                            //VCCIN
            Vol1_Lower = 000000,
            Vol2_Upper = 130000,                            //VCCIN Offset
            Vol2_Lower = 000000,
            Vol3_Upper = 120000,                            //Ring
            Vol3_Lower = 000000,
            Vol4_Upper = 130000,                            //VCCIO
            Vol4_Lower = 000000,
            Vol5_Upper = 140000,                            //VDDR CH_A/B
            Vol5_Lower = 000000,
            Vol6_Upper = 140000,                            //VDDR CH_C/D
            Vol6_Lower = 000000,

            RefVol_Upper = 280000,                          //VDDR VPP CH_A/B
            RefVol_Lower = 000000,                          
            RefVol2_Upper = 280000,                         //VDDR VPP CH_C/D
            RefVol2_Lower = 000000,
            RefVol3_Upper = 65000,                          //VDDR VREF CH_A/B
            RefVol3_Lower = 000000,
            RefVol4_Upper = 65000,                          //VDDR VREF CH_C/D
            RefVol4_Lower = 000000,
            RefVol5_Upper = 120000,                         //GT
            RefVol5_Lower = 000000,
            RefVol6_Upper = 130000,                         //1.05
            RefVol6_Lower = 000000,
            RefVol7_Upper = 165000,                         //1.5
            RefVol7_Lower = 000000,

            VolOffset1_Upper = 5000, 
            VolOffset1_Lower = 0,

            VolOffset2_Upper = 5000,
            VolOffset2_Lower = 0,

            VolOffset3_Upper = 10000,    //DRAM
            VolOffset3_Lower = 0, 

            VolOffset4_Upper = 20000,    //SA
            VolOffset4_Lower = 0,

            VolOffset5_Upper = 20000,   //IO
            VolOffset5_Lower = 0,

            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 0,
        };

        /// <summary>
        /// Channel ids passed to hw_GetnVolt. Members after p3V3 take consecutive values, so
        /// CPU_Core is 19000009.
        /// </summary>
        public enum HW_VOLTAGE_ID
        {
            p3V3 = 19000000,
            p5Vdual,
            p12V0,
            VCCIN,
            Vddr_Cd,
            VtermCA,
            VtermDB,
            CPU_VccIO,
            CPU_VccSA,
            CPU_Core
        }
    }
}
