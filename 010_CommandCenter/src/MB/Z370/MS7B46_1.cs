/*
 * Describes one mainboard model for the tuning tool: each SYSTEMINFOR item gets a list of
 * selectable values, the current setting is read from hardware, and a chosen one is written back.
 * The constructor fills those lists through buildTable before anything else runs. getVol, setVol,
 * getVolDefault and the two warning methods then all work on positions into the lists rather than
 * on raw values. Most lists come in pairs on the inherited vt object: a value list, scaled so that
 * getVol turns 100000 into 1.0, and a code list holding, at the same position, the byte read from
 * or written to a bus device. SystemInfor returning an empty string marks an item as unsupported,
 * and that single test gates table building, reads and writes alike.
 */
namespace CommandCenter.MB.Z370
{
    using CommandCenter.UPI;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;

    /// <summary>
    /// Keeps the last value read for each item in inherited m_* fields, so getVol without bHWAction
    /// returns that cached value instead of touching hardware; only fdramfreq is declared here.
    /// </summary>
    internal class MS7B46_1 : Mainboard
    {
        /// <summary>
        /// Frequency figure cached once by the constructor; getVolDefault compares it with 2300 to
        /// choose higher default positions for SYSTEM_AGENT and IO_VOLTAGE.
        /// </summary>
        private float fdramfreq = 0f;

        /// <summary>
        /// Sets up the INI reader, fills the value tables in parallel, then creates up9506 and
        /// caches fdramfreq, in that order.
        /// </summary>
        public MS7B46_1()
        {
            Action<int> buildAction = null;

            // Settings file that getVol consults for a saved ring ratio (section VOL, key Ring)
            // before falling back to the BIOS value.
            read_INI = new CommandCenter.Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            if (buildAction == null)
                buildAction = i =>
                {
                    Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", (SYSTEMINFOR)i).ToString(), false);
                    buildTable(i);
                };

            // Runs buildTable for every index 0 through 31 on thread-pool threads; items whose
            // SYSTEMINFOR value lies outside that range get no table here. Parallel.For returns
            // only after all iterations end, so the tables are complete before up9506 is created.
            // Any exception from an iteration comes back wrapped in an AggregateException and
            // stops the constructor.
            Parallel.For(0, 32, buildAction);
            // Created only after the tables exist; getVol and setVol use it for CPU_CORE and
            // VccGT_VREF, always passing 0x8A, the value of VOL1_SLV and REFVOL5_SLV.
            up9506 = new CommandCenter.UPI.uP9506(Class_MSISMBService);
            double d = 0.0;
            // Computed from the CPU clock once, at construction; a later clock change does not
            // update fdramfreq.
            fdramfreq = GetDRAMFrequency(ref d, getCPUClock(true));
        }

        /// <summary>
        /// Slave address and register pairs for the bus devices; the literal pairs passed to
        /// ByteRead and ByteWrite in getVol and setVol match these entries, for example
        /// SYSTEM_AGENT uses 0x20 and 0x01, the VOL2 pair. Several members share a value (VOL2_SLV,
        /// VOL3_SLV and REFVOL8_SLV are all 0x20), which C# allows, so a number converted back to
        /// this enum cannot tell them apart.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x8A,
            /// <summary>
            /// VOL1 and REFVOL5 carry 0xFF as port; those two items go through up9506 with 0x8A
            /// instead of a register read.
            /// </summary>
            VOL1_PORT = 0xFF,

            VOL2_SLV = 0x20,
            VOL2_PORT = 0x01,

            VOL3_SLV = 0x20,
            VOL3_PORT = 0x02,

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

