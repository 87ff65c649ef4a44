/*
 * Drives the voltage, ratio and fan settings for one mainboard model. It builds lists of
 * selectable values, reads the current hardware settings, maps them to list positions, writes
 * chosen positions back, and supplies display labels and warning limits. The constructor fills the
 * lists concurrently through buildTable, and every later call indexes them, so getVol, setVol,
 * getVolCount, getVolDefault and the warning methods assume construction has finished and the
 * matching list is non-empty. Reads go through SMBus byte registers, CPU mailbox calls and Super
 * I/O sensor calls, and land in cached m_* fields. List voltages are divided by 100000 for
 * display, and -1 marks an automatic entry; an empty SystemInfor label hides an item and skips
 * most of its table building and hardware access.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Linq;
using System.Threading.Tasks;
using CommandCenter;
namespace CommandCenter.MB.X99
{
    /// <summary>
    /// Board-specific Mainboard implementation. Its lists and cached readings are inherited members
    /// filled by the methods below, so a new item needs a buildTable case, a getVol case, a setVol
    /// case and a SystemInfor label that agree on the same list.
    /// </summary>
    class MS7B05_1 : Mainboard
    {
        /// <summary>
        /// SMBus device addresses and register numbers passed to Class_MSISMBService.ByteRead and
        /// ByteWrite. Several members share a value: REFVOL3_SLV and REFVOL4_SLV are the same
        /// device, VREF_C_SLV, VREF_D_SLV and REFVOL2_SLV are all 0x28, and VOL4_SLV equals
        /// REFVOL8_SLV. Because they share a value, a cast from a number back to this enum cannot
        /// tell those names apart. Most *_PORT members are not passed anywhere below, because the
        /// register numbers are written as literals at the call sites.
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
            /// <summary>
            /// VOL4_SLV and REFVOL8_SLV name the same device. The IO rail uses register 0xE4 and
            /// bit 6 of 0xE5, while the VREF8 rail uses 0xE3 and bit 7 of 0xE5. Both setVol paths
            /// rewrite 0xE5 by read-modify-write so that each keeps the other's bit.
            /// </summary>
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
            /// <summary>
            /// The VREF_C and VREF_D registers (1 and 2) sit on the same device as REFVOL2_SLV
            /// register 3, so the DDR_VREF2, DDR_VREF3/4 and DDR_VREF6/7 paths can all touch one
            /// chip, depending on the CPU-name test.
            /// </summary>
            VREF_C_SLV = 0x28,
            VREF_C_PORT = 0x01,
            VREF_D_SLV = 0x28,
            VREF_D_PORT = 0x02,
            CPU_PHASE = 0x8A,
            POWER_METER = 0xB4,
            POWERGEN = 0x00,
            HW_MONITOR2 = 0x5c,
            HW_MONITOR3 = 0x5a,
        }
        /// <summary>
        /// Warning limits compared against list entries in IsWarningLevel and getWarningLevel.
        /// Voltage limits use the list scale (divide by 100000 for volts), and the FSB limits use
        /// the base-clock values in vt.FSB. Every *_Lower member is 0, which is why getWarningLevel
        /// sets minIndex to 0 for every voltage item.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// Compared with vt.FSB entries, cast to float in getWarningLevel, which searches for
            /// an exact 97 or 103 with IndexOf.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,
            /// <summary>
            /// Applies to the VCCIN list only when the CPU-name test in IsWarningLevel and
            /// getWarningLevel fails. Otherwise a literal 130000 (1.3) replaces it.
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
            /// <summary>
            /// Offset limits work as list values: entry i of every vt.VolOffset list is i*100, so
            /// 5000 is index 50, 10000 is index 100, and 20000 is index 200.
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
        List<int> VCCINToSMBVal = new List<int>();
        /// <summary>
        /// Voltage for each mailbox code, filled in parallel with vt.Vol1ToSMBVal by
        /// buidSVIDMailboxTable. Position k in both lists describes mailbox code 1229+k. getVol
        /// uses it to turn the clamped getSVIDOffset code into a list voltage.
        /// </summary>
        public List<long> VCCIN = new List<long>();
        /// <summary>
        /// Builds every selectable-value list at creation. A caller must not use the getters or
        /// setters until this returns.
        /// </summary>
        public MS7B05_1()
        {
            // Indexes 0 to 31 are cast to SYSTEMINFOR and handled at the same time on pool
            // threads, so no list build may depend on another having run first. Enum values
            // outside 0..31 are never passed to buildTable. Exceptions thrown inside the loop
            // surface from Parallel.For as an AggregateException.
            Parallel.For(0, 32, i =>
            {
                Class_LogMessage.WriteLog(String.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });
            // Set after all the table builds have returned, because Parallel.For blocks until
            // every iteration has finished.
            MOTHERBOARD_VARIABLE.TwoDRAMVol = true;
        }
        /// <summary>
        /// Hands automatic fan control to the Super I/O service's numbered-4 variant. setAutoFanEnd
        /// below uses the matching end call.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }
        /// <summary>
        /// Returns the Super I/O service's result unchanged, so a false from the hardware call
        /// reaches the caller.
        /// </summary>
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }
        /// <summary>
        /// Returns the cached CPU sensor voltage. When bHWAction is true, it first rereads it from
        /// the Super I/O, falling back to a CPU MSR when the sensor gives less than 0.5.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int index = 0;
                // Retries while the reading is zero or negative. The break fires after the read
                // made with index 6, so there are at most seven reads, and a persistent
                // non-positive value is kept as the result.
                do
                {
                    // Chooses the sensor call by a CPU-name test. The other branch doubles
                    // hw_GetnVolt(128) before scaling; for example, 600 gives 600*2/1000 = 1.2.
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                        m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(12) / 1000.0f;
                    else
                        m_CPUSensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(128) * 2 / 1000.0f;
                    if (index > 5) break;
                    index++;
                } while (m_CPUSensorVolt <= 0);
                // If the sensor gives less than 0.5 (including zero after all retries), the value
                // is replaced by the 32-bit MSR result divided by 8192. For example, eax = 9830
                // gives about 1.1999. The status return of readMSR is not checked.
                if (m_CPUSensorVolt < 0.5f)
                {
                    UInt32 status = 0;
                    UInt32 eax = 0;
                    status = Class_PELRAVELCommService.readMSR(0x198, ref eax);
                    m_CPUSensorVolt = (float)eax / 8192.0f;
                }
            }
            return m_CPUSensorVolt;
        }

        /// <summary>
        /// Same seven-read retry as getCPUSensorVolt. The raw reading is scaled by /1000 and then
        /// doubled, so 1650 becomes 3.3. A value that stays at or below zero is returned as is.
        /// </summary>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int index = 0;
                do
                {
                    m_33SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(131) / 1000.0f * 2;
                    if (index > 5) break;
                    index++;
                } while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }

        /// <summary>
        /// Same retry pattern, scaled by /1000 and then times 5: a raw 1000 becomes 5.0.
        /// </summary>
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int index = 0;
                do
                {
                    m_5SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(129) / 1000.0f * 5;
                    if (index > 5) break;
                    index++;
                } while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }

        /// <summary>
        /// Same retry pattern, scaled by /1000 and then times 12: a raw 1000 becomes 12.0.
        /// </summary>
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int index = 0;
                do
                {
                    m_12SensorVolt = Class_PELRAVELSuperIOService.hw_GetnVolt(132) / 1000.0f * 12;
                    if (index > 5) break;
                    index++;
                } while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }

        /// <summary>
        /// Computes the memory frequency from the DRAM ratio field and the base clock blck, and
        /// returns the raw ratio through the ratio parameter. It takes one of two register paths,
        /// chosen by a CPU-name test.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            UInt32 reg32 = 0;
            UInt32 bus = 0;
            int div;
            int ddr_mode;
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Cascade Lake"))
            {
                {
                    bus = 0;
                    // Bits 15..8 of this PCI configuration read hold the bus number used by the
                    // second read.
                    bus = Class_PELRAVELCommService.readPCICFG(0, 0x2, 8, 0xCC, false);
                    bus = (bus & 0xFF00) >> 8;

                    // In the second read, bits 11..8 select the multiplier (div) and bits 5..0 are
                    // the ratio. The ratio is copied out before reg32 is overwritten with the
                    // frequency.
                    reg32 = Class_PELRAVELCommService.readPCICFG((int)bus, 1, 30, 0x98, true);
                    div = (int)(reg32 & 0xF00) >> 8;
                    reg32 = reg32 & 0x3F;
                    ratio = reg32;
                    // With div 0 each ratio step is worth 1.3333 clocks: ratio 24 and blck 100
                    // give (24*13333+5)*100/10000 = 3199.97, truncated to 3199 by the UInt32 cast.
                    // With any other div the result is ratio*blck, so 24 gives 2400.
                    if (div == 0)
                        reg32 = (UInt32)Convert.ToDouble(((reg32 * 13333) + 5) * blck / 10000);
                    else
                        reg32 = (UInt32)Convert.ToDouble((reg32 * 10000) * blck / 10000);
                }
            }
            else
            {
                // The other path reads two bytes from fixed physical addresses: a 4-bit ratio with
                // its div flag in bit 4, and a second byte added to twice the ratio.
                reg32 = (byte)Class_PELRAVELCommService.readMemory(0xFED15E00);
                byte ucReg2 = (byte)Class_PELRAVELCommService.readMemory(0xFED15E01);
                div = (int)(reg32 & 0x10) >> 4;
                reg32 = reg32 & (byte)0x0F;
                ratio = reg32;
                // Example: ratio 12 with ucReg2 0 gives 24 steps, so with div 0 and blck 100 the
                // result is (24*13333+5)*100/10000 = 3199. With div 1 it is 24*100 = 2400.
                if (div == 0)
                    reg32 = (UInt32)Convert.ToDouble((((reg32 << 1) + ucReg2) * 13333 + 5) * blck / 10000);
                else
                    reg32 = (UInt32)Convert.ToDouble(((reg32 << 1) + ucReg2) * 10000 * blck / 10000); ;
            }
            // The truncated integer frequency is returned as a float.
            return reg32;
        }
        /// <summary>
        /// Returns the setting for one SYSTEMINFOR item as value/100000 and puts its list position
        /// in pos1. When bHWAction is true and the item has a label, it first rereads the hardware
        /// and snaps the reading onto the item's list, caching the result in the matching m_*
        /// field. Otherwise it returns the cached field. pos1 stays 0 when no hardware read
        /// happens, and it is -1 when a read value is not found in its list.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 is reset so that a call without a hardware read reports position 0.
            pos1 = 0;
            float Vol1 = 0;
            byte result = 0;
            List<string> result2 = new List<string>();
            string strx = "";
            bool oblock = false;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    // The ring ratio comes from the INI key VOL/Ring first and from BIOS data only
                    // when that key is blank or whitespace.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_RATIO) != "")
                    {
                        strx = read_INI.IniReadValue("VOL", "Ring");
                        // A non-blank INI value goes through Convert.ToInt16 outside any try
                        // block, so text that is not a number throws out of getVol.
                        if (string.IsNullOrWhiteSpace(strx))
                        {
                            // oblock reports whether GetBIOS found the item. When it did not, or
                            // when StringToInt throws, the ratio becomes -1, which matches an
                            // automatic entry if vt.RingRatio contains -1.
                            strx = Class_MSIBIOSDataService.GetBIOS(ref result2, "Ring Ratio", ref oblock);
                            if (oblock)
                            {
                                try
                                {
                                    Vol1 = (float)Class_LogMessage.StringToInt(strx);
                                }
                                catch (Exception)
                                {
                                    Vol1 = -1;
                                }
                            }
                            else
                                Vol1 = -1;
                        }
                        else
                            Vol1 = Convert.ToInt16(strx);
                        // The position is an exact IndexOf match in vt.RingRatio. A ratio that is
                        // not in the list gives -1.
                        pos1 = vt.RingRatio.IndexOf(Vol1);
                    }
                    // For this item the returned float is built from pos1, not from the ratio:
                    // position 5 returns 5/100000.
                    Vol1 = pos1;
                    break;
                case (int)SYSTEMINFOR.VCCIN_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCIN_VOLTAGE) != "")
                    {
                        // The rail code is the byte in register 0xE3 plus bit 7 of register 0xE5,
                        // which adds half a step. Bit 1 of register 0x58 selects the step width.
                        var Vol1H = (byte)Class_MSISMBService.ByteRead(0xE0, 0xE3);
                        var Vol1L = (byte)Class_MSISMBService.ByteRead(0xE0, 0xE5);
                        var Vol10 = (byte)((Vol1L & 0x80) >> 7);
                        byte slow_ramp = (byte)Class_MSISMBService.ByteRead(0xE0, 0x58);
                        slow_ramp = (byte)((slow_ramp & 0x2) >> 1);
                        // With step bit 0, code 180 with the half bit set gives (1800+5)*100 =
                        // 180500. With step bit 1, code 90 with the half bit set gives
                        // (1800+10)*100 = 181000.
                        if (slow_ramp == 0)
                            m_Vol1 = ((Vol1H * 10) + Vol10 * 5) * 100;
                        else
                            m_Vol1 = ((Vol1H * 20) + Vol10 * 10) * 100;
                        // A zero code becomes 190000 for a CPU passing the name test and -1
                        // (automatic) otherwise, before the value is snapped to vt.Vol1.
                        m_Vol1 = (m_Vol1 == 0) ? (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 190000 : -1) : m_Vol1;
                        // Snaps the reading to the vt.Vol1 entry that GetVoltageDiscount ranks
                        // first. OrderBy(...).First() throws InvalidOperationException if vt.Vol1
                        // was never filled.
                        pos1 = (int)vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1,p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                        {
                            // For the name-tested CPU, 190000 stands for the zero register case.
                            // The voltage then comes from the CPU mailbox through getSVIDOffset,
                            // and the SMBus value is discarded.
                            if (m_Vol1 == 190000)
                            {
                                m_Vol1 = (int)getSVIDOffset();
                                // getSVIDOffset clamps its result to 1229..3112, which is exactly
                                // the range of vt.Vol1ToSMBVal, so the lookup finds a position
                                // whenever that list was built.
                                pos1 = (int)vt.Vol1ToSMBVal.IndexOf((int)m_Vol1);
                                if (pos1 >= 0 && pos1 < VCCIN.Count())
                                    m_Vol1 = (int)VCCIN[pos1];
                                // Example: mailbox code 1843 maps to VCCIN entry 179997. Rounding
                                // up to a multiple of 500 gives 180000; with the 1000 step, the
                                // result would also be 180000.
                                if (slow_ramp == 0)
                                {
                                    m_Vol1 = (int)(Math.Ceiling((double)m_Vol1 / 500) * 500);
                                }
                                else
                                {
                                    m_Vol1 = (int)(Math.Ceiling((double)m_Vol1 / 1000) * 1000);
                                }
                                // 120000 is the lowest mailbox-derived value (code 1229). It is
                                // shown as 190000, the same value used for the zero register case.
                                if (m_Vol1 == 120000) m_Vol1 = 190000;
                                pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                        }
                    }
                    Vol1 = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.CORE_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CORE_VOLTAGE) != "")
                    {
                        // The core voltage comes only from the CPU mailbox. getVCoreOffset returns
                        // -1 for a zero mailbox value, which snaps to the automatic -1 at the head
                        // of vt.Vol2.
                        m_Vol2 = getVCoreOffset();
                        pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    Vol1 = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_VOLTAGE) != "")
                    {
                        // getRingOffset is not shown here. Its value is snapped to vt.Vol3 the
                        // same way as the core voltage.
                        m_Vol3 = getRingOffset();
                        pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    Vol1 = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.IO_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.IO_VOLTAGE) != "")
                    {
                        // The IO rail uses the same encoding as VCCIN, but with high register
                        // 0xE4, the half-step flag in bit 6 of 0xE5, and the step-width flag in
                        // bit 0 of 0x58.
                        var Vol4H = (byte)Class_MSISMBService.ByteRead(0xEA, 0xE4);
                        var Vol4L = (byte)Class_MSISMBService.ByteRead(0xEA, 0xE5);
                        var Vol40 = (byte)((Vol4L & 0x40) >> 6);
                        byte slow_ramp = (byte)Class_MSISMBService.ByteRead(0xEA, 0x58);
                        slow_ramp &= 1;
                        if (slow_ramp == 0)
                            m_Vol4 = ((Vol4H * 10) + Vol40 * 5) * 100;
                        else
                            m_Vol4 = ((Vol4H * 20) + Vol40 * 10) * 100;
                        // A zero code means automatic (-1). Any other code gets a fixed 2000 or
                        // 1000 added, depending on the CPU-name test. setVol subtracts the same
                        // amount, so a written value reads back unchanged: 102000 is written as
                        // code 101 and read as 101000+1000.
                        if (m_Vol4 == 0)
                        {
                            m_Vol4 = -1;
                        }
                        else
                        {
                            m_Vol4 = m_Vol4 + (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 2000 : 1000);
                        }
                        // Snaps to vt.Vol4, whose first entry is -1, so the automatic case lands
                        // at position 0.
                        pos1 = vt.Vol4.IndexOf(vt.Vol4.OrderBy(p => GetVoltageDiscount(m_Vol4, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count)
                            m_Vol4 = vt.Vol4[pos1];
                    }

                    Vol1 = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.DRAM_CHAB_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_CHAB_VOLTAGE) != "")
                    {
                        
                        // The register value is multiplied by 100 to reach the list scale. A
                        // register value of 1200 gives 120000, which is position 60 in vt.Vol5
                        // (60000 plus 1000 per step). setVol writes vt.Vol5[pos]/100 back to
                        // register 66, the same register as 0x42.
                        m_Vol5 = (Int64)pv3203.getVolReg(0x42) * 100;
                        m_Vol5 = (Int64)(vt.Vol5.OrderBy(p => GetVoltageDiscount(m_Vol5, p)).First());    
                        // Unlike most cases, the snapped value itself is stored in m_Vol5, so pos1
                        // always matches an entry when the list is non-empty.
                        pos1 = vt.Vol5.IndexOf(m_Vol5);
                    }

                    Vol1 = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.DRAM_CHCD_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_CHCD_VOLTAGE) != "")
                    {
                        // Same as the CH_A/B case but on register 68 and vt.Vol6. Neither list has
                        // an automatic entry.
                        m_Vol6 = (Int64)pv3203.getVolReg(68) * 100;
                        m_Vol6 = (Int64)(vt.Vol6.OrderBy(p => GetVoltageDiscount(m_Vol6, p)).First());    
                        pos1 = vt.Vol6.IndexOf(m_Vol6);

                    }
                    Vol1 = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF) != "")
                    {
                        // Register 3 of REFVOL1_SLV holds a signed-style code. The lookup in
                        // vt.DDRRefToSMBVal turns it into a voltage: code 0 is 250000 and code
                        // 0xFE is 124000. A code of 0xFF or 0x80 has no list entry, so pos1 is -1
                        // and m_RefVol1 keeps its previous value.
                        result = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, 3));
                        pos1 = (int)vt.DDRRefToSMBVal.IndexOf((int)result);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                            m_RefVol1 = (int)vt.DDRRef[pos1];
                    }
                    Vol1 = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF2) != "")
                    {
                        result = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, 3));
                        pos1 = (int)vt.DDRRef2ToSMBVal.IndexOf((int)result);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count)
                            m_RefVol2 = (int)vt.DDRRef2[pos1];
                    }
                    Vol1 = m_RefVol2;
                    break;



                case (int)SYSTEMINFOR.DDR_VREF3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF3) != "")
                    {
                        // On a CPU passing this name test, the value is read from VREF_C_SLV
                        // register 1. Otherwise it comes from REFVOL3_SLV register 2. Both use
                        // vt.DDRRef3ToSMBVal, which covers codes 0x00..0x60 and 0x81..0xFF; codes
                        // 0x61..0x80 leave m_RefVol3 unchanged with pos1 = -1.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                            result = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VREF_C_SLV, 1));
                        else
                            result = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, 2));
                        pos1 = vt.DDRRef3ToSMBVal.IndexOf((int)result);
                        if (pos1 >= 0 && pos1 < vt.DDRRef3.Count)
                            m_RefVol3 = vt.DDRRef3[pos1];
                    }
                    Vol1 = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF4) != "")
                    {
                        // The D-channel counterpart of DDR_VREF3: VREF_D_SLV register 2 or
                        // REFVOL3_SLV register 3, looked up in vt.DDRRef4ToSMBVal.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                            result = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VREF_D_SLV, 2));
                        else
                            result = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, 3));
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf((int)result);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count)
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    Vol1 = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF5) != "")
                    {
                        // The mailbox value from getGTOffset is snapped to vt.DDRRef5, whose
                        // automatic -1 sits at position 0.
                        m_RefVol5 = getGTOffset();
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    Vol1 = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF6) != "")
                    {
                        // On a CPU passing this name test, the value is read from the VREF_C
                        // register, and buildRefVolTable6 builds the matching 500-step list.
                        // Otherwise it is REFVOL6_SLV register 3 with its 1000-step list.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            result = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VREF_C_SLV, 1));
                        else
                            result = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, 3));
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)result);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count)
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    Vol1 = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF7) != "")
                    {
                        // Same choice as DDR_VREF6, but for the VREF_D register or REFVOL7_SLV
                        // register 2.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            result = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VREF_D_SLV, 2));
                        else
                            result = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, 2));
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)result);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count)
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    Vol1 = m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF8) != "")
                    {
                        // Decoded like VCCIN: code in 0xE3, half step in bit 7 of 0xE5, step width
                        // in bit 1 of 0x58, on the device shared with the IO rail.
                        var Vol8H = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0xE3);
                        var Vol8L = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0xE5);
                        var Vol80 = (byte)((Vol8L & 0x80) >> 7);
                        byte slow_ramp = (byte)Class_MSISMBService.ByteRead(0xEA, 0x58);
                        slow_ramp = (byte)((slow_ramp & 0x2) >> 1);
                        if (slow_ramp == 0)
                            m_RefVol8 = ((Vol8H * 10) + Vol80 * 5) * 100;
                        else
                            m_RefVol8 = ((Vol8H * 20) + Vol80 * 10) * 100;
                        if (m_RefVol8 == 0)
                        {
                            m_RefVol8 = -1;
                        }
                        else
                        {
                            // A fixed 5000 or 3000 is added, depending on the CPU-name test.
                            // setVol subtracts the same amount, so a code of 80 with step bit 0
                            // reads as 80000+5000 = 85000 on the name-tested CPU, which is the
                            // default from getVolDefault.
                            m_RefVol8 = m_RefVol8 + (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 5000 : 3000);
                        }
                        pos1 = (int)vt.DDRRef8.IndexOf(vt.DDRRef8.OrderBy(p => GetVoltageDiscount(m_RefVol8, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = (int)vt.DDRRef8[pos1];
                    }
                    Vol1 = m_RefVol8;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF9:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF9) != "")
                    {
                        // Register 1 of REFVOL9_SLV is looked up in vt.DDRRef9ToSMBVal. That list
                        // stays empty on a CPU passing the name test in buildRefVolTable9, so pos1
                        // is -1 there and the cache is not updated.
                        result = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, 1));
                        pos1 = (int)vt.DDRRef9ToSMBVal.IndexOf((int)result);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count)
                            m_RefVol9 = (int)vt.DDRRef9[pos1];
                    }
                    Vol1 = m_RefVol9;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF10:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF10) != "")
                    {
                        result = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, 1));

                        // Code 0 has no entry in vt.DDRRef10ToSMBVal, so it is read as 0x80, the
                        // 100000 entry that getVolDefault also uses.
                        if (result == 0)
                        {
                            result = 0x80;
                        }
                        pos1 = (int)vt.DDRRef10ToSMBVal.IndexOf((int)result);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count)
                            m_RefVol10 = (int)vt.DDRRef10[pos1];
                    }
                    Vol1 = m_RefVol10;
                    break;
                case (int)SYSTEMINFOR.CORE_VOLTAGE_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CORE_VOLTAGE_OFFSET) != "")
                    {
                        // Offsets come from getVolOffset, keyed by a plane number. The mapping is
                        // core 0, ring 2, uncore 1, SA 3, IO 4 and DRAM VDD 5; setVol passes the
                        // same numbers to setVolOffset. The position is an exact IndexOf in a
                        // 0..99000 list with 100 per step.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    Vol1 = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_VOLTAGE_OFFSET) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    Vol1 = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.UNCORE_VOLTAGE_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.UNCORE_VOLTAGE_OFFSET) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    Vol1 = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SA_VOLTAGE_OFFSET) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    Vol1 = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.IO_VOLTAGE_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.IO_VOLTAGE_OFFSET) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    Vol1 = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.DRAM_VDD_OFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_VDD_OFFSET) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    Vol1 = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.VCCIN_HWVOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCIN_HWVOLTAGE) != "")
                    {
                        // Super I/O sensor voltages are stored raw and multiplied by 100 before
                        // the shared division by 100000, so the returned value is the raw value
                        // divided by 1000. For example, hw_GetnVolt(128) = 900 gives 1800 and a
                        // result of 1.8.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(128) * 2f;
                    }
                    Vol1 = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.IO_HWVOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.IO_HWVOLTAGE) != "")
                    {
                        // Same seven-read retry as the sensor getters. A reading of 1050 returns
                        // 1.05.
                        int index = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(13);
                            if (index > 5) break;
                            index++;
                        } while (m_HWVol2 <= 0f);
                    }
                    Vol1 = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.DRAM_CHAB_HWVOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_CHAB_HWVOLTAGE) != "")
                    {
                        int index = 0;
                        do
                        {
                            // The raw value is doubled before caching, so 600 is cached as 1200
                            // and returned as 1.2.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (index > 5) break;
                            index++;
                        } while (m_HWVol3 <= 0f);
                    }
                    Vol1 = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.DRAM_CHCD_HWVOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_CHCD_HWVOLTAGE) != "")
                    {
                        int index = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(140) * 2;
                            if (index > 5) break;
                            index++;
                        } while (m_HWVol4 <= 0f);
                    }
                    Vol1 = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.SA_HWVOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SA_HWVOLTAGE) != "")
                    {
                        int index = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(14);
                            if (index > 5) break;
                            index++;
                        } while (m_HWVol5 <= 0f);
                    }
                    Vol1 = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.PLL_OC_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PLL_OC_VOLTAGE) != "")
                    {
                        int index = 0;
                        do
                        {
                            // The raw value is halved before caching, so 2400 returns 1.2.
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw6_GetVINVoltage(10) / 2;
                            if (index > 5) break;
                            index++;
                        } while (m_HWVol6 <= 0f);
                    }
                    Vol1 = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.PCH_HWVOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH_HWVOLTAGE) != "")
                    {
                        int index = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (index > 5) break;
                            index++;
                        } while (m_HWVol7 <= 0f);
                    }
                    // This case multiplies by 100000, which the final division cancels, so the raw
                    // sensor value is returned unchanged.
                    Vol1 = m_HWVol7 * 100000;
                    break;
            }
            // All cases share this scaling: 120000 becomes 1.2, and the automatic -1 becomes
            // -0.00001. An item not listed in the switch returns 0.
            float fVol = Vol1 / 100000;
            return fVol;
        }
        /// <summary>
        /// Returns the default list position for an item as a double, or -1 when the item is not
        /// handled. Voltage items look up a fixed default value, but choose the automatic entry
        /// instead when the list starts with -1.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double Vol1 = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    Vol1 = 0;
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    int min = 0;
                    int max = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref min, ref max);
                    // The default CPU ratio is the position of the minimum non-turbo ratio in
                    // vt.Multiplier, or -1 if that ratio is not listed.
                    Vol1 = vt.Multiplier.IndexOf(min);
                    break;
                case (int)SYSTEMINFOR.GPU_RATIO:
                    // SystemInfor returns an empty string for GPU_FREQUENCY, so this branch is
                    // skipped and the GPU ratio default stays -1.
                    if (SystemInfor((int)SYSTEMINFOR.GPU_FREQUENCY) != "")
                    {
                        int result1 = 0;
                        result1 = Class_PELRAVELCommService.readMemory(0xFED15998);
                        Vol1 = Convert.ToDouble(vt.GPURatio.IndexOf(result1));
                    }
                    break;
                case (int)SYSTEMINFOR.VCCIN_VOLTAGE:
                    // With the core-style list built by buildCoreTable, vt.Vol1[0] is -1, so the
                    // default becomes the automatic position 0. The SVID list starts at 120000, so
                    // 190000 is position 140 with 500 steps or 70 with 1000 steps. Indexing [0]
                    // throws if the list is empty.
                    long VCCIN_VOLTAGE_DEFAULT = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? 120000 : 190000;
                    if (vt.Vol1[0] < 0) VCCIN_VOLTAGE_DEFAULT = -1;
                    Vol1 = vt.Vol1.IndexOf(VCCIN_VOLTAGE_DEFAULT);
                    break;
                case (int)SYSTEMINFOR.CORE_VOLTAGE:
                    long CORE_VOLTAGE_DEFAULT = 120000;
                    // vt.Vol2, vt.Vol3, vt.Vol4, vt.DDRRef5 and vt.DDRRef8 are each built with -1
                    // first, so their defaults resolve to position 0.
                    if (vt.Vol2[0] < 0) CORE_VOLTAGE_DEFAULT = -1;
                    Vol1 = vt.Vol2.IndexOf(CORE_VOLTAGE_DEFAULT);
                    break;

                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    long RING_VOLTAGE_DEFAULT = 120000;
                    if (vt.Vol3[0] < 0) RING_VOLTAGE_DEFAULT = -1;
                    Vol1 = vt.Vol3.IndexOf(RING_VOLTAGE_DEFAULT);
                    break;
                case (int)SYSTEMINFOR.IO_VOLTAGE:
                    long IO_VOLTAGE_DEFAULT = 100000;
                    if (vt.Vol4[0] < 0) IO_VOLTAGE_DEFAULT = -1;
                    Vol1 = vt.Vol4.IndexOf(IO_VOLTAGE_DEFAULT);
                    break;
                case (int)SYSTEMINFOR.DRAM_CHAB_VOLTAGE:
                    long DRAM_CHAB_VOLTAGE_DEFAULT = 120000;
                    if (vt.Vol5[0] < 0) DRAM_CHAB_VOLTAGE_DEFAULT = -1;
                    // vt.Vol5 and vt.Vol6 have no automatic entry and start at 60000 in 1000
                    // steps, so the 120000 default is position 60.
                    Vol1 = vt.Vol5.IndexOf(DRAM_CHAB_VOLTAGE_DEFAULT);
                    break;
                case (int)SYSTEMINFOR.DRAM_CHCD_VOLTAGE:
                    long DRAM_CHCD_VOLTAGE_DEFAULT = 120000;
                    if (vt.Vol6[0] < 0) DRAM_CHCD_VOLTAGE_DEFAULT = -1;
                    Vol1 = vt.Vol6.IndexOf(DRAM_CHCD_VOLTAGE_DEFAULT);
                    break;

                // The default is the entry for SMBus code 0: position 126 (250000) in
                // vt.DDRRefToSMBVal, and position 96 (60000) in the DDR_VREF3/4 and name-tested
                // DDR_VREF6/7 lists.
                case (int)SYSTEMINFOR.DDR_VREF:
                    Vol1 = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DDR_VREF2:
                    Vol1 = vt.DDRRef2ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DDR_VREF3:
                    Vol1 = vt.DDRRef3ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DDR_VREF4:
                    Vol1 = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DDR_VREF5:
                    long DDR_VREF5_DEFAULT = 100000;
                    if (vt.DDRRef5[0] < 0) DDR_VREF5_DEFAULT = -1;
                    Vol1 = vt.DDRRef5.IndexOf(DDR_VREF5_DEFAULT);
                    break;
                case (int)SYSTEMINFOR.DDR_VREF6:
                    Vol1 = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DDR_VREF7:
                    Vol1 = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DDR_VREF8:
                    long DDR_VREF8_DEFAULT = 85000;
                    if (vt.DDRRef8[0] < 0) DDR_VREF8_DEFAULT = -1;
                    Vol1 = vt.DDRRef8.IndexOf(DDR_VREF8_DEFAULT);
                    break;
                case (int)SYSTEMINFOR.DDR_VREF9:
                    Vol1 = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DDR_VREF10:
                    // Code 128 (0x80) is the 100000 entry, the first code of the upper run in
                    // buildRefVolTable10, so the default is position 40.
                    Vol1 = vt.DDRRef10ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.CORE_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.RING_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.UNCORE_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.IO_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.DRAM_VDD_OFFSET:
                    // All six offset items use position 0 (zero offset). vt.VolOffset2 has the
                    // same contents as the other offset lists.
                    Vol1 = vt.VolOffset2.IndexOf((long)0);
                    break;
            }
            return Vol1;
        }
        /// <summary>
        /// Fills csItem with one display string per list entry and returns the entry count.
        /// Automatic -1 entries show the localized m_Auto resource. Fan items fill csItem but
        /// return 0, because vCount is never set for them.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // Clearing first lets the Insert(k, ...) calls append in order; each Insert index
            // equals the current count.
            csItem.Clear();
            int vCount = 0;
            string result;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_RATIO:
                    vCount = vt.GPURatio.Count();
                    for (int k = 0; k < vCount; k++)
                    {
                        // Ratios are shown with one decimal, so 24 appears as 24.0.
                        result = string.Format("{0:0.0}", vt.GPURatio[k]);
                        csItem.Insert(k, result);
                    }
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:
                    vCount = vt.RingRatio.Count();
                    for (int k = 0; k < vCount; k++)
                    {
                        // FindResource throws if the m_Auto key is missing from the application
                        // resources, so every list with a -1 entry depends on it.
                        if (vt.RingRatio[k] == -1)
                            result = (string)System.Windows.Application.Current.FindResource("m_Auto");
                        else
                            result = string.Format("{0:0.0}", vt.RingRatio[k]);
                        csItem.Insert(k, result);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    vCount = vt.Multiplier.Count();
                    for (int k = 0; k < vCount; k++)
                    {
                        result = string.Format("{0:0.0}", vt.Multiplier[k]);
                        csItem.Insert(k, result);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_STRAPS:
                    vCount = vt.FSB.Count();
                    for (int k = 0; k < vCount; k++)
                    {
                        result = string.Format("{0:0.0}", vt.FSB[k]);
                        csItem.Insert(k, result);
                    }
                    break;

                case (int)SYSTEMINFOR.VCCIN_VOLTAGE:
                    vCount = vt.Vol1.Count();
                    for (int k = 0; k < vCount; k++)
                    {
                        // Voltages are shown as value/100000 with four decimals, so 180500 appears
                        // as 1.8050.
                        if (vt.Vol1[k] == -1)
                            result = String.Format((string)System.Windows.Application.Current.FindResource("m_Auto"));
                        else
                            result = string.Format("{0:0.0000}", vt.Vol1[k] / 100000.0);
                        csItem.Insert(k, result);
                    }
                    break;
                case (int)SYSTEMINFOR.CORE_VOLTAGE:
                    vCount = vt.Vol2.Count();
                    for (int k = 0; k < vCount; k++)
                    {
                        if (vt.Vol2[k] == -1)
                            result = String.Format((string)System.Windows.Application.Current.FindResource("m_Auto"));
                        else
                            result = string.Format("{0:0.0000}", vt.Vol2[k] / 100000.0);
                        csItem.Insert(k, result);
                    }
                    break;

                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    vCount = vt.Vol3.Count();
                    for (int k = 0; k < vCount; k++)
                    {
                        if (vt.Vol3[k] == -1)
                            result = String.Format((string)System.Windows.Application.Current.FindResource("m_Auto"), ((double)vt.Vol3[k] / 100000.0));
                        else
                            result = string.Format("{0:0.0000}", vt.Vol3[k] / 100000.0);
                        csItem.Insert(k, result);
                    }
                    break;
                case (int)SYSTEMINFOR.IO_VOLTAGE:
                    vCount = vt.Vol4.Count();
                    for (int k = 0; k < vCount; k++)
                    {
                        if (vt.Vol4[k] == -1)
                            result = String.Format((string)System.Windows.Application.Current.FindResource("m_Auto"));
                        else
                            result = string.Format("{0:0.0000}", vt.Vol4[k] / 100000.0);
                        csItem.Insert(k, result);
                    }
                    break;
                case (int)SYSTEMINFOR.DRAM_CHAB_VOLTAGE:
                    vCount = vt.Vol5.Count();
                    for (int k = 0; k < vCount; k++)
                    {
                        if (vt.Vol5[k] == -1)
                            result = String.Format((string)System.Windows.Application.Current.FindResource("m_Auto"), (vt.Vol5[k] / 100000.0));
                        else
                            result = string.Format("{0:0.0000}", vt.Vol5[k] / 100000.0);
                        csItem.Insert(k, result);
                    }
                    break;
                case (int)SYSTEMINFOR.DRAM_CHCD_VOLTAGE:
                    vCount = vt.Vol6.Count();
                    for (int k = 0; k < vCount; k++)
                    {
                        if (vt.Vol6[k] == -1)
                            result = String.Format((string)System.Windows.Application.Current.FindResource("m_Auto"), (vt.Vol6[k] / 100000.0));
                        else
                            result = string.Format("{0:0.0000}", vt.Vol6[k] / 100000.0);
                        csItem.Insert(k, result);
                    }
                    break;

                // The DDR VREF lists have no automatic entry, so every entry is formatted as a
                // number.
                case (int)SYSTEMINFOR.DDR_VREF:
                    vCount = vt.DDRRef.Count();
                    for (int k = 0; k < vCount; k++)
                    {
                        result = string.Format("{0:0.0000}", vt.DDRRef[k] / 100000.0);
                        csItem.Insert(k, result);
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_VREF2:
                    vCount = vt.DDRRef2.Count();
                    for (int k = 0; k < vCount; k++)
                    {
                        result = string.Format("{0:0.0000}", vt.DDRRef2[k] / 100000.0);
                        csItem.Insert(k, result);
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_VREF3:
                    vCount = vt.DDRRef3.Count();
                    for (int k = 0; k < vCount; k++)
                    {
                        result = string.Format("{0:0.0000}", vt.DDRRef3[k] / 100000.0);
                        csItem.Insert(k, result);
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_VREF4:
                    vCount = vt.DDRRef4.Count();
                    for (int k = 0; k < vCount; k++)
                    {
                        result = string.Format("{0:0.0000}", vt.DDRRef4[k] / 100000.0);
                        csItem.Insert(k, result);
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_VREF5:
                    vCount = vt.DDRRef5.Count();
                    for (int k = 0; k < vCount; k++)
                    {
                        if (vt.DDRRef5[k] == -1)
                            result = String.Format((string)System.Windows.Application.Current.FindResource("m_Auto"));
                        else
                            result = string.Format("{0:0.0000}", vt.DDRRef5[k] / 100000.0);
                        csItem.Insert(k, result);
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_VREF6:
                    vCount = vt.DDRRef6.Count();
                    for (int k = 0; k < vCount; k++)
                    {
                        result = string.Format("{0:0.0000}", vt.DDRRef6[k] / 100000.0);
                        csItem.Insert(k, result);
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_VREF7:
                    vCount = vt.DDRRef7.Count();
                    for (int k = 0; k < vCount; k++)
                    {
                        result = string.Format("{0:0.0000}", vt.DDRRef7[k] / 100000.0);
                        csItem.Insert(k, result);
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_VREF8:
                    vCount = vt.DDRRef8.Count();
                    for (int k = 0; k < vCount; k++)
                    {
                        if (vt.DDRRef8[k] == -1)
                            result = String.Format((string)System.Windows.Application.Current.FindResource("m_Auto"));
                        else
                            result = string.Format("{0:0.0000}", vt.DDRRef8[k] / 100000.0);
                        csItem.Insert(k, result);
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_VREF9:
                    vCount = vt.DDRRef9.Count();
                    for (int k = 0; k < vCount; k++)
                    {
                        result = string.Format("{0:0.0000}", vt.DDRRef9[k] / 100000.0);
                        csItem.Insert(k, result);
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_VREF10:
                    vCount = vt.DDRRef10.Count();
                    for (int k = 0; k < vCount; k++)
                    {
                        result = string.Format("{0:0.0000}", vt.DDRRef10[k] / 100000.0);
                        csItem.Insert(k, result);
                    }
                    break;
                // All six offset items list vt.VolOffset1, which runs 0.0000..0.9900 in steps of
                // 0.0010.
                case (int)SYSTEMINFOR.CORE_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.RING_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.UNCORE_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.IO_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.DRAM_VDD_OFFSET:
                    vCount = vt.VolOffset1.Count();
                    for (int k = 0; k < vCount; k++)
                    {
                        result = string.Format("{0:0.0000}", vt.VolOffset1[k] / 100000.0);
                        csItem.Insert(k, result);
                    }
                    break;
                // Copies the threshold strings built in buildTable ("100 rpm" to "5000 rpm").
                case (int)SYSTEMINFOR.SYS_FAN:
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                // Copies csFanCtl, which holds "100", "75", "50", "25" once for each of FAN1 and
                // FAN2 that buildTable handled.
                case (int)SYSTEMINFOR.FAN1:
                case (int)SYSTEMINFOR.FAN2:
                case (int)SYSTEMINFOR.FAN3:
                case (int)SYSTEMINFOR.FAN4:
                case (int)SYSTEMINFOR.FAN5:
                case (int)SYSTEMINFOR.FAN6:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }
            return vCount;
        }
        /// <summary>
        /// Reads the VCCIN mailbox code (command 18, sub-index 0) and clamps it. A value below 1229
        /// becomes 1843, and a value above 3112 becomes 3112, so the result always lies inside the
        /// vt.Vol1ToSMBVal range.
        /// </summary>
        public override long getSVIDOffset()
        {
            long sviVcc = 0;
            // This local int hides the VCCIN list field for the rest of the method.
            int VCCIN = 0;
            Class_MSICPUService.getMailBoxData(18, 0, ref VCCIN);
            sviVcc = (VCCIN < 1229) ? 1843 : (VCCIN > 3112) ? 3112 : VCCIN;
            return sviVcc;
        }
        /// <summary>
        /// Reads the core voltage mailbox code (command 16, sub-index 0) and converts it to the
        /// list scale. Zero means automatic and returns -1; other codes are clamped to 819..1843.
        /// </summary>
        public override long getVCoreOffset()
        {
            long VCC = 0;
            int offset = 0;
            Class_MSICPUService.getMailBoxData(16, 0, ref offset);
            VCC = (offset == 0) ? -1 : (offset < 819) ? 819 : (offset > 1843) ? 1843 : offset;
            if (VCC >= 0)
            {
                // The code is treated as volts times 1024. Code 1229 gives 1.2001953, then
                // (12001.95+5)/10 = 1200.69, truncated to 1200, and then multiplied by 100 to give
                // 120000. setVol1 turns 120000 back into 1229.
                double sviVcc = Convert.ToDouble(VCC) / 1024;
                VCC = (int)(((sviVcc * 10000 + 5) / 10));
            }
            return (VCC >= 0) ? VCC * 100 : VCC;
        }
        /// <summary>
        /// Reports whether list position pos of an item is at or above its upper limit. Automatic
        /// -1 entries never warn. An out-of-range pos throws from the List indexer, and items
        /// without a case return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bWarning = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.CPU_STRAPS:
                    // The base clock warns outside 97..103 in either direction. This is the only
                    // item with a lower bound check.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.VCCIN_VOLTAGE:
                    // On a CPU passing this name test, the VCCIN list holds core voltages and
                    // warns from 130000 (1.3). Otherwise the limit is 230000.
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                    {
                        if (vt.Vol1[pos] >= 130000)
                            bWarning = true;
                    }
                    else
                    {
                        if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                            bWarning = true;
                    }
                    break;
                case (int)SYSTEMINFOR.CORE_VOLTAGE:
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.IO_VOLTAGE:
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.DRAM_CHAB_VOLTAGE:
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.DRAM_CHCD_VOLTAGE:
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF2:
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF3:
                    if (vt.DDRRef3[pos] >= (long)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF4:
                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF5:
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF6:
                    // The name-tested CPU uses the 500-step VREF list, which tops out at 123500,
                    // so warnings start at 65000. The other list warns from 131000.
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                    {
                        if (vt.DDRRef6[pos] >= 65000)
                            bWarning = true;
                    }
                    else
                    {
                        if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper)
                            bWarning = true;
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_VREF7:
                    if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                    {
                        if (vt.DDRRef7[pos] >= 65000)
                            bWarning = true;
                    }
                    else
                    {
                        if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper)
                            bWarning = true;
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_VREF8:
                    if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF9:
                    if (vt.DDRRef9[pos] >= (long)VOLTAGE_THRESHOLD.RefVol9_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF10:
                    if (vt.DDRRef10[pos] >= (long)VOLTAGE_THRESHOLD.RefVol10_Upper)
                        bWarning = true;
                    break;
                // Core and ring offsets warn from 5000 (position 50). Uncore warns from 10000
                // (position 100). SA, IO and DRAM VDD warn from 20000 (position 200). All offset
                // lists share the i*100 layout.
                case (int)SYSTEMINFOR.CORE_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.RING_VOLTAGE_OFFSET:
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.UNCORE_VOLTAGE_OFFSET:
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.IO_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.DRAM_VDD_OFFSET:
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bWarning = true;
                    break;
            }
            return bWarning;
        }
        /// <summary>
        /// Gives the position range a caller may treat as normal for an item. maxIndex is the list
        /// entry that GetVoltageDiscount ranks first against the upper limit, and minIndex is 0
        /// because every lower limit is 0. Items without a case leave both references unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int value;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.CPU_STRAPS:
                    // The base clock needs exact matches for 97 and 103 in vt.FSB. When either is
                    // missing, the range falls back to the first or last position.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.VCCIN_VOLTAGE:
                    {
                        // Uses the same per-CPU upper limit as IsWarningLevel. The lower branch
                        // never runs while Vol1_Lower is 0.
                        int upper = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? 130000 : (int)VOLTAGE_THRESHOLD.Vol1_Upper;
                        int lower = (int)VOLTAGE_THRESHOLD.Vol1_Lower;
                        // The ranked entry is cast to int before IndexOf. On an empty list First
                        // throws InvalidOperationException, and if IndexOf does not find the
                        // entry, maxIndex falls back to 0.
                        value = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount(upper, p)).First();
                        maxIndex = vt.Vol1.IndexOf(value) > -1 ? vt.Vol1.IndexOf(value) : 0;
                        if (lower == 0)
                            minIndex = 0;
                        else
                        {
                            value = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                            minIndex = vt.Vol1.IndexOf(value) > -1 ? vt.Vol1.IndexOf(value) : 0;
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.CORE_VOLTAGE:
                    // If GetVoltageDiscount ranks an exact match first, 130000 lands at position
                    // 501 in vt.Vol2: position 0 is -1, and position i+1 holds 80000+100*i.
                    value = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    maxIndex = vt.Vol2.IndexOf(value) > -1 ? vt.Vol2.IndexOf(value) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    value = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    maxIndex = vt.Vol3.IndexOf(value) > -1 ? vt.Vol3.IndexOf(value) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.IO_VOLTAGE:
                    value = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    maxIndex = vt.Vol4.IndexOf(value) > -1 ? vt.Vol4.IndexOf(value) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DRAM_CHAB_VOLTAGE:
                    value = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    maxIndex = vt.Vol5.IndexOf(value) > -1 ? vt.Vol5.IndexOf(value) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DRAM_CHCD_VOLTAGE:
                    value = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    maxIndex = vt.Vol6.IndexOf(value) > -1 ? vt.Vol6.IndexOf(value) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    value = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    maxIndex = vt.DDRRef.IndexOf(value) > -1 ? vt.DDRRef.IndexOf(value) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF2:
                    value = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    maxIndex = vt.DDRRef2.IndexOf(value) > -1 ? vt.DDRRef2.IndexOf(value) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF3:
                    value = (int)vt.DDRRef3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol3_Upper, p)).First();
                    maxIndex = vt.DDRRef3.IndexOf(value) > -1 ? vt.DDRRef3.IndexOf(value) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF4:
                    value = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    maxIndex = vt.DDRRef4.IndexOf(value) > -1 ? vt.DDRRef4.IndexOf(value) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF5:
                    value = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    maxIndex = vt.DDRRef5.IndexOf(value) > -1 ? vt.DDRRef5.IndexOf(value) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF6:
                    {
                        // Matches the per-CPU limit in IsWarningLevel, so the 65000 cut-off
                        // applies to the 500-step list built for the name-tested CPU.
                        int upper = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 65000 : (int)VOLTAGE_THRESHOLD.RefVol6_Upper;
                        int lower = (int)VOLTAGE_THRESHOLD.RefVol6_Lower;
                        value = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount(upper, p)).First();
                        maxIndex = vt.DDRRef6.IndexOf(value) > -1 ? vt.DDRRef6.IndexOf(value) : 0;
                        if (lower == 0)
                            minIndex = 0;
                        else
                        {
                            value = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                            minIndex = vt.DDRRef6.IndexOf(value) > -1 ? vt.DDRRef6.IndexOf(value) : 0;
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_VREF7:
                    {
                        int upper = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 65000 : (int)VOLTAGE_THRESHOLD.RefVol7_Upper;
                        int lower = (int)VOLTAGE_THRESHOLD.RefVol7_Lower;
                        value = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount(upper, p)).First();
                        maxIndex = vt.DDRRef7.IndexOf(value) > -1 ? vt.DDRRef7.IndexOf(value) : 0;
                        if (lower == 0)
                            minIndex = 0;
                        else
                        {
                            value = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount(lower, p)).First();
                            minIndex = vt.DDRRef7.IndexOf(value) > -1 ? vt.DDRRef7.IndexOf(value) : 0;
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_VREF8:
                    value = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    maxIndex = vt.DDRRef8.IndexOf(value) > -1 ? vt.DDRRef8.IndexOf(value) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF9:
                    value = (int)vt.DDRRef9.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol9_Upper, p)).First();
                    maxIndex = vt.DDRRef9.IndexOf(value) > -1 ? vt.DDRRef9.IndexOf(value) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDR_VREF10:
                    value = (int)vt.DDRRef10.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol10_Upper, p)).First();
                    maxIndex = vt.DDRRef10.IndexOf(value) > -1 ? vt.DDRRef10.IndexOf(value) : 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.CORE_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.RING_VOLTAGE_OFFSET:
                    value = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    // Unlike the voltage cases, the offset cases fall back to the last position
                    // when the ranked value is not found.
                    maxIndex = vt.VolOffset1.IndexOf(value) > -1 ? vt.VolOffset1.IndexOf(value) : vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.UNCORE_VOLTAGE_OFFSET:
                    value = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    maxIndex = vt.VolOffset3.IndexOf(value) > -1 ? vt.VolOffset3.IndexOf(value) : vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.IO_VOLTAGE_OFFSET:
                case (int)SYSTEMINFOR.DRAM_VDD_OFFSET:
                    value = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    maxIndex = vt.VolOffset4.IndexOf(value) > -1 ? vt.VolOffset4.IndexOf(value) : vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }
        /// <summary>
        /// Builds the VCCIN list as core voltages: an automatic -1, then 60000..210000 in steps set
        /// by bit 1 of register 0x58 on VOL1_SLV. With step 500 there are 301 values after -1; with
        /// step 1000 there are 151.
        /// </summary>
        private void buildCoreTable()
        {
            var slow_ramp = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x58);
            slow_ramp &= (byte)0x02;
            slow_ramp = (byte)(slow_ramp >> 1);
            // The step width is read once, at build time. setVol reads the same bit again when it
            // writes, and getVol reads it when it reads.
            long stepSize = (slow_ramp == 0) ? Convert.ToInt64(500) : Convert.ToInt64(1000);
            long low_level = 60000;
            long high_level = 210000;
            long VccVoltage = 0;
            int i = 0;
            vt.Vol1.Add(-1);
            // The loop stops on exact equality with the top value, which works because 150000 is a
            // multiple of both steps.
            do
            {
                VccVoltage = low_level + stepSize * i;
                vt.Vol1.Add(VccVoltage);
                i++;
            } while (VccVoltage != high_level);
        }

        /// <summary>
        /// Builds the VCCIN list without an automatic entry: 120000..304000 in 500 or 1000 steps
        /// (369 or 185 values). The 184000 span divides by both steps, so the equality stop is
        /// reached.
        /// </summary>
        private void buildSVIDTable()
        {
            var slow_ramp = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x58);
            slow_ramp &= (byte)0x02;
            slow_ramp = (byte)(slow_ramp >> 1);
            long stepSize = (slow_ramp == 0) ? Convert.ToInt64(500) : Convert.ToInt64(1000);
            long low_level = 120000;
            long high_level = 304000;
            long VccVoltage = 0;
            int i = 0;
            do
            {
                VccVoltage = low_level + stepSize * i;
                vt.Vol1.Add(VccVoltage);
                i++;
            } while (VccVoltage != high_level);
        }
        /// <summary>
        /// Fills vt.Vol1ToSMBVal with mailbox codes 1229..3112 and VCCIN with a straight-line
        /// voltage for each code, from 120000 up to 304000. Both lists get one entry per code, 1884
        /// in total.
        /// </summary>
        private void buidSVIDMailboxTable()
        {
            for (int i = 1229; i <= 3112; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                // Integer arithmetic truncates the result: code 1843 gives 614*184000/1883 =
                // 59997, so 179997. getVol rounds this up to the list step.
                VCCIN.Add((long)(120000 + Math.Abs((i - 1229) * (304000 - 120000) / 1883)));
            }
        }

        /// <summary>
        /// Chooses the VCCIN list by a CPU-name test: core-style values with an automatic entry, or
        /// SVID values plus the mailbox lookup lists.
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
        /// Builds the core voltage list: -1 and then 1301 values from 80000 to 210000, 100 apart.
        /// vt.Vol2ToSMBVal holds -1 and then 0..1300 at the same positions. A CPU passing the name
        /// test gets no list, matching its empty CORE_VOLTAGE label.
        /// </summary>
        private void buildVolTable2()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) return;
            long max_index = 1300;
            long high_voltage = 210000;
            long low_voltage = 80000;
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0; i <= max_index; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                // 130000/1300 is exactly 100, so entry i is 80000+100*i with no rounding. Math.Abs
                // has no effect because every term is non-negative.
                vt.Vol2.Add(low_voltage + Math.Abs(i * (high_voltage - low_voltage) / max_index));
            }
        }
        /// <summary>
        /// Same layout as buildVolTable2, for the ring voltage list.
        /// </summary>
        private void buildVolTable3()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) return;
            long max_index = 1300;
            long high_voltage = 210000;
            long low_voltage = 80000;
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int i = 0; i <= max_index; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(low_voltage + Math.Abs(i * (high_voltage - low_voltage) / max_index));
            }
        }
        /// <summary>
        /// Builds the IO list: -1, then 80000..200000 in 500 or 1000 steps. The step is chosen by
        /// bit 0 of register 0x58 on VOL4_SLV, the same bit getVol and setVol use for this rail.
        /// </summary>
        private void buildVolTable4()
        {
            var slow_ramp = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x58);
            slow_ramp &= 0x01;
            long stepSize = (slow_ramp == 0) ? 500 : 1000;
            long low_level = 80000;
            long high_level = 200000;
            long VccVoltage = 0;
            int i = 0;
            vt.Vol4.Add(-1);
            do
            {
                VccVoltage = low_level + stepSize * i;
                vt.Vol4.Add((long)VccVoltage);
                i++;
            } while (VccVoltage != high_level);
        }
        /// <summary>
        /// Builds the DRAM CH_A/B list, 60000..200000 in fixed 1000 steps with no automatic entry,
        /// 141 values. It is skipped for a CPU passing the name test.
        /// </summary>
        private void buildVolTable5()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) return;
            long low_level = 60000;
            long high_level = 200000;
            long VccVoltage = 0;
            int i = 0;
            do
            {
                VccVoltage = low_level + 1000 * i;
                vt.Vol5.Add(VccVoltage);
                i++;
            } while (VccVoltage != high_level);
        }
        /// <summary>
        /// Same 141-value list for DRAM CH_C/D, built for every CPU whose label is non-empty.
        /// </summary>
        private void buildVolTable6()
        {
            long low_level = 60000;
            long high_level = 200000;
            long VccVoltage = 0;
            int i = 0;
            do
            {
                VccVoltage = low_level + 1000 * i;
                vt.Vol6.Add(VccVoltage);
                i++;
            } while (VccVoltage != high_level);
        }
        /// <summary>
        /// Offset lists: positions 0..990 hold i*100 (0 to 99000), and the matching ToSMBVal list
        /// holds i. The six builders differ only in which list pair they fill.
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
        /// Fills the lists for one SYSTEMINFOR index. It is called concurrently from the
        /// constructor, so each case writes only its own lists, except that the FAN1 and FAN2 cases
        /// both append to csFanCtl. Voltage lists are built only when SystemInfor gives the item a
        /// non-empty label.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                // The ratio lists come from the CPU object and are filled only when empty. The FSB
                // list is rebuilt unconditionally.
                case (int)SYSTEMINFOR.GPU_RATIO:
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.CPU_STRAPS:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.VCCIN_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIN_VOLTAGE) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.CORE_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.CORE_VOLTAGE) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.RING_VOLTAGE) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.IO_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.IO_VOLTAGE) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.DRAM_CHAB_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_CHAB_VOLTAGE) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.DRAM_CHCD_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_CHCD_VOLTAGE) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.DDR_VREF2:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF2) != "")
                        buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.DDR_VREF3:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF3) != "")
                        buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.DDR_VREF4:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF4) != "")
                        buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.DDR_VREF5:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF5) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.DDR_VREF6:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF6) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.DDR_VREF7:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF7) != "")
                        buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.DDR_VREF8:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF8) != "")
                        buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.DDR_VREF9:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF9) != "")
                        buildRefVolTable9();
                    break;
                case (int)SYSTEMINFOR.DDR_VREF10:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF10) != "")
                        buildRefVolTable10();
                    break;
                case (int)SYSTEMINFOR.CORE_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CORE_VOLTAGE_OFFSET) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.RING_VOLTAGE_OFFSET) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.UNCORE_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.UNCORE_VOLTAGE_OFFSET) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.SA_VOLTAGE_OFFSET) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.IO_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.IO_VOLTAGE_OFFSET) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.DRAM_VDD_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VDD_OFFSET) != "")
                        buildVolOffsetTable6();
                    break;
                // Fifty threshold strings, from "100 rpm" to "5000 rpm" in 100 rpm steps.
                case (int)SYSTEMINFOR.SYS_FAN:
                    for (int i = 1; i <= 50; i++)
                    {
                        string strValue = (i * 100).ToString() + " rpm";
                        csFanThreshold.Add(strValue);
                    }
                    break;
                // Each of the FAN1 and FAN2 cases appends the four duty strings, so csFanCtl ends
                // with eight entries when both indexes are built.
                case (int)SYSTEMINFOR.FAN1:
                case (int)SYSTEMINFOR.FAN2:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }


        /// <summary>
        /// Builds the DRAM VPP CH_A/B list from SMBus codes. Codes 0xFE down to 0x81 map to
        /// 124000..249000, and codes 0x00..0x7F map to 250000..377000, both in steps of 1000,
        /// giving 254 entries. It is skipped for a CPU passing the name test.
        /// </summary>
        private void buildRefVolTable()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake")) return;
            for (int i = 0xFE; i >= 0x81; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                // (i-0xFE)*125000/(0x81-0xFE) equals (254-i)*1000, so 0xFE gives 124000 and 0x81
                // gives 249000.
                vt.DDRRef.Add(124000 + Math.Abs((i - 0xFE) * (249000 - 124000) / (0x81 - 0xFE)));
            }
            for (int i = 0x0; i <= 0x7F; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                // i*127000/127 is i*1000, so code 0 is 250000 and 0x7F is 377000.
                vt.DDRRef.Add(250000 + Math.Abs(i * (377000 - 250000) / (0x7F)));
            }
        }
        /// <summary>
        /// Same code-to-voltage layout as buildRefVolTable, for DRAM VPP CH_C/D, built for every
        /// CPU whose label is non-empty.
        /// </summary>
        private void buildRefVolTable2()
        {
            for (int i = 0xFE; i >= 0x81; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i);
                vt.DDRRef2.Add(124000 + Math.Abs((i - 0xFE) * (249000 - 124000) / (0x81 - 0xFE)));
            }
            for (int i = 0x0; i <= 0x7F; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i);
                vt.DDRRef2.Add(250000 + Math.Abs(i * (377000 - 250000) / (0x7F)));
            }
        }
        /// <summary>
        /// Builds a 500-step VREF list. Codes 0x60 down to 0 give 12000..60000, and codes
        /// 0x81..0xFF give 60500..123500, for 224 entries. Codes 0x61..0x80 are absent, so reading
        /// them leaves the cached value unchanged.
        /// </summary>
        private void buildRefVolTable3()
        {
            int Value = 500;
            for (int i = 0x60; i >= 0; i--)
            {
                vt.DDRRef3ToSMBVal.Add((byte)i);
                // Code 0x60 (96) gives 12000 and code 0 gives 12000+96*500 = 60000. The list
                // therefore rises in value as the code falls.
                vt.DDRRef3.Add(12000 + (96 - i) * Value);
            }
            for (int i = 0x81; i <= 0xFF; i++)
            {
                vt.DDRRef3ToSMBVal.Add((byte)i);
                // Code 0x81 gives 60500 and 0xFF gives 60500+126*500 = 123500.
                vt.DDRRef3.Add(60500 + (i - 129) * Value);
            }
        }
        /// <summary>
        /// Identical layout to buildRefVolTable3, filling the DDR_VREF4 lists.
        /// </summary>
        private void buildRefVolTable4()
        {
            int Value = 500;
            for (int i = 0x60; i >= 0; i--)
            {
                vt.DDRRef4ToSMBVal.Add((byte)i);
                vt.DDRRef4.Add(12000 + (96 - i) * Value);
            }
            for (int i = 0x81; i <= 0xFF; i++)
            {
                vt.DDRRef4ToSMBVal.Add((byte)i);
                vt.DDRRef4.Add(60500 + (i - 129) * Value);
            }
        }
        /// <summary>
        /// Same 80000..210000 layout as buildVolTable2, with an automatic -1 first, used with the
        /// mailbox calls getGTOffset and setGTVol.
        /// </summary>
        private void buildRefVolTable5()
        {
            long max_index = 1300;
            long high_voltage = 210000;
            long low_voltage = 80000;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0; i <= max_index; i++)
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(low_voltage + Math.Abs(i * (high_voltage - low_voltage) / max_index));
            }
        }
        /// <summary>
        /// The name-tested CPU gets the 500-step VREF layout of buildRefVolTable3. Other CPUs get
        /// codes 0xA8..0x81 for 60000..99000 and codes 0x00..0x7F for 100000..227000, in 1000
        /// steps.
        /// </summary>
        private void buildRefVolTable6()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
            {
                int Value = 500;
                for (int i = 0x60; i >= 0; i--)
                {
                    vt.DDRRef6ToSMBVal.Add((byte)i);
                    vt.DDRRef6.Add(12000 + (96 - i) * Value);
                }
                for (int i = 0x81; i <= 0xFF; i++)
                {
                    vt.DDRRef6ToSMBVal.Add((byte)i);
                    vt.DDRRef6.Add(60500 + (i - 129) * Value);
                }
            }
            else
            {
                for (int i = 0xA8; i >= 0x81; i--)
                {
                    vt.DDRRef6ToSMBVal.Add(i);
                    // (i-0xA8)*39000/(0x81-0xA8) is (168-i)*1000, so 0xA8 gives 60000 and 0x81
                    // gives 99000.
                    vt.DDRRef6.Add(60000 + Math.Abs((i - 0xA8) * (99000 - 60000) / (0x81 - 0xA8)));
                }
                for (int i = 0x0; i <= 0x7F; i++)
                {
                    vt.DDRRef6ToSMBVal.Add(i);
                    vt.DDRRef6.Add(100000 + Math.Abs(i * (227000 - 100000) / (0x7F)));
                }
            }
        }
        /// <summary>
        /// Like buildRefVolTable6. The other-CPU branch covers codes 0xBC..0x81 for 60000..119000
        /// and codes 0x00..0x7F for 120000..247000, in 1000 steps.
        /// </summary>
        private void buildRefVolTable7()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
            {
                int Value = 500;
                for (int i = 0x60; i >= 0; i--)
                {
                    vt.DDRRef7ToSMBVal.Add((byte)i);
                    vt.DDRRef7.Add(12000 + (96 - i) * Value);
                }
                for (int i = 0x81; i <= 0xFF; i++)
                {
                    vt.DDRRef7ToSMBVal.Add((byte)i);
                    vt.DDRRef7.Add(60500 + (i - 129) * Value);
                }
            }
            else
            {
                for (int i = 0xBC; i >= 0x81; i--)
                {
                    vt.DDRRef7ToSMBVal.Add(i);
                    // (188-i)*59000/59 is (188-i)*1000, so 0xBC gives 60000 and 0x81 gives 119000.
                    vt.DDRRef7.Add(60000 + Math.Abs((i - 0xBC) * (119000 - 60000) / (0x81 - 0xBC)));
                }
                for (int i = 0x0; i <= 0x7F; i++)
                {
                    vt.DDRRef7ToSMBVal.Add(i);
                    vt.DDRRef7.Add(120000 + Math.Abs(i * (247000 - 120000) / (0x7F)));
                }
            }
        }
        /// <summary>
        /// Builds the VREF8 list: -1, then 80000..200000 in steps chosen by bit 1 of register 0x58
        /// on REFVOL8_SLV. The default 85000 is position 11 with step 500 or position 6 with step
        /// 1000.
        /// </summary>
        private void buildRefVolTable8()
        {
            var slow_ramp = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0x58);
            slow_ramp &= (byte)0x02;
            slow_ramp = (byte)(slow_ramp >> 1);
            long stepSize = (slow_ramp == 0) ? Convert.ToInt64(500) : Convert.ToInt64(1000);
            long low_level = 80000;
            long high_level = 200000;
            long VccVoltage = 0;
            int i = 0;
            vt.DDRRef8.Add(-1);
            do
            {
                VccVoltage = low_level + stepSize * i;
                vt.DDRRef8.Add(VccVoltage);
                i++;
            } while (VccVoltage != high_level);
        }
        /// <summary>
        /// Codes 0xA8..0x81 give 60000..99000, and codes 0x00..0x64 give 100000..200000, in 1000
        /// steps. A CPU passing the name test gets an empty list, matching its empty DDR_VREF9
        /// label.
        /// </summary>
        private void buildRefVolTable9()
        {
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake")) return;
            for (int i = 0xA8; i >= 0x81; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + Math.Abs((i - 0xA8) * (99000 - 60000) / (0x81 - 0xA8)));
            }
            for (int i = 0x00; i <= 0x64; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(100000 + Math.Abs(i * (200000 - 100000) / (0x64)));
            }
        }
        /// <summary>
        /// Codes 0x28 down to 0x01 give 60000..99000, and codes 0x80..0xE4 give 100000..200000, all
        /// in 1000 steps. That is 141 entries, with 0x80 at position 40.
        /// </summary>
        private void buildRefVolTable10()
        {
            for (int i = 0x28; i >= 0x01; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(60000 + Math.Abs((i - 0x28) * (99000 - 60000) / (0x01 - 0x28)));
            }
            for (int i = 0x80; i <= 0xE4; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                // (i-128)*100000/100 is (i-128)*1000, so 0x80 gives 100000 and 0xE4 (228) gives
                // 200000.
                vt.DDRRef10.Add(100000 + Math.Abs((i - 128) * (200000 - 100000) / (0x64)));
            }
        }
        /// <summary>
        /// Writes list position pos of an item to the hardware. Most cases do nothing when the
        /// item's label is empty, and pos must be a valid index of the item's list or the List
        /// indexer throws.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    if (SystemInfor((int)SYSTEMINFOR.RING_RATIO) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)SYSTEMINFOR.VCCIN_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIN_VOLTAGE) != "")
                    {
                        // On a CPU passing this name test, the raw list value (including -1) is
                        // first handed to setSVIDVol. The SMBus registers are then written as
                        // well.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            setSVIDVol((int)vt.Vol1[pos]);
                        // The step bit is read fresh here and must match the encoding getVol uses
                        // for this device: bit 1 of 0x58.
                        var slow_ramp = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x58);
                        slow_ramp = (byte)((slow_ramp & 0x2) >> 1);
                        int vol = (int)vt.Vol1[pos];
                        // Any value of zero or below, including the automatic -1, writes code 0
                        // and clears the half-step bit. getVol reads that back as 190000 or -1.
                        if (vol > 0)
                        {
                            bool blockB4H = false;
                            vol = vol / 100;
                            var reg2 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5);
                            byte val = 0;
                            if (slow_ramp == 0)
                            {
                                // With 500 steps, an odd count of hundreds marks a half step.
                                // 180500 becomes 1805, which is odd, so it becomes 1800 with bit 7
                                // set and code 180; getVol reads this back as (1800+5)*100 =
                                // 180500.
                                blockB4H = (vol % 2 == 1);
                                if (blockB4H)
                                {
                                    vol -= 5;
                                    reg2 = (byte)(reg2 | 0x80);
                                }
                                else
                                    reg2 = (byte)(reg2 & 0x7F);
                                // Codes are capped at 255, so any list value above 255500 is
                                // written as 255.
                                val = (byte)Math.Min(vol / 10, 255);
                            }
                            else
                            {
                                // With 1000 steps, a remainder of 10 marks a half step. 181000
                                // becomes 1810, then 1800 with the bit set and code 90. This
                                // branch has no cap.
                                blockB4H = (vol % 20 == 10);
                                if (blockB4H)
                                {
                                    vol -= 10;
                                    reg2 = (byte)(reg2 | 0x80);
                                }
                                else
                                    reg2 = (byte)(reg2 & 0x7F);
                                val = (byte)(vol / 20);
                            }
                            // The code is written before the half-step register.
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE3, val);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5, reg2);
                        }
                        else
                        {
                            var reg2 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5);
                            reg2 &= 0x7F;
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE3, 0);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0xE5, reg2);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.CORE_VOLTAGE:
                    // Core, ring and GT voltages go to the CPU mailbox through setVol1, setRingVol
                    // and setGTVol, which send 0 for the automatic -1.
                    if (SystemInfor((int)SYSTEMINFOR.CORE_VOLTAGE) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.RING_VOLTAGE) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                case (int)SYSTEMINFOR.IO_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.IO_VOLTAGE) != "")
                    {
                        var slow_ramp = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x58);
                        slow_ramp &= (byte)0x01;
                        int vol = (int)vt.Vol4[pos];
                        if (vol > 0)
                        {
                            // The offset added by getVol is removed first. 102500 on a CPU failing
                            // the name test becomes 101500, then 1015, which is odd, so it becomes
                            // 1010 with bit 6 set and code 101; getVol reads this back as
                            // 101500+1000.
                            vol = vol - (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 2000 : 1000);
                            bool blockB4H = false;
                            vol = vol / 100;
                            var reg2 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0xE5);
                            byte val = 0;
                            if (slow_ramp == 0)
                            {
                                blockB4H = (vol % 2 == 1);
                                if (blockB4H)
                                {
                                    vol -= 5;
                                    reg2 = (byte)(reg2 | 0x40);
                                }
                                else
                                    reg2 = (byte)(reg2 & 0xBF);
                                val = (byte)(vol / 10);
                            }
                            else
                            {
                                blockB4H = (vol % 20 == 10);
                                if (blockB4H)
                                {
                                    vol -= 10;
                                    reg2 = (byte)(reg2 | 0x40);
                                }
                                else
                                    reg2 = (byte)(reg2 & 0xBF);
                                val = (byte)(vol / 20);
                            }

                            // Only bit 6 of 0xE5 is changed (mask 0xBF), so the VREF8 half-step
                            // bit in bit 7 of the same register is kept.
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0xE4, val);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0xE5, reg2);
                        }
                        else
                        {
                            var reg2 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0xE5);
                            reg2 &= 0xBF;
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0xE4, 0);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0xE5, reg2);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.DRAM_CHAB_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_CHAB_VOLTAGE) != "")
                    {
                        int pos1 = 0;
                        // Reads the current position from hardware first, so that the change can
                        // be made in steps from where the rail is now.
                        getVol((int)SYSTEMINFOR.DRAM_CHAB_VOLTAGE, ref pos1, true);
                        if (pos < pos1)
                        {
                            
                            do
                            {
                                // Each write moves at most five positions (5000, since vt.Vol5
                                // steps by 1000) toward pos, and the final write lands exactly on
                                // pos. From position 60 to 72 it writes positions 65, 70 and 72,
                                // as register values 1250, 1300 and 1320.
                                pos1 = ((pos1 - 5) > pos) ?( pos1 - 5) : pos;
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg(66, (int)vt.Vol5[pos1] / 100);
                                else
                                    pv3203.setSkyLake_X_VolReg(66, (int)vt.Vol5[pos1] / 100);

                                if (pos == pos1)
                                    break;
                            } while (true);
                        }
                        else
                        {
                            
                            do
                            {
                                // When pos already equals the current position, this branch runs
                                // once: it writes pos and stops.
                                pos1 = (pos1 + 5 < pos) ? (pos1 + 5) : pos;
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg(66, (int)vt.Vol5[pos1] / 100);
                                else
                                    pv3203.setSkyLake_X_VolReg(66, (int)vt.Vol5[pos1] / 100);
           
                                if (pos == pos1)
                                    break;
                            } while (true);
                        }

                    }
                    break;
                case (int)SYSTEMINFOR.DRAM_CHCD_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_CHCD_VOLTAGE) != "")
                    {
                        int pos1 = 0;
                        // Same stepped approach as CH_A/B, reading and writing register 68 through
                        // vt.Vol6.
                        getVol((int)SYSTEMINFOR.DRAM_CHCD_VOLTAGE, ref pos1, true);
                        if (pos < pos1)
                        {
                            do
                            {
                                pos1 = pos>(pos1 - 5) ? pos : (pos1 - 5);
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg(68, (int)vt.Vol6[pos1] / 100);
                                else
                                    pv3203.setSkyLake_X_VolReg(68, (int)vt.Vol6[pos1] / 100);
                                if (pos == pos1)
                                    break;
                            } while (true);

                        }
                        else
                        {
                            do
                            {
                                pos1 = pos < (pos1 + 5) ? pos : (pos1 + 5);
                                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                                    pv3203.setVolReg(68, (int)vt.Vol6[pos1] / 100);
                                else
                                    pv3203.setSkyLake_X_VolReg(68, (int)vt.Vol6[pos1] / 100);

                                if (pos == pos1)
                                    break;
                            } while (true);
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    // This GPIO call runs before the label check, so it happens on every DDR_VREF
                    // to DDR_VREF4 call, even when the item is hidden.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x1, 0x3, 0x00, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, 3, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_VREF2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x1, 0x3, 0x00, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, 3, (byte)vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_VREF3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x1, 0x3, 0x00, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF3) != "")
                    {
                        // The device and register choice mirrors the read path in getVol, so a
                        // written code reads back from the same register.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VREF_C_SLV, 1, (byte)vt.DDRRef3ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, 2, (byte)vt.DDRRef3ToSMBVal[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_VREF4:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x1, 0x3, 0x00, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF4) != "")
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake"))
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VREF_D_SLV, 2, (byte)vt.DDRRef4ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, 3, (byte)vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_VREF5:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF5) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_VREF6:
                    // Chooses between the VREF_C register and REFVOL6_SLV register 3 by the same
                    // name test as the getVol read.
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF6) != "")
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VREF_C_SLV, 1, (byte)vt.DDRRef3ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, 3, (byte)vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_VREF7:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF7) != "")
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake"))
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VREF_D_SLV, 2, (byte)vt.DDRRef4ToSMBVal[pos]);
                        else
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, 2, (byte)vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_VREF8:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF8) != "")
                    {
                        var slow_ramp = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0x58);
                        slow_ramp = (byte)((slow_ramp & 0x2) >> 1);
                        int vol = (int)vt.DDRRef8[pos];
                        if (vol > 0)
                        {
                            // Like the IO path, but the offset is 5000 or 3000 and the half step
                            // is bit 7 of 0xE5. 85000 on the name-tested CPU with step 500 becomes
                            // 80000, then 800, which is even, so code 80 is written with the bit
                            // cleared.
                            vol = vol - (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? 5000 : 3000);
                            bool blockB4H = false;
                            vol = vol / 100;
                            var reg2 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0xE5);
                            byte val = 0;
                            if (slow_ramp == 0)
                            {
                                blockB4H = (vol % 2 == 1);
                                if (blockB4H)
                                {
                                    vol -= 5;
                                    reg2 = (byte)(reg2 | 0x80);
                                }
                                else
                                    reg2 = (byte)(reg2 & 0x7F);
                                val = (byte)(vol / 10);
                            }
                            else
                            {
                                blockB4H = (vol % 20 == 10);
                                if (blockB4H)
                                {
                                    vol -= 10;
                                    reg2 = (byte)(reg2 | 0x80);
                                }
                                else
                                    reg2 = (byte)(reg2 & 0x7F);
                                val = (byte)(vol / 20);
                            }
                            // Only bit 7 of 0xE5 is changed (masks 0x80 and 0x7F), so the IO
                            // rail's bit 6 on the same device is kept.
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0xE3, val);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0xE5, reg2);
                        }
                        else
                        {
                            var reg2 = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0xE5);
                            reg2 &= 0x7F;
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0xE3, 0);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0xE5, reg2);

                        }
                    }
                    break;
                case (int)SYSTEMINFOR.DDR_VREF9:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF9) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, 1, (byte)vt.DDRRef9ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDR_VREF10:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF10) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, 1, (byte)vt.DDRRef10ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.CORE_VOLTAGE_OFFSET:
                    // Offset values go to setVolOffset with the same plane numbers that getVol
                    // passes to getVolOffset.
                    if (SystemInfor((int)SYSTEMINFOR.CORE_VOLTAGE_OFFSET) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.RING_VOLTAGE_OFFSET) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.UNCORE_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.UNCORE_VOLTAGE_OFFSET) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.SA_VOLTAGE_OFFSET) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.IO_VOLTAGE_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.IO_VOLTAGE_OFFSET) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_VDD_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VDD_OFFSET) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Converts a list voltage to a mailbox code (command 17, sub-index 0). 120000*1024/10000 =
        /// 12288, then (12288+5)/10 = 1229, which getVCoreOffset turns back into 120000. Negative
        /// values such as the automatic -1 send 0.
        /// </summary>
        public override void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData(17, 0, pos < 0 ? 0 : (((pos * 1024 / 10000) + 5) / 10), false);
        }
        /// <summary>
        /// Same conversion as setVol1, sent with sub-index 2.
        /// </summary>
        public override void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(17, 2, Vol < 0 ? 0 : (((Vol * 1024 / 10000) + 5) / 10), false);
        }

        /// <summary>
        /// Same conversion as setVol1, sent with sub-index 1.
        /// </summary>
        public override void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData(17, 1, Vol < 0 ? 0 : (((Vol * 1024 / 10000) + 5) / 10), false);
        }
        /// <summary>
        /// Returns the label for an item, or an empty string when the item is not offered. Table
        /// building, getVol and setVol all test this for an empty string. Several labels depend on
        /// a CPU-name test, so the same SYSTEMINFOR index can mean a different rail depending on
        /// the CPU.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string Infor1 = "";
            byte result = 0;
            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_VENDER:
                    Infor1 = "Intel";
                    break;
                case (int)SYSTEMINFOR.MB_VENDER:
                    Infor1 = sMB;
                    break;
                case (int)SYSTEMINFOR.CPU_CODE_VENDER:
                    Infor1 = "Intel";
                    break;
                case (int)SYSTEMINFOR.MB_CODE_VENDER:
                    Infor1 = sMB;
                    break;
                case (int)SYSTEMINFOR.CLOCK_GEN_VENDER:
                    Infor1 = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SUPER_IO:
                    Infor1 = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:
                    // The ring ratio is hidden when the CPU object reports a locked mailbox.
                    Infor1 = this.CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    // The CPU ratio is offered only when the CPU object's BoolKsku check passes.
                    Infor1 = this.CPU.BoolKsku() ? "CPU Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.GPU_FREQUENCY:
                    // An empty label here also makes getVolDefault return -1 for GPU_RATIO.
                    Infor1 = "";
                    break;
                case (int)SYSTEMINFOR.GPU_SUPPORT:
                    Infor1 = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_STRAPS:
                    Infor1 = "Base Clock (MHz)";
                    break;
                case (int)SYSTEMINFOR.FAN_CONTROL:
                    Infor1 = "1";
                    break;
                case (int)SYSTEMINFOR.TEMP_INDEX:
                    Infor1 = "";
                    break;
                case (int)SYSTEMINFOR.VCCIN_VOLTAGE:
                    // On a CPU passing this name test, the VCCIN index carries the core voltage,
                    // and the separate CORE_VOLTAGE, RING_VOLTAGE and DRAM CH_A/B items are
                    // hidden.
                    Infor1 = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "CPU Core voltage" : "VCCIN voltage";
                    break;
                case (int)SYSTEMINFOR.CORE_VOLTAGE:
                    Infor1 = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "CPU Core voltage";
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    Infor1 = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "Ring voltage";
                    break;
                case (int)SYSTEMINFOR.IO_VOLTAGE:
                    Infor1 = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.DRAM_CHAB_VOLTAGE:
                    Infor1 = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "DRAM CH_A/B (V)";
                    break;
                case (int)SYSTEMINFOR.DRAM_CHCD_VOLTAGE:
                    Infor1 = "DRAM CH_C/D (V)";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF0:
                    Infor1 = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    Infor1 = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "DRAM VPP CH_A/B (V)";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF2:
                    Infor1 = "DRAM VPP CH_C/D (V)";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF3:
                    Infor1 = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "DRAM VREF CH_C (V)" : "DRAM VREF CH_A (V)";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF4:
                    Infor1 = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "DRAM VREF CH_D (V)" : "DRAM VREF CH_B (V)";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF5:
                    Infor1 = "";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF6:
                    // These indexes are relabelled by a name test: DRAM VREF for channels C and D
                    // on a CPU passing it, PLL voltages otherwise.
                    Infor1 = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? "DRAM VREF CH_C (V)" : "PLL voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF7:
                    Infor1 = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? "DRAM VREF CH_D (V)" : "PLL OC voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF8:
                    Infor1 = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF9:
                    Infor1 = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? "" : "ST voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF10:
                    Infor1 = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.CORE_VOLTAGE_OFFSET:
                    Infor1 = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "CPU Core voltage offset";
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE_OFFSET:
                    Infor1 = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "Ring voltage offset";
                    break;
                case (int)SYSTEMINFOR.UNCORE_VOLTAGE_OFFSET:
                    Infor1 = "";
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET:
                    // The SA_VOLTAGE_OFFSET index carries the uncore label, while
                    // UNCORE_VOLTAGE_OFFSET has an empty label, so only plane 3 is offered for it.
                    Infor1 = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "Uncore voltage offset";
                    break;
                case (int)SYSTEMINFOR.IO_VOLTAGE_OFFSET:
                    Infor1 = "";
                    break;
                case (int)SYSTEMINFOR.DRAM_VDD_OFFSET:
                    Infor1 = "";
                    break;
                case (int)SYSTEMINFOR.VCCIN_HWVOLTAGE:
                    Infor1 = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "VCCIN voltage";
                    break;
                case (int)SYSTEMINFOR.IO_HWVOLTAGE:
                    Infor1 = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.DRAM_CHAB_HWVOLTAGE:
                    Infor1 = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "DRAM CH_A/B voltage";
                    break;
                case (int)SYSTEMINFOR.DRAM_CHCD_HWVOLTAGE:
                    Infor1 = "DRAM CH_C/D voltage";
                    break;
                case (int)SYSTEMINFOR.SA_HWVOLTAGE:
                    Infor1 = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.PLL_OC_VOLTAGE:
                    // The PLL_OC_VOLTAGE index reads sensor input 10, halved in getVol, and
                    // carries the ring label.
                    Infor1 = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : "Ring voltage";
                    break;
                case (int)SYSTEMINFOR.PCH_HWVOLTAGE:
                    Infor1 = "";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN:
                    Infor1 = "";
                    break;
                case (int)SYSTEMINFOR.FAN1:
                    Infor1 = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN2:
                    Infor1 = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN3:
                    Infor1 = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN4:
                    Infor1 = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.FAN5:
                    Infor1 = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.FAN6:
                    Infor1 = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.TEMP1:
                    Infor1 = "1";
                    break;
                case (int)SYSTEMINFOR.TEMP2:
                    Infor1 = "1";
                    break;
                case (int)SYSTEMINFOR.TEMP3:
                    Infor1 = "1";
                    break;
                case (int)SYSTEMINFOR.TEMP4:
                    Infor1 = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_TABLE:
                    Infor1 = "CPU";
                    break;
                case (int)SYSTEMINFOR.SYSTEM_TABLE:
                    Infor1 = "System";
                    break;
                case (int)SYSTEMINFOR.MOS_TABLE:
                    Infor1 = "MOS";
                    break;
                case (int)SYSTEMINFOR.PCH_TABLE:
                    Infor1 = "PCH";
                    break;
                case (int)SYSTEMINFOR.PCIE1_TABLE:
                    Infor1 = "PCIE 1";
                    break;
                case (int)SYSTEMINFOR.M2_1_TABLE:
                    Infor1 = "M.2 1";
                    break;
                case (int)SYSTEMINFOR.M2_2_TABLE:
                    Infor1 = "M.2 2";
                    break;
                case (int)SYSTEMINFOR.MCH_CODE_VENDER:
                    Infor1 = "Intel";
                    break;
                case (int)SYSTEMINFOR.NET_CODE_VENDER:
                    Infor1 = "";
                    break;
                case (int)SYSTEMINFOR.HD_AUDIO_CODE:
                    Infor1 = "Realtek";
                    break;
                case (int)SYSTEMINFOR.BIOS_UPDATE:
                    result = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // The flag is taken from bit 7 of the value converted to a byte. The low seven
                    // bits are ignored.
                    int box = (result >> 7);
                    Infor1 = (box == 1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.PELRAVEL_APP_UPDATE:
                    result = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Only bit 6 is kept, so a flag value of 0x40 gives "1".
                    result &= (byte)0x40;
                    int box1 = (result >> 6);
                    Infor1 = (box1 == 1) ? "1" : "";
                    break;
            }
            return Infor1;
        }

        /// <summary>
        /// Returns the localized label for an item from application resources, following the same
        /// visibility rules as SystemInfor. FindResource throws if a key is missing. Items in the
        /// trailing grouped cases return an empty string.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string strInfo = "";
            switch (info)
            {

                case (int)SYSTEMINFOR.RING_RATIO:
                    // Hidden under the same locked-mailbox condition as in SystemInfor.
                    strInfo = this.CPU.LockMailBox() ? "" : (string)System.Windows.Application.Current.FindResource("m_Ringratio");
                    break;
                case (int)SYSTEMINFOR.VCCIN_VOLTAGE:
                    strInfo = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (string)System.Windows.Application.Current.FindResource("m_CPUCore_V") : (string)System.Windows.Application.Current.FindResource("m_VCCIN_V");
                    break;
                case (int)SYSTEMINFOR.CORE_VOLTAGE:
                    strInfo = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)System.Windows.Application.Current.FindResource("m_CPUCore_V");
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE:
                    // The RING_VOLTAGE label switches to the m_STV6_V resource on a CPU passing
                    // this name test, while SystemInfor returns an empty label for that case.
                    strInfo = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (string)System.Windows.Application.Current.FindResource("m_STV6_V") : (string)System.Windows.Application.Current.FindResource("m_Ring_V");
                    break;
                case (int)SYSTEMINFOR.IO_VOLTAGE:
                    strInfo = (string)System.Windows.Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.DRAM_CHAB_VOLTAGE:
                    strInfo = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)System.Windows.Application.Current.FindResource("m_DRAMCH_A_B_V");
                    break;
                case (int)SYSTEMINFOR.DRAM_CHCD_VOLTAGE:
                    strInfo = (string)System.Windows.Application.Current.FindResource("m_DRAMCH_C_D_V");
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    strInfo = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)System.Windows.Application.Current.FindResource("m_DRAMVPPCH_A_B_V");
                    break;
                case (int)SYSTEMINFOR.DDR_VREF2:
                    strInfo = (string)System.Windows.Application.Current.FindResource("m_DRAMVPPCH_C_D_V");
                    break;
                case (int)SYSTEMINFOR.DDR_VREF3:
                    strInfo = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (string)System.Windows.Application.Current.FindResource("m_DRAMVREF_C_V") : (string)System.Windows.Application.Current.FindResource("m_DRAMVREF_A_V");
                    break;
                case (int)SYSTEMINFOR.DDR_VREF4:
                    strInfo = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? (string)System.Windows.Application.Current.FindResource("m_DRAMVREF_D_V") : (string)System.Windows.Application.Current.FindResource("m_DRAMVREF_B_V");
                    break;
                case (int)SYSTEMINFOR.DDR_VREF5:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF6:
                    strInfo = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? (string)System.Windows.Application.Current.FindResource("m_DRAMVREF_C_V") : (string)System.Windows.Application.Current.FindResource("m_PLL_V");
                    break;
                case (int)SYSTEMINFOR.DDR_VREF7:
                    strInfo = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? (string)System.Windows.Application.Current.FindResource("m_DRAMVREF_D_V") : (string)System.Windows.Application.Current.FindResource("m_PLLOC_V");
                    break;
                case (int)SYSTEMINFOR.DDR_VREF8:
                    strInfo = (string)System.Windows.Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.DDR_VREF9:
                    strInfo = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("SkyLake") ? "" : (string)System.Windows.Application.Current.FindResource("m_ST_V");
                    break;
                case (int)SYSTEMINFOR.DDR_VREF10:
                    strInfo = (string)System.Windows.Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.CORE_VOLTAGE_OFFSET:
                    strInfo = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)System.Windows.Application.Current.FindResource("m_CPUCore_V_O");
                    break;
                case (int)SYSTEMINFOR.RING_VOLTAGE_OFFSET:
                    strInfo = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)System.Windows.Application.Current.FindResource("m_Ring_V_O");
                    break;
                case (int)SYSTEMINFOR.UNCORE_VOLTAGE_OFFSET:
                    strInfo = "";
                    break;
                case (int)SYSTEMINFOR.SA_VOLTAGE_OFFSET:
                    strInfo = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)System.Windows.Application.Current.FindResource("m_UnCore_V_O");
                    break;
                case (int)SYSTEMINFOR.IO_VOLTAGE_OFFSET:
                    strInfo = "";
                    break;
                case (int)SYSTEMINFOR.DRAM_VDD_OFFSET:
                    strInfo = "";
                    break;
                case (int)SYSTEMINFOR.VCCIN_HWVOLTAGE:
                    strInfo = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)System.Windows.Application.Current.FindResource("m_VCCIN_V");
                    break;
                case (int)SYSTEMINFOR.IO_HWVOLTAGE:
                    strInfo = (string)System.Windows.Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.DRAM_CHAB_HWVOLTAGE:
                    strInfo = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)System.Windows.Application.Current.FindResource("m_DRAMCH_A_B_V");
                    break;
                case (int)SYSTEMINFOR.DRAM_CHCD_HWVOLTAGE:
                    strInfo = (string)System.Windows.Application.Current.FindResource("m_DRAMCH_C_D_V");
                    break;
                case (int)SYSTEMINFOR.SA_HWVOLTAGE:
                    strInfo = (string)System.Windows.Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.PLL_OC_VOLTAGE:
                    strInfo = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("KabyLake") ? "" : (string)System.Windows.Application.Current.FindResource("m_Ring_V");
                    break;
                case (int)SYSTEMINFOR.PCH_HWVOLTAGE:
                    strInfo = "";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN:
                    strInfo = "";
                    break;
                case (int)SYSTEMINFOR.FAN1:
                    strInfo = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN2:
                    strInfo = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN3:
                    strInfo = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN4:
                    strInfo = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.FAN5:
                    strInfo = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.FAN6:
                    strInfo = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.CPU_TABLE:
                    strInfo = (string)System.Windows.Application.Current.FindResource("m_CPU");
                    break;
                case (int)SYSTEMINFOR.SYSTEM_TABLE:
                    strInfo = (string)System.Windows.Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.MOS_TABLE:
                    strInfo = "MOS";
                    break;
                case (int)SYSTEMINFOR.PCH_TABLE:
                    strInfo = "PCH";
                    break;
                case (int)SYSTEMINFOR.PCIE1_TABLE:
                    strInfo = "PCIE 1";
                    break;
                case (int)SYSTEMINFOR.M2_1_TABLE:
                    strInfo = "M.2 1";
                    break;
                case (int)SYSTEMINFOR.M2_2_TABLE:
                    strInfo = "M.2 2";
                    break;
                // These items have no hardware label and return an empty string.
                case (int)SYSTEMINFOR.CPU_RATIO:
                case (int)SYSTEMINFOR.CPU_STRAPS:
                case (int)SYSTEMINFOR.GPU_RATIO:
                case (int)SYSTEMINFOR.FAN_CONTROL:
                case (int)SYSTEMINFOR.TEMP_INDEX:
                    break;
                case (int)SYSTEMINFOR.TEMP1:
                case (int)SYSTEMINFOR.TEMP2:
                case (int)SYSTEMINFOR.TEMP3:
                case (int)SYSTEMINFOR.TEMP4:
                    break;
                case (int)SYSTEMINFOR.CPU_VENDER:
                case (int)SYSTEMINFOR.MB_VENDER:
                case (int)SYSTEMINFOR.CPU_CODE_VENDER:
                case (int)SYSTEMINFOR.MB_CODE_VENDER:
                case (int)SYSTEMINFOR.CLOCK_GEN_VENDER:
                case (int)SYSTEMINFOR.SUPER_IO:
                case (int)SYSTEMINFOR.MCH_CODE_VENDER:
                case (int)SYSTEMINFOR.NET_CODE_VENDER:
                case (int)SYSTEMINFOR.HD_AUDIO_CODE:
                case (int)SYSTEMINFOR.BIOS_UPDATE:
                case (int)SYSTEMINFOR.PELRAVEL_APP_UPDATE:
                    break;
            }
            return strInfo;
        }
    }
}
