/*
 * Maps one board's voltage, ratio and fan controls between hardware register codes, cached
 * readings and positions in lookup lists that the UI steps through. The constructor opens the
 * config file, probes the voltage controller and calls buildTable for a range of SYSTEMINFOR
 * values in parallel, filling each vt value list together with its matching register-code list.
 * getVol goes from hardware to an index and a value divided by 100000, and setVol goes from an
 * index back to a register write. SystemInfor returns a label per item, and an empty label gates
 * most table builds, reads and writes. getVolDefault, IsWarningLevel and getWarningLevel turn
 * defaults and upper thresholds into positions in those same lists.
 */
using System;
using System.Threading.Tasks;
using System.Linq;
using System.Collections.Generic;
using CommandCenter.Class;

namespace CommandCenter.MB.B150
{
    /// <summary>
    /// This class inherits from class Mainboard.
    /// Purpose: For MS-7982 motherboard
    /// </summary>
    class MS7982_1 : Mainboard
    {
        /// <summary>
        /// In order to get the MSICTL.cfg file settings, GlobalReadINI is read_INI. 
        /// </summary>        
        #region Device Address Define

        enum DEVICE_SLAVE_ADDRESS
        {
            /// <summary>
            /// Each _SLV/_PORT pair is the bus address and port handed together to the read and
            /// write calls below. Several members share a value (VOL2_SLV and VOL3_SLV are both
            /// 0x20, and VOL1_SLV and REFVOL5_SLV are both 0x80), which C# enums allow. The code
            /// only ever casts these members to int, so the shared values cause no name lookups.
            /// </summary>
            CLOCK_GEN = 0xD2,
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
        };

        // define motherboard voltage thresholds
        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// Limits are in the same scale as the vt value lists, so Vol1_Upper 136000 shows as
            /// 1.36 once getVol divides by 100000. FSB_Upper and FSB_Lower are compared with vt.FSB
            /// entries instead. Only the FSB case reads a _Lower member; every other check uses the
            /// _Upper member alone.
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
        };
        #endregion
        /// <summary>
        /// Runs once per board object. Order matters here: read_INI and bSupportISL must be set
        /// before any getVol or setVol call, because both select their Vol1 and RefVol5 paths from
        /// them.
        /// </summary>
        public MS7982_1()
        {
            #region Read MSICTL.config
            // Builds the config path by appending a fixed relative path to the Windows directory
            // string. getVol reads the VOL/CPU and VOL/GPU keys from this file, and setVol writes
            // them.
            read_INI = new CommandCenter.Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            // Probes the controller at the VOL1 address and port. The result decides, in both
            // getVol and setVol, whether Vol1 and RefVol5 go through the controller's register
            // calls or through the BIOS, offset and config path.
            bSupportISL = isl95858.CheckSupport((int)(DEVICE_SLAVE_ADDRESS.VOL1_SLV), (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
            #endregion

            // Initial each voltage table.
            Parallel.For((int)SYSTEMINFOR.GPURatio, (int)SYSTEMINFOR.VolOffset6, i =>
            {
                // Class Class_LogMessage is used for recording debug messages to executing log.
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                // Parallel.For treats its second bound as exclusive, and the iterations may run on
                // several threads in any order. Each call adds to the vt lists that belong to its
                // own SYSTEMINFOR value.
                buildTable(i);
            });
            #region System Fan in motherboard
            //Unique Fan
            nSysFan1 = 192;
            // Fan 1 and fan 2 each get a value, a bank, a speed and a pair of defaults. Keep the
            // _1 and _2 sets in step when editing them.
            nSysFan2 = 196;

            nSysFan1_Bank = 1;
            nSysFan2_Bank = 3;
            nSysFan1_Speed = 1;
            nSysFan2_Speed = 17;
            nDefaultSysFan_1 = 0;
            nDefaultSysFan_2 = 18;
            nDefaultSysFanSpeed_1 = 54;
            nDefaultSysFanSpeed_2 = 56;
            #endregion
        }

        #region Main Fan function (matching to front page AUTO button)
        /// <summary>
        /// Delegates the front-page AUTO fan action entirely to the Super I/O service. The board
        /// adds no state of its own.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        /// <summary>
        /// Returns the service's own success flag unchanged, so callers see exactly what the
        /// service reports.
        /// </summary>
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }
        #endregion

        #region main voltage function get hardware value or software reading value. UI Display.
        /// <summary>
        /// Purpose: According to the voltage type to get current voltage value or position.
        /// Input: 
        ///        <para>int Vol -> voltage type</para>
        ///        <para>ref int pos1 -> voltage postion</para>
        ///        <para>bool bHWAction -> does read from hardware or not</para>
        /// Output: 
        ///        <para>Current voltage value or position</para></summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // fVol holds the result in list scale until the final division by 100000. In most
            // cases it is copied from the matching m_ cache field.
            float fVol = 0;

            byte ctlValue = 0;
            List<string> list = new List<string>();
            string biosData = "";
            bool bGetData = false;
            // pos1 is reset to 0 first. When bHWAction is false, or the item has an empty label,
            // the caller therefore gets index 0 together with the value cached in the m_ field by
            // the last hardware read.
            pos1 = 0;
            switch ((SYSTEMINFOR)Vol)
            {
                case SYSTEMINFOR.RingRatio:
                    {
                        // Reads only on request and only when the board labels Ring Ratio, which
                        // SystemInfor does only while the CPU mailbox is unlocked.
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.RingRatio) != "")
                        {
                            float multiplier;
                            multiplier = getRingsetMutilper(true);
                            // A multiplier of 0 or 83 is turned into -1 before the lookup; any
                            // other value is searched for as it is. IndexOf returns -1 when no
                            // entry matches.
                            var oldratio = !(multiplier != 0 && multiplier != 83) ? -1 : multiplier;
                            pos1 = vt.RingRatio.IndexOf(oldratio);
                        }
                        // This case returns a position instead of a voltage: fVol carries the
                        // index, so the return value is that index divided by 100000. Callers get
                        // the index itself through pos1.
                        fVol = pos1;
                        break;
                    }

                // CPURatio, GPURatio, FSB and MultiCore have no reading here, so they leave fVol
                // at 0 and pos1 at 0.
                case SYSTEMINFOR.CPURatio:
                    break;
                case SYSTEMINFOR.GPURatio:
                    break;
                case SYSTEMINFOR.FSB:
                    break;
                case SYSTEMINFOR.MultiCore:
                    break;

