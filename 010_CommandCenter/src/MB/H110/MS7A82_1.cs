/*
 * Voltage, ratio and label handling for one motherboard, built on the Mainboard base class. The
 * constructor probes an ISL95858 regulator and then fills lookup tables in parallel through
 * buildTable. Each table pairs a position chosen in the UI with a value that getVol divides by
 * 100000 and, for SMBus rails, with the raw register code. getVol turns a hardware, BIOS or INI
 * reading into a table position, setVol writes the code or value for a chosen position, and
 * getVolDefault, IsWarningLevel and getWarningLevel answer questions about positions in the same
 * tables. SystemInfor labels gate most table builds, reads and writes: an empty label means the
 * item is treated as unsupported.
 */
namespace CommandCenter.MB.H110
{
    using CommandCenter.Class;
    using CommandCenter.UPI;
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;

    /// <summary>
    /// The cached fields m_Vol1..m_Vol6, m_RefVol1..m_RefVol8, m_VolOffset1..m_VolOffset6 and
    /// m_HWVol1..m_HWVol7 are inherited. getVol updates them on its hardware paths and returns them
    /// unchanged when bHWAction is false.
    /// </summary>
    internal class MS7A82_1 : Mainboard
    {
        /// <summary>
        /// Order matters: read_INI, isl95858 and bSupportISL are set before the table loop because
        /// getVol's hardware paths use them. buildRefVolTable2 calls getVol for the MOS rail during
        /// table building, which reads over Class_MSISMBService.
        /// </summary>
        public MS7A82_1()
        {
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            // The regulator wrapper is given the same SMBus service that the direct rail reads and
            // writes below use.
            isl95858 = new ISL95858(Class_MSISMBService);
            Class_LogMessage.WriteLog("Mainboard create ISL chip", false);
            // The result decides, for VOL1 and DDRREFVOL5, whether getVol and setVol use the
            // regulator register pairs (0x80, 0x00) and (0x80, 0x01), or BIOS data, INI flags and
            // the offset helpers.
            bSupportISL = this.isl95858.CheckSupport(0x80, 0x00);

            // check support table
            int loop_init = 0;
            // Parallel.For's upper bound is exclusive, so only enum values 0 through 31 reach
            // buildTable here; a SYSTEMINFOR member with an integer value of 32 or more is not
            // built by this loop. Iterations run concurrently and in no fixed order.
            int loop_end = 32;
            Parallel.For(loop_init, loop_end, (int i) =>
            {
                // The log call runs on worker threads, so the 32 entries can appear in any order.
                Class_LogMessage.WriteLog("Motherboard check table : " + ((Mainboard.SYSTEMINFOR)i).ToString(), false);
                buildTable(i);
            });

            // sys fan
            nSysFan1 = 192;
            nSysFan2 = 196;
            nSysFan1_Bank = 1;
            nSysFan2_Bank = 3;
            nSysFan1_Speed = 1;
            nSysFan2_Speed = 17;
            // default fan
            nDefaultSysFan_1 = 0;
            nDefaultSysFan_2 = 18;
            nDefaultSysFanSpeed_1 = 63;
            nDefaultSysFanSpeed_2 = 65;
        }
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 210,

            VOL1_SLV = 128,
            VOL1_PORT = 0,
            VOL2_SLV = 32,
            VOL2_PORT = 1,
            VOL3_SLV = 32,
            VOL3_PORT = 2,
            VOL4_SLV = 42,
            VOL4_PORT = 2,
            VOL5_SLV = 38,
            VOL5_PORT = 3,
            VOL6_SLV = 38,
            VOL6_PORT = 1,

