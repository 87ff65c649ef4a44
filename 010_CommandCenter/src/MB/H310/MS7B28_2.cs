/*
 * Implements one board's overclocking and monitoring back end on top of the Mainboard base class.
 * It builds parallel lookup tables that map a slider position to a value and, for most voltage
 * rails, to the register code written over SMBus, then converts between positions, values and
 * codes when reading or writing. The constructor fills the tables through buildTable and clears a
 * bit in two fan-mode registers. getVol reads a rail from BIOS data, the INI file, a controller or
 * an SMBus register, locates the reading in its vt table, and reports both the position and the
 * value divided by 100000; setVol takes a position and writes the matching code or value back.
 * SystemInfor doubles as a feature gate: table building, hardware reads and writes for a key run
 * only when it returns a non-empty string for that key, and a skipped read returns whatever the
 * cached m_ field last held.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Linq.Expressions;
using System.Management;
using System.Windows;
using CommandCenter.Class;

namespace CommandCenter.MB.H310
{
    /// <summary>
    /// Members used here but not declared here, such as vt, read_INI, sMB, CPU, the m_ cache fields
    /// and the sensor selectors, belong to Mainboard, so state changed by these overrides is the
    /// same state callers see through the base type.
    /// </summary>
    class MS7B28_2 : Mainboard
    {
        /// <summary>
        /// Arguments for the SMBus calls: each _SLV member is passed as the first argument and the
        /// matching _PORT member as the second to ByteRead and ByteWrite, while VOL2_SLV alone goes
        /// to pv3203. Several members share a value; for example REFVOL1_SLV, REFVOL2_SLV and
        /// REFVOL3_SLV are all 0x28 and differ only in their _PORT partners. C# allows equal enum
        /// values, but turning such a value back into this enum may print any of the equal names.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN       = 0xD2,
            VOL1_SLV        = 0x80,
            VOL1_PORT       = 0x00,
            VOL2_SLV        = 0x20,
            VOL2_PORT       = 0x01,
            VOL3_SLV        = 0x20,
            VOL3_PORT       = 0x02,
            VOL4_SLV        = 0x2A,
            VOL4_PORT       = 0x02,
            VOL5_SLV        = 0x26,
            VOL5_PORT       = 0x03,
            VOL6_SLV        = 0x26,
            VOL6_PORT       = 0x01,
            REFVOL1_SLV     = 0x28,
            REFVOL1_PORT    = 0x03,
            REFVOL2_SLV     = 0x28,
            REFVOL2_PORT    = 0x01,
            REFVOL3_SLV     = 0x28,
            REFVOL3_PORT    = 0x02,
            REFVOL4_SLV     = 0x2A,
            REFVOL4_PORT    = 0x01,
            REFVOL5_SLV     = 0x80,
            REFVOL5_PORT    = 0x01,
            REFVOL6_SLV     = 0x2A,
            REFVOL6_PORT    = 0x03,
            REFVOL7_SLV     = 0x26,
            REFVOL7_PORT    = 0x02,
            REFVOL8_SLV     = 0x20,
            REFVOL8_PORT    = 0x03,
            REFVOL9_SLV     = 0x2A,
            REFVOL9_PORT    = 0x03,
            REFVOL10_SLV    = 0x26,
            REFVOL10_PORT   = 0x01,
            HW_MONITOR2     = 0x5C,
            HW_MONITOR3     = 0x5A,
        }

        /// <summary>
        /// Upper limits in the same units as the entries of the vt value tables, so IsWarningLevel
        /// and getWarningLevel compare table entries with them directly. getVol divides those units
        /// by 100000 before returning, so Vol1_Upper, 136000, matches a reported 1.36. Each member
        /// is cast to float or int where it is used, because C# enum members do not convert to
        /// numbers implicitly.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// FSB entries are checked against both bounds: a vt.FSB value above 103 or below 97 is
            /// a warning, and getWarningLevel searches vt.FSB for exactly 97.0 and 103.0 to set its
            /// index range.
            /// </summary>
            FSB_Upper = 103 ,
            FSB_Lower = 97 ,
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
            /// Compared with vt.DDRRef, whose entries run contiguously from 124000 upward in steps
            /// of 1000, so 281000 sits at position 157 and every position from there on warns.
            /// </summary>
            RefVol_Upper = 281000,
            RefVol_Lower = 0,
            /// <summary>
            /// Shared by REFCA and REFCB, which both use vt.DDRRef2. That table is rebuilt from the
            /// current VCCIO setting, so the position of 81000 depends on that setting at build
            /// time.
            /// </summary>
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
            /// The offset tables hold position times 100, so 5000 sits at position 50, 10000 at
            /// position 100 and 20000 at position 200.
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

        #region constructor
        /// <summary>
        /// Fills the tables before anything else reads them, then adjusts fan registers and one
        /// sensor selector. getVol, setVol and the warning methods index vt lists directly, and an
        /// index into a list this constructor left empty throws ArgumentOutOfRangeException.
        /// </summary>
        public MS7B28_2()
        {
            // The configuration path is joined by plain string concatenation, so
            // MOTHERBOARD_VARIABLE.strWindir has to end with a directory separator for the file to
            // land inside that folder. getVol and setVol read and write the VOL section of this
            // file.
            read_INI = new CommandCenter.Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            // Runs buildTable for every integer from 0 to 31 (the upper bound 0x20 is exclusive)
            // on pool threads, in no fixed order, and returns once all calls have finished.
            // buildTable matches the integer against labels from several enums, so which tables
            // exist afterwards depends on which of those enum values fall inside this range.
            System.Threading.Tasks.Parallel.For(0, 0x20, (i) =>
            {
                // The cast to SYSTEMINFOR is only for the log text. Inside buildTable the same
                // number may select a Voltage_Turning or FAN_SPEED_CTL case, and a number with no
                // SYSTEMINFOR name is printed as digits.
                Class_LogMessage.WriteLog("Motherboard check table : " + ((Mainboard.SYSTEMINFOR)i).ToString());

                buildTable(i);
            });

            int nTemp1, nTemp2;
            // Read-modify-write of registers 93 and 94 in bank 0. Masking with 0xF7 clears bit 3
            // and keeps the other bits, so a read of 0x2C is written back as 0x24, and a read of
            // 0x24 is written back unchanged.
            nTemp1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0, 93);
            nTemp2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0, 94);
            nTemp1 = nTemp1 & 0xF7;
            nTemp2 = nTemp2 & 0xF7;
            Class_PELRAVELSuperIOService.hw_setnFanMode(0, 93, nTemp1);
            Class_PELRAVELSuperIOService.hw_setnFanMode(0, 94, nTemp2);

            // nCPUtemp2 is the selector that getTemp hands to hw_GetnVolt when asked for the
            // C_HW_CPU_FANSPEED reading; it is set only after the tables are built.
            nCPUtemp2 = 0x92;
            nSysFan1 = 0xC0;
            nSysFan1_Bank = 1;
            nSysFan1_Speed = 1;
            nDefaultSysFan_1 = 0x00;
            nDefaultSysFanSpeed_1 = 0x3F;
        }
        #endregion constructor

        #region info_getter
        /// <summary>
        /// Returns a temperature for the given key from a cached field. The hardware is queried
        /// only when bHWAction is true and SystemInfor returns a non-empty string for the matching
        /// key; otherwise the last cached value comes back unchanged. A key with no case returns 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int nRet = 0;

            switch (Temp)
            {
                case (int)Mainboard.MONITOR_SENSOR.NUVOTON_VIRTUAL_SENSOR_CPUTIN:
                    // A raw reading of 0 or 0xFF is treated as no reading and replaced by
                    // getCPUCoreTempTjmax() minus getCPUCoreTemp(). If those calls return 100 and
                    // 35, the cache becomes 65.
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.C_NCT_CPUTIN) != "")
                    {
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp);
                        if (m_CPUTemp == 0 || m_CPUTemp == 0xFF)
                            m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    }
                    nRet = m_CPUTemp;
                    break;
                // This label is a SYSTEMINFOR value rather than a MONITOR_SENSOR value. The switch
                // compares plain ints, so it must stay numerically different from every other
                // label here or the file will not compile. It reads selector nCPUtemp2, set to
                // 0x92 in the constructor, with the same 0 and 0xFF fallback as the CPUTIN case.
                case (int)Mainboard.SYSTEMINFOR.C_HW_CPU_FANSPEED:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.C_HW_CPU_FANSPEED) != "")
                    {
                        m_CPUTemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp2);
                        if (m_CPUTemp2 == 0 || m_CPUTemp2 == 0xFF)
                            m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    }
                    nRet = m_CPUTemp2;
                    break;
                case (int)Mainboard.MONITOR_SENSOR.NUVOTON_VIRTUAL_SENSOR_SYSTIN:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.C_NCT_SYSTIN) != "")
                    {

                        // This sensor comes from hw7_GetTemperature(0) instead of hw_GetnVolt, but
                        // it follows the same cache rule as the cases below.
                        int nVal = Class_PELRAVELSuperIOService.hw7_GetTemperature(0);

                        // Values of 0xFF and above are discarded and the previous cache is kept,
                        // so a failed read returning 0xFF still shows the last good temperature.
                        // Negative values pass this test and are stored.
                        m_SYSTemp = (nVal < 0xFF) ? nVal : m_SYSTemp;
                    }
                    nRet = m_SYSTemp;
                    break;
                case (int)Mainboard.MONITOR_SENSOR.NUVOTON_VIRTUAL_SENSOR_AUXTIN2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.C_NCT_AUXTIN2) != "")
                    {
                        // Same pattern for the selector in nNBtemp: the reading replaces m_NBTemp
                        // only when it is below 0xFF, so the first failed read after start leaves
                        // the field's initial value.
                        int nVal = Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);
                        m_NBTemp = (nVal < 0xFF) ? nVal : m_NBTemp;
                    }
                    nRet = m_NBTemp;
                    break;
                case (int)Mainboard.MONITOR_SENSOR.NUVOTON_VIRTUAL_SENSOR_WMI:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.C_NCT_WMI) != "")
                    {
                        // Reads selector nSystemp2 into m_SYSTemp2 under the same below-0xFF rule.
                        int nVal = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
                        m_SYSTemp2 = (nVal < 0xFF) ? nVal : m_SYSTemp2;
                    }
                    nRet = m_SYSTemp2;
                    break;
                case (int)Mainboard.MONITOR_SENSOR.NUVOTON_VIRTUAL_SENSOR_NEME3:                
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.C_NCT_NEME3) != "")
                    {
                        // Reads selector nSystemp3 into m_SYSTemp3 under the same rule.
                        int nVal = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp3); //Nuvo
                        m_SYSTemp3 =  (nVal < 0xFF) ? nVal : m_SYSTemp3;
                    }
                    nRet = m_SYSTemp3;
                    break;
                case (int)Mainboard.MONITOR_SENSOR.NUVOTON_VIRTUAL_SENSOR_AUXTIN4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.C_NCT_AUXTIN4) != "")
                    {
                        // Reads selector nSystemp4 into m_SYSTemp4 under the same rule.
                        int nVal = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp4); //Nuvo
                        m_SYSTemp4 = (nVal < 0xFF) ? nVal : m_SYSTemp4;
                    }
                    nRet = m_SYSTemp4;
                    break;
                case (int)Mainboard.MONITOR_SENSOR.NUVOTON_VIRTUAL_SENSOR_AUXTIN5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.C_NCT_AUXTIN5) != "")
                    {
                        // Reads selector nSystemp5 into m_SYSTemp5 under the same rule.
                        int nVal = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp5); //Nuvo
                        m_SYSTemp5 = (nVal < 0xFF) ? nVal : m_SYSTemp5;
                    }
                    nRet = m_SYSTemp5;
                    break;            
                // These two keys bypass the cache, the bHWAction flag and the gate: each call
                // queries the CPU service directly.
                case (int)Mainboard.MONITOR_SENSOR.W83795_VIRTUAL_SENSOR_CPU_CORE:
                    nRet = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)Mainboard.MONITOR_SENSOR.INTEL_VIRTUAL_SENSOR_CPU_CORE_DTS:
                    nRet = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
            }

            return nRet;
        }
        /// <summary>
        /// Reads or reports one setting identified by Vol. The return value is the setting in table
        /// units divided by 100000, and pos1 receives that setting's index in the key's vt value
        /// list, or -1 when a code or value lookup misses. Hardware and BIOS are touched only when
        /// bHWAction is true and the key's gate string is non-empty; otherwise the cached m_ field
        /// is returned and pos1 stays 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float fRet = 0.0f;
            byte bTmp = 0x00;
            List<String> vListStrMappedValue = new List<string>();
            String sTmp = "";
            bool result = false;

            // Reset first, so an unhandled key, or a key whose read is skipped, reports position 0
            // rather than the caller's old value.
            pos1 = 0;
            switch (Vol)
            {
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_RING:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.F_RING_RATIO) != "")
                    {
                        // An INI value under VOL/Ring takes priority over BIOS data. It is parsed
                        // with Convert.ToInt16, which throws on non-numeric text, and this branch
                        // has no try block.
                        sTmp = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(sTmp))
                        {
                            // When the INI has no value, the BIOS item "Ring Ratio" is used; a
                            // failed lookup or a parse exception gives -1.
                            sTmp = Class_MSIBIOSDataService.GetBIOS(ref vListStrMappedValue, "Ring Ratio", ref result);
                            if (result)
                            {
                                try
                                {
                                    fRet = (float)Class_LogMessage.StringToInt(sTmp);
                                }
                                catch (Exception)
                                {
                                    fRet = -1;
                                }
                            }
                            else
                                fRet = -1;
                        }
                        else
                            fRet = Convert.ToInt16(sTmp);

                        // The ratio is located in vt.RingRatio. A ratio missing from the table
                        // yields position -1, and so does the -1 fallback unless the table itself
                        // holds -1.
                        pos1 = vt.RingRatio.IndexOf(fRet);
                    }
                    // Unlike every other case, the ring case returns the position itself, so
                    // position 12 comes back from the division below as 0.00012.
                    fRet = pos1;
                    break;

                case (int)Mainboard.Voltage_Turning.Voltage_Turning_CPU:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.F_CPU_V) != "")
                    {
                        // Once setVol has written "on" to VOL/CPU, BIOS data is skipped and
                        // getVCoreOffset supplies the value.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            // The BIOS item is tried first by name alone. If that is not found,
                            // the same name with a trailing space is tried under the
                            // "Overclocking" group.
                            sTmp = Class_MSIBIOSDataService.GetBIOS(ref vListStrMappedValue, "CPU Core Voltage", ref result);
                            if (!result)
                                sTmp = Class_MSIBIOSDataService.GetBIOSC(ref vListStrMappedValue, "CPU Core Voltage ", "Overclocking", ref result, "", "", 1);

                            if (result)
                            {
                                try
                                {
                                    int iTmp = (int)Class_LogMessage.StringToInt(sTmp);
                                    // A positive BIOS number is scaled by 100 into table units, so
                                    // 1200 becomes 120000 and is reported as 1.2. Zero, a negative
                                    // number or a parse exception falls back to getVCoreOffset.
                                    m_Vol1 = (iTmp > 0 ? iTmp * 100 : getVCoreOffset());
                                }
                                catch (Exception)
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

                        // Snaps the value to the vt.Vol1 entry with the lowest GetVoltageDiscount
                        // score and stores that entry back in m_Vol1, so the cache always holds a
                        // table value. OrderBy is stable, so on equal scores the earlier entry
                        // wins. First throws InvalidOperationException when vt.Vol1 is empty.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];

                    }
                    fRet = m_Vol1;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_SA:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.F_VCCSA) != "")
                    {                        
                        // This rail is read through pv3203 rather than ByteRead. The register
                        // reading is multiplied by 100 into table units (setVol divides by 100 on
                        // the way back) and snapped to the nearest vt.Vol2 entry before its
                        // position is looked up.
                        m_Vol2 = (long)pv3203.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV) * 100;
                        m_Vol2 = vt.Vol2.OrderBy<long, int>(p => GetVoltageDiscount(m_Vol2, p)).First();

                        pos1 = vt.Vol2.IndexOf(m_Vol2);
                    }
                    fRet = m_Vol2;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_PCH:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.F_VCCPCH) != "")
                    {                        
                        // Convert.ToByte throws OverflowException if ByteRead returns a number
                        // outside 0 to 255. Code 0x80 is folded to 0 because vt.Vol3ToSMBVal holds
                        // no 0x80. As traced from buildVolTable3, a reading of 0x80 or 0 lands at
                        // position 35, whose value 95000 is reported as 0.95. A code not in the
                        // table gives -1 and leaves m_Vol3 as it was.
                        bTmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        bTmp = bTmp == 0x80 ? (byte)0 : bTmp;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(bTmp);

                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    fRet = m_Vol3;
                    break;

                case (int)Mainboard.Voltage_Turning.Voltage_Turning_DDR:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.F_CHA_DDR_V) != "")
                    {                        
                        // Same fold and lookup in vt.Vol4ToSMBVal: register 0 maps to position 40
                        // and value 100000, reported as 1.0.
                        bTmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        bTmp = bTmp == 0x80 ? (byte)0 : bTmp;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(bTmp);

                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    fRet = m_Vol4;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_FIVR_VNNSIO:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.F_2ND_VNN_RULE) != "")
                    {                     
                        // Same pattern with vt.Vol5ToSMBVal, where register 0 is position 60 with
                        // value 120000.
                        bTmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        bTmp = bTmp == 0x80 ? (byte)0 : bTmp;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(bTmp);

                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    fRet = m_Vol5;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_FIVR_VCCIO:

                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.F_PRIMARY_VNN_RULE) != "")
                    {                  
                        // Same pattern with vt.Vol6ToSMBVal, where register 0 is position 60 with
                        // value 120000. setVol calls this case before stepping VCCIO, and
                        // buildRefVolTable2 calls it to size vt.DDRRef2.
                        bTmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        bTmp = bTmp == 0x80 ? (byte)0 : bTmp;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(bTmp);

                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    fRet = m_Vol6;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_REFMC_REFMD:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.F_CPU_DDR_VREF) != "")
                    {                        
                        // In vt.DDRRefToSMBVal the codes 254 down to 129 come before 0 to 127, so
                        // register 0 is position 126 with value 250000.
                        bTmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        bTmp = bTmp == 0x80 ? (byte)0 : bTmp;
                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)bTmp);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    fRet = m_RefVol1;
                    break;

                case (int)Mainboard.Voltage_Turning.Voltage_Turning_REFCA:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.F_CH_A_B_VREF) != "")
                    {                 
                        bTmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // Opposite fold: a reading of 0 is looked up as 0x80. vt.DDRRef2ToSMBVal
                        // contains 0x80 as the first code of its upper run, and setVol writes
                        // table code 0x80 to the register as 0. The read and write rules must stay
                        // symmetric, or a written value would read back at a different position.
                        bTmp = bTmp == 0x00 ? (byte)0x80 : bTmp;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)bTmp);

                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    fRet = m_RefVol2;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_REFCB:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.F_C_H_A_B_VREF) != "")
                    {                
                        bTmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        bTmp = bTmp == 0x00 ? (byte)0x80 : bTmp;

                        // REFCB reads its own register into m_RefVol3, but it locates the code in
                        // vt.DDRRef2ToSMBVal and vt.DDRRef2, the tables shared with REFCA. setVol
                        // for REFCB writes from the same tables.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)bTmp);

                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    fRet = m_RefVol3;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_REFSA:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.F_VCCSA_REF) != "")
                    {                       
                        // REFSA uses vt.DDRRef4, which has the same layout as vt.Vol4, so register
                        // 0 is position 40.
                        bTmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        bTmp = bTmp == 0x80 ? (byte)0 : bTmp;

                        pos1 = vt.DDRRef4ToSMBVal.IndexOf((int)bTmp);

                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    fRet = m_RefVol4;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_GT:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.F_PRIMARY_VGTX_RULE) != "")
                    {
                        // Mirrors the CPU case, using VOL/GPU, the BIOS item "CPU GT Voltage",
                        // getGTOffset and vt.DDRRef5. setVol for GT writes "on" to VOL/GPU after a
                        // change, which switches this branch to getGTOffset.
                        if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                        {

                            sTmp = Class_MSIBIOSDataService.GetBIOS(ref vListStrMappedValue, "CPU GT Voltage", ref result);

                            if (!result)
                                sTmp = Class_MSIBIOSDataService.GetBIOSC(ref vListStrMappedValue, "CPU GT Voltage ", "Overclocking", ref result, "false", "", 1);

                            if (result)
                            {
                                try
                                {
                                    int iTmp = (int)Class_LogMessage.StringToInt(sTmp);
                                    // A BIOS value of 1000 becomes 100000, which sits in
                                    // vt.DDRRef5 at position 81, after the -1 entry at position 0.
                                    m_RefVol5 = (iTmp > 0 ? iTmp * 100 : getGTOffset());
                                }
                                catch (Exception)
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

                        // Same nearest-entry snap as the CPU case; First throws when vt.DDRRef5 is
                        // empty.
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());                    
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    fRet = m_RefVol5;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_GT2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.F_SEC_VGTX_RULE) != "")
                    {                      
                        // GT2 uses vt.DDRRef6, laid out like vt.Vol4, with the 0x80-to-0 fold.
                        bTmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        bTmp = bTmp == 0x80 ? (byte)0 : bTmp;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)bTmp);

                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    fRet = m_RefVol6;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_PCH2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.F_VCCPCH_2) != "")
                    {
                        // Folds 0 to 0x80 like REFCA. In vt.DDRRef7ToSMBVal, code 0x80 is position
                        // 45, value 105000.
                        bTmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        bTmp = bTmp == 0x00 ? (byte)0x80 : bTmp;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)bTmp);

                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    fRet = m_RefVol7;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VCCSA2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.F_SEC_VCCSA_RULE) != "")
                    {                     
                        // VCCSA2 uses vt.DDRRef8, laid out like vt.Vol4.
                        bTmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        bTmp = bTmp == 0x80 ? (byte)0 : bTmp;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf((int)bTmp);

                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    fRet = m_RefVol8;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_REF3D3V:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.F_3D3V_REF) != "")
                    {                       
                        // REF3D3V uses vt.DDRRef9, laid out like vt.Vol3, so register 0 is
                        // position 35.
                        bTmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                        bTmp = bTmp == 0x80 ? (byte)0 : bTmp;
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf((int)bTmp);

                       if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    fRet = (long)m_RefVol9;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VPP:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.F_1D05V_REF) != "")
                    {                        
                        // vt.DDRRef10 lists codes 138 down to 129 before 0 to 80, so register 0 is
                        // position 10 with value 330000, reported as 3.3.
                        bTmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        bTmp = bTmp == 0x80 ? (byte)0 : bTmp;
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf((int)bTmp);

                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    fRet = m_RefVol10;
                    break;

                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.F_SA_VCSD_OFFSET) != "")
                    {                     
                        // The offset keys VOLOFFSET1 to VOLOFFSET6 map to getVolOffset indexes 0,
                        // 2, 1, 3, 4 and 5. setVol passes the same indexes to setVolOffset, so a
                        // read follows a write of the same key. The position is found by exact
                        // match, so a value that is not a multiple of 100 between 0 and 99000
                        // gives -1.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf(m_VolOffset1);
                    }
                    fRet = (long)m_VolOffset1;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.F_CPU_DDR_OFFSET) != "")
                    {                   
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf(m_VolOffset2);
                    }
                    fRet = (long)m_VolOffset2;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.F_PCH_OFFSET) != "")
                    {           
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf(m_VolOffset3);
                    }
                    fRet = (long)m_VolOffset3;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.F_FIVR_VNNSIO_OFFSET) != "")
                    {                   
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf(m_VolOffset4);
                    }
                    fRet = (long)m_VolOffset4;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.F_FIVR_VCCIO_OFFSET) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf(m_VolOffset5);
                    }
                    fRet = (long)m_VolOffset5;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.F_GT_OFFSET) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf(m_VolOffset6);
                    }
                    fRet = (long)m_VolOffset6;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_HW_VIDO:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HW_V_CORE) != "")
                    {
                        // The raw reading is multiplied by 100 here and divided by 100000 on
                        // return, so the caller gets raw / 1000; a raw 1200 is reported as 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    fRet = m_HWVol1 * 100;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_HW_VIOUT:       // VDIMM
                    if(bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.HW_V_DRAM_ABCD) != "")
                    {
                        int i = 0;

                        // Re-reads until the doubled reading is positive, with at most seven
                        // reads: the counter is checked after each read, and the loop exits once
                        // it passes 5. A sensor that keeps returning 0 therefore yields 0.
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (i > 5)
                                break;
                            i++;
                        }
                        while (m_HWVol2 <= 00);
                    }
                    fRet = m_HWVol2 * 100;
                    break;

                case (int)Mainboard.Voltage_Turning.Voltage_Turning_HW_VITT:        // V_VCCIN
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.HW_V_CPUIO) != "")
                    {
                        int i = 0;
                        do
                        {
                            // Selector 0x86 with the same retry rule. HW_VIOPLL and HW_VIDEX read
                            // the same selector under the same gate key, but store it in their own
                            // fields, m_HWVol6 and m_HWVol7.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol3 <= 00);                        
                    }
                    fRet = m_HWVol3 * 100;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_HW_VIO:     // +3.3V
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.HW_V_33V) != "")
                    {
                        int i = 0;

                        do
                        {
                            // Selector 0x8A, read once per pass with the same seven-read limit,
                            // and not doubled.
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol4 <= 00);                        
                    }
                    fRet = m_HWVol4 * 100;
                    break;
               
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_HW_VIN15:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.HW_V_15V) != "")
                    {
                        int i = 0;

                        do
                        {
                            // Selector 0x80 is doubled like the VDIMM reading before the positive
                            // check, so a raw 600 is reported as 1.2.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x80) * 2;
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol5 <= 00);                        
                    }
                    fRet = m_HWVol5 * 100;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_HW_VIOPLL:
                    if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.HW_V_CPUIO) != "")
                    {
                        int i = 0;

                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol6 <= 00);
                    }

                    fRet = m_HWVol6 * 100;
                    break;

                case (int)Mainboard.Voltage_Turning.Voltage_Turning_HW_VIDEX:
                   if (bHWAction && SystemInfor((int)Mainboard.SYSTEMINFOR.HW_V_CPUIO) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol7 <= 00);
                    }
                    fRet = m_HWVol7 * 100;
                    break;
            }

            // Common exit: every case's table-unit value is divided by 100000, so 120000 becomes
            // 1.2 and an offset of 5000 becomes 0.05.
            return fRet / 100000.0f ;
        }
        /// <summary>
        /// Returns the default slider position for a key, or -1 for an unhandled key or a default
        /// missing from its table. Positions are computed from the tables, so they are meaningful
        /// only after buildTable has filled them.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double pos = -1;
            switch (Vol)
            {
                // The ring default is fixed at position 0, whatever vt.RingRatio holds.
                case (int)(Mainboard.Voltage_Turning.Voltage_Turning_RING):
                    pos = 0;
                    break;
                case (int)(Mainboard.Voltage_Turning.Voltage_Turning_CPU_G):
                    {
                        int iTmpFrontRatio = 0;
                        int iTmpRearRatio = 0;
                        int k = 0;

                        // The default CPU ratio is the first value returned by
                        // getCPUMaxMinNonTurboRatio, located in vt.Multiplier.
                        Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref iTmpFrontRatio, ref iTmpRearRatio);
                        k = vt.Multiplier.IndexOf(iTmpFrontRatio);
                        pos = k;
                    }
                    break;
                case (int)(Mainboard.Voltage_Turning.Voltage_Turning_GPU_G):
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.F_GPU_CLOCK) != "")
                    {
                        int GPURatio = 0;
                        // Reads the current graphics ratio from the fixed address passed to
                        // readMemory and returns its index in vt.GPURatio, or -1 if that ratio is
                        // not in the table.
                        GPURatio = Class_PELRAVELCommService.readMemory(4275132824);
                        pos = (Convert.ToDouble(vt.GPURatio.IndexOf(GPURatio)));
                    }
                    break;
                case (int)(Mainboard.Voltage_Turning.Voltage_Turning_CPU):
                    {
                        // buildVolTable1 puts -1 at position 0. When that entry is present, the
                        // default becomes position 0 rather than the 120000 entry at position 121.
                        // vt.Vol1[0] throws when the table is empty.
                        long n = 120000;

                        if (vt.Vol1[0] < 0)
                            n = -1;

                        pos = (vt.Vol1.IndexOf(n));
                    }
                    break;
                case (int)(Mainboard.Voltage_Turning.Voltage_Turning_SA):
                    {
                        // vt.Vol2 starts at 60000 with no -1 entry, so the default 105000 is
                        // position 45.
                        long n = 105000;

                        if (vt.Vol2[0] < 0)
                            n = -1;

                        pos = (vt.Vol2.IndexOf(n));
                    }
                    break;
                case (int)(Mainboard.Voltage_Turning.Voltage_Turning_PCH):
                    // For these rails the default is the position of register code 0: 35 in
                    // vt.Vol3, 40 in vt.Vol4, and 60 in both vt.Vol5 and vt.Vol6.
                    pos = (vt.Vol3ToSMBVal.IndexOf(0));
                    break;
                case (int)(Mainboard.Voltage_Turning.Voltage_Turning_DDR):
                    pos = (vt.Vol4ToSMBVal.IndexOf(0));
                    break;
                case (int)(Mainboard.Voltage_Turning.Voltage_Turning_FIVR_VNNSIO):
                    pos = (vt.Vol5ToSMBVal.IndexOf(0));
                    break;
                case (int)(Mainboard.Voltage_Turning.Voltage_Turning_FIVR_VCCIO):
                    pos = (vt.Vol6ToSMBVal.IndexOf(0));
                    break;
                case (int)(Mainboard.Voltage_Turning.Voltage_Turning_REFMC_REFMD):
                    // Code 0 is position 126 in vt.DDRRefToSMBVal, value 250000.
                    pos = (vt.DDRRefToSMBVal.IndexOf(0));
                    break;
                case ((int)Mainboard.Voltage_Turning.Voltage_Turning_REFCA):
                case ((int)Mainboard.Voltage_Turning.Voltage_Turning_REFCB):
                    // REFCA and REFCB default to code 0x80, the first entry of the upper run of
                    // vt.DDRRef2, right after the lower entries. With a VCCIO setting of 120000
                    // this is position 96, value 60000.
                    pos = (vt.DDRRef2ToSMBVal.IndexOf(0x80));
                    break;
                case (int)(Mainboard.Voltage_Turning.Voltage_Turning_REFSA):
                    pos = (vt.DDRRef4ToSMBVal.IndexOf(0));
                    break;
                case (int)(Mainboard.Voltage_Turning.Voltage_Turning_GT):
                    {
                        // Same -1 rule as the CPU case, using vt.DDRRef5, which buildRefVolTable5
                        // also starts with -1.
                        long n = 100000;

                        if (vt.DDRRef5[0] < 0)
                            n = -1;

                        pos = (vt.DDRRef5.IndexOf(n));
                    }
                    break;
                case (int)(Mainboard.Voltage_Turning.Voltage_Turning_GT2):
                    pos = (vt.DDRRef6ToSMBVal.IndexOf(0));
                    break;
                case (int)(Mainboard.Voltage_Turning.Voltage_Turning_PCH2):
                    // Code 0x80 is position 45 in vt.DDRRef7ToSMBVal, value 105000.
                    pos = (vt.DDRRef7ToSMBVal.IndexOf(0x80));
                    break;
                case (int)(Mainboard.Voltage_Turning.Voltage_Turning_VCCSA2):
                    pos = (vt.DDRRef8ToSMBVal.IndexOf(0));
                    break;
                case (int)(Mainboard.Voltage_Turning.Voltage_Turning_REF3D3V):
                    pos = (vt.DDRRef9ToSMBVal.IndexOf(0));
                    break;
                case (int)(Mainboard.Voltage_Turning.Voltage_Turning_VPP):
                    pos = (vt.DDRRef10ToSMBVal.IndexOf(0));
                    break;

                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET1:
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET2:
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET3:
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET4:
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET5:
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET6:
                    // All six offset keys take the position of 0 in vt.VolOffset2, which is 0 once
                    // that table is built.
                    pos = (vt.VolOffset2.IndexOf(0));
                    break;
            }
            return pos;
        }

        /// <summary>
        /// Returns true when the table value at pos reaches the key's upper limit, or, for FSB,
        /// lies outside 97 to 103. pos is used as a list index, so a negative or too large position
        /// throws ArgumentOutOfRangeException; unhandled keys return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool result = false;
            switch (Vtype)
            {
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_FSB:
                    if ((vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper) || (vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower))
                        result = true;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_CPU:
                    // With vt.Vol1 as built, 136000 is position 153, so positions 153 and above
                    // warn.
                    if (vt.Vol1[pos] >= (float)VOLTAGE_THRESHOLD.Vol1_Upper)
                        result = true;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_SA:
                    // 121000 is position 61 in vt.Vol2.
                    if (vt.Vol2[pos] >= (float)VOLTAGE_THRESHOLD.Vol2_Upper)
                        result = true;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_PCH:
                    // 116000 is position 56 in vt.Vol3, whose values rise by 1000 per position
                    // across both code runs.
                    if (vt.Vol3[pos] >= (float)VOLTAGE_THRESHOLD.Vol3_Upper)
                        result = true;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_DDR:
                    if (vt.Vol4[pos] >= (float)VOLTAGE_THRESHOLD.Vol4_Upper)
                        result = true;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_FIVR_VNNSIO:
                    if (vt.Vol5[pos] >= (float)VOLTAGE_THRESHOLD.Vol5_Upper)
                        result = true;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_FIVR_VCCIO:
                    if (vt.Vol6[pos] >= (float)VOLTAGE_THRESHOLD.Vol6_Upper)
                        result = true;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_REFMC_REFMD:
                    // 281000 is position 157 in vt.DDRRef.
                    if (vt.DDRRef[pos] >= (float)VOLTAGE_THRESHOLD.RefVol_Upper)
                        result = true;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_REFCA:
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_REFCB:
                    if (vt.DDRRef2[pos] >= (float)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        result = true;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_REFSA:
                    if (vt.DDRRef4[pos] >= (float)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        result = true;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_GT:
                    if (vt.DDRRef5[pos] >= (float)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        result = true;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_GT2:
                    if (vt.DDRRef6[pos] >= (float)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        result = true;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_PCH2:
                    if (vt.DDRRef7[pos] >= (float)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        result = true;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VCCSA2:
                    if (vt.DDRRef8[pos] >= (float)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        result = true;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET1:
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET2:
                    // VOLOFFSET1 and VOLOFFSET2 both read vt.VolOffset2 and VolOffset2_Upper, so
                    // position 50 (5000) is the first warning position for both.
                    if (vt.VolOffset2[pos] >= (float)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        result = true;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET3:
                    // 10000 is position 100 in vt.VolOffset3.
                    if (vt.VolOffset3[pos] >= (float)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        result = true;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET4:
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET5:
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET6:
                    // VOLOFFSET4 to VOLOFFSET6 all read vt.VolOffset4, where 20000 is position
                    // 200.
                    if (vt.VolOffset4[pos] >= (float)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        result = true;
                    break;                
            }
            return result;
        }
        /// <summary>
        /// Sets the index range shown as safe for a key. minIndex is 0 for every voltage key, and
        /// maxIndex is the position of the upper limit snapped to the nearest table entry.
        /// Unhandled keys leave both references as the caller passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string sTmp;
            switch (Vtype)
            {
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_FSB:
                    // FSB requires an exact float match. If 97 or 103 is missing, the range widens
                    // to the first or last entry.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_CPU:
                    {
                        int iUpperbounds;

                        sTmp = vt.Vol1.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                        iUpperbounds = (int)Convert.ToDouble(sTmp);

                        // When the snapped value is not found, the voltage keys fall back to 0,
                        // while the offset keys further down fall back to the last position.
                        if (vt.Vol1.IndexOf(iUpperbounds) > -1)
                            maxIndex = vt.Vol1.IndexOf(iUpperbounds);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_SA:
                    {
                        // If the equal entry scores best, 121000 gives maxIndex 61 in vt.Vol2.
                        int iUpperbounds = (int)vt.Vol2.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();

                        if (vt.Vol2.IndexOf(iUpperbounds) > -1)
                            maxIndex = vt.Vol2.IndexOf(iUpperbounds);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_PCH:
                    {
                        // 116000 gives maxIndex 56 in vt.Vol3 under the same assumption.
                        int iUpperbounds = (int)vt.Vol3.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();

                        if (vt.Vol3.IndexOf(iUpperbounds) > -1)
                            maxIndex = vt.Vol3.IndexOf(iUpperbounds);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_DDR:
                    {
                        // 131000 gives maxIndex 71 in vt.Vol4.
                        int iUpperbounds = (int)vt.Vol4.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();

                        if (vt.Vol4.IndexOf(iUpperbounds) > -1)
                            maxIndex = vt.Vol4.IndexOf(iUpperbounds);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_FIVR_VNNSIO:
                    {
                        // 131000 gives maxIndex 71 in vt.Vol5.
                        int iUpperbounds = (int)vt.Vol5.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();

                        if (vt.Vol5.IndexOf(iUpperbounds) > -1)
                            maxIndex = vt.Vol5.IndexOf(iUpperbounds);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_FIVR_VCCIO:
                    {
                        // 146000 gives maxIndex 86 in vt.Vol6.
                        int iUpperbounds = (int)vt.Vol6.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();

                        if (vt.Vol6.IndexOf(iUpperbounds) > -1)
                            maxIndex = vt.Vol6.IndexOf(iUpperbounds);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_REFMC_REFMD:
                    {
                        // 281000 gives maxIndex 157 in vt.DDRRef.
                        int iUpperbounds = (int)vt.DDRRef.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();

                        if (vt.DDRRef.IndexOf(iUpperbounds) > -1)
                            maxIndex = vt.DDRRef.IndexOf(iUpperbounds);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_REFCA:
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_REFCB:
                    {
                        // With vt.DDRRef2 built for a limit of 60000, positions 0 to 95 hold 12000
                        // to 59500 and positions 96 to 223 hold 60000 to 123500, so 81000 gives
                        // maxIndex 138.
                        int iUpperbounds = (int)vt.DDRRef2.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();

                        if (vt.DDRRef2.IndexOf(iUpperbounds) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(iUpperbounds);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_REFSA:
                    {
                        // 131000 gives maxIndex 71 in vt.DDRRef4.
                        int iUpperbounds = (int)vt.DDRRef4.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();

                        if (vt.DDRRef4.IndexOf(iUpperbounds) > -1)
                            maxIndex = vt.DDRRef4.IndexOf(iUpperbounds);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_GT:
                    {
                        // 136000 gives maxIndex 153 in vt.DDRRef5, counting the -1 entry at
                        // position 0.
                        int iUpperbounds = (int)vt.DDRRef5.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();

                        if (vt.DDRRef5.IndexOf(iUpperbounds) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(iUpperbounds);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_GT2:
                    {
                        // 131000 gives maxIndex 71 in vt.DDRRef6.
                        int iUpperbounds = (int)vt.DDRRef6.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();

                        if (vt.DDRRef6.IndexOf(iUpperbounds) > -1)
                            maxIndex = vt.DDRRef6.IndexOf(iUpperbounds);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_PCH2:
                    {
                        // 121000 gives maxIndex 61 in vt.DDRRef7, whose values rise by 1000 per
                        // position across both code runs.
                        int iUpperbounds = (int)vt.DDRRef7.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();

                        if (vt.DDRRef7.IndexOf(iUpperbounds) > -1)
                            maxIndex = vt.DDRRef7.IndexOf(iUpperbounds);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VCCSA2:
                    {
                        // 131000 gives maxIndex 71 in vt.DDRRef8.
                        int iUpperbounds = (int)vt.DDRRef8.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();

                        if (vt.DDRRef8.IndexOf(iUpperbounds) > -1)
                            maxIndex = vt.DDRRef8.IndexOf(iUpperbounds);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET1:
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET2:
                    {
                        // Here VOLOFFSET1 and VOLOFFSET2 use vt.VolOffset1 and VolOffset1_Upper:
                        // 5000 gives maxIndex 50, with the last position as the fallback.
                        int iUpperbounds = (int)vt.VolOffset1.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();

                        if (vt.VolOffset1.IndexOf(iUpperbounds) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(iUpperbounds);
                        else
                            maxIndex = vt.VolOffset1.Count - 1;

                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET3:
                    {
                        // 10000 gives maxIndex 100 in vt.VolOffset3.
                        int iUpperbounds = (int)vt.VolOffset3.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();

                        if (vt.VolOffset3.IndexOf(iUpperbounds) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(iUpperbounds);
                        else
                            maxIndex = vt.VolOffset3.Count - 1;

                        minIndex = 0;
                    }
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET4:
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET5:
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET6:
                    {
                        // VOLOFFSET4 to VOLOFFSET6 share vt.VolOffset4, where 20000 gives maxIndex
                        // 200.
                        int iUpperbounds = (int)vt.VolOffset4.OrderBy<long, int>(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();

                        if (vt.VolOffset4.IndexOf(iUpperbounds) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(iUpperbounds);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;

                        minIndex = 0;
                    }
                    break;
            }
        }
        #endregion info_getter
        #region Table_builer
        /// <summary>
        /// Appends one -1 entry followed by 60000 to 152000 in steps of 500, 186 entries in all.
        /// The loop stops only when tVal equals maxVal exactly, so maxVal must be minVal plus a
        /// whole number of steps, or the loop never ends.
        /// </summary>
        void buildVolTable1()
        {
            long minVal = 60000, maxVal = 152000, tVal = 0;
            int i = 0;

            vt.Vol1.Add(-1);
            do
            {
                tVal = (minVal + 500 * i);
                vt.Vol1.Add(tVal);
                i++;
            } while (tVal != maxVal);

        }
        /// <summary>
        /// 0x30D40 is 200000, so this table runs from 60000 to 200000 in steps of 1000, 141
        /// entries. The same exact-end rule applies, and there is no -1 entry.
        /// </summary>
        void buildVolTable2()
        {
            long minVal = 60000, maxVal = 0x30D40, tVal = 0;
            int i = 0;
            do
            {
                tVal = (minVal + 1000 * i);
                vt.Vol2.Add(tVal);
                i++;
            } while (tVal != maxVal);
        }
        /// <summary>
        /// Builds parallel lists: entry k of vt.Vol3ToSMBVal is the register code for value
        /// vt.Vol3[k]. Codes 163 down to 129 give 60000 up to 94000, and codes 0 to 105 give 95000
        /// up to 200000, so values rise by 1000 per position across both runs.
        /// </summary>
        void buildVolTable3()
        {
            for (int i = 163; i >= (int)REFCONSTANTS.HEX2DEC_REF129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                // Integer arithmetic is exact here, because (i - 163) * 34000 / -34 equals (163 -
                // i) * 1000; code 150 gives 60000 + 13000 = 73000.
                vt.Vol3.Add(System.Convert.ToInt64(0xEA60 + Math.Abs((i - 163) * (34000) / (-34))));
            }

            for (int i = 0; i <= 0x69; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                // 0x17318 is 95000, and i * 105000 / 105 is i * 1000, so code 10 gives 105000.
                vt.Vol3.Add(System.Convert.ToInt64(0x17318 + Math.Abs(i * (105000) / 105)));
            }
        }
        /// <summary>
        /// Same layout as vt.Vol3: codes 168 down to 129 give 60000 to 99000 (40 entries), and
        /// codes 0 to 100 give 100000 to 200000. 0x186A0 is 100000.
        /// </summary>
        void buildVolTable4()
        {
            for (int i = 168; i >= (int)REFCONSTANTS.HEX2DEC_REF129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(System.Convert.ToInt64(0xEA60 + Math.Abs((i - 168) * (39000) / (-39))));
            }

            for (int i = 0; i <= 0x64; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(System.Convert.ToInt64(0x186A0 + Math.Abs(i * (100000) / 100)));
            }
        }
        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000 (60 entries), and codes 0 to 80 give 120000
        /// to 200000. 0x1D4C0 is 120000.
        /// </summary>
        void buildVolTable5()
        {
            for (int i = 188; i >= (int)REFCONSTANTS.HEX2DEC_REF129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(System.Convert.ToInt64(0xEA60 + Math.Abs((i - 188) * (59000) / (-59))));
            }

            for (int i = 0; i <= (int)REFCONSTANTS.HEX2DEC_REF80; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(System.Convert.ToInt64(0x1D4C0 + Math.Abs(i * (80000) / 80)));
            }

        }
        /// <summary>
        /// Same lower run as vt.Vol5; the upper run continues to code 100, so it ends at 220000.
        /// </summary>
        void buildVolTable6()
        {
            for (int i = 188; i >= (int)REFCONSTANTS.HEX2DEC_REF129; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(System.Convert.ToInt64(0xEA60 + Math.Abs((i - 188) * (59000) / (-59))));
            }

            for (int i = 0; i <= (int)REFCONSTANTS.HEX2DEC_REF100; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(System.Convert.ToInt64(0x1D4C0 + Math.Abs(i * (100000) / 100)));
            }
        }
        /// <summary>
        /// Appends 991 entries, from 0 to 99000 in steps of 100, with the code list holding the
        /// position itself. setVol passes the value from vt.VolOffset1, not the code, to
        /// setVolOffset.
        /// </summary>
        void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }

        }
        /// <summary>
        /// Same 0 to 99000 layout. getVolDefault and IsWarningLevel also read this table for
        /// VOLOFFSET1.
        /// </summary>
        void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }
        /// <summary>
        /// Same layout for VOLOFFSET3, whose warning limit 10000 is position 100.
        /// </summary>
        void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }
        /// <summary>
        /// Same layout. IsWarningLevel and getWarningLevel also read this table for VOLOFFSET5 and
        /// VOLOFFSET6.
        /// </summary>
        void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }
        /// <summary>
        /// Same layout for VOLOFFSET5, used by its getVol and setVol cases.
        /// </summary>
        void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }
        /// <summary>
        /// Same layout for VOLOFFSET6, used by its getVol and setVol cases.
        /// </summary>
        void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }
        /// <summary>
        /// Fills one table for the given number. Most builders only append, so a second call for
        /// the same key would add a second copy. The CPU-built ratio tables are guarded by an empty
        /// check, vt.DDRRef2 is cleared by its builder, and the FSB case calls BuildFSBTable with
        /// no check. Each voltage table is built only when SystemInfor returns a non-empty string
        /// for the same gate key that getVol and setVol check.
        /// </summary>
        void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_GPU_G:
                    if (vt.GPURatio.Count == 0)
                    {
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);

                    }
                    break;
                // The labels come from Voltage_Turning, SYSTEMINFOR and FAN_SPEED_CTL. As ints in
                // one switch they must all differ, and the constructor reaches only those between
                // 0 and 31.
                case (int)Mainboard.SYSTEMINFOR.F_RING_RATIO:
                    if (vt.RingRatio.Count == 0)
                    {
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_CPU_MULTIPLIER:
                    if (vt.Multiplier.Count == 0)
                    {
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    }
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_CPU_CLOCK:
                    // Unlike the ratio tables above, this call is made every time the case is
                    // reached.
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case (int)Mainboard.Voltage_Turning.Voltage_Turning_CPU:
                    if (SystemInfor((int)SYSTEMINFOR.F_CPU_V) != "")
                        buildVolTable1();
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_SA:
                    if (SystemInfor((int)SYSTEMINFOR.F_VCCSA) != "")
                        buildVolTable2();
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_PCH:
                    if (SystemInfor((int)SYSTEMINFOR.F_VCCPCH) != "")
                        buildVolTable3();
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_DDR:
                    if (SystemInfor((int)SYSTEMINFOR.F_CHA_DDR_V) != "")
                        buildVolTable4();

                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_FIVR_VNNSIO:
                    if (SystemInfor((int)SYSTEMINFOR.F_2ND_VNN_RULE) != "")
                        buildVolTable5();

                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_FIVR_VCCIO:
                    if (SystemInfor((int)SYSTEMINFOR.F_PRIMARY_VNN_RULE) != "")
                        buildVolTable6();
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_REFMC_REFMD:
                    if (SystemInfor((int)SYSTEMINFOR.F_CPU_DDR_VREF) != "")
                        buildRefVolTable();
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_REFCA:
                    if (SystemInfor((int)SYSTEMINFOR.F_CH_A_B_VREF) != "")
                        buildRefVolTable2();
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_REFCB:
                    if (SystemInfor((int)SYSTEMINFOR.F_C_H_A_B_VREF) != "")
                        buildRefVolTable3();
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_REFSA:
                    if (SystemInfor((int)SYSTEMINFOR.F_VCCSA_REF) != "")
                        buildRefVolTable4();
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_GT:
                    if (SystemInfor((int)SYSTEMINFOR.F_PRIMARY_VGTX_RULE) != "")
                        buildRefVolTable5();

                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_GT2:
                    if (SystemInfor((int)SYSTEMINFOR.F_SEC_VGTX_RULE) != "")
                        buildRefVolTable6();

                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_PCH2:
                    if (SystemInfor((int)SYSTEMINFOR.F_VCCPCH_2) != "")
                        buildRefVolTable7();
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VCCSA2:
                    if (SystemInfor((int)SYSTEMINFOR.F_SEC_VCCSA_RULE) != "")
                        buildRefVolTable8();

                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_REF3D3V:
                    if (SystemInfor((int)SYSTEMINFOR.F_3D3V_REF) != "")
                        buildRefVolTable9();

                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VPP:
                    if (SystemInfor((int)SYSTEMINFOR.F_1D05V_REF) != "")
                        buildRefVolTable10();
                    break;

                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET1:
                    if (SystemInfor((int)SYSTEMINFOR.F_SA_VCSD_OFFSET) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET2:
                    if (SystemInfor((int)SYSTEMINFOR.F_CPU_DDR_OFFSET) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET3:
                    if (SystemInfor((int)SYSTEMINFOR.F_PCH_OFFSET) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET4:
                    if (SystemInfor((int)SYSTEMINFOR.F_FIVR_VNNSIO_OFFSET) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET5:
                    if (SystemInfor((int)SYSTEMINFOR.F_FIVR_VCCIO_OFFSET) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET6:
                    if (SystemInfor((int)SYSTEMINFOR.F_GT_OFFSET) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)Mainboard.FAN_SPEED_CTL.FAN_THRESHOLD_X:
                    string sTmp;

                    // Appends 50 strings, "100 rpm" through "5000 rpm", to csFanThreshold.
                    for (int i = 1; i <= 50; i++)
                    {
                        sTmp = (i * 100) + " rpm";
                        csFanThreshold.Add(sTmp);
                    }
                    break;
                // Both labels append the same four strings, so each label that is dispatched adds
                // four entries.
                case (int)Mainboard.FAN_SPEED_CTL.FAN_SPEED_SETTING_X:
                case (int)Mainboard.FAN_SPEED_CTL.FAN_SPEED_SETTING_X_2:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                
            }
        }
        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000 (126 entries), and codes 0 to 127 give
        /// 250000 to 377000. 0x3D090 is 250000.
        /// </summary>
        void buildRefVolTable()
        {
            for (int i = 0xFE; i >= (int)REFCONSTANTS.HEX2DEC_REF129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(Convert.ToInt64(124000 + Math.Abs((i - 254) * (125000) / (-125))));
            }

            for (int i = 0; i <= (int)REFCONSTANTS.HEX2DEC_REF127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(Convert.ToInt64(0x3D090 + Math.Abs(i * (127000) / 127)));
            }
        }
        /// <summary>
        /// Builds vt.DDRRef2 around the current VCCIO setting. It reads VCCIO from hardware and
        /// halves it to get limitVol, then lays out a lower run ending 500 below limitVol and an
        /// upper run from limitVol to 123500, both in steps of 500. Because getVol is called,
        /// vt.Vol6 must already hold entries unless the read returns a negative position, and
        /// m_Vol6 is refreshed as a side effect.
        /// </summary>
        void buildRefVolTable2()
        {
            int pos = 0;

            getVol((int)Mainboard.Voltage_Turning.Voltage_Turning_FIVR_VCCIO, ref pos, true);
            // A VCCIO position of 60 gives 120000 / 2 = 60000, and a negative position falls back
            // to 60000.
            long limitVol = (pos >= 0) ? vt.Vol6[pos] / 2 : 60000;

            uint uiMinVal = 1, uiMinFSB = 128;
            long lMinVol = limitVol - 500, lMaxVol = limitVol;

            // Cleared first, unlike the other builders, so a rebuild replaces the table instead of
            // appending to it.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // With limitVol 60000, lMinVol is 59500, and (59500 - 12000) / 500 + 1 = 96, so the
            // lower run has codes 96 down to 1 and values 12000 up to 59500. If uiPosLMinVol came
            // out as 1, the divisor uiMinVal - uiPosLMinVol would be zero and the long division
            // would throw.
            int uiPosLMinVol = (int)((lMinVol - 12000) / 500) + 1;
            for (int i = uiPosLMinVol; i >= uiMinVal; i--)
            {
                vt.DDRRef2ToSMBVal.Add(((i > 127) ? 127 : i));
                // uiMinVal is uint and i is int, so C# widens the mixed arithmetic to long, and 1
                // - 96 gives -95 instead of wrapping. Code 95 then gives 12000 + 47500 / 95 =
                // 12500. Codes above 127 are capped at 127.
                vt.DDRRef2.Add(Convert.ToInt64(12000 + Math.Abs((i - uiPosLMinVol) * (lMinVol - 12000) / (uiMinVal - uiPosLMinVol))));
            }

            // (123500 - 60000) / 500 + 128 = 255, so the upper run has codes 128 to 255 and values
            // 60000 to 123500. Codes above 254 are capped, so the last two entries both carry code
            // 254, and IndexOf finds the first. A limitVol within 500 of 123500 makes uiPosLMaxVol
            // 128 and the divisor below zero.
            int uiPosLMaxVol = (int)((123500 - lMaxVol) / 500) + (int)uiMinFSB;
            for (int i = (int)uiMinFSB; i <= uiPosLMaxVol; i++)
            {
                vt.DDRRef2ToSMBVal.Add(((i > 254) ? 254 : i));
                // i - uiMinFSB is also long; code 129 gives 60000 + 63500 / 127 = 60500.
                vt.DDRRef2.Add(Convert.ToInt64(lMaxVol + Math.Abs((i - uiMinFSB) * (123500 - lMaxVol) / (uiPosLMaxVol - uiMinFSB))));
            }
        }
        /// <summary>
        /// A fixed table: codes 96 down to 1 give 12000 to 59500 in steps of 500 (0x2EE0 is 12000),
        /// and codes 128 to 255 give 60000 to 123500, the same layout buildRefVolTable2 produces
        /// for a limit of 60000.
        /// </summary>
        void buildRefVolTable3()
        {
            for (int i = 0x60; i >= (int)REFCONSTANTS.HEX2DEC_REFx01; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(Convert.ToInt64(0x2EE0 + Math.Abs((i - 96) * (47500) / (-95))));
            }
            for (int i = (int)REFCONSTANTS.HEX2DEC_REF128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(Convert.ToInt64(0xEA60 + Math.Abs((i - 128) * (63500) / 127)));
            }
        }
        /// <summary>
        /// Same layout as vt.Vol4: codes 168 to 129 give 60000 to 99000, and codes 0 to 100 give
        /// 100000 to 200000.
        /// </summary>
        void buildRefVolTable4()
        {
            for (int i = 168; i >= (int)REFCONSTANTS.HEX2DEC_REF129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(Convert.ToInt64(0xEA60 + Math.Abs((i - 168) * (39000) / (-39))));
            }

            for (int i = 0; i <= 0x64; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(Convert.ToInt64(0x186A0 + Math.Abs(i * (100000) / 100)));
            }
        }
        /// <summary>
        /// Same as buildVolTable1: -1 at position 0, then 60000 to 152000 in steps of 500.
        /// getVolDefault checks for this -1 entry to pick the GT default.
        /// </summary>
        void buildRefVolTable5()
        {
            long minVal = 60000, maxVal = 152000, tVal = 0;
            int i = 0;


            vt.DDRRef5.Add(-1);
            do
            {
                tVal = (minVal + 500 * i);
                vt.DDRRef5.Add(tVal);
                i++;
            } while (tVal != maxVal);
        }
        /// <summary>
        /// Same layout as vt.Vol4, used by GT2.
        /// </summary>
        void buildRefVolTable6()
        {
            for (int i = 168; i >= (int)REFCONSTANTS.HEX2DEC_REF129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(Convert.ToInt64(0xEA60 + Math.Abs((i - 168) * (39000) / (-39))));
            }

            for (int i = 0; i <= 0x64; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(Convert.ToInt64(0x186A0 + Math.Abs(i * (100000) / 100)));
            }
        }
        /// <summary>
        /// Codes 45 down to 1 give 60000 to 104000, and codes 128 to 223 (0xDF) give 105000 to
        /// 200000. 0x19A28 is 105000.
        /// </summary>
        void buildRefVolTable7()
        {
            for (int i = 0x2D; i >= (int)REFCONSTANTS.HEX2DEC_REFx01; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(Convert.ToInt64(0xEA60 + Math.Abs((i - 45) * (44000) / (-44))));
            }
            for (int i = (int)REFCONSTANTS.HEX2DEC_REF128; i <= (int)REFCONSTANTS.HEX2DEC_REFDF; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(Convert.ToInt64(0x19A28 + Math.Abs((i - (int)REFCONSTANTS.HEX2DEC_REF128) * (95000) / 95)));
            }
        }
        /// <summary>
        /// Same layout as vt.Vol4, used by VCCSA2.
        /// </summary>
        void buildRefVolTable8()
        {
            for (int i = 168; i >= (int)REFCONSTANTS.HEX2DEC_REF129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(Convert.ToInt64(0xEA60 + Math.Abs((i - 168) * (39000) / (-39))));
            }

            for (int i = 0; i <= 0x64; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(Convert.ToInt64(0x186A0 + Math.Abs(i * (100000) / 100)));
            }
        }
        /// <summary>
        /// Same layout as vt.Vol3: codes 163 to 129, then 0 to 105, giving 60000 to 200000.
        /// </summary>
        void buildRefVolTable9()
        {
            for (int i = 163; i >= (int)REFCONSTANTS.HEX2DEC_REF129; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(Convert.ToInt64(0xEA60 + Math.Abs((i - 163) * (34000) / (-34))));
            }

            for (int i = 0; i <= 0x69; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(Convert.ToInt64(0x17318 + Math.Abs(i * (105000) / 105)));
            }
        }
        /// <summary>
        /// Codes 138 (0x8A) down to 129 give 320000 to 329000, and codes 0 to 80 give 330000 to
        /// 410000.
        /// </summary>
        void buildRefVolTable10()
        {
            for (int i = 0x8A; i >= (int)REFCONSTANTS.HEX2DEC_REF129; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(Convert.ToInt64(320000 + Math.Abs((i - 138) * (9000) / (-9))));
            }

            for (int i = 0; i <= (int)REFCONSTANTS.HEX2DEC_REF80; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(Convert.ToInt64(330000 + Math.Abs(i * (80000) / 80)));
            }
        }
        #endregion Table_builer

        /// <summary>
        /// Applies table position pos to key Vol. pos is a list index, so it must lie within the
        /// key's table, or ArgumentOutOfRangeException is thrown. Each write happens only when the
        /// key's gate string is non-empty, except the GPIO call in three of the reference cases.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_RING:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.F_RING_RATIO) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_CPU:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.F_CPU_V) != "")
                    {
                        // The same value goes to both the core and the ring voltage setters.
                        // VOL/CPU is then set to "on", so getVol stops reading the BIOS value for
                        // this rail and uses getVCoreOffset.
                        setVol1((int)vt.Vol1[pos]);
                        setRingVol((int)vt.Vol1[pos]);
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_SA:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.F_VCCSA) != "")
                        pv3203.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)vt.Vol2[pos] / 100);
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_PCH:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.F_VCCPCH) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 0x80 ? (byte)0 : (byte)vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_DDR:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.F_CHA_DDR_V) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 0x80 ? (byte)0 : (byte)vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_FIVR_VNNSIO:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.F_2ND_VNN_RULE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 0x80 ? (byte)0 : (byte)vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_FIVR_VCCIO:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.F_PRIMARY_VNN_RULE) != "")
                    {
                        // VCCIO is never moved more than five table positions in one write. The
                        // current position is read back first, and each pass writes at most five
                        // steps toward the target. For example, from position 10 to position 22
                        // the writes are 15, 20 and then 22. If the current register code is not
                        // in vt.Vol6ToSMBVal, checkPosVal comes back as -1, and pos is then
                        // written directly.
                        int checkPosVal = 0;

                        getVol((int)Mainboard.Voltage_Turning.Voltage_Turning_FIVR_VCCIO, ref checkPosVal, true);
                        if (checkPosVal < 0)
                            checkPosVal = pos;
                        if (pos >= checkPosVal)
                        {
                            while (true)
                            {
                                // Each pass moves checkPosVal to the position just written, so the
                                // loop ends once it reaches pos. The code for each intermediate
                                // position comes from vt.Vol6ToSMBVal, so the five-step limit
                                // counts table positions, not register codes.
                                int posVol = (pos > (checkPosVal + 5)) ? (checkPosVal + 5) : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[posVol] == 0x80 ? (byte)0 : (byte)vt.Vol6ToSMBVal[posVol]);
                                checkPosVal = posVol;

                                if (pos == checkPosVal)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                // Downward mirror: from position 22 to position 10 the writes are
                                // 17, 12 and then 10.
                                int posVol = (pos < (checkPosVal - 5)) ? (checkPosVal - 5) : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[posVol] == 0x80 ? (byte)0 : (byte)vt.Vol6ToSMBVal[posVol]);
                                checkPosVal = posVol;
                                if (pos == checkPosVal)
                                    break;
                            }
                        }
                    }
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_REFMC_REFMD:
                    // This GPIO output call runs before the gate check, so it happens even when no
                    // register is written.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);

                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.F_CPU_DDR_VREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 0x80 ? (byte)0 : (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_REFCA:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.F_CH_A_B_VREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? (byte)0 : (byte)vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_REFCB:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.F_C_H_A_B_VREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? (byte)0 : (byte)vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_REFSA:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.F_VCCSA_REF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 0x80 ? (byte)0 : (byte)vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_GT:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.F_PRIMARY_VGTX_RULE) != "")
                    {
                        // Writes the table value, then sets VOL/GPU to "on" so later reads use
                        // getGTOffset.
                        setGTVol((int)vt.DDRRef5[pos]);
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_GT2:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.F_SEC_VGTX_RULE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 0x80 ? (byte)0 : (byte)vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_PCH2:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.F_VCCPCH_2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 0x80 ? (byte)0 : (byte)vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VCCSA2:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.F_SEC_VCCSA_RULE) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 0x80 ? (byte)0 : (byte)vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_REF3D3V:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.F_3D3V_REF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 0x80 ? (byte)0 : (byte)vt.DDRRef9ToSMBVal[pos]);
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VPP:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.F_1D05V_REF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 0x80 ? (byte)0 : (byte)vt.DDRRef10ToSMBVal[pos]);
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET1:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.F_SA_VCSD_OFFSET) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET2:       
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.F_CPU_DDR_OFFSET) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET3:       
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.F_PCH_OFFSET) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET4:       
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.F_FIVR_VNNSIO_OFFSET) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET5:       
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.F_FIVR_VCCIO_OFFSET) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)Mainboard.Voltage_Turning.Voltage_Turning_VOLOFFSET6:       
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.F_GT_OFFSET) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        /// <summary>
        /// Returns a label or flag for a key. A non-empty result marks a feature as present, and
        /// buildTable, getVol and setVol use it as their gate. Keys with no case, and cases that
        /// only break, return the empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string str = "";
            byte nTmp;
            switch (info)
            {
                case (int)Mainboard.SYSTEMINFOR.C_CPU_MFC:

                    str = "Intel";
                    break;
                case (int)Mainboard.SYSTEMINFOR.C_CPU_FAMILY:

                    // C_CPU_FAMILY and C_MB_MODEL both return sMB unchanged.
                    str = sMB;
                    break;
                case (int)Mainboard.SYSTEMINFOR.C_MB_MFC:

                    str = "Intel";
                    break;
                case (int)Mainboard.SYSTEMINFOR.C_MB_MODEL:

                    str = sMB;
                    break;
                case (int)Mainboard.SYSTEMINFOR.C_SMBUS_VCHIP:

                    str = "Nuvoton";
                    break;
                case (int)Mainboard.SYSTEMINFOR.C_HW_MODEL:
                    str = GetSuperIO();
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_RING_RATIO:

                    // The ring ratio is offered only when the CPU's LockMailBox call returns
                    // false; a true result hides the feature and, through the gate, its table and
                    // its reads.
                    str = (this.CPU.LockMailBox() == true) ? "" : "Ring Ratio";
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_CPU_MULTIPLIER:

                    str = "CPU Ratio";
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_GPU_CLOCK:

                    str = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_GRAPHIC_MULTIPLIER:

                    str = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_CPU_CLOCK:

                    // Base clock, core voltage, GT voltage and D_BYTE_15_3 are enabled only when
                    // sMB contains "Z3". String.Contains is case-sensitive, and a null sMB throws
                    // NullReferenceException.
                    str = (sMB.Contains("Z3") ? "Base Clock (MHz)" : "");
                    break;
                case (int)Mainboard.SYSTEMINFOR.H_VID_CTL:
                    str = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.H_DMI_CTL:
                    str = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_CPU_V:

                    str = (sMB.Contains("Z3") ? "CPU Core voltage" : "");
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_VCCSA:

                    break;
                case (int)Mainboard.SYSTEMINFOR.F_VCCPCH:

                    break;
                case (int)Mainboard.SYSTEMINFOR.F_CHA_DDR_V:

                    break;
                case (int)Mainboard.SYSTEMINFOR.F_CHB_DDR_V:

                    break;
                case (int)Mainboard.SYSTEMINFOR.F_DMI_V:

                    str = "DRAM voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_DDR_VREF:

                    str = "DDR VREF";
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_CPU_DDR_VREF:

                    break;
                case (int)Mainboard.SYSTEMINFOR.F_CH_A_B_VREF:

                    break;
                case (int)Mainboard.SYSTEMINFOR.F_C_H_A_B_VREF:

                    break;
                case (int)Mainboard.SYSTEMINFOR.F_VCCSA_REF:

                    break;
                case (int)Mainboard.SYSTEMINFOR.F_VGTX:

                    str = (sMB.Contains("Z3") ? "GT voltage" : "");
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_IGPU_V:

                    break;
                case (int)Mainboard.SYSTEMINFOR.F_VCCPCH_V:

                    str = "PCH voltage";
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_VCCPCH_V2:

                    break;
                case (int)Mainboard.SYSTEMINFOR.F_VCCPCH_V_REF:

                    break;
                case (int)Mainboard.SYSTEMINFOR.F_VCCPCH_V_RULE:

                    break;
                case (int)Mainboard.SYSTEMINFOR.F_CPU_OC_RATIO:

                    break;
                case (int)Mainboard.SYSTEMINFOR.F_VCORE_OC_RATIO:

                    break;
                case (int)Mainboard.SYSTEMINFOR.F_SA_VCSD_OFFSET:

                    break;
                case (int)Mainboard.SYSTEMINFOR.F_CPU_DDR_OFFSET:

                    break;
                case (int)Mainboard.SYSTEMINFOR.F_PCH_OFFSET:

                    break;
                case (int)Mainboard.SYSTEMINFOR.F_FIVR_VNNSIO_OFFSET:

                    break;
                case (int)Mainboard.SYSTEMINFOR.F_FIVR_VCCIO_OFFSET:

                    break;
                case (int)Mainboard.SYSTEMINFOR.F_GT_OFFSET:

                    break;
                // The HW_ keys assign the empty string explicitly, which gives the same result as
                // the bare breaks above, so their hardware reads in getVol are gated by this
                // value.
                case (int)Mainboard.SYSTEMINFOR.HW_V_CPUIO:// V_VCCIN
                    str = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_V_CPUVCCSA:// VCCSA
                    str = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_V_33V:// VIO
                    str = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_V_CORE:// VIDO
                    str = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_V_PCH_CORE:// VIDX
                    str = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_V_DRAM_ABCD://VIOUT
                    str = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_V_15V:
                    str = "";
                    break;

                case (int)Mainboard.SYSTEMINFOR.H_FAN_TH:
                    break;
                // FAN_SPEED_CTL labels are mixed with SYSTEMINFOR labels here, so their numeric
                // values must differ from every other label in this switch.
                case (int)Mainboard.FAN_SPEED_CTL.C_HW_SYSTEM_FAN1SPEED:
                    str = "CPU fan 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.C_HW_SYSTEM_FAN2SPEED:
                    break;
                case (int)Mainboard.FAN_SPEED_CTL.C_HW_SYSTEM_FAN3SPEED:
                    str = "SYS fan 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.C_HW_SYSTEM_FAN4SPEED:
                    break;
                case (int)Mainboard.SYSTEMINFOR.C_HW_SYSTEM_FAN5SPEED:
                    break;
                case (int)Mainboard.SYSTEMINFOR.U_WMI_SWITCH:
                    break;
                case (int)Mainboard.SYSTEMINFOR.D_BYTE_10_1:
                    str = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.D_BYTE_15_3:
                    str = sMB.Contains("Z3") ? "1" : "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CPU:
                    str = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.C_HW_CPUTIN_AMD:
                    str = "CPU";
                    break;
                case (int)Mainboard.SYSTEMINFOR.C_HW_CPU_FANSPEED:
                    str = "CPU socket";
                    break;
                case (int)Mainboard.SYSTEMINFOR.C_HW_SYSTIN_AMD:
                    str = "System";
                    break;
                case (int)Mainboard.SYSTEMINFOR.C_HW_NBT:
                    str = "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.H_PURPOSE:
                    str = "Intel";
                    break;
                case (int)Mainboard.SYSTEMINFOR.H_WARNING:
                    break;
                case (int)Mainboard.SYSTEMINFOR.N_GPU_CHIP:
                    break;
                case (int)Mainboard.SYSTEMINFOR.N_SOUND_CHIP:
                    str = "Realtek";
                    break;
                case (int)Mainboard.SYSTEMINFOR.A_FAN_IDX:
                    str = "1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.U_EC_ROM:
                    // Convert.ToByte throws if get_NewBios returns a value outside 0 to 255. The
                    // flag is "1" only when bit 7 is set: 0x85 >> 7 is 1, while 0x45 >> 7 is 0.
                    nTmp = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    str = ((nTmp >> 7) == 1) ? "1" : "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.U_EC_FLAG:
                    nTmp = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masking with 0x40 leaves only bit 6, so the shift gives 1 or 0: 0x6A yields
                    // "1" and 0x2A yields "".
                    nTmp = (Byte)(nTmp & (0x40));
                    str = ((nTmp >> 6) == 1) ? "1" : "";
                    break;
            }
            return str;
        }
        /// <summary>
        /// Returns display text for a key. Localized strings are drawn from application resources
        /// through Application.Current.FindResource, which throws when the key is not found, and
        /// the cast throws InvalidCastException if a resource is not a string. Some keys return
        /// fixed English text, and the rest return the empty string.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string ret = "";
            switch (info)
            {
                case (int)Mainboard.SYSTEMINFOR.F_RING_RATIO:
                    // Uses the same LockMailBox test as SystemInfor, so the label disappears
                    // exactly when the feature gate closes.
                    ret = ((this.CPU.LockMailBox() == true) ? "" : (string)Application.Current.FindResource("m_Ringratio"));
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_CPU_V:
                    // Uses the same "Z3" test as SystemInfor for F_CPU_V, keeping the label in
                    // step with the gate.
                    ret = (sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_CPUCore_V") : "");
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_VCCSA:
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_VCCPCH:
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_CHA_DDR_V:
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_CHB_DDR_V:
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_DMI_V:
                    ret = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_DDR_VREF:
                    ret = "DDR VREF";
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_CPU_DDR_VREF:
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_CH_A_B_VREF:
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_C_H_A_B_VREF:
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_VCCSA_REF:
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_VGTX:
                    ret = (sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_GT_V") : "");
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_IGPU_V:
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_VCCPCH_V:
                    ret = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_VCCPCH_V2:
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_VCCPCH_V_REF:
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_VCCPCH_V_RULE:
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_CPU_OC_RATIO:
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_VCORE_OC_RATIO:
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_SA_VCSD_OFFSET:
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_CPU_DDR_OFFSET:
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_PCH_OFFSET:
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_FIVR_VNNSIO_OFFSET:
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_FIVR_VCCIO_OFFSET:
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_GT_OFFSET:
                    break;

                case (int)Mainboard.SYSTEMINFOR.HW_V_CPUIO:// V_VCCIN
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_V_CPUVCCSA:// VCCSA
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_V_33V:// VIO
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_V_CORE:// VIDO
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_V_PCH_CORE:// VIDX
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_V_DRAM_ABCD://VIOUT
                    break;
                case (int)Mainboard.SYSTEMINFOR.HW_V_15V:
                    break;

                case (int)Mainboard.FAN_SPEED_CTL.C_HW_SYSTEM_FAN1SPEED:
                    ret = "CPU fan 1";
                    break;
                case (int)Mainboard.FAN_SPEED_CTL.C_HW_SYSTEM_FAN2SPEED:

                    break;
                case (int)Mainboard.FAN_SPEED_CTL.C_HW_SYSTEM_FAN3SPEED:
                    ret = "SYS fan 1";
                    break;
                case (int)Mainboard.FAN_SPEED_CTL.C_HW_SYSTEM_FAN4SPEED:

                    break;
                case (int)Mainboard.FAN_SPEED_CTL.C_HW_SYSTEM_FAN5SPEED:

                    break;
                case (int)Mainboard.SYSTEMINFOR.FAN_CPU:

                    break;
                case (int)Mainboard.SYSTEMINFOR.C_HW_CPUTIN_AMD:
                    // This key is labelled "CPU core" here, while SystemInfor returns "CPU" for
                    // it.
                    ret = "CPU core";
                    break;
                case (int)Mainboard.SYSTEMINFOR.C_HW_CPU_FANSPEED:
                    ret = "CPU socket";
                    break;
                case (int)Mainboard.SYSTEMINFOR.C_HW_SYSTIN_AMD:
                    ret = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)Mainboard.SYSTEMINFOR.C_HW_NBT:
                    break;
                case (int)Mainboard.SYSTEMINFOR.C_MB_MFC:
                    break;
                case (int)Mainboard.SYSTEMINFOR.C_MB_MODEL:
                    break;

                case (int)Mainboard.SYSTEMINFOR.F_GPU_CLOCK:
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_GRAPHIC_MULTIPLIER:
                    break;

                case (int)Mainboard.SYSTEMINFOR.F_CPU_CLOCK:
                    break;
                case (int)Mainboard.SYSTEMINFOR.F_CPU_MULTIPLIER:
                    break;


                // Every label from here to the end of the switch leaves ret as the empty string.
                // These labels draw on four more enums, and all of them must hold values different
                // from each other and from the labels above, or the switch will not compile.
                case (int)Mainboard.VOLTAGE_ITEM.IA_V_CPU:
                    break;
                case (int)Mainboard.VOLTAGE_ITEM.SA_V_SEC:
                    break;
                case (int)Mainboard.VOLTAGE_ITEM.PCH_V_CPU:
                    break;
                case (int)Mainboard.VOLTAGE_ITEM.IO_V_SEC:
                    break;
                case (int)Mainboard.VOLTAGE_ITEM.PIO_V_CPU:
                    break;
                case (int)Mainboard.VOLTAGE_ITEM.DRAM_V_ABCD:
                    break;
                case (int)Mainboard.VOLTAGE_ITEM.SDRAM_V_CPU:
                    break;
                case (int)Mainboard.VOLTAGE_ITEM.BCCK_VTT_PH13:
                    break;
                case (int)Mainboard.VOLTAGE_ITEM.XDP_V_CPU_VCCSA:
                    break;

                case (int)Mainboard.VREF.DRAM_VREF_CHA_VCCSA:
                    break;
                case (int)Mainboard.VREF.DRAM_VREF_CPU_CHB_D2_2TVXX:
                    break;
                case (int)Mainboard.VREF.DRAM_VREF_CPU_CHA_B_AD:
                    break;
                case (int)Mainboard.VREF.DRAM_VREF_CPU_CHA_CHB:
                    break;
                case (int)Mainboard.VREF.DRAM_FAST_VREF_CH_B:
                    break;
                case (int)Mainboard.VREF.DSW_V_SPD_VCCSA:
                    break;
                case (int)Mainboard.VREF.IGDIO_V_V_GT:
                    break;
                case (int)Mainboard.VREF.DRAM_VREF_CPU_C_CPU_CHA_CHB:
                    break;
                case (int)Mainboard.VREF.DRAM_VREF_CPU_C_CPU_CHA_CHB_2:
                    break;
                case (int)Mainboard.VREF.DRAM_FAST_VREF_CH_A:
                    break;

                case (int)Mainboard.Voltage_Tweaking_Item.PCH_OC_RATIO:
                    break;
                case (int)Mainboard.Voltage_Tweaking_Item.VCORE_OC_RATIO:
                    break;
                case (int)Mainboard.Voltage_Tweaking_Item.SA_VCSD_OFFSET:
                    break;
                case (int)Mainboard.Voltage_Tweaking_Item.CPU_DDR_OFFSET:
                    break;
                case (int)Mainboard.Voltage_Tweaking_Item.PCH_OFFSET:
                    break;
                case (int)Mainboard.Voltage_Tweaking_Item.FIVR_VNNSIO_OFFSET:
                    break;
                case (int)Mainboard.Voltage_Tweaking_Item.FIVR_VCCIO_OFFSET:
                    break;
                case (int)Mainboard.Voltage_Tweaking_Item.GT_OFFSET:
                    break;
                case (int)Mainboard.SYSTEMINFOR.C_HG_GPUDEFENCE_DEFBASECLK_MHZ:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_FSB_WARNING:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_CPUCORE_WARNING_UPPER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_SA_WARNING_UPPER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_DDR_ACD_WARNING_UPPER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_CPUIO_WARNING_UPPER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_VNNIO_WARNING_UPPER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_REFCOMM_WARNING_UPPER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_UPPER_CACHEREF_WARNING_UPPER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_VDD_WARNING_UPPER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_IGPUVREFIN_WARNING_UPPER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_CPURAMVREF_WARNING_UPPER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_PCHCORE_WARNING_UPPER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_PCHIO_WARNING_UPPER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_PCHVREF_WARNING_UPPER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_SDV_WARNING_UPPER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_RAMRXRADIOVREF_UPPER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_FIVR_VNNSIO_WARNING_UPPER_UPPER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_CPURAMVREF2_UPPER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_UPPER_3D3V_UPPER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_FIVR_VCCIO_WARNING_UPPER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_PEG_2TO1_REF1_UPPER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEMC_UPPER_GTVREF_WARNING_UPPER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_GTVREF2_WARNING_UPPER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_PCHDRAM_WARNING_UPPER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_SA_WARNING_UPPER_2:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_1D05VREF_WARNING_UPPER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_GT_WARNING_UPPER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_SA_WARNING_UPPER_3:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_RING_WARNING_UPPER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_VP_WARNING_UPPER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_RATIO_WARNING_UPPER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_CPURATIO_WARNING_UPPER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_RING_WARNING_UPPER_2:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_GPURATIO_WARNING_UPPER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_HT_DISABLE:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_C3_DISABLE:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_C6_DISABLE:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_C7_DISABLE:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_C8_DISABLE:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_C9_DISABLE:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_C10_DISABLE:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_AVX_DISABLE:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_VCORE_WARNING_LOWER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_SA_WARNING_LOWER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_DDR_ACD_WARNING_LOWER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_CPUIO_WARNING_LOWER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_VNNIO_WARNING_LOWER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_REFCOMM_WARNING_LOWER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_UPPER_CACHEREF_WARNING_LOWER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_VDD_WARNING_LOWER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_IGPUVREFIN_WARNING_LOWER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_CPURAMVREF_WARNING_LOWER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_PCHCORE_WARNING_LOWER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_PCHIO_WARNING_LOWER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_PCHVREF_WARNING_LOWER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_SDV_WARNING_LOWER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_RAMRXRADIOVREF_LOWER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_FIVR_VNNSIO_WARNING_UPPER_LOWER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_CPURAMVREF2_LOWER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_UPPER_3D3V_LOWER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_FIVR_VCCIO_WARNING_LOWER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_PEG_2TO1_REF1_LOWER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEMC_UPPER_GTVREF_WARNING_LOWER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_GTVREF2_WARNING_LOWER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_PCHDRAM_WARNING_LOWER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_SA_WARNING_LOWER_2:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_1D05VREF_WARNING_LOWER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_GT_WARNING_LOWER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_SA_WARNING_LOWER_3:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_RING_WARNING_LOWER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_VP_WARNING_LOWER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_RAMRATIO_WARNING_LOWER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_CPURATIO_WARNING_LOWER:
                    break;
                case (int)Mainboard.Voltage_Warning.ITEM_GPURATIO_WARNING_LOWER:
                    break;
            }

            return ret;
        }
        /// <summary>
        /// Register codes named by their value (REF129 is 129, REFDF is 0xDF).
        /// </summary>
        public enum REFCONSTANTS
        {
            /// <summary>
            /// Lowest code of the descending runs above 128 in most builders, so code 128 itself is
            /// not in those tables.
            /// </summary>
            HEX2DEC_REF129 = 129,
            HEX2DEC_REF80 = 80,
            HEX2DEC_REF100 = 100,
            HEX2DEC_REF127 = 127,
            /// <summary>
            /// Lowest code of the descending lower runs in buildRefVolTable3 and buildRefVolTable7.
            /// </summary>
            HEX2DEC_REFx01 = 0x01,
            /// <summary>
            /// First code of the ascending upper runs in buildRefVolTable3 and buildRefVolTable7;
            /// buildRefVolTable7 also subtracts it to get the offset within that run.
            /// </summary>
            HEX2DEC_REF128 = 128,
            HEX2DEC_REFDF = 0xDF
        }
    };
};
