/*
 * Runs this board's overclocking and monitoring back end, treating each ratio and voltage handled
 * here as a list of selectable steps in the shared vt tables. getVol reads the live setting and
 * turns it into a step index, setVol writes the step at a chosen index, and getVolDefault,
 * IsWarningLevel and getWarningLevel work on those same indexes. The constructor opens the
 * settings file through read_INI, probes the isl95858 controller and fills the tables through
 * buildTable, so the other methods expect the lists they index to exist already. SystemInfor acts
 * as the feature switch: an empty string marks an item unsupported, and the voltage build, read
 * and write paths then skip it. Register-based voltages pair a value list with a ToSMBVal list of
 * equal length, so index i links a register byte to a voltage, and getVol divides values by
 * 100000, reporting 120000 as 1.2.
 */
using CommandCenter.Class;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace CommandCenter.MB.B150
{
    /// <summary>
    /// Extends Mainboard with this board's device addresses, step tables and feature labels. vt,
    /// the m_ cache fields, sMB, read_INI, bSupportISL and the fan fields are not declared in this
    /// class, so they come from Mainboard.
    /// </summary>
    class MS7982_3 : Mainboard
    {

        /// <summary>
        /// Each voltage channel is an SLV/PORT pair, passed as the first two arguments of ByteRead
        /// and ByteWrite. C# allows repeated enum values, and many values repeat here, but no two
        /// channels share both address and port. Keep every pair distinct when adding a channel, or
        /// two items will drive the same register.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS {
            CLOCK_GEN = 0xd2,
            /// <summary>
            /// VOL1_SLV and REFVOL5_SLV have the same value and are passed to the isl95858 calls,
            /// with rail argument 0 for VCore and 1 for GT, rather than to the byte read and write
            /// calls.
            /// </summary>
            VOL1_SLV = 0x80, VOL1_PORT = 0,
            VOL2_SLV = 0x20, VOL2_PORT = 1,
            VOL3_SLV = 0x20, VOL3_PORT = 2,
            VOL4_SLV = 0x2A, VOL4_PORT = 2, 
            VOL5_SLV = 0x26, VOL5_PORT = 3,
            VOL6_SLV = 0x26, VOL6_PORT = 1,
            /// <summary>
            /// The first three reference channels share one address and differ only by port. The
            /// same pattern groups VOL2, VOL3 and REFVOL8, and also VOL5, VOL6 and REFVOL7.
            /// </summary>
            REFVOL1_SLV = 0x28, REFVOL1_PORT = 3,
            REFVOL2_SLV = 0x28, REFVOL2_PORT = 1,
            REFVOL3_SLV = 0x28, REFVOL3_PORT = 2,
            REFVOL4_SLV = 0x2A, REFVOL4_PORT = 1,
            REFVOL5_SLV = 0x80, REFVOL5_PORT = 1,
            REFVOL6_SLV = 0x2A, REFVOL6_PORT = 3,
            REFVOL7_SLV = 0x26, REFVOL7_PORT = 2,
            REFVOL8_SLV = 0x20, REFVOL8_PORT = 3,


            //hw_monitor
            HW_MONITOR2 = 0x5c, 
            HW_MONITOR3 = 0x5a

        }

        /// <summary>
        /// The upper limits are the same numbers that IsWarningLevel and getWarningLevel compare
        /// against, in table units, so Vol1_Upper 136000 corresponds to a getVol result of 1.36.
        /// Those methods write the numbers as literals, so editing a member here does not change
        /// their behaviour.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// Only FSB has a lower bound in use: IsWarningLevel flags a base clock above 103 or
            /// below 97, and getWarningLevel looks up both ends.
            /// </summary>
            FSB_Upper = 103, FSB_Lower = 97,
            Vol1_Upper = 136000, Vol1_Lower = 0,
            Vol2_Upper = 121000, Vol2_Lower = 0,
            Vol3_Upper = 116000, Vol3_Lower = 0,
            Vol4_Upper = 131000, Vol4_Lower = 0,
            Vol5_Upper = 131000, Vol5_Lower = 0,
            Vol6_Upper = 141000, Vol6_Lower = 0,
            RefVol_Upper = 281000, RefVol_Lower = 0,
            RefVol2_Upper = 81000, RefVol2_Lower = 0,
            RefVol3_Upper = 81000, RefVol3_Lower = 0,
            RefVol4_Upper = 131000, RefVol4_Lower = 0,
            RefVol5_Upper = 136000, RefVol5_Lower = 0,
            RefVol6_Upper = 131000, RefVol6_Lower = 0,
            RefVol7_Upper = 121000, RefVol7_Lower = 0,
            RefVol8_Upper = 131000, RefVol8_Lower = 0,
            /// <summary>
            /// The offset limits 5000, 10000 and 20000 are the thresholds the warning methods apply
            /// to the offset lists.
            /// </summary>
            VolOffset1_Upper = 5000, VolOffset1_Lower = 0,
            VolOffset2_Upper = 5000, VolOffset2_Lower = 0,
            VolOffset3_Upper = 10000, VolOffset3_Lower = 0,
            VolOffset4_Upper = 20000, VolOffset4_Lower = 0,
            VolOffset5_Upper = 20000, VolOffset5_Lower = 0,
            VolOffset6_Upper = 20000, VolOffset6_Lower = 0,
        }

        /// <summary>
        /// Order matters here: bSupportISL is set before the tables are built, and getVol and
        /// setVol consult it on every VCore and GT access.
        /// </summary>
        public MS7982_3()
        {
            // The file's VOL section holds the CPU and GPU keys. setVol writes "on" to them, and
            // getVol checks them before trusting the BIOS setup value.
            read_INI = new Class.Class_INI((MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg"));
            // The probe runs once. Afterwards bSupportISL alone decides whether VCore and GT are
            // read and written through isl95858 or through the BIOS and offset helpers.
            bSupportISL = isl95858.CheckSupport((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0);

            #region vol
            // Parallel.For excludes its upper bound, so indexes 0 to 27 are passed to the action.
            int volstep = 0, volmax = 28;
            // Each iteration logs its index, cast to SYSTEMINFOR for the message, and then passes
            // the same integer to buildTable.
            Action<int> action = (i) =>
            {
                Class_LogMessage.WriteLog("Motherboard-" + ((SYSTEMINFOR)i).ToString(), false);
                buildTable(i);
            };
            // Initialize the Array
            System.Threading.Tasks.Parallel.For(volstep, volmax, action);
            #endregion

            #region FAN
            // Fixed settings for the two system fan channels: a register, a bank, a speed value
            // and a default pair for each, stored on inherited fields after the tables are built.
            nSysFan1 = 0xC0;
            nSysFan2 = 0xC4;

            nSysFan1_Bank = 1;
            nSysFan2_Bank = 3;
            nSysFan1_Speed = 0x01;
            nSysFan2_Speed = 0x11;

            nDefaultSysFan_1 = 0x00;
            nDefaultSysFan_2 = 0x12;
            nDefaultSysFanSpeed_1 = 0x36;
            nDefaultSysFanSpeed_2 = 0x38;
            #endregion
        }

        /// <summary>
        /// 硬體自動控制風扇 大於5段式之Mainboard
        /// </summary>
        public override void setAutoFan()
        {
            // Delegates entirely to the Super I/O service and keeps no state here.
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        public override bool setAutoFanEnd()
        {
            // Returns the Super I/O service's result unchanged.
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }

        /// <summary>
        /// Returns one item's current setting in table units divided by 100000 and reports its
        /// table index through pos1. Hardware is read only when bHWAction is true and SystemInfor
        /// labels the item; the matching m_ field is then refreshed. Otherwise the cached field is
        /// returned and pos1 stays 0. A register value missing from the table gives pos1 -1 and,
        /// for the SMBus cases, leaves the cache unchanged. An unknown Vol returns 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float re = 0f;
            byte regVal = 0x00;
            bool bBIOSflag = false;

            List<string> cs = new List<string>();
            // pos1 is reset here so that any branch that skips the hardware read reports index 0,
            // not whatever the caller passed in.
            pos1 = 0;
            switch (Vol)
            {
                case (int)VOLTAGE_TYPE.V3:                   
                    // Ratios 0 and 83 are both turned into -1 before the search, so they resolve
                    // to whichever RingRatio entry holds -1, or to -1 if there is none.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_RATIO) != "")
                    {
                        float ringRatio = getRingsetMutilper();
                        ringRatio = (ringRatio == 0 || ringRatio == 83) ? -1 : ringRatio;
                        pos1 = vt.RingRatio.IndexOf(ringRatio);
                    }
                    // For the ring ratio, re is the list index, not the ratio, and the final
                    // division scales it like a voltage.
                    re = pos1;
                    break;

                //VOLTAGE CPU
                case (int)VOLTAGE_TYPE.V6:
                    // Two sources for VCore. With the controller, the voltage is read from rail 0
                    // and looked up exactly, so a reading missing from Vol1 leaves pos1 at -1
                    // while m_Vol1 keeps the raw value. Without it, the BIOS setting or
                    // getVCoreOffset is used and then snapped to a table entry.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VCORE) != "")
                    {
                        if (bSupportISL)
                        {
                            m_Vol1 = (int)isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0);
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                        else
                        {
                            // The key becomes "on" once setVol has set VCore itself. From then on
                            // the BIOS setup value is ignored and getVCoreOffset supplies the
                            // reading.
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                // bBIOSflag is passed by ref and decides below whether strData is
                                // parsed at all. If it is false, getVCoreOffset is used.
                                string strData = Class_MSIBIOSDataService.GetBIOSC(ref cs, "CPU Core Voltage ", "Overclocking", ref bBIOSflag);
                                if (bBIOSflag)
                                {
                                    try
                                    {
                                        int getCPUVoltBIOSfromUI = (int)Class_LogMessage.StringToInt(strData);
                                        // A positive BIOS number is scaled by 100 into table
                                        // units, so a parsed 1250 becomes 125000 and is reported
                                        // as 1.25. Zero or a negative number falls back to
                                        // getVCoreOffset.
                                        m_Vol1 = getCPUVoltBIOSfromUI > 0 ? getCPUVoltBIOSfromUI * 100 : getVCoreOffset();
                                    }
                                    catch (Exception ex)
                                    {
                                        // A parse failure also falls back to getVCoreOffset, so a
                                        // malformed BIOS string does not escape getVol.
                                        m_Vol1 = getVCoreOffset();
                                    }
                                }
                                else m_Vol1 = getVCoreOffset();
                            }
                            else
                            {
                                m_Vol1 = getVCoreOffset();
                            }
                            // Snaps the value to a table entry by ordering Vol1 on
                            // GetVoltageDiscount against m_Vol1 and taking the first. OrderBy is
                            // stable, so among equally ranked entries the earliest wins. First
                            // throws on an empty list, so Vol1 must be built before this path
                            // runs.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            // The snapped entry replaces m_Vol1, so after this path the cache
                            // always holds a selectable step.
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count) m_Vol1 = vt.Vol1[pos1];
                        }
                    } re = (int)m_Vol1; break;
                case (int)VOLTAGE_TYPE.V7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SA_VOLTAGE) != "")
                    {
                        // Convert.ToByte throws if the value read is outside 0 to 255, so a bad
                        // read surfaces as an exception rather than a truncated byte.
                        regVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        // Vol2's table stores its middle step, 110000, as 0x80 and has no 0 entry,
                        // so a raw 0 is mapped to 0x80 before the search. setVol does the reverse
                        // and sends 0x80 as 0.
                        if (regVal == 0x00) regVal = 0x80;
                        pos1 = vt.Vol2ToSMBVal.IndexOf((int)regVal);
                        // buildVolTable2 fills both lists in step, so an index found in one is
                        // valid in the other. An index of -1 fails the check, and m_Vol2 keeps its
                        // previous value.
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count()) m_Vol2 = vt.Vol2[pos1];
                    } re = (int)m_Vol2; break;
                case (int)VOLTAGE_TYPE.V8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.IO_VOLTAGE) != "")
                    {
                        regVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // This table is the opposite case: it holds 0 and has no 0x80 entry, so a
                        // raw 0x80 is folded to 0. The DRAM, VCC IN AUX, DDRRef, DDRRef4, DDRRef6,
                        // DDRRef7 and DDRRef8 reads below fold the same way.
                        if (regVal == 0x80) regVal = 0x00;
                        pos1 = vt.Vol3ToSMBVal.IndexOf((int)regVal);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count()) m_Vol3 = vt.Vol3[pos1];
                    } re = (int)m_Vol3; break;
                case (int)VOLTAGE_TYPE.V9:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE) != "")
                    {
                        regVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (regVal == 0x80) regVal = 0x00;
                        pos1 = vt.Vol4ToSMBVal.IndexOf((int)regVal);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos1];
                    } re = (int)m_Vol4; break;
                case (int)VOLTAGE_TYPE.V10:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.VCCIN_AUX) != "")
                    {
                        regVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (regVal == 0x80) regVal = 0x00;
                        pos1 = vt.Vol5ToSMBVal.IndexOf((int)regVal);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                    } re = (int)m_Vol5; break;
                case (int)VOLTAGE_TYPE.V11:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_NEW) != "")
                    {
                        regVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        // Like Vol2, the Vol6 table stores its middle step as 0x80, so a raw 0 is
                        // read as 0x80.
                        if (regVal == 0x00) regVal = 0x80;
                        pos1 = vt.Vol6ToSMBVal.IndexOf((int)regVal);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
                    } re = (int)m_Vol6; break;
                case (int)VOLTAGE_TYPE.V13:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRV_REF) != "")
                    {
                        regVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        // DDRRef covers register values 129 to 254 and 0 to 127, so 0x80 is the
                        // only byte value it lacks. Folding it to 0 maps that read to 250000.
                        if (regVal == 0x80) regVal = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)regVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
                    } re = (int)m_RefVol1; break;
                case (int)VOLTAGE_TYPE.V14:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRV_REF2) != "")
                    {
                        regVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // DDRRef2's upper range starts at 0x80, which buildRefVolTable2 ties to
                        // half the DRAM voltage, so a raw 0 is read as that centre step.
                        if (regVal == 0x00) regVal = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)regVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol2 = vt.DDRRef2[pos1];
                    } re = (int)m_RefVol2; break;
                case (int)VOLTAGE_TYPE.V15:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRV_REF3) != "")
                    {
                        regVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (regVal == 0x00) regVal = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)regVal); //RefVol3是用RefVol2的表格
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol3 = vt.DDRRef2[pos1];
                    } re = (int)m_RefVol3; break;
                case (int)VOLTAGE_TYPE.V16:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRV_REF4) != "")
                    {
                        regVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (regVal == 0x80) regVal = 0x00;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf((int)regVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count()) m_RefVol4 = vt.DDRRef4[pos1];
                    } re = (int)m_RefVol4; break;
                case (int)VOLTAGE_TYPE.V17:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VGT_VOLTAGE) != "")
                    {
                        if (bSupportISL)
                        {
                            // Rail 1 on the controller. Its address constant has the same value as
                            // the VCore one, which uses rail 0.
                            m_RefVol5 = (int)isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, 1);
                            pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                        }
                        else
                        {
                            // Mirrors the VCore logic with the "GPU" key, which setVol sets when
                            // it writes GT through setGTVol.
                            if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                            {
                                string strData = Class_MSIBIOSDataService.GetBIOSC(ref cs, "CPU GT Voltage ", "Overclocking", ref bBIOSflag);
                                if (bBIOSflag)
                                {
                                    try
                                    {
                                        int getGTBIOSfromUI = (int)Class_LogMessage.StringToInt(strData);
                                        // Same scaling as VCore: a parsed 1100 becomes 110000 and
                                        // is reported as 1.1.
                                        m_RefVol5 = getGTBIOSfromUI > 0 ? getGTBIOSfromUI * 100 : getGTOffset();
                                    }
                                    catch (Exception ex)
                                    {
                                        m_RefVol5 = getGTOffset();
                                    }
                                }
                                else m_RefVol5 = getGTOffset();
                            }
                            else
                            {
                                m_RefVol5 = getGTOffset();
                            }
                            // Snapped the same way as VCore. DDRRef5 has the same layout as Vol1,
                            // a leading -1 followed by 60000 to 155000 in steps of 500, and First
                            // throws if it is empty.
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count) m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    } re = (int)m_RefVol5; break;
                case (int)VOLTAGE_TYPE.V18:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VCCSA) != "")
                    {
                        // DDRRef6, DDRRef7 and DDRRef8 share Vol4's layout, so the 0x80-to-0
                        // folding maps these reads onto the 100000 step.
                        regVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (regVal == 0x80) regVal = 0x00;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)regVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count()) m_RefVol6 = vt.DDRRef6[pos1];
                    } re = (int)m_RefVol6; break;
                case (int)VOLTAGE_TYPE.V19:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH_VOLTAGE) != "")
                    {
                        regVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (regVal == 0x80) regVal = 0x00;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)regVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count()) m_RefVol7 = vt.DDRRef7[pos1];
                    } re = (int)m_RefVol7; break;
                case (int)VOLTAGE_TYPE.V20:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PLL_VOLTAGE) != "")
                    {
                        regVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (regVal == 0x80) regVal = 0x00;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf((int)regVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count()) m_RefVol8 = vt.DDRRef8[pos1];
                    } re = (int)m_RefVol8; break;
                case (int)VOLTAGE_TYPE.V23:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VCORE_OFFSET) != "")
                    {
                        // The domain arguments pair V23 to V28 with 0, 2, 1, 3, 4 and 5. setVol
                        // uses the same pairing, so a change to one must be made in both.
                        m_VolOffset1 = getVolOffset(0);
                        // The offset lists hold 0 to 99000 in steps of 100. Any other value,
                        // including a negative offset, gives pos1 -1.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    } re = (int)m_VolOffset1 ; break;
                case (int)VOLTAGE_TYPE.V24:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VGT_OFFSET) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    } re = (int)m_VolOffset2; break;
                case (int)VOLTAGE_TYPE.V25:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VCCSA_OFFSET) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    } re = (int)m_VolOffset3; break;
                case (int)VOLTAGE_TYPE.V26:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VCCIO_OFFSET) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    } re = (int)m_VolOffset4; break;
                case (int)VOLTAGE_TYPE.V27:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    } re = (int)m_VolOffset5; break;
                case (int)VOLTAGE_TYPE.V28:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET_NEW) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    } re = (int)m_VolOffset6; break;

                //MONITOR  CPU GPU
                case (int)VOLTAGE_TYPE.V38:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_CPU_GT_VOLTAGE) != "")
                    {
                        // A single read with no retry. The value is multiplied by 100, so a
                        // reading of 1200 comes out as 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    } re = m_HWVol1 * 100; break;
                case (int)VOLTAGE_TYPE.V39:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_DRAM_VOLTAGE) != "")
                    {
                        // Retries while the result is zero or negative. The counter is tested
                        // before it is incremented, so the break fires on the seventh pass, and
                        // the last reading is kept even if it is still not positive.
                        int check_count = 0;
                        do
                        {
                            // This channel's reading is doubled before scaling, so 600 becomes
                            // 1200 and is returned as 1.2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (check_count > 5) { break; }
                            check_count++;
                        } while (m_HWVol2 <= 0);
                    } re = m_HWVol2 * 100; break;
                case (int)VOLTAGE_TYPE.V40:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_CPU_IO_VOLTAGE) != "")
                    {
                        int check_count = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (check_count > 5) { break; }
                            check_count++;
                        } while (m_HWVol3 <= 0);
                    } re = m_HWVol3 * 100; break;
                case (int)VOLTAGE_TYPE.V41:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_CPU_SA_VOLTAGE) != "")
                    {
                        int check_count = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (check_count > 5) { break; }
                            check_count++;
                        } while (m_HWVol4 <= 0);
                    } re = m_HWVol4 * 100; break;
                case (int)VOLTAGE_TYPE.V42:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_CPU_VOLTAGE) != "")
                    {
                        int check_count = 0;
                        do
                        {
                            // This channel is doubled the same way as the DRAM readback.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (check_count > 5) { break; }
                            check_count++;
                        } while (m_HWVol5 <= 0);
                    } re = m_HWVol5 * 100; break;
                case (int)VOLTAGE_TYPE.V43:
                    if (bHWAction && SystemInfor(43) != "")
                    {
                        int check_count = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (check_count > 5) { break; }
                            check_count++;
                        } while (m_HWVol6 <= 0);
                    } re = m_HWVol6 * 100; break;
                case (int)VOLTAGE_TYPE.V44:
                    if (bHWAction && SystemInfor(44) != "")
                    {
                        int check_count = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (check_count > 5) { break; }
                            check_count++;
                        } while (m_HWVol7 <= 0);
                    } re = m_HWVol7 * 100; break;
            }
            // Each branch leaves re in table units, so 100000 yields 1.0. The ring-ratio branch
            // leaves an index there instead.
            return (re / 100000f);
        }

        #region 設定成自己需求值
        /// <summary>
        /// Returns the table index of each item's default step as a double, or -1 when Vol has no
        /// case or the default value is missing from its list. It writes nothing to hardware. V0
        /// and V4 query live values to find their default.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double value = -1;
            long lFlag = 0;
            switch (Vol)
            {
                case (int)VOLTAGE_TYPE.V3:
                    float ringRatio = 0;
                    ringRatio = getDefaultRingMutilper();

                    // Both 0 and 83 give index 0 here, while getVol turns the same two ratios into
                    // -1 and searches for it.
                    if ((int)ringRatio == 0 || (int)ringRatio == 83)
                    {
                        value = 0;
                    }
                    else
                    {
                        value = vt.RingRatio.IndexOf((int)ringRatio);
                    }
                    break;

                case (int)VOLTAGE_TYPE.V4:
                    int cpumin = 0;
                    int cpumax = 0;

                    // Only the maximum non-turbo ratio is used. Its index in Multiplier is the
                    // default, or -1 if that ratio is not in the list.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref cpumax, ref cpumin);
                    value = vt.Multiplier.IndexOf(cpumax);

                    break;

                case (int)VOLTAGE_TYPE.V0:
                    //GT_RATIO;
                    if (SystemInfor((int)SYSTEMINFOR.GPU_RATIO) != "")
                    {
                        int res = 0;
                        // Reads the current GPU ratio from a fixed memory address and returns its
                        // index in GPURatio. When GPU_RATIO is unlabelled, the branch is skipped
                        // and the result stays -1.
                        res = Class_PELRAVELCommService.readMemory(0xFED15998);
                        value = Convert.ToDouble(vt.GPURatio.IndexOf((int)res));
                    }
                    break;

                case (int)VOLTAGE_TYPE.V6:
                    //VCore;
                    lFlag = 120000L;
                    // buildVolTable1 always puts -1 first, so with that table the default is index
                    // 0. The 120000 step, at index 121, would be chosen only for a list without
                    // the -1 head.
                    if (vt.Vol1[0] < 0)
                        lFlag = -1;
                    value = vt.Vol1.IndexOf(lFlag);
                    break;
                // The default is the register value 0x80, at index 50, which is 110000.
                case (int)VOLTAGE_TYPE.V7:
                    //VR IN;
                    value = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                // Register value 0 is at index 35, which is 95000, right after the 35 entries for
                // 163 down to 129.
                case (int)VOLTAGE_TYPE.V8:
                    //VR IO;
                    value = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                // Register value 0 is at index 40, which is 100000.
                case (int)VOLTAGE_TYPE.V9:
                    //VDRAM;
                    value = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                // Register value 0 is at index 60, which is 120000.
                case (int)VOLTAGE_TYPE.V10:
                    //VCC IN AUX;
                    value = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                // 0x80 is at index 60, the 120000 step of Vol6.
                case (int)VOLTAGE_TYPE.V11:
                    //VCC IN AUX;
                    value = vt.Vol6ToSMBVal.IndexOf(0x80);
                    break;
                // Register value 0 is at index 126, which is 250000.
                case (int)VOLTAGE_TYPE.V13:
                    //DDR_V_REF;
                    value = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                // 0x80 is the first step of the upper range, the centre at half the DRAM voltage
                // at build time. With DRAM at 120000 that is index 96, which is 60000.
                case (int)VOLTAGE_TYPE.V14:
                    //DDR_V_REF2;
                    value = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                // The third reference uses the second reference's register list, so its default
                // index is the same.
                case (int)VOLTAGE_TYPE.V15:
                    //DDR_V_REF3;
                    value = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                // Register value 0 is at index 40, which is 100000.
                case (int)VOLTAGE_TYPE.V16:
                    //DDR_V_REF4;
                    value = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                // DDRRef5 also starts with -1, so this resolves to index 0 in the same way as
                // VCore.
                case (int)VOLTAGE_TYPE.V17:
                    //GTV;
                    lFlag = 100000L;
                    if (vt.DDRRef5[0] < 0)
                        lFlag = -1;
                    value = vt.DDRRef5.IndexOf(lFlag);
                    break;
                // DDRRef6, DDRRef7 and DDRRef8 share Vol4's layout, so register value 0 is at
                // index 40, which is 100000, in each.
                case (int)VOLTAGE_TYPE.V18:
                    //CPU PLL;
                    value = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)VOLTAGE_TYPE.V19:
                    //PCH;
                    value = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                case (int)VOLTAGE_TYPE.V20:
                    //ST PLL;
                    value = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;

                // All six offsets share one lookup. Offset 0 is index 0 in VolOffset2, and the
                // offset builders use identical loops, so index 0 means no offset for each. If
                // VolOffset2 was never built, the result is -1.
                case (int)VOLTAGE_TYPE.V23:
                case (int)VOLTAGE_TYPE.V24:
                case (int)VOLTAGE_TYPE.V25:
                case (int)VOLTAGE_TYPE.V26:
                case (int)VOLTAGE_TYPE.V27:
                case (int)VOLTAGE_TYPE.V28:
                    value = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return value;
        }

        #endregion

        /// <summary>
        /// True when the step at pos reaches the item's upper limit or leaves the 97 to 103 FSB
        /// band. An unknown Vtype gives false, and a pos outside the list makes the indexer throw.
        /// Example: Vol1 index 153 is 60000 + 500 × 152 = 136000, the first VCore step flagged; the
        /// leading -1 is never flagged.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool value = false;
            switch (Vtype)
            {
                case 5:
                    // FSB is the only item with a lower bound; both ends are exclusive, so 97 and
                    // 103 themselves do not warn.
                    if (vt.FSB[pos] > 103 || vt.FSB[pos] < 97) value = true;
                    break;
                case 6:
                    if (vt.Vol1[pos] >= 136000) value = true;
                    break;
                case 7:
                    if (vt.Vol2[pos] >= 121000) value = true;
                    break;
                case 8:
                    if (vt.Vol3[pos] >= 116000) value = true;
                    break;
                case 9:
                    if (vt.Vol4[pos] >= 131000) value = true;
                    break;
                case 10:
                    if (vt.Vol5[pos] >= 131000) value = true;
                    break;
                case 11:
                    if (vt.Vol6[pos] >= 141000) value = true;
                    break;
                case 13:
                    if (vt.DDRRef[pos] >= 281000) value = true;
                    break;
                case 14:
                // Types 14 and 15 both test DDRRef2, matching getVol and setVol, which use
                // DDRRef2's lists for the third reference as well.
                case 15:
                    if (vt.DDRRef2[pos] >= 81000) value = true;
                    break;
                case 16:
                    if (vt.DDRRef4[pos] >= 131000) value = true;
                    break;
                case 17:
                    if (vt.DDRRef5[pos] >= 136000) value = true;
                    break;
                case 18:
                    if (vt.DDRRef6[pos] >= 131000) value = true;
                    break;
                case 19:
                    if (vt.DDRRef7[pos] >= 121000) value = true;
                    break;
                case 20:
                    if (vt.DDRRef8[pos] >= 131000) value = true;
                    break;
                // Offset types share lists here. Every built offset list holds i × 100 at index i,
                // so index 50 is 5000 in each and the answer does not depend on which list is
                // read.
                case 23:
                case 24:
                    if (vt.VolOffset2[pos] >= 5000) value = true;
                    break;
                case 25:
                    if (vt.VolOffset3[pos] >= 10000) value = true;
                    break;
                case 26:
                case 27:
                case 28:
                    if (vt.VolOffset4[pos] >= 20000) value = true;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Sets minIndex to 0 and maxIndex to the step that GetVoltageDiscount ranks first against
        /// the same limit IsWarningLevel uses. A Vtype with no case leaves both ref values as the
        /// caller passed them. First throws on an empty list, so the relevant table must exist
        /// before this is called.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string re;
            int re1;

            switch (Vtype)
            {
                case 5:
                    // FSB uses exact lookups. A missing 97 or 103 falls back to the first or last
                    // index respectively.
                    minIndex = vt.FSB.IndexOf(97) > -1 ? vt.FSB.IndexOf(97) : 0;
                    maxIndex = vt.FSB.IndexOf(103) > -1 ? vt.FSB.IndexOf(103) : vt.FSB.Count - 1;
                    break;
                case 6:
                    re = vt.Vol1.OrderBy(p => GetVoltageDiscount(136000, p)).First().ToString();
                    re1 = (int)Convert.ToDouble(re);

                    if (vt.Vol1.IndexOf(re1) > -1) maxIndex = vt.Vol1.IndexOf(re1);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 7:
                    re1 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount(121000, p)).First();

                    if (vt.Vol2.IndexOf(re1) > -1) maxIndex = vt.Vol2.IndexOf(re1);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 8:
                    re1 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(116000, p)).First();

                    if (vt.Vol3.IndexOf(re1) > -1) maxIndex = vt.Vol3.IndexOf(re1);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 9:
                    re1 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount(131000, p)).First();

                    if (vt.Vol4.IndexOf(re1) > -1) maxIndex = vt.Vol4.IndexOf(re1);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 10:
                    re1 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(131000, p)).First();

                    if (vt.Vol5.IndexOf(re1) > -1) maxIndex = vt.Vol5.IndexOf(re1);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 11:
                    re1 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(141000, p)).First();

                    if (vt.Vol6.IndexOf(re1) > -1) maxIndex = vt.Vol6.IndexOf(re1);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 13:
                    re1 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(281000, p)).First();

                    if (vt.DDRRef.IndexOf(re1) > -1) maxIndex = vt.DDRRef.IndexOf(re1);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 14:
                case 15:
                    re1 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount(81000, p)).First();

                    if (vt.DDRRef2.IndexOf(re1) > -1) maxIndex = vt.DDRRef2.IndexOf(re1);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 16:
                    re1 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount(131000, p)).First();

                    if (vt.DDRRef4.IndexOf(re1) > -1) maxIndex = vt.DDRRef4.IndexOf(re1);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 17:
                    re1 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(136000, p)).First();

                    if (vt.DDRRef5.IndexOf(re1) > -1) maxIndex = vt.DDRRef5.IndexOf(re1);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 18:
                    re1 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount(131000, p)).First();

                    if (vt.DDRRef6.IndexOf(re1) > -1) maxIndex = vt.DDRRef6.IndexOf(re1);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 19:
                    re1 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount(121000, p)).First();

                    if (vt.DDRRef7.IndexOf(re1) > -1) maxIndex = vt.DDRRef7.IndexOf(re1);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                case 20:
                    re1 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount(131000, p)).First();

                    if (vt.DDRRef8.IndexOf(re1) > -1) maxIndex = vt.DDRRef8.IndexOf(re1);
                    else maxIndex = 0;
                    minIndex = 0;
                    break;
                    
                    //OFFSET
                case 23:
                case 24:
                    // Types 23 and 24 read VolOffset1 here, while IsWarningLevel reads VolOffset2
                    // for them. Both lists are built by identical loops.
                    re1 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount(5000, p)).First();

                    // The offset cases fall back to the last index rather than 0 when the entry is
                    // not found.
                    if (vt.VolOffset1.IndexOf(re1) > -1) maxIndex = vt.VolOffset1.IndexOf(re1);
                    else maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case 25:
                    re1 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount(10000, p)).First();

                    if (vt.VolOffset3.IndexOf(re1) > -1) maxIndex = vt.VolOffset3.IndexOf(re1);
                    else maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case 26:
                case 27:
                case 28:
                    re1 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount(20000, p)).First();

                    if (vt.VolOffset4.IndexOf(re1) > -1) maxIndex = vt.VolOffset4.IndexOf(re1);
                    else maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Fills Vol1 with a leading -1 and then 60000 to 155000 in steps of 500, 192 entries in
        /// all. No register list is built, because VCore is written by value through setVol1 or
        /// isl95858.
        /// </summary>
        private void buildVolTable1()
        {
            long init_value = 60000, final_value = 155000, temp_value = 0;
            int string_index = 0;

            // The -1 head is what getVolDefault tests to pick index 0 as the default.
            vt.Vol1.Add(-1);

            do
            {
                // The loop stops only on exact equality, so final_value minus init_value must stay
                // a multiple of the 500 step. Otherwise temp_value skips past final_value and the
                // loop never ends.
                temp_value = init_value + (500 * string_index);
                vt.Vol1.Add(temp_value);
                string_index++;
            } while (temp_value != final_value);
        }

        /// <summary>
        /// Builds two lists in step, 141 entries each. Register values 50 down to 1 give 60000 to
        /// 109000, and 128 to 218 give 110000 to 200000, always 1000 apart. Index i of Vol2 is the
        /// voltage for register Vol2ToSMBVal[i], which is how getVol and setVol translate in both
        /// directions.
        /// </summary>
        private void buildVolTable2()
        {

            for (int i = 50; i >= 1; --i)
            {
                vt.Vol2ToSMBVal.Add(i);
                // A linear interpolation between the loop ends that works out to (50 - i) × 1000
                // exactly. For example, i = 30 gives (-20 × 49000) / -49 = 20000, so 80000.
                vt.Vol2.Add(60000 + Math.Abs((i - 50) * 49000 / (1 - 50)));
            }

            for (int i = 128; i <= 218; ++i)
            {
                vt.Vol2ToSMBVal.Add(i);
                // i = 128 gives 110000 and i = 218 gives 200000. The integer division is exact
                // because 90000 / 90 is whole.
                vt.Vol2.Add(110000 + Math.Abs((i - 128) * 90000 / (218 - 128)));
            }
        }

        /// <summary>
        /// Register values 163 down to 129 give 60000 to 94000 (35 entries), then 0 to 105 give
        /// 95000 to 200000 (106 entries), 1000 apart.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 163; i >= 129; --i)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + Math.Abs((i - 163) * 34000 / (129 - 163)));
            }

            for (int i = 0; i <= 105; ++i)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs((i - 0) * 105000 / (105 - 0)));
            }
        }

        /// <summary>
        /// Register values 168 down to 129 give 60000 to 99000 (40 entries), then 0 to 100 give
        /// 100000 to 200000 (101 entries). DDRRef4, DDRRef6, DDRRef7 and DDRRef8 are built by the
        /// same loops.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 168; i >= 129; --i)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs((i - 168) * 39000 / (129 - 168)));
            }

            for (int i = 0; i <= 100; ++i)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs((i - 0) * 100000 / (100 - 0)));
            }
        }

        /// <summary>
        /// Register values 188 down to 129 give 60000 to 119000 (60 entries), then 0 to 80 give
        /// 120000 to 200000 (81 entries).
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 188; i >= 129; --i)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs((i - 188) * 59000 / (129 - 188)));
            }

            for (int i = 0; i <= 80; ++i)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs((i - 0) * 80000 / (80 - 0)));
            }
        }

        /// <summary>
        /// Register values 60 down to 1 give 60000 to 119000, then 128 to 168 give 120000 to
        /// 160000, 101 entries in all. buildRefVolTable2 halves one of these values to centre its
        /// own table.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 60; i >= 1; --i)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs((i - 60) * 59000 / (1 - 60)));
            }

            for (int i = 128; i <= 168; ++i)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs((i - 128) * 40000 / (168 - 128)));
            }
        }

        /// <summary>
        /// 991 entries, where index i is both the register value and the offset i × 100, covering 0
        /// to 99000. All six offset builders share this loop, so pos 25 always means 2500.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; ++i)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }

        /// <summary>
        /// getVolDefault and IsWarningLevel read this list for several offset types, not only for
        /// the GT offset.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; ++i)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }

        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; ++i)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }

        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; ++i)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; ++i)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; ++i)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }

        /// <summary>
        /// Fills the lists for one VOLTAGE_TYPE value. The ratio lists go to the CPU builders only
        /// while empty, but FSB is passed every call. The voltage and offset lists are built only
        /// when SystemInfor labels the item, so an unsupported item keeps an empty list and later
        /// IndexOf lookups on it return -1.
        /// </summary>
        private void buildTable(int Vol)
        {

            // Apart from DDRRef2, the voltage builders only append, so calling one twice for the
            // same type doubles its lists and shifts no existing index.
            switch (Vol)
            {

                case (int)VOLTAGE_TYPE.V0:
                    // The Count check keeps an already filled list from being passed to the CPU
                    // builder again.
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)VOLTAGE_TYPE.V3:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;

                case (int)VOLTAGE_TYPE.V4:
                    //SYSTEMINFOR.CPU_RATIO;
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier);
                    break;

                // Unlike the ratio lists, FSB has no emptiness check.
                case (int)VOLTAGE_TYPE.V5:
                    //SYSTEMINFOR.CPU_FSB;
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                // Voltages
                case (int)VOLTAGE_TYPE.V6:
                    //VCore;
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VCORE) != "")
                        buildVolTable1();
                    break;
                case (int)VOLTAGE_TYPE.V7:
                    //VR IN;
                    if (SystemInfor((int)SYSTEMINFOR.SA_VOLTAGE) != "")
                        buildVolTable2();
                    break;
                case (int)VOLTAGE_TYPE.V8:
                    //VR IO;
                    if (SystemInfor((int)SYSTEMINFOR.IO_VOLTAGE) != "")
                        buildVolTable3();
                    break;
                case (int)VOLTAGE_TYPE.V9:
                    //VDRAM;
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE) != "")
                        buildVolTable4();
                    break;
                case (int)VOLTAGE_TYPE.V10:
                    //VCC IN AUX;
                    if (SystemInfor((int)SYSTEMINFOR.VCCIN_AUX) != "")
                        buildVolTable5();
                    break;
                case (int)VOLTAGE_TYPE.V11:
                    //VCC IN AUX;
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_NEW) != "")
                        buildVolTable6();
                    break;
                case (int)VOLTAGE_TYPE.V13:
                    //DDR_V_REF;
                    if (SystemInfor((int)SYSTEMINFOR.DDRV_REF) != "")
                        buildRefVolTable();
                    break;
                // buildRefVolTable2 reads the live DRAM voltage and indexes Vol6, so this table is
                // only correct if Vol6 has been built first.
                case (int)VOLTAGE_TYPE.V14:
                    //DDR_V_REF2;
                    if (SystemInfor((int)SYSTEMINFOR.DDRV_REF2) != "")
                        buildRefVolTable2();
                    break;
                case (int)VOLTAGE_TYPE.V15:
                    //DDR_V_REF3;
                    if (SystemInfor((int)SYSTEMINFOR.DDRV_REF3) != "")
                        buildRefVolTable3();
                    break;
                case (int)VOLTAGE_TYPE.V16:
                    //DDR_V_REF4;
                    if (SystemInfor((int)SYSTEMINFOR.DDRV_REF4) != "")
                        buildRefVolTable4();
                    break;
                case (int)VOLTAGE_TYPE.V17:
                    //GTV;
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VGT_VOLTAGE) != "")
                        buildRefVolTable5();
                    break;
                case (int)VOLTAGE_TYPE.V18:
                    //CPU PLL;
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VCCSA) != "")
                        buildRefVolTable6();
                    break;
                case (int)VOLTAGE_TYPE.V19:
                    //PCH;
                    if (SystemInfor((int)SYSTEMINFOR.PCH_VOLTAGE) != "")
                        buildRefVolTable7();
                    break;
                case (int)VOLTAGE_TYPE.V20:
                    //ST PLL;
                    if (SystemInfor((int)SYSTEMINFOR.PLL_VOLTAGE) != "")
                        buildRefVolTable8();
                    break;

                //OFFSET
                case (int)VOLTAGE_TYPE.V23:
                    //VCore Offset;
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VCORE_OFFSET) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)VOLTAGE_TYPE.V24:
                    //GT Offset;
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VGT_OFFSET) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)VOLTAGE_TYPE.V25:
                    //VCCSA Offset;
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VCCSA_OFFSET) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)VOLTAGE_TYPE.V26:
                    //CPU VCCIO Offset;
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VCCIO_OFFSET) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)VOLTAGE_TYPE.V27:
                    //DRAM VOLTAGE Offset;
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)VOLTAGE_TYPE.V28:
                    //DRAM VOLTAGE 2 Offset;
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET_NEW) != "")
                        buildVolOffsetTable6();
                    break;

                // Appends fifty labels from "100 rpm" to "5000 rpm" on each call.
                case (int)VOLTAGE_TYPE.V29:
                    string valueStr;
                    for (int i = 1; i <= 50; ++i)
                    {
                        valueStr = (i * 100) + " rpm";
                        csFanThreshold.Add(valueStr);
                    }
                    break;

                // V52 and V53 share this branch and the same list, so each call appends another
                // four entries.
                case (int)VOLTAGE_TYPE.V52:
                case (int)VOLTAGE_TYPE.V53:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                // These types are accepted but build nothing.
                case (int)VOLTAGE_TYPE.V1: break;
                case (int)VOLTAGE_TYPE.V2: break;
                case (int)VOLTAGE_TYPE.V12: break;
                case (int)VOLTAGE_TYPE.V21: break;
                case (int)VOLTAGE_TYPE.V22: break;
            }
        }

        /// <summary>
        /// Register values 254 down to 129 give 124000 to 249000 (126 entries), then 0 to 127 give
        /// 250000 to 377000 (128 entries), 1000 apart, using every byte value except 0x80 and 255.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 0xFE; i >= 129; --i)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * 125000 / (129 - 254)));
            }
            for (int i = 0; i <= 127; ++i)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs((i - 0) * 127000 / (127 - 0)));
            }
        }

        /// <summary>
        /// Derives DDRRef2 from the current DRAM voltage. Register 0x80 is set to half of it, lower
        /// register values count down in steps of 500 to 12000, and higher ones count up in steps
        /// of 500 to 123500. Both lists are cleared first, so a second call rebuilds them instead
        /// of appending. It reads hardware through getVol and indexes Vol6.
        /// </summary>
        void buildRefVolTable2()
        {
            int mainstep = 0;
            getVol((int)VOLTAGE_TYPE.V11, ref mainstep, true);
            // A register value missing from Vol6 gives mainstep -1 and a fixed centre of 60000.
            long Vol6Reg = mainstep >= 0 ? vt.Vol6[mainstep] / 2 : 60000;

            long valueF00 = 0x01;
            // value100 is the top of the lower range, one step of 500 below the centre, and
            // value127 is the centre itself.
            long value100 = Vol6Reg - 500;
            long value101 = 0x80;
            long value127 = Vol6Reg;
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // With DRAM at 120000 the centre is 60000: value1CF = (59500 - 12000) / 500 + 1 = 96,
            // so register values 96 down to 1 give 12000 up to 59500.
            int value1CF = (int)((value100 - 12000) / 500) + 1;
            for (int i = value1CF; i >= valueF00; --i)
            {
                // Register values above 127 are clamped. That happens once the centre reaches
                // 76000, meaning DRAM at 152000 or more. The clamped steps then share register
                // 127, and a read of 127 finds the first of them.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(12000 + Math.Abs((i - value1CF) * (value100 - 12000) / (valueF00 - value1CF)));
            }
            // In the same example, value1FD = (123500 - 60000) / 500 + 128 = 255, so register
            // values 128 to 255 give 60000 up to 123500 in steps of 500.
            int value1FD = (int)((123500 - value127) / 500) + (int)value101;
            for (int i = (int)value101; i <= value1FD; i++)
            {
                // Register values past 254 are clamped. In the example the 123500 step is stored
                // as 254 next to the 123000 step, so a read of 254 resolves to the earlier index.
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(value127 + Math.Abs((i - value101) * (123500 - value127) / (value1FD - value101)));
            }
        }

        /// <summary>
        /// Register values 96 down to 1 give 12000 to 59500, and 128 to 255 give 60000 to 123500,
        /// in steps of 500. These are the values buildRefVolTable2 produces for DRAM at 120000,
        /// except that 255 is kept rather than clamped.
        /// </summary>
        void buildRefVolTable3()
        {
            for (int i = 96; i >= 1; --i)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * 47500 / (1 - 96)));
            }

            for (int i = 128; i <= 255; ++i)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * 63500 / (255 - 128)));
            }
        }

        /// <summary>
        /// Same layout as Vol4: 168 down to 129 give 60000 to 99000, and 0 to 100 give 100000 to
        /// 200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int i = 168; i >= 129; --i)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs((i - 168) * 39000 / (129 - 168)));
            }

            for (int i = 0; i <= 100; ++i)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs((i - 0) * 100000 / (100 - 0)));
            }
        }

        /// <summary>
        /// Same layout as Vol1: a leading -1, then 60000 to 155000 in steps of 500. getVolDefault
        /// relies on the -1 head.
        /// </summary>
        private void buildRefVolTable5()
        {
            long init_value = 60000, final_value = 155000, temp_value = 0;
            int string_index = 0;

            vt.DDRRef5.Add(-1);

            do
            {
                temp_value = init_value + (500 * string_index);
                vt.DDRRef5.Add(temp_value);
                string_index++;
            } while (temp_value != final_value);
        }

        /// <summary>
        /// Same layout as Vol4. The next two builders repeat it for DDRRef7 and DDRRef8.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 168; i >= 129; --i)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs((i - 168) * 39000 / (129 - 168)));
            }

            for (int i = 0; i <= 100; ++i)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs((i - 0) * 100000 / (100 - 0)));
            }
        }

        private void buildRefVolTable7()
        {
            for (int i = 168; i >= 129; --i)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + Math.Abs((i - 168) * 39000 / (129 - 168)));
            }

            for (int i = 0; i <= 100; ++i)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + Math.Abs((i - 0) * 100000 / (100 - 0)));
            }
        }

        private void buildRefVolTable8()
        {
            for (int i = 168; i >= 129; --i)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs((i - 168) * 39000 / (129 - 168)));
            }

            for (int i = 0; i <= 100; ++i)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + Math.Abs((i - 0) * 100000 / (100 - 0)));
            }
        }

        /// <summary>
        /// Writes the step at index pos of the item's list. A pos outside the list makes the
        /// indexer throw. Register writes send the stored register value with 0x80 turned back into
        /// 0, the inverse of getVol's read folding, so a value read and written again round-trips.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)VOLTAGE_TYPE.V3:
                    if (SystemInfor((int)SYSTEMINFOR.RING_RATIO) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;

                case (int)VOLTAGE_TYPE.V6:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VCORE) != "")
                    {
                        if (bSupportISL)
                        {
                            // The controller path writes the voltage value on rail 0 and leaves
                            // the INI flag untouched.
                            isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)vt.Vol1[pos], 0);
                        }
                        else
                        {
                            // Without the controller, the same value goes to both setVol1 and
                            // setRingVol.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            // After this write, getVol skips the BIOS value and reads
                            // getVCoreOffset instead.
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }
                    break;
                // For example, pos 50 holds 0x80, the 110000 step, which is sent as 0.
                case (int)VOLTAGE_TYPE.V7:
                    if (SystemInfor((int)SYSTEMINFOR.SA_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.V8:
                    if (SystemInfor((int)SYSTEMINFOR.IO_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.V9:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.V10:
                    if (SystemInfor((int)SYSTEMINFOR.VCCIN_AUX) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.V11:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_NEW) != "")
                    {
                        //VCC_IN_USB efficiency is too low when DRAM Voltage is up,
                        //CPU will be hang up when do BurnIn test with OC.
                        //We add VR protection here, to make voltage control goes smoothly.
                        int mainstep = 0;
                        // This branch has already passed the same label check, so getVol does read
                        // the register and leaves mainstep at the current Vol6 index.
                        getVol((int)VOLTAGE_TYPE.V11, ref mainstep, true);
                        if (mainstep < 0) mainstep = pos;
                        // Moves toward the target at most 5 table steps per write, writing every
                        // step on the way, and always writes at least once, even when pos already
                        // equals the current step. Each Vol6 step is 1000 units (10 mV), so one
                        // write moves at most 50 mV. Example: from index 60 (1.20 V) to index 72
                        // (1.32 V) writes indexes 65, 70 and 72. If the current register value is
                        // not in the table, mainstep is -1 and pos is written directly.
                        if (pos >= mainstep)
                        {
                            do
                            {
                                mainstep = (pos > mainstep + 5) ? mainstep + 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[mainstep] == 0x80 ? 0x00 : vt.Vol6ToSMBVal[mainstep]);
                            } while (pos != mainstep);
                        }
                        else
                        {
                            do
                            {
                                mainstep = (pos < mainstep - 5) ? mainstep - 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[mainstep] == 0x80 ? 0x00 : vt.Vol6ToSMBVal[mainstep]);
                            } while (pos != mainstep);
                        }
                    }
                    break;
                case (int)VOLTAGE_TYPE.V13:
                    // The GPIO is driven low before the support check and regardless of its
                    // result. The two following reference cases make the same call first.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO((int)GPIO_OPERATE.Output, (int)GPIO_ID.LDN_GPIO33, (int)GPIO_VALUE.Low, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DDRV_REF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.V14:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO((int)GPIO_OPERATE.Output, (int)GPIO_ID.LDN_GPIO33, (int)GPIO_VALUE.Low, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DDRV_REF2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                // pos indexes DDRRef2's register list here, as in getVol for this item.
                case (int)VOLTAGE_TYPE.V15:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO((int)GPIO_OPERATE.Output, (int)GPIO_ID.LDN_GPIO33, (int)GPIO_VALUE.Low, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DDRV_REF3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.V16:
                    if (SystemInfor((int)SYSTEMINFOR.DDRV_REF4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.V17:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VGT_VOLTAGE) != "")
                    {
                        if (bSupportISL)
                        {
                            // Rail 1 on the controller, the same rail getVol reads for GT.
                            isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)vt.DDRRef5[pos], 1);
                        }
                        else
                        {
                            // Setting the GPU flag makes later getVol calls ignore the BIOS GT
                            // value.
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;
                case (int)VOLTAGE_TYPE.V18:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VCCSA) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.V19:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)VOLTAGE_TYPE.V20:
                    if (SystemInfor((int)SYSTEMINFOR.PLL_VOLTAGE) != "")

                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef8ToSMBVal[pos]);
                    break;

                //OFFSET
                case (int)VOLTAGE_TYPE.V23:
                    // Each offset write uses the same domain number as the matching getVol case.
                    // Index i writes i × 100, so pos 25 writes 2500.
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VCORE_OFFSET) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)VOLTAGE_TYPE.V24:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VGT_OFFSET) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)VOLTAGE_TYPE.V25:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VCCSA_OFFSET) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)VOLTAGE_TYPE.V26:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VCCIO_OFFSET) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)VOLTAGE_TYPE.V27:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)VOLTAGE_TYPE.V28:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET_NEW) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Returns a label for a supported item and an empty string for an unsupported or unmatched
        /// one. The build, read and write methods compare the result with "" to decide whether to
        /// touch an item.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string re = "";
            byte org;

            switch (info)
            {
                //一些系統所必備的功能，封鎖項目使用
                #region four_necessary_function
                case (int)MOTHERBOARD_VARIABLE.SYSTEM_IP:
                    // Fixed platform identity strings for this board.
                    re = "Intel";
                    break;
                case (int)MOTHERBOARD_VARIABLE.SYSTEM_MB:
                    re = sMB;
                    break;
                case (int)MOTHERBOARD_VARIABLE.SYSTEM_CHIPSET_IP:
                    re = "Intel";
                    break;
                case (int)MOTHERBOARD_VARIABLE.SYSTEM_CHIPSET_MB:
                    re = sMB;
                    break;
                case (int)MOTHERBOARD_VARIABLE.SYSTEM_SUPERIO_CHIP_NAME:
                    re = "Nuvoton";
                    break;
                case (int)MOTHERBOARD_VARIABLE.SYSTEM_SUPERIO_BOARD_NAME:
                    re = "NCT6793D";
                    break;
                #endregion 

                case (int)SYSTEMINFOR.RING_RATIO:
                    // Empty while CPU.LockMailBox() reports true. Otherwise the item is offered
                    // only when the last Multiplier entry equals 83, so Multiplier must be built
                    // and non-empty, or the index -1 throws.
                    re = CPU.LockMailBox() == true ? "" : (vt.Multiplier[vt.Multiplier.Count - 1].Equals((float)83) ? "Ring Ratio" : "");//2016/3/1
                    break;

                case (int)SYSTEMINFOR.CPU_RATIO:
                    re = CPU.LockMailBox() == true ? "" : ("CPU Ratio");//2016/3/1
                    break;

                //設定是否支援記憶體倍頻*
                case (int)SYSTEMINFOR.MEMORY_RATIO:
                    re = "1";
                    break;

                //設定是否支援GPU 倍頻
                case (int)SYSTEMINFOR.GPU_RATIO:
                    re = "1";
                    break;

                //Base Clock (MHz)
                case (int)SYSTEMINFOR.CPU_FSB:
                    // Base clock, VCore, GT voltage and the enhance-technology flag are offered
                    // only when sMB contains "Z1". On other boards the VCore and GT paths in
                    // getVol and setVol therefore do nothing.
                    re = sMB.Contains("Z1") ? "Base Clock (MHz)" : "";
                    break;

                // memboot way
                case (int)SYSTEMINFOR.BOOT_TIMES:
                    re = "1";
                    break;

                case (int)SYSTEMINFOR.GPU_BOOT:
                    re = "1";
                    break;

                //設定是否支援VCore *
                case (int)SYSTEMINFOR.CPU_VCORE:
                    re = sMB.Contains("Z1") ? "CPU Core voltage" : "";
                    break;

                //設定是否支援VCore SA (Offset Only)
                case (int)SYSTEMINFOR.SA_VOLTAGE:
                    re = "SA voltage";
                    break;

                //設定是否支援VCore IO (Offset Only)
                case (int)SYSTEMINFOR.IO_VOLTAGE:
                    re = "IO voltage";
                    break;

                //設定是否支援DRAM Voltage
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    // An empty label disables the item: buildTable leaves its list empty, and
                    // getVol and setVol skip it.
                    re = "";
                    break;

                //設定是否支援Vcc IN Aux Voltage
                case (int)SYSTEMINFOR.VCCIN_AUX:
                    re = "";
                    break;

                //設定是否支援DRAM Voltage (new)
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_NEW:
                    re = "DRAM voltage";
                    break;

                // Matched by the literal 12 rather than by a named member.
                case 12:
                    re = "DDR VREF";
                    break;

                //設定是否支援DDR Voltage Ref 1
                case (int)SYSTEMINFOR.DDRV_REF:
                    re = "";
                    break;

                //設定是否支援DDR Voltage Ref2*
                case (int)SYSTEMINFOR.DDRV_REF2:
                    re = "";
                    break;

                //設定是否支援DDR Voltage Ref3
                case (int)SYSTEMINFOR.DDRV_REF3:
                    re = "";
                    break;

                //設定是否支援DDR Voltage Ref4
                case (int)SYSTEMINFOR.DDRV_REF4:
                    re = "";
                    break;

                //設定是否支援GT
                case (int)SYSTEMINFOR.CPU_VGT_VOLTAGE:
                    re = sMB.Contains("Z1") ? "GT voltage" : "";
                    break;

                //設定是否支援CPU PLL
                case (int)SYSTEMINFOR.CPU_VCCSA:
                    re = "";
                    break;

                //設定是否支援PCH ( Offset Voltage)
                case (int)SYSTEMINFOR.PCH_VOLTAGE:
                    re = "PCH voltage";
                    break;

                //設定是否支援ST PLL ( Offset Voltage)
                case (int)SYSTEMINFOR.PLL_VOLTAGE:
                    re = "ST PLL Voltage";
                    break;

                //設定是否支援CPU VCORE Offset Voltage*  || CPU VCORE Offset (Trace Only)
                case (int)SYSTEMINFOR.CPU_VCORE_OFFSET:
                    re = "";
                    break;

                //Vcore GT Offset Voltage
                case (int)SYSTEMINFOR.CPU_VGT_OFFSET:
                    re = "";
                    break;

                //設定是否支援CPU VCCSA Offset Voltage
                case (int)SYSTEMINFOR.CPU_VCCSA_OFFSET:
                    re = "";
                    break;

                //設定是否支援CPU VCCIO Offset Voltage
                case (int)SYSTEMINFOR.CPU_VCCIO_OFFSET:
                    re = "";
                    break;

                //設定是否支援DRAM VOLTAGE Offset Voltage
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET:
                    re = "";
                    break;

                //設定是否支援DRAM VOLTAGE Offset Voltage
                case (int)SYSTEMINFOR.DRAM_VOLTAGE_OFFSET_NEW:
                    re = "";
                    break;

                //Readback GT Voltage
                case (int)SYSTEMINFOR.HW_CPU_GT_VOLTAGE:
                    re = "GT voltage";
                    break;

                //Readback DRAM Voltage
                case (int)SYSTEMINFOR.HW_DRAM_VOLTAGE:
                    re = "DRAM voltage";
                    break;

                //Readback CPU IO Voltage
                case (int)SYSTEMINFOR.HW_CPU_IO_VOLTAGE:
                    re = "CPU IO voltage";
                    break;

                //Readback CPU SA Voltage
                case (int)SYSTEMINFOR.HW_CPU_SA_VOLTAGE:
                    re = "CPU SA voltage";
                    break;

                //Readback CPU Vcore Voltage
                case 42:
                    re = "";
                    break;

                //Readback DDR V GH REF
                case 43:
                    re = "";
                    break;

                //Readback CPU GTI Voltage
                case 44:
                    re = "";
                    break;

                //設定是否支援cpu check used for qc4
                case (int)SYSTEMINFOR.CPU_IP:

                    break;

                //設定是否支援 CPU FAN1
                case (int)SYSTEMINFOR.CPU_CHASSIS_FAN1:
                    re = "CPU fan 1";
                    break;

                //設定是否支援 CPU FAN2
                case (int)SYSTEMINFOR.CPU_CHASSIS_FAN2:
                    re = "";
                    break;

                //設定是否支援 SYS FAN1
                case (int)SYSTEMINFOR.SYS_CHASSIS_FAN1:
                    re = "SYS fan 1";
                    break;

                //設定是否支援 SYS FAN2
                case (int)SYSTEMINFOR.SYS_CHASSIS_FAN2:
                    re = "SYS fan 2";
                    break;

                //設定是否支援 SYS FAN3
                case (int)SYSTEMINFOR.SYS_CHASSIS_FAN3:
                    re = "";
                    break;

                //設定是否支援 SYS FAN4
                case (int)SYSTEMINFOR.SYS_CHASSIS_FAN4:
                    re = "";
                    break;

                case (int)SYSTEMINFOR.BCLK:
                    re = "1";
                    break;

                //設定是否支援EET
                case (int)SYSTEMINFOR.ENHANCE_TECHNOLOGY:
                    re = sMB.Contains("Z1") ? "1" : "";
                    break;

                case (int)SYSTEMINFOR.I98_RAID_LED:
                    re = "1";
                    break;

                //Type mark

                case (int)SYSTEMINFOR.I56_Q1966_TGP:
                    re = "CPU";
                    break;

                case (int)SYSTEMINFOR.I56_Q1966_CPU_SOFT_FAN_CTRL:
                    re = "System";
                    break;

                case (int)SYSTEMINFOR.I125_JETCOOL_DUAL_BIOS:
                    re = "";
                    break;

                case (int)SYSTEMINFOR.I98_AUDIO:
                    re = "Realtek";
                    break;

                case (int)SYSTEMINFOR.I98_NIC:
                    re = "Realtek";
                    break;

                case (int)SYSTEMINFOR.I156_NAPOLI_EN:
                    // Tests bit 7 of the byte, so 0x80 or 0xC5 give "1" and anything below 0x80
                    // gives "". Convert.ToByte throws if the value is outside 0 to 255.
                    org = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    re = (org >> 7) == 1 ? "1" : "";
                    break;

                case (int)SYSTEMINFOR.I156_H81M_B150:
                    org = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Bit 6 is masked first, so the shift yields exactly 0 or 1. For example, 0x4F
                    // gives "1" and 0x8F gives "".
                    org &= 0x40;
                    re = (org >> 6) == 1 ? "1" : "";
                    break;


            }
            return re;
        }

        /// <summary>
        /// This enum and the two single-member enums after it supply the integer arguments that
        /// setVol passes to hw_setOutputGPIO before the reference-voltage writes.
        /// </summary>
        public enum GPIO_ID
        {
            LDN_GPIO33 = 9800000
        }
        public enum GPIO_OPERATE
        {
            Output = 9700000
        }
        public enum GPIO_VALUE
        {
            Low = 9600000
        }
        /// <summary>
        /// Only V5 has an explicit value. Each later member is one more than the one before it in
        /// declaration order, so V13 is V5 + 7 and V0, declared last, is the largest. Inserting or
        /// reordering members shifts every later value that getVol, setVol, getVolDefault and
        /// buildTable switch on.
        /// </summary>
        public enum VOLTAGE_TYPE
        {
            V5 = 9500000,
            V6,
            V7,
            V8,
            V9,
            V10,
            V11,
            V13,
            V14,
            V15,
            V16,
            V17,
            V18,
            V19,
            V20,
            V23,
            V24,
            V25,
            V26,
            V27,
            V28,
            V29,
            V52,
            V53,
            V1,
            V2,
            V12,
            V21,
            V22,
            V3,
            V38,
            V39,
            V40,
            V41,
            V42,
            V43,
            V44,
            V4,
            V0
        }
    }
}
