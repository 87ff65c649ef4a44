/*
 * Implements the board-specific Mainboard overrides: it builds lookup tables that pair setting
 * values with device register codes, reads current settings back from hardware, writes new ones,
 * and reports default positions and warning limits. The constructor fills the shared vt lists
 * through buildTable, and every later call works by index into those lists, so getVol, setVol,
 * getVolDefault, IsWarningLevel and getWarningLevel must all agree on which list a setting uses.
 * SystemInfor acts as the gate: for most voltage settings an empty label means no table is built
 * and getVol and setVol skip the hardware. getVol caches its last reading in the m_ fields and
 * returns value/100000, so a stored 120000 comes back as 1.2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommandCenter.Class;

namespace CommandCenter.MB.B150
{
    /// <summary>
    /// The fields used here but not declared in this class (vt, read_INI, bSupportISL, sMB and the
    /// m_ caches) carry state between calls. The vt lists come in pairs: a value list such as Vol2
    /// and a code list such as Vol2ToSMBVal with the same length, where entry k of one belongs to
    /// entry k of the other.
    /// </summary>
    class MS7990_1 : Mainboard
    {
        /// <summary>
        /// Each setting is addressed by a _SLV and _PORT pair, and the two are always passed
        /// together. Several members share a value (VOL2_SLV and VOL3_SLV are both 0x20, VOL3_PORT
        /// and VOL4_PORT are both 0x02). C# allows this, and such members are equal once cast, so a
        /// member name does not tell you which device is meant.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,

            /// <summary>
            /// The VOL1 pair is used only with the helper object behind bSupportISL (CheckSupport,
            /// getVolReg, setVolReg), not with ByteRead and ByteWrite.
            /// </summary>
            VOL1_SLV = 0x80,
            VOL1_PORT = 0x00,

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

            /// <summary>
            /// Like VOL1, the REFVOL5 pair goes only to the bSupportISL helper, for the ICPUGTReg
            /// setting.
            /// </summary>
            REFVOL5_SLV = 0x80,
            REFVOL5_PORT = 0x01,

            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 0x03,

            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x02,

            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x03,

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }

        /// <summary>
        /// Sets up the INI access and the helper check before building the tables, because
        /// buildTable can call getVol and SystemInfor, and both may read these fields.
        /// </summary>
        public MS7990_1()
        {
            // setVol writes an "on" flag into section VOL of this file after it changes the CPU
            // core or GT voltage. getVol reads the same flag to decide whether the BIOS value is
            // still valid.
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");//init_class
            // Checked once at the VOL1 address. The result decides, for both ICPUCoreReg and
            // ICPUGTReg, whether values go through the helper or through the BIOS and offset path.
            bSupportISL = isl95858.CheckSupport((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);

            // Indexes 0 to 27 are cast to SYSTEMINFOR and each is passed to buildTable.
            // Parallel.For runs them concurrently and in no fixed order, so no table build may
            // assume another one has already finished. SYSTEMINFOR values outside 0 to 27 get no
            // table here.
            System.Threading.Tasks.Parallel.For(0, 28, i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()),false);
                buildTable(i);
            });
        }

        /// <summary>
        /// Upper and lower limits in the same scale as the table entries. IsWarningLevel reads
        /// these members. getWarningLevel repeats the voltage and offset upper values as literals
        /// (136000, 121000, 5000 and so on), so a change here has to be mirrored there. For the
        /// voltages only the _Upper members are compared.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// FSB is the one setting checked against both bounds: any FSB table value above 103 or
            /// below 97 is a warning.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,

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

            Vol6_Upper = 141000,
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

            /// <summary>
            /// Offset limits in the same units as the offset tables. Those tables step by 100 per
            /// index, so 5000 is index 50, 10000 is index 100 and 20000 is index 200.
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
        /// Returns the current value of one setting. When bHWAction is true and the setting's label
        /// is non-empty, it reads hardware, BIOS or offsets, updates the matching m_ cache and sets
        /// pos1 to its table index. Otherwise it returns the cached value and pos1 stays 0. Every
        /// case sets vol and divides it by 100000 at the end.
        /// </summary>
        public override float getVol(int Vol, ref int pos1,bool bHWAction=false)
        {
            float vol = 0;
            byte val = 0;
            List<string> temp = new List<string>();
            string iFanRatio = "";
            bool Existing = false;
            #region 获取电压
            // pos1 is reset first, so callers that skip the hardware read, or hit a case with no
            // table lookup, get index 0 rather than a stale value.
            pos1 = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.iRingRatio:
                    // The ring case returns no voltage. The result is a table position in pos1,
                    // and vol copies that same position.
                    if (bHWAction==true && SystemInfor((int)SYSTEMINFOR.iRingRatio) != "")
                    {
                        float ringSet1 = getRingsetMutilper(true);

                        float ringSet1_mod;

                        // A ring setting of 0 or 83 is looked up as -1. The IndexOf result is then
                        // the position of a -1 entry in vt.RingRatio, or -1 when there is none.
                        if (ringSet1 == 0 || ringSet1 == 83)
                        {
                            ringSet1_mod = -1;
                        }
                        else
                        {
                            ringSet1_mod = ringSet1;
                        }

                        pos1 = vt.RingRatio.IndexOf(ringSet1_mod);
                    }
                    // Because vol is the index, the return value is index/100000 (index 5 gives
                    // 0.00005). Callers read the position from pos1.
                    vol = pos1;
                    break;
                case (int)SYSTEMINFOR.ICPUCoreReg:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.ICPUCoreReg) != "")
                    {
                        // With the helper present, the register value is looked up exactly, so a
                        // reading that is not a table entry leaves pos1 at -1.
                        if (bSupportISL == true)
                        {
                            m_Vol1 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                        else
                        {
                            // The INI flag is "on" only after setVol has changed this voltage.
                            // Until then the BIOS setting is the preferred source, and after that
                            // the value from getVCoreOffset is used instead.
                            if (read_INI.IniReadValue("VOL", "CPU").Equals("on") == false)
                            {
                                // GetBIOSC sets Existing to report whether the named item was
                                // found. Its text result is parsed only in that case.
                                iFanRatio = Class_MSIBIOSDataService.GetBIOSC(ref temp, "CPU Core Voltage ", "Overclocking", ref Existing);
                                if (Existing == true)
                                {
                                    try
                                    {
                                        int iData = (int)Class_LogMessage.StringToInt(iFanRatio);
                                        // A positive BIOS value is scaled by 100 into table units:
                                        // 1250 becomes 125000, which is the Vol1 entry at index
                                        // 131. Zero, a negative value or a parse failure falls
                                        // back to getVCoreOffset.
                                        m_Vol1 = (iData > 0) ? iData * 100 : getVCoreOffset();
                                    }
                                    catch (Exception err)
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


                            // Snaps the value to the table: entries are ordered by
                            // GetVoltageDiscount against m_Vol1, and the first one is taken. Its
                            // index becomes pos1, so the position always points at a real entry.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());

                            // m_Vol1 is then replaced by the snapped entry, so the cached value
                            // and pos1 describe the same table row.
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count) m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    vol = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.iCPUSAReg:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.iCPUSAReg) != "")
                    {
                        // The register byte is read and matched against the code list, not the
                        // value list. The value comes from the same index in vt.Vol2.
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        // A register value of 0 is looked up as 0x80. In the Vol2 code list, 0x80
                        // (128) sits at index 45 with 105000, so a zero register reads back as
                        // 1.05. setVol does the reverse and writes 0 for code 0x80.
                        if (val == 0x00) val = 0x80;
                        pos1 = vt.Vol2ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count()) m_Vol2 = vt.Vol2[pos1];
                    }
                    vol = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.iPCHReg:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.iPCHReg) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // Here the mapping runs the other way: a read of 0x80 is looked up as 0.
                        // In Vol3 that is index 35, which holds 95000.
                        if (val == 0x80) val = 0x00;
                        // If the code is not in the list, pos1 is -1, the range check below fails
                        // and m_Vol3 keeps its previous value. The same holds for the other
                        // register-read cases.
                        pos1 = vt.Vol3ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count()) m_Vol3 = vt.Vol3[pos1];
                    }
                    vol = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.iCPUIOReg:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.iCPUIOReg) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (val == 0x80) val = 0x00;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos1];
                    }
                    vol = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.iCPUPLLReg:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.iCPUPLLReg) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (val == 0x80) val = 0x00;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                    }
                    vol = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.iDRAMReg:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.iDRAMReg) != "")
                    {
                        // The DRAM read also serves setVol's step-by-step ramp and
                        // buildRefVolTable2, both of which ask for the current index through this
                        // case.
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (val == 0x80) val = 0x00;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
                    }
                    vol = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.iDDRVREF:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.iDDRVREF) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (val == 0x80) val = 0x00;
                        // A read of 0x80 is looked up as 0. In DDRRef that is index 126, the first
                        // entry of the second run, 250000.
                        pos1 = vt.DDRRefToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
                    }
                    vol = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.iDDRVREF2_Control:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.iDDRVREF2_Control) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // For this setting, 0 is looked up as 0x80, the same mapping that
                        // iCPUSAReg and iVTT_Control use.
                        if (val == 0x00) val = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    vol = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.iDDRVREF3:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.iDDRVREF3) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (val == 0x00) val = 0x80;
                        // iDDRVREF3 reads its own slave and port but uses the DDRRef2 code and
                        // value lists, so its positions come from the same list as
                        // iDDRVREF2_Control.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    vol = m_RefVol3;
                    break;

                case (int)SYSTEMINFOR.iDDRVREF4:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.iDDRVREF4) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (val == 0x80) val = 0x00;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count()) m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    vol = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.ICPUGTReg:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.ICPUGTReg) != "")
                    {
                        if (bSupportISL == true)
                        {
                            // Same split as the CPU core case: the helper path needs an exact
                            // table match, while the other path builds a value and snaps it to the
                            // nearest entry.
                            m_RefVol5 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                            pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                        }
                        else
                        {
                            // Uses the "GPU" flag in the INI section VOL, which setVol sets after
                            // a GT change. The BIOS item "CPU GT Voltage " is consulted only while
                            // that flag is not "on".
                            if (read_INI.IniReadValue("VOL", "GPU").Equals("on") == false)
                            {
                                iFanRatio = Class_MSIBIOSDataService.GetBIOSC(ref temp, "CPU GT Voltage ", "Overclocking", ref Existing);
                                if (Existing == true)
                                {
                                    try
                                    {
                                        int iData = (int)Class_LogMessage.StringToInt(iFanRatio);
                                        // A positive BIOS value times 100 becomes the GT value
                                        // (1000 gives 100000, index 81 in DDRRef5). Anything else
                                        // falls back to getGTOffset.
                                        m_RefVol5 = (iData > 0) ? iData * 100 : getGTOffset();
                                    }
                                    catch (Exception err)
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

                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count) m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    vol = m_RefVol5;
                    break;

                case (int)SYSTEMINFOR.iVCCIOOrVCCStreg:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.iVCCIOOrVCCStreg) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (val == 0x80) val = 0x00;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count()) m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    vol = m_RefVol6;
                    break;


                case (int)SYSTEMINFOR.iVTT_Control:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.iVTT_Control) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        // 0 is looked up as 0x80. In DDRRef7, 0x80 (128) is at index 40, which
                        // holds 100000.
                        if (val == 0x00) val = 0x80;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count()) m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    vol = m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.iVCCSTG_OR_ICCSA_Control:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.iVCCSTG_OR_ICCSA_Control) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (val == 0x80) val = 0x00;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count()) m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    vol = m_RefVol8;
                    break;
                case (int)SYSTEMINFOR.iPCHOffset:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.iPCHOffset) != "")
                    {
                        // Offsets are read by their VolOffsetName selector and matched exactly
                        // against the offset table. Every entry is a multiple of 100, so any other
                        // value leaves pos1 at -1.
                        m_VolOffset1 = getVolOffset((int)VolOffsetName.PCH);
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    vol = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.iCPUCoreS3Reg:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.iCPUCoreS3Reg) != "")
                    {
                        m_VolOffset2 = getVolOffset((int)VolOffsetName.ICPUCore_S3);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    vol = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.iCPUREF:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.iCPUREF) != "")
                    {
                        m_VolOffset3 = getVolOffset((int)VolOffsetName.ICPUREF);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    vol = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.iDRAMOffset:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.iDRAMOffset) != "")
                    {
                        m_VolOffset4 = getVolOffset((int)VolOffsetName.DRAM);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    vol = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.iVCCSAOrMC:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.iVCCSAOrMC) != "")
                    {
                        m_VolOffset5 = getVolOffset((int)VolOffsetName.MC);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    vol = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.iVCCIOOffset:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.iVCCIOOffset) != "")
                    {
                        m_VolOffset6 = getVolOffset((int)VolOffsetName.VCCIO);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    vol = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.iVCCIN:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.iVCCIN) != "")
                    {
                        // This monitor reading is taken once, with no retry. The cached value is
                        // multiplied by 100 before the final division, so a reading of 1200
                        // returns 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);

                    }
                    vol = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.iVCCANA:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.iVCCANA) != "")
                    {
                        int i = 0;
                        // Repeats the reading until it is above zero, with at most 7 attempts (i
                        // runs from 0 to 6 and breaks after the seventh). If every reading is zero
                        // or below, the last one is kept.
                        do
                        {
                            // This input is doubled before the scaling: a reading of 600 becomes
                            // 1200, then 120000, and is returned as 1.2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (i > 5) break;
                            i++;
                        } while (m_HWVol2 <= 0);
                    }
                    vol = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.iVTT:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.iVTT) != "")
                    {
                        int i = 0;
                        do
                        {
                            // iVTT, iDDRVTT and iVCCAUXOrVCCPLL all read the same monitor input,
                            // each into its own cache.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5) break;
                            i++;
                        } while (m_HWVol3 <= 0);
                    }
                    vol = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.iVCCSA:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.iVCCSA) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (i > 5) break;
                            i++;
                        } while (m_HWVol4 <= 0);
                    }
                    vol = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.iAVCCIO:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.iAVCCIO) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (i > 5) break;
                            i++;
                        } while (m_HWVol5 <= 0);
                    }
                    vol = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.iDDRVTT:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.iDDRVTT) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5) break;
                            i++;
                        } while (m_HWVol6 <= 0);
                    }
                    vol = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.iVCCAUXOrVCCPLL:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.iVCCAUXOrVCCPLL) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5) break;
                            i++;
                        } while (m_HWVol7 <= 0);
                    }
                    vol = m_HWVol7 * 100;
                    break;
            }
            #endregion
            // Single scaling step for every case: table and cache values are in units of 1/100000
            // of the returned float.
            float f = vol / 100000.0f;
            return f;
        }
        

        /// <summary>
        /// Returns the table index of a setting's default as a double, or -1 when the value is not
        /// in the list or the setting has no case here. Callers compare it with positions from
        /// getVol, so it must use the same list as getVol for that setting.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double pos = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.iRingRatio:
                    float ringSet = 0;
                    ringSet = getDefaultRingMutilper();

                    // A ring setting of 0 or 83 maps to index 0 here, while getVol looks these
                    // values up as -1.
                    if (((int)ringSet == 0) || ((int)ringSet == 83))
                    {
                        pos = 0;
                    }
                    else
                    {
                        pos = vt.RingRatio.IndexOf((int)ringSet);
                    }


                    break;
                case (int)SYSTEMINFOR.iCPURatio:
                    int maxMulcpu = 0, minMulcpu = 0;
                    // The default CPU ratio is the highest non-turbo ratio reported by the CPU
                    // service, located in vt.Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxMulcpu, ref minMulcpu);

                    pos = vt.Multiplier.IndexOf(maxMulcpu);
                    break;
                case (int)SYSTEMINFOR.iGPURatio:
                    if (SystemInfor((int)SYSTEMINFOR.iGPURatioController) != "")
                    {
                        // Reads the active GPU ratio from a fixed physical memory address, and
                        // only while the GPU ratio controller label is non-empty. Otherwise pos
                        // stays -1.
                        int nActiveRatio = Class_PELRAVELCommService.readMemory(0xFED15998);
                        pos = Convert.ToDouble(vt.GPURatio.IndexOf(nActiveRatio));
                    }
                    break;
                case (int)SYSTEMINFOR.ICPUCoreReg:
                    // 120000 is the nominal default. buildVolTable1 always puts -1 first, though,
                    // so on a built table l becomes -1 and the default index is 0.
                    long l = 1200 * 100;
                    if (vt.Vol1[0] < 0) l = -1;
                    pos = vt.Vol1.IndexOf(l);
                    break;
                case (int)SYSTEMINFOR.iCPUSAReg:
                    // The default is the code 0x80, whatever the hardware holds. For Vol2 that is
                    // index 45 (105000).
                    pos = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.iPCHReg:
                    // Code 0 is the default for these lists: index 35 in Vol3 (95000), 40 in Vol4
                    // (100000), and 60 in Vol5 and Vol6 (120000).
                    pos = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.iCPUIOReg:
                    pos = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.iCPUPLLReg:
                    pos = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.iDRAMReg:
                    pos = vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.iDDRVREF:
                    pos = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.iDDRVREF2_Control:
                case (int)SYSTEMINFOR.iDDRVREF3:
                    // Both DDRRef2 users default to code 0x80. In the list built by
                    // buildRefVolTable2, that is the first entry of the lower run.
                    pos = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.iDDRVREF4:
                    pos = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.ICPUGTReg:
                    // As with the core voltage, DDRRef5 starts with -1, so l1 becomes -1 and the
                    // default is index 0 rather than the 100000 entry at index 81.
                    long l1 = 1000 * 100;
                    if (vt.DDRRef5[0] < 0) l1 = -1;
                    pos = vt.DDRRef5.IndexOf(l1);
                    break;
                case (int)SYSTEMINFOR.iVCCIOOrVCCStreg:
                    pos = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.iVTT_Control:
                    pos = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.iVCCSTG_OR_ICCSA_Control:
                    pos = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.iPCHOffset:
                case (int)SYSTEMINFOR.iCPUCoreS3Reg:
                case (int)SYSTEMINFOR.iCPUREF:
                case (int)SYSTEMINFOR.iDRAMOffset:
                case (int)SYSTEMINFOR.iVCCSAOrMC:
                case (int)SYSTEMINFOR.iVCCIOOffset:
                    // All six offsets look up 0 in vt.VolOffset2. When that table has been built,
                    // 0 is its first entry, so the result is 0. When it is empty, the result is
                    // -1.
                    pos = vt.VolOffset2.IndexOf(0);   //offset value = 0
                    break;
            }

            return pos;
        }

        /// <summary>
        /// Returns true when the table value at pos reaches its setting's upper limit. pos must be
        /// a valid index into the list named in the case, because the list is indexed directly
        /// without a range check.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool isWarning = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.iFSB:
                    // FSB values count as a warning when they fall outside the range, so both 104
                    // and 96 warn while 97 to 103 do not.
                    if ((vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper) || (vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)) isWarning = true;
                    break;
                case (int)SYSTEMINFOR.ICPUCoreReg:
                    // Vol1 steps by 500 from index 1, so index 153 (136000) is the first to warn.
                    // The -1 entry at index 0 never warns.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper) isWarning = true;
                    break;
                case (int)SYSTEMINFOR.iCPUSAReg:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper) isWarning = true;
                    break;
                case (int)SYSTEMINFOR.iPCHReg:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper) isWarning = true;
                    break;
                case (int)SYSTEMINFOR.iCPUIOReg:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper) isWarning = true;
                    break;
                case (int)SYSTEMINFOR.iCPUPLLReg:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper) isWarning = true;
                    break;
                case (int)SYSTEMINFOR.iDRAMReg:
                    // Vol6 reaches 141000 at index 81, so positions 81 to 100 warn.
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper) isWarning = true;
                    break;
                case (int)SYSTEMINFOR.iDDRVREF:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper) isWarning = true;
                    break;
                case (int)SYSTEMINFOR.iDDRVREF2_Control:
                case (int)SYSTEMINFOR.iDDRVREF3:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper) isWarning = true;
                    break;
                case (int)SYSTEMINFOR.iDDRVREF4:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper) isWarning = true;
                    break;
                case (int)SYSTEMINFOR.ICPUGTReg:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper) isWarning = true;
                    break;
                case (int)SYSTEMINFOR.iVCCIOOrVCCStreg:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper) isWarning = true;
                    break;
                case (int)SYSTEMINFOR.iVTT_Control:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper) isWarning = true;
                    break;
                case (int)SYSTEMINFOR.iVCCSTG_OR_ICCSA_Control:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper) isWarning = true;
                    break;
                case (int)SYSTEMINFOR.iPCHOffset:
                case (int)SYSTEMINFOR.iCPUCoreS3Reg:
                    // Both settings are checked against vt.VolOffset2 with a limit of 5000, which
                    // the table reaches at index 50.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper) isWarning = true;
                    break;
                case (int)SYSTEMINFOR.iCPUREF:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper) isWarning = true;
                    break;
                case (int)SYSTEMINFOR.iDRAMOffset:
                case (int)SYSTEMINFOR.iVCCSAOrMC:
                case (int)SYSTEMINFOR.iVCCIOOffset:
                    // These three settings share vt.VolOffset4 and a limit of 20000, reached at
                    // index 200.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset5_Upper) isWarning = true;
                    break;
            }

            return isWarning;
        }

        /// <summary>
        /// Sets maxIndex to the table entry closest to the setting's warning limit and minIndex to
        /// 0, giving the range of positions below the warning area. Settings without a case here
        /// leave both ref values unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.iFSB:
                    // FSB uses exact matches for both bounds. If 97 or 103 is missing from the
                    // list, the range falls back to the first or the last index.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower)) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper)) : vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.ICPUCoreReg:
                    {
                        var volt = vt.Vol1.OrderBy(p => GetVoltageDiscount(136000, p)).First().ToString();
                        int intValue = (int)System.Convert.ToDouble(volt);
                        if (vt.Vol1.IndexOf(intValue) > -1) maxIndex = vt.Vol1.IndexOf(intValue);
                        else maxIndex = 0;
                        minIndex = 0;

                        break;
                    }
                case (int)SYSTEMINFOR.iCPUSAReg:
                    {
                        // nIndex holds the nearest value, not an index. For Vol2, 121000 is the
                        // code 144 entry at index 61, and that index becomes maxIndex.
                        int nIndex = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount(121000, p)).First();
                        if (vt.Vol2.IndexOf(nIndex) > -1) maxIndex = vt.Vol2.IndexOf(nIndex);
                        else maxIndex = 0;
                        minIndex = 0;
                        break;
                    }
                case (int)SYSTEMINFOR.iPCHReg:
                    {
                        int pos = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(116000, p)).First();
                        if (vt.Vol3.IndexOf(pos) > -1) maxIndex = vt.Vol3.IndexOf(pos);
                        else maxIndex = 0;
                        minIndex = 0;

                        break;
                    }
                case (int)SYSTEMINFOR.iCPUIOReg:
                    {
                        int pos = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                        if (vt.Vol4.IndexOf(pos) > -1) maxIndex = vt.Vol4.IndexOf(pos);
                        else maxIndex = 0;
                        minIndex = 0;

                        break;
                    }
                case (int)SYSTEMINFOR.iCPUPLLReg:
                    {
                        int pos = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                        if (vt.Vol5.IndexOf(pos) > -1) maxIndex = vt.Vol5.IndexOf(pos);
                        else maxIndex = 0;
                        minIndex = 0;

                        break;
                    }
                case (int)SYSTEMINFOR.iDRAMReg:
                    {
                        int pos = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(141000, p)).First();
                        if (vt.Vol6.IndexOf(pos) > -1) maxIndex = vt.Vol6.IndexOf(pos);
                        else maxIndex = 0;
                        minIndex = 0;

                        break;
                    }
                ///****REFVolT1****
                case (int)SYSTEMINFOR.iDDRVREF:
                    {
                        // 281000 sits in the second DDRRef run at index 157 (250000 at index 126
                        // plus 31 steps of 1000).
                        int pos = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(281000, p)).First();
                        if (vt.DDRRef.IndexOf(pos) > -1) maxIndex = vt.DDRRef.IndexOf(pos);
                        else maxIndex = 0;
                        minIndex = 0;

                        break;
                    }
                ///****REFVolT2****

                case (int)SYSTEMINFOR.iDDRVREF2_Control:
                case (int)SYSTEMINFOR.iDDRVREF3:
                    {
                        int pos = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount(81000, p)).First();
                        if (vt.DDRRef2.IndexOf(pos) > -1) maxIndex = vt.DDRRef2.IndexOf(pos);
                        else maxIndex = 0;
                        minIndex = 0;

                        break;
                    }
                case (int)SYSTEMINFOR.iDDRVREF4:
                    {
                        int pos = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                        if (vt.DDRRef4.IndexOf(pos) > -1) maxIndex = vt.DDRRef4.IndexOf(pos);
                        else maxIndex = 0;
                        minIndex = 0;

                        break;
                    }
                case (int)SYSTEMINFOR.ICPUGTReg:
                    {
                        int pos = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(136000, p)).First();
                        if (vt.DDRRef5.IndexOf(pos) > -1) maxIndex = vt.DDRRef5.IndexOf(pos);
                        else maxIndex = 0;
                        minIndex = 0;

                        break;
                    }
                case (int)SYSTEMINFOR.iVCCIOOrVCCStreg:
                    {
                        int pos = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                        if (vt.DDRRef6.IndexOf(pos) > -1) maxIndex = vt.DDRRef6.IndexOf(pos);
                        else maxIndex = 0;
                        minIndex = 0;

                        break;
                    }
                case (int)SYSTEMINFOR.iVTT_Control:
                    {
                        // For DDRRef7, 121000 is code 149 at index 61.
                        int pos = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount(121000, p)).First();
                        if (vt.DDRRef7.IndexOf(pos) > -1) maxIndex = vt.DDRRef7.IndexOf(pos);
                        else maxIndex = 0;
                        minIndex = 0;

                        break;
                    }
                case (int)SYSTEMINFOR.iVCCSTG_OR_ICCSA_Control:
                    {
                        int pos = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount(131000, p)).First();
                        if (vt.DDRRef8.IndexOf(pos) > -1) maxIndex = vt.DDRRef8.IndexOf(pos);
                        else maxIndex = 0;
                        minIndex = 0;

                        break;
                    }
                ///*************VolOffsetTABLE*************

                case (int)SYSTEMINFOR.iPCHOffset:
                case (int)SYSTEMINFOR.iCPUCoreS3Reg:
                    {
                        int pos = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount(5000, p)).First();
                        if (vt.VolOffset1.IndexOf(pos) > -1) maxIndex = vt.VolOffset1.IndexOf(pos);
                        else maxIndex = vt.VolOffset1.Count - 1;
                        minIndex = 0;

                        break;
                    }
                ///*************VolOffsetTABLE2*************
                case (int)SYSTEMINFOR.iCPUREF:
                    {
                        int pos = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount(10000, p)).First();
                        if (vt.VolOffset3.IndexOf(pos) > -1) maxIndex = vt.VolOffset3.IndexOf(pos);
                        else maxIndex = vt.VolOffset3.Count - 1;
                        minIndex = 0;

                        break;
                    }
                case (int)SYSTEMINFOR.iDRAMOffset:
                case (int)SYSTEMINFOR.iVCCSAOrMC:
                case (int)SYSTEMINFOR.iVCCIOOffset:
                    {
                        int pos = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount(20000, p)).First();
                        if (vt.VolOffset4.IndexOf(pos) > -1) maxIndex = vt.VolOffset4.IndexOf(pos);
                        else maxIndex = vt.VolOffset4.Count - 1;
                        minIndex = 0;
                        break;
                    }
            }
        }

        /// <summary>
        /// Builds vt.Vol1 as -1 followed by 60000 to 155000 in steps of 500, which makes 192
        /// entries with 120000 at index 121. This table has no code list, because its values go
        /// through the bSupportISL helper, setVol1 and setRingVol instead of register codes.
        /// </summary>
        private void buildVolTable1()
        {
            const long cnVolBase = 60000, cnVolLimit = 155000;
            const long cnStepping = 500;
            long lVol = 0, i = 0;
            // The leading -1 occupies index 0, so every real value is one index higher than its
            // step number. getVolDefault relies on this entry.
            vt.Vol1.Add(-1);

            do
            {
                // The loop stops only when lVol is exactly 155000. That works because 155000 -
                // 60000 is a multiple of 500, and any new limit must keep that property or the
                // loop will not end.
                lVol = cnVolBase + cnStepping * i;
                vt.Vol1.Add(lVol);
                i = i + 1;
            } while (lVol != cnVolLimit);
        }

        /// <summary>
        /// Builds the Vol2 code and value lists in two runs. Codes 45 down to 1 map to 60000 to
        /// 104000, and codes 128 to 223 map to 105000 to 200000, each step adding 1000, for 141
        /// entries. Code 0x80 begins the second run at index 45.
        /// </summary>
        private void buildVolTable2()
        {
            for (int i = 45; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add((int)i);
                // (i - 45) is zero or negative and so is -44, so the quotient is (45 - i) * 1000
                // and Math.Abs changes nothing. For example, i = 1 gives 60000 + 44000 = 104000.
                vt.Vol2.Add(60000 + Math.Abs((i - 45) * (104000 - 60000) / (-44)));
            }
            for (int i = 128; i <= 223; i++)
            {
                vt.Vol2ToSMBVal.Add((int)i);
                // Integer math: (i - 128) * 95000 / 95 is exactly (i - 128) * 1000, so code 223
                // gives 200000.
                vt.Vol2.Add(105000 + Math.Abs((i - 128) * (200000 - 105000) / 95));
            }
        }

        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000 (35 entries), and codes 0 to 105 give 95000 to
        /// 200000 (106 entries). Code 0 is the start of the upper run at index 35.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add((int)i);
                vt.Vol3.Add(60000 + Math.Abs((i - 163) * (94000 - 60000) / (-34)));
            }
            for (int i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000
                    + Math.Abs(i * (200000 - 95000) / 105));
            }
        }

        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000 (40 entries), then codes 0 to 100 give 100000
        /// to 200000 at 1000 per code.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add((int)i);
                vt.Vol4.Add(60000 + Math.Abs((i - 168) * (99000 - 60000) / (-39)));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add((int)i);
                vt.Vol4.Add(100000
                    + Math.Abs(i * (200000 - 100000) / 100));
            }
        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000 (60 entries), then codes 0 to 80 give 120000
        /// to 200000, for 141 entries.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add((int)i);
                vt.Vol5.Add(60000 + Math.Abs((i - 188) * (119000 - 60000) / (-59)));
            }
            for (int i = 00; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add((int)i);
                vt.Vol5.Add(120000
                    + Math.Abs(i * (200000 - 120000) / 80));
            }
        }

        /// <summary>
        /// Same lower run as Vol5, but the upper run stops at code 40 and 160000. That gives 101
        /// entries, with 141000 at index 81.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol6ToSMBVal.Add((int)i);
                vt.Vol6.Add(60000 + Math.Abs((i - 188) * (119000 - 60000) / (-59)));
            }
            for (int i = 00; i <= 40; i++)
            {
                vt.Vol6ToSMBVal.Add((int)i);
                vt.Vol6.Add(120000
                    + Math.Abs(i * (160000 - 120000) / 40));
            }
        }

        /// <summary>
        /// Offset tables map code i to value i * 100 for i = 0 to 990, so there are 991 entries
        /// from 0 to 99000. Codes and indexes coincide: index 50 holds code 50 and value 5000.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add((int)i);
                vt.VolOffset1.Add((int)i * 0x00000064);
            }
        }

        /// <summary>
        /// Same layout as the first offset table. All six offset builders produce identical lists,
        /// each into its own vt members.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add((int)i);
                vt.VolOffset2.Add((int)i * 0x00000064);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add((int)i);
                vt.VolOffset3.Add((int)i * 0x00000064);//100
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add((int)i);
                vt.VolOffset4.Add((int)i * 0x00000064);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add((int)i);
                vt.VolOffset5.Add((int)i * 0x00000064);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add((int)i);
                vt.VolOffset6.Add((int)i * 0x00000064);
            }
        }

        /// <summary>
        /// Fills the table for one setting. The constructor calls it concurrently for indexes 0 to
        /// 27. Voltage and offset tables are built only when SystemInfor gives the setting a
        /// non-empty label, so a setting reported as "" ends up with empty lists.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.iGPURatio:
                    // The ratio tables are filled only when still empty, so a repeated call does
                    // not append a second copy.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.iRingRatio:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.iCPURatio:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.iFSB:
                    // FSB is built with neither a label check nor an emptiness check, unlike the
                    // ratio tables above.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.ICPUCoreReg:
                    // On this board, ICPUCoreReg and ICPUGTReg get labels only when sMB contains
                    // "Z1", so both tables exist only on such models.
                    if (SystemInfor((int)SYSTEMINFOR.ICPUCoreReg) != "") buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.iCPUSAReg:
                    if (SystemInfor((int)SYSTEMINFOR.iCPUSAReg) != "") buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.iPCHReg:
                    if (SystemInfor((int)SYSTEMINFOR.iPCHReg) != "") buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.iCPUIOReg:
                    if (SystemInfor((int)SYSTEMINFOR.iCPUIOReg) != "") buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.iCPUPLLReg:
                    if (SystemInfor((int)SYSTEMINFOR.iCPUPLLReg) != "") buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.iDRAMReg:
                    if (SystemInfor((int)SYSTEMINFOR.iDRAMReg) != "") buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.iDDRVREF:
                    if (SystemInfor((int)SYSTEMINFOR.iDDRVREF) != "") buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.iDDRVREF2_Control:
                    if (SystemInfor((int)SYSTEMINFOR.iDDRVREF2_Control) != "") buildRefVolTable2();
                    break;                
                case (int)SYSTEMINFOR.iDDRVREF3:
                    if (SystemInfor((int)SYSTEMINFOR.iDDRVREF3) != "")buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.iDDRVREF4:
                    if (SystemInfor((int)SYSTEMINFOR.iDDRVREF4) != "")buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.ICPUGTReg:
                    if (SystemInfor((int)SYSTEMINFOR.ICPUGTReg) != "") buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.iVCCIOOrVCCStreg:
                    if (SystemInfor((int)SYSTEMINFOR.iVCCIOOrVCCStreg) != "") buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.iVTT_Control:
                    if (SystemInfor((int)SYSTEMINFOR.iVTT_Control) != "") buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.iVCCSTG_OR_ICCSA_Control:
                    if (SystemInfor((int)SYSTEMINFOR.iVCCSTG_OR_ICCSA_Control) != "") buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.iPCHOffset:
                    if (SystemInfor((int)SYSTEMINFOR.iPCHOffset) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.iCPUCoreS3Reg:
                    if (SystemInfor((int)SYSTEMINFOR.iCPUCoreS3Reg) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.iCPUREF:
                    if (SystemInfor((int)SYSTEMINFOR.iCPUREF) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.iDRAMOffset:
                    if (SystemInfor((int)SYSTEMINFOR.iDRAMOffset) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.iVCCSAOrMC:
                    if (SystemInfor((int)SYSTEMINFOR.iVCCSAOrMC) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.iVCCIOOffset:
                    if (SystemInfor((int)SYSTEMINFOR.iVCCIOOffset) != "")
                        buildVolOffsetTable6();
                    break;

                case (int)SYSTEMINFOR.iFanThreshold:
                    string aa;
                    // Produces 50 display strings from "100 rpm" to "5000 rpm". They are appended
                    // without clearing csFanThreshold first.
                    for (int i = 1; i <= 50; i++)
                    {
                        aa = (100 * i) + " rpm";
                        csFanThreshold.Add(aa);
                    }
                    break;
                case (int)SYSTEMINFOR.iFanCtlMode:
                case (int)SYSTEMINFOR.iFanCtlMode2:
                    // The same four entries are added once for each of the two fan-control
                    // settings, so csFanCtl holds them twice when both cases run.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Codes 254 down to 129 map to 124000 to 249000 (126 entries), then codes 0 to 127 map to
        /// 250000 to 377000 (128 entries). Each code step adds 1000.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add((int)i);
                // The divisor 129 - 254 is -125, so the term is (254 - i) * 1000. Code 129 gives
                // 124000 + 125000 = 249000.
                vt.DDRRef.Add((124000 + (Math.Abs((i - 254) * (249000 - 124000) / (129 - 254)))));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add((int)i);
                // i * 127000 / 127 is exactly i * 1000, so code 127 gives 377000.
                vt.DDRRef.Add((250000 + (Math.Abs(i * 127000 / 127))));
            }
        }

        /// <summary>
        /// Builds DDRRef2 around half the current DRAM setting. The run above the center starts at
        /// 12000 and the run below starts at the center, with both ending at fixed limits in steps
        /// of 500. The lists are cleared first, so the table is recomputed rather than appended to.
        /// </summary>
        private void buildRefVolTable2()
        {
            int Vol6_index = 0;
            // Reads the DRAM index from hardware through getVol. If the code read back is not in
            // vt.Vol6ToSMBVal, the index is -1 and the center falls back to 60000.
            getVol((int)SYSTEMINFOR.iDRAMReg, ref Vol6_index,true);
            // Example: DRAM at index 60 (120000) gives a center of 60000.
            long VccStDivision2 = (Vol6_index >= 0) ? vt.Vol6[Vol6_index] / 2 : 60000;
            
            #region Above the Center
            long LimitStart = 1;
            long LimitEnd = VccStDivision2 - 500;
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            //Get Center
            long lBase = 12000;
            // With a center of 60000, LimitEnd is 59500 and middle_index is (59500 - 12000) / 500
            // + 1 = 96.
            int middle_index = (int)((LimitEnd - lBase) / 500) + 1;

            for (int i = (int)middle_index; i >= LimitStart; i--)
            {
                // Codes above 127 are capped at 127, which only happens when middle_index exceeds
                // 127, that is, when the center is above roughly 75000.
                vt.DDRRef2ToSMBVal.Add((int)((i > 127) ? 127 : i));
                // Runs from 12000 at code middle_index to LimitEnd at code 1. With middle_index 96
                // each step is 47500 / 95 = 500, so code 1 holds 59500.
                vt.DDRRef2.Add((lBase + (Math.Abs((i - middle_index) * (LimitEnd - lBase) / (LimitStart - middle_index)))));
            }
            #endregion
            #region Below the Center
            lBase = VccStDivision2;
            long lEnd = 123500;
            // With a center of 60000, Last is (123500 - 60000) / 500 + 128 = 255.
            int Last = (int)(((lEnd - VccStDivision2) / 500) + 128);

            for (int i = 128; i <= Last; i++)
            {
                // Codes above 254 are capped. In the example, i = 255 is stored as 254, so the
                // last two entries share code 254 and a lookup of 254 finds the first of them.
                vt.DDRRef2ToSMBVal.Add((int)((i > 254) ? 254 : i));
                // Runs from the center at code 128 to 123500 at code Last. In the example, (i -
                // 128) * 63500 / 127 adds 500 per step.
                vt.DDRRef2.Add((lBase + (Math.Abs((i - 128) * (lEnd - lBase) / (Last - 128)))));
            }
            #endregion
        }

        /// <summary>
        /// Fixed form of the DDRRef2 layout for a center of 60000. Codes 96 down to 1 give 12000 to
        /// 59500, and codes 128 to 255 give 60000 to 123500, at 500 per step. It fills DDRRef3,
        /// which getVol and setVol do not read.
        /// </summary>
        private void buildRefVolTable3()
        {
            #region Above the Center
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add((int)i);
                vt.DDRRef3.Add((12000 + (Math.Abs((i - 96) * (59500 - 12000) / (1 - 96)))));
            }
            #endregion
            #region Below the Center
            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add((int)i);
                vt.DDRRef3.Add((60000 + (Math.Abs((i - 128) * 63500 / 127))));
            }
            #endregion

        }

        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000, then codes 0 to 100 give 100000 to 200000.
        /// This is the same shape as Vol4, with 131000 at index 71.
        /// </summary>
        private void buildRefVolTable4()
        {
            #region Above the Center
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add((int)i);
                vt.DDRRef4.Add((60000 + (Math.Abs((i - 168) * (99000 - 60000) / (129 - 168)))));
            }
            #endregion
            #region Below the Center
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add((int)i);
                vt.DDRRef4.Add((100000 + (Math.Abs(i * (200000 - 100000) / 100))));
            }
            #endregion

        }
        /// <summary>
        /// Same construction as buildVolTable1 (a leading -1, then 60000 to 155000 in steps of
        /// 500), for the GT value, which goes through the helper or setGTVol rather than register
        /// codes.
        /// </summary>
        private void buildRefVolTable5()
        {

            const long cnVolBase = 60000, cnVolLimit = 155000;
            const long cnStepping = 500;
            long lVol = 0, i = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                lVol = cnVolBase + cnStepping * i;
                vt.DDRRef5.Add(lVol);
                i = i + 1;
            } while (lVol != cnVolLimit);
        }

        /// <summary>
        /// Same layout as buildRefVolTable4: codes 168 to 129, then 0 to 100, for 141 entries.
        /// </summary>
        private void buildRefVolTable6()
        {

            #region Above the Center
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add((int)i);
                vt.DDRRef6.Add((60000 + (Math.Abs((i - 168) * (99000 - 60000) / (129 - 168)))));
            }
            #endregion
            #region Below the Center
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add((int)i);
                vt.DDRRef6.Add((100000 + (Math.Abs(i * (200000 - 100000) / 100))));
            }
            #endregion
        }
        /// <summary>
        /// Codes 40 down to 1 give 60000 to 99000, and codes 128 to 228 give 100000 to 200000, for
        /// 141 entries. Code 0x80 (128) is at index 40, which getVol's 0-to-0x80 mapping and the
        /// default both rely on.
        /// </summary>
        private void buildRefVolTable7()
        {
            #region Above the Center
            for (int i = 40; i >= 1; i--)
            {
                vt.DDRRef7ToSMBVal.Add((int)i);
                vt.DDRRef7.Add((60000 + (Math.Abs((i - 40) * (99000 - 60000) / (1 - 40)))));
            }
            #endregion
            #region Below the Center

            for (int i = 128; i <= 228; i++)
            {
                vt.DDRRef7ToSMBVal.Add((int)i);
                vt.DDRRef7.Add((100000 + (Math.Abs((i - 128) * (200000 - 100000) / (228 - 128)))));
            }
            #endregion

        }

        /// <summary>
        /// Same layout as buildRefVolTable4 and buildRefVolTable6, into the DDRRef8 lists.
        /// </summary>
        private void buildRefVolTable8()
        {
            #region Above the Center
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add((int)i);
                vt.DDRRef8.Add((60000 + (Math.Abs((i - 168) * (99000 - 60000) / (129 - 168)))));
            }
            #endregion
            #region Below the Center
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add((int)i);
                vt.DDRRef8.Add((100000 + (Math.Abs(i * (200000 - 100000) / 100))));
            }
            #endregion

        }

        /// <summary>
        /// Applies the table entry at pos to hardware. pos must index the list that getVol and
        /// getVolDefault use for the same setting, since it is used without a range check. For most
        /// settings nothing is written unless SystemInfor returns a non-empty label.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            int variable_SMB = 0;
            #region 设置电压
            switch (Vol)
            {
                case (int)SYSTEMINFOR.iRingRatio:
                    // Passes the ring table value, not the position, to setRingMutilper.
                    if (SystemInfor((int)SYSTEMINFOR.iRingRatio) != "") setRingMutilper(vt.RingRatio[pos]);
                    break;

                case (int)SYSTEMINFOR.ICPUCoreReg:
                    if (SystemInfor((int)SYSTEMINFOR.ICPUCoreReg) != "")
                    {
                        if (bSupportISL == true)
                        {
                            // The helper receives the table value itself (for example 120000 at
                            // index 121), together with the slave address and port.
                            isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)vt.Vol1[pos], (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                        }
                        else
                        {
                            // Without the helper, the same value goes to setVol1 and setRingVol.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            // Setting the flag makes later getVol calls take the value from
                            // getVCoreOffset instead of the BIOS item, so the value just written
                            // is what gets reported back.
                            read_INI.IniWriteValue("VOL","CPU","on");
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.iCPUSAReg:
                    if (SystemInfor((int)SYSTEMINFOR.iCPUSAReg) != "")
                    {
                        // Code 0x80 is written as 0, which is the reverse of getVol's read mapping
                        // for this list: index 45 writes 0, and reading 0 finds index 45 again.
                        variable_SMB = (vt.Vol2ToSMBVal[pos] == 0x80) ? 0 : vt.Vol2ToSMBVal[pos];
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, variable_SMB);
                    }
                    break;
                case (int)SYSTEMINFOR.iPCHReg:
                    if (SystemInfor((int)SYSTEMINFOR.iPCHReg) != "")
                    {
                        variable_SMB = (vt.Vol3ToSMBVal[pos] == 0x80) ? 0 : vt.Vol3ToSMBVal[pos];
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, variable_SMB);
                    }
                    break;
                case (int)SYSTEMINFOR.iCPUIOReg:
                    if (SystemInfor((int)SYSTEMINFOR.iCPUIOReg) != "")
                    {
                        variable_SMB = (vt.Vol4ToSMBVal[pos] == 0x80) ? 0 : vt.Vol4ToSMBVal[pos];
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, variable_SMB);
                    }
                    break;
                case (int)SYSTEMINFOR.iCPUPLLReg:
                    if (SystemInfor((int)SYSTEMINFOR.iCPUPLLReg) != "")
                    {
                        variable_SMB = (vt.Vol5ToSMBVal[pos] == 0x80) ? 0 : vt.Vol5ToSMBVal[pos];
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, variable_SMB);
                    }
                    break;
                case (int)SYSTEMINFOR.iDRAMReg:
                    if (SystemInfor((int)SYSTEMINFOR.iDRAMReg) != "")
                    {
                        // Move towards the target in steps of at most five table entries
                        int current = 0;
                        // The ramp starts from the present DRAM index. If the register code isn't
                        // in Vol6, current comes back as -1, and pos is then written directly.
                        getVol((int)SYSTEMINFOR.iDRAMReg, ref current, true);
                        if (current < 0) current = pos;
                        // Example of the ramp: from index 60 to 72 it writes 65, 70 and 72. Going
                        // back from 72 to 60 it writes 67, 62 and 60. When pos equals current, it
                        // writes once.
                        if (pos >= current)
                        {
                            while (true)
                            {
                                current = (pos > current + 5) ? current + 5 : pos;
                                variable_SMB = (vt.Vol6ToSMBVal[current] == 0x80) ? 0 : vt.Vol6ToSMBVal[current];
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, variable_SMB);
                                if (pos == current) break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                current = (pos < current - 5) ? current - 5 : pos;
                                variable_SMB = (vt.Vol6ToSMBVal[current] == 0x80) ? 0 : vt.Vol6ToSMBVal[current];
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, variable_SMB);
                                if (pos == current) break;
                            }
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.iDDRVREF:
                    // This GPIO call runs before the label check, so it happens even when nothing
                    // is written to the reference register afterwards. The two following DDR VREF
                    // cases do the same.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.iDDRVREF) != "")
                    {
                        variable_SMB = (vt.DDRRefToSMBVal[pos] == 0x80) ? 0 : vt.DDRRefToSMBVal[pos];
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, variable_SMB);
                    }
                    break;
                case (int)SYSTEMINFOR.iDDRVREF2_Control:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.iDDRVREF2_Control) != "")
                    {
                        variable_SMB = (vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef2ToSMBVal[pos];
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, variable_SMB);
                    }
                    break;
                case (int)SYSTEMINFOR.iDDRVREF3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.iDDRVREF3) != "")
                    {
                        // iDDRVREF3 takes its code from the DDRRef2 list but writes it to the
                        // REFVOL3 slave and port.
                        variable_SMB = (vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef2ToSMBVal[pos];
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, variable_SMB);
                    }
                    break;
                case (int)SYSTEMINFOR.iDDRVREF4:
                    if (SystemInfor((int)SYSTEMINFOR.iDDRVREF4) != "")
                    {
                        variable_SMB = (vt.DDRRef4ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef4ToSMBVal[pos];
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, variable_SMB);
                    }
                    break;
                case (int)SYSTEMINFOR.ICPUGTReg:
                    if (SystemInfor((int)SYSTEMINFOR.ICPUGTReg) != "")
                    {
                        if (bSupportISL == true)
                        {
                            isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)vt.DDRRef5[pos], (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                        }
                        else
                        {
                            // Without the helper, the GT value goes to setGTVol and the "GPU" INI
                            // flag is set, so getVol stops reading the BIOS GT item afterwards.
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.iVCCIOOrVCCStreg:
                    if (SystemInfor((int)SYSTEMINFOR.iVCCIOOrVCCStreg) != "")
                    {
                        variable_SMB = (vt.DDRRef6ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef6ToSMBVal[pos];
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, variable_SMB);
                    }

                    break;


                case (int)SYSTEMINFOR.iVTT_Control:
                    if (SystemInfor((int)SYSTEMINFOR.iVTT_Control) != "")
                    {
                        variable_SMB = (vt.DDRRef7ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef7ToSMBVal[pos];
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, variable_SMB);
                    }
                    break;
                case (int)SYSTEMINFOR.iVCCSTG_OR_ICCSA_Control:
                    if (SystemInfor((int)SYSTEMINFOR.iVCCSTG_OR_ICCSA_Control) != "")
                    {
                        variable_SMB = (vt.DDRRef8ToSMBVal[pos] == 0x80) ? 0 : vt.DDRRef8ToSMBVal[pos];
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, variable_SMB);
                    }
                    break;
                case (int)SYSTEMINFOR.iPCHOffset:
                    // Offsets are written by their VolOffsetName selector with the table value, so
                    // index 50 sends 5000.
                    if (SystemInfor((int)SYSTEMINFOR.iPCHOffset) != "") setVolOffset((int)VolOffsetName.PCH, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.iCPUCoreS3Reg:
                    if (SystemInfor((int)SYSTEMINFOR.iCPUCoreS3Reg) != "") setVolOffset((int)VolOffsetName.ICPUCore_S3, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.iCPUREF:
                    if (SystemInfor((int)SYSTEMINFOR.iCPUREF) != "") setVolOffset((int)VolOffsetName.ICPUREF, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.iDRAMOffset:
                    if (SystemInfor((int)SYSTEMINFOR.iDRAMOffset) != "") setVolOffset((int)VolOffsetName.DRAM, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.iVCCSAOrMC:
                    if (SystemInfor((int)SYSTEMINFOR.iVCCSAOrMC) != "") setVolOffset((int)VolOffsetName.MC, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.iVCCIOOffset:
                    if (SystemInfor((int)SYSTEMINFOR.iVCCIOOffset) != "") setVolOffset((int)VolOffsetName.VCCIO, (int)vt.VolOffset6[pos]);
                    break;
            }
            #endregion
        }

        /// <summary>
        /// Returns the display label or flag for one setting, with an empty string meaning
        /// unsupported. buildTable, getVol, setVol and getVolDefault test this value, so changing a
        /// case from "" to text also turns on table building and hardware access for that setting.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string ret = "";
            byte pom;
            #region 获取系统信息
            switch (info)
            {
                case (int)SYSTEMINFOR.CPUMANUFACTURER:
                    ret = "Intel";
                    break;
                case (int)SYSTEMINFOR.CPUMODEL:
                    ret = sMB;
                    break;
                case (int)SYSTEMINFOR.CPUMANUFACTURER2:
                    ret = "Intel";
                    break;
                case (int)SYSTEMINFOR.CPUMODEL2:
                    ret = sMB;
                    break;
                case (int)SYSTEMINFOR.MOTHERBOARDMANUFACTURER:
                    ret = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.MOTHERBOARDMODEL:
                    ret = "NCT6793D";
                    break;
                case (int)SYSTEMINFOR.iRingRatio:
                    // Empty when CPU.LockMailBox() is true. Otherwise the label depends on the
                    // last vt.Multiplier entry being 83.0f, which needs the CPU ratio table to be
                    // filled already, since an empty list makes the index -1.
                    ret = (CPU.LockMailBox() == true) ? "" : (((vt.Multiplier[vt.Multiplier.Count - 1]).Equals(83.0f))) == true ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.iCPURatio:
                    ret = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.iFSB:
                    break;
                case (int)SYSTEMINFOR.iGPURatioController:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.iRingRatioController:
                    ret = "1";
                    break;

                case (int)SYSTEMINFOR.iCPURatioController:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.iGPURatioController2:
                    ret = "1";
                    break;
                /////VOLTAGE1//////    
                case (int)SYSTEMINFOR.ICPUCoreReg:
                    // The core and GT voltage labels, and the iDDRVREF2_Control2 flag, appear only
                    // when sMB contains "Z1".
                    ret = (sMB.Contains("Z1")) ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.iCPUSAReg:
                    break;
                case (int)SYSTEMINFOR.iPCHReg:
                    break;
                case (int)SYSTEMINFOR.iCPUIOReg:
                    break;
                case (int)SYSTEMINFOR.iCPUPLLReg:
                    break;
                case (int)SYSTEMINFOR.iDRAMReg:
                    // This label is always set, so the DRAM table is always built and DRAM reads
                    // and writes are always active.
                    ret = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.iDDRVREFLabel:
                    ret = "DDR VREF";
                    break;
                /////VOLTAGE2//////
                case (int)SYSTEMINFOR.iDDRVREF:
                    break;
                case (int)SYSTEMINFOR.iDDRVREF2_Control:
                    break;
                case (int)SYSTEMINFOR.iDDRVREF3:
                    break;
                case (int)SYSTEMINFOR.iDDRVREF4:
                    break;
                case (int)SYSTEMINFOR.ICPUGTReg:
                    ret = (sMB.Contains("Z1")) ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.iVCCIOOrVCCStreg:
                    break;
                case (int)SYSTEMINFOR.iVTT_Control:
                    ret = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.iVCCSTG_OR_ICCSA_Control:
                    break;
                case (int)SYSTEMINFOR.iPCHOffset:
                    break;
                case (int)SYSTEMINFOR.iCPUCoreS3Reg:
                    break;
                case (int)SYSTEMINFOR.iCPUREF:
                    break;
                case (int)SYSTEMINFOR.iDRAMOffset:
                    break;
                case (int)SYSTEMINFOR.iVCCSAOrMC:
                    break;
                case (int)SYSTEMINFOR.iVCCIOOffset:
                    break;
                /////VOLTAGE3//////
                case (int)SYSTEMINFOR.iVCCIN:
                case (int)SYSTEMINFOR.iVCCANA:
                case (int)SYSTEMINFOR.iVTT:
                case (int)SYSTEMINFOR.iVCCSA:
                case (int)SYSTEMINFOR.iAVCCIO:
                case (int)SYSTEMINFOR.iDDRVTT:
                case (int)SYSTEMINFOR.iVCCAUXOrVCCPLL:
                    break;                
                /////VOLTAGE4//////
                case (int)SYSTEMINFOR.iFanThreshold:
                    break;
                case (int)SYSTEMINFOR.iFanCtlMode:
                    ret = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.iFanCtlMode2:
                    break;
                case (int)SYSTEMINFOR.iFanRatioMode:
                    ret = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.iFanRatioMode2:
                    ret = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.iFanRatioMode3:
                case (int)SYSTEMINFOR.iFanRatioMode4:
                    break;
                case (int)SYSTEMINFOR.iRingRatioController2:
                    ret = "1";
                    break;                
                case (int)SYSTEMINFOR.iDDRVREF2_Control2:
                    ret = (sMB.Contains("Z1")) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.iRingRatioController4:
                    ret = "1";
                    break;
                /////VOLTAGE5//////
                case (int)SYSTEMINFOR.iRealtek_Audio_Controller_ID:
                    ret = "CPU";
                    break;
                case (int)SYSTEMINFOR.iRealtek_Audio_Controller_ID2:
                    ret = "System";
                    break;
                case (int)SYSTEMINFOR.iRealtek_LAN_Controller_ID:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.iRealtek_Audio_DeviceName:
                    ret = "Realtek";
                    break;
                case (int)SYSTEMINFOR.iRealtek_LAN_DeviceName:
                    ret = "Realtek";
                    break;
                case (int)SYSTEMINFOR.iEnableFlashNB:
                    // The flag is the top bit of the returned byte: 0x85 shifted right by 7 is 1,
                    // giving "1", while 0x7F gives "".
                    pom = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    ret = pom>>7 == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.iSupportOCWatchdog:
                    pom = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masking with 0x40 leaves only bit 6, so the shift yields 1 or 0. For
                    // example, 0xC0 gives "1" and 0x80 gives "".
                    pom &= 0x40;
                    ret = pom >> 6 == 1 ? "1" : "";
                    break;
            }
            #endregion
            return ret;
        }
        /// <summary>
        /// Selectors passed as int to getVolOffset and setVolOffset. The members run from 9900000
        /// to 9900005, because each one after PCH adds 1, so inserting a member shifts the values
        /// of those that follow.
        /// </summary>
        public enum VolOffsetName
        {
            PCH = 9900000,
            ICPUCore_S3,
            ICPUREF,
            DRAM,
            MC,
            VCCIO
        }
    }
}
