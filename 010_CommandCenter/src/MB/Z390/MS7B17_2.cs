/*
 * Translates between the table positions a user picks and the register codes or values that this
 * board's voltage controllers take. The constructor opens the INI file and passes indices 0–31 to
 * buildTable. Given a TAB_OC_VOL value, buildTable fills vt with paired lists: a value list where
 * 100000 means 1.0, and a code list with matching positions. getVol reads hardware and returns a
 * scaled value plus its position. setVol writes the code or value found at a position.
 * getVolDefault, IsWarningLevel and getWarningLevel give positions or limit checks on the same
 * lists. When SystemInfor returns an empty string, building, reading and writing are all switched
 * off for that item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Threading.Tasks;

namespace CommandCenter.MB.Z390
{   
    /// <summary>
    /// Board-specific Mainboard subclass. Every public override here switches on a TAB_OC_VOL or
    /// SYSTEMINFOR value. For a value it has no case for, each falls through to a neutral result:
    /// 0, -1, false, an empty string, no write, or ref values left as the caller passed them.
    /// </summary>
    class MS7B17_2 : MB.Mainboard
    {
        /// <summary>
        /// Bus addresses for the voltage controllers. Each _SLV other than VOL1 and REFVOL5 goes to
        /// ByteRead/ByteWrite together with the _PORT of the same number. VOL1 and REFVOL5 go to
        /// up9506 by slave alone. Members may share a value, because C# enums allow duplicates and
        /// the code only casts them to int.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN   = 0xD2, 
            VOL1_SLV    = 0x8A,
            VOL1_PORT   = 0xFF,
            /// <summary>
            /// VOL2, VOL3 and REFVOL8 share slave 0x20 and differ only by port, so it is the
            /// slave/port pair, not the slave alone, that picks the register.
            /// </summary>
            VOL2_SLV    = 0x20,
            VOL2_PORT   = 1,
            VOL3_SLV    = 0x20,
            VOL3_PORT   = 2,
            VOL4_SLV    = 0x2A,
            VOL4_PORT   = 2,
            VOL5_SLV    = 0x26,
            VOL5_PORT   = 3,
            VOL6_SLV    = 0x26,
            VOL6_PORT   = 1,
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 3,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 1,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 2,
            REFVOL4_SLV = 0x2A,
            REFVOL4_PORT = 1,
            REFVOL5_SLV = 0x8A,
            REFVOL5_PORT = 0xFF,
            /// <summary>
            /// REFVOL6 and REFVOL9 hold the same slave and the same port, so the NBSUS_DRAMREF and
            /// NBNS cases read and write the same register, each through its own table.
            /// </summary>
            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 3,
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 2,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 3,
            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 3,
            /// <summary>
            /// REFVOL10 has the same slave and port as VOL6, so the CAPB case addresses the same
            /// register as the DRAM case.
            /// </summary>
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 1,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }

        /// <summary>
        /// Warning limits in the same units as the vt value lists, where 100000 becomes 1.0 after
        /// getVol's scaling. The FSB pair is the exception: it is compared with vt.FSB entries
        /// directly. IsWarningLevel tests a value at or above an _Upper, and getWarningLevel turns
        /// an _Upper into a table position.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
        {
            /// <summary>
            /// IsWarningLevel flags FSB entries strictly above 103 or below 97, so 97 and 103
            /// themselves do not warn. getWarningLevel uses the positions of these two numbers as
            /// the FSB range.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,
            /// <summary>
            /// buildVolTable1's list is -1 followed by 60000 upward in steps of 500. In it, 136000
            /// sits at index 1 + (136000 - 60000) / 500 = 153, so CPU core positions 153 and above
            /// warn.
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
            Vol6_Upper = 146000,
            Vol6_Lower = 0,
            /// <summary>
            /// The REG_DRAMREF list's second run starts at index 126 with 250000. 281000 is 31
            /// steps on, at index 157.
            /// </summary>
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
            /// <summary>
            /// Offset lists hold index × 100, so 5000 is index 50, 10000 is index 100 and 20000 is
            /// index 200.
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
            VolOffset6_Lower = 0
        }

        /// <summary>
        /// Sets up the lookup tables, the INI reader, the up9506 helper and the fan and sensor
        /// defaults. up9506 is assigned only after the table pass has finished.
        /// </summary>
        public MS7B17_2() ///Z390
        {
            // Logs each index cast to SYSTEMINFOR before building, so the log shows which entry
            // each parallel call handled.
            System.Action<int> delReadINI = new System.Action<int>(
                delegate(int i)
                {
                    Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", (SYSTEMINFOR)i), false);
                    buildTable(i);
                });
            // The path is strWindir with a relative path appended and no separator added, so
            // strWindir must end with a backslash. getVol later reads the ring ratio key through
            // read_INI.
            read_INI = new CommandCenter.Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            // Parallel.For may run the 32 buildTable calls concurrently and in any order. It
            // returns only after all of them finish, so the constructor never continues mid-build.
            System.Threading.Tasks.Parallel.For(0, 32, delReadINI);
            // getVol and setVol use up9506 for CPU core and GT voltage; those two go through it,
            // not through single-byte SMBus reads and writes.
            up9506 = new UPI.uP9506(Class_MSISMBService);
            #region Initial_Sensor_Control
            // Stores the temperature source choices as ENUM_TMS ids in inherited fields.
            nSystemp3 = (int)ENUM_TMS.Sys;
            nSystemp4 = (int)ENUM_TMS.TS1;

            // Each fan gets an ENUM_FAN id, a bank and a speed number, and two default numbers.
            // Fans 1, 2 and 4 are set here; fan 3 is not touched.
            nSysFan1 = (int)ENUM_FAN.System;
            nSysFan1_Bank = 0xA;
            nSysFan1_Speed = 0x17;
            nDefaultSysFan_1 = 45;
            nDefaultSysFanSpeed_1 = 68;

            nSysFan2 = (int)ENUM_FAN.System2;
            nSysFan2_Bank = 0x3;
            nSysFan2_Speed = 0x11;
            nDefaultSysFan_2 = 18;
            nDefaultSysFanSpeed_2 = 65;

            nSysFan4 = (int)ENUM_FAN.System4;
            nSysFan4_Bank = 0x8;
            nSysFan4_Speed = 0x13;
            nDefaultSysFan_4 = 27;
            nDefaultSysFanSpeed_4 = 66;

            #endregion
        }

        /// <summary>
        /// Returns a value scaled by 1/100000 and reports its table position in pos1. With
        /// bHWAction true and the item labelled by SystemInfor, a case reads hardware, finds the
        /// reading's position in vt, and caches the value in an m_ field. Most cases cache the
        /// matching table entry, while offsets and sensor readings are cached raw. Otherwise the
        /// case only returns the cached field. setVol and buildRefVolTable2 call this with
        /// bHWAction true to get the live position.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float result = 0.0f;
            byte ReadSMBusValue_tmp = 0;
            List<string> bootup_OSD_info = new List<string>();
            string sBios = "";
            bool bGetVal = false;

            // pos1 is reset first. Cases that skip the hardware read, and items with no case,
            // therefore report position 0 rather than the caller's value. A failed lookup later
            // sets it to -1.
            pos1 = 0;
            switch (Vol)
            {
                case (int)TAB_OC_VOL.RING_RATIO:
                    // SystemInfor returns empty here while CPU.LockMailBox() is true. A locked
                    // mailbox therefore skips the lookup, and the method returns 0.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RING_RATIO) != string.Empty)
                    {
                        // A Ring value in the VOL section of the INI file takes precedence over
                        // the BIOS. Only a blank or missing value falls back to the BIOS data.
                        sBios = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(sBios))
                        {
                            // GetBIOS sets bGetVal to say whether "Ring Ratio" was found. If it
                            // was not found, or its text fails to parse in the try below, result
                            // becomes -1 before the IndexOf lookup. Only the BIOS path is wrapped
                            // in try: a non-numeric INI value makes Convert.ToInt16 throw.
                            sBios = Class_MSIBIOSDataService.GetBIOS(ref bootup_OSD_info, "Ring Ratio", ref bGetVal);
                            if (bGetVal)
                            {
                                try
                                { result = (float)Class_LogMessage.StringToInt(sBios); }
                                catch (Exception)
                                { result = -1; }
                            }
                            else
                                result = -1;
                        }
                        else
                            result = (float)Convert.ToInt16(sBios);
                        pos1 = vt.RingRatio.IndexOf(result);    //從INI取回電壓值找出相對位置
                    }
                    // The ring case returns its position, not the ratio. result is replaced by
                    // pos1 and then divided by readScale below, so position 12 comes back as
                    // 0.00012. The caller gets the position itself through pos1.
                    result = pos1;
                    break;
                case (int)TAB_OC_VOL.CPUCORE_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUCORE_VOLTAGE) != string.Empty)
                    {
                        // m_Vol1 briefly holds the controller's raw reading; the lines below
                        // replace it with a table entry.
                        m_Vol1 = up9506.getVCoreVoltage((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV);
                        // Picks the vt.Vol1 entry that GetVoltageDiscount gives the lowest key
                        // against the reading, and takes its index. OrderBy is stable, so the
                        // earliest entry wins a tie. First() throws on an empty list, so
                        // buildVolTable1 must have run.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        // Replaces the raw reading with that table entry, so the cached and
                        // returned value is one the CPU core list contains.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    // Without a hardware read, this returns the last cached m_Vol1 while pos1
                    // stays 0.
                    result = m_Vol1;
                    break;
                case (int)TAB_OC_VOL.CPUAUX_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUAUX_VOLTAGE) != string.Empty)
                    {
                        // Reads one register byte at slave 0x20, port 1. Convert.ToByte throws if
                        // ByteRead's result does not fit in a byte.
                        ReadSMBusValue_tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        // A read of 0 is treated as code 128, the first code of the upper run in
                        // vt.Vol2ToSMBVal (index 45, value 105000). That code list has no 0 entry.
                        if (ReadSMBusValue_tmp == 0)
                            ReadSMBusValue_tmp = 128;
                        // A code missing from the list gives pos1 = -1 and leaves m_Vol2
                        // unchanged. The method then returns the previous cached voltage with
                        // position -1.
                        pos1 = vt.Vol2ToSMBVal.IndexOf(ReadSMBusValue_tmp);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    result = m_Vol2;
                    break;
                case (int)TAB_OC_VOL.CPUIO_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUIO_VOLTAGE) != string.Empty)
                    {
                        ReadSMBusValue_tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // Here the upper run starts at code 0 (index 35, value 95000) and the list
                        // has no 128. A read of 128 is therefore folded onto 0, the reverse of the
                        // CPUAUX case.
                        if (ReadSMBusValue_tmp == 128)
                            ReadSMBusValue_tmp = 0;
                        // Vol3ToSMBVal and Vol3 share positions, so the code's position is also
                        // the position of its voltage.
                        pos1 = vt.Vol3ToSMBVal.IndexOf(ReadSMBusValue_tmp);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                            m_Vol3 = vt.Vol3[pos1];
                    }

                    result = m_Vol3;
                    break;
                case (int)TAB_OC_VOL.PLLOC_VOLTAGE:
                    // SystemInfor gives PLLOC_VOLTAGE no label, so this block and its table stay
                    // idle. The PLL OC label is served under MCH_VOLTAGE instead.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PLLOC_VOLTAGE) != string.Empty)
                    {
                        ReadSMBusValue_tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (ReadSMBusValue_tmp == 128)
                            ReadSMBusValue_tmp = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(ReadSMBusValue_tmp);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count)
                            m_Vol4 = vt.Vol4[pos1];
                    }

                    result = m_Vol4;
                    break;
                case (int)TAB_OC_VOL.MCH_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MCH_VOLTAGE) != string.Empty)
                    {
                        // MCH reads slave 0x26, port 3. In buildVolTable5's list, code 0 is index
                        // 60, value 120000, and a read of 128 is taken as 0.
                        ReadSMBusValue_tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (ReadSMBusValue_tmp == 128)
                            ReadSMBusValue_tmp = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(ReadSMBusValue_tmp);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count)
                            m_Vol5 = vt.Vol5[pos1];
                    }

                    result = m_Vol5;
                    break;
                case (int)TAB_OC_VOL.DRAM_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE) != string.Empty)
                    {
                        ReadSMBusValue_tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        // DRAM uses a 128-based upper run. A read of 0 is taken as code 128: index
                        // 60, value 120000, which comes back as 1.2.
                        if (ReadSMBusValue_tmp == 0)
                            ReadSMBusValue_tmp = 128;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(ReadSMBusValue_tmp);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count)
                            m_Vol6 = vt.Vol6[pos1];
                    }

                    result = m_Vol6;
                    break;
                case (int)TAB_OC_VOL.REG_DRAMREF_VOLTAGE:
                    // SystemInfor returns empty for REG_DRAMREF_VOLTAGE, so with the current
                    // SystemInfor this block does not run. If it did, code 0 would be index 126,
                    // value 250000.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REG_DRAMREF_VOLTAGE) != string.Empty)
                    {
                        ReadSMBusValue_tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (ReadSMBusValue_tmp == 128)
                            ReadSMBusValue_tmp = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(ReadSMBusValue_tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    result = m_RefVol1;
                    break;
                case (int)TAB_OC_VOL.NBCH_DRAMREF_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.NBCH_DRAMREF_VOLTAGE) != string.Empty)
                    {
                        ReadSMBusValue_tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (ReadSMBusValue_tmp == 0)
                            ReadSMBusValue_tmp = 128;
                        // The DDRRef2 lists depend on the DRAM reading taken when
                        // buildRefVolTable2 ran. The same code can therefore map to a different
                        // value after those lists are rebuilt.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(ReadSMBusValue_tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count)
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    result = m_RefVol2;
                    break;
                case (int)TAB_OC_VOL.SA_DRAMREF_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SA_DRAMREF_VOLTAGE) != string.Empty)
                    {
                        ReadSMBusValue_tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (ReadSMBusValue_tmp == 0)
                            ReadSMBusValue_tmp = 128;
                        // SA reads its own slave and port, but looks the code up in the DDRRef2
                        // lists that NBCH uses.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(ReadSMBusValue_tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count)
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    result = m_RefVol3;
                    break;
                case (int)TAB_OC_VOL.CPU_DRAMREF_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_DRAMREF_VOLTAGE) != string.Empty)
                    {
                        ReadSMBusValue_tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (ReadSMBusValue_tmp == 128)
                            ReadSMBusValue_tmp = 0;
                        // Uses buildRefVolTable4's list, where code 0 is index 40, value 100000.
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(ReadSMBusValue_tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count)
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    result = m_RefVol4;
                    break;
                case (int)TAB_OC_VOL.GT_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GT_VOLTAGE) != string.Empty)
                    {
                        // GT voltage comes from up9506 like the core voltage. It is snapped the
                        // same way onto vt.DDRRef5, whose first entry is -1.
                        m_RefVol5 = up9506.getGPUVoltage((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV);
                        // As with Vol1, First() needs vt.DDRRef5 to have been filled by
                        // buildRefVolTable5.
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    result = m_RefVol5;
                    break;
                case (int)TAB_OC_VOL.NBSUS_DRAMREF_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.NBSUS_DRAMREF_VOLTAGE) != string.Empty)
                    {
                        ReadSMBusValue_tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (ReadSMBusValue_tmp == 128)
                            ReadSMBusValue_tmp = 0;
                        // NBSUS uses the same slave and port as NBNS below. Its own list maps code
                        // 0 to index 40, value 100000.
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(ReadSMBusValue_tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count)
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    result = m_RefVol6;
                    break;
                case (int)TAB_OC_VOL.PCH_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH_VOLTAGE) != string.Empty)
                    {
                        // PCH reads slave 0x26 at port 2. Its 128-based list has the same shape as
                        // Vol2, so a read of 0 maps to index 45, value 105000.
                        ReadSMBusValue_tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (ReadSMBusValue_tmp == 0)
                            ReadSMBusValue_tmp = 128;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(ReadSMBusValue_tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count)
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    result = m_RefVol7;
                    break;

                case (int)TAB_OC_VOL.STPLL_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.STPLL_VOLTAGE) != string.Empty)
                    {
                        // Reads slave 0x20, port 3. In buildRefVolTable8's list, code 0 is index
                        // 45, value 105000.
                        ReadSMBusValue_tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (ReadSMBusValue_tmp == 128)
                            ReadSMBusValue_tmp = 0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(ReadSMBusValue_tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count)
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    result = m_RefVol8;
                    break;

                case (int)TAB_OC_VOL.NBNS_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.NBNS_VOLTAGE) != string.Empty)
                    {
                        // This reads the same register as NBSUS_DRAMREF, but looks the code up in
                        // DDRRef9, where code 0 is index 35, value 95000.
                        ReadSMBusValue_tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                        if (ReadSMBusValue_tmp == 128)
                            ReadSMBusValue_tmp = 0;
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(ReadSMBusValue_tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count)
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    result = m_RefVol9;
                    break;
                case (int)TAB_OC_VOL.CAPB_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CAPB_VOLTAGE) != string.Empty)
                    {
                        // Reads the same register as DRAM, but looks the code up in DDRRef10,
                        // where code 0 is index 10, value 330000.
                        ReadSMBusValue_tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        if (ReadSMBusValue_tmp == 128)
                            ReadSMBusValue_tmp = 0;
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(ReadSMBusValue_tmp);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count)
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    result = m_RefVol10;
                    break;
                case (int)TAB_OC_VOL.AUXVOLOFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.AUXVOLOFFSET) != string.Empty)
                    {
                        // getVolOffset takes a channel number that does not follow the case order:
                        // AUX 0, DRAM 1, MCH 2, CPUIO 3, CPUSA 4, REFANDOL 5. setVolOffset uses
                        // the same numbering.
                        m_VolOffset1 = getVolOffset(0);
                        // The raw offset is cached without snapping. Its position is found only on
                        // an exact match with index × 100, so 2500 gives 25 and 2550 gives -1.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    result = m_VolOffset1;
                    break;
                case (int)TAB_OC_VOL.MCHVOLOFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MCHVOLOFFSET) != string.Empty)
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    result = m_VolOffset2;
                    break;
                case (int)TAB_OC_VOL.DRAMVOLOFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAMVOLOFFSET) != string.Empty)
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    result = m_VolOffset3;
                    break;

                case (int)TAB_OC_VOL.CPUIOOFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUIOOFFSET) != string.Empty)
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    result = m_VolOffset4;
                    break;

                case (int)TAB_OC_VOL.CPUSAOFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUSAOFFSET) != string.Empty)
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    result = m_VolOffset5;
                    break;

                case (int)TAB_OC_VOL.REFANDOLOFFSET:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REFANDOLOFFSET) != string.Empty)
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    result = m_VolOffset6;
                    break;

                case (int)TAB_OC_VOL.CPUSVA_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUSVA_VOLTAGE) != string.Empty)
                    {
                        // A single read with no retry, unlike the sensor cases that follow. The
                        // result carries no position, so pos1 stays 0.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)ENUM_VOLT.CPU_SA);
                    }

                    result = m_HWVol1 * 100;
                    break;
                case (int)TAB_OC_VOL.CPUS_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUS_VOLTAGE) != string.Empty)
                    {
                        // Repeats the read until it is positive, at most seven times (i = 0
                        // through 6). If every read is 0 or negative, the last one is kept.
                        for (int i = 0; ; i++)  //為了取到對的值所以一直取
                        {
                            // The DRAM reading from hw_GetnVolt is doubled before caching, so
                            // m_HWVol2 holds twice what hw_GetnVolt returns.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)ENUM_VOLT.DRAM) * 2;
                            if (i > 5) { break; }
                            if (m_HWVol2 > 0) { break; }
                        }
                    }

                    // Multiplying by 100 and then dividing by readScale below divides the cached
                    // reading by 1000 overall: 1200 returns 1.2.
                    result = m_HWVol2 * 100;
                    break;
                case (int)TAB_OC_VOL.CPUIO_HW_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUIO_HW_VOLTAGE) != string.Empty)
                    {
                        for (int i = 0; ; i++) //為了取到對的值所以一直取
                        {
                            // Reads through hw_GetMCUVINTemp with MCU1. CPUIO2_HW below uses MCU2,
                            // the next enum value.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetMCUVINTemp((int)ENUM_MCU.MCU1);
                            if (i > 5) { break; }
                            if (m_HWVol3 > 0) { break; }
                        }
                    }
                    result = m_HWVol3 * 100;
                    break;
                case (int)TAB_OC_VOL.CPUIO2_HW_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUIO2_HW_VOLTAGE) != string.Empty)
                    {
                        for (int i = 0; ; i++) //為了取到對的值所以一直取
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetMCUVINTemp((int)ENUM_MCU.MCU2);
                            if (i > 5) { break; }
                            if (m_HWVol4 > 0) { break; }
                        }
                    }

                    result = m_HWVol4 * 100;
                    break;
                case (int)TAB_OC_VOL.REG_DRAMREF_HW_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REG_DRAMREF_HW_VOLTAGE) != string.Empty)
                    {
                        for (int i = 0; ; i++) //為了取到對的值所以一直取
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)ENUM_VOLT.DRAM_REF);
                            if (i > 5) { break; }
                            if (m_HWVol5 > 0) { break; }
                        }
                    }

                    result = m_HWVol5 * 100;
                    break;
                case (int)TAB_OC_VOL.SOC_HW_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SOC_HW_VOLTAGE) != string.Empty)
                    {
                        for (int i = 0; ; i++) //為了取到對的值所以一直取
                        {
                            // SOC_HW and PCH_HW both read ENUM_VOLT.PCH, into m_HWVol6 and
                            // m_HWVol7. SystemInfor returns empty for both, so with the current
                            // SystemInfor neither read runs.
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)ENUM_VOLT.PCH);
                            if (i > 5) { break; }
                            if (m_HWVol6 > 0) { break; }
                        }
                    }

                    result = m_HWVol6 * 100;
                    break;
                case (int)TAB_OC_VOL.PCH_HW_VOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.PCH_HW_VOLTAGE) != string.Empty)
                    {
                        for (int i = 0; ; i++) //為了取到對的值所以一直取
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt((int)ENUM_VOLT.PCH);
                            if (i > 5) { break; }
                            if (m_HWVol7 > 0) { break; }
                        }
                    }
                    result = m_HWVol7 * 100;
                    break;

            }
            // Every case ends here. Table values such as 120000 become 1.2f, and cases that stored
            // a position or a pre-multiplied reading are divided the same way.
            double readScale = 100000;
            result = (float)(result / readScale);

            return result;
        }
        /// <summary>
        /// Returns the position of the default setting for an item as a double. It returns -1 for
        /// items with no case, or when the default is missing from the list. The only reads it
        /// makes are readMemory for GPURATIO_ and the CPU service query for CPUMULTIPLIER. Apart
        /// from GPURATIO_, it makes no SystemInfor check, so it depends on the lists already being
        /// built.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double result = -1;

            switch (Vol)
            {
                case (int)TAB_OC_VOL.RING_RATIO:
                    {
                        // The ring ratio default is position 0.
                        result = 0;
                    }
                    break;
                case (int)TAB_OC_VOL.CPUMULTIPLIER:
                    {
                        int MaxRatio = 0;
                        int MinRatio = 0;
                        // The CPU's maximum non-turbo ratio becomes the default. The result is its
                        // position in vt.Multiplier, or -1 if absent.
                        Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref MaxRatio, ref MinRatio);
                        result = vt.Multiplier.IndexOf(MaxRatio); ;
                    }
                    break;
                case (int)TAB_OC_VOL.GPURATIO_:
                    {
                        // SystemInfor returns "1" for GPUMULTIPLIER, so this read always runs.
                        if (SystemInfor((int)SYSTEMINFOR.GPUMULTIPLIER) != string.Empty)
                        {
                            int Index1 = 0;
                            // Reads the value at the fixed address given to readMemory and
                            // truncates it to int. The result is its position in vt.GPURatio, or
                            // -1 if absent.
                            Index1 = (int)Class_PELRAVELCommService.readMemory(0xFED15998);
                            result = vt.GPURatio.IndexOf(Index1);
                        }
                    }
                    break;
                case (int)TAB_OC_VOL.CPUCORE_VOLTAGE:
                    {
                        long val_tmp = 120000;
                        // When vt.Vol1 starts with the -1 that buildVolTable1 adds, the default is
                        // that entry at index 0. The 120000 value is searched only when Vol1[0] is
                        // zero or more. Vol1[0] throws if the list is empty.
                        if (vt.Vol1[0] < 0)
                            val_tmp = -1;
                        result = vt.Vol1.IndexOf(val_tmp);
                    }
                    break;
                case (int)TAB_OC_VOL.CPUAUX_VOLTAGE:
                    // The default is code 128 at index 45 (105000). Code and value lists share
                    // positions, so the code's index is also the value's index.
                    result = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case (int)TAB_OC_VOL.CPUIO_VOLTAGE:
                    // Code 0 sits at index 35 (95000).
                    result = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)TAB_OC_VOL.PLLOC_VOLTAGE:
                    // Code 0 sits at index 40 (100000).
                    result = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)TAB_OC_VOL.MCH_VOLTAGE:
                    {
                        // The MCH default is found by value, not by code. It is 130000 (index 70)
                        // when bNewCPU is set, and 120000 (index 60) otherwise.
                        result = vt.Vol5.IndexOf(MOTHERBOARD_VARIABLE.bNewCPU ? 130000 : 120000);
                    }
                    break;
                case (int)TAB_OC_VOL.DRAM_VOLTAGE:
                    // Code 128 sits at index 60 (120000).
                    result = vt.Vol6ToSMBVal.IndexOf(128);
                    break;
                case (int)TAB_OC_VOL.REG_DRAMREF_VOLTAGE:
                    // Code 0 sits at index 126 (250000).
                    result = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)TAB_OC_VOL.NBCH_DRAMREF_VOLTAGE:
                case (int)TAB_OC_VOL.SA_DRAMREF_VOLTAGE:
                    // NBCH and SA share the DDRRef2 lists. Code 128 starts their second run, so
                    // the default is the half-DRAM midpoint; that is index 96 when DRAM read 1.2
                    // at build time.
                    result = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case (int)TAB_OC_VOL.CPU_DRAMREF_VOLTAGE:
                    // Code 0 sits at index 40 (100000).
                    result = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)TAB_OC_VOL.GT_VOLTAGE:
                    {
                        long val_tmp = 100000;
                        // Same rule as the core voltage: index 0 when the -1 entry leads the list,
                        // otherwise the position of 100000.
                        if (vt.DDRRef5[0] < 0)
                            val_tmp = -1;
                        result = vt.DDRRef5.IndexOf(val_tmp);
                    }
                    break;
                case (int)TAB_OC_VOL.NBSUS_DRAMREF_VOLTAGE:
                    // Code 0 sits at index 40 (100000).
                    result = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)TAB_OC_VOL.PCH_VOLTAGE:
                    // Code 128 sits at index 45 (105000).
                    result = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;
                case (int)TAB_OC_VOL.STPLL_VOLTAGE:
                    // Code 0 sits at index 45 (105000).
                    result = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case (int)TAB_OC_VOL.NBNS_VOLTAGE:
                    // Code 0 sits at index 35 (95000).
                    result = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case (int)TAB_OC_VOL.CAPB_VOLTAGE:
                    // Code 0 sits at index 10 (330000).
                    result = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
                case (int)TAB_OC_VOL.AUXVOLOFFSET:
                    // All six offset defaults search VolOffset2 for 0. That gives index 0 once
                    // buildVolOffsetTable2 has run, and -1 before then.
                    result = vt.VolOffset2.IndexOf(0);
                    break;

                case (int)TAB_OC_VOL.MCHVOLOFFSET:
                    result = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)TAB_OC_VOL.DRAMVOLOFFSET:
                    result = vt.VolOffset2.IndexOf(0);
                    break;

                case (int)TAB_OC_VOL.CPUIOOFFSET:
                    result = vt.VolOffset2.IndexOf(0);
                    break;

                case (int)TAB_OC_VOL.CPUSAOFFSET:
                    result = vt.VolOffset2.IndexOf(0);
                    break;
                case (int)TAB_OC_VOL.REFANDOLOFFSET:
                    result = vt.VolOffset2.IndexOf(0);
                    break;
            }

            return result;
        }
        /// <summary>
        /// Reports whether the entry at pos is at or above the item's upper limit; for FSB it
        /// checks for an entry outside 97–103. pos must be a valid index for the list checked, or
        /// the indexing throws. Items with no case return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool result = false;
            switch (Vtype)
            {
                case (int)TAB_OC_VOL.FSB100:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        result = true;
                    break;
                case (int)TAB_OC_VOL.CPUCORE_VOLTAGE:
                    // CPU core positions from 153 (136000) upward warn. Position 0 holds -1 and
                    // never warns.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        result = true;
                    break;
                case (int)TAB_OC_VOL.CPUAUX_VOLTAGE:
                    // 121000 is code 144 at index 61, so CPUAUX positions 61 and above warn.
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        result = true;
                    break;
                case (int)TAB_OC_VOL.CPUIO_VOLTAGE:
                    // 116000 is code 21 at index 56 in the Vol3 list.
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        result = true;
                    break;
                case (int)TAB_OC_VOL.PLLOC_VOLTAGE:
                    // 131000 is code 31 at index 71 in the Vol4 list.
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        result = true;
                    break;
                case (int)TAB_OC_VOL.MCH_VOLTAGE:
                    // 131000 is code 11 at index 71 in the Vol5 list.
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        result = true;
                    break;
                case (int)TAB_OC_VOL.DRAM_VOLTAGE:
                    // 146000 is code 154 at index 86 in the Vol6 list.
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        result = true;
                    break;
                case (int)TAB_OC_VOL.REG_DRAMREF_VOLTAGE:
                    // 281000 is code 31 at index 157 in the DDRRef list.
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        result = true;
                    break;
                case (int)TAB_OC_VOL.NBCH_DRAMREF_VOLTAGE:
                case (int)TAB_OC_VOL.SA_DRAMREF_VOLTAGE:
                    // With the DDRRef2 list built from a 1.2 DRAM reading, 81000 is 42 steps past
                    // index 96, at index 138.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        result = true;
                    break;
                case (int)TAB_OC_VOL.CPU_DRAMREF_VOLTAGE:
                    // 131000 is index 71 in the DDRRef4 list.
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        result = true;
                    break;
                case (int)TAB_OC_VOL.GT_VOLTAGE:
                    // 136000 is index 153 in the DDRRef5 list, as with Vol1.
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        result = true;
                    break;
                case (int)TAB_OC_VOL.NBSUS_DRAMREF_VOLTAGE:
                    // 131000 is index 71 in the DDRRef6 list.
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        result = true;
                    break;
                case (int)TAB_OC_VOL.PCH_VOLTAGE:
                    // 121000 is index 61 in the DDRRef7 list.
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        result = true;
                    break;
                case (int)TAB_OC_VOL.STPLL_VOLTAGE:
                    // 131000 is index 71 in the DDRRef8 list (105000 at index 45, plus 26 steps).
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        result = true;
                    break;
                case (int)TAB_OC_VOL.AUXVOLOFFSET:
                    // AUXVOLOFFSET is tested against VolOffset2 with the 5000 limit, so positions
                    // 50 and above warn. MCHVOLOFFSET uses the same list and limit.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        result = true;
                    break;
                case (int)TAB_OC_VOL.MCHVOLOFFSET:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        result = true;
                    break;
                case (int)TAB_OC_VOL.DRAMVOLOFFSET:
                    // Positions 100 and above warn.
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        result = true;
                    break;

                case (int)TAB_OC_VOL.CPUIOOFFSET:
                    // Positions 200 and above warn.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        result = true;
                    break;

                case (int)TAB_OC_VOL.CPUSAOFFSET:
                    // CPUSA and REFANDOL are both checked against VolOffset4 with the CPUIO limit,
                    // 20000 at position 200.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        result = true;
                    break;
                case (int)TAB_OC_VOL.REFANDOLOFFSET:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        result = true;
                    break;

            }
            return result;
        }
        /// <summary>
        /// Gives the position range of an item's scale. For voltages and offsets, minIndex is 0.
        /// maxIndex is the position of the entry that GetVoltageDiscount ranks first against the
        /// item's upper limit. Each voltage and offset case calls First() on its list, which throws
        /// if the list is empty. Items with no case leave both ref values as passed.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case (int)TAB_OC_VOL.FSB100:
                    // FSB uses exact matches: the positions of 97 and 103 if present, and the two
                    // ends of the list if not.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)TAB_OC_VOL.CPUCORE_VOLTAGE:
                    {
                        string sVal = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString(); int i = (int)Convert.ToDouble(sVal);
                        if (vt.Vol1.IndexOf(i) > -1)
                            maxIndex = vt.Vol1.IndexOf(i);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)TAB_OC_VOL.CPUAUX_VOLTAGE:
                    {
                        // minIndex is fixed at 0 in every voltage case, so the range always starts
                        // at the lowest table entry.
                        long i = vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();

                        if (vt.Vol2.IndexOf(i) > -1)
                            maxIndex = vt.Vol2.IndexOf(i);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)TAB_OC_VOL.CPUIO_VOLTAGE:
                    {
                        long i = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();

                        if (vt.Vol3.IndexOf(i) > -1)
                            maxIndex = vt.Vol3.IndexOf(i);
                        else
                            maxIndex = 0;
                        minIndex = 0;

                    }
                    break;
                case (int)TAB_OC_VOL.PLLOC_VOLTAGE:
                    {
                        long i = vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                        if (vt.Vol4.IndexOf(i) > -1)
                            maxIndex = vt.Vol4.IndexOf(i);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)TAB_OC_VOL.MCH_VOLTAGE:
                    {
                        long i = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                        if (vt.Vol5.IndexOf(i) > -1)
                            maxIndex = vt.Vol5.IndexOf(i);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)TAB_OC_VOL.DRAM_VOLTAGE:
                    {
                        long i = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                        if (vt.Vol6.IndexOf(i) > -1)
                            maxIndex = vt.Vol6.IndexOf(i);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)TAB_OC_VOL.REG_DRAMREF_VOLTAGE:
                    {
                        long i = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (vt.DDRRef.IndexOf(i) > -1)
                            maxIndex = vt.DDRRef.IndexOf(i);
                        else
                            maxIndex = 0;
                        minIndex = 0;

                    }
                    break;
                case (int)TAB_OC_VOL.NBCH_DRAMREF_VOLTAGE:
                case (int)TAB_OC_VOL.SA_DRAMREF_VOLTAGE:
                    {
                        long i = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                        if (vt.DDRRef2.IndexOf(i) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(i);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)TAB_OC_VOL.CPU_DRAMREF_VOLTAGE:
                    {
                        long i = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                        if (vt.DDRRef4.IndexOf(i) > -1)
                            maxIndex = vt.DDRRef4.IndexOf(i);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)TAB_OC_VOL.GT_VOLTAGE:
                    {
                        long i = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                        if (vt.DDRRef5.IndexOf(i) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(i);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)TAB_OC_VOL.NBSUS_DRAMREF_VOLTAGE:
                    {
                        long i = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                        if (vt.DDRRef6.IndexOf(i) > -1)
                            maxIndex = vt.DDRRef6.IndexOf(i);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)TAB_OC_VOL.PCH_VOLTAGE:
                    {
                        long i = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                        if (vt.DDRRef7.IndexOf(i) > -1)
                            maxIndex = vt.DDRRef7.IndexOf(i);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)TAB_OC_VOL.STPLL_VOLTAGE:
                    {
                        long i = vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                        if (vt.DDRRef8.IndexOf(i) > -1)
                            maxIndex = vt.DDRRef8.IndexOf(i);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case (int)TAB_OC_VOL.AUXVOLOFFSET:
                case (int)TAB_OC_VOL.MCHVOLOFFSET:
                    {
                        // AUX and MCH offsets both take their range from VolOffset1 with the 5000
                        // limit. In the offset cases, a failed IndexOf sets maxIndex to the last
                        // index instead of 0.
                        long i = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                        if (vt.VolOffset1.IndexOf(i) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(i);
                        else
                            maxIndex = vt.VolOffset1.Count - 1;
                        minIndex = 0;
                    }
                    break;
                case (int)TAB_OC_VOL.DRAMVOLOFFSET:
                    {
                        long i = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                        if (vt.VolOffset3.IndexOf(i) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(i);
                        else
                            maxIndex = vt.VolOffset3.Count - 1;
                        minIndex = 0;
                    }
                    break;

                case (int)TAB_OC_VOL.CPUIOOFFSET:
                    {
                        long i = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                        if (vt.VolOffset4.IndexOf(i) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(i);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;
                        minIndex = 0;
                    }
                    break;

                case (int)TAB_OC_VOL.CPUSAOFFSET:
                case (int)TAB_OC_VOL.REFANDOLOFFSET:
                    {
                        // CPUSA and REFANDOL share CPUIO's list and limit.
                        long i = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                        if (vt.VolOffset4.IndexOf(i) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(i);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;
                        minIndex = 0;
                    }
                    break;
            }

        }


        /// <summary>
        /// Fills vt.Vol1 with -1 and then 60000 to 152000 in steps of 500, 186 entries in all.
        /// There is no code list, because setVol sends CPU core voltage to up9506 by value.
        /// </summary>
        private void buildVolTable1()
        {
            long min = 60000;
            long max = 152000;
            long inc = 500;
            long value = 0;
            long i = 0;
            // -1 takes index 0. This shifts every real value up one position, and it is the entry
            // getVolDefault returns.
            vt.Vol1.Add(-1);
            // The loop stops only when value equals max exactly. max - min must therefore be a
            // multiple of inc, or it never ends.
            do
            {
                value = min + (inc * i);
                vt.Vol1.Add(value);
                i++;
            } while (value != max);
        }
        /// <summary>
        /// Builds parallel code and value lists: codes 45 down to 1 give 60000 to 104000, and codes
        /// 128 to 223 give 105000 to 200000. Steps are 1000, for 141 entries. The value at a
        /// position is the voltage for the code at that same position.
        /// </summary>
        private void buildVolTable2()
        {
            int nval = 45;
            for (; !(nval < 1); nval--)
            {
                vt.Vol2ToSMBVal.Add(nval);
                // Reduces to 60000 + (45 - nval) × 1000, so code 45 is 60000 and code 1 is 104000.
                // The division is exact because 44000 / 44 = 1000.
                vt.Vol2.Add(60000 + Math.Abs((nval - 45) * 44000 / -44));
            }
            nval = 128;
            for (; !(nval > 223); nval++)
            {
                // 105000 + (nval - 128) × 1000: code 128 is 105000 at index 45, and code 223 is
                // 200000.
                vt.Vol2ToSMBVal.Add(nval);
                vt.Vol2.Add(105000 + Math.Abs((nval - 128) * 95000 / 95));
            }
        }
        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000 (35 entries), then codes 0 to 105 give 95000
        /// to 200000 (106 entries), 1000 per step.
        /// </summary>
        private void buildVolTable3()
        {
            int nval = 163;

            for (; !(nval < 129); nval--)
            {
                vt.Vol3ToSMBVal.Add(nval);
                vt.Vol3.Add(60000 + Math.Abs((nval - 163) * 34000 / -34));
            }
            nval = 0;
            for (; !(nval > 105); nval++)
            {
                vt.Vol3ToSMBVal.Add(nval);
                vt.Vol3.Add(95000 + Math.Abs(nval * 105000 / 105));
            }
        }
        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000 (40 entries), then codes 0 to 100 give 100000
        /// to 200000.
        /// </summary>
        private void buildVolTable4()
        {
            int nval = 168;

            for (; !(nval < 129); nval--)
            {
                vt.Vol4ToSMBVal.Add(nval);
                vt.Vol4.Add(60000 + Math.Abs((nval - 168) * 39000 / -39));
            }
            nval = 0;
            for (; !(nval > 100); nval++)
            {
                vt.Vol4ToSMBVal.Add(nval);
                vt.Vol4.Add(100000 + Math.Abs(nval * 100000 / 100));
            }
        }
        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000 (60 entries), then codes 0 to 80 give 120000
        /// to 200000.
        /// </summary>
        private void buildVolTable5()
        {
            int nval = 188;
            for (; !(nval < 129); nval--)
            {
                vt.Vol5ToSMBVal.Add(nval);
                vt.Vol5.Add(60000 + Math.Abs((nval - 188) * 59000 / -59));
            }
            nval = 0;
            for (; !(nval > 80); nval++)
            {
                vt.Vol5ToSMBVal.Add(nval);
                vt.Vol5.Add(120000 + Math.Abs(nval * 80000 / 80));
            }
        }
        /// <summary>
        /// Codes 60 down to 1 give 60000 to 119000 (60 entries), then codes 128 to 228 give 120000
        /// to 220000. setVol's DRAM stepping moves along these positions.
        /// </summary>
        private void buildVolTable6()
        {
            int nval = 60;
            for (; !(nval < 1); nval--)
            {
                vt.Vol6ToSMBVal.Add(nval);
                vt.Vol6.Add(60000 + Math.Abs((nval - 60) * 59000 / -59));
            }
            nval = 128;
            for (; !(nval > 228); nval++)
            {
                vt.Vol6ToSMBVal.Add(nval);
                // Code 128 lands at index 60 with 120000. getVolDefault and buildRefVolTable2 both
                // depend on this position.
                vt.Vol6.Add(120000 + Math.Abs((nval - 128) * 100000 / 100));
            }
        }
        /// <summary>
        /// Codes 0 to 990 with values code × 100: 991 entries from 0 to 99000. Position and code
        /// are the same number, and the value is 100 times it. The six offset builders differ only
        /// in the lists they fill.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int nval = 0; nval <= 990; nval++)
            {
                vt.VolOffset1ToSMBVal.Add(nval);
                vt.VolOffset1.Add(nval * 100);
            }
        }
        private void buildVolOffsetTable2()
        {
            for (int nval = 0; nval <= 990; nval++)
            {
                vt.VolOffset2ToSMBVal.Add(nval);
                vt.VolOffset2.Add(nval * 100);
            }
        }
        private void buildVolOffsetTable3()
        {
            for (int nval = 0; nval <= 990; nval++)
            {
                vt.VolOffset3ToSMBVal.Add(nval);
                vt.VolOffset3.Add(nval * 100);
            }
        }
        private void buildVolOffsetTable4()
        {
            for (int nval = 0; nval <= 990; nval++)
            {
                vt.VolOffset4ToSMBVal.Add(nval);
                vt.VolOffset4.Add(nval * 100);
            }
        }
        private void buildVolOffsetTable5()
        {
            for (int nval = 0; nval <= 990; nval++)
            {
                vt.VolOffset5ToSMBVal.Add(nval);
                vt.VolOffset5.Add(nval * 100);
            }
        }
        private void buildVolOffsetTable6()
        {
            for (int nval = 0; nval <= 990; nval++)
            {
                vt.VolOffset6ToSMBVal.Add(nval);
                vt.VolOffset6.Add(nval * 100);
            }
        }
        /// <summary>
        /// Fills vt lists, or the fan label lists, for one TAB_OC_VOL item. Voltage tables are
        /// built only when SystemInfor labels the item. Apart from buildRefVolTable2, these
        /// builders append without clearing, so a second call for the same item doubles its lists.
        /// The ratio tables are protected by a Count check instead.
        /// </summary>
        private void buildTable(int Vol)
        {
            //建立特殊功能所需的Table
            switch (Vol)
            {
                case (int)TAB_OC_VOL.GPURATIO_:
                    if (vt.GPURatio.Count == 0) CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)TAB_OC_VOL.RING_RATIO:
                    if (vt.RingRatio.Count == 0) CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)TAB_OC_VOL.CPUMULTIPLIER:
                    // The ratio tables are built only while empty, so repeated calls keep one
                    // copy. BuildCPURatioTable also receives true as its second argument.
                    if (vt.Multiplier.Count == 0) CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)TAB_OC_VOL.FSB100:
                    // FSB has no Count check.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)TAB_OC_VOL.CPUCORE_VOLTAGE:
                    // Each voltage builder runs only when SystemInfor has a label for the matching
                    // SYSTEMINFOR item, the same check getVol and setVol use.
                    if (SystemInfor((int)SYSTEMINFOR.CPUCORE_VOLTAGE) != string.Empty)
                        buildVolTable1();
                    break;
                case (int)TAB_OC_VOL.CPUAUX_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.CPUAUX_VOLTAGE) != string.Empty)
                        buildVolTable2();
                    break;
                case (int)TAB_OC_VOL.CPUIO_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.CPUIO_VOLTAGE) != string.Empty)
                        buildVolTable3();
                    break;
                case (int)TAB_OC_VOL.PLLOC_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.PLLOC_VOLTAGE) != string.Empty)
                        buildVolTable4();
                    break;
                case (int)TAB_OC_VOL.MCH_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.MCH_VOLTAGE) != string.Empty)
                        buildVolTable5();
                    break;
                case (int)TAB_OC_VOL.DRAM_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE) != string.Empty)
                        buildVolTable6();
                    break;
                case (int)TAB_OC_VOL.REG_DRAMREF_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.REG_DRAMREF_VOLTAGE) != string.Empty)
                        buildRefVolTable();
                    break;
                case (int)TAB_OC_VOL.NBCH_DRAMREF_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.NBCH_DRAMREF_VOLTAGE) != string.Empty)
                        buildRefVolTable2();
                    break;
                case (int)TAB_OC_VOL.SA_DRAMREF_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.SA_DRAMREF_VOLTAGE) != string.Empty)
                        buildRefVolTable3();
                    break;
                case (int)TAB_OC_VOL.CPU_DRAMREF_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_DRAMREF_VOLTAGE) != string.Empty)
                        buildRefVolTable4();
                    break;
                case (int)TAB_OC_VOL.GT_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.GT_VOLTAGE) != string.Empty)
                        buildRefVolTable5();
                    break;
                case (int)TAB_OC_VOL.NBSUS_DRAMREF_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.NBSUS_DRAMREF_VOLTAGE) != string.Empty)
                        buildRefVolTable6();
                    break;
                case (int)TAB_OC_VOL.PCH_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_VOLTAGE) != string.Empty)
                        buildRefVolTable7();
                    break;
                case (int)TAB_OC_VOL.STPLL_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.STPLL_VOLTAGE) != string.Empty)
                        buildRefVolTable8();
                    break;
                case (int)TAB_OC_VOL.NBNS_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.NBNS_VOLTAGE) != string.Empty)
                        buildRefVolTable9();
                    break;
                case (int)TAB_OC_VOL.CAPB_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.CAPB_VOLTAGE) != string.Empty)
                        buildRefVolTable10();
                    break;
                case (int)TAB_OC_VOL.AUXVOLOFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.AUXVOLOFFSET) != string.Empty)
                        buildVolOffsetTable1();
                    break;
                case (int)TAB_OC_VOL.MCHVOLOFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.MCHVOLOFFSET) != string.Empty)
                        buildVolOffsetTable2();
                    break;
                case (int)TAB_OC_VOL.DRAMVOLOFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVOLOFFSET) != string.Empty)
                        buildVolOffsetTable3();
                    break;
                case (int)TAB_OC_VOL.CPUIOOFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPUIOOFFSET) != string.Empty)
                        buildVolOffsetTable4();
                    break;
                case (int)TAB_OC_VOL.CPUSAOFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPUSAOFFSET) != string.Empty)
                        buildVolOffsetTable5();
                    break;
                case (int)TAB_OC_VOL.REFANDOLOFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.REFANDOLOFFSET) != string.Empty)
                        buildVolOffsetTable6();
                    break;
                // Adds 50 labels, "100 rpm" to "5000 rpm", to csFanThreshold. Like the voltage
                // builders, a repeat call appends a second set.
                case (int)TAB_OC_VOL.RPM_THRESHOLD:
                    string sFanThrld;
                    for (int i = 1; i <= 50; i++)
                    {
                        sFanThrld = i * 100 + " rpm";
                        csFanThreshold.Add(sFanThrld);
                    }
                    break;
                // Both thermistor items add the same four duty labels, so building both puts eight
                // entries in csFanCtl.
                case (int)TAB_OC_VOL.HW_THERMISTOR1:
                case (int)TAB_OC_VOL.HW_THERMISTOR2:
                    {
                        string sFanType;

                        sFanType = "100";
                        csFanCtl.Add(sFanType);

                        sFanType = "75";
                        csFanCtl.Add(sFanType);

                        sFanType = "50";
                        csFanCtl.Add(sFanType);

                        sFanType = "25";
                        csFanCtl.Add(sFanType);
                    }
                    break;
                default:
                    break;
            }

        }
        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000 (126 entries), then codes 0 to 127 give
        /// 250000 to 377000, in 1000 steps.
        /// </summary>
        private void buildRefVolTable()
        {
            int nval = 254;
            for (; !(nval < 129); nval--)
            {
                vt.DDRRefToSMBVal.Add(nval);
                vt.DDRRef.Add(124000 + Math.Abs((nval - 254) * 125000 / -125));
            }
            nval = 0;
            for (; !(nval > 127); nval++)
            {
                vt.DDRRefToSMBVal.Add(nval);
                vt.DDRRef.Add(250000 + Math.Abs(nval * 127000 / 127));
            }
        }
        /// <summary>
        /// Builds the DDRRef2 lists around half of the current DRAM voltage, so the NBCH and SA
        /// scales depend on the DRAM setting at build time. The lists are cleared first, so calling
        /// this again replaces them rather than extending them.
        /// </summary>
        private void buildRefVolTable2()
        {
            int dram = 0;
            // Reads the live DRAM code through getVol with bHWAction true. This makes an SMBus
            // read and needs vt.Vol6 built first. dram receives the DRAM position, or -1 if the
            // code is not in the list.
            getVol((int)TAB_OC_VOL.DRAM_VOLTAGE, ref dram, true); //pos1 is tables of Vol6ToSMBVal/Vol6
            // Half the DRAM value is the midpoint; with no DRAM position, 60000 is assumed.
            // Example: DRAM code 128 is index 60, value 120000, so tmpVal is 60000.
            long tmpVal = dram >= 0 ? vt.Vol6[dram] / 2 : 60000;
            // The lower run ends 500 below the midpoint, at code 1. The upper run starts at the
            // midpoint, at code 0x80 (128).
            long ToSMBVal_start = 1, max_start = tmpVal - 500, ToSMBVal_medium = 0x80, max_medium = tmpVal;  //medium

            //建立工作表
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            //計算ToSMBVal_start至ToSMBVal_medium間的表格
            int max_val = (int)((max_start - 12000) / 500) + 1;
            // Lower run: with tmpVal 60000, max_val is (59500 - 12000) / 500 + 1 = 96. Codes 96
            // down to 1 then map to 12000 up to 59500, in steps of 500.
            for (int i = max_val; i >= ToSMBVal_start; i--)
            {
                // Codes above 127 are clamped to 127. This happens once the DRAM value reaches
                // 152000 and max_val exceeds 127; the clamped positions then share code 127.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                // A straight line from 12000 at i = max_val to max_start at i = 1, using integer
                // division. When max_start - 12000 is not a multiple of 500, the steps differ
                // slightly from 500.
                vt.DDRRef2.Add(12000 + Math.Abs((i - max_val) * (max_start - 12000) / (ToSMBVal_start - max_val)));
            }
            //計算ToSMBVal_medium至Max間的表格
            max_val = (int)((123500 - max_medium) / 500) + (int)ToSMBVal_medium;
            // Upper run: for tmpVal 60000, max_val = (123500 - 60000) / 500 + 128 = 255. Codes 128
            // to 255 then map to 60000 up to 123500, in steps of 500.
            for (int i = (int)ToSMBVal_medium; i <= max_val; i++)
            {
                // Codes above 254 are clamped. With max_val 255, the last two positions both hold
                // code 254, and IndexOf in getVol finds the first of them.
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                // Runs linearly from max_medium at code 128 to 123500 at max_val, again with
                // integer division.
                vt.DDRRef2.Add(max_medium + Math.Abs((i - ToSMBVal_medium) * (123500 - max_medium) / (max_val - ToSMBVal_medium)));
            }
        }
        /// <summary>
        /// Same shape as DDRRef2 built around a fixed 60000 midpoint. Codes 96 down to 1 give 12000
        /// to 59500, and codes 128 to 255 give 60000 to 123500, at 500 per step with no clamping.
        /// </summary>
        private void buildRefVolTable3()
        {
            int nval = 96;
            for (; !(nval < 1); nval--)
            {
                vt.DDRRef3ToSMBVal.Add(nval);
                vt.DDRRef3.Add(12000 + Math.Abs((nval - 96) * 47500 / -95));
            }
            nval = 128;
            for (; !(nval > 255); nval++)
            {
                vt.DDRRef3ToSMBVal.Add(nval);
                vt.DDRRef3.Add(60000 + Math.Abs((nval - 128) * 63500 / 127));
            }
        }
        /// <summary>
        /// Same codes and values as buildVolTable4.
        /// </summary>
        private void buildRefVolTable4()
        {
            int nval = 168;
            for (; !(nval < 129); nval--)
            {
                vt.DDRRef4ToSMBVal.Add(nval);
                vt.DDRRef4.Add(60000 + Math.Abs((nval - 168) * 39000 / -39));
            }
            nval = 0;
            for (; !(nval > 100); nval++)
            {
                vt.DDRRef4ToSMBVal.Add(nval);
                vt.DDRRef4.Add(100000 + Math.Abs(nval * 100000 / 100));
            }
        }
        /// <summary>
        /// -1, then 60000 to 172000 in steps of 500: 226 entries. As in buildVolTable1, the loop
        /// needs max - min to be a multiple of inc.
        /// </summary>
        private void buildRefVolTable5()
        {
            long min = 60000;
            long max = 172000;
            long inc = 500;
            long value = 0;
            long i = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                value = min + (inc * i);
                vt.DDRRef5.Add(value);
                i++;
            } while (value != max);
        }
        /// <summary>
        /// Same codes as buildRefVolTable4. Its upper run is written as 100000 + nval × 1000, which
        /// gives the same values.
        /// </summary>
        private void buildRefVolTable6()
        {
            int nval = 168;
            for (; !(nval < 129); nval--)
            {
                vt.DDRRef6ToSMBVal.Add(nval);
                vt.DDRRef6.Add(60000 + Math.Abs((nval - 168) * 39000 / -39));
            }
            nval = 0;
            for (; !(nval > 100); nval++)
            {
                vt.DDRRef6ToSMBVal.Add(nval);
                vt.DDRRef6.Add(100000 + nval * 1000);
            }
        }
        /// <summary>
        /// Same codes and values as buildVolTable2, so PCH's default is code 128 at index 45.
        /// </summary>
        private void buildRefVolTable7()
        {
            int nval = 45;
            for (; !(nval < 1); nval--)
            {
                vt.DDRRef7ToSMBVal.Add(nval);
                vt.DDRRef7.Add(60000 + Math.Abs((nval - 45) * 44000 / -44));
            }
            nval = 128;
            for (; !(nval > 223); nval++)
            {
                vt.DDRRef7ToSMBVal.Add(nval);
                vt.DDRRef7.Add(105000 + Math.Abs((nval - 128) * 95000 / 95));
            }
        }
        /// <summary>
        /// Codes 173 down to 129 give 60000 to 104000 (45 entries), then codes 0 to 95 give 105000
        /// to 200000.
        /// </summary>
        private void buildRefVolTable8()
        {
            int nval = 173;
            for (; !(nval < 129); nval--)
            {
                vt.DDRRef8ToSMBVal.Add(nval);
                vt.DDRRef8.Add(60000 + Math.Abs((nval - 173) * 44000 / -44));
            }
            nval = 0;
            for (; !(nval > 95); nval++)
            {
                vt.DDRRef8ToSMBVal.Add(nval);
                vt.DDRRef8.Add(105000 + Math.Abs(nval * 95000 / 95));
            }
        }
        /// <summary>
        /// Same codes and values as buildVolTable3.
        /// </summary>
        private void buildRefVolTable9()
        {
            int nval = 163;
            for (; !(nval < 129); nval--)
            {
                vt.DDRRef9ToSMBVal.Add(nval);
                vt.DDRRef9.Add(60000 + Math.Abs((nval - 163) * 34000 / -34));
            }
            nval = 0;
            for (; !(nval > 105); nval++)
            {
                vt.DDRRef9ToSMBVal.Add(nval);
                vt.DDRRef9.Add(95000 + Math.Abs(nval * 105000 / 105));
            }
        }
        /// <summary>
        /// Codes 138 down to 129 give 320000 to 329000 (10 entries), then codes 0 to 80 give 330000
        /// to 410000.
        /// </summary>
        private void buildRefVolTable10()
        {
            int nval = 138;
            for (; !(nval < 129); nval--)
            {
                vt.DDRRef10ToSMBVal.Add(nval);
                // (nval - 138) is never positive and the divisor is -9, so the term is
                // non-negative without Math.Abs. Code 130 gives 320000 + (-8 × 9000) / -9 =
                // 328000.
                vt.DDRRef10.Add(320000 + (nval - 138) * 9000 / -9);
            }
            nval = 0;
            for (; !(nval > 80); nval++)
            {
                vt.DDRRef10ToSMBVal.Add(nval);
                vt.DDRRef10.Add(330000 + nval * 80000 / 80);
            }
        }

        //make sure to one-to-one correspondence with device
        public override void setVol(int Vol, int pos)
        {
            // Writes the setting at position pos for one item. Most items map pos to a bus code
            // and write it as one byte. Core and GT send the table value to up9506, offsets send
            // it to setVolOffset, and DRAM steps toward pos. pos is not range-checked, so an
            // invalid position throws from the indexer. Items whose SystemInfor label is empty
            // write nothing, except for the GPIO call of the three DRAM reference items.
            switch (Vol)
            {
                case (int)TAB_OC_VOL.RING_RATIO:
                    // setRingMutilper receives the ring ratio stored at pos, not the position.
                    if (SystemInfor((int)SYSTEMINFOR.RING_RATIO) != string.Empty)
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)TAB_OC_VOL.CPUCORE_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.CPUCORE_VOLTAGE) != string.Empty)
                    {
                        // Casts the table value to int; position 0 sends -1 to setVCore.
                        int Vol_tmp = (int)vt.Vol1[pos];

                        up9506.setVCore((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, Vol_tmp);
                    }
                    break;
                case (int)TAB_OC_VOL.CPUAUX_VOLTAGE:
                    // Writes the code at pos, with the 0-to-128 mapping mirroring getVol's folding
                    // for this item.
                    if (SystemInfor((int)SYSTEMINFOR.CPUAUX_VOLTAGE) != string.Empty)
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 0 ? 128 : vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)TAB_OC_VOL.CPUIO_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.CPUIO_VOLTAGE) != string.Empty)
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)TAB_OC_VOL.PLLOC_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.PLLOC_VOLTAGE) != string.Empty)
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)TAB_OC_VOL.MCH_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.MCH_VOLTAGE) != string.Empty)
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)TAB_OC_VOL.DRAM_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE) != string.Empty)
                    {
                        // DRAM is changed in steps of at most five positions, 5000 in value, from
                        // its current setting.
                        int Vol6_tmp = 0;
                        // Reads the current DRAM position from hardware through getVol with
                        // bHWAction true.
                        getVol((int)TAB_OC_VOL.DRAM_VOLTAGE, ref Vol6_tmp, true);
                        if (Vol6_tmp < 0)
                            Vol6_tmp = pos;

                        // If the reading has no table entry, Vol6_tmp is -1, and pos is then
                        // written directly.
                        if (pos >= Vol6_tmp)
                        {
                            // Example: moving from position 60 to 72 writes 65, 70 and then 72.
                            // When pos already equals the current position, the loop writes that
                            // code once.
                            while (true)
                            {
                                // Moves five positions up unless pos is within five, in which case
                                // it lands on pos. The loop therefore ends with the write at pos.
                                Vol6_tmp = pos > Vol6_tmp + 5 ? Vol6_tmp + 5 : pos;
                                // Code 128 is sent as 0, the reverse of getVol's 0-to-128 folding
                                // for DRAM.
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[Vol6_tmp] == 128 ? 0 : vt.Vol6ToSMBVal[Vol6_tmp]);
                                if (pos == Vol6_tmp) { break; }
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                // Same stepping downward: moving from 72 to 60 writes 67, 62 and
                                // then 60.
                                Vol6_tmp = pos < Vol6_tmp - 5 ? Vol6_tmp - 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[Vol6_tmp] == 128 ? 0 : vt.Vol6ToSMBVal[Vol6_tmp]);
                                if (pos == Vol6_tmp) { break; }
                            }
                        }

                    }
                    break;
                case (int)TAB_OC_VOL.REG_DRAMREF_VOLTAGE:
                    // The GPIO call comes before the SystemInfor check and does not depend on it.
                    // SystemInfor returns empty for REG_DRAMREF, NBCH and SA, so for these three
                    // only the GPIO call runs.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO((int)ENUM_GPIO.Set1, (int)ENUM_GPIO_SETTING.DDR_VREF, (int)ENUM_GPIO_SETTING.RESET_PORT);
                    if (SystemInfor((int)SYSTEMINFOR.REG_DRAMREF_VOLTAGE) != string.Empty)
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)TAB_OC_VOL.NBCH_DRAMREF_VOLTAGE:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO((int)ENUM_GPIO.Set1, (int)ENUM_GPIO_SETTING.DDR_VREF, (int)ENUM_GPIO_SETTING.RESET_PORT);
                    if (SystemInfor((int)SYSTEMINFOR.NBCH_DRAMREF_VOLTAGE) != string.Empty)
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)TAB_OC_VOL.SA_DRAMREF_VOLTAGE:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO((int)ENUM_GPIO.Set1, (int)ENUM_GPIO_SETTING.DDR_VREF, (int)ENUM_GPIO_SETTING.RESET_PORT);
                    // SA writes a code from the DDRRef2 list to its own slave and port.
                    if (SystemInfor((int)SYSTEMINFOR.SA_DRAMREF_VOLTAGE) != string.Empty)
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)TAB_OC_VOL.CPU_DRAMREF_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_DRAMREF_VOLTAGE) != string.Empty)
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)TAB_OC_VOL.GT_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.GT_VOLTAGE) != string.Empty)
                    {
                        // The GT value from vt.DDRRef5 goes to up9506 as is, so position 0 sends
                        // -1.
                        int val = (int)vt.DDRRef5[pos];

                        up9506.setVccGT((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, val);
                    }
                    break;
                case (int)TAB_OC_VOL.NBSUS_DRAMREF_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.NBSUS_DRAMREF_VOLTAGE) != string.Empty)
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)TAB_OC_VOL.PCH_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_VOLTAGE) != string.Empty)
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)TAB_OC_VOL.STPLL_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.STPLL_VOLTAGE) != string.Empty)
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)TAB_OC_VOL.NBNS_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.NBNS_VOLTAGE) != string.Empty)
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                case (int)TAB_OC_VOL.CAPB_VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.CAPB_VOLTAGE) != string.Empty)
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                case (int)TAB_OC_VOL.AUXVOLOFFSET:
                    // Offsets send the table value, position × 100, through setVolOffset, using
                    // the same channel numbers as getVol.
                    if (SystemInfor((int)SYSTEMINFOR.AUXVOLOFFSET) != string.Empty)
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)TAB_OC_VOL.MCHVOLOFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.MCHVOLOFFSET) != string.Empty)
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)TAB_OC_VOL.DRAMVOLOFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.DRAMVOLOFFSET) != string.Empty)
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)TAB_OC_VOL.CPUIOOFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPUIOOFFSET) != string.Empty)
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)TAB_OC_VOL.CPUSAOFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPUSAOFFSET) != string.Empty)
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)TAB_OC_VOL.REFANDOLOFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.REFANDOLOFFSET) != string.Empty)
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
                default:
                    break;
            }



        }

        /// <summary>
        /// Returns a fixed label or flag for each SYSTEMINFOR item. The other methods here treat a
        /// non-empty result as the switch that enables building, reading and writing an item, so
        /// returning "" turns the item off. Some labels depend on sMB containing "Z3" or on
        /// CPU.LockMailBox(), and two flags come from bits returned by the comm service.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string result = "";
            byte value = 0;

            switch (info)
            {
                case (int)SYSTEMINFOR.CPUVENDOR:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.CPUNANE:
                    result = sMB;
                    break;
                case (int)SYSTEMINFOR.PROCESSORVENDOR:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.PROCESSORNAME:
                    result = sMB;
                    break;
                case (int)SYSTEMINFOR.SIOVENDOR:
                    result = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SIOIDNAME:
                    result = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.RING_RATIO:
                    // CPU.LockMailBox() is called on every check. That includes each setVol and
                    // each hardware getVol for the ring ratio.
                    result = CPU.LockMailBox() ? string.Empty : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.CPUMULTIPLIER:
                    result = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.GPUMULTIPLIER:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.CPUMULTIPLIER_SINGLE:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.FSBFREQUENCY:
                    // sMB must not be null, since Contains is called on it. FSB, CPU core voltage,
                    // GT voltage and the LED chart all need "Z3" in the board name.
                    result = sMB.Contains("Z3") ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.FSBFREQUENCYPERF:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.GTFREQUENCY:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.CPUCORE_VOLTAGE:
                    result = sMB.Contains("Z3") ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.CPUAUX_VOLTAGE:
                    result = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.CPUIO_VOLTAGE:
                    result = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.PLLOC_VOLTAGE:
                    // PLLOC_VOLTAGE gets no label, while MCH_VOLTAGE carries the PLL OC label. The
                    // PLL OC item therefore uses MCH's slave, port and Vol5 table.
                    break;
                case (int)SYSTEMINFOR.MCH_VOLTAGE:
                    result = "PLL OC voltage";
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    result = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.CAPBVDD_VOLTAGE:
                    result = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.REG_DRAMREF_VOLTAGE:
                    // The DRAM reference, NBSUS, NBNS, CAPB, offset, CPUSVA, SOC_HW and PCH_HW
                    // items return empty. Their tables stay unbuilt, and their getVol and setVol
                    // cases stay idle.
                    break;
                case (int)SYSTEMINFOR.NBCH_DRAMREF_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.SA_DRAMREF_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.CPU_DRAMREF_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE:
                    result = sMB.Contains("Z3") ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.NBSUS_DRAMREF_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.PCH_VOLTAGE:
                    result = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.STPLL_VOLTAGE:
                    result = "ST PLL voltage";
                    break;
                case (int)SYSTEMINFOR.NBNS_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.CAPB_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.AUXVOLOFFSET:
                    break;
                case (int)SYSTEMINFOR.MCHVOLOFFSET:
                    break;
                case (int)SYSTEMINFOR.DRAMVOLOFFSET:
                    break;
                case (int)SYSTEMINFOR.CPUIOOFFSET:
                    break;
                case (int)SYSTEMINFOR.CPUSAOFFSET:
                    break;
                case (int)SYSTEMINFOR.REFANDOLOFFSET:
                    break;
                case (int)SYSTEMINFOR.CPUSVA_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.CPUS_VOLTAGE:
                    // CPUS_VOLTAGE, whose getVol case reads ENUM_VOLT.DRAM and doubles it, is
                    // labelled as DRAM voltage.
                    result = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.CPUIO_HW_VOLTAGE:
                    result = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.CPUIO2_HW_VOLTAGE:
                    result = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.REG_DRAMREF_HW_VOLTAGE:
                    result = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.SOC_HW_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.PCH_HW_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.RPM_THRESHOLD:
                    break;
                case (int)SYSTEMINFOR.HW_THERMISTOR1:
                    result = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.HW_THERMISTOR2:
                    result = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.HW_THERMISTOR3:
                    result = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.HW_THERMISTOR4:
                    result = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.HW_THERMISTOR5:
                    result = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.HW_THERMISTOR6:
                    result = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.HW_THERMISTOR7:
                    result = "SYS fan 5";
                    break;
                case (int)SYSTEMINFOR.CHART_HW_CPU_TEMPERATURE:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.CHART_HW_GPU_TEMPERATURE:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.CHART_HW_LED:
                    result = sMB.Contains("Z3") ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.CPU_ANTI_SURGE:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.TEMPERATURE_HW_CPU:
                    result = "CPU";
                    break;
                case (int)SYSTEMINFOR.SOCKET:
                    result = "CPU socket";
                    break;
                case (int)SYSTEMINFOR.TEMPERATURE_HW_SYS:
                    result = "System";
                    break;
                case (int)SYSTEMINFOR.TEMPERATURE_HW_CIRCUIT:
                    result = "MOS";
                    break;
                case (int)SYSTEMINFOR.TEMPERATURE_HW_PUMP:
                    break;
                case (int)SYSTEMINFOR.LED_PCIEX:
                    result = "PCIE 1";
                    break;
                case (int)SYSTEMINFOR.LED_M2:
                    result = "M.2 1";
                    break;
                case (int)SYSTEMINFOR.LIBRARY_CPACNA:
                    result = "Intel";
                    break;
                case (int)SYSTEMINFOR.LIBRARY_RTK:
                    break;
                case (int)SYSTEMINFOR.LIBRARY_RMCALL:
                    result = "Realtek";
                    break;
                case (int)SYSTEMINFOR.MEMORY_TIMING:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.NEWBIOSMODE:
                    // get_NewBios's result must fit in a byte, or Convert.ToByte throws. The flag
                    // is set only when bit 7 is 1, because a byte shifted right by 7 is 0 or 1:
                    // 0x80 gives "1" and 0x7F gives "".
                    value = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    result = value >> 7 == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.AMP_SWITCH:
                    value = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masking with 0x40 keeps bit 6 alone, so 0x40 or 0xC0 gives "1" and 0x80
                    // gives "".
                    value &= 0x40;
                    result = value >> 6 == 1 ? "1" : "";
                    break;
            }
            return result;
        }
        /// <summary>
        /// Returns the display text for an item, mostly from WPF resources looked up through
        /// Application.Current.FindResource. That call needs a running Application and throws if
        /// the key is missing. The Z3 and mailbox conditions match SystemInfor. Items that
        /// SystemInfor answers with "1" flags or vendor names return empty here.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string result = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.RING_RATIO:
                    // Same lock check as SystemInfor, so the ring ratio label is hidden while the
                    // mailbox is locked.
                    result = CPU.LockMailBox() ? string.Empty : (string)Application.Current.FindResource("m_Ringratio");
                    break;
                case (int)SYSTEMINFOR.CPUCORE_VOLTAGE:
                    // Same "Z3" condition as SystemInfor's CPU core label, so the label and the
                    // feature appear together.
                    result = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case (int)SYSTEMINFOR.CPUAUX_VOLTAGE:
                    result = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.CPUIO_VOLTAGE:
                    result = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.PLLOC_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.MCH_VOLTAGE:
                    result = (string)Application.Current.FindResource("m_PLLOC_V");
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    result = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.CAPBVDD_VOLTAGE:
                    result = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.REG_DRAMREF_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.NBCH_DRAMREF_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.SA_DRAMREF_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.CPU_DRAMREF_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.GT_VOLTAGE:
                    result = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_GT_V") : "";
                    break;
                case (int)SYSTEMINFOR.NBSUS_DRAMREF_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.PCH_VOLTAGE:
                    result = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.STPLL_VOLTAGE:
                    result = (string)Application.Current.FindResource("m_STPLL_V");
                    break;
                case (int)SYSTEMINFOR.NBNS_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.CAPB_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.AUXVOLOFFSET:
                    break;
                case (int)SYSTEMINFOR.MCHVOLOFFSET:
                    break;
                case (int)SYSTEMINFOR.DRAMVOLOFFSET:
                    break;
                case (int)SYSTEMINFOR.CPUIOOFFSET:
                    break;
                case (int)SYSTEMINFOR.CPUSAOFFSET:
                    break;
                case (int)SYSTEMINFOR.REFANDOLOFFSET:
                    break;
                case (int)SYSTEMINFOR.CPUSVA_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.CPUS_VOLTAGE:
                    result = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.CPUIO_HW_VOLTAGE:
                    result = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.CPUIO2_HW_VOLTAGE:
                    result = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.REG_DRAMREF_HW_VOLTAGE:
                    result = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.SOC_HW_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.PCH_HW_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.RPM_THRESHOLD:
                    break;
                case (int)SYSTEMINFOR.HW_THERMISTOR1:
                    result = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.HW_THERMISTOR2:
                    result = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.HW_THERMISTOR3:
                    result = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.HW_THERMISTOR4:
                    result = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.HW_THERMISTOR5:
                    result = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.HW_THERMISTOR6:
                    result = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.HW_THERMISTOR7:
                    result = "SYS fan 5";
                    break;
                case (int)SYSTEMINFOR.CPU_ANTI_SURGE:
                    break;
                case (int)SYSTEMINFOR.TEMPERATURE_HW_CPU:
                    result = "CPU core";
                    break;
                case (int)SYSTEMINFOR.SOCKET:
                    result = "CPU socket";
                    break;
                case (int)SYSTEMINFOR.TEMPERATURE_HW_SYS:
                    result = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.TEMPERATURE_HW_CIRCUIT:
                    result = "MOS";
                    break;
                case (int)SYSTEMINFOR.TEMPERATURE_HW_PUMP:
                    break;
                case (int)SYSTEMINFOR.LED_PCIEX:
                    result = "PCIE 1";
                    break;
                case (int)SYSTEMINFOR.LED_M2:
                    result = "M.2 1";
                    break;
                case (int)SYSTEMINFOR.GPURATIO_:
                    break;
                case (int)SYSTEMINFOR.GPUMULTIPLIER:
                    break;
                case (int)SYSTEMINFOR.CPUMULTIPLIER:
                    break;
                case (int)SYSTEMINFOR.FSBFREQUENCY:
                    break;
                case (int)SYSTEMINFOR.FSBFREQUENCYPERF:
                    break;
                case (int)SYSTEMINFOR.GTFREQUENCY:
                    break;
                case (int)SYSTEMINFOR.CPUVENDOR:
                    break;
                case (int)SYSTEMINFOR.CPUNANE:
                    break;
                case (int)SYSTEMINFOR.PROCESSORVENDOR:
                    break;
                case (int)SYSTEMINFOR.PROCESSORNAME:
                    break;
                case (int)SYSTEMINFOR.SIOVENDOR:
                    break;
                case (int)SYSTEMINFOR.SIOIDNAME:
                    break;
                case (int)SYSTEMINFOR.LIBRARY_CPACNA:
                    break;
                case (int)SYSTEMINFOR.LIBRARY_RTK:
                    break;
                case (int)SYSTEMINFOR.LIBRARY_RMCALL:
                    break;
                case (int)SYSTEMINFOR.CHART_HW_CPU_TEMPERATURE:
                    break;
                case (int)SYSTEMINFOR.CHART_HW_GPU_TEMPERATURE:
                    break;
                case (int)SYSTEMINFOR.CHART_HW_LED:
                    break;
                case (int)SYSTEMINFOR.TEMPERATURE_HW_CLOCK:
                    break;
                case (int)SYSTEMINFOR.MEMORY_TIMING:
                    break;
                case (int)SYSTEMINFOR.NEWBIOSMODE:
                    break;
                case (int)SYSTEMINFOR.AMP_SWITCH:
                    break;
            }
            return result;
        }
        /// <summary>
        /// Ids passed to hw_GetMCUVINTemp; MCU2 is MCU1 + 1.
        /// </summary>
        public enum ENUM_MCU
        {
            MCU1 = 23800000,
            MCU2
        }
        /// <summary>
        /// Ids for hw_GetnVolt, counting up from CPU_SA: DRAM, DRAM_REF and PCH follow at +1, +2
        /// and +3.
        /// </summary>
        public enum ENUM_VOLT
        {
            CPU_SA = 23700000,
            DRAM,
            DRAM_REF,
            PCH
        }
        /// <summary>
        /// First argument of the hw_setOutputGPIO call made in setVol.
        /// </summary>
        public enum ENUM_GPIO
        {
            Set1 = 23600000
        }
        /// <summary>
        /// Second and third arguments of that GPIO call: DDR_VREF is the setting and RESET_PORT the
        /// port, in that order.
        /// </summary>
        public enum ENUM_GPIO_SETTING
        {
            RESET_PORT = 23500000,
            DDR_VREF
        }
        /// <summary>
        /// Fan ids stored by the constructor in nSysFan1, nSysFan2 and nSysFan4.
        /// </summary>
        public enum ENUM_FAN
        {
            System = 23400000,
            System2,
            System4
        }
        /// <summary>
        /// Temperature source ids stored in nSystemp3 and nSystemp4.
        /// </summary>
        public enum ENUM_TMS
        {
            Sys = 23300000,
            TS1
        }
        /// <summary>
        /// Item ids for getVol, setVol, getVolDefault, IsWarningLevel, getWarningLevel and
        /// buildTable. REFANDOLOFFSET holds the base value, and each later member is one more than
        /// the one before it, so inserting a member shifts the value of every member after it.
        /// </summary>
        public enum TAB_OC_VOL
        {
            REFANDOLOFFSET = 23200000,
            GPURATIO_,
            RING_RATIO,
            CPUMULTIPLIER,
            FSB100,
            CPUCORE_VOLTAGE,
            CPUAUX_VOLTAGE,
            CPUIO_VOLTAGE,
            PLLOC_VOLTAGE,
            MCH_VOLTAGE,
            DRAM_VOLTAGE,
            REG_DRAMREF_VOLTAGE,
            NBCH_DRAMREF_VOLTAGE,
            SA_DRAMREF_VOLTAGE,
            CPU_DRAMREF_VOLTAGE,
            GT_VOLTAGE,
            NBSUS_DRAMREF_VOLTAGE,
            PCH_VOLTAGE,
            STPLL_VOLTAGE,
            NBNS_VOLTAGE,
            CAPB_VOLTAGE,
            AUXVOLOFFSET,
            MCHVOLOFFSET,
            DRAMVOLOFFSET,
            CPUIOOFFSET,
            CPUSAOFFSET,
            RPM_THRESHOLD,
            HW_THERMISTOR1,
            HW_THERMISTOR2,
            CPUSVA_VOLTAGE,
            CPUS_VOLTAGE,
            CPUIO_HW_VOLTAGE,
            CPUIO2_HW_VOLTAGE,
            REG_DRAMREF_HW_VOLTAGE,
            SOC_HW_VOLTAGE,
            PCH_HW_VOLTAGE
        }
    }
}