            REFVOL5_SLV = 0x8A,
            REFVOL5_PORT = 0xFF,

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
        /// Limits in the same units as the value tables. IsWarningLevel flags a position whose
        /// table value is at or above the Upper entry, and getWarningLevel turns the Upper entry
        /// into a position; of the Lower entries, only FSB_Lower is compared anywhere.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
        {
            /// <summary>
            /// Base-frequency limits are raw FSB table values, not scaled: IsWarningLevel flags
            /// anything above 103 or below 97.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,

            /// <summary>
            /// With getVol's scaling, 136000 corresponds to a returned 1.36; a Vol1 position
            /// holding 136000 or more is a warning.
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

            /// <summary>
            /// Applies to the DDRRef table, whose values span 124000 to 377000, so 281000 sits in
            /// its upper run.
            /// </summary>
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
            /// Offset limits are in VolOffset units, position times 100: 5000 is position 50, 10000
            /// is position 100 and 20000 is position 200.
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
        /// Returns one item's value as a float scaled by 1/100000 and reports its table position
        /// through pos1. With bHWAction false, or when SystemInfor gives an empty label, nothing is
        /// read: pos1 stays 0 and the cached m_* value is returned. With bHWAction true the
        /// register cases read a byte, find it in the code list, and cache the value at that
        /// position. When IndexOf gives -1 the cache is left as it was, so pos1 = -1 comes back
        /// with the previous value.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float result = 0;
            byte iTemp = 0;
            List<string> csTemp = new List<string>();
            string sTemp = "";
            bool bTemp = false;

            // Callers always get pos1 set, 0 when no hardware read happens.
            pos1 = 0;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    // Lookup order for the ring ratio: the saved INI value first, then the BIOS
                    // setting, with -1 standing for a missing or unparsable BIOS value.
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.RING_RATIO).Equals(""))
                    {
                        sTemp = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(sTemp))
                        {
                            // bTemp, set by GetBIOS, decides whether the returned text is parsed;
                            // when it is false the result is -1.
                            sTemp = Class_MSIBIOSDataService.GetBIOS(ref csTemp, "Ring Ratio", ref bTemp);
                            if (bTemp)
                            {
                                try
                                {
                                    // A throw from StringToInt becomes -1 instead of propagating;
                                    // the INI branch parses with Convert.ToInt16 outside any try,
                                    // so a non-numeric INI value reaches the caller as a
                                    // FormatException.
                                    result = (float)Class_LogMessage.StringToInt(sTemp);
                                }
                                catch (Exception)
                                {
                                    result = -1;
                                }
                            }
                            else
                                result = -1;
                        }
                        else
                            result = Convert.ToInt16(sTemp);
                        // pos1 becomes the index of the ratio in vt.RingRatio, or -1 when it is
                        // not listed.
                        pos1 = vt.RingRatio.IndexOf(result);
                    }
                    // This case returns the position rather than a value, and it still goes
                    // through the final division, so position 5 comes back as 0.00005; the
                    // position itself is only exact through pos1.
                    result = pos1;
                    break;

                //core
                case (int)SYSTEMINFOR.CPU_CORE:
                    // CPU core voltage comes from up9506 as a value, not a code byte, so it is
                    // snapped onto Vol1 instead of being looked up by code.
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.CPU_CORE).Equals(""))
                    {
                        m_Vol1 = up9506.getVCoreVoltage(0x8A);
                        // Orders all of Vol1 by GetVoltageDiscount against the reading and takes
                        // the first; OrderBy is stable, so ties go to the earlier entry, and First
                        // throws InvalidOperationException if Vol1 was never built.
                        pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, (long)p)).First());
                        // The cached value becomes the table entry itself, so what is returned is
                        // always a value present in Vol1.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    result = m_Vol1;
                    break;

                //sa
                case (int)SYSTEMINFOR.SYSTEM_AGENT:
                    // SYSTEM_AGENT reads slave 0x20 register 0x01 and looks the byte up in
                    // Vol2ToSMBVal, whose codes run 45 down to 1 and then 128 up to 223.
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.SYSTEM_AGENT).Equals(""))
                    {
                        // Convert.ToByte throws OverflowException for a numeric result outside 0
                        // to 255.
                        iTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x01));

                        // 0 is not a code in Vol2ToSMBVal and setVol writes code 128 as 0, so a 0
                        // read back means position 45, value 105000, returned as 1.05.
                        if (iTemp == 0)
                            iTemp = 128;

                        pos1 = vt.Vol2ToSMBVal.IndexOf(iTemp);
                        // Guards against -1 from IndexOf and against a code list longer than its
                        // value list.
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    result = m_Vol2;
                    break;

                //io
                case (int)SYSTEMINFOR.IO_VOLTAGE:
                    // IO_VOLTAGE uses the opposite mapping: Vol3ToSMBVal holds 163 down to 129 and
                    // 0 up to 105, so 128 is absent and is read as 0, position 35, value 95000.
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.IO_VOLTAGE).Equals(""))
                    {
                        iTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x02));

                        if (iTemp == 128)
                            iTemp = 0;

                        pos1 = vt.Vol3ToSMBVal.IndexOf(iTemp);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    result = m_Vol3;
                    break;

                //cpu gt
                case (int)SYSTEMINFOR.CPUGT_VOLTAGE:
                    // CPUGT_VOLTAGE codes run 168 down to 129, then 0 up to 100; a read of 128
                    // becomes 0, position 40, value 100000.
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.CPUGT_VOLTAGE).Equals(""))
                    {
                        iTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x02));

                        if (iTemp == 128)
                            iTemp = 0;

                        pos1 = vt.Vol4ToSMBVal.IndexOf(iTemp);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    result = m_Vol4;
                    break;

                //ddr
                case (int)SYSTEMINFOR.DDR_VOLTAGE:
                    // DDR_VOLTAGE codes run 188 down to 129, then 0 up to 80; a read of 128
                    // becomes 0, position 60, value 120000.
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DDR_VOLTAGE).Equals(""))
                    {

                        iTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));

                        if (iTemp == 128)
                            iTemp = 0;

                        pos1 = (int)vt.Vol5ToSMBVal.IndexOf(iTemp);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    result = m_Vol5;
                    break;

                // pch
                case (int)SYSTEMINFOR.PCH_VOLTAGE:
                    // PCH_VOLTAGE maps like SYSTEM_AGENT: codes 60 down to 1 then 128 up to 188,
                    // so a 0 read is code 128, position 60, value 120000. buildRefVolTable2 and
                    // setVol both call this case with bHWAction true to learn the current
                    // position.
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.PCH_VOLTAGE).Equals(""))
                    {
                        iTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));

                        if (iTemp == 0)
                            iTemp = 128;

                        pos1 = vt.Vol6ToSMBVal.IndexOf(iTemp);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    result = m_Vol6;
                    break;

                // DDR_VREF reads slave 0x28 register 0x03; DDRRefToSMBVal holds 254 down to 129
                // then 0 up to 127, so 128 maps to 0, position 126, value 250000.
                case (int)SYSTEMINFOR.DDR_VREF:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DDR_VREF).Equals(""))
                    {
                        iTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x03));

                        if (iTemp == 128)
                            iTemp = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(iTemp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol1;
                    break;

                // A 0 read becomes 128, the first code of the upper run that buildRefVolTable2
                // starts at j = 128.
                case (int)SYSTEMINFOR.DDRChannelA_DQ_REF:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DDRChannelA_DQ_REF).Equals(""))
                    {
                        iTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));

                        if (iTemp == 0)
                            iTemp = 128;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(iTemp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    result = m_RefVol2;
                    break;

                // Channel B reads register 0x02 of the same slave, looks the byte up in the same
                // DDRRef2 lists as channel A, and caches the result in m_RefVol3.
                case (int)SYSTEMINFOR.DDRChannelB_DQ_REF:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DDRChannelB_DQ_REF).Equals(""))
                    {
                        iTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));

                        if (iTemp == 0)
                            iTemp = 128;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(iTemp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    result = m_RefVol3;
                    break;

                // Channel A command reference uses the buildRefVolTable4 layout, codes 168 down to
                // 129 then 0 up to 100; 128 maps to 0.
                case (int)SYSTEMINFOR.DDRChannelA_CMD_REF:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DDRChannelA_CMD_REF).Equals(""))
                    {
                        iTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x01));

                        if (iTemp == 128)
                            iTemp = 0;

                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(iTemp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    result = m_RefVol4;
                    break;

                //vccGT
                case (int)SYSTEMINFOR.VccGT_VREF:
                    // VccGT_VREF follows the CPU_CORE pattern: the reading comes from
                    // up9506.getGPUVoltage and is snapped onto DDRRef5, which holds -1 and then
                    // 60000 to 155000 in steps of 500.
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.VccGT_VREF).Equals(""))
                    {
                        m_RefVol5 = up9506.getGPUVoltage(0x8A);
                        pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    result = m_RefVol5;
                    break;

                // gt
                case (int)SYSTEMINFOR.GT_VREF:
                    // GT_VREF reads slave 0x2A register 0x03 against DDRRef6, codes 168 down to
                    // 129 then 0 up to 100.
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.GT_VREF).Equals(""))
                    {
                        iTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x03));

                        if (iTemp == 128)
                            iTemp = 0;

                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(iTemp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    result = m_RefVol6;
                    break;

                //System Agent DDR
                case (int)SYSTEMINFOR.DDRD_SYSTEMAGENT_VREF:
                    // DDRD_SYSTEMAGENT_VREF codes run 40 down to 1 then 128 up to 228, so a 0 read
                    // is code 128, position 40, value 100000.
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DDRD_SYSTEMAGENT_VREF).Equals(""))
                    {
                        iTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));

                        if (iTemp == 0)
                            iTemp = 128;

                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(iTemp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    result = m_RefVol7;
                    break;

                //IO
                case (int)SYSTEMINFOR.IO_VREF:
                    // IO_VREF codes run 173 down to 129 then 0 up to 95; a read of 128 becomes 0,
                    // position 45, value 105000.
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.IO_VREF).Equals(""))
                    {
                        iTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x03));

                        if (iTemp == 128)
                            iTemp = 0;

                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(iTemp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    result = m_RefVol8;
                    break;

                // Reads the same register as GT_VREF but maps it through DDRRef9, which has the
                // Vol3 layout, codes 163 down to 129 then 0 up to 105.
                case (int)SYSTEMINFOR.ChannelA_CKECH0:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.ChannelA_CKECH0).Equals(""))
                    {
                        iTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x03));

                        if (iTemp == 128)
                            iTemp = 0;

                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(iTemp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    result = m_RefVol9;
                    break;

                // Reads the register PCH_VOLTAGE uses (0x26, 0x01), here with the 128-to-0
                // mapping, against DDRRef10 whose values start at 320000.
                case (int)SYSTEMINFOR.ChannelA_CKECH1:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.ChannelA_CKECH1).Equals(""))
                    {
                        iTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));

                        if (iTemp == 128)
                            iTemp = 0;

                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(iTemp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    result = m_RefVol10;
                    break;



                /*
                 * PELRAVEL-VoltageOffset
                 */
                case (int)SYSTEMINFOR.CPU_CORE_OFFSET:
                    // Offsets come from getVolOffset by slot number, and each item uses the same
                    // slot here and in setVol: CPU core 0, IO 1, SA 2, DRAM 3, PCH 4, ST 5.
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.CPU_CORE_OFFSET).Equals(""))
                    {
                        m_VolOffset1 = getVolOffset(0);
                        // The offset tables hold multiples of 100 from 0 to 99000; any other
                        // reading gives pos1 = -1, while the raw value is still cached and
                        // returned.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    result = m_VolOffset1;
                    break;

                case (int)SYSTEMINFOR.SA_OFFSET:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.SA_OFFSET).Equals(""))
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    result = m_VolOffset2;
                    break;

                case (int)SYSTEMINFOR.IO_OFFSET:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.IO_OFFSET).Equals(""))
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    result = m_VolOffset3;
                    break;

                case (int)SYSTEMINFOR.DRAM_OFFSET:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DRAM_OFFSET).Equals(""))
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    result = m_VolOffset4;
                    break;

                case (int)SYSTEMINFOR.PCH_OFFSET:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.PCH_OFFSET).Equals(""))
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    result = m_VolOffset5;
                    break;

                case (int)SYSTEMINFOR.ST_OFFSET:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.ST_OFFSET).Equals(""))
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    result = m_VolOffset6;
                    break;

                // CPU_CORE_HW takes a single monitor reading with no retry, unlike the monitor
                // cases after it.
                case (int)SYSTEMINFOR.CPU_CORE_HW:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.CPU_CORE_HW).Equals(""))
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Class.Class_PELRAVELSuperIOService.HWMON_INDEX.e_CPU);
                    }
                    // Monitor values are not table based and pos1 stays 0; multiplying by 100
                    // before the final division by 100000 leaves reading / 1000, so 1200 returns
                    // 1.2.
                    result = m_HWVol1 * 100;
                    break;

                case (int)SYSTEMINFOR.GT_HW_VOLTAGE:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.GT_HW_VOLTAGE).Equals(""))
                    {
                        // Re-reads while the reading is zero or negative, seven reads at most (i =
                        // 0 to 6); the last read is kept even if it is still not positive.
                        for (int i = 0; ; i++)
                        {
                            // This channel's reading is doubled before scaling, so a raw 600
                            // yields 1.2.
                            m_HWVol2 = (Class_PELRAVELSuperIOService.hw_GetnVolt((int)Class.Class_PELRAVELSuperIOService.HWMON_INDEX.e_GPU1) * 2);
                            if (i > 5)
                            {
                                break;
                            }
                            else if (m_HWVol2 <= 0)
                            {
                                continue;
                            }
                            break;
                        }

                    }
                    result = m_HWVol2 * 100;
                    break;

                case (int)SYSTEMINFOR.DRAM_HW_VOLTAGE:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DRAM_HW_VOLTAGE).Equals(""))
                    {
                        for (int i = 0; ; i++)
                        {
                            // DRAM_HW_VOLTAGE uses the same retry pattern on the e_DRAM channel.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Class.Class_PELRAVELSuperIOService.HWMON_INDEX.e_DRAM);
                            if (i > 5)
                            {
                                break;
                            }
                            else if (m_HWVol3 <= 0)
                            {
                                continue;
                            }
                            break;
                        }

                    }
                    result = m_HWVol3 * 100;
                    break;

                case (int)SYSTEMINFOR.IO_HW_VOLTAGE:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.IO_HW_VOLTAGE).Equals(""))
                    {

                        for (int i = 0; ; i++)
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Class.Class_PELRAVELSuperIOService.HWMON_INDEX.e_IO);
                            if (i > 5)
                            {
                                break;
                            }
                            else if (m_HWVol4 <= 0)
                            {
                                continue;
                            }
                            break;
                        }
                    }
                    result = m_HWVol4 * 100;
                    break;

                case (int)SYSTEMINFOR.SA_HW_VOLTAGE:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.SA_HW_VOLTAGE).Equals(""))
                    {

                        for (int i = 0; ; i++)
                        {
                            // SA_HW_VOLTAGE reads the e_MEM channel with the same seven-read
                            // limit.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Class.Class_PELRAVELSuperIOService.HWMON_INDEX.e_MEM);
                            if (i > 5)
                            {
                                break;
                            }
                            else if (m_HWVol5 <= 0)
                            {
                                continue;
                            }
                            break;
                        }
                    }
                    result = m_HWVol5 * 100;
                    break;

                case (int)SYSTEMINFOR.PCH_HW_VOLTAGE:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.PCH_HW_VOLTAGE).Equals(""))
                    {
                        for (int i = 0; ; i++)
                        {
                            // PCH_HW_VOLTAGE and ST_HW_VOLTAGE read the same e_DRAM channel as
                            // DRAM_HW_VOLTAGE, each into its own cache field.
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Class.Class_PELRAVELSuperIOService.HWMON_INDEX.e_DRAM);
                            if (i > 5)
                            {
                                break;
                            }
                            else if (m_HWVol6 <= 0)
                            {
                                continue;
                            }
                            break;
                        }
                    }
                    result = m_HWVol6 * 100;
                    break;

                case (int)SYSTEMINFOR.ST_HW_VOLTAGE:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.ST_HW_VOLTAGE).Equals(""))
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Class.Class_PELRAVELSuperIOService.HWMON_INDEX.e_DRAM);
                            if (i > 5)
                            {
                                break;
                            }
                            else if (m_HWVol7 <= 0)
                            {
                                continue;
                            }
                            break;
                        }
                    }
                    result = m_HWVol7 * 100;
                    break;
            }

            // Common scaling for every case: a table value of 120000 returns 1.2f, and an item
            // missing from the switch returns 0.
            return result / 100000f;
        }

        /// <summary>
        /// Gives the default position of an item as a double, or -1 when the item has no default
        /// here or its default is not in the table. Depending on the case the position is found by
        /// a value in the value list or by a code in the code list. Like getVol, it relies on the
        /// tables the constructor built.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double m_idx = -1;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    // The ring ratio default is always the first list position.
                    m_idx = 0;
                    break;

                case (int)SYSTEMINFOR.MULTIPLIER:
                    int MaxOCratio = 0, MaxNonOCratio = 0;
                    // The ratio returned in MaxOCratio is looked up in vt.Multiplier; a ratio
                    // missing from the list gives -1.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref MaxOCratio, ref MaxNonOCratio);
                    m_idx = vt.Multiplier.IndexOf(MaxOCratio);
                    break;

                case (int)SYSTEMINFOR.GT_RATIO:
                    // Guarded by GT_RATIO_OFFSET, for which SystemInfor always returns "1"; the
                    // current ratio is read through readMemory at the fixed address and looked up
                    // in vt.GPURatio.
                    if (!SystemInfor((int)SYSTEMINFOR.GT_RATIO_OFFSET).Equals(""))
                    {
                        int igpu_ratio = 0;
                        igpu_ratio = Class_PELRAVELCommService.readMemory(0xFED15998);
                        m_idx = (double)vt.GPURatio.IndexOf(igpu_ratio);
                    }
                    break;

                case (int)SYSTEMINFOR.CPU_CORE:
                    // Vol1 always starts with -1 (see buildVolTable1), so dv becomes -1 and the
                    // default is position 0; an empty Vol1 would throw on the [0] access.
                    int dv = 120000;
                    if (vt.Vol1[0] < 0)
                        dv = -1;
                    m_idx = vt.Vol1.IndexOf(dv);
                    break;

                case (int)SYSTEMINFOR.SYSTEM_AGENT:
                    // With fdramfreq at 2300 or more the default is 115000, position 55, code 138;
                    // otherwise code 128, position 45, value 105000.
                    if (fdramfreq >= 2300)
                    {
                        m_idx = vt.Vol2.IndexOf(115000);
                    }
                    else
                        m_idx = vt.Vol2ToSMBVal.IndexOf(128);
                            break;

                case (int)SYSTEMINFOR.IO_VOLTAGE:
                    if (fdramfreq >= 2300)
                    {
                        // Same split for IO_VOLTAGE: 110000 at position 50 (code 15) when
                        // fdramfreq is 2300 or more, otherwise code 0 at position 35, value 95000.
                        m_idx = vt.Vol3.IndexOf(110000);
                    }
                    else
                        m_idx = vt.Vol3ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.CPUGT_VOLTAGE:
                    // Code 0 sits at position 40, value 100000.
                    m_idx = vt.Vol4ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DDR_VOLTAGE:
                    // bNewCPU picks 130000 at position 70 over 120000 at position 60.
                    m_idx = vt.Vol5.IndexOf(MOTHERBOARD_VARIABLE.bNewCPU ? 130000 : 120000);
                    break;

                case (int)SYSTEMINFOR.PCH_VOLTAGE:
                    // Code 128 is position 60, value 120000, the same position a 0 read maps to in
                    // getVol.
                    m_idx = vt.Vol6ToSMBVal.IndexOf(128);
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    // Code 0 is position 126, value 250000.
                    m_idx = vt.DDRRefToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DDRChannelA_DQ_REF:
                case (int)SYSTEMINFOR.DDRChannelB_DQ_REF:
                    // Both DQ references default to code 128, the first entry of the upper run
                    // built by buildRefVolTable2; its position equals the number of lower entries,
                    // 96 when the table was built for k = 60000.
                    m_idx = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;

                case (int)SYSTEMINFOR.DDRChannelA_CMD_REF:
                    m_idx = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.VccGT_VREF:
                    // DDRRef5 starts with -1 like Vol1, so this resolves to position 0.
                    int dv3 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        dv3 = -1;
                    m_idx = vt.DDRRef5.IndexOf(dv3);
                    break;

                case (int)SYSTEMINFOR.GT_VREF:
                    // Code 0 is position 40, value 100000.
                    m_idx = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DDRD_SYSTEMAGENT_VREF:
                    // Code 128 is position 40, value 100000.
                    m_idx = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;

                case (int)SYSTEMINFOR.IO_VREF:
                    // Code 0 is position 45, value 105000.
                    m_idx = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.ChannelA_CKECH0:
                    // Code 0 is position 35, value 95000.
                    m_idx = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.ChannelA_CKECH1:
                    // Code 0 is position 10, value 330000.
                    m_idx = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.CPU_CORE_OFFSET:
                case (int)SYSTEMINFOR.SA_OFFSET:
                case (int)SYSTEMINFOR.IO_OFFSET:
                case (int)SYSTEMINFOR.DRAM_OFFSET:
                case (int)SYSTEMINFOR.PCH_OFFSET:
                case (int)SYSTEMINFOR.ST_OFFSET:
                    // All six offset items look up 0 in VolOffset2; the six offset tables are
                    // built identically, so 0 is position 0 in each.
                    m_idx = vt.VolOffset2.IndexOf(0);
                    break;

            }

            return m_idx;
        }

        /// <summary>
        /// Says whether a position is to be shown as a warning: true when the table value at pos
        /// reaches the item's Upper threshold, or for base frequency when it leaves the 97 to 103
        /// band. Items not listed return false. pos must be a valid index into the item's table,
        /// since an out-of-range pos throws from the list indexer.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool result = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.BASE_FREQUENCY:
                    if ((vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper) || (vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower))
                        result = true;
                    break;

                case (int)SYSTEMINFOR.CPU_CORE:
                    // Vol1 position 153 holds 60000 + 152 * 500 = 136000, the first warning
                    // position; position 152, at 135500, is not one.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        result = true;
                    break;

                case (int)SYSTEMINFOR.SYSTEM_AGENT:
                    // In Vol2, 121000 sits at position 61, code 144, the first warning position.
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        result = true;
                    break;

                case (int)SYSTEMINFOR.IO_VOLTAGE:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        result = true;
                    break;

                case (int)SYSTEMINFOR.CPUGT_VOLTAGE:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        result = true;
                    break;

                case (int)SYSTEMINFOR.DDR_VOLTAGE:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        result = true;
                    break;

                case (int)SYSTEMINFOR.PCH_VOLTAGE:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        result = true;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        result = true;
                    break;

                case (int)SYSTEMINFOR.DDRChannelA_DQ_REF:
                case (int)SYSTEMINFOR.DDRChannelB_DQ_REF:
                    // Both DQ channels are judged on DDRRef2 against 81000.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        result = true;
                    break;

                case (int)SYSTEMINFOR.DDRChannelA_CMD_REF:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        result = true;
                    break;

                case (int)SYSTEMINFOR.VccGT_VREF:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        result = true;
                    break;

                case (int)SYSTEMINFOR.GT_VREF:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        result = true;
                    break;

                case (int)SYSTEMINFOR.DDRD_SYSTEMAGENT_VREF:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        result = true;
                    break;

                case (int)SYSTEMINFOR.IO_VREF:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        result = true;
                    break;

                case (int)SYSTEMINFOR.CPU_CORE_OFFSET:
                case (int)SYSTEMINFOR.SA_OFFSET:
                    // CPU_CORE_OFFSET is judged with VolOffset2 and the 5000 limit, so positions
                    // 50 and above warn; getWarningLevel uses VolOffset1 with VolOffset1_Upper,
                    // also 5000, giving the same position.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.IO_OFFSET:
                    // IO offset warns from position 100 (10000) upward.
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        result = true;
                    break;
                case (int)SYSTEMINFOR.DRAM_OFFSET:
                case (int)SYSTEMINFOR.PCH_OFFSET:
                case (int)SYSTEMINFOR.ST_OFFSET:
                    // DRAM, PCH and ST offsets share VolOffset4 and the 20000 limit, so position
                    // 200 and above warn.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        result = true;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Reports the position range treated as normal for an item: minIndex is 0 for every
        /// voltage and offset item, and maxIndex is the position of the entry that
        /// GetVoltageDiscount ranks first against the item's Upper threshold. If that entry is not
        /// found, maxIndex falls back to 0 for voltages and to the last position for offsets. Items
        /// not listed leave both ref arguments as the caller passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.BASE_FREQUENCY:
                    // Uses the literal values 97 and 103 and falls back to the whole list when
                    // either is missing from vt.FSB.
                    minIndex = (vt.FSB.IndexOf(97) > -1 ? vt.FSB.IndexOf(97) : 0);
                    maxIndex = (vt.FSB.IndexOf(103) > -1 ? vt.FSB.IndexOf(103) : vt.FSB.Count - 1);
                    break;

                case (int)SYSTEMINFOR.CPU_CORE:
                    {
                        bool b = true;
                        string r = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, (long)p)).First().ToString();
                        int _i = (int)Convert.ToDouble(r);
                        // IndexOf searches the list the entry came from, so it finds it as long as
                        // the int conversion kept the value; the 0 fallback covers the other case.
                        if (vt.Vol1.IndexOf(_i) > -1)
                            maxIndex = vt.Vol1.IndexOf(_i);
                        else
                            maxIndex = 0;
                        b = false;
                        minIndex = 0;
                    }
                    break;

                case (int)SYSTEMINFOR.SYSTEM_AGENT:
                    {
                        bool b = true;
                        // Same pattern for Vol2 and the lists after it, each against its own Upper
                        // threshold; an empty list makes First throw InvalidOperationException.
                        int _i = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, (long)p)).First();
                        if (vt.Vol2.IndexOf(_i) > -1)
                            maxIndex = vt.Vol2.IndexOf(_i);
                        else
                            maxIndex = 0;

                        b = false;
                        minIndex = 0;
                    }
                    break;

                case (int)SYSTEMINFOR.IO_VOLTAGE:
                    {
                        bool b = true;
                        int _i = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, (long)p)).First();
                        if (vt.Vol3.IndexOf(_i) > -1)
                            maxIndex = vt.Vol3.IndexOf(_i);
                        else
                            maxIndex = 0;
                        b = false;
                        minIndex = 0;
                    }
                    break;

                case (int)SYSTEMINFOR.CPUGT_VOLTAGE:
                    {
                        bool b = true;
                        int _i = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, (long)p)).First();
                        if (vt.Vol4.IndexOf(_i) > -1)
                            maxIndex = vt.Vol4.IndexOf(_i);
                        else
                            maxIndex = 0;
                        b = false;
                        minIndex = 0;
                    }
                    break;

                case (int)SYSTEMINFOR.DDR_VOLTAGE:
                    {
                        bool b = true;
                        int _i = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, (long)p)).First();
                        if (vt.Vol5.IndexOf(_i) > -1)
                            maxIndex = vt.Vol5.IndexOf(_i);
                        else
                            maxIndex = 0;
                        b = false;
                        minIndex = 0;

                    }
                    break;

                case (int)SYSTEMINFOR.PCH_VOLTAGE:
                    {
                        bool b = true;
                        int _i = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, (long)p)).First();
                        if (vt.Vol6.IndexOf(_i) > -1)
                            maxIndex = vt.Vol6.IndexOf(_i);
                        else
                            maxIndex = 0;
                        b = false;
                        minIndex = 0;
                    }
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    {
                        bool b = true;
                        int _i = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, (long)p)).First();
                        if (vt.DDRRef.IndexOf(_i) > -1)
                            maxIndex = vt.DDRRef.IndexOf(_i);
                        else
                            maxIndex = 0;
                        b = false;
                        minIndex = 0;
                    }
                    break;

                case (int)SYSTEMINFOR.DDRChannelA_DQ_REF:
                case (int)SYSTEMINFOR.DDRChannelB_DQ_REF:
                    {
                        bool b = true;
                        int _i = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, (long)p)).First();
                        if (vt.DDRRef2.IndexOf(_i) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(_i);
                        else
                            maxIndex = 0;
                        b = false;
                        minIndex = 0;
                    }
                    break;

                case (int)SYSTEMINFOR.DDRChannelA_CMD_REF:
                    {
                        bool b = true;
                        int _i = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, (long)p)).First();
                        if (vt.DDRRef4.IndexOf(_i) > -1)
                            maxIndex = vt.DDRRef4.IndexOf(_i);
                        else
                            maxIndex = 0;
                        b = false;
                        minIndex = 0;
                    }
                    break;

                case (int)SYSTEMINFOR.VccGT_VREF:
                    {
                        bool b = true;
                        int _i = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, (long)p)).First();
                        if (vt.DDRRef5.IndexOf(_i) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(_i);
                        else
                            maxIndex = 0;
                        b = false;
                        minIndex = 0;
                    }
                    break;

                case (int)SYSTEMINFOR.GT_VREF:
                    {
                        bool b = true;
                        int _i = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, (long)p)).First();
                        if (vt.DDRRef6.IndexOf(_i) > -1)
                            maxIndex = vt.DDRRef6.IndexOf(_i);
                        else
                            maxIndex = 0;
                        b = false;
                        minIndex = 0;
                    }
                    break;

                case (int)SYSTEMINFOR.DDRD_SYSTEMAGENT_VREF:
                    {
                        bool b = true;
                        int _i = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, (long)p)).First();
                        if (vt.DDRRef7.IndexOf(_i) > -1)
                            maxIndex = vt.DDRRef7.IndexOf(_i);
                        else
                            maxIndex = 0;
                        b = false;
                        minIndex = 0;
                    }
                    break;

                case (int)SYSTEMINFOR.IO_VREF:
                    {
                        bool b = true;
                        int _i = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, (long)p)).First();
                        if (vt.DDRRef8.IndexOf(_i) > -1)
                            maxIndex = vt.DDRRef8.IndexOf(_i);
                        else
                            maxIndex = 0;
                        b = false;
                        minIndex = 0;
                    }
                    break;

                case (int)SYSTEMINFOR.CPU_CORE_OFFSET:
                case (int)SYSTEMINFOR.SA_OFFSET:
                    {
                        bool b = true;
                        // CPU_CORE_OFFSET and SA_OFFSET both use VolOffset1 here; 5000 sits at
                        // position 50 in that table.
                        int _i = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, (long)p)).First();
                        // Offsets fall back to the last position, 990, rather than 0 when the
                        // entry is not found.
                        if (vt.VolOffset1.IndexOf(_i) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(_i);
                        else
                            maxIndex = vt.VolOffset1.Count - 1;
                        b = false;
                        minIndex = 0;
                    }
                    break;

                case (int)SYSTEMINFOR.IO_OFFSET:
                    {
                        bool b = true;
                        int _i = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, (long)p)).First();
                        if (vt.VolOffset3.IndexOf(_i) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(_i);
                        else
                            maxIndex = vt.VolOffset3.Count - 1;
                        b = false;
                        minIndex = 0;
                    }
                    break;

                case (int)SYSTEMINFOR.DRAM_OFFSET:
                case (int)SYSTEMINFOR.PCH_OFFSET:
                case (int)SYSTEMINFOR.ST_OFFSET:
                    {
                        bool b = true;
                        int _i = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, (long)p)).First();
                        if (vt.VolOffset4.IndexOf(_i) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(_i);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;
                        b = false;
                        minIndex = 0;
                    }
                    break;
            }
        }

        /// <summary>
        /// Fills Vol1 with -1 followed by 60000 to 155000 in 500 steps, 192 entries in all; there
        /// is no code list because CPU_CORE is read and written through up9506 by value. The
        /// do-while stops on exact equality with dV2, which 60000 + j * 500 reaches at j = 190.
        /// </summary>
        private void buildVolTable1()
        {
            Int64 dV1 = 60000;
            Int64 dV2 = 155000;
            Int64 vTemp = 0;
            int j = 0;
            // The leading -1 at position 0 is what getVolDefault picks as the CPU_CORE default and
            // what setVol passes to setVCore for that position.
            vt.Vol1.Add(-1);
            do
            {
                vTemp = dV1 + (j * 500);
                vt.Vol1.Add(vTemp);
                j += 1;
            }
            while (vTemp != dV2);
        }

        /// <summary>
        /// Builds Vol2 and Vol2ToSMBVal together so that position k in one matches position k in
        /// the other. The first loop walks codes 45 down to 1 and yields 60000 to 104000, the
        /// second walks 128 to 223 and yields 105000 to 200000. The result is 141 entries in rising
        /// value order with no gap, while the codes jump from 1 to 128.
        /// </summary>
        private void buildVolTable2()
        {
            int j = 45;
            while (j >= 1)
            {
                vt.Vol2ToSMBVal.Add(j);
                // (j - 45) * 44000 / -44 equals (45 - j) * 1000 with no rounding, since 44000 is a
                // multiple of 44, and Math.Abs keeps it positive; j = 30 gives 75000.
                vt.Vol2.Add(60000 + Math.Abs((j - 45) * 44000 / -44));
                j -= 1;
            }

            j = 128;
            while (j <= 223)
            {
                vt.Vol2ToSMBVal.Add(j);
                // (j - 128) * 95000 / 95 is (j - 128) * 1000, so code 138 gives 115000, the
                // fast-memory SYSTEM_AGENT default.
                vt.Vol2.Add(105000 + Math.Abs((j - 128) * 95000 / 95));
                j += 1;
            }
        }

        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000 and codes 0 to 105 give 95000 to 200000, 141
        /// entries; 128 never appears, which is why getVol turns a read of 128 into 0.
        /// </summary>
        private void buildVolTable3()
        {
            int j = 163;
            while (j >= 129)
            {
                vt.Vol3ToSMBVal.Add(j);
                vt.Vol3.Add(60000 + (Math.Abs((j - 163) * 34000 / -34)));
                j -= 1;
            }
            j = 0;
            while (j <= 105)
            {
                vt.Vol3ToSMBVal.Add(j);
                vt.Vol3.Add(95000 + (Math.Abs(j * 105000 / 105)));
                j += 1;
            }
        }

        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000, then 0 to 100 give 100000 to 200000, 141
        /// entries.
        /// </summary>
        private void buildVolTable4()
        {
            int j = 168;

            while (j >= 129)
            {
                vt.Vol4ToSMBVal.Add(j);
                vt.Vol4.Add(60000 + (Math.Abs((j - 168) * 39000 / -39)));
                j -= 1;
            }
            j = 0;
            while (j <= 100)
            {
                vt.Vol4ToSMBVal.Add(j);
                vt.Vol4.Add(100000 + (Math.Abs(j * 100000 / 100)));
                j += 1;
            }
        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000, then 0 to 80 give 120000 to 200000, 141
        /// entries.
        /// </summary>
        private void buildVolTable5()
        {
            int j = 188;
            while (j >= 129)
            {
                vt.Vol5ToSMBVal.Add(j);
                vt.Vol5.Add(60000 + (Math.Abs((j - 188) * 59000 / -59)));
                j -= 1;
            }

            j = 0;
            while (j <= 80)
            {
                vt.Vol5ToSMBVal.Add(j);
                vt.Vol5.Add(120000 + (Math.Abs(j * 80000 / 80)));
                j += 1;
            }

        }

        /// <summary>
        /// Codes 60 down to 1 give 60000 to 119000, then 128 to 188 give 120000 to 180000, 121
        /// entries; setVol's PCH_VOLTAGE ramp moves within these positions.
        /// </summary>
        private void buildVolTable6()
        {
            int j = 60;
            while (j >= 1)
            {
                vt.Vol6ToSMBVal.Add(j);
                vt.Vol6.Add(60000 + Math.Abs((j - 60) * 59000 / -59));
                j -= 1;
            }

            j = 128;
            while (j <= 188)
            {
                vt.Vol6ToSMBVal.Add(j);
                vt.Vol6.Add(120000 + Math.Abs((j - 128) * 60000 / 60));
                j += 1;
            }
        }

        /// <summary>
        /// Each offset table maps code j to j * 100 for j from 0 to 990, giving 991 entries from 0
        /// to 99000; code and position are equal, so position 50 holds 5000.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int j = 0; j <= 990; j += 1)
            {
                vt.VolOffset1ToSMBVal.Add(j);
                vt.VolOffset1.Add(j * 100);
            }


        }

        /// <summary>
        /// Same 991-entry layout; getVolDefault looks up 0 here for every offset item.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            for (int j = 0; j <= 990; j += 1)
            {
                vt.VolOffset2ToSMBVal.Add(j);
                vt.VolOffset2.Add(j * 100);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int j = 0; j <= 990; j += 1)
            {
                vt.VolOffset3ToSMBVal.Add(j);
                vt.VolOffset3.Add(j * 100);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int j = 0; j <= 990; j += 1)
            {
                vt.VolOffset4ToSMBVal.Add(j);
                vt.VolOffset4.Add(j * 100);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int j = 0; j <= 990; j += 1)
            {
                vt.VolOffset5ToSMBVal.Add(j);
                vt.VolOffset5.Add(j * 100);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int j = 0; j <= 990; j += 1)
            {
                vt.VolOffset6ToSMBVal.Add(j);
                vt.VolOffset6.Add(j * 100);
            }
        }

        /// <summary>
        /// Called once per index by the constructor's Parallel.For, so several cases can run at the
        /// same time on different threads. Ratio and frequency lists come from CPU helpers; voltage
        /// tables are built only when SystemInfor labels the item, so an unsupported item keeps
        /// empty lists and later lookups into them return -1 or fail on indexing.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GT_RATIO:
                    // The Count checks keep an already filled ratio list as it is; the FSB case
                    // below has no such check.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;

                case (int)SYSTEMINFOR.RING_RATIO:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;

                case (int)SYSTEMINFOR.MULTIPLIER:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;

                case (int)SYSTEMINFOR.BASE_FREQUENCY:
                    // Built whatever SystemInfor says, even though BASE_FREQUENCY has an empty
                    // label on boards whose name lacks "Z3".
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case (int)SYSTEMINFOR.CPU_CORE:
                    // CPU_CORE is labelled only when sMB contains "Z3", so other boards leave Vol1
                    // empty.
                    if (!SystemInfor((int)SYSTEMINFOR.CPU_CORE).Equals(""))
                    {
                        buildVolTable1();
                    }
                    break;

                case (int)SYSTEMINFOR.SYSTEM_AGENT:
                    if (!SystemInfor((int)SYSTEMINFOR.SYSTEM_AGENT).Equals(""))
                    {
                        buildVolTable2();
                    }
                    break;

                case (int)SYSTEMINFOR.IO_VOLTAGE:
                    if (!SystemInfor((int)SYSTEMINFOR.IO_VOLTAGE).Equals(""))
                    {
                        buildVolTable3();
                    }
                    break;

                case (int)SYSTEMINFOR.CPUGT_VOLTAGE:
                    if (!SystemInfor((int)SYSTEMINFOR.CPUGT_VOLTAGE).Equals(""))
                    {
                        buildVolTable4();
                    }
                    break;

                case (int)SYSTEMINFOR.DDR_VOLTAGE:
                    if (!SystemInfor((int)SYSTEMINFOR.DDR_VOLTAGE).Equals(""))
                    {
                        buildVolTable5();
                    }
                    break;

                case (int)SYSTEMINFOR.PCH_VOLTAGE:
                    if (!SystemInfor((int)SYSTEMINFOR.PCH_VOLTAGE).Equals(""))
                    {
                        buildVolTable6();
                    }
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    if (!SystemInfor((int)SYSTEMINFOR.DDR_VREF).Equals(""))
                    {
                        buildRefVolTable();
                    }
                    break;

                case (int)SYSTEMINFOR.DDRChannelA_DQ_REF:
                    if (!SystemInfor((int)SYSTEMINFOR.DDRChannelA_DQ_REF).Equals(""))
                    {
                        buildRefVolTable2();
                    }
                    break;

                case (int)SYSTEMINFOR.DDRChannelB_DQ_REF:
                    if (!SystemInfor((int)SYSTEMINFOR.DDRChannelB_DQ_REF).Equals(""))
                    {
                        buildRefVolTable3();
                    }
                    break;

                case (int)SYSTEMINFOR.DDRChannelA_CMD_REF:
                    if (!SystemInfor((int)SYSTEMINFOR.DDRChannelA_CMD_REF).Equals(""))
                    {
                        buildRefVolTable4();
                    }
                    break;

                case (int)SYSTEMINFOR.VccGT_VREF:
                    if (!SystemInfor((int)SYSTEMINFOR.VccGT_VREF).Equals(""))
                    {
                        buildRefVolTable5();
                    }
                    break;

                case (int)SYSTEMINFOR.GT_VREF:
                    if (!SystemInfor((int)SYSTEMINFOR.GT_VREF).Equals(""))
                    {
                        buildRefVolTable6();
                    }
                    break;

                case (int)SYSTEMINFOR.DDRD_SYSTEMAGENT_VREF:
                    if (!SystemInfor((int)SYSTEMINFOR.DDRD_SYSTEMAGENT_VREF).Equals(""))
                    {
                        buildRefVolTable7();
                    }
                    break;

                case (int)SYSTEMINFOR.IO_VREF:
                    if (!SystemInfor((int)SYSTEMINFOR.IO_VREF).Equals(""))
                    {
                        buildRefVolTable8();
                    }
                    break;

                case (int)SYSTEMINFOR.ChannelA_CKECH0:
                    if (!SystemInfor((int)SYSTEMINFOR.ChannelA_CKECH0).Equals(""))
                    {
                        buildRefVolTable9();
                    }
                    break;

                case (int)SYSTEMINFOR.ChannelA_CKECH1:
                    if (!SystemInfor((int)SYSTEMINFOR.ChannelA_CKECH1).Equals(""))
                    {
                        buildRefVolTable10();
                    }
                    break;

                case (int)SYSTEMINFOR.CPU_CORE_OFFSET:
                    if (!SystemInfor((int)SYSTEMINFOR.CPU_CORE_OFFSET).Equals(""))
                    {
                        buildVolOffsetTable1();
                    }
                    break;

                case (int)SYSTEMINFOR.SA_OFFSET:
                    if (!SystemInfor((int)SYSTEMINFOR.SA_OFFSET).Equals(""))
                    {
                        buildVolOffsetTable2();
                    }
                    break;

                case (int)SYSTEMINFOR.IO_OFFSET:
                    if (!SystemInfor((int)SYSTEMINFOR.IO_OFFSET).Equals(""))
                    {
                        buildVolOffsetTable3();
                    }
                    break;

                case (int)SYSTEMINFOR.DRAM_OFFSET:
                    if (!SystemInfor((int)SYSTEMINFOR.DRAM_OFFSET).Equals(""))
                    {
                        buildVolOffsetTable4();
                    }
                    break;

                case (int)SYSTEMINFOR.PCH_OFFSET:
                    if (!SystemInfor((int)SYSTEMINFOR.PCH_OFFSET).Equals(""))
                    {
                        buildVolOffsetTable5();
                    }
                    break;

                case (int)SYSTEMINFOR.ST_OFFSET:
                    if (!SystemInfor((int)SYSTEMINFOR.ST_OFFSET).Equals(""))
                    {
                        buildVolOffsetTable6();
                    }
                    break;

                case (int)SYSTEMINFOR.FAN_CONFIG_MAX_SPEED:
                    string str;
                    // Adds 50 labels, "100 rpm" to "5000 rpm".
                    for (int j = 1; j <= 50; j++)
                    {
                        str = (j * 100) + " rpm";
                        csFanThreshold.Add(str);
                    }
                    break;

                case (int)SYSTEMINFOR.CPU_FAN1:
                case (int)SYSTEMINFOR.PUMP_FAN1:
                    // Both fan items run this case, each appending these four strings to csFanCtl.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }

        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000 and codes 0 to 127 give 250000 to 377000,
        /// 254 entries; 128 is absent, matching getVol's 128-to-0 mapping for DDR_VREF.
        /// </summary>
        private void buildRefVolTable()
        {
            int j = 254;
            while (j >= 129)
            {
                vt.DDRRefToSMBVal.Add(j);
                vt.DDRRef.Add(124000 + (Math.Abs((j - 254) * 125000 / -125)));
                j -= 1;
            }

            j = 0;
            while (j <= 127)
            {
                vt.DDRRefToSMBVal.Add(j);
                vt.DDRRef.Add(250000 + Math.Abs(j * 127000 / 127));
                j += 1;
            }
        }

        /// <summary>
        /// Sizes the DQ reference table from the present PCH_VOLTAGE setting: the split point k is
        /// half of that rail's table value, the lower run covers 12000 up to k - 500 in 500 steps
        /// and the upper run covers k up to 123500. The lists are cleared first, so calling it
        /// again rebuilds them for the new rail value. Traced for a rail value of 120000: k =
        /// 60000, index1 = 96, codes 96 down to 1 give 12000 to 59500, index2 = 255, codes 128 to
        /// 255 give 60000 to 123500.
        /// </summary>
        private void buildRefVolTable2()
        {
            int pos1 = 0;
            // Reads the device with bHWAction true and looks the byte up in vt.Vol6ToSMBVal; an
            // unmatched code, or an empty list, gives pos1 = -1 and the fixed 60000 below.
            getVol((int)SYSTEMINFOR.PCH_VOLTAGE, ref pos1, true);
            // Vol6 values are multiples of 1000, so the half is a multiple of 500 and the 500-step
            // runs below land on it exactly; 121000 halves to 60500.
            long maxDDRRef = pos1 >= 0 ? vt.Vol6[pos1] / 2 : 60000;
            long st = 1;
            long i = maxDDRRef - 500;
            long j = 128;
            long k = maxDDRRef;
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // Number of lower entries, (i - 12000) / 500 + 1; for i = 59500 that is 95 + 1 = 96.
            int index1 = ((((int)(i) - 12000) / 500)) + 1;

            int x = index1;
            while (x >= st)
            {
                // Codes above 127 are clamped to 127, keeping the lower run below the upper run's
                // first code 128; this starts once k reaches 76000, a rail value of 152000.
                vt.DDRRef2ToSMBVal.Add(x > 127 ? 127 : x);
                // Maps x = index1 to 12000 and x = 1 to i; because i - 12000 equals (index1 - 1) *
                // 500, each step is exactly 500 with no rounding.
                vt.DDRRef2.Add((12000 + Math.Abs((x - index1) * (i - (int)12000) / (st - index1))));
                x -= 1;
            }

            // Last code of the upper run, (123500 - k) / 500 + 128, which is 255 for k = 60000, so
            // there is one entry per 500 from k to 123500.
            int index2 = (((int)(123500 - (k)) / 500)) + (int)j;
            x = (int)j;
            while (x <= index2)
            {
                // Codes above 254 are clamped, so with k = 60000 the final two positions, 123000
                // and 123500, both carry code 254 and IndexOf in getVol finds the first of them.
                vt.DDRRef2ToSMBVal.Add(x > 254 ? 254 : x);
                // Again exact 500 steps: (x - 128) * (123500 - k) / (index2 - 128) is (x - 128) *
                // 500.
                vt.DDRRef2.Add((k + (Math.Abs((x - j) * ((int)123500 - k) / (index2 - j)))));
                x += 1;
            }
        }

        /// <summary>
        /// Fills DDRRef3 with a fixed layout: codes 96 down to 1 give 12000 to 59500 and codes 128
        /// to 255 give 60000 to 123500, the same values buildRefVolTable2 produces for k = 60000
        /// but with code 255 kept unclamped.
        /// </summary>
        private void buildRefVolTable3()
        {
            int j = 96;
            while (j >= 1)
            {
                vt.DDRRef3ToSMBVal.Add(j);
                vt.DDRRef3.Add(12000 + Math.Abs((j - 96) * 47500 / -95));
                j -= 1;
            }

            j = 128;
            while (j <= 255)
            {
                vt.DDRRef3ToSMBVal.Add(j);
                vt.DDRRef3.Add(60000 + (Math.Abs((j - 128) * 63500 / 127)));
                j += 1;
            }
        }

        /// <summary>
        /// Same codes and values as buildVolTable4: 168 to 129 map to 60000 to 99000 and 0 to 100
        /// to 100000 to 200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            int j = 168;

            while (j >= 129)
            {
                vt.DDRRef4ToSMBVal.Add(j);
                vt.DDRRef4.Add(60000 + (Math.Abs((j - 168) * 39000 / -39)));
                j -= 1;
            }
            j = 0;
            while (j <= 100)
            {
                vt.DDRRef4ToSMBVal.Add(j);
                vt.DDRRef4.Add(100000 + (Math.Abs(j * 100000 / 100)));
                j += 1;
            }
        }

        /// <summary>
        /// Same content as Vol1, -1 and then 60000 to 155000 in 500 steps, with no code list
        /// because VccGT_VREF goes through up9506 by value.
        /// </summary>
        private void buildRefVolTable5()
        {
            Int64 dV1 = 60000;
            Int64 dV2 = 155000;
            Int64 vTemp = 0;
            int j = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                vTemp = dV1 + (j * 500);
                vt.DDRRef5.Add(vTemp);
                j += 1;
            }
            while (vTemp != dV2);
        }

        /// <summary>
        /// Same layout as buildRefVolTable4, used for GT_VREF.
        /// </summary>
        private void buildRefVolTable6()
        {
            int j = 168;
            while (j >= 129)
            {
                vt.DDRRef6ToSMBVal.Add(j);
                vt.DDRRef6.Add(60000 + (Math.Abs((j - 168) * 39000 / -39)));
                j -= 1;
            }
            j = 0;
            while (j <= 100)
            {
                vt.DDRRef6ToSMBVal.Add(j);
                vt.DDRRef6.Add(100000 + (Math.Abs(j * 100000 / 100)));
                j += 1;
            }
        }

        /// <summary>
        /// Codes 40 down to 1 give 60000 to 99000 and 128 to 228 give 100000 to 200000; 0 is
        /// absent, so getVol reads 0 as 128.
        /// </summary>
        private void buildRefVolTable7()
        {
            int j = 40;
            while (j >= 1)
            {
                vt.DDRRef7ToSMBVal.Add(j);
                vt.DDRRef7.Add(60000 + Math.Abs((j - 40) * 39000 / -39));
                j -= 1;
            }
            j = 128;
            while (j <= 228)
            {
                vt.DDRRef7ToSMBVal.Add(j);
                vt.DDRRef7.Add(100000 + Math.Abs((j - 128) * 100000 / 100));
                j += 1;
            }
        }

        /// <summary>
        /// Codes 173 down to 129 give 60000 to 104000 and 0 to 95 give 105000 to 200000.
        /// </summary>
        private void buildRefVolTable8()
        {
            int j = 173;
            while (j >= 129)
            {
                vt.DDRRef8ToSMBVal.Add(j);
                vt.DDRRef8.Add(60000 + (Math.Abs((j - 173) * 44000 / -44)));
                j -= 1;
            }
            j = 0;
            while (j <= 95)
            {
                vt.DDRRef8ToSMBVal.Add(j);
                vt.DDRRef8.Add(105000 + (Math.Abs(j * 95000 / 95)));
                j += 1;
            }
        }

        /// <summary>
        /// Same layout as buildVolTable3, codes 163 down to 129 then 0 up to 105.
        /// </summary>
        private void buildRefVolTable9()
        {
            int j = 163;
            while (j >= 129)
            {
                vt.DDRRef9ToSMBVal.Add(j);
                vt.DDRRef9.Add(60000 + (Math.Abs((j - 163) * 34000 / -34)));
                j -= 1;
            }

            j = 0;
            while (j <= 105)
            {
                vt.DDRRef9ToSMBVal.Add(j);
                vt.DDRRef9.Add(95000 + (Math.Abs(j * 105000 / 105)));
                j += 1;
            }
        }

        /// <summary>
        /// Codes 138 down to 129 give 320000 to 329000 and 0 to 80 give 330000 to 410000, 91
        /// entries.
        /// </summary>
        private void buildRefVolTable10()
        {
            int j = 138;
            while (j >= 129)
            {
                vt.DDRRef10ToSMBVal.Add(j);
                vt.DDRRef10.Add(320000 + Math.Abs((j - 138) * 9000 / -9));
                j -= 1;
            }

            j = 0;
            while (j <= 80)
            {
                vt.DDRRef10ToSMBVal.Add(j);
                vt.DDRRef10.Add(330000 + (Math.Abs(j * 80000 / 80)));
                j += 1;
            }
        }

        /// <summary>
        /// Applies the value at position pos of an item's table: register items write the matching
        /// code byte, CPU_CORE and VccGT_VREF send the table value to up9506, offsets go through
        /// setVolOffset and the ring ratio through setRingMutilper. Every write except the
        /// reference GPIO call is skipped when SystemInfor reports the item unsupported. pos must
        /// be valid for the item's list; nothing is read back afterwards, so the m_* caches change
        /// only on the next getVol with bHWAction true.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    // The ring ratio is written only while CPU.LockMailBox() is false, since that
                    // is what gives the item its label.
                    if (!SystemInfor((int)SYSTEMINFOR.RING_RATIO).Equals(""))
                        setRingMutilper(vt.RingRatio[pos]);
                    break;

                case (int)SYSTEMINFOR.CPU_CORE:
                    if (!SystemInfor((int)SYSTEMINFOR.CPU_CORE).Equals(""))
                    {
                        int _vid = (int)vt.Vol1[pos];
                        // Position 0 of Vol1 holds -1, and that is what gets sent for it.
                        up9506.setVCore(0x8A, _vid);
                    }
                    break;

                case (int)SYSTEMINFOR.SYSTEM_AGENT:
                    // Code 128 goes out as 0, the inverse of getVol turning a 0 read into 128; a
                    // code list without 128 has its codes written unchanged.
                    if (!SystemInfor((int)SYSTEMINFOR.SYSTEM_AGENT).Equals(""))
                        Class_MSISMBService.ByteWrite(0x20, 0x01, vt.Vol2ToSMBVal[pos] == 128 ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.IO_VOLTAGE:
                    // Vol3ToSMBVal has no 128, so every code is written as stored, including 0 for
                    // position 35.
                    if (!SystemInfor((int)SYSTEMINFOR.IO_VOLTAGE).Equals(""))
                        Class_MSISMBService.ByteWrite(0x20, 0x02, vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.CPUGT_VOLTAGE:
                    if (!SystemInfor((int)SYSTEMINFOR.CPUGT_VOLTAGE).Equals(""))
                        Class_MSISMBService.ByteWrite(0x2A, 0x02, vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DDR_VOLTAGE:
                    if (!SystemInfor((int)SYSTEMINFOR.DDR_VOLTAGE).Equals(""))
                        Class_MSISMBService.ByteWrite(0x26, 0x03, vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;

                // PCH_VOLTAGE is not written in one step: the current position is read first and
                // the register is walked toward pos in moves of at most five positions, one
                // ByteWrite per move.
                case (int)SYSTEMINFOR.PCH_VOLTAGE:
                    if (!SystemInfor((int)SYSTEMINFOR.PCH_VOLTAGE).Equals(""))
                    {
                        int d = 0;
                        // d receives the current position from hardware; the read also refreshes
                        // m_Vol6.
                        getVol((int)SYSTEMINFOR.PCH_VOLTAGE, ref d, true);
                        if (d < 0)
                            d = pos;
                        // If the current code is not in the table, d is -1, and pos is then
                        // written directly.
                        if (pos >= d)
                        {
                            while (true)
                            {
                                // Going up from d = 60 to pos = 72 writes positions 65, 70, then
                                // 72; when pos equals d the loop still writes once.
                                d = pos > (d + 5) ? d + 5 : pos;
                                Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol6ToSMBVal[d] == 128 ? 0 : vt.Vol6ToSMBVal[d]);
                                if (pos == d)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                // Going down from 72 to 60 writes 67, 62, then 60; position 60
                                // holds code 128, so the last byte sent is 0.
                                d = pos < (d - 5) ? d - 5 : pos;
                                Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol6ToSMBVal[d] == 128 ? 0 : vt.Vol6ToSMBVal[d]);
                                if (pos == d)
                                    break;
                            }

                        }
                    }
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    // The GPIO output call comes before, and independent of, the support check, so
                    // it runs for DDR_VREF and both DQ items every time setVol is called for them.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                    if (!SystemInfor((int)SYSTEMINFOR.DDR_VREF).Equals(""))
                        Class_MSISMBService.ByteWrite(0x28, 0x03, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DDRChannelA_DQ_REF:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                    if (!SystemInfor((int)SYSTEMINFOR.DDRChannelA_DQ_REF).Equals(""))
                        Class_MSISMBService.ByteWrite(0x28, 0x01, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DDRChannelB_DQ_REF:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                    if (!SystemInfor((int)SYSTEMINFOR.DDRChannelB_DQ_REF).Equals(""))
                        Class_MSISMBService.ByteWrite(0x28, 0x02, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DDRChannelA_CMD_REF:
                    if (!SystemInfor((int)SYSTEMINFOR.DDRChannelA_CMD_REF).Equals(""))
                        Class_MSISMBService.ByteWrite(0x2A, 0x01, vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.VccGT_VREF:
                    if (!SystemInfor((int)SYSTEMINFOR.VccGT_VREF).Equals(""))
                    {
                        int _vid = (int)vt.DDRRef5[pos];
                        // Sends the DDRRef5 value, -1 for position 0.
                        up9506.setVccGT(0x8A, _vid);
                    }
                    break;

                case (int)SYSTEMINFOR.GT_VREF:
                    if (!SystemInfor((int)SYSTEMINFOR.GT_VREF).Equals(""))
                        Class_MSISMBService.ByteWrite(0x2A, 0x03, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DDRD_SYSTEMAGENT_VREF:
                    if (!SystemInfor((int)SYSTEMINFOR.DDRD_SYSTEMAGENT_VREF).Equals(""))
                        Class_MSISMBService.ByteWrite(0x26, 0x02, vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.IO_VREF:
                    if (!SystemInfor((int)SYSTEMINFOR.IO_VREF).Equals(""))
                        Class_MSISMBService.ByteWrite(0x20, 0x03, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.ChannelA_CKECH0:
                    if (!SystemInfor((int)SYSTEMINFOR.ChannelA_CKECH0).Equals(""))
                        Class_MSISMBService.ByteWrite(0x2A, 0x03, vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.ChannelA_CKECH1:
                    if (!SystemInfor((int)SYSTEMINFOR.ChannelA_CKECH1).Equals(""))
                        Class_MSISMBService.ByteWrite(0x26, 0x01, vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.CPU_CORE_OFFSET:
                    // Offset slot numbers match getVol: IO is slot 1 and SA slot 2.
                    if (!SystemInfor((int)SYSTEMINFOR.CPU_CORE_OFFSET).Equals(""))
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;

                case (int)SYSTEMINFOR.SA_OFFSET:
                    if (!SystemInfor((int)SYSTEMINFOR.SA_OFFSET).Equals(""))
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;

                case (int)SYSTEMINFOR.IO_OFFSET:
                    if (!SystemInfor((int)SYSTEMINFOR.IO_OFFSET).Equals(""))
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;

                case (int)SYSTEMINFOR.DRAM_OFFSET:
                    if (!SystemInfor((int)SYSTEMINFOR.DRAM_OFFSET).Equals(""))
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;

                case (int)SYSTEMINFOR.PCH_OFFSET:
                    if (!SystemInfor((int)SYSTEMINFOR.PCH_OFFSET).Equals(""))
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;

                case (int)SYSTEMINFOR.ST_OFFSET:
                    if (!SystemInfor((int)SYSTEMINFOR.ST_OFFSET).Equals(""))
                        setVolOffset(5, (int)vt.VolOffset6[pos]);

                    break;
            }


        }

        /// <summary>
        /// Returns the display label or flag text for an item, with an empty string meaning not
        /// available; getVol, setVol and buildTable test exactly for that empty string. Several
        /// items depend on the board name sMB containing "Z3" or on CPU.LockMailBox(), and items
        /// missing from the switch return empty.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string str = "";
            byte flag;

            switch (info)
            {
                case (int)SYSTEMINFOR.CPU:
                    str = "Intel";
                    break;

                case (int)SYSTEMINFOR.SB:
                    str = sMB;
                    break;

                case (int)SYSTEMINFOR.CHIPSET:
                    str = "Intel";
                    break;

                case (int)SYSTEMINFOR.MB:
                    str = sMB;
                    break;

                case (int)SYSTEMINFOR.SUPERIO:
                    str = "Nuvoton";
                    break;

                case (int)SYSTEMINFOR.SUPERIO2:
                    str = GetSuperIO();
                    break;

                case (int)SYSTEMINFOR.RING_RATIO:
                    // A true result from CPU.LockMailBox() removes the ring ratio, which also
                    // blocks its reads and writes.
                    str = CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;

                case (int)SYSTEMINFOR.MULTIPLIER:
                    str = "CPU Ratio";
                    break;

                case (int)SYSTEMINFOR.GT_RATIO_OFFSET:
                    str = "1";
                    break;

                case (int)SYSTEMINFOR.IGPU_RC6:
                    str = "1";
                    break;

                case (int)SYSTEMINFOR.BASE_FREQUENCY:
                    // String.Contains is an ordinal, case-sensitive test: only a board name
                    // containing "Z3" exposes base clock, CPU core, GT voltage and online burning.
                    str = sMB.Contains("Z3") ? "Base Clock (MHz)" : "";
                    break;

                case (int)SYSTEMINFOR.CPU_FEATURES:
                    str = "1";
                    break;

                case (int)SYSTEMINFOR.DRAM_TIMING:
                    str = "1";
                    break;

                case (int)SYSTEMINFOR.CPU_CORE:
                    str = sMB.Contains("Z3") ? "CPU Core voltage" : "";
                    break;

                case (int)SYSTEMINFOR.SYSTEM_AGENT:
                    str = "SA voltage";
                    break;

                case (int)SYSTEMINFOR.IO_VOLTAGE:
                    str = "IO voltage";
                    break;

                case (int)SYSTEMINFOR.CPUGT_VOLTAGE:
                    // An empty label turns CPUGT_VOLTAGE off everywhere: its table is not built,
                    // and getVol and setVol skip it.
                    str = "";
                    break;

                case (int)SYSTEMINFOR.DDR_VOLTAGE:
                    str = "PLL OC voltage";
                    break;

                case (int)SYSTEMINFOR.PCH_VOLTAGE:
                    str = "DRAM voltage";
                    break;

                case (int)SYSTEMINFOR.DDR_VREF_GROUP:
                    str = "DDR VREF";
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    // The reference, CKE and offset items that break with no label leave str
                    // empty, so buildTable leaves their tables unbuilt and getVol and setVol skip
                    // their hardware access, apart from setVol's GPIO call.
                    break;

                case (int)SYSTEMINFOR.DDRChannelA_DQ_REF:
                    break;

                case (int)SYSTEMINFOR.DDRChannelB_DQ_REF:
                    break;

                case (int)SYSTEMINFOR.DDRChannelA_CMD_REF:
                    break;

                case (int)SYSTEMINFOR.VccGT_VREF:
                    str = sMB.Contains("Z3") ? "GT voltage" : "";
                    break;

                case (int)SYSTEMINFOR.GT_VREF:
                    break;

                case (int)SYSTEMINFOR.DDRD_SYSTEMAGENT_VREF:
                    str = "PCH voltage";
                    break;

                case (int)SYSTEMINFOR.IO_VREF:
                    str = "ST PLL voltage";
                    break;

                case (int)SYSTEMINFOR.ChannelA_CKECH0:
                    break;

                case (int)SYSTEMINFOR.ChannelA_CKECH1:
                    break;

                case (int)SYSTEMINFOR.CPU_CORE_OFFSET:
                    break;

                case (int)SYSTEMINFOR.SA_OFFSET:
                    break;

                case (int)SYSTEMINFOR.IO_OFFSET:
                    break;

                case (int)SYSTEMINFOR.DRAM_OFFSET:
                    break;

                case (int)SYSTEMINFOR.PCH_OFFSET:
                    break;

                case (int)SYSTEMINFOR.ST_OFFSET:
                    break;

                case (int)SYSTEMINFOR.CPU_CORE_HW:
                    str = "GT voltage";
                    break;

                case (int)SYSTEMINFOR.GT_HW_VOLTAGE:
                    str = "DRAM voltage";
                    break;

                case (int)SYSTEMINFOR.DRAM_HW_VOLTAGE:
                    str = "CPU IO voltage";
                    break;

                case (int)SYSTEMINFOR.IO_HW_VOLTAGE:
                    str = "CPU SA voltage";
                    break;

                case (int)SYSTEMINFOR.SA_HW_VOLTAGE:
                    str = "PCH voltage";
                    break;

                case (int)SYSTEMINFOR.PCH_HW_VOLTAGE:
                    break;

                case (int)SYSTEMINFOR.ST_HW_VOLTAGE:
                    break;

                case (int)SYSTEMINFOR.FAN_CONFIG_MAX_SPEED:
                    break;

                case (int)SYSTEMINFOR.CPU_FAN1:
                    str = "CPU fan 1";
                    break;

                case (int)SYSTEMINFOR.PUMP_FAN1:
                    str = "PUMP fan 1";
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN1:
                    str = "SYS fan 1";
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN2:
                    str = "SYS fan 2";
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN3:
                    str = "SYS fan 3";
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN4:
                    str = "SYS fan 4";
                    break;

                case (int)SYSTEMINFOR.FAN_CONFIG_PROTECT:
                    break;

                case (int)SYSTEMINFOR.RESET_COUNTER:
                    str = "1";
                    break;

                case (int)SYSTEMINFOR.HARDWARE_RESET_COUNTER:
                    str = "1";
                    break;

                case (int)SYSTEMINFOR.ONLINE_BURING:
                    str = sMB.Contains("Z3") ? "1" : "";
                    break;

                case (int)SYSTEMINFOR.EXTREME_CORE_RATIO:
                    str = "";
                    break;

                case (int)SYSTEMINFOR.CPU_THERMAL_SENSOR:
                    str = "CPU";
                    break;

                case (int)SYSTEMINFOR.SYSTEM_THERMAL_SENSOR:
                    str = "System";
                    break;

                case (int)SYSTEMINFOR.BLUE_SCREEN_DEBUG:
                    str = "";
                    break;

                case (int)SYSTEMINFOR.IntelChipsetParam:
                    str = "Intel";
                    break;

                case (int)SYSTEMINFOR.ICH_TEMP_SENSOR:
                    break;

                case (int)SYSTEMINFOR.REALTEK_DOWNLOAD:
                    str = "Realtek";
                    break;

                case (int)SYSTEMINFOR.MBID:
                    str = "1";
                    break;

                case (int)SYSTEMINFOR.IS_NEW_BIOS:
                    // Bit 7 of the flag byte decides: 0x85 >> 7 is 1, giving "1", while 0x7F >> 7
                    // is 0, giving an empty string.
                    flag = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    str = (flag >> 7) == 1 ? "1" : "";
                    break;

                case (int)SYSTEMINFOR.ONOFF_NEW_FEAT:
                    flag= Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masking with 0x40 first makes the shift yield only 0 or 1: 0x41 becomes
                    // 0x40, then 1, giving "1".
                    flag = (byte)(flag & 0x40);
                    str = (flag >> 6) == 1 ? "1" : "";
                    break;
            }
            return str;

        }

        /// <summary>
        /// Returns the localized caption for an item from the WPF application resources, under the
        /// same availability rules as SystemInfor: LockMailBox for the ring ratio and "Z3" in sMB
        /// for CPU core and GT voltage. FindResource throws when a key is missing and needs
        /// Application.Current, so this runs only inside the WPF application; fan names stay
        /// literal and unlisted items return empty.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string str = "";

            switch (info)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    // The caption disappears under the same LockMailBox condition that hides the
                    // item in SystemInfor.
                    str = (CPU.LockMailBox() ? "" : (string)Application.Current.FindResource("m_Ringratio"));
                    break;

                case (int)SYSTEMINFOR.CPU_CORE:
                    str = (sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_CPUCore_V") : "");
                    break;

                case (int)SYSTEMINFOR.SYSTEM_AGENT:
                    str = (string)Application.Current.FindResource("m_SA_V");

                    break;

                case (int)SYSTEMINFOR.IO_VOLTAGE:
                    str = (string)Application.Current.FindResource("m_IO_V");

                    break;

                case (int)SYSTEMINFOR.CPUGT_VOLTAGE:
                    str = "";
                    break;

                case (int)SYSTEMINFOR.DDR_VOLTAGE:
                    str = (string)Application.Current.FindResource("m_PLLOC_V");
                    break;

                case (int)SYSTEMINFOR.PCH_VOLTAGE:
                    str = (string)Application.Current.FindResource("m_DRAM_V");

                    break;

                // ddr ref
                case (int)SYSTEMINFOR.DDR_VREF:
                    break;

                case (int)SYSTEMINFOR.DDRChannelA_DQ_REF:
                    break;

                case (int)SYSTEMINFOR.DDRChannelB_DQ_REF:
                    break;

                case (int)SYSTEMINFOR.DDRChannelA_CMD_REF:
                    break;

                case (int)SYSTEMINFOR.VccGT_VREF:
                    str = (sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_GT_V") : "");
                    break;

                case (int)SYSTEMINFOR.GT_VREF:
                    break;

                case (int)SYSTEMINFOR.DDRD_SYSTEMAGENT_VREF:

                    str = (string)Application.Current.FindResource("m_PCH_V");

                    break;

                case (int)SYSTEMINFOR.IO_VREF:
                    str = (string)Application.Current.FindResource("m_STPLL_V");
                    break;

                case (int)SYSTEMINFOR.ChannelA_CKECH0:
                    break;

                case (int)SYSTEMINFOR.ChannelA_CKECH1:
                    break;

                //offset
                case (int)SYSTEMINFOR.CPU_CORE_OFFSET:
                    break;

                case (int)SYSTEMINFOR.SA_OFFSET:
                    break;

                case (int)SYSTEMINFOR.IO_OFFSET:
                    break;

                case (int)SYSTEMINFOR.DRAM_OFFSET:
                    break;

                case (int)SYSTEMINFOR.PCH_OFFSET:
                    break;

                case (int)SYSTEMINFOR.ST_OFFSET:
                    break;

                // HW
                case (int)SYSTEMINFOR.CPU_CORE_HW:
                    str = (string)Application.Current.FindResource("m_GT_V");
                    break;

                case (int)SYSTEMINFOR.GT_HW_VOLTAGE:
                    str = (string)Application.Current.FindResource("m_DRAM_V");
                    break;

                case (int)SYSTEMINFOR.DRAM_HW_VOLTAGE:
                    str = (string)Application.Current.FindResource("m_IO_V");
                    break;

                case (int)SYSTEMINFOR.IO_HW_VOLTAGE:
                    str = (string)Application.Current.FindResource("m_SA_V");
                    break;

                case (int)SYSTEMINFOR.SA_HW_VOLTAGE:
                    str = (string)Application.Current.FindResource("m_PCH_V");
                    break;

                case (int)SYSTEMINFOR.PCH_HW_VOLTAGE:
                    break;

                case (int)SYSTEMINFOR.ST_HW_VOLTAGE:
                    break;

                case (int)SYSTEMINFOR.FAN_CONFIG_MAX_SPEED:
                    break;

                case (int)SYSTEMINFOR.CPU_FAN1:
                    str = "CPU fan 1";
                    break;

                case (int)SYSTEMINFOR.PUMP_FAN1:
                    str = "PUMP fan 1";
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN1:
                    str = "SYS fan 1";
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN2:
                    str = "SYS fan 2";
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN3:
                    str = "SYS fan 3";
                    break;

                case (int)SYSTEMINFOR.SYSTEM_FAN4:
                    str = "SYS fan 4";
                    break;

                case (int)SYSTEMINFOR.FAN_CONFIG_PROTECT:
                    break;

                case (int)SYSTEMINFOR.CPU_THERMAL_SENSOR:
                    // Thermal sensor captions are localized, unlike the literal fan names above.
                    str = (string)Application.Current.FindResource("m_CPU");
                    break;

                case (int)SYSTEMINFOR.SYSTEM_THERMAL_SENSOR:
                    str = (string)Application.Current.FindResource("m_SYS");
                    break;

                case (int)SYSTEMINFOR.BLUE_SCREEN_DEBUG:
                    break;
            }

            return str;
        }


    }
}
