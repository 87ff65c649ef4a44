/*
 * Models one mainboard's adjustable voltages, ratios and fan labels on top of the Mainboard base
 * class. The constructor fills the lookup tables by running buildTable for SYSTEMINFOR values 0 to
 * 31 in parallel. Each table pairs a value list with a register-code list. getVol reads a setting
 * from SMBus registers, BIOS data, the INI file or hw_GetnVolt and reports its row. setVol writes
 * the code or value at a chosen row, and getVolDefault, IsWarningLevel and getWarningLevel answer
 * in the same rows. Reads, writes and table building only happen when SystemInfor gives the item a
 * non-empty label, and getVol keeps its last results in the m_ fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommandCenter.Class;
using System.Windows;
using System.Threading.Tasks;

namespace CommandCenter.MB.Z270
{
    /// <summary>
    /// Every override here dispatches on an integer code: DEGREE_OF_MONITOR values for settings and
    /// SYSTEMINFOR values for labels and table building. Each value list has a matching ...ToSMBVal
    /// code list, and row i of one always belongs with row i of the other, so a builder must add to
    /// both in the same order.
    /// </summary>
    class MS7A76_1 : Mainboard
    {
        /// <summary>
        /// Slave address and register pairs passed to ByteRead and ByteWrite: the _SLV member is
        /// the device and the _PORT member the register. C# allows repeated values, so several
        /// members are numerically equal, and Enum.ToString on such a value may return any of the
        /// equal names; compare the numbers, not the names.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x8A,
            VOL1_PORT = 0xFF,

            /// <summary>
            /// VOL2 and VOL3 share a slave address and differ only in register, as several pairs
            /// below do, so changing one slave value moves every setting that uses that device.
            /// </summary>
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

            REFVOL5_SLV = 0x8A,
            REFVOL5_PORT = 0xFF,

            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 0x03,

            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x02,

            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x03,

            /// <summary>
            /// Same pair as REFVOL6, so PCH_V and DMI_V read and write one register while looking
            /// it up in different tables, DDRRef6 and DDRRef9.
            /// </summary>
            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 0x03,

            /// <summary>
            /// Same pair as VOL6, so DRAM_V and DDR_DATA_REF_V share one register through the Vol6
            /// and DDRRef10 tables; a write through either one changes what the other reads back.
            /// </summary>
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 0x01,

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }

        /// <summary>
        /// Warning limits in table units; getVol divides those units by 100000, so 136000 reads as
        /// 1.36. IsWarningLevel and getWarningLevel read the FSB pair and the _Upper members, and
        /// an entry at or above its _Upper value counts as a warning.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// FSB limits are compared with FSB table entries as they are, with no 100000 scaling;
            /// any entry outside 97..103 warns.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,
            /// <summary>
            /// 136000 lies exactly on the Vol1 grid: (136000 - 60000) / 500 = 152 steps, plus the
            /// leading -1 row, puts it at row 153.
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
            Vol6_Upper = 141000,
            Vol6_Lower = 0,
            /// <summary>
            /// RefVol_Upper applies to the DDRRef table, where 281000 is code 31 of the second
            /// segment, row 126 + 31 = 157.
            /// </summary>
            RefVol_Upper = 281000,
            RefVol_Lower = 0,
            /// <summary>
            /// This limit is absolute, but the DDRRef2 rows shift with the DRAM voltage read at
            /// build time, so the row that reaches 81000 moves whenever that table is rebuilt.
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
            RefVol10_Upper= 350000,
            RefVol10_Lower = 0,

            /// <summary>
            /// Offset limits use the units of the offset tables, which step by 100 from 0: 5000 is
            /// row 50, 10000 is row 100 and 20000 is row 200.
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
        /// Opens the INI file that getVol and setVol use for the CPU, GPU and Ring keys, then fills
        /// every lookup table before any other member can be called.
        /// </summary>
        public MS7A76_1()
        {

            // The path is built by plain concatenation onto strWindir, so that value has to end
            // with a directory separator for the path to be well formed.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            // Parallel.For treats maxNum as exclusive, so indexes 0 to 31 are visited; an index
            // with no case in buildTable does nothing.
            int minNum = 0;
            int maxNum = 32;
            // Iterations run concurrently in no set order, and Parallel.For returns only after all
            // of them finish. The tables are therefore complete when the constructor returns, but
            // no builder can rely on another having run before it.
            Parallel.For(minNum, maxNum, x =>
            {
                // Logs the SYSTEMINFOR name for each index; an index with no matching enum member
                // is logged as its number.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)x).ToString()), false);
                buildTable(x);
            });
        }

        /// <summary>
        /// Returns the current value of one setting divided by 100000 and sets pos1 to its row in
        /// the matching table. When bHWAction is false, or the item's SystemInfor label is empty,
        /// no hardware or BIOS is touched: pos1 stays 0 and the cached m_ field is returned. pos1
        /// comes back as -1 when a register code has no row, and the cached value is then left
        /// unchanged. An unlisted Vol code returns 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float fVol;
            pos1 = 0;
            fVol = 0.0f;
            byte bb = 0;
            List<String> biosVal = new List<string>();
            string val = "";
            bool retVal = false;
            // Cases take one of four shapes. Ring, core and GT read a BIOS or INI value and snap
            // it to a row. The SMBus settings look a register code up by exact match. Offsets look
            // their value up in a table with steps of 100. HW items use a raw reading with no
            // table.
            switch (Vol)
            {
                case (int)DEGREE_OF_MONITOR.RING_MUILTIPLIER:
                    // The ring case reports a row, not a ratio: fVol ends up as pos1, so the
                    // meaningful result is pos1, and the return value is that row divided by
                    // 100000.
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DEGREE_OF_RING_MUILTIPLIER, 0).Equals(""))
                    {
                        // A Ring value saved in the INI file takes precedence over the BIOS; an
                        // empty or whitespace value falls through to the BIOS lookup.
                        val = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(val))
                        {
                            // GetBIOS reports success through retVal. If it fails, or the text
                            // does not convert, fVol becomes -1, which finds no row in RingRatio
                            // unless that table holds -1.
                            val = Class_MSIBIOSDataService.GetBIOS(ref biosVal, "Ring Ratio", ref retVal);
                            if (retVal)
                            {
                                try
                                {
                                    fVol = Class_LogMessage.StringToInt(val);
                                }
                                catch (Exception)
                                {
                                    fVol = -1;
                                }
                            }
                            else
                                fVol = -1;
                        }
                        else
                        {
                            // Convert.ToInt16 throws FormatException on non-numeric text, and this
                            // branch has no try/catch, so the Ring key must hold a plain integer.
                            fVol = Convert.ToInt16(val);
                        }

                        // IndexOf gives -1 when the ratio is not in RingRatio, and that -1 is what
                        // the caller then receives.
                        pos1 = vt.RingRatio.IndexOf(fVol);
                    }
                    fVol = pos1;
                    break;
                case (int)DEGREE_OF_MONITOR.CPU_CORE_V:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_1, 0).Equals(""))
                    {
                        // setVol writes "on" to the CPU key after it sets a core voltage. From
                        // then on the BIOS is skipped and getVCoreOffset supplies the value.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            val = Class_MSIBIOSDataService.GetBIOS(ref biosVal, "CPU Core Voltage", ref retVal);
                            // When the plain lookup fails, a second attempt goes through GetBIOSC
                            // with a trailing-space item name and the Overclocking section; the
                            // retVal from this call decides the branch below.
                            if (!retVal)
                                val = Class_MSIBIOSDataService.GetBIOSC(ref biosVal, "CPU Core Voltage ", "Overclocking", ref retVal, "", "", 1);

                            if (retVal)
                            {
                                try
                                {
                                    // BIOS values are scaled by 100 onto the table grid, so a
                                    // reading of 1250 becomes 125000. A zero or negative result,
                                    // or text that fails to convert, falls back to getVCoreOffset.
                                    int offset = (int)Class_LogMessage.StringToInt(val);
                                    m_Vol1 = (offset > 0) ? offset * 100 : getVCoreOffset();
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
                        {
                            m_Vol1 = getVCoreOffset();
                        }
                        // Snaps the value to the Vol1 row that GetVoltageDiscount ranks lowest
                        // against it; OrderBy is stable, so on a tie the earlier row wins. First
                        // throws on an empty sequence, so this path needs buildVolTable1 to have
                        // run.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        // After the snap, m_Vol1 holds the table value rather than the raw
                        // reading, so a later call with bHWAction false returns a value on the
                        // grid.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                        {
                            m_Vol1 = vt.Vol1[pos1];
                        }
                    }
                    fVol = m_Vol1;
                    break;
                case (int)DEGREE_OF_MONITOR.PLL_SA_V:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_2, 0).Equals(""))
                    {
                        // Reads the SA voltage register code.
                        bb = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        // The Vol2 table has a row for code 128 (row 45, 105000) but none for 0,
                        // and setVol sends code 128 as 0. Lifting a raw 0 to 0x80 keeps reads and
                        // writes on the same row.
                        if (bb == 0)
                        {
                            bb = 0x80;
                        }
                        // IndexOf gives -1 for a code with no row; the range check then leaves
                        // m_Vol2 as it was, and pos1 = -1 goes back to the caller.
                        pos1 = vt.Vol2ToSMBVal.IndexOf(bb);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                        {
                            m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    fVol = m_Vol2;
                    break;
                case (int)DEGREE_OF_MONITOR.PLL_IO_V:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_3, 0).Equals(""))
                    {
                        bb = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // Here the mapping runs the other way: the Vol3 table holds code 0 (row
                        // 35, 95000) and no 128, so a raw 0x80 is folded onto 0.
                        if (bb == 0x80)
                            bb = 0x00;

                        pos1 = vt.Vol3ToSMBVal.IndexOf(bb);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                        {
                            m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    fVol = m_Vol3;
                    break;
                case (int)DEGREE_OF_MONITOR.CPU_GT_IO_V:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_4, 0).Equals(""))
                    {
                        // Same read-and-fold pattern as PLL_IO_V, against the Vol4 codes 168..129
                        // and 0..100, where code 0 is row 40 (100000).
                        bb = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (bb == 0x80)
                            bb = 0x00;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(bb);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                        {
                            m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    fVol = m_Vol4;
                    break;
                case (int)DEGREE_OF_MONITOR.PLL_OC_V:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_5, 0).Equals(""))
                    {
                        // Vol5 codes run 188..129 and then 0..80; a raw 0x80 becomes 0, which is
                        // row 60 (120000).
                        bb = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (bb == 0x80)
                            bb = 0x00;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(bb);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                        {
                            m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    fVol = m_Vol5;
                    break;
                case (int)DEGREE_OF_MONITOR.DRAM_V:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_6, 0).Equals(""))
                    {
                        // DRAM_V uses the lifting rule of Vol2: its table has a row for code 128
                        // (row 60, 120000) and none for 0. setVol and buildRefVolTable2 both call
                        // this case to learn the current DRAM row.
                        bb = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (bb == 0)
                            bb = 0x80;
                        pos1 = vt.Vol6ToSMBVal.IndexOf(bb);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                        {
                            m_Vol6 = vt.Vol6[pos1];
                        }

                    }
                    fVol = m_Vol6;
                    break;
                case (int)DEGREE_OF_MONITOR.DDR_VREF_V:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_REF_1, 0).Equals(""))
                    {
                        // DDRRef codes are 254..129 and then 0..127; a raw 0x80 is folded to 0,
                        // which is row 126 (250000).
                        bb = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (bb == 0x80)
                            bb = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(bb);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                        {
                            m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    fVol = m_RefVol1;
                    break;
                case (int)DEGREE_OF_MONITOR.CH_A_VREF_V:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_REF_2, 0).Equals(""))
                    {
                        // CH_A looks its code up in DDRRef2, whose code-128 row holds half the
                        // DRAM value seen when the table was built.
                        bb = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (bb == 0)
                            bb = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(bb);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                        {
                            m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }
                    fVol = m_RefVol2;
                    break;
                case (int)DEGREE_OF_MONITOR.CH_B_VREF_V:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_REF_3, 0).Equals(""))
                    {
                        bb = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (bb == 0)
                            bb = 0x80;

                        // CH_B reads its own register but looks the code up in DDRRef2, the same
                        // table as CH_A, so both channels share one set of rows and values.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(bb);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                        {
                            m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }
                    fVol = m_RefVol3;
                    break;
                case (int)DEGREE_OF_MONITOR.CPU_VTT_V:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_REF_4, 0).Equals(""))
                    {
                        // CPU_VTT_V codes follow the Vol4 layout, 168..129 and then 0..100; 0x80
                        // folds to 0, which is row 40 (100000).
                        bb = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (bb == 0x80)
                            bb = 0x00;

                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(bb);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                        {
                            m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }
                    fVol = m_RefVol4;
                    break;
                case (int)DEGREE_OF_MONITOR.CPU_GT_V:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_REF_5, 0).Equals(""))
                    {
                        // The GPU key mirrors the CPU key: setVol sets it to "on" after a GT
                        // write, and from then on getGTOffset is used instead of the BIOS.
                        if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                        {

                            val = Class_MSIBIOSDataService.GetBIOS(ref biosVal, "CPU GT Voltage", ref retVal);
                            if (!retVal)
                                val = Class_MSIBIOSDataService.GetBIOSC(ref biosVal, "CPU GT Voltage ", "Overclocking", ref retVal, "false", "", 1);
                            if (retVal)
                            {
                                try
                                {
                                    int offset = (int)Class_LogMessage.StringToInt(val);
                                    // A positive BIOS value is scaled by 100, so 1000 becomes
                                    // 100000; any other value, or a failed conversion, uses
                                    // getGTOffset.
                                    m_RefVol5 = (offset > 0) ? offset * 100 : getGTOffset();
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

                        // Snapped to the DDRRef5 row that GetVoltageDiscount ranks lowest, as with
                        // the core voltage. DDRRef5 must already be built or First throws.
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())
                        {
                            m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }

                    fVol = m_RefVol5;
                    break;
                case (int)DEGREE_OF_MONITOR.PCH_V:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_REF_6, 0).Equals(""))
                    {
                        // PCH_V codes follow the Vol4 layout. This register is also the one DMI_V
                        // reads.
                        bb = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (bb == 0x80)
                            bb = 0x00;

                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(bb);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                        {
                            m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }
                    fVol = m_RefVol6;
                    break;
                case (int)DEGREE_OF_MONITOR.ST_PLL_V:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_REF_7, 0).Equals(""))
                    {
                        // ST_PLL_V uses the lifting rule: DDRRef7 has a row for code 128 (row 40,
                        // 100000) and none for 0.
                        bb = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (bb == 0)
                            bb = 0x80;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(bb);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                        {
                            m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }
                    fVol = m_RefVol7;
                    break;
                case (int)DEGREE_OF_MONITOR.CPU_PLL_V:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_REF_8, 0).Equals(""))
                    {
                        // CPU_PLL_V codes follow the Vol4 layout; a raw 0x80 folds to 0.
                        bb = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (bb == 0x80)
                            bb = 0x00;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(bb);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                        {
                            m_RefVol8 = vt.DDRRef8[pos1];
                        }
                    }
                    fVol = m_RefVol8;
                    break;
                case (int)DEGREE_OF_MONITOR.DMI_V:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_REF_9, 0).Equals(""))
                    {
                        // DMI_V codes follow the Vol3 layout, 163..129 and then 0..105.
                        bb = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                        if (bb == 0x80)
                            bb = 0x00;

                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(bb);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                        {
                            m_RefVol9 = vt.DDRRef9[pos1];
                        }
                    }
                    fVol = m_RefVol9;
                    break;
                case (int)DEGREE_OF_MONITOR.DDR_DATA_REF_V:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_REF_10, 0).Equals(""))
                    {
                        // DDR_DATA_REF_V codes run 138..129 and then 0..80; 0x80 folds to 0, which
                        // is row 10 (330000).
                        bb = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        if (bb == 0x80)
                            bb = 0x00;
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(bb);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                        {
                            m_RefVol10 = vt.DDRRef10[pos1];
                        }
                    }
                    fVol = m_RefVol10;
                    break;
                case (int)DEGREE_OF_MONITOR.VOL_OFFSET_1:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_OFFSET_1, 0).Equals(""))
                    {
                        // The numbers passed to getVolOffset do not follow enum order: OFFSET_1
                        // uses 0, OFFSET_2 uses 2, OFFSET_3 uses 1, and the rest use 3, 4 and 5.
                        // setVol passes the same numbers to setVolOffset, so change both together.
                        m_VolOffset1 = getVolOffset(0);
                        // The offset is stored as read. pos1 is its row when the value lies on the
                        // 100-step grid and -1 otherwise.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    fVol = m_VolOffset1;
                    break;
                case (int)DEGREE_OF_MONITOR.VOL_OFFSET_2:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_OFFSET_2, 0).Equals(""))
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    fVol = m_VolOffset2;
                    break;
                case (int)DEGREE_OF_MONITOR.VOL_OFFSET_3:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_OFFSET_3, 0).Equals(""))
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    fVol = m_VolOffset3;
                    break;
                case (int)DEGREE_OF_MONITOR.VOL_OFFSET_4:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_OFFSET_4, 0).Equals(""))
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    fVol = m_VolOffset4;
                    break;
                case (int)DEGREE_OF_MONITOR.VOL_OFFSET_5:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_OFFSET_5, 0).Equals(""))
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    fVol = m_VolOffset5;
                    break;
                case (int)DEGREE_OF_MONITOR.VOL_OFFSET_6:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_OFFSET_6, 0).Equals(""))
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    fVol = m_VolOffset6;
                    break;
                case (int)DEGREE_OF_MONITOR.HW_1:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.FUNCTION_SIGN_INDEX_42, 0).Equals(""))
                    {
                        // HW_1 reads once, with no retry, unlike HW_2 to HW_7.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    // Scaling by 100 here and dividing by 100000 at the end means the HW items
                    // return the reading divided by 1000.
                    fVol = (m_HWVol1 * 100);
                    break;
                case (int)DEGREE_OF_MONITOR.HW_2:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.FUNCTION_SIGN_INDEX_43, 0).Equals(""))
                    {
                        // Retries while the reading is zero or negative, for up to seven reads:
                        // the break fires once idx reaches 6, after the seventh read. A source
                        // that never goes positive returns its last value. HW_2 doubles every
                        // reading.
                        int idx = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (idx > 5)
                                break;
                            idx++;
                        } while (m_HWVol2 <= 0);
                    }
                    fVol = (m_HWVol2 * 100);
                    break;
                case (int)DEGREE_OF_MONITOR.HW_3:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.FUNCTION_SIGN_INDEX_44, 0).Equals(""))
                    {
                        int idx = 0;
                        do
                        {
                            // Same retry loop as HW_2, without the doubling.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (idx > 5)
                                break;
                            idx++;
                        } while (m_HWVol3 <= 0);
                    }
                    fVol = (m_HWVol3 * 100);
                    break;
                case (int)DEGREE_OF_MONITOR.HW_4:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.FUNCTION_SIGN_INDEX_45, 0).Equals(""))
                    {
                        int idx = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (idx > 5)
                                break;
                            idx++;
                        } while (m_HWVol4 <= 0);
                    }
                    fVol = (m_HWVol4 * 100);
                    break;
                case (int)DEGREE_OF_MONITOR.HW_5:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.FUNCTION_SIGN_INDEX_46, 0).Equals(""))
                    {
                        int idx = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (idx > 5)
                                break;
                            idx++;
                        } while (m_HWVol5 <= 0);
                    }
                    fVol = (m_HWVol5 * 100);
                    break;
                case (int)DEGREE_OF_MONITOR.HW_6:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.FUNCTION_SIGN_INDEX_47, 0).Equals(""))
                    {
                        int idx = 0;
                        do
                        {
                            // HW_6 and HW_7 pass the same channel number as HW_3, so all three
                            // report the same source.
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (idx > 5)
                                break;
                            idx++;
                        } while (m_HWVol6 <= 0);
                    }
                    fVol = (m_HWVol6 * 100);
                    break;
                case (int)DEGREE_OF_MONITOR.HW_7:
                    if (bHWAction && !SystemInfor((int)SYSTEMINFOR.FUNCTION_SIGN_INDEX_48, 0).Equals(""))
                    {
                        int idx = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (idx > 5)
                                break;
                            idx++;
                        } while (m_HWVol7 <= 0);
                    }
                    fVol = (m_HWVol7 * 100);
                    break;
            }

            // Single exit for every case, including unknown Vol codes, which return 0.
            return fVol / 100000;
        }
        /// <summary>
        /// Returns the row of each setting's default as a double, or -1 when the default is missing
        /// or the Vol code is not listed. Only the GPU ratio checks a SystemInfor label here. Most
        /// cases give -1 on an empty table, but CPU_CORE_V and CPU_GT_V index element 0 first and
        /// throw.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double fVol = -1;
            switch (Vol)
            {
                case (int)(DEGREE_OF_MONITOR.RING_MUILTIPLIER):
                    // The ring default is always row 0.
                    fVol = 0;
                    break;
                case (int)(DEGREE_OF_MONITOR.CPU_MULTIPLIER):
                    int max = 0, min = 0;
                    // The CPU ratio default is the row of the highest non-turbo ratio that
                    // getCPUMaxMinNonTurboRatio reports.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref max, ref min);
                    fVol = (double)vt.Multiplier.IndexOf(max);
                    break;
                case (int)(DEGREE_OF_MONITOR.GPU_MULTIPLIER):
                    if (!SystemInfor((int)SYSTEMINFOR.FUNCTION_SIGN_INDEX, 0).Equals(""))
                    {
                        int i = 0;
                        // The GPU default reads a value through readMemory at a fixed address and
                        // finds it in GPURatio; the result is -1 if that ratio is not listed.
                        i = Class_PELRAVELCommService.readMemory(Convert.ToUInt32(0xFED15998));
                        fVol = Convert.ToDouble(vt.GPURatio.IndexOf(i));
                    }
                    break;
                case (int)DEGREE_OF_MONITOR.CPU_CORE_V:
                    long aa = 120000;
                    // buildVolTable1 always puts -1 in row 0, so aa becomes -1 and the default is
                    // row 0. 120000 is used only when row 0 holds a non-negative value.
                    if (vt.Vol1[0] < 0) aa = -1;
                    fVol = (double)vt.Vol1.IndexOf(aa);
                    break;
                case (int)DEGREE_OF_MONITOR.PLL_SA_V:
                    // Code 0x80 is row 45 of Vol2 (105000). The Vol3, Vol4 and Vol5 defaults below
                    // are code 0 at rows 35, 40 and 60.
                    fVol = (double)vt.Vol2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)DEGREE_OF_MONITOR.PLL_IO_V:
                    fVol = (double)vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case (int)DEGREE_OF_MONITOR.CPU_GT_IO_V:
                    fVol = (double)vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)DEGREE_OF_MONITOR.PLL_OC_V:
                    fVol = (double)vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case (int)DEGREE_OF_MONITOR.DRAM_V:
                    // Code 0x80 is row 60 of Vol6 (120000). The DDRRef default below is code 0 at
                    // row 126 (250000).
                    fVol = (double)vt.Vol6ToSMBVal.IndexOf(0x80);
                    break;
                case (int)DEGREE_OF_MONITOR.DDR_VREF_V:
                    fVol = (double)vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)DEGREE_OF_MONITOR.CH_A_VREF_V:
                case (int)DEGREE_OF_MONITOR.CH_B_VREF_V:
                    // Code 128 in DDRRef2 is the row holding half the DRAM value from build time;
                    // with DRAM at 120000 that is row 96 (60000).
                    fVol = (double)vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)DEGREE_OF_MONITOR.CPU_VTT_V:
                    fVol = (double)vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)DEGREE_OF_MONITOR.CPU_GT_V:
                    long bb = 100000;
                    // Same rule as CPU_CORE_V: DDRRef5 starts with -1, so the default is row 0.
                    if (vt.DDRRef5[0] < 0) bb=-1;
                    fVol = (double)vt.DDRRef5.IndexOf(bb);
                    break;
                case (int)DEGREE_OF_MONITOR.PCH_V:
                    fVol = (double)vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)DEGREE_OF_MONITOR.ST_PLL_V:
                    // Code 0x80 is row 40 of DDRRef7 (100000). The DDR_DATA_REF_V default below is
                    // code 0 at row 10 (330000).
                    fVol = (double)vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case (int)DEGREE_OF_MONITOR.CPU_PLL_V:
                    fVol = (double)vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;
                case (int)DEGREE_OF_MONITOR.DMI_V:
                    fVol = (double)vt.DDRRef9ToSMBVal.IndexOf(0x00);
                    break;
                case (int)DEGREE_OF_MONITOR.DDR_DATA_REF_V:
                    fVol = (double)vt.DDRRef10ToSMBVal.IndexOf(0x00);
                    break;
                case (int)DEGREE_OF_MONITOR.VOL_OFFSET_1:
                case (int)DEGREE_OF_MONITOR.VOL_OFFSET_2:
                case (int)DEGREE_OF_MONITOR.VOL_OFFSET_3:
                case (int)DEGREE_OF_MONITOR.VOL_OFFSET_4:
                case (int)DEGREE_OF_MONITOR.VOL_OFFSET_5:
                case (int)DEGREE_OF_MONITOR.VOL_OFFSET_6:
                    // All six offsets use the row of 0 in VolOffset2, which is row 0. Every offset
                    // table has the same 991 rows, so the index fits each of them, but VolOffset2
                    // itself must have been built.
                    fVol = (double)vt.VolOffset2.IndexOf(0);
                    break;
            }
            return fVol;
        }

        /// <summary>
        /// Tells whether row pos of the setting's table is at or above that setting's warning
        /// limit. pos is not range-checked, so it must be a valid row. Settings with no case, such
        /// as DMI_V and DDR_DATA_REF_V, never warn.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool isWarningLevel = false;
            // FSB is tested before the switch and has no case inside it, so this band check is all
            // it gets; it is the only setting with a lower bound.
            if (Vtype == (int)DEGREE_OF_MONITOR.FSB)
            {
                if (vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper
                    || vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower)
                    isWarningLevel = true;
            }

            switch (Vtype)
            {
                case (int)DEGREE_OF_MONITOR.CPU_CORE_V:
                    // The -1 row of Vol1 never warns; rows from 153 (136000) upward do.
                    if (vt.Vol1[pos] >= ((long)VOLTAGE_THRESHOLD.Vol1_Upper))
                        isWarningLevel = true;
                    break;
                case (int)DEGREE_OF_MONITOR.PLL_SA_V:
                    if (vt.Vol2[pos] >= ((long)VOLTAGE_THRESHOLD.Vol2_Upper))
                        isWarningLevel = true;
                    break;
                case (int)DEGREE_OF_MONITOR.PLL_IO_V:
                    if (vt.Vol3[pos] >= ((long)VOLTAGE_THRESHOLD.Vol3_Upper))
                        isWarningLevel = true;
                    break;
                case (int)DEGREE_OF_MONITOR.CPU_GT_IO_V:
                    if (vt.Vol4[pos] >= ((long)VOLTAGE_THRESHOLD.Vol4_Upper))
                        isWarningLevel = true;
                    break;
                case (int)DEGREE_OF_MONITOR.PLL_OC_V:
                    if (vt.Vol5[pos] >= ((long)VOLTAGE_THRESHOLD.Vol5_Upper))
                        isWarningLevel = true;
                    break;
                case (int)DEGREE_OF_MONITOR.DRAM_V:
                    if (vt.Vol6[pos] >= ((long)VOLTAGE_THRESHOLD.Vol6_Upper))
                        isWarningLevel = true;
                    break;
                case (int)DEGREE_OF_MONITOR.DDR_VREF_V:
                    if (vt.DDRRef[pos] >= ((long)VOLTAGE_THRESHOLD.RefVol_Upper))
                        isWarningLevel = true;
                    break;
                // CH_A and CH_B share DDRRef2 and its 81000 limit.
                case (int)DEGREE_OF_MONITOR.CH_A_VREF_V:
                case (int)DEGREE_OF_MONITOR.CH_B_VREF_V:
                    if (vt.DDRRef2[pos] >= ((long)VOLTAGE_THRESHOLD.RefVol2_Upper))
                        isWarningLevel = true;
                    break;
                case (int)DEGREE_OF_MONITOR.CPU_VTT_V:
                    if (vt.DDRRef4[pos] >= ((long)VOLTAGE_THRESHOLD.RefVol4_Upper))
                        isWarningLevel = true;
                    break;
                case (int)DEGREE_OF_MONITOR.CPU_GT_V:
                    if (vt.DDRRef5[pos] >= ((long)VOLTAGE_THRESHOLD.RefVol5_Upper))
                        isWarningLevel = true;
                    break;
                case (int)DEGREE_OF_MONITOR.PCH_V:
                    if (vt.DDRRef6[pos] >= ((long)VOLTAGE_THRESHOLD.RefVol6_Upper))
                        isWarningLevel = true;
                    break;
                case (int)DEGREE_OF_MONITOR.ST_PLL_V:
                    if (vt.DDRRef7[pos] >= ((long)VOLTAGE_THRESHOLD.RefVol7_Upper))
                        isWarningLevel = true;
                    break;
                case (int)DEGREE_OF_MONITOR.CPU_PLL_V:
                    if (vt.DDRRef8[pos] >= ((long)VOLTAGE_THRESHOLD.RefVol8_Upper))
                        isWarningLevel = true;
                    break;
                // OFFSET_1 and OFFSET_2 are checked against VolOffset2, and OFFSET_4 to OFFSET_6
                // against VolOffset4. The offset tables are identical, so the same pos gives the
                // same answer as long as those tables exist.
                case (int)DEGREE_OF_MONITOR.VOL_OFFSET_1:
                case (int)DEGREE_OF_MONITOR.VOL_OFFSET_2:
                    if (vt.VolOffset2[pos] >= (long)(VOLTAGE_THRESHOLD.VolOffset2_Upper))
                        isWarningLevel = true;
                    break;
                case (int)DEGREE_OF_MONITOR.VOL_OFFSET_3:
                    if (vt.VolOffset3[pos] >= (long)(VOLTAGE_THRESHOLD.VolOffset3_Upper))
                        isWarningLevel = true;
                    break;
                case (int)DEGREE_OF_MONITOR.VOL_OFFSET_4:
                case (int)DEGREE_OF_MONITOR.VOL_OFFSET_5:
                case (int)DEGREE_OF_MONITOR.VOL_OFFSET_6:
                    if (vt.VolOffset4[pos] >= (long)(VOLTAGE_THRESHOLD.VolOffset4_Upper))
                        isWarningLevel = true;
                    break;
            }

            return isWarningLevel;
        }

        /// <summary>
        /// Sets the selectable range for one setting. minIndex is 0, or the row of the FSB lower
        /// bound, and maxIndex is the row that GetVoltageDiscount ranks closest to the _Upper
        /// limit. Unlisted Vtype values leave both refs unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string val;
            int volVal;
            switch (Vtype)
            {
                case (int)DEGREE_OF_MONITOR.FSB:
                    // FSB needs exact float matches for 97 and 103; when either is missing, the
                    // range opens to the first or the last row.
                    if (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1)
                        minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower);
                    else
                        minIndex = 0;

                    if (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1)
                        maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper);
                    else
                        maxIndex = vt.FSB.Count() - 1;
                    break;
                case (int)DEGREE_OF_MONITOR.CPU_CORE_V:
                    {
                        val = vt.Vol1.OrderBy(p => (GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p))).First().ToString();
                        volVal = (int)Convert.ToDouble(val);

                        // For voltage tables a missing value gives maxIndex 0, while the offset
                        // cases below fall back to the last row.
                        if (vt.Vol1.IndexOf(volVal) > -1)
                            maxIndex = vt.Vol1.IndexOf(volVal);
                        else
                            maxIndex = 0;

                        // minIndex is 0 for every voltage, which includes the -1 row of Vol1 and
                        // DDRRef5.
                        minIndex = 0;
                        break;
                    }
                case (int)DEGREE_OF_MONITOR.PLL_SA_V:
                    {
                        // For Vol2 the limit 121000 lies on the grid at code 144, so maxIndex is
                        // row 45 + 16 = 61.
                        val = vt.Vol2.OrderBy(p => (GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p))).First().ToString();
                        volVal = (int)Convert.ToDouble(val);

                        if (vt.Vol2.IndexOf(volVal) > -1)
                            maxIndex = vt.Vol2.IndexOf(volVal);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                        break;
                    }
                case (int)DEGREE_OF_MONITOR.PLL_IO_V:
                    {
                        val = vt.Vol3.OrderBy(p => (GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p))).First().ToString();
                        volVal = (int)Convert.ToDouble(val);

                        if (vt.Vol3.IndexOf(volVal) > -1)
                            maxIndex = vt.Vol3.IndexOf(volVal);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                        break;
                    }
                case (int)DEGREE_OF_MONITOR.CPU_GT_IO_V:
                    {
                        val = vt.Vol4.OrderBy(p => (GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p))).First().ToString();
                        volVal = (int)Convert.ToDouble(val);

                        if (vt.Vol4.IndexOf(volVal) > -1)
                            maxIndex = vt.Vol4.IndexOf(volVal);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                        break;
                    }
                case (int)DEGREE_OF_MONITOR.PLL_OC_V:
                    {
                        val = vt.Vol5.OrderBy(p => (GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p))).First().ToString();
                        volVal = (int)Convert.ToDouble(val);

                        if (vt.Vol5.IndexOf(volVal) > -1)
                            maxIndex = vt.Vol5.IndexOf(volVal);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                        break;
                    }
                case (int)DEGREE_OF_MONITOR.DRAM_V:
                    {
                        val = vt.Vol6.OrderBy(p => (GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p))).First().ToString();
                        volVal = (int)Convert.ToDouble(val);

                        if (vt.Vol6.IndexOf(volVal) > -1)
                            maxIndex = vt.Vol6.IndexOf(volVal);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                        break;
                    }
                case (int)DEGREE_OF_MONITOR.DDR_VREF_V:
                    {
                        val = vt.DDRRef.OrderBy(p => (GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p))).First().ToString();
                        volVal = (int)Convert.ToDouble(val);

                        if (vt.DDRRef.IndexOf(volVal) > -1)
                            maxIndex = vt.DDRRef.IndexOf(volVal);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                        break;
                    }
                case (int)DEGREE_OF_MONITOR.CH_A_VREF_V:
                case (int)DEGREE_OF_MONITOR.CH_B_VREF_V:
                    {
                        // With DRAM at 120000, DDRRef2 steps by 500 from 60000 at row 96, so 81000
                        // is row 96 + 42 = 138; another DRAM value moves this row.
                        val = vt.DDRRef2.OrderBy(p => (GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p))).First().ToString();
                        volVal = (int)Convert.ToDouble(val);

                        if (vt.DDRRef2.IndexOf(volVal) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(volVal);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                        break;
                    }
                case (int)DEGREE_OF_MONITOR.CPU_VTT_V:
                    {
                        val = vt.DDRRef4.OrderBy(p => (GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p))).First().ToString();
                        volVal = (int)Convert.ToDouble(val);

                        if (vt.DDRRef4.IndexOf(volVal) > -1)
                            maxIndex = vt.DDRRef4.IndexOf(volVal);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                        break;
                    }
                case (int)DEGREE_OF_MONITOR.CPU_GT_V:
                    {
                        val = vt.DDRRef5.OrderBy(p => (GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p))).First().ToString();
                        volVal = (int)Convert.ToDouble(val);

                        if (vt.DDRRef5.IndexOf(volVal) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(volVal);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                        break;
                    }
                case (int)DEGREE_OF_MONITOR.PCH_V:
                    {
                        val = vt.DDRRef6.OrderBy(p => (GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p))).First().ToString();
                        volVal = (int)Convert.ToDouble(val);

                        if (vt.DDRRef6.IndexOf(volVal) > -1)
                            maxIndex = vt.DDRRef6.IndexOf(volVal);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                        break;
                    }
                case (int)DEGREE_OF_MONITOR.ST_PLL_V:
                    {
                        val = vt.DDRRef7.OrderBy(p => (GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p))).First().ToString();
                        volVal = (int)Convert.ToDouble(val);

                        if (vt.DDRRef7.IndexOf(volVal) > -1)
                            maxIndex = vt.DDRRef7.IndexOf(volVal);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                        break;
                    }
                case (int)DEGREE_OF_MONITOR.CPU_PLL_V:
                    {
                        val = vt.DDRRef8.OrderBy(p => (GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p))).First().ToString();
                        volVal = (int)Convert.ToDouble(val);

                        if (vt.DDRRef8.IndexOf(volVal) > -1)
                            maxIndex = vt.DDRRef8.IndexOf(volVal);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                        break;
                    }
                case (int)DEGREE_OF_MONITOR.VOL_OFFSET_1:
                case (int)DEGREE_OF_MONITOR.VOL_OFFSET_2:
                    {
                        // OFFSET_1 and OFFSET_2 both use VolOffset1 and the 5000 limit, which is
                        // row 50. If nothing matched, maxIndex would be the last row, 990.
                        val = vt.VolOffset1.OrderBy(p => (GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p))).First().ToString();
                        volVal = (int)Convert.ToDouble(val);
                        if (vt.VolOffset1.IndexOf(volVal) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(volVal);
                        else
                            maxIndex = vt.VolOffset1.Count() - 1;

                        minIndex = 0;
                        break;
                    }
                case (int)DEGREE_OF_MONITOR.VOL_OFFSET_3:
                    {
                        // 10000 is row 100 of VolOffset3.
                        val = vt.VolOffset3.OrderBy(p => (GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p))).First().ToString();
                        volVal = (int)Convert.ToDouble(val);

                        if (vt.VolOffset3.IndexOf(volVal) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(volVal);
                        else
                            maxIndex = vt.VolOffset3.Count() - 1;

                        minIndex = 0;
                        break;
                    }
                case (int)DEGREE_OF_MONITOR.VOL_OFFSET_4:
                case (int)DEGREE_OF_MONITOR.VOL_OFFSET_5:
                case (int)DEGREE_OF_MONITOR.VOL_OFFSET_6:
                    {
                        // OFFSET_4 to OFFSET_6 all use VolOffset4, where 20000 is row 200.
                        val = vt.VolOffset4.OrderBy(p => (GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p))).First().ToString();
                        volVal = (int)Convert.ToDouble(val);

                        if (vt.VolOffset4.IndexOf(volVal) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(volVal);
                        else
                            maxIndex = vt.VolOffset4.Count() - 1;

                        minIndex = 0;
                        break;
                    }
            }
        }

        /// <summary>
        /// Builds Vol1: a leading -1 row, then 60000 to 152000 in steps of 500, 186 rows in all.
        /// The do-while stops only on an exact match with the top value, so the top minus the
        /// bottom must stay a multiple of 500 or the loop never ends.
        /// </summary>
        private void buildVolTable1()
        {
            long vLowestVolt = 60000;
            long vHighestVolt = 152000;
            long voltTmp = 0;
            int step = 0;

            // getVolDefault picks this -1 row as the core default, and IsWarningLevel never flags
            // it.
            vt.Vol1.Add(-1);
            do
            {
                voltTmp = (long)(vLowestVolt + 500 * step);
                vt.Vol1.Add(voltTmp);

                step++;
            } while (voltTmp != vHighestVolt);
        }

        /// <summary>
        /// Builds Vol2 in two segments: codes 45 down to 1 give 60000..104000, then codes 128 to
        /// 223 give 105000..200000, in steps of 1000. Code 0 has no row, which is why getVol reads
        /// 0 as 128.
        /// </summary>
        private void buildVolTable2()
        {
            int SMBusIntThreshold = 45;
            int SMBusDecThreshold = 128;
            int int_I;

            for (int_I = SMBusIntThreshold; int_I >= 1; int_I--)
            {


                vt.Vol2ToSMBVal.Add(int_I);
                // (int_I - 45) * 44000 / -44 is 1000 for each code below 45, so code 45 gives
                // 60000 and code 1 gives 104000; the multiply runs before the divide, so the
                // result stays exact.
                vt.Vol2.Add(60000 + (Math.Abs((int_I - SMBusIntThreshold) * 44000 / -44)));
            }

            for (int_I = 128; int_I <= 128 + 95; int_I++)
            {


                vt.Vol2ToSMBVal.Add(int_I);
                // Code 128 gives 105000 and each higher code adds 1000, reaching 200000 at code
                // 223.
                vt.Vol2.Add(105000 + (Math.Abs((int_I - SMBusDecThreshold) * 95000) / 95));
            }
        }

        /// <summary>
        /// Builds Vol3: codes 163 down to 129 give 60000..94000, then codes 0 to 105 give
        /// 95000..200000, 141 rows. Code 128 has no row, which is why getVol folds 0x80 to 0.
        /// </summary>
        private void buildVolTable3()
        {

            int SMBusIntThreshold = 163;
            int SMBusDecThreshold = 129; // start threshold
            int int_I;

            for (int_I = SMBusIntThreshold; int_I >= SMBusDecThreshold; int_I--)
            {


                vt.Vol3ToSMBVal.Add(int_I);
                vt.Vol3.Add(60000 + (Math.Abs((int_I - SMBusIntThreshold) * 34000 / -34)));
            }

            for (int_I = 0; int_I <= 0 + 105; int_I++)
            {


                vt.Vol3ToSMBVal.Add(int_I);
                vt.Vol3.Add(95000 + (Math.Abs((int_I - 0) * 105000) / 105));
            }
        }

        /// <summary>
        /// Builds Vol4: codes 168 down to 129 give 60000..99000 (40 rows), then codes 0 to 100 give
        /// 100000..200000.
        /// </summary>
        private void buildVolTable4()
        {

            int SMBusIntThreshold = 168;
            int SMBusDecThreshold = 129; // start threshold
            int int_I;

            for (int_I = SMBusIntThreshold; int_I >= SMBusDecThreshold; int_I--)
            {


                vt.Vol4ToSMBVal.Add(int_I);
                vt.Vol4.Add(60000 + (Math.Abs((int_I - 168) * 39000 / -39)));
            }

            for (int_I = 0; int_I <= 0 + 100; int_I++)
            {


                vt.Vol4ToSMBVal.Add(int_I);
                vt.Vol4.Add(100000 + (Math.Abs((int_I - 0) * 100000) / 100));
            }
        }

        /// <summary>
        /// Builds Vol5: codes 188 down to 129 give 60000..119000 (60 rows), then codes 0 to 80 give
        /// 120000..200000.
        /// </summary>
        private void buildVolTable5()
        {

            int SMBusIntThreshold = 188;
            int SMBusDecThreshold = 129; // start threshold
            int int_I;

            for (int_I = SMBusIntThreshold; int_I >= SMBusDecThreshold; int_I--)
            {


                vt.Vol5ToSMBVal.Add(int_I);
                vt.Vol5.Add(60000 + (Math.Abs((int_I - SMBusIntThreshold) * 59000 / -59)));
            }

            for (int_I = 0; int_I <= 0 + 80; int_I++)
            {


                vt.Vol5ToSMBVal.Add(int_I);
                vt.Vol5.Add(120000 + (Math.Abs((int_I - 0) * 80000) / 80));
            }
        }

        /// <summary>
        /// Builds Vol6 for DRAM_V: codes 60 down to 1 give 60000..119000, then codes 128 to 228
        /// give 120000..220000. buildRefVolTable2 halves these values, so changing this range also
        /// moves DDRRef2.
        /// </summary>
        private void buildVolTable6()
        {

            int SMBusIntThreshold = 60;
            int SMBusDecThreshold = 128; // start threshold
            int int_I;

            for (int_I = SMBusIntThreshold; int_I >= 1; int_I--)
            {


                vt.Vol6ToSMBVal.Add(int_I);
                vt.Vol6.Add(60000 + (Math.Abs((int_I - SMBusIntThreshold) * 59000 / -59)));
            }

            for (int_I = 128; int_I <= 128 + 100; int_I++)
            {


                vt.Vol6ToSMBVal.Add(int_I);
                vt.Vol6.Add(120000 + (Math.Abs((int_I - SMBusDecThreshold) * 100000) / 100));
            }
        }

        /// <summary>
        /// Each offset table holds 991 rows with value = row * 100, from 0 to 99000, and its code
        /// list is just the row number. All six offset builders are identical.
        /// </summary>
        private void buildVolOffsetTable1()
        {

            for (int int_I = 0; int_I <= 0 + 990; int_I++)
            {
                vt.VolOffset1ToSMBVal.Add(int_I);
                vt.VolOffset1.Add(int_I * 100);
            }
        }

        private void buildVolOffsetTable2()
        {

            for (int int_I = 0; int_I <= 0 + 990; int_I++)
            {
                vt.VolOffset2ToSMBVal.Add(int_I);
                vt.VolOffset2.Add(int_I * 100);
            }
        }

        private void buildVolOffsetTable3()
        {

            for (int int_I = 0; int_I <= 0 + 990; int_I++)
            {
                vt.VolOffset3ToSMBVal.Add(int_I);
                vt.VolOffset3.Add(int_I * 100);
            }
        }

        private void buildVolOffsetTable4()
        {

            for (int int_I = 0; int_I <= 0 + 990; int_I++)
            {
                vt.VolOffset4ToSMBVal.Add(int_I);
                vt.VolOffset4.Add(int_I * 100);
            }
        }

        private void buildVolOffsetTable5()
        {

            for (int int_I = 0; int_I <= 0 + 990; int_I++)
            {
                vt.VolOffset5ToSMBVal.Add(int_I);
                vt.VolOffset5.Add(int_I * 100);
            }
        }

        private void buildVolOffsetTable6()
        {

            for (int int_I = 0; int_I <= 0 + 990; int_I++)
            {
                vt.VolOffset6ToSMBVal.Add(int_I);
                vt.VolOffset6.Add(int_I * 100);
            }
        }
        /// <summary>
        /// Fills the list for one SYSTEMINFOR value; the constructor's parallel loop calls it once
        /// per value. Voltage and offset tables are built only when the item's SystemInfor label is
        /// non-empty, so an unlabeled item keeps an empty table, and its getVol and setVol paths
        /// rely on the same gate.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {

                case (int)SYSTEMINFOR.FUNCTION_SIGN_INDEX:
                    // Ratio tables are filled only while empty, so a repeated call adds nothing.
                    // The voltage builders below have no such check and append on every call.
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.MOTHERBOARD_SIGN_INDEX:
                    break;
                case (int)SYSTEMINFOR.SIGN_OF_RING_MUILTIPLIER_BASE_FREQUENCY:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_CPU_MULTIPLIER:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_BASE_FREQUENCY:
                    // BuildFSBTable is called on every visit, with no emptiness check.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_1:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_1, 0).Equals(""))
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_2:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_2, 0).Equals(""))
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_3:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_3, 0).Equals(""))
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_4:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_4, 0).Equals(""))
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_5:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_5, 0).Equals(""))
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_6:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_6, 0).Equals(""))
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_REF_1:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_REF_1, 0).Equals(""))
                        buildRefVolTable();
                    break;
                // buildRefVolTable2 depends on Vol6 through getVol(DRAM_V), and the parallel loop
                // sets no order between that builder and buildVolTable6.
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_REF_2:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_REF_2, 0).Equals(""))
                        buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_REF_3:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_REF_3, 0).Equals(""))
                        buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_REF_4:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_REF_4, 0).Equals(""))
                        buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_REF_5:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_REF_5, 0).Equals(""))
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_REF_6:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_REF_6, 0).Equals(""))
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_REF_7:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_REF_7, 0).Equals(""))
                        buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_REF_8:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_REF_8, 0).Equals(""))
                        buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_REF_9:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_REF_9, 0).Equals(""))
                        buildRefVolTable9();
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_REF_10:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_REF_10, 0).Equals(""))
                        buildRefVolTable10();
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_OFFSET_1:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_OFFSET_1, 0).Equals(""))
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_OFFSET_2:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_OFFSET_2, 0).Equals(""))
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_OFFSET_3:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_OFFSET_3, 0).Equals(""))
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_OFFSET_4:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_OFFSET_4, 0).Equals(""))
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_OFFSET_5:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_OFFSET_5, 0).Equals(""))
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_OFFSET_6:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_OFFSET_6, 0).Equals(""))
                        buildVolOffsetTable6();
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_FAN_VOL_32:
                    string fanVol;
                    // Fifty text labels from "100 rpm" to "5000 rpm" in steps of 100; callers
                    // receive strings, not numbers.
                    for (int int_I = 1; int_I <= 50; int_I++)
                    {
                        fanVol = ((int_I) * 100) + " rpm";
                        csFanThreshold.Add(fanVol);
                    }
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_FAN_CTRL_CPU:
                // Both fan cases append the same four duty labels, in descending order, to the
                // single csFanCtl list.
                case (int)SYSTEMINFOR.DEGREE_OF_FAN_CTRL_PUMP:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        /// <summary>
        /// Builds DDRRef: codes 254 down to 129 give 124000..249000 (126 rows), then codes 0 to 127
        /// give 250000..377000. Code 128 has no row, which is why getVol folds it to 0.
        /// </summary>
        private void buildRefVolTable()
        {
            int int_I = 254;
            for (; int_I >= 128 + 1; int_I--)
            {
                vt.DDRRefToSMBVal.Add(int_I);
                vt.DDRRef.Add(124000 + (Math.Abs((int_I - 254) * 125000 / -125)));
            }

            for (int_I = 0; int_I <= 0 + 127; int_I++)
            {
                vt.DDRRefToSMBVal.Add(int_I);
                vt.DDRRef.Add(250000 + (Math.Abs((int_I - 0) * 127000) / 127));
            }
        }

        /// <summary>
        /// Builds DDRRef2 around half the current DRAM voltage, so its rows depend on hardware
        /// state at build time. The low segment runs from 12000 up to one step below that
        /// half-value on codes saMax1 down to 1. The high segment runs from the half-value up to
        /// 123500 on codes from 128, both in steps of 500.
        /// </summary>
        private void buildRefVolTable2()
        {
            int pos = 0;
            // Reads the DRAM register to find its Vol6 row. pos comes back -1 when the code has no
            // row, and stays 0 when the DRAM_V label is empty.
            getVol((int)DEGREE_OF_MONITOR.DRAM_V, ref pos, true);
            // Vol6 spans 60000..220000, so vol6 lies between 30000 and 110000; a -1 row falls back
            // to 60000.
            long vol6 = (pos >= 0) ? (vt.Vol6[pos] / 2) : 60000;

            long lowVoltage = 1;
            long incVal = 500;
            long saStd = vol6 - incVal;
            long flag1Max = 128;
            long offset = vol6;

            // Clearing first lets this builder be rerun after a DRAM change without stacking rows.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // Counts the low rows. With DRAM at 120000: vol6 = 60000, saStd = 59500 and saMax1 =
            // (59500 - 12000) / 500 + 1 = 96, so codes 96..1 get 12000..59500. vol6 of at least
            // 30000 keeps saMax1 at 36 or more, so the divisor below is never zero.
            int saMax1 = (int)((saStd - 12000) / incVal) + 1;
            for (int t = saMax1; t >= lowVoltage; t--)
            {
                // Codes above 127 are clamped, so with a high DRAM value several low rows share
                // code 127, and a read of 127 matches only the first of them.
                vt.DDRRef2ToSMBVal.Add(t > 127 ? 127 : t);
                // Linear map from t = saMax1 (12000) to t = 1 (saStd). Both factors are negative
                // or zero, so Math.Abs leaves the value unchanged, and each row lands exactly on a
                // 500 step because vol6 is a multiple of 500.
                vt.DDRRef2.Add(12000 + (Math.Abs((t - saMax1) * (saStd - 12000) / (lowVoltage - saMax1))));
            }

            // With vol6 = 60000, saMax2 = (123500 - 60000) / 500 + 128 = 255, so codes 128..255
            // get 60000..123500. vol6 of at most 110000 keeps saMax2 above 128, so the divisor
            // below is never zero.
            int saMax2 = (int)((123500 - offset) / incVal) + (int)flag1Max;
            for (int t = (int)flag1Max; t <= saMax2; t++)
            {
                // In the 120000 case code 255 is clamped to 254, so the top two rows share code
                // 254 and a read of 254 selects the lower one, 123000.
                vt.DDRRef2ToSMBVal.Add(t > 254 ? 254 : t);
                vt.DDRRef2.Add(offset + (Math.Abs((t - flag1Max) * (123500 - offset) / (saMax2 - flag1Max))));
            }
        }

        /// <summary>
        /// Builds DDRRef3 in the shape DDRRef2 takes when DRAM is 120000: codes 96..1 give
        /// 12000..59500 and codes 128..255 give 60000..123500.
        /// </summary>
        private void buildRefVolTable3()
        {
            int SMBusIntThreshold = 96;
            int SMBusDecThreshold = 128;
            int int_I;

            for (int_I = SMBusIntThreshold; int_I >= 1; int_I--)
            {
                vt.DDRRef3ToSMBVal.Add(int_I);
                vt.DDRRef3.Add(12000 + (Math.Abs((int_I - SMBusIntThreshold) * 47500 / -95)));
            }

            for (int_I = 128; int_I <= 255; int_I++)
            {

                vt.DDRRef3ToSMBVal.Add(int_I);
                vt.DDRRef3.Add(60000 + (Math.Abs((int_I - SMBusDecThreshold) * 63500) / 127));
            }
        }

        /// <summary>
        /// Builds DDRRef4 for CPU_VTT_V with the Vol4 layout: codes 168..129 give 60000..99000 and
        /// codes 0..100 give 100000..200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            int SMBusIntThreshold = 168;
            int SMBusDecThreshold = 129;
            int int_I;

            for (int_I = SMBusIntThreshold; int_I >= SMBusDecThreshold; int_I--)
            {
                vt.DDRRef4ToSMBVal.Add(int_I);
                vt.DDRRef4.Add(60000 + (Math.Abs((int_I - SMBusIntThreshold) * 39000 / -39)));
            }

            for (int_I = 0; int_I <= 100; int_I++)
            {
                vt.DDRRef4ToSMBVal.Add(int_I);
                vt.DDRRef4.Add(100000 + (Math.Abs((int_I - 0) * 100000) / 100));
            }
        }

        /// <summary>
        /// Builds DDRRef5 for CPU_GT_V: a -1 row, then 60000 to 215500 in steps of 500, 313 rows.
        /// As with Vol1, the top must be reachable in whole steps for the loop to end.
        /// </summary>
        private void buildRefVolTable5()
        {
            long vLowestVolt = 60000;
            long vHighestVolt = 215500;
            long voltTmp = 0;
            int step = 0;

            vt.DDRRef5.Add(-1);
            do
            {
                voltTmp = (long)(vLowestVolt + 500 * step);
                vt.DDRRef5.Add(voltTmp);

                step++;
            } while (voltTmp != vHighestVolt);
        }

        /// <summary>
        /// DDRRef6 for PCH_V has the same codes and values as DDRRef4.
        /// </summary>
        private void buildRefVolTable6()
        {
            int SMBusIntThreshold = 168;
            int SMBusDecThreshold = 129;
            int int_I;

            for (int_I = SMBusIntThreshold; int_I >= SMBusDecThreshold; int_I--)
            {
                vt.DDRRef6ToSMBVal.Add(int_I);
                vt.DDRRef6.Add(60000 + (Math.Abs((int_I - SMBusIntThreshold) * 39000 / -39)));
            }

            for (int_I = 0; int_I <= 0 + 100; int_I++)
            {
                vt.DDRRef6ToSMBVal.Add(int_I);
                vt.DDRRef6.Add(100000 + (Math.Abs((int_I - 0) * 100000) / 100));
            }
        }

        /// <summary>
        /// DDRRef7 for ST_PLL_V: codes 40..1 give 60000..99000 and codes 128..228 give
        /// 100000..200000. Code 0 has no row, which is why getVol lifts 0 to 0x80.
        /// </summary>
        private void buildRefVolTable7()
        {
            int SMBusIntThreshold = 40;
            int SMBusDecThreshold = 128;
            int int_I;

            for (int_I = SMBusIntThreshold; int_I >= 1; int_I--)
            {
                vt.DDRRef7ToSMBVal.Add(int_I);
                vt.DDRRef7.Add(60000 + (Math.Abs((int_I - SMBusIntThreshold) * 39000 / -39)));
            }

            for (int_I = 128; int_I <= 228; int_I++)
            {
                vt.DDRRef7ToSMBVal.Add(int_I);
                vt.DDRRef7.Add(100000 + (Math.Abs((int_I - SMBusDecThreshold) * 100000) / 100));
            }
        }

        /// <summary>
        /// DDRRef8 for CPU_PLL_V uses the DDRRef4 layout.
        /// </summary>
        private void buildRefVolTable8()
        {
            int SMBusIntThreshold = 168;
            int SMBusDecThreshold = 129;
            int int_I;

            for (int_I = SMBusIntThreshold; int_I >= SMBusDecThreshold; int_I--)
            {
                vt.DDRRef8ToSMBVal.Add(int_I);
                vt.DDRRef8.Add(60000 + (Math.Abs((int_I - SMBusIntThreshold) * 39000 / -39)));
            }

            for (int_I = 0; int_I <= 0 + 100; int_I++)
            {
                vt.DDRRef8ToSMBVal.Add(int_I);
                vt.DDRRef8.Add(100000 + (Math.Abs((int_I - 0) * 100000) / 100));
            }
        }

        /// <summary>
        /// DDRRef9 for DMI_V uses the Vol3 layout: codes 163..129 and then 0..105, covering
        /// 60000..200000.
        /// </summary>
        private void buildRefVolTable9()
        {
            int SMBusIntThreshold = 163;
            int SMBusDecThreshold = 129;
            int int_I;

            for (int_I = SMBusIntThreshold; int_I >= SMBusDecThreshold; int_I--)
            {
                vt.DDRRef9ToSMBVal.Add(int_I);
                vt.DDRRef9.Add(60000 + (Math.Abs((int_I - SMBusIntThreshold) * 34000 / -34)));
            }

            for (int_I = 0; int_I <= 0 + 105; int_I++)
            {

                vt.DDRRef9ToSMBVal.Add(int_I);
                vt.DDRRef9.Add(95000 + (Math.Abs((int_I - 0) * 105000) / 105));
            }
        }

        /// <summary>
        /// DDRRef10 for DDR_DATA_REF_V: codes 138..129 give 320000..329000 and codes 0..80 give
        /// 330000..410000.
        /// </summary>
        private void buildRefVolTable10()
        {
            int SMBusIntThreshold = 138;
            int SMBusDecThreshold = 129;
            int int_I;

            for (int_I = SMBusIntThreshold; int_I >= SMBusDecThreshold; int_I--)
            {

                vt.DDRRef10ToSMBVal.Add(int_I);
                vt.DDRRef10.Add(320000 + (Math.Abs((int_I - SMBusIntThreshold) * 9000 / -9)));
            }

            for (int_I = 0; int_I <= 0 + 80; int_I++)
            {

                vt.DDRRef10ToSMBVal.Add(int_I);
                vt.DDRRef10.Add(330000 + (Math.Abs((int_I - 0) * 80000) / 80));
            }
        }
        /// <summary>
        /// Applies table row pos to one setting. SMBus settings write the row's code, sending code
        /// 128 as 0 so that getVol's read mapping lands back on the same row. Ring, core, GT and
        /// offset settings go through their own setters. pos is not range-checked, and unlisted Vol
        /// codes do nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                //ring ratio
                case (int)DEGREE_OF_MONITOR.RING_MUILTIPLIER:
                    // The ratio at that row is passed on, not the row itself.
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_RING_MUILTIPLIER, 0).Equals("")) setRingMutilper(vt.RingRatio[pos]);
                    break;
                case (int)DEGREE_OF_MONITOR.CPU_CORE_V:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_1, 0).Equals(""))
                    {
                        // The core value goes to both setVol1 and setRingVol. Setting the CPU flag
                        // makes later getVol calls take getVCoreOffset instead of the BIOS
                        // reading.
                        setVol1((int)vt.Vol1[pos]);
                        setRingVol((int)vt.Vol1[pos]);
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case (int)DEGREE_OF_MONITOR.PLL_SA_V:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_2, 0).Equals(""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 128 ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)DEGREE_OF_MONITOR.PLL_IO_V:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_3, 0).Equals(""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)DEGREE_OF_MONITOR.CPU_GT_IO_V:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_4, 0).Equals(""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;

                case (int)DEGREE_OF_MONITOR.PLL_OC_V:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_5, 0).Equals(""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;

                case (int)DEGREE_OF_MONITOR.DRAM_V:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_6, 0).Equals(""))
                    {
                        int toRatio = 0;

                        // DRAM changes walk from the current row toward pos, at most five rows per
                        // write, instead of jumping straight to pos.
                        getVol((int)DEGREE_OF_MONITOR.DRAM_V, ref toRatio, true);
                        if (toRatio < 0) toRatio = pos;
                        // For example, row 60 to row 72 writes rows 65, 70 and 72, and row 60 to
                        // row 50 writes 55 and 50. When pos equals the current row, pos is still
                        // written once.
                        if (pos >= toRatio)
                        {
                            do
                            {
                                // If the current byte has no row, toRatio is -1, and pos is written
                                // directly.
                                toRatio = ((pos > toRatio + 5) ? toRatio + 5 : pos);
                                // When a step crosses the segment boundary, row 59 sends code 1
                                // and row 60 sends 0, its code 128.
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[toRatio] == 128 ? 0 : vt.Vol6ToSMBVal[toRatio]);
                            } while (pos != toRatio);

                        }
                        else
                        {
                            do
                            {
                                // The downward loop mirrors the upward one and also ends exactly
                                // on pos.
                                toRatio = ((pos < toRatio - 5) ? toRatio - 5 : pos);
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[toRatio] == 128 ? 0 : vt.Vol6ToSMBVal[toRatio]);
                            } while (pos != toRatio);
                        }
                    }
                    break;

                case (int)DEGREE_OF_MONITOR.DDR_VREF_V:
                    // This GPIO call runs before the label check, so it happens even when the VREF
                    // label is empty and no SMBus write follows.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_REF_1, 0).Equals(""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);

                    break;
                case (int)DEGREE_OF_MONITOR.CH_A_VREF_V:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_REF_2, 0).Equals(""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)DEGREE_OF_MONITOR.CH_B_VREF_V:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_REF_3, 0).Equals(""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);

                    break;
                case (int)DEGREE_OF_MONITOR.CPU_VTT_V:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_REF_4, 0).Equals(""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);

                    break;
                case (int)DEGREE_OF_MONITOR.CPU_GT_V:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_REF_5, 0).Equals(""))
                    {
                        // The GT value goes through setGTVol, and the GPU flag makes later getVol
                        // calls use getGTOffset.
                        setGTVol((int)vt.DDRRef5[pos]);
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;
                case (int)DEGREE_OF_MONITOR.PCH_V:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_REF_6, 0).Equals(""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);

                    break;
                case (int)DEGREE_OF_MONITOR.ST_PLL_V:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_REF_7, 0).Equals(""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);

                    break;
                case (int)DEGREE_OF_MONITOR.CPU_PLL_V:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_REF_8, 0).Equals(""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);

                    break;
                case (int)DEGREE_OF_MONITOR.DMI_V:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_REF_9, 0).Equals(""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]);

                    break;
                case (int)DEGREE_OF_MONITOR.DDR_DATA_REF_V:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_REF_10, 0).Equals(""))
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                case (int)DEGREE_OF_MONITOR.VOL_OFFSET_1:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_OFFSET_1, 0).Equals(""))
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)DEGREE_OF_MONITOR.VOL_OFFSET_2:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_OFFSET_2, 0).Equals(""))
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)DEGREE_OF_MONITOR.VOL_OFFSET_3:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_OFFSET_3, 0).Equals(""))
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)DEGREE_OF_MONITOR.VOL_OFFSET_4:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_OFFSET_4, 0).Equals(""))
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)DEGREE_OF_MONITOR.VOL_OFFSET_5:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_OFFSET_5, 0).Equals(""))
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)DEGREE_OF_MONITOR.VOL_OFFSET_6:
                    if (!SystemInfor((int)SYSTEMINFOR.DEGREE_OF_VOL_OFFSET_6, 0).Equals(""))
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Returns a label or flag for each SYSTEMINFOR value; an empty string means the feature is
        /// absent, and the other methods use that to decide whether to touch hardware or build
        /// tables. Unlisted values return empty. Some answers depend on sMB containing "Z2", on the
        /// mailbox lock, or on flag bytes read at call time.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            String a = "";
            byte b;
            switch (info)
            {
                case (int)SYSTEMINFOR.DEGREE_OF_PCH_VENDOR:
                    a = "Intel";
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_MOTHERBOARD_VENDOR:
                    a = sMB;
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_INTEL_GRAPHICS_DEVICE_VENDOR:
                    a = "Intel";
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_GRAPHICS_CARD_VENDOR:
                    a = sMB;
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_SUPER_IO_VENDOR_0:
                    a = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_SUPER_IO_VENDOR_1:
                    a = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_RING_MUILTIPLIER:
                    // LockMailBox is checked on every call and nothing is cached, so the ring
                    // setting can appear or disappear between calls.
                    a = (CPU.LockMailBox()) ? "" : "Ring Ratio";
                    break;
                case (int)SYSTEMINFOR.MOTHERBOARD_SIGN_INDEX:
                    a = "1";
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_BASE_FREQUENCY:
                    // Base clock, core voltage, GT voltage and FUNCTION_SIGN_INDEX_77 are offered
                    // only when sMB contains "Z2".
                    a = sMB.Contains("Z2") ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_CPU_MULTIPLIER:
                    a = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.FUNCTION_SIGN_INDEX:
                    a = "1";
                    break;
                case (int)SYSTEMINFOR.FUNCTION_SIGN_INDEX_2:
                    a = "1";
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_PLL_VIDEO:
                    a = "1";
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_1:
                    a = sMB.Contains("Z2") ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_2:
                    a = "SA voltage";
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_3:
                    a = "IO voltage";
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_5:
                    a = "PLL OC voltage";
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_6:
                    a = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_REF:
                    a = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_REF_5:
                    a = sMB.Contains("Z2") ? "GT voltage" : "";
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_REF_7:
                    a = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_REF_8:
                    a = "ST PLL voltage";
                    break;
                case (int)SYSTEMINFOR.FUNCTION_SIGN_INDEX_42:
                    a = "GT voltage";
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOLTAGE_MODE:
                    a = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_CPU_DMI_VIDEO_OUT:
                    a = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_CPU_CORE_V_IN_VIDEO_OUT:
                    a = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_BIOS_POWER_VIDEO_OUT:
                    a = "PCH voltage";
                    break;

                case (int)SYSTEMINFOR.DEGREE_OF_FAN_CTRL_CPU:
                    a = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_FAN_CTRL_PUMP:
                    a = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_FAN_CTRL_SYS_0:
                    a = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_FAN_CTRL_SYS_1:
                    a = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_FAN_CTRL_SYS_2:
                    a = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.FUNCTION_SIGN_INDEX_70:
                    a = "1";
                    break;

                case (int)SYSTEMINFOR.FUNCTION_SIGN_INDEX_76:
                    a = "1";
                    break;
                case (int)SYSTEMINFOR.FUNCTION_SIGN_INDEX_77:
                    a = (sMB.Contains("Z2") ? "1" : "");
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_TEMPERATURE_CPU:
                    a = "CPU";
                    break;

                case (int)SYSTEMINFOR.DEGREE_OF_TEMPERATURE_SYSTEM:
                    a = "System";
                    break;

                case (int)SYSTEMINFOR.DEGREE_OF_FAN_VOL_32:
                    a = "";
                    break;
                case (int)SYSTEMINFOR.FUNCTION_SIGN_INDEX_83:
                    a = "";
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_HDD_TEMP_2:
                    a = "";
                    break;
                case (int)SYSTEMINFOR.FUNCTION_SIGN_INDEX_96:
                    a = "Intel";
                    break;
                case (int)SYSTEMINFOR.FUNCTION_SIGN_INDEX_97:
                    a = "";
                    break;
                case (int)SYSTEMINFOR.FUNCTION_SIGN_INDEX_99:
                    a = "Realtek";
                    break;
                case (int)SYSTEMINFOR.FUNCTION_SIGN_INDEX_109:
                    a = "1";
                    break;
                case (int)SYSTEMINFOR.FUNCTION_SIGN_INDEX_111:
                    b = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // For a byte, b >> 7 equals 1 exactly when the top bit is set, so any value
                    // from 128 to 255 gives "1".
                    a = ((b >> 7 == 1) ? "1" : "");
                    break;
                case (int)SYSTEMINFOR.FUNCTION_SIGN_INDEX_110:
                    b = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masking with 0x40 keeps only bit 6, so after the shift the test is true
                    // exactly when that bit is set, whatever the other bits hold.
                    b = Convert.ToByte(b & 0x40);
                    a = ((b >> 6 == 1) ? "1" : "");
                    break;
            }
            return a;
        }
        /// <summary>
        /// Returns the on-screen name for a SYSTEMINFOR value from the WPF application resources;
        /// an empty string means no label. It uses the same "Z2" and mailbox rules as SystemInfor,
        /// but the two switches list different items, so DEGREE_OF_VOL_REF, for example, has a
        /// SystemInfor label here and no display name.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string a = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.DEGREE_OF_RING_MUILTIPLIER:
                    // FindResource throws when the key is missing, the cast needs a string
                    // resource, and Application.Current must exist, so this only works inside the
                    // running WPF application.
                    a = (CPU.LockMailBox()) ? "" : (string)Application.Current.FindResource(("m_Ringratio"));
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_1:
                    a = sMB.Contains("Z2") ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_2:
                    a = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_3:
                    a = (string)Application.Current.FindResource("m_IO_V");
                    break;
                // A case that only breaks returns the empty string, the same as having no case at
                // all.
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_4:
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_5:
                    a = (string)Application.Current.FindResource("m_PLLOC_V");
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_6:
                    a = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_REF:
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_REF_1:
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_REF_5:
                    a = sMB.Contains("Z2") ? (string)Application.Current.FindResource("m_GT_V") : "";
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_REF_6:
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_REF_7:
                    a = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_REF_8:
                    a = (string)Application.Current.FindResource("m_STPLL_V");
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_REF_9:
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOL_REF_10:
                    break;
                case (int)SYSTEMINFOR.FUNCTION_SIGN_INDEX_42:
                    a = (string)Application.Current.FindResource("m_GT_V");
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_VOLTAGE_MODE:
                    a = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_CPU_DMI_VIDEO_OUT:
                    a = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_CPU_CORE_V_IN_VIDEO_OUT:
                    a = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_BIOS_POWER_VIDEO_OUT:
                    a = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_FAN_CTRL_CPU:
                    // Fan names are fixed text, not looked up in resources.
                    a = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_FAN_CTRL_PUMP:
                    a = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_FAN_CTRL_SYS_0:
                    a = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_FAN_CTRL_SYS_1:
                    a = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_FAN_CTRL_SYS_2:
                    a = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.FUNCTION_SIGN_INDEX_66:
                    break;
                case (int)SYSTEMINFOR.FUNCTION_SIGN_INDEX_67:
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_TEMPERATURE_CPU:
                    a = (string)Application.Current.FindResource("m_CPU");
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_TEMPERATURE_SYSTEM:
                    a = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_TEMPERATURE_OTHER:
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_CPU_MULTIPLIER:
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_GRAPHICS_CORE_MULTIPLIER:
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_BASE_FREQUENCY:
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_FAN_PWM_OUT:
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_FAN_PWM_OUT_CONTROLED_MODE:
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_FAN_PWM_OUT_STEP_MODE:
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_STRAP_2:
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_STRAP_3:
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_STRAP_4:
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_STRAP_5:
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_STRAP_6:
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_DEVICE_NAME_3:
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_DEVICE_NAME_4:
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_CPU_AUTO_DETACT_1:
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_CPU_AUTO_DETACT_2:
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_CMOS_GPIO_CONTROL:
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_SUPER_IO_NO_SHIFT_PWM:
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_BKProfile:
                    break;
                case (int)SYSTEMINFOR.DEGREE_OF_num:
                    break;
            }
            return a;
        }
        /// <summary>
        /// Setting codes shared by getVol, setVol, getVolDefault, IsWarningLevel and
        /// getWarningLevel. Members count up from 22100000 in declaration order, so CPU_GT_V is
        /// 22100001 and FSB is 22100032. Inserting or moving a member renumbers every later one,
        /// and any stored or passed-in number would then name a different setting.
        /// </summary>
        public enum DEGREE_OF_MONITOR
        {
            CPU_VTT_V = 22100000,
            CPU_GT_V,
            PCH_V,
            ST_PLL_V,
            CPU_PLL_V,
            VOL_OFFSET_1,
            VOL_OFFSET_2,
            VOL_OFFSET_3,
            VOL_OFFSET_4,
            VOL_OFFSET_5,
            VOL_OFFSET_6,
            DRAM_V,
            RING_MUILTIPLIER,
            CPU_CORE_V,
            PLL_SA_V,
            PLL_IO_V,
            CPU_GT_IO_V,
            PLL_OC_V,
            DDR_VREF_V,
            CH_A_VREF_V,
            CH_B_VREF_V,
            DMI_V,
            DDR_DATA_REF_V,
            HW_1,
            HW_2,
            HW_3,
            HW_4,
            HW_5,
            HW_6,
            HW_7,
            CPU_MULTIPLIER,
            GPU_MULTIPLIER,
            FSB
        }
    }
}
