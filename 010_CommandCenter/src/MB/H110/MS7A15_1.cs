/*
 * Drives the tunable settings of one mainboard model through the inherited Mainboard contract: the
 * constructor probes isl95858, fills the value tables in vt in parallel through buildTable, and
 * stores fan constants. Each setting is a SYSTEMINFOR item, and SystemInfor returns a non-empty
 * label for the items this board supports, which gates table building in buildTable, hardware
 * access in getVol and writes in setVol. getVol reads a setting (a register byte, isl95858, a BIOS
 * value, an offset or a hardware monitor reading), maps it to a position in a vt table and caches
 * it in an m_ field; setVol takes such a position and writes the matching code or value.
 * getVolDefault, IsWarningLevel and getWarningLevel work on the same positions, using fixed
 * default codes and the VOLTAGE_THRESHOLD limits, so every table must be built before these are
 * called with a position into it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using System.Windows.Controls;

using System.Management;

using CommandCenter;
using CommandCenter.Class;


namespace CommandCenter.MB.H110
{
    /// <summary>
    /// vt holds paired lists: entry i of a value list such as Vol2 goes with entry i of its code
    /// list Vol2ToSMBVal, so the two must always be appended together and in the same order. Values
    /// are in units that getVol divides by 100000, so a stored 120000 is returned as 1.2. The m_
    /// fields hold the last value getVol produced and are returned unchanged when getVol runs
    /// without bHWAction.
    /// </summary>
    class MS7A15_1 : Mainboard
    {        
        /// <summary>
        /// Order matters: read_INI has to exist before getVol or setVol touch the VOL keys for VOL1
        /// and RefVol5, and bSupportISL is decided here once, so a change in isl95858 support is
        /// only seen by a new instance.
        /// </summary>
        public MS7A15_1()
        {
            // The VOL section of this config file keeps the CPU and GPU flags that setVol writes
            // as "on"; getVol reads them to choose between the BIOS value and the offset getters.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            // Probed once with the VOL1 device address; when true, VOL1 and RefVol5 are read and
            // written through isl95858 with exact table values, otherwise through the BIOS value,
            // the offset getters and setVol1, setRingVol or setGTVol.
            this.bSupportISL = this.isl95858.CheckSupport((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV);
            // Runs buildTable for every SYSTEMINFOR value from 0 up to but not including
            // SINFOR_VolOffset6, since the upper bound of Parallel.For is exclusive; the calls run
            // in no fixed order and may overlap on several threads, and the constructor continues
            // only after all of them finish.
            System.Threading.Tasks.Parallel.For(0, (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset6, i =>
            {         
                // Logs the item name before building its table; because of the parallel loop the
                // log lines can appear in any order.
                Class_LogMessage.WriteLog(String.Format("Motherboard-{0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

            // System temperature and fan constants for this board, stored in inherited fields; no
            // method in this class reads them back.
            this.nSystemp = 0x92;

            this.nSysFan1 = 0xC0;
            this.nSysFan2 = 0xC4;

            this.nSysFan1_Bank = 0x1;
            this.nSysFan2_Bank = 0x3;

            this.nSysFan1_Speed = 0x1;
            this.nSysFan2_Speed = 0x11;

            this.nDefaultSysFan_1 = 0x0;
            this.nDefaultSysFan_2 = 0x12;

            this.nDefaultSysFanSpeed_1 = 0x36;
            this.nDefaultSysFanSpeed_2 = 0x38;
        }
        /// <summary>
        /// Device and port arguments for the register reads and writes: each setting passes an _SLV
        /// member as the first argument and the matching _PORT member as the second. Several
        /// members share a value (VOL2_SLV, VOL3_SLV and REFVOL8_SLV are all 0x20), which C#
        /// allows; such members are one value at run time, so ToString on one of them may print
        /// another's name.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x80,
            VOL1_PORT = 0x0,
            VOL2_SLV = 0x20,
            VOL2_PORT = 0x1,
            VOL3_SLV = 0x20,
            VOL3_PORT = 0x2,
            VOL4_SLV = 0x2a,
            VOL4_PORT = 0x2,
            VOL5_SLV = 0x26,
            VOL5_PORT = 0x3,
            VOL6_SLV = 0x26,
            VOL6_PORT = 0x1,
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x3,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x1,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x2,
            REFVOL4_SLV = 0x2a,
            REFVOL4_PORT = 0x1,
            REFVOL5_SLV = 0x80,
            REFVOL5_PORT = 0x1,
            REFVOL6_SLV = 0x2a,
            REFVOL6_PORT = 0x3,
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x2,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x3,
            HW_MONITOR2 = 0x5c,
            HW_MONITOR3 = 0x5a,
        };

        /// <summary>
        /// Warning limits in the same units as the vt tables, so Vol1_Upper 136000 matches a getVol
        /// result of 1.36. IsWarningLevel reads the _Upper members and both FSB bounds,
        /// getWarningLevel reads only _Upper members, and no _Lower member other than FSB_Lower is
        /// read anywhere.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {         
            Vol1_Upper = 136000,
            Vol1_Lower = 0000,
            Vol2_Upper = 121000,
            Vol2_Lower = 0000,
            Vol3_Upper = 116000,
            Vol3_Lower = 0000,
            Vol4_Upper = 131000,
            Vol4_Lower = 0000,
            Vol5_Upper = 131000,
            Vol5_Lower = 0000,
            Vol6_Upper = 141000,
            Vol6_Lower = 0000,
            RefVol_Upper = 281000,
            RefVol_Lower = 0000,
            RefVol2_Upper = 81000,
            RefVol2_Lower = 0000,
            RefVol3_Upper = 81000,
            RefVol3_Lower = 0000,
            RefVol4_Upper = 131000,
            RefVol4_Lower = 0000,
            RefVol5_Upper = 136000,
            RefVol5_Lower = 0000,
            RefVol6_Upper = 131000,
            RefVol6_Lower = 0000,
            RefVol7_Upper = 121000,
            RefVol7_Lower = 0000,
            RefVol8_Upper = 131000,
            RefVol8_Lower = 0000,
            /// <summary>
            /// Offset limits apply to tables that step by 100, so 5000 is index 50, 10000 is index
            /// 100 and 20000 is index 200.
            /// </summary>
            VolOffset1_Upper = 5000,
            VolOffset1_Lower = 0000,
            VolOffset2_Upper = 5000,
            VolOffset2_Lower = 0000,
            VolOffset3_Upper = 10000,
            VolOffset3_Lower = 0000,
            VolOffset4_Upper = 20000,
            VolOffset4_Lower = 0000,
            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 0000,
            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 0000,

            /// <summary>
            /// FSB limits are compared directly with vt.FSB entries and are not scaled by 100000
            /// like the voltage limits.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97
        };

        /// <summary>
        /// Only forwards to hw_setnAutoFan4; nothing in this instance changes.
        /// </summary>
        public override void setAutoFan()
        {
            Class_PELRAVELSuperIOService.hw_setnAutoFan4();
        }

        /// <summary>
        /// Forwards to hw_SetnAutoFanEnd4 and passes its result straight back to the caller.
        /// </summary>
        public override bool setAutoFanEnd()
        {
            return Class_PELRAVELSuperIOService.hw_SetnAutoFanEnd4();
        }
        
        /// <summary>
        /// Returns setting Vol divided by 100000 and sets pos1 to its position in the matching vt
        /// table. With bHWAction false, or when SystemInfor reports the item as unsupported, no
        /// hardware is touched: the cached m_ value is returned and pos1 stays 0. With bHWAction
        /// true, pos1 is the table index, or -1 when the value read has no exact table entry; the
        /// m_ field then keeps its old value for register reads, or holds the unmatched value for
        /// direct reads such as isl95858. Values of Vol without a case return 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float fReturnVoltage = 0.0f;
            byte bVolVal = 0x00;
            // pos1 is reset first so every path that skips the hardware reports position 0 rather
            // than whatever the caller passed in.
            pos1 = 0;
            List<string> biosData = new List<string>();
            string sTemp = "";
            bool bResult = false;

            switch (Vol)
            {
                // Unlike the voltage cases, the result here is the ring ratio position itself,
                // which the final division turns into pos1 / 100000; without bHWAction it is
                // always 0.
                case (int)Mainboard.SYSTEMINFOR.SINFOR_CPURATIO:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_CPURATIO) != "")
                    {
                        float fRingMult = getRingsetMutilper(true);
                        // A multiplier of 0 or 83 is replaced by -1 before the lookup, so pos1
                        // becomes the index of a -1 entry in vt.RingRatio if it has one, or -1
                        // otherwise.
                        float rMult = (fRingMult == 0 || fRingMult == 83) ? -1 : fRingMult;
                        pos1 = vt.RingRatio.IndexOf(rMult);
                    }
                    fReturnVoltage = pos1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL1:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VOL1) != "")
                    {
                        if (this.bSupportISL)
                        {
                            m_Vol1 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                            
                            // Exact lookup: a register value that is not in vt.Vol1 leaves pos1 at
                            // -1 while m_Vol1 still holds the raw value.
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                        else
                        {
                            // Once setVol has written VOL1 without isl95858 it stores "on" under
                            // VOL/CPU; from then on the BIOS setting is skipped and getVCoreOffset
                            // supplies the value.
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                // GetBIOSC fills biosData and sets bResult; the returned string is
                                // only parsed when bResult is true.
                                sTemp = Class_MSIBIOSDataService.GetBIOSC(ref biosData, "CPU Core Voltage ", "Overclocking", ref bResult, "false", "", 1);
                                if (bResult)
                                {
                                    try
                                    {
                                        int Value = (int)Class_LogMessage.StringToInt(sTemp);
                                        // A positive BIOS number is scaled by 100 into table
                                        // units, e.g. 1200 becomes 120000 and is returned as 1.2;
                                        // zero or a negative number falls back to getVCoreOffset,
                                        // as does a parse failure in the catch below.
                                        m_Vol1 = (Value > 0) ? Value * 100 : getVCoreOffset();
                                    }
                                    catch (Exception e)
                                    {
                                        m_Vol1 = getVCoreOffset();
                                    }
                                }
                                else m_Vol1 = getVCoreOffset();
                            }
                            else
                                m_Vol1 = getVCoreOffset();

                            // Snaps the value to a table entry: OrderBy sorts vt.Vol1 by
                            // GetVoltageDiscount against m_Vol1 and First takes the top entry,
                            // with ties going to the earlier index because OrderBy is stable.
                            // First throws if vt.Vol1 is empty, so buildVolTable1 must have run.
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());

                            // m_Vol1 is replaced by the snapped table entry so the returned value
                            // matches the entry at pos1.
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    fReturnVoltage = m_Vol1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL2:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VOL2) != "")
                    {
                        // Reads one register byte and looks it up in the code list; the value list
                        // at the same index gives the setting.
                        bVolVal = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        // setVol writes code 0x80 as 0, so a read of 0 is turned back into 0x80,
                        // which sits at index 45 of the VOL2 table and maps to 105000.
                        bVolVal = (bVolVal != 0) ? bVolVal : (byte)0x80;
                        pos1 = vt.Vol2ToSMBVal.IndexOf(bVolVal);
                        
                        // An unknown byte gives pos1 = -1 and leaves m_Vol2 at its previous value;
                        // the other register cases below follow the same rule.
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    fReturnVoltage = m_Vol2;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL3:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VOL3) != "")
                    {
                        bVolVal = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // Here 0x80 (128) is folded onto 0, the table's base code, so both bytes
                        // read as 95000 at index 35.
                        bVolVal = (bVolVal != 128) ? bVolVal : (byte)0x00;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(bVolVal);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    fReturnVoltage = m_Vol3;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL4:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VOL4) != "")
                    {
                        bVolVal = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // 0x80 is read as 0; in the VOL4 table code 0 sits at index 40 and maps to
                        // 100000.
                        bVolVal = (bVolVal != 0x80) ? bVolVal : (byte)0x00;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(bVolVal);
                        
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    fReturnVoltage = m_Vol4;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL5:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VOL5) != "")
                    {
                        bVolVal = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        // As for VOL4, 0x80 reads as 0, which in the VOL5 table is index 60 and
                        // 120000.
                        bVolVal = (bVolVal != 0x80) ? bVolVal : (byte)0x00;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(bVolVal);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    fReturnVoltage = m_Vol5;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL6:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VOL6) != "")
                    {
                        bVolVal = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        // Same folding; code 0 is index 60 (120000) in the VOL6 table, the
                        // position setVol reads back before stepping VOL6.
                        bVolVal = (bVolVal != 0x80) ? bVolVal : (byte)0x00;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(bVolVal);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    fReturnVoltage = m_Vol6;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol1:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_RefVol1) != "")
                    {
                        bVolVal = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        // 0x80 reads as 0, which in the RefVol1 table is index 126 and 250000.
                        bVolVal = (bVolVal != 128) ? bVolVal : (byte)0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bVolVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    fReturnVoltage = m_RefVol1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol2:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_RefVol2) != "")
                    {
                        bVolVal = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // The reverse folding: 0 reads as 0x80, matching the code setVol sends as
                        // 0.
                        bVolVal = (bVolVal == 0) ? (byte)0x80 : bVolVal;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(bVolVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    fReturnVoltage = m_RefVol2;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol3:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_RefVol3) != "")
                    {
                        bVolVal = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        bVolVal = (bVolVal == 0) ? (byte)0x80 : bVolVal;
                        // RefVol3 looks up and stores through the DDRRef2 lists, the same tables
                        // RefVol2 uses, so both settings share one table layout.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(bVolVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    fReturnVoltage = m_RefVol3;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol4:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_RefVol4) != "")
                    {
                        bVolVal = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        bVolVal = (bVolVal != 0x80) ? bVolVal : (byte)0x00;
                        // 0x80 reads as 0, which is index 40 and 100000 in the DDRRef4 table.
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(bVolVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    fReturnVoltage = m_RefVol4;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol5:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_RefVol5) != "")
                    {
                        // Same three-way choice as VOL1, using isl95858 at the REFVOL5 address,
                        // the VOL/GPU flag, the BIOS setting "CPU GT Voltage " and getGTOffset as
                        // the fallback.
                        if (this.bSupportISL)
                        {

                            m_RefVol5 = isl95858.getVolReg((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                            pos1 = vt.DDRRef5.IndexOf(m_RefVol5);
                        }
                        else
                        {
                            if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                            {
                                sTemp = Class_MSIBIOSDataService.GetBIOSC(ref biosData, "CPU GT Voltage ", "Overclocking", ref bResult, "false", "", 1);
                                if (bResult)
                                {
                                    try
                                    {
                                        int Value = (int)Class_LogMessage.StringToInt(sTemp);
                                        m_RefVol5 = (Value > 0) ? Value * 100 : getGTOffset();
                                    }
                                    catch (Exception e)
                                    {
                                        m_RefVol5 = getGTOffset();
                                    }
                                }
                                else m_RefVol5 = getGTOffset();
                            }
                            else
                                m_RefVol5 = getGTOffset();

                            // Snaps to the DDRRef5 entry ranked first by GetVoltageDiscount;
                            // DDRRef5 has the same layout as Vol1 (-1, then 60000 to 155000 by
                            // 500) and must not be empty.
                            pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());

                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }
                    fReturnVoltage = m_RefVol5;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol6:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_RefVol6) != "")
                    {
                        bVolVal = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        bVolVal = (bVolVal != 0x80) ? bVolVal : (byte)0x00;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(bVolVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    fReturnVoltage = m_RefVol6;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol7:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_RefVol7) != "")
                    {
                        bVolVal = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        // 0 reads as 0x80, which is index 45 and 105000 in the RefVol7 table, a
                        // copy of the VOL2 layout.
                        bVolVal = (bVolVal == 0) ? (byte)0x80 : bVolVal;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(bVolVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    fReturnVoltage = m_RefVol7;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol8:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_RefVol8) != "")
                    {
                        bVolVal = System.Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        bVolVal = (bVolVal != 0x80) ? bVolVal : (byte)0x00;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(bVolVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    fReturnVoltage = m_RefVol8;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset1:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset1) != "")
                    {
                        // getVolOffset is called with index 0 here, but VolOffset2 uses 2 and
                        // VolOffset3 uses 1; setVol uses the same mapping, so any change must be
                        // made in both places.
                        m_VolOffset1 = getVolOffset(0);
                        // Exact lookup in a table of multiples of 100: an offset of 2500 gives
                        // pos1 25, while 2550 gives -1.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    fReturnVoltage = m_VolOffset1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset2:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset2) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    fReturnVoltage = m_VolOffset2;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset3:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset3) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    fReturnVoltage = m_VolOffset3;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset4:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset4) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    fReturnVoltage = m_VolOffset4;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset5:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset5) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    fReturnVoltage = m_VolOffset5;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset6:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset6) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    fReturnVoltage = m_VolOffset6;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_HWVol1:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_HWVol1) != "")
                    {
                        // HWVol1 is read once; the other HWVol cases retry on a non-positive
                        // reading.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    // The *100 here and the /100000 at the end divide the reading by 1000 overall,
                    // e.g. a reading of 1200 is returned as 1.2.
                    fReturnVoltage = m_HWVol1 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_HWVol2:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_HWVol2) != "")
                    {
                        // Rereads while the result is zero or negative: a read happens for count 0
                        // through 6, so at most seven reads, and the last one is kept even if it
                        // is still not positive.
                        int count = 0;
                        do
                        {
                            // The reading is doubled before it is stored, as it is for HWVol5; the
                            // other HWVol cases store it as read.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (count > 5)
                                break;
                            count++;
                        } while (m_HWVol2 <= 0);
                    }
                    fReturnVoltage = m_HWVol2 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_HWVol3:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_HWVol3) != "")
                    {
                        int count = 0;
                        do
                        {
                            // HWVol3, HWVol6 and HWVol7 all read channel 0x86, so they return the
                            // same reading taken at different moments.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (count > 5)
                                break;
                            count++;
                        } while (m_HWVol3 <= 0);
                    }
                    fReturnVoltage = m_HWVol3 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_HWVol4:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_HWVol4) != "")
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (count > 5)
                                break;
                            count++;
                        } while (m_HWVol4 <= 0);
                    }
                    fReturnVoltage = m_HWVol4 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_HWVol5:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_HWVol5) != "")
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (count > 5)
                                break;
                            count++;
                        } while (m_HWVol5 <= 0);
                    }
                    fReturnVoltage = m_HWVol5 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_HWVol6:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_HWVol6) != "")
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (count > 5)
                                break;
                            count++;
                        } while (m_HWVol6 <= 0);
                    }
                    fReturnVoltage = m_HWVol6 * 100;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_HWVol7:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_HWVol7) != "")
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (count > 5)
                                break;
                            count++;
                        } while (m_HWVol7 <= 0);
                    }
                    fReturnVoltage = m_HWVol7 * 100;
                    break;
            }
            // One common scaling for every case; for CPURATIO this divides the position too.
            return fReturnVoltage / 100000;
        }

        /// <summary>
        /// Returns the index of the default entry in the table for Vol, as a double, or -1 when Vol
        /// has no case here or its default is not found in the table. Most cases look up a fixed
        /// code in a ToSMBVal list, so the answer depends only on how buildTable laid that list
        /// out.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double fVolPos = -1;
            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.SINFOR_CPURATIO:
                    float nRingMult = 0.0f;
                    nRingMult = getDefaultRingMutilper();
                    // A default multiplier of 0 or 83 selects position 0; otherwise the multiplier
                    // is cut to a whole number before the lookup, so 35.5 would search for 35.
                    if (((int)nRingMult == 0 || (int)nRingMult == 83))
                    {
                        fVolPos = 0;
                    }
                    else
                    {
                        fVolPos = vt.RingRatio.IndexOf((float)(int)nRingMult);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_COREMULTIPILER:
                    int cpuMaxRatio = 0, cpuMinRatio = 0;

                    // The default position is that of the highest non-turbo ratio the CPU service
                    // reports, looked up exactly in vt.Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref cpuMaxRatio, ref cpuMinRatio);
                    fVolPos = vt.Multiplier.IndexOf((float)cpuMaxRatio);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_GPURATIO:
                    // SystemInfor returns "1" for GTFSB on this board, so this branch runs; the
                    // ratio read with readMemory at a fixed address is looked up exactly in
                    // vt.GPURatio.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_GTFSB) != "")
                    {
                        int gpu = 0;
                        gpu = Class_PELRAVELCommService.readMemory(0xfed15998);
                        fVolPos = Convert.ToDouble(vt.GPURatio.IndexOf(gpu));
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL1:
                    long defaultVol = 120000;
                    // buildVolTable1 puts -1 first, so once the table is built this picks -1 and
                    // returns index 0; 120000 is only searched for when the first entry is not
                    // negative. vt.Vol1[0] throws if the table is empty.
                    if (vt.Vol1[0] < 0)
                        defaultVol = -1;
                    fVolPos = vt.Vol1.IndexOf(defaultVol);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL2:
                    // Code 0x80 is index 45 (105000); VOL3 to VOL6 below use code 0, found at
                    // index 35 (95000), 40 (100000), 60 (120000) and 60 (120000).
                    fVolPos = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL3:
                    fVolPos = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL4:
                    fVolPos = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL5:
                    fVolPos = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL6:
                    fVolPos = vt.Vol6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol1:
                    // Code 0 is index 126 (250000) in the RefVol1 table.
                    fVolPos = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol2:
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol3:
                    // RefVol2 and RefVol3 share the DDRRef2 code list, where 0x80 is the first
                    // code of the upper run; with a minVol of 60000 in buildRefVolTable2 that is
                    // index 96 and value 60000.
                    fVolPos = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol4:
                    // Code 0 is index 40 (100000); RefVol6 and RefVol8 below use the same layout
                    // and give the same index.
                    fVolPos = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol5:
                    // Same rule as VOL1: DDRRef5 starts with -1, so the result is index 0.
                    long _DefaultRefVol5 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        _DefaultRefVol5 = -1;
                    fVolPos = vt.DDRRef5.IndexOf(_DefaultRefVol5);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol6:
                    fVolPos = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol7:
                    // Code 0x80 is index 45 (105000), as in the VOL2 table.
                    fVolPos = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol8:
                    fVolPos = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset1:
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset2:
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset3:
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset4:
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset5:
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset6:
                    // All six offsets take position 0 from the VolOffset2 list, whose first entry
                    // is 0; if that list was not built the result is -1.
                    fVolPos = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return fVolPos;
        }

        /// <summary>
        /// Returns true when the table entry at pos reaches its upper limit; only FSB also has a
        /// lower limit, and there both comparisons are strict. pos must be a valid index into the
        /// table for Vtype, otherwise the list indexer throws. Vtype values without a case return
        /// false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bLevel = false;
            switch (Vtype)
            {
                case (int)Mainboard.SYSTEMINFOR.SINFOR_FSB:
                    if (vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower)
                        bLevel = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL1:
                    // With Vol1 stepping by 500 from 60000 at index 1, the limit 136000 is index
                    // 153, so pos 153 and above warn.
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bLevel = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL2:
                    // 121000 sits at index 45 + 16 = 61 in Vol2, so positions 61 and above warn.
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bLevel = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL3:
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bLevel = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL4:
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bLevel = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL5:
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bLevel = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL6:
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bLevel = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol1:
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bLevel = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol2:
                // RefVol3 is checked against the DDRRef2 table and the RefVol2 limit, like
                // RefVol2.
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol3:
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bLevel = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol4:
                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bLevel = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol5:
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bLevel = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol6:
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bLevel = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol7:
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bLevel = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol8:
                    if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bLevel = true;
                    break;
                // VolOffset1 uses the VolOffset2 table and limit; 5000 is index 50 there.
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset1:
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset2:
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bLevel = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset3:
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bLevel = true;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset4:
                // VolOffset4 to VolOffset6 share the VolOffset4 table and its 20000 limit, index
                // 200.
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset5:
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset6:
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bLevel = true;
                    break;
            }
            return bLevel;
        }

        /// <summary>
        /// Sets the range of positions the caller may treat as normal: minIndex is 0 for every
        /// voltage and offset item, and maxIndex is the position of the table entry that
        /// GetVoltageDiscount ranks first against the item's upper limit. Vtype values without a
        /// case leave both refs as passed in. Each OrderBy(...).First() throws if its table is
        /// empty.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {

            switch (Vtype)
            {
                case (int)Mainboard.SYSTEMINFOR.SINFOR_FSB:
                    // FSB uses the literal bounds 97 and 103; when a bound is missing from vt.FSB
                    // the range opens to the first or last index.
                    minIndex = (vt.FSB.IndexOf(97.0f) > -1) ? vt.FSB.IndexOf(97.0f) : 0;
                    maxIndex = (vt.FSB.IndexOf(103.0f) > -1) ? vt.FSB.IndexOf(103.0f) : vt.FSB.Count() - 1;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL1:
                    // The chosen entry goes through a string and a double before the int cast,
                    // ending at the same whole number the other cases get directly; with an exact
                    // 136000 entry maxIndex becomes 153.
                    string sResult1 = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    int value1 = (int)Convert.ToDouble(sResult1);
                    // An entry that cannot be found again gives maxIndex 0 in the voltage cases,
                    // whereas the offset cases below fall back to the last index.
                    if (vt.Vol1.IndexOf(value1) > -1)
                        maxIndex = vt.Vol1.IndexOf(value1);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL2:
                    // The entry is cast to int and back to long for IndexOf; table values stay
                    // well inside the int range, so the round trip does not change them. Vol2
                    // gives 61 for an exact 121000.
                    int value2 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf((long)value2) > -1)
                        maxIndex = vt.Vol2.IndexOf((long)value2);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL3:
                    int value3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf((long)value3) > -1)
                        maxIndex = vt.Vol3.IndexOf((long)value3);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL4:
                    int value4 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf((long)value4) > -1)
                        maxIndex = vt.Vol4.IndexOf((long)value4);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL5:
                    int value5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf((long)value5) > -1)
                        maxIndex = vt.Vol5.IndexOf((long)value5);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL6:
                    int value6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf((long)value6) > -1)
                        maxIndex = vt.Vol6.IndexOf((long)value6);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol1:
                    int value7 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf((long)value7) > -1)
                        maxIndex = vt.DDRRef.IndexOf((long)value7);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol2:
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol3:
                    // RefVol2 and RefVol3 share DDRRef2 and the RefVol2 limit of 81000.
                    int value8 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf((long)value8) > -1)
                        maxIndex = vt.DDRRef2.IndexOf((long)value8);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol4:
                    int value9 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();

                    if (vt.DDRRef4.IndexOf((long)value9) > -1)
                        maxIndex = vt.DDRRef4.IndexOf((long)value9);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol5:
                    int value10 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf((long)value10) > -1)
                        maxIndex = vt.DDRRef5.IndexOf((long)value10);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol6:
                    int value11 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf((long)value11) > -1)
                        maxIndex = vt.DDRRef6.IndexOf((long)value11);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol7:
                    int value12 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf((long)value12) > -1)
                        maxIndex = vt.DDRRef7.IndexOf((long)value12);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol8:
                    int value13 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    if (vt.DDRRef8.IndexOf((long)value13) > -1)
                        maxIndex = vt.DDRRef8.IndexOf((long)value13);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset1:
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset2:
                    // VolOffset1 and VolOffset2 are ranged on the VolOffset1 table with limit
                    // 5000, giving index 50, while IsWarningLevel checks them on VolOffset2; both
                    // tables hold the same values 0 to 99000.
                    int value19 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf((long)value19) > -1)
                        maxIndex = vt.VolOffset1.IndexOf((long)value19);
                    else
                        maxIndex = (vt.VolOffset1.Count() - 1);

                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset3:
                    int value20 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf((long)value20) > -1)
                        maxIndex = vt.VolOffset3.IndexOf((long)value20);
                    else
                        maxIndex = (vt.VolOffset3.Count() - 1);

                    minIndex = 0;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset4:
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset5:
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset6:
                    // 20000 in a table stepping by 100 gives maxIndex 200.
                    int value21 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf((long)value21) > -1)
                        maxIndex = vt.VolOffset4.IndexOf((long)value21);
                    else
                        maxIndex = (vt.VolOffset4.Count() - 1);

                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Fills vt.Vol1 with -1 followed by 60000 to 155000 in steps of 500, 192 entries in all,
        /// so a value v sits at index 1 + (v - 60000) / 500. There is no code list because VOL1 is
        /// written as a value, not as a code. The loop stops only when cVol equals hval exactly, so
        /// hval - lval must stay a multiple of 500.
        /// </summary>
        void buildVolTable1()
        {
            long lval = 60000;
            long hval = 155000;
            long cVol = 0;
            int nIndex = 0;

            // The leading -1 is the entry getVolDefault picks as the default position.
            vt.Vol1.Add(-1);
            do
            {
                cVol = lval + (500 * nIndex);
                vt.Vol1.Add(cVol);
                nIndex++;
            } while (cVol != hval);
        }

        /// <summary>
        /// Builds VOL2 as two runs that join into one rising series from 60000 to 200000 in steps
        /// of 1000: codes 45 down to 1 give 60000 to 104000 and codes 128 to 223 give 105000 to
        /// 200000, 141 entries in all.
        /// </summary>
        void buildVolTable2()
        {
            int i;
            for (i = 45; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                // For code i the expression is 60000 + (45 - i) * 1000, e.g. code 45 gives 60000
                // and code 1 gives 104000; the integer division is exact because (i - 45) * 44000
                // is a multiple of 44.
                vt.Vol2.Add((60000 + (Math.Abs((((i - 45) * 44000) / (1 - 45))))));
            }
            for (i = 128; i <= 223; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                // Code i gives 105000 + (i - 128) * 1000, so 128 is 105000 at index 45 and 223 is
                // 200000 at index 140.
                vt.Vol2.Add((105000 + ((Math.Abs(((i - 128) * 95000) / (223 - 128))))));
            }
        }

        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000 and codes 0 to 105 give 95000 to 200000, all
        /// in steps of 1000, 141 entries.
        /// </summary>
        void buildVolTable3()
        {
            int i;

            for (i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add((60000 + (Math.Abs((((i - 163) * 34000) / (129 - 163))))));
            }
            for (i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add((95000 + (Math.Abs(((i * 105000) / 105)))));
            }
        }

        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000 and codes 0 to 100 give 100000 to 200000, in
        /// steps of 1000, 141 entries.
        /// </summary>
        void buildVolTable4()
        {
            int i;

            for (i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((60000 + (Math.Abs((((i - 168) * 39000) / (129 - 168))))));
            }
            for (i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((100000 + (Math.Abs(((i * 100000) / 100)))));
            }
        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000 and codes 0 to 80 give 120000 to 200000, in
        /// steps of 1000, 141 entries.
        /// </summary>
        void buildVolTable5()
        {
            int i;

            for (i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((60000 + (Math.Abs((((i - 188) * 59000) / (129 - 188))))));
            }
            for (i = 0; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((120000 + (Math.Abs(((i * 80000) / 80)))));
            }
        }

        /// <summary>
        /// Same lower run as VOL5, but the upper run stops at code 40, so the table ends at 160000
        /// with 101 entries.
        /// </summary>
        void buildVolTable6()
        {
            int i;
            for (i = 188; i >= 129; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add((60000 + (Math.Abs((((i - 188) * 59000) / (129 - 188))))));
            }
            for (i = 0; i <= 40; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add((120000 + (Math.Abs(((i * 40000) / 40)))));
            }
        }

        /// <summary>
        /// Offset tables pair codes 0 to 990 with values 0 to 99000 in steps of 100, 991 entries,
        /// so each code is its value divided by 100; the other five offset tables are built the
        /// same way.
        /// </summary>
        void buildVolOffsetTable1()
        {
            int i;

            for (i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add((i * 100));
            }
        }

        void buildVolOffsetTable2()
        {
            int i;

            for (i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add((i * 100));
            }
        }

        void buildVolOffsetTable3()
        {
            int i;

            for (i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add((i * 100));
            }
        }

        void buildVolOffsetTable4()
        {
            int i;

            for (i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add((i * 100));
            }
        }

        void buildVolOffsetTable5()
        {
            int i;

            for (i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add((i * 100));
            }
        }

        void buildVolOffsetTable6()
        {
            int i;

            for (i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add((i * 100));
            }
        }

        /// <summary>
        /// Builds the table behind one SYSTEMINFOR item, once per item from the constructor's
        /// parallel loop. The CPU-derived ratio tables are only built while still empty and FSB
        /// calls BuildFSBTable without that check; the voltage and offset tables are built only for
        /// items SystemInfor reports as supported, and they are appended to rather than cleared,
        /// except in buildRefVolTable2.
        /// </summary>
        void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)Mainboard.SYSTEMINFOR.SINFOR_GPURATIO:

                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_CPURATIO:

                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);

                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_COREMULTIPILER:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_FSB:

                    this.CPU.BuildFSBTable(ref vt.FSB);

                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL1:

                    // SystemInfor(VOL1) depends on the board name, so on boards where it is empty
                    // vt.Vol1 stays empty, while getVolDefault and getWarningLevel for VOL1 index
                    // into it without a support check.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VOL1) != "")
                        buildVolTable1();

                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL2:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VOL2) != "")
                        buildVolTable2();

                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL3:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VOL3) != "")
                        buildVolTable3();

                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL4:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VOL4) != "")
                        buildVolTable4();

                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL5:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VOL5) != "")
                        buildVolTable5();

                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL6:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VOL6) != "")
                        buildVolTable6();

                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol1:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_RefVol1) != "")
                        buildRefVolTable();

                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol2:

                    // SystemInfor returns an empty string for RefVol2, RefVol3 and the other
                    // unlabelled items on this board, so their tables are not built by this
                    // method.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_RefVol2) != "")
                        buildRefVolTable2();
                    
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol3:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_RefVol3) != "")
                        buildRefVolTable3();

                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol4:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_RefVol4) != "")
                        buildRefVolTable4();
                    
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol5:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_RefVol5) != "")
                        buildRefVolTable5();
                   
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol6:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_RefVol6) != "")
                        buildRefVolTable6();
                    
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol7:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_RefVol7) != "")
                        buildRefVolTable7();
                    
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol8:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_RefVol8) != "")
                        buildRefVolTable8();
                    
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset1:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset1) != "")
                        buildVolOffsetTable1();

                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset2:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset2) != "")
                        buildVolOffsetTable2();

                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset3:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset3) != "")
                        buildVolOffsetTable3();

                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset4:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset4) != "")
                        buildVolOffsetTable4();

                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset5:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset5) != "")
                        buildVolOffsetTable5();

                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset6:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset6) != "")
                        buildVolOffsetTable6();

                    break;
                // Builds the 50 fan thresholds "100 rpm" to "5000 rpm" in steps of 100.
                case (int)Mainboard.SYSTEMINFOR.SINFOR_FANSPEED:
                    int i;
                    string h;
                    for (i = 1; i <= 50; i++)
                    {
                        h = String.Format("{0} rpm", i * 100);
                        csFanThreshold.Add(h);
                    }
                    break;
                // Both CPU fan items add the same four percentages to the one csFanCtl list, so if
                // both reach this case the list holds eight entries.
                case (int)Mainboard.SYSTEMINFOR.SINFOR_FANCTL_CPU:
                case (int)Mainboard.SYSTEMINFOR.SINFOR_FANCTL_CPU2:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// RefVol1 table: codes 254 down to 129 give 124000 to 249000 and codes 0 to 127 give
        /// 250000 to 377000, in steps of 1000, 254 entries.
        /// </summary>
        void buildRefVolTable()
        {
            int i = 0;
            for (i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add((124000 + (Math.Abs((((i - 254) * 125000) / (129 - 254))))));
            }
            for (i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(((250000) + (Math.Abs(((i * 127000) / (127))))));
            }
        }

        /// <summary>
        /// Builds DDRRef2 around the current VOL6 setting: the lower run rises by 500 from 12000 to
        /// just below half of VOL6, and the upper run rises by 500 from that half to 123500. Both
        /// lists are cleared first so the method can run again after VOL6 changes, and VOL6 is read
        /// back from the hardware, so vt.Vol6 must already be built for the current value to be
        /// found.
        /// </summary>
        void buildRefVolTable2()
        {
            int nRankVol1 = 0;
            getVol((int)Mainboard.SYSTEMINFOR.SINFOR_VOL6, ref nRankVol1, true);
            // Half the current VOL6 value is the split point; if VOL6 could not be matched
            // (position -1) the split falls back to 60000. E.g. VOL6 at 120000 also gives minVol
            // 60000.
            long minVol = (nRankVol1 >= 0) ? vt.Vol6[nRankVol1] / 2 : 60000;
            
            long loopFrom = 1;
            long loopTo = minVol - 500;
            long hBoundary = 128;
            long kVol = minVol;
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            
            // With minVol 60000, loopTo is 59500 and boundary is (59500 - 12000) / 500 + 1 = 96,
            // so codes 96 down to 1 get 12000 to 59500.
            int boundary = (int)((loopTo - 12000) / 500) + 1;
            int i = boundary;
            for (; i >= loopFrom; i--)
            {
                // Codes above 127 are clamped to 0x7f, which happens once minVol passes 76000;
                // several entries then share one code and IndexOf finds only the first of them.
                vt.DDRRef2ToSMBVal.Add((i > 127) ? 0x7f : i);
                vt.DDRRef2.Add((12000 + (Math.Abs((((i - boundary) * (loopTo - 12000)) / (loopFrom - boundary))))));
            }

            // With minVol 60000 this is (123500 - 60000) / 500 + 128 = 255, so codes 128 to 255
            // get 60000 to 123500 in steps of 500, and code 255 is clamped to 0xfe below.
            int nLoopTwoFromMinus1 = (int)((123500 - kVol) / 500) + (int)hBoundary;
            i = (int)hBoundary;
            for (; i <= nLoopTwoFromMinus1; i++)
            {
                vt.DDRRef2ToSMBVal.Add((i > 254) ? 0xfe : i);
                vt.DDRRef2.Add((kVol + (Math.Abs((((i - hBoundary) * (123500 - kVol)) / (nLoopTwoFromMinus1 - hBoundary))))));
            }            
        }

        /// <summary>
        /// Codes 96 down to 1 give 12000 to 59500 and codes 128 to 255 give 60000 to 123500, both
        /// in steps of 500; this is the layout buildRefVolTable2 produces for minVol 60000, except
        /// that code 255 is kept as it is here.
        /// </summary>
        void buildRefVolTable3()
        {
            int i;
            for (i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((12000 + (Math.Abs((((i - 96) * 47500) / (1 - 96))))));
            }
            for (i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((60000 + (Math.Abs((((i - 128) * 63500) / (255 - 128))))));
            }
        }

        /// <summary>
        /// Same layout as VOL4: codes 168 down to 129 give 60000 to 99000 and codes 0 to 100 give
        /// 100000 to 200000.
        /// </summary>
        void buildRefVolTable4()
        {
            int i;
            for (i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add((60000 + (Math.Abs((((i - 168) * 39000) / (129 - 168))))));
            }
            for (i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add((100000 + (Math.Abs(((i * 100000) / 100)))));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable1: -1, then 60000 to 155000 in steps of 500; RefVol5, like
        /// VOL1, is written as a value and so has no code list.
        /// </summary>
        void buildRefVolTable5()
        {
            long lval = 60000;
            long hval = 155000;
            long cVol = 0;
            int nIndex = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                cVol = lval + (500 * nIndex);
                vt.DDRRef5.Add(cVol);
                nIndex++;
            } while (cVol != hval);
        }

        /// <summary>
        /// Same layout as buildRefVolTable4, with code 0 at index 40.
        /// </summary>
        void buildRefVolTable6()
        {
            int i;

            for (i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add((60000 + (Math.Abs((((i - 168) * 39000) / (129 - 168))))));
            }
            for (i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add((100000 + (Math.Abs(((i * 100000) / 100)))));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable2: 60000 to 200000 in steps of 1000, with code 0x80 at index
        /// 45.
        /// </summary>
        void buildRefVolTable7()
        {
            int i;
            for (i = 45; i >= 1; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((60000 + (Math.Abs((((i - 45) * 44000) / (1 - 45))))));
            }
            for (i = 128; i <= 223; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((105000 + (Math.Abs((((i - 128) * 95000) / (223 - 128))))));
            }
        }

        /// <summary>
        /// Same layout as buildRefVolTable4, with code 0 at index 40.
        /// </summary>
        void buildRefVolTable8()
        {
            int i;

            for (i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add((60000 + (Math.Abs((((i - 168) * 39000) / (129 - 168))))));
            }
            for (i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(((100000) + (Math.Abs(((i * 100000) / 100)))));
            }
        }

        /// <summary>
        /// Writes the table entry at position pos for setting Vol; pos must be a valid index into
        /// the table getVol and getVolDefault use for that item, otherwise the list indexer throws.
        /// Items that SystemInfor reports as unsupported are skipped, apart from the output call
        /// made for RefVol1 to RefVol3. Register writes send code 0x80 as 0, the inverse of the
        /// read folding in getVol.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                // The ring ratio value itself is passed, not its position.
                case (int)Mainboard.SYSTEMINFOR.SINFOR_CPURATIO:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_CPURATIO) != "")
                        setRingMutilper(vt.RingRatio[pos]);

                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL1:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VOL1) != "")
                    {
                        // With isl95858 the table value is written directly; otherwise the same
                        // value goes to setVol1 and setRingVol, and VOL/CPU is set to "on" so
                        // later getVol calls take the value from getVCoreOffset instead of the
                        // BIOS setting.
                        if (this.bSupportISL)
                        {
                            isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)vt.Vol1[pos],
                                (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
                        }
                        else
                        {
                            setVol1((int)vt.Vol1[pos]);
                            setRingVol((int)vt.Vol1[pos]);
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL2:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VOL2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (vt.Vol2ToSMBVal[pos] != 0x80) ? vt.Vol2ToSMBVal[pos] : 0);

                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL3:

                    // VOL3 to VOL5 have no 0x80 in their code lists, so the folding never changes
                    // the code sent for them.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VOL3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (vt.Vol3ToSMBVal[pos] != 0x80) ? vt.Vol3ToSMBVal[pos] : 0);

                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL4:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VOL4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (vt.Vol4ToSMBVal[pos] != 0x80) ? vt.Vol4ToSMBVal[pos] : 0);

                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL5:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VOL5) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (vt.Vol5ToSMBVal[pos] != 0x80) ? vt.Vol5ToSMBVal[pos] : 0);

                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL6:

                    // VOL6 is not written in one jump: the current position is read back, then
                    // intermediate codes are written at most five positions apart until pos is
                    // reached. E.g. from index 60 (120000) to 72 (132000) it writes indexes 65, 70
                    // and 72; going down from 72 to 60 it writes 67, 62 and 60.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VOL6) != "")
                    {
                        int nVolPos = 0;
                        getVol((int)Mainboard.SYSTEMINFOR.SINFOR_VOL6, ref nVolPos, true);
                        // If the current code is not in the table, the walk starts at pos and
                        // writes it once.
                        if (nVolPos < 0)
                            nVolPos = pos;

                        // pos equal to the current position takes this branch and still writes
                        // once.
                        if (pos >= nVolPos)
                        {
                            while (true)
                            {
                                nVolPos = (pos > nVolPos + 5) ? nVolPos + 5 : pos;

                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV,
                                    (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (vt.Vol6ToSMBVal[nVolPos] != 0x80) ? vt.Vol6ToSMBVal[nVolPos] : 0);

                                // nVolPos moves towards pos on every pass and is set to pos on the
                                // last one, so the loop ends.
                                if (pos == nVolPos)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                nVolPos = (pos < nVolPos - 5) ? nVolPos - 5 : pos;

                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV,
                                    (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (vt.Vol6ToSMBVal[nVolPos] != 0x80) ? vt.Vol6ToSMBVal[nVolPos] : 0);

                                if (pos == nVolPos)
                                    break;
                            }

                        }
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol1:
                    // This output call runs before the support check, so it happens even when
                    // RefVol1 is unsupported; RefVol2 and RefVol3 do the same.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_RefVol1) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (vt.DDRRefToSMBVal[pos] != 0x80) ? vt.DDRRefToSMBVal[pos] : 0);

                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_RefVol2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (vt.DDRRef2ToSMBVal[pos] != 0x80) ? vt.DDRRef2ToSMBVal[pos] : 0);

                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);

                    // RefVol3 writes codes from DDRRef2ToSMBVal, the list getVol reads it back
                    // with.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_RefVol3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (vt.DDRRef2ToSMBVal[pos] != 0x80) ? vt.DDRRef2ToSMBVal[pos] : 0);

                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol4:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_RefVol4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (vt.DDRRef4ToSMBVal[pos] != 0x80) ? vt.DDRRef4ToSMBVal[pos] : 0);

                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol5:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_RefVol5) != "")
                    {
                        // Like VOL1: isl95858 when supported, else setGTVol and the VOL/GPU flag,
                        // which switches getVol for RefVol5 to getGTOffset.
                        if (this.bSupportISL)
                        {
                            isl95858.setVolReg((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)vt.DDRRef5[pos],
                                (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                        }
                        else
                        {
                            setGTVol((int)vt.DDRRef5[pos]);
                            read_INI.IniWriteValue("VOL", "GPU", "on");
                        }
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol6:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_RefVol6) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (vt.DDRRef6ToSMBVal[pos] != 0x80) ? vt.DDRRef6ToSMBVal[pos] : 0);

                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol7:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_RefVol7) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (vt.DDRRef7ToSMBVal[pos] != 0x80) ? vt.DDRRef7ToSMBVal[pos] : 0);

                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol8:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_RefVol8) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, (vt.DDRRef8ToSMBVal[pos] != 0x80) ? vt.DDRRef8ToSMBVal[pos] : 0);

                    break;
                // The first argument of setVolOffset follows the same order as getVolOffset in
                // getVol: 0, 2, 1, 3, 4, 5 for VolOffset1 to VolOffset6.
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset1:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset1) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);

                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset2:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);

                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset3:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset3) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                   
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset4:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset4) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);

                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset5:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset5) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);

                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset6:

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset6) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);

                    break;    
            }
        }

        /// <summary>
        /// Returns the label for a SYSTEMINFOR item, where an empty string means the item is not
        /// supported on this board; getVol, setVol and buildTable test it before touching hardware
        /// or tables. Some items return "1" as a plain flag, some return fixed vendor or chip
        /// strings, and any item without a case returns an empty string. The index parameter is not
        /// read.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string returnStr = "";
            switch (info)
            {
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VendorName:
                    returnStr = "Intel";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_MBName:
                    returnStr = sMB;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_PCHName:
                    returnStr = "Intel";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_MBName2:
                    returnStr = sMB;
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_SIO_NAME:
                    returnStr = "Nuvoton";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_SIO_CHIP:
                    returnStr = "NCT5563D";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_GPURATIO:
                    returnStr = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_CPURATIO:
                    // Ring Ratio is offered only when CPU.LockMailBox() is false and the last
                    // vt.Multiplier entry is 83; the Multiplier table must therefore be built
                    // first, since on an empty list Count - 1 is negative and the indexer throws.
                    returnStr = (CPU.LockMailBox()) ? "" :
                        (vt.Multiplier[vt.Multiplier.Count - 1].Equals(83.0f) ? "Ring Ratio" : "");
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_COREMULTIPILER:
                    returnStr = "CPU Ratio";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_FSB:
                    returnStr = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_GTFSB:
                    returnStr = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RINGFSB:
                    returnStr = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_PECIOFFSET:
                    returnStr = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_PCIEFSB:
                    returnStr = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL1:
                    // CPU core voltage, GT voltage (RefVol5) and MRC are offered only when the
                    // board name contains "Z1", so on other names the VOL1 and RefVol5 tables are
                    // never built.
                    returnStr = (sMB.Contains("Z1")) ? "CPU Core voltage" : "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL2:
                    returnStr = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL3:
                    returnStr = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL4:
                    returnStr = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL5:
                    returnStr = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VOL6:
                    returnStr = "DRAM voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_DDRVREF:
                    returnStr = "DDR VREF";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol1:
                    returnStr = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol2:
                    returnStr = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol3:
                    returnStr = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol4:
                    returnStr = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol5:
                    returnStr = (sMB.Contains("Z1")) ? "GT voltage" : "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol6:
                    returnStr = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol7:
                    returnStr = "PCH voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_RefVol8:
                    returnStr = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset1:
                    returnStr = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset2:
                    returnStr = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset3:
                    returnStr = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset4:
                    returnStr = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset5:
                    returnStr = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_VolOffset6:
                    returnStr = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_HWVol1:
                    returnStr = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_HWVol2:
                    returnStr = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_HWVol3:
                    returnStr = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_HWVol4:
                    returnStr = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_HWVol5:
                    returnStr = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_HWVol6:
                    returnStr = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_HWVol7:
                    returnStr = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_FANSPEED:
                    returnStr = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_FANCTL_CPU:
                    returnStr = "CPU fan 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_FANCTL_CPU2:
                    returnStr = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_FANCTL_SYS:
                    returnStr = "SYS fan 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_FANCTL_SYS2:
                    returnStr = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_FANCTL_PUMP:
                    returnStr = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_XMP:
                    returnStr = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_MRC:
                    returnStr = (sMB.Contains("Z1"))? "1": "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_Memory:
                    returnStr = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_TempSensorType_CPU:
                    returnStr = "CPU";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_TempSensorType_SYS:
                    returnStr = "System";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_Samsung:
                    returnStr = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_Energy:
                    returnStr = "Realtek";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_Fan_2:
                    returnStr = "Realtek";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_Vsense:
                    // The flag is "1" when bit 7 of the byte is set; for a byte, b >> 7 can only
                    // be 0 or 1.
                    byte b = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    returnStr = ((b >> 7) == 1) ? "1" : "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.SINFOR_Vsense2:
                    byte bCheck2 = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masks everything but bit 6, so the shift leaves 1 only when that bit is set;
                    // e.g. 0x40 or 0xC0 gives "1", while 0x80 gives an empty string.
                    bCheck2 &= (byte)(1 << 6);
                    returnStr = ((bCheck2 >> 6) == 1) ? "1" : "";
                    break;
            }
            return returnStr;
        }
    }
}
