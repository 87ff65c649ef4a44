/*
 * Converts this board's voltage, ratio and fan settings between list positions and hardware
 * values. The constructor builds the value tables in parallel through buildTable, which fills a
 * table only when SystemInfor returns a non-empty label for its id. getVol, setVol, getVolDefault,
 * IsWarningLevel and getWarningLevel then all work in positions within those tables.
 * Register-backed items pair a value list with a list of register codes at the same positions, so
 * a position found by code in one list is read by value in the other. Core and GT voltages go
 * through BIOS options and helper calls instead, and an INI flag written by setVol makes later
 * getVol calls skip the BIOS lookup.
 */
using CommandCenter.Class;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;

namespace CommandCenter.MB.B360
{
    /// <summary>
    /// Board-specific Mainboard subclass whose public overrides each switch on an integer id. Ids
    /// without a case give 0 from getVol, -1 from getVolDefault, false from IsWarningLevel and an
    /// empty string from SystemInfor and OC_HW_Item. For such ids setVol and getWarningLevel change
    /// nothing. Table building happens only in the constructor, so the other methods assume the
    /// lists they index are already filled.
    /// </summary>
    class MS7B95_1 : MB.Mainboard
    {
        #region DEVICE_SLAVE_ADDRESS Enum
        /// <summary>
        /// Slave address and register pairs passed to Class_MSISMBService.ByteRead and ByteWrite:
        /// each *_SLV member is the device address and the matching *_PORT member is the register.
        /// C# lets members share a value, so VOL2_SLV and VOL3_SLV both equal 0x20 and several
        /// ports equal 0x01. Each call site casts its member by name, so the shared values do not
        /// clash.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xd2,
            VOL1_SLV = 0x80,
            VOL1_PORT = 0,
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
            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 0x03,
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 0x01,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }
        #endregion