            REFVOL1_SLV = 40,
            REFVOL1_PORT = 3,
            REFVOL2_SLV = 40,
            REFVOL2_PORT = 1,
            REFVOL3_SLV = 40,
            REFVOL3_PORT = 2,
            REFVOL4_SLV = 42,
            REFVOL4_PORT = 1,
            REFVOL5_SLV = 128,
            REFVOL5_PORT = 1,
            REFVOL6_SLV = 42,
            REFVOL6_PORT = 3,
            REFVOL7_SLV = 38,
            REFVOL7_PORT = 2,
            REFVOL8_SLV = 32,
            REFVOL8_PORT = 3,

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }
        /// <summary>
        /// Upper limits are in table units, the same units getVol divides by 100000, so Vol1_Upper
        /// 136000 corresponds to a returned 1.36. IsWarningLevel compares table entries against the
        /// upper values directly. getWarningLevel uses them to find a boundary position. FSB limits
        /// are compared with vt.FSB entries as whole numbers.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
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
            Vol6_Upper = 180000,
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
        }

        /// <summary>
        /// Both auto-fan calls forward to the super I/O service's routines with the 4 suffix;
        /// setAutoFanEnd passes back that service's result.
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
        /// Vol is a SYSTEMINFOR value. pos1 is reset to 0 first, so a call with bHWAction false or
        /// a blank label reports position 0; a hardware reading not found in its table reports -1.
        /// Without bHWAction no hardware is touched and the cached field is returned. The result is
        /// the stored value divided by 100000; a cached 120000 returns 1.2. A Vol value with no
        /// case returns 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float originVal = 0f;
            // nData is a byte, so each converted register read must fit in 0..255.
            byte nData = 0x00;
            // Voltage Init list
            List<string> strOCVtgList = new List<string>();
            string strVol = "";

            // The BIOS lookups set this flag to say whether strVol holds a real value. Only one
            // switch case runs per call, so the flag is never carried between items.
            bool bGetBIOSValue = false;

            pos1 = 0;
            switch ((Mainboard.SYSTEMINFOR)Vol)
            {
                case Mainboard.SYSTEMINFOR.RINGRATIO:
                    // A ring value saved in the INI section "VOL", key "Ring", wins over the BIOS.
                    // The BIOS item "Ring Ratio" is consulted only when that key is blank. A
                    // failed BIOS lookup or unparsable BIOS text gives -1.
                    if (bHWAction && SystemInfor(3) != "")
                    {
                        strVol = read_INI.IniReadValue("VOL", "Ring");
                        if (String.IsNullOrWhiteSpace(strVol))
                        {
                            strVol = Class_MSIBIOSDataService.GetBIOS(ref strOCVtgList, "Ring Ratio", ref bGetBIOSValue);
                            if (bGetBIOSValue)
                            {
                                try
                                {
                                    originVal = (float)Class_LogMessage.StringToInt(strVol);
                                }
                                catch (Exception)
                                {
                                    originVal = -1;
                                }
                            }
                            else
                                originVal = -1;
                        }
                        else
                            originVal = Convert.ToInt16(strVol);

                        // pos1 comes from an exact IndexOf on vt.RingRatio, so it is -1 when the
                        // ratio is not listed, and also for the -1 failure value unless -1 is
                        // itself an entry.
                        pos1 = vt.RingRatio.IndexOf(originVal);
                    };
                    // The ring case returns its position, not a ratio. originVal is replaced by
                    // pos1, so after the final division position 12 comes back as 0.00012, and the
                    // usable output is pos1.
                    originVal = pos1;
                    break;

                case Mainboard.SYSTEMINFOR.VOL1:
                    if (bHWAction && SystemInfor(6) != "")
                    {
                        // With the regulator present the register value is matched exactly with
                        // IndexOf. A value between table steps gives pos1 -1, while m_Vol1 keeps
                        // the raw reading.
                        if (bSupportISL)
                        {
                            m_Vol1 = isl95858.getVolReg(0x80, 0x00);
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                        else
                        {
                            // setVol writes "on" to the INI flag "VOL"/"CPU" after a non-regulator
                            // core-voltage change. Once that flag is set, the BIOS figure is
                            // ignored and getVCoreOffset supplies the value. Without the flag the
                            // BIOS item is tried by name, then again through GetBIOSC under
                            // "Overclocking" with a trailing space in the item name.
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                strVol = Class_MSIBIOSDataService.GetBIOS(ref strOCVtgList, "CPU Core Voltage", ref bGetBIOSValue);
                                if (!bGetBIOSValue)
                                    strVol = Class_MSIBIOSDataService.GetBIOSC(ref strOCVtgList, "CPU Core Voltage ", "Overclocking", ref bGetBIOSValue, "", "", 1);
                                if (bGetBIOSValue)
                                {
                                    try
                                    {
                                        // A positive BIOS number is scaled by 100 into table
                                        // units: 1200 becomes 120000, and the call returns 1.2.
                                        // Zero, negative or unparsable values fall back to
                                        // getVCoreOffset.
                                        m_Vol1 = (int)Class_LogMessage.StringToInt(strVol);
                                        m_Vol1 = m_Vol1 > 0 ? m_Vol1 * 100 : getVCoreOffset();
                                    }
                                    catch (Exception)
                                    {
                                        m_Vol1 = getVCoreOffset();
                                    }
                                }
                                else
                                    m_Vol1 = getVCoreOffset();
                            }
                            else
                                m_Vol1 = getVCoreOffset();
                            // Unlike the regulator path, this value is snapped to the table.
                            // Entries are ordered by GetVoltageDiscount against m_Vol1 and the
                            // first is taken; OrderBy is stable, so ties go to the earlier
                            // position. m_Vol1 is then replaced by that entry, so the cache and
                            // pos1 agree. The Auto entry -1 at position 0 takes part in the
                            // ordering like any other.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    // Without bHWAction or with a blank label, this returns whatever m_Vol1 last
                    // cached from either path.
                    originVal = m_Vol1;
                    break;

                case Mainboard.SYSTEMINFOR.VOL2:
                    if (bHWAction && SystemInfor(7) != "")
                    {
                        // The register is read raw. A 0x00 reading becomes 0x80 because setVol
                        // writes 0x00 whenever the table code is 0x80, so the two translations
                        // undo each other. Vol2 holds code 128 at position 45, after codes 45..1,
                        // with value 105000, so a device reading of 0 gives pos1 45 and a return
                        // of 1.05.
                        nData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        if (nData == 0x00)
                            nData = 0x80;
                        // If the code is not in the table, pos1 is -1 and m_Vol2 keeps its
                        // previous value, so the return reflects the last successful read.
                        pos1 = vt.Vol2ToSMBVal.IndexOf(nData);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    originVal = m_Vol2;
                    break;

                case Mainboard.SYSTEMINFOR.VOL3:
                    if (bHWAction && SystemInfor(8) != "")
                    {
                        // This rail maps the other way: a 0x80 reading is treated as 0x00. Code 0
                        // sits at position 35 of Vol3, after codes 163..129, with value 95000.
                        // Vol3 has no 0x80 code, so setVol's 0x80-to-0x00 substitution never
                        // changes its writes.
                        nData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (nData == 0x80)
                            nData = 0x00;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(nData);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    originVal = m_Vol3;
                    break;

                case Mainboard.SYSTEMINFOR.VOL4:
                    if (bHWAction && SystemInfor(9) != "")
                    {
                        // Same pattern over Vol4: codes 168..129 then 0..100, so code 0 is
                        // position 40 with value 100000.
                        nData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (nData == 0x80)
                            nData = 0x00;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(nData);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    originVal = m_Vol4;
                    break;

                case Mainboard.SYSTEMINFOR.VOL5:
                    if (bHWAction && SystemInfor(10) != "")
                    {
                        // Vol5 holds codes 188..129 then 0..80; code 0 is position 60 with value
                        // 120000.
                        nData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (nData == 0x80)
                            nData = 0x00;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(nData);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    originVal = m_Vol5;
                    break;

                case Mainboard.SYSTEMINFOR.MOS:
                    if (bHWAction && SystemInfor(11) != "")
                    {
                        // MOS decodes through Vol6 (codes 188..129 then 0..40); code 0 is position
                        // 60, value 120000. buildRefVolTable2 and the MOS ramp in setVol both call
                        // this case to learn the current position.
                        nData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (nData == 0x80)
                            nData = 0x00;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(nData);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    originVal = m_Vol6;
                    break;

                case Mainboard.SYSTEMINFOR.DDRREFVOL1:
                    if (bHWAction && SystemInfor(17) != "")
                    {
                        // DDRRef codes run 254..129 then 0..127, so code 0 is position 126 with
                        // value 250000.
                        nData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (nData == 0x80)
                            nData = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(nData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    originVal = m_RefVol1;
                    break;

                case Mainboard.SYSTEMINFOR.DDRREFVOL2:
                    if (bHWAction && SystemInfor(18) != "")
                    {
                        // As with VOL2, a 0x00 reading stands for code 0x80, the first code of the
                        // high segment built by buildRefVolTable2.
                        nData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (nData == 0x00)
                            nData = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(nData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    originVal = m_RefVol2;
                    break;

                case Mainboard.SYSTEMINFOR.DDRREFVOL3:
                    if (bHWAction && SystemInfor(19) != "")
                    {
                        // DDRREFVOL3 reads its own slave/port pair but decodes through the DDRRef2
                        // tables, the same ones DDRREFVOL2 uses, so both rails share positions and
                        // values.
                        nData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (nData == 0x00)
                            nData = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(nData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    originVal = m_RefVol3;
                    break;

                case Mainboard.SYSTEMINFOR.DDRREFVOL4:
                    if (bHWAction && SystemInfor(20) != "")
                    {
                        // DDRRef4 uses the same code layout as Vol4: code 0 is position 40, value
                        // 100000.
                        nData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (nData == 0x80)
                            nData = 0x00;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(nData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    originVal = m_RefVol4;
                    break;

                case Mainboard.SYSTEMINFOR.DDRREFVOL5:
                    if (bHWAction && SystemInfor(21) != "")
                    {
                        // Mirrors the VOL1 path for register pair (0x80, 0x01): an exact lookup
                        // with the regulator; otherwise the INI flag "VOL"/"GPU", the BIOS item
                        // "CPU GT Voltage" and getGTOffset, with the result snapped to DDRRef5.
                        if (bSupportISL)
                        {
                            m_RefVol5 = isl95858.getVolReg(0x80, 0x01);
                            pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                        }
                        else
                        {
                            if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                            {
                                strVol = Class_MSIBIOSDataService.GetBIOS(ref strOCVtgList, "CPU GT Voltage", ref bGetBIOSValue);
                                if (!bGetBIOSValue)
                                    strVol = Class_MSIBIOSDataService.GetBIOSC(ref strOCVtgList, "CPU GT Voltage ", "Overclocking", ref bGetBIOSValue, "false", "", 1);
                                if (bGetBIOSValue)
                                {
                                    try
                                    {
                                        m_RefVol5 = (int)Class_LogMessage.StringToInt(strVol);
                                        // Same scaling as VOL1: a BIOS value of 1000 becomes
                                        // 100000 and returns 1.0.
                                        m_RefVol5 = m_RefVol5 > 0 ? m_RefVol5 * 100 : getGTOffset();
                                    }                                
                                    catch (Exception)
                                    {
                                        m_RefVol5 = getGTOffset();
                                    }
                                }
                                else
                                    m_RefVol5 = getGTOffset();
                            }
                            else
                                m_RefVol5 = getGTOffset();

                            // Snapping works as for VOL1, including the stable tie rule and the
                            // Auto entry at position 0.
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => this.GetVoltageDiscount(m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    originVal = m_RefVol5;
                    break;

                case Mainboard.SYSTEMINFOR.DDRREFVOL6:
                    if (bHWAction && SystemInfor(22) != "")
                    {
                        nData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (nData == 0x80)
                            nData = 0x00;
                        // DDRRef6 shares the Vol4 layout: code 0 is at position 40.
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(nData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    originVal = m_RefVol6;
                    break;

                case Mainboard.SYSTEMINFOR.DDRREFVOL7:
                    if (bHWAction && SystemInfor(23) != "")
                    {
                        nData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (nData == 0x00)
                            nData = 0x80;
                        // DDRRef7 codes run 128..148 only, so a 0x00 reading is remapped to 0x80,
                        // which is position 0 with value 100000. Any other code outside 128..148
                        // gives -1.
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(nData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    originVal = m_RefVol7;
                    break;

                case Mainboard.SYSTEMINFOR.DDRREFVOL8:
                    if (bHWAction && SystemInfor(24) != "")
                    {
                        nData = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (nData == 0x80)
                            nData = 0x00;
                        // DDRRef8 shares the Vol4 layout: code 0 is at position 40.
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(nData);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    originVal = m_RefVol8;
                    break;

                case Mainboard.SYSTEMINFOR.OFFSET1:
                    if (bHWAction && SystemInfor(27) != "")
                    {
                        // Offsets come from getVolOffset by index, and the indices are not in enum
                        // order: OFFSET1→0, OFFSET2→2, OFFSET3→1, then 3, 4, 5. setVol uses the
                        // same mapping. The tables hold multiples of 100 from 0 to 99000, so any
                        // other returned offset gives pos1 -1.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf(m_VolOffset1);
                    }
                    originVal = m_VolOffset1;
                    break;

                case Mainboard.SYSTEMINFOR.OFFSET2:
                    if (bHWAction && SystemInfor(28) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf(m_VolOffset2);
                    }
                    originVal = m_VolOffset2;
                    break;

                case Mainboard.SYSTEMINFOR.OFFSET3:
                    if (bHWAction && SystemInfor(29) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf(m_VolOffset3);
                    }
                    originVal = m_VolOffset3;
                    break;

                case Mainboard.SYSTEMINFOR.OFFSET4:
                    if (bHWAction && SystemInfor(30) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf(m_VolOffset4);
                    }
                    originVal = m_VolOffset4;
                    break;

                case Mainboard.SYSTEMINFOR.OFFSET5:
                    if (bHWAction && SystemInfor(31) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf(m_VolOffset5);
                    }
                    originVal = m_VolOffset5;
                    break;

                case Mainboard.SYSTEMINFOR.OFFSET6:
                    if (bHWAction && SystemInfor(32) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf(m_VolOffset6);
                    }
                    originVal = m_VolOffset6;
                    break;

                case Mainboard.SYSTEMINFOR.VOL14:
                    if (bHWAction && SystemInfor(42) != "")
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    // VOL14 makes a single read. The raw value is multiplied by 100 before the
                    // common division, so a raw 1050 becomes 105000 and returns 1.05.
                    originVal = m_HWVol1 * 100;
                    break;

                case Mainboard.SYSTEMINFOR.VOL15:
                    if (bHWAction && SystemInfor(43) != "")
                    {
                        // The read is retried while it is zero or negative. Reads happen at i = 0
                        // through 6 and the loop breaks after the seventh, so at most seven reads
                        // are made and a lasting non-positive value is returned as is. This rail's
                        // raw value is doubled: raw 600 becomes 1200, then 120000, and returns
                        // 1.2.
                        int i = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol2 <= 0);
                    }
                    originVal = m_HWVol2 * 100;
                    break;
                
                // No SUPPORT
                case Mainboard.SYSTEMINFOR.VOL16:
                    if (bHWAction && SystemInfor(44) != "")
                    {
                        // Same retry pattern without doubling. VOL16, VOL19 and VOL20 all read the
                        // same source, 0x86.
                        int i = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol3 <= 0);
                    }
                    originVal = m_HWVol3 * 100;
                    break;

                case Mainboard.SYSTEMINFOR.VOL17:
                    if (bHWAction && SystemInfor(45) != "")
                    {
                        int i = 0;
                        do
                        {
                            // Same retry limit of seven reads, from source 0x8A, undoubled.
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol4 <= 0);
                    }
                    originVal = m_HWVol4 * 100;
                    break;
                
                case Mainboard.SYSTEMINFOR.VOL18:
                    if (bHWAction && SystemInfor(46) != "")
                    {
                        int i = 0;
                        do
                        {
                            // Doubled like VOL15, from source 0x80.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol5 <= 0);
                    }
                    originVal = m_HWVol5 * 100;
                    break;

                case Mainboard.SYSTEMINFOR.VOL19:
                    if (bHWAction && SystemInfor(47) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol6 <= 0);
                    }
                    originVal = m_HWVol6 * 100;
                    break;
                
                // No SUPPORT
                case Mainboard.SYSTEMINFOR.VOL20:
                    if (bHWAction && SystemInfor(48) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol7 <= 0);
                    }
                    originVal = m_HWVol7 * 100;
                    break;
            }
            // Float division. Every case's stored value passes through it, the ring position
            // included.
            float valueF = originVal / 100000;
            return valueF;
        }

        /// <summary>
        /// Returns the table position of each item's default as a double. Items without a case, and
        /// defaults missing from their table, give -1. Most rails find the position by searching
        /// their code table for a fixed code rather than by value.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            // Default value
            double iValue = -1;
            switch ((Mainboard.SYSTEMINFOR)Vol)
            {
                case Mainboard.SYSTEMINFOR.RINGRATIO:
                    iValue = 0;
                    break;
                // CPU MAX NON_TURBO RATIO
                case Mainboard.SYSTEMINFOR.CPURATIO:
                    int Max_ratio = 0;
                    int Min_ratio = 0;
                    // The default CPU ratio is the maximum non-turbo ratio reported by the CPU
                    // service, located in vt.Multiplier; it is -1 if that ratio is not listed.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref Max_ratio, ref Min_ratio);
                    iValue = vt.Multiplier.IndexOf(Max_ratio);
                    break;
                case Mainboard.SYSTEMINFOR.GPUFREQUENCY:
                    if (SystemInfor(1) != "")
                    {
                        int iValue_1 = 0;
                        // The GPU default is read from a fixed physical memory address through the
                        // comm service and located in vt.GPURatio. It stays -1 when the label
                        // check fails.
                        iValue_1 = Class_PELRAVELCommService.readMemory(0xFED15998);
                        iValue = Convert.ToDouble(vt.GPURatio.IndexOf(iValue_1));
                    }
                    break;

                case Mainboard.SYSTEMINFOR.VOL1:
                    // buildVolTable1 always puts Auto (-1) first, so the default is Auto at
                    // position 0; 120000 is searched only when the first entry is not negative.
                    long iValue_2 = 120000;
                    if (vt.Vol1[0] < 0)
                        iValue_2 = -1;
                    iValue = vt.Vol1.IndexOf(iValue_2);
                    break;
                case Mainboard.SYSTEMINFOR.VOL2:
                    // VOL2's default code 0x80 is position 45 (105000). VOL3 to MOS use code 0x00,
                    // the code their getVol remapping steers readings toward.
                    iValue = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                case Mainboard.SYSTEMINFOR.VOL3:
                    iValue = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case Mainboard.SYSTEMINFOR.VOL4:
                    iValue = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case Mainboard.SYSTEMINFOR.VOL5:
                    iValue = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case Mainboard.SYSTEMINFOR.MOS:
                    iValue = vt.Vol6ToSMBVal.IndexOf(0x00);
                    break;
                //ref
                case Mainboard.SYSTEMINFOR.DDRREFVOL1:
                    // DDRRef code 0 is position 126.
                    iValue = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL2:
                case Mainboard.SYSTEMINFOR.DDRREFVOL3:
                    // Both rails search DDRRef2ToSMBVal for 0x80, the first high-segment code. Its
                    // position equals the number of low entries, which is 96 when
                    // buildRefVolTable2's base is 60000.
                    iValue = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL4:
                    iValue = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL5:
                    // Same Auto rule as VOL1, with 100000 as the value searched when the first
                    // entry is not negative.
                    long iValue_3 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        iValue_3 = -1;
                    iValue = vt.DDRRef5.IndexOf(iValue_3);
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL6:
                    iValue = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL7:
                    // 0x80 is DDRRef7's first code, so its default is position 0, value 100000.
                    iValue = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL8:
                    iValue = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;

                case Mainboard.SYSTEMINFOR.OFFSET1:
                case Mainboard.SYSTEMINFOR.OFFSET2:
                case Mainboard.SYSTEMINFOR.OFFSET3:
                case Mainboard.SYSTEMINFOR.OFFSET4:
                case Mainboard.SYSTEMINFOR.OFFSET5:
                case Mainboard.SYSTEMINFOR.OFFSET6:
                    // All six offsets take the position of value 0 in VolOffset2, which is
                    // position 0. It is -1 if VolOffset2 was not built.
                    iValue = vt.VolOffset2.IndexOf(0x00);
                    break;
            }
            return iValue;
        }

        /// <summary>
        /// pos is a table position and must be in range for the table each case reads. The clock
        /// warns outside 97..103. Every voltage warns at or above its upper limit, and lower limits
        /// are not applied. Vol2 position 61 is code 144 with value 121000, equal to Vol2_Upper, so
        /// it warns; position 60 (120000) does not. The Auto entry -1 never warns.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool warn = false;
            switch ((Mainboard.SYSTEMINFOR)Vtype)
            {
                case Mainboard.SYSTEMINFOR.EXTERNAL_CLOCK:
                    // 97 and 103 themselves do not warn, because both comparisons are strict.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        warn = true;
                    break;
                case Mainboard.SYSTEMINFOR.VOL1:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        warn = true;
                    break;
                case Mainboard.SYSTEMINFOR.VOL2:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        warn = true;
                    break;
                case Mainboard.SYSTEMINFOR.VOL3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        warn = true;
                    break;
                case Mainboard.SYSTEMINFOR.VOL4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        warn = true;
                    break;
                case Mainboard.SYSTEMINFOR.VOL5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        warn = true;
                    break;
                case Mainboard.SYSTEMINFOR.MOS:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        warn = true;
                    break;
                //ref
                case Mainboard.SYSTEMINFOR.DDRREFVOL1:
                    // DDRRef reaches 281000 at position 157 (code 31), the first position that
                    // warns.
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        warn = true;
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL2:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        warn = true;
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL3:
                    // DDRREFVOL3 checks DDRRef2 entries, like getVol, but against its own
                    // RefVol3_Upper, which has the same 81000 as RefVol2_Upper.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        warn = true;
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL4:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        warn = true;
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL5:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        warn = true;
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL6:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        warn = true;
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL7:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        warn = true;
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL8:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        warn = true;
                    break;

                // Offsets share thresholds in three groups. OFFSET1 and OFFSET2 read VolOffset2
                // against 5000 (position 50). OFFSET3 reads VolOffset3 against 10000 (position
                // 100). OFFSET4 to OFFSET6 read VolOffset4 against 20000 (position 200).
                case Mainboard.SYSTEMINFOR.OFFSET1:
                case Mainboard.SYSTEMINFOR.OFFSET2:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        warn = true;
                    break;
                case Mainboard.SYSTEMINFOR.OFFSET3:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        warn = true;
                    break;
                case Mainboard.SYSTEMINFOR.OFFSET4:
                case Mainboard.SYSTEMINFOR.OFFSET5:
                case Mainboard.SYSTEMINFOR.OFFSET6:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        warn = true;
                    break;
            }
            return warn;
        }

        /// <summary>
        /// Gives a position range per item. Both outputs are reset to 0 first, so a Vtype without a
        /// case returns 0/0. For the clock, minIndex is the position of 97 in vt.FSB (else 0) and
        /// maxIndex the position of 103 (else the last entry). For voltages, minIndex is 0 and
        /// maxIndex is the position of the entry GetVoltageDiscount ranks first against the upper
        /// threshold.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            minIndex = 0;
            maxIndex = 0;
            string tmp;
            int index1, index3, index5, index7, index9, index11, index13, index15, index17, index19, index21, index23, index25, index27, index29, index31;
            bool def;
            switch ((Mainboard.SYSTEMINFOR)Vtype)
            {
                case Mainboard.SYSTEMINFOR.EXTERNAL_CLOCK:
                    // IndexOf runs twice per bound; when 97 or 103 is missing, the range falls
                    // back to the table ends.
                    minIndex = vt.FSB.IndexOf(97) > -1 ? vt.FSB.IndexOf(97) : 0;
                    maxIndex = vt.FSB.IndexOf(103) > -1 ? vt.FSB.IndexOf(103) : vt.FSB.Count - 1;
                    break;

                case Mainboard.SYSTEMINFOR.VOL1:
                    def = true;
                    tmp = vt.Vol1.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    index1 = (int)(Convert.ToDouble(tmp));
                    if (vt.Vol1.IndexOf(index1) > -1)
                        maxIndex = vt.Vol1.IndexOf(index1);
                    else
                        maxIndex = 0;
                    def = false;
                    minIndex = 0;
                    break;
                case Mainboard.SYSTEMINFOR.VOL2:
                    def = true;
                    // The chosen entry is cast to int before IndexOf. A miss falls back to
                    // position 0, the lowest value, unlike the offset cases, which fall back to
                    // the last position.
                    index3 = (int)vt.Vol2.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(index3) > -1)
                        maxIndex = vt.Vol2.IndexOf(index3);
                    else
                        maxIndex = 0;
                    def = false;
                    minIndex = 0;
                    break;
                case Mainboard.SYSTEMINFOR.VOL3:
                    def = true;
                    index5 = (int)vt.Vol3.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(index5) > -1)
                        maxIndex = vt.Vol3.IndexOf(index5);
                    else
                        maxIndex = 0;
                    def = false;
                    minIndex = 0;
                    break;
                case Mainboard.SYSTEMINFOR.VOL4:
                    def = true;
                    index7 = (int)vt.Vol4.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(index7) > -1)
                        maxIndex = vt.Vol4.IndexOf(index7);
                    else
                        maxIndex = 0;
                    def = false;
                    minIndex = 0;
                    break;
                case Mainboard.SYSTEMINFOR.VOL5:
                    def = true;
                    index9 = (int)vt.Vol5.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(index9) > -1)
                        maxIndex = vt.Vol5.IndexOf(index9);
                    else
                        maxIndex = 0;
                    def = false;
                    minIndex = 0;
                    break;
                case Mainboard.SYSTEMINFOR.MOS:
                    def = true;
                    index11 = (int)vt.Vol6.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(index11) > -1)
                        maxIndex = vt.Vol6.IndexOf(index11);
                    else
                        maxIndex = 0;
                    def = false;
                    minIndex = 0;
                    break;

                //ref
                case Mainboard.SYSTEMINFOR.DDRREFVOL1:
                    def = true;
                    // DDRRef holds RefVol_Upper 281000 at position 157.
                    index13 = (int)vt.DDRRef.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(index13) > -1)
                        maxIndex = vt.DDRRef.IndexOf(index13);
                    else
                        maxIndex = 0;
                    def = false;
                    minIndex = 0;
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL2:
                case Mainboard.SYSTEMINFOR.DDRREFVOL3:
                    def = true;
                    // DDRREFVOL2 and DDRREFVOL3 share DDRRef2 and RefVol2_Upper 81000. With the
                    // 60000-base table, 81000 is code 170 at position 138 (96 low entries + 42).
                    index15 = (int)vt.DDRRef2.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(index15) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(index15);
                    else
                        maxIndex = 0;
                    def = false;
                    minIndex = 0;
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL4:
                    def = true;
                    index17 = (int)vt.DDRRef4.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(index17) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(index17);
                    else
                        maxIndex = 0;
                    def = false;
                    minIndex = 0;
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL5:
                    def = true;
                    index19 = (int)vt.DDRRef5.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(index19) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(index19);
                    else
                        maxIndex = 0;
                    def = false;
                    minIndex = 0;
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL6:
                    def = true;
                    index21 = (int)vt.DDRRef6.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(index21) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(index21);
                    else
                        maxIndex = 0;
                    def = false;
                    minIndex = 0;
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL7:
                    def = true;
                    index23 = (int)vt.DDRRef7.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(index23) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(index23);
                    else
                        maxIndex = 0;
                    def = false;
                    minIndex = 0;
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL8:
                    def = true;
                    index25 = (int)vt.DDRRef8.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    if (vt.DDRRef8.IndexOf(index25) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(index25);
                    else
                        maxIndex = 0;
                    def = false;
                    minIndex = 0;
                    break;

                case Mainboard.SYSTEMINFOR.OFFSET1:
                case Mainboard.SYSTEMINFOR.OFFSET2:
                    def = true;
                    // OFFSET1 and OFFSET2 search VolOffset1 against 5000, which is position 50. If
                    // the entry is not found, the fallback is the last position, 990.
                    index27 = (int)vt.VolOffset1.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(index27) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(index27);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    def = false;
                    minIndex = 0;
                    break;
                case Mainboard.SYSTEMINFOR.OFFSET3:
                    def = true;
                    // VolOffset3 holds 10000 at position 100.
                    index29 = (int)vt.VolOffset3.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(index29) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(index29);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    def = false;
                    minIndex = 0;
                    break;
                case Mainboard.SYSTEMINFOR.OFFSET4:
                case Mainboard.SYSTEMINFOR.OFFSET5:
                case Mainboard.SYSTEMINFOR.OFFSET6:
                    def = true;
                    // OFFSET4 to OFFSET6 search VolOffset4; 20000 is at position 200.
                    index31 = (int)vt.VolOffset4.OrderBy(p => this.GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(index31) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(index31);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    def = false;
                    minIndex = 0;
                    break;
            }
        }
        /// <summary>
        /// Auto entry -1 at position 0, then 60000 to 155000 in steps of 500, for 192 entries.
        /// There is no code list because VOL1 is written by value.
        /// </summary>
        private void buildVolTable1()
        {
            long InitValue = 60000;
            long UpBound = 155000;
            long value = 0;
            int loopStep = 0;

            vt.Vol1.Add(-1); // Auto
            // 60000-155000:500 (191)
            do
            {
                // The loop stops only when value equals UpBound exactly; step 190 gives 60000 +
                // 95000 = 155000, which is reached because 95000 is a multiple of 500.
                value = InitValue + (500 * loopStep);
                vt.Vol1.Add(value);
                loopStep++;
            } while (value != UpBound);
        }
        /// <summary>
        /// Code and value lists grow together, so one position indexes both. Codes 45 down to 1
        /// give 60000..104000 in steps of 1000, and codes 128..223 give 105000..200000, for 141
        /// entries.
        /// </summary>
        private void buildVolTable2()
        {
            int index = 45;
            for (; index >= 1; index--)
            {
                vt.Vol2ToSMBVal.Add(index);// HEX Value Low
                // Math.Abs turns the signed quotient positive. For code 30: (30−45)×44000 =
                // −660000, divided by −44 gives 15000, so the value is 75000.
                vt.Vol2.Add(60000 + Math.Abs(((index - 45) * 44000) / -44));
            }

            index = 128;
            for (; index <= 223; index++)
            { //95
                vt.Vol2ToSMBVal.Add(index);// HEX Value High
                vt.Vol2.Add(105000 + Math.Abs(((index - 128) * 95000) / 95));
            }
        }

        /// <summary>
        /// Codes 163..129 give 60000..94000 and codes 0..105 give 95000..200000, for 141 entries;
        /// code 0x80 is absent.
        /// </summary>
        private void buildVolTable3()
        {
            int index = 163;
            for (; index >= 129; index--)
            {
                vt.Vol3ToSMBVal.Add(index);// HEX Value Low
                vt.Vol3.Add(60000 + Math.Abs(((index - 163) * 34000) / -34));
            }

            index = 0;
            for (; index <= 105; index++)
            {
                vt.Vol3ToSMBVal.Add(index);// HEX Value High
                vt.Vol3.Add(95000 + Math.Abs(((index - 0) * 105000) / 105));
            }
        }
        /// <summary>
        /// Codes 168..129 give 60000..99000 and codes 0..100 give 100000..200000, for 141 entries.
        /// buildRefVolTable4, 6 and 8 produce the same layout.
        /// </summary>
        private void buildVolTable4()
        {
            int index = 168;
            for (; index >= 129; index--)
            {
                vt.Vol4ToSMBVal.Add(index);// HEX Value Low
                vt.Vol4.Add(60000 + Math.Abs(((index - 168) * 39000) / -39));
            }

            index = 0;
            for (; index <= 100; index++)
            {
                vt.Vol4ToSMBVal.Add(index);// HEX Value High
                vt.Vol4.Add(100000 + Math.Abs(((index - 0) * 100000) / 100));
            }
        }

        /// <summary>
        /// Codes 188..129 give 60000..119000 and codes 0..80 give 120000..200000, for 141 entries.
        /// </summary>
        private void buildVolTable5()
        {
            int index = 188;
            for (; index >= 129; index--)
            {
                vt.Vol5ToSMBVal.Add(index);// HEX Value Low
                vt.Vol5.Add(60000 + Math.Abs(((index - 188) * 59000) / -59));
            }

            index = 0;
            for (; index <= 80; index++)
            {
                vt.Vol5ToSMBVal.Add(index);// HEX Value High
                vt.Vol5.Add(120000 + Math.Abs(((index - 0) * 80000) / 80));
            }
        }

        /// <summary>
        /// The low segment matches Vol5, but the high segment stops at code 40, which is 160000,
        /// for 101 entries. Each multiplier and divisor pair divides exactly, so every step is
        /// 1000.
        /// </summary>
        private void buildVolTable6()
        {
            int index = 188;
            for (; index >= 129; index--)
            {
                vt.Vol6ToSMBVal.Add(index);// HEX Value Low
                vt.Vol6.Add(60000 + Math.Abs(((index - 188) * 59000) / -59));
            }

            index = 0;
            for (; index <= 40; index++)
            {
                vt.Vol6ToSMBVal.Add(index);// HEX Value High
                vt.Vol6.Add(120000 + Math.Abs(((index - 0) * 40000) / 40));
            }
        }

        /// <summary>
        /// 991 entries where code equals position and value is position × 100, from 0 to 99000. All
        /// six offset builders produce this same table.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                // Because code equals position, position 50 always means 5000, which is what
                // getWarningLevel and IsWarningLevel rely on.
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
        /// Fills the tables for one SYSTEMINFOR value. CPU-derived tables are built only while
        /// empty, so a repeat call leaves them alone; FSB is passed to BuildFSBTable every time.
        /// The voltage builders append without clearing (except buildRefVolTable2), so each is
        /// meant to run once. They run only when the item's SystemInfor label is non-empty, and
        /// getVol and setVol use the same label gates, so an item with a blank label has no table
        /// and is never indexed.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch ((Mainboard.SYSTEMINFOR)Vol)
            {
                case Mainboard.SYSTEMINFOR.GPUFREQUENCY:
                    // The list field is passed by ref, so the CPU builder fills vt's own list.
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case Mainboard.SYSTEMINFOR.RINGRATIO:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case Mainboard.SYSTEMINFOR.CPURATIO:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case Mainboard.SYSTEMINFOR.EXTERNAL_CLOCK:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case Mainboard.SYSTEMINFOR.VOL1:
                    if (SystemInfor(6) != "")
                        buildVolTable1();
                    break;
                case Mainboard.SYSTEMINFOR.VOL2:
                    if (SystemInfor(7) != "")
                        buildVolTable2();
                    break;
                case Mainboard.SYSTEMINFOR.VOL3:
                    if (SystemInfor(8) != "")
                        buildVolTable3();
                    break;
                case Mainboard.SYSTEMINFOR.VOL4:
                    if (SystemInfor(9) != "")
                        buildVolTable4();
                    break;
                case Mainboard.SYSTEMINFOR.VOL5:
                    if (SystemInfor(10) != "")
                        buildVolTable5();
                    break;
                case Mainboard.SYSTEMINFOR.MOS:
                    if (SystemInfor(11) != "")
                        buildVolTable6();
                    break;

                case Mainboard.SYSTEMINFOR.DDRREFVOL1:
                    if (SystemInfor(17) != "")
                        buildRefVolTable();
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL2:
                    if (SystemInfor(18) != "")
                        buildRefVolTable2();
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL3:
                    if (SystemInfor(19) != "")
                        buildRefVolTable3();
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL4:
                    if (SystemInfor(20) != "")
                        buildRefVolTable4();
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL5:
                    if (SystemInfor(21) != "")
                        buildRefVolTable5();
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL6:
                    if (SystemInfor(22) != "")
                        buildRefVolTable6();
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL7:
                    if (SystemInfor(23) != "")
                        buildRefVolTable7();
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL8:
                    if (SystemInfor(24) != "")
                        buildRefVolTable8();
                    break;

                case Mainboard.SYSTEMINFOR.OFFSET1:
                    if (SystemInfor(27) != "")
                        buildVolOffsetTable1();
                    break;
                case Mainboard.SYSTEMINFOR.OFFSET2:
                    if (SystemInfor(28) != "")
                        buildVolOffsetTable2();
                    break;
                case Mainboard.SYSTEMINFOR.OFFSET3:
                    if (SystemInfor(29) != "")
                        buildVolOffsetTable3();
                    break;
                case Mainboard.SYSTEMINFOR.OFFSET4:
                    if (SystemInfor(30) != "")
                        buildVolOffsetTable4();
                    break;
                case Mainboard.SYSTEMINFOR.OFFSET5:
                    if (SystemInfor(31) != "")
                        buildVolOffsetTable5();
                    break;
                case Mainboard.SYSTEMINFOR.OFFSET6:
                    if (SystemInfor(32) != "")
                        buildVolOffsetTable6();
                    break;
                // 50 threshold strings, from "100 rpm" up to "5000 rpm".
                case Mainboard.SYSTEMINFOR.CPUFAN_THRESHOLD:
                    string strAdd;
                    for (int i = 1; i <= 50; ++i)
                    {
                        strAdd = i * 100 + " rpm";
                        csFanThreshold.Add(strAdd);
                    }
                    break;
                case Mainboard.SYSTEMINFOR.CPUFAN:
                case Mainboard.SYSTEMINFOR.CPUFAN_SPEED:
                    // Four fan control choices in descending order; position 0 is "100".
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;

                // These values have no table to build.
                case Mainboard.SYSTEMINFOR.GPURATIO:
                case Mainboard.SYSTEMINFOR.PLLSTATE:
                case Mainboard.SYSTEMINFOR.VDIMM_C:
                case Mainboard.SYSTEMINFOR.VDIMM1:
                case Mainboard.SYSTEMINFOR.VDIMM2:
                case Mainboard.SYSTEMINFOR.VDIMM_SPEED:
                case Mainboard.SYSTEMINFOR.DDRREFVOL1Name:
                case Mainboard.SYSTEMINFOR.ENABLE_GT:
                case Mainboard.SYSTEMINFOR.ENABLE_RING:
                    break;
            }
        }

        /// <summary>
        /// Codes 254..129 give 124000..249000 (code 129: 124000 + (−125×125000)/−125 = 249000),
        /// then codes 0..127 give 250000..377000, for 254 entries with code 0 at position 126.
        /// </summary>
        private void buildRefVolTable()
        {
            int index = 254;
            for (; index >= 129; index--)
            {
                vt.DDRRefToSMBVal.Add(index);// HEX Value Low
                vt.DDRRef.Add(124000 + Math.Abs(((index - 254) * 125000) / -125));
            }

            index = 0;
            for (; index <= 0x7f; index++)
            {
                vt.DDRRefToSMBVal.Add(index);// HEX Value High
                vt.DDRRef.Add(250000 + Math.Abs(((index - 0) * 127000) / 127));
            }
        }
        /// <summary>
        /// Scales the table to the current MOS setting. The base is half the Vol6 value at the
        /// current MOS position, or 60000 when getVol cannot place the reading. Codes from middle
        /// down to 1 run from 12000 up to base − 500. Codes from 128 upward run from base to
        /// 123500. With MOS at 120000 the base is 60000: threshold 59500, middle 96, bottom_index
        /// 255, 224 entries.
        /// </summary>
        private void buildRefVolTable2()
        {
            int vcc_io = 0;
            this.getVol((int)Mainboard.SYSTEMINFOR.MOS, ref vcc_io, true);
            // MOS at 120000 gives a base of 60000; the highest Vol6 entry, 160000, gives 80000.
            long base_value = vcc_io >= 0 ? (vt.Vol6[vcc_io] / 2) : 60000;

            long min = 1;
            long threshold = base_value - 500;
            long base_index = 128;
            long base_volt = base_value;

            // Unlike the other builders, this one clears its lists first, so a second call
            // replaces the table instead of appending to it.
            this.vt.DDRRef2ToSMBVal.Clear();
            this.vt.DDRRef2.Clear();

            int middle;
            {
                // middle is both the first low code and the number of low entries. With base 80000
                // it is (79500 − 12000)/500 + 1 = 136.
                int index = middle = (int)((threshold - 12000) / 500) + 1;
                for (; index >= min; index--)
                {
                    // Low codes are clamped to 0x7f. With middle 136, the codes 136 down to 128
                    // are all written as 0x7f.
                    this.vt.DDRRef2ToSMBVal.Add(index > 0x7f ? 0x7f : index);// HEX Value Low
                    // Linear interpolation: with middle 96 and threshold 59500, code 48 gives
                    // 12000 + |(48−96)×47500/(1−96)| = 12000 + 24000 = 36000.
                    this.vt.DDRRef2.Add(12000 + Math.Abs(((index - middle) * (threshold - 12000)) / (min - middle)));
                }
            }

            {
                int index = middle = (int)base_index;
                // bottom_index = (123500 − base)/500 + 128. Base 60000 gives 255; base 80000 gives
                // 215, which is 88 high entries.
                var bottom_index = (int)((123500 - base_volt) / 500) + (int)base_index;
                for (; index <= bottom_index; index++)
                {
                    // High codes are clamped to 0xfe. With bottom_index 255, the last position
                    // also gets 0xfe, so two positions share that code.
                    this.vt.DDRRef2ToSMBVal.Add(index > 0xfe ? 0xfe : index);// HEX Value High
                    // For base 60000, code 170 gives 60000 + 42×63500/127 = 81000.
                    this.vt.DDRRef2.Add(base_volt + Math.Abs(((index - middle) * (123500 - base_volt)) / (bottom_index - middle)));
                }
            }
        }
        /// <summary>
        /// Codes 96..1 give 12000..59500 and codes 128..255 give 60000..123500, 224 entries. This
        /// is the layout buildRefVolTable2 produces for a 60000 base.
        /// </summary>
        private void buildRefVolTable3()
        {
            int index = 96;
            for (; index >= 1; index--)
            {
                vt.DDRRef3ToSMBVal.Add(index);// HEX Value Low
                vt.DDRRef3.Add(12000 + Math.Abs(((index - 96) * 47500) / -95));
            }

            index = 128;
            for (; index <= 0xff; index++)
            {
                vt.DDRRef3ToSMBVal.Add(index);// HEX Value High
                vt.DDRRef3.Add(60000 + Math.Abs(((index - 128) * 63500) / 127));
            }
        }
        private void buildRefVolTable4()
        {
            int index = 168;
            for (; index >= 129; index--)
            {
                vt.DDRRef4ToSMBVal.Add(index);// HEX Value Low
                vt.DDRRef4.Add(60000 + Math.Abs((((index - 168) * 39000) / -39)));
            }

            index = 0;
            for (; index <= 100; index++)
            {
                vt.DDRRef4ToSMBVal.Add(index);// HEX Value High
                vt.DDRRef4.Add(100000 + Math.Abs(((index - 0) * 100000) / 100));
            }
        }
        /// <summary>
        /// Same layout as Vol1: Auto -1 at position 0, then 60000..155000 in steps of 500.
        /// </summary>
        private void buildRefVolTable5()
        {
            long InitValue = 60000;
            long UpBound = 155000;
            long value = 0;
            int loopStep = 0;

            vt.DDRRef5.Add(-1); // Auto
            // 60000-155000:500 (191)
            do
            {
                value = InitValue + (500 * loopStep);
                vt.DDRRef5.Add(value);
                loopStep++;
            } while (value != UpBound);
        }
        private void buildRefVolTable6()
        {
            int index = 168;
            for (; index >= 129; index--)
            {
                vt.DDRRef6ToSMBVal.Add(index);// HEX Value Low
                vt.DDRRef6.Add(60000 + Math.Abs(((index - 168) * 39000) / -39));
            }

            index = 0;
            for (; index <= 100; index++)
            {
                vt.DDRRef6ToSMBVal.Add(index);// HEX Value High
                vt.DDRRef6.Add(100000 + Math.Abs(((index - 0) * 100000) / 100));
            }
        }
        /// <summary>
        /// 21 entries: codes 128..148 give 100000..120000 in steps of 1000.
        /// </summary>
        private void buildRefVolTable7()
        {
            // 100000 - 120000:1000
            for (int i = 128; i <= 148; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + Math.Abs(((i - 128) * 20000) / 20));
            }
        }
        private void buildRefVolTable8()
        {
            int index = 168;
            for (; index >= 129; index--)
            {
                vt.DDRRef8ToSMBVal.Add(index);// HEX Value Low
                vt.DDRRef8.Add(60000 + Math.Abs(((index - 168) * 39000) / -39));
            }

            index = 0;
            for (; index <= 100; index++)
            {
                vt.DDRRef8ToSMBVal.Add(index);// HEX Value High
                vt.DDRRef8.Add(100000 + Math.Abs(((index - 0) * 100000) / 100));
            }
        }

        /// <summary>
        /// pos is a position in the tables built above and is not range-checked here, so it must be
        /// valid for the rail's table. Register rails are written with their table code, with 0x00
        /// in place of 0x80 to match getVol's read remapping. VOL1 and DDRREFVOL5 are written by
        /// value, and the ring ratio through setRingMutilper.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch ((Mainboard.SYSTEMINFOR)Vol)
            {
                case Mainboard.SYSTEMINFOR.RINGRATIO:
                    if (SystemInfor(3) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.VOL1:
                    if (SystemInfor(6) != "")
                    {
                        if (bSupportISL)
                        {
                            // With the regulator present, the value goes to register pair (0x80,
                            // 0x00) and no INI flag is written, so getVol keeps reading the
                            // regulator.
                            isl95858.setVolReg(0x80, (int)vt.Vol1[pos], 0x00);
                        }
                        else
                        {
                            // Without the regulator, the same table value sets both core and ring
                            // voltage. The INI flag then makes later getVol calls skip the BIOS
                            // figure and use getVCoreOffset. Choosing the Auto position passes -1
                            // to both setters.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }
                    break;

                case Mainboard.SYSTEMINFOR.VOL2:
                    // Vol2 position 45 holds code 0x80, so 0x00 is written; getVol later reads
                    // 0x00, maps it back to 0x80 and returns position 45.
                    if (SystemInfor(7) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol2ToSMBVal[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.VOL3:
                    if (SystemInfor(8) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol3ToSMBVal[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.VOL4:
                    if (SystemInfor(9) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol4ToSMBVal[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.VOL5:
                    if (SystemInfor(10) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol5ToSMBVal[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.MOS:
                    if (SystemInfor(11) != "")
                    {
                        int _mos = 0;
                        // The ramp starts from the position read from the device now, not from a
                        // cached value.
                        // When the device value is not in the table, the target is written directly.
                        this.getVol((int)Mainboard.SYSTEMINFOR.MOS, ref _mos, true);
                        if (_mos < 0)
                            _mos = pos;
                        // The rail moves toward the target by at most five table positions per
                        // write, and each write lands on a table code. From position 10 to 22 it
                        // writes positions 15, 20 and 22; from 22 down to 10 it writes 17, 12 and
                        // 10. Each step approaches pos without passing it, so the loop ends.
                        if (pos >= _mos)
                        {
                            while (true)
                            {
                                // The next position is the smaller of _mos + 5 and pos.
                                _mos = pos > _mos + 5 ? _mos + 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[_mos] == 0x80 ? 0x00 : vt.Vol6ToSMBVal[_mos]);
                                if (pos == _mos)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                // The next position is the larger of _mos − 5 and pos.
                                _mos = pos < _mos - 5 ? _mos - 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[_mos] == 0x80 ? 0x00 : vt.Vol6ToSMBVal[_mos]);
                                if (pos == _mos)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL1:
                    // The super I/O GPIO output is set before each DDRREFVOL1 to DDRREFVOL3 write,
                    // even when the item's label is blank and the SMBus write is skipped.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                    if (SystemInfor(17) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRefToSMBVal[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                    if (SystemInfor(18) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                    // DDRREFVOL3 writes codes from the DDRRef2 table, matching how getVol decodes
                    // it.
                    if (SystemInfor(19) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL4:
                    if (SystemInfor(20) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL5:
                    if (SystemInfor(21) != "")
                    {
                        // The regulator path uses register pair (0x80, 0x01). Otherwise setGTVol
                        // runs and the INI flag "VOL"/"GPU" is written, which switches getVol to
                        // getGTOffset.
                        if (bSupportISL)
                        {
                            isl95858.setVolReg(0x80, (int)vt.DDRRef5[pos], 0x01);
                        }
                        else
                        {
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL6:
                    if (SystemInfor(22) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL7:
                    if (SystemInfor(23) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL8:
                    if (SystemInfor(24) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef8ToSMBVal[pos]);
                    break;

                case Mainboard.SYSTEMINFOR.OFFSET1:
                    // Offset indices follow getVol's mapping (OFFSET2 → 2, OFFSET3 → 1); changing
                    // one side alone would make reads and writes use different indices.
                    if (SystemInfor(27) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.OFFSET2:
                    if (SystemInfor(28) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.OFFSET3:
                    if (SystemInfor(29) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.OFFSET4:
                    if (SystemInfor(30) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.OFFSET5:
                    if (SystemInfor(31) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case Mainboard.SYSTEMINFOR.OFFSET6:
                    if (SystemInfor(32) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Returns a label or flag string per item, and "" for items without a case. An empty
        /// string is what every gate in this class tests. VOL1, DDRREFVOL5 and OCUNLOCK get a value
        /// only when the board string sMB contains "Z1". The ring ratio label is empty while the
        /// CPU reports its mailbox locked.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string strTmp = "";

            switch ((Mainboard.SYSTEMINFOR)info)
            {
                case Mainboard.SYSTEMINFOR.VENDOR:
                    strTmp = "Intel";
                    break;
                case Mainboard.SYSTEMINFOR.BASE_BOARD:
                    strTmp = this.sMB;
                    break;
                case Mainboard.SYSTEMINFOR.VENDOR_LEDTDETECTION:
                    strTmp = "Intel";
                    break;

                case Mainboard.SYSTEMINFOR.BOARD_FOR_LED:
                    strTmp = this.sMB;
                    break;
                case Mainboard.SYSTEMINFOR.SUPERIO_NAME1:
                    strTmp = "Nuvoton";
                    break;
                case Mainboard.SYSTEMINFOR.SUPER_CHIP_NAME1:
                    strTmp = "NCT6793D";
                    break;
                case Mainboard.SYSTEMINFOR.RINGRATIO:
                    // LockMailBox is called on every evaluation, so the ring gates in buildTable,
                    // getVol and setVol follow the CPU state at call time.
                    strTmp = this.CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case Mainboard.SYSTEMINFOR.CPURATIO:
                    strTmp = "CPU Ratio";
                    break;
                case Mainboard.SYSTEMINFOR.GPURATIO:
                    strTmp = "1";
                    break;
                case Mainboard.SYSTEMINFOR.PLLSTATE:
                    strTmp = "1";
                    break;
                case Mainboard.SYSTEMINFOR.EXTERNAL_CLOCK:
                    break;
                case Mainboard.SYSTEMINFOR.BCLK_SPEED:
                    strTmp = "1";
                    break;
                case Mainboard.SYSTEMINFOR.PPL_SSC:
                    strTmp = "1";
                    break;
                case Mainboard.SYSTEMINFOR.VOL1:
                    strTmp = this.sMB.Contains("Z1") ? "CPU Core voltage" : "";
                    break;
                case Mainboard.SYSTEMINFOR.VOL2:
                    break;
                case Mainboard.SYSTEMINFOR.VOL3:
                    break;
                case Mainboard.SYSTEMINFOR.VOL4:
                    break;
                case Mainboard.SYSTEMINFOR.VOL5:
                    break;
                case Mainboard.SYSTEMINFOR.MOS:
                    // MOS has a non-empty label here, so its table is built and setVol's ramp can
                    // run; VOL2 to VOL5 return "".
                    strTmp = "DRAM voltage";
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL1Name:
                    strTmp = "DDR VREF";
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL1:
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL2:
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL3:
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL4:
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL5:
                    strTmp = this.sMB.Contains("Z1") ? "GT voltage" : "";
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL6:
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL7:
                    strTmp = "PCH voltage";
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL8:
                    break;
                case Mainboard.SYSTEMINFOR.ENABLE_GT:
                    break;
                case Mainboard.SYSTEMINFOR.ENABLE_RING:
                    break;
                case Mainboard.SYSTEMINFOR.OFFSET1:
                    break;
                case Mainboard.SYSTEMINFOR.OFFSET2:
                    break;
                case Mainboard.SYSTEMINFOR.OFFSET3:
                    break;
                case Mainboard.SYSTEMINFOR.OFFSET4:
                    break;
                case Mainboard.SYSTEMINFOR.OFFSET5:
                    break;
                case Mainboard.SYSTEMINFOR.OFFSET6:
                    break;
                case Mainboard.SYSTEMINFOR.VOL14:
                    strTmp = "GT voltage";
                    break;
                case Mainboard.SYSTEMINFOR.VOL15:
                    strTmp = "DRAM voltage";
                    break;
                case Mainboard.SYSTEMINFOR.VOL16:
                    break;
                case Mainboard.SYSTEMINFOR.VOL17:
                    break;
                case Mainboard.SYSTEMINFOR.VOL18:
                    break;
                case Mainboard.SYSTEMINFOR.VOL19:
                    break;
                case Mainboard.SYSTEMINFOR.VOL20:
                    break;
                case Mainboard.SYSTEMINFOR.CPUFAN_THRESHOLD:
                    break;
                case Mainboard.SYSTEMINFOR.CPUFAN:
                    strTmp = "CPU fan 1";
                    break;
                case Mainboard.SYSTEMINFOR.CPUFAN_SPEED:
                    break;
                case Mainboard.SYSTEMINFOR.SYSFAN:
                    strTmp = "SYS fan 1";
                    break;
                case Mainboard.SYSTEMINFOR.SYSFAN2:
                    strTmp = "SYS fan 2";
                    break;
                case Mainboard.SYSTEMINFOR.SYSFAN_SPEED:
                    break;

                case Mainboard.SYSTEMINFOR.CPUFAN_CURRENT:
                    break;
                case Mainboard.SYSTEMINFOR.GT_RATIO:
                    strTmp = "1";
                    break;
                case Mainboard.SYSTEMINFOR.OCUNLOCK:
                    strTmp = this.sMB.Contains("Z1") ? "1" : "";
                    break;

                case Mainboard.SYSTEMINFOR.PCH_TEMP:
                    strTmp = "1";
                    break;
                case Mainboard.SYSTEMINFOR.CPU:
                    strTmp = "CPU";
                    break;
                case Mainboard.SYSTEMINFOR.SYS:
                    strTmp = "System";
                    break;
                case Mainboard.SYSTEMINFOR.PCH:
                    strTmp = "";
                    break;

                case Mainboard.SYSTEMINFOR.LAN1:
                    strTmp = "Intel";
                    break;
                case Mainboard.SYSTEMINFOR.LAN2:
                    strTmp = "Realtek";
                    break;
                case Mainboard.SYSTEMINFOR.IsBiosFlash:
                    // The top bit of the byte decides the flag. Convert.ToByte throws if the
                    // service value does not fit in a byte.
                    byte newbios = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    strTmp = ((newbios >> 7) == 1) ? "1" : "";
                    break;
                case Mainboard.SYSTEMINFOR.IsBiosFlashsupported:
                    byte no1us = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masking with 0x40 keeps only bit 6, so the shift yields 1 exactly when that
                    // bit is set.
                    no1us = (byte)(no1us & 0x40);
                    strTmp = ((no1us >> 6) == 1) ? "1" : "";
                    break;
            }
            return strTmp;
        }

        /// <summary>
        /// Localized display names for the same items, looked up with
        /// Application.Current.FindResource, which throws if a key is missing. The ring and "Z1"
        /// gates mirror SystemInfor. Fan names are fixed English strings, and items without a value
        /// return "".
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string strTmp = "";
            switch ((Mainboard.SYSTEMINFOR)info)
            {
                case Mainboard.SYSTEMINFOR.RINGRATIO:
                    // The mailbox check runs first, so a locked mailbox never looks up the ring
                    // resource key.
                    strTmp = this.CPU.LockMailBox() ? "" : Application.Current.FindResource("m_Ringratio").ToString();
                    break;

                case Mainboard.SYSTEMINFOR.VOL1:
                    // Same "Z1" test as SystemInfor's VOL1 label, so the display name and the
                    // voltage gate agree.
                    strTmp = this.sMB.Contains("Z1") ? Application.Current.FindResource("m_CPUCore_V").ToString() : "";
                    break;
                case Mainboard.SYSTEMINFOR.VOL2:
                    break;
                case Mainboard.SYSTEMINFOR.VOL3:
                    break;
                case Mainboard.SYSTEMINFOR.VOL4:
                    break;
                case Mainboard.SYSTEMINFOR.VOL5:
                    break;
                case Mainboard.SYSTEMINFOR.MOS:
                    strTmp = Application.Current.FindResource("m_DRAM_V").ToString();
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL1Name:
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL1:
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL2:
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL3:
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL4:
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL5:
                    strTmp = this.sMB.Contains("Z1") ? Application.Current.FindResource("m_GT_V").ToString() : "";
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL6:
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL7:
                    strTmp = Application.Current.FindResource("m_PCH_V").ToString();
                    break;
                case Mainboard.SYSTEMINFOR.DDRREFVOL8:
                    break;
                case Mainboard.SYSTEMINFOR.ENABLE_GT:
                    break;
                case Mainboard.SYSTEMINFOR.ENABLE_RING:
                    break;
                case Mainboard.SYSTEMINFOR.OFFSET1:
                    break;
                case Mainboard.SYSTEMINFOR.OFFSET2:
                    break;
                case Mainboard.SYSTEMINFOR.OFFSET3:
                    break;
                case Mainboard.SYSTEMINFOR.OFFSET4:
                    break;
                case Mainboard.SYSTEMINFOR.OFFSET5:
                    break;
                case Mainboard.SYSTEMINFOR.OFFSET6:
                    break;
                case Mainboard.SYSTEMINFOR.VOL14:
                    // VOL14 and DDRREFVOL5 share the "m_GT_V" resource, and MOS and VOL15 share
                    // "m_DRAM_V".
                    strTmp = Application.Current.FindResource("m_GT_V").ToString();
                    break;
                case Mainboard.SYSTEMINFOR.VOL15:
                    strTmp = Application.Current.FindResource("m_DRAM_V").ToString();
                    break;
                case Mainboard.SYSTEMINFOR.VOL16:
                    break;
                case Mainboard.SYSTEMINFOR.VOL17:
                    break;
                case Mainboard.SYSTEMINFOR.VOL18:
                    break;
                case Mainboard.SYSTEMINFOR.VOL19:
                    break;
                case Mainboard.SYSTEMINFOR.VOL20:
                    break;
                case Mainboard.SYSTEMINFOR.CPUFAN:
                    strTmp = "CPU fan 1";
                    break;
                case Mainboard.SYSTEMINFOR.CPUFAN_THRESHOLD:
                    break;
                case Mainboard.SYSTEMINFOR.CPUFAN_SPEED:
                    break;
                case Mainboard.SYSTEMINFOR.SYSFAN:
                    strTmp = "SYS fan 1";
                    break;
                case Mainboard.SYSTEMINFOR.SYSFAN2:
                    strTmp = "SYS fan 2";
                    break;
                case Mainboard.SYSTEMINFOR.SYSFAN_SPEED:
                    break;
                case Mainboard.SYSTEMINFOR.SENSOR:
                    break;
                case Mainboard.SYSTEMINFOR.CPU:
                    strTmp = Application.Current.FindResource("m_CPU").ToString();
                    break;
                case Mainboard.SYSTEMINFOR.SYS:
                    strTmp = Application.Current.FindResource("m_SYS").ToString();
                    break;
                case Mainboard.SYSTEMINFOR.PCH:
                    break;
                case Mainboard.SYSTEMINFOR.CPURATIO:
                    break;
                case Mainboard.SYSTEMINFOR.PLLSTATE:
                    break;
                case Mainboard.SYSTEMINFOR.EXTERNAL_CLOCK:
                    break;
                case Mainboard.SYSTEMINFOR.BCLK_SPEED:
                    break;
                case Mainboard.SYSTEMINFOR.GT_RATIO:
                    break;
                case Mainboard.SYSTEMINFOR.PPL_SSC:
                    break;
                case Mainboard.SYSTEMINFOR.PCH_TEMP:
                    break;
                case Mainboard.SYSTEMINFOR.PCH_SPEED:
                    break;
                case Mainboard.SYSTEMINFOR.VDIMM_C:
                    break;
                case Mainboard.SYSTEMINFOR.VDIMM1:
                    break;
                case Mainboard.SYSTEMINFOR.VDIMM2:
                    break;
                case Mainboard.SYSTEMINFOR.VDIMM_SPEED:
                    break;
                case Mainboard.SYSTEMINFOR.VCCSSC_LIMIT:
                    break;
                case Mainboard.SYSTEMINFOR.SYSFAN1:
                    break;
                case Mainboard.SYSTEMINFOR.SYSFAN2_CURRENT:
                    break;
                case Mainboard.SYSTEMINFOR.DDR_ACTIVE_LIMIT:
                    break;
                default:
                    break;
            }
            return strTmp;
        }
    };
}
