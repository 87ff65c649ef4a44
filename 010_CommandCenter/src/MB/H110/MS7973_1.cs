/*
 * Translates between slider positions and hardware values for voltages, ratios and fans on one
 * board model. The constructor fills lookup tables through buildTable. Most voltage rails get two
 * aligned lists: a value list, and a *ToSMBVal list holding the raw byte for the same index. In
 * the value lists 100000 stands for 1.0 of getVol's result. getVol reads hardware and maps the
 * byte or reading back to a table index, and setVol maps an index to a byte or value and writes
 * it. getVolDefault, IsWarningLevel and getWarningLevel answer questions about indices in the same
 * tables. SystemInfor gates the voltage tables: an empty label for a type skips its table build,
 * its hardware read and its write, and the CPU core and GT voltages follow one of two routes fixed
 * in the constructor by bSupportISL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Threading.Tasks;
using CommandCenter.Class;

namespace CommandCenter.MB.H110
{
    /// <summary>
    /// Each public override dispatches on an integer type code through a switch. A code with no
    /// case gets a neutral result: getVol returns 0, getVolDefault -1, IsWarningLevel false and
    /// SystemInfor an empty string. setVol writes nothing, and getWarningLevel leaves both ref
    /// arguments as the caller passed them.
    /// </summary>
    class MS7973_1 : Mainboard
    {
        #region vt_enum
        /// <summary>
        /// Device addresses (*_SLV) and register numbers (*_PORT) passed to ByteRead, ByteWrite and
        /// the isl95858 calls. Several members share a number: VOL2_SLV and VOL3_SLV are both 0x20,
        /// and REFVOL1_SLV to REFVOL3_SLV are all 0x28. C# allows that, and the code only casts
        /// members to int, so no lookup ever goes from a number back to a member name.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            //CPU Vol
            CLOCK_GEN = 0xD2,
            /// <summary>
            /// VOL1_SLV is used twice: the constructor probes it with register 0x00 to set
            /// bSupportISL, and the CPU core ISL route reads and writes it with VOL1_PORT.
            /// </summary>
            VOL1_SLV = 0x80,
            VOL1_PORT = 0x00,

            //GPU Vol
            VOL2_SLV = 0x20,
            /// <summary>
            /// Some getVol and setVol cases pass a literal register instead of the *_PORT member.
            /// Those literals are 1, 2, 2, 3 and 1 for VOL2 through VOL6, equal to VOL2_PORT
            /// through VOL6_PORT, so changing a port here does not move those reads or writes.
            /// </summary>
            VOL2_PORT = 0x01,

            VOL3_SLV = 0x20,
            VOL3_PORT = 0x02,

            VOL4_SLV = 0x2A,
            VOL4_PORT = 0x02,

            VOL5_SLV = 0x26,
            VOL5_PORT = 0x03,

            //DDR Vol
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
            /// <summary>
            /// REFVOL5 shares VOL1's device address but uses register 0x01. The GT voltage ISL
            /// route uses this pair, while the CPU core uses register 0x00 on the same device.
            /// </summary>
            REFVOL5_SLV = 0x80,
            REFVOL5_PORT = 0x01,
            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 0x03,
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x03,

            //HW Monitor
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }

        /// <summary>
        /// Limits in the same units as the value tables, except the FSB pair, which is compared
        /// against FSB entries. For voltages and offsets IsWarningLevel checks only the *_Upper
        /// members, flagging table entries at or above them. getWarningLevel ranks each table
        /// against the same upper member to find the highest slider position it marks.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// FSB is the one type with a two-sided test: entries above 103 or below 97 warn.
            /// getWarningLevel also looks up these two numbers as exact values in the FSB list.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,

            //CPU Vol
            Vol1_Upper = 136000,
            /// <summary>
            /// The lower limits for voltages and offsets are all 0, and IsWarningLevel never
            /// compares against them, so only the upper values change behaviour.
            /// </summary>
            Vol1_Lower = 0,

            //GPU Vol
            Vol2_Upper = 121000,
            /// <summary>
            /// In the Vol2 table 121000 sits at index 61 (byte 144). That is the 17th entry of the
            /// upper segment, which starts at index 45 with 105000.
            /// </summary>
            Vol2_Lower = 0,

            Vol3_Upper = 116000,
            Vol3_Lower = 0,

            Vol4_Upper = 131000,
            Vol4_Lower = 0,

            Vol5_Upper = 131000,
            Vol5_Lower = 0,

            //DDR Vol
            Vol6_Upper = 180000,
            /// <summary>
            /// 180000 is the last Vol6 entry (index 45, byte 30), so only the top DRAM position
            /// reaches the warning level.
            /// </summary>
            Vol6_Lower = 0,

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

            //CPU Vol Offset
            VolOffset1_Upper = 5000,
            /// <summary>
            /// Offset tables hold 100 × i for i in 0..990. A 5000 limit therefore warns from index
            /// 50, 10000 from index 100 and 20000 from index 200.
            /// </summary>
            VolOffset1_Lower = 0,

            //GPU Vol Offset
            VolOffset2_Upper = 5000,
            VolOffset2_Lower = 0,
            VolOffset3_Upper = 10000,
            VolOffset3_Lower = 0,
            VolOffset4_Upper = 20000,
            VolOffset4_Lower = 0,

            //DDR Vol Offset
            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 0,
            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 0
        }

        #endregion

        /// <summary>
        /// The INI reader and the ISL probe come first because getVol and setVol consult both. The
        /// lookup tables are filled next, and the fixed fan values last.
        /// </summary>
        public MS7973_1()
        {
            // The settings file holds the [VOL] CPU and GPU flags. setVol writes "on" into it
            // after a software voltage change, and getVol reads the flag back to decide whether to
            // ask the BIOS.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            // Probes register 0x00 at VOL1_SLV once. The result is kept for the object's lifetime
            // and routes both the CPU core and the GT voltage through isl95858 register access
            // instead of the BIOS and offset route.
            bSupportISL = isl95858.CheckSupport((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00);

            #region Set VT For Thread
            // Parallel.For treats END_TYPE as exclusive, so indices 0 through 27 each reach
            // buildTable exactly once. Iterations run in no fixed order.
            int BEGIN_TYPE = 0;
            int END_TYPE = 28;

            Parallel.For(BEGIN_TYPE, END_TYPE, (i) =>
            {
                // Logs the SYSTEMINFOR name for the index before building it. An index with no
                // case in buildTable only produces this log line.
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

            #endregion

            // Board-specific fan constants, five per system fan; the constructor assigns them once
            // and nothing here changes them later.
            nSysFan1 = 0xC0;
            nSysFan2 = 0xC4;
            nSysFan1_Bank = 1;
            nSysFan2_Bank = 3;
            nSysFan1_Speed = 1;
            nSysFan2_Speed = 0x11;
            nDefaultSysFan_1 = 0;
            nDefaultSysFan_2 = 0x12;
            nDefaultSysFanSpeed_1 = 0x36;
            nDefaultSysFanSpeed_2 = 0x38;
        }

        #region function
        public override void setAutoFan()
        {
            // Forwards to hw_setnAutoFan4 with no board-specific handling.
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        public override bool setAutoFanEnd()
        {
            // Passes the bool from hw_SetnAutoFanEnd4 straight back to the caller.
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        /// <summary>
        /// Get voltage
        /// </summary>
        /// <param name="Vol"></param>
        /// <param name="pos1"></param>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // vol collects the value in table units, and the single return divides it by 100000. A
            // table value of 120000 therefore comes back as 1.2, and an unhandled Vol returns 0.
            float vol = 0;
            byte byteVal = 0;
            // list, strVol and isCKBIOS serve only as arguments to GetBIOSC in the CPU core and GT
            // branches.
            List<string> list = new List<string>();
            string strVol = "";
            bool isCKBIOS = false;
            // pos1 starts at 0 and stays 0 when bHWAction is false or the type's label is empty.
            // In those calls the cached m_* value from an earlier hardware read is returned
            // instead.
            pos1 = 0;

            // Most cases share one pattern. With bHWAction set and a non-empty label, they read
            // the device, find the raw byte in a *ToSMBVal list and copy the entry at the same
            // index of the value list into an m_* field. vol always takes that field, so a byte
            // with no match (pos1 = -1) returns the previous value.
            switch (Vol)
            {
                #region Ringetio
                case (int)VOLTAGE_TYPE.RING_RATIO:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.RING_RATIO) != "")
                    {
                        // getRingsetMutilper(true) supplies the current ring multiplier. The
                        // values 0 and 0x53 are replaced by -1, and IndexOf then returns -1 unless
                        // RingRatio itself contains -1.
                        float fRingMultiper = getRingsetMutilper(true);

                        //Get Max Ring Ratio
                        float fMaxRingRtio = ((fRingMultiper != 0) && (fRingMultiper != 0x53)) == false ? -1 : fRingMultiper;

                        pos1 = vt.RingRatio.IndexOf(fMaxRingRtio);
                    }
                    // For this type vol is the position, not a voltage, so the float result is
                    // pos1 divided by 100000.
                    vol = pos1;
                    break;
                #endregion

                #region Vol
                case (int)VOLTAGE_TYPE.VOL_CPU_CORE:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.VOL_CPU_CORE) != "")
                    {
                        // On the ISL route the register value is used unchanged, and only an exact
                        // match in Vol1 gives a position. Otherwise pos1 is -1 while m_Vol1 still
                        // holds the raw register value.
                        if (bSupportISL)
                        {
                            m_Vol1 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                        else
                        {
                            // While [VOL] CPU is not "on", the value comes from the BIOS setting
                            // string through GetBIOSC. Once setVol has written "on",
                            // getVCoreOffset is used directly, so the BIOS value is consulted only
                            // before the first software change.
                            if (!(read_INI.IniReadValue("VOL", "CPU").Equals("on")))
                            {
                                strVol = Class_MSIBIOSDataService.GetBIOSC(ref list, "CPU Core Voltage "
                                                                                    , "Overclocking"
                                                                                    , ref isCKBIOS
                                                                                    , "false", "", 1);

                                // isCKBIOS tells whether GetBIOSC produced a setting. A positive
                                // parsed number is multiplied by 100 into table units, so "1200"
                                // becomes 120000, which is Vol1 index 121. Zero, a negative
                                // number, any exception from the parse, or a missing setting all
                                // fall back to getVCoreOffset.
                                if (isCKBIOS)
                                {
                                    try
                                    {
                                        int ncBVOl = (int)Class_LogMessage.StringToInt(strVol);
                                        m_Vol1 = ncBVOl > 0 ? (ncBVOl * 100) : getVCoreOffset();
                                    }
                                    catch (Exception ex)
                                    {
                                        m_Vol1 = getVCoreOffset();
                                    }
                                }
                                else
                                {
                                    m_Vol1 = getVCoreOffset();
                                }
                            }
                            else
                            {
                                m_Vol1 = getVCoreOffset();
                            }

                            // Snaps the reading to a table entry. OrderBy ranks every Vol1 entry
                            // by GetVoltageDiscount against m_Vol1 and First takes the lowest;
                            // OrderBy is stable, so ties go to the earlier index. First throws on
                            // an empty sequence, so Vol1 must be built before this branch runs.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount((int)m_Vol1, p)).First());
                            // Replaces the raw reading with the chosen table entry, so later
                            // non-hardware calls return a value that exists in Vol1.
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    vol = m_Vol1;
                    break;
                #endregion

                case (int)VOLTAGE_TYPE.VOL_IMC:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.VOL_IMC) != "")
                    {
                        // Register 1 of VOL2_SLV. A zero byte is treated as 0x80 because
                        // Vol2ToSMBVal holds 0x80 (index 45, 105000) and has no 0. setVol does the
                        // reverse and writes 0 whenever the entry is 0x80.
                        byteVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 1));
                        byteVal = byteVal == 0 ? Convert.ToByte(0x80) : byteVal;

                        pos1 = vt.Vol2ToSMBVal.IndexOf((int)byteVal);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    vol = m_Vol2;
                    break;

                case (int)VOLTAGE_TYPE.VOL_1_05:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.VOL_1_05) != "")
                    {
                        // The mapping runs the other way here: a 0x80 byte is read as 0.
                        // Vol3ToSMBVal holds bytes 129..163 and 0..105 but not 0x80, and byte 0 is
                        // index 35 (95000).
                        byteVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, 2));
                        byteVal = byteVal == 0x80 ? Convert.ToByte(0) : byteVal;

                        pos1 = vt.Vol3ToSMBVal.IndexOf((int)byteVal);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    vol = m_Vol3;
                    break;

                case (int)VOLTAGE_TYPE.VTT_RUN:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.VTT_RUN) != "")
                    {
                        // Same scheme on register 2 of VOL4_SLV. Byte 0 maps to index 40 (100000),
                        // byte 129 to index 39 (99000) and byte 168 to index 0 (60000).
                        byteVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 2));
                        byteVal = byteVal == 0x80 ? Convert.ToByte(0) : byteVal;

                        pos1 = vt.Vol4ToSMBVal.IndexOf((int)byteVal);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    vol = m_Vol4;
                    break;

                case (int)VOLTAGE_TYPE.VOL_PCH:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.VOL_PCH) != "")
                    {
                        // Register 3 of VOL5_SLV. Byte 0 is index 60 (120000), byte 129 is index
                        // 59 (119000) and byte 188 is index 0 (60000).
                        byteVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 3));
                        byteVal = byteVal == 0x80 ? Convert.ToByte(0) : byteVal;

                        pos1 = vt.Vol5ToSMBVal.IndexOf((int)byteVal);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    vol = m_Vol5;
                    break;

                case (int)VOLTAGE_TYPE.VOL_DRAM:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.VOL_DRAM) != "")
                    {
                        // Register 1 of VOL6_SLV; setVol also calls this branch to learn the
                        // current DRAM index before stepping. Byte 0 is index 15 (150000) and byte
                        // 143 is index 0 (135000). A byte outside 0..30 and 129..143 leaves pos1
                        // at -1.
                        byteVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, 1));
                        byteVal = byteVal == 0x80 ? Convert.ToByte(0) : byteVal;

                        pos1 = vt.Vol6ToSMBVal.IndexOf((int)byteVal);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];

                    }
                    vol = m_Vol6;
                    break;

                case (int)VOLTAGE_TYPE.DDR_VREF:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.DDR_VREF) != "")
                    {
                        // DDRRef maps bytes 254 down to 129 onto 124000..249000, then bytes 0..127
                        // onto 250000..377000, so byte 0 is index 126.
                        byteVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        byteVal = byteVal == 0x80 ? Convert.ToByte(0) : byteVal;

                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)byteVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    vol = m_RefVol1;
                    break;

                case (int)VOLTAGE_TYPE.VOL_3_3905:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.VOL_3_3905) != "")
                    {
                        // Zero is read as 0x80, as for VOL_IMC. buildRefVolTable2 builds DDRRef2
                        // from the DRAM reading, so the voltage a given byte maps to depends on
                        // that reading at build time.
                        byteVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        byteVal = byteVal == 0x00 ? Convert.ToByte(0x80) : byteVal;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)byteVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    vol = m_RefVol2;
                    break;

                case (int)VOLTAGE_TYPE.VOL_3_3920:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.VOL_3_3920) != "")
                    {
                        // Reads the REFVOL3 register but looks the byte up in DDRRef2, the same
                        // table as VOL_3_3905. setVol and getVolDefault also use DDRRef2 for this
                        // type, so reading, writing and the default all agree.
                        byteVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        byteVal = byteVal == 0x00 ? Convert.ToByte(0x80) : byteVal;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)byteVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    vol = m_RefVol3;
                    break;

                case (int)VOLTAGE_TYPE.VOL_5V:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.VOL_5V) != "")
                    {
                        // DDRRef4 has Vol4's layout: bytes 168..129 give 60000..99000 and bytes
                        // 0..100 give 100000..200000.
                        byteVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        byteVal = byteVal == 0x80 ? Convert.ToByte(0) : byteVal;

                        pos1 = vt.DDRRef4ToSMBVal.IndexOf((int)byteVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    vol = m_RefVol4;
                    break;

                case (int)VOLTAGE_TYPE.VOL_GT_VOL:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.VOL_GT_VOL) != "")
                    {
                        // Same two routes as the CPU core case, with different inputs: the REFVOL5
                        // register, the [VOL] GPU flag, the "CPU GT Voltage " BIOS setting,
                        // getGTOffset and the DDRRef5 table. DDRRef5 has the same layout as Vol1:
                        // -1 first, then 60000..155000 in steps of 500.
                        if (bSupportISL)
                        {
                            m_RefVol5 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                            pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                        }
                        else
                        {
                            if (!(read_INI.IniReadValue("VOL", "GPU").Equals("on")))
                            {
                                strVol = Class_MSIBIOSDataService.GetBIOSC(ref list, "CPU GT Voltage "
                                                                                    , "Overclocking"
                                                                                    , ref isCKBIOS
                                                                                    , "false", "", 1);

                                if (isCKBIOS)
                                {
                                    try
                                    {
                                        int ncBVOl = (int)Class_LogMessage.StringToInt(strVol);
                                        m_RefVol5 = ncBVOl > 0 ? (ncBVOl * 100) : getGTOffset();
                                    }
                                    catch (Exception ex)
                                    {
                                        m_RefVol5 = getGTOffset();
                                    }
                                }
                                else
                                {
                                    m_RefVol5 = getGTOffset();
                                }
                            }
                            else
                            {
                                m_RefVol5 = getGTOffset();
                            }

                            // Snaps the GT value to a DDRRef5 entry as the CPU core branch does;
                            // First needs DDRRef5 to be non-empty.
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    vol = m_RefVol5;
                    break;

                case (int)VOLTAGE_TYPE.VOL_GT_SVID:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.VOL_GT_SVID) != "")
                    {
                        // DDRRef6, DDRRef7 and DDRRef8 all share Vol4's layout. Each is read from
                        // its own REFVOL device and register, and 0x80 is treated as 0.
                        byteVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        byteVal = byteVal == 0x80 ? Convert.ToByte(0) : byteVal;

                        pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)byteVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    vol = m_RefVol6;
                    break;

                case (int)VOLTAGE_TYPE.VOL_PCH_TERMINATION:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.VOL_PCH_TERMINATION) != "")
                    {
                        // Byte 0 maps to index 40 (100000) in DDRRef7, as in DDRRef6 and DDRRef8.
                        byteVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        byteVal = byteVal == 0x80 ? Convert.ToByte(0) : byteVal;

                        pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)byteVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    vol = m_RefVol7;
                    break;

                case (int)VOLTAGE_TYPE.VOL_SYS_AGENT:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.VOL_SYS_AGENT) != "")
                    {
                        byteVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        byteVal = byteVal == 0x80 ? Convert.ToByte(0) : byteVal;

                        pos1 = vt.DDRRef8ToSMBVal.IndexOf((int)byteVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    vol = m_RefVol8;
                    break;

                #region CPU Vol Offset
                case (int)VOLTAGE_TYPE.VOL_CPU_CORE_OFFSET:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.VOL_CPU_CORE_OFFSET) != "")
                    {
                        // getVolOffset takes a domain code that must match the one setVol passes
                        // to setVolOffset for the same type. The pairs are CPU core 0x00, GT 0x02,
                        // IMC 0x01, 1.05 0x03, VTT 0x04 and PCH 0x05. Only an exact multiple of
                        // 100 up to 99000 finds a position, since offset tables hold 100 × i.
                        m_VolOffset1 = (long)(getVolOffset(0x00));
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    vol = m_VolOffset1;
                    break;

                case (int)VOLTAGE_TYPE.VOL_GT_VOL_OFFSET:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.VOL_GT_VOL_OFFSET) != "")
                    {
                        m_VolOffset2 = (long)(getVolOffset(0x02));
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    vol = m_VolOffset2;
                    break;
                #endregion

                #region DDR Vol Offset
                case (int)VOLTAGE_TYPE.VOL_IMC_OFFSET:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.VOL_IMC_OFFSET) != "")
                    {
                        m_VolOffset3 = (long)(getVolOffset(0x01));
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    vol = m_VolOffset3;
                    break;

                case (int)VOLTAGE_TYPE.VOL_1_05_OFFSET:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.VOL_1_05_OFFSET) != "")
                    {
                        m_VolOffset4 = (long)(getVolOffset(0x03));
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    vol = m_VolOffset4;
                    break;

                case (int)VOLTAGE_TYPE.VTT_RUN_OFFSET:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.VTT_RUN_OFFSET) != "")
                    {
                        m_VolOffset5 = (long)(getVolOffset(0x04));
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    vol = m_VolOffset5;
                    break;

                case (int)VOLTAGE_TYPE.VOL_PCH_OFFSET:
                    if (bHWAction && SystemInfor((int)VOLTAGE_TYPE.VOL_PCH_OFFSET) != "")
                    {
                        m_VolOffset6 = (long)(getVolOffset(0x05));
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    vol = m_VolOffset6;
                    break;
                #endregion

                #region HW Vol
                case (int)HW_MONITOR_REGISTER.HW_VOL1_166:
                    if (bHWAction && SystemInfor((int)HW_MONITOR_REGISTER.HW_VOL1_166) != "")
                    {
                        // A single read from register 0x8B, with no retry. Multiplying by 100 and
                        // then dividing by 100000 at the return gives the reading divided by 1000.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    vol = m_HWVol1 * 100f;
                    break;

                case (int)HW_MONITOR_REGISTER.HW_VOL2_168:
                    if (bHWAction && SystemInfor((int)HW_MONITOR_REGISTER.HW_VOL2_168) != "")
                    {
                        // Retries while the reading is not positive. cnt is tested after each
                        // read, so the loop makes at most seven reads (cnt 0 through 6). It keeps
                        // the last value even if that is still zero or negative.
                        int cnt = 0;

                        do
                        {
                            // The reading is doubled for register 0x8D, and for 0x80 in
                            // HW_VOL5_171; the other registers are used as read.
                            m_HWVol2 = (float)(Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2);

                            if (cnt > 5)
                                break;
                            cnt = cnt + 1;
                        } while (m_HWVol2 <= 0f);
                    }
                    vol = m_HWVol2 * 100f;
                    break;

                case (int)HW_MONITOR_REGISTER.HW_VOL3_169:
                    if (bHWAction && SystemInfor((int)HW_MONITOR_REGISTER.HW_VOL3_169) != "")
                    {
                        int cnt = 0;

                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                            if (cnt > 5)
                                break;
                            cnt = cnt + 1;
                        } while (m_HWVol3 <= 0f);
                    }
                    vol = m_HWVol3 * 100f;
                    break;

                case (int)HW_MONITOR_REGISTER.HW_VOL4_170:
                    if (bHWAction && SystemInfor((int)HW_MONITOR_REGISTER.HW_VOL4_170) != "")
                    {
                        int cnt = 0;

                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);

                            if (cnt > 5)
                                break;
                            cnt = cnt + 1;
                        } while (m_HWVol4 <= 0f);
                    }
                    vol = m_HWVol4 * 100f;
                    break;

                case (int)HW_MONITOR_REGISTER.HW_VOL5_171:
                    if (bHWAction && SystemInfor((int)HW_MONITOR_REGISTER.HW_VOL5_171) != "")
                    {
                        int cnt = 0;

                        do
                        {
                            m_HWVol5 = (float)(Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2);

                            if (cnt > 5)
                                break;
                            cnt = cnt + 1;
                        } while (m_HWVol5 <= 0f);
                    }
                    vol = m_HWVol5 * 100f;
                    break;

                case (int)HW_MONITOR_REGISTER.HW_VOL6_172:
                    if (bHWAction && SystemInfor((int)HW_MONITOR_REGISTER.HW_VOL6_172) != "")
                    {
                        int cnt = 0;

                        do
                        {
                            // Register 0x86 is also read for HW_VOL3_169 and HW_VOL7_174. Each
                            // type keeps its own cache field, so the three can hold readings taken
                            // at different times.
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                            if (cnt > 5)
                                break;
                            cnt = cnt + 1;
                        } while (m_HWVol6 <= 0f);
                    }
                    vol = m_HWVol6 * 100f;
                    break;

                case (int)HW_MONITOR_REGISTER.HW_VOL7_174:
                    if (bHWAction && SystemInfor((int)HW_MONITOR_REGISTER.HW_VOL7_174) != "")
                    {
                        int cnt = 0;

                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);

                            if (cnt > 5)
                                break;
                            cnt = cnt + 1;
                        } while (m_HWVol7 <= 0f);
                    }
                    vol = m_HWVol7 * 100f;
                    break;
                #endregion
            }

            // Every case meets here. A hardware voltage table value such as 135000 returns 1.35,
            // and an offset of 5000 returns 0.05.
            return (vol / 100000.0f);
        }

        /// <summary>
        /// Get default voltage index
        /// </summary>
        /// <param name="Vol"></param>
        /// <returns></returns>
        public override double getVolDefault(int Vol)
        {
            // dt stays -1 for types with no case. Each case returns an index into that type's
            // table, and IndexOf also gives -1 when the default value is absent or the table is
            // empty.
            double dt = -1;

            switch (Vol)
            {
                case (int)VOLTAGE_TYPE.RING_RATIO:
                    float r = 0;
                    r = getDefaultRingMutilper();
                    // Defaults of 0 and 0x53 (decimal 83) select position 0. Any other default
                    // multiplier is looked up by its integer value in RingRatio.
                    if (((int)r == 0) || ((int)r == 0x53))
                    {
                        dt = 0;
                    }
                    else
                    {
                        dt = vt.RingRatio.IndexOf((int)r);
                    }
                    break;
                case (int)VOLTAGE_TYPE.CPU_RATIO:
                    int Max = 0, Min = 0;
                    // The default CPU ratio position is where the maximum non-turbo ratio sits in
                    // Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref Max, ref Min);
                    dt = vt.Multiplier.IndexOf(Max);
                    break;
                case (int)VOLTAGE_TYPE.GPU_RATIO:
                    // SystemInfor always labels OPGRAPHICS, so this branch always reads the int at
                    // the fixed physical address and looks it up in GPURatio.
                    if (SystemInfor((int)SYSTEMINFOR.OPGRAPHICS) != "")
                    {
                        int nGT = 0;
                        nGT = Class_PELRAVELCommService.readMemory(0xFED15998);
                        dt = System.Convert.ToDouble(vt.GPURatio.IndexOf(nGT));
                    }
                    break;
                case (int)VOLTAGE_TYPE.VOL_CPU_CORE:
                    long v1 = 120000;
                    // When the first entry is negative, -1 replaces 120000 as the default.
                    // buildVolTable1 always puts -1 first, so after it runs the default is index
                    // 0. Indexing [0] requires Vol1 to be non-empty.
                    if (vt.Vol1[0] < 0)
                        v1 = -1;

                    dt = vt.Vol1.IndexOf(v1);

                    break;
                case (int)VOLTAGE_TYPE.VOL_IMC:
                    // 0x80 is the byte getVol substitutes for a zero read, at index 45 (105000).
                    dt = vt.Vol2ToSMBVal.IndexOf(0x80);

                    break;
                case (int)VOLTAGE_TYPE.VOL_1_05:

                    // Byte 0 gives index 35 (95000) here. The other byte-0 defaults are index 40
                    // for Vol4, 60 for Vol5, 15 for Vol6, 126 for DDRRef, and 40 for DDRRef4,
                    // DDRRef6, DDRRef7 and DDRRef8.
                    dt = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;

                case (int)VOLTAGE_TYPE.VTT_RUN:
                    dt = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;

                case (int)VOLTAGE_TYPE.VOL_PCH:
                    dt = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;

                case (int)VOLTAGE_TYPE.VOL_DRAM:
                    dt = vt.Vol6ToSMBVal.IndexOf(0x00);
                    break;

                case (int)VOLTAGE_TYPE.DDR_VREF:
                    dt = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;

                case (int)VOLTAGE_TYPE.VOL_3_3905:
                case (int)VOLTAGE_TYPE.VOL_3_3920:
                    // 0x80 is the first byte of DDRRef2's upper segment, which buildRefVolTable2
                    // starts at half the DRAM value. With the 60000 fallback that is index 96.
                    dt = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;

                case (int)VOLTAGE_TYPE.VOL_5V:
                    dt = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;

                case (int)VOLTAGE_TYPE.VOL_GT_VOL:

                    // Same rule as the CPU core: buildRefVolTable5 puts -1 first, so the default
                    // is index 0 once DDRRef5 exists.
                    long vgt = 100000;
                    if (vt.DDRRef5[0] < 0)
                        vgt = -1;

                    dt = vt.DDRRef5.IndexOf(vgt);
                    break;

                case (int)VOLTAGE_TYPE.VOL_GT_SVID:
                    dt = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;

                case (int)VOLTAGE_TYPE.VOL_PCH_TERMINATION:
                    dt = vt.DDRRef7ToSMBVal.IndexOf(0x00);
                    break;

                case (int)VOLTAGE_TYPE.VOL_SYS_AGENT:
                    dt = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;

                //CPU
                case (int)VOLTAGE_TYPE.VOL_CPU_CORE_OFFSET:
                case (int)VOLTAGE_TYPE.VOL_GT_VOL_OFFSET:

                //DDR
                case (int)VOLTAGE_TYPE.VOL_IMC_OFFSET:
                case (int)VOLTAGE_TYPE.VOL_1_05_OFFSET:
                case (int)VOLTAGE_TYPE.VTT_RUN_OFFSET:
                case (int)VOLTAGE_TYPE.VOL_PCH_OFFSET:
                    // All six offset types take their default from VolOffset2, whose first entry
                    // is 0. The default is index 0 when that table is built and -1 when it is
                    // empty.
                    dt = vt.VolOffset2.IndexOf(0);
                    break;
            }

            return dt;
        }
        /// <summary>
        /// Get Warning Threshlod
        /// </summary>
        /// <param name="pos"></param>
        /// <param name="Vtype"></param>
        /// <returns></returns>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            // pos indexes the type's table without a range check, so it must come from that same
            // table. Offset types share tables by group: CPU core and GT are checked against
            // VolOffset2, IMC against VolOffset3, and the remaining three against VolOffset4.
            bool IsWarning = false;

            switch (Vtype)
            {

                case (int)VOLTAGE_TYPE.FSB:
                    // Both bounds are strict, so exactly 97 or 103 does not warn.
                    if (vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower)
                        IsWarning = true;
                    break;

                case (int)VOLTAGE_TYPE.VOL_CPU_CORE:
                    // Vol1 index k ≥ 1 holds 60000 + 500 × (k − 1). 136000 is first reached at
                    // index 153, and every later position warns.
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                        IsWarning = true;
                    break;

                case (int)VOLTAGE_TYPE.VOL_IMC:
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        IsWarning = true;
                    break;

                case (int)VOLTAGE_TYPE.VOL_1_05:
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        IsWarning = true;
                    break;

                case (int)VOLTAGE_TYPE.VTT_RUN:
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        IsWarning = true;
                    break;

                case (int)VOLTAGE_TYPE.VOL_PCH:
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        IsWarning = true;
                    break;

                case (int)VOLTAGE_TYPE.VOL_DRAM:
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        IsWarning = true;
                    break;

                case (int)VOLTAGE_TYPE.DDR_VREF:
                    // DDRRef reaches 281000 at index 157 (byte 31, 250000 + 31 × 1000).
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        IsWarning = true;
                    break;

                case (int)VOLTAGE_TYPE.VOL_3_3905:
                case (int)VOLTAGE_TYPE.VOL_3_3920:
                    // In DDRRef2 the threshold position depends on the DRAM-derived build. With
                    // the 60000 fallback, 81000 is index 138 (byte 170).
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        IsWarning = true;
                    break;

                case (int)VOLTAGE_TYPE.VOL_5V:
                    // In the Vol4-style tables 131000 is index 71 (byte 31). DDRRef7's 121000
                    // limit is index 61 (byte 21).
                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        IsWarning = true;
                    break;

                case (int)VOLTAGE_TYPE.VOL_GT_VOL:
                    // DDRRef5 shares Vol1's layout, so 136000 is again index 153.
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        IsWarning = true;
                    break;

                case (int)VOLTAGE_TYPE.VOL_GT_SVID:
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        IsWarning = true;
                    break;

                case (int)VOLTAGE_TYPE.VOL_PCH_TERMINATION:
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        IsWarning = true;
                    break;

                case (int)VOLTAGE_TYPE.VOL_SYS_AGENT:
                    if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        IsWarning = true;
                    break;

                //CPU
                case (int)VOLTAGE_TYPE.VOL_CPU_CORE_OFFSET:
                case (int)VOLTAGE_TYPE.VOL_GT_VOL_OFFSET:
                    // With 100 × i entries, VolOffset2 reaches 5000 at index 50. VolOffset3
                    // reaches 10000 at index 100 and VolOffset4 reaches 20000 at index 200.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        IsWarning = true;
                    break;

                //DDR
                case (int)VOLTAGE_TYPE.VOL_IMC_OFFSET:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        IsWarning = true;
                    break;

                case (int)VOLTAGE_TYPE.VOL_1_05_OFFSET:
                case (int)VOLTAGE_TYPE.VTT_RUN_OFFSET:
                case (int)VOLTAGE_TYPE.VOL_PCH_OFFSET:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        IsWarning = true;
                    break;
            }

            return IsWarning;
        }
        /// <summary>
        /// Get Warning Threshlod
        /// </summary>
        /// <param name="Vtype"></param>
        /// <returns></returns>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string strVal;
            int nVal, nVal1, nVal2, nVal3, nVal4, nVal5, nVal6, nVal7, nVal8, nVal9;
            // minIndex and maxIndex are assigned only in handled cases. Voltage and offset cases
            // always set minIndex to 0 and set maxIndex to the entry GetVoltageDiscount ranks
            // first against the type's upper threshold.
            switch (Vtype)
            {
                case (int)VOLTAGE_TYPE.FSB:
                    // 97 and 103 are looked up as exact FSB values. A missing lower bound falls
                    // back to index 0 and a missing upper bound to the last index.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : (vt.FSB.Count - 1);
                    break;

                #region CPU Vol
                case (int)VOLTAGE_TYPE.VOL_CPU_CORE:

                    //Get Max Voltage Discount
                    strVal = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    nVal = (int)Convert.ToDouble(strVal);
                    maxIndex = vt.Vol1.IndexOf(nVal) > -1 ? vt.Vol1.IndexOf(nVal) : 0;
                    minIndex = 0;
                    break;
                #endregion

                #region GPU Vol
                case (int)VOLTAGE_TYPE.VOL_IMC:
                    strVal = vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First().ToString();
                    nVal1 = (int)Convert.ToDouble(strVal);
                    maxIndex = vt.Vol2.IndexOf(nVal1) > -1 ? vt.Vol2.IndexOf(nVal1) : 0;
                    minIndex = 0;
                    break;

                case (int)VOLTAGE_TYPE.VOL_1_05:
                    strVal = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First().ToString();
                    nVal2 = (int)Convert.ToDouble(strVal);
                    maxIndex = vt.Vol3.IndexOf(nVal2) > -1 ? vt.Vol3.IndexOf(nVal2) : 0;
                    minIndex = 0;
                    break;

                case (int)VOLTAGE_TYPE.VTT_RUN:
                    strVal = vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First().ToString();
                    nVal3 = (int)Convert.ToDouble(strVal);
                    maxIndex = vt.Vol4.IndexOf(nVal3) > -1 ? vt.Vol4.IndexOf(nVal3) : 0;
                    minIndex = 0;
                    break;

                case (int)VOLTAGE_TYPE.VOL_PCH:
                    strVal = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First().ToString();
                    nVal4 = (int)Convert.ToDouble(strVal);
                    maxIndex = vt.Vol5.IndexOf(nVal4) > -1 ? vt.Vol5.IndexOf(nVal4) : 0;
                    minIndex = 0;
                    break;
                #endregion

                #region DDR Vol
                case (int)VOLTAGE_TYPE.VOL_DRAM:
                    strVal = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First().ToString();
                    nVal5 = (int)Convert.ToDouble(strVal);
                    maxIndex = vt.Vol6.IndexOf(nVal5) > -1 ? vt.Vol6.IndexOf(nVal5) : 0;
                    minIndex = 0;
                    break;
                #endregion

                #region Memory Vol
                case (int)VOLTAGE_TYPE.DDR_VREF:
                    // Same ranking against 281000. For DDRRef the position is 157 if
                    // GetVoltageDiscount ranks that exact entry first.
                    strVal = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First().ToString();
                    nVal6 = (int)Convert.ToDouble(strVal);
                    maxIndex = vt.DDRRef.IndexOf(nVal6) > -1 ? vt.DDRRef.IndexOf(nVal6) : 0;
                    minIndex = 0;
                    break;

                case (int)VOLTAGE_TYPE.VOL_3_3905:
                case (int)VOLTAGE_TYPE.VOL_3_3920:
                    strVal = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First().ToString();
                    nVal7 = (int)Convert.ToDouble(strVal);
                    maxIndex = vt.DDRRef2.IndexOf(nVal7) > -1 ? vt.DDRRef2.IndexOf(nVal7) : 0;
                    minIndex = 0;
                    break;

                case (int)VOLTAGE_TYPE.VOL_5V:
                    strVal = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First().ToString();
                    nVal8 = (int)Convert.ToDouble(strVal);
                    maxIndex = vt.DDRRef4.IndexOf(nVal8) > -1 ? vt.DDRRef4.IndexOf(nVal8) : 0;
                    minIndex = 0;
                    break;

                case (int)VOLTAGE_TYPE.VOL_GT_VOL:
                    // DDRRef5 shares Vol1's layout, so the ranking runs over the same 192 values.
                    strVal = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First().ToString();
                    nVal9 = (int)Convert.ToDouble(strVal);
                    maxIndex = vt.DDRRef5.IndexOf(nVal9) > -1 ? vt.DDRRef5.IndexOf(nVal9) : 0;
                    minIndex = 0;
                    break;

                case (int)VOLTAGE_TYPE.VOL_GT_SVID:
                    strVal = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First().ToString();
                    nVal1 = (int)Convert.ToDouble(strVal);
                    maxIndex = vt.DDRRef6.IndexOf(nVal1) > -1 ? vt.DDRRef6.IndexOf(nVal1) : 0;
                    minIndex = 0;
                    break;

                case (int)VOLTAGE_TYPE.VOL_PCH_TERMINATION:
                    strVal = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First().ToString();
                    nVal2 = (int)Convert.ToDouble(strVal);
                    maxIndex = vt.DDRRef7.IndexOf(nVal2) > -1 ? vt.DDRRef7.IndexOf(nVal2) : 0;
                    minIndex = 0;
                    break;

                case (int)VOLTAGE_TYPE.VOL_SYS_AGENT:
                    strVal = vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First().ToString();
                    nVal3 = (int)Convert.ToDouble(strVal);
                    maxIndex = vt.DDRRef8.IndexOf(nVal3) > -1 ? vt.DDRRef8.IndexOf(nVal3) : 0;
                    minIndex = 0;
                    break;
                #endregion

                #region CPU Vol Offset
                case (int)VOLTAGE_TYPE.VOL_CPU_CORE_OFFSET:
                case (int)VOLTAGE_TYPE.VOL_GT_VOL_OFFSET:
                    strVal = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First().ToString();
                    nVal3 = (int)Convert.ToDouble(strVal);
                    // Offset cases fall back to the last index, not 0, when the ranked value is
                    // not found.
                    maxIndex = vt.VolOffset1.IndexOf(nVal3) > -1 ? vt.VolOffset1.IndexOf(nVal3) : (vt.VolOffset1.Count - 1);
                    minIndex = 0;
                    break;
                #endregion

                #region DDR Vol Offset
                case (int)VOLTAGE_TYPE.VOL_IMC_OFFSET:
                    strVal = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First().ToString();
                    nVal3 = (int)Convert.ToDouble(strVal);
                    maxIndex = vt.VolOffset3.IndexOf(nVal3) > -1 ? vt.VolOffset3.IndexOf(nVal3) : (vt.VolOffset3.Count - 1);
                    minIndex = 0;
                    break;

                case (int)VOLTAGE_TYPE.VOL_1_05_OFFSET:
                case (int)VOLTAGE_TYPE.VTT_RUN_OFFSET:
                case (int)VOLTAGE_TYPE.VOL_PCH_OFFSET:
                    strVal = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First().ToString();
                    nVal3 = (int)Convert.ToDouble(strVal);
                    // One VolOffset4 ranking against 20000 serves the 1.05, VTT and PCH offsets
                    // alike.
                    maxIndex = vt.VolOffset4.IndexOf(nVal3) > -1 ? vt.VolOffset4.IndexOf(nVal3) : (vt.VolOffset4.Count - 1);
                    minIndex = 0;
                    break;
                #endregion
            }
        }

        /// <summary>
        /// build Vol1 data table
        /// </summary>
        private void buildVolTable1()
        {
            // Produces 192 entries: a leading -1, then 60000 to 155000 in steps of 500. The loop
            // ends only on exact equality with end, which holds because (end − start) is a
            // multiple of 500. Any change to start, end or the step must keep that, or the loop
            // never stops.
            long start = 60000;
            long end = 155000;
            long val = 0;
            int n = 0;

            // getVolDefault selects this leading -1 as the CPU core default.
            vt.Vol1.Add(-1);

            do
            {
                val = start + 500 * n;
                vt.Vol1.Add(val);
                n++;

            } while (val != end);
        }

        /// <summary>
        /// build Vol2 data table
        /// </summary>
        private void buildVolTable2()
        {
            // Two segments kept in step with Vol2ToSMBVal. Bytes 45 down to 1 give 60000..104000,
            // and bytes 128..223 give 105000..200000, both in steps of 1000. The Math.Abs
            // expression reduces to (45 − i) × 1000, so byte 30 gives 75000 at index 15.
            for (int i = 45; 1 <= i; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(60000 + Math.Abs((i - 45) * 44000 / (-44)));
            }
            // Byte 128 (0x80) lands at index 45 with 105000, and byte 223 is the last of 141
            // entries, index 140.
            for (int i = 128; 223 >= i; i = i + 1)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(105000 + Math.Abs((i - 128) * 95000 / 95));
            }
        }

        /// <summary>
        /// build Vol3 data table
        /// </summary>
        private void buildVolTable3()
        {
            // Bytes 163 down to 129 give 60000..94000 at indices 0..34; each byte step is 1000.
            for (int i = 163; 129 <= i; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + Math.Abs((i - 163) * 34000 / (-34)));
            }
            // Byte 0 sits at index 35 (95000) and byte 105 at index 140 (200000).
            for (int i = 0; 105 >= i; i = i + 1)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs(i * 105000 / 105));
            }
        }

        /// <summary>
        /// build Vol4 data table
        /// </summary>
        private void buildVolTable4()
        {
            // Bytes 168 down to 129 give 60000..99000 at indices 0..39; then bytes 0..100 give
            // 100000..200000 at indices 40..140.
            for (int i = 168; 129 <= i; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs((i - 168) * 39000 / (-39)));
            }
            for (int i = 0; 100 >= i; i = i + 1)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// build Vol5 data table
        /// </summary>
        private void buildVolTable5()
        {
          
            // Bytes 188 down to 129 give 60000..119000 at indices 0..59; then bytes 0..80 give
            // 120000..200000 at indices 60..140.
            for (int i = 188; 129 <= i; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs((i - 188) * 59000 / (-59)));
            }
            for (int i = 0; 80 >= i; i = i + 1)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs(i * 80000 / 80));
            }
        }

        /// <summary>
        /// build volt table 6
        /// </summary>
        private void buildVolTable6()
        {

            // A short table of 46 entries. Bytes 143 down to 129 give 135000..149000, then bytes
            // 0..30 give 150000..180000. setVol's DRAM stepping and buildRefVolTable2 both rely on
            // it.
            for (int i = 143; 129 <= i; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(135000 + Math.Abs((i - 143) * 14000 / (-14)));
            }
            for (int i = 0; 30 >= i; i = i + 1)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(150000 + Math.Abs(i * 30000 / 30));
            }
        }

        /// <summary>
        /// 991 entries with byte i and value 100 × i, from 0 to 99000. All six offset builders
        /// produce the same pair of lists for their own type.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; 990 >= i; i = i + 1)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }
        private void buildVolOffsetTable2()
        {
            for (int i = 0; 990 >= i; i = i + 1)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }
        private void buildVolOffsetTable3()
        {
            for (int i = 0; 990 >= i; i = i + 1)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }
        private void buildVolOffsetTable4()
        {
            for (int i = 0; 990 >= i; i = i + 1)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }
        private void buildVolOffsetTable5()
        {
            for (int i = 0; 990 >= i; i = i + 1)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }
        private void buildVolOffsetTable6()
        {
            for (int i = 0; 990 >= i; i = i + 1)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }


        /// <summary>
        /// 建立電壓表格
        /// </summary>
        /// <param name="Vol"></param>
        private void buildTable(int Vol)
        {
            // Receives one SYSTEMINFOR index per call from the constructor's Parallel.For. Ratio
            // tables are filled only while empty, and the FSB table is rebuilt whenever its index
            // arrives. Voltage and offset tables are built only when SystemInfor labels the
            // matching VOLTAGE_TYPE, and the fan cases fill display strings.
            switch (Vol)
            {
                #region GPURatio
                case (int)SYSTEMINFOR.GPURATIOTABLE:
                    // The Count check keeps an already filled ratio list from being filled a
                    // second time.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                #endregion

                #region RingRatio
                case (int)SYSTEMINFOR.RINGRATIOTABLE:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                #endregion

                #region CPURatio
                case (int)SYSTEMINFOR.CPURATIOTABLE:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                #endregion

                #region FSB
                case (int)SYSTEMINFOR.FSBTABLE:
                    // Unlike the ratio tables, FSB has no emptiness check here.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                #endregion

                #region Vol1
                case (int)SYSTEMINFOR.VOL1TABLE:
                    // SystemInfor labels VOL_CPU_CORE only when sMB contains "Z1", so Vol1 is
                    // built only on such boards.
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_CPU_CORE) != "")
                        buildVolTable1();
                    break;
                #endregion

                #region Vol2
                case (int)SYSTEMINFOR.VOL2TABLE:
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_IMC) != "")
                        buildVolTable2();
                    break;
                #endregion

                #region Vol3
                case (int)SYSTEMINFOR.VOL3TABLE:
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_1_05) != "")
                        buildVolTable3();
                    break;
                #endregion

                #region Vol4
                case (int)SYSTEMINFOR.VOL4TABLE:
                    if (SystemInfor((int)VOLTAGE_TYPE.VTT_RUN) != "")
                        buildVolTable4();
                    break;
                #endregion

                #region Vol5
                case (int)SYSTEMINFOR.VOL5TABLE:
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_PCH) != "")
                        buildVolTable5();
                    break;
                #endregion

                #region Vol6
                case (int)SYSTEMINFOR.VOL6TABLE:
                    // VOL_DRAM is always labelled, so Vol6 is always requested. buildRefVolTable2
                    // reads the DRAM value through getVol and needs this table to find a position.
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_DRAM) != "")
                        buildVolTable6();
                    break;
                #endregion

                #region DDRRefVol1
                case (int)SYSTEMINFOR.DDR_VREFTABLE:
                    if (SystemInfor((int)VOLTAGE_TYPE.DDR_VREF) != "")
                        buildRefVolTable();
                    break;
                #endregion

                #region DDRRefVol2
                case (int)SYSTEMINFOR.VOL_3_3905TABLE:
                    // buildRefVolTable2 calls getVol with hardware access during construction. If
                    // the DRAM byte has no Vol6 match, the table falls back to a midpoint of
                    // 60000.
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_3_3905) != "")
                        buildRefVolTable2();
                    break;
                #endregion

                #region DDRRefVol3
                case (int)SYSTEMINFOR.VOL_3_3920TABLE:
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_3_3920) != "")
                        buildRefVolTable3();
                    break;
                #endregion

                #region DDRRefVol4
                case (int)SYSTEMINFOR.VOL_5VTABLE:
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_5V) != "")
                        buildRefVolTable4();
                    break;
                #endregion

                #region DDRRefVol5
                case (int)SYSTEMINFOR.VOL_GT_VOLTABLE:
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_GT_VOL) != "")
                        buildRefVolTable5();
                    break;
                #endregion

                #region DDRRefVol6
                case (int)SYSTEMINFOR.VOL_GT_SVIDTABLE:
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_GT_SVID) != "")
                        buildRefVolTable6();
                    break;
                #endregion

                #region DDRRefVol7
                case (int)SYSTEMINFOR.VOL_PCH_TERMINATIONTABLE:
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_PCH_TERMINATION) != "")
                        buildRefVolTable7();
                    break;
                #endregion

                #region DDRRefVol8
                case (int)SYSTEMINFOR.VOL_SYS_AGENTTABLE:
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_SYS_AGENT) != "")
                        buildRefVolTable8();
                    break;
                #endregion

                #region RelOffset
                case (int)SYSTEMINFOR.RELOFFSET1TABLE:
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_CPU_CORE_OFFSET) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.RELOFFSET2TABLE:
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_GT_VOL_OFFSET) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.RELOFFSET3TABLE:
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_IMC_OFFSET) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.RELOFFSET4TABLE:
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_1_05_OFFSET) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.RELOFFSET5TABLE:
                    if (SystemInfor((int)VOLTAGE_TYPE.VTT_RUN_OFFSET) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.RELOFFSET6TABLE:
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_PCH_OFFSET) != "")
                        buildVolOffsetTable6();
                    break;
                #endregion

                #region sysfantb
                case (int)SYSTEMINFOR.SYSFANTHRESHOLD:
                    string strCnt;
                    // Appends 50 strings, "100 rpm" through "5000 rpm", in steps of 100.
                    for (int i = 1; i <= 50; i++)
                    {
                        strCnt = i * 100 + " rpm";
                        csFanThreshold.Add(strCnt);
                    }
                    break;
                #endregion

                #region syscontrol
                case (int)SYSTEMINFOR.SYSFAN1_CONTROL:
                case (int)SYSTEMINFOR.SYSFAN2_CONTROL:
                    // Appends the strings 100, 75, 50 and 25 in that order; the same four come
                    // from either fan control index.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                #endregion
            }
        }

        /// <summary>
        /// build RefVol1 data table
        /// </summary>
        private void buildRefVolTable()
        {
            // 254 entries. Bytes 254 down to 129 give 124000..249000 at indices 0..125, then bytes
            // 0..127 give 250000..377000 at indices 126..253.
            for (int i = 254; 129 <= i; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * 125000 / (-125)));
            }
            for (int i = 0; 127 >= i; i = i + 1)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(i * 127000 / 127));
            }
        }

        /// <summary>
        /// build RefVol2 data table
        /// </summary>
        private void buildRefVolTable2()
        {
            // Builds a table centred on half the current DRAM voltage. Below the centre it runs
            // 12000 up to just under it, and from the centre it runs up to 123500, always in 500
            // steps.
            int nCpuCoreVolIndex = 0;
            getVol((int)VOLTAGE_TYPE.VOL_DRAM, ref nCpuCoreVolIndex, true);
            // nMax is half the DRAM value at the position getVol found, or 60000 when there was no
            // match (-1). With Vol6 index 15 (150000), nMax is 75000. Vol6 values are multiples of
            // 1000, so nMax is a multiple of 500 and the steps come out exact.
            long nMax = nCpuCoreVolIndex >= 0 ? vt.Vol6[nCpuCoreVolIndex] / 2 : 60000;
            long valMin = 1;
            long valMax = nMax - 500;
            long valMiddle = 128;
            long valMin1 = nMax;
            // Clearing first means a second call replaces the table instead of appending to it.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // nRefCnt counts 500 steps from 12000 up to valMax inclusive. With nMax 60000, valMax
            // is 59500 and nRefCnt is (47500 / 500) + 1 = 96.
            int nRefCnt = (((int)valMax - 12000) / 500) + 1;
            int i = nRefCnt;

            // Lower segment: bytes nRefCnt down to 1 map to 12000 rising by 500 per byte to
            // valMax. With nRefCnt 96, byte 96 gives 12000 and byte 1 gives 59500. The
            // interpolation divides by (valMin − nRefCnt), so nRefCnt must stay above 1.
            for (; valMin <= i; i = i - 1)
            {
                // Bytes above 127 are stored as 127. With nMax 90000, nRefCnt is 156, so the first
                // 29 entries all hold byte 127, and a lookup of 127 returns the first of them.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(12000 + Math.Abs((i - nRefCnt) * (valMax - 12000) / (valMin - nRefCnt)));
            }
            // Upper segment: bytes from 128 map to nMax rising by 500 to 123500. nRef1Cnt =
            // (123500 − nMax) / 500 + 128, which is 255 for nMax 60000 and 225 for nMax 75000.
            int nRef1Cnt = (int)((123500 - valMin1) / 500) + (int)valMiddle;
            for (i = (int)valMiddle; i <= nRef1Cnt; i = i + 1)
            {
                // Bytes above 254 are stored as 254. For nMax 60000 the last two entries then both
                // hold 254, and IndexOf finds the 123000 one.
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(valMin1 + Math.Abs((i - valMiddle) * (123500 - valMin1) / (nRef1Cnt - valMiddle)));
            }
        }

        /// <summary>
        /// build RefVol3 data table
        /// </summary>
        private void buildRefVolTable3()
        {
            // Bytes 96 down to 1 give 12000..59500 and bytes 128..255 give 60000..123500, in steps
            // of 500. This is what buildRefVolTable2 yields for nMax 60000, except that byte 255
            // is kept as 255 here.
            for (int i = 96; 1 <= i; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * 47500 / (-95)));
            }
            for (int i = 128; 255 >= i; i = i + 1)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * 63500 / 127));
            }
        }

        /// <summary>
        /// build RefVol4 data table
        /// </summary>
        private void buildRefVolTable4()
        {
            // Same layout as Vol4: bytes 168..129 give 60000..99000 and bytes 0..100 give
            // 100000..200000, 141 entries in all.
            for (int i = 168; 129 <= i; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs((i - 168) * 39000 / (-39)));
            }
            for (int i = 0; 100 >= i; i = i + 1)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// build RefVol5 data table
        /// </summary>
        private void buildRefVolTable5()
        {
            // Same layout as Vol1: -1, then 60000..155000 in steps of 500, 192 entries. The exact
            // end test has the same requirement as in buildVolTable1.
            long start = 60000;
            long end = 155000;
            long val = 0;
            int n = 0;

            vt.DDRRef5.Add(-1);

            do
            {
                val = start + 500 * n;
                vt.DDRRef5.Add(val);
                n++;

            } while (val != end);
        }

        /// <summary>
        /// build RefVol6 data table
        /// </summary>
        private void buildRefVolTable6()
        {
            // Vol4-style layout again; getVolDefault, IsWarningLevel and setVol all index DDRRef6
            // by this order.
            for (int i = 168; 129 <= i; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs((i - 168) * 39000 / (-39)));
            }
            for (int i = 0; 100 >= i; i = i + 1)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// build RefVol7 data table
        /// </summary>
        private void buildRefVolTable7()
        {
            // Vol4-style layout for DDRRef7, whose warning limit of 121000 falls at index 61.
            for (int i = 168; 129 <= i; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + Math.Abs((i - 168) * 39000 / (-39)));
            }
            for (int i = 0; 100 >= i; i = i + 1)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// build RefVol8 data table
        /// </summary>
        private void buildRefVolTable8()
        {
            // Vol4-style layout for DDRRef8, warning from index 71 (131000).
            for (int i = 168; 129 <= i; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs((i - 168) * 39000 / (-39)));
            }
            for (int i = 0; 100 >= i; i = i + 1)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }
        /// <summary>
        /// Set voltage
        /// </summary>
        /// <param name="Vol"></param>
        /// <param name="pos"></param>
        public override void setVol(int Vol, int pos)
        {
            byte[] btAry = new byte[2];
            // pos indexes the type's table without a range check. Hardware is written only when
            // SystemInfor labels the type, except for the GPIO call in the three reference cases.
            // Byte tables hold 0x80 where the register gets 0, so every ByteWrite turns 0x80 into
            // 0, the reverse of getVol's 0-to-0x80 mapping.
            switch (Vol)
            {
                #region Ringetio
                // The RingRatio entry at pos goes to setRingMutilper as the ratio value, not as an
                // index.
                case (int)VOLTAGE_TYPE.RING_RATIO:
                    if (SystemInfor((int)VOLTAGE_TYPE.RING_RATIO) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;

                #endregion

                #region CPU Volt
                case (int)VOLTAGE_TYPE.VOL_CPU_CORE:
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_CPU_CORE) != "")
                    {
                        if (bSupportISL)
                        {
                            // The ISL route writes the table value itself, for example 120000 at
                            // index 121, not a byte.
                            isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)vt.Vol1[pos], (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                        }
                        else
                        {
                            // setVol1 and setRingVol get the same value. The "on" flag that
                            // follows makes later getVol calls skip the BIOS query and use
                            // getVCoreOffset.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }
                    break;

                #endregion

                #region GPU Vol
                case (int)VOLTAGE_TYPE.VOL_IMC:
                    // VOL2_SLV register 1, the same literal register getVol reads.
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_IMC) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 1, vt.Vol2ToSMBVal[pos] == 0x80 ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;

                case (int)VOLTAGE_TYPE.VOL_1_05:
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_1_05) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, 2, vt.Vol3ToSMBVal[pos] == 0x80 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;

                case (int)VOLTAGE_TYPE.VTT_RUN:
                    if (SystemInfor((int)VOLTAGE_TYPE.VTT_RUN) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 2, vt.Vol4ToSMBVal[pos] == 0x80 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;

                case (int)VOLTAGE_TYPE.VOL_PCH:
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_PCH) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 3, vt.Vol5ToSMBVal[pos] == 0x80 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                #endregion

                #region DDR Vol
                case (int)VOLTAGE_TYPE.VOL_DRAM:
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_DRAM) != "")
                    {
                        // nSliderVolIndex is the target position; nCurrVolIndex walks toward it
                        // one write at a time.
                        int nCurrVolIndex = 0, nSliderVolIndex = 0;
                        // The current index is read from the chip. If the byte is not in
                        // Vol6ToSMBVal the index is -1 and pos is then written directly.
                        getVol((int)VOLTAGE_TYPE.VOL_DRAM, ref nCurrVolIndex, true);
                        if (nCurrVolIndex < 0)
                            nCurrVolIndex = pos;
                        nSliderVolIndex = pos;

                        // Equal positions go through this upward branch, which writes the current
                        // byte once and stops.
                        if (nSliderVolIndex >= nCurrVolIndex)
                        {
                            while (true)
                            {
                                // Moves at most five positions per write. From index 10 toward 22
                                // it writes indices 15, 20 and then 22, each through ByteWrite
                                // with 0x80 turned into 0.
                                nCurrVolIndex = (nSliderVolIndex > (nCurrVolIndex + 5) ? (nCurrVolIndex + 5) : nSliderVolIndex);
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, 1, vt.Vol6ToSMBVal[nCurrVolIndex] == 0x80 ? 0 : vt.Vol6ToSMBVal[nCurrVolIndex]);
                                if (nSliderVolIndex == nCurrVolIndex)
                                    break;
                            }
                        }
                        else if (nSliderVolIndex < nCurrVolIndex)
                        {
                            while (true)
                            {
                                // Downward works the same way: from 22 toward 10 it writes 17, 12
                                // and then 10.
                                nCurrVolIndex = (nSliderVolIndex < (nCurrVolIndex - 5) ? (nCurrVolIndex - 5) : nSliderVolIndex);
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, 1, vt.Vol6ToSMBVal[nCurrVolIndex] == 0x80 ? 0 : vt.Vol6ToSMBVal[nCurrVolIndex]);
                                if (nSliderVolIndex == nCurrVolIndex)
                                    break;
                            }
                        }
                    }
                    break;

                case (int)VOLTAGE_TYPE.DDR_VREF:
                    // The GPIO call runs before the label check, so it happens on every DDR_VREF,
                    // VOL_3_3905 and VOL_3_3920 request, including those whose byte write is
                    // skipped.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)VOLTAGE_TYPE.DDR_VREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 0x80 ? 0 : vt.DDRRefToSMBVal[pos]);

                    break;

                case (int)VOLTAGE_TYPE.VOL_3_3905:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_3_3905) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)VOLTAGE_TYPE.VOL_3_3920:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // VOL_3_3920 writes REFVOL3 with a byte from DDRRef2, matching how getVol
                    // reads this type.
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_3_3920) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)VOLTAGE_TYPE.VOL_5V:
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_5V) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;

                case (int)VOLTAGE_TYPE.VOL_GT_VOL:
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_GT_VOL) != "")
                    {
                        if (bSupportISL)
                        {
                            // Writes the DDRRef5 value at pos to register 0x01 on the shared VOL1
                            // device, as the CPU core ISL route does with register 0x00.
                            isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)vt.DDRRef5[pos], (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                        }
                        else
                        {
                            // Sets the [VOL] GPU flag so later GT reads use getGTOffset instead of
                            // the BIOS string.
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;

                case (int)VOLTAGE_TYPE.VOL_GT_SVID:
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_GT_SVID) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;

                case (int)VOLTAGE_TYPE.VOL_PCH_TERMINATION:
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_PCH_TERMINATION) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef7ToSMBVal[pos]);

                    break;

                case (int)VOLTAGE_TYPE.VOL_SYS_AGENT:
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_SYS_AGENT) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef8ToSMBVal[pos]);

                    break;
                #endregion

                //CPU
                case (int)VOLTAGE_TYPE.VOL_CPU_CORE_OFFSET:
                    // Passes the offset value, for example 5000 at pos 50, with the domain code
                    // getVol uses for the same type.
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_CPU_CORE_OFFSET) != "")
                        setVolOffset(0x00, (int)vt.VolOffset1[pos]);
                    break;

                case (int)VOLTAGE_TYPE.VOL_GT_VOL_OFFSET:
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_GT_VOL_OFFSET) != "")
                        setVolOffset(0x02, (int)vt.VolOffset2[pos]);
                    break;

                //DDR
                case (int)VOLTAGE_TYPE.VOL_IMC_OFFSET:
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_IMC_OFFSET) != "")
                        setVolOffset(0x01, (int)vt.VolOffset3[pos]);
                    break;

                case (int)VOLTAGE_TYPE.VOL_1_05_OFFSET:
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_1_05_OFFSET) != "")
                        setVolOffset(0x03, (int)vt.VolOffset4[pos]);
                    break;

                case (int)VOLTAGE_TYPE.VTT_RUN_OFFSET:
                    if (SystemInfor((int)VOLTAGE_TYPE.VTT_RUN_OFFSET) != "")
                        setVolOffset(0x04, (int)vt.VolOffset5[pos]);
                    break;

                case (int)VOLTAGE_TYPE.VOL_PCH_OFFSET:
                    if (SystemInfor((int)VOLTAGE_TYPE.VOL_PCH_OFFSET) != "")
                        setVolOffset(0x05, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Get system infor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public override string SystemInfor(int info, int index = 0)
        {
            // Returns a display label, "1", or "" for each code. The rest of the class treats any
            // non-empty result as supported. Case labels in one switch must differ, so the
            // SYSTEMINFOR values used here cannot equal any VOLTAGE_TYPE or HW_MONITOR_REGISTER
            // value listed.
            string val = "";
            byte chk;
            switch (info)
            {
                #region UWP
                // Fixed identification strings. The motherboard and IC entries both return sMB.
                case (int)SYSTEMINFOR.CPU_INFOR_71:
                    val = "Intel";
                    break;
                case (int)SYSTEMINFOR.MOTHERBOARD_INFOR_72:
                    val = sMB;
                    break;
                case (int)SYSTEMINFOR.CHIPSET_INFOR_73:
                    val = "Intel";
                    break;
                case (int)SYSTEMINFOR.IC_INFOR_74:
                    val = sMB;
                    break;
                case (int)SYSTEMINFOR.BIHO_INFOR_75:
                    val = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.BIHO_INFOR1_76:
                    val = "NCT6793D";
                    break;
                #endregion

                #region OverClock
                case (int)SYSTEMINFOR.OPRATIO:
                    // Empty whenever CPU.LockMailBox() is true; otherwise labelled only when the
                    // last Multiplier entry is 83. Indexing Count − 1 needs the CPU ratio table to
                    // be non-empty.
                    val = CPU.LockMailBox() ? "" : (vt.Multiplier[vt.Multiplier.Count - 1] == 83 ? "Ring Ratio" : "");
                    break;

                case (int)SYSTEMINFOR.OPMULTIPLER:
                    val = "CPU Ratio";
                    break;

                case (int)SYSTEMINFOR.OPGRAPHICS:
                    val = "1";
                    break;

                case (int)SYSTEMINFOR.OPOVERCLOCKING:
                    val = "1";
                    break;

                case (int)SYSTEMINFOR.BCKFREQUENCY:
                    break;

                case (int)SYSTEMINFOR.OPVOLSUPPORT:
                    val = "1";
                    break;

                case (int)SYSTEMINFOR.OPVOLSUPPORT2:
                    val = "1";
                    break;

                case (int)VOLTAGE_TYPE.VOL_CPU_CORE:
                    // sMB containing "Z1" enables CPU core voltage, GT voltage and OPMONITORTAB2.
                    // On other boards those tables are never built and their getVol and setVol
                    // branches do nothing.
                    val = (sMB.Contains("Z1") ? "CPU Core voltage" : "");
                    break;

                case (int)VOLTAGE_TYPE.VOL_IMC:
                    break;

                case (int)VOLTAGE_TYPE.VOL_1_05:
                    break;

                case (int)VOLTAGE_TYPE.VTT_RUN:
                    break;

                case (int)VOLTAGE_TYPE.VOL_PCH:
                    break;

                // Always labelled, so getVol reads the DRAM byte on every hardware call and Vol6
                // is always built.
                case (int)VOLTAGE_TYPE.VOL_DRAM:
                    val = "DRAM voltage";
                    break;

                // Matched by the raw value 12 rather than by a member of the enums shown.
                case 12:
                    val = "DDR VREF";
                    break;

                case (int)VOLTAGE_TYPE.DDR_VREF:
                    break;

                case (int)VOLTAGE_TYPE.VOL_3_3905:
                    break;

                case (int)VOLTAGE_TYPE.VOL_3_3920:
                    break;

                case (int)VOLTAGE_TYPE.VOL_5V:
                    break;

                case (int)VOLTAGE_TYPE.VOL_GT_VOL:
                    val =  (sMB.Contains("Z1") ? "GT voltage" : "");
                    break;

                case (int)VOLTAGE_TYPE.VOL_GT_SVID:
                    break;

                // The label enables building, reading and writing DDRRef7 through REFVOL7.
                case (int)VOLTAGE_TYPE.VOL_PCH_TERMINATION:
                    val = "PCH voltage";
                    break;

                case (int)VOLTAGE_TYPE.VOL_SYS_AGENT:
                    break;

                //CPU
                case (int)VOLTAGE_TYPE.VOL_CPU_CORE_OFFSET:
                    break;

                case (int)VOLTAGE_TYPE.VOL_GT_VOL_OFFSET:
                    break;

                //DDR
                case (int)VOLTAGE_TYPE.VOL_IMC_OFFSET:

                    break;

                case (int)VOLTAGE_TYPE.VOL_1_05_OFFSET:
                    break;

                case (int)VOLTAGE_TYPE.VTT_RUN_OFFSET:
                    break;

                case (int)VOLTAGE_TYPE.VOL_PCH_OFFSET:
                    break;

                case (int)HW_MONITOR_REGISTER.HW_VOL1_166:
                    break;

                // HW_VOL2_168 is the only hardware monitor voltage labelled here, so it is the
                // only one getVol reads from the device.
                case (int)HW_MONITOR_REGISTER.HW_VOL2_168:
                    val = "DRAM voltage";
                    break;

                case (int)HW_MONITOR_REGISTER.HW_VOL3_169:
                    break;

                case (int)HW_MONITOR_REGISTER.HW_VOL4_170:
                    break;

                case (int)HW_MONITOR_REGISTER.HW_VOL5_171:
                    break;

                case (int)HW_MONITOR_REGISTER.HW_VOL6_172:
                    break;

                case (int)HW_MONITOR_REGISTER.HW_VOL7_174:
                    break;

                case (int)HW_MONITOR_REGISTER.FAN_THRESHOLD:
                    break;

                // Fan labels exist for speeds 1, 3 and 4; the other fan codes return empty.
                case (int)HW_MONITOR_REGISTER.HW_FANSPEED1_180:
                    val = "CPU fan 1";
                    break;

                case (int)HW_MONITOR_REGISTER.HW_FANSPEED2_181:
                    break;

                case (int)HW_MONITOR_REGISTER.HW_FANSPEED3_182:
                    val = "SYS fan 1";
                    break;

                case (int)HW_MONITOR_REGISTER.HW_FANSPEED4_183:
                    val = "SYS fan 2";
                    break;

                case (int)HW_MONITOR_REGISTER.HW_FANSPEED5_184:
                    break;

                case (int)SYSTEMINFOR.OPMONITORTAB:
                    val = "1";
                    break;

                case (int)SYSTEMINFOR.OPMONITORTAB2:
                    val =  sMB.Contains("Z1")?"1":"";
                    break;

                case (int)SYSTEMINFOR.OPMONITORTAB3:
                    val = "1";
                    break;

                case (int)SYSTEMINFOR.TEMPCAL_LCORE_CPU:
                    val = "CPU";
                    break;

                case (int)SYSTEMINFOR.TEMPCAL_LCORE_SYSTEM:
                    val = "System";
                    break;

                case (int)SYSTEMINFOR.TEMPCAL_LCORE_PCH:
                    break;

                case (int)SYSTEMINFOR.OPAUDIO:
                    val = "Realtek";
                    break;

                case (int)SYSTEMINFOR.OPAUDIO2:
                    val = "Realtek";
                    break;
                #endregion

                #region miscinfo
                case (int)SYSTEMINFOR.BIOS_BITMODE:
                    // Bit 7 of the value decides the result: 0xC5 >> 7 is 1, giving "1", while
                    // 0x45 >> 7 is 0, giving "".
                    chk = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    val = (chk >> 7) == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.OS_BITMODE:
                    chk = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // After the 0x40 mask only bit 6 can remain, so the shift gives 1 exactly when
                    // that bit is set: 0x47 gives "1" and 0x87 gives "".
                    chk &=  0x40;
                    val = (chk >> 6) == 1 ? "1" : "";
                    break;
                #endregion
            }

            return val;
        }
        #endregion
        /// <summary>
        /// Codes numbered from 13700000 in declaration order: HW_VOL1_166 is 13700000 and
        /// HW_FANSPEED5_184 is 13700012. The numbers inside the names are not the values, and
        /// inserting or reordering members shifts every later code.
        /// </summary>
        public enum HW_MONITOR_REGISTER
        {
            HW_VOL1_166 = 13700000,
            HW_VOL2_168,
            HW_VOL3_169,
            HW_VOL4_170,
            HW_VOL5_171,
            HW_VOL6_172,
            HW_VOL7_174,
            FAN_THRESHOLD,
            HW_FANSPEED1_180,
            HW_FANSPEED2_181,
            HW_FANSPEED3_182,
            HW_FANSPEED4_183,
            HW_FANSPEED5_184
        }
        /// <summary>
        /// 24 codes from 13600000 to 13600023 in declaration order, passed around as plain ints.
        /// Because the numbering is implicit, inserting or reordering a member changes the value of
        /// every later member and of any stored code.
        /// </summary>
        public enum VOLTAGE_TYPE
        {
            VOL_PCH = 13600000,
            VOL_DRAM,
            DDR_VREF,
            VOL_3_3905,
            VOL_3_3920,
            VOL_5V,
            VOL_GT_VOL,
            VOL_GT_SVID,
            VOL_PCH_TERMINATION,
            VOL_SYS_AGENT,
            VOL_CPU_CORE_OFFSET,
            VOL_GT_VOL_OFFSET,
            VOL_IMC_OFFSET,
            VOL_1_05_OFFSET,
            VTT_RUN_OFFSET,
            VOL_PCH_OFFSET,
            VOL_CPU_CORE,
            VOL_IMC,
            VOL_1_05,
            VTT_RUN,
            RING_RATIO,
            CPU_RATIO,
            GPU_RATIO,
            FSB
        }
    }
}
