/*
 * Translates this board's tunable items between list positions, engineering values and the raw
 * codes or values held by hardware registers, BIOS data and an INI file. The constructor fills
 * per-item lookup tables in parallel, and a voltage or offset table is built only when SystemInfor
 * gives that item number a non-empty label. getVol reads the live setting, caches it in an m_
 * field and returns it divided by 100000 with its table position in pos1, while setVol takes a
 * position and writes the matching code back. getVolDefault, IsWarningLevel and getWarningLevel
 * answer default and limit queries against the same tables, so table layouts and the read and
 * write mappings must change together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using CommandCenter.Class;

namespace CommandCenter.MB.H310
{
    /// <summary>
    /// Every override here switches on the same integer item numbers, and for most items
    /// SystemInfor's label decides whether the table builder, getVol and setVol act at all. An item
    /// left out of a switch gets that method's neutral result: an empty label, a default of -1, no
    /// warning, a return of 0 from getVol, or ref arguments left as passed.
    /// </summary>
    class MS7C01_1 : Mainboard
    {        
        /// <summary>
        /// Device address and register pairs for the raw byte reads and writes: a member ending
        /// _SLV goes in as the device address and the _PORT member with the same stem as the
        /// register. Several members share a number (VOL2_SLV, VOL3_SLV and REFVOL8_SLV are all
        /// 0x20), which C# allows; the members are only used here through int casts, because
        /// ToString on such a value cannot tell which name was meant.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            /// <summary>
            /// A channel is the pair with the same stem, e.g. VOL3_SLV with VOL3_PORT for item 8;
            /// getVol passes both to the SMB service's ByteRead and setVol passes the same two to
            /// ByteWrite, so changing one member alone makes reads and writes reach different
            /// registers.
            /// </summary>
            VOL1_SLV = 0x80, VOL1_PORT = 0x00,
            VOL2_SLV = 0x20, VOL2_PORT = 0x01,
            VOL3_SLV = 0x20, VOL3_PORT = 0x02,
            VOL4_SLV = 0x2A, VOL4_PORT = 0x02,
            VOL5_SLV = 0x26, VOL5_PORT = 0x03,
            VOL6_SLV = 0x26, VOL6_PORT = 0x01,
            REFVOL1_SLV = 0x28, REFVOL1_PORT = 0x03,
            REFVOL2_SLV = 0x28, REFVOL2_PORT = 0x01,
            REFVOL3_SLV = 0x28, REFVOL3_PORT = 0x02,
            REFVOL4_SLV = 0x2A, REFVOL4_PORT = 0x01,
            REFVOL5_SLV = 0x80, REFVOL5_PORT = 0x01,
            REFVOL6_SLV = 0x2A, REFVOL6_PORT = 0x03,
            REFVOL7_SLV = 0x26, REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20, REFVOL8_PORT = 0x03,
            REFVOL9_SLV = 0x2A, REFVOL9_PORT = 0x03,
            REFVOL10_SLV = 0x26, REFVOL10_PORT = 0x01,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        };

        /// <summary>
        /// Warning limits in the same units as the table entries they are compared with: voltage
        /// entries are stored times 100000, so getVol would report 136000 as 1.36, and offset
        /// tables step by 100 per position. The leading zeros in 000000 are plain decimal zero in
        /// C#, not an octal literal.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// IsWarningLevel flags an FSB entry above 103 or below 97, so both bounds themselves
            /// pass; getWarningLevel looks up the same 97 and 103 as literals, so a change here has
            /// to be repeated there.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,

            /// <summary>
            /// Vol1 entries step by 500 from 60000 after a -1 first entry, so 136000 sits at
            /// position (136000 - 60000) / 500 + 1 = 153, and IsWarningLevel flags that entry and
            /// every one after it.
            /// </summary>
            Vol1_Upper = 136000,
            Vol1_Lower = 000000,

            Vol2_Upper = 121000,
            Vol2_Lower = 000000,

            Vol3_Upper = 116000,
            Vol3_Lower = 000000,
           
            Vol4_Upper = 131000,
            Vol4_Lower = 000000,

            Vol5_Upper = 131000,
            Vol5_Lower = 000000,
            
            Vol6_Upper = 146000,
            Vol6_Lower = 000000,

            /// <summary>
            /// Checked against the DDRRef table, whose entries run 124000..249000 and then
            /// 250000..377000 in steps of 1000, so entries of 281000 and above warn.
            /// </summary>
            RefVol_Upper = 281000,
            RefVol_Lower = 000000,

            /// <summary>
            /// IsWarningLevel checks items 18 and 19 against RefVol2_Upper, while getWarningLevel
            /// uses RefVol3_Upper for item 19; both are 81000, so the two methods agree on item 19
            /// only while these values stay equal.
            /// </summary>
            RefVol2_Upper = 81000,
            RefVol2_Lower = 000000,

            RefVol3_Upper = 81000,
            RefVol3_Lower = 000000,

            RefVol4_Upper = 131000,
            RefVol4_Lower = 000000,

            RefVol5_Upper = 136000,
            RefVol5_Lower = 000000,

            RefVol6_Upper = 131000,
            RefVol6_Lower = 000000,

            RefVol7_Upper = 121000,
            RefVol7_Lower = 000000,

            RefVol8_Upper = 131000,
            RefVol8_Lower = 000000,

            RefVol9_Upper = 116000,
            RefVol9_Lower = 000000,
           
            RefVol10_Upper = 350000,
            RefVol10_Lower = 000000,

            /// <summary>
            /// Offset tables hold position * 100, so 5000 is position 50, 10000 is position 100 and
            /// 20000 is position 200. IsWarningLevel checks items 27 and 28 against
            /// VolOffset2_Upper, item 29 against VolOffset3_Upper and items 30 to 32 against
            /// VolOffset4_Upper.
            /// </summary>
            VolOffset1_Upper = 5000,
            VolOffset1_Lower = 000000,

            VolOffset2_Upper = 5000,
            VolOffset2_Lower = 000000,

            VolOffset3_Upper = 10000,
            VolOffset3_Lower = 000000,

            VolOffset4_Upper = 20000,
            VolOffset4_Lower = 000000,

            VolOffset5_Upper = 20000,
            VolOffset5_Lower = 000000,

            VolOffset6_Upper = 20000,
            VolOffset6_Lower = 000000,
        };
        
        /// <summary>
        /// Opens the INI file, then fills every lookup table before the object is handed back.
        /// </summary>
        public MS7C01_1()
        {
            // The VOL section of this INI holds Ring, read by getVol(3), and the CPU and GPU flags
            // that setVol writes as "on" and getVol checks before deciding whether to consult BIOS
            // data.
            read_INI = new CommandCenter.Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            // Runs buildTable for item numbers 0 through 31, since the upper bound 32 is
            // exclusive, on thread-pool threads; builders run in no fixed order and may overlap,
            // and Parallel.For returns only after all of them have finished.
            Parallel.For(0, 32,i => { 
                // Logs each item by casting its number to Mainboard.SYSTEMINFOR, so the log shows
                // that enum's member name, or the bare number when no member has that value.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()),false);
                buildTable(i);
            });
        }

        /// <summary>
        /// Returns the current value of item Vol divided by 100000 and reports its table position
        /// in pos1. With bHWAction true and a non-empty SystemInfor label, the item is read from
        /// its source (INI or BIOS data, an SMB register, pv3203, an offset getter or the Super I/O
        /// service), mapped or snapped to a table entry and cached in its m_ field; otherwise
        /// nothing is read and the cached field is returned as it stands.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // get Voltage && return voltage value
            float vol = 0.0f;
            byte value = 0;
            // pos1 starts at 0, so callers get position 0 whenever the hardware branch is skipped;
            // inside the branch IndexOf can set it to -1 when the read value has no table entry.
            pos1 = 0;
            List<string> bios_str = new List<string>();
            int tmp_cur = 0;
            string strTmp = "";
            bool bRes = false;

            // Item numbers here match those in SystemInfor, setVol, getVolDefault and buildTable;
            // each case reads only its own source and writes only its own m_ field.
            switch (Vol)
            {
                // Ring ratio: a non-blank INI value wins, otherwise the BIOS-data lookup is tried,
                // and a failed lookup or unparsable BIOS text gives -1 before the position lookup.
                case 3://Ring Ratio
                    if (bHWAction && SystemInfor(3, 0) != "")
                    {  
                        //get Ring
                        strTmp = read_INI.IniReadValue("VOL", "Ring");

                        if (string.IsNullOrWhiteSpace(strTmp))
                        {
                            strTmp = Class_MSIBIOSDataService.GetBIOS(ref bios_str, "Ring Ratio", ref bRes);

                            if (bRes)
                            {
                                try
                                {
                                    vol = Class_LogMessage.StringToInt(strTmp) / 1.0f;
                                }
                                catch (Exception )
                                {
                                    vol = -1;
                                }
                            }
                            else
                            {
                                vol = -1;
                            }
                        }
                        else
                        {
                            // The INI text is converted with Convert.ToInt16 outside the try block
                            // used for the BIOS text, so a non-numeric INI value throws
                            // FormatException out of getVol.
                            vol = Convert.ToInt16(strTmp);
                        }

                        // Converts the ratio to its position in vt.RingRatio; when a value appears
                        // more than once, IndexOf returns the first match.
                        pos1 = vt.RingRatio.IndexOf(vol);
                    }
                    // For this item the returned number is the position, not the ratio: position
                    // 12 comes back as 12 / 100000 = 0.00012, and the skipped branch returns 0.
                    vol = pos1;                    
                    break;
                case 6:
                    // Core voltage: once setVol has written CPU=on to the INI, the BIOS lookup is
                    // skipped and getVCoreOffset supplies the value; otherwise a positive BIOS
                    // setting is used, with getVCoreOffset covering zero, negative, unparsable or
                    // missing values.
                    if (bHWAction && SystemInfor(6, 0) != "")
                    {
                        //	Ref CPU Vcore
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {                            
                            strTmp = Class_MSIBIOSDataService.GetBIOS(ref bios_str, "CPU Core Voltage", ref bRes);

                            if (!bRes)
                            {       
                                // Retries through GetBIOSC with "Overclocking" as an extra
                                // argument when the plain lookup leaves bRes false; the item text
                                // here carries a trailing space that the first query lacks.
                                strTmp = Class_MSIBIOSDataService.GetBIOSC(ref bios_str, "CPU Core Voltage ", "Overclocking", ref bRes, "", "", 1);
                            }

                            if (bRes)
                            {
                                try
                                {
                                    tmp_cur = (int)Class_LogMessage.StringToInt(strTmp);
                                    // BIOS values are scaled by 100 into table units: a BIOS
                                    // reading of 1200 becomes 120000, which getVol finally returns
                                    // as 1.2.
                                    m_Vol1 = tmp_cur > 0 ? tmp_cur * 100 : getVCoreOffset();                                    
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

                        // Snaps the cached value to the Vol1 entry ranked lowest by
                        // GetVoltageDiscount(m_Vol1, p); OrderBy is stable, so ties keep the
                        // earliest entry, and First throws InvalidOperationException if Vol1 is
                        // empty. IndexOf then gives that entry's position.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());

                        // Because the entry was taken from the list itself, IndexOf finds it, and
                        // m_Vol1 is replaced by the exact table value so later reads and setVol
                        // work with a listed number.
                        if ((pos1 >= 0) && (pos1 < vt.Vol1.Count))
                        {
                            m_Vol1 = vt.Vol1[pos1];
                        }
                    }

                    vol = m_Vol1;
                    break;
                case 7:
                    //	Ref CPU System Agent
                    if (bHWAction && SystemInfor(7, 0) != "")
                    {
                        // Item 7 does not use SMB code tables: pv3203.getVolReg returns a value
                        // one hundredth of table units, and setVol divides by 100 on the way back,
                        // so the two scalings must stay matched.
                        m_Vol2 = pv3203.getVolReg((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV) * 100;

                        // Snaps to the lowest-ranked Vol2 entry first and looks up its position
                        // second; pos1 is always found here, unlike the code-table items below.
                        m_Vol2 = vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First();
                        pos1 = vt.Vol2.IndexOf(m_Vol2);
                    }
                    vol = m_Vol2;
                    break;
                case 8:
                    //	System Agent
                    if (bHWAction && SystemInfor(8, 0) != "")
                    {
                        // Item 8 reads the raw register byte; the position of that code in
                        // vt.Vol3ToSMBVal indexes the parallel vt.Vol3 list that holds the
                        // voltage.
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // A read of 128 is treated as code 0, the mirror of setVol writing 0 for a
                        // table code of 128; in the Vol3 layout code 0 sits at position 35 and
                        // means 95000.
                        if (value == 128)
                        {
                            value = 0;
                        }
                        // A code missing from the table gives -1, and the bounds check below then
                        // leaves m_Vol3 at its previous value.
                        pos1 = vt.Vol3ToSMBVal.IndexOf(value);

                        if ((pos1 >= 0) && (pos1 < vt.Vol3.Count()))
                        {
                            m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    // m_Vol3 is returned whether or not it was refreshed, so a missed lookup or a
                    // skipped read yields the last known value.
                    vol = m_Vol3;
                    break;
                case 9:
                    //	Ref PCH
                    if (bHWAction && SystemInfor(9, 0) != "")
                    {
                        // Same code-to-position lookup as item 8, against the Vol4 layout where
                        // code 0 is position 40 and means 100000.
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (value == 128)
                        {
                            value = 0;
                        }

                        pos1 = vt.Vol4ToSMBVal.IndexOf(value);                        
                        if ((pos1 >= 0) && (pos1 < vt.Vol4.Count()))
                        {
                            m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    vol = m_Vol4;
                    break;                
                case 10:
                    //	VCCSA
                    if (bHWAction && SystemInfor(10, 0) != "")
                    {
                        // Vol5 layout: codes 188 down to 129 stand for 60000..119000, then codes
                        // 0..30 for 120000..150000; code 0 is position 60.
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));

                        if (value == 128)
                        {
                            value = 0;
                        }

                        pos1 = vt.Vol5ToSMBVal.IndexOf(value);

                        if ((pos1 >= 0) && (pos1 < vt.Vol5.Count()))
                        {
                            m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    vol = m_Vol5;
                    break;
                case 11:
                    //	Ref VCCIO
                    if (bHWAction && SystemInfor(11, 0) != "")
                    {
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        // Item 11 maps the other way round: a read of 0 becomes code 128, because
                        // buildVolTable6 lists 128 (position 60, 120000) and no 0, and setVol
                        // writes 0 whenever the table code is 128.
                        if (value == 0)
                        {
                            value = 128;
                        }

                        pos1 = vt.Vol6ToSMBVal.IndexOf(value);                        
                        if ((pos1 >= 0) && (pos1 < vt.Vol6.Count()))
                        {
                            m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    vol = m_Vol6;
                    break;
                case 17:
                    if (bHWAction && SystemInfor(17, 0) != "")
                    {
                        value  = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (value == 128)
                        {
                            value = 0;
                        }

                        // DDRRef layout: codes 254 down to 129 stand for 124000..249000, then
                        // codes 0..127 for 250000..377000; code 0 is position 126.
                        pos1 = vt.DDRRefToSMBVal.IndexOf(value);                        
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                        {
                            m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    vol = m_RefVol1;
                    break;
                case 18:                    
                    if (bHWAction && SystemInfor(18, 0) != "")
                    {
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // As for item 11, a read of 0 stands for table code 128, which
                        // buildRefVolTable2 places at the start of its upper run.
                        if (value == 0)
                        {
                            value = 128;
                        }

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(value);                        
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count()))
                        {
                            m_RefVol2 = vt.DDRRef2[pos1];
                        }                        
                    }
                    vol = m_RefVol2;
                    break;
                case 19:
                    if (bHWAction && SystemInfor(19, 0) != "")
                    {
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (value == 0)
                        {
                            value = 128;
                        }

                        // Item 19 reads its own REFVOL3 register but resolves the code through the
                        // DDRRef2 lists shared with item 18, matching setVol and getVolDefault,
                        // which also use DDRRef2 for item 19.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(value);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count()))
                        {
                            m_RefVol3 = vt.DDRRef2[pos1];
                        }
                        
                    }
                    vol = m_RefVol3;
                    break;
                case 20:                    
                    if (bHWAction && SystemInfor(20, 0) != "")
                    {
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (value == 128)
                        {
                            value = 0;
                        }

                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(value);                        
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef4.Count()))
                        {
                            m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }
                    vol = m_RefVol4;
                    break;
                case 21:
                    if (bHWAction && SystemInfor(21, 0) != "")
                    {
                        // GT voltage follows the core-voltage pattern: the GPU=on flag written by
                        // setVol routes straight to getGTOffset; otherwise a positive BIOS value
                        // times 100 is used and getGTOffset covers every failure.
                        if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                        {
                            strTmp = Class_MSIBIOSDataService.GetBIOS(ref bios_str, "CPU GT Voltage", ref bRes);

                            if (!bRes)
                            {
                                strTmp = Class_MSIBIOSDataService.GetBIOSC(ref bios_str, "CPU GT Voltage ", "Overclocking", ref bRes, "false", "", 1);
                            }

                            if (bRes)
                            {
                                try
                                {
                                    tmp_cur = (int)Class_LogMessage.StringToInt(strTmp);
                                    m_RefVol5 = tmp_cur > 0 ? tmp_cur * 100 : getGTOffset();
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
                        // Snaps to the DDRRef5 entry ranked lowest by GetVoltageDiscount; DDRRef5
                        // has the same -1-prefixed, 500-step layout as Vol1.
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());

                        if ((pos1 >= 0) && (pos1 < vt.DDRRef5.Count))
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }

                    vol = m_RefVol5;
                    break;
                case 22:
                    if (bHWAction && SystemInfor(22, 0) != "")
                    {
                        // DDRRef6 layout matches Vol4: codes 168..129 for 60000..99000 and codes
                        // 0..100 for 100000..200000, so code 0 is position 40.
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (value == 128)
                        {
                            value = 0;
                        }

                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(value);                        
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef6.Count()))
                        {
                            m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }
                    vol = m_RefVol6;
                    break;
                case 23:
                    if (bHWAction && SystemInfor(23, 0) != "")
                    {
                        // DDRRef7 lists codes 40..1 and 128..228 and no 0, so a read of 0 is
                        // mapped to 128 (position 40, 100000) as for items 11 and 18.
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (value == 0)
                        {
                            value = 128;
                        }

                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(value);                        
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef7.Count()))
                        {
                            m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }
                    vol = m_RefVol7;
                    break;
                case 24:
                    if (bHWAction && SystemInfor(24, 0) != "")
                    {
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (value == 128)
                        {
                            value = 0;
                        }
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(value);                        
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef8.Count()))
                        {
                            m_RefVol8 = vt.DDRRef8[pos1];
                        }
                    }
                    vol = m_RefVol8;
                    break;
                case 25:
                    if (bHWAction && SystemInfor(25, 0) != "")
                    {
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));

                        if (value == 128)
                        {
                            value = 0;
                        }
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(value);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef9.Count()))
                        {
                            m_RefVol9 = vt.DDRRef9[pos1];
                        }
                    }
                    vol = m_RefVol9;
                    break;
                case 26:
                    if (bHWAction && SystemInfor(26, 0) != "")
                    {
                        // DDRRef10 layout: codes 138..129 for 320000..329000 and codes 0..80 for
                        // 330000..410000; code 0 is position 10.
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        if (value == 128)
                        {
                            value = 0;
                        }
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(value);                        
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef10.Count()))
                        {
                            m_RefVol10 = vt.DDRRef10[pos1];
                        }
                    }
                    vol = m_RefVol10;
                    break;
                case 27:
                    if (bHWAction && SystemInfor(27, 0) != "")
                    {
                        // Offset items call getVolOffset with a slot number that does not follow
                        // item order: 27→0, 28→2, 29→1, 30→3, 31→4, 32→5. setVol uses the same
                        // pairing, so any change has to be made in both methods.
                        m_VolOffset1 = getVolOffset(0);
                        // The offset tables hold position * 100, so only multiples of 100 from 0
                        // to 99000 find a position; any other value leaves pos1 at -1 while
                        // m_VolOffset1 keeps the raw value.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    vol = m_VolOffset1;                    
                    break;
                case 28:
                    if (bHWAction && SystemInfor(28, 0) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);                        
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    vol = m_VolOffset2;
                    break;
                case 29:
                    if (bHWAction && SystemInfor(29, 0) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);                        
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    vol = m_VolOffset3;
                    break;
                case 30:
                    if (bHWAction && SystemInfor(30, 0) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);                        
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    vol = m_VolOffset4;
                    break;
                case 31:
                    if (bHWAction && SystemInfor(31, 0) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    vol = m_VolOffset5;
                    break;
                case 32:
                    if (bHWAction && SystemInfor(32, 0) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }                                        
                    vol = m_VolOffset6;
                    break;
                case 42:
                    if (bHWAction && SystemInfor(42, 0) != "")
                    {
                        // Super I/O readings use a raw register argument and no table, so pos1
                        // stays 0; the reading is cached and scaled by 100 before the common
                        // division, so a reading of 1200 returns 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);                        
                    }
                    vol = m_HWVol1 * 100;
                    break;
                case 43:
                    if (bHWAction && SystemInfor(43, 0) != "")
                    {
                        int i = 0;

                        // Retries while the reading is zero or negative: the counter is tested
                        // after each read and the loop breaks once it passes 5, giving at most
                        // seven reads, and a reading that never turns positive is kept as is.
                        do
                        {
                            // This reading is doubled before caching, unlike the other Super I/O
                            // items.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol2 <= 0);
                    }
                    vol = m_HWVol2 * 100;
                    break;
                case 44:
                    if (bHWAction && SystemInfor(44, 0) != "")
                    {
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
                    vol = m_HWVol3 * 100;
                    break;
                case 45:
                    if (bHWAction && SystemInfor(45, 0) != "")
                    {
                        int i = 0;
                        do
                        {

                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol4 <= 0);
                    }
                    vol = m_HWVol4 * 100;
                    break;
                case 46:
                    if (bHWAction && SystemInfor(46, 0) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol5 <= 0);
                    }
                    vol = m_HWVol5 * 100;
                    break;
                case 47:
                    if (bHWAction && SystemInfor(47, 0) != "")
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
                    vol = m_HWVol6 * 100;
                    break;
                case 48:
                    if (bHWAction && SystemInfor(48, 0) != "")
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
                    vol = m_HWVol7 * 100;
                    break;
            }
            // All branches end in one scaling: values are held in units of 1/100000, so 120000
            // becomes 1.2 and the -1 sentinel becomes -0.00001.
            float i_voltage = (vol / 100000);
            return i_voltage;            
        }

        /// <summary>
        /// Returns the table position used as the default for item Vol, as a double; unlisted items
        /// return -1, and an IndexOf miss also yields -1.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double vol = -1;
            switch (Vol)
            {
                case 3:
                    // The ring-ratio default is always position 0 of vt.RingRatio.
                    vol = 0;
                    break;
                case 4:
                    int i_multu = 0;
                    int i_multi = 0;
                    // Looks up the first ratio filled in by the CPU service's
                    // getCPUMaxMinNonTurboRatio in vt.Multiplier.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref i_multu, ref i_multi);
                    vol = vt.Multiplier.IndexOf(i_multu);
                    
                    break;
                case 0:
                    // Item 0 is gated by SystemInfor(1), which returns "1" on this board, and
                    // reads a value through the comm service's readMemory at a fixed address
                    // before locating it in vt.GPURatio.
                    if (SystemInfor(1, 0) != "")
                    {
                        int t = 0;
                        t = Class_PELRAVELCommService.readMemory(0xFED15998U);
                        vol = Convert.ToDouble(vt.GPURatio.IndexOf(t));

                    }
                    break;
                case 6:
                    // The default for item 6 is 120000 unless the table starts with a negative
                    // entry, in which case -1 is searched instead; buildVolTable1 always puts -1
                    // first, so with that table the default resolves to position 0 rather than
                    // 121.
                    long tmp_long = 120000;
                    if (vt.Vol1[0] < 0)
                    {
                        tmp_long = -1;
                    }
                    vol = vt.Vol1.IndexOf(tmp_long);
                    break;
                case 7:
                    // A Vol2 list from buildVolTable2 has no negative first entry, so the default
                    // is 105000 at position (105000 - 60000) / 1000 = 45.
                    long tmp_long2 = 105000;
                    if (vt.Vol2[0] < 0)
                    {
                        tmp_long2 = -1;
                    }
                    vol = vt.Vol2.IndexOf(tmp_long2);
                    break;                
                case 8:
                    // Defaults for items 8, 9 and 10 are the position of code 0 in each code list:
                    // 35, 40 and 60 for the layouts built here, meaning 95000, 100000 and 120000.
                    vol = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case 9:
                    vol = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case 10:
                    vol = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 11:
                    // Item 11 defaults to code 128, position 60 (120000), because its table stores
                    // 128 where the device holds 0.
                    vol = vt.Vol6ToSMBVal.IndexOf(128);
                    break;
                case 17:
                    vol = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 18:
                case 19:
                    // Items 18 and 19 share the DDRRef2 lists; code 128 opens the upper run, so
                    // with a DRAM value of 120000 the lower run has 96 entries and the default is
                    // position 96, meaning 60000.
                    vol = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case 20:
                    vol = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;                
                case 21:
                    long tmp_long3 = 100000;
                    if (vt.DDRRef5[0] < 0)
                    {
                        tmp_long3 = -1;
                    }
                    // Same sentinel rule as item 6: buildRefVolTable5 starts DDRRef5 with -1, so
                    // position 0 is returned.
                    vol = vt.DDRRef5.IndexOf(tmp_long3);
                    break;
                case 22:
                    vol = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case 23:
                    vol = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;
                case 24:
                    vol = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case 25:
                    vol = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case 26:
                    // Code 0 in the DDRRef10 code list is position 10, meaning 330000.
                    vol = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 32:
                    // Every offset item takes its default from VolOffset2; the six offset tables
                    // share one layout, so value 0 is position 0 in any of them.
                    vol = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return vol;
        }

        /// <summary>
        /// Reports whether the entry at position pos in item Vtype's table reaches its warning
        /// limit. Only the upper limit is checked, inclusively, except for FSB, which also has a
        /// lower one; pos must be a valid index or the list indexer throws, and unlisted items
        /// never warn.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bRes = false;
            switch (Vtype)
            {
                case 5:
                    if (vt.FSB[pos] > (uint)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (uint)VOLTAGE_THRESHOLD.FSB_Lower)
                        bRes = true;
                    break;
                case 6:
                    if (vt.Vol1[pos] >= (uint)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bRes = true;
                    break;
                case 7:
                    if (vt.Vol2[pos] >= (uint)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bRes = true;
                    break;
                case 8:
                    if (vt.Vol3[pos] >= (uint)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bRes = true;
                    break;
                case 9:
                    if (vt.Vol4[pos] >= (uint)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bRes = true;
                    break;
                case 10:
                    if (vt.Vol5[pos] >= (uint)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bRes = true;
                    break;
                case 11:
                    if (vt.Vol6[pos] >= (uint)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bRes = true;
                    break;
                case 17:
                    if (vt.DDRRef[pos] >= (uint)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bRes = true;
                    break;
                case 18:
                    if (vt.DDRRef2[pos] >= (uint)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bRes = true;
                    break;
                // Item 19 is checked against the DDRRef2 table with the RefVol2 limit, exactly
                // like item 18.
                case 19:
                    if (vt.DDRRef2[pos] >= (uint)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bRes = true;
                    break;
                case 20:
                    if (vt.DDRRef4[pos] >= (uint)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bRes = true;
                    break;
                case 21:
                    if (vt.DDRRef5[pos] >= (uint)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bRes = true;
                    break;
                case 22:
                    if (vt.DDRRef6[pos] >= (uint)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bRes = true;
                    break;
                case 23:
                    if (vt.DDRRef7[pos] >= (uint)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bRes = true;
                    break;
                case 24:
                    if (vt.DDRRef8[pos] >= (uint)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bRes = true;
                    break;
                case 27:
                case 28:
                    // Items 27 and 28 share VolOffset2 and its 5000 limit, so position 50 and
                    // above warn.
                    if (vt.VolOffset2[pos] >= (uint)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bRes = true;
                    break;
                case 29:
                    if (vt.VolOffset3[pos] >= (uint)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bRes = true;
                    break;
                case 30:
                case 31:
                case 32:
                    // Items 30 to 32 share VolOffset4 and its 20000 limit, so position 200 and
                    // above warn.
                    if (vt.VolOffset4[pos] >= (uint)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bRes = true;
                    break;                
            }
            return bRes;
        }

        /// <summary>
        /// Fills minIndex and maxIndex with the position range up to item Vtype's warning limit:
        /// minIndex is 0 and maxIndex is the position of the entry ranked lowest by
        /// GetVoltageDiscount against the item's _Upper value. FSB instead uses the positions of 97
        /// and 103. Unlisted items leave both ref arguments as the caller passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {            
            string str;
            int nearestVol1, nearestVol2, nearestVol3, nearestVol4, nearestVol5, nearestVol6, nearestRefVol, nearestRefVol2, nearestRefVol3, nearestRefVol4, nearestRefVol5, nearestRefVol6, nearestRefVol7, nearestRefVol8, nearestOffset;
            bool bRes = true;

            switch (Vtype)
            {
                case 5:
                    // Positions of 97 and 103 in vt.FSB, falling back to the whole table (0 and
                    // Count - 1) when either value is absent.
                    minIndex = vt.FSB.IndexOf(97) > -1 ? vt.FSB.IndexOf(97) : 0;
                    maxIndex = vt.FSB.IndexOf(103) > -1 ? vt.FSB.IndexOf(103) : vt.FSB.Count - 1;
                    break;
                case 6:
                    bRes = true;
                    str = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    nearestVol1 = (int)Convert.ToDouble(str);
                    if (vt.Vol1.IndexOf(nearestVol1) > -1)
                        maxIndex = vt.Vol1.IndexOf(nearestVol1);
                    else
                        maxIndex = 0;
                    bRes = false;
                    minIndex = 0;
                    break;
                case 7:
                    bRes = true;
                    // The Vol2 table holds the 121000 limit at position (121000 - 60000) / 1000 =
                    // 61.
                    nearestVol2 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    if (vt.Vol2.IndexOf(nearestVol2) > -1)
                        maxIndex = vt.Vol2.IndexOf(nearestVol2);
                    else
                        maxIndex = 0;

                    bRes = false;
                    minIndex = 0;
                    break;
                case 8:
                    bRes = true;
                    // The Vol3 table holds 116000 in its upper run at position 35 + 21 = 56, after
                    // 35 lower entries and 21 steps up from 95000.
                    nearestVol3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(nearestVol3) > -1)
                        maxIndex = vt.Vol3.IndexOf(nearestVol3);
                    else
                        maxIndex = 0;

                    bRes = false;
                    minIndex = 0;
                    break;
                case 9:
                    bRes = true;
                    // The Vol4 table holds 131000 at position 40 + 31 = 71.
                    nearestVol4 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(nearestVol4) > -1)
                        maxIndex = vt.Vol4.IndexOf(nearestVol4);
                    else
                        maxIndex = 0;

                    bRes = false;
                    minIndex = 0;
                    break;
                case 10:
                    bRes = true;
                    // The Vol5 table holds 131000 at position 60 + 11 = 71.
                    nearestVol5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(nearestVol5) > -1)
                        maxIndex = vt.Vol5.IndexOf(nearestVol5);
                    else
                        maxIndex = 0;

                    bRes = false;
                    minIndex = 0;
                    break;
                case 11:
                    bRes = true;
                    // The Vol6 table holds 146000 at position 60 + 26 = 86.
                    nearestVol6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(nearestVol6) > -1)
                        maxIndex = vt.Vol6.IndexOf(nearestVol6);
                    else
                        maxIndex = 0;

                    bRes = false;
                    minIndex = 0;
                    break;
                case 17:
                    bRes = true;
                    // The DDRRef table holds 281000 at position 126 + 31 = 157.
                    nearestRefVol = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(nearestRefVol) > -1)
                        maxIndex = vt.DDRRef.IndexOf(nearestRefVol);
                    else
                        maxIndex = 0;

                    bRes = false;
                    minIndex = 0;
                    break;
                case 18:
                    bRes = true;
                    // With a DRAM value of 120000, the DDRRef2 table holds 81000 at position 96 +
                    // (81000 - 60000) / 500 = 138; other DRAM values shift this position.
                    nearestRefVol2 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(nearestRefVol2) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(nearestRefVol2);
                    else
                        maxIndex = 0;

                    bRes = false;
                    minIndex = 0;
                    break;
                case 19:
                    bRes = true;
                    // Item 19 searches the shared DDRRef2 list with the RefVol3 limit, which at
                    // 81000 is the same value item 18 uses.
                    nearestRefVol3 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol3_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(nearestRefVol3) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(nearestRefVol3);
                    else
                        maxIndex = 0;

                    bRes = false;
                    minIndex = 0;
                    break;
                case 20:
                    bRes = true;
                    nearestRefVol4 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    if (vt.DDRRef4.IndexOf(nearestRefVol4) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(nearestRefVol4);
                    else
                        maxIndex = 0;

                    bRes = false;
                    minIndex = 0;
                    break;
                case 21:
                    bRes = true;
                    nearestRefVol5 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(nearestRefVol5) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(nearestRefVol5);
                    else
                        maxIndex = 0;

                    bRes = false;
                    minIndex = 0;
                    break;
                case 22:
                    bRes = true;
                    nearestRefVol6 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    if (vt.DDRRef6.IndexOf(nearestRefVol6) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(nearestRefVol6);
                    else
                        maxIndex = 0;

                    bRes = false;
                    minIndex = 0;
                    break;
                case 23:
                    bRes = true;
                    nearestRefVol7 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    if (vt.DDRRef7.IndexOf(nearestRefVol7) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(nearestRefVol7);
                    else
                        maxIndex = 0;

                    bRes = false;
                    minIndex = 0;
                    break;
                case 24:
                    bRes = true;
                    nearestRefVol8 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    if (vt.DDRRef8.IndexOf(nearestRefVol8) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(nearestRefVol8);
                    else
                        maxIndex = 0;

                    bRes = false;
                    minIndex = 0;
                    break;                
                case 27:
                case 28:
                    bRes = true;
                    // Items 27 and 28 search VolOffset1 and fall back to the last position instead
                    // of 0 on a miss; 5000 sits at position 50.
                    nearestOffset = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    if (vt.VolOffset1.IndexOf(nearestOffset) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(nearestOffset);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;

                    bRes = false;
                    minIndex = 0;
                    break;
                case 29:
                    bRes = true;
                    // The VolOffset3 table holds 10000 at position 100.
                    nearestOffset = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    if (vt.VolOffset3.IndexOf(nearestOffset) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(nearestOffset);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;

                    bRes = false;
                    minIndex = 0;
                    break;
                case 30:
                case 31:
                case 32:
                    bRes = true;
                    // The VolOffset4 table holds 20000 at position 200.
                    nearestOffset = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    if (vt.VolOffset4.IndexOf(nearestOffset) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(nearestOffset);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;

                    bRes = false;
                    minIndex = 0;
                    break;
            }

        }

        /// <summary>
        /// Fills vt.Vol1 with a -1 first entry followed by 60000 to 152000 in steps of 500: 185
        /// values, 186 entries in all, so value v sits at position (v - 60000) / 500 + 1.
        /// </summary>
        private void buildVolTable1()
        {
            long start = 60000;
            long stop = 152000;
            long cur = 0;
            int i = 0;
            // The -1 entry is what getVolDefault(6) searches for when the first entry is negative,
            // making position 0 the default.
            vt.Vol1.Add(-1);
            do
            {
                // The loop stops only when cur equals stop exactly, so stop - start must stay a
                // multiple of the step or the loop never ends.
                cur = start + 500 * i;
                vt.Vol1.Add(cur);
                i++;
            } while (cur != stop);
        }

        /// <summary>
        /// Fills vt.Vol2 with 60000 to 200000 in steps of 1000, 141 entries with no sentinel; there
        /// is no code list because item 7 is written through pv3203 by value, and the same
        /// exact-stop rule as buildVolTable1 applies.
        /// </summary>
        private void buildVolTable2()
        {
            long start = 60000;
            long stop = 200000;
            long cur = 0;
            int i = 0;
            do
            {
                cur = start + 1000 * i;
                vt.Vol2.Add(cur);
                i++;
            } while (cur != stop);
        }

        /// <summary>
        /// Builds the parallel lists for item 8: codes 163 down to 129 map to 60000..94000 and
        /// codes 0..105 map to 95000..200000, all in steps of 1000, 141 entries. Position p in
        /// vt.Vol3ToSMBVal and vt.Vol3 describes the same setting, so both lists must get exactly
        /// one Add per step.
        /// </summary>
        private void buildVolTable3()
        {
            
            int i = 163;
            for (; i >= 0x81; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                // (i - 163) * 34000 / (129 - 163) equals (163 - i) * 1000 in exact integer
                // arithmetic, e.g. code 150 gives 60000 + 13000 = 73000; the product and divisor
                // are never positive, so the quotient is already non-negative before Math.Abs.
                vt.Vol3.Add((long)(60000 + Math.Abs((i - 163) * 34000 / (129 - 163))));
            }

            i = 0;
            // 0xFF - 150 is 105, so codes 0..105 are added and i * 105000 / 105 is i * 1000: code
            // 0 gives 95000 and code 105 gives 200000.
            for (; i <= (0xFF - 150); i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add((long)(95000 + Math.Abs(i * 105000 / (0xFF - 150))));
            }            
        }
        /// <summary>
        /// Same two-run shape as buildVolTable3, for item 9: codes 168..129 give 60000..99000 and
        /// codes 0..100 give 100000..200000, 141 entries, code 0 at position 40.
        /// </summary>
        private void buildVolTable4()
        {           
            int i = 168;
            for (; i >= 0x81; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((long)(60000 + Math.Abs((i - 168) * 39000 / (129 - 168))));
            }

            i = 0;
            for (; i <= (0xFF - 155); i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((long)(100000 + Math.Abs(i * 100000 / (0xFF - 155))));
            }           
        }

        /// <summary>
        /// Item 10 layout: codes 188..129 give 60000..119000 and codes 0..30 give 120000..150000,
        /// 91 entries, code 0 at position 60.
        /// </summary>
        private void buildVolTable5()
        {
            int i = 188;
            for (; i >= 0x81; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((long)(60000 + Math.Abs((i - 188) * 59000 / (129 - 188))));
            }

            i = 0;
            for (; i <= (128 - 98); i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((long)(120000 + Math.Abs(i * 30000 / (128 - 98))));
            }
        }

        /// <summary>
        /// Item 11 layout: codes 60..1 give 60000..119000 and codes 128..228 give 120000..220000,
        /// 161 entries. No code 0 is listed, which is why getVol turns a read of 0 into 128 and
        /// setVol writes 0 for 128.
        /// </summary>
        private void buildVolTable6()
        {
            int i = 60;
            for (; i >= 0x01; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add((long)(60000 + Math.Abs((i - 60) * 59000 / (1 - 60))));
            }

            i = 128;
            for (; i <= 228; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add((long)(120000 + Math.Abs((i - 128) * 100000 / (228 - 128))));
            }
        }

        /// <summary>
        /// Offset tables pair code i with value i * 100 for i = 0..990, 991 entries spanning
        /// 0..99000; the six offset builders differ only in the lists they fill.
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
            for (int i =0; i <= 990; i++)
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
            for (int i =0; i <= 990; i++)
            {                
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100);
            }
        }

        /// <summary>
        /// Builds the lookup lists for one item. Ratio tables for items 0, 3 and 4 are filled
        /// through CPU only while empty, FSB is filled on every call, voltage and offset tables
        /// only when SystemInfor labels the item, and the fan lists get fixed strings. Apart from
        /// buildRefVolTable2, the builders in this class only append, so running one twice doubles
        /// its lists.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    // The Count == 0 check makes each ratio table build happen once per list.
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 3:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case 4:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier,true);
                    break;
                case 5:
                    // Unlike the ratio tables, the FSB table is filled with no emptiness check and
                    // no SystemInfor gate.
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 6:
                    // Voltage tables exist only when SystemInfor labels the item, e.g. item 6 only
                    // when sMB contains "Z3".
                    if (SystemInfor(6, 0) != "")
                        buildVolTable1();
                    break;
                case 7:
                    if (SystemInfor(7, 0) != "")
                        buildVolTable2();
                    break;
                case 8:
                    if (SystemInfor(8, 0) != "")
                        buildVolTable3();
                    break;
                case 9:
                    if (SystemInfor(9, 0) != "")
                        buildVolTable4();
                    break;
                case 10:
                    if (SystemInfor(10, 0) != "")
                        buildVolTable5();
                    break;
                case 11:
                    if (SystemInfor(11, 0) != "")
                        buildVolTable6();
                    break;
                case 17:
                    if (SystemInfor(17, 0) != "")
                        buildRefVolTable();
                    break;
                case 18:
                    if (SystemInfor(18, 0) != "")
                        buildRefVolTable2();
                    break;
                case 19:
                    if (SystemInfor(19, 0) != "")
                        buildRefVolTable3();
                    break;
                case 20:
                    if (SystemInfor(20, 0) != "")
                        buildRefVolTable4();
                    break;
                case 21:
                    if (SystemInfor(21, 0) != "")
                        buildRefVolTable5();
                    break;
                case 22:
                    if (SystemInfor(22, 0) != "")
                        buildRefVolTable6();
                    break;
                case 23:
                    if (SystemInfor(23, 0) != "")
                        buildRefVolTable7();
                    break;
                case 24:
                    if (SystemInfor(24, 0) != "")
                        buildRefVolTable8();
                    break;
                case 25:
                    if (SystemInfor(25, 0) != "")
                        buildRefVolTable9();
                    break;
                case 26:
                    if (SystemInfor(26, 0) != "")
                        buildRefVolTable10();
                    break;
                case 27:
                    if (SystemInfor(27, 0) != "")
                        buildVolOffsetTable1();
                    break;
                case 28:
                    if (SystemInfor(28, 0) != "")
                        buildVolOffsetTable2();
                    break;
                case 29:
                    if (SystemInfor(29, 0) != "")
                        buildVolOffsetTable3();
                    break;
                case 30:
                    if (SystemInfor(30, 0) != "")
                        buildVolOffsetTable4();
                    break;
                case 31:
                    if (SystemInfor(31, 0) != "")
                        buildVolOffsetTable5();
                    break;
                case 32:
                    if (SystemInfor(32, 0) != "")
                        buildVolOffsetTable6();
                    break;
                case 33:                   
                    // Fan threshold choices are the strings "100 rpm" through "5000 rpm" in steps
                    // of 100, 50 entries.
                    for (int i = 1; i <= 50;i++ )
                    {
                        String s = (i * 100) + " rpm";
                        csFanThreshold.Add(s);
                    }
                    break;
                case 59:
                case 60:                    
                        // Items 59 and 60 both append the same four duty strings to one list, so
                        // building both yields eight entries.
                        csFanCtl.Add("100");
                        csFanCtl.Add("75");
                        csFanCtl.Add("50");
                        csFanCtl.Add("25");
                    break;
                // Items 1, 2 and 12 to 16 have no table; these cases only break.
                case 1:
                case 2:
                    break;
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                    break;
            }
        }
                
        /// <summary>
        /// Item 17 layout: codes 254 down to 129 give 124000..249000 and codes 0..127 give
        /// 250000..377000, 254 entries in steps of 1000.
        /// </summary>
        private void buildRefVolTable()
        {
            // The counter is a byte, so loop bounds must stay within 1..254: a lower bound of 0 or
            // an upper bound of 255 would always hold and the loop would not end. The arithmetic
            // (i - 254) is done in int, so its negative result is not truncated.
            byte i = 254;
            for (; i >= 0x81; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add((UInt32)(124000 + Math.Abs((i - 254) * 125000 / (129 - 254))));
            }

            i = 0;
            for (; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                // i * 127000 / 127 is i * 1000, e.g. code 10 gives 260000.
                vt.DDRRef.Add((UInt32)(250000 + Math.Abs(i * 127000/127)));
            }

           
        }

        /// <summary>
        /// Builds the shared DDRRef2 lists for items 18 and 19 from the live DRAM setting: a lower
        /// run climbs in steps of 500 from 12000 to 500 below half the DRAM value, and an upper run
        /// climbs from that half to 123500. With a DRAM value of 120000, codes 96..1 give
        /// 12000..59500 and codes 128..255 give 60000..123500.
        /// </summary>
        private void buildRefVolTable2()
        {
            int iCur = 0;
            // Reads item 11 from the hardware to get the current Vol6 position, so the Vol6 table
            // has to be in place; a -1 position falls back to 60000 for the half value.
            getVol(11, ref iCur,true);
            // Half of the DRAM value becomes the split point: position 60 holds 120000, which
            // gives 60000.
            long cur = (iCur >= 0 ? vt.Vol6[iCur] / 2 : 60000);

            long start = 1;
            long stop = cur - 500;
            long mid = 128;
            long last = cur;

            // These lists are cleared first, so unlike the other builders this one can be rerun to
            // follow a new DRAM setting.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // i is the number of lower entries, (stop - 12000) / 500 + 1; with stop 59500 that is
            // 95 + 1 = 96.
            int i = (int)((stop - 12000) / 500) + 1;
            int j = i;
            for (; j >= start; j--)
            {
                // Codes above 127 are clamped to 127; for DRAM values above 151000 several
                // positions then share code 127 and IndexOf returns only the first of them.
                vt.DDRRef2ToSMBVal.Add(j > 0x7F ? 127 : j);
                // Interpolates from 12000 at j = i up to stop at j = 1 via (j - i) * (stop -
                // 12000) / (1 - i); with i = 96 this is 12000 + (96 - j) * 500.
                vt.DDRRef2.Add((UInt32)(12000 + Math.Abs((j - i) * (stop - 12000) / (start - i))));
            }

            // k is the last upper code, (123500 - last) / 500 + 128; with last 60000 that is 127 +
            // 128 = 255.
            int k = (int)((123500 - last) / 500) + (int)mid;
            j = (int)mid;
            for (; j <= k; j++)
            {
                // Codes above 254 are clamped, so with k = 255 the final 123500 entry also carries
                // code 254, and a read of 254 resolves to the earlier 123000 entry.
                vt.DDRRef2ToSMBVal.Add(j > 0xfe ? 254 : j);
                vt.DDRRef2.Add((UInt32)(last + Math.Abs((j - mid) * (123500 - last) / (k - mid))));
            }
        }
        /// <summary>
        /// Fills the DDRRef3 lists with the layout buildRefVolTable2 produces at a 60000 split:
        /// codes 96..1 for 12000..59500 and codes 128..255 for 60000..123500, in steps of 500. The
        /// getVol, setVol and default paths for item 19 use the DDRRef2 lists rather than these.
        /// </summary>
        private void buildRefVolTable3()
        {            
            int i = 96;
            for (; i > 0; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((UInt32)(12000 + Math.Abs((i - 96) * 47500 / (1 - 96))));
            }

            i = 128;
            for (; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((UInt32)(60000 + Math.Abs((i - 128) * 63500 / (255 - 128))));
            }
        }
        /// <summary>
        /// Item 20 layout, identical to buildVolTable4: codes 168..129 for 60000..99000 and codes
        /// 0..100 for 100000..200000.
        /// </summary>
        private void buildRefVolTable4()
        {            
            int i = 168;
            for (; i >= 0x81; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add((UInt32)(60000 + Math.Abs((i - 168) * 39000 / (129 - 168))));
            }

            i = 0;
            for (; i <= (0xFF - 155); i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add((UInt32)(100000 + Math.Abs((i) * 100000 / (0xFF - 155))));
            }           
        }

        /// <summary>
        /// Item 21 list, identical to buildVolTable1: -1 first, then 60000..152000 in steps of 500,
        /// so position 0 is what getVolDefault(21) returns.
        /// </summary>
        private void buildRefVolTable5()
        {
            long start = 60000;
            long stop = 152000;
            long cur = 0;
            int i = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                cur = start + 500 * i;
                vt.DDRRef5.Add(cur);
                i++;
            } while (cur != stop);
        }


        /// <summary>
        /// Item 22 layout, again the Vol4 shape: code 0 at position 40 for 100000.
        /// </summary>
        private void buildRefVolTable6()
        {
            int i = 168;
            for (; i >= 0x81; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add((UInt32)(60000 + Math.Abs((i - 168) * 39000 / (129 - 168))));
            }

            i = 0;
            for (; i <= (0xFF - 155); i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add((UInt32)(100000 + Math.Abs(i * 100000 / (0xFF - 155))));
            }
        }

        /// <summary>
        /// Item 23 layout: codes 40..1 give 60000..99000 and codes 128..228 give 100000..200000;
        /// with no code 0 listed, reads of 0 and writes of 128 are swapped as for item 11.
        /// </summary>
        private void buildRefVolTable7()
        {            
            int i = 40;
            for (; i > 0; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((UInt32)(60000 + Math.Abs((i - 40) * 39000 / (1 - 40))));
            }
            i = 128;
            for (; i <= 228; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((UInt32)(100000 + Math.Abs((i - 128) * 100000 / (228 - 128))));
            }
        }

        /// <summary>
        /// Item 24 layout, the Vol4 shape once more, with code 0 at position 40.
        /// </summary>
        private void buildRefVolTable8()
        {            
            int i = 168;
            for (; i >= 0x81; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add((UInt32)(60000 + Math.Abs((i - 168) * 39000 / (129 - 168))));
            }

            i = 0;
            for (; i <= (0xFF - 155); i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add((UInt32)(100000 + Math.Abs(i * 100000 / (0xFF - 155))));
            }
        }

        /// <summary>
        /// Item 25 layout, identical to buildVolTable3: code 0 at position 35 for 95000.
        /// </summary>
        private void buildRefVolTable9()
        {            
            int i = 163;
            for (; i >= 0x81; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add((UInt32)(60000 + Math.Abs((i - 163) * 34000 / (129 - 163))));
            }

            i = 0;
            for (; i <= (0xFF - 150); i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add((UInt32)(95000 + Math.Abs(i * 105000 / (0xFF - 150))));
            }
        }
        /// <summary>
        /// Item 26 layout: codes 138..129 give 320000..329000 and codes 0..80 give 330000..410000,
        /// 91 entries in steps of 1000.
        /// </summary>
        private void buildRefVolTable10()
        {            
            int i = 138;
            for (; i >= 0x81; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add((UInt32)(320000 + Math.Abs((i - 138) * 9000 / (129 - 138))));
            }

            i = 0;
            for (; i <= (0xFF - 175); i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add((UInt32)(330000 + Math.Abs(i * 80000 / (0xFF - 175))));
            }
        }

        /// <summary>
        /// Applies the table entry at position pos to item Vol. Code-table items write their code
        /// through the SMB service, items 6 and 21 go through setVol1/setRingVol or setGTVol and
        /// then set an INI flag, item 7 goes through pv3203 and offsets through setVolOffset. pos
        /// must be a valid position in the item's table or the indexer throws; unlisted items do
        /// nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 3:
                    // Passes the ratio value at pos, not the position itself.
                    if (SystemInfor(3, 0) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case 6:
                    if (SystemInfor(6, 0) != "")
                    {
                        // The same Vol1 value is applied to core and ring; position 0 holds the -1
                        // entry, which is passed on as -1.
                        setVol1((int)vt.Vol1[pos]);                        

                        setRingVol((int)vt.Vol1[pos]);// modify ring
                        // Writing CPU=on makes later getVol(6) calls skip the BIOS lookup and use
                        // getVCoreOffset instead.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }                    
                    break;
                case 7:
                    if (SystemInfor(7, 0) != "")
                        pv3203.setVolReg((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)vt.Vol2[pos] / 100);
                    break;
                case 8:
                    if (SystemInfor(8, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case 9:
                    if (SystemInfor(9, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case 10:
                    if (SystemInfor(10, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case 11:
                    if (SystemInfor(11, 0) != "")
                    {
                        //overvoltage, need slow setting in steps of 5 positions
                        int iPos = 0;
                        // Item 11 moves at most 5 positions per write: it reads the current
                        // position from hardware, falls back to the default position (60) when the
                        // read code is not listed, then writes each intermediate code until pos is
                        // reached. From 60 to 72 it writes positions 65, 70, 72; from 72 to 60 it
                        // writes 67, 62, 60.
                        getVol(11, ref iPos, true);
                        if (iPos < 0)
                            iPos = (int)getVolDefault(11);
                        // When pos equals the current position, the upward loop still runs once
                        // and rewrites the same code.
                        if (pos >= iPos)
                        {
                            do
                            {
                                iPos = pos > iPos + 5 ? iPos + 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[iPos] == 128 ? 0 : vt.Vol6ToSMBVal[iPos]);
                            } while (pos != iPos);
                        }
                        else
                        {
                            do
                            {
                                iPos = pos < iPos - 5 ? iPos - 5 : pos;
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[iPos] == 128 ? 0 : vt.Vol6ToSMBVal[iPos]);
                            } while (pos != iPos);
                        }
                    }
                    break;
                case 17:
                    // A GPIO output is set through the Super I/O service before items 17 to 19 are
                    // written, even when SystemInfor gives the item no label.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(17, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case 18:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(18, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 19:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // Item 19 writes to its own REFVOL3 register but takes the code from the
                    // DDRRef2 code list, the same one getVol(19) searches.
                    if (SystemInfor(19, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 20:
                    if (SystemInfor(20, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case 21:
                    if (SystemInfor(21, 0) != "")
                    {
                        // Writing GPU=on makes later getVol(21) calls use getGTOffset instead of
                        // BIOS data.
                        setGTVol((int)vt.DDRRef5[pos]);                        
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;
                case 22:
                    if (SystemInfor(22, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case 23:
                    if (SystemInfor(23, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case 24:
                    if (SystemInfor(24, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case 25:
                    if (SystemInfor(25, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                case 26:
                    if (SystemInfor(26, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                case 27:
                    // Slot numbers follow the same item-to-slot pairing as getVol: 27→0, 28→2,
                    // 29→1, 30→3, 31→4, 32→5.
                    if (SystemInfor(27, 0) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case 28:
                    if (SystemInfor(28, 0) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case 29:
                    if (SystemInfor(29, 0) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case 30:
                    if (SystemInfor(30, 0) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case 31:
                    if (SystemInfor(31, 0) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case 32:
                    if (SystemInfor(32, 0) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        /// <summary>
        /// Returns this board's label or flag for item info; an empty string marks the item as
        /// unsupported, and every gate in this class compares the result with "". Items 100 to 105,
        /// 96 and 99 give fixed vendor names or board strings, and unlisted items return "".
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string str = "";
            byte tmp_val;
            switch (info)
            {
                case 100:
                    str = "Intel";
                    break;
                case 101:
                    str = sMB;
                    break;
                case 102:
                    str = "Intel";
                    break;
                case 103:
                    str = sMB;
                    break;
                case 104:
                    str = "Nuvoton";
                    break;
                case 105:
                    str = GetSuperIO();
                    break;
                case 3:
                    // Ring ratio is offered only while CPU.LockMailBox() returns false, the same
                    // test OC_HW_Item uses.
                    str = (CPU.LockMailBox()) ? "" : "Ring Ratio";
                    break;
                case 4:
                    str = "CPU Ratio";
                    break;
                case 1:
                    str = "1";
                    break;
                case 2:
                    str = "1";
                    break;
                case 5:
                    // Base clock (5), core voltage (6), GT voltage (21) and item 77 depend on sMB
                    // containing "Z3"; on other boards they are empty, and items 6 and 21 then get
                    // no table.
                    str = sMB.Contains("Z3") ? "Base Clock (MHz)" : "";
                    break;
                case 36:
                    str = "1";
                    break;
                case 39:
                    str = "1";
                    break;
                case 6:
                    str = sMB.Contains("Z3") ? "CPU Core voltage" : "";
                    break;
                case 7:         
                    break;
                case 8:
                    break;
                case 9:
                    break;
                case 10:                    
                    break;
                case 11:
                    // Item 11 always has a label, so its table, the hardware read and the stepped
                    // write are active on this board whatever sMB holds.
                    str = "DRAM voltage";
                    break;
                case 16:
                    str = "DDR VREF";
                    break;
                case 17:
                    break;
                case 18:
                    break;
                case 19:
                    break;
                case 20:
                    break;
                case 21:
                    str = sMB.Contains("Z3") ? "GT voltage" : "";
                    break;
                case 22:
                    break;                
                case 23:
                    str = "PCH voltage";
                    break;                
                case 24:                    
                    break;
                case 25:
                    break;
                case 26:
                    break;
                case 27:
                    break;
                case 28:
                    break;
                case 29:
                    break;
                case 30:
                    break;
                case 31:
                    break;
                case 32:
                    break;
                case 42:
                    break;
                case 43:
                    str = "DRAM voltage";
                    break;
                case 44:
                    str = "CPU IO voltage";
                    break;
                case 45:
                    str = "CPU SA voltage";
                    break;
                case 46:
                    str = "PCH voltage";
                    break;
                case 47:
                    break;
                case 48:
                    break;
                case 33:
                    break;
                case 59:
                    str = "CPU fan 1";
                    break;
                case 60:
                    break;
                case 61:
                    str = "SYS fan 1";
                    break;
                case 62:
                    str = "SYS fan 2";
                    break;
                case 63:                    
                    break;                
                case 64:
                    break;
                case 65:
                    break;
                case 70:
                    break;
                case 76:
                    str = "1";
                    break;
                case 77:
                    str = sMB.Contains("Z3") ? "1" : "";
                    break;
                case 79:
                    str = "";
                    break;
                case 81:
                    str = "CPU";
                    break;
                case 93:
                    str = "CPU socket";
                    break;
                case 82:
                    str = "System";
                    break;
                case 83:
                    str = "MOS";
                    break;
                case 96:
                    str = "Realtek";
                    break;
                case 97:
                    break;
                case 99:
                    str = "Realtek";
                    break;
                case 109:
                    str = "1";
                    break;
                case 111:
                    tmp_val = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Bit 7 of the byte from get_NewBios decides item 111: any value of 0x80 or
                    // higher gives "1".
                    str = (tmp_val >> 7) == 1 ? "1" : "";
                    break;
                case 110:
                    tmp_val = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Only bit 6 of get_NewFlag counts: 0x40 or 0xC0 gives "1", while 0x80 gives
                    // "".
                    tmp_val &= 0x40;
                    str = (tmp_val >> 6) == 1 ? "1" : "";
                    break;
            }
            return str;
        }
        /// <summary>
        /// Returns the display name for item info, taken from application resources by key where
        /// localized text exists and from literal strings otherwise; items 3, 6 and 21 use the same
        /// conditions as SystemInfor. FindResource throws when a key is missing, the string cast
        /// fails if the resource is not a string, and unlisted items return "".
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string str = "";
            switch(info)
            {
                case 3:
                    // Same LockMailBox condition as SystemInfor(3), so the ring-ratio name appears
                    // exactly when the item is enabled.
                    str = (CPU.LockMailBox()) ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;
                case 6:
                    str = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case 7:
                    break;
                case 8:                    
                    break;
                case 9:                    
                    break;
                case 10:
                    break;
                case 11:
                    str = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 16:
                    // Literal labels such as this one are not looked up in resources, so they show
                    // the same text in every language.
                    str = "DDR VREF";
                    break;
                case 17:                    
                    break;
                case 18:
                    break;
                case 19:
                    break;
                case 20:
                    break;
                case 21:
                    str = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_GT_V") : "";
                    break;
                case 22:
                    break;
                case 23:
                    str = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case 24:
                    break;
                case 25:
                    break;
                case 26:
                    break;
                case 27:
                    break;
                case 28:
                    break;
                case 29:
                    break;
                case 30:
                    break;
                case 31:
                    break;
                case 32:
                    break;
                case 42:
                    break;
                case 43:
                    str = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 44:
                    str = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case 45:
                    str = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case 46:
                    str = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case 47:
                    break;
                case 48:
                    break;
                case 59:
                    str = "CPU fan 1";
                    break;
                case 60:
                    break;
                case 61:
                    str = "SYS fan 1";
                    break;
                case 62:
                    str = "SYS fan 2";
                    break;
                case 63:
                    break;
                case 64:
                    break;
                case 65:
                    break;
                case 81:
                    str = "CPU core";
                    break;
                case 93:
                    str = "CPU socket";
                    break;
                case 82:
                    str = (string)Application.Current.FindResource("m_SYS");
                    break;
                case 83:
                    str = "MOS";
                    break;
                case 4:
                    break;
                case 5:
                    break;
                case 12:
                    break;
                case 13:
                    break;
                case 14:
                    break;
                case 15:
                    break;
                case 33:
                    break;
                case 34:
                    break;
                case 35:
                    break;
                case 36:
                    break;
                case 37:
                    break;
                case 38:
                    break;
                case 39:
                    break;
                case 40:
                    break;
                case 41:
                    break;
                case 49:
                    break;
                case 50:
                    break;
                case 51:
                    break;
                case 52:
                    break;
                case 53:
                    break;
                case 54:
                    break;
                case 55:
                    break;
                case 56:
                    break;
                case 57:
                    break;
                case 58:
                    break;
                case 66:
                    break;
                case 67:
                    break;
                case 68:
                    break;
                case 69:
                    break;
                case 70:
                    break;
                case 71:
                    break;
                case 72:
                    break;
                case 73:
                    break;
                case 74:
                    break;
                case 75:
                    break;
                case 76:
                    break;
                case 77:
                    break;
                case 78:
                    break;
                case 79:
                    break;
                case 80:
                    break;
            }
            return str;
        }
    }
}
