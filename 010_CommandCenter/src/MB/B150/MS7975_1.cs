/*
 * Implements one board's overclocking controls: lookup tables that pair hardware register bytes
 * with voltage steps, and methods that read, write, default and range-check those steps. The
 * constructor builds the tables in parallel through buildTable. getVol then turns a hardware
 * reading (an SMBus byte, a voltage-controller register, a BIOS setting or a super I/O reading)
 * into a table index and a value in volts, and setVol takes an index from the same table and
 * writes the matching register byte. Table values use 100000 per volt, so 60000 is 0.600 V.
 * SystemInfor returns an empty string for an unsupported feature, and most table builds, reads and
 * writes check it first; readings are cached in inherited m_ fields, which getVol returns without
 * touching hardware when bHWAction is false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace CommandCenter.MB.B150
{
    /// <summary>
    /// All tables live in the inherited vt object and the last readings in inherited m_ fields, so
    /// getVol, setVol, getVolDefault, IsWarningLevel and getWarningLevel rely on buildTable having
    /// filled the list for the id they are given. Where a value list has a ToSMBVal companion, one
    /// index means the same step in both lists, because each builder appends to the pair in the
    /// same loop iteration.
    /// </summary>
    class MS7975_1 : Mainboard
    {
        #region 電壓相關與BUF
        /// <summary>
        /// 電壓得SMB設定相關值EX.address = 0x80 to slave 0 is 128 ; address = 0x20 to slave 1 is 32...
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            /// <summary>
            /// Each _SLV and _PORT pair with the same prefix is passed as the two arguments of
            /// ByteRead and ByteWrite for one voltage channel. Several members share a value
            /// (VOL2_SLV, VOL3_SLV and REFVOL8_SLV are all 0x20), which C# allows; the code here
            /// uses these members only through int casts, so the shared values cause no lookup
            /// clash.
            /// </summary>
            VOL1_SLV = 0x80, VOL1_PORT = 0x00, 
            VOL2_SLV = 0x20, VOL2_PORT = 0x01, 
            VOL3_SLV = 0x20, VOL3_PORT = 0x02, 
            VOL4_SLV = 0x2A, VOL4_PORT = 0x02,
            VOL5_SLV = 0x26, VOL5_PORT = 0x03,
            VOL6_SLV = 0x26, VOL6_PORT = 0x01,
            REFVOL1_SLV = 0x28, REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28, REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x28, REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x2A, REFVOL4_PORT = 0x01,
            REFVOL5_SLV = 0x80, REFVOL5_PORT = 0x01,
            REFVOL6_SLV = 0x2A, REFVOL6_PORT = 0x03,
            REFVOL7_SLV = 0x26, REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20, REFVOL8_PORT = 0x03,
            HW_MONITOR2 = 0x5C, HW_MONITOR3 = 0x5A
        }

        /// <summary>
        /// 電壓狀態的判斷臨界值
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// FSB bounds are compared directly with the float entries of vt.FSB: IsWarningLevel
            /// flags a value above 103 or below 97, and getWarningLevel looks up these two numbers
            /// as the ends of its range.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,
            /// <summary>
            /// Voltage limits use the table scale of 100000 per volt, so Vol1_Upper 136000 is 1.36
            /// V. The warning methods read only the _Upper members for voltages, and the _Lower
            /// members are all zero. A leading zero is still a decimal literal in C#, so 081000 is
            /// 81000.
            /// </summary>
            Vol1_Upper = 136000, Vol1_Lower = 000000,
            Vol2_Upper = 121000, Vol2_Lower = 000000,
            Vol3_Upper = 116000, Vol3_Lower = 000000,
            Vol4_Upper = 131000, Vol4_Lower = 000000,
            Vol5_Upper = 131000, Vol5_Lower = 000000,
            Vol6_Upper = 180000, Vol6_Lower = 000000,
            RefVol_Upper = 281000, RefVol_Lower = 000000,
            RefVol2_Upper = 081000, RefVol2_Lower = 000000,
            RefVol3_Upper = 081000, RefVol3_Lower = 000000,
            RefVol4_Upper = 131000, RefVol4_Lower = 000000,
            RefVol5_Upper = 136000, RefVol5_Lower = 000000,
            RefVol6_Upper = 131000, RefVol6_Lower = 000000,
            RefVol7_Upper = 121000, RefVol7_Lower = 000000,
            RefVol8_Upper = 131000, RefVol8_Lower = 000000,
            /// <summary>
            /// Offset limits use the scale of the offset tables, where each step is 100, so
            /// VolOffset3_Upper 10000 falls on table index 100. The warning methods pair OFFSET1
            /// with the VolOffset2 limit, and OFFSET5 and OFFSET6 with the VolOffset4 limit.
            /// </summary>
            VolOffset1_Upper = 5000, VolOffset1_Lower = 0,
            VolOffset2_Upper = 5000, VolOffset2_Lower = 0,
            VolOffset3_Upper = 10000, VolOffset3_Lower = 0,
            VolOffset4_Upper = 20000, VolOffset4_Lower = 0,
            VolOffset5_Upper = 20000, VolOffset5_Lower = 0,
            VolOffset6_Upper = 20000, VolOffset6_Lower = 0
        }
        #endregion



        /// <summary>
        /// Sets up the INI store, probes the voltage controller and fills the tables before the fan
        /// values are assigned. Parallel.For blocks until all 28 ids are done, so the tables are
        /// complete once the constructor returns.
        /// </summary>
        public MS7975_1()
            : base()
        {
            // The INI file under MOTHERBOARD_VARIABLE.strWindir holds the "VOL" section flags.
            // setVol writes these flags, and getVol reads them to decide where the CPU core and GT
            // voltages come from.
            read_INI = new Class.Class_INI(string.Format(@"{0}PELRAVEL\Command Center\MSICTL.cfg", MOTHERBOARD_VARIABLE.strWindir));
            // bSupportISL is set only here. In getVol and setVol it chooses between register
            // access through isl95858 and the BIOS/INI path for the CPU core and GT voltages.
            bSupportISL = isl95858.CheckSupport(128,0);
            // Each id from 0 to 27 is logged under its SYSTEMINFOR name and passed to buildTable.
            // Ids run on pool threads in no set order. buildRefVolTable2 reads the PCH reading and
            // vt.Vol6 through getVol, so it depends on buildVolTable6 having filled that list.
            Action<int> volLoopThreadTask = (i) =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()));
                buildTable(i);
            };
            Parallel.For(0, 28, volLoopThreadTask);

            #region 偵測pwm色塊用
            // Board-specific numbers for the inherited system fan 1 and fan 2 fields; this part of
            // the constructor only assigns them.
            nSysFan1 = 0xC0;
            nSysFan2 = 0xC4;
            nSysFan1_Bank = 0x01;
            nSysFan2_Bank = 0x03;
            nSysFan1_Speed = 0x01;
            nSysFan2_Speed = 0x11;
            nDefaultSysFan_1 = 0x00;
            nDefaultSysFan_2 = 0x12;
            nDefaultSysFanSpeed_1 = 0x36;
            nDefaultSysFanSpeed_2 = 0x38;
            #endregion
        }

        /// <summary>
        /// Both the start and the end of automatic fan control delegate to the super I/O service's
        /// ...4 calls; setAutoFanEnd passes that call's Boolean back unchanged.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }
        public override Boolean setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        /// <summary>
        /// Reads one channel, reports its table index in pos1 and returns the value divided by
        /// 100000, which is volts for the voltage channels. With bHWAction false no hardware is
        /// touched: pos1 stays 0 and the cached m_ field is returned. With bHWAction true and a
        /// non-empty SystemInfor for the id, the channel is read and pos1 becomes its index in the
        /// channel's table, or -1 if the reading is not there. An id with no case returns 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float Result = 0.0F;
            Byte reg;
            List<string> csResult = new List<string>();
            string result = "";
            bool bVal = false;
            float ringR;
            // pos1 stays 0 unless a hardware branch below assigns it, so a caller cannot tell a
            // skipped read from a reading at index 0.
            pos1 = 0;
            switch (Vol)
            {
                // The ring ratio case returns its index, not a ratio: Result takes pos1, so index
                // 12 comes back as 12 / 100000 = 0.00012 after the shared division at the end.
                case (int)SYSTEMINFOR.VOL_RING_MULTIPER://Ring Ratio
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOL_RING_MULTIPER) != "")
                        {
                            ringR = getRingsetMutilper(true);
                            // A ratio of 0 or 83 is looked up as -1, so it matches a -1 entry in
                            // vt.RingRatio if the table has one. getVolDefault treats the same two
                            // values as index 0.
                            ringR = (ringR == 0) || (ringR == 83) ? -1 : ringR;
                            pos1 = vt.RingRatio.IndexOf(ringR);
                        }
                    }
                    Result = pos1;
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_VOLTAGE://CPU_Vcore1   
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOL_CPU_VOLTAGE) != "")
                        {
                            // With the voltage controller present, the register value is taken as
                            // it is and must match a table entry exactly. A value between steps
                            // gives pos1 -1, while m_Vol1 still holds the raw value.
                            if (bSupportISL)
                            {
                                m_Vol1 = isl95858.getVolReg(0x80, 0x00); //2018/03/07 Update for Z1 series (v1.0.10.16) Start                              
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                            else
                            {
                                // Until setVol has stored "on" under VOL/CPU, the starting value
                                // comes from the BIOS setting; once this program has written the
                                // voltage, getVCoreOffset is used instead. A missing BIOS value
                                // (bVal false), a parsed value of zero or less, or a parse that
                                // throws all fall back to getVCoreOffset.
                                if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                                {
                                    result = Class_MSIBIOSDataService.GetBIOSC(ref csResult, "CPU Core Voltage ", "Overclocking", ref bVal, "false");
                                    if (bVal)
                                    {
                                        try
                                        {
                                            int Bios_Vol = (int)Class_LogMessage.StringToInt(result);
                                            // The BIOS figure is scaled by 100 into table units;
                                            // for example 1250 becomes 125000, which is 1.25 V on
                                            // this scale.
                                            m_Vol1 = Bios_Vol > 0 ? Bios_Vol * 100 : getVCoreOffset();
                                        }
                                        catch (Exception ex)
                                        {
                                            m_Vol1 = getVCoreOffset();
                                        }
                                    }
                                    else
                                        m_Vol1 = getVCoreOffset();
                                }
                                else
                                    m_Vol1 = getVCoreOffset();

                                // Unlike the register path, this value is snapped to the table.
                                // The entry that ranks first under GetVoltageDiscount against
                                // m_Vol1 is chosen, its index becomes pos1, and m_Vol1 is replaced
                                // by that entry. The -1 entry at index 0 takes part in the ranking
                                // like any other. An empty Vol1 would make First throw.
                                pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                                if ((pos1 >= 0) && (pos1 < vt.Vol1.Count))
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                        }
                        //2018/03/07 Update for Z1 series (v1.0.10.16) End
                    }
                    Result = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.VOL_SA_VOLTAGE://CPU_GT1
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOL_SA_VOLTAGE) != "")
                        {
                            // The SMBus byte is matched against Vol2ToSMBVal, which holds 0x2D
                            // down to 0x01 and 0x80 up to 0xDF but no 0x00. A device byte of 0x00
                            // is therefore read as 0x80, which mirrors setVol writing 0x00 for the
                            // table's 0x80. Example: 0x80 is index 45, value 105000, returned as
                            // 1.05.
                            reg = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                            if (reg == 0x00)
                                reg = 0x80;
                            pos1 = vt.Vol2ToSMBVal.IndexOf(reg);
                            if ((pos1 >= 0) && (pos1 < vt.Vol2.Count()))
                                m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    Result = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_IO_VOLTAGE://CPU_VCCIO               
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOL_CPU_IO_VOLTAGE) != "")
                        {
                            reg = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                            // Vol3ToSMBVal runs from 0xA3 down to 0x81 and then from 0x00 up to
                            // 0x69, with no 0x80, so here the fold goes the other way: a device
                            // byte of 0x80 is read as 0x00 (index 35, 95000, 0.95 V). A byte
                            // outside the list leaves pos1 at -1 and m_Vol3 unchanged.
                            if (reg == 0x80)
                                reg = 0x00;
                            pos1 = vt.Vol3ToSMBVal.IndexOf(reg);
                            if ((pos1 >= 0) && (pos1 < vt.Vol3.Count()))
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    Result = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.VOL_SA_IO_VOLTAGE://CPU_VCCSA
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOL_SA_IO_VOLTAGE) != "")
                        {
                            // Same fold as the CPU IO channel; in Vol4ToSMBVal, 0x00 sits at index
                            // 40 with the value 100000.
                            reg = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                            if (reg == 0x80)
                                reg = 0x00;
                            pos1 = vt.Vol4ToSMBVal.IndexOf(reg);
                            if ((pos1 >= 0) && (pos1 < vt.Vol4.Count()))
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    Result = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.VOL_DDR_VOLTAGE://CPU_VDDQ
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOL_DDR_VOLTAGE) != "")
                        {
                            // Vol5ToSMBVal puts 0x00 at index 60 with 120000. Bytes 0x51 to 0x7F
                            // and bytes above 0xBC are not in the list and give pos1 -1.
                            reg = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                            if (reg == 0x80)
                                reg = 0x00;
                            pos1 = vt.Vol5ToSMBVal.IndexOf(reg);
                            if ((pos1 >= 0) && (pos1 < vt.Vol5.Count()))
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    Result = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.VOL_PCH_VOLTAGE://PCH_VOLTAGE
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOL_PCH_VOLTAGE) != "")
                        {
                            // Vol6ToSMBVal holds 0x3C down to 0x01 and then 0x80 to 0xA8, so 0x00
                            // is folded to 0x80 (index 60, 120000). setVol and buildRefVolTable2
                            // also call this case to get the current PCH index.
                            reg = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                            if (reg == 0x00)
                                reg = 0x80;
                            pos1 = vt.Vol6ToSMBVal.IndexOf(reg);
                            if ((pos1 >= 0) && (pos1 < vt.Vol6.Count()))
                                m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    Result = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_DDR_REF_VOLTAGE://CPU_DDR_REF
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOL_CPU_DDR_REF_VOLTAGE) != "")
                        {
                            // DDRRefToSMBVal covers every byte except 0x80 and 0xFF. Bytes 0xFE
                            // down to 0x81 map to 124000 through 249000, bytes 0x00 to 0x7F map to
                            // 250000 through 377000, and 0x80 is folded to 0x00.
                            reg = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            if (reg == 0x80)
                                reg = 0x00;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(reg);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    Result = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.VOL_DDR_REF_VOLTAGE2://DDRREF2 
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOL_DDR_REF_VOLTAGE2) != "")
                        {
                            // DDRRef2 is rebuilt from the PCH reading by buildRefVolTable2, so the
                            // value a byte maps to here depends on the PCH voltage at the time
                            // that table was built.
                            reg = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                            if (reg == 0x00)
                                reg = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(reg);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count()))
                                m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }
                    Result = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_IO_VOLTAGE2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOL_CPU_IO_VOLTAGE2) != "")
                        {
                            // This channel reads its own slave and port but looks the byte up in
                            // the DDRRef2 lists. setVol and the warning methods use the same lists
                            // for it, so it shares DDRRef2's PCH-based scale.
                            reg = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                            if (reg == 0x00)
                                reg = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(reg);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count()))
                                m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }
                    Result = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_SA_VOLTAGE2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOL_CPU_SA_VOLTAGE2) != "")
                        {
                            // DDRRef4 has the Vol4 layout: 0xA8 down to 0x81 for 60000 to 99000,
                            // and 0x00 to 0x64 for 100000 to 200000, with 0x80 folded to 0x00.
                            reg = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                            if (reg == 0x80)
                                reg = 0x00;
                            pos1 = vt.DDRRef4ToSMBVal.IndexOf(reg);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef4.Count()))
                                m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }
                    Result = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_GT_VOLTAGE://CPU_VCCGT
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOL_CPU_GT_VOLTAGE) != "")
                        {
                            if (bSupportISL)
                            {
                                // GT voltage follows the core voltage path, with 0x01 instead of
                                // 0x00 as the controller's second argument, the VOL/GPU INI flag,
                                // and the DDRRef5 table, which has Vol1's -1 entry and 0.600 V to
                                // 1.550 V range.
                                m_RefVol5 = isl95858.getVolReg(0x80, 0x01);
                                pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                            }
                            else
                            {
                                if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                                {
                                    result = Class_MSIBIOSDataService.GetBIOSC(ref csResult, "CPU GT Voltage ", "Overclocking", ref bVal, "false");
                                    if (bVal)
                                    {
                                        try
                                        {
                                            int Bios_Vol = (int)Class_LogMessage.StringToInt(result);
                                            m_RefVol5 = Bios_Vol > 0 ? Bios_Vol * 100 : getGTOffset();
                                        }
                                        catch (Exception ex)
                                        {
                                            m_RefVol5 = getGTOffset();
                                        }
                                    }
                                    else
                                        m_RefVol5 = getGTOffset();
                                }
                                else
                                    m_RefVol5 = getGTOffset();

                                // As for core voltage, the BIOS or offset value is snapped to the
                                // DDRRef5 entry that ranks first under GetVoltageDiscount, and
                                // m_RefVol5 takes that entry.
                                pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                                if ((pos1 >= 0) && (pos1 < vt.DDRRef5.Count))
                                    m_RefVol5 = vt.DDRRef5[pos1];
                            }
                        }
                    }
                    Result = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.VOL_VCCSA_VOLTAGE3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOL_VCCSA_VOLTAGE3) != "")
                        {
                            reg = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                            if (reg == 0x80)
                                reg = 0x00;
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(reg);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef6.Count()))
                                m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }
                    Result = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.VOL_DDR_REF_VOLTAGE3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOL_DDR_REF_VOLTAGE3) != "")
                        {
                            // DDRRef7 holds 0x28 down to 0x01 and then 0x80 to 0xE4, so 0x00 is
                            // folded to 0x80 (index 40, 100000).
                            reg = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                            if (reg == 0x00)
                                reg = 0x80;
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(reg);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef7.Count()))
                                m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }
                    Result = m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_IO_VOLTAGE3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOL_CPU_IO_VOLTAGE3) != "")
                        {
                            reg = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                            if (reg == 0x80)
                                reg = 0x00;
                            pos1 = vt.DDRRef8ToSMBVal.IndexOf(reg);
                            if ((pos1 >= 0) && (pos1 < vt.DDRRef8.Count()))
                                m_RefVol8 = vt.DDRRef8[pos1];
                        }
                    }
                    Result = m_RefVol8;
                    break;
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOL_Vol_OFFSET1) != "")
                        {
                            // getVolOffset and setVolOffset take a slot number that differs from
                            // the id: OFFSET1 uses 0, OFFSET2 uses 2, OFFSET3 uses 1, and OFFSET4
                            // to OFFSET6 use 3, 4 and 5. The offset is cast to int and is found in
                            // the table only if it is a multiple of 100 from 0 to 99000.
                            m_VolOffset1 = getVolOffset(0);
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }
                    }
                    Result = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOL_Vol_OFFSET2) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                    }
                    Result = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOL_Vol_OFFSET3) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                    }
                    Result = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOL_Vol_OFFSET4) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                    }
                    Result = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOL_Vol_OFFSET5) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                    }
                    Result = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.VOL_Vol_OFFSET6) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                    }
                    Result = m_VolOffset6;
                    break;
                case (int)MOTHERBOARD_VARIABLE.HWAction.VOL_HW1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MOTHERBOARD_VARIABLE.HWAction.VOL_HW1) != "")
                        {
                            // HW1 is read once from register 0x8B with no retry; the other
                            // hardware-monitor reads below retry while they get zero or less.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        }
                    }
                    // Each hardware-monitor result is multiplied by 100 here and divided by 100000
                    // at the return, so a cached 1200 comes back as 1.2.
                    Result = m_HWVol1 * 100;
                    break;
                case (int)MOTHERBOARD_VARIABLE.HWAction.VOL_HW2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MOTHERBOARD_VARIABLE.HWAction.VOL_HW2) != "")
				        {
                            // The loop reads at least once. It stops on the first positive value
                            // or after seven reads, when the counter has reached 6 and the break
                            // fires, and it keeps the last reading even if that is still zero or
                            // negative.
                            int i = 0;
					
					        do {
						        // This reading and HW5's are doubled before being cached.
						        m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
						        if (i > 5)
						        {
							        break;
						        }
						        i++;

					        } while (m_HWVol2 <= 0);
				        }
                    }
                    Result = m_HWVol2 * 100;
                    break;
                case (int)MOTHERBOARD_VARIABLE.HWAction.VOL_HW3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MOTHERBOARD_VARIABLE.HWAction.VOL_HW3) != "")
				        {
                            int i = 0;
					
					        do {
						        // HW3, HW6 and HW7 all read register 0x86, each into its own cache
						        // field.
						        m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
						        if (i > 5)
						        {
							            break;
						        }
						        i++;

					        } while (m_HWVol3 <= 0);
				        }
                    }
                    Result = m_HWVol3 * 100;
                    break;
                case (int)MOTHERBOARD_VARIABLE.HWAction.VOL_HW4:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MOTHERBOARD_VARIABLE.HWAction.VOL_HW4) != "")
				        {
                            int i = 0;
					
					        do {
						        m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
						        if (i > 5)
						        {
							        break;
						        }
						        i++;

					        } while (m_HWVol4 <= 0);
				        }
                    }
                    Result = m_HWVol4 * 100;
                    break;
                case (int)MOTHERBOARD_VARIABLE.HWAction.VOL_HW5:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MOTHERBOARD_VARIABLE.HWAction.VOL_HW5) != "")
				        {
                            int i = 0;
					
					        do {
						        m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
						        if (i > 5)
						        {
							        break;
						        }
						        i++;

					        } while (m_HWVol5 <= 0);
				        }
                    }
                    Result = m_HWVol5 * 100;
                    break;
                case (int)MOTHERBOARD_VARIABLE.HWAction.VOL_HW6:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MOTHERBOARD_VARIABLE.HWAction.VOL_HW6) != "")
				        {
                            int i = 0;
					
					        do {
						        m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
						        if (i > 5)
						        {
							        break;
						        }
						        i++;
					        } while (m_HWVol6 <= 0);
				        }
                    }
                    Result = m_HWVol6 * 100;
                    break;
                case (int)MOTHERBOARD_VARIABLE.HWAction.VOL_HW7:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)MOTHERBOARD_VARIABLE.HWAction.VOL_HW7) != "")
				        {
                            int i = 0;

					        do {
						        m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
						        if (i > 5)
						        {
							        break;
						        }
						        i++;
					        } while (m_HWVol7 <= 0);
				        }
                    }
                    Result = m_HWVol7 * 100;
                    break;
            }
            // The single exit divides by 100000, turning table units into volts (120000 becomes
            // 1.2) and putting the scaled hardware-monitor readings in the same unit.
            return Result / 100000;
        }

        /// <summary>
        /// Returns the table index of a channel's default setting as a double, or -1 when the id
        /// has no case or the value is not in its table. It reads no voltage from hardware; only
        /// the ratio cases query the CPU service or memory.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double pos = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.VOL_RING_MULTIPER:
                    float ringR = 0;
                    ringR = getDefaultRingMutilper();
                    // A ring ratio of 0 or 83 gives default index 0 instead of a lookup, matching
                    // getVol's treatment of the same two values.
                    if (((int)ringR == 0) || ((int)ringR == 83))
                    {
                        pos = 0;
                    }
                    else
                    {
                        pos = vt.RingRatio.IndexOf((int)ringR);
                    }
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_RATIO:
                    int cpumaxRatio = 0; int cpuminRatio = 0;
                    // The default CPU ratio is the index of the maximum non-turbo ratio that the
                    // CPU service reports.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref cpumaxRatio, ref cpuminRatio);
                    pos = vt.Multiplier.IndexOf(cpumaxRatio);
                    break;
                case (int)SYSTEMINFOR.VOL_GPU_RATIO:
                    if (SystemInfor((int)MOTHERBOARD_VARIABLE.VOL_GPU_RATIO_SUPPORT) != "")
                    {
                        int Ratio = 0;
                        // The GPU ratio is read from a fixed memory address and looked up only
                        // when SystemInfor reports GPU ratio support; without support pos stays
                        // -1.
                        Ratio = Class_PELRAVELCommService.readMemory((UInt32)0xFED15998);
                        pos = Convert.ToDouble(vt.GPURatio.IndexOf(Ratio));
                    }
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_VOLTAGE:
                    long tolVCC = 120000;
                    // buildVolTable1 puts -1 at index 0, so with that table Vol1[0] is negative,
                    // the search is for -1 and the default is index 0. 120000 is searched for only
                    // when the table starts at zero or above.
                    if (vt.Vol1[0] < 0) tolVCC = -1;
                    pos = vt.Vol1.IndexOf(tolVCC);
                    break;
                case (int)SYSTEMINFOR.VOL_SA_VOLTAGE:
                    // For the SMBus channels the default is the index of register byte 0x80 or
                    // 0x00: 0x80 in Vol2ToSMBVal is index 45 (1.05 V), and 0x00 is index 35 in
                    // Vol3 (0.95 V), 40 in Vol4 (1.00 V) and 60 in Vol5 (1.20 V). Below, 0x80 in
                    // Vol6 is index 60 (1.20 V).
                    pos = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_IO_VOLTAGE:
                    pos = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.VOL_SA_IO_VOLTAGE:
                    pos = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.VOL_DDR_VOLTAGE:
                    pos = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.VOL_PCH_VOLTAGE:
                    pos = vt.Vol6ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_DDR_REF_VOLTAGE:
                    // 0x00 in DDRRefToSMBVal is index 126, with the value 250000.
                    pos = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.VOL_DDR_REF_VOLTAGE2:
                case (int)SYSTEMINFOR.VOL_CPU_IO_VOLTAGE2:
                    // Both ids that use the DDRRef2 lists default to the entry for 0x80.
                    // buildRefVolTable2 gives that entry the value PCH, half the PCH voltage read
                    // when the table was built.
                    pos = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_SA_VOLTAGE2:
                    pos = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_GT_VOLTAGE:
                    long tolVCCGT = 100000;
                    // Same rule as core voltage: DDRRef5 starts with -1, so the default is index
                    // 0, and 100000 is searched for only when the table starts at zero or above.
                    if (vt.DDRRef5[0] < 0) tolVCCGT = -1;
                    pos = vt.DDRRef5.IndexOf(tolVCCGT);
                    break;
                case (int)SYSTEMINFOR.VOL_VCCSA_VOLTAGE3:
                    pos = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.VOL_DDR_REF_VOLTAGE3:
                    pos = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_IO_VOLTAGE3:
                    pos = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET1:
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET2:
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET3:
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET4:
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET5:
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET6:
                    // All six offsets default to the index of 0 in VolOffset2, which is index 0.
                    // The six offset tables are built with the same 991 entries, so that index is
                    // valid for each.
                    pos = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return pos;
        }

        /// <summary>
        /// Returns true when the table entry at pos is at or above the channel's upper limit (for
        /// FSB, outside 97 to 103), and false for ids with no case. pos is used directly as a list
        /// index, so it must be valid for the channel's table, or List throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public override Boolean IsWarningLevel(int pos, int Vtype)
        {
            Boolean isEnabled = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.VOL_FSB_FREQUENCY:
                    if (vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower) isEnabled = true;
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_VOLTAGE:
                    // Example: Vol1 holds -1 and then 60000 in steps of 500, so index 153 is
                    // 136000 and is the first index flagged; index 152 (135500) is not.
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper) isEnabled = true;
                    break;
                case (int)SYSTEMINFOR.VOL_SA_VOLTAGE:
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper) isEnabled = true;
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_IO_VOLTAGE:
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper) isEnabled = true;
                    break;
                case (int)SYSTEMINFOR.VOL_SA_IO_VOLTAGE:
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper) isEnabled = true;
                    break;
                case (int)SYSTEMINFOR.VOL_DDR_VOLTAGE:
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper) isEnabled = true;
                    break;
                case (int)SYSTEMINFOR.VOL_PCH_VOLTAGE:
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper) isEnabled = true;
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_DDR_REF_VOLTAGE:
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper) isEnabled = true;
                    break;
                case (int)SYSTEMINFOR.VOL_DDR_REF_VOLTAGE2:
                case (int)SYSTEMINFOR.VOL_CPU_IO_VOLTAGE2:
                    // CPU_IO_VOLTAGE2 is judged on DDRRef2 with the 81000 limit, the same lists
                    // getVol and setVol use for it.
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper) isEnabled = true;
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_SA_VOLTAGE2:
                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper) isEnabled = true;
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_GT_VOLTAGE:
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper) isEnabled = true;
                    break;
                case (int)SYSTEMINFOR.VOL_VCCSA_VOLTAGE3:
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper) isEnabled = true;
                    break;
                case (int)SYSTEMINFOR.VOL_DDR_REF_VOLTAGE3:
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper) isEnabled = true;
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_IO_VOLTAGE3:
                    if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper) isEnabled = true;
                    break;
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET1:
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET2:
                    // OFFSET1 and OFFSET2 are judged on VolOffset2 with the 5000 limit, so index
                    // 50 onward is flagged. OFFSET4 to OFFSET6 are judged on VolOffset4 with
                    // 20000, so index 200 onward is flagged.
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper) isEnabled = true;
                    break;
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET3:
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper) isEnabled = true;
                    break;
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET4:
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET5:
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET6:
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper) isEnabled = true;
                    break;
            }
            return isEnabled;
        }


        /// <summary>
        /// Sets the index range bounded by the warning limits. For voltages, minIndex is 0 and
        /// maxIndex is the index of the entry that ranks first under GetVoltageDiscount against the
        /// upper limit. If that entry's index is not found, maxIndex becomes 0, or the last index
        /// for the offset tables. Ids with no case leave both references as passed in.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.VOL_FSB_FREQUENCY:
                    // FSB relies on exact float matches of 97 and 103; if either value is absent,
                    // that end falls back to the first or last index of vt.FSB.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_VOLTAGE:
                    Boolean chr = true;
                    String chrMax = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString(); int chrMaxNumber = (int)Convert.ToDouble(chrMax);
                    if (vt.Vol1.IndexOf(chrMaxNumber) > -1) maxIndex = vt.Vol1.IndexOf(chrMaxNumber); else maxIndex = 0;
                    chr = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_SA_VOLTAGE:
                    chr = true;
                    Int32 chrMaxNumber2 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(chrMaxNumber2) > -1) maxIndex = vt.Vol2.IndexOf(chrMaxNumber2); else maxIndex = 0;
                    chr = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_IO_VOLTAGE:
                    chr = true;
                    Int32 chrMaxNumber3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(chrMaxNumber3) > -1) maxIndex = vt.Vol3.IndexOf(chrMaxNumber3); else maxIndex = 0;
                    chr = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_SA_IO_VOLTAGE:
                    chr = true;
                    Int32 chrMaxNumber4 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(chrMaxNumber4) > -1) maxIndex = vt.Vol4.IndexOf(chrMaxNumber4); else maxIndex = 0;
                    chr = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_DDR_VOLTAGE:
                    chr = true;
                    Int32 chrMaxNumber5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(chrMaxNumber5) > -1) maxIndex = vt.Vol5.IndexOf(chrMaxNumber5); else maxIndex = 0;
                    chr = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_PCH_VOLTAGE:
                    chr = true;
                    Int32 chrMaxNumber6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(chrMaxNumber6) > -1) maxIndex = vt.Vol6.IndexOf(chrMaxNumber6); else maxIndex = 0;
                    chr = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_DDR_REF_VOLTAGE:
                    chr = true;
                    Int32 chrMaxNumber7 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(chrMaxNumber7) > -1) maxIndex = vt.DDRRef.IndexOf(chrMaxNumber7); else maxIndex = 0;
                    chr = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_DDR_REF_VOLTAGE2:
                case (int)SYSTEMINFOR.VOL_CPU_IO_VOLTAGE2:
                    chr = true;
                    Int32 chrMaxNumber8 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(chrMaxNumber8) > -1) maxIndex = vt.DDRRef2.IndexOf(chrMaxNumber8); else maxIndex = 0;
                    chr = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_SA_VOLTAGE2:
                    chr = true;
                    Int32 chrMaxNumber9 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(chrMaxNumber9) > -1) maxIndex = vt.DDRRef4.IndexOf(chrMaxNumber9); else maxIndex = 0;
                    chr = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_GT_VOLTAGE:
                    chr = true;
                    Int32 chrMaxNumber10 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(chrMaxNumber10) > -1) maxIndex = vt.DDRRef5.IndexOf(chrMaxNumber10); else maxIndex = 0;
                    chr = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_VCCSA_VOLTAGE3:
                    chr = true;
                    Int32 chrMaxNumber11 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(chrMaxNumber11) > -1) maxIndex = vt.DDRRef6.IndexOf(chrMaxNumber11); else maxIndex = 0;
                    chr = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_DDR_REF_VOLTAGE3:
                    chr = true;
                    Int32 chrMaxNumber12 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(chrMaxNumber12) > -1) maxIndex = vt.DDRRef7.IndexOf(chrMaxNumber12); else maxIndex = 0;
                    chr = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_IO_VOLTAGE3:
                    chr = true;
                    Int32 chrMaxNumber13 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    if (vt.DDRRef8.IndexOf(chrMaxNumber13) > -1) maxIndex = vt.DDRRef8.IndexOf(chrMaxNumber13); else maxIndex = 0;
                    chr = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET1:
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET2:
                    chr = true;
                    // OFFSET1 and OFFSET2 take the index from VolOffset1 with the VolOffset2
                    // limit. The offset tables have identical contents, so the list used does not
                    // change the index: 5000 is index 50.
                    Int32 chrMaxNumber14 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(chrMaxNumber14) > -1) maxIndex = vt.VolOffset1.IndexOf(chrMaxNumber14); else maxIndex = vt.VolOffset1.Count() - 1;
                    chr = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET3:
                    chr = true;
                    int chrMaxNumber15 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(chrMaxNumber15) > -1) maxIndex = vt.VolOffset3.IndexOf(chrMaxNumber15); else maxIndex = vt.VolOffset3.Count() - 1;
                    chr = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET4:
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET5:
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET6:
                    chr = true;
                    Int32 chrMaxNumber16 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(chrMaxNumber16) > -1) maxIndex = vt.VolOffset4.IndexOf(chrMaxNumber16); else maxIndex = vt.VolOffset4.Count() - 1;
                    chr = false;
                    minIndex = 0;
                    break;
            }
        }




        #region 產生table
        /// <summary>
        /// Fills vt.Vol1 with -1 at index 0 and then 0.600 V to 1.550 V in 0.005 V steps (60000,
        /// 60500 … 155000), which is 191 voltage entries and 192 in all. Vol1 has no register list:
        /// setVol passes the value itself to the voltage controller or to setVol1 and setRingVol.
        /// </summary>
        private void buildVolTable1()
        {
            long v = 60000;//0.600V
            long Vol1_Upper = 155000;//1.550V
            long tmpV = 0L;
            int cnt = 0;
            vt.Vol1.Add(-1);
            // The loop stops on equality. It reaches equality because 155000 − 60000 is an exact
            // multiple of 500, and any new bounds or step must keep that true.
            do
            {
                tmpV = v + ((long)cnt * 500L);
                vt.Vol1.Add(tmpV);
                cnt++;
            } while (tmpV != Vol1_Upper);
        }
        /// <summary>
        /// Builds 141 paired entries in 0.01 V steps: bytes 0x2D down to 0x01 give 60000 to 104000,
        /// then bytes 0x80 up to 0xDF give 105000 to 200000. The multiply-then-divide (44000 / 44,
        /// 95000 / 95) is exactly 1000 per byte, done in long arithmetic.
        /// </summary>
        private void buildVolTable2()
        {
            for (int i = 0x2D; i >= 0x01; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(60000 + ((0x2D - (long)i) * 44000 / 44));
            }
            for (int i = 0x80; i <= 0xDF; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(105000 + ((i - (long)0x80) * 95000 / 95));
            }
        }
        /// <summary>
        /// Bytes 0xA3 down to 0x81 give 60000 to 94000 (35 entries), and bytes 0x00 to 0x69 give
        /// 95000 to 200000 (106 entries), 1000 per step.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 0xA3; i >= 0x81; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + ((0xA3 - (long)i) * 34000 / 34));
            }
            for (int i = 0x00; i <= 0x69; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + (i * 105000 / 105));
            }
        }
        /// <summary>
        /// Bytes 0xA8 down to 0x81 give 60000 to 99000 (40 entries), and bytes 0x00 to 0x64 give
        /// 100000 to 200000 (101 entries).
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 0xA8; i >= 0x81; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + ((0xA8 - (long)i) * 39000 / 39));
            }
            for (int i = 0x00; i <= 0x64; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + (i * 100000 / 100));
            }
        }
        /// <summary>
        /// Bytes 0xBC down to 0x81 give 60000 to 119000 (60 entries), and bytes 0x00 to 0x50 give
        /// 120000 to 200000 (81 entries).
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 0xBC; i >= 0x81; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + ((0xBC - (long)i) * 59000 / 59));
            }
            for (int i = 0x00; i <= 0x50; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + (i * 80000 / 80));
            }
        }
        /// <summary>
        /// Bytes 0x3C down to 0x01 give 60000 to 119000 (60 entries), and bytes 0x80 to 0xA8 give
        /// 120000 to 160000 (41 entries). Halving the top entry, 160000, gives the largest PCH
        /// value buildRefVolTable2 can see.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 0x3C; i >= 0x01; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + ((0x3C - (long)i) * 59000 / 59));
            }
            for (int i = 0x80; i <= 0xA8; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + ((i - (long)0x80) * 40000 / 40));
            }
        }
        /// <summary>
        /// Each offset table gets 991 entries in which the register value is the index itself (0 to
        /// 990) and the offset is 100 times that, from 0 to 99000. The six builders differ only in
        /// the lists they fill.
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
        #endregion

        /// <summary>
        /// Fills the tables for one id; the constructor calls it once per id on parallel threads.
        /// Ratio tables are built only while empty, and the FSB table on every call. Voltage and
        /// offset tables are built only when SystemInfor returns non-empty for the id, so an
        /// unsupported channel keeps an empty list. An id with no case does nothing.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.VOL_GPU_RATIO:
                    if (vt.GPURatio.Count == 0) CPU.BuildGPURatioTable(ref vt.GPURatio); break;
                case (int)SYSTEMINFOR.VOL_RING_MULTIPER:
                    if (vt.RingRatio.Count == 0) CPU.BuildRingRatioTable(ref vt.RingRatio); break;
                case (int)SYSTEMINFOR.VOL_CPU_RATIO:
                    if (vt.Multiplier.Count == 0) CPU.BuildCPURatioTable(ref vt.Multiplier, true); break;
                case (int)SYSTEMINFOR.VOL_FSB_FREQUENCY:
                    CPU.BuildFSBTable(ref vt.FSB); break;
                case (int)SYSTEMINFOR.VOL_CPU_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_CPU_VOLTAGE) != "") buildVolTable1(); break;
                case (int)SYSTEMINFOR.VOL_SA_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_SA_VOLTAGE) != "") buildVolTable2(); break;
                case (int)SYSTEMINFOR.VOL_CPU_IO_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_CPU_IO_VOLTAGE) != "") buildVolTable3(); break;
                case (int)SYSTEMINFOR.VOL_SA_IO_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_SA_IO_VOLTAGE) != "") buildVolTable4(); break;
                case (int)SYSTEMINFOR.VOL_DDR_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_DDR_VOLTAGE) != "") buildVolTable5(); break;
                case (int)SYSTEMINFOR.VOL_PCH_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_PCH_VOLTAGE) != "") buildVolTable6(); break;
                case (int)SYSTEMINFOR.VOL_CPU_DDR_REF_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_CPU_DDR_REF_VOLTAGE) != "") buildRefVolTable(); break;
                case (int)SYSTEMINFOR.VOL_DDR_REF_VOLTAGE2:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_DDR_REF_VOLTAGE2) != "") buildRefVolTable2(); break;
                case (int)SYSTEMINFOR.VOL_CPU_IO_VOLTAGE2:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_CPU_IO_VOLTAGE2) != "") buildRefVolTable3(); break;
                case (int)SYSTEMINFOR.VOL_CPU_SA_VOLTAGE2:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_CPU_SA_VOLTAGE2) != "") buildRefVolTable4(); break;
                case (int)SYSTEMINFOR.VOL_CPU_GT_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_CPU_GT_VOLTAGE) != "") buildRefVolTable5(); break;
                case (int)SYSTEMINFOR.VOL_VCCSA_VOLTAGE3:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_VCCSA_VOLTAGE3) != "") buildRefVolTable6(); break;
                case (int)SYSTEMINFOR.VOL_DDR_REF_VOLTAGE3:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_DDR_REF_VOLTAGE3) != "") buildRefVolTable7(); break;
                case (int)SYSTEMINFOR.VOL_CPU_IO_VOLTAGE3:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_CPU_IO_VOLTAGE3) != "") buildRefVolTable8(); break;
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET1:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_Vol_OFFSET1) != "") buildVolOffsetTable1(); break;
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET2:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_Vol_OFFSET2) != "") buildVolOffsetTable2(); break;
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET3:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_Vol_OFFSET3) != "") buildVolOffsetTable3(); break;
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET4:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_Vol_OFFSET4) != "") buildVolOffsetTable4(); break;
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET5:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_Vol_OFFSET5) != "") buildVolOffsetTable5(); break;
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET6:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_Vol_OFFSET6) != "") buildVolOffsetTable6(); break;
                case (int)MOTHERBOARD_VARIABLE.HWAction.VOL_FSB_FREQ:
                    String csFSBFreq;
                    // Adds 50 fan threshold labels to csFanThreshold, from "100 rpm" to "5000 rpm"
                    // in steps of 100.
                    for (int i = 1; i <= 50; i++)
                    {
                        csFSBFreq = (i * 100) + " rpm";
                        csFanThreshold.Add(csFSBFreq);
                    }
                    break;
                case (int)MOTHERBOARD_VARIABLE.HWAction.FAN_RUNNING_PWM_PERCENTAGE:
                case (int)MOTHERBOARD_VARIABLE.HWAction.FAN_RPM_PWM_PERCENTAGE:
                    // The fan control choices are four percent strings from 100 down to 25; the
                    // list is appended to, not reset, on each call for either id.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        /// <summary>
        /// Covers every byte except 0x80 and 0xFF: bytes 0xFE down to 0x81 give 124000 to 249000
        /// (126 entries), and bytes 0x00 to 0x7F give 250000 to 377000 (128 entries), 1000 per
        /// step.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 0xFE; i >= 0x81; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + ((0xFE - (long)i) * 125000 / 125));
            }
            for (int i = 0x00; i <= 0x7F; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 +(i * 127000 / 127));
            }
        }
        /// <summary>
        /// Builds DDRRef2 around half the current PCH voltage. A lower run of bytes, counting down
        /// to 1, spans 12000 up to PCH − 500; an upper run of bytes starting at 0x80 spans PCH up
        /// to 123500. Both runs go in steps of 500. The lists are cleared first, so a rebuild
        /// replaces them instead of extending them.
        /// </summary>
        private void buildRefVolTable2()
        {
            int vol = 0;
            getVol((int)SYSTEMINFOR.VOL_PCH_VOLTAGE, ref vol, true);
            // A PCH index of -1, meaning the reading is not in vt.Vol6, uses 60000 as PCH, the
            // same as a 1.2 V reading halved.
            long PCH = vol >= 0 ? vt.Vol6[vol] / 2 : 60000;
            long Double_PCH_Lower = 1;
            long Double_PCH_Upper = PCH - 500;
            long PCH_0x80_Upper = 0x80;  //128
            long PCH_0x80_Lower = PCH;
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // Number of lower bytes. Example with PCH 60000: the upper end is 59500 and (59500 −
            // 12000) / 500 + 1 = 96, so bytes 96 down to 1 take 12000, 12500 … 59500. Both the
            // divisor (1 − 96) and (i − 96) are negative, so each step adds 500.
            int Double_PCH_0x00 = (int)((Double_PCH_Upper - 12000) / 500) + 1;
            for (int i = Double_PCH_0x00; i >= Double_PCH_Lower; i--)
            {
                // Bytes above 0x7F are capped at 0x7F so the lower run stays below 0x80. With the
                // highest PCH, 80000, the count is (79500 − 12000) / 500 + 1 = 136, so the nine
                // bytes from 136 down to 128 all become 0x7F. getVol's IndexOf finds the first of
                // them, at index 0.
                vt.DDRRef2ToSMBVal.Add((i > 0x7F) ? (int)0x7F : i);
                vt.DDRRef2.Add(12000 + ((i - Double_PCH_0x00) * (Double_PCH_Upper - 12000) / (Double_PCH_Lower - Double_PCH_0x00)) * (1));
            }
            // Last byte of the upper run. Example with PCH 60000: (123500 − 60000) / 500 + 128 =
            // 255, so bytes 0x80 to 0xFF map to 60000 up to 123500, 500 per step; byte 0xFF is
            // capped to 0xFE, which leaves two entries for 0xFE.
            int PCH_0x80_0x00 = (int)((123500 - PCH_0x80_Lower) / 500) + (int)PCH_0x80_Upper;
            for (int i = (int)PCH_0x80_Upper; i <= PCH_0x80_0x00; i++)
            {
                vt.DDRRef2ToSMBVal.Add((i > 0xFE) ? (int)0xFE : i);
                vt.DDRRef2.Add(PCH + Math.Abs((i - PCH_0x80_Upper) * (123500 - PCH_0x80_Lower) / (PCH_0x80_0x00 - PCH_0x80_Upper)));
            }
        }
        /// <summary>
        /// The same layout as buildRefVolTable2 with PCH fixed at 60000: bytes 0x60 down to 0x01
        /// give 12000 to 59500, and bytes 0x80 to 0xFF give 60000 to 123500, 500 per step (47500 /
        /// 95 and 63500 / 127).
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 0x60; i >= 0x01; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + ((0x60 - (long)i) * 47500 / 95));
            }
            for (int i = 0x80; i <= 0xFF; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + ((i - (long)0x80) * 63500 / 127));
            }
        }
        /// <summary>
        /// Same layout and values as Vol4: bytes 0xA8 down to 0x81 for 60000 to 99000, and bytes
        /// 0x00 to 0x64 for 100000 to 200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int i = 0xA8; i >= 0x81; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + ((0xA8 - (long)i) * 39000 / 39));
            }
            for (int i = 0x00; i <= 0x64; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + (i * 100000 / 100));
            }
        }
        /// <summary>
        /// Same -1 entry and 60000 to 155000 range in steps of 500 as buildVolTable1, written to
        /// the GT channel's DDRRef5.
        /// </summary>
        private void buildRefVolTable5()
        {
            long v = 60000;//0.600V
            long Vol5_Upper = 155000;//1.550V
            long tmpV = 0L;
            int cnt = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                tmpV = v + ((long)cnt * 500L);
                vt.DDRRef5.Add(tmpV);
                cnt++;
            } while (tmpV != Vol5_Upper);
        }
        /// <summary>
        /// Same layout and values as buildRefVolTable4.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 0xA8; i >= 0x81; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + ((0xA8 - (long)i) * 39000 / 39));
            }
            for (int i = 0x00; i <= 0x64; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + (i * 100000 / 100));
            }
        }
        /// <summary>
        /// Bytes 0x28 down to 0x01 give 60000 to 99000 (40 entries), and bytes 0x80 to 0xE4 give
        /// 100000 to 200000 (101 entries).
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 0x28; i >= 0x01; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + ((0x28 - (long)i) * 39000 / 39));
            }
            for (int i = 0x80; i <= 0xE4; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + ((i - (long)0x80) * 100000 / 100));
            }
        }
        /// <summary>
        /// Same layout and values as buildRefVolTable4.
        /// </summary>
        private void buildRefVolTable8()
        {
            for (int i = 0xA8; i >= 0x81; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + ((0xA8 - (long)i) * 39000 / 39));
            }
            for (int i = 0x00; i <= 0x64; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + (i * 100000 / 100));
            }
        }
        /// <summary>
        /// Applies the table entry at pos to the hardware for one id. pos goes straight into a list
        /// indexer, so it must be a valid index of that id's table. Most channels are written only
        /// when SystemInfor is non-empty for the id. What is written here is what getVol reads
        /// back, and for core and GT voltage the INI flag set here changes where getVol takes its
        /// value from.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.VOL_RING_MULTIPER:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_RING_MULTIPER) != "") setRingMutilper(vt.RingRatio[pos]);     
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_VOLTAGE://VCC_Vid                 
                    if (SystemInfor((int)SYSTEMINFOR.VOL_CPU_VOLTAGE) != "")
                    {
                        if (bSupportISL)
                        {
                            // With the controller present, the voltage value itself goes to
                            // register argument 0x80 on output 0; this path writes no INI flag.
                            isl95858.setVolReg(0x80, (int)vt.Vol1[pos], 0);
                        }
                        else
                        {
                            // Without the controller, the value is applied through setVol1 and
                            // setRingVol, and VOL/CPU is set to "on" so that later getVol calls
                            // skip the BIOS value and use getVCoreOffset.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.VOL_SA_VOLTAGE:
                    // SMBus writes send the byte paired with pos and turn the table's 0x80 into
                    // 0x00. getVol folds 0x00 back to 0x80 for the lists that hold 0x80, so a
                    // write and a later read agree on the index.
                    if (SystemInfor((int)SYSTEMINFOR.VOL_SA_VOLTAGE) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 0x80 ? 0x00 : (byte)vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_IO_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_CPU_IO_VOLTAGE) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 0x80 ? 0x00 : (byte)vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_SA_IO_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_SA_IO_VOLTAGE) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 0x80 ? 0x00 : (byte)vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_DDR_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_DDR_VOLTAGE) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 0x80 ? 0x00 : (byte)vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_PCH_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_PCH_VOLTAGE) != "")
                    {
                        // The current index is read from hardware first. If the reading is not in
                        // the table, j is -1, and pos is then written directly.
                        int j = 0; getVol((int)SYSTEMINFOR.VOL_PCH_VOLTAGE, ref j, true);
                        if (j < 0) j = pos;
                        // The PCH byte is moved in steps of at most five table indices. Example:
                        // from index 10 to 22 the writes are indices 15, 20 and 22; from 22 down
                        // to 10 they are 17, 12 and 10. When j equals pos, the first branch writes
                        // pos once.
                        if (pos >= j)
                        {
                            while (true)
                            {
                                j = pos > j + 5 ? j + 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[j] == 0x80 ? 0x00 : (byte)vt.Vol6ToSMBVal[j]);
                                if (pos == j) break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                j = pos < j - 5 ? j - 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[j] == 0x80 ? 0x00 : (byte)vt.Vol6ToSMBVal[j]);
                                if (pos == j) break;
                            }
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_DDR_REF_VOLTAGE:
                    // A super I/O GPIO output is set before each of the three DDR reference
                    // writes, and this call runs whether or not SystemInfor is empty for the id.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 00, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.VOL_CPU_DDR_REF_VOLTAGE) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 0x80 ? 0x00 : (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_DDR_REF_VOLTAGE2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 00, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.VOL_DDR_REF_VOLTAGE2) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : (byte)vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_IO_VOLTAGE2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 00, -1, -1, -1);
                    // This id writes the DDRRef2 byte to the REFVOL3 slave and port, matching the
                    // DDRRef2 lookup getVol uses for it.
                    if (SystemInfor((int)SYSTEMINFOR.VOL_CPU_IO_VOLTAGE2) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : (byte)vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_SA_VOLTAGE2:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_CPU_SA_VOLTAGE2) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0x00 : (byte)vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_GT_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_CPU_GT_VOLTAGE) != "")
                    {
                        if (bSupportISL)
                        {
                            // GT uses output 1 of the controller, or setGTVol plus the VOL/GPU
                            // flag, in the same way as the core voltage case.
                            isl95858.setVolReg(0x80, (int)vt.DDRRef5[pos], 1);
                        }
                        else
                        {
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.VOL_VCCSA_VOLTAGE3:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_VCCSA_VOLTAGE3) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0x00 : (byte)vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_DDR_REF_VOLTAGE3:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_DDR_REF_VOLTAGE3) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0x00 : (byte)vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_CPU_IO_VOLTAGE3:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_CPU_IO_VOLTAGE3) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0x00 : (byte)vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET1:
                    // Slot numbers match getVol's: 0 for OFFSET1, 2 for OFFSET2, 1 for OFFSET3,
                    // and 3 to 5 for OFFSET4 to OFFSET6. The two methods must keep the same
                    // mapping, or a read returns a different slot from the one written.
                    if (SystemInfor((int)SYSTEMINFOR.VOL_Vol_OFFSET1) != "") setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET2:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_Vol_OFFSET2) != "") setVolOffset(2, (int)vt.VolOffset2[pos]);                
                    break;
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET3:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_Vol_OFFSET3) != "") setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET4:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_Vol_OFFSET4) != "") setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET5:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_Vol_OFFSET5) != "") setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.VOL_Vol_OFFSET6:
                    if (SystemInfor((int)SYSTEMINFOR.VOL_Vol_OFFSET6) != "") setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        
        #region SystemInfo
        /// <summary>
        /// Answers capability and label queries. A non-empty string means supported and is often
        /// the label shown; an empty string means not supported, and that empty result is the gate
        /// used throughout this class. Cases with no assignment, and ids with no case, return
        /// empty.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            String tmp = "";
            Byte reg;
            switch (info)
            {
                //supplier
                case (int)MOTHERBOARD_VARIABLE.VOL_RING_MULTIPER_SUPPLIER:
                    // Supplier cases return fixed names, except GPU ratio and FSB, which return
                    // the board name in sMB.
                    tmp = "Intel";
                    break;
                case (int)MOTHERBOARD_VARIABLE.VOL_GPU_RATIO_SUPPLIER:
                    tmp = this.sMB; break;
                case (int)MOTHERBOARD_VARIABLE.VOL_CPU_RATIO_SUPPLIER:
                    tmp = "Intel";
                    break;
                case (int)MOTHERBOARD_VARIABLE.VOL_FSB_FREQUENCY_SUPPLIER:
                    tmp = this.sMB; break;
                case (int)MOTHERBOARD_VARIABLE.TEMP_TERMINAL_SUPPLIER:
                    tmp = "Nuvoton";
                    break;
                case (int)MOTHERBOARD_VARIABLE.TEMP_CHIP_SUPPLIER:
                    tmp = "NCT6793D";
                    break;
                //知道
                case (int)MOTHERBOARD_VARIABLE.VOL_RING_MULTIPER_SUPPORT:
                    // Ring ratio is reported only when the CPU mailbox is not locked and the last
                    // entry of vt.Multiplier equals 83.0, so the CPU ratio table must already be
                    // built and non-empty.
                    tmp = this.CPU.LockMailBox() ? "" : vt.Multiplier[vt.Multiplier.Count - 1].Equals(83.0F) ? "Ring Ratio" : ""; break;
                case (int)MOTHERBOARD_VARIABLE.VOL_CPU_RATIO_SUPPORT:
                    tmp = this.CPU.LockMailBox() ? "" : "CPU Ratio"; break;
                case (int)MOTHERBOARD_VARIABLE.VOL_GPU_RATIO_SUPPORT:
                    tmp = "1"; break;
                case (int)MOTHERBOARD_VARIABLE.VOL_GTRATIO_SUPPORT:
                    tmp = "1"; break;
                case (int)MOTHERBOARD_VARIABLE.VOL_FSB_FREQUENCY_SUPPORT:
                    // FSB, CPU core voltage, GT voltage and terminal temperature are reported only
                    // when sMB contains "Z1".
                    tmp = sMB.Contains("Z1") ? "Base Clock (MHz)" : "";
                    break;
                case (int)MOTHERBOARD_VARIABLE.VOL_FSB_STRAP_SUPPORT:
                    tmp = "1"; break;
                case (int)MOTHERBOARD_VARIABLE.VOL_CPU_VOLTAGE_SUPPORT:
                    tmp = sMB.Contains("Z1") ? "CPU Core voltage" : ""; break;
                case (int)MOTHERBOARD_VARIABLE.VOL_SA_VOLTAGE_SUPPORT:
                    tmp = "SA voltage"; break;
                case (int)MOTHERBOARD_VARIABLE.VOL_CPU_IO_VOLTAGE_SUPPORT:
                    break;
                case (int)MOTHERBOARD_VARIABLE.VOL_SA_IO_VOLTAGE_SUPPORT:
                    break;
                case (int)MOTHERBOARD_VARIABLE.VOL_DDR_VOLTAGE_SUPPORT:
                    tmp = "DRAM voltage"; break;
                case (int)MOTHERBOARD_VARIABLE.VOL_PCH_VOLTAGE_SUPPORT:
                    tmp = "PCH voltage"; break;
                case (int)MOTHERBOARD_VARIABLE.VOL_ST_PLL_VOLTAGE_SUPPORT:
                    tmp = "ST PLL Voltage"; break;
                case (int)MOTHERBOARD_VARIABLE.VOL_DDR_REF_VOLTAGE_SUPPORT:
                    tmp = "DDR VREF"; break;
                case (int)MOTHERBOARD_VARIABLE.VOL_DDR_REF_VOLTAGE2_SUPPORT:
                    break;
                case (int)MOTHERBOARD_VARIABLE.VOL_CPU_IO_VOLTAGE2_SUPPORT:
                    break;
                case (int)MOTHERBOARD_VARIABLE.VOL_CPU_SA_VOLTAGE2_SUPPORT:
                    break;
                case (int)MOTHERBOARD_VARIABLE.VOL_CPU_GT_VOLTAGE_SUPPORT:
                    tmp = sMB.Contains("Z1") ? "GT voltage" : "";
                    break;
                case (int)MOTHERBOARD_VARIABLE.VOL_VCCSA_VOLTAGE2_SUPPORT:
                    break;
                case (int)MOTHERBOARD_VARIABLE.VOL_VCCSA_VOLTAGE3_SUPPORT:
                    break;
                case (int)MOTHERBOARD_VARIABLE.VOL_DDR_REF_VOLTAGE3_SUPPORT:
                    break;
                case (int)MOTHERBOARD_VARIABLE.VOL_CPU_IO_VOLTAGE3_SUPPORT:
                    break;
                case (int)MOTHERBOARD_VARIABLE.VOL_Vol_OFFSET1_SUPPORT:
                case (int)MOTHERBOARD_VARIABLE.VOL_Vol_OFFSET2_SUPPORT:
                case (int)MOTHERBOARD_VARIABLE.VOL_Vol_OFFSET3_SUPPORT:
                case (int)MOTHERBOARD_VARIABLE.VOL_Vol_OFFSET4_SUPPORT:
                    break;
                case (int)MOTHERBOARD_VARIABLE.HWAction.VOL_HW1_SUPPORT:
                    tmp = "GT voltage";
                    break;
                case (int)MOTHERBOARD_VARIABLE.HWAction.VOL_HW2_SUPPORT:
                    tmp = "DRAM voltage";
                    break;
                case (int)MOTHERBOARD_VARIABLE.HWAction.VOL_HW3_SUPPORT:
                    tmp = "CPU IO voltage";
                    break;
                case (int)MOTHERBOARD_VARIABLE.HWAction.VOL_HW4_SUPPORT:
                    tmp = "CPU SA voltage";
                    break;
                case (int)MOTHERBOARD_VARIABLE.HWAction.VOL_HW5_SUPPORT:
                    break;
                case (int)MOTHERBOARD_VARIABLE.HWAction.VOL_HW6_SUPPORT:
                    break;
                case (int)MOTHERBOARD_VARIABLE.HWAction.VOL_HW7_SUPPORT:
                    break;
                case (int)MOTHERBOARD_VARIABLE.HWAction.VOL_FSB_FREQ_SUPPORT:
                    break;
                case (int)MOTHERBOARD_VARIABLE.HWAction.FAN_CPU_PWM_PERCENTAGE_SUPPORT:
                    tmp = "CPU fan 1"; break;
                case (int)MOTHERBOARD_VARIABLE.HWAction.FAN_RUNNING_PWM_PERCENTAGE_SUPPORT:
                    break;
                case (int)MOTHERBOARD_VARIABLE.HWAction.FAN_SYS1_PWM_PERCENTAGE_SUPPORT:
                    tmp = "SYS fan 1"; break;
                case (int)MOTHERBOARD_VARIABLE.HWAction.FAN_SYS2_PWM_PERCENTAGE_SUPPORT:
                    tmp = "SYS fan 2"; break;
                case (int)MOTHERBOARD_VARIABLE.HWAction.FAN_SYS3_PWM_PERCENTAGE_SUPPORT:
                    break;
                case (int)MOTHERBOARD_VARIABLE.HWAction.FAN_SYS4_PWM_PERCENTAGE_SUPPORT:
                    break;
                case (int)MOTHERBOARD_VARIABLE.HWAction.TEMP_CHIP_SUPPORT:
                    tmp = "1"; break;
                case (int)MOTHERBOARD_VARIABLE.HWAction.TEMP_TERMINAL_SUPPORT:
                    tmp = sMB.Contains("Z1") ? "1" : "";
                    break;
                case (int)MOTHERBOARD_VARIABLE.HWAction.TEMP_RING_SUPPORT:
                    tmp = "1";
                    break;
                case (int)MOTHERBOARD_VARIABLE.HWAction.TEMP_RUNNING_SUPPORT:
                    tmp = "CPU";
                    break;
                case (int)MOTHERBOARD_VARIABLE.HWAction.TEMP_SYS_SUPPORT:
                    tmp = "System";
                    break;
                case (int)MOTHERBOARD_VARIABLE.HWAction.TEMP_SECS_SUPPORT:
                    tmp = "";
                    break;
                case (int)MOTHERBOARD_VARIABLE.RECORD_FLASH_CODE_DESC_SUPPORT:
                    tmp = "Realtek"; break;
                case (int)MOTHERBOARD_VARIABLE.RECORD_FLASH_USER_ID_DESC_SUPPORT:
                    tmp = "Realtek"; break;
                case (int)MOTHERBOARD_VARIABLE.RECORD_FLASH_NEW_BIOS_SUPPORT:
                    // Reports "1" when bit 7 of the new-BIOS value is set, since reg >> 7 is then
                    // 1.
                    reg = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    tmp = ((reg >> 7) == 1) ? "1" : "";
                    break;
                // Id 0x50 reports bit 6 of the new flag: masking with 0x40 leaves 0 or 0x40, and
                // shifting right by 6 gives 0 or 1.
                case (int)0x50:
                    reg = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    reg = (Byte)(reg & 0x40);
                    tmp = ((reg >> 6) == 1) ? "1" : "";
                    break;
            }

            return tmp;
        }

        #endregion


    }
}
