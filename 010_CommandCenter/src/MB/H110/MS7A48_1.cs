/*
 * Implements one Mainboard subclass's support for voltages, ratios and fan lists, all through
 * positions in lookup tables. The constructor opens an INI file and asks isl95858 once whether it
 * is supported. It then fills the tables in parallel, with one buildTable call per integer from 0
 * to 27. Each adjustable rail has a value list and, for SMBus rails, a matching list of raw codes,
 * so one index picks an entry in both. getVol reads hardware, BIOS text or regulator registers,
 * finds the index and caches the value; setVol takes an index and writes it back. SystemInfor
 * gates every item: an empty string means the item is absent, and its table, reads and writes are
 * all skipped.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CommandCenter.Class;
using System.Linq;
namespace CommandCenter.MB.H110
{
    /// <summary>
    /// The class is not partial and declares no fields, so all the state used here is inherited and
    /// filled in by these overrides. That state includes vt, the m_ cached readings, read_INI,
    /// bSupportISL, sMB, csFanThreshold, csFanCtl and the fan numbers.
    /// </summary>
    internal class MS7A48_1 : Mainboard
    {
        #region "Enum Define"

        /// <summary>
        /// These are slave and port pairs passed to Class_MSISMBService.ByteRead/ByteWrite. Several
        /// names share a value (0x20, 0x26, 0x28 and 0x2A each serve more than one rail), which C#
        /// enums allow, so a rail is identified only by its slave and port together.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,

            /// <summary>
            /// VOL1_SLV goes to isl95858 calls rather than to ByteRead, and there the second
            /// argument picks the output: 0 for Voltage_1 and 1 for Voltage_11.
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

            REFVOL5_SLV = 0x80,
            REFVOL5_PORT = 0x01,

            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 0x03,

            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x02,

            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x03,

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }

        /// <summary>
        /// Limits use the same units as the vt value lists, so 120000 in Vol1 is returned by getVol
        /// as 1.2. FSB is the exception: it is compared with vt.FSB entries directly. The warning
        /// methods compare voltages with the Upper members only, and an entry at or above Upper
        /// counts as a warning.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 103,
            FSB_Lower = 97,

            /// <summary>
            /// In Vol1, 136000 sits at index 153. Index 0 holds -1, index 1 holds 60000 and each
            /// further index adds 500, so 1 + (136000 - 60000) / 500 = 153.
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

            /// <summary>
            /// The VolOffset tables hold 100 * index, so VolOffset2_Upper 5000 falls at index 50
            /// and VolOffset4_Upper 20000 at index 200.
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

        #endregion
        /// <summary>
        /// read_INI and bSupportISL are set before the tables are built, and the Voltage_1 and
        /// Voltage_11 paths in getVol and setVol branch on them. The fan numbers are assigned last,
        /// after the parallel pass has returned.
        /// </summary>
        public MS7A48_1()
        {
            // The path is joined by plain concatenation, so strWindir has to end with a directory
            // separator for the file name to be well formed.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            // This flag is probed only here, so Voltage_1 and Voltage_11 keep one read/write path
            // for the life of the object. That path is either regulator registers or BIOS/INI
            // values with setVol1/setGTVol. The literal 0x80 is the same value as VOL1_SLV.
            bSupportISL = isl95858.CheckSupport(0x80, 0);
            #region "supportJudgement" 

            // The upper bound of Parallel.For is exclusive, so buildTable runs for 0 through 27 in
            // no fixed order and possibly on several threads at once. Each case fills its own
            // lists, but buildRefVolTable2 reads vt.Vol6 through getVol, so it needs the Voltage_6
            // table to already hold entries.
            Parallel.For(0, 0x1C, (int i) =>
            {
                // Casting an int that has no named SYSTEMINFOR member still formats, as the plain
                // number, so every iteration writes a log line.
                Class_LogMessage.WriteLog(string.Format("Motherboard-{0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

            #endregion

            // These are plain copies of decimal numbers; the trailing comments give the same
            // values in hex (192 = C0h, 196 = C4h).
            nSysFan1 = 192;//000000C0h
            nSysFan2 = 196;//000000C4h

            nSysFan1_Bank = 1;
            nSysFan2_Bank = 3;
            nSysFan1_Speed = 1;
            nSysFan2_Speed = 17;

            nDefaultSysFan_1 = 0x0;
            nDefaultSysFan_2 = 0x12;
            nDefaultSysFanSpeed_1 = 0x36;
            nDefaultSysFanSpeed_2 = 0x38;

        }
        /// <summary>
        /// Fan control goes straight to the super-I/O service, which keeps no state in this class.
        /// setAutoFanEnd returns that service's bool unchanged.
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
        /// Returns the reading for item Vol divided by 100000 and puts its table index in pos1.
        /// Hardware is read only when bHWAction is true and SystemInfor reports the item; otherwise
        /// the cached m_ field from the last read is returned. A code that matches no table entry
        /// leaves pos1 at -1 and the cached value unchanged, because each store from a table is
        /// range-checked. Example: a cached m_Vol2 of 105000 returns 1.05.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float fvol = 0;
            byte byteVal = 0;
            // pos1 is reset first, so every skipped branch reports position 0. Any Vol outside the
            // switch also returns 0, since fvol stays 0.
            pos1 = 0;
            List<string> sl_BIOS = new List<string>();
            String strTemp = "";
            bool bFile = false;
            switch (Vol)
            {
                // The ring multiplier is reported as a position, not a value: fvol becomes pos1,
                // so the return is pos1 / 100000 and the useful result is pos1 itself.
                case (int)SYSTEMINFOR.vocType_Real:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.vocType_Real) != "")
                    {
                        float curRingMutilper = getRingsetMutilper(true);
                        // A current multiplier of 0 or 83 is searched as -1, so those readings
                        // give pos1 -1 unless RingRatio holds a -1 entry.
                        float refRingMutilper = (curRingMutilper != 0 && curRingMutilper != 83) ? curRingMutilper : -1;
                        pos1 = vt.RingRatio.IndexOf(refRingMutilper);
                    }
                    fvol = pos1;
                    break;
                case (int)SYSTEMINFOR.Voltage_1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Voltage_1) != "")
                    {
                        #region Read-Vol

                        // On the regulator path the register value must equal a Vol1 entry
                        // exactly. If it does not, pos1 is -1 and m_Vol1 keeps the raw register
                        // value without snapping.
                        if (bSupportISL)
                        {
                            m_Vol1 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0);
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                        else
                        {
                            // setVol writes this flag as "on" when it sets the core voltage
                            // without the regulator. After that, reads take the value from
                            // getVCoreOffset instead of the BIOS setting.
                            if (read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                m_Vol1 = getVCoreOffset();
                            }
                            else
                            {
                                // The BIOS setting is parsed from text, and a positive number is
                                // multiplied by 100: a parsed 1250 becomes 125000 and is reported
                                // as 1.25. Zero, a negative number, bFile false or a parse
                                // exception all fall back to getVCoreOffset.
                                strTemp = Class_MSIBIOSDataService.GetBIOSC(ref sl_BIOS, "CPU Core Voltage ", "Overclocking", ref bFile, "false","",1);
                                if (bFile)
                                {
                                    try
                                    {
                                        int secell = (int)Class_LogMessage.StringToInt(strTemp);
                                        m_Vol1 = (secell > 0) ? (secell * 100) : getVCoreOffset();
                                    }
                                    catch (Exception ex)
                                    {
                                        m_Vol1 = getVCoreOffset();
                                    }
                                }
                                else
                                    m_Vol1 = getVCoreOffset();
                            }
                            // The value is snapped to the Vol1 entry that GetVoltageDiscount ranks
                            // first. OrderBy is stable, so on equal keys the earlier entry wins,
                            // and First throws if Vol1 is empty. The matched entry is then stored
                            // back, so after this path m_Vol1 holds a table value.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy<long, int>(p => GetVoltageDiscount(m_Vol1, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                        #endregion
                    }
                    fvol = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.Voltage_2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Voltage_2) != "")
                    {
                        // Convert.ToByte narrows the SMBus result before the code lookup.
                        byteVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));

                        // Vol2 keeps code 0x80 for 105000, and setVol writes 0x80 out as 0x00. A
                        // read of 0 is therefore turned back into 0x80 to find that entry; 0
                        // itself is not in Vol2ToSMBVal and would give pos1 -1.
                        if (byteVal == 0) byteVal = 0x80;
                        pos1 = vt.Vol2ToSMBVal.IndexOf(byteVal);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count()) m_Vol2 = vt.Vol2[pos1];
                    }
                    fvol = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.Voltage_3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Voltage_3) != "")
                    {
                        byteVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));

                        // Vol3 holds 0x00 for 95000 and has no 0x80 code, so the swap runs the
                        // other way: a raw 0x80 is looked up as 0.
                        if (byteVal == 0x80) byteVal = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(byteVal);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count()) m_Vol3 = vt.Vol3[pos1];
                    }
                    fvol = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.Voltage_4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Voltage_4) != "")
                    {
                        byteVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));

                        // Vol4 has the same shape: code 0 is the 100000 entry at index 40, and
                        // 0x80 is not in the code list.
                        if (byteVal == 0x80) byteVal = 0x00;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(byteVal);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos1];
                    }
                    fvol = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.Voltage_5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Voltage_5) != "")
                    {
                        byteVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        // Vol5: code 0 is 120000 at index 60.
                        if (byteVal == 0x80) byteVal = 0x00;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(byteVal);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                    }
                    fvol = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.Voltage_6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Voltage_6) != "")
                    {
                        byteVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        // Vol6, the DRAM rail: code 0 is 120000 at index 60, and each further
                        // index adds 1000.
                        if (byteVal == 0x80) byteVal = 0x00;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(byteVal);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
                    }
                    fvol = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.Voltage_7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Voltage_7) != "")
                    {
                        byteVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        // In DDRRef, code 0 is 250000 at index 126, and 0x80 does not appear.
                        if (byteVal == 0x80) byteVal = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(byteVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
                    }
                    fvol = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.Voltage_8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Voltage_8) != "")
                    {
                        byteVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // This uses the same 0/0x80 swap as Voltage_2. buildRefVolTable2 starts
                        // its upper run at code 128, so that code marks the half-DRAM midpoint
                        // entry.
                        if (byteVal == 0) byteVal = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(byteVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    fvol = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.Voltage_9:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Voltage_9) != "")
                    {
                        byteVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (byteVal == 0) byteVal = 0x80;
                        // This reads its own port but looks the code up in the DDRRef2 lists, the
                        // same ones Voltage_8 uses, so both reference rails share one
                        // code-to-value map.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(byteVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    fvol = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.Voltage_10:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Voltage_10) != "")
                    {
                        byteVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (byteVal == 0x80) byteVal = 0x00;
                        // DDRRef4 has the Vol4 layout: code 0 is 100000 at index 40.
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(byteVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count()) m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    fvol = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.Voltage_11:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Voltage_11) != "")
                    {
                        #region Read-Vol

                        // This follows the same flow as Voltage_1, using regulator output 1, the
                        // GPU INI flag, the GT BIOS setting and getGTOffset. The value is snapped
                        // to DDRRef5, which has the Vol1 layout of -1 followed by 60000..155000.
                        if (bSupportISL)
                        {
                            m_RefVol5 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 1);
                            pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                        }
                        else
                        {
                            if (read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                            {
                                m_RefVol5 = getGTOffset();
                            }
                            else
                            {
                                strTemp = Class_MSIBIOSDataService.GetBIOSC(ref sl_BIOS, "CPU GT Voltage ", "Overclocking", ref bFile, "false", "", 1);
                                if (bFile)
                                {
                                    try
                                    {
                                        int secell = (int)Class_LogMessage.StringToInt(strTemp);
                                        m_RefVol5 = (secell > 0) ? (secell * 100) : getGTOffset();
                                    }
                                    catch (Exception ex)
                                    {
                                        m_RefVol5 = getGTOffset();
                                    }
                                }
                                else
                                    m_RefVol5 = getGTOffset();
                            }
                            // Snapping works as for Voltage_1: the first entry by
                            // GetVoltageDiscount, with ties going to the earlier index, and First
                            // throws on an empty DDRRef5.
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy<long, int>(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                        #endregion
                    }
                    fvol = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.Voltage_12:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Voltage_12) != "")
                    {
                        // DDRRef6 has the Vol4 layout, with 0x80 reads treated as 0.
                        byteVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (byteVal == 0x80) byteVal = 0x00;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(byteVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count()) m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    fvol = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.Voltage_13:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Voltage_13) != "")
                    {
                        byteVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        // DDRRef7 stores 0x80 for 100000 (index 40) and has no 0 code, so a read
                        // of 0 is mapped to 0x80, mirroring the write in setVol.
                        if (byteVal == 0) byteVal = 0x80;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(byteVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count()) m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    fvol = m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.Voltage_14:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Voltage_14) != "")
                    {
                        byteVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        // DDRRef8 has the Vol4 layout again.
                        if (byteVal == 0x80) byteVal = 0x00;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(byteVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count()) m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    fvol = m_RefVol8;
                    break;
                case (int)SYSTEMINFOR.Voltage_15:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Voltage_15) != "")
                    {
                        // Offset channel numbers are not in Voltage order: Voltage_15 uses 0,
                        // Voltage_16 uses 2, Voltage_17 uses 1, then 3, 4 and 5. setVol uses the
                        // same mapping, so a read and a write of one item touch the same channel.
                        m_VolOffset1 = getVolOffset(0);
                        // IndexOf needs an exact match with a 100 * i entry. A reading such as 150
                        // is not a multiple of 100, so it gives pos1 -1 while still being
                        // returned.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    fvol = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.Voltage_16:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Voltage_16) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    fvol = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.Voltage_17:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Voltage_17) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    fvol = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.Voltage_18:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Voltage_18) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    fvol = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.Voltage_19:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Voltage_19) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    fvol = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.Voltage_20:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Voltage_20) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    fvol = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.Monitor4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Monitor4) != "")
                    {
                        // Monitor values are scaled by 100 before the final division, so a raw
                        // 1200 returns 1.2 (1200 * 100 / 100000). This reading is taken once,
                        // without the retry loop the other monitors use.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Class_PELRAVELSuperIOService.ECMonitorInfor.vol_VSB);
                    }
                    fvol = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.Monitor5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Monitor5) != "")
                    {
                        // The read comes before both tests, so this takes at most seven reads (i =
                        // 0 to 6) and stops early at the first positive value. If every read is 0
                        // or less, the last one is kept. The factor 2 doubles the raw value before
                        // scaling.
                        for (int i = 0; ; i++)
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Class_PELRAVELSuperIOService.ECMonitorInfor.vol_SVCCGI) * 2;
                            if (i > 5)
                                break;
                            if (m_HWVol2 > 0)
                                break;
                        }
                    }
                    fvol = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.Monitor6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Monitor6) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            // This uses the same retry pattern as Monitor5, without doubling.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Class_PELRAVELSuperIOService.ECMonitorInfor.vol_DDRIO);
                            if (i > 5)
                                break;
                            if (m_HWVol3 > 0)
                                break;
                        }
                    }
                    fvol = m_HWVol3 * 100;
                    break;
                #region "CPU"
                case (int)SYSTEMINFOR.Monitor3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Monitor3) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            // The CPU core monitor uses the same seven-read retry, with no
                            // doubling.
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Class_PELRAVELSuperIOService.ECMonitorInfor.vol_VCPU);
                            if (i > 5)
                                break;
                            if (m_HWVol4 > 0)
                                break;
                        }
                    }
                    fvol = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.Monitor7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Monitor7) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            // The channel constant comes from NCT6793_Ref rather than
                            // ECMonitorInfor, and the reading is doubled like Monitor5.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Class_PELRAVELSuperIOService.NCT6793_Ref.vol_VIN0) * 2;
                            if (i > 5)
                                break;
                            if (m_HWVol5 > 0)
                                break;
                        }
                    }
                    fvol = m_HWVol5 * 100;
                    break;

                #endregion
                case (int)SYSTEMINFOR.Monitor10:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Monitor10) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            // Monitor10 and Monitor8 both read vol_VSA but cache it in separate
                            // fields (m_HWVol6 and m_HWVol7), so their results differ only by when
                            // each was last read.
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Class_PELRAVELSuperIOService.ECMonitorInfor.vol_VSA);
                            if (i > 5)
                                break;
                            if (m_HWVol6 > 0)
                                break;
                        }
                    }
                    fvol = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.Monitor8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Monitor8) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)Class_PELRAVELSuperIOService.ECMonitorInfor.vol_VSA);
                            if (i > 5)
                                break;
                            if (m_HWVol7 > 0)
                                break;
                        }
                    }
                    fvol = m_HWVol7 * 100;
                    break;
            }
            // Every branch shares this scale: stored values are 100000 times the reported number,
            // so 120000 returns 1.2.
            return fvol / 100000;
        }
        /// <summary>
        /// Returns the table index of the default setting, or -1 when the item has no case here or
        /// its default is not in the table. The result is a double that holds a whole number. Only
        /// the GPU ratio and ring ratio cases read anything from the system.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double defPos = -1;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.vocType_Real:
                    float mail = 0;

                    mail = getDefaultRingMutilper();
                    // A default multiplier of 0 or 83 maps to index 0. Any other value is
                    // truncated to a whole number before the search, so 38.5 looks up 38.0.
                    if ((int)mail == 0 || (int)mail == 83)
                    {
                        defPos = 0;
                    }
                    else
                    {
                        defPos = vt.RingRatio.IndexOf((float)(int)mail);

                    }
                    break;
                case (int)SYSTEMINFOR.vocType_Turbo:
                    int maxRatio = 0, minRatio = 0;
                    // The default CPU ratio is the maximum non-turbo ratio from the CPU service;
                    // only maxRatio takes part in the lookup.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxRatio, ref minRatio);
                    defPos = vt.Multiplier.IndexOf((float)maxRatio);
                    break;
                case (int)SYSTEMINFOR.GPURatio_ValBase:

                    // SystemInfor returns "1" for vocType_Ride, so the memory read always runs.
                    // The value read must equal a GPURatio entry exactly, or the result is -1.
                    if (SystemInfor((int)SYSTEMINFOR.vocType_Ride) != "")
                    {
                        int val = Class_PELRAVELCommService.readMemory(0xFED15998);
                        defPos = Convert.ToDouble(vt.GPURatio.IndexOf(val));
                    }
                    break;
                case (int)SYSTEMINFOR.Voltage_1:
                    // buildVolTable1 puts -1 at index 0, so with that table this looks up -1 and
                    // returns 0. Were the first entry not negative, 120000 would be found at index
                    // 121 (1 + (120000 - 60000) / 500). Vol1[0] throws if Vol1 was never built.
                    long defVol = 120000;
                    if (vt.Vol1[0] < 0) defVol = -1;
                    defPos = vt.Vol1.IndexOf(defVol);
                    break;
                case (int)SYSTEMINFOR.Voltage_2:
                    // Code 128 (0x80) is the 105000 entry, at index 45 after the 45 codes from
                    // 0x2D down to 1.
                    defPos = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.Voltage_3:
                    // Code 0 opens the upper run of each of these tables: index 35 (95000) for
                    // Vol3, 40 (100000) for Vol4 and 60 (120000) for Vol5 and Vol6.
                    defPos = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.Voltage_4:
                    defPos = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.Voltage_5:
                    defPos = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.Voltage_6:
                    defPos = vt.Vol6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.Voltage_7:
                    // Index 126 (250000) follows the 126 codes from 0xFE down to 0x81.
                    defPos = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.Voltage_8:
                case (int)SYSTEMINFOR.Voltage_9:
                    // Both reference items use DDRRef2, where code 128 opens the upper run at half
                    // the DRAM value read when the table was built. With a 120000 DRAM reading
                    // this is index 96, value 60000.
                    defPos = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.Voltage_10:
                    defPos = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.Voltage_11:
                    // The same -1 rule as Voltage_1 applies: with the DDRRef5 layout this returns
                    // 0.
                    long defVol1 = 100000;
                    if (vt.DDRRef5[0] < 0) defVol1 = -1;
                    defPos = vt.DDRRef5.IndexOf(defVol1);
                    break;
                case (int)SYSTEMINFOR.Voltage_12:
                    defPos = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.Voltage_13:
                    // Code 128 is the 100000 entry, at index 40 after codes 40 down to 1.
                    defPos = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.Voltage_14:
                    defPos = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.Voltage_15:
                case (int)SYSTEMINFOR.Voltage_16:
                case (int)SYSTEMINFOR.Voltage_17:
                case (int)SYSTEMINFOR.Voltage_18:
                case (int)SYSTEMINFOR.Voltage_19:
                case (int)SYSTEMINFOR.Voltage_20:
                    // All six offset items take index 0 from VolOffset2. The six offset tables
                    // hold the same values, but VolOffset2 stays empty when Voltage_16 is not
                    // reported, and then this returns -1.
                    defPos = vt.VolOffset2.IndexOf(0x00);
                    break;
            }

            return defPos;
        }
        /// <summary>
        /// Returns true when the entry at pos reaches or passes the item's upper limit; FSB also
        /// warns below its lower limit. pos must be a valid index into the item's list, or the
        /// indexer throws. Vtype values without a case return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool ret = false;

            switch (Vtype)
            {
                case (int)SYSTEMINFOR.vocType_Real_FSB:
                    // FSB warns only outside 97..103: 96 and 104 warn, while 97 and 103 do not.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper ||
                        vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        ret = true;

                    break;

                case (int)SYSTEMINFOR.Voltage_1:
                    // Vol1 entries from index 153 (136000) upward warn; the -1 at index 0 never
                    // does.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.Voltage_2:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.Voltage_3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.Voltage_4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.Voltage_5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.Voltage_6:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.Voltage_7:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.Voltage_8:
                case (int)SYSTEMINFOR.Voltage_9:
                    // Voltage_8 and Voltage_9 share DDRRef2 and its 81000 limit. In the table
                    // built from a 120000 DRAM reading, that limit is index 138 (96 + (81000 -
                    // 60000) / 500).
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.Voltage_10:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.Voltage_11:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.Voltage_12:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.Voltage_13:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.Voltage_14:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.Voltage_15:
                // Voltage_15 reads VolOffset2, and Voltage_19 and 20 read VolOffset4, so those
                // lists must be filled even when only the other items are shown. With 100 per
                // step, the 5000 limit is index 50.
                case (int)SYSTEMINFOR.Voltage_16:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.Voltage_17:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        ret = true;
                    break;
                case (int)SYSTEMINFOR.Voltage_18:
                case (int)SYSTEMINFOR.Voltage_19:
                case (int)SYSTEMINFOR.Voltage_20:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        ret = true;
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Gives the index range treated as normal: minIndex is 0 and maxIndex is the position of
        /// the entry that GetVoltageDiscount ranks first against the upper limit. For a Vtype
        /// without a case, neither ref argument is changed. First throws on an empty list, and if
        /// IndexOf misses, the fallback is 0 for the voltages and the last index for the offsets.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.vocType_Real_FSB:
                    // FSB uses exact matches: minIndex is the position of 97 (or 0 if absent), and
                    // maxIndex the position of 103 (or the last index if absent).
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;

                case (int)SYSTEMINFOR.Voltage_1:
                    // The value passes through a string and a double before becoming an int. For
                    // the whole-number entries of Vol1 this gives the same number as a direct
                    // cast.
                    string test = vt.Vol1.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    int pos = (int)Convert.ToDouble(test);
                    if (vt.Vol1.IndexOf(pos) > -1)
                        maxIndex = vt.Vol1.IndexOf(pos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Voltage_2:
                    // For example, if the exact 121000 entry ranks first, maxIndex is 61. There
                    // are 45 entries for codes 0x2D..1, then 105000 at index 45, rising by 1000
                    // per code.
                    int pos1 = (int)vt.Vol2.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(pos1) > -1)
                        maxIndex = vt.Vol2.IndexOf(pos1);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Voltage_3:
                    int pos2 = (int)vt.Vol3.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(pos2) > -1)
                        maxIndex = vt.Vol3.IndexOf(pos2);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Voltage_4:
                    int pos3 = (int)vt.Vol4.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(pos3) > -1)
                        maxIndex = vt.Vol4.IndexOf(pos3);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Voltage_5:
                    int pos4 = (int)vt.Vol5.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(pos4) > -1)
                        maxIndex = vt.Vol5.IndexOf(pos4);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Voltage_6:
                    int pos5 = (int)vt.Vol6.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(pos5) > -1)
                        maxIndex = vt.Vol6.IndexOf(pos5);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Voltage_7:
                    int pos6 = (int)vt.DDRRef.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(pos6) > -1)
                        maxIndex = vt.DDRRef.IndexOf(pos6);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Voltage_8:
                case (int)SYSTEMINFOR.Voltage_9:
                    int pos7 = (int)vt.DDRRef2.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(pos7) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(pos7);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Voltage_10:
                    int pos8 = (int)vt.DDRRef4.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(pos8) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(pos8);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Voltage_11:
                    int pos9 = (int)vt.DDRRef5.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(pos9) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(pos9);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Voltage_12:
                    int pos10 = (int)vt.DDRRef6.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(pos10) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(pos10);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Voltage_13:
                    int pos11 = (int)vt.DDRRef7.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(pos11) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(pos11);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Voltage_14:
                    int pos12 = (int)vt.DDRRef8.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    if (vt.DDRRef8.IndexOf(pos12) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(pos12);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Voltage_15:
                case (int)SYSTEMINFOR.Voltage_16:
                    // Both items search VolOffset1 against the VolOffset2 limit. If 5000 ranks
                    // first, maxIndex is 50.
                    int pos13 = (int)vt.VolOffset1.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(pos13) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(pos13);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Voltage_17:
                    int pos14 = (int)vt.VolOffset3.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(pos14) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(pos14);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.Voltage_18:
                case (int)SYSTEMINFOR.Voltage_19:
                case (int)SYSTEMINFOR.Voltage_20:
                    int pos16 = (int)vt.VolOffset4.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(pos16) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(pos16);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }
        #region buildInterTable
        /// <summary>
        /// Fills Vol1 with a leading -1 followed by 60000 to 155000 in steps of 500, 192 entries in
        /// all. No code list is built, because Voltage_1 is written through the regulator or
        /// setVol1, not through SMBus codes.
        /// </summary>
        void buildVolTable1()
        {
            long vid0 = 60000;
            long max = 155000;
            long volt = 0;

            int cnt = 0;
            // getVolDefault tests this -1 at index 0 through Vol1[0] < 0.
            vt.Vol1.Add(-1);
            // The loop ends only when volt equals max exactly, so max - vid0 must be a multiple of
            // 500 or the loop never stops.
            do
            {
                volt = vid0 + 500 * cnt;
                vt.Vol1.Add(volt);
                cnt++;
            } while (volt != max);
        }
        /// <summary>
        /// Builds matching code and value lists in one pass, so index i pairs Vol2ToSMBVal[i] with
        /// Vol2[i]. Values rise with the index: codes 0x2D down to 1 give 60000 to 104000, then
        /// codes 0x80 to 0xDF give 105000 to 200000, 1000 per code.
        /// </summary>
        void buildVolTable2()
        {

            for (int VID = 0x2D; VID >= 1; VID--)
            {

                vt.Vol2ToSMBVal.Add(VID);
                // (VID - 45) * 44000 / -44 equals (45 - VID) * 1000 exactly, so VID 0x2D gives
                // 60000 and VID 1 gives 104000. Math.Abs only fixes the sign.
                vt.Vol2.Add(60000 + Math.Abs((VID - 45) * (44000) / (-44)));
            }

            for (int VID = 0x80; VID <= 0xDF; VID++)
            {

                vt.Vol2ToSMBVal.Add(VID);
                vt.Vol2.Add(105000 + Math.Abs((VID - 128) * (95000) / (95)));
            }

        }
        /// <summary>
        /// Codes 0xA3 down to 0x81 give 60000 to 94000 (35 entries), then codes 0 to 0x69 give
        /// 95000 to 200000 (106 entries), 1000 per code.
        /// </summary>
        void buildVolTable3()
        {
            for (int VID = 0xA3; VID >= 0x81; VID--)
            {

                vt.Vol3ToSMBVal.Add(VID);
                vt.Vol3.Add(60000 + Math.Abs((VID - 163) * (34000) / (-34)));
            }

            for (int VID = 0x00; VID <= 0x69; VID++)
            {

                vt.Vol3ToSMBVal.Add(VID);
                vt.Vol3.Add(95000 + Math.Abs((VID) * (105000) / (105)));
            }
        }
        /// <summary>
        /// Codes 0xA8 down to 0x81 give 60000 to 99000 (40 entries), then codes 0 to 0x64 give
        /// 100000 to 200000. buildRefVolTable4, 6 and 8 build this same layout into their own
        /// lists.
        /// </summary>
        void buildVolTable4()
        {
            for (int VID = 0xA8; VID >= 0x81; VID--)
            {

                vt.Vol4ToSMBVal.Add(VID);
                vt.Vol4.Add(60000 + Math.Abs((VID - 168) * (39000) / (-39)));
            }

            for (int VID = 0x00; VID <= 0x64; VID++)
            {

                vt.Vol4ToSMBVal.Add(VID);
                vt.Vol4.Add(100000 + Math.Abs((VID) * (100000) / (100)));
            }
        }
        /// <summary>
        /// Codes 0xBC down to 0x81 give 60000 to 119000 (60 entries), then codes 0 to 0x50 give
        /// 120000 to 200000.
        /// </summary>
        void buildVolTable5()
        {
            for (int VID = 0xBC; VID >= 0x81; VID--)
            {

                vt.Vol5ToSMBVal.Add(VID);
                vt.Vol5.Add(60000 + Math.Abs((VID - 188) * (59000) / (-59)));
            }

            for (int VID = 0x00; VID <= 0x50; VID++)
            {

                vt.Vol5ToSMBVal.Add(VID);
                vt.Vol5.Add(120000 + Math.Abs((VID) * (80000) / (80)));
            }
        }
        /// <summary>
        /// This has the same lower run as Vol5, but the upper run stops at code 0x28, or 160000,
        /// for 101 entries. One index is 1000 here, so the 5-position steps in setVol move 5000 per
        /// write.
        /// </summary>
        void buildVolTable6()
        {

            for (int VID = 0xBC; VID >= 0x81; VID--)
            {

                vt.Vol6ToSMBVal.Add(VID);
                vt.Vol6.Add(60000 + Math.Abs((VID - 188) * (59000) / (-59)));
            }

            for (int VID = 0x00; VID <= 0x28; VID++)
            {

                vt.Vol6ToSMBVal.Add(VID);
                vt.Vol6.Add(120000 + Math.Abs((VID) * (40000) / (40)));
            }
        }
        /// <summary>
        /// 0 * 1 and 99 * 10 evaluate to 0 and 990, so each offset table gets 991 entries: code i
        /// with value 100 * i, from 0 to 99000. The six offset builders differ only in the lists
        /// they fill.
        /// </summary>
        void buildVolOffsetTable1()
        {
            for (int i = 0 * 1; i <= 99 * 10; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(100 * i);
            }
        }
        void buildVolOffsetTable2()
        {
            for (int i = 0 * 1; i <= 99 * 10; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(100 * i);
            }
        }
        void buildVolOffsetTable3()
        {
            for (int i = 0 * 1; i <= 99 * 10; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(100 * i);
            }
        }
        void buildVolOffsetTable4()
        {
            for (int i = 0 * 1; i <= 99 * 10; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(100 * i);
            }
        }
        void buildVolOffsetTable5()
        {
            for (int i = 0 * 1; i <= 99 * 10; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(100 * i);
            }
        }
        void buildVolOffsetTable6()
        {
            for (int i = 0 * 1; i <= 99 * 10; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(100 * i);
            }
        }
        /// <summary>
        /// Fills the lists behind one SYSTEMINFOR item. Ratio tables are built only while empty,
        /// voltage tables only when SystemInfor reports the item, and the FSB table on every call.
        /// Values without a case do nothing.
        /// </summary>
        void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPURatio_ValBase:
                    // The Count checks stop a second call from adding entries to a ratio table.
                    // Most voltage builders have no such check and append again if called twice.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                #region "AP setting"

                case (int)SYSTEMINFOR.vocType_Real:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.vocType_Turbo:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.vocType_Real_FSB:
                    // This call has no emptiness check, unlike the other CPU tables.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.Voltage_1:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_1) != "") buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.Voltage_2:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_2) != "") buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.Voltage_3:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_3) != "") buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.Voltage_4:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_4) != "") buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.Voltage_5:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_5) != "") buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.Voltage_6:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_6) != "") buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.Voltage_7:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_7) != "") buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.Voltage_8:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_8) != "") buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.Voltage_9:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_9) != "") buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.Voltage_10:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_10) != "") buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.Voltage_11:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_11) != "") buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.Voltage_12:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_12) != "") buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.Voltage_13:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_13) != "") buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.Voltage_14:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_14) != "") buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.Voltage_15:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_15) != "") buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.Voltage_16:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_16) != "") buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.Voltage_17:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_17) != "") buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.Voltage_18:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_18) != "") buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.Voltage_19:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_19) != "") buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.Voltage_20:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_20) != "") buildVolOffsetTable6();
                    break;

                case (int)SYSTEMINFOR.FanCtrl_Threshold_Value:

                    // 256 - 206 is 50, so the list gets "100 rpm" through "5000 rpm" in steps of
                    // 100, appended after whatever csFanThreshold already holds.
                    for (int i = 1; i <= 256 - 206; i++)
                    {
                        string tmp3 = (i * 100) + " rpm";
                        csFanThreshold.Add(tmp3);
                    }
                    break;
                // Both fan cases append the same four percentages to csFanCtl, so when both values
                // are built the list holds the sequence twice.
                case (int)SYSTEMINFOR.FanCtrl_Stop_Value:
                case (int)SYSTEMINFOR.FanCtrl_SlopeUp_Value:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                #endregion

                case (int)SYSTEMINFOR.vocType_Ride:
                case (int)SYSTEMINFOR.vocType_Ring:
                    break;

            }

        }
        /// <summary>
        /// Codes 0xFE down to 0x81 give 124000 to 249000 (126 entries), then codes 0 to 0x7F give
        /// 250000 to 377000, 1000 per code.
        /// </summary>
        void buildRefVolTable()
        {
            for (int VID = 0xFE; VID >= 0x81; VID--)
            {
                vt.DDRRefToSMBVal.Add(VID);
                vt.DDRRef.Add(124000 + Math.Abs((VID - 254) * (125000) / (-125)));
            }

            for (int VID = 0x00; VID <= 0x7F; VID++)
            {
                vt.DDRRefToSMBVal.Add(VID);
                vt.DDRRef.Add(250000 + Math.Abs((VID) * (127000) / (127)));
            }
        }
        /// <summary>
        /// Builds the shared DDRRef2 lists around half the current DRAM voltage. A lower run goes
        /// from 12000 up to just below that midpoint, and an upper run goes from the midpoint to
        /// 123500, both in 500 steps. Both lists are cleared first, so a later call replaces the
        /// layout, and the DRAM setting is read from hardware through getVol.
        /// </summary>
        void buildRefVolTable2()
        {
            int volPos = 0;
            getVol((int)SYSTEMINFOR.Voltage_6, ref volPos, true);
            // If the DRAM code matches no Vol6 entry, volPos is -1 and the midpoint falls back to
            // 60000. A 120000 DRAM reading also gives volVal 60000.
            long volVal = volPos >= 0 ? vt.Vol6[volPos] / 2 : 60000;



            long minIndex = 1;
            long sIndex = volVal - 500;
            long CntIndex1 = 128;
            long CntIndex2 = volVal;
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // With volVal 60000, sIndex is 59500 and maxoffset is (59500 - 12000) / 500 + 1 = 96.
            int maxoffset = (int)(sIndex - 12000) / 500 + 1;
            for (int i = maxoffset; i >= minIndex; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                // (i - 96) * 47500 / (1 - 96) equals (96 - i) * 500, so code 96 is 12000 and code
                // 1 is 59500. Codes above 127 are clamped to 127, which can repeat a code, and
                // IndexOf then finds its first entry.
                vt.DDRRef2.Add((12000 + Math.Abs((i - maxoffset) * (sIndex - 12000) / (minIndex - maxoffset))));
            }

            // With volVal 60000, maxoffset1 is (123500 - 60000) / 500 + 128 = 255, so codes 128 to
            // 255 give 60000 to 123500 in 500 steps. Code 255 is stored as 254, which leaves two
            // entries with code 254, and IndexOf returns the first.
            int maxoffset1 = (int)((123500 - CntIndex2) / 500) + (int)CntIndex1;
            for (int i = (int)CntIndex1; i <= maxoffset1; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add((CntIndex2 + Math.Abs((i - CntIndex1) * (123500 - CntIndex2) / (maxoffset1 - CntIndex1))));
            }

        }
        /// <summary>
        /// Builds a fixed version of the same shape into DDRRef3: codes 0x60 down to 1 give 12000
        /// to 59500, and codes 128 to 255 give 60000 to 123500, 500 per code. This matches what
        /// buildRefVolTable2 produces for a 120000 DRAM reading.
        /// </summary>
        void buildRefVolTable3()
        {
            for (int VID = 0x60; VID >= 0x01; VID--)
            {
                vt.DDRRef3ToSMBVal.Add(VID);
                vt.DDRRef3.Add(12000 + Math.Abs((VID - 96) * (47500) / (-95)));
            }

            for (int VID = 128; VID <= 0xFF; VID++)
            {
                vt.DDRRef3ToSMBVal.Add(VID);
                vt.DDRRef3.Add(60000 + Math.Abs((VID - 128) * (63500) / (127)));
            }
        }
        void buildRefVolTable4()
        {
            for (int VID = 0xA8; VID >= 0x81; VID--)
            {
                vt.DDRRef4ToSMBVal.Add(VID);
                vt.DDRRef4.Add(60000 + Math.Abs((VID - 168) * (39000) / (-39)));
            }

            for (int VID = 0x00; VID <= 0x64; VID++)
            {
                vt.DDRRef4ToSMBVal.Add(VID);
                vt.DDRRef4.Add(100000 + Math.Abs((VID) * (100000) / (100)));
            }
        }
        /// <summary>
        /// Uses the buildVolTable1 layout for the GT list: -1, then 60000 to 155000 by 500. The
        /// same exact-end rule applies to the loop.
        /// </summary>
        void buildRefVolTable5()
        {
            long vid0 = 60000;
            long max = 155000;
            long volt = 0;

            int cnt = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                volt = vid0 + 500 * cnt;
                vt.DDRRef5.Add(volt);
                cnt++;
            } while (volt != max);
        }
        void buildRefVolTable6()
        {
            for (int VID = 0xA8; VID >= 0x81; VID--)
            {
                vt.DDRRef6ToSMBVal.Add(VID);
                vt.DDRRef6.Add(60000 + Math.Abs((VID - 168) * (39000) / (-39)));
            }

            for (int VID = 0x00; VID <= 0x64; VID++)
            {
                vt.DDRRef6ToSMBVal.Add(VID);
                vt.DDRRef6.Add(100000 + Math.Abs((VID) * (100000) / (100)));
            }

        }
        /// <summary>
        /// Codes 40 down to 1 give 60000 to 99000, and codes 0x80 to 0xE4 give 100000 to 200000.
        /// Code 0x80, which setVol writes as 0, therefore sits at index 40.
        /// </summary>
        void buildRefVolTable7()
        {
            for (int VID = 40; VID >= 0x1; VID--)
            {
                vt.DDRRef7ToSMBVal.Add(VID);
                vt.DDRRef7.Add(60000 + Math.Abs((VID - 40) * (39000) / (-39)));
            }
            for (int VID = 0x80; VID <= 0xE4; VID++)
            {
                vt.DDRRef7ToSMBVal.Add(VID);
                vt.DDRRef7.Add(100000 + Math.Abs((VID - 128) * (100000) / (100)));
            }
        }
        void buildRefVolTable8()
        {
            for (int VID = 0xA8; VID >= 0x81; VID--)
            {
                vt.DDRRef8ToSMBVal.Add(VID);
                vt.DDRRef8.Add(60000 + Math.Abs((VID - 168) * (39000) / (-39)));
            }

            for (int VID = 0x00; VID <= 0x64; VID++)
            {
                vt.DDRRef8ToSMBVal.Add(VID);
                vt.DDRRef8.Add(100000 + Math.Abs((VID) * (100000) / (100)));
            }
        }

        #endregion

        #region "setVoltage region"
        /// <summary>
        /// Applies the entry at index pos for item Vol. pos is not range-checked, so an index
        /// outside the item's list throws from the indexer. Items that SystemInfor does not report
        /// are skipped, except that Voltage_7 to 9 still switch the GPIO first.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.vocType_Real:
                    // The RingRatio value is passed on as it is; the 0 and 83 handling in getVol
                    // has no counterpart on this side.
                    if (SystemInfor((int)SYSTEMINFOR.vocType_Real) != "") setRingMutilper((float)vt.RingRatio[pos]);
                    break;

                #region "Voltage setting"




                case (int)SYSTEMINFOR.Voltage_1:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_1) != "")
                    {
                        if (bSupportISL)
                        {
                            // On the regulator path the value goes to output 0 as an int, and the
                            // INI flag is left as it was.
                            isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)vt.Vol1[pos], 0);
                        }
                        else
                        {
                            // Without the regulator, the core value goes to both setVol1 and
                            // setRingVol, and the INI flag makes later getVol calls use
                            // getVCoreOffset instead of the BIOS setting.
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.Voltage_2:
                    // Code 0x80 is written as 0x00, and getVol maps a read 0 back to 0x80, so the
                    // pair round-trips to the 105000 entry. Lists without a 0x80 code pass through
                    // unchanged.
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_2) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Voltage_3:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_3) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Voltage_4:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_4) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Voltage_5:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_5) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 0x80 ? 0x00 : vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Voltage_6:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_6) != "")
                    {
                        // Moves the DRAM rail toward pos by at most 5 table positions per SMBus
                        // write, starting from the position read back from hardware. Example: from
                        // index 60 (120000) to index 72 it writes 65, 70 and then 72; downward
                        // moves mirror this.
                        int vCur = 0;
                        getVol((int)SYSTEMINFOR.Voltage_6, ref vCur, true);
                        if (vCur < 0)
                            vCur = pos;
                        // If the current code is not in the table, vCur is -1, and pos is then
                        // written directly.
                        if (pos >= vCur)
                        {
                            while (true)
                            {
                                // The ternary clamps the last step to pos, so vCur lands on pos
                                // and the break is reached.
                                vCur = pos > (vCur + 5) ? vCur + 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[vCur] == 0x80 ? 0x00 : vt.Vol6ToSMBVal[vCur]);
                                if (pos == vCur) break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                vCur = pos < (vCur - 5) ? vCur - 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[vCur] == 0x80 ? 0x00 : vt.Vol6ToSMBVal[vCur]);
                                if (pos == vCur) break;
                            }
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.Voltage_7:
                    // The GPIO call runs before the support check, so it happens on every call for
                    // this item, even when the item is not reported.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_7) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Voltage_8:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_8) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Voltage_9:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // Voltage_9 writes its own port but takes the code from the DDRRef2 list,
                    // matching its lookup in getVol.
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_9) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Voltage_10:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_10) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Voltage_11:

                    if (SystemInfor((int)SYSTEMINFOR.Voltage_11) != "")
                    {

                        if (bSupportISL)
                        {
                            // Regulator output 1 carries the GT value. Without the regulator,
                            // setGTVol writes it and the GPU INI flag switches getVol to
                            // getGTOffset.
                            isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)vt.DDRRef5[pos], 1);
                        }
                        else
                        {
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;
                case (int)SYSTEMINFOR.Voltage_12:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_12) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Voltage_13:
                    // Code 0x80 (100000) goes out as 0, the reverse of the 0-to-0x80 swap in
                    // getVol.
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_13) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Voltage_14:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_14) != "") Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.Voltage_15:
                    // Channel numbers follow the same order as getVol: 0, 2, 1, 3, 4 and 5 for
                    // Voltage_15 to 20, with the value 100 * pos.
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_15) != "") setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.Voltage_16:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_16) != "") setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.Voltage_17:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_17) != "") setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.Voltage_18:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_18) != "") setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.Voltage_19:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_19) != "") setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.Voltage_20:
                    if (SystemInfor((int)SYSTEMINFOR.Voltage_20) != "") setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;

                #endregion


            }
        }
        #endregion

        #region "Info fetech region to Class_PELRAVELInforService"

        /// <summary>
        /// Information of System to setWrite the UI, call other
        /// function to get check the True or False.
        /// if get true, setget the information by other function
        /// if get false, setget this variable ""
        /// </summary>
        /// <param name="info">type of information mating the Enum type of custome</param>
        /// <returns>return the string type object</returns> 
        public override string SystemInfor(int info, int index = 0)
        {
            // An empty string means the item is not offered on this board. Every gate in this
            // class compares the result with "", so an empty answer also stops table building,
            // reads and writes for that item.
            String strRet = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_VID_Table:
                    strRet = "Intel";
                    break;
                case (int)SYSTEMINFOR.MB_Support:
                    strRet = sMB;
                    break;
                case (int)SYSTEMINFOR.CPU_Vendor:
                    strRet = "Intel";
                    break;
                case (int)SYSTEMINFOR.MB_Vendor:
                    strRet = sMB;
                    break;
                case (int)SYSTEMINFOR.WirteInfo_Vendor:
                    strRet = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.getHardware:
                    strRet = "NCT6793D";
                    break;
                case (int)SYSTEMINFOR.vocType_Real:
                    // This is offered only when CPU.LockMailBox() returns false and the last
                    // Multiplier entry is 83. Multiplier must hold entries by then, or the index
                    // Count - 1 throws.
                    strRet = CPU.LockMailBox() == true ? "" : vt.Multiplier[vt.Multiplier.Count - 1].Equals(83f) ? "Ring Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.vocType_Turbo:
                    strRet = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.vocType_Ride:
                    strRet = "1";
                    break;
                case (int)SYSTEMINFOR.vocType_Ring:
                    strRet = "1";
                    break;
                case (int)SYSTEMINFOR.vocType_Real_FSB:
                    break;
                case (int)SYSTEMINFOR.Voltage_Ride_enable:
                    strRet = "1";
                    break;
                case (int)SYSTEMINFOR.Voltage_Ring_enable:
                    strRet = "1";
                    break;
                case (int)SYSTEMINFOR.Voltage_1:
                    // Core voltage, GT voltage and PCIE support are offered only when sMB contains
                    // "Z1". On other boards Vol1 and DDRRef5 are never built.
                    strRet = sMB.Contains("Z1") ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.Voltage_2:
                    break;
                case (int)SYSTEMINFOR.Voltage_3:
                    break;
                case (int)SYSTEMINFOR.Voltage_4:
                    break;
                case (int)SYSTEMINFOR.Voltage_5:
                    break;
                case (int)SYSTEMINFOR.Voltage_6:
                    // The DRAM item is reported unconditionally, so Vol6 is built and the stepped
                    // write in setVol is reachable on every board.
                    strRet = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.Voltage_DDR_VREF:
                    strRet = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.Voltage_7:
                    break;
                case (int)SYSTEMINFOR.Voltage_8:
                    break;
                case (int)SYSTEMINFOR.Voltage_9:
                    break;
                case (int)SYSTEMINFOR.Voltage_10:
                    break;
                case (int)SYSTEMINFOR.Voltage_11:
                    strRet = sMB.Contains("Z1") ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.Voltage_12:
                    break;
                case (int)SYSTEMINFOR.Voltage_13:
                    // The PCH item maps to Voltage_13, which reads and writes through the DDRRef7
                    // lists.
                    strRet = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.Voltage_14:
                    break;
                case (int)SYSTEMINFOR.Voltage_15:
                    break;
                case (int)SYSTEMINFOR.Voltage_16:
                    break;
                case (int)SYSTEMINFOR.Voltage_17:
                    break;
                case (int)SYSTEMINFOR.Voltage_18:
                    break;
                case (int)SYSTEMINFOR.Voltage_19:
                    break;
                case (int)SYSTEMINFOR.Voltage_20:
                    break;
                case (int)SYSTEMINFOR.Monitor4:
                    break;
                case (int)SYSTEMINFOR.Monitor5:
                    // Reported under the same label as Voltage_6, this is the doubled, retried
                    // SVCCGI reading in getVol.
                    strRet = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.Monitor6:
                    break;
                case (int)SYSTEMINFOR.Monitor3:
                    break;
                case (int)SYSTEMINFOR.Monitor7:
                    break;
                case (int)SYSTEMINFOR.Monitor10:
                    break;
                case (int)SYSTEMINFOR.Monitor8:
                    break;
                case (int)SYSTEMINFOR.FanCtrl_Threshold_Value:
                    break;
                case (int)SYSTEMINFOR.FanCtrl_Stop_Value:
                    strRet = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.FanCtrl_SlopeUp_Value:
                    break;
                case (int)SYSTEMINFOR.SFanCtrl_Stop_Value:
                    strRet = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SFanCtrl_SlopeUp_Value:
                    strRet = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.Ver_HWMonitor:
                    break;
                case (int)SYSTEMINFOR.Ver_BIOS:
                    break;
                case (int)SYSTEMINFOR.PCIE_Frequency:
                    strRet = "1";
                    break;
                case (int)SYSTEMINFOR.PCIE_Support:
                    strRet = sMB.Contains("Z1") ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.Skylake_Multiper:
                    strRet = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_Info:
                    strRet = "CPU";
                    break;
                case (int)SYSTEMINFOR.MB_Info:
                    strRet = "System";
                    break;
                case (int)SYSTEMINFOR.MB_Sensor_Info:
                    strRet = "";
                    break;
                case (int)SYSTEMINFOR.HDA_Vendor:
                    strRet = "Realtek";
                    break;
                case (int)SYSTEMINFOR.DAC_Vendor:
                    strRet = "Realtek";
                    break;
                case (int)SYSTEMINFOR.EZ_Mode_Info:
                    // Shifting right by 7 leaves bit 7, so any value from 0x80 to 0xFF gives "1".
                    byte ret = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    ret = (byte)(ret >> 7);
                    strRet = ret == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.EZ_Debug_Info:
                    byte val = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Bit 6 is masked and then shifted down, so 0x40 set gives "1" whatever the
                    // other bits hold.
                    val &= 0x40;
                    val = (byte)(val >> 6);
                    strRet = val == 1 ? "1" : "";
                    break;

            }
            return strRet;
        }
        #endregion




    }
}
