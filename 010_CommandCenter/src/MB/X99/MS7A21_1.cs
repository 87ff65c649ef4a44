/*
 * Reads and writes the voltages, clocks and ratios of one X99 mainboard through the super I/O
 * chip, the CPU mailbox, MSRs, PCI configuration space, physical memory and SMBus. Each adjustable
 * setting has a list of allowed values on vt. buildTable fills these lists, and getVolCount turns
 * them into display strings. getVol turns a hardware reading into an index in the list, and setVol
 * writes the entry at a given index back to hardware. A non-empty SystemInfor label switches a
 * setting on, and building, reading and writing all test that label. Table values display as the
 * value divided by 100000, so 120000 shows as 1.2000.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommandCenter.CPU;
using CommandCenter.MB.X99;
using VersionApp;
using System.Threading.Tasks;


namespace CommandCenter.MB.X99
{
    /// <summary>
    /// Every public override here switches on an MS7A21_TABLE ID. Adding a setting therefore means
    /// adding matching cases in buildTable, getVolCount, getVol, getVolDefault, setVol,
    /// IsWarningLevel and getWarningLevel, with one list layout that all of them agree on.
    /// </summary>
    class MS7A21_1 : Mainboard 
    {
        /// <summary>
        /// Runs parallel to vt.Vol1. Entry i is the SMBus byte that setVol writes to register 0xDA
        /// of device 0x8A when Vol1 position i is chosen. It is (i / 10) + 71 in integer division,
        /// so positions 0 to 9 share 71 and position 1840 gives 255. Only buildVolTable1 fills it.
        /// </summary>
        List<int> VCCINToSMBVal = new List<int>();
        /// <summary>
        /// Calls buildTable once for each index from 0 to 27 and writes a log line for each index.
        /// </summary>
        public MS7A21_1()
            : base()
        {
            // Parallel.For may run the iterations on several threads and in any order. The log
            // lines and the buildTable calls therefore come out in no fixed sequence.
            Parallel.For(0, 28, i =>
            {
                // The cast to SYSTEMINFOR only gives the index a readable name in the log text.
                Class_LogMessage.WriteLog(String.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });
        }
        //CommandCenter use
        public override void setAutoFan(){
            // Hands fan control to hw_setnAutoFan4 on the super I/O service. setAutoFanEnd is the
            // matching call.
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }
        //CommandCenter use
        public override bool setAutoFanEnd()
        {
            // Passes back the flag from hw_SetnAutoFanEnd4 unchanged, so a failure in the service
            // reaches the caller as false.
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        #region overide
        /// <summary>
        /// Returns the cached m_CPUSensorVolt unless bHWAction is true, in which case it refreshes
        /// the cache first. Chips with more than 7 cores use a super I/O reading and fall back to
        /// the MSR. Smaller chips read the MSR directly.
        /// </summary>
        public override float getCPUSensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int count = 0;
                UInt32 retVP = 0, dwVID = 0;

                // Polls super I/O channel 0x8A until a positive reading appears, with at most 7
                // reads. Counts 0 to 6 each read once, and the read at count 6 is followed by the
                // break. If every read is zero or negative, the last such value stays in the
                // cache.
                if (m_CoreNo > 7)
                {
                    count = 0;
                    do
                    {
                        // Divides the raw channel value by 1000, so 1200 becomes 1.2.
                        m_CPUSensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x8a) / 1000;
                        if(count > 5)
                            break;
                        count++;
                    } while (m_CPUSensorVolt <= 0);

                    // Any result under 0.5 takes the MSR path, including a zero or negative value
                    // left after all the retries.
                    if (m_CPUSensorVolt < 0.5)
                    {
                        retVP = 0;
                        dwVID = 0;
                        // Only dwVID is used. Dividing it by 8192 turns 9830 into about 1.2.
                        retVP = Class_PELRAVELCommService.readMSR(0x198, ref dwVID);
                        m_CPUSensorVolt = (float)dwVID / 8192;
                    }
                }
                else
                {
                    // Chips with 7 or fewer cores never touch the super I/O here and take the MSR
                    // value alone.
                    retVP = 0;
                    dwVID = 0;
                    retVP = Class_PELRAVELCommService.readMSR(0x198, ref dwVID);
                    m_CPUSensorVolt = (float)dwVID / 8192;
                }
            }
            return m_CPUSensorVolt;
        }
        /// <summary>
        /// Uses the same pattern as the other sensor getters. Without bHWAction it returns the
        /// cache. With it, channel 0x83 is read up to 7 times until the value is positive.
        /// </summary>
        public override float get33SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int count = 0;
                do
                {
                    // Scales as reading / 1000 × 2, so 1650 gives 3.3.
                    m_33SensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x83) / 1000 * 2;
                    if (count > 5)
                        break;
                    count++;
                } while (m_33SensorVolt <= 0);
            }
            return m_33SensorVolt;
        }
        /// <summary>
        /// Same retry pattern as get33SensorVolt, on channel 0x81.
        /// </summary>
        public override float get5SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int count = 0;
                do
                {
                    // Scales as reading / 1000 × 5, so 1000 gives 5.0.
                    m_5SensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x81) / 1000 * 5;
                    if (count > 5)
                        break;
                    count++;
                } while (m_5SensorVolt <= 0);
            }
            return m_5SensorVolt;
        }
        /// <summary>
        /// Same retry pattern, on channel 0x84.
        /// </summary>
        public override float get12SensorVolt(bool bHWAction = false)
        {
            if (bHWAction)
            {
                int count = 0;
                do
                {
                    // Scales as reading / 1000 × 12, so 1000 gives 12.0.
                    m_12SensorVolt = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x84) / 1000 * 12;
                    if (count > 5)
                        break;
                    count++;
                } while (m_12SensorVolt <= 0);
            }
            return m_12SensorVolt;
        }
        /// <summary>
        /// Reads one PCI configuration dword. Bits 8 to 11 choose the formula, and bits 0 to 5 are
        /// the ratio, which also goes back to the caller through ratio. The result scales linearly
        /// with blck.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            UInt32 val = 0;
            val = Class_PELRAVELCommService.readPCICFG(0xFF, 1, 0x1E, 0x98);
            // The mask keeps four bits, so dwMode ranges from 0 to 15. Only 0 takes the first
            // formula, and every other value takes the plain product.
            UInt32 dwMode = (val & 0xF00) >> 8;
            val = val & 0x3f;
            ratio = val;
            // Mode 0 computes ((ratio × 13333) + 5) × blck / 10000. Ratio 16 with blck 100 gives
            // 2133.33, which Convert.ToUInt32 rounds to 2133. The other mode gives ratio × blck,
            // so 16 × 100 = 1600.
            if (dwMode == 0)
                val = Convert.ToUInt32((((val * 13333) + 5)* blck) / 10000.0);
            else
                val = Convert.ToUInt32((val * 10000 * blck) / 10000.0);

            // A ratio field of 0 yields 0 in both modes. The UInt32 is widened to float on return.
            return val;
        }

        /// <summary>
        /// Dispatches on an MS7A21_TABLE ID. A hardware read needs both bHWAction true and a
        /// non-empty SystemInfor label for that setting. The read stores its result in the matching
        /// m_ cache and sets pos1 to its list index. Otherwise the cached value comes back and pos1
        /// stays 0. An ID with no case returns 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            UInt32 retVP = 0, dwVID = 0;
            float Value = 0f;
            Byte btemp;
            int Temp = 0;
            int count = 0;
            // pos1 starts at 0, so a skipped hardware read reports position 0 rather than -1.
            // IndexOf inside a case sets pos1 to -1 when a reading has no entry in its list.
            pos1 = 0;
            switch (Vol)
            {
                #region 0:Read GPU Frequency
                // Reads a value from physical memory and multiplies it by half the CPU clock, or
                // by 50 when getCPUClock(true) returns 0. The factor of 100000 cancels the final
                // division, so a reading of 23 with a clock of 100 returns 1150.
                case (int)MS7A21_TABLE.GPU_VOLT:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.GPUClockSNBIB, 0) != "")
                    {
                        Temp = 0;
                        Temp = Class_PELRAVELCommService.readMemory(0xFED15949);
                        // getCPUClock(true) is called only to test for zero. The multiplier itself
                        // comes from getCPUClock(false).
                        double mul = getCPUClock(true) == 0 ? 100 : getCPUClock(false);
                        m_GPUFrequency = Temp * ((float)mul / 2) * 100000;
                    }
                    Value = m_GPUFrequency;
                    break;
                #endregion
                #region 0:Read GPU Ratio Position
                // pos1 becomes the index of the raw memory value in vt.GPURatio, or -1 if the
                // value is missing. The final division makes the return value pos1 / 100000, so
                // callers read the position from pos1.
                case (int)MS7A21_TABLE.GPURatio:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.GPUClockSNBIB, 0) != "")
                    {
                        Temp = 0;
                        Temp = Class_PELRAVELCommService.readMemory(0xFED15949);
                        pos1 = vt.GPURatio.IndexOf(Temp);
                    }
                    Value = pos1;
                    break;
                #endregion
                #region 3:Read Ring Mutilper
                // The label check uses RINGCLOCKUNLEASH, which SystemInfor leaves empty while the
                // CPU mailbox is locked, so no hardware read happens then.
                case (int)MS7A21_TABLE.RINGRATIO:
                    if ((bHWAction == true) && (SystemInfor((int)SYSTEMINFOR.RINGCLOCKUNLEASH, 0) != ""))
                    {
                        float m = getRingsetMutilper(true);
                        float temp;
                        // A multiplier of 0 or 80 is looked up as -1, the entry that getVolCount
                        // shows as Auto. Any other multiplier is looked up as it is, and a value
                        // missing from vt.RingRatio gives pos1 -1.
                        if (m == 0 || m == 80.0)
                            temp = -1;
                        else
                            temp = m;
                        pos1 = vt.RingRatio.IndexOf(temp);
                    }
                    Value = pos1;
                    break;
                #endregion
                #region 6:Offset VIDC Volt
                case (int)MS7A21_TABLE.VOL1:
                    if ((bHWAction == true) && (SystemInfor((int)SYSTEMINFOR.VIDC, 0) != ""))
                    {
                        m_Vol1 = getSVIDOffset();
                        // Snaps the getSVIDOffset reading to the vt.Vol1 entry that
                        // GetVoltageDiscount ranks first against it. OrderBy is stable, so a tie
                        // keeps the earliest entry. First throws on an empty sequence, so the list
                        // must already be built.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        // The index comes from an entry of the same list, so the check only guards
                        // the not-found case. m_Vol1 ends up as the exact table value rather than
                        // the raw reading.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    Value = m_Vol1;
                    break;
                #endregion
                #region 7:Offset CPU Core Volt
                case (int)MS7A21_TABLE.VOL2://                              CPU core
                    if ((bHWAction == true) && (SystemInfor((int)SYSTEMINFOR.VIDVCORE, 0) != ""))
                    {
                        // Same snapping as VOL1, against vt.Vol2. getVCoreOffset returns -1 when
                        // the mailbox holds 0, and vt.Vol2 keeps -1 at index 0 for that case.
                        m_Vol2 = getVCoreOffset();
                        pos1 = vt.Vol2.IndexOf(vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    Value = m_Vol2;
                    break;
                #endregion
                #region 8:Offset Ring Volt
                case (int)MS7A21_TABLE.VOL3://                              Ring
                    if ((bHWAction == true) && (SystemInfor((int)SYSTEMINFOR.VIDRing, 0) != ""))
                    {
                        // Ring reading from getRingOffset, snapped into vt.Vol3, which has the
                        // same layout as vt.Vol2.
                        m_Vol3 = getRingOffset();
                        pos1 = vt.Vol3.IndexOf(vt.Vol3.OrderBy(p => GetVoltageDiscount(m_Vol3, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    Value = m_Vol3;
                    break;
                #endregion
                #region Volt：Adjustment of Vol4 CPU VCCIO voltage
                case (int)MS7A21_TABLE.VOL4://                              VCCSA
                    if ((bHWAction == true) && (SystemInfor((int)SYSTEMINFOR.VIDVCCSA, 0) != ""))
                    {
                        // Reads register 0x03 of SMBus device 0x2A and finds the byte in
                        // Vol4ToSMBVal. The same index in vt.Vol4 gives the value, so byte 0 is
                        // index 35 and gives 105000, or 95000 with the other CPU layout. A byte
                        // with no entry leaves pos1 at -1 and m_Vol4 unchanged.
                        btemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 0x03));
                        pos1 = vt.Vol4ToSMBVal.IndexOf(btemp);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    Value = m_Vol4;
                    break;
                #endregion
                #region Volt：Adjustment of Vol5 DRAM CH A/B voltage
                case (int)MS7A21_TABLE.VOL5:
                    if ((bHWAction == true) && (SystemInfor((int)SYSTEMINFOR.VIDDRAMAB, 0) != ""))
                    {
                        // Multiplies pv3203 register 0x42 by 100 to reach table units, so 1200
                        // becomes 120000. The value is then replaced by the vt.Vol5 entry ranked
                        // first, which means IndexOf always finds it in a non-empty list.
                        m_Vol5 = pv3203.getVolReg(0x42) * 100;
                        m_Vol5 = vt.Vol5.OrderBy(p => GetVoltageDiscount(m_Vol5, p)).First();
                        pos1 = vt.Vol5.IndexOf(m_Vol5);
                    }
                    Value = m_Vol5;
                    break;
                #endregion
                #region Volt：Adjustment of Vol6 DRAM CH C/D voltage
                case (int)MS7A21_TABLE.VOL6:
                    if ((bHWAction == true) && (SystemInfor((int)SYSTEMINFOR.VIDDRAMCD, 0) != ""))
                    {
                        // Same as VOL5, using register 0x44 and vt.Vol6.
                        m_Vol6 = pv3203.getVolReg(0x44) * 100;
                        m_Vol6 = vt.Vol6.OrderBy(p => GetVoltageDiscount(m_Vol6, p)).First();
                        pos1 = vt.Vol6.IndexOf(m_Vol6);
                    }
                    Value = m_Vol6;
                    break;
                #endregion
                #region Volt：Adjustment of Ref Vol1 DDR VREF - DIMM
                case (int)MS7A21_TABLE.REFVOL1:
                    if ((bHWAction == true) && (SystemInfor((int)SYSTEMINFOR.IDIVPCHIOVS, 0) != ""))
                    {
                        // Reads device 0x24, register 0x01, mapped through DDRRefToSMBVal into
                        // DDRRef. Byte 0 sits at index 126 and gives 250000, and byte 128 has no
                        // entry.
                        btemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x01));
                        pos1 = vt.DDRRefToSMBVal.IndexOf(btemp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    Value = m_RefVol1;
                    break;
                #endregion
                #region Volt：Adjustment of Ref Vol2 DRAM VPP CH A/B voltage
                case (int)MS7A21_TABLE.REFVOL2:
                    if ((bHWAction == true) && (SystemInfor((int)SYSTEMINFOR.IDIVDRAMFORVPPAF, 0) != ""))
                    {
                        // Reads device 0x20, register 0x01. The layout matches DDRRef, so byte 254
                        // is index 0 and gives 124000.
                        btemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x01));
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(btemp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    Value = m_RefVol2;
                    break;
                #endregion
                #region Volt：Adjustment of Ref Vol3 DRAM VPP CH C/D voltage
                case (int)MS7A21_TABLE.REFVOL3:
                    if ((bHWAction == true) && (SystemInfor((int)SYSTEMINFOR.IDIVDRAMFORVPPBF, 0) != ""))
                    {
                        // Reads device 0x24, register 0x02. DDRRef3ToSMBVal runs from 96 down to 0
                        // and then from 129 up to 255, so bytes 97 to 128 give pos1 -1.
                        btemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x02));
                        pos1 = vt.DDRRef3ToSMBVal.IndexOf(btemp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef3.Count())
                            m_RefVol3 = vt.DDRRef3[pos1];
                    }
                    Value = m_RefVol3;
                    break;
                #endregion
                #region Volt：Adjustment of Ref Vol4 DRAM VREF CH C/D voltage
                case (int)MS7A21_TABLE.REFVOL4:
                    if ((bHWAction == true) && (SystemInfor((int)SYSTEMINFOR.IDIVDRAMREFBS, 0) != ""))
                    {
                        // Reads device 0x20, register 0x02, with the same layout as REFVOL3.
                        btemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x02));
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(btemp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    Value = m_RefVol4;
                    break;
                #endregion
                #region Offset Ref Vol5 Offset DIMM IOH voltage
                case (int)MS7A21_TABLE.REFVOL5:
                    if ((bHWAction == true) && (SystemInfor((int)SYSTEMINFOR.VIDDIMMQrot, 0) != ""))
                    {
                        // Snaps the getGTOffset reading into DDRRef5, which repeats the vt.Vol2
                        // layout with -1 first.
                        m_RefVol5 = getGTOffset();
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    Value = m_RefVol5;
                    break;
                #endregion
                #region Volt：Adjustment of Ref Vol6 PCH Voltage1.05
                case (int)MS7A21_TABLE.REFVOL6:
                    if ((bHWAction == true) && (SystemInfor((int)SYSTEMINFOR.IDIVPCH105, 0) != ""))
                    {
                        // Reads pv3203 register 0x46, scaled by 100 and snapped like VOL5, into
                        // DDRRef6.
                        m_RefVol6 = pv3203.getVolReg(0x46) * 100;
                        m_RefVol6 = vt.DDRRef6.OrderBy(p => GetVoltageDiscount(m_RefVol6, p)).First();
                        pos1 = vt.DDRRef6.IndexOf(m_RefVol6);
                    }
                    Value = m_RefVol6;
                    break;
                #endregion
                #region Volt：Adjustment of Ref Vol7 DRAM VIO voltage
                case (int)MS7A21_TABLE.REFVOL7:
                    if ((bHWAction == true) && (SystemInfor((int)SYSTEMINFOR.VIDDIMMVOIDIMM, 0) != ""))
                    {
                        // Reads device 0x2A, register 0x02. DDRRef7ToSMBVal holds 198 down to 129
                        // and then 0 up to 80, so byte 0 is index 70 with value 150000.
                        btemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x2a, 0x02));
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(btemp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    Value = m_RefVol7;
                    break;
                #endregion
                #region Offset Volt：Adjustment of Vol1 CPU Core Volt Offset
                case (int)MS7A21_TABLE.VOLTOFFSET1:
                    if ((bHWAction == true) && (SystemInfor((int)SYSTEMINFOR.OFFSETVOLTAGE1, 0) != ""))
                    {
                        // getVolOffset takes a domain number. VOLTOFFSET1 to 6 use 0, 2, 1, 3, 4
                        // and 5, the same numbers setVol passes to setVolOffset. IndexOf needs an
                        // exact match here, with no snapping, so an offset off the 100-step grid
                        // gives pos1 -1.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf(m_VolOffset1);
                    }
                    Value = m_VolOffset1;
                    break;
                #endregion
                #region Offset Volt：Adjustment of Vol2 Ring Volt Offset
                case (int)MS7A21_TABLE.VOLTOFFSET2:
                    if ((bHWAction == true) && (SystemInfor((int)SYSTEMINFOR.OFFSETVOLTAGE2, 0) != ""))
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf(m_VolOffset2);
                    }
                    Value = m_VolOffset2;
                    break;
                #endregion
                #region Offset Volt：Adjustment of Vol3 GT Offset Volt
                case (int)MS7A21_TABLE.VOLTOFFSET3:
                    if ((bHWAction == true) && (SystemInfor((int)SYSTEMINFOR.OFFSETVOLTAGE3, 0) != ""))
                    {
                        // VOLTOFFSET3 reads domain 1, the domain setGTVol also writes through the
                        // mailbox.
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf(m_VolOffset3);
                    }
                    Value = m_VolOffset3;
                    break;
                #endregion
                #region Offset Volt：Adjustment of Vol4 SA Offset Volt
                case (int)MS7A21_TABLE.VOLTOFFSET4:
                    if ((bHWAction == true) && (SystemInfor((int)SYSTEMINFOR.OFFSETVOLTAGE4, 0) != ""))
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf(m_VolOffset4);
                    }
                    Value = m_VolOffset4;
                    break;
                #endregion
                #region Offset Volt：Adjustment of Vol5 IOA Offset Volt
                case (int)MS7A21_TABLE.VOLTOFFSET5:
                    if ((bHWAction == true) && (SystemInfor((int)SYSTEMINFOR.OFFSETVOLTAGE5, 0) != ""))
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf(m_VolOffset5);
                    }
                    Value = m_VolOffset5;
                    break;
                #endregion
                #region Offset Volt：Adjustment of Vol6 IOD Offset Volt
                case (int)MS7A21_TABLE.VOLTOFFSET6:
                    if ((bHWAction == true) && (SystemInfor((int)SYSTEMINFOR.OFFSETVOLTAGE6, 0) != ""))
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf(m_VolOffset6);
                    }
                    Value = m_VolOffset6;
                    break;
                #endregion
                #region HWVolt：VCCIN voltage
                case (int)MS7A21_TABLE.HWVOL1:
                    if ((bHWAction == true) && (SystemInfor((int)SYSTEMINFOR.ACTIVEVOLTAGE1, 0) != ""))
                    {
                        // Takes a single read of channel 0x80 with no retry and doubles it.
                        // Multiplying by 100 and then dividing by 100000 returns a reading of 900
                        // as 1.8.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                    }
                    Value = m_HWVol1 * 100;
                    break;
                #endregion
                #region HWVolt：CPU VCCIO
                case (int)MS7A21_TABLE.HWVOL2:
                    if ((bHWAction == true) && (SystemInfor((int)SYSTEMINFOR.ACTIVEVOLTAGE2, 0) != ""))
                    {
                        // Uses the seven-read retry of the sensor getters on channel 0x86, without
                        // doubling, so 1000 comes back as 1.0.
                        count = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (count > 5)
                                break;
                            count++;
                        } while (m_HWVol2 <= 0);
                    }
                    Value = m_HWVol2 * 100;
                    break;
                #endregion
                #region HWVolt：DDR A/B voltage
                case (int)MS7A21_TABLE.HWVOL3:
                    if ((bHWAction == true) && (SystemInfor((int)SYSTEMINFOR.VIDVDIMMAB, 0) != ""))
                    {
                        count = 0;
                        do
                        {
                            // Reads channel 0x8D and doubles it with the same retry, so 600
                            // returns 1.2.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2;
                            if (count > 5)
                                break;
                            count++;
                        } while (m_HWVol3 <= 0);
                    }
                    Value = m_HWVol3 * 100;
                    break;
                #endregion
                #region HWVolt：DDR C/D voltage
                case (int)MS7A21_TABLE.HWVOL4:
                    if ((bHWAction == true) && (SystemInfor((int)SYSTEMINFOR.VIDVDIMMCD, 0) != ""))
                    {
                        count = 0;
                        do
                        {
                            // Reads channel 0x8C, doubled, with the same retry.
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c) * 2;
                            if (count > 5)
                                break;
                            count++;
                        } while (m_HWVol4 <= 0);
                    }
                    Value = m_HWVol4 * 100;
                    break;
                #endregion
                #region HWVolt：Ring Volt
                case (int)MS7A21_TABLE.HWVOL5:
                    if ((bHWAction == true) && (SystemInfor((int)SYSTEMINFOR.VIDVRING, 0) != ""))
                    {
                        count = 0;
                        do
                        { 
                            // Reads channel 0x8B unscaled, with the same retry.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b);
                            if (count > 5)
                                break;
                            count++;
                        } while (m_HWVol5 <= 0);
                    }
                    Value = m_HWVol5 * 100;
                    break;
                #endregion
                #region HWVolt：CPU SA Volt
                case (int)MS7A21_TABLE.HWVOL6:
                    if ((bHWAction == true) && (SystemInfor((int)SYSTEMINFOR.VIDVCOREIGCPCI, 0) != ""))
                    {
                        count = 0;
                        do
                        {
                            // Reads channel 0x85 unscaled, with the same retry.
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x85);
                            if (count > 5)
                                break;
                            count++;
                        } while (m_HWVol6 <= 0);
                    }
                    Value = m_HWVol6 * 100;
                    break;
                #endregion
                #region HWVolt：PCH 1.05 Volt
                case (int)MS7A21_TABLE.HWVOL7:
                    if ((bHWAction == true) && (SystemInfor((int)SYSTEMINFOR.VIDPCH105, 0) != ""))
                    {
                        count = 0;
                        do
                        {
                            // Reads input 0x0C through hw2_GetVINVoltage instead of hw_GetnVolt
                            // and doubles it.
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw2_GetVINVoltage(0xc) * 2;
                            if (count > 5)
                                break;
                            count++;
                        } while (m_HWVol7 <= 0);
                    }
                    Value = m_HWVol7 * 100;
                    break;
                #endregion
            }
            // Divides every case's Value here. Cases that store a position in Value therefore
            // return that position divided by 100000.
            return Value / 100000;
        }
        /// <summary>
        /// Returns, as a double, the list index of each setting's default, or -1 for an ID with no
        /// case or a default missing from its list. Only RINGRATIO, MULTIPLIER and GPURatio query
        /// anything. The other indexes follow from the layouts that the buildVol and buildRefVol
        /// methods produce.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double Value = -1;
            switch (Vol)
            {
                #region Read Ring Mutilper Default Position
                case (int)MS7A21_TABLE.RINGRATIO:
                    {
                        float m = 0;
                        m = getDefaultRingMutilper();
                        // 0 and 80 both map to index 0. m is cast to int before the comparison, so
                        // a fractional value such as 80.5 also counts as 80.
                        if ((int)m == 0 || (int)m == 80)
                        {
                            Value = 0;
                        }
                        else
                        {
                            Value = vt.RingRatio.IndexOf((int)m);
                        }
                        break;
                    }
                #endregion
                #region Read CPU Default Position
                case (int)MS7A21_TABLE.MULTIPLIER:
                    {
                        int maxRatio = 0;
                        int minRatio = 0;
                        // The default CPU position is the index of the maximum non-turbo ratio in
                        // vt.Multiplier, or -1 when the ratio is not in the list.
                        Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxRatio, ref minRatio);
                        Value = vt.Multiplier.IndexOf(maxRatio);
                        break;
                    }
                #endregion
                #region Read GPU Default Position
                case (int)MS7A21_TABLE.GPURatio:
                    {
                        // Without a GPU label, Value stays -1.
                        if (SystemInfor((int)SYSTEMINFOR.GPUClockSNBIB, 0) != "")
                        {
                            int Temp1 = 0;
                            // Reads a different memory address from the GPU cases of getVol and
                            // looks the value up in vt.GPURatio.
                            Temp1 = Class_PELRAVELCommService.readMemory(0xFED15998);
                            Value = Convert.ToDouble(vt.GPURatio.IndexOf(Temp1));
                        }
                    }
                    break;
                #endregion
                #region Read Vol1 CPU Default Position
                case (int)MS7A21_TABLE.VOL1: //SVID
                    // vt.Vol1 has no -1 entry, so the search is for 180000. Entries rise by 100
                    // from 120000, which puts 180000 at index 600. Indexing [0] needs a built
                    // list.
                    long minVol1 = 180000;
                    if (vt.Vol1[0] < 0)
                        minVol1 = -1;
                    Value = vt.Vol1.IndexOf(minVol1);
                    break;
                #endregion
                #region Read Vol2 CPU Default Position
                case (int)MS7A21_TABLE.VOL2: //VCORE
                    // vt.Vol2 starts with -1, so the search is for -1 and the default is index 0,
                    // the Auto entry.
                    long minVol2 = 120000;
                    if (vt.Vol2[0] < 0)
                        minVol2 = -1;
                    Value = vt.Vol2.IndexOf(minVol2);
                    break;
                #endregion
                #region Read Vol3 CPU Default Position
                case (int)MS7A21_TABLE.VOL3: //Ring
                    // Same as VOL2, giving index 0.
                    long minVol3 = 120000;
                    if (vt.Vol3[0] < 0)
                        minVol3 = -1;
                    Value = vt.Vol3.IndexOf(minVol3);
                    break;
                #endregion
                #region Read Vol4 VCCSA Default Position
                case (int)MS7A21_TABLE.VOL4: //VCCSA
                    // Vol4ToSMBVal lists 163 down to 129, which is 35 entries, before 0. SMB byte
                    // 0 is therefore index 35.
                    Value = vt.Vol4ToSMBVal.IndexOf((int)(0));
                    break;
                #endregion
                #region Read Vol5 DRAM CH_A/B Default Position
                case (int)MS7A21_TABLE.VOL5:
                    // vt.Vol5 starts at 60000 and rises by 1000, so 120000 is index 60.
                    long minVol5 = 120000;
                    if (vt.Vol5[0] < 0)
                        minVol5 = -1;
                    Value = vt.Vol5.IndexOf(minVol5);
                    break;
                #endregion
                #region Read Vol6 DRAM CH_C/D Default Position
                case (int)MS7A21_TABLE.VOL6:
                    // Same layout as Vol5, so the default is also index 60.
                    long minVol6 = 120000;
                    if (vt.Vol6[0] < 0)
                        minVol6 = -1;
                    Value = vt.Vol6.IndexOf(minVol6);
                    break;
                #endregion
                #region Read Ref Vol1 DDR VREF Default Position
                case (int)MS7A21_TABLE.REFVOL1:
                    // Byte 0 follows the 126 entries from 254 down to 129, so it is index 126.
                    Value = vt.DDRRefToSMBVal.IndexOf((int)(0));
                    break;
                #endregion
                #region Read Ref Vol2 DRAM VPP CH_A/B Default Position
                case (int)MS7A21_TABLE.REFVOL2:
                    // Same layout as DDRRef, so the default is index 126.
                    Value = vt.DDRRef2ToSMBVal.IndexOf((int)(0));
                    break;
                #endregion
                #region Read Ref Vol3 DRAM VPP CH_C/D Default Position
                case (int)MS7A21_TABLE.REFVOL3:
                    // DDRRef3ToSMBVal counts 96 down to 0, so byte 0 is index 96.
                    Value = vt.DDRRef3ToSMBVal.IndexOf((int)(0));
                    break;
                #endregion
                #region Read Ref Vol4 DRAM VREF CH_C/D Default Position
                case (int)MS7A21_TABLE.REFVOL4:
                    // Same layout as DDRRef3, so the default is index 96.
                    Value = vt.DDRRef4ToSMBVal.IndexOf((int)(0));
                    break;
                #endregion
                #region Read Ref Vol5 DIMM IOH voltage Default Position
                case (int)MS7A21_TABLE.REFVOL5:
                    // DDRRef5 starts with -1, which gives index 0. 100000 is searched for only if
                    // that first entry is not negative.
                    long minVol9 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        minVol9 = -1;
                    Value = vt.DDRRef5.IndexOf(minVol9);
                    break;
                #endregion
                #region Read Ref Vol6 PCH Voltage1.05 Default Position
                case (int)MS7A21_TABLE.REFVOL6:
                    // DDRRef6 starts at 60000 and rises by 1000, so 105000 is index 45.
                    long minVola = 105000;
                    if (vt.DDRRef6[0] < 0)
                        minVola = -1;
                    Value = vt.DDRRef6.IndexOf(minVola);
                    break;
                #endregion
                #region Read Ref Vol7 DRAM VIO voltage Default Position
                case (int)MS7A21_TABLE.REFVOL7:
                    // Byte 0 comes after the 70 entries from 198 down to 129, so it is index 70.
                    Value = vt.DDRRef7ToSMBVal.IndexOf((int)(0));
                    break;
                #endregion
                #region Offset Read Vol1 CPU Core Volt Offset Default Position
                case (int)MS7A21_TABLE.VOLTOFFSET1:
                    // All six offset IDs look up 0 in vt.VolOffset2. That list starts at 0, so
                    // each returns index 0 once it has been built.
                    Value = vt.VolOffset2.IndexOf((long)(0));
                    break;
                #endregion
                #region Offset Read Vol1 Ring Volt Offset Default Position
                case (int)MS7A21_TABLE.VOLTOFFSET2:
                    Value = vt.VolOffset2.IndexOf((long)(0));
                    break;
                #endregion
                #region Offset Read Vol1 GT Offset Volt Default Position
                case (int)MS7A21_TABLE.VOLTOFFSET3:
                    Value = vt.VolOffset2.IndexOf((long)(0));
                    break;
                #endregion
                #region Offset Read Vol1 SA Offset Volt Default Position
                case (int)MS7A21_TABLE.VOLTOFFSET4:
                    Value = vt.VolOffset2.IndexOf((long)(0));
                    break;
                #endregion
                #region Offset Read Vol1 IOA Offset Volt Default Position
                case (int)MS7A21_TABLE.VOLTOFFSET5:
                    Value = vt.VolOffset2.IndexOf((long)(0));
                    break;
                #endregion
                #region Offset Read Vol1 IOD Offset Volt Default Position
                case (int)MS7A21_TABLE.VOLTOFFSET6:
                    Value = vt.VolOffset2.IndexOf((long)(0));
                    break;
                #endregion
            }
            return Value;
        }
        /// <summary>
        /// Clears csItem and refills it with one display string per list entry, in list order, so
        /// csItem[i] describes position i. Returns the entry count. For FANTHRESHOLD and the
        /// FAN*_CTL IDs the strings come from csFanThreshold or csFanCtl, and 0 is returned.
        /// Unknown IDs leave csItem empty.
        /// </summary>
        public override int getVolCount(int Vol, ref List<String> csItem)
        {
            csItem.Clear();
            int Count = 0;
            String Item;
            switch (Vol)
            {
                #region GPU Count
                case (int)MS7A21_TABLE.GPURatio:
                    Count = vt.GPURatio.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        // String.Format without a format provider uses the current culture, so the
                        // decimal separator follows system settings.
                        Item = String.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, Item);
                    }
                    break;
                #endregion
                #region Ring Ratio Count.
                case (int)MS7A21_TABLE.RINGRATIO:
                    Count = vt.RingRatio.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        // Shows -1 as Auto. Other ratios get one decimal place.
                        if (vt.RingRatio[i] == -1) 
                            Item ="Auto";
                        else
                            Item = String.Format("{0:0.0}", vt.RingRatio[i]);
                        csItem.Insert(i, Item);
                    }                
                    break;
                #endregion
                #region CPU Ratio Count.
                case (int)MS7A21_TABLE.MULTIPLIER:
                    Count = vt.Multiplier.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        // Shows each multiplier with one decimal place, so 35 becomes 35.0.
                        Item = String.Format("{0:0.0}", vt.Multiplier[i]);

                        csItem.Insert(i, Item);
                    }
                    break;
                #endregion
                #region FSB Count
                case (int)MS7A21_TABLE.FSB:
                    Count = vt.FSB.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        // Formats each FSB entry the same way, with one decimal place.
                        Item = String.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, Item);
                    }
                    break;
                #endregion
                #region Vol1 Count
                case (int)MS7A21_TABLE.VOL1:
                    Count = vt.Vol1.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        // The text Auto has no placeholder, so String.Format ignores the voltage
                        // argument. Other entries are divided by 100000.0 and shown with four
                        // decimals, so 120000 gives 1.2000.
                        if (vt.Vol1[i] == -1)
                            Item = String.Format("Auto", (double)(vt.Vol1[i] / 100000.0));
                        else
                            Item = String.Format("{0:0.0000}", (double)(vt.Vol1[i] / 100000.0));
                        csItem.Insert(i, Item);
                    }
                    break;
                #endregion
                #region Vol2 Count
                case (int)MS7A21_TABLE.VOL2:
                    Count = vt.Vol2.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        // The -1 at position 0 of vt.Vol2 becomes the first item, Auto.
                        if (vt.Vol2[i] == -1)
                            Item = String.Format("Auto", (double)(vt.Vol2[i] / 100000.0));
                        else
                            Item = String.Format("{0:0.0000}", (double)(vt.Vol2[i] / 100000.0));

                        csItem.Insert(i, Item);
                    }
                    break;
                #endregion
                #region Vol3 Count
                case (int)MS7A21_TABLE.VOL3:
                    Count = vt.Vol3.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        if (vt.Vol3[i] == -1)
                            Item = String.Format("Auto", (double)(vt.Vol3[i] / 100000.0));
                        else
                            Item = String.Format("{0:0.0000}", (double)(vt.Vol3[i] / 100000.0));
                        csItem.Insert(i, Item);
                    }
                    break;
                #endregion
                #region Volt:Vol4 Count of CPU VCCIO voltage
                case (int)MS7A21_TABLE.VOL4:
                    Count = vt.Vol4.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        // vt.Vol4 has no -1 entry, so every item is a number, from 0.7000 (or
                        // 0.6000) upward.
                        Item = String.Format("{0:0.0000}", (double)(vt.Vol4[i] / 100000.0));
                        csItem.Insert(i, Item);
                    }
                    break;
                #endregion
                #region Volt:Vol5 Count of DRAM CH A/B voltage
                case (int)MS7A21_TABLE.VOL5:
                    Count = vt.Vol5.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        Item = String.Format("{0:0.0000}", (double)(vt.Vol5[i] / 100000.0));
                        csItem.Insert(i, Item);
                    }
                    break;
                #endregion
                #region Volt:Vol6 Count of DRAM CH C/D voltage
                case (int)MS7A21_TABLE.VOL6:
                    Count = vt.Vol6.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        Item = String.Format("{0:0.0000}", (double)(vt.Vol6[i] / 100000.0));
                        csItem.Insert(i, Item);
                    }
                    break;
                #endregion
                #region Volt:Ref Vol1 Count of DDR VREF - DIMM
                case (int)MS7A21_TABLE.REFVOL1:
                    Count = vt.DDRRef.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        Item = String.Format("{0:0.0000}", (double)(vt.DDRRef[i] / 100000.0));
                        csItem.Insert(i, Item);
                    }
                    break;
                #endregion
                #region Volt:Ref Vol2 Count of DRAM VPP CH A/B voltage
                case (int)MS7A21_TABLE.REFVOL2:
                    Count = vt.DDRRef2.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        Item = String.Format("{0:0.0000}", (double)(vt.DDRRef2[i] / 100000.0));
                        csItem.Insert(i, Item);
                    }
                    break;
                #endregion
                #region Volt:Ref Vol3 Count of DRAM VPP CH C/D voltage
                case (int)MS7A21_TABLE.REFVOL3:
                    Count = vt.DDRRef3.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        Item = String.Format("{0:0.0000}", (double)(vt.DDRRef3[i] / 100000.0));
                        csItem.Insert(i, Item);
                    }
                    break;
                #endregion
                #region Volt:Ref Vol4 Count of DRAM VREF CH C/D voltage
                case (int)MS7A21_TABLE.REFVOL4:
                    Count = vt.DDRRef4.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        Item = String.Format("{0:0.0000}", (double)(vt.DDRRef4[i] / 100000.0));
                        csItem.Insert(i, Item);
                    }
                    break;
                #endregion
                #region Volt:Ref Vol5 Count of DIMM IOH voltage
                case (int)MS7A21_TABLE.REFVOL5:
                    Count = vt.DDRRef5.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        // DDRRef5 starts with -1 like Vol2, so its first item is Auto.
                        if (vt.DDRRef5[i] == -1)
                            Item = String.Format("Auto", (double)(vt.DDRRef5[i] / 100000.0));
                        else
                            Item = String.Format("{0:0.0000}", (double)(vt.DDRRef5[i] / 100000.0));

                        csItem.Insert(i, Item);
                    }
                    break;
                #endregion
                #region Volt:Ref Vol6 Count of PCH Voltage1.05
                case (int)MS7A21_TABLE.REFVOL6:
                    Count = vt.DDRRef6.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        Item = String.Format("{0:0.0000}", (double)(vt.DDRRef6[i] / 100000.0));
                        csItem.Insert(i, Item);
                    }
                    break;
                #endregion
                #region Volt:Ref Vol7 Count of DRAM VIO voltage
                case (int)MS7A21_TABLE.REFVOL7:
                    Count = vt.DDRRef7.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        Item = String.Format("{0:0.0000}", (double)(vt.DDRRef7[i] / 100000.0));
                        csItem.Insert(i, Item);
                    }
                    break;
                #endregion
                #region Volt:Vol Offset1 Count of CPU Core Volt Offset
                case (int)MS7A21_TABLE.VOLTOFFSET1:
                    // Shows vt.VolOffset1 entries, 0.0000 to 0.9900 in steps of 0.0010.
                    Count = vt.VolOffset1.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        Item = String.Format("{0:0.0000}", (double)(vt.VolOffset1[i] / 100000.0));
                        csItem.Insert(i, Item);
                    }
                    break;
                #endregion
                #region Volt:Vol Offset2 Count of Ring Volt Offset
                case (int)MS7A21_TABLE.VOLTOFFSET2:
                    // VOLTOFFSET2 to 6 also list vt.VolOffset1, so these counts depend on that
                    // list being built.
                    Count = vt.VolOffset1.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        Item = String.Format("{0:0.0000}", (double)(vt.VolOffset1[i] / 100000.0));
                        csItem.Insert(i, Item);
                    }
                    break;
                #endregion
                #region Volt:Vol Offset3 Count of GT Offset Volt
                case (int)MS7A21_TABLE.VOLTOFFSET3:
                    Count = vt.VolOffset1.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        Item = String.Format("{0:0.0000}", (double)(vt.VolOffset1[i] / 100000.0));
                        csItem.Insert(i, Item);
                    }
                    break;
                #endregion
                #region Volt:Vol Offset4 Count of SA Offset Volt
                case (int)MS7A21_TABLE.VOLTOFFSET4:
                    Count = vt.VolOffset1.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        Item = String.Format("{0:0.0000}", (double)(vt.VolOffset1[i] / 100000.0));
                        csItem.Insert(i, Item);
                    }
                    break;
                #endregion
                #region Volt:Vol Offset5 Count of IOA Offset Volt
                case (int)MS7A21_TABLE.VOLTOFFSET5:
                    Count = vt.VolOffset1.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        Item = String.Format("{0:0.0000}", (double)(vt.VolOffset1[i] / 100000.0));
                        csItem.Insert(i, Item);
                    }
                    break;
                #endregion
                #region Volt:Vol Offset6 Count of IOD Offset Volt
                case (int)MS7A21_TABLE.VOLTOFFSET6:
                    Count = vt.VolOffset1.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        Item = String.Format("{0:0.0000}", (double)(vt.VolOffset1[i] / 100000.0));
                        csItem.Insert(i, Item);
                    }
                    break;
                #endregion
                #region Fan Threshold Count
                case (int)MS7A21_TABLE.FANTHRESHOLD:
                    // Copies each threshold string. Count is not updated, so the method returns 0
                    // for this ID.
                    for (int i = 0; i < csFanThreshold.Count(); i++)
                        csItem.Insert(i, csFanThreshold[i]);
                    break;
                #endregion
                #region FAN Control1 Count
                case (int)MS7A21_TABLE.FAN1_CTL:
                case (int)MS7A21_TABLE.FAN2_CTL:
                case (int)MS7A21_TABLE.FAN3_CTL:
                case (int)MS7A21_TABLE.FAN4_CTL:
                case (int)MS7A21_TABLE.FAN5_CTL:
                case (int)MS7A21_TABLE.FAN6_CTL:
                    // All six fan IDs share the csFanCtl strings.
                    for (int i = 0; i < csFanCtl.Count(); i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
                #endregion
            }
            return Count;
        }
        /// <summary>
        /// Reads the SVID mailbox value and converts it to Vol1 table units on a 100-unit grid.
        /// </summary>
        public override Int64 getSVIDOffset()
        {
            Int64 Value = 0;
            int offsetValue = 0;
            Class_MSICPUService.getMailBoxData((int)MAILBOXINFOR.SVID, 0, ref offsetValue);
            // Readings below 1229 become 1843, and readings above 3112 become 3112. Results
            // therefore stay between 120000 and 303900, inside the range of vt.Vol1.
            Value = offsetValue < 1229 ? 1843 : offsetValue > 3112 ? 3112 : offsetValue;
            double tmpV = Convert.ToDouble(Value) / 1024;
            // Rounds to thousandths. 1843 / 1024 = 1.7998, and × 10000, + 5, / 10 with truncation
            // gives 1800. Multiplying by 100 returns 180000, the Vol1 default.
            Value = (int)(((tmpV * 10000) + 5) / 10);
            return Value * 100;
        }
        public override Int64 getVCoreOffset()
        {
            Int64 Value = 0;
            int offsetValue = 0;
            Class_MSICPUService.getMailBoxData((int)MAILBOXINFOR.VCORE, 0, ref offsetValue);
            // The mailbox value 0 means Auto and returns -1. Other values are clamped to
            // 819..1843.
            Value = offsetValue == 0 ? -1 : offsetValue < 819 ? 819 : offsetValue > 1843 ? 1843 : offsetValue;
            if (Value >= 0)
            {
                double tmpV = Convert.ToDouble(Value) / 1024;
                // 819 / 1024 = 0.7998 gives 800 and so 80000, the lowest non-Auto entry of Vol2.
                // 1843 gives 180000.
                Value = (int)(((tmpV * 10000) + 5) / 10);
            }
            return Value >= 0 ? Value * 100 : Value;
        }
        /// <summary>
        /// Reports whether the entry at pos in a setting's list reaches its VOLTAGE_THRESHOLD upper
        /// value. For FSB it reports whether the entry lies outside 97..103. Lists are indexed
        /// directly, so pos must be in range. Unknown IDs return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool isWarning = false;
            switch (Vtype)
            {
                #region FSB
                case (int)MS7A21_TABLE.FSB:
                    // Both FSB bounds are strict, so 97 and 103 themselves raise no warning.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        isWarning = true;
                    break;
                #endregion
                #region Vol1 
                case (int)MS7A21_TABLE.VOL1:
                    // 230000 is first reached at index 1100 of vt.Vol1.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        isWarning = true;
                    break;
                #endregion
                #region Vol2
                case (int)MS7A21_TABLE.VOL2:
                    // 130000 is first reached at index 501 of vt.Vol2, counting the leading -1.
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        isWarning = true;
                    break;
                #endregion
                #region Vol3
                case (int)MS7A21_TABLE.VOL3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        isWarning = true;
                    break;
                #endregion
                #region 
                case (int)MS7A21_TABLE.VOL4:
                    // The limit depends on a substring of m_CPUName, the same test buildVolTable4
                    // uses to choose its table layout.
                    if (m_CPUName.Contains("Broadwell"))
                    {
                        if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper_B)
                            isWarning = true;
                    }
                    else
                    {
                        if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                            isWarning = true;
                    }
                    break;
                #endregion
                #region
                case (int)MS7A21_TABLE.VOL5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        isWarning = true;
                    break;
                #endregion
                #region
                case (int)MS7A21_TABLE.VOL6:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        isWarning = true;
                    break;
                #endregion
                #region
                case (int)MS7A21_TABLE.REFVOL1:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        isWarning = true;
                    break;
                #endregion
                #region
                case (int)MS7A21_TABLE.REFVOL2:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        isWarning = true;
                    break;
                #endregion
                #region
                case (int)MS7A21_TABLE.REFVOL3:
                    if (vt.DDRRef3[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        isWarning = true;
                    break;
                #endregion
                #region
                case (int)MS7A21_TABLE.REFVOL4:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        isWarning = true;
                    break;
                #endregion
                #region
                case (int)MS7A21_TABLE.REFVOL5:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        isWarning = true;
                    break;
                #endregion
                #region
                case (int)MS7A21_TABLE.REFVOL6:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        isWarning = true;
                    break;
                #endregion
                #region
                case (int)MS7A21_TABLE.REFVOL7:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        isWarning = true;
                    break;
                #endregion
                #region
                case (int)MS7A21_TABLE.VOLTOFFSET1:
                    // VOLTOFFSET1 tests vt.VolOffset2 entries. Every offset list uses the 0..99000
                    // layout, so an index means the same value in each.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        isWarning = true;
                    break;
                #endregion
                #region
                case (int)MS7A21_TABLE.VOLTOFFSET2:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        isWarning = true;
                    break;
                #endregion
                #region
                case (int)MS7A21_TABLE.VOLTOFFSET3:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        isWarning = true;
                    break;
                #endregion
                #region
                case (int)MS7A21_TABLE.VOLTOFFSET4:
                case (int)MS7A21_TABLE.VOLTOFFSET5:
                case (int)MS7A21_TABLE.VOLTOFFSET6:
                    // VOLTOFFSET4 to 6 test vt.VolOffset4 against VolOffset6_Upper, 20000, which
                    // is first reached at index 200.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset6_Upper)
                        isWarning = true;
                    break;
                #endregion
            }
            return isWarning;
        }
        /// <summary>
        /// Returns through minIndex and maxIndex the index range bounded by each setting's limits.
        /// For voltage lists minIndex is 0, and maxIndex is the index of the entry
        /// GetVoltageDiscount ranks first against the upper threshold. Unknown IDs leave both
        /// arguments unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            String str;
            int data = 0;
            int iVol1 = 0, iVol2 = 0, iVol3 = 0, iVol4 = 0, iVol5 = 0, iVol6 = 0;
            int iVRef1 = 0, iVRef2 = 0, iVRef3 = 0, iVRef4 = 0, iVRef5 = 0, iVRef6 = 0, iVRef7 = 0;
            int iVonOffset1 = 0, iVonOffset3 = 0, iVonOffset4 = 0;
            switch (Vtype)
            {
                #region
                case (int)MS7A21_TABLE.FSB:
                    // If 97 or 103 is missing, the range opens to the first or last entry.
                    minIndex = vt.FSB.IndexOf(97) > -1 ? vt.FSB.IndexOf(97) : 0;
                    maxIndex = vt.FSB.IndexOf(103) > -1 ? vt.FSB.IndexOf(103) : vt.FSB.Count - 1;
                    break;
                #endregion
                #region
                case (int)MS7A21_TABLE.VOL1:
                    str = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    iVol1 = (int)Convert.ToDouble(str);
                    // A missing entry sets maxIndex to 0 in the voltage cases, while the offset
                    // cases fall back to the last index.
                    if (vt.Vol1.IndexOf(iVol1) > -1)
                        maxIndex = vt.Vol1.IndexOf(iVol1);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                #endregion
                #region
                case (int)MS7A21_TABLE.VOL2:
                    // With the threshold 130000, maxIndex is 501.
                    iVol2 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(iVol2) > -1)
                        maxIndex = vt.Vol2.IndexOf(iVol2);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                #endregion
                #region
                case (int)MS7A21_TABLE.VOL3:
                    iVol3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(iVol3) > -1)
                        maxIndex = vt.Vol3.IndexOf(iVol3);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                #endregion
                #region
                case (int)MS7A21_TABLE.VOL4:
                    if(m_CPUName.Contains("Broadwell"))
                    { 
                        // Both layouts reach their limit at index 60. The lower-valued table
                        // reaches 120000 and the other reaches 130000, each 25 steps into its
                        // second segment.
                        iVol4 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper_B, p)).First();
                        if (vt.Vol4.IndexOf(iVol4) > -1)
                            maxIndex = vt.Vol4.IndexOf(iVol4);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    else
                    {
                        iVol4 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                        if (vt.Vol4.IndexOf(iVol4) > -1)
                            maxIndex = vt.Vol4.IndexOf(iVol4);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                #endregion
                #region
                case (int)MS7A21_TABLE.VOL5:
                    // 140000 is index 80 of vt.Vol5, since 60000 + 80 × 1000 = 140000.
                    iVol5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(iVol5) > -1)
                        maxIndex = vt.Vol5.IndexOf(iVol5);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                #endregion
                #region
                case (int)MS7A21_TABLE.VOL6:
                    // Same as VOL5, also index 80.
                    iVol6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(iVol6) > -1)
                        maxIndex = vt.Vol6.IndexOf(iVol6);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                #endregion
                #region
                case (int)MS7A21_TABLE.REFVOL1:
                    // 280000 lies 30 steps into the second DDRRef segment, which makes it index
                    // 156.
                    iVRef1 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(iVRef1) > -1)
                        maxIndex = vt.DDRRef.IndexOf(iVRef1);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                #endregion
                #region
                case (int)MS7A21_TABLE.REFVOL2:
                    iVRef2 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(iVRef2) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(iVRef2);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                #endregion
                #region
                case (int)MS7A21_TABLE.REFVOL3:
                    // 65000 is 9 half-steps past 60500 in the second segment, which makes it index
                    // 106.
                    iVRef3 = (int)vt.DDRRef3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol3_Upper, p)).First();
                    if (vt.DDRRef3.IndexOf(iVRef3) > -1)
                        maxIndex = vt.DDRRef3.IndexOf(iVRef3);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                #endregion
                #region
                case (int)MS7A21_TABLE.REFVOL4:
                    iVRef4 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(iVRef4) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(iVRef4);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                #endregion
                #region
                case (int)MS7A21_TABLE.REFVOL5:
                    // 120000 is 400 steps of 100 past 80000, plus the leading -1, which makes it
                    // index 401.
                    iVRef5 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(iVRef5) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(iVRef5);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                #endregion
                #region
                case (int)MS7A21_TABLE.REFVOL6:
                    // 130000 is 70 steps of 1000 past 60000, which makes it index 70.
                    iVRef6 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(iVRef6) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(iVRef6);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                #endregion
                #region
                case (int)MS7A21_TABLE.REFVOL7:
                    // 165000 is 15 steps into the segment that starts at index 70, which makes it
                    // index 85.
                    iVRef7 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(iVRef7) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(iVRef7);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                #endregion
                #region
                case (int)MS7A21_TABLE.VOLTOFFSET1:
                case (int)MS7A21_TABLE.VOLTOFFSET2:
                    // VOLTOFFSET1 and 2 share vt.VolOffset1 with the limit 5000, which is index
                    // 50.
                    iVonOffset1 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(iVonOffset1) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(iVonOffset1);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                #endregion
                #region
                case (int)MS7A21_TABLE.VOLTOFFSET3:
                    // 10000 is index 100 of vt.VolOffset3.
                    iVonOffset3 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(iVonOffset3) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(iVonOffset3);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                #endregion
                #region
                case (int)MS7A21_TABLE.VOLTOFFSET4:
                case (int)MS7A21_TABLE.VOLTOFFSET5:
                case (int)MS7A21_TABLE.VOLTOFFSET6:
                    // All three IDs share vt.VolOffset4, with 20000 at index 200.
                    iVonOffset4 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(iVonOffset4) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(iVonOffset4);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
                #endregion
            }

        }

        #endregion

        #region table build

        /// <summary>
        /// Appends 1841 entries. Vol1ToSMBVal gets the index, Vol1 gets the voltage, and
        /// VCCINToSMBVal gets the SMB code, all in step. The method only appends, so it must run
        /// once per list.
        /// </summary>
        private void buildVolTable1()
        {
            for (int i = 0; i <= 1840; i++)
            {
                vt.Vol1ToSMBVal.Add(i);
                // i × 184000 / 1840 equals i × 100 in long arithmetic, so i = 600 gives 180000.
                vt.Vol1.Add(120000 + Math.Abs((i) * (304000 - 120000) / (1840)));

                VCCINToSMBVal.Add((i/10) + 71);
            }
        }
        private void buildVolTable2()
        {
            Int64 iByteMax = 1300;
            Int64 iHighest = 210000;
            // Position 0 holds the Auto value -1 in both lists. Positions 1 to 1301 hold 80000 + i
            // × 100, up to 210000.
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(-1);
            for (int i = 0; i <= iByteMax; i++)   //1 to 1300
            {
                vt.Vol2ToSMBVal.Add(i);
                // 130000 / 1300 is exactly 100, so i = 500 stores 130000 at position 501.
                vt.Vol2.Add(80000 + Math.Abs((i) * (iHighest - 80000) / (iByteMax)));
            }
        }
        private void buildVolTable3()
        {
            Int64 iByteMax = 1300;
            Int64 iHighest = 210000;
            // Same layout as vt.Vol2, with -1 first and then 80000..210000.
            vt.Vol3.Add(-1);
            vt.Vol3ToSMBVal.Add(-1);
            for (int i = 0; i <= iByteMax; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(80000 + Math.Abs((i) * (iHighest - 80000) / (iByteMax)));
            }
        }
        /// <summary>
        /// Builds two segments. SMB bytes 163 down to 129 map to 70000..104000, and bytes 0 to 125
        /// map to 105000..230000, both in steps of 1000, for 161 entries. When m_CPUName contains
        /// the tested substring, every value is 10000 lower.
        /// </summary>
        private void buildVolTable4()
        {
            int Start = 163;
            int CenterButtom = 129;
            Int64 iLowestA = 70000;
            Int64 iHighest = 104000;
            int CenterTop = 0;
            int End = 125;
            Int64 iLowestB = 105000;
            Int64 iHighestB = 230000;

            if (m_CPUName.Contains("Broadwell")) 
            {
                Start = 163;
                CenterButtom = 129;
                iLowestA = 60000;
                iHighest = 94000;
                CenterTop = 0;
                End = 125;
                iLowestB = 95000;
                iHighestB = 220000;
            }

            // Both (i - Start) and (CenterButtom - Start) are negative, so the term reduces to
            // (163 - i) × 1000. Byte 140 gives 93000.
            for (int i = Start; i >= CenterButtom; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(iLowestA + Math.Abs((i - Start) * (iHighest - iLowestA) / (CenterButtom - Start)));
            }
            // Byte 125 gives 230000. Bytes 126 to 128 and those above 163 have no entry, so
            // reading one in getVol gives pos1 -1.
            for (int i = CenterTop; i <= End; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(iLowestB + Math.Abs((i - CenterTop) * (iHighestB - iLowestB) / (End - CenterTop)));
            }
        }
        /// <summary>
        /// Appends 60000, 61000 and so on up to 200000, 141 entries. The loop stops only on exact
        /// equality, so the end value must be reachable from the start in steps of 1000.
        /// </summary>
        private void buildVolTable5()
        {
            Int64 iLowest = 60000;
            Int64 iHighest = 200000;
            Int64 iPerRecord = 0;
            int i = 0;
            do
            {
                iPerRecord = iLowest + (1 * 1000 * +i);
                vt.Vol5.Add(iPerRecord);
                i++;
            } while (iPerRecord != iHighest);
        }
        /// <summary>
        /// Same 141-entry layout as vt.Vol5. setVol writes these values to pv3203 register 0x44.
        /// </summary>
        private void buildVolTable6()
        {
            Int64 iLowest = 60000;
            Int64 iHighest = 200000;
            Int64 iPerRecord = 0;
            int i = 0;
            do
            {
                iPerRecord = (iLowest + 1 * 1000 * +i);
                vt.Vol6.Add(iPerRecord);
                i++;
            } while (iPerRecord != iHighest);
        }
        private void buildVolOffsetTable1()
        {
            // Appends 991 entries from 0 to 99000 in steps of 100, with the index as the SMB
            // value. The other five offset builders repeat this layout.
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
        /// Fills the list for one MS7A21_TABLE ID. The CPU ratio lists are built only while they
        /// are empty. BuildFSBTable runs on every call. The voltage lists are built only when their
        /// SystemInfor label is non-empty, the same label the readers and setVol test before
        /// touching the list.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                #region GPU Build
                case (int)MS7A21_TABLE.GPURatio:
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                #endregion
                #region 
                case (int)MS7A21_TABLE.RINGRATIO:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                #endregion
                #region 
                case (int)MS7A21_TABLE.MULTIPLIER:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                #endregion
                #region 
                case (int)MS7A21_TABLE.FSB:
                    // There is no emptiness check here, so BuildFSBTable receives vt.FSB by ref on
                    // every call.
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                #endregion
                #region 
                case (int)MS7A21_TABLE.VOL1:
                    if (SystemInfor((int)SYSTEMINFOR.VIDC, 0) != "")
                        buildVolTable1();
                    break;
                #endregion
                #region 
                case (int)MS7A21_TABLE.VOL2:
                    if (SystemInfor((int)SYSTEMINFOR.VIDVCORE, 0) != "")
                        buildVolTable2();
                    break;
                #endregion
                #region 
                case (int)MS7A21_TABLE.VOL3:
                    if (SystemInfor((int)SYSTEMINFOR.VIDRing, 0) != "")
                        buildVolTable3();
                    break;
                #endregion
                #region 
                case (int)MS7A21_TABLE.VOL4:
                    if (SystemInfor((int)SYSTEMINFOR.VIDVCCSA, 0) != "")
                        buildVolTable4();
                    break;
                #endregion
                #region 
                case (int)MS7A21_TABLE.VOL5:
                    if (SystemInfor((int)SYSTEMINFOR.VIDDRAMAB, 0) != "")
                        buildVolTable5();
                    break;
                #endregion
                #region 
                case (int)MS7A21_TABLE.VOL6:
                    if (SystemInfor((int)SYSTEMINFOR.VIDDRAMCD, 0) != "")
                        buildVolTable6();
                    break;
                #endregion
                #region 
                case (int)MS7A21_TABLE.REFVOL1:
                    // REFVOL1 to REFVOL4 are all built under the IDIVPCHIOVS label.
                    if (SystemInfor((int)SYSTEMINFOR.IDIVPCHIOVS, 0) != "")
                        buildRefVolTable();
                    break;
                #endregion
                #region 
                case (int)MS7A21_TABLE.REFVOL2:
                    if (SystemInfor((int)SYSTEMINFOR.IDIVPCHIOVS, 0) != "")
                        buildRefVolTable2();
                    break;
                #endregion
                #region 
                case (int)MS7A21_TABLE.REFVOL3:
                    if (SystemInfor((int)SYSTEMINFOR.IDIVPCHIOVS, 0) != "")
                        buildRefVolTable3();
                    break;
                #endregion
                #region 
                case (int)MS7A21_TABLE.REFVOL4:
                    if (SystemInfor((int)SYSTEMINFOR.IDIVPCHIOVS, 0) != "")
                        buildRefVolTable4();
                    break;
                #endregion
                #region 
                case (int)MS7A21_TABLE.REFVOL5:
                    if (SystemInfor((int)SYSTEMINFOR.VIDDIMMQrot, 0) != "")
                        buildRefVolTable5();
                    break;
                #endregion
                #region 
                case (int)MS7A21_TABLE.REFVOL6:
                    if (SystemInfor((int)SYSTEMINFOR.IDIVPCH105, 0) != "")
                        buildRefVolTable6();
                    break;
                #endregion
                #region 
                case (int)MS7A21_TABLE.REFVOL7:
                    if (SystemInfor((int)SYSTEMINFOR.VIDDIMMVOIDIMM, 0) != "")
                        buildRefVolTable7();
                    break;
                #endregion
                #region 
                case (int)MS7A21_TABLE.VOLTOFFSET1:
                    if (SystemInfor((int)SYSTEMINFOR.OFFSETVOLTAGE1, 0) != "")
                        buildVolOffsetTable1();
                    break;
                #endregion
                #region 
                case (int)MS7A21_TABLE.VOLTOFFSET2:
                    if (SystemInfor((int)SYSTEMINFOR.OFFSETVOLTAGE2, 0) != "")
                        buildVolOffsetTable2();
                    break;
                #endregion
                #region 
                case (int)MS7A21_TABLE.VOLTOFFSET3:
                    if (SystemInfor((int)SYSTEMINFOR.OFFSETVOLTAGE3, 0) != "")
                        buildVolOffsetTable3();
                    break;
                #endregion
                #region 
                case (int)MS7A21_TABLE.VOLTOFFSET4:
                    if (SystemInfor((int)SYSTEMINFOR.OFFSETVOLTAGE4, 0) != "")
                        buildVolOffsetTable4();
                    break;
                #endregion
                #region 
                case (int)MS7A21_TABLE.VOLTOFFSET5:
                    if (SystemInfor((int)SYSTEMINFOR.OFFSETVOLTAGE5, 0) != "")
                        buildVolOffsetTable5();
                    break;
                #endregion
                #region 
                case (int)MS7A21_TABLE.VOLTOFFSET6:
                    if (SystemInfor((int)SYSTEMINFOR.OFFSETVOLTAGE6, 0) != "")
                        buildVolOffsetTable6();
                    break;
                #endregion
                #region 
                case (int)MS7A21_TABLE.FANTHRESHOLD:
                    String cs;
                    // Adds 50 strings, from 100 rpm to 5000 rpm in steps of 100 rpm.
                    for (int i = 1; i <= 50; i++)
                    {
                        cs = ((i * 100) + " rpm");
                        csFanThreshold.Add(cs);
                    }
                    break;
                #endregion
                #region 
                case (int)MS7A21_TABLE.FAN1_CTL:
                case (int)MS7A21_TABLE.FAN2_CTL:
                    // Appends four duty strings, highest first. FAN1_CTL and FAN2_CTL share this
                    // case, and both append to csFanCtl.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                #endregion
            }
        }
        /// <summary>
        /// Bytes 254 down to 129 give 124000..249000, and bytes 0 to 127 give 250000..377000, all
        /// in steps of 1000, for 254 entries. Bytes 128 and 255 have no entry.
        /// </summary>
        private void buildRefVolTable()
        {
            int i = 254;
            for (; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                // (i - 254) × 125000 / -125 reduces to (254 - i) × 1000, so byte 200 gives 178000.
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * (249000 -124000) / (-125)));
            }
            i = 0;
            for (; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs((i)* (377000 -250000) / (127)));
            }
        }
        /// <summary>
        /// Same layout and values as DDRRef. setVol writes these bytes to device 0x20, register
        /// 0x01.
        /// </summary>
        private void buildRefVolTable2()
        {
            int i = 254;
            for (; i >= 129; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i);
                vt.DDRRef2.Add(124000 + Math.Abs((i - 254) * (249000 - 124000) / (-125)));
            }
            i = 0;
            for (; i <= 127; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i);
                vt.DDRRef2.Add(250000 + Math.Abs((i ) * (377000 - 250000) / (127)));
            }
        }
        /// <summary>
        /// Bytes 96 down to 0 give 12000..60000, and bytes 129 to 255 give 60500..123500, in steps
        /// of 500. Bytes 97 to 128 are absent.
        /// </summary>
        private void buildRefVolTable3()
        {
            Int64 iIncr = 500;

            int i = 96;
            for (; i >= 0; i--)
            {
                vt.DDRRef3ToSMBVal.Add((byte)i);
                vt.DDRRef3.Add(12000 + (96 - i) * iIncr);
            }
            i = 129;
            for (; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add((byte)i);
                vt.DDRRef3.Add(60500 + (i - 129) * iIncr);
            }
        }
        /// <summary>
        /// Same layout as DDRRef3. setVol writes these bytes to device 0x20, register 0x02.
        /// </summary>
        private void buildRefVolTable4()
        {
            Int64 iIncr = 500;

            int i = 96;
            for (; i >= 0; i--)
            {
                vt.DDRRef4ToSMBVal.Add((byte)i);
                vt.DDRRef4.Add(12000 + (96 - i) * iIncr);
            }
            i = 129;
            for (; i <= 255; i++)
            {
                vt.DDRRef4ToSMBVal.Add((byte)i);
                vt.DDRRef4.Add(60500 + (i - 129) * iIncr);
            }
        }
        /// <summary>
        /// Same layout as vt.Vol2, with -1 first and then 80000..210000 in steps of 100.
        /// </summary>
        private void buildRefVolTable5()
        {
            Int64 iByteMax = 1300;
            Int64 iHighest = 210000;
            vt.DDRRef5.Add(-1);
            vt.DDRRef5ToSMBVal.Add(-1);
            for (int i = 0; i <= iByteMax; i++) 
            {
                vt.DDRRef5ToSMBVal.Add(i);
                vt.DDRRef5.Add(80000 + Math.Abs((i -0) * (iHighest - 80000) / (iByteMax - 0)));
            }
        }
        /// <summary>
        /// Builds 60000 to 240000 in steps of 1000, 181 entries. setVol writes them to pv3203
        /// register 0x46 as value / 100.
        /// </summary>
        private void buildRefVolTable6()
        {
            Int64 iIncr = 1000;
            // C# has no octal literals, so 060000 is sixty thousand.
            Int64 iLowest = 060000;
            Int64 iHighest = 240000;
            Int64 iPerRecord = 0;
            int i = 0;
            do
            {
                iPerRecord = (iLowest + 1 * iIncr * +i);
                vt.DDRRef6.Add(iPerRecord);
                i++;
            } while (iPerRecord != iHighest);
        }
        /// <summary>
        /// Bytes 198 down to 129 give 80000..149000, and bytes 0 to 80 give 150000..230000, in
        /// steps of 1000, for 151 entries.
        /// </summary>
        private void buildRefVolTable7()
        {
            int i = 198;
            for (; i >= 129; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                // (i - 198) × 69000 / -69 reduces to (198 - i) × 1000, so byte 150 gives 128000.
                vt.DDRRef7.Add(80000 + Math.Abs((i - 198) * (149000 - 80000) / (-69)));
            }
            i = 0;
            for (; i <= 80; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(150000 + Math.Abs((i)* (230000 - 150000) / (80)));
            }
        }
        #endregion

        #region setVol       
        /// <summary>
        /// Writes the list entry at pos for the given ID, but only when its SystemInfor label is
        /// non-empty. pos indexes the lists directly, so it must be a valid position, such as one
        /// from getVolCount or getVol.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                #region set Ring
                case (int)MS7A21_TABLE.RINGRATIO:
                    if (SystemInfor((int)SYSTEMINFOR.RINGCLOCKUNLEASH, 0) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                #endregion
                #region Volt set Vol1 SVID Offset Volt
                case (int)MS7A21_TABLE.VOL1:
                    if (SystemInfor((int)SYSTEMINFOR.VIDC, 0) != "")
                    {
                        // Sets the value through setSVIDVol. Then it writes three registers of
                        // SMBus device 0x8A: 0x21 to 0xD4, 0x03 to 0xD6, and finally the
                        // VCCINToSMBVal code to 0xDA. Position 600 (180000) sends 131.
                        setSVIDVol((int)vt.Vol1[pos]);
                        Class_MSISMBService.ByteWrite(0x8a, 0xd4, 0x21);
                        Class_MSISMBService.ByteWrite(0x8a, 0xd6, 0x03);
                        Class_MSISMBService.ByteWrite(0x8a, 0xda, VCCINToSMBVal[pos]);
                    }
                    break;
                #endregion
                #region Volt set Vol2 CPU Volt Offset
                case (int)MS7A21_TABLE.VOL2:
                    if (SystemInfor((int)SYSTEMINFOR.VIDVCORE, 0) != "")
                        setVol1((int)vt.Vol2[pos]);
                    break;
                #endregion
                #region Volt set Vol3 Ring Volt Offset
                case (int)MS7A21_TABLE.VOL3:
                    if (SystemInfor((int)SYSTEMINFOR.VIDRing, 0) != "")
                        setRingVol((int)vt.Vol3[pos]);
                    break;
                #endregion
                #region Volt：Adjustment of Vol4 CPU VCCIO voltage
                case (int)MS7A21_TABLE.VOL4:
                    if (SystemInfor((int)SYSTEMINFOR.VIDVCCSA, 0) != "")
                    {
                        // Writes the SMB byte paired with pos, the reverse of the VOL4 lookup in
                        // getVol.
                        Class_MSISMBService.ByteWrite(0x2a, 0x03, vt.Vol4ToSMBVal[pos]);
                    }
                    break;
                #endregion
                #region Volt：Adjustment of Vol5 DRAM CH A/B voltage
                case (int)MS7A21_TABLE.VOL5:
                    if (SystemInfor((int)SYSTEMINFOR.VIDDRAMAB, 0) != "")
                    {
                        // Reads the current position from hardware first, then moves toward pos by
                        // at most 5 positions per write, writing every step. From 60 to 72 it
                        // writes 65, 70 and 72, and from 72 to 60 it writes 67, 62 and 60.
                        int temp = 0;
                        getVol((int)MS7A21_TABLE.VOL5, ref temp, true);
                        if (pos >= temp)
                        {
                            while (true)
                            {
                                temp = pos > temp + 5 ? temp + 5 : pos;
                                // Register 0x42 takes the table value / 100, so 132000 becomes
                                // 1320. This reverses the × 100 in getVol.
                                pv3203.setVolReg(0x42, (int)vt.Vol5[temp] / 100);
                                if (pos == temp) break;                                
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                temp = pos < temp - 5 ? temp - 5 : pos;
                                pv3203.setVolReg(0x42, (int)vt.Vol5[temp] / 100);
                                if (pos == temp) break;
                            }
                            
                        }
                    }
                    break;
                #endregion
                #region Volt：Adjustment of Vol6 DRAM CH C/D voltage
                case (int)MS7A21_TABLE.VOL6:
                    if (SystemInfor((int)SYSTEMINFOR.VIDDRAMCD, 0) != "")
                    {
                        int temp = 0;
                        // Same stepped walk as VOL5, on register 0x44 with vt.Vol6.
                        getVol((int)MS7A21_TABLE.VOL6, ref temp, true);
                        if (pos >= temp)
                        {
                            while (true)
                            {
                                temp = pos > temp + 5 ? temp + 5 : pos;
                                pv3203.setVolReg(0x44, (int)vt.Vol6[temp] / 100);
                                if (pos == temp) break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                temp = pos < temp - 5 ? temp - 5 : pos;
                                pv3203.setVolReg(0x44, (int)vt.Vol6[temp] / 100);
                                if (pos == temp) break;
                            }
                        }
                    }
                    break;
                #endregion
                #region Volt：Adjustment of Ref Vol1 DDR VREF - DIMM
                case (int)MS7A21_TABLE.REFVOL1:
                    if (SystemInfor((int)SYSTEMINFOR.IDIVPCHIOVS, 0) != "")
                    {
                        // Each SMB case writes the byte paired with pos, so a later getVol on the
                        // same register maps it back to pos.
                        Class_MSISMBService.ByteWrite(0x24, 0x01, vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                #endregion
                #region Volt：Adjustment of Ref Vol2 DRAM VPP CH A/B voltage
                case (int)MS7A21_TABLE.REFVOL2:
                    if (SystemInfor((int)SYSTEMINFOR.IDIVDRAMFORVPPAF, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x20, 0x01, vt.DDRRef2ToSMBVal[pos]);
                    }
                    break;
                #endregion
                #region Volt：Adjustment of Ref Vol3 DRAM VPP CH C/D voltage
                case (int)MS7A21_TABLE.REFVOL3:
                    if (SystemInfor((int)SYSTEMINFOR.IDIVDRAMFORVPPBF, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x24, 0x02, vt.DDRRef3ToSMBVal[pos]);
                    }
                    break;
                #endregion
                #region Volt：Adjustment of Ref Vol4 DRAM VREF CH C/D voltage
                case (int)MS7A21_TABLE.REFVOL4:
                    if (SystemInfor((int)SYSTEMINFOR.IDIVDRAMREFBS, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x20, 0x02, vt.DDRRef4ToSMBVal[pos]);
                    }
                    break;
                #endregion
                #region Offset Ref Vol5 Offset DIMM IOH voltage
                case (int)MS7A21_TABLE.REFVOL5:
                    if (SystemInfor((int)SYSTEMINFOR.VIDDIMMQrot, 0) != "")
                        setGTVol((int)vt.DDRRef5[pos]);
                    break;
                #endregion
                #region Volt：Adjustment of Ref Vol6 PCH Voltage1.05
                case (int)MS7A21_TABLE.REFVOL6:
                    if (SystemInfor((int)SYSTEMINFOR.IDIVPCH105, 0) != "")
                    {
                        // Writes in a single step, unlike the walks for VOL5 and VOL6.
                        pv3203.setVolReg(0x46, (int)vt.DDRRef6[pos] / 100);
                    }
                    break;
                #endregion
                #region Volt：Adjustment of Ref Vol7 DRAM VIO voltage
                case (int)MS7A21_TABLE.REFVOL7:
                    if (SystemInfor((int)SYSTEMINFOR.VIDDIMMVOIDIMM, 0) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x2a, 0x02, vt.DDRRef7ToSMBVal[pos]);
                    }
                    break;
                #endregion
                #region Volt set Vol1 CPU Volt Offset
                case (int)MS7A21_TABLE.VOLTOFFSET1:
                    if (SystemInfor((int)SYSTEMINFOR.OFFSETVOLTAGE1, 0) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                #endregion
                #region Volt set Vol1 Ring Volt Offset
                case (int)MS7A21_TABLE.VOLTOFFSET2:
                    if (SystemInfor((int)SYSTEMINFOR.OFFSETVOLTAGE2, 0) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                #endregion
                #region GT Offset Volt Offset Volt
                case (int)MS7A21_TABLE.VOLTOFFSET3:
                    if (SystemInfor((int)SYSTEMINFOR.OFFSETVOLTAGE3, 0) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                #endregion
                #region Volt set Vol1 SA Offset Volt
                case (int)MS7A21_TABLE.VOLTOFFSET4:
                    if (SystemInfor((int)SYSTEMINFOR.OFFSETVOLTAGE4, 0) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                #endregion
                #region Volt set Vol1 IOA Offset Volt
                case (int)MS7A21_TABLE.VOLTOFFSET5:
                    if (SystemInfor((int)SYSTEMINFOR.OFFSETVOLTAGE5, 0) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                #endregion
                #region Volt set Vol1 IOD Offset Volt
                case (int)MS7A21_TABLE.VOLTOFFSET6:
                    if (SystemInfor((int)SYSTEMINFOR.OFFSETVOLTAGE6, 0) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
                #endregion
            }
        }
        /// <summary>
        /// Converts a table value to mailbox units in integer arithmetic. 120000 × 1024 / 10000 =
        /// 12288, and + 5 then / 10 gives 1229, which getVCoreOffset turns back into 120000.
        /// Negative input writes 0, the mailbox value getVCoreOffset reports as Auto.
        /// </summary>
        public override void setVol1(int pos)
        {
            Class_MSICPUService.setMailBoxData((int)MAILBOXINFOR.VCORE, 0, pos < 0 ? 0 : ((pos * 1024 / 10000) + 5) / 10);
        }
        /// <summary>
        /// Same conversion, at index 2 under the VCORE mailbox ID.
        /// </summary>
        public override void setRingVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData((int)MAILBOXINFOR.VCORE, 2, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10);
        }
        /// <summary>
        /// Same conversion, at index 1. setVol uses it for REFVOL5.
        /// </summary>
        public override void setGTVol(int Vol)
        {
            Class_MSICPUService.setMailBoxData((int)MAILBOXINFOR.VCORE, 1, Vol < 0 ? 0 : (Vol * 1024 / 10000 + 5) / 10);
        }
        /// <summary>
        /// Returns a label or flag string for each SYSTEMINFOR ID. An empty string switches the
        /// feature off, and that is the test every gate in this class makes. index is not read, and
        /// IDs with no case return an empty string.
        /// </summary>
        public override String SystemInfor(Int32 info, Int32 index = 0)
        {
            String str = "";
            Byte btemp;
            switch (info)
            {
                case (int)SYSTEMINFOR.MANUFACTURE_CPU:
                    str = "Intel";
                    break;
                case (int)SYSTEMINFOR.MANUFACTURE_MB:
                    str = sMB;
                    break;
                case (int)SYSTEMINFOR.CLOCKGEN_VENDOR:
                    str = "Intel";
                    break;
                case (int)SYSTEMINFOR.MOTHERBOARD_MODEL:
                    str = sMB;
                    break;
                case (int)SYSTEMINFOR.INNERGT_VENDOR:
                    str = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.INNERGT_DEVICE:
                    str = "NCT6792D";
                    break;
                case (int)SYSTEMINFOR.RINGCLOCKUNLEASH:
                    // Empty while LockMailBox returns true. Otherwise the label is Ring Ratio only
                    // when the last vt.Multiplier entry equals 80.0f, so the list must be built
                    // first.
                    str = this.CPU.LockMailBox() ? "" : vt.Multiplier[vt.Multiplier.Count - 1].Equals((float)80.0) ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.CORECLOCKUNLEASH:
                    // CPU Ratio is offered with 8 or fewer cores, or when BoolKsku returns true.
                    str = (((m_CoreNo <= 8) || this.CPU.BoolKsku()) ? "CPU Ratio" : "");
                    break;
                case (int)SYSTEMINFOR.GPUCOUNTER:
                    str = "";
                    break;
                case (int)SYSTEMINFOR.OVERCLOCKINGMB:
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.CPUPLLOVERVOLT:
                    str = "Base Clock (MHz)";
                    break;
                case (int)SYSTEMINFOR.XMPPROFILE:
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.AGpCLOCK:
                    str = "";
                    break;
                case (int)SYSTEMINFOR.VIDC:
                    str = "VCCIN voltage";
                    break;
                case (int)SYSTEMINFOR.VIDVCORE:
                    str = "CPU Core voltage";
                    break;
                case (int)SYSTEMINFOR.VIDRing:
                    str = "Ring voltage";
                    break;
                case (int)SYSTEMINFOR.VIDVCCSA:
                    str = "CPU VCCIO voltage";
                    break;
                case (int)SYSTEMINFOR.VIDDRAMAB:
                    str = "DRAM CH_A/B (V)";
                    break;
                case (int)SYSTEMINFOR.VIDDRAMCD:
                    str = "DRAM CH_C/D (V)";
                    break;
                case (int)SYSTEMINFOR.VIDDRAMREF:
                    str = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.IDIVPCHIOVS:
                    str = "DRAM VPP CH_A/B (V)";
                    break;
                case (int)SYSTEMINFOR.IDIVDRAMFORVPPAF:
                    str = "DRAM VPP CH_C/D (V)";
                    break;
                case (int)SYSTEMINFOR.IDIVDRAMFORVPPBF:
                    str = "DRAM VREF CH_A/B (V)";
                    break;
                case (int)SYSTEMINFOR.IDIVDRAMREFBS:
                    str = "DRAM VREF CH_C/D (V)";
                    break;
                case (int)SYSTEMINFOR.VIDDIMMQrot:
                    str = "";
                    break;
                case (int)SYSTEMINFOR.IDIVPCH105:
                    str = "PCH 1.05 voltage";
                    break;
                case (int)SYSTEMINFOR.VIDDIMMVOIDIMM:
                    str = "PCH 1.5 voltage";
                    break;
                case (int)SYSTEMINFOR.OFFSETVOLTAGE1:
                    str = "CPU Core voltage offset";
                    break;
                case (int)SYSTEMINFOR.OFFSETVOLTAGE2:
                    str = "Ring voltage offset";
                    break;
                case (int)SYSTEMINFOR.OFFSETVOLTAGE3:
                    str = "";
                    break;
                case (int)SYSTEMINFOR.OFFSETVOLTAGE4:
                    str = "SA voltage offset";
                    break;
                case (int)SYSTEMINFOR.OFFSETVOLTAGE5:
                    // Depends on the same m_CPUName substring test as the VOL4 tables.
                    str = m_CPUName.Contains("Broadwell") ? "IO Analog voltage offset" : "";
                    break;
                case (int)SYSTEMINFOR.OFFSETVOLTAGE6:
                    str = "";
                    break;
                case (int)SYSTEMINFOR.ACTIVEVOLTAGE1:
                    str = "VCCIN voltage";
                    break;
                case (int)SYSTEMINFOR.ACTIVEVOLTAGE2:
                    str = "CPU VCCIO voltage";
                    break;
                case (int)SYSTEMINFOR.VIDVDIMMAB:
                    str = "DRAM CH_A/B voltage";
                    break;
                case (int)SYSTEMINFOR.VIDVDIMMCD:
                    str = "DRAM CH_C/D voltage";
                    break;
                case (int)SYSTEMINFOR.VIDVRING:
                    str = "Ring voltage";
                    break;
                case (int)SYSTEMINFOR.VIDVCOREIGCPCI:
                    str = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.VIDPCH105:
                    str = "PCH 1.05 voltage";
                    break;
                case (int)SYSTEMINFOR.SYSTEM1FANSPEED:
                    str = "";
                    break;
                case (int)SYSTEMINFOR.FAN1:
                    str = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN2:
                    str = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN3:
                    str = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN4:
                    str = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.FAN5:
                    str = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.FAN6:
                    str = "OPT fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN7:
                    str = "OPT fan 2";
                    break;
                case (int)SYSTEMINFOR.TMPIN0:
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.TMPIN1:
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.TMPIN2:
                    str = "1";
                    break;
                case (int)SYSTEMINFOR.TMPIN4:
                    str = "CPU";
                    break;
                case (int)SYSTEMINFOR.TMPIN5:
                    str = "System";
                    break;
                case (int)SYSTEMINFOR.VDIMMQCode:
                    str = "";
                    break;
                case (int)SYSTEMINFOR.AFLAGCG:
                    str = "Intel";
                    break;
                case (int)SYSTEMINFOR.AFLAGRT:
                    str = "Realtek";
                    break;
                case (int)SYSTEMINFOR.AFLAGFN2:
                    Byte bBIOS = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Tests bit 7 of the get_NewBios byte. With that bit clear the result is an
                    // empty string.
                    str = ((bBIOS >> 7) == 1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.AFLAGFN4:
                    Byte btNewFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());

                    // Masking with 0x40 and shifting by 6 leaves 0 or 1, so only bit 6 of
                    // get_NewFlag decides the flag.
                    btemp = btNewFlag; // bit 6 
                    btemp &= 0x40;
                    str = ((btemp >> 6) == 1) ? "1" : "";
                    break;
            }
            return str;
        }

        #endregion

        /// <summary>
        /// Names SMBus device and register pairs. The numbers match the literals used in getVol and
        /// setVol, such as 0x2A/0x03 for VOL4 and 0x24/0x01 for REFVOL1. VOL2, VOL3 and REFVOL5,
        /// the rails setVol drives through the mailbox, hold 0xFF.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x8A,
            VOL1_PORT = 0xDA,
            VOL2_SLV = 0xFF,
            VOL2_PORT = 0xFF,
            VOL3_SLV = 0xFF,
            VOL3_PORT = 0xFF,
            VOL4_SLV = 0x2A,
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
            REFVOL5_SLV = 0xFF,
            REFVOL5_PORT = 0xFF,
            REFVOL6_SLV = 0x46,
            REFVOL6_PORT = 0x01,
            REFVOL7_SLV = 0x2A,
            REFVOL7_PORT = 0x02,
            CPU_PHASE = 0x8A,
            POWER_METER = 0xB4,
            POWERGEN = 0x00,
            HW_MONITOR2 = 92,
            HW_MONITOR3 = 90,
        }
        /// <summary>
        /// Limits in the same units as the lists they are compared with, and the FSB pair bounds
        /// vt.FSB entries. IsWarningLevel and getWarningLevel read the Upper members and FSB_Lower.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
        {
            FSB_Upper = 103,
            FSB_Lower = 97,
            Vol1_Upper = 230000,
            Vol1_Lower = 0,
            Vol2_Upper = 130000,
            Vol2_Lower = 0,
            Vol3_Upper = 120000,
            Vol3_Lower = 0,
            Vol4_Upper = 130000,
            Vol4_Upper_B = 120000,
            Vol4_Lower = 0,
            Vol5_Upper = 140000,
            Vol5_Lower = 0,
            Vol6_Upper = 140000,
            Vol6_Lower = 0,
            RefVol_Upper = 280000,
            RefVol_Lower = 0,
            RefVol2_Upper = 280000,
            RefVol2_Lower = 0,
            RefVol3_Upper = 65000,
            RefVol3_Lower = 0,
            RefVol4_Upper = 65000,
            RefVol4_Lower = 0,
            RefVol5_Upper = 120000,
            RefVol5_Lower = 0,
            RefVol6_Upper = 130000,
            RefVol6_Lower = 0,
            RefVol7_Upper = 165000,
            RefVol7_Lower = 0,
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
        /// IDs passed to getMailBoxData and setMailBoxData. VCORE follows SVID, so it equals SVID +
        /// 1.
        /// </summary>
        public enum MAILBOXINFOR
        {
            SVID = 19200000,
            VCORE
        }
        /// <summary>
        /// Setting IDs run consecutively from FANTHRESHOLD, so inserting a member shifts every
        /// later value used as a switch key across the class.
        /// </summary>
        public enum MS7A21_TABLE
        {
            FANTHRESHOLD = 19100000,
            FAN1_CTL,
            FAN2_CTL,
            FAN3_CTL,
            FAN4_CTL,
            FAN5_CTL,
            FAN6_CTL,
            FSB,
            VOL1,
            VOL2,
            VOL3,
            VOL4,
            VOL5,
            VOL6,
            REFVOL1,
            REFVOL2,
            REFVOL3,
            REFVOL4,
            REFVOL5,
            REFVOL6,
            REFVOL7,
            VOLTOFFSET1,
            VOLTOFFSET2,
            VOLTOFFSET3,
            VOLTOFFSET4,
            VOLTOFFSET5,
            VOLTOFFSET6,
            GPURatio,
            RINGRATIO,
            MULTIPLIER,
            GPU_VOLT,
            HWVOL1,
            HWVOL2,
            HWVOL3,
            HWVOL4,
            HWVOL5,
            HWVOL6,
            HWVOL7
        }
    }
}