                #region VDDQ, vcore, IA, VCCSA
                // CPU core voltage (voltage values)
                case SYSTEMINFOR.Vol1:
                    {
                        // The Vol1 label is non-empty only when sMB contains "Z1", so on other
                        // boards this case just returns the cached m_Vol1.
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol1) != "")
                        {
                            // With the controller present, the register value is looked up by
                            // exact match. A value that is not on the table's 500 step grid gives
                            // pos1 = -1 while fVol still shows the raw value.
                            if (bSupportISL)
                            {
                                m_Vol1 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                            else
                            {
                                // if see the CPU threshold value on MSICTL.cfg, read it.
                                if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                                {
                                    // Queries the BIOS setting by its label text, trailing space
                                    // included. bGetData reports whether a value came back, and
                                    // only then is biosData parsed.
                                    biosData = Class_MSIBIOSDataService.GetBIOSC(ref list, "CPU Core Voltage ", "Overclocking", ref bGetData, "false", "", 1);
                                    if (bGetData)
                                    {
                                        try
                                        {
                                            // A parsed positive value is scaled by 100 into list
                                            // scale; for example, 1200 becomes 120000, which
                                            // getVol returns as 1.2. Zero or a negative value
                                            // falls back to getVCoreOffset.
                                            int _value = (int)Class_LogMessage.StringToInt(biosData);
                                            m_Vol1 = _value > 0 ? _value * 100 : getVCoreOffset();
                                        }
                                        catch (Exception ex)
                                        {
                                            // A parse failure takes the same fallback as a missing
                                            // or non-positive BIOS value, so m_Vol1 is always set
                                            // on this path.
                                            m_Vol1 = getVCoreOffset();
                                        }

                                    }
                                    else
                                        m_Vol1 = getVCoreOffset();
                                }
                                else
                                    m_Vol1 = getVCoreOffset();
                                // if got correct value from BIOS, it will use specific value instead of absolute one, mW 
                                pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                                // The line above picks the entry that GetVoltageDiscount ranks
                                // first against m_Vol1. If that entry is found, m_Vol1 is replaced
                                // by the exact list value, so the display matches a selectable
                                // step. If IndexOf gave -1, m_Vol1 keeps the unsnapped value.
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                        }
                        // Outside the hardware branch this is the value cached by the previous
                        // hardware read, or by buildRefVolTable2 for Vol6.
                        fVol = m_Vol1;
                    }
                    break;
                // VCCSA (voltage values)
                case SYSTEMINFOR.Vol2:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol2) != "")
                        {
                            // ByteRead's result is converted to a byte, so the register code lands
                            // in 0 to 255.
                            ctlValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                            // The VCCSA table holds code 128 but not code 0, and setVol sends code
                            // 128 as 0. A read of 0 is therefore folded back to 128, which is
                            // index 50 and the value 110000, shown as 1.1.
                            if (ctlValue == 0)
                                ctlValue = 0x80;

                            // Code lists and value lists are filled in the same order, so an index
                            // into Vol2ToSMBVal is also the index of that code's value in Vol2. A
                            // code missing from the list leaves pos1 at -1 and m_Vol2 unchanged.
                            pos1 = vt.Vol2ToSMBVal.IndexOf(ctlValue);
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                                m_Vol2 = vt.Vol2[pos1];
                        }
                        // Returns the value cached by this read or by an earlier one.
                        fVol = m_Vol2;
                    }
                    break;
                // VCCIO (voltage values)
                case SYSTEMINFOR.Vol3:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol3) != "")
                        {
                            ctlValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                            // The VCCIO table's low segment ends at code 129 and its high segment
                            // starts at 0, so 128 is not a listed code. A read of 128 is treated
                            // as 0, which is index 35 and the value 95000.
                            if (ctlValue == 128)
                                ctlValue = 0x0;

                            pos1 = vt.Vol3ToSMBVal.IndexOf(ctlValue);
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                                m_Vol3 = vt.Vol3[pos1];
                        }
                        fVol = m_Vol3;
                    }
                    break;
                // VPP_AB(CPU_SA_SENSE) (voltage values)
                case SYSTEMINFOR.Vol4:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol4) != "")
                        {
                            ctlValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                            // Same folding as VCCIO: 128 becomes 0, which in buildVolTable4's
                            // layout is index 40 and the value 100000.
                            if (ctlValue == 128)
                                ctlValue = 0x0;

                            pos1 = vt.Vol4ToSMBVal.IndexOf(ctlValue);
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                                m_Vol4 = vt.Vol4[pos1];
                        }
                        fVol = m_Vol4;
                    }
                    break;
                // VPP_CD(CPU_IO_SENSE) (voltage values)
                case SYSTEMINFOR.Vol5:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol5) != "")
                        {
                            ctlValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                            // 128 becomes 0, which in buildVolTable5's layout is index 60 and the
                            // value 120000.
                            if (ctlValue == 128)
                                ctlValue = 0x0;

                            pos1 = vt.Vol5ToSMBVal.IndexOf(ctlValue);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                m_Vol5 = vt.Vol5[pos1];
                        }
                        fVol = m_Vol5;
                    }
                    break;
                // VDDQ(CPUVCCIO_SENSE) (voltage values)
                case SYSTEMINFOR.Vol6:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol6) != "")
                        {
                            ctlValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                            // Like Vol2, this table lists 128 but not 0, so a read of 0 becomes
                            // 128. That is index 60 and the value 120000, the same default
                            // getVolDefault picks.
                            if (ctlValue == 0)
                                ctlValue = 0x80;

                            pos1 = vt.Vol6ToSMBVal.IndexOf(ctlValue);
                            if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                                m_Vol6 = vt.Vol6[pos1];
                        }
                        fVol = m_Vol6;
                    }
                    break;

                // VREF_CA (voltage values)
                case SYSTEMINFOR.RefVol1:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol1) != "")
                        {
                            ctlValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            // Example: a read of 5 is index 126 + 5 = 131 in buildRefVolTable's
                            // layout, which is 255000 and returns 2.55. A read of 128 is folded to
                            // 0, which is index 126 and the value 250000.
                            if (ctlValue == 128)
                                ctlValue = 0x0;

                            pos1 = vt.DDRRefToSMBVal.IndexOf(ctlValue);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                        fVol = m_RefVol1;
                    }
                    break;
                // VREFDQ_A (voltage values)
                case SYSTEMINFOR.RefVol2:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol2) != "")
                        {
                            ctlValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                            // 0 becomes 128 because buildRefVolTable2 lists 128 as its first high
                            // code and has no code 0.
                            if (ctlValue == 0)
                                ctlValue = 0x80;

                            // RefVol2 and RefVol3 both read through DDRRef2ToSMBVal and DDRRef2,
                            // so their indexes depend on the Vol6 reading taken when that table
                            // was built. Codes 254 and 255 are both stored as 254, and IndexOf
                            // returns the first of them.
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(ctlValue);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol2 = vt.DDRRef2[pos1];
                        }
                        fVol = m_RefVol2;
                    }
                    break;
                // VREFDQ_B (voltage values)
                case SYSTEMINFOR.RefVol3:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol3) != "")
                        {
                            ctlValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                            if (ctlValue == 0)
                                ctlValue = 0x80;

                            // Same lookup list as RefVol2, read from REFVOL3's own address and
                            // port. The result is stored in m_RefVol3.
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(ctlValue);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol3 = vt.DDRRef2[pos1];
                        }
                        fVol = m_RefVol3;
                    }
                    break;
                // VREF_CS (voltage values)
                case SYSTEMINFOR.RefVol4:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol4) != "")
                        {
                            ctlValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                            // 128 becomes 0, which in buildRefVolTable4's layout is index 40 and
                            // the value 100000.
                            if (ctlValue == 128)
                                ctlValue = 0x0;

                            pos1 = vt.DDRRef4ToSMBVal.IndexOf(ctlValue);
                            if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                                m_RefVol4 = vt.DDRRef4[pos1];
                        }
                        fVol = m_RefVol4;
                    }
                    break;
                // VGT (voltage values)
                case SYSTEMINFOR.RefVol5:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol5) != "")
                        {
                            // GT voltage follows the same two paths as Vol1, chosen by the same
                            // probe result. Its label is also empty unless sMB contains "Z1".
                            if (bSupportISL)
                            {
                                m_RefVol5 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                                // Exact match against the -1 and 500 step table built by
                                // buildRefVolTable5. An off-grid controller value gives pos1 = -1.
                                pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                            }
                            else
                            {
                                // The VOL/GPU key is written as "on" by setVol after a software GT
                                // write. From then on the BIOS is skipped and getGTOffset is used
                                // instead.
                                if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                                {
                                    biosData = Class_MSIBIOSDataService.GetBIOSC(ref list, "CPU GT Voltage ", "Overclocking", ref bGetData, "false", "", 1);
                                    if (bGetData)
                                    {
                                        try
                                        {
                                            int _value = (int)Class_LogMessage.StringToInt(biosData);
                                            // Same scaling as the CPU core path: a positive parsed
                                            // value times 100, otherwise getGTOffset.
                                            m_RefVol5 = _value > 0 ? _value * 100 : getGTOffset();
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
                                // Snaps the value to the DDRRef5 entry that GetVoltageDiscount
                                // ranks first. The check on the next line replaces m_RefVol5 only
                                // when that entry's index is in range.
                                pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                                if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                    m_RefVol5 = vt.DDRRef5[pos1];
                            }
                        }
                        fVol = m_RefVol5;
                    }
                    break;
                // VCCRING(XTAL) (voltage values)
                case SYSTEMINFOR.RefVol6:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol6) != "")
                        {
                            ctlValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                            // 128 becomes 0, which in buildRefVolTable6's layout is index 40 and
                            // the value 100000.
                            if (ctlValue == 128)
                                ctlValue = 0x0;

                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(ctlValue);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                                m_RefVol6 = vt.DDRRef6[pos1];
                        }
                        fVol = m_RefVol6;
                    }
                    break;
                // V_PCH_CORE(V1P05PCH_CORE) (voltage values)
                case SYSTEMINFOR.RefVol7:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol7) != "")
                        {
                            ctlValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                            // 128 becomes 0, which in buildRefVolTable7's layout is index 40 and
                            // the value 100000.
                            if (ctlValue == 128)
                                ctlValue = 0x0;

                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(ctlValue);
                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                                m_RefVol7 = vt.DDRRef7[pos1];
                        }
                        fVol = m_RefVol7;
                    }
                    break;
                //VREF_1.8V(VCCST_PLL) (voltage values)
                case SYSTEMINFOR.RefVol8:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol8) != "")
                        {
                            ctlValue = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                            // 128 becomes 0, which in buildRefVolTable8's layout is index 40 and
                            // the value 100000.
                            if (ctlValue == 128)
                                ctlValue = 0x0;

                            pos1 = vt.DDRRef8ToSMBVal.IndexOf(ctlValue);
                            if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                                m_RefVol8 = vt.DDRRef8[pos1];
                        }
                        fVol = m_RefVol8;
                    }
                    break;
                #endregion
                #region offset
                // Voltage offset - Vdimm and VCCIO (voltage differrences)
                case SYSTEMINFOR.VolOffset1:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset1) != "")
                        {
                            // getVolOffset is called with 0, 2, 1, 3, 4 and 5 for VolOffset1 to
                            // VolOffset6. setVol passes the same numbers to setVolOffset, so both
                            // switches must change together.
                            m_VolOffset1 = getVolOffset(0);
                            // The offset is cast to int and matched exactly. The offset tables
                            // hold multiples of 100 from 0 to 99000, so any other value gives pos1
                            // = -1.
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }
                        fVol = m_VolOffset1;
                    }
                    break;
                // Voltage offset - Vcore and VCCIO (voltage differrences)
                case SYSTEMINFOR.VolOffset2:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset2) != "")
                        {
                            // VolOffset2 uses argument 2, not 1, matching setVol.
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                        fVol = m_VolOffset2;
                    }
                    break;
                // Voltage offset - Vcore and VCCSA (voltage differrences)
                case SYSTEMINFOR.VolOffset3:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset3) != "")
                        {
                            // VolOffset3 uses argument 1, matching setVol.
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                        fVol = m_VolOffset3;
                    }
                    break;
                // Voltage offset - Vdimm and VCCSA (voltage differrences)
                case SYSTEMINFOR.VolOffset4:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset4) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                        fVol = m_VolOffset4;
                    }
                    break;
                // Voltage offset - Vgt and Vddq (voltage differrences)
                case SYSTEMINFOR.VolOffset5:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset5) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                        fVol = m_VolOffset5;
                    }
                    break;
                // Voltage offset - Vddq and Vpll (voltage differrences)
                case SYSTEMINFOR.VolOffset6:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.VolOffset6) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                        fVol = m_VolOffset6;
                    }
                    break;
                #endregion
                #region SuperIO voltage
                // GT voltage
                case SYSTEMINFOR.SuperIO_1:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.SuperIO_1) != "")
                        {
                            // Read once with no retry, unlike the other Super I/O cases below.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                        }
                        fVol = m_HWVol1 * 100;
                    }
                    break;
                // DRAM voltage
                case SYSTEMINFOR.SuperIO_2:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.SuperIO_2) != "")
                        {
                            int _i = 0;
                            // Reads repeatedly while the result is zero or negative, at most seven
                            // times: the read at _i = 6 is followed by the break. After that the
                            // last reading is kept, even if it is not positive.
                            do
                            {
                                // This channel's reading is doubled before it is cached.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                                if (_i > 5)
                                {
                                    break;
                                }

                                _i++;
                            }
                            while (m_HWVol2 <= 0);
                        }
                        // Multiplying by 100 and then dividing by 100000 at the end means the
                        // returned value is the reading divided by 1000. For example, a reading of
                        // 1200 returns 1.2.
                        fVol = m_HWVol2 * 100;
                    }
                    break;
                // CPU IO voltage
                case SYSTEMINFOR.SuperIO_3:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.SuperIO_3) != "")
                        {
                            int _i = 0;
                            do
                            {
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                if (_i > 5)
                                {
                                    break;
                                }

                                _i++;
                            }
                            while (m_HWVol3 <= 0);
                        }
                        fVol = m_HWVol3 * 100;
                    }
                    break;
                // CPU SA voltage
                case SYSTEMINFOR.SuperIO_4:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.SuperIO_4) != "")
                        {
                            int _i = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                                if (_i > 5)
                                {
                                    break;
                                }

                                _i++;
                            }
                            while (m_HWVol4 <= 0);
                        }
                        fVol = m_HWVol4 * 100;
                    }
                    break;
                case SYSTEMINFOR.SuperIO_5:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.SuperIO_5) != "")
                        {
                            int _i = 0;
                            do
                            {
                                // Doubled like the DRAM reading, and cached in m_HWVol5.
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(128) * 2;

                                if (_i > 5)
                                {
                                    break;
                                }

                                _i++;
                            }
                            while (m_HWVol5 <= 0);
                        }
                        fVol = m_HWVol5 * 100;
                    }
                    break;

                case SYSTEMINFOR.SuperIO_6:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.SuperIO_6) != "")
                        {
                            int _i = 0;
                            do
                            {
                                // Same channel argument as SuperIO_3, cached separately in
                                // m_HWVol6 with its own retry count.
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                if (_i > 5)
                                {
                                    break;
                                }

                                _i++;
                            }
                            while (m_HWVol6 <= 0);
                        }
                        fVol = m_HWVol6 * 100;
                    }
                    break;
                case SYSTEMINFOR.SuperIO_7:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.SuperIO_7) != "")
                        {
                            int _i = 0;
                            do
                            {
                                // Same channel argument again, cached in m_HWVol7.
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);

                                if (_i > 5)
                                {
                                    break;
                                }

                                _i++;
                            }
                            while (m_HWVol7 <= 0);
                        }
                        fVol = m_HWVol7 * 100;
                    }
                    break;

                    #endregion


            }

            // Every case, the ring ratio index included, leaves its result in list scale. Dividing
            // by 100000 turns 120000 into 1.2.
            float vol = fVol / 100000;
            return vol;
        }
        #endregion

        #region main voltage function get software default value. UI Display.
        /// <summary>
        /// 
        /// Purpose: According to the voltage type to get current voltage value or position.
        /// Input: 
        ///        <para>int Vol -> voltage type</para>       
        ///        <para>bool bHWAction -> does read from hardware or not</para>
        /// Output: 
        ///        <para>Current voltage position</para></summary>
        public override double getVolDefault(int Vol)
        {
            // -1 is returned for any item without a case below, such as FSB and MultiCore, so
            // callers must treat -1 as "no default position".
            double pos = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RingRatio:
                    float iVol = 0;
                    iVol = getDefaultRingMutilper();
                    // The same 0 and 83 values that getVol maps to -1 give position 0 here. Any
                    // other value is cast to int and looked up, and IndexOf may still return -1.
                    if ((int)iVol == 0 || (int)iVol == 83)
                    {
                        pos = 0;
                    }
                    else
                    {
                        pos = Convert.ToDouble(vt.RingRatio.IndexOf((int)iVol));
                    }
                    break;
                case (int)SYSTEMINFOR.CPURatio:
                    int nMaxRatio = 0;
                    int nMinRatio = 0;
                    // The default CPU ratio is the position of the maximum non-turbo ratio in the
                    // Multiplier table. nMinRatio is fetched but not used for the result.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref nMaxRatio, ref nMinRatio);
                    pos = vt.Multiplier.IndexOf(nMaxRatio);
                    break;
                case (int)SYSTEMINFOR.GPURatio:
                    // SystemInfor returns "1" for Multilper, so this branch runs whenever the case
                    // is reached. It reads a fixed memory address and looks the value up in the
                    // GPU ratio table, giving -1 if it is absent.
                    if (SystemInfor((int)SYSTEMINFOR.Multilper) != "")
                    {
                        int pciRegid4507_0 = 0;
                        pciRegid4507_0 = Class_PELRAVELCommService.readMemory(0xFED15998);
                        pos = Convert.ToDouble(vt.GPURatio.IndexOf(pciRegid4507_0));
                    }
                    break;

                case (int)SYSTEMINFOR.FSB:
                    break;
                case (int)SYSTEMINFOR.MultiCore:
                    break;

                case (int)SYSTEMINFOR.Vol1:
                    long val1 = 120000;
                    // buildVolTable1 puts -1 at index 0, so with that table val1 becomes -1 and
                    // the default resolves to index 0. The 120000 value is used only if the first
                    // entry is not negative.
                    if (vt.Vol1[0] < 0)
                        val1 = -1;
                    pos = vt.Vol1.IndexOf(val1);
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    // Code 128 is index 50 in buildVolTable2's layout, which is 110000.
                    pos = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    // Code 0 is index 35 in buildVolTable3's layout, which is 95000.
                    pos = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    pos = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    pos = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    // Code 128 is index 60 in buildVolTable6's layout, which is 120000.
                    pos = vt.Vol6ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.RefVol1:
                    // Code 0 is index 126 in buildRefVolTable's layout, which is 250000.
                    pos = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.RefVol2:
                case (int)SYSTEMINFOR.RefVol3:
                    // Code 128 starts buildRefVolTable2's high segment, so the default is the
                    // entry that equals half the Vol6 value read at build time. For example, it is
                    // 60000 when Vol6 was 120000.
                    pos = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.RefVol4:
                    pos = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.RefVol5:
                    // Same rule as Vol1: buildRefVolTable5 puts -1 first, so the default becomes
                    // index 0.
                    long val5 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        val5 = -1;
                    pos = vt.DDRRef5.IndexOf(val5);
                    break;
                case (int)SYSTEMINFOR.RefVol6:
                    pos = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.RefVol7:
                    pos = vt.DDRRef7ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.RefVol8:
                    pos = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                case (int)SYSTEMINFOR.VolOffset2:
                case (int)SYSTEMINFOR.VolOffset3:
                case (int)SYSTEMINFOR.VolOffset4:
                case (int)SYSTEMINFOR.VolOffset5:
                case (int)SYSTEMINFOR.VolOffset6:
                    // All six offsets take their default from VolOffset2. Since every offset table
                    // starts with 0, the default is index 0, provided VolOffset2 was built.
                    pos = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return pos;
        }
        #endregion

        #region main voltage function decide if over threshold value or not. UI Display.
        /// <summary>
        /// Purpose: Decide if over threshold value or not. UI Display.
        /// Input: 
        ///        <para>int pos -> position</para>      
        ///        <para>bool Vtype -> voltage type</para>
        /// Output: 
        ///        <para>Returns True or False</para></summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            // Checks only the upper limit for voltages and both limits for FSB. pos indexes the
            // list directly, so an index outside the list throws ArgumentOutOfRangeException.
            bool bRes = false;

            switch (Vtype)
            {
                // Judge if FSB is over the threshold, mW.
                case (int)SYSTEMINFOR.FSB:
                    // The FSB limits are compared with the FSB table's own entries, whose scale
                    // comes from CPU.BuildFSBTable.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        bRes = true;
                    break;
                // Judge if DDR VDD is over the threshold, mW.
                case (int)SYSTEMINFOR.Vol1:
                    // Example: index 153 in buildVolTable1's layout is 60000 + 500 × 152 = 136000,
                    // which meets Vol1_Upper, so index 153 and above warn.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bRes = true;
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    // Vol2 reaches 121000 at code 139, which is index 50 + 11 = 61. From that
                    // index up the result is true.
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bRes = true;
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bRes = true;
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bRes = true;
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bRes = true;
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bRes = true;
                    break;
                case (int)SYSTEMINFOR.RefVol1:
                    // In buildRefVolTable's layout 281000 is code 31, index 157.
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bRes = true;
                    break;
                case (int)SYSTEMINFOR.RefVol2:
                case (int)SYSTEMINFOR.RefVol3:
                    // RefVol2 and RefVol3 share DDRRef2 and the RefVol2_Upper limit, matching the
                    // shared lookups in getVol.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bRes = true;
                    break;
                case (int)SYSTEMINFOR.RefVol4:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bRes = true;
                    break;
                case (int)SYSTEMINFOR.RefVol5:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bRes = true;
                    break;
                case (int)SYSTEMINFOR.RefVol6:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bRes = true;
                    break;
                case (int)SYSTEMINFOR.RefVol7:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bRes = true;
                    break;
                case (int)SYSTEMINFOR.RefVol8:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bRes = true;
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                case (int)SYSTEMINFOR.VolOffset2:
                    // VolOffset1 and VolOffset2 are both judged on the VolOffset2 list against
                    // VolOffset1_Upper (5000), which is entry 50 of a 0, 100, 200 ... list.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        bRes = true;
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    // 10000 is entry 100 in buildVolOffsetTable3's layout.
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bRes = true;
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                case (int)SYSTEMINFOR.VolOffset5:
                case (int)SYSTEMINFOR.VolOffset6:
                    // VolOffset4 to VolOffset6 share the VolOffset4 list and the 20000 limit,
                    // which is entry 200.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bRes = true;
                    break;

            }
            return bRes;
        }

        #endregion

        #region main voltage function get software Max/Min Index.
        /// <summary>
        /// Purpose: Get software Max/Min Index.
        /// Input: 
        ///        <para>int Vtype -> voltage type</para>  
        ///        <para>ref int minIndex -> Min Index.</para> 
        ///        <para>ref int maxIndex -> Max Index.</para> 
        /// Output: 
        ///        <para>None</para></summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // Each case has its own local, and the locals do not carry values between calls. Every
            // case sets both ref outputs except types with no case, which leave the caller's
            // values untouched.
            string strPosIndex;
            int nPosIndex;
            int nPosIndex2;
            int nPosIndex3;
            int nPosIndex4;
            int nPosIndex5;
            int nPosIndex6;
            int nPosIndex7;
            int nPosIndex8;
            int nPosIndex9;
            int nPosIndex10;
            int nPosIndex11;
            int nPosIndex12;
            int nPosIndex13;
            int nPosIndex14;
            int nPosIndex15;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    // Uses exact matches of the FSB limits. A missing lower limit falls back to
                    // the first index, and a missing upper limit falls back to the last index.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    // Picks the Vol1 entry that GetVoltageDiscount ranks first against the upper
                    // limit. OrderBy then First needs a non-empty list: Enumerable.First throws
                    // InvalidOperationException on an empty sequence, which happens for any type
                    // whose table buildTable skipped.
                    strPosIndex = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    // The chosen entry goes through a string and a double back to an int, so the
                    // IndexOf below searches for that integer value.
                    nPosIndex = (int)Convert.ToDouble(strPosIndex);
                    if (vt.Vol1.IndexOf(nPosIndex) > -1)
                        maxIndex = vt.Vol1.IndexOf(nPosIndex);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    int val2 = (int)VOLTAGE_THRESHOLD.Vol2_Upper;

                    // Same pattern without the string round trip. If the chosen value cannot be
                    // found, the range collapses to maxIndex 0.
                    nPosIndex2 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount(val2, p)).First();
                    if (vt.Vol2.IndexOf(nPosIndex2) > -1)
                        maxIndex = vt.Vol2.IndexOf(nPosIndex2);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    int val3 = (int)VOLTAGE_THRESHOLD.Vol3_Upper;

                    nPosIndex3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(val3, p)).First();
                    if (vt.Vol3.IndexOf(nPosIndex3) > -1)
                        maxIndex = vt.Vol3.IndexOf(nPosIndex3);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    int val4 = (int)VOLTAGE_THRESHOLD.Vol4_Upper;
                    nPosIndex4 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount(val4, p)).First();
                    if (vt.Vol4.IndexOf(nPosIndex4) > -1)
                        maxIndex = vt.Vol4.IndexOf(nPosIndex4);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    int val5 = (int)VOLTAGE_THRESHOLD.Vol5_Upper;
                    nPosIndex5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(val5, p)).First();
                    if (vt.Vol5.IndexOf(nPosIndex5) > -1)
                        maxIndex = vt.Vol5.IndexOf(nPosIndex5);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    int val6 = (int)VOLTAGE_THRESHOLD.Vol6_Upper;
                    nPosIndex6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(val6, p)).First();
                    if (vt.Vol6.IndexOf(nPosIndex6) > -1)
                        maxIndex = vt.Vol6.IndexOf(nPosIndex6);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.RefVol1:
                    // RefVol1 uses RefVol_Upper (281000). As in every voltage case, minIndex is
                    // fixed at 0 rather than taken from a lower limit.
                    nPosIndex7 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(nPosIndex7) > -1)
                        maxIndex = vt.DDRRef.IndexOf(nPosIndex7);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.RefVol2:
                case (int)SYSTEMINFOR.RefVol3:
                    nPosIndex8 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount(((int)VOLTAGE_THRESHOLD.RefVol2_Upper), p)).First();
                    if (vt.DDRRef2.IndexOf(nPosIndex8) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(nPosIndex8);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.RefVol4:
                    int val9 = (int)VOLTAGE_THRESHOLD.RefVol4_Upper;
                    nPosIndex9 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount(val9, p)).First();
                    if (vt.DDRRef4.IndexOf(nPosIndex9) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(nPosIndex9);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.RefVol5:
                    int val10 = (int)VOLTAGE_THRESHOLD.RefVol5_Upper;
                    nPosIndex10 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(val10, p)).First();
                    if (vt.DDRRef5.IndexOf(nPosIndex10) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(nPosIndex10);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.RefVol6:
                    int val11 = (int)VOLTAGE_THRESHOLD.RefVol6_Upper;
                    nPosIndex11 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount(val11, p)).First();
                    if (vt.DDRRef6.IndexOf(nPosIndex11) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(nPosIndex11);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.RefVol7:
                    int val12 = (int)VOLTAGE_THRESHOLD.RefVol7_Upper;
                    nPosIndex12 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount(val12, p)).First();
                    if (vt.DDRRef7.IndexOf(nPosIndex12) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(nPosIndex12);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.RefVol8:
                    int val13 = (int)VOLTAGE_THRESHOLD.RefVol8_Upper;
                    nPosIndex13 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount(val13, p)).First();
                    if (vt.DDRRef8.IndexOf(nPosIndex13) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(nPosIndex13);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                case (int)SYSTEMINFOR.VolOffset2:
                    // For the offset types a missing match falls back to the last index instead of
                    // 0, so the range spans the whole list.
                    nPosIndex14 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(nPosIndex14) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(nPosIndex14);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VolOffset3:
                    nPosIndex14 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(nPosIndex14) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(nPosIndex14);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;

                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.VolOffset4:
                case (int)SYSTEMINFOR.VolOffset5:
                case (int)SYSTEMINFOR.VolOffset6:
                    nPosIndex15 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(nPosIndex15) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(nPosIndex15);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;

                    minIndex = 0;
                    break;
            }
        }
        #endregion

        #region build each type voltage table
        /// <summary>
        /// Build CPU core voltage table
        /// </summary>         
        #region Build CPU core (voltage values)
        private void buildVolTable1()
        {
            // Fills Vol1 with a leading -1 and then values from cStart to cEnd in steps of 500:
            // 60000, 60500, ... 155000. That is 191 values plus the -1, or 192 entries, and 120000
            // sits at index 121.
            long cStart = 60000;
            long cEnd = 155000;
            long hStart = 0;
            int i = 0;

            // The -1 at index 0 is the entry getVolDefault detects through vt.Vol1[0] < 0 and uses
            // as the default.
            vt.Vol1.Add(-1);
            do
            {
                // The loop stops only when hStart lands exactly on cEnd, so (cEnd - cStart) must
                // stay a multiple of 500.
                hStart = cStart + 500 * i;
                vt.Vol1.Add(hStart);
                ++i;
            }
            while (hStart != cEnd);
        }
        #endregion

        #region Build VCCSA (voltage values)
        /// <summary>
        /// Builds 141 matching entries in Vol2ToSMBVal and Vol2. Codes 50 down to 1 give 60000 to
        /// 109000, and codes 128 to 218 give 110000 to 200000, both in steps of 1000.
        /// </summary>
        private void buildVolTable2()
        {
            int highStep = 50;
            for (; highStep >= 1; --highStep)
            {
                vt.Vol2ToSMBVal.Add(highStep);
                // Worked example: code 1 gives (1 - 50) × 49000 / -49 = 49000, so 60000 + 49000 =
                // 109000. The product divides exactly, so there is no integer rounding.
                vt.Vol2.Add(60000 + Math.Abs((highStep - 50) * (49000) / -49));
            }

            highStep = 128;
            for (; highStep <= 218; ++highStep)
            {
                vt.Vol2ToSMBVal.Add(highStep);
                // Code 128 gives 110000 and code 218 gives 110000 + 90 × 1000 = 200000. Math.Abs
                // turns the negative quotient positive.
                vt.Vol2.Add(110000 + Math.Abs((highStep - 128) * (-90000) / 90));
            }
        }
        #endregion

        #region Build VCCIO (voltage values)
        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000 (35 entries). Codes 0 to 105 then give 95000
        /// to 200000 (106 entries), so code 0 sits at index 35.
        /// </summary>
        private void buildVolTable3()
        {
            int highStep = 163;
            for (; highStep >= 129; --highStep)
            {
                vt.Vol3ToSMBVal.Add(highStep);
                // Code 162 gives (162 - 163) × 34000 / -34 = 1000, so 61000. Each lower code adds
                // 1000.
                vt.Vol3.Add(60000 + Math.Abs((highStep - 163) * (34000) / -34));
            }

            highStep = 0;
            for (; highStep <= 105; ++highStep)
            {
                vt.Vol3ToSMBVal.Add(highStep);
                vt.Vol3.Add(95000 + Math.Abs((highStep - 0) * (105000) / 105));
            }
        }
        #endregion

        #region Build VPP_AB(CPU_SA_SENSE) (voltage values)
        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000 (40 entries). Codes 0 to 100 then give 100000
        /// to 200000, so code 0 is index 40.
        /// </summary>
        private void buildVolTable4()
        {
            int highStep = 168;
            for (; highStep >= 129; --highStep)
            {
                vt.Vol4ToSMBVal.Add(highStep);
                vt.Vol4.Add(60000 + Math.Abs((highStep - 168) * (39000) / -39));
            }

            highStep = 0;
            for (; highStep <= 100; ++highStep)
            {
                vt.Vol4ToSMBVal.Add(highStep);
                vt.Vol4.Add(100000 + Math.Abs((highStep - 0) * (100000) / 100));
            }

        }
        #endregion

        #region Build VPP_CD(CPU_IO_SENSE) (voltage values)
        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000 (60 entries). Codes 0 to 80 then give 120000
        /// to 200000, so code 0 is index 60.
        /// </summary>
        private void buildVolTable5()
        {
            int highStep = 188;
            for (; highStep >= 129; --highStep)
            {
                vt.Vol5ToSMBVal.Add(highStep);
                vt.Vol5.Add(60000 + Math.Abs((highStep - 188) * (59000) / -59));
            }

            highStep = 0;
            for (; highStep <= 80; ++highStep)
            {
                vt.Vol5ToSMBVal.Add(highStep);
                vt.Vol5.Add(120000 + Math.Abs((highStep - 0) * (80000) / 80));
            }

        }
        #endregion

        #region Build VDDQ(CPUVCCIO_SENSE) (voltage values)
        /// <summary>
        /// Codes 60 down to 1 give 60000 to 119000 (60 entries). Codes 128 to 168 then give 120000
        /// to 160000, so code 128 is index 60. buildRefVolTable2 reads through this table.
        /// </summary>
        private void buildVolTable6()
        {
            int highStep = 60;
            for (; highStep >= 1; --highStep)
            {
                vt.Vol6ToSMBVal.Add(highStep);
                vt.Vol6.Add(60000 + Math.Abs((highStep - 60) * (59000) / -59));
            }

            highStep = 128;
            for (; highStep <= 168; ++highStep)
            {
                vt.Vol6ToSMBVal.Add(highStep);
                vt.Vol6.Add(120000 + Math.Abs((highStep - 128) * (40000) / 40));
            }
        }
        #endregion

        #region Build VREF_CA (voltage values)
        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000 (126 entries). Codes 0 to 127 then give
        /// 250000 to 377000, so code 0 is index 126.
        /// </summary>
        private void buildRefVolTable()
        {
            int highStep = 254;
            for (; highStep >= 129; --highStep)
            {
                vt.DDRRefToSMBVal.Add(highStep);
                vt.DDRRef.Add(124000 + Math.Abs((highStep - 254) * (125000) / -125));
            }

            highStep = 0;
            for (; highStep <= 127; ++highStep)
            {
                vt.DDRRefToSMBVal.Add(highStep);
                vt.DDRRef.Add(250000 + Math.Abs((highStep - 0) * (127000) / 127));
            }
        }
        #endregion

        #region Build VREFDQ_A (voltage values)
        /// <summary>
        /// Builds the VREFDQ list around half of the live Vol6 value, read with getVol. This means
        /// the build needs vt.Vol6 filled first, and it also refreshes the m_Vol6 cache. Values
        /// below the half run in 500 steps down to 12000; values from the half run up to 123500.
        /// </summary>
        private void buildRefVolTable2()
        {
            //  base Vol6/2
            int nPosIndex = 0;
            // Reads Vol6 from hardware; only the returned index is used.
            getVol((int)SYSTEMINFOR.Vol6, ref nPosIndex, true);
            // Example: index 60 holds 120000, so basevalue is 60000. If Vol6's code was not found
            // (index -1), 60000 is used.
            long basevalue = nPosIndex >= 0 ? vt.Vol6[nPosIndex] / 2 : 60000;
            long lowstep_min = 1;
            long step = 500;
            long halfindex = 128;

            // The low segment ends one step below the base, and the high segment starts exactly at
            // it, so no value appears twice.
            long lowstep_max = basevalue - step;
            long highstep_min = basevalue;

            // Clearing both lists first makes a repeat call replace the table instead of appending
            // a second copy.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // Number of 500 steps from 12000 up to lowstep_max, plus one. For basevalue 60000 it
            // is (59500 - 12000) / 500 + 1 = 96. For basevalue 67500 it is 111.
            int _i = (int)(((lowstep_max - 12000) / step) + 1);
            for (int lowStep = _i; lowStep >= lowstep_min; --lowStep)
            {
                // Codes run from _i down to 1. Any code above 127 is stored as 127, which only
                // happens when basevalue exceeds 75500, that is Vol6 above 151000.
                vt.DDRRef2ToSMBVal.Add(lowStep > 127 ? 127 : lowStep);
                // Gives 12000 + 500 × (_i - lowStep). For _i = 96, code 96 gives 12000 and code 1
                // gives 59500. The division is exact because basevalue is a multiple of 500.
                vt.DDRRef2.Add(12000 + Math.Abs((lowStep - _i) * (lowstep_max - 12000) / (lowstep_min - _i)));
            }

            // Last code of the high segment, from 128 plus the steps between basevalue and 123500.
            // For basevalue 60000 it is 127 + 128 = 255; for 67500 it is 112 + 128 = 240.
            int _j = (int)((123500 - highstep_min) / step) + (int)halfindex;
            for (int highStep = (int)halfindex; highStep <= _j; ++highStep)
            {
                // Codes above 254 are stored as 254. With _j = 255 the last two entries both carry
                // code 254, and IndexOf in getVol finds the 123000 entry first.
                vt.DDRRef2ToSMBVal.Add(highStep > 254 ? 254 : highStep);
                // Gives highstep_min + 500 × (highStep - 128), from basevalue at code 128 up to
                // 123500 at _j. This assumes _j is greater than 128; if it equals 128 the division
                // is by zero.
                vt.DDRRef2.Add(highstep_min + Math.Abs((highStep - halfindex) * (123500 - highstep_min) / (_j - halfindex)));
            }
        }
        #endregion

        #region Build VREFDQ_B (voltage values)
        /// <summary>
        /// Fixed version of the VREFDQ layout in DDRRef3: codes 96 down to 1 give 12000 to 59500,
        /// and codes 128 to 255 give 60000 to 123500, both in steps of 500. This equals
        /// buildRefVolTable2's result when Vol6 is 120000, apart from the clamp of code 255.
        /// </summary>
        private void buildRefVolTable3()
        {
            int highStep = 96;
            for (; highStep >= 1; --highStep)
            {
                vt.DDRRef3ToSMBVal.Add(highStep);
                vt.DDRRef3.Add(12000 + Math.Abs((highStep - 96) * (47500) / -95));
            }

            highStep = 128;
            for (; highStep <= 255; ++highStep)
            {
                vt.DDRRef3ToSMBVal.Add(highStep);
                vt.DDRRef3.Add(60000 + Math.Abs((highStep - 128) * (63500) / 127));
            }
        }
        #endregion

        #region Build VREF_CS (voltage values)
        /// <summary>
        /// Same layout as buildVolTable4: codes 168 to 129 give 60000 to 99000, and codes 0 to 100
        /// give 100000 to 200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            int highStep = 168;
            for (; highStep >= 129; --highStep)
            {
                vt.DDRRef4ToSMBVal.Add(highStep);
                vt.DDRRef4.Add(60000 + Math.Abs((highStep - 168) * (39000) / -39));
            }

            highStep = 0;
            for (; highStep <= 100; ++highStep)
            {
                vt.DDRRef4ToSMBVal.Add(highStep);
                vt.DDRRef4.Add(100000 + Math.Abs((highStep - 0) * (100000) / 100));
            }
        }
        #endregion

        #region Build VGT (voltage values)
        /// <summary>
        /// Same -1-then-500-step list as buildVolTable1, kept in DDRRef5. getVolDefault relies on
        /// the leading -1.
        /// </summary>
        private void buildRefVolTable5()
        {
            long cStart = 60000;
            long cEnd = 155000;
            long hStart = 0;
            int i = 0;

            vt.DDRRef5.Add(-1);
            do
            {
                hStart = cStart + 500 * i;
                vt.DDRRef5.Add(hStart);
                ++i;
            }
            while (hStart != cEnd);
        }
        #endregion

        #region Build VCCRING(XTAL) (voltage values)
        /// <summary>
        /// Same 168 to 129 and 0 to 100 layout as buildVolTable4, in the DDRRef6 lists.
        /// </summary>
        private void buildRefVolTable6()
        {
            int highStep = 168;
            for (; highStep >= 129; --highStep)
            {
                vt.DDRRef6ToSMBVal.Add(highStep);
                vt.DDRRef6.Add(60000 + Math.Abs((highStep - 168) * (39000) / -39));
            }

            highStep = 0;
            for (; highStep <= 100; ++highStep)
            {
                vt.DDRRef6ToSMBVal.Add(highStep);
                vt.DDRRef6.Add(100000 + Math.Abs((highStep - 0) * (100000) / 100));
            }
        }
        #endregion

        #region Build V_PCH_CORE(V1P05PCH_CORE) (voltage values)
        /// <summary>
        /// Same layout again, for the DDRRef7 lists.
        /// </summary>
        private void buildRefVolTable7()
        {
            int highStep = 168;
            for (; highStep >= 129; --highStep)
            {
                vt.DDRRef7ToSMBVal.Add(highStep);
                vt.DDRRef7.Add(60000 + Math.Abs((highStep - 168) * (39000) / -39));
            }

            highStep = 0;
            for (; highStep <= 100; ++highStep)
            {
                vt.DDRRef7ToSMBVal.Add(highStep);
                vt.DDRRef7.Add(100000 + Math.Abs((highStep - 0) * (100000) / 100));
            }
        }
        #endregion

        #region Build VREF_1.8V(VCCST_PLL) (voltage values)
        /// <summary>
        /// Same layout again, for the DDRRef8 lists.
        /// </summary>
        private void buildRefVolTable8()
        {
            int highStep = 168;
            for (; highStep >= 129; --highStep)
            {
                vt.DDRRef8ToSMBVal.Add(highStep);
                vt.DDRRef8.Add(60000 + Math.Abs((highStep - 168) * (39000) / -39));
            }

            highStep = 0;
            for (; highStep <= 100; ++highStep)
            {
                vt.DDRRef8ToSMBVal.Add(highStep);
                vt.DDRRef8.Add(100000 + Math.Abs((highStep - 0) * (100000) / 100));
            }
        }
        #endregion

        #region Build VDDQ - VTT voltage: 1.05-0.8 = 0.25 (voltage offset)
        /// <summary>
        /// 991 entries whose code equals the index, with values of 100 × index from 0 to 99000. The
        /// other five offset builders produce identical lists in their own fields.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            int highStep = 0;
            for (; highStep <= 990; ++highStep)
            {
                vt.VolOffset1ToSMBVal.Add(highStep);
                vt.VolOffset1.Add(highStep * 100);
            }
        }
        #endregion

        #region Build VCORE - VCCSA voltage: 1.8-0.55 = 1.25 (voltage offset)
        /// <summary>
        /// Identical 0 to 99000 list, kept in VolOffset2. getVolDefault and IsWarningLevel also
        /// read it for VolOffset1.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            int highStep = 0;
            for (; highStep <= 990; ++highStep)
            {
                vt.VolOffset2ToSMBVal.Add(highStep);
                vt.VolOffset2.Add(highStep * 100);
            }
        }
        #endregion

        #region Build VCORE - VCCIO voltage: 0.8-0.5 = 0.3 (voltage offset)
        /// <summary>
        /// Identical list, kept in VolOffset3.
        /// </summary>
        private void buildVolOffsetTable3()
        {
            int highStep = 0;
            for (; highStep <= 990; ++highStep)
            {
                vt.VolOffset3ToSMBVal.Add(highStep);
                vt.VolOffset3.Add(highStep * 100);
            }
        }
        #endregion

        #region Build VCORE - VDDQ voltage: 1.8-1.25 = 0.55 ( voltage offset)
        /// <summary>
        /// Identical list, kept in VolOffset4, which IsWarningLevel and getWarningLevel also use
        /// for VolOffset5 and VolOffset6.
        /// </summary>
        private void buildVolOffsetTable4()
        {
            int highStep = 0;
            for (; highStep <= 990; ++highStep)
            {
                vt.VolOffset4ToSMBVal.Add(highStep);
                vt.VolOffset4.Add(highStep * 100);
            }
        }
        #endregion

        #region Build VDDQ - VCCGT voltage: 1.05-Offset = None ( voltage offset)
        /// <summary>
        /// Identical list, kept in VolOffset5.
        /// </summary>
        private void buildVolOffsetTable5()
        {
            int highStep = 0;
            for (; highStep <= 990; ++highStep)
            {
                vt.VolOffset5ToSMBVal.Add(highStep);
                vt.VolOffset5.Add(highStep * 100);
            }
        }
        #endregion

        #region Build VCCST_PLL - VDDQ voltage: 1.05-Offset = None ( voltage offset)
        /// <summary>
        /// Identical list, kept in VolOffset6.
        /// </summary>
        private void buildVolOffsetTable6()
        {
            int highStep = 0;
            for (; highStep <= 990; ++highStep)
            {
                vt.VolOffset6ToSMBVal.Add(highStep);
                vt.VolOffset6.Add(highStep * 100);
            }
        }
        #endregion
        #endregion
        #region main voltage function build table
        /// <summary>
        /// Purpose: Build software Max/Min Index.
        /// Input: 
        ///        <para>int Vol -> voltage type</para>  
        /// Output: 
        ///        <para>None</para></summary>
        private void buildTable(int Vol)
        {
            // Adds entries to the list or lists for one SYSTEMINFOR value. Voltage tables are
            // built only when SystemInfor gives a non-empty label, so with the labels below Vol4,
            // Vol5, RefVol1 to RefVol4, RefVol6 and all offsets stay empty. Vol1 and RefVol5 are
            // built only when sMB contains "Z1".
            switch (Vol)
            {
                case (int)SYSTEMINFOR.Multilper:
                    break;

                case (int)SYSTEMINFOR.GPURatio:
                    // The ratio tables are built only while empty, so a repeat call does not
                    // duplicate them.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);

                    break;

                case (int)SYSTEMINFOR.RingRatio:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPURatio:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.FSB:
                    // FSB has no Count check and calls the builder on every call.
                    CPU.BuildFSBTable(ref vt.FSB);// base clock
                    break;

                case (int)SYSTEMINFOR.Vol1:
                    // Builds the CPU core table only on boards whose label for it is non-empty.
                    if (SystemInfor((int)SYSTEMINFOR.Vol1) != "")
                        buildVolTable1();
                    break;

                case (int)SYSTEMINFOR.Vol2:
                    if (SystemInfor((int)SYSTEMINFOR.Vol2) != "")
                        buildVolTable2();
                    break;

                case (int)SYSTEMINFOR.Vol3:
                    if (SystemInfor((int)SYSTEMINFOR.Vol3) != "")
                        buildVolTable3();
                    break;

                case (int)SYSTEMINFOR.Vol4:
                    if (SystemInfor((int)SYSTEMINFOR.Vol4) != "")
                        buildVolTable4();
                    break;

                case (int)SYSTEMINFOR.Vol5:
                    if (SystemInfor((int)SYSTEMINFOR.Vol5) != "")
                        buildVolTable5();
                    break;

                case (int)SYSTEMINFOR.Vol6:
                    if (SystemInfor((int)SYSTEMINFOR.Vol6) != "")
                        buildVolTable6();
                    break;

                case (int)SYSTEMINFOR.RefVol1:
                    // SystemInfor returns "" for RefVol1, so in practice this branch is not taken
                    // and DDRRef stays empty.
                    if (SystemInfor((int)SYSTEMINFOR.RefVol1) != "")
                        buildRefVolTable();
                    break;

                case (int)SYSTEMINFOR.RefVol2:
                    // Rebuilds through buildRefVolTable2, which reads Vol6 from hardware.
                    // SystemInfor currently returns "" for RefVol2, so the build is skipped.
                    if (SystemInfor((int)SYSTEMINFOR.RefVol2) != "")
                        buildRefVolTable2();
                    break;

                case (int)SYSTEMINFOR.RefVol3:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol3) != "")
                        buildRefVolTable3();
                    break;

                case (int)SYSTEMINFOR.RefVol4:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol4) != "")
                        buildRefVolTable4();
                    break;

                case (int)SYSTEMINFOR.RefVol5:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol5) != "")
                        buildRefVolTable5();
                    break;

                case (int)SYSTEMINFOR.RefVol6:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol6) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.RefVol7:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol7) != "")
                        buildRefVolTable7();
                    break;

                case (int)SYSTEMINFOR.RefVol8:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol8) != "")
                        buildRefVolTable8();
                    break;

                case (int)SYSTEMINFOR.VolOffset1:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset1) != "")
                        buildVolOffsetTable1();
                    break;

                case (int)SYSTEMINFOR.VolOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset2) != "")
                        buildVolOffsetTable2();
                    break;

                case (int)SYSTEMINFOR.VolOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset3) != "")
                        buildVolOffsetTable3();
                    break;

                case (int)SYSTEMINFOR.VolOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset4) != "")
                        buildVolOffsetTable4();
                    break;

                case (int)SYSTEMINFOR.VolOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset5) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.VolOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset6) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.MultiCore:
                case (int)SYSTEMINFOR.Vol7:
                case (int)SYSTEMINFOR.RefVol9:
                case (int)SYSTEMINFOR.RefVol10:
                    break;

                case (int)SYSTEMINFOR.FanThreshold:
                    string temp;
                    // Adds 50 strings, "100 rpm" through "5000 rpm", in steps of 100.
                    for (int i = 1; i <= 50; i++)
                    {
                        temp = (i * 100) + " rpm";
                        csFanThreshold.Add(temp);
                    }
                    break;
                case (int)SYSTEMINFOR.FanCtl1:
                case (int)SYSTEMINFOR.FanCtl2:
                    // FanCtl1 and FanCtl2 share this case, and each call appends the four
                    // percentages 100, 75, 50 and 25 in that order.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        #endregion

        #region main voltage function set voltage. UI Display.
        /// <summary>
        /// Purpose:Set voltage. UI Display.
        /// Input: 
        ///        <para>int Vol -> voltage type</para>  
        ///        <para>int pos -> current position</para> 
        /// Output: 
        ///        <para>None</para></summary>
        public override void setVol(int Vol, int pos)
        {
            // Writes the entry at pos for the given type. pos indexes the lists directly, so it
            // must be a valid index of the list used; otherwise the indexer throws
            // ArgumentOutOfRangeException.
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RingRatio:
                    // Passes the ratio value itself, not its index, to setRingMutilper.
                    if (SystemInfor((int)SYSTEMINFOR.RingRatio) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;

                case (int)SYSTEMINFOR.CPURatio:
                    break;

                case (int)SYSTEMINFOR.Vol1:
                    if (SystemInfor((int)SYSTEMINFOR.Vol1) != "")
                    {
                        // Same probe result as getVol. With the controller, the table value is
                        // written to its register; without it, the core and ring voltages are both
                        // set from one value.
                        if (bSupportISL)
                        {
                            isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)vt.Vol1[pos], (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                        }
                        else
                        {
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            // Marks the CPU voltage as software-set. getVol then skips the BIOS
                            // and reads getVCoreOffset instead.
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }
                    break;

                case (int)SYSTEMINFOR.Vol2:
                    // Code 128 is sent as 0, which is why getVol folds a read of 0 back to 128 for
                    // this table.
                    if (SystemInfor((int)SYSTEMINFOR.Vol2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (vt.Vol2ToSMBVal[pos]) == 128 ? 0 : (vt.Vol2ToSMBVal[pos]));
                    break;

                case (int)SYSTEMINFOR.Vol3:
                    // Same 128-to-0 rule as the other writes.
                    if (SystemInfor((int)SYSTEMINFOR.Vol3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (vt.Vol3ToSMBVal[pos]) == 128 ? 0 : (vt.Vol3ToSMBVal[pos]));
                    break;

                case (int)SYSTEMINFOR.Vol4:
                    if (SystemInfor((int)SYSTEMINFOR.Vol4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (vt.Vol4ToSMBVal[pos]) == 128 ? 0 : (vt.Vol4ToSMBVal[pos]));
                    break;

                case (int)SYSTEMINFOR.Vol5:
                    if (SystemInfor((int)SYSTEMINFOR.Vol5) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (vt.Vol5ToSMBVal[pos]) == 128 ? 0 : (vt.Vol5ToSMBVal[pos]));
                    break;

                case (int)SYSTEMINFOR.Vol6:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.Vol6) != "")
                        {
                            // DRAM voltage is moved in steps instead of in one write. The current
                            // index is read from hardware first, and that read also refreshes
                            // m_Vol6.
                            int preIndex = 0;
                            getVol((int)SYSTEMINFOR.Vol6, ref preIndex, true);
                            // If the current code is not in the table, the target is written
                            // directly in a single step.
                            if (preIndex < 0) preIndex = pos;
                            // Moves up or down by at most 5 indexes per write until the target is
                            // reached. Example: from index 60 to 72 the writes go to 65, 70 and
                            // 72; from 72 to 60 they go to 67, 62 and 60.
                            if (pos >= preIndex)
                            {
                                while (true)
                                {
                                    // Jumps 5 indexes, or straight to pos when it is 5 or fewer
                                    // away. The 128-to-0 rule is applied to each step.
                                    preIndex = pos > (preIndex + 5) ? preIndex + 5 : pos;
                                    Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (vt.Vol6ToSMBVal[preIndex]) == 128 ? 0 : (vt.Vol6ToSMBVal[preIndex]));
                                    if (pos == preIndex)
                                        break;
                                }
                            }
                            else
                            {
                                while (true)
                                {
                                    // Downward mirror of the step above. It also ends exactly on
                                    // pos, so the loop stops.
                                    preIndex = pos < (preIndex - 5) ? preIndex - 5 : pos;
                                    Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (vt.Vol6ToSMBVal[preIndex]) == 128 ? 0 : (vt.Vol6ToSMBVal[preIndex]));
                                    if (pos == preIndex)
                                        break;
                                }
                            }

                        }
                    }
                    break;
                case (int)SYSTEMINFOR.RefVol1:
                    // This Super I/O output call runs before, and regardless of, the label check.
                    // The same happens for RefVol2 and RefVol3.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0);

                    if (SystemInfor((int)SYSTEMINFOR.RefVol1) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (vt.DDRRefToSMBVal[pos]) == 128 ? 0 : vt.DDRRefToSMBVal[pos]);

                    break;
                case (int)SYSTEMINFOR.RefVol2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0);
                    // Writes through the shared DDRRef2 code list, at REFVOL2's address and port.
                    if (SystemInfor((int)SYSTEMINFOR.RefVol2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (vt.DDRRef2ToSMBVal[pos]) == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.RefVol3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0);
                    // Same code list as RefVol2, sent to REFVOL3's address and port.
                    if (SystemInfor((int)SYSTEMINFOR.RefVol3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (vt.DDRRef2ToSMBVal[pos]) == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.RefVol4:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (vt.DDRRef4ToSMBVal[pos]) == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.RefVol5:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol5) != "")
                    {
                        if (bSupportISL)
                        {
                            // The address argument is VOL1_SLV, which has the same value, 0x80, as
                            // REFVOL5_SLV; the port is REFVOL5_PORT.
                            isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)vt.DDRRef5[pos], (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                        }
                        else
                        {
                            setGTVol((int)vt.DDRRef5[pos]);
                            // Marks the GT voltage as software-set, so getVol switches to
                            // getGTOffset from then on.
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;

                case (int)SYSTEMINFOR.RefVol6:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol6) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (vt.DDRRef6ToSMBVal[pos]) == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.RefVol7:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol7) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (vt.DDRRef7ToSMBVal[pos]) == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.RefVol8:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol8) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, (vt.DDRRef8ToSMBVal[pos]) == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.VolOffset1:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset1) != "")
                    {
                        // The value passed is the offset itself (100 × index), not the index.
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    }
                    break;

                case (int)SYSTEMINFOR.VolOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset2) != "")
                    {
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    }
                    break;

                case (int)SYSTEMINFOR.VolOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset3) != "")
                    {
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    }
                    break;

                case (int)SYSTEMINFOR.VolOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset4) != "")
                    {
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    }
                    break;

                case (int)SYSTEMINFOR.VolOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset5) != "")
                    {
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    }
                    break;
                case (int)SYSTEMINFOR.VolOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.VolOffset6) != "")
                    {
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    }
                    break;
            }
        }
        #endregion
        #region main voltage function get system infor by different UI call type. 
        /// <summary>
        /// Purpose:Get system infor by different UI call type. UI Display.
        /// Input: 
        ///        <para>int Vol -> voltage type</para>  
        ///        <para>int index -> index</para> 
        /// Output: 
        ///        <para>system information</para></summary>
        public override string SystemInfor(int info, int index = 0)
        {
            // Returns the UI label or flag for each item. "" means the item is not offered, and
            // the table builds, reads and writes elsewhere in this class check for it. Items
            // without a case also return "".
            string sSystemInfor = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.ECTABLE_1:
                    sSystemInfor = "Intel";
                    break;
                case (int)SYSTEMINFOR.ECTABLE_2:
                    sSystemInfor = sMB;
                    break;
                case (int)SYSTEMINFOR.CPUTEMP:
                    sSystemInfor = "Intel";
                    break;
                case (int)SYSTEMINFOR.NCT6795D_4:
                    sSystemInfor = sMB;
                    break;
                case (int)SYSTEMINFOR.NCT6795D_1_8V:
                    sSystemInfor = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.NCT6795D_3VSB:
                    sSystemInfor = "NCT6793D";
                    break;


                case (int)SYSTEMINFOR.RingRatio:
                    // Calls the mailbox lock check every time. The ring label appears only when
                    // the mailbox is unlocked and the last Multiplier entry equals 83, so the
                    // Multiplier table must already hold at least one entry.
                    sSystemInfor = this.CPU.LockMailBox() ? "" : ((vt.Multiplier[vt.Multiplier.Count - 1].Equals(83f)) ? "Ring Ratio" : "");
                    break;
                case (int)SYSTEMINFOR.CPURatio:
                    // CPURatio is offered whenever the mailbox is unlocked.
                    sSystemInfor = this.CPU.LockMailBox() ? "" : "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.Multilper:
                    sSystemInfor = "1";
                    break;
                case (int)SYSTEMINFOR.MultiCore:
                    sSystemInfor = "1";
                    break;
                case (int)SYSTEMINFOR.FSB:
                    // sMB contains "Z1" controls the FSB, Vol1, RefVol5 and FanTemp3 labels, so
                    // those items appear or disappear together.
                    sSystemInfor = (sMB.Contains("Z1")) ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.HW_Monitor1:
                    sSystemInfor = "1";
                    break;
                case (int)SYSTEMINFOR.HW_Monitor2:
                    sSystemInfor = "1";
                    break;

                case (int)SYSTEMINFOR.Vol1:
                    // When this is "", buildTable skips the Vol1 table and getVol returns only the
                    // cached m_Vol1.
                    sSystemInfor = (sMB.Contains("Z1")) ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    sSystemInfor = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    sSystemInfor = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.Vol4:
                case (int)SYSTEMINFOR.Vol5:
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    sSystemInfor = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.Vol7:
                    sSystemInfor = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.RefVol1:
                case (int)SYSTEMINFOR.RefVol2:
                case (int)SYSTEMINFOR.RefVol3:
                case (int)SYSTEMINFOR.RefVol4:
                    break;
                case (int)SYSTEMINFOR.RefVol5:
                    sSystemInfor = (sMB.Contains("Z1")) ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.RefVol6:
                    break;
                case (int)SYSTEMINFOR.RefVol7:
                    sSystemInfor = "PCH voltage";
                    break;

                case (int)SYSTEMINFOR.RefVol8:
                    sSystemInfor = "ST PLL Voltage";
                    break;
                case (int)SYSTEMINFOR.VolOffset1:
                case (int)SYSTEMINFOR.VolOffset2:
                case (int)SYSTEMINFOR.VolOffset3:
                case (int)SYSTEMINFOR.VolOffset4:
                case (int)SYSTEMINFOR.VolOffset5:
                case (int)SYSTEMINFOR.VolOffset6:
                    break;
                case (int)SYSTEMINFOR.SuperIO_1:
                    sSystemInfor = "GT voltage";
                    break;
                case (int)SYSTEMINFOR.SuperIO_2:
                    sSystemInfor = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.SuperIO_3:
                    sSystemInfor = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.SuperIO_4:
                    sSystemInfor = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.SuperIO_5:
                case (int)SYSTEMINFOR.SuperIO_6:
                case (int)SYSTEMINFOR.SuperIO_7:
                    break;
                case (int)SYSTEMINFOR.FanThreshold:
                    break;
                case (int)SYSTEMINFOR.FanCtl1:
                    sSystemInfor = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.FanCtl2:
                    break;
                case (int)SYSTEMINFOR.FanSpeedRead1:
                    sSystemInfor = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.FanSpeedRead2:
                    sSystemInfor = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.FanSpeedRead3:
                case (int)SYSTEMINFOR.FanTemp1:
                    break;
                case (int)SYSTEMINFOR.FanTemp2:
                    sSystemInfor = "1";
                    break;
                case (int)SYSTEMINFOR.FanTemp3:
                    sSystemInfor = (sMB.Contains("Z1")) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.FanTemp4:
                    sSystemInfor = "1";
                    break;
                case (int)SYSTEMINFOR.FanTemp5:
                    sSystemInfor = "CPU";
                    break;
                case (int)SYSTEMINFOR.FanTemp1_12:
                    sSystemInfor = "System";
                    break;
                case (int)SYSTEMINFOR.ClockGenerator:
                    sSystemInfor = "";
                    break;
                case (int)SYSTEMINFOR.Audio:
                    sSystemInfor = "Realtek";
                    break;
                case (int)SYSTEMINFOR.HD_Audio:
                    sSystemInfor = "Realtek";
                    break;
                case (int)SYSTEMINFOR.NewBios:
                    // Reports "1" when bit 7 of the byte is set; for example, 0x80 gives "1" and
                    // 0x7F gives "".
                    byte newBios = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    sSystemInfor = ((newBios >> 7) == 1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.NewFlage:
                    byte newFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masks and shifts out bit 6; for example, 0x40 or 0xC0 gives "1" and 0x80
                    // gives "".
                    newFlag = (byte)(newFlag & 0x40);
                    sSystemInfor = ((newFlag >> 6) == 1) ? "1" : "";
                    break;
            }
            // The empty default returns unchanged for any info value without a case.
            return sSystemInfor;
        }

        #endregion

    }
}
