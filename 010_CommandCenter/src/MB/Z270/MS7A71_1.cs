/*
 * Implements voltage, ratio and label handling for one mainboard model by overriding the Mainboard
 * base: lookup tables are filled once, and getVol, setVol and the warning methods translate
 * between table indexes, table values and hardware codes. The constructor runs buildTable in
 * parallel for indexes 0 to 31. Each voltage builder fills a value list and, for register-backed
 * items, a code list whose entries line up with it by index. getVol reads the present setting from
 * a register through Class_MSISMBService, the BIOS data service, a hw_GetnVolt channel or an INI
 * flag, and turns it into a table index plus a value divided by 100000; setVol takes an index into
 * the same tables and writes back the matching code or value. An item's table is built, and its
 * value read by getVol or written by setVol, only when SystemInfor gives that item a non-empty
 * label; OC_HW_Item supplies the localized display text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Threading.Tasks;
using System.Resources;
using System.Windows.Media.Media3D;
using CommandCenter.Class;

namespace CommandCenter.MB.Z270
{
    /// <summary>
    /// Register-backed voltages keep two lists filled side by side, such as vt.Vol2 (values, where
    /// 100000 reads back as 1.0 from getVol) and vt.Vol2ToSMBVal (the register code at the same
    /// index). Lookups go from code to index with IndexOf and from index to value by indexing, so
    /// both lists of a pair must be appended in the same order and the same number of times.
    /// </summary>
    class MS7A71_1 : Mainboard
    {
        /// <summary>
        /// getVol, setVol and the warning methods index straight into the tables, so those tables
        /// must be filled first; the constructor fills them all before it returns.
        /// </summary>
        public MS7A71_1()
        {
            // read_INI holds the "CPU" and "GPU" flags that setVol writes under "VOL" and the
            // optional "Ring" override that getVol reads. The relative part of the path has no
            // leading separator, so MOTHERBOARD_VARIABLE.strWindir has to end with one for the
            // joined path to be valid.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            // Parallel.For runs buildTable for every index from 0 to 31 on pool threads, in no
            // fixed order, and blocks until all of them finish. A builder that needs another
            // table, as buildRefVolTable2 needs vt.Vol6, gets no ordering guarantee from this
            // loop.
            Parallel.For(0, 32, i =>
            {
                // Each index is logged as its SYSTEMINFOR name, or as its number if no member has
                // that value, and the parallel loop can emit these lines in any order.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()));
                buildTable(i);
            });
        }

        /// <summary>
        /// Pairs of slave address and register (the _PORT members) passed to
        /// Class_MSISMBService.ByteRead and ByteWrite. Several members share a numeric value, which
        /// C# allows; the code uses them only through int casts, so the shared values never have to
        /// be turned back into names.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x008A,
            VOL1_PORT = 0x00FF,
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
            REFVOL5_SLV = 0x008A,
            REFVOL5_PORT = 0x00FF,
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
            HW_MONITOR2 = 0x5C, //92
            HW_MONITOR3 = 0x5A, //90
        }

        /// <summary>
        /// Warning limits, in the same units as the tables they are checked against. For voltages
        /// 100000 matches a getVol result of 1.0, so Vol1_Upper at 136000 flags entries of 1.36 and
        /// above. The voltage checks in IsWarningLevel and getWarningLevel read only the _Upper
        /// members; FSB is the one range checked on both sides.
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
            RefVol9_Upper = 116000,
            RefVol9_Lower = 0,
            RefVol10_Upper = 350000,
            RefVol10_Lower = 0,
            /// <summary>
            /// Offset tables step by 100 per index, so these limits fall at index 50 for 5000,
            /// index 100 for 10000 and index 200 for 20000.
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
        /// Returns the chosen item's value divided by 100000 and sets pos1 to its table index. With
        /// bHWAction false, or when SystemInfor gives the item no label, nothing is read, the
        /// cached m_ field for that voltage is returned and pos1 is 0. With bHWAction true the
        /// hardware, BIOS or INI source is read and the cached field is refreshed first, so a later
        /// call without bHWAction returns that same value. Items with no case return 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float tmp_pos;
            byte tmp;
            List<string> cpuInfoList = new List<string>();
            string str = "";
            Boolean blnRetValue = false;
            // pos1 is reset first, so callers see 0 rather than their own input whenever the
            // branch below is skipped.
            pos1 = 0;
            tmp_pos = 0;
            tmp = 0;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.Ring_Vol:
                    // Every case below uses the same pattern: touch the source only when bHWAction
                    // is set and the item has the label that buildTable also required before it
                    // built the table.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Ring_Vol, 0) != "")
                    {
                        // A non-blank INI "Ring" value takes precedence over the BIOS. Unlike the
                        // BIOS path, its Convert.ToInt16 is not inside a try block, so the INI
                        // text has to be a number that fits a 16-bit integer.
                        str = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(str))
                        {
                            // GetBIOS reports success through blnRetValue. On failure tmp_pos
                            // becomes -1, and that -1 is then searched for in RingRatio like any
                            // other ratio.
                            str = Class_MSIBIOSDataService.GetBIOS(ref cpuInfoList, "Ring Ratio", ref blnRetValue);

                            if(blnRetValue)
                            {
                                // Any exception from StringToInt is caught and turned into -1, so
                                // a malformed BIOS string does not escape this method.
                                try
                                {tmp_pos = (float)Class_LogMessage.StringToInt(str);}
                                catch (Exception ex) { tmp_pos = -1; }
                            }
                            else
                                tmp_pos = -1;
                        }
                        else
                            tmp_pos = Convert.ToInt16(str);
                        // RingRatio is filled by CPU.BuildRingRatioTable in buildTable, and pos1
                        // is -1 when the ratio is not in it.
                        pos1 = (vt.RingRatio.IndexOf(tmp_pos));
                    }
                    // For Ring_Vol the returned number is the index, not the ratio: index 8 comes
                    // back as 0.00008 after the final division, so the ratio itself has to be read
                    // as RingRatio[pos1].
                    tmp_pos = pos1;
                    break;
                case (int)SYSTEMINFOR.CPU_Vol1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_Vol1, 0) != "")
                    {
                        // Once setVol has stored "on" under "CPU", this branch skips the BIOS and
                        // getVCoreOffset alone supplies the value; any other text keeps the BIOS
                        // path.
                        if (read_INI.IniReadValue("VOL", "CPU").Equals("on") == false)
                        {
                            str = Class_MSIBIOSDataService.GetBIOS(ref cpuInfoList, "CPU Core Voltage", ref blnRetValue);
                            // If the first lookup fails, GetBIOSC retries with the name followed
                            // by a space and an "Overclocking" argument; both calls report success
                            // through blnRetValue.
                            if (blnRetValue == false)
                                str = Class_MSIBIOSDataService.GetBIOSC(ref cpuInfoList, "CPU Core Voltage ", "Overclocking", ref blnRetValue);

                            if (blnRetValue)
                            {
                                try
                                {
                                    int tmpValue = (int)Class_LogMessage.StringToInt(str);
                                    // A positive BIOS number is scaled by 100 into table units: if
                                    // StringToInt yields 1250, m_Vol1 becomes 125000 and getVol
                                    // returns 1.25. Zero, a negative number, a parse exception and
                                    // a failed lookup all fall back to getVCoreOffset.
                                    m_Vol1 = (tmpValue > 0) ? tmpValue * 100 : getVCoreOffset();
                                }
                                catch (Exception ex)
                                { m_Vol1 = getVCoreOffset(); }
                            }
                            else
                                m_Vol1 = getVCoreOffset();
                        }
                        else
                            m_Vol1 = getVCoreOffset();
                            
                        // The value is snapped to the vt.Vol1 entry that GetVoltageDiscount scores
                        // lowest against it. That entry comes from the list itself, so IndexOf
                        // finds it and the next line replaces m_Vol1 with the table value. vt.Vol1
                        // must not be empty, or First throws.
                        pos1 = vt.Vol1.IndexOf((Int64)vt.Vol1.OrderBy(p => GetVoltageDiscount((Int64)m_Vol1, p)).First());
                        if ((pos1 >= 0) && (pos1 < vt.Vol1.Count)) m_Vol1 = vt.Vol1[pos1];
                    }
                    tmp_pos = m_Vol1;
                    break;

                case (int)SYSTEMINFOR.CPU_Vol2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_Vol2, 0) != "")
                    {
                        // The byte read from this slave and register pair is the code looked up in
                        // vt.Vol2ToSMBVal. Convert.ToByte throws if ByteRead's result cannot be
                        // converted to a byte, and nothing here catches that.
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        // Vol2's codes are 45 down to 1, then 128 up to 223, with no 0, and setVol
                        // writes code 128 as 0; so a register of 0 is read as 128, giving index
                        // 45, value 105000 and a return of 1.05.
                        if (tmp == 0) tmp = 128;
                        // A register value that is not in the code list gives pos1 of -1, and the
                        // range check then leaves m_Vol2 at its previous value.
                        pos1 = vt.Vol2ToSMBVal.IndexOf(tmp);
                        if ((pos1 >= 0) && (pos1 < vt.Vol2.Count())) m_Vol2 = vt.Vol2[pos1];
                    }
                    tmp_pos = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.CPU_Vol3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_Vol3, 0) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // Vol3 uses the other layout, codes 163 down to 129 and then 0 up to 105,
                        // with no 128. A register of 128 is folded into 0, so it maps to index 35
                        // and 95000 and returns 0.95.
                        if (tmp == 128) tmp = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(tmp);
                        if ((pos1 >= 0) && (pos1 < vt.Vol3.Count())) m_Vol3 = vt.Vol3[pos1];
                    }
                    tmp_pos = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.CPU_Vol4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_Vol4, 0) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (tmp == 128) tmp = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(tmp);
                        if ((pos1 >= 0) && (pos1 < vt.Vol4.Count())) m_Vol4 = vt.Vol4[pos1];
                    }
                    tmp_pos = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.CPU_Vol5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_Vol5, 0) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (tmp == 128) tmp = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(tmp);
                        if ((pos1 >= 0) && (pos1 < vt.Vol5.Count())) m_Vol5 = vt.Vol5[pos1];
                    }
                    tmp_pos = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.CPU_Vol6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_Vol6, 0) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        // Vol6 uses the Vol2 layout (60 down to 1, then 128 up to 228): a register
                        // of 0 becomes code 128, index 60, value 120000. buildRefVolTable2 and the
                        // stepped write in setVol both depend on this index.
                        if (tmp == 0) tmp = 128;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(tmp);
                        if ((pos1 >= 0) && (pos1 < vt.Vol6.Count())) m_Vol6 = vt.Vol6[pos1];
                    }
                    tmp_pos = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_RefVol1, 0) != "")
                    {
                        // DDRRef codes run from 0xFE down to 0x81, then from 0x00 up to 0x7F, so a
                        // register of 128 folds into code 0 at index 126, value 250000.
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (tmp == 128) tmp = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(tmp);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count())) m_RefVol1 = vt.DDRRef[pos1];
                    }
                    tmp_pos = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_RefVol2, 0) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (tmp == 0) tmp = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(tmp);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count())) m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    tmp_pos = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_RefVol3, 0) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (tmp == 0) tmp = 128;
                        // RefVol3 is read through the same vt.DDRRef2 lists as RefVol2, not
                        // vt.DDRRef3, and setVol writes RefVol3 from those same lists.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(tmp);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count())) m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    tmp_pos = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_RefVol4, 0) != "")
                    {
                        // RefVol4 uses the Vol4 layout, so a register of 128 folds into code 0 at
                        // index 40, value 100000.
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (tmp == 128) tmp = 0;
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(tmp);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef4.Count())) m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    tmp_pos = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_RefVol5, 0) != "")
                    {
                        // The "GPU" INI flag does for GT voltage what "CPU" does for core voltage:
                        // after setVol writes "on", this read skips the BIOS and uses getGTOffset.
                        if (read_INI.IniReadValue("VOL", "GPU").Equals("on") == false)
                        {

                            str = Class_MSIBIOSDataService.GetBIOS(ref cpuInfoList, "CPU GT Voltage", ref blnRetValue);
                            if (blnRetValue == false)
                                str = Class_MSIBIOSDataService.GetBIOSC(ref cpuInfoList, "CPU GT Voltage ", "Overclocking", ref blnRetValue, "false"); //NA值會變成false

                            if (blnRetValue)
                            {
                                try
                                {
                                    int tmpValue = (int)Class_LogMessage.StringToInt(str);
                                    // Scaling matches core voltage: a positive BIOS number times
                                    // 100, otherwise getGTOffset. For example 1100 becomes 110000
                                    // and reads back as 1.1.
                                    m_RefVol5 = (tmpValue > 0) ? tmpValue * 100 : getGTOffset();
                                }
                                catch (Exception ex)
                                { m_RefVol5 = getGTOffset(); }
                            }
                            else
                                m_RefVol5 = getGTOffset();
                        }
                        else
                            m_RefVol5 = getGTOffset();


                        // Snaps to the vt.DDRRef5 entry that GetVoltageDiscount scores lowest, as
                        // for core voltage; the table's leading -1 entry takes part in that
                        // comparison too.
                        pos1 = vt.DDRRef5.IndexOf((Int64)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((Int64)m_RefVol5, p)).First());
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef5.Count())) m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    tmp_pos = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_RefVol6, 0) != "")
                    {
                        // RefVol6 and RefVol8 also use the Vol4 layout, with code 0 at index 40.
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (tmp == 128) tmp = 0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(tmp);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef6.Count())) m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    tmp_pos = m_RefVol6;
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_RefVol7, 0) != "")
                    {
                        // RefVol7 uses the Vol2-style layout (40 down to 1, then 128 up to 228),
                        // so a register of 0 becomes code 128, index 40, value 100000.
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (tmp == 0) tmp = 128;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(tmp);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef7.Count())) m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    tmp_pos = m_RefVol7;
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_RefVol8, 0) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (tmp == 128) tmp = 0;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(tmp);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef8.Count())) m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    tmp_pos = m_RefVol8;
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol9:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_RefVol9, 0) != "")
                    {
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                        if (tmp == 128) tmp = 0;
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(tmp);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef9.Count())) m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    tmp_pos = m_RefVol9;
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol10:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_RefVol10, 0) != "")
                    {
                        // RefVol10 codes run from 138 down to 129, then from 0 up to 80; a
                        // register of 128 folds into code 0 at index 10, value 330000, which reads
                        // back as 3.3.
                        tmp = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        if (tmp == 128) tmp = 0;
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(tmp);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef10.Count())) m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    tmp_pos = m_RefVol10;
                    break;
                case (int)SYSTEMINFOR.CPU_VolOffset1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VolOffset1, 0) != "")
                    {
                        // The plane number passed to getVolOffset does not follow item order:
                        // Offset1 uses 0, Offset2 uses 2, Offset3 uses 1, and Offset4 to Offset6
                        // use 3 to 5. setVol uses the same numbers, so a change here must be
                        // mirrored there.
                        m_VolOffset1 = getVolOffset(0);
                        // Offset tables hold multiples of 100 from 0 to 99000, so a value off that
                        // grid or above it gives pos1 of -1 while m_VolOffset1 keeps the raw
                        // value.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    tmp_pos = m_VolOffset1;
                    break;
                case (int)SYSTEMINFOR.CPU_VolOffset2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VolOffset2, 0) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    tmp_pos = m_VolOffset2;
                    break;
                case (int)SYSTEMINFOR.CPU_VolOffset3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VolOffset3, 0) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    tmp_pos = m_VolOffset3;
                    break;
                case (int)SYSTEMINFOR.CPU_VolOffset4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VolOffset4, 0) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    tmp_pos = m_VolOffset4;
                    break;
                case (int)SYSTEMINFOR.CPU_VolOffset5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VolOffset5, 0) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    tmp_pos = m_VolOffset5;
                    break;
                case (int)SYSTEMINFOR.CPU_VolOffset6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VolOffset6, 0) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    tmp_pos = m_VolOffset6;
                    break;
                case (int)SYSTEMINFOR.hw_volt_gt:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.hw_volt_gt, 0) != "")
                    {

                        // The GT channel is read once, with no retry, unlike the channels below.
                        // The result is multiplied by 100 before the shared division, so a reading
                        // of 1100 returns 1.1.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    tmp_pos = m_HWVol1 * 100;
                    break;
                case (int)SYSTEMINFOR.hw_volt_dram:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.hw_volt_dram, 0) != "")
                    {
                        int i = 0;
                        // The loop reads up to seven times (i from 0 to 6) and stops at the first
                        // positive reading; if all seven are zero or negative, the last one is
                        // kept.
                        do
                        {
                            // The DRAM channel reading is doubled before it is stored, so a
                            // reading of 600 is stored as 1200 and returned as 1.2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol2 <= 0);
                    }
                    tmp_pos = m_HWVol2 * 100;
                    break;
                case (int)SYSTEMINFOR.hw_volt_cpuio:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.hw_volt_cpuio, 0) != "")
                    {
                        int i = 0;
                        do
                        {
                            // CPU IO, the "other" item and hw_Extra3 all read channel 0x86, each
                            // into its own cached field.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol3 <= 0);
                    }
                    tmp_pos = m_HWVol3 * 100;
                    break;
                case (int)SYSTEMINFOR.hw_volt_cpusa:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.hw_volt_cpusa, 0) != "")
                    {
                        int i = 0;
                        do
                        {
                            // The SA reading is retried the same way as DRAM but is not doubled.
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol4 <= 0);
                    }
                    tmp_pos = m_HWVol4 * 100;
                    break;
                case (int)SYSTEMINFOR.hw_volt_pch:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.hw_volt_pch, 0) != "")
                    {
                        int i = 0;
                        do
                        {
                            // The PCH reading follows the same retry rule, with no scaling beyond
                            // the shared times 100.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol5 <= 0);
                    }
                    tmp_pos = m_HWVol5 * 100;
                    break;
                case (int)SYSTEMINFOR.hw_volt_other:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.hw_volt_other, 0) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol6 <= 0);
                    }
                    tmp_pos = m_HWVol6 * 100;
                    break;
                case (int)SYSTEMINFOR.hw_Extra3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.hw_Extra3, 0) != "")
                    {

                        int i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol7 <= 0);
                    }
                    tmp_pos = m_HWVol7 * 100;
                    break;
            }

            // Every case ends in this division: table values such as 120000 come back as 1.2, and
            // hardware readings, already multiplied by 100, are divided by 1000 overall.
            float ret = tmp_pos / 100000;
            return ret;
        }

        /// <summary>
        /// Returns the table index of each item's default setting, or -1 for items without a case
        /// and whenever a lookup misses. The result is an index into the same tables that setVol
        /// indexes, not a value.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double ret = -1;

            switch (Vol)
            {
                // The ring ratio default is simply index 0, the first entry of vt.RingRatio.
                case (int)SYSTEMINFOR.Ring_Vol:
                    ret = 0;
                    break;
                case (int)SYSTEMINFOR.CPU_Mutipler:
                    int multiIndex = 0;
                    int multiindex2 = 0;
                    // Only the first ratio filled in by getCPUMaxMinNonTurboRatio is used; its
                    // position in vt.Multiplier is the default, or -1 if it is absent.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref multiIndex, ref multiindex2);
                    ret = vt.Multiplier.IndexOf(multiIndex);
                    break;
                case (int)SYSTEMINFOR.VGA_PES:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VGA_PES, 0) != "")
                    {
                        int ratioIndex = 0;
                        // The ratio is read from the memory address given to readMemory and then
                        // located in vt.GPURatio. This branch is gated on the CPU_VGA_PES label,
                        // not on VGA_PES.
                        ratioIndex = (int)Class_PELRAVELCommService.readMemory(0xFED15998);
                        ret = Convert.ToDouble(vt.GPURatio.IndexOf(ratioIndex));
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_Vol1:
                    Int64 corevol = 120000;
                    if (vt.Vol1[0] < 0)
                        corevol = -1; 
                    // buildVolTable1 always puts -1 first, so vt.Vol1[0] is negative, corevol
                    // switches to -1 and the default resolves to index 0, not to the index of
                    // 120000 (121).
                    ret = vt.Vol1.IndexOf(corevol);
                    break;
                case (int)SYSTEMINFOR.CPU_Vol2:
                    // Defaults for register-backed items are found by code, not by value: code 128
                    // sits at index 45 in Vol2, which holds 105000.
                    ret = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.CPU_Vol3:
                    // Code 0 is at index 35 in Vol3 (95000), index 40 in Vol4 (100000) and index
                    // 60 in Vol5 (120000).
                    ret = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.CPU_Vol4:
                    ret = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.CPU_Vol5:
                    ret = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.CPU_Vol6:
                    // Code 128 is at index 60 in Vol6, value 120000.
                    ret = vt.Vol6ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol1:
                    // Code 0 follows the 126 high codes, so this is index 126, value 250000.
                    ret = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol2:
                case (int)SYSTEMINFOR.DRAM_RefVol3:
                    // DDRRef2 is built around the live DRAM setting, so the index of code 128
                    // moves with it: with a DRAM value of 120000 the low segment has 96 entries
                    // and code 128 is at index 96, value 60000.
                    ret = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol4:
                    ret = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol5:
                    // As with core voltage, the -1 first entry of vt.DDRRef5 turns gtoltage into
                    // -1, giving index 0.
                    Int64 gtoltage = 100000;
                    if (vt.DDRRef5[0] < 0)
                        gtoltage = -1;
                    ret = vt.DDRRef5.IndexOf(gtoltage);
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol6:
                    ret = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol7:
                    ret = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol8:
                    ret = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol9:
                    ret = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol10:
                    ret = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.CPU_VolOffset1:
                case (int)SYSTEMINFOR.CPU_VolOffset2:
                case (int)SYSTEMINFOR.CPU_VolOffset3:
                case (int)SYSTEMINFOR.CPU_VolOffset4:
                case (int)SYSTEMINFOR.CPU_VolOffset5:
                case (int)SYSTEMINFOR.CPU_VolOffset6:
                    // All six offsets share one default looked up in vt.VolOffset2; the six offset
                    // tables are built the same way, so 0 is at index 0 in each.
                    ret = vt.VolOffset2.IndexOf(0);
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Reports whether index pos of the table chosen by Vtype is at or past its warning limit.
        /// Vtype is matched as a raw number, not a SYSTEMINFOR name, and unlisted numbers return
        /// false. pos must be a valid index into the chosen table.
        /// </summary>
        public override Boolean IsWarningLevel(int pos, int Vtype)
        {
            Boolean ret = false;
            switch (Vtype)
            {
                case 5:
                    // FSB is the only two-sided check: values above 103 or below 97 warn, so 97 to
                    // 103 inclusive pass.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        ret = true;
                    break;
                case 6:
                    // vt.Vol1 reaches 136000 at index 153 (index 0 is -1, then 500 per step from
                    // 60000), so indexes 153 to 185 warn.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        ret = true;
                    break;
                case 7:
                    // Vol2 reaches its 121000 limit at code 144, index 61.
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        ret = true;
                    break;
                case 8:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        ret = true;
                    break;
                case 9:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        ret = true;
                    break;
                case 10:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        ret = true;
                    break;
                case 11:
                    // Vol6 reaches 141000 at code 149, index 81.
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        ret = true;
                    break;
                case 17:
                    // DDRRef reaches 281000 at code 31 of its second segment, index 157, so
                    // indexes 157 to 253 warn.
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        ret = true;
                    break;
                case 18:
                // Numbers 18 and 19 both check vt.DDRRef2 against the 81000 limit, matching the
                // shared lists that getVol and setVol use for RefVol2 and RefVol3.
                case 19:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        ret = true;
                    break;
                case 20:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        ret = true;
                    break;
                case 21:
                    // vt.DDRRef5 is laid out like vt.Vol1, so 136000 is at index 153 here as well.
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        ret = true;
                    break;
                case 22:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        ret = true;
                    break;
                case 23:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        ret = true;
                    break;
                case 24:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        ret = true;
                    break;
                case 27:
                case 28:
                    // 27 and 28 check vt.VolOffset2 against the VolOffset1 limit of 5000, which is
                    // index 50.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        ret = true;
                    break;
                case 29:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        ret = true;
                    break;
                case 30:
                case 31:
                case 32:
                    // 30, 31 and 32 share vt.VolOffset4 and its 20000 limit, index 200.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        ret = true;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Gives, through ref minIndex and maxIndex, the index range below the warning limit for
        /// the table chosen by Vtype; unlisted numbers leave both untouched. For voltages minIndex
        /// is 0 and maxIndex is the index of the entry that GetVoltageDiscount scores lowest
        /// against the _Upper limit, so an empty table makes First throw.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string VolStr;
            switch (Vtype)
            {
                case 5:
                    // FSB bounds are found by exact value; when 97 or 103 is missing, the range
                    // falls back to the first or the last index.
                    minIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case 6:
                    Boolean _tmp = true;
                    // The closest entry is turned into text and parsed back to a number before the
                    // lookup; whole numbers such as 136000 come through unchanged.
                    VolStr = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    int _tempValue = (int)Convert.ToDouble(VolStr);

                    // The value comes from vt.Vol1 itself and fits an int, so IndexOf finds it;
                    // the fallback to 0 matters only if that conversion changed it.
                    if (vt.Vol1.IndexOf(_tempValue) > -1)
                        maxIndex = vt.Vol1.IndexOf(_tempValue);
                    else
                        maxIndex = 0;
                    
                    _tmp = false;

                    minIndex = 0;
                    break;
                case 7:
                    Boolean _tmp1 = true;
                    // The other voltage tables follow the same steps without the text round trip:
                    // cast the closest entry to int and take its index, or 0 if it is not found.
                    // The exact limit 121000 sits at index 61 of Vol2.
                    int _tempValue1 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();

                    if (vt.Vol2.IndexOf(_tempValue1) > -1)
                        maxIndex = vt.Vol2.IndexOf(_tempValue1);
                    else
                        maxIndex = 0;

                    _tmp1 = false;
                    minIndex = 0;
                    break;
                case 8:
                    Boolean _tmp2 = true;
                    int _tempValue2 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();

                    if (vt.Vol3.IndexOf(_tempValue2) > -1)
                        maxIndex = vt.Vol3.IndexOf(_tempValue2);
                    else
                        maxIndex = 0;

                    _tmp2 = false;
                    minIndex = 0;
                    break;
                case 9:
                    Boolean _tmp3 = true;
                    int _tempValue3 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();

                    if (vt.Vol4.IndexOf(_tempValue3) > -1)
                        maxIndex = vt.Vol4.IndexOf(_tempValue3);
                    else
                        maxIndex = 0;

                    _tmp3 = false;
                    minIndex = 0;
                    break;
                case 10:
                    Boolean _tmp4 = true;
                    int _tempValue4 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();

                    if (vt.Vol5.IndexOf(_tempValue4) > -1)
                        maxIndex = vt.Vol5.IndexOf(_tempValue4);
                    else
                        maxIndex = 0;

                    _tmp4 = false;
                    minIndex = 0;
                    break;
                case 11:
                    Boolean _tmp5 = true;
                    int _tempValue5 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();

                    if (vt.Vol6.IndexOf(_tempValue5) > -1)
                        maxIndex = vt.Vol6.IndexOf(_tempValue5);
                    else
                        maxIndex = 0;

                    _tmp5 = false;
                    minIndex = 0;
                    break;
                case 17:
                    Boolean _tmp7 = true;
                    // The exact RefVol_Upper value, 281000, sits at index 157 of vt.DDRRef.
                    int _tempValue7 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();

                    if (vt.DDRRef.IndexOf(_tempValue7) > -1)
                        maxIndex = vt.DDRRef.IndexOf(_tempValue7);
                    else
                        maxIndex = 0;
                    _tmp7 = false;
                    minIndex = 0;
                    break;
                case 18:
                case 19:
                    Boolean _tmp8 = true;
                    int _tempValue8 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();

                    if (vt.DDRRef2.IndexOf(_tempValue8) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(_tempValue8);
                    else
                        maxIndex = 0;
                    _tmp8 = false;
                    minIndex = 0;
                    break;
                case 20:
                    Boolean _tmp9 = true;
                    int _tempValue9 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();

                    if (vt.DDRRef4.IndexOf(_tempValue9) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(_tempValue9);
                    else
                        maxIndex = 0;
                    _tmp9 = false;
                    minIndex = 0;
                    break;
                case 21:
                    Boolean _tmp10 = true;
                    int _tempValue10 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();

                    if (vt.DDRRef5.IndexOf(_tempValue10) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(_tempValue10);
                    else
                        maxIndex = 0;
                    _tmp10 = false;
                    minIndex = 0;
                    break;
                case 22:
                    Boolean _tmp11 = true;
                    int _tempValue11 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();

                    if (vt.DDRRef6.IndexOf(_tempValue11) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(_tempValue11);
                    else
                        maxIndex = 0;
                    _tmp11 = false;
                    minIndex = 0;
                    break;
                case 23:
                    Boolean _tmp12 = true;
                    int _tempValue12 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();

                    if (vt.DDRRef7.IndexOf(_tempValue12) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(_tempValue12);
                    else
                        maxIndex = 0;
                    _tmp12 = false;
                    minIndex = 0;
                    break;
                case 24:
                    Boolean _tmp13 = true;
                    int _tempValue13 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();

                    if (vt.DDRRef8.IndexOf(_tempValue13) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(_tempValue13);
                    else
                        maxIndex = 0;
                    _tmp13 = false;
                    minIndex = 0;
                    break;
                case 27:
                case 28:
                    Boolean _tmp15 = true;
                    int _tempValue15 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();

                    // Offset tables fall back to the last index instead of 0 when the lookup
                    // misses; 5000 itself sits at index 50 of the 991 entries.
                    if (vt.VolOffset1.IndexOf(_tempValue15) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(_tempValue15);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    
                    _tmp15 = false;
                    minIndex = 0;
                    break;
                case 29:
                    Boolean _tmp16 = true;
                    int _tempValue16 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();

                    if (vt.VolOffset3.IndexOf(_tempValue16) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(_tempValue16);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;

                    _tmp16 = false;
                    minIndex = 0;
                    break;
                case 30:
                case 31:
                case 32:
                    Boolean _tmp17 = true;
                    int _tempValue17 = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();

                    if (vt.VolOffset4.IndexOf(_tempValue17) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(_tempValue17);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;

                    _tmp17 = false;
                    minIndex = 0;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Fills vt.Vol1 with -1 followed by 60000 to 152000 in steps of 500, 186 entries in all.
        /// There is no code list, because setVol passes core voltage as a value to setVol1.
        /// </summary>
        private void buildVolTable1()
        {
            Int64 start = (Int64)60000;
            Int64 end = (Int64)152000;
            Int64 corevol = 0;

            int i = 0;

            vt.Vol1.Add(-1);

            // The loop stops only when corevol equals end, so end minus start must stay a multiple
            // of 500 for it to finish.
            do
            {
                corevol = start + 500 * i;
                vt.Vol1.Add(corevol);
                i++;
            } while (corevol != end);
        }

        /// <summary>
        /// Builds 141 entries in two straight segments: codes 45 down to 1 give 60000 to 104000,
        /// and codes 128 to 223 give 105000 to 200000, both at 1000 per code.
        /// </summary>
        private void buildVolTable2()
        {
            for (int i = 45; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                // The slope 44000 / -44 is exactly -1000, so integer division loses nothing: code
                // 44 gives 60000 + |(-1) * 44000 / -44| = 61000.
                vt.Vol2.Add(60000 + Math.Abs((i - 45) * (104000 - 60000) / (-44)));
            }
            for (int i = 128; i <= 223; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(105000 + Math.Abs((i - 128) * (200000 - 105000) / (95)));
            }
        }
        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000, and codes 0 to 105 give 95000 to 200000, at
        /// 1000 per code, 141 entries.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + Math.Abs((i - 163) * (94000 - 60000) / (-34)));
            }

            for (int i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + Math.Abs((i - 0) * (200000 - 95000) / (105)));
            }
        }
        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000, and codes 0 to 100 give 100000 to 200000, 141
        /// entries; buildRefVolTable4, 6 and 8 repeat this layout.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs((i - 168) * (99000 - 60000) / (-39)));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs((i - 0) * (200000 - 100000) / (100)));
            }
        }
        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000, and codes 0 to 80 give 120000 to 200000, 141
        /// entries.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs((i - 188) * (119000 - 60000) / (-59)));
            }

            for (int i = 0; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs((i - 0) * (200000 - 120000) / (80)));
            }
        }
        /// <summary>
        /// Codes 60 down to 1 give 60000 to 119000, and codes 128 to 228 give 120000 to 220000, 161
        /// entries; each index step is 1000, which the stepped write in setVol relies on.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 60; i >= 1; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs((i - 60) * (119000 - 60000) / (-59)));
            }

            for (int i = 128; i <= 228; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs((i - 128) * (220000 - 120000) / (100)));
            }
        }

        /// <summary>
        /// Each offset table has 991 entries, with code i paired with value i * 100, so index and
        /// code are equal and the value is 100 times the index: index 250 holds 25000. All six
        /// offset builders are the same.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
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
        /// Builds the table for one SYSTEMINFOR index and is called once per index by the
        /// constructor's parallel loop. Ratio tables are filled by the CPU object through ref
        /// lists, voltage tables only when SystemInfor gives the item a label, and the fan cases
        /// fill string lists.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_Ratio:
                    // The Count == 0 checks leave a filled ratio list alone instead of appending a
                    // second copy; the FSB case has no such check.
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.Ring_Vol:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPU_Mutipler:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.FSB:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.CPU_Vol1:
                    // This is the same label check that getVol and setVol apply, so an item
                    // without a label gets no table.
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Vol1, 0) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.CPU_Vol2:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Vol2, 0) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.CPU_Vol3:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Vol3, 0) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.CPU_Vol4:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Vol4, 0) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.CPU_Vol5:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Vol5, 0) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.CPU_Vol6:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Vol6, 0) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol1:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_RefVol1, 0) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol2:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_RefVol2, 0) != "")
                        buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol3:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_RefVol3, 0) != "")
                        buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol4:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_RefVol4, 0) != "")
                        buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol5:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_RefVol5, 0) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol6:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_RefVol6, 0) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol7:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_RefVol7, 0) != "")
                        buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol8:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_RefVol8, 0) != "")
                        buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol9:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_RefVol9, 0) != "")
                        buildRefVolTable9();
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol10:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_RefVol10, 0) != "")
                        buildRefVolTable10();
                    break;
                case (int)SYSTEMINFOR.CPU_VolOffset1:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VolOffset1, 0) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.CPU_VolOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VolOffset2, 0) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.CPU_VolOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VolOffset3, 0) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.CPU_VolOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VolOffset4, 0) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.CPU_VolOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VolOffset5, 0) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.CPU_VolOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VolOffset6, 0) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.Fan_Speed_LowLimit:
                    // The low-limit list gets 50 strings, from "100 rpm" to "5000 rpm" in steps of
                    // 100.
                    for (int i = 1; i <= 50; i++)
                    {
                        String Value = (i * 100) + " rpm";
                        csFanThreshold.Add(Value);
                    }
                    break;
                case (int)SYSTEMINFOR.CPU_FAN:
                case (int)SYSTEMINFOR.Pump_Fan:
                    // CPU_FAN and Pump_Fan each append the same four duty strings to csFanCtl,
                    // from "100" down to "25".
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                // These items have no table on this board, so buildTable does nothing for them.
                case (int)SYSTEMINFOR.CPU_Ratio:
                case (int)SYSTEMINFOR.CPU_TVB_Ratio:
                case (int)SYSTEMINFOR.DRAM_Ratio:
                case (int)SYSTEMINFOR.DRAM_Frequency:
                case (int)SYSTEMINFOR.DRAM_RatioB:
                case (int)SYSTEMINFOR.DRAM_Write_Line:
                case (int)SYSTEMINFOR.PCH_ConfigSpace:
                    break;

            }
        }

        /// <summary>
        /// Builds vt.DDRRef: codes 0xFE down to 0x81 give 124000 to 249000, and 0x00 to 0x7F give
        /// 250000 to 377000, at 1000 per code, 254 entries.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 0xFE; i >= 0x81; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                // The slope 125000 / -125 is exactly -1000, so code 0xFD yields 125000 and 0x81
                // yields 249000.
                vt.DDRRef.Add(124000 + Math.Abs((i - 0xFE) * (249000 - 124000) / (-125)));
            }

            for (int i = 0x00; i <= 0x7F; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs((i - 0) * (377000 - 250000) / (127)));
            }
        }
        /// <summary>
        /// Builds vt.DDRRef2 around the present DRAM voltage. KZero is half the DRAM table value;
        /// the low segment climbs 500 per code from 12000 to KZero - 500, and the high segment
        /// climbs from KZero to 123500 starting at code 0x80. Both lists are cleared first, so a
        /// repeat call replaces them instead of appending.
        /// </summary>
        private void buildRefVolTable2()
        {
            int pos = 0;
            // This reads the CPU_Vol6 item (labelled "DRAM voltage" by SystemInfor) with bHWAction
            // true, and pos then indexes vt.Vol6, so vt.Vol6 has to be filled before this runs; if
            // that item's label is empty, pos stays 0.
            getVol((int)SYSTEMINFOR.CPU_Vol6, ref pos, true); //Get IOV
            // A register code missing from vt.Vol6ToSMBVal gives pos -1, and KZero falls back to
            // 60000. Example: a register of 0 maps to index 60, vt.Vol6[60] is 120000, and KZero
            // is 60000.
            Int64 KZero = (pos >= 0) ? vt.Vol6[pos] / 2 : 60000;

            Int64 start = 1;
            // tempTarget, the top of the low segment, is 500 below KZero, so the two segments meet
            // with no gap or overlap: 59500 and then 60000 in the example.
            Int64 tempTarget = KZero - 500;
            Int64 KZero2 = 0x80;
            Int64 end = KZero;

            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // HL is the number of low codes. With KZero 60000, HL is (59500 - 12000) / 500 + 1 =
            // 96, so codes 96 down to 1 give 12000 up to 59500. vt.Vol6 values are multiples of
            // 1000, so KZero is a multiple of 500 and each step is exactly 500.
            int HL = (int)((tempTarget - 12000) / 500) + 1;
            int startIndex = HL;

            for (int i = startIndex; i >= start; i--)
            {
                // Codes above 127 are clamped to 127, so with a high KZero several low entries
                // share code 127, and IndexOf on that code returns the first of them.
                vt.DDRRef2ToSMBVal.Add((i <= 127) ? i : 127);
                vt.DDRRef2.Add(12000 + Math.Abs((i - HL) * (tempTarget - 12000) / (start - HL)));
            }

            // M2 is the last high code: with KZero 60000 it is (123500 - 60000) / 500 + 128 = 255,
            // so codes 128 to 255 run from 60000 to 123500, with 255 clamped to 254 below.
            int M2 = (int)((123500 - end) / 500) + (int)KZero2;
            int stopIndex2= M2;

            for (int i = (int)KZero2; i <= stopIndex2; i++)
            {
                vt.DDRRef2ToSMBVal.Add((i <= 254) ? i : 254);
                vt.DDRRef2.Add(end + Math.Abs((i - KZero2) * (123500 - end) / (stopIndex2 - KZero2)));
            }
        }
        /// <summary>
        /// vt.DDRRef3 has a fixed layout equal to what buildRefVolTable2 yields for KZero 60000,
        /// but without clamping: codes 96 to 1 give 12000 to 59500, and codes 128 to 255 give 60000
        /// to 123500.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * (59500 - 12000) / (-95)));
            }

            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * (123500 - 60000) / (127)));
            }
        }
        private void buildRefVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs((i - 168) * (99000 - 60000) / (-39)));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs((i - 0) * (200000 - 100000) / (100)));
            }
        }
        /// <summary>
        /// vt.DDRRef5 gets -1 followed by 60000 to 215500 in steps of 500, 313 entries, with no
        /// code list because setVol passes GT voltage as a value to setGTVol.
        /// </summary>
        private void buildRefVolTable5()
        {
            Int64 start = (Int64)60000;
            Int64 end = (Int64)215500;
            Int64 refInt = 0;

            int i = 0;
            vt.DDRRef5.Add(-1);

            do
            {
                refInt = start + 500 * i;
                vt.DDRRef5.Add(refInt);
                i++;
            } while (refInt != end);
        }
        private void buildRefVolTable6()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs((i - 168) * (99000 - 60000) / (-39)));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs((i - 0) * (200000 - 100000) / (100)));
            }
        }
        /// <summary>
        /// Codes 40 down to 1 give 60000 to 99000, and codes 128 to 228 give 100000 to 200000, 141
        /// entries.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 40; i >= 1; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + Math.Abs((i - 40) * (99000 - 60000) / (-39)));
            }

            for (int i = 128; i <= 228; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + Math.Abs((i - 128) * (200000 - 100000) / (100)));
            }
        }
        private void buildRefVolTable8()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs((i - 168) * (99000 - 60000) / (-39)));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + Math.Abs((i - 0) * (200000 - 100000) / (100)));
            }
        }
        /// <summary>
        /// Same layout and values as buildVolTable3, so code 0 is at index 35.
        /// </summary>
        private void buildRefVolTable9()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + Math.Abs((i - 163) * (94000 - 60000) / (-34)));
            }

            for (int i = 0; i <= 105; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(95000 + Math.Abs((i - 0) * (200000 - 95000) / (105)));
            }
        }
        /// <summary>
        /// Codes 138 down to 129 give 320000 to 329000, and codes 0 to 80 give 330000 to 410000, 91
        /// entries.
        /// </summary>
        private void buildRefVolTable10()
        {
            for (int i = 138; i >= 129; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(320000 + Math.Abs((i - 138) * (329000 - 320000) / (-9)));
            }

            for (int i = 0; i <= 80; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(330000 + Math.Abs((i - 0) * (410000 - 330000) / (80)));
            }
        }

        /// <summary>
        /// Applies the table entry at index pos for the item; pos must be a valid index into that
        /// item's lists. Register-backed items write the code at pos, with code 128 written as 0,
        /// the reverse of the fold getVol applies on read. Core voltage, GT voltage, ring ratio and
        /// the offsets pass values to helper methods instead.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                //Ring_Ratio
                case (int)SYSTEMINFOR.Ring_Vol:
                    if (SystemInfor((int)SYSTEMINFOR.Ring_Vol, 0) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                //CPU_Vol_1 Mb跟cpu Set
                case (int)SYSTEMINFOR.CPU_Vol1:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Vol1, 0) != "")
                    {
                        // Core voltage goes to both setVol1 and setRingVol with the same value,
                        // and the INI flag written next makes later getVol calls take it from
                        // getVCoreOffset instead of the BIOS.
                        setVol1((int)vt.Vol1[pos]);
                        setRingVol((int)vt.Vol1[pos]);
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                //CPU_Vol_2
                case (int)SYSTEMINFOR.CPU_Vol2:
                    // Example: index 45 of Vol2 holds code 128, which is written as 0, while index
                    // 46 holds 129 and is written as is. Vol3, Vol4 and Vol5 have no code 128, so
                    // the test never matches for them.
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Vol2, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (vt.Vol2ToSMBVal[pos] == 128) ? (byte)0 : (byte)vt.Vol2ToSMBVal[pos]);
                    break;
                //CPU_Vol_3
                case (int)SYSTEMINFOR.CPU_Vol3:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Vol3, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (vt.Vol3ToSMBVal[pos] == 128) ? (byte)0 : (byte)vt.Vol3ToSMBVal[pos]);
                    break;
                //CPU_Vol_4
                case (int)SYSTEMINFOR.CPU_Vol4:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Vol4, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (vt.Vol4ToSMBVal[pos] == 128) ? (byte)0 : (byte)vt.Vol4ToSMBVal[pos]);
                    break;
                //CPU_Vol_5
                case (int)SYSTEMINFOR.CPU_Vol5:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Vol5, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (vt.Vol5ToSMBVal[pos] == 128) ? (byte)0 : (byte)vt.Vol5ToSMBVal[pos]);
                    break;
                //CPU_Vol_6
                case (int)SYSTEMINFOR.CPU_Vol6:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Vol6, 0) != "")
                    {                       
                        int cpuIpcvolt = 0;
                        // cpuIpcvolt receives the table index of the current register value, not a
                        // voltage. It is -1 when the register code is not listed in Vol6ToSMBVal, and
                        // pos is then written directly.
                        getVol((int)SYSTEMINFOR.CPU_Vol6, ref cpuIpcvolt, true);
                        if (cpuIpcvolt < 0) cpuIpcvolt = pos;

                        // The DRAM register moves toward pos by at most five indexes per write.
                        // Each index is worth 1000 in vt.Vol6, so one write changes the value by
                        // at most 5000. From index 60 to 72 the writes are 65, 70 and 72; when pos
                        // already equals the current index, one write is still made.
                        if (pos >= cpuIpcvolt)
                        {
                            while (true)
                            {
                                if(pos > (cpuIpcvolt + 5))
                                    cpuIpcvolt = cpuIpcvolt + 5;
                                else
                                    cpuIpcvolt = pos;

                                // Each step uses the same 128-to-0 translation as the other
                                // register writes, so index 60 (code 128) is written as 0.
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (vt.Vol6ToSMBVal[cpuIpcvolt] == 128) ? (byte)0 : (byte)vt.Vol6ToSMBVal[cpuIpcvolt]);

                                if (pos == cpuIpcvolt)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                // The downward walk mirrors the upward one: from 72 to 60 the
                                // writes are 67, 62 and 60.
                                if (pos < (cpuIpcvolt - 5))
                                    cpuIpcvolt = cpuIpcvolt - 5;
                                else
                                    cpuIpcvolt = pos;

                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (vt.Vol6ToSMBVal[cpuIpcvolt] == 128) ? (byte)0 : (byte)vt.Vol6ToSMBVal[cpuIpcvolt]);

                                if (pos == cpuIpcvolt)
                                    break;
                            }
                        }

                    }
                    break;
                //DRAM_RefVol_1
                case (int)SYSTEMINFOR.DRAM_RefVol1:
                    // This hw_setOutputGPIO call comes before the label check, so it runs even
                    // when no register write follows; RefVol2 and RefVol3 repeat it.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_RefVol1, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (vt.DDRRefToSMBVal[pos] == 128) ? (byte)0 : (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                //DRAM_RefVol_2
                case (int)SYSTEMINFOR.DRAM_RefVol2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_RefVol2, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (vt.DDRRef2ToSMBVal[pos] == 128) ? (byte)0 : (byte)vt.DDRRef2ToSMBVal[pos]);
                    break;
                //DRAM_RefVol_3
                case (int)SYSTEMINFOR.DRAM_RefVol3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // RefVol3 writes codes from vt.DDRRef2ToSMBVal, the same lists that getVol
                    // reads it through.
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_RefVol3, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (vt.DDRRef2ToSMBVal[pos] == 128) ? (byte)0 : (byte)vt.DDRRef2ToSMBVal[pos]);
                    break;
                //DRAM_RefVol_4
                case (int)SYSTEMINFOR.DRAM_RefVol4:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_RefVol4, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (vt.DDRRef4ToSMBVal[pos] == 128) ? (byte)0 : (byte)vt.DDRRef4ToSMBVal[pos]);
                    break;
                //DRAM_RefVol_5
                case (int)SYSTEMINFOR.DRAM_RefVol5:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_RefVol5, 0) != "")
                    {
                        // GT voltage goes to setGTVol as a value, and the "GPU" flag makes later
                        // getVol calls take it from getGTOffset.
                        setGTVol((int)vt.DDRRef5[pos]);
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;
                //DRAM_RefVol_6
                case (int)SYSTEMINFOR.DRAM_RefVol6:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_RefVol6, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (vt.DDRRef6ToSMBVal[pos] == 128) ? (byte)0 : (byte)vt.DDRRef6ToSMBVal[pos]);
                    break;
                //DRAM_RefVol_7
                case (int)SYSTEMINFOR.DRAM_RefVol7:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_RefVol7, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (vt.DDRRef7ToSMBVal[pos] == 128) ? (byte)0 : (byte)vt.DDRRef7ToSMBVal[pos]);
                    break;
                //DRAM_RefVol_8
                case (int)SYSTEMINFOR.DRAM_RefVol8:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_RefVol8, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, (vt.DDRRef8ToSMBVal[pos] == 128) ? (byte)0 : (byte)vt.DDRRef8ToSMBVal[pos]);
                    break;
                //DRAM_RefVol_9
                case (int)SYSTEMINFOR.DRAM_RefVol9:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_RefVol9, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, (vt.DDRRef9ToSMBVal[pos] == 128) ? (byte)0 : (byte)vt.DDRRef9ToSMBVal[pos]);
                    break;
                //DRAM_RefVol_10
                case (int)SYSTEMINFOR.DRAM_RefVol10:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_RefVol10, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, (vt.DDRRef10ToSMBVal[pos] == 128) ? (byte)0 : (byte)vt.DDRRef10ToSMBVal[pos]);
                    break;
                //CPU_VolOffset_1
                case (int)SYSTEMINFOR.CPU_VolOffset1:
                    // The offset plane numbers match getVol: Offset2 and Offset3 use 2 and 1, and
                    // the others use their position minus one.
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VolOffset1, 0) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                //CPU_VolOffset_2
                case (int)SYSTEMINFOR.CPU_VolOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VolOffset2, 0) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                //CPU_VolOffset_3
                case (int)SYSTEMINFOR.CPU_VolOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VolOffset3, 0) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                //CPU_VolOffset_4
                case (int)SYSTEMINFOR.CPU_VolOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VolOffset4, 0) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                //CPU_VolOffset_5
                case (int)SYSTEMINFOR.CPU_VolOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VolOffset5, 0) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                //CPU_VolOffset_6
                case (int)SYSTEMINFOR.CPU_VolOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VolOffset6, 0) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        //傳回基本訊息
        public override String SystemInfor(int info, int index = 0)
        {
            // Returns a fixed English label or flag for info, or an empty string. buildTable,
            // getVol and setVol treat an empty result as "item not offered" and test for it before
            // touching tables or hardware. The index parameter is not read.
            String value = "";
            byte biosInfo = 0;
            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_VID:
                    value = "Intel";
                    break;
                case (int)SYSTEMINFOR.PCH_VID:
                    // The board string sMB is returned for both PCH vendor items, and the Z2
                    // checks below test the same string.
                    value = sMB;
                    break;
                case (int)SYSTEMINFOR.CPU_VID2:
                    value = "Intel";
                    break;
                case (int)SYSTEMINFOR.PCH_VID2:
                    value = sMB;
                    break;
                case (int)SYSTEMINFOR.Super_ECI_VID:
                    value = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.Super_ECI_DID:
                    value = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.Ring_Vol:
                    // The ring ratio is offered only while CPU.LockMailBox() returns false, and
                    // that call is made on every query.
                    value = (this.CPU.LockMailBox()) ? "" : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.CPU_Mutipler:
                    value = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.CPU_TVB_Ther:
                    // Flags like this one return "1" for on; an empty string means off.
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_TVB_Ratio:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.FSB:
                    // Base clock, core voltage, GT voltage and HW_ExtData are offered only when
                    // sMB contains "Z2".
                    value = (sMB.Contains("Z2")) ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.CPU_Ratio:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_VID_1:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_Vol1:
                    value = (sMB.Contains("Z2")) ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.CPU_Vol2:
                    value = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_Vol3:
                    value = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_Vol4:
                    // Cases that only break keep the empty default, so those items count as not
                    // offered.
                    break;
                case (int)SYSTEMINFOR.CPU_Vol5:
                    value = "PLL OC voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_Vol6:
                    value = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.PCH_ConfigSpace:
                    value = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol1:
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol2:
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol3:
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol4:
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol5:
                    value = (sMB.Contains("Z2")) ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol6:
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol7:
                    value = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol8:
                    value = "ST PLL voltage";
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol9:
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol10:
                    break;
                case (int)SYSTEMINFOR.CPU_VolOffset1:
                    break;
                case (int)SYSTEMINFOR.CPU_VolOffset2:
                    break;
                case (int)SYSTEMINFOR.CPU_VolOffset3:
                    break;
                case (int)SYSTEMINFOR.CPU_VolOffset4:
                    break;
                case (int)SYSTEMINFOR.CPU_VolOffset5:
                    break;
                case (int)SYSTEMINFOR.CPU_VolOffset6:
                    break;
                case (int)SYSTEMINFOR.hw_volt_gt:
                    value = "GT voltage";
                    break;
                case (int)SYSTEMINFOR.hw_volt_dram:
                    value = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.hw_volt_cpuio:
                    value = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.hw_volt_cpusa:
                    value = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.hw_volt_pch:
                    value = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.hw_volt_other:
                    break;
                case (int)SYSTEMINFOR.hw_Extra3:
                    break;
                case (int)SYSTEMINFOR.Fan_Speed_LowLimit:
                    break;
                case (int)SYSTEMINFOR.CPU_FAN:
                    value = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.Pump_Fan:
                    value = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1:
                    value = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2:
                    value = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3:
                    value = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN4:
                    value = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN5:
                    break;
                case (int)SYSTEMINFOR.RealTimeFlag:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.EnergyLevel_Flag:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.HW_ExtData:
                    value = (sMB.Contains("Z2")) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.VolUint:
                    value = "";
                    break;
                case (int)SYSTEMINFOR.CPUTemp:
                    value = "CPU";
                    break;
                case (int)SYSTEMINFOR.SYSTemp:
                    value = "System";
                    break;
                case (int)SYSTEMINFOR.VolUint1:
                    value = "";
                    break;
                case (int)SYSTEMINFOR.CPU_RevID:
                    value = "Intel";
                    break;
                case (int)SYSTEMINFOR.GPU_RevID:
                    break;
                case (int)SYSTEMINFOR.Audio_RevID:
                    value = "Realtek";
                    break;
                case (int)SYSTEMINFOR.CPU_Cooling_Temp:
                    break;
                case (int)SYSTEMINFOR.CPU_OverVolt:
                    // The result of get_NewBios is taken as a byte, and this flag is "1" only when
                    // its top bit (0x80) is set; Convert.ToByte throws if the result does not fit
                    // a byte.
                    biosInfo = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    value = ((biosInfo >> 7) == 1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.CPU_AVXBus:
                    // After masking with 0x40, shifting right by 6 leaves 1 only when bit 6 was
                    // set, so "1" means that bit is on.
                    biosInfo = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    biosInfo = (byte)(biosInfo & 0x40);
                    value = ((biosInfo >> 6) == 1) ? "1" : "";
                    break;
            }
            return value;
        }

        /// <summary>
        /// Returns display text for info from the application's resources, or an empty string for
        /// items without text; the core voltage, GT voltage and ring items follow the same Z2 and
        /// LockMailBox conditions as SystemInfor. It needs a running WPF Application, and
        /// FindResource throws if a key is missing.
        /// </summary>
        public override String OC_HW_Item(int info)
        {
            String value = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.Ring_Vol:
                    // LockMailBox is called again here, independently of SystemInfor, so the two
                    // methods agree only if its answer has not changed in between.
                    value = (this.CPU.LockMailBox()) ? "" : (String)Application.Current.FindResource("m_Ringratio");
                    break;
                case (int)SYSTEMINFOR.CPU_Vol1:
                    value = (sMB.Contains("Z2")) ? (String)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case (int)SYSTEMINFOR.CPU_Vol2:
                    value = (String)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.CPU_Vol3:
                    value = (String)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.CPU_Vol4:
                    break;
                case (int)SYSTEMINFOR.CPU_Vol5:
                    value = (String)Application.Current.FindResource("m_PLLOC_V");
                    break;
                case (int)SYSTEMINFOR.CPU_Vol6:
                    value = (String)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol1:
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol2:
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol3:
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol4:
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol5:
                    value = (sMB.Contains("Z2")) ? (String)Application.Current.FindResource("m_GT_V") : "";
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol6:
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol7:
                    value = (String)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol8:
                    value = (String)Application.Current.FindResource("m_STPLL_V");
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol9:
                    break;
                case (int)SYSTEMINFOR.DRAM_RefVol10:
                    break;
                case (int)SYSTEMINFOR.CPU_VolOffset1:
                    break;
                case (int)SYSTEMINFOR.CPU_VolOffset2:
                    break;
                case (int)SYSTEMINFOR.CPU_VolOffset3:
                    break;
                case (int)SYSTEMINFOR.CPU_VolOffset4:
                    break;
                case (int)SYSTEMINFOR.CPU_VolOffset5:
                    break;
                case (int)SYSTEMINFOR.CPU_VolOffset6:
                    break;
                case (int)SYSTEMINFOR.hw_volt_gt:
                    value = (String)Application.Current.FindResource("m_GT_V");
                    break;
                case (int)SYSTEMINFOR.hw_volt_dram:
                    value = (String)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.hw_volt_cpuio:
                    value = (String)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.hw_volt_cpusa:
                    value = (String)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.hw_volt_pch:
                    value = (String)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.hw_volt_other:
                    break;
                case (int)SYSTEMINFOR.hw_Extra3:
                    break;
                case (int)SYSTEMINFOR.Fan_Speed_LowLimit:
                    break;
                case (int)SYSTEMINFOR.CPU_FAN:
                    // Fan names are returned as fixed English text instead of being looked up in
                    // resources.
                    value = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.Pump_Fan:
                    value = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1:
                    value = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2:
                    value = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN3:
                    value = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN4:
                    value = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN5:
                    break;
                case (int)SYSTEMINFOR.CPUTemp:
                    value = (String)Application.Current.FindResource("m_CPU");
                    break;
                case (int)SYSTEMINFOR.FSB:
                    break;
                case (int)SYSTEMINFOR.CPU_Mutipler:
                    break;
                case (int)SYSTEMINFOR.VGA_PES:
                    break;
                case (int)SYSTEMINFOR.CPU_TVB_Ther:
                    break;
                case (int)SYSTEMINFOR.CPU_TVB_Ratio:
                    break;
                case (int)SYSTEMINFOR.CPU_Ratio:
                    break;
                case (int)SYSTEMINFOR.CPU_VID_1:
                    break;
                case (int)SYSTEMINFOR.CPU_VID2:
                    break;
                case (int)SYSTEMINFOR.CPU_VID:
                    break;
                case (int)SYSTEMINFOR.PCH_VID2:
                    break;
                case (int)SYSTEMINFOR.PCH_VID:
                    break;
                case (int)SYSTEMINFOR.Super_ECI_VID:
                    break;
                case (int)SYSTEMINFOR.Super_ECI_DID:
                    break;
                case (int)SYSTEMINFOR.RealTimeFlag:
                    break;
                case (int)SYSTEMINFOR.EnergyLevel_Flag:
                    break;
                case (int)SYSTEMINFOR.HW_ExtData:
                    break;
                case (int)SYSTEMINFOR.CPU_Vol7:
                    break;
                case (int)SYSTEMINFOR.SYSTemp:
                    value = (String)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.VolUint1:
                    break;
                case (int)SYSTEMINFOR.CPU_RevID:
                    break;
                case (int)SYSTEMINFOR.GPU_RevID:
                    break;
                case (int)SYSTEMINFOR.Audio_RevID:
                    break;
                case (int)SYSTEMINFOR.CPU_Cooling_Temp:
                    break;
                case (int)SYSTEMINFOR.CPU_OverVolt:
                    break;
                case (int)SYSTEMINFOR.CPU_AVXBus:
                    break;
            }
            // Items with no case, and those that only break, return the empty string.
            return value;
        }
    }
}
