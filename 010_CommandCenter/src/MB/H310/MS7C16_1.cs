/*
 * Describes one Intel mainboard model to the command center. It builds lookup tables that pair
 * voltage values with register codes, reads current settings from Class_MSISMBService, BIOS data,
 * an INI file and the Super I/O monitor, and writes new settings back. The constructor fills the
 * shared vt tables and the fan lists through buildTable. After that, getVol, setVol,
 * getVolDefault, IsWarningLevel and getWarningLevel work on entries of those tables by index.
 * SystemInfor acts as the feature switch: an item whose label is empty gets no table, and getVol
 * and setVol guard their table lookups with the same check. OC_HW_Item supplies the matching
 * captions.
 */
using CommandCenter.Class;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CommandCenter.MB.H310
{
    /// <summary>
    /// Board-specific subclass of Mainboard. The vt table object, read_INI, CPU, sMB,
    /// csFanThreshold, csFanCtl and the m_ caches it uses are not declared here, so they come from
    /// the base class. Every public method in this class overrides a base member.
    /// </summary>
    class MS7C16_1 : Mainboard
    {
        /// <summary>
        /// Slave and port pairs per regulator output. The literal pairs that getVol and setVol pass
        /// to Class_MSISMBService match these entries; for example VOL3 is slave 0x20 port 2, the
        /// pair used for GET_VOLTAGE_4. Several members share a value, which C# enums allow, so
        /// turning a value back into a name can yield any of them.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x80,
            VOL1_PORT = 0,
            VOL2_SLV = 0x20,
            VOL2_PORT = 1,
            VOL3_SLV = 0x20,
            VOL3_PORT = 2,
            VOL4_SLV = 0x2A,
            VOL4_PORT = 2,
            VOL5_SLV = 0x26,
            VOL5_PORT = 3,
            VOL6_SLV = 0x26,
            VOL6_PORT = 1,
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 3,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 1,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 2,
            REFVOL4_SLV = 0x2A,
            REFVOL4_PORT = 1,
            REFVOL5_SLV = 0x80,
            REFVOL5_PORT = 1,
            REFVOL6_SLV = 0x2A,
            REFVOL6_PORT = 3,
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 2,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 3,
            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 3,
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 1,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }

        /// <summary>
        /// Warning limits in the fixed-point unit of the vt voltage tables; getVol's final division
        /// turns 136000 into 1.36. The FSB pair is compared against vt.FSB entries directly. Each
        /// voltage and offset check in IsWarningLevel compares against the _Upper member only.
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
        /// Creates the INI store, then fills the tables for item ids 0 through 31, then sets the
        /// system fan constants. Parallel.For runs the 32 buildTable calls concurrently in no fixed
        /// order and returns after all of them have completed, so every table exists once the
        /// constructor ends.
        /// </summary>
        public MS7C16_1()
        {
            // Created first. getVol reads the VOL section of this file and setVol writes to it.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            Parallel.For(0, 32,
                i => 
                {
                    // Logs the enum name for each id. An id with no SYSTEMINFOR member is logged
                    // as its number, because Enum.ToString falls back to the numeric text.
                    Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false); // log
                    buildTable(i);
                });

            // Register, bank, speed and default values for system fan 1, stored as given; this
            // class only assigns them.
            nSysFan1 = 0xC0;
            nSysFan1_Bank = 1;
            nSysFan1_Speed = 0x1;
            nDefaultSysFan_1 = 0x00;
            nDefaultSysFanSpeed_1 = 0x3F;

            // The same set of constants for system fan 2.
            nSysFan2 = 0xC4;
            nSysFan2_Bank = 0x3;
            nSysFan2_Speed = 0x11;
            nDefaultSysFan_2 = 0x12;
            nDefaultSysFanSpeed_2 = 0x41;
        }

        #region -Voltage-
        /// <summary>
        /// Returns an item's current value as the internal fixed-point number divided by 100000, so
        /// 120000 gives 1.2. For table-backed items, pos1 receives the index of that value in the
        /// item's vt table, or -1 when it is not found. Hardware is read only when bHWAction is
        /// true and SystemInfor gives the item a label; otherwise the cached m_ field from the last
        /// read is returned. The register branches update their cache only when the index is in
        /// range, so a failed lookup returns the previous value.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float tmpVol = 0.00f;
            byte tempVol = 0;
            List<string> tmpList = new List<string>();
            string tmpVol0 = String.Empty;
            bool bHasName = false;

            // Reset so that skipped items and monitor items report index 0.
            pos1 = 0;
            tmpVol = 0.00f;
            tempVol = 0;
            // Each case pairs one SYSTEMINFOR id with one table. An id not listed here returns 0
            // with pos1 at 0.
            switch (Vol)
            {
                // Ring ratio. Unlike the other items, the value handed back is the table index
                // itself, which the final division also scales. An INI entry takes priority over
                // BIOS data.
                case (int)SYSTEMINFOR.GET_RINGIFVOLTAGE:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GET_RINGIFVOLTAGE) != "")
                    {
                        // A nonblank Ring key goes to Convert.ToInt16 further down, so a
                        // non-numeric entry throws out of getVol instead of falling back to BIOS
                        // data.
                        tmpVol0 = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(tmpVol0))
                        {
                            // Searches BIOS data by the label "Ring Ratio"; bHasName reports
                            // whether it was found.
                            tmpVol0 = Class_MSIBIOSDataService.GetBIOS(ref tmpList, "Ring Ratio", ref bHasName);
                            if (bHasName)
                            {
                                try
                                {
                                    tmpVol = (float)Class_LogMessage.StringToInt(tmpVol0);
                                }
                                catch (Exception)
                                {
                                    // -1 marks an entry that could not be parsed. The IndexOf
                                    // below then looks for -1 in vt.RingRatio.
                                    tmpVol = 0 - 1;
                                }
                            }
                            else
                            {
                                tmpVol = 0 - 1;
                            }
                        }
                        else
                        {
                            tmpVol = Convert.ToInt16(tmpVol0);
                        }

                        // IndexOf gives -1 when the ratio is not among vt.RingRatio's entries.
                        // That -1 is also what the caller then receives after the division.
                        pos1 = vt.RingRatio.IndexOf(tmpVol);
                    }

                    tmpVol = pos1;
                    break;

                // CPU core voltage. It is labelled only when sMB contains Z3.
                case (int)SYSTEMINFOR.SET_VOLTAGE_2:  //CPU
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_2) != "")
                    {
                        // Once setVol has stored CPU = on in the INI file, BIOS data is no longer
                        // consulted and getVCoreOffset supplies the value.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            tmpVol0 = Class_MSIBIOSDataService.GetBIOS(ref tmpList, "CPU Core Voltage", ref bHasName);
                            // The second lookup uses the same label with a trailing space under
                            // the Overclocking group. Only when both lookups miss does
                            // getVCoreOffset supply the value.
                            if (!bHasName)
                                tmpVol0 = Class_MSIBIOSDataService.GetBIOSC(ref tmpList, "CPU Core Voltage ", "Overclocking", ref bHasName, "", "", 1);

                            if (bHasName)
                            {
                                try
                                {
                                    // A BIOS value is scaled by 100 into table units. For example,
                                    // 1200 becomes 120000, which is index 121 of Vol1 (the leading
                                    // -1 plus 120 steps of 500).
                                    int tmpVol1 = (int)Class_LogMessage.StringToInt(tmpVol0);

                                    // Zero or negative BIOS values also fall back to
                                    // getVCoreOffset, as does a parse exception.
                                    m_Vol1 = tmpVol1 > 0 ? tmpVol1 * 100 : getVCoreOffset();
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


                        // Snaps the value to a table entry. OrderBy ranks every entry by
                        // GetVoltageDiscount against m_Vol1 and, being a stable sort, keeps the
                        // earliest of tied entries. First throws if vt.Vol1 is empty. IndexOf then
                        // gives that entry's position.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        // m_Vol1 is replaced by the table entry itself, so the cache always holds
                        // a value that setVol can write back.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }

                    tmpVol = m_Vol1;
                    break;

                // GT voltage through pv3203. SystemInfor gives this id no label on this board, so
                // the cached m_Vol2 is returned.
                case (int)SYSTEMINFOR.SET_VOLTAGE_3:  //GFX
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_3) != "")
                    {
                        // Multiplying by 100 converts pv3203's register value to table units.
                        // setVol divides by 100 when writing, so the two scale factors mirror each
                        // other.
                        m_Vol2 = pv3203.getVolReg(0x20) * 100;
                        m_Vol2 = vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First();
                        // m_Vol2 was just chosen from vt.Vol2, so this IndexOf finds it.
                        pos1 = vt.Vol2.IndexOf(m_Vol2);
                    }

                    tmpVol = m_Vol2;
                    break;

                case (int)SYSTEMINFOR.GET_VOLTAGE_4:  //Cachce
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GET_VOLTAGE_4) != "")
                    {
                        // Slave 0x20 port 2, the VOL3 pair. Convert.ToByte throws if the read
                        // value lies outside 0 to 255.
                        tempVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 2));

                        // A code of 0x80 is folded to 0, and setVol writes 0x00 for a table code
                        // of 0x80. Both encodings therefore read back as the step whose code is 0,
                        // which is 95000 at index 35 of Vol3.
                        if (tempVol == 0x80)
                            tempVol = 0;

                        // A code that is missing from Vol3ToSMBVal leaves pos1 at -1 and m_Vol3 at
                        // its last value.
                        pos1 = vt.Vol3ToSMBVal.IndexOf((int)tempVol);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }

                    tmpVol = m_Vol3;
                    break;

                case (int)SYSTEMINFOR.GET_VOLTAGE_5:  //SA
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GET_VOLTAGE_5) != "")
                    {
                        // Slave 0x2A port 2, the VOL4 pair. Code 0 is index 40 of Vol4, which is
                        // 100000.
                        tempVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 2));
                        if (tempVol == 0x80)
                            tempVol = 0;

                        pos1 = vt.Vol4ToSMBVal.IndexOf((int)tempVol);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    tmpVol = m_Vol4;
                    break;

                case (int)SYSTEMINFOR.GET_VOLTAGE_6:  //CPUIO
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GET_VOLTAGE_6) != "")
                    {
                        // Slave 0x26 port 3, the VOL5 pair. After the same fold, 0x80 or 0x00
                        // resolves to index 60, which is 120000.
                        tempVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 3));
                        if (tempVol == 0x80)
                            tempVol = 0;

                        pos1 = vt.Vol5ToSMBVal.IndexOf((int)tempVol);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }

                    tmpVol = m_Vol5;
                    break;

                // The one register branch labelled on this board, shown as DRAM voltage.
                case (int)SYSTEMINFOR.GET_VOLTAGE_7:  //PH
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GET_VOLTAGE_7) != "")
                    {
                        // Slave 0x26 port 1, the VOL6 pair. buildRefVolTable2 and setVol both call
                        // this case to learn the current Vol6 index.
                        tempVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 1));
                        if (tempVol == 0x80)
                            tempVol = 0;

                        pos1 = vt.Vol6ToSMBVal.IndexOf((int)tempVol);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }

                    tmpVol = m_Vol6;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_10:   //GNB
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_10) != "")
                    {
                        // Slave 0x28 port 3, the REFVOL1 pair. Code 0 is index 126 of DDRRef,
                        // which is 250000.
                        tempVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 3));
                        if (tempVol == 0x80)
                            tempVol = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf((int)tempVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }

                    tmpVol = m_RefVol1;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_11:  //DDR1
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_11) != "")
                    {
                        // Slave 0x28 port 1, the REFVOL2 pair. Here the fold goes the other way:
                        // 0x00 becomes 0x80, the code DDRRef2 uses for the start of its rising
                        // part, and setVol writes 0x80 back as 0x00.
                        tempVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 1));

                        if (tempVol == 0x00)
                            tempVol = 0x80;

                        // When buildRefVolTable2 clamped codes, the clamped code appears more than
                        // once and IndexOf returns its first occurrence.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)tempVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    tmpVol = m_RefVol2;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_12:  //DDR2
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_12) != "")
                    {
                        tempVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 2));

                        if (tempVol == 0x00)
                            tempVol = 0x80;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)tempVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    tmpVol = m_RefVol3;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_13:  //VTT2
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_13) != "")
                    {
                        // Slave 0x2A port 1, the REFVOL4 pair. DDRRef4 has Vol4's layout, so code
                        // 0 is index 40, which is 100000.
                        tempVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 1));
                        if (tempVol == 0x80)
                            tempVol = 0;

                        pos1 = vt.DDRRef4ToSMBVal.IndexOf((int)tempVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }

                    tmpVol = m_RefVol4;
                    break;

                // Labelled only on Z3 boards, as GT voltage.
                case (int)SYSTEMINFOR.SET_VOLTAGE_14:  //DDR3 VDD
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_14) != "")
                    {
                        // Mirrors the CPU branch, using the GPU key, the label CPU GT Voltage and
                        // getGTOffset. Once setVol's SET_VOLTAGE_14 case has written GPU = on,
                        // BIOS data is skipped.
                        if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                        {
                            tmpVol0 = Class_MSIBIOSDataService.GetBIOS(ref tmpList, "CPU GT Voltage", ref bHasName);
                            if (!bHasName)
                                tmpVol0 = Class_MSIBIOSDataService.GetBIOSC(ref tmpList, "CPU GT Voltage ", "Overclocking", ref bHasName, "false", "", 1);
                            if (bHasName)
                            {
                                try
                                {
                                    int tmpVol1 = (int)Class_LogMessage.StringToInt(tmpVol0);

                                    // Positive BIOS values are scaled by 100 into table units.
                                    // Zero, negative or unparsable values fall back to
                                    // getGTOffset.
                                    m_RefVol5 = tmpVol1 > 0 ? tmpVol1 * 100 : getGTOffset();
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


                        // Snaps to the DDRRef5 entry that GetVoltageDiscount ranks first. DDRRef5
                        // has buildVolTable1's layout: a leading -1, then 60000 to 152000 in steps
                        // of 500.
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }

                    tmpVol = m_RefVol5;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_15:  //DDR4 VTT
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_15) != "")
                    {
                        // Slave 0x2A port 3, the REFVOL6 pair, decoded against the DDRRef6 lists.
                        tempVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 3));
                        if (tempVol == 0x80)
                            tempVol = 0;

                        pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)tempVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    tmpVol = m_RefVol6;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_16:  //DDR VPP
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_16) != "")
                    {
                        // Slave 0x26 port 2, the REFVOL7 pair. 0x00 becomes 0x80 because DDRRef7
                        // has no code 0; its upper range starts at code 0x80, which is index 40,
                        // value 100000. This id is labelled on this board as PCH voltage.
                        tempVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 2));
                        if (tempVol == 0x00)
                            tempVol = 0x80;

                        pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)tempVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    tmpVol = m_RefVol7;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_17:  //HASWELL REF VDD
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_17) != "")
                    {
                        // Slave 0x20 port 3, the REFVOL8 pair.
                        tempVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 3));
                        if (tempVol == 0x80)
                            tempVol = 0;

                        pos1 = vt.DDRRef8ToSMBVal.IndexOf((int)tempVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    tmpVol = m_RefVol8;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_18: //DDR4 2VDD
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_18) != "")
                    {
                        // Same slave and port as the SET_VOLTAGE_15 case, matching REFVOL9, but
                        // decoded against the DDRRef9 lists, where code 0 is index 35, value
                        // 95000.
                        tempVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 3));
                        if (tempVol == 0x80)
                            tempVol = 0;

                        pos1 = vt.DDRRef9ToSMBVal.IndexOf((int)tempVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }

                    tmpVol = m_RefVol9;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_19:  //PCIE Vref
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_19) != "")
                    {
                        // Slave 0x26 port 1 again (REFVOL10 has the same pair as VOL6), decoded
                        // with DDRRef10, where code 0 is index 8, value 330000.
                        tempVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 1));
                        if (tempVol == 0x80)
                            tempVol = 0;

                        pos1 = vt.DDRRef10ToSMBVal.IndexOf((int)tempVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }

                    tmpVol = m_RefVol10;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_20: //CPUOFF
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SET_VOLTAGEOFFSET_20) != "")
                    {
                        // getVolOffset takes a rail number. The mapping 0 CPU, 2 GFX, 1 SA, 3
                        // CPUIO, 4 PH, 5 GNB is the same one setVol passes to setVolOffset.
                        m_VolOffset1 = getVolOffset(0);
                        // The int cast truncates the float before the lookup. Offset tables hold
                        // multiples of 100 from 0 to 99000, so any other value gives -1.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }

                    tmpVol = m_VolOffset1;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_21:  //GFXOFF
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SET_VOLTAGEOFFSET_21) != "")
                    {
                        // Rail 2 for the GFX offset, looked up in VolOffset2.
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }

                    tmpVol = m_VolOffset2;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_22:  //SAOFF
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SET_VOLTAGEOFFSET_22) != "")
                    {
                        // Rail 1 for the SA offset, looked up in VolOffset3.
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }

                    tmpVol = m_VolOffset3;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_23: //CPUIOOFF
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SET_VOLTAGEOFFSET_23) != "")
                    {
                        // Rail 3 for the CPUIO offset, looked up in VolOffset4.
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }

                    tmpVol = m_VolOffset4;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_24: //PHOFF
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SET_VOLTAGEOFFSET_24) != "")
                    {
                        // Rail 4, looked up in VolOffset5.
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }

                    tmpVol = m_VolOffset5;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_25:  //GNBOFF
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SET_VOLTAGEOFFSET_25) != "")
                    {
                        // Rail 5, looked up in VolOffset6.
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }

                    tmpVol = m_VolOffset6;
                    break;

                case (int)SYSTEMINFOR.GET_HARDWAREMONITOR_2:
                    // Single read with no retry, unlike the monitor cases that follow. SystemInfor
                    // gives this id no label, so on this board the cached value is returned.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GET_HARDWAREMONITOR_2) != "")
                        m_HWVol1 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    // Monitor readings are scaled by 100 here and divided by 100000 at the return,
                    // so the caller gets the raw reading divided by 1000.
                    tmpVol = m_HWVol1 * 100;
                    break;

                case (int)SYSTEMINFOR.GET_HARDWAREMONITOR_3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GET_HARDWAREMONITOR_3) != "")
                    {
                        // Reads up to seven times, with i from 0 to 6, stopping at the first
                        // positive reading. If all seven readings are zero or negative, the last
                        // one is kept.
                        for (int i = 0; ; i++)
                        { 
                            // This channel's reading is doubled before it is cached.
                            m_HWVol2 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (i > 5
                                || m_HWVol2 > 0)
                                break;
                        }
                    }
                    tmpVol = m_HWVol2 * 100;
                    break;

                case (int)SYSTEMINFOR.GET_HARDWAREMONITOR_4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GET_HARDWAREMONITOR_4) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            // Channel 0x86 is also read by the monitor 7 and 8 cases, so all three
                            // report the same source.
                            m_HWVol3 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5
                                || m_HWVol3 > 0)
                                break;
                        }
                    }
                    tmpVol = m_HWVol3 * 100;
                    break;

                case (int)SYSTEMINFOR.GET_HARDWAREMONITOR_5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GET_HARDWAREMONITOR_5) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            // Same retry pattern on channel 0x8A.
                            m_HWVol4 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (i > 5
                                || m_HWVol4 > 0)
                                break;
                        }
                    }
                    tmpVol = m_HWVol4 * 100;
                    break;

                case (int)SYSTEMINFOR.GET_HARDWAREMONITOR_6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GET_HARDWAREMONITOR_6) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            // Same retry pattern on channel 0x8C.
                            m_HWVol5 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (i > 5
                                || m_HWVol5 > 0)
                                break;
                        }
                    }
                    tmpVol = m_HWVol5 * 100;
                    break;

                case (int)SYSTEMINFOR.GET_HARDWAREMONITOR_7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GET_HARDWAREMONITOR_7) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            // SystemInfor gives monitors 7 and 8 no label, so these loops do not
                            // run on this board.
                            m_HWVol6 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5
                                || m_HWVol6 > 0)
                                break;
                        }
                    }
                    tmpVol = m_HWVol6 * 100;
                    break;

                case (int)SYSTEMINFOR.GET_HARDWAREMONITOR_8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GET_HARDWAREMONITOR_8) != "")
                    {
                        for (int i = 0; ; i++)
                        {
                            m_HWVol7 = (float)Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (i > 5
                                || m_HWVol7 > 0)
                                break;
                        }
                    }
                    tmpVol = m_HWVol7 * 100;
                    break;
            }

            // Common exit. Each case's fixed-point value, or the index in the ring case, is
            // divided by 100000.
            return tmpVol / 100000;
        }

        /// <summary>
        /// Returns the table index of an item's default setting, not the value, as a double. -1
        /// means no default was found or the id is not handled. Register-backed items default to
        /// the index of code 0, or of 0x80 for the DDRRef2 and DDRRef7 lists.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double result = -1.0;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.GET_RINGIFVOLTAGE: //Ring
                    result = (double)0.00f;
                    break;

                // Uses curRatio from getCPUMaxMinNonTurboRatio as the key into vt.Multiplier.
                case (int)SYSTEMINFOR.GET_RINGTOTALVALUE: //真實Ring 預設
                    int curRatio = 0, minRatio = 0;
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref curRatio, ref minRatio);

                    result = vt.Multiplier.IndexOf(curRatio);
                    break;

                case (int)SYSTEMINFOR.GET_GRAPHTOTALVALUE:
                    // SystemInfor returns "1" for GET_GRAPHICSIFVOLTAGE, so the read always
                    // happens.
                    if (SystemInfor((int)SYSTEMINFOR.GET_GRAPHICSIFVOLTAGE) != "")
                    {
                        int value = 0;
                        // Reads a fixed physical address through Class_PELRAVELCommService. The
                        // value is then located in vt.GPURatio, and a value that is not in the
                        // table gives -1.
                        value = Class_PELRAVELCommService.readMemory(0xFED15998);
                        result = Convert.ToDouble(vt.GPURatio.IndexOf(value));
                    }
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_2: //CPU V
                    // 120000 is 1.2 after getVol's division. With the table from buildVolTable1,
                    // Vol1[0] is the -1 entry, so the branch below picks index 0.
                    long defaultCPUVol = 120000;
                    if (vt.Vol1[0] < 0)    //interposer option is enable by BIOS setting
                        defaultCPUVol = -1;
                    result = vt.Vol1.IndexOf(defaultCPUVol);
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_3: // GT V
                    // Vol2 from buildVolTable2 starts at 60000 and rises in steps of 1000, so
                    // 105000 would be index 45.
                    long defaultGTVol = 105000;
                    if (vt.Vol2[0] < 0)    //interposer option is enable by BIOS setting
                        defaultGTVol = -1;
                    result = vt.Vol2.IndexOf(defaultGTVol);
                    break;

                case (int)SYSTEMINFOR.GET_VOLTAGE_4: // Ring V
                    // Code 0 is index 35 in Vol3, which is 95000.
                    result = vt.Vol3ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.GET_VOLTAGE_5: // SA V
                    // Index 40 of Vol4, which is 100000.
                    result = vt.Vol4ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.GET_VOLTAGE_6: // CPUIO V
                    // Index 60 of Vol5, which is 120000.
                    result = vt.Vol5ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.GET_VOLTAGE_7: // PCH V
                    // Index 60 of Vol6, which is 120000.
                    result = vt.Vol6ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_10: // DRAM Ref V
                    // Index 126 of DDRRef, which is 250000.
                    result = vt.DDRRefToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_11: // VDD1 V
                case (int)SYSTEMINFOR.SET_VOLTAGE_12: // VDD2
                    // Code 0x80 starts the rising part of DDRRef2. With the 60000 fallback centre
                    // it is index 96, value 60000.
                    result = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_13: // VTT2 V
                    // Index 40 of DDRRef4, which is 100000.
                    result = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_14: // HW DDR3 V
                    // buildRefVolTable5 also puts -1 first in DDRRef5, so this resolves to index
                    // 0.
                    long defaultDDR3OC = 100000;
                    if (vt.DDRRef5[0] < 0)  //interposer option is enable by BIOS setting
                        defaultDDR3OC = -1;

                    result = vt.DDRRef5.IndexOf(defaultDDR3OC);
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_15: // VTT2 V
                    // Index 40 of DDRRef6.
                    result = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_16: // VP2 V
                    // Code 0x80 is index 40 of DDRRef7, after the 40 codes 0x28 to 1, which is
                    // 100000.
                    result = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_17: // HASWELL REF V
                    // Index 40 of DDRRef8.
                    result = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_18: // DDR4 2VDD V
                    // Index 35 of DDRRef9, which is 95000.
                    result = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_19: // PCIE Vref V
                    // Index 8 of DDRRef10, which is 330000.
                    result = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_20:
                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_21:
                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_22:
                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_23:
                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_24:
                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_25:
                    // All six offset items use VolOffset2's index of value 0. That is index 0,
                    // because every offset table starts at 0.
                    result = vt.VolOffset2.IndexOf(0);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Reports whether the entry at pos has reached its limit. For FSB that means outside 97 to
        /// 103; for voltages and offsets it means at or above the _Upper value. pos must be a valid
        /// index of the chosen table, or the indexer throws. Ids without a case, such as
        /// SET_VOLTAGE_18 and 19, return false.
        /// </summary>
        public override Boolean IsWarningLevel(int pos, int Vtype)
        {
            Boolean bResult = false;

            switch (Vtype)
            {
                case (int)SYSTEMINFOR.GET_FSB: 
                    // FSB is the only item with a lower bound, and both bounds are strict.
                    if ((vt.FSB[pos] > (float)VOLTAGE_THRESHOLD.FSB_Upper) ||
                        (vt.FSB[pos] < (float)VOLTAGE_THRESHOLD.FSB_Lower))
                        bResult = true;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_2:  //CPU V
                    // In Vol1, 136000 is at index 153 (one for the leading -1 plus (136000 -
                    // 60000) / 500), so pos 153 and above warn.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bResult = true;
                    break;
                case (int)SYSTEMINFOR.SET_VOLTAGE_3: // GT V
                    // The 121000 limit is index 61 of Vol2.
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bResult = true;
                    break;

                case (int)SYSTEMINFOR.GET_VOLTAGE_4: // Ring V
                    // The 116000 limit is index 56 of Vol3 (35 lower entries plus 21 steps from
                    // 95000).
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bResult = true;
                    break;

                case (int)SYSTEMINFOR.GET_VOLTAGE_5: // SA V
                    // The 131000 limit is index 71 of Vol4.
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bResult = true;
                    break;
                case (int)SYSTEMINFOR.GET_VOLTAGE_6: // CPUIO V
                    // The 131000 limit is index 71 of Vol5 (60 plus 11).
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bResult = true;
                    break;

                case (int)SYSTEMINFOR.GET_VOLTAGE_7: // PCH V
                    // The 146000 limit is index 86 of Vol6.
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bResult = true;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_10: // DRAM Ref V
                    // The 281000 limit is index 157 of DDRRef (126 plus 31).
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bResult = true;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_11: // VDD1 V
                case (int)SYSTEMINFOR.SET_VOLTAGE_12: // VDD2
                    // Both VDD items test DDRRef2 against 81000. With the 60000 fallback centre,
                    // that is index 96 + 42 = 138.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bResult = true;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_13: // VTT1 V
                    // The 131000 limit is index 71 of DDRRef4.
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bResult = true;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_14: // HW DDR3 V
                    // The 136000 limit is index 153 of DDRRef5, which has the same layout as Vol1.
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bResult = true;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_15: // VTT2 V
                    // Index 71 of DDRRef6.
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bResult = true;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_16: // VP2 V
                    // The 121000 limit is index 61 of DDRRef7 (40 plus 21).
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bResult = true;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_17: // HASWELL REF V
                    // Index 71 of DDRRef8.
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bResult = true;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_20:  //CPUOFF
                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_21:  //GFXOFF
                    // The CPU and GFX offsets both test VolOffset2 against 5000, which is index
                    // 50.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bResult = true;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_22:  //SAOFF
                    // The 10000 limit is index 100 of VolOffset3.
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bResult = true;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_23: //CPUIOOFF
                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_24: //PHOFF
                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_25:  //GNBOFF
                    // The CPUIO, PH and GNB offsets share VolOffset4 and its 20000 limit, which is
                    // index 200.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bResult = true;
                    break;
            }

            return bResult;
        }

        /// <summary>
        /// Fills minIndex and maxIndex with table indices bounding an item's range up to its
        /// threshold. minIndex is 0, or the position of the FSB lower bound. maxIndex is the entry
        /// that GetVoltageDiscount ranks first against the _Upper value. Ids without a case leave
        /// both references unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string tempVol = string.Empty;
            int position = -1;

            switch (Vtype)
            {
                case (int)SYSTEMINFOR.GET_FSB: 
                    // FSB bounds are searched as exact floats. A missing 97 gives 0, and a missing
                    // 103 gives the last index.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_2:  //CPU V
                    {
                        // The chosen entry is turned into text and parsed back, and the int cast
                        // drops any fraction. For the integer-valued tables built here, the result
                        // is the entry itself, so the IndexOf below finds it.
                        tempVol = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                        position = (int)Convert.ToDouble(tempVol);

                        // With no match, maxIndex falls back to 0 for voltage tables, while the
                        // offset cases further down fall back to the last index.
                        if (vt.Vol1.IndexOf(position) > -1)
                            maxIndex = vt.Vol1.IndexOf(position);
                        else
                            maxIndex = 0;
                    }

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_3:  //GT V
                    {
                        // If the chosen entry is 121000, maxIndex becomes 61.
                        tempVol = vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First().ToString();
                        position = (int)Convert.ToDouble(tempVol);

                        if (vt.Vol2.IndexOf(position) > -1)
                            maxIndex = vt.Vol2.IndexOf(position);
                        else
                            maxIndex = 0;
                    }

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.GET_VOLTAGE_4:  //Ring V
                    {
                        // If the chosen entry is 116000, maxIndex becomes 56.
                        tempVol = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First().ToString();
                        position = (int)Convert.ToDouble(tempVol);

                        if (vt.Vol3.IndexOf(position) > -1)
                            maxIndex = vt.Vol3.IndexOf(position);
                        else
                            maxIndex = 0;
                    }

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.GET_VOLTAGE_5:  //SA V
                    {
                        tempVol = vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First().ToString();
                        position = (int)Convert.ToDouble(tempVol);

                        if (vt.Vol4.IndexOf(position) > -1)
                            maxIndex = vt.Vol4.IndexOf(position);
                        else
                            maxIndex = 0;
                    }

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.GET_VOLTAGE_6:  //CPUIO V
                    {
                        tempVol = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First().ToString();
                        position = (int)Convert.ToDouble(tempVol);

                        if (vt.Vol5.IndexOf(position) > -1)
                            maxIndex = vt.Vol5.IndexOf(position);
                        else
                            maxIndex = 0;
                    }

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.GET_VOLTAGE_7:  //PCH V
                    {
                        tempVol = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First().ToString();
                        position = (int)Convert.ToDouble(tempVol);

                        if (vt.Vol6.IndexOf(position) > -1)
                            maxIndex = vt.Vol6.IndexOf(position);
                        else
                            maxIndex = 0;
                    }

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_10:  //DRAM Ref V
                    {
                        // If the chosen entry is 281000, maxIndex becomes 157.
                        tempVol = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First().ToString();
                        position = (int)Convert.ToDouble(tempVol);

                        if (vt.DDRRef.IndexOf(position) > -1)
                            maxIndex = vt.DDRRef.IndexOf(position);
                        else
                            maxIndex = 0;
                    }

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_11:  //VDD1 V
                case (int)SYSTEMINFOR.SET_VOLTAGE_12:  //VDD2 V
                    {
                        // Both VDD items use DDRRef2, whose positions depend on the centre it was
                        // built around.
                        tempVol = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First().ToString();
                        position = (int)Convert.ToDouble(tempVol);

                        if (vt.DDRRef2.IndexOf(position) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(position);
                        else
                            maxIndex = 0;
                    }

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_13:  //VTT1 V
                    {
                        tempVol = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First().ToString();
                        position = (int)Convert.ToDouble(tempVol);

                        if (vt.DDRRef4.IndexOf(position) > -1)
                            maxIndex = vt.DDRRef4.IndexOf(position);
                        else
                            maxIndex = 0;
                    }

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_14:  //HW DDR3 V
                    {
                        tempVol = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First().ToString();
                        position = (int)Convert.ToDouble(tempVol);

                        if (vt.DDRRef5.IndexOf(position) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(position);
                        else
                            maxIndex = 0;
                    }

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_15:  //VTT2 V
                    {
                        tempVol = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First().ToString();
                        position = (int)Convert.ToDouble(tempVol);

                        if (vt.DDRRef6.IndexOf(position) > -1)
                            maxIndex = vt.DDRRef6.IndexOf(position);
                        else
                            maxIndex = 0;
                    }

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_16:  //VP2 V
                    {
                        tempVol = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First().ToString();
                        position = (int)Convert.ToDouble(tempVol);

                        if (vt.DDRRef7.IndexOf(position) > -1)
                            maxIndex = vt.DDRRef7.IndexOf(position);
                        else
                            maxIndex = 0;
                    }

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_17:  //HASWELL REF V
                    {
                        tempVol = vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First().ToString();
                        position = (int)Convert.ToDouble(tempVol);

                        if (vt.DDRRef8.IndexOf(position) > -1)
                            maxIndex = vt.DDRRef8.IndexOf(position);
                        else
                            maxIndex = 0;
                    }

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_20:  //CPUOFF
                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_21:  //GFXOFF
                    {
                        // Both the CPU and GFX offsets use VolOffset1 and its 5000 limit here. If
                        // the chosen entry is 5000, maxIndex is 50.
                        tempVol = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First().ToString();
                        position = (int)Convert.ToDouble(tempVol);

                        if (vt.VolOffset1.IndexOf(position) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(position);
                        else
                            maxIndex = vt.VolOffset1.Count - 1;
                    }

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_22:  //SAOFF
                    {
                        // If the chosen entry is 10000, maxIndex is 100 of VolOffset3.
                        tempVol = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First().ToString();
                        position = (int)Convert.ToDouble(tempVol);

                        if (vt.VolOffset3.IndexOf(position) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(position);
                        else
                            maxIndex = vt.VolOffset3.Count - 1;
                    }

                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_23:  //CPUIOOFF
                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_24:  //PHOFF
                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_25:  //GNBOFF
                    {
                        // The three remaining offsets share VolOffset4. If the chosen entry is
                        // 20000, maxIndex is 200.
                        tempVol = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First().ToString();
                        position = (int)Convert.ToDouble(tempVol);

                        if (vt.VolOffset4.IndexOf(position) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(position);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;
                    }

                    minIndex = 0;
                    break;
            }
        }
        #endregion

        #region BuildTable
        /// <summary>
        /// Fills vt.Vol1 with a leading -1 followed by 60000 to 152000 in steps of 500, 186 entries
        /// in all. No code list is built, because setVol passes the value to setVol1 and
        /// setRingVol.
        /// </summary>
        private void buildVolTable1()
        {
            Int64 i64LowVol = 60000;
            Int64 i64UpVol = 152000;
            Int64 i64RealVol = 0;
            int index = 0;
            // getVolDefault and the snap in getVol both rely on this -1 being at index 0.
            vt.Vol1.Add(-1);
            // The loop stops only on exact equality, so the bounds must differ by a whole number
            // of steps or it never ends.
            do
            {
                i64RealVol = i64LowVol + (500 * index);
                vt.Vol1.Add(i64RealVol);

                index++;
            } while (i64RealVol != i64UpVol);
        }

        /// <summary>
        /// Fills vt.Vol2 with 60000 to 200000 in steps of 1000, 141 entries. The same
        /// exact-equality stop applies.
        /// </summary>
        private void buildVolTable2()
        {
            Int64 i64LowVol = 60000;
            Int64 i64UpVol = 200000;
            Int64 i64RealVol = 0;
            int index = 0;
            do
            {
                i64RealVol = i64LowVol + (1000 * index);
                vt.Vol2.Add(i64RealVol);

                index++;
            } while (i64RealVol != i64UpVol);
        }

        /// <summary>
        /// Builds Vol3 and its register codes as parallel lists, so the same index pairs a value
        /// with its code. The values rise steadily from 60000 to 200000 in steps of 1000, giving
        /// 141 entries, while the codes run 0xA3 down to 0x81 and then 0x00 up to 0x69.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 0xA3; i >= 0x81; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                // (int)(34000 / -34) is -1000, so each code adds (163 - i) * 1000. Code 0x81 (129)
                // gives 60000 + 34000 = 94000.
                vt.Vol3.Add(60000 + Math.Abs((i - 163) * (int)((34000) / -34)));
            }
            for (int i = 0x00; i <= 0x69; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                // i * 105000 / 105 is i * 1000, so code 0 gives 95000 and code 0x69 gives 200000.
                vt.Vol3.Add(95000 + Math.Abs(i * 105000 / 105));
            }
        }

        /// <summary>
        /// Same layout as Vol3: codes 0xA8 to 0x81 give 60000 to 99000, and 0x00 to 0x64 give
        /// 100000 to 200000.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 0xA8; i >= 0x81; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs((i - 168) * (int)((39000) / -39)));
            }
            for (int i = 0x00; i <= 0x64; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// Codes 0xBC to 0x81 give 60000 to 119000, then codes 0 to 30 give 120000 to 150000, 91
        /// entries.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 0xBC; i >= 0x81; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs((i - 188) * (int)((59000) / -59)));
            }
            for (int i = 0x00; i <= 30; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs(i * 30000 / 30));
            }
        }

        /// <summary>
        /// Same lower range as buildVolTable5, with codes 0 to 100 reaching 220000, 161 entries.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 0xBC; i >= 0x81; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs((i - 188) * (int)((59000) / -59)));
            }
            for (int i = 0x00; i <= 100; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// Offset table 1 has 991 entries. Each value is i * 100, from 0 to 99000, and the code
        /// list holds i itself.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100);
            }
        }

        /// <summary>
        /// Same layout for offset table 2.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100);
            }
        }

        /// <summary>
        /// Same layout for offset table 3.
        /// </summary>
        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100);
            }
        }

        /// <summary>
        /// Same layout for offset table 4.
        /// </summary>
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
        /// Builds the table behind one item id. Voltage tables are built only when SystemInfor
        /// gives the item a label, so items this board leaves blank keep empty lists. Ratio tables
        /// come from the CPU object and are built only while they are still empty. The FSB table is
        /// requested on every call.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GET_GRAPHTOTALVALUE:
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);

                    break;

                case (int)SYSTEMINFOR.GET_RINGIFVOLTAGE: //Ring Ratio
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;

                case (int)SYSTEMINFOR.GET_RINGTOTALVALUE: //真實Ring 預設
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;

                // This call has no Count check, unlike the ratio tables above.
                case (int)SYSTEMINFOR.GET_FSB: //FSB, CPU Ratio
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_2:  //CPU V
                    // Built only on Z3 boards, because SystemInfor labels CPU core voltage only
                    // there.
                    if ((SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_2) != ""))
                        buildVolTable1();
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_3: // GT V
                    if ((SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_3) != ""))
                        buildVolTable2();

                    break;
                case (int)SYSTEMINFOR.GET_VOLTAGE_4: // Ring V
                    if ((SystemInfor((int)SYSTEMINFOR.GET_VOLTAGE_4) != ""))
                        buildVolTable3();

                    break;

                case (int)SYSTEMINFOR.GET_VOLTAGE_5: // SA V
                    if ((SystemInfor((int)SYSTEMINFOR.GET_VOLTAGE_5) != ""))
                        buildVolTable4();

                    break;
                case (int)SYSTEMINFOR.GET_VOLTAGE_6: // CPUIO V
                    if ((SystemInfor((int)SYSTEMINFOR.GET_VOLTAGE_6) != ""))
                        buildVolTable5();

                    break;

                case (int)SYSTEMINFOR.GET_VOLTAGE_7: // PCH V
                    if ((SystemInfor((int)SYSTEMINFOR.GET_VOLTAGE_7) != ""))
                        buildVolTable6();

                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_10: // DRAM Ref V
                    if ((SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_10) != ""))
                        buildRefVolTable();

                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_11: // VDD1 V
                    if ((SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_11) != ""))
                        buildRefVolTable2();

                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_12: // VDD2 V
                    if ((SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_12) != ""))
                        buildRefVolTable3();

                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_13: // VTT1 V
                    if ((SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_13) != ""))
                        buildRefVolTable4();

                    break;

                // Labelled only on Z3 boards, so DDRRef5 is empty elsewhere.
                case (int)SYSTEMINFOR.SET_VOLTAGE_14: // HW DDR3 V  
                    if ((SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_14) != ""))
                        buildRefVolTable5();

                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_15: // VTT2 V
                    if ((SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_15) != ""))
                        buildRefVolTable6();

                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_16: // VP2 V
                    if ((SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_16) != ""))
                        buildRefVolTable7();

                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_17: // DRAM Ref V
                    if ((SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_17) != ""))
                        buildRefVolTable8();

                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_18: // DDR4 2VDD V
                    if ((SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_18) != ""))
                        buildRefVolTable9();

                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_19: // DDR4 Vref V
                    if ((SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_19) != ""))
                        buildRefVolTable10();

                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_20: // CPUOFF
                    if ((SystemInfor((int)SYSTEMINFOR.SET_VOLTAGEOFFSET_20) != ""))
                        buildVolOffsetTable1();
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_21: // GFXOFF
                    if ((SystemInfor((int)SYSTEMINFOR.SET_VOLTAGEOFFSET_21) != ""))
                        buildVolOffsetTable2();
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_22: // SAOFF
                    if ((SystemInfor((int)SYSTEMINFOR.SET_VOLTAGEOFFSET_22) != ""))
                        buildVolOffsetTable3();
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_23: // CPUIOOFF
                    if ((SystemInfor((int)SYSTEMINFOR.SET_VOLTAGEOFFSET_23) != ""))
                        buildVolOffsetTable4();
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_24: // PHOFF
                    if ((SystemInfor((int)SYSTEMINFOR.SET_VOLTAGEOFFSET_24) != ""))
                        buildVolOffsetTable5();
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_25: // GNBOFF
                    if ((SystemInfor((int)SYSTEMINFOR.SET_VOLTAGEOFFSET_25) != ""))
                        buildVolOffsetTable6();
                    break;

                case (int)SYSTEMINFOR.GET_FAN_THRESHOLD:
                    string tmp;
                    // Adds "100 rpm" through "5000 rpm", 50 choices.
                    for (int i = 1; i <= 50; i++)
                    {
                        tmp = (i * 100) + " rpm";
                        csFanThreshold.Add(tmp);
                    }
                    break;

                // Both fan cases append the same four percentage strings, so running both leaves
                // each string twice in csFanCtl.
                case (int)SYSTEMINFOR.GET_FAN_SPEED_1:
                case (int)SYSTEMINFOR.GET_FAN_SPEED_2:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// DDRRef: codes 0xFE down to 0x81 give 124000 to 249000, then codes 0x00 to 0x7F give
        /// 250000 to 377000, in steps of 1000, 254 entries.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 0xFE; i >= 0x81; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * (int)((125000) / -125)));
            }
            for (int i = 0x00; i <= 0x7F; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(i * 127000 / 127));
            }
        }

        /// <summary>
        /// Builds DDRRef2 around half the current Vol6 value. A falling run of codes covers 12000
        /// up to 500 below that centre, then codes from 0x80 rise to 123500, all in steps of 500.
        /// With the 60000 fallback centre, codes 96 down to 1 give 12000 to 59500, and codes 128 to
        /// 255 give 60000 to 123500, with the last code clamped to 254.
        /// </summary>
        private void buildRefVolTable2()
        {
            int curCachceIndex = 0;

            // Reads the live Vol6 index through getVol, which needs vt.Vol6 to be built already.
            getVol((int)SYSTEMINFOR.GET_VOLTAGE_7, ref curCachceIndex, true);
            // A missing index (-1) falls back to a 60000 centre. A Vol6 entry of 120000 gives the
            // same 60000.
            long curRingVol = curCachceIndex >= 0 ? vt.Vol6[curCachceIndex] / 2 : 60000;
            long highVol = 123500;
            long lowVol = 12000;
            long SMBLowVal = 1;
            long lowTopVol = curRingVol - 500;
            long SMBMidVal = 0x80;
            long curMidVol = curRingVol;
            // Both lists are cleared first, so each call replaces the table instead of appending
            // to it.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            //Decrease
            int lowStart = (int)((lowTopVol - lowVol) / 500) + 1;
            // lowStart is the number of 500 steps from lowVol to lowTopVol, plus one; for a 60000
            // centre that is 95 + 1 = 96. The value formula scales (j - lowStart) by the span over
            // (1 - lowStart), so j = lowStart gives lowVol and j = 1 gives lowTopVol.
            for (int j = lowStart; j >= SMBLowVal; j--)
            {
                // Codes above 127 are clamped, which happens only when the centre is above 75000.
                vt.DDRRef2ToSMBVal.Add((j > 127) ? 127 : j);
                vt.DDRRef2.Add(lowVol + Math.Abs((j - lowStart) * (lowTopVol - lowVol) / (SMBLowVal - lowStart)));
            }
            //Increase
            int highEnd = (int)((highVol - curMidVol) / 500) + (int)SMBMidVal;
            // highEnd is 0x80 plus the number of 500 steps from the centre to highVol, for example
            // 0x80 + 127 = 255 for a 60000 centre. The formula gives curMidVol at 0x80 and highVol
            // at highEnd.
            for (int j = (int)SMBMidVal; j <= highEnd; j++)
            {
                // Codes above 254 are clamped. With highEnd at 255, the last two entries both
                // carry code 254, and IndexOf on the code list finds the first.
                vt.DDRRef2ToSMBVal.Add((j > 254) ? 254 : j);
                vt.DDRRef2.Add(curMidVol + Math.Abs((j - SMBMidVal) * (highVol - curMidVol) / (highEnd - SMBMidVal)));
            }
        }

        /// <summary>
        /// DDRRef3 with a fixed layout equal to DDRRef2's fallback case: codes 0x60 to 1 give 12000
        /// to 59500, and codes 0x80 to 0xFF give 60000 to 123500, in steps of 500.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 0x60; i >= 0x1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * 47500 / -95));
            }
            for (int i = 0x80; i <= 0xFF; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * 63500 / 127));
            }
        }

        /// <summary>
        /// DDRRef4 repeats Vol4's layout: codes 0xA8 to 0x81 give 60000 to 99000, then 0x00 to 0x64
        /// give 100000 to 200000.
        /// </summary>
        private void buildRefVolTable4()     //計算公式是Base+[SMB Value X Sensor step]
        {
            for (int i = 0xA8; i >= 0x81; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs((i - 168) * (int)((39000) / -39)));
            }
            for (int i = 0x00; i <= 0x64; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// DDRRef5 is built like Vol1: -1 first, then 60000 to 152000 in steps of 500. No code list
        /// is needed, because setVol passes the value to setGTVol.
        /// </summary>
        private void buildRefVolTable5()
        {
            Int64 i64LowVol = 60000;
            Int64 i64UpVol = 152000;
            Int64 i64RealVol = 0;
            int index = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                i64RealVol = i64LowVol + (500 * index);
                vt.DDRRef5.Add(i64RealVol);

                index++;
            } while (i64RealVol != i64UpVol);
        }

        /// <summary>
        /// DDRRef6 uses Vol4's layout.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 0xA8; i >= 0x81; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs((i - 168) * (int)((39000) / -39)));
            }
            for (int i = 0x00; i <= 0x64; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// DDRRef7: codes 0x28 down to 1 give 60000 to 99000, and codes 0x80 to 0xE4 give 100000 to
        /// 200000. Code 0x80 therefore marks 100000 and no code 0 exists, which is why getVol folds
        /// 0x00 to 0x80.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 0x28; i >= 0x1; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + Math.Abs((i - 40) * (int)((39000) / -39)));
            }
            for (int i = 0x80; i <= 0xE4; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + Math.Abs((i - 128) * 100000 / 100));
            }
        }

        /// <summary>
        /// DDRRef8 uses Vol4's layout.
        /// </summary>
        private void buildRefVolTable8()
        {
            for (int i = 0xA8; i >= 0x81; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs((i - 168) * (int)((39000) / -39)));
            }
            for (int i = 0x00; i <= 0x64; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// DDRRef9 uses Vol3's layout: 60000 to 94000, then 95000 to 200000.
        /// </summary>
        private void buildRefVolTable9()
        {
            for (int i = 0xA3; i >= 0x81; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + Math.Abs((i - 163) * (int)((34000) / -34)));
            }
            for (int i = 0x00; i <= 105; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(95000 + Math.Abs(i * 105000 / 105));
            }
        }

        /// <summary>
        /// DDRRef10: codes 0x8A to 0x81 give 320000 to 327000, then codes 0 to 0x50 give 330000 to
        /// 410000. No entry lies between 327000 and 330000.
        /// </summary>
        private void buildRefVolTable10()
        {
            for (int i = 0x8A; i >= 0x81; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(320000 + Math.Abs((i - 138) * (int)((9000) / -9)));
            }
            for (int i = 0x00; i <= 0x50; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(330000 + Math.Abs(i * 80000 / 80));
            }
        }
        #endregion

        #region Force set
        /// <summary>
        /// Applies the table entry at pos for one item, mostly by writing its register code to the
        /// slave and port that getVol reads. pos must be a valid index of that item's table. Items
        /// without a SystemInfor label are not written, except that the three DDRRef items call the
        /// Super I/O GPIO first either way.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GET_RINGIFVOLTAGE:  //Ring
                    // The entry from vt.RingRatio is passed to setRingMutilper as the ratio
                    // itself.
                    if (SystemInfor((int)SYSTEMINFOR.GET_RINGIFVOLTAGE) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_2:  //CPU
                    if (SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_2) != "")
                    {
                        // The same table value goes to both setVol1 and setRingVol.
                        setVol1((int)vt.Vol1[pos]);
                        setRingVol((int)vt.Vol1[pos]);

                        // Records that this program set the CPU voltage. From then on, getVol
                        // reads the value from getVCoreOffset instead of BIOS data.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_3: // GFX
                    // Divides by 100 to undo the scaling that getVol applies to pv3203's register.
                    if (SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_3) != "")
                        pv3203.setVolReg(0x20, (int)vt.Vol2[pos] / 100);
                    break;

                case (int)SYSTEMINFOR.GET_VOLTAGE_4: // Cachce
                    // Code 0x80 is written as 0x00, matching getVol's fold of 0x80 to 0.
                    if (SystemInfor((int)SYSTEMINFOR.GET_VOLTAGE_4) != "")
                        Class_MSISMBService.ByteWrite(0x20, 2, vt.Vol3ToSMBVal[pos] == 0x80 ? (byte)0x00 : (byte)vt.Vol3ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.GET_VOLTAGE_5: // SA
                    if (SystemInfor((int)SYSTEMINFOR.GET_VOLTAGE_5) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 2, vt.Vol4ToSMBVal[pos] == 0x80 ? (byte)0x00 : (byte)vt.Vol4ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.GET_VOLTAGE_6:  //CPUIO
                    if (SystemInfor((int)SYSTEMINFOR.GET_VOLTAGE_6) != "")
                        Class_MSISMBService.ByteWrite(0x26, 3, vt.Vol5ToSMBVal[pos] == 0x80 ? (byte)0x00 : (byte)vt.Vol5ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.GET_VOLTAGE_7:  //PCH
                    if (SystemInfor((int)SYSTEMINFOR.GET_VOLTAGE_7) != "")
                    {
                        // Moves the output by at most five table entries per write instead of in
                        // one jump. Each Vol6 step is 1000, so one write changes the value by at
                        // most 5000. The start index comes from getVol; if that read cannot be
                        // matched, the start is pos and a single write happens. For example,
                        // moving from 60 to 72 writes indices 65, 70 and 72, and moving from 72 to
                        // 60 writes 67, 62 and 60.
                        int curCachceIndex = 0;

                        getVol((int)SYSTEMINFOR.GET_VOLTAGE_7, ref curCachceIndex, true);
                        if (curCachceIndex < 0)
                            curCachceIndex = pos;
                        if (pos >= curCachceIndex)
                        {
                            do
                            {
                                curCachceIndex = pos > curCachceIndex + 5 ? curCachceIndex + 5 : pos;
                                Class_MSISMBService.ByteWrite(0x26, 1, vt.Vol6ToSMBVal[curCachceIndex] == 0x80 ? (byte)0x00 : (byte)vt.Vol6ToSMBVal[curCachceIndex]);
                            } while (pos != curCachceIndex);
                        }
                        else
                        {
                            do
                            {
                                curCachceIndex = pos < curCachceIndex - 5 ? curCachceIndex - 5 : pos;
                                Class_MSISMBService.ByteWrite(0x26, 1, vt.Vol6ToSMBVal[curCachceIndex] == 0x80 ? (byte)0x00 : (byte)vt.Vol6ToSMBVal[curCachceIndex]);
                            } while (pos != curCachceIndex);
                        }

                    }
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_10: // DRAM Ref
                    // Runs before the label check. SystemInfor gives these three items no label on
                    // this board, so only the GPIO call takes effect. Its arguments are passed as
                    // given.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x1, 0x3, 0x0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_10) != "")
                        Class_MSISMBService.ByteWrite(0x28, 3, vt.DDRRefToSMBVal[pos] == 0x80 ? (byte)0x00 : (byte)vt.DDRRefToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_11: // VDD1
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x1, 0x3, 0x0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_11) != "")
                        Class_MSISMBService.ByteWrite(0x28, 1, vt.DDRRef2ToSMBVal[pos] == 0x80 ? (byte)0x00 : (byte)vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_12:  //VDD2
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x1, 0x3, 0x0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_12) != "")
                        Class_MSISMBService.ByteWrite(0x28, 2, vt.DDRRef2ToSMBVal[pos] == 0x80 ? (byte)0x00 : (byte)vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_13: // VTT2
                    if (SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_13) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 1, vt.DDRRef4ToSMBVal[pos] == 0x80 ? (byte)0x00 : (byte)vt.DDRRef4ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_14: // HW DDR3  
                    if (SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_14) != "")
                    {
                        // The value goes to setGTVol directly. The GPU key written next makes
                        // getVol's SET_VOLTAGE_14 branch skip BIOS data.
                        setGTVol((int)vt.DDRRef5[pos]);

                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }

                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_15: // VTT2
                    // Same slave and port that the SET_VOLTAGE_18 case writes.
                    if (SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_15) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 3, vt.DDRRef6ToSMBVal[pos] == 0x80 ? (byte)0x00 : (byte)vt.DDRRef6ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_16:  //VP2
                    if (SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_16) != "")
                        Class_MSISMBService.ByteWrite(0x26, 2, vt.DDRRef7ToSMBVal[pos] == 0x80 ? (byte)0x00 : (byte)vt.DDRRef7ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_17:  //HASWELL REF V
                    if (SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_17) != "")
                        Class_MSISMBService.ByteWrite(0x20, 3, vt.DDRRef8ToSMBVal[pos] == 0x80 ? (byte)0x00 : (byte)vt.DDRRef8ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_18: //DDR4 2VDD
                    if (SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_18) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 3, vt.DDRRef9ToSMBVal[pos] == 0x80 ? (byte)0x00 : (byte)vt.DDRRef9ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_19: //DDR4 Vref
                    if (SystemInfor((int)SYSTEMINFOR.SET_VOLTAGE_19) != "")
                        Class_MSISMBService.ByteWrite(0x26, 1, vt.DDRRef10ToSMBVal[pos] == 0x80 ? (byte)0x00 : (byte)vt.DDRRef10ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_20: // CPUOFF            
                    if (SystemInfor((int)SYSTEMINFOR.SET_VOLTAGEOFFSET_20) != "")
                    {
                        // The rail number matches getVol's getVolOffset mapping. The value, a
                        // multiple of 100, comes from the item's own offset table.
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    }

                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_21: // GFXOFF
                    if (SystemInfor((int)SYSTEMINFOR.SET_VOLTAGEOFFSET_21) != "")
                    {
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    }

                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_22: // SAOFF             
                    if (SystemInfor((int)SYSTEMINFOR.SET_VOLTAGEOFFSET_22) != "")
                    {
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    }

                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_23: // CPUIOOFF            
                    if (SystemInfor((int)SYSTEMINFOR.SET_VOLTAGEOFFSET_23) != "")
                    {
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    }

                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_24: // PHOFF              
                    if (SystemInfor((int)SYSTEMINFOR.SET_VOLTAGEOFFSET_24) != "")
                    {
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    }

                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_25: // GNBOFF
                    if (SystemInfor((int)SYSTEMINFOR.SET_VOLTAGEOFFSET_25) != "")
                    {
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    }

                    break;
            }
        }
        #endregion

        #region Get System infor

        /// <summary>
        /// Returns the display label for an item, or an empty string when this board does not offer
        /// it. The rest of the class treats a nonempty result as the switch for table building and
        /// hardware access. Several labels depend on whether sMB contains Z3 or on CPU.LockMailBox.
        /// Among the voltage items, only the ring, CPU core (Z3), GET_VOLTAGE_7, SET_VOLTAGE_14
        /// (Z3), SET_VOLTAGE_16 and monitors 3 to 6 are labelled.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string msg = "";
            byte tempFlag;

            switch (info)
            {
                case (int)SYSTEMINFOR.GET_MB_CPU_BRAND:
                    msg = "Intel";
                    break;

                case (int)SYSTEMINFOR.GET_MB_CPU_NAME:
                    msg = sMB;
                    break;

                case (int)SYSTEMINFOR.GET_MB_CPU_REVISION:
                    msg = "Intel";
                    break;

                case (int)SYSTEMINFOR.GET_MB_IMAGE:
                    msg = sMB;
                    break;

                case (int)SYSTEMINFOR.GET_MB_MANUFACTURE:
                    msg = "Nuvoton";
                    break;

                case (int)SYSTEMINFOR.GET_MB_SUPERIO:
                    // The label comes from GetSuperIO.
                    msg = GetSuperIO();
                    break;

                case (int)SYSTEMINFOR.GET_RINGIFVOLTAGE:
                    {
                        // The ring ratio is hidden when LockMailBox returns true, which also stops
                        // getVol, setVol and buildTable from touching it.
                        if (this.CPU.LockMailBox())
                            msg = "";
                        else
                            msg = "Ring Ratio";
                        break;
                    }

                case (int)SYSTEMINFOR.GET_RINGTOTALVALUE: //CPU Ratio
                    {
                        msg = "CPU Ratio";
                        break;
                    }

                case (int)SYSTEMINFOR.GET_GRAPHICSIFVOLTAGE:  //GPU Ratio
                    {
                        msg = "1";
                        break;
                    }

                case (int)SYSTEMINFOR.GET_GRAPHOCFREQUENCY:
                    {
                        msg = "1";
                        break;
                    }

                case (int)SYSTEMINFOR.GET_FSB:
                    // Base clock, CPU core voltage, GT voltage and GET_DISORENB are offered only
                    // when sMB contains Z3.
                    if (sMB.Contains("Z3"))
                        msg = "Base Clock (MHz)";
                    else
                        msg = "";
                    break;

                case (int)SYSTEMINFOR.GET_TURBOENABLE:  //Turbo Enable
                    {
                        msg = "1";
                        break;
                    }

                case (int)SYSTEMINFOR.GET_GRAPHUSAGE:  //Turbo Enable Limit
                    {
                        msg = "1";
                        break;
                    }

                case (int)SYSTEMINFOR.SET_VOLTAGE_2: //CPU V
                    if (sMB.Contains("Z3"))
                        msg = "CPU Core voltage";
                    else
                        msg = "";
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_3: //GT V
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.GET_VOLTAGE_4: //Ring V
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.GET_VOLTAGE_5: // SA V
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.GET_VOLTAGE_6:  //CPUIO V
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.GET_VOLTAGE_7: //PCH V
                    {
                        // This label makes buildTable build Vol6, which getVol, setVol and
                        // buildRefVolTable2 all use.
                        msg = "DRAM voltage";
                        break;
                    }

                case (int)SYSTEMINFOR.GET_DDRVREF: // DDR VREF
                    {
                        msg = "DDR VREF";
                        break;
                    }

                case (int)SYSTEMINFOR.SET_VOLTAGE_10: // DRAM Ref
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.SET_VOLTAGE_11: // VDD1
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.SET_VOLTAGE_12: // VDD2
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.SET_VOLTAGE_13: //VTT2
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.SET_VOLTAGE_14: // HW DDR3 
                    {
                        // Gates DDRRef5 and the GT path in getVol and setVol.
                        if (!sMB.Contains("Z3"))
                            msg = "";
                        else
                            msg = "GT voltage";

                        break;
                    }

                case (int)SYSTEMINFOR.SET_VOLTAGE_15: // VTT2
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.SET_VOLTAGE_16: // VP2
                    {
                        // Labelled, so DDRRef7 is built and can be read and written.
                        msg = "PCH voltage";
                        break;
                    }

                case (int)SYSTEMINFOR.SET_VOLTAGE_17: // HASWELL REF
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.SET_VOLTAGE_18: // DDR4 2VDD
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.SET_VOLTAGE_19: // PCIE Vref
                    {
                        break;
                    }

                //VoltageOffset
                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_20: //CPUOFF
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_21: //GFXOFF
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_22: //SAOFF
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_23: //CPUIOOFF
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_24: //PHOFF
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_25: //GNBOFF
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.GET_HARDWAREMONITOR_2:
                    break;

                case (int)SYSTEMINFOR.GET_HARDWAREMONITOR_3: // DRAM voltage
                    msg = "DRAM voltage";
                    break;

                case (int)SYSTEMINFOR.GET_HARDWAREMONITOR_4: // CPU IO voltage
                    msg = "CPU IO voltage";
                    break;

                case (int)SYSTEMINFOR.GET_HARDWAREMONITOR_5: // CPU SA voltage
                    msg = "CPU SA voltage";
                    break;

                case (int)SYSTEMINFOR.GET_HARDWAREMONITOR_6: // PCH voltage
                    msg = "PCH voltage";
                    break;

                case (int)SYSTEMINFOR.GET_HARDWAREMONITOR_7:
                    break;

                case (int)SYSTEMINFOR.GET_HARDWAREMONITOR_8:
                    break;

                case (int)SYSTEMINFOR.GET_FAN_SPEED_1:  //CPUFAN
                    msg = "CPU fan 1";
                    break;

                case (int)SYSTEMINFOR.GET_FAN_SPEED_2:  //CPUFAN2
                    msg = "";
                    break;

                case (int)SYSTEMINFOR.GET_FAN_SPEED_3:  //SYSFAN1
                    msg = "SYS fan 1";
                    break;

                case (int)SYSTEMINFOR.GET_FAN_SPEED_4:  //SYSFAN2
                    msg = "SYS fan 2";
                    break;

                case (int)SYSTEMINFOR.GET_FAN_SPEED_5:  //SYSFAN3
                    msg = "";
                    break;

                case (int)SYSTEMINFOR.GET_FAN_SPEED_6:  //SYSFAN4
                    msg = "";
                    break;

                case (int)SYSTEMINFOR.GET_FAN_SPEED_7:  //SYSFAN5
                    msg = "";
                    break;

                case (int)SYSTEMINFOR.GET_PRODUCTKEY:
                    msg = "1";
                    break;

                case (int)SYSTEMINFOR.GET_DISORENB:
                    // Returns "1" only on Z3 boards.
                    msg = sMB.Contains("Z3") ? "1" : "";
                    break;

                case (int)SYSTEMINFOR.GET_CPUTEMP: // CPU0
                    msg = "CPU";
                    break;

                case (int)SYSTEMINFOR.GET_VRMTEMP_1: // CPU VR
                    msg = "CPU socket";
                    break;

                case (int)SYSTEMINFOR.GET_VRMTEMP_2: // System
                    msg = "System";
                    break;

                case (int)SYSTEMINFOR.GET_VRMTEMP_3: // MOS
                    msg = "MOS";
                    break;

                case (int)SYSTEMINFOR.GET_SOUND_BRAND: // audio name
                    msg = "Realtek";
                    break;

                case (int)SYSTEMINFOR.GET_SOUND_CHIP: // audio codec
                    msg = "";
                    break;

                case (int)SYSTEMINFOR.GET_SOUND_DRIVER: // Realtek
                    msg = "Realtek";
                    break;

                case (int)SYSTEMINFOR.GET_LED: // Mystic Light SDK
                    msg = "1";
                    break;

                case (int)SYSTEMINFOR.ISSKUFLAGKEY:

                    // Keeps only bit 6 of the flag byte. For example, 0x4A & 0x40 = 0x40, and
                    // shifting right by 6 gives 1, so the result is "1". Convert.ToByte throws if
                    // the service returns a value outside 0 to 255.
                    tempFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    tempFlag &= (int)FlagBit.B6;

                    if ((tempFlag >> 0x06) == 0x01)
                        msg = "1";
                    else
                        msg = "";

                    break;

                case (int)SYSTEMINFOR.ISCDP:
                    tempFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());

                    // Without a mask, a right shift of 7 tests bit 7 alone, since a byte has no
                    // higher bits. Values 0x80 to 0xFF give "1".
                    if ((tempFlag >> 0x07) == 0x01)
                        msg = "1";
                    else
                        msg = "";

                    break;
            }

            return msg;
        }

        #endregion

        #region Nuvoton Identify
        /// <summary>
        /// Returns the caption for an item. The ring, CPU core and GT items use the same Z3 and
        /// LockMailBox conditions as SystemInfor. FindResource looks the key up in the WPF
        /// application resources and throws if it is missing, and the string cast throws if the
        /// resource is not a string.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string msg = "";

            switch (info)
            {
                case (int)SYSTEMINFOR.GET_RINGIFVOLTAGE:
                    // Same condition as SystemInfor, so the caption and the feature switch agree.
                    msg = this.CPU.LockMailBox() ? "" : (String)App.Current.FindResource("m_Ringratio");
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_2: // CPU Volt
                    msg = sMB.Contains("Z3") ? (String)App.Current.FindResource("m_CPUCore_V") : "";
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_3: // GT V
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.GET_VOLTAGE_4: // Ring 
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.GET_VOLTAGE_5: // SA V
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.GET_VOLTAGE_6: // CPUIO V
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.GET_VOLTAGE_7: // PCH V
                    // Looked up unconditionally, matching SystemInfor's fixed label for this id.
                    msg = (String)App.Current.FindResource("m_DRAM_V");
                    break;

                case (int)SYSTEMINFOR.GET_DDRVREF: // DDR VREF
                    {
                        // Literal text rather than a resource key, as are the fan, CPU core, CPU
                        // socket and MOS captions.
                        msg = "DDR VREF";
                        break;
                    }

                case (int)SYSTEMINFOR.SET_VOLTAGE_10: // DRAM Ref
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.SET_VOLTAGE_11: // VDD1
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.SET_VOLTAGE_12: //VDD2
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.SET_VOLTAGE_13: //VTT1
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.SET_VOLTAGE_14: // HW DDR3  
                    // Caption only on Z3 boards, matching the condition that builds DDRRef5.
                    msg = sMB.Contains("Z3") ? (String)App.Current.FindResource("m_GT_V") : "";
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_15: // VTT2
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.SET_VOLTAGE_16: // VP2
                    msg = (String)App.Current.FindResource("m_PCH_V");
                    break;

                case (int)SYSTEMINFOR.SET_VOLTAGE_17: // HASWELL REF
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.SET_VOLTAGE_18: // DDR4 VDDQ
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.SET_VOLTAGE_19: // DDR4 Vref
                    {
                        break;
                    }

                //VoltageOffset
                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_20: //CPUOFF
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_21: //GFXOFF
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_22: //SAOFF
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_23: //CPUIOOFF
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_24: //PHOFF
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.SET_VOLTAGEOFFSET_25: //GNBOFF
                    {
                        break;
                    }

                case (int)SYSTEMINFOR.GET_HARDWAREMONITOR_1:
                    break;

                case (int)SYSTEMINFOR.GET_HARDWAREMONITOR_2:
                    break;

                case (int)SYSTEMINFOR.GET_HARDWAREMONITOR_3: // dram voltage
                    // The monitor captions for ids 3 to 6 come from resources, while SystemInfor
                    // returns fixed English text for the same ids.
                    msg = (String)App.Current.FindResource("m_DRAM_V");
                    break;

                case (int)SYSTEMINFOR.GET_HARDWAREMONITOR_4: // CPU IO voltage
                    msg = (String)App.Current.FindResource("m_IO_V");
                    break;

                case (int)SYSTEMINFOR.GET_HARDWAREMONITOR_5: // CPU SA voltage
                    msg = (String)App.Current.FindResource("m_SA_V");
                    break;

                case (int)SYSTEMINFOR.GET_HARDWAREMONITOR_6: // PCH voltage
                    msg = (String)App.Current.FindResource("m_PCH_V");
                    break;

                case (int)SYSTEMINFOR.GET_HARDWAREMONITOR_7:
                case (int)SYSTEMINFOR.GET_HARDWAREMONITOR_8:
                    break;

                case (int)SYSTEMINFOR.GET_FAN_SPEED_1: //CPUFAN1
                    msg = "CPU fan 1";
                    break;

                case (int)SYSTEMINFOR.GET_FAN_SPEED_2: //CPUFAN2
                    break;

                case (int)SYSTEMINFOR.GET_FAN_SPEED_3: //SYSFAN1
                    msg = "SYS fan 1";
                    break;

                case (int)SYSTEMINFOR.GET_FAN_SPEED_4: //SYSFAN2
                    msg = "SYS fan 2";
                    break;

                case (int)SYSTEMINFOR.GET_FAN_SPEED_5: //SYSFAN3
                case (int)SYSTEMINFOR.GET_FAN_SPEED_6: //SYSFAN4
                case (int)SYSTEMINFOR.GET_FAN_SPEED_7: //SYSFAN5
                    break;

                case (int)SYSTEMINFOR.GET_CPUTEMP: // CPU core
                    msg = "CPU core";
                    break;

                case (int)SYSTEMINFOR.GET_VRMTEMP_1: // CPU socket
                    msg = "CPU socket";
                    break;

                case (int)SYSTEMINFOR.GET_VRMTEMP_2: // Sys
                    msg = (String)App.Current.FindResource("m_SYS");
                    break;

                case (int)SYSTEMINFOR.GET_VRMTEMP_3: // MOS
                    msg = "MOS";
                    break;

                case (int)SYSTEMINFOR.GET_PRODUCTKEY:
                    break;

                case (int)SYSTEMINFOR.GET_ENABLE_POINT_5:
                    break;

                case (int)SYSTEMINFOR.GET_ENABLE_POINT_6:
                    break;

                case (int)SYSTEMINFOR.GET_ENABLE_POINT_7:
                    break;

                case (int)SYSTEMINFOR.GET_ENABLE_POINT_8:
                    break;

                case (int)SYSTEMINFOR.GET_DISORENB:
                    break;

                case (int)SYSTEMINFOR.GET_ENABLE_POINT_10:
                    break;

                case (int)SYSTEMINFOR.GET_ENABLE_POINT_11:
                    break;

                case (int)SYSTEMINFOR.GET_ENABLE_POINT_12:
                    break;

                case (int)SYSTEMINFOR.GET_ENABLE_POINT_13:
                    break;

                case (int)SYSTEMINFOR.GET_ENABLE_POINT_15:
                    break;

                case (int)SYSTEMINFOR.GET_ENABLE_POINT_16:
                    break;

                case (int)SYSTEMINFOR.GET_ENABLE_POINT_17:
                    break;

                case (int)SYSTEMINFOR.GET_ENABLE_POINT_18:
                    break;

                case (int)SYSTEMINFOR.GET_ENABLE_POINT_19:
                    break;

                case (int)SYSTEMINFOR.GET_ENABLE_POINT_20:
                    break;

                case (int)SYSTEMINFOR.GET_ENABLE_POINT_21:
                    break;

                case (int)SYSTEMINFOR.GET_ENABLE_POINT_22:
                    break;

                case (int)SYSTEMINFOR.GET_ENABLE_POINT_23:
                    break;

                case (int)SYSTEMINFOR.GET_ENABLE_POINT_24:
                    break;

                case (int)SYSTEMINFOR.GET_ENABLE_POINT_25:
                    break;

                case (int)SYSTEMINFOR.GET_ENABLE_POINT_26:
                    break;

                case (int)SYSTEMINFOR.GET_ENABLE_POINT_27:
                    break;

                case (int)SYSTEMINFOR.GET_FAN_SPEED_8:
                    break;

                // Any other id yields an empty caption.
                default:
                    break;
            }

            return msg;
        }
        #endregion
        /// <summary>
        /// Bit mask for the SKU flag test in SystemInfor; B6 is bit 6, 0x40.
        /// </summary>
        public enum FlagBit
        {
            B6 = 0x40
        }
    }
}