        /// <summary>
        /// Warning limits, in the same units as the lists they are compared with. Voltage limits
        /// use the scale that getVol divides by 100000, so Vol1_Upper 136000 is 1.36. Offset limits
        /// use the offset tables' i * 100 values, so 5000 is the entry at index 50. The FSB pair is
        /// compared with vt.FSB entries directly. Apart from FSB, IsWarningLevel reads only the
        /// *_Upper members, so the zero *_Lower members have no effect there.
        /// </summary>
        enum VOLTAGE_THRESHOLD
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
            Vol6_Upper = 146000,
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
            RefVol9_Upper = 116000,
            RefVol9_Lower = 0,
            RefVol10_Upper = 350000,
            RefVol10_Lower = 0,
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
        /// Builds every lookup table before any other method runs. setVol and IsWarningLevel index
        /// the lists directly, and the ranking searches call First, which throws on an empty
        /// sequence.
        /// </summary>
        public MS7B95_1()
        {
            // read_INI holds the VOL section keys CPU, GPU and Ring. setVol writes CPU and GPU as
            // "on", and getVol reads all three keys to decide whether to ask the BIOS.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            // The ids from GPU_RATIO towards C_VOLOFFSET6 are treated as one contiguous range of
            // SYSTEMINFOR values. buildTable ignores any id in that range that has no case.
            int from = (int)Mainboard.SYSTEMINFOR.GPU_RATIO;
            int to = (int)Mainboard.SYSTEMINFOR.C_VOLOFFSET6;

            // Parallel.For excludes its upper bound, so i runs from GPU_RATIO to C_VOLOFFSET6
            // minus one. Iterations run concurrently and in no set order, and each one logs the
            // id's name before building its table.
            Parallel.For(from, to, i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });
        }

        /// <summary>
        /// Returns the current setting of one item as a float and its list position through pos1.
        /// With bHWAction false, no hardware, BIOS or INI is touched: the last cached m_* value is
        /// returned and pos1 stays 0. With bHWAction true and a non-empty SystemInfor label, the
        /// value is read, matched to a table position and cached. Every case's value is divided by
        /// 100000 at the end, so a table value of 120000 comes back as 1.2.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float fResult = 0;
            byte bMutilper;
            List<string> schOptions = new List<string>();
            string sTemp = "";
            Boolean bHasOption = false;

            // pos1 is cleared first, so any path that does not search a table reports position 0.
            // That includes an unknown Vol and bHWAction false.
            pos1 = 0;

            switch (Vol)
            {
                // Ring reports a position rather than a ratio. The ratio comes from the INI key
                // Ring when that key is non-blank, otherwise from the BIOS option "Ring Ratio".
                // Its index in vt.RingRatio then becomes both pos1 and fResult.
                case (int)VOLTAGE_INFO.Ring:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.RING, 0) != "")
                        {
                            sTemp = read_INI.IniReadValue("VOL", "Ring");

                            // A blank INI value sends the lookup to the BIOS. A stored INI value
                            // is parsed with Convert.ToInt16, which throws on text that is not a
                            // whole number.
                            if (String.IsNullOrWhiteSpace(sTemp))
                            {
                                sTemp = Class_MSIBIOSDataService.GetBIOS(ref schOptions, "Ring Ratio", ref bHasOption);

                                if (bHasOption)
                                {
                                    // Convert the value and assign it to Ratio
                                    try
                                    {
                                        fResult = (float)Class_LogMessage.StringToInt(sTemp);
                                    }
                                    catch (Exception ex) //Invalid value from BIOS
                                    {
                                        // -1 marks an unreadable ratio. IndexOf then finds no
                                        // match unless vt.RingRatio itself holds -1, and pos1
                                        // becomes -1.
                                        fResult = -1;
                                    }
                                }
                                else // BIOS option doesn't have the setting
                                {
                                    fResult = -1;
                                }
                            }
                            else
                                fResult = Convert.ToInt16(sTemp);

                            // IndexOf compares exactly, so a ratio that is missing from
                            // vt.RingRatio gives pos1 = -1.
                            pos1 = vt.RingRatio.IndexOf(fResult);
                        }

                    // The position, not the ratio, is the result; with bHWAction false it is the 0
                    // set above. It still passes through the shared division by 100000.
                    fResult = pos1;
                    break;
                // Vol1 starts from the BIOS "CPU Core Voltage" option unless the INI CPU flag is
                // "on", in which case getVCoreOffset supplies the value. A zero, negative or
                // unparsable BIOS value also falls back to getVCoreOffset. The result is then
                // matched to the vt.Vol1 entry that GetVoltageDiscount ranks first.
                case (int)VOLTAGE_INFO.Vol1:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.C_VOL1, 0) != "")
                        {
                            // setVol writes CPU=on after it sets Vol1. Once a value has been
                            // applied, this branch no longer consults the BIOS setting.
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                sTemp = Class_MSIBIOSDataService.GetBIOS(ref schOptions, "CPU Core Voltage", ref bHasOption);
                                // When the plain lookup reports no option, GetBIOSC is tried with
                                // the name plus a trailing space and "Overclocking". bHasOption
                                // from whichever call ran last decides the next branch.
                                if (!bHasOption)
                                    sTemp = Class_MSIBIOSDataService.GetBIOSC(ref schOptions, "CPU Core Voltage ", "Overclocking", ref bHasOption, "", "", 1);

                                if (bHasOption) // BIOS option has the settting
                                {
                                    Int32 iTemp = 0;
                                    // Convert the value and assign it to Voltage
                                    try
                                    {
                                        iTemp = (Int32)(Class_LogMessage.StringToInt(sTemp));
                                        // BIOS values are multiplied by 100 to reach table units:
                                        // a BIOS reading of 1200 becomes 120000, which getVol
                                        // returns as 1.2. Values of 0 or below are not used.
                                        m_Vol1 = iTemp > 0 ? iTemp * 100 : getVCoreOffset();
                                    }
                                    catch (Exception ex) // Invalid value
                                    {
                                        m_Vol1 = getVCoreOffset();
                                    }
                                }
                                else // BIOS option doesn't have the setting
                                {
                                    m_Vol1 = getVCoreOffset();
                                }
                            }
                            else
                            {
                                m_Vol1 = getVCoreOffset();
                            }
                            // OrderBy with GetVoltageDiscount against m_Vol1, followed by First,
                            // picks the entry with the smallest key. On a tie it takes the first
                            // in list order, because OrderBy is stable. IndexOf then turns that
                            // entry back into a position.
                            pos1 = vt.Vol1.IndexOf(((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First()));
                            // If no position was found, the bounds check leaves m_Vol1 unchanged.
                            // Otherwise m_Vol1 is replaced with the exact table value, so the
                            // cache and pos1 agree.
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }

                        fResult = m_Vol1;
                    break;
                // Vol2 reads its register code through ByteRead and looks the code up in
                // vt.Vol2ToSMBVal; the value at the same index in vt.Vol2 is the voltage.
                // buildVolTable2 never stores code 0, so a read of 0 is treated as 0x80, the code
                // of the 105000 entry at index 45.
                case (int)VOLTAGE_INFO.Vol2:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.C_VOL2, 0) != "")
                        {
                            bMutilper = Convert.ToByte(Class_MSISMBService.ByteRead((uint)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                            if (bMutilper == 0)
                                bMutilper = 0x80;

                            // A code outside the table, such as 0x50, gives pos1 = -1 and leaves
                            // the cached m_Vol2 as it was.
                            pos1 = vt.Vol2ToSMBVal.IndexOf(bMutilper);
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                                m_Vol2 = vt.Vol2[pos1];
                        }

                        fResult = m_Vol2;
                    break;
                // Vol3 uses the opposite substitution to Vol2. buildVolTable3 holds codes 163 down
                // to 129 and 0 to 105 but not 0x80, so a read of 0x80 is treated as 0, the 95000
                // entry at index 35.
                case (int)VOLTAGE_INFO.Vol3:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.C_VOL3, 0) != "")
                        {
                            bMutilper = Convert.ToByte(Class_MSISMBService.ByteRead((uint)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                            if (bMutilper == 0x80)
                                bMutilper = 0;

                            pos1 = vt.Vol3ToSMBVal.IndexOf(bMutilper);
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                                m_Vol3 = vt.Vol3[pos1];
                        }

                    fResult = m_Vol3;
                    break;
                // Same substitution as Vol3, with buildVolTable4's ranges. Code 168 is index 0
                // (60000), code 0 is index 40 (100000) and code 100 is the last entry (200000).
                case (int)VOLTAGE_INFO.Vol4:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.C_VOL4, 0) != "")
                        {
                            bMutilper = Convert.ToByte(Class_MSISMBService.ByteRead((uint)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                            if (bMutilper == 0x80)
                                bMutilper = 0;

                            pos1 = vt.Vol4ToSMBVal.IndexOf(bMutilper);
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                                m_Vol4 = vt.Vol4[pos1];
                        }

                    fResult = m_Vol4;
                    break;
                // buildVolTable5 puts codes 188 to 129 at indices 0 to 59 (60000 to 119000) and
                // codes 0 to 30 at indices 60 to 90 (120000 to 150000). A read of 0x80 is looked
                // up as 0.
                case (int)VOLTAGE_INFO.Vol5:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.C_VOL5, 0) != "")
                        {
                            bMutilper = Convert.ToByte(Class_MSISMBService.ByteRead((uint)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                            if (bMutilper == 0x80)
                                bMutilper = 0;

                            pos1 = vt.Vol5ToSMBVal.IndexOf(bMutilper);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                m_Vol5 = vt.Vol5[pos1];
                        }

                    fResult = m_Vol5;
                    break;
                // SystemInfor labels C_VOL6 unconditionally, so this read always runs when
                // bHWAction is true. buildRefVolTable2 and the stepping in setVol both call this
                // case to learn the current Vol6 position.
                case (int)VOLTAGE_INFO.Vol6:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.C_VOL6, 0) != "")
                        {
                            bMutilper = Convert.ToByte(Class_MSISMBService.ByteRead((uint)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                            if (bMutilper == 0x80)
                                bMutilper = 0;

                            pos1 = vt.Vol6ToSMBVal.IndexOf(bMutilper);
                            if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                                m_Vol6 = vt.Vol6[pos1];
                        }

                    fResult = m_Vol6;
                    break;
                // RefVol reads against buildRefVolTable's codes: 254 down to 129 give 124000 to
                // 249000, and 0 to 127 give 250000 to 377000. A read of 0x80 is looked up as 0.
                case (int)VOLTAGE_INFO.RefVol:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.REFVOL1, 0) != "")
                        {
                            bMutilper = Convert.ToByte(Class_MSISMBService.ByteRead((uint)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            if (bMutilper == 0x80)
                                bMutilper = 0;

                            pos1 = vt.DDRRefToSMBVal.IndexOf(bMutilper);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol1 = vt.DDRRef[pos1];
                        }

                    fResult = m_RefVol1;
                    break;
                // RefVol2 makes the same 0-to-0x80 substitution as Vol2. Its codes come from the
                // table that buildRefVolTable2 derives from the Vol6 setting at build time.
                case (int)VOLTAGE_INFO.RefVol2:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.REFVOL2, 0) != "")
                        {
                            bMutilper = Convert.ToByte(Class_MSISMBService.ByteRead((uint)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                            if (bMutilper == 0)
                                bMutilper = 0x80;

                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(bMutilper);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol2 = vt.DDRRef2[pos1];
                        }

                        fResult = m_RefVol2;
                    break;
                case (int)VOLTAGE_INFO.RefVol3:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.REFVOL3, 0) != "")
                        {
                            bMutilper = Convert.ToByte(Class_MSISMBService.ByteRead((uint)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                            if (bMutilper == 0)
                                bMutilper = 0x80;

                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(bMutilper);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol3 = vt.DDRRef2[pos1];
                        }

                        fResult = m_RefVol3;
                    break;
                // Code ranges as in buildVolTable4, held in the separate DDRRef4 lists; a read of
                // 0x80 is looked up as 0.
                case (int)VOLTAGE_INFO.RefVol4:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.REFVOL4, 0) != "")
                        {
                            bMutilper = Convert.ToByte(Class_MSISMBService.ByteRead((uint)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                            if (bMutilper == 0x80)
                                bMutilper = 0;

                            pos1 = vt.DDRRef4ToSMBVal.IndexOf(bMutilper);
                            if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                                m_RefVol4 = vt.DDRRef4[pos1];
                        }

                    fResult = m_RefVol4;
                    break;
                // RefVol5 mirrors Vol1, using the "CPU GT Voltage" option, the INI GPU flag and
                // getGTOffset. It matches against vt.DDRRef5, which buildRefVolTable5 fills with
                // the same -1 plus 60000-to-152000 steps as vt.Vol1.
                case (int)VOLTAGE_INFO.RefVol5:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.REFVOL5, 0) != "")
                        {
                            if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                            {
                                sTemp = Class_MSIBIOSDataService.GetBIOS(ref schOptions, "CPU GT Voltage", ref bHasOption);
                                if (!bHasOption)
                                    sTemp = Class_MSIBIOSDataService.GetBIOSC(ref schOptions, "CPU GT Voltage ", "Overclocking", ref bHasOption, "false", "", 1);

                                if (bHasOption) // BIOS option has the settting
                                {
                                    Int32 iTemp = 0;
                                    // Convert the value and assign it to Voltage
                                    try
                                    {
                                        iTemp = (Int32)(Class_LogMessage.StringToInt(sTemp));
                                        // As for Vol1, positive BIOS values are scaled by 100, and
                                        // anything else falls back to getGTOffset.
                                        m_RefVol5 = iTemp > 0 ? iTemp * 100 : getGTOffset();
                                    }
                                    catch (Exception ex) // Invalid value
                                    {
                                        m_RefVol5 = getGTOffset();
                                    }
                                }
                                else // BIOS option doesn't have the setting
                                {
                                    m_RefVol5 = getGTOffset();
                                }
                            }
                            else
                            {
                                m_RefVol5 = getGTOffset();
                            }
                            // Same ranking as Vol1: the entry that GetVoltageDiscount ranks first
                            // against m_RefVol5 becomes both pos1 and the cached value.
                            pos1 = vt.DDRRef5.IndexOf((int)(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First()));
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }

                    fResult = m_RefVol5;
                    break;
                // RefVol6 codes follow buildRefVolTable6, which uses the same ranges as Vol4; a
                // read of 0x80 is looked up as 0.
                case (int)VOLTAGE_INFO.RefVol6:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.REFVOL6, 0) != "")
                        {
                            bMutilper = Convert.ToByte(Class_MSISMBService.ByteRead((uint)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                            if (bMutilper == 0x80)
                                bMutilper = 0;

                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(bMutilper);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                                m_RefVol6 = vt.DDRRef6[pos1];
                        }

                        fResult = m_RefVol6;
                    break;
                // RefVol7 follows buildRefVolTable7, which repeats the Vol2 ranges, so a read of 0
                // is taken as 0x80.
                case (int)VOLTAGE_INFO.RefVol7:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.REFVOL7, 0) != "")
                        {
                            bMutilper = Convert.ToByte(Class_MSISMBService.ByteRead((uint)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                            if (bMutilper == 0)
                                bMutilper = 0x80;

                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(bMutilper);
                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                                m_RefVol7 = vt.DDRRef7[pos1];
                        }

                    fResult = m_RefVol7;
                    break;
                // RefVol8 follows buildRefVolTable8 (Vol4 ranges), with a read of 0x80 looked up
                // as 0.
                case (int)VOLTAGE_INFO.RefVol8:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.REFVOL8, 0) != "")
                        {
                            bMutilper = Convert.ToByte(Class_MSISMBService.ByteRead((uint)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                            if (bMutilper == 0x80)
                                bMutilper = 0;

                            pos1 = vt.DDRRef8ToSMBVal.IndexOf(bMutilper);
                            if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                                m_RefVol8 = vt.DDRRef8[pos1];
                        }

                        fResult = m_RefVol8;
                    break;
                // RefVol9 follows buildRefVolTable9 (Vol3 ranges), with a read of 0x80 looked up
                // as 0.
                case (int)VOLTAGE_INFO.RefVol9:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.REFVOL9, 0) != "")
                        {
                            bMutilper = Convert.ToByte(Class_MSISMBService.ByteRead((uint)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                            if (bMutilper == 0x80)
                                bMutilper = 0;

                            pos1 = vt.DDRRef9ToSMBVal.IndexOf(bMutilper);
                            if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                                m_RefVol9 = vt.DDRRef9[pos1];
                        }

                    fResult = m_RefVol9;
                    break;
                // RefVol10 codes 138 to 129 give 320000 to 329000, and codes 0 to 80 give 330000
                // to 410000. A read of 0x80 is looked up as 0.
                case (int)VOLTAGE_INFO.RefVol10:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.REFVOL10, 0) != "")
                        {
                            bMutilper = Convert.ToByte(Class_MSISMBService.ByteRead((uint)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                            if (bMutilper == 0x80)
                                bMutilper = 0;

                            pos1 = vt.DDRRef10ToSMBVal.IndexOf(bMutilper);
                            if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                                m_RefVol10 = vt.DDRRef10[pos1];
                        }

                    fResult = m_RefVol10;
                    break;
                // Offsets are not read through register codes. getVolOffset returns the value
                // directly and IndexOf finds its position, so any value that is not a multiple of
                // 100 between 0 and 99000 gives pos1 = -1. The first arguments used for VolOffset1
                // to 6 (0, 2, 1, 3, 4, 5) match those that setVol passes to setVolOffset.
                case (int)VOLTAGE_INFO.VolOffset1:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.C_VOLOFFSET1, 0) != "")
                        {
                            m_VolOffset1 = getVolOffset(0);
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }

                    fResult = m_VolOffset1;
                    break;
                case (int)VOLTAGE_INFO.VolOffset2:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.C_VOLOFFSET2, 0) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }

                    fResult = m_VolOffset2;
                    break;
                case (int)VOLTAGE_INFO.VolOffset3:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.C_VOLOFFSET3, 0) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }

                    fResult = m_VolOffset3;
                    break;
                case (int)VOLTAGE_INFO.VolOffset4:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.C_VOLOFFSET4, 0) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }

                    fResult = m_VolOffset4;
                    break;
                case (int)VOLTAGE_INFO.VolOffset5:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.C_VOLOFFSET5, 0) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }

                    fResult = m_VolOffset5;
                    break;
                case (int)VOLTAGE_INFO.VolOffset6:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.C_VOLOFFSET6, 0) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }

                    fResult = m_VolOffset6;
                    break;
                // HW_Monitor1 takes a single Super I/O reading, with no retry.
                case (int)VOLTAGE_INFO.HW_Monitor1:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_MONITOR1, 0) != "")
                        {
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                        }

                    // The reading is scaled by 100 before the shared division by 100000, which
                    // amounts to dividing by 1000: a reading of 1200 returns 1.2.
                    fResult = (m_HWVol1 * 100);
                    break;
                case (int)VOLTAGE_INFO.HW_Monitor2:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_MONITOR2, 0) != "")
                        {
                            // Retries while the reading is zero or negative. iCnt reaches 6 after
                            // six reads, so a seventh read breaks out of the loop and its value is
                            // kept whatever it is. A positive first reading ends the loop after
                            // one read.
                            Int32 iCnt = 0;
                            do
                            {
                                // This channel's reading is doubled before it is cached, so a
                                // reading of 600 is stored as 1200 and returned as 1.2.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                                if (iCnt > 5)
                                {
                                    break;
                                }

                                iCnt++;
                            }
                            while (m_HWVol2 <= 0);
                        }

                    fResult = (m_HWVol2 * 100);
                    break;
                case (int)VOLTAGE_INFO.HW_Monitor3:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_MONITOR3, 0) != "")
                        {
                            Int32 iCnt = 0;
                            do
                            {
                                // Same retry pattern as HW_Monitor2, with up to seven reads but no
                                // doubling.
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                if (iCnt > 5)
                                {
                                    break;
                                }

                                iCnt++;
                            }
                            while (m_HWVol3 <= 0);
                        }

                    fResult = (m_HWVol3 * 100);
                    break;
                // HW_Monitor4 to HW_Monitor7 repeat the same seven-read retry, each caching into
                // its own m_HWVol field.
                case (int)VOLTAGE_INFO.HW_Monitor4:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_MONITOR4, 0) != "")
                        {
                            Int32 iCnt = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                                if (iCnt > 5)
                                {
                                    break;
                                }

                                iCnt++;
                            }
                            while (m_HWVol4 <= 0);
                        }

                    fResult = (m_HWVol4 * 100);
                    break;
                case (int)VOLTAGE_INFO.HW_Monitor5:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_MONITOR5, 0) != "")
                        {
                            Int32 iCnt = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                                if (iCnt > 5)
                                {
                                    break;
                                }

                                iCnt++;
                            }
                            while (m_HWVol5 <= 0);
                        }

                    fResult = (m_HWVol5 * 100);
                    break;
                case (int)VOLTAGE_INFO.HW_Monitor6:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_MONITOR6, 0) != "")
                        {
                            Int32 iCnt = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                if (iCnt > 5)
                                {
                                    break;
                                }

                                iCnt++;
                            }
                            while (m_HWVol6 <= 0);
                        }

                    fResult = (m_HWVol6 * 100);
                    break;
                case (int)VOLTAGE_INFO.HW_Monitor7:
                    if (bHWAction)
                        if (SystemInfor((int)Mainboard.SYSTEMINFOR.HW_MONITOR7, 0) != "")
                        {
                            Int32 iCnt = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                if (iCnt > 5)
                                {
                                    break;
                                }

                                iCnt++;
                            }
                            while (m_HWVol7 <= 0);
                        }

                    fResult = (m_HWVol7 * 100);
                    break;
            }
            // Every case ends here, so table values, scaled BIOS values, scaled monitor readings
            // and the Ring position are all divided by 100000.
            fResult = (fResult / 100000);
            return fResult;
        }

        /// <summary>
        /// Returns the default list position for an item as a double. It returns -1 when Vol has no
        /// case or when the default value is missing from its table. The position indexes the same
        /// lists that getVol's pos1 refers to.
        /// </summary>
        public override double getVolDefault(Int32 Vol)
        {
            double iResult = -1;
            switch (Vol)
            {
                // Ring's default is position 0 of the ratio list.
                case (int)VOLTAGE_INFO.Ring:
                    iResult = 0;
                    break;
                // The first value that getCPUMaxMinNonTurboRatio returns by reference is looked up
                // exactly in vt.Multiplier.
                case (int)VOLTAGE_INFO.CPURatio:
                    {
                        Int32 fr = 0, nr = 0;
                        Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref fr, ref nr);
                        iResult = vt.Multiplier.IndexOf(fr);
                    }
                    break;
                case (int)VOLTAGE_INFO.GPURatio:
                    // GPURatio is looked up only when SystemInfor(IGP) is non-empty, which it
                    // always is here. The value read from a fixed memory address through
                    // readMemory is matched exactly in vt.GPURatio.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.IGP) != "")
                    {
                        int iVolAddress = 0;
                        iVolAddress = Convert.ToInt32(Class_PELRAVELCommService.readMemory(0xfed15058));
                        iResult = Convert.ToDouble(vt.GPURatio.IndexOf(iVolAddress));
                    }
                    break;
                // The fixed default of 120000 is replaced by -1 when the first vt.Vol1 entry is
                // negative. That holds whenever buildVolTable1 built the list, so the default is
                // index 0. vt.Vol1[0] throws if the list is empty.
                case (int)VOLTAGE_INFO.Vol1:
                    long lRecommendVol1 = 120000;
                    if (vt.Vol1[0] < 0)
                        lRecommendVol1 = -1;
                    iResult = vt.Vol1.IndexOf(lRecommendVol1);
                    break;
                case (int)VOLTAGE_INFO.Vol2:
                    // Defaults here are given as register codes and converted through the ToSMBVal
                    // lists. 0x80 in vt.Vol2ToSMBVal is index 45, the 105000 entry.
                    iResult = vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)VOLTAGE_INFO.Vol3:
                    // Code 0 is index 35 in vt.Vol3ToSMBVal (95000).
                    iResult = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case (int)VOLTAGE_INFO.Vol4:
                    // Code 0 is index 40 in vt.Vol4ToSMBVal (100000).
                    iResult = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)VOLTAGE_INFO.Vol5:
                    // Code 0 is index 60 in vt.Vol5ToSMBVal (120000).
                    iResult = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case (int)VOLTAGE_INFO.Vol6:
                    // Vol6 is chosen by value rather than by code. 120000 is index 60, and 130000,
                    // used when MOTHERBOARD_VARIABLE.bNewCPU is set, is index 70.
                    iResult = vt.Vol6.IndexOf((MOTHERBOARD_VARIABLE.bNewCPU ? 130000 : 120000));
                    break;
                case (int)VOLTAGE_INFO.RefVol:
                    // Code 0 in vt.DDRRefToSMBVal is index 126, the 250000 entry.
                    iResult = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)VOLTAGE_INFO.RefVol2:
                    // 0x80 in vt.DDRRef2ToSMBVal is the first code of the upper run in
                    // buildRefVolTable2, and its value is half the Vol6 setting. With Vol6 at
                    // 120000 that is index 96, value 60000.
                    iResult = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)VOLTAGE_INFO.RefVol3:
                    iResult = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)VOLTAGE_INFO.RefVol4:
                    // Code 0 is index 40 in vt.DDRRef4ToSMBVal (100000).
                    iResult = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)VOLTAGE_INFO.RefVol5:
                    // As for Vol1, the -1 first entry of vt.DDRRef5 makes the default index 0.
                    long lRecommendVol5 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        lRecommendVol5 = -1;
                    iResult = vt.DDRRef5.IndexOf(lRecommendVol5);
                    break;
                case (int)VOLTAGE_INFO.RefVol6:
                    // Code 0 is index 40 in vt.DDRRef6ToSMBVal (100000).
                    iResult = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)VOLTAGE_INFO.RefVol7:
                    // 0x80 is index 45 in vt.DDRRef7ToSMBVal (105000).
                    iResult = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case (int)VOLTAGE_INFO.RefVol8:
                    // Code 0 is index 40 in vt.DDRRef8ToSMBVal (100000).
                    iResult = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;
                case (int)VOLTAGE_INFO.RefVol9:
                    // Code 0 is index 35 in vt.DDRRef9ToSMBVal (95000).
                    iResult = vt.DDRRef9ToSMBVal.IndexOf(0x00);
                    break;
                case (int)VOLTAGE_INFO.RefVol10:
                    // Code 0 is index 10 in vt.DDRRef10ToSMBVal (330000).
                    iResult = vt.DDRRef10ToSMBVal.IndexOf(0x00);
                    break;
                // Each offset default is the position of the value 0, which is index 0 because the
                // offset builders start at i = 0.
                case (int)VOLTAGE_INFO.VolOffset1:
                    iResult = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)VOLTAGE_INFO.VolOffset2:
                    iResult = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)VOLTAGE_INFO.VolOffset3:
                    iResult = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)VOLTAGE_INFO.VolOffset4:
                    iResult = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)VOLTAGE_INFO.VolOffset5:
                    iResult = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)VOLTAGE_INFO.VolOffset6:
                    iResult = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return iResult;
        }

        /// <summary>
        /// Flags a list position whose table value is at or above the item's upper threshold; FSB
        /// is flagged when its entry is above 103 or below 97. pos must be a valid index into the
        /// list named in the case, or the List indexer throws ArgumentOutOfRangeException. Items
        /// with no case, such as Ring, RefVol9 and RefVol10, are never flagged. The cases use
        /// Mainboard.VOLTAGE_INFO, not the nested enum that getVol switches on.
        /// </summary>
        public override Boolean IsWarningLevel(Int32 pos, Int32 Vtype)
        {
            Boolean isHigh = false;
            switch (Vtype)
            {
                case (int)Mainboard.VOLTAGE_INFO.FSB:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        isHigh = true;
                    break;
                // vt.Vol1 holds -1 followed by 60000 upward in steps of 500, so 136000 sits at
                // index 153 and positions 153 and above are flagged.
                case (int)Mainboard.VOLTAGE_INFO.Vol1:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        isHigh = true;
                    break;
                // 121000 is index 61 in vt.Vol2, so positions 61 and above are flagged.
                case (int)Mainboard.VOLTAGE_INFO.Vol2:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        isHigh = true;
                    break;
                case (int)Mainboard.VOLTAGE_INFO.Vol3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        isHigh = true;
                    break;
                case (int)Mainboard.VOLTAGE_INFO.Vol4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        isHigh = true;
                    break;
                case (int)Mainboard.VOLTAGE_INFO.Vol5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        isHigh = true;
                    break;
                // 146000 is index 86 in vt.Vol6, the first flagged position.
                case (int)Mainboard.VOLTAGE_INFO.Vol6:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        isHigh = true;
                    break;
                // 281000 in vt.DDRRef is at index 126 + 31 = 157.
                case (int)Mainboard.VOLTAGE_INFO.RefVol:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        isHigh = true;
                    break;
                case (int)Mainboard.VOLTAGE_INFO.RefVol2:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        isHigh = true;
                    break;
                case (int)Mainboard.VOLTAGE_INFO.RefVol3:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        isHigh = true;
                    break;
                case (int)Mainboard.VOLTAGE_INFO.RefVol4:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        isHigh = true;
                    break;
                case (int)Mainboard.VOLTAGE_INFO.RefVol5:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        isHigh = true;
                    break;
                case (int)Mainboard.VOLTAGE_INFO.RefVol6:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        isHigh = true;
                    break;
                case (int)Mainboard.VOLTAGE_INFO.RefVol7:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        isHigh = true;
                    break;
                case (int)Mainboard.VOLTAGE_INFO.RefVol8:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        isHigh = true;
                    break;
                // Offset values are i * 100, so a 5000 limit flags index 50 and above, and a 20000
                // limit flags index 200 and above.
                case (int)Mainboard.VOLTAGE_INFO.VolOffset1:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        isHigh = true;
                    break;
                case (int)Mainboard.VOLTAGE_INFO.VolOffset2:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        isHigh = true;
                    break;
                case (int)Mainboard.VOLTAGE_INFO.VolOffset3:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        isHigh = true;
                    break;
                case (int)Mainboard.VOLTAGE_INFO.VolOffset4:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        isHigh = true;
                    break;
                case (int)Mainboard.VOLTAGE_INFO.VolOffset5:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset5_Upper)
                        isHigh = true;
                    break;
                case (int)Mainboard.VOLTAGE_INFO.VolOffset6:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset6_Upper)
                        isHigh = true;
                    break;
            }
            return isHigh;
        }

        /// <summary>
        /// Reports a position range for an item through its ref arguments. minIndex is 0, and
        /// maxIndex is the position of the entry that GetVoltageDiscount ranks first against the
        /// item's upper threshold. Vtype values with no case leave both ref arguments as the caller
        /// passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            String sTemp;
            Int32 iTemp;
            switch (Vtype)
            {
                // FSB bounds are found by exact match. When 97 is absent the lower bound becomes
                // index 0, and when 103 is absent the upper bound becomes the last index.
                case (int)Mainboard.VOLTAGE_INFO.FSB:
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)Mainboard.VOLTAGE_INFO.Vol1:
                    bool isDef = true;
                    sTemp = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    iTemp = (Int32)Convert.ToDouble(sTemp);
                    if (vt.Vol1.IndexOf(iTemp) > -1)
                        maxIndex = vt.Vol1.IndexOf(iTemp);
                    else
                        maxIndex = 0;
                    isDef = false;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTAGE_INFO.Vol2:
                    isDef = true;
                    // For Vol2, the threshold 121000 is itself in the table, at index 61.
                    iTemp = (Int32)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(iTemp) > -1)
                        maxIndex = vt.Vol2.IndexOf(iTemp);
                    else
                        maxIndex = 0;
                    isDef = false;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTAGE_INFO.Vol3:
                    isDef = true;
                    iTemp = (Int32)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(iTemp) > -1)
                        maxIndex = vt.Vol3.IndexOf(iTemp);
                    else
                        maxIndex = 0;
                    isDef = false;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTAGE_INFO.Vol4:
                    isDef = true;
                    iTemp = (Int32)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(iTemp) > -1)
                        maxIndex = vt.Vol4.IndexOf(iTemp);
                    else
                        maxIndex = 0;
                    isDef = false;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTAGE_INFO.Vol5:
                    isDef = true;
                    iTemp = (Int32)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(iTemp) > -1)
                        maxIndex = vt.Vol5.IndexOf(iTemp);
                    else
                        maxIndex = 0;
                    isDef = false;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTAGE_INFO.Vol6:
                    isDef = true;
                    iTemp = (Int32)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(iTemp) > -1)
                        maxIndex = vt.Vol6.IndexOf(iTemp);
                    else
                        maxIndex = 0;
                    isDef = false;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTAGE_INFO.RefVol:
                    isDef = true;
                    iTemp = (Int32)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(iTemp) > -1)
                        maxIndex = vt.DDRRef.IndexOf(iTemp);
                    else
                        maxIndex = 0;
                    isDef = false;
                    minIndex = 0;
                    break;
                // RefVol2 and RefVol3 share one case, and both compare the RefVol2 limit of 81000
                // against vt.DDRRef2. That list's contents depend on the Vol6 setting at the time
                // it was built.
                case (int)Mainboard.VOLTAGE_INFO.RefVol2:
                case (int)Mainboard.VOLTAGE_INFO.RefVol3:
                    isDef = true;
                    iTemp = (Int32)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(iTemp) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(iTemp);
                    else
                        maxIndex = 0;
                    isDef = false;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTAGE_INFO.RefVol4:
                    isDef = true;
                    iTemp = (Int32)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(iTemp) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(iTemp);
                    else
                        maxIndex = 0;
                    isDef = false;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTAGE_INFO.RefVol5:
                    isDef = true;
                    iTemp = (Int32)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(iTemp) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(iTemp);
                    else
                        maxIndex = 0;
                    isDef = false;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTAGE_INFO.RefVol6:
                    isDef = true;
                    iTemp = (Int32)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(iTemp) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(iTemp);
                    else
                        maxIndex = 0;
                    isDef = false;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTAGE_INFO.RefVol7:
                    isDef = true;
                    iTemp = (Int32)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(iTemp) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(iTemp);
                    else
                        maxIndex = 0;
                    isDef = false;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTAGE_INFO.RefVol8:
                    isDef = true;
                    iTemp = (Int32)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    if (vt.DDRRef8.IndexOf(iTemp) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(iTemp);
                    else
                        maxIndex = 0;
                    isDef = false;
                    minIndex = 0;
                    break;
                // When the ranked value is not found, the offset cases fall back to the last index
                // rather than 0, leaving the whole list open. VolOffset1 and VolOffset2 share
                // vt.VolOffset1 and its 5000 limit, which is index 50.
                case (int)Mainboard.VOLTAGE_INFO.VolOffset1:
                case (int)Mainboard.VOLTAGE_INFO.VolOffset2:
                    isDef = true;
                    iTemp = (Int32)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(iTemp) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(iTemp);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    isDef = false;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTAGE_INFO.VolOffset3:
                    isDef = true;
                    // The 10000 limit is index 100 in vt.VolOffset3.
                    iTemp = (Int32)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(iTemp) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(iTemp);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    isDef = false;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTAGE_INFO.VolOffset4:
                case (int)Mainboard.VOLTAGE_INFO.VolOffset5:
                case (int)Mainboard.VOLTAGE_INFO.VolOffset6:
                    isDef = true;
                    // VolOffset4, 5 and 6 share vt.VolOffset4 and the 20000 limit, which is index
                    // 200.
                    iTemp = (Int32)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(iTemp) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(iTemp);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    isDef = false;
                    minIndex = 0;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Fills vt.Vol1 with -1 at index 0, then 60000 to 152000 in steps of 500: 185 values after
        /// the -1, so 186 entries. The -1 first entry is what makes getVolDefault pick index 0 for
        /// Vol1.
        /// </summary>
        void buildVolTable1()
        {
            long lVol1 = 60000, lVol1_max = 152000, lVal = 0;
            int iIdx = 0;
            vt.Vol1.Add(-1);
            do
            {
                // The loop stops only on exact equality with 152000. It reaches that value because
                // 152000 - 60000 is a multiple of 500; a maximum off that grid would never end the
                // loop.
                lVal = lVol1 + (500 * iIdx);
                vt.Vol1.Add(lVal);
                iIdx++;
            }
            while (lVal != lVol1_max);
        }

        /// <summary>
        /// Builds parallel lists for Vol2: index k of vt.Vol2ToSMBVal is the register code, and
        /// index k of vt.Vol2 is its value. Codes 45 down to 1 give 60000 to 104000, and codes 0x80
        /// to 0xDF give 105000 to 200000. That makes 141 entries in steps of 1000.
        /// </summary>
        void buildVolTable2()
        {
            int i;
            for (i = 45; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                // The interpolation reduces to 60000 + (45 - i) * 1000: (i - 45) * 44000 / -44
                // divides exactly in integer arithmetic, and Math.Abs removes the sign. i = 45
                // gives 60000 and i = 1 gives 104000.
                vt.Vol2.Add(60000 + Math.Abs((i - 45) * (44000 - 0) / (1 - 45)));
            }

            // The second run is 105000 + (i - 128) * 1000, so 0x80 gives 105000 and 0xDF (223)
            // gives 200000.
            for (i = (int)(0x80); i <= (int)(0xdf); i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(105000 + Math.Abs((i - 128) * (200000 - 105000) / (223 - 128)));
            }
        }

        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000 at indices 0 to 34. Codes 0 to 105 give 95000
        /// to 200000 at indices 35 to 140. Both runs step by 1000.
        /// </summary>
        void buildVolTable3()
        {
            int i;
            for (i = 163; i >= 0x81; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                // (i - 163) * 34000 / -34 is exactly (163 - i) * 1000, so i = 129 gives 94000.
                vt.Vol3.Add(60000 + Math.Abs((i - 163) * (34000 - 0) / (129 - 163)));
            }

            for (i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs((i - 0) * (200000 - 95000) / (105 - 0)));
            }
        }

        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000 at indices 0 to 39. Codes 0 to 100 give 100000
        /// to 200000 at indices 40 to 140.
        /// </summary>
        void buildVolTable4()
        {
            int i;
            for (i = 168; i >= 0x81; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs((i - 168) * (39000 - 0) / (129 - 168)));
            }

            for (i = 0x00; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs((i - 0) * (200000 - 100000) / (100 - 0)));
            }
        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000 at indices 0 to 59. Codes 0 to 30 give 120000
        /// to 150000 at indices 60 to 90. Both runs step by 1000.
        /// </summary>
        void buildVolTable5()
        {
            int i;
            for (i = 188; i >= 0x81; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs((i - 188) * (59000 - 0) / (129 - 188)));
            }

            for (i = 0; i <= 30; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs((i - 0) * (150000 - 120000) / (30 - 0)));
            }
        }

        /// <summary>
        /// Same lower run as buildVolTable5, then codes 0 to 100 give 120000 to 220000 at indices
        /// 60 to 160. setVol's Vol6 stepping moves through these indices at most five at a time.
        /// </summary>
        void buildVolTable6()
        {
            int i;
            for (i = 188; i >= 0x81; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs((i - 188) * (59000 - 0) / (129 - 188)));
            }

            for (i = 0x00; i <= 100; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs((i - 0) * (220000 - 120000) / (100 - 0)));
            }
        }

        // 0 mv to 990 mv
        void buildVolOffsetTable1()
        {
            int i;
            for (i = 0x00; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                // The value is the code times 100, so index, code and value stay in step: index 50
                // is code 50 and value 5000.
                vt.VolOffset1.Add(i * 100);
            }
        }

        // 0 mv to 990 mv
        void buildVolOffsetTable2()
        {
            int i;
            for (i = 0x00; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }

        // 0 mv to 990 mv
        void buildVolOffsetTable3()
        {
            int i;
            for (i = 0x00; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }

        /// <summary>
        /// Same 991 entries as the other offset builders, 0 to 99000 in steps of 100.
        /// getWarningLevel's 20000 limit falls at index 200.
        /// </summary>
        void buildVolOffsetTable4()
        {
            int i;
            for (i = 0x00; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100);
            }
        }

        /// <summary>
        /// Same layout as buildVolOffsetTable4, filling the VolOffset5 lists.
        /// </summary>
        void buildVolOffsetTable5()
        {
            int i;
            for (i = 0x00; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100);
            }
        }

        /// <summary>
        /// Same layout as buildVolOffsetTable4, filling the VolOffset6 lists.
        /// </summary>
        void buildVolOffsetTable6()
        {
            int i;
            for (i = 0x00; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }

        /// <summary>
        /// Fills the table for one SYSTEMINFOR id. The CPU object builds the ratio tables only
        /// while they are empty, and FSB is rebuilt on every call. Each voltage table is built only
        /// when SystemInfor returns a label for its id, so items left unlabelled keep empty lists.
        /// Ids with no case do nothing.
        /// </summary>
        void buildTable(Int32 Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_RATIO:
                    // The Count == 0 check leaves an already filled ratio list as it is.
                    // BuildGPURatioTable receives the list by ref.
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.RING:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPU:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier,true);
                    break;
                case (int)SYSTEMINFOR.FSB:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                // Given SystemInfor's labels, C_VOL6 and REFVOL7 are always built here, while
                // C_VOL1 and REFVOL5 are built only when sMB contains "Z3".
                case (int)SYSTEMINFOR.C_VOL1:
                    if (SystemInfor((int)SYSTEMINFOR.C_VOL1, 0) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.C_VOL2:
                    if (SystemInfor((int)SYSTEMINFOR.C_VOL2, 0) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.C_VOL3:
                    if (SystemInfor((int)SYSTEMINFOR.C_VOL3, 0) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.C_VOL4:
                    if (SystemInfor((int)SYSTEMINFOR.C_VOL4, 0) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.C_VOL5:
                    if (SystemInfor((int)SYSTEMINFOR.C_VOL5, 0) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.C_VOL6:
                    if (SystemInfor((int)SYSTEMINFOR.C_VOL6, 0) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.REFVOL1:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL1, 0) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.REFVOL2:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL2, 0) != "")
                        buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.REFVOL3:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL3, 0) != "")
                        buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.REFVOL4:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL4, 0) != "")
                        buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL5, 0) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.REFVOL6:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL6, 0) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.REFVOL7:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL7, 0) != "")
                        buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.REFVOL8:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL8, 0) != "")
                        buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.REFVOL9:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL9, 0) != "")
                        buildRefVolTable9();
                    break;
                case (int)SYSTEMINFOR.REFVOL10:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL10, 0) != "")
                        buildRefVolTable10();
                    break;
                case (int)SYSTEMINFOR.C_VOLOFFSET1:
                    if (SystemInfor((int)SYSTEMINFOR.C_VOLOFFSET1, 0) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.C_VOLOFFSET2:
                    if (SystemInfor((int)SYSTEMINFOR.C_VOLOFFSET2, 0) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.C_VOLOFFSET3:
                    if (SystemInfor((int)SYSTEMINFOR.C_VOLOFFSET3, 0) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.C_VOLOFFSET4:
                    if (SystemInfor((int)SYSTEMINFOR.C_VOLOFFSET4, 0) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.C_VOLOFFSET5:
                    if (SystemInfor((int)SYSTEMINFOR.C_VOLOFFSET5, 0) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.C_VOLOFFSET6:
                    if (SystemInfor((int)SYSTEMINFOR.C_VOLOFFSET6, 0) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    // 100RPM ~ 5000RPM everytime plus 100RPM
                    string str;
                    // Appends 50 entries to csFanThreshold, with index k holding (k + 1) * 100
                    // followed by " rpm".
                    for (int i = 1; i <= 50; i++)
                    {
                        str = (i * 100) + " rpm";
                        csFanThreshold.Add(str);
                    }
                    break;
                // C_FAN and C_FAN_STEP share this case. Each call appends four entries in
                // descending order to csFanCtl, so the list grows by four for every id that
                // reaches here.
                case (int)SYSTEMINFOR.C_FAN:
                case (int)SYSTEMINFOR.C_FAN_STEP:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000 at indices 0 to 125. Codes 0 to 127 give
        /// 250000 to 377000 at indices 126 to 253. Both runs step by 1000.
        /// </summary>
        void buildRefVolTable()
        {
            int i;
            for (i = 254; i >= 0x81; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                // (i - 254) * 125000 / -125 reduces exactly to (254 - i) * 1000.
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * (125000 - 0) / (129 - 254)));
            }

            for (i = 0; i <= 0x7f; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs((i - 0) * (377000 - 250000) / (127 - 0)));
            }
        }

        /// <summary>
        /// Derives the RefVol2 table from the current Vol6 setting. Half the Vol6 value splits a
        /// lower run, with codes counting down from n2ce to 1, from an upper run with codes
        /// counting up from 0x80. Both runs step by 500. The lists are cleared first, so calling it
        /// again after a Vol6 change rebuilds them rather than appending.
        /// </summary>
        void buildRefVolTable2()
        {
            int iCPUVal = 0;
            // getVol with bHWAction true reads the Vol6 register and returns its vt.Vol6 position
            // through iCPUVal; the float result is discarded. The code is looked up in
            // vt.Vol6ToSMBVal, so the position is -1 while that list is empty.
            getVol((int)Mainboard.VOLTAGE_INFO.Vol6, ref iCPUVal, true);
            // A negative position falls back to 60000. Example: Vol6 at 120000 gives lCPUMax
            // 60000, start2 59500 and start4 60000.
            long lCPUMax = iCPUVal >= 0 ? vt.Vol6[iCPUVal] / 2 : 60000;
            long start1 = 1, start2 = lCPUMax - 500, start3 = 0x80, start4 = lCPUMax, i;
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // n2ce is the number of 500 steps from 12000 up to start2, plus one. In the example
            // that is (59500 - 12000) / 500 + 1 = 96, so the lower run has codes 96 down to 1.
            int n2ce = (int)((start2 - 12000) / (long)500) + 1;
            for (i = n2ce; i >= start1; i--)
            {
                // Codes above 0x7F are clamped to 0x7F. The value 12000 + (n2ce - i) * 500 runs
                // from 12000 at code 96 to 59500 at code 1 in the example. The long result is cast
                // to int before Math.Abs.
                vt.DDRRef2ToSMBVal.Add((int)i > 0x7f ? 0x7F : (int)i);
                vt.DDRRef2.Add(12000 + Math.Abs((int)((i - n2ce) * (start2 - 12000) / (start1 - n2ce))));
            }

            // n4b9 is the last upper code: 0x80 plus the number of 500 steps from start4 to
            // 123500. With start4 at 60000 that is 127 + 128 = 255.
            int n4b9 = (int)((123500 - start4) / 500) + (int)start3;
            for (i = start3; i <= n4b9; i++)
            {
                // Codes above 0xFE are clamped, so with n4b9 = 255 the last two entries both carry
                // 0xFE, and IndexOf(0xFE) finds the first of them. Values run from start4 at code
                // 0x80 up to exactly 123500 at n4b9.
                vt.DDRRef2ToSMBVal.Add((int)i > 0xFE ? 0xFE : (int)i);
                vt.DDRRef2.Add(start4 + Math.Abs((int)((i - start3) * (123500 - start4) / (n4b9 - start3))));
            }
        }

        /// <summary>
        /// Fills the separate DDRRef3 lists. Codes 96 down to 1 give 12000 to 59500, and codes 0x80
        /// to 255 give 60000 to 123500, both in steps of 500.
        /// </summary>
        void buildRefVolTable3()
        {
            int i;
            for (i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * (47500 - 0) / (1 - 96)));
            }

            for (i = 0x80; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 0x80) * (123500 - 60000) / (255 - 128)));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable4, in the DDRRef4 lists: codes 168 to 129 give 60000 to
        /// 99000, and codes 0 to 100 give 100000 to 200000.
        /// </summary>
        void buildRefVolTable4()
        {
            int i;
            for (i = 168; i >= 0x81; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs((i - 168) * (39000 - 0) / (129 - 168)));
            }

            for (i = 0x00; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs((i - 0) * (200000 - 100000) / (100 - 0)));
            }
        }

        /// <summary>
        /// Same -1 first entry, then 60000 to 152000 in steps of 500, as buildVolTable1: 186
        /// entries. The loop again needs the maximum to land exactly on the 500 grid.
        /// </summary>
        void buildRefVolTable5()
        {
            long lVol5 = 60000, lVol5_max = 152000, lVal = 0;
            int iIdx = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                lVal = lVol5 + (500 * iIdx);
                vt.DDRRef5.Add(lVal);
                iIdx++;
            }
            while (lVal != lVol5_max);
        }

        /// <summary>
        /// Same layout as buildVolTable4, in the DDRRef6 lists. Code 0 is index 40 (100000), the
        /// RefVol6 default.
        /// </summary>
        void buildRefVolTable6()
        {
            int i;
            for (i = 168; i >= 0x81; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs((i - 168) * (39000 - 0) / (129 - 168)));
            }

            for (i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs((i - 0) * (200000 - 100000) / (100 - 0)));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable2, in the DDRRef7 lists. Code 0x80 is index 45 (105000);
        /// getVolDefault uses it for RefVol7, and getVol substitutes it for a read of 0.
        /// </summary>
        void buildRefVolTable7()
        {
            int i;
            for (i = 45; i >= 1; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + Math.Abs((i - 45) * (44000 - 0) / (1 - 45)));
            }

            for (i = (int)(0x80); i <= (int)(0xdf); i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(105000 + Math.Abs((i - 128) * (200000 - 105000) / (223 - 128)));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable4, in the DDRRef8 lists.
        /// </summary>
        void buildRefVolTable8()
        {
            int i;
            for (i = 168; i >= 0x81; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs((i - 168) * (39000 - 0) / (129 - 168)));
            }

            for (i = 0x00; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + Math.Abs((i - 0) * (200000 - 100000) / (100 - 0)));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable3, in the DDRRef9 lists; code 0 is index 35 (95000).
        /// </summary>
        void buildRefVolTable9()
        {
            int i;
            for (i = 163; i >= 0x81; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + Math.Abs((i - 163) * (34000 - 0) / (129 - 163)));
            }

            for (i = 0; i <= 105; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(95000 + Math.Abs((i - 0) * (200000 - 95000) / (105 - 0)));
            }
        }

        /// <summary>
        /// Codes 138 down to 129 give 320000 to 329000 at indices 0 to 9. Codes 0 to 80 give 330000
        /// to 410000 at indices 10 to 90. Both runs step by 1000.
        /// </summary>
        void buildRefVolTable10()
        {
            int i;
            for (i = 138; i >= 0x81; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(320000 + Math.Abs((i - 138) * (329000 - 320000) / (129 - 138)));
            }

            for (i = 0x00; i <= 80; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(330000 + Math.Abs((i - 0) * (410000 - 330000) / (80 - 0)));
            }
        }

        /// <summary>
        /// Applies list position pos for one item. Register-backed items write the code at pos in
        /// their ToSMBVal list through ByteWrite. Vol1, RefVol5, Ring and the offsets pass the
        /// table value to setter helpers instead. Apart from the GPIO call in the RefVol to RefVol3
        /// cases, each write is skipped when SystemInfor has no label for the item. pos must be a
        /// valid index into the item's list, or the indexer throws.
        /// </summary>
        public override void setVol(Int32 Vol, Int32 pos)
        {
            switch (Vol)
            {
                case (int)VOLTAGE_INFO.Ring:
                    // The ratio at pos in vt.RingRatio is passed on; no INI value is written for
                    // Ring.
                    if (SystemInfor((int)SYSTEMINFOR.RING, 0) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)VOLTAGE_INFO.Vol1:
                    // The same Vol1 value goes to setVol1 and setRingVol. CPU=on is then stored,
                    // so later getVol calls use getVCoreOffset instead of the BIOS option.
                    if (SystemInfor((int)SYSTEMINFOR.C_VOL1, 0) != "")
                    {
                        setVol1((int)vt.Vol1[pos]);
                        setRingVol((int)vt.Vol1[pos]);
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case (int)VOLTAGE_INFO.Vol2:
                    // Applies the same 0-to-0x80 substitution that getVol makes on read, so reads
                    // and writes agree on the code.
                    if (SystemInfor((int)SYSTEMINFOR.C_VOL2, 0) != "")
                        Class_MSISMBService.ByteWrite((uint)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (byte)(vt.Vol2ToSMBVal[pos] == 0 ? 0x80 : vt.Vol2ToSMBVal[pos]));
                    break;
                case (int)VOLTAGE_INFO.Vol3:
                    // Vol3 to Vol5 write with 0x80 turned into 0, the reverse of Vol2; this
                    // matches their getVol reads.
                    if (SystemInfor((int)SYSTEMINFOR.C_VOL3, 0) != "")
                        Class_MSISMBService.ByteWrite((uint)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (byte)(vt.Vol3ToSMBVal[pos] == 0x80 ? 0 : vt.Vol3ToSMBVal[pos]));
                    break;
                case (int)VOLTAGE_INFO.Vol4:
                    if (SystemInfor((int)SYSTEMINFOR.C_VOL4, 0) != "")
                        Class_MSISMBService.ByteWrite((uint)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (byte)(vt.Vol4ToSMBVal[pos] == 0x80 ? 0 : vt.Vol4ToSMBVal[pos]));
                    break;
                case (int)VOLTAGE_INFO.Vol5:
                    if (SystemInfor((int)SYSTEMINFOR.C_VOL5, 0) != "")
                        Class_MSISMBService.ByteWrite((uint)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (byte)(vt.Vol5ToSMBVal[pos] == 0x80 ? 0 : vt.Vol5ToSMBVal[pos]));
                    break;
                case (int)VOLTAGE_INFO.Vol6:
                    // Vol6 moves towards the target in steps of at most five table positions from
                    // the current one, writing each intermediate code, instead of jumping straight
                    // to pos.
                    if (SystemInfor((int)SYSTEMINFOR.C_VOL6, 0) != "")
                    {
                        int iCPUVal = 0;
                        getVol((int)Mainboard.VOLTAGE_INFO.Vol6, ref iCPUVal, true);
                        // A register value missing from the table gives no start point, so pos is
                        // written directly.
                        if (iCPUVal < 0)
                            iCPUVal = pos;
                        // Upward example: current index 60 and pos 72 write indices 65, 70 and 72.
                        // When pos equals the current index, a single write of pos ends the loop.
                        if (pos >= iCPUVal)
                            while (true)
                            {
                                iCPUVal = pos > (iCPUVal + 5) ? (iCPUVal + 5) : pos;
                                Class_MSISMBService.ByteWrite((uint)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (byte)(vt.Vol6ToSMBVal[iCPUVal] == 0x80 ? 0 : vt.Vol6ToSMBVal[iCPUVal]));
                                if (pos == iCPUVal) break;
                            }
                        else
                        {
                            while (true)
                            {
                                // Downward example: current index 72 and pos 60 write 67, 62 and
                                // 60. Each intermediate index lies between the current index and
                                // pos, so it stays within the list.
                                iCPUVal = pos < (iCPUVal - 5) ? (iCPUVal - 5) : pos;
                                Class_MSISMBService.ByteWrite((uint)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (byte)(vt.Vol6ToSMBVal[iCPUVal] == 0x80 ? 0 : vt.Vol6ToSMBVal[iCPUVal]));
                                if (pos == iCPUVal) break;
                            }
                        }
                    }
                    break;
                case (int)VOLTAGE_INFO.RefVol:
                    // The GPIO output is set before the label check, so this call is made even
                    // when the REFVOL1 write that follows is skipped. RefVol2 and RefVol3 do the
                    // same.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01,0x03,0x00,-1,-1,-1);
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL1, 0) != "")
                        Class_MSISMBService.ByteWrite((uint)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (byte)(vt.DDRRefToSMBVal[pos] == 0x80 ? 0 : vt.DDRRefToSMBVal[pos]));
                    break;
                case (int)VOLTAGE_INFO.RefVol2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL2, 0) != "")
                        Class_MSISMBService.ByteWrite((uint)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (byte)(vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]));
                    break;
                case (int)VOLTAGE_INFO.RefVol3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL3, 0) != "")
                        Class_MSISMBService.ByteWrite((uint)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (byte)(vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]));
                    break;
                case (int)VOLTAGE_INFO.RefVol4:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL4, 0) != "")
                        Class_MSISMBService.ByteWrite((uint)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (byte)(vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef4ToSMBVal[pos]));
                    break;
                case (int)VOLTAGE_INFO.RefVol5:
                    // RefVol5 goes through setGTVol with the table value and stores GPU=on.
                    // getVol's RefVol5 case then uses getGTOffset instead of the BIOS option.
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL5, 0) != "")
                    {
                        setGTVol((int)vt.DDRRef5[pos]);
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;
                case (int)VOLTAGE_INFO.RefVol6:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL6, 0) != "")
                        Class_MSISMBService.ByteWrite((uint)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (byte)(vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef6ToSMBVal[pos]));
                    break;
                case (int)VOLTAGE_INFO.RefVol7:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL7, 0) != "")
                        Class_MSISMBService.ByteWrite((uint)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (byte)(vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef7ToSMBVal[pos]));
                    break;
                case (int)VOLTAGE_INFO.RefVol8:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL8, 0) != "")
                        Class_MSISMBService.ByteWrite((uint)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, (byte)(vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef8ToSMBVal[pos]));
                    break;
                case (int)VOLTAGE_INFO.RefVol9:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL9, 0) != "")
                        Class_MSISMBService.ByteWrite((uint)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, (byte)(vt.DDRRef9ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef9ToSMBVal[pos]));
                    break;
                case (int)VOLTAGE_INFO.RefVol10:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL10, 0) != "")
                        Class_MSISMBService.ByteWrite((uint)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, (byte)(vt.DDRRef10ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef10ToSMBVal[pos]));
                    break;
                // Offsets send the value at pos (pos * 100 for these tables) to setVolOffset. The
                // first arguments match those getVol passes to getVolOffset: 0, 2, 1, 3, 4, 5 for
                // VolOffset1 to 6.
                case (int)VOLTAGE_INFO.VolOffset1:
                    if (SystemInfor((int)SYSTEMINFOR.C_VOLOFFSET1, 0) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)VOLTAGE_INFO.VolOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.C_VOLOFFSET2, 0) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)VOLTAGE_INFO.VolOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.C_VOLOFFSET3, 0) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)VOLTAGE_INFO.VolOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.C_VOLOFFSET4, 0) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)VOLTAGE_INFO.VolOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.C_VOLOFFSET5, 0) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)VOLTAGE_INFO.VolOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.C_VOLOFFSET6, 0) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Returns a label or flag string per id. An empty string means the item is absent here,
        /// and buildTable, getVol and setVol all skip ids that return one. Ids with no case also
        /// give the empty string.
        /// </summary>
        public override String SystemInfor(Int32 info, Int32 index = 0)
        {
            String sResult = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_OEM:
                    sResult = "Intel";
                    break;
                case (int)SYSTEMINFOR.MB_OEM:
                    sResult = sMB;
                    break;
                case (int)SYSTEMINFOR.RAM_OEM:
                    sResult = "Intel";
                    break;
                case (int)SYSTEMINFOR.DRAM_OEM:
                    sResult = sMB;
                    break;
                case (int)SYSTEMINFOR.MB_MODEL:
                    sResult = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.MB_MODEL_SUPERIO:
                    sResult = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.RING:
                    // Ring is offered only while CPU.LockMailBox() returns false.
                    sResult = CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.CPU:
                    sResult = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.IGP:
                    sResult = "1";
                    break;
                case (int)SYSTEMINFOR.IGP_RATIO:
                    sResult = "1";
                    break;
                case (int)SYSTEMINFOR.FSB:
                    // Several items depend on the board string: FSB, C_VOL1, REFVOL5 and
                    // MB_PWMMODE are non-empty only when sMB contains "Z3".
                    sResult = (sMB.Contains("Z3") ? "Base Clock (MHz)" : "");
                    break;
                case (int)SYSTEMINFOR.FAN_MODE:
                    sResult = "1";
                    break;
                case (int)SYSTEMINFOR.FAN_SMART_MODE:
                    sResult = "1";
                    break;
                case (int)SYSTEMINFOR.C_VOL1:
                    sResult = (sMB.Contains("Z3") ? "CPU Core voltage" : "");
                    break;
                case (int)SYSTEMINFOR.C_VOL2:
                    break;
                case (int)SYSTEMINFOR.C_VOL3:
                    break;
                case (int)SYSTEMINFOR.C_VOL4:
                    break;
                case (int)SYSTEMINFOR.C_VOL5:
                    break;
                case (int)SYSTEMINFOR.C_VOL6:
                    // C_VOL6 and REFVOL7 are labelled unconditionally, so their tables are always
                    // built and their reads and writes always run.
                    sResult = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.DDRVREF1:
                    sResult = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.REFVOL1:
                    break;
                case (int)SYSTEMINFOR.REFVOL2:
                    break;
                case (int)SYSTEMINFOR.REFVOL3:
                    break;
                case (int)SYSTEMINFOR.REFVOL4:
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    sResult = (sMB.Contains("Z3") ? "GT voltage" : "");
                    break;
                case (int)SYSTEMINFOR.REFVOL6:
                    break;
                case (int)SYSTEMINFOR.REFVOL7:
                    sResult = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.REFVOL8:
                    break;
                case (int)SYSTEMINFOR.REFVOL9:
                    break;
                case (int)SYSTEMINFOR.REFVOL10:
                    break;
                case (int)SYSTEMINFOR.C_VOLOFFSET1:
                    break;
                case (int)SYSTEMINFOR.C_VOLOFFSET2:
                    break;
                case (int)SYSTEMINFOR.C_VOLOFFSET3:
                    break;
                case (int)SYSTEMINFOR.C_VOLOFFSET4:
                    break;
                case (int)SYSTEMINFOR.C_VOLOFFSET5:
                    break;
                case (int)SYSTEMINFOR.C_VOLOFFSET6:
                    break;
                case (int)SYSTEMINFOR.HW_MONITOR1:
                    break;
                case (int)SYSTEMINFOR.HW_MONITOR2:
                    break;
                case (int)SYSTEMINFOR.HW_MONITOR3:
                    break;
                case (int)SYSTEMINFOR.HW_MONITOR4:
                    break;
                case (int)SYSTEMINFOR.HW_MONITOR5:
                    break;
                case (int)SYSTEMINFOR.HW_MONITOR6:
                    break;
                case (int)SYSTEMINFOR.HW_MONITOR7:
                    break;
                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    break;
                case (int)SYSTEMINFOR.C_FAN:
                    sResult = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.C_FAN_STEP:
                    break;
                case (int)SYSTEMINFOR.SYS_FAN:
                    sResult = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2:
                    sResult = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_STEP:
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2_STEP:
                    break;
                case (int)SYSTEMINFOR.WaterCooler_FAN:
                    break;
                case (int)SYSTEMINFOR.HARDWARE_MONITOR:
                    break;
                case (int)SYSTEMINFOR.MB_RETRIEVE_POWERON_ANTIBLACKSCREEN:
                    sResult = "1";
                    break;
                case (int)SYSTEMINFOR.MB_PWMMODE:
                    sResult = (sMB.Contains("Z3") ? "1" : "");
                    break;
                case (int)SYSTEMINFOR.CPU_OC:
                    sResult = "";
                    break;
                case (int)SYSTEMINFOR.CPU_CORE:
                    sResult = "CPU";
                    break;
                case (int)SYSTEMINFOR.CPU_SOCKET:
                    sResult = "CPU socket";
                    break;
                case (int)SYSTEMINFOR.SYSTEM:
                    sResult = "System";
                    break;
                case (int)SYSTEMINFOR.DRAM_MOSFET:
                    sResult = "MOS";
                    break;
                case (int)SYSTEMINFOR.REALTEK_OEM:
                    sResult = "Realtek";
                    break;
                case (int)SYSTEMINFOR.RGB_LED:
                    break;
                case (int)SYSTEMINFOR.ARGB_LED:
                    sResult = "Realtek";
                    break;
                case (int)SYSTEMINFOR.HEADER:
                    sResult = "1";
                    break;
                case (int)SYSTEMINFOR.A_XMP:
                    // A_XMP is "1" when the top bit of the get_NewBios byte is set; shifting a
                    // byte right by 7 leaves only that bit.
                    if (Convert.ToByte(Class_PELRAVELCommService.get_NewBios()) >> 7 == 1)
                        sResult = "1";
                    else
                        sResult = "";
                    break;
                case (int)SYSTEMINFOR.HAVE_XMP:
                    // HAVE_XMP tests bit 6 of the get_NewFlag byte: the 0x40 mask isolates it and
                    // the shift by 6 moves it to bit 0.
                    if ((Convert.ToByte(Class_PELRAVELCommService.get_NewFlag()) & 0x40) >> 6 == 1)
                        sResult = "1";
                    else
                        sResult = "";
                    break;
            }
            return sResult;
        }

        /// <summary>
        /// Returns the display label for an id, mostly from WPF application resources through
        /// FindResource. Ring, C_VOL1 and REFVOL5 carry the same LockMailBox and board-string
        /// conditions as in SystemInfor. FindResource throws ResourceReferenceKeyNotFoundException
        /// for a missing key, and Application.Current must be set. Ids with no case return the
        /// empty string.
        /// </summary>
        public override String OC_HW_Item(Int32 info)
        {
            String sResult = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.RING:
                    sResult = this.CPU.LockMailBox() ? "" : (String)(System.Windows.Application.Current.FindResource("m_Ringratio"));
                    break;
                case (int)SYSTEMINFOR.C_VOL1:
                    sResult = (sMB.Contains("Z3") ? (String)System.Windows.Application.Current.FindResource("m_CPUCore_V") : "");
                    break;
                case (int)SYSTEMINFOR.C_VOL2:
                    break;
                case (int)SYSTEMINFOR.C_VOL3:
                    break;
                case (int)SYSTEMINFOR.C_VOL4:
                    break;
                case (int)SYSTEMINFOR.C_VOL5:
                    break;
                case (int)SYSTEMINFOR.C_VOL6:
                    sResult = (String)System.Windows.Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.DDRVREF1:
                    sResult = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.REFVOL1:
                    break;
                case (int)SYSTEMINFOR.REFVOL2:
                    break;
                case (int)SYSTEMINFOR.REFVOL3:
                    break;
                case (int)SYSTEMINFOR.REFVOL4:
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    sResult = (sMB.Contains("Z3") ? (String)System.Windows.Application.Current.FindResource("m_GT_V") : "");
                    break;
                case (int)SYSTEMINFOR.REFVOL6:
                    break;
                case (int)SYSTEMINFOR.REFVOL7:
                    sResult = (String)System.Windows.Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.REFVOL8:
                    break;
                case (int)SYSTEMINFOR.REFVOL9:
                    break;
                case (int)SYSTEMINFOR.REFVOL10:
                    break;
                case (int)SYSTEMINFOR.HW_MONITOR1:
                    break;
                case (int)SYSTEMINFOR.HW_MONITOR2:
                    sResult = (String)System.Windows.Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.HW_MONITOR3:
                    break;
                case (int)SYSTEMINFOR.HW_MONITOR4:
                    break;
                case (int)SYSTEMINFOR.HW_MONITOR5:
                    sResult = (String)System.Windows.Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.HW_MONITOR6:
                    break;
                case (int)SYSTEMINFOR.HW_MONITOR7:
                    break;
                case (int)SYSTEMINFOR.C_FAN:
                    sResult = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.C_FAN_STEP:
                    break;
                case (int)SYSTEMINFOR.SYS_FAN:
                    sResult = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2:
                    sResult = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_STEP:
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2_STEP:
                    break;
                case (int)SYSTEMINFOR.WaterCooler_FAN:
                    break;
                case (int)SYSTEMINFOR.HARDWARE_MONITOR:
                    break;
                case (int)SYSTEMINFOR.C_VOLOFFSET1:
                    break;
                case (int)SYSTEMINFOR.C_VOLOFFSET2:
                    break;
                case (int)SYSTEMINFOR.C_VOLOFFSET3:
                    break;
                case (int)SYSTEMINFOR.C_VOLOFFSET4:
                    break;
                case (int)SYSTEMINFOR.C_VOLOFFSET5:
                    break;
                case (int)SYSTEMINFOR.C_VOLOFFSET6:
                    break;
                case (int)SYSTEMINFOR.SYSTEM:
                    sResult = (String)(System.Windows.Application.Current.FindResource("m_SYS"));
                    break;
                case (int)SYSTEMINFOR.FSB:
                    break;
                case (int)SYSTEMINFOR.CPU:
                    break;
                case (int)SYSTEMINFOR.FAN_MODE:
                    break;
                case (int)SYSTEMINFOR.FAN_SMART_MODE:
                    break;
                case (int)SYSTEMINFOR.MB_RETRIEVE_POWERON_ANTIBLACKSCREEN:
                    break;
                case (int)SYSTEMINFOR.MB_PWMMODE:
                    break;
                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    break;
                case (int)SYSTEMINFOR.CPU_OC:
                    break;
                case (int)SYSTEMINFOR.CPU_SOCKET:
                    sResult = "CPU socket";
                    break;
                case (int)SYSTEMINFOR.CPU_CORE:
                    sResult = "CPU core";
                    break;
                case (int)SYSTEMINFOR.DRAM_MOSFET:
                    sResult = "MOS";
                    break;
            }
            return sResult;
        }
        /// <summary>
        /// Item ids for getVol, getVolDefault and setVol, which switch on this nested enum because
        /// it hides any inherited enum of the same name. Members count up from 12900000, so Vol1 is
        /// 12900001, VolOffset6 is 12900022 and GPURatio is 12900031. Inserting a member shifts
        /// every later value.
        /// </summary>
        public enum VOLTAGE_INFO
        {
            Ring = 12900000,
            Vol1,
            Vol2,
            Vol3,
            Vol4,
            Vol5,
            Vol6,
            RefVol,
            RefVol2,
            RefVol3,
            RefVol4,
            RefVol5,
            RefVol6,
            RefVol7,
            RefVol8,
            RefVol9,
            RefVol10,
            VolOffset1,
            VolOffset2,
            VolOffset3,
            VolOffset4,
            VolOffset5,
            VolOffset6,
            HW_Monitor1,
            HW_Monitor2,
            HW_Monitor3,
            HW_Monitor4,
            HW_Monitor5,
            HW_Monitor6,
            HW_Monitor7,
            CPURatio,
            GPURatio
        }
    }
}
