/*
 * Drives one board's voltage controls by pairing each selectable value with the register code that
 * selects it, in parallel lists such as vt.Vol3 and vt.Vol3ToSMBVal, where 100000 is 1 V. getVol
 * reads a register code, a raw reading, the INI file or BIOS data, maps the result back to a list
 * position, caches the value in an m_ field and returns volts. setVol goes the other way, from a
 * position to a hardware write. getVolDefault, IsWarningLevel and getWarningLevel work only on
 * list positions, so those lists must be filled before any of them index. SystemInfor strings gate
 * each feature, and an empty string means off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

using CommandCenter.Class;
using Microsoft.Win32;
using System.Management;


namespace CommandCenter.MB.B250
{
    /// <summary>
    /// getVol and its SystemInfor gates use plain integers (3, 6, 7 ... 48). buildTable, setVol,
    /// getVolDefault and the warning methods switch on MOTHERBOARD_TABLE values from 11000000
    /// upward. Adding a control therefore means adding a case under each numbering.
    /// </summary>
    class MS7A67_2 : Mainboard
    {
        /// <summary>
        /// Members come in pairs per bus device. Each *_SLV member is the slave address, and the
        /// matching *_PORT member is the register passed as the second argument to ByteRead and
        /// ByteWrite. Several controls share one address and differ only by port, so equal
        /// underlying values here are expected. Every use in this class goes through an (int) cast.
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
            /// <summary>
            /// REFVOL1, REFVOL2 and REFVOL3 sit on one device at 0x28, on registers 3, 1 and 2.
            /// </summary>
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 3,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 1,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 2,
            REFVOL4_SLV = 0x2A,
            REFVOL4_PORT = 1,
            /// <summary>
            /// Register 1 on this device holds the value in 10 mV units. getVol and setVol also
            /// touch register 0xE5 on the same address for an extra 5 mV bit.
            /// </summary>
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
        /// Limits use the same units as the lists, so Vol1_Upper 136000 is 1.36 V. The FSB pair is
        /// the exception: it is compared against vt.FSB entries directly. IsWarningLevel flags a
        /// voltage entry that is at or above its *_Upper value.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// A vt.FSB entry is flagged when it leaves the 97..103 band on either side.
            /// getWarningLevel looks up both numbers as entries of vt.FSB to get position bounds.
            /// </summary>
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
            /// <summary>
            /// 2.81 V, judged against the DDRRef list, which spans 124000 to 377000.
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
            /// 5000 is 50.00 mV. Offsets 1 and 2 warn from 50 mV, offset 3 from 100 mV, and offsets
            /// 4 to 6 from 200 mV.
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
        /// Opens the INI file that records settings made by this tool, passes indexes 0 through 31
        /// to buildTable in parallel, then seeds the fan fields. Parallel.For blocks until every
        /// iteration has finished, so the assignments after it run only once all buildTable calls
        /// have returned.
        /// </summary>
        public MS7A67_2()
        {
            // In the VOL section of this file, getVol reads the Ring key, and setVol sets the CPU
            // key to "on" after writing the core voltage.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\" + "MSICTL.cfg");

            // Parallel call build voltage table.
            System.Threading.Tasks.Parallel.For(0, 32, i =>
            {
                // Each index is logged under its SYSTEMINFOR name. The log lines come from worker
                // threads in no fixed order.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}",((Mainboard.SYSTEMINFOR)i).ToString()), false);
                // buildTable casts the index to MOTHERBOARD_TABLE and dispatches on it. An index
                // with no matching case passes through the switch without effect.
                buildTable(i);
            });

            nSystemp = 146; nSysFan1 = 0xC0; nSysFan1_Bank = 1; nSysFan1_Speed = 1;
            nDefaultSysFan_1 = 0; nDefaultSysFanSpeed_1 = 0x3F;

        }

        /// <summary>
        /// Returns the current setting of control Vol in volts. When bHWAction is true and
        /// SystemInfor enables the control, the case re-reads hardware or stored settings, turns
        /// the result into a list position in pos1 and refreshes the cached m_ field. Otherwise the
        /// cached field is returned as it is. In the lookup cases, a reading with no list entry
        /// gives pos1 = -1, and the cached value is kept.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float value = 0;
            
            // pos1 starts at 0. Cases that do not refresh, and Vol values that match no case,
            // leave it at 0 rather than at a real position.
            pos1 = 0;
            byte tmpVal = 0;

            List<string> checkList = new List<string>();
            string ret = "";
            bool isExist = false;

            #region switch
            switch (Vol)
            {
                // Ring ratio: the stored ratio comes from the INI file if it is present there,
                // else from BIOS data. -1 marks an unreadable or missing ratio, and -1 has no
                // position in vt.RingRatio.
                case 3:
                    // Ring Voltage
                    if (bHWAction && SystemInfor(3) != "")
                    {
                        // A Ring value saved in the INI file takes precedence over the BIOS
                        // setting.
                        ret = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(ret))
                        {
                            ret = Class_MSIBIOSDataService.GetBIOS(ref checkList, "Ring Ratio", ref isExist);
                            if (isExist)
                            {
                                try
                                {
                                    // If StringToInt throws, the case is treated like a missing
                                    // entry.
                                    value = (float)Class_LogMessage.StringToInt(ret);
                                }
                                catch (Exception)
                                {
                                    value = -1f;
                                }
                            }
                            else
                                value = -1f;
                        }
                        else
                            value = Convert.ToInt16(ret);

                        // IndexOf compares value exactly against the ratio list, so a ratio that
                        // is not listed yields -1.
                        pos1 = vt.RingRatio.IndexOf(value);
                    }
                    // This case returns the position itself, not a ratio. With bHWAction false,
                    // that position is the 0 set at the top.
                    value = pos1;
                    break;
                case 6:
                    #region CPU_Vol
                    if (bHWAction && SystemInfor(6) != "")
                    {
                        // While the CPU key is not "on", the BIOS setting is used. Once setVol has
                        // written Vol1 and stored "on", the reading comes from getVCoreOffset
                        // instead.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))//Only determines the voltage is edit by CC
                        {
                            ret = Class_MSIBIOSDataService.GetBIOS(ref checkList, "CPU Core Voltage", ref isExist);
                            // The second lookup uses a name with a trailing space under the
                            // Overclocking group. Both lookups must fail before the code falls
                            // back to getVCoreOffset.
                            if (!isExist)
                                ret = Class_MSIBIOSDataService.GetBIOSC(ref checkList, "CPU Core Voltage ", "Overclocking", ref isExist);

                            if (isExist)
                            {
                                try
                                {
                                    int tmp = (int)Class_LogMessage.StringToInt(ret);
                                    // A positive BIOS number is multiplied by 100 into list units,
                                    // so 1200 becomes 120000 (1.2 V). Zero or a negative number
                                    // falls back to getVCoreOffset, as a parse failure does.
                                    m_Vol1 = (tmp > 0)? tmp * 100 : getVCoreOffset();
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

                        // The reading is snapped to the vt.Vol1 entry that GetVoltageDiscount
                        // ranks lowest against it, so pos1 names an existing entry. First throws
                        // if vt.Vol1 is empty.
                        pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        // m_Vol1 is replaced by the list entry itself, so the value returned
                        // matches a selectable position.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    value = m_Vol1;
                    #endregion
                    break;
                case 7:
                    #region CPU_VCCIO
                    if (bHWAction && SystemInfor(7) != "")
                    {
                        // Register 0x20 of pv3203 is read and multiplied by 100. setVol divides by
                        // 100 before writing the same register, so 105000 round-trips as 1050.
                        m_Vol2 = (long)pv3203.getVolReg(0x20) * 100;
 
                        // The reading is snapped to the vt.Vol2 entry ranked lowest by
                        // GetVoltageDiscount, so the IndexOf that follows finds it.
                        m_Vol2 = vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First();
                        pos1 = vt.Vol2.IndexOf(m_Vol2);
                        
                    }
                    value = m_Vol2;

                    #endregion
                    break;
                case 8:
                    #region SYSTEM_AGENT_V
                    if (bHWAction && SystemInfor(8) != "")
                    {
                        // Reads the selector byte for this control. Convert.ToByte throws if the
                        // service returns a value outside 0..255.
                        tmpVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // The lists from buildVolTable3 hold codes 0xA3..0x81 and 0x00..0x69 but
                        // no 0x80. A read of 0x80 is therefore treated as 0x00, the 95000 (950 mV)
                        // entry, and setVol writes a 0x80 code as 0x00 in the same way.
                        if (tmpVal == (byte)(0x80))
                            tmpVal = (byte)0x00;
                        // A code outside the list gives pos1 = -1, and the guard below then keeps
                        // the previous m_Vol3.
                        pos1 = vt.Vol3ToSMBVal.IndexOf(tmpVal);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    value = m_Vol3;
                    #endregion
                    break;
                case 9:
                    #region CPU_CACHE_V
                    if (bHWAction && SystemInfor(9) != "")
                    {
                        tmpVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (tmpVal == (byte)(0x80))
                            tmpVal = (byte)0x00;
                        // Same read, remap and lookup as above, against the buildVolTable4 codes.
                        // For example, register 0x85 is position 0xA8 - 0x85 = 35, value 95000.
                        pos1 = vt.Vol4ToSMBVal.IndexOf(tmpVal);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    value = m_Vol4;
                    #endregion
                    break;
                case 10:
                    #region VCCGT
                    if (bHWAction && SystemInfor(10) != "")
                    {
                        tmpVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (tmpVal == (byte)(0x80))
                            tmpVal = (byte)0x00;
                        // The lower half has 60 codes, 0xBC..0x81. Register 0x05 is therefore
                        // position 60 + 5 = 65, value 125000 (1.25 V).
                        pos1 = vt.Vol5ToSMBVal.IndexOf(tmpVal);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    value = m_Vol5;
                    #endregion
                    break;
                case 11:
                    #region DRAM_Vol
                    if (bHWAction && SystemInfor(11) != "")
                    {
                        tmpVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (tmpVal == (byte)(0x80))
                            tmpVal = (byte)0x00;
                        // DRAM list: register 0x28 is the last position, 100, value 160000 (1.6
                        // V). Register 0x00 is position 60, value 120000.
                        pos1 = vt.Vol6ToSMBVal.IndexOf(tmpVal);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    value = m_Vol6;
                    #endregion
                    break;
                case 17:
                    #region DDR Ref
                    if (bHWAction && SystemInfor(17) != "")
                    {
                        tmpVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (tmpVal == (byte)(0x80))
                            tmpVal = (byte)0x00;
                        // Register 0x00 follows 126 lower codes and is position 126, value 250000.
                        // Register 0x81 is position 125, value 249000.
                        pos1 = vt.DDRRefToSMBVal.IndexOf(tmpVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    value = m_RefVol1;
                    #endregion
                    break;
                case 18:
                    #region DDR Ref2
                    if (bHWAction && SystemInfor(18) != "")
                    {
                        tmpVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // These lists use 0x80 as the first code of their upper half and contain
                        // no 0x00. A read of 0x00 is therefore mapped up to 0x80, the opposite of
                        // the other cases. setVol writes that entry as 0x00, so the pair
                        // round-trips.
                        if (tmpVal == (byte)(0x00))
                            tmpVal = (byte)0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(tmpVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    value = m_RefVol2;
                    #endregion
                    break;
                case 19:
                    #region DDR Ref3
                    if (bHWAction && SystemInfor(19) != "")
                    {
                        tmpVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (tmpVal == (byte)(0x00))
                            tmpVal = (byte)0x80;
                        // RefVol3 is read through the DDRRef2 code and value lists, the same lists
                        // setVol uses when writing it.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(tmpVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    value = m_RefVol3;
                    #endregion
                    break;
                case 20:
                    #region DDR Ref4
                    if (bHWAction && SystemInfor(20) != "")
                    {
                        tmpVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (tmpVal == (byte)(0x80))
                            tmpVal = (byte)0x00;
                        // Same layout as the Vol4 lists, so register 0x00 is position 40, value
                        // 100000.
                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(tmpVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    value = m_RefVol4;
                    #endregion
                    break;
                case 21:
                    #region DDR Ref5
                    if (bHWAction && SystemInfor(21) != "")
                    {
                        // This value is split over two registers. Register 1 holds it in 10 mV
                        // steps, and bit 6 of register 0xE5 adds 5 mV.
                        int tmpval1 = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT);
                        int tmpval2 = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, 0xE5);

                        int vsbit = (tmpval2 & 0x40) >> 6;  // 01000000
                        // Example: register 1 = 125 with bit 6 set gives (1250 + 5) * 100 =
                        // 125500, which is 1.255 V. With the bit clear, the result is 125000.
                        m_RefVol5 = ((tmpval1 * 10) + (vsbit * 5)) * 100;
                        // A zero reading becomes -1 so that it can match the -1 placeholder at
                        // position 0 of vt.DDRRef5. setVol writes that placeholder back as
                        // register 0.
                        m_RefVol5 = m_RefVol5 == 0 ? -1 : m_RefVol5;
                        pos1 = vt.DDRRef5.IndexOf(vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    value = m_RefVol5;
                    #endregion
                    break;
                case 22:
                    #region DDR Ref6
                    if (bHWAction && SystemInfor(22) != "")
                    {
                        tmpVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (tmpVal == (byte)(0x80))
                            tmpVal = (byte)0x00;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(tmpVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    value = m_RefVol6;
                    #endregion
                    break;
                case 23:
                    #region DDR Ref7
                    if (bHWAction && SystemInfor(23) != "")
                    {
                        tmpVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        // vt.DDRRef7 covers only codes 0x80..0x94. 0x00 is read as 0x80 (100000),
                        // and any other code outside that range leaves pos1 at -1.
                        if (tmpVal == (byte)(0x00))
                            tmpVal = (byte)0x80;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(tmpVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    value = m_RefVol7;
                    #endregion
                    break;
                case 24:
                    #region DDR Ref8
                    if (bHWAction && SystemInfor(24) != "")
                    {
                        tmpVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (tmpVal == (byte)(0x80))
                            tmpVal = (byte)0x00;
                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(tmpVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }
                    value = m_RefVol8;
                    #endregion
                    break;
                case 25:
                    #region DDR Ref9
                    if (bHWAction && SystemInfor(25) != "")
                    {
                        tmpVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                        if (tmpVal == (byte)(0x80))
                            tmpVal = (byte)0x00;
                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(tmpVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }
                    value = m_RefVol9;
                    #endregion
                    break;
                case 26:
                    #region DDR Ref10
                    if (bHWAction && SystemInfor(26) != "")
                    {
                        tmpVal = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        if (tmpVal == (byte)(0x80))
                            tmpVal = (byte)0x00;
                        // Register 0x85 is position 0x8A - 0x85 = 5, value 325000. Register 0x00
                        // is position 10, value 330000.
                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(tmpVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }
                    value = m_RefVol10;
                    #endregion
                    break;
                case 27:
                    #region Volt_Offset1
                    if (bHWAction && SystemInfor(27) != "")
                    {
                        //  Read form CCSMBus.
                        m_VolOffset1 = getVolOffset((int)TEMP_OFFSET_SOURCE.SOURCE1);   // 5000 means 50.00 mV
                        // The offset is matched exactly against vt.VolOffset1, which holds
                        // multiples of 100 from 0 to 99000. A reading that is not in the list
                        // leaves pos1 at -1 but is still cached and returned.
                        pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                    }
                    value = m_VolOffset1;
                    #endregion
                    break;
                case 28:
                    #region Volt_Offset2
                    if (bHWAction && SystemInfor(28) != "")
                    {
                        //  Read form CCSMBus.
                        m_VolOffset2 = getVolOffset((int)TEMP_OFFSET_SOURCE.SOURCE3);   // 5000 means 50.00 mV
                        // The second offset reads SOURCE3. Because SOURCE3 is declared before
                        // SOURCE2, its value is 11100001, so offsets one to six use sources
                        // 11100000 to 11100005 in order.
                        pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                    }
                    value = m_VolOffset2;
                    #endregion
                    break;
                case 29:
                    #region Volt_Offset3
                    if (bHWAction && SystemInfor(29) != "")
                    {
                        //  Read form CCSMBus.
                        m_VolOffset3 = getVolOffset((int)TEMP_OFFSET_SOURCE.SOURCE2);   // 5000 means 50.00 mV
                        pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                    }
                    value = m_VolOffset3;
                    #endregion
                    break;
                case 30:
                    #region Volt_Offset4
                    if (bHWAction && SystemInfor(30) != "")
                    {
                        //  Read form CCSMBus.
                        m_VolOffset4 = getVolOffset((int)TEMP_OFFSET_SOURCE.SOURCE4);   // 5000 means 50.00 mV
                        pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                    }
                    value = m_VolOffset4;
                    #endregion
                    break;
                case 31:
                    #region Volt_Offset5
                    if (bHWAction && SystemInfor(31) != "")
                    {
                        //  Read form CCSMBus.
                        m_VolOffset5 = getVolOffset((int)TEMP_OFFSET_SOURCE.SOURCE5);   // 5000 means 50.00 mV
                        pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                    }
                    value = m_VolOffset5;
                    #endregion
                    break;
                case 32:
                    #region Volt_Offset6
                    if (bHWAction && SystemInfor(32) != "")
                    {
                        //  Read form CCSMBus.
                        m_VolOffset6 = getVolOffset((int)TEMP_OFFSET_SOURCE.SOURCE6);   // 5000 means 50.00 mV
                        pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                    }
                    value = m_VolOffset6;
                    #endregion
                    break;
                case 42:
                    #region HW_Monitor1
                    if (bHWAction && SystemInfor(42) != "")
                    {
                        // One read with no retry. Like the other monitor readings, it is
                        // multiplied by 100 before the shared division below.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    value = m_HWVol1 * 100;
                    #endregion
                    break;
                case 43:
                    #region HW_Monitor2
                    if (bHWAction && SystemInfor(43) != "")
                    {
                        // Up to seven reads. The loop exits as soon as a reading is positive. The
                        // i > 5 check breaks out after the seventh read (i = 6), leaving that last
                        // reading in m_HWVol2 even if it is not positive.
                        int i = 0;
                        do
                        {
                            // This reading is doubled before it is stored, as is the one in
                            // HW_Monitor5. The other monitor cases store the raw value.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol2 <= 0);
                    }
                    value = m_HWVol2 * 100;
                    #endregion
                    break;
                case 44:
                    #region HW_Monitor3
                    if (bHWAction && SystemInfor(44) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol3 <= 0);

                    }
                    value = m_HWVol3 * 100;
                    #endregion
                    break;
                case 45:
                    #region HW_Monitor4
                    if (bHWAction && SystemInfor(45) != "")
                    {

                        int i = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol4 <= 0);

                    }
                    value = m_HWVol4 * 100;
                    #endregion
                    break;
                case 46:
                    #region HW_Monitor5
                    if (bHWAction && SystemInfor(46) != "")
                    {
                        int i = 0;
                        do
                        {
                            // Doubled like HW_Monitor2, under the same seven-read limit.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(128) * 2;
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol5 <= 0);

                    }
                    value = m_HWVol5 * 100;
                    #endregion
                    break;
                case 47:
                    #region HW_Monitor6
                    if (bHWAction && SystemInfor(47) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol6 <= 0);
                    }
                    value = m_HWVol6 * 100;
                    #endregion
                    break;
                case 48:
                    #region HW_Monitor7
                    if (bHWAction && SystemInfor(48) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (i > 5) { break; }
                            i++;
                        } while (m_HWVol7 <= 0);
                    }
                    value = m_HWVol7 * 100;
                    #endregion
                    break;
            }
            #endregion

            // Values are kept in units of 10 uV, but UI requires 'V'.
            float tmp2 = value / 100000;
            // Example: m_Vol1 = 120000 returns 1.2f, and an offset of 5000 returns 0.05f, which is
            // 50 mV.
            return tmp2;
        }

        /// <summary>
        /// Returns the position of a control's default entry as a double, in the same lists that
        /// setVol indexes. It returns -1 when the type has no case or the default is missing from
        /// its list.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double defaultValue = -1;

            switch (Vol)
            {
                // The RVol default is position 0, with no list consulted.
                case (int)MOTHERBOARD_TABLE.RVol:
                    defaultValue = 0;
                    break;
                case (int)MOTHERBOARD_TABLE.PVol:
                    int ratio = 0;
                    int min = 0;
                    // The default multiplier is the CPU's maximum non-turbo ratio. Its float form
                    // is looked up in vt.Multiplier, which gives -1 if the list lacks it.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref ratio, ref min);
                    defaultValue = vt.Multiplier.IndexOf((float)ratio);
                    break;
                case (int)MOTHERBOARD_TABLE.GPUVol:
                    if (SystemInfor(1) != "")
                    {
                        int tmp = 0;
                        // Read only when SystemInfor(1) is non-empty. The value read from this
                        // fixed address is looked up as an entry of vt.GPURatio; otherwise the -1
                        // default stays.
                        tmp = Class_PELRAVELCommService.readMemory(0xFED15998);
                        defaultValue = Convert.ToDouble(vt.GPURatio.IndexOf(tmp));
                    }
                    break;
                case (int)MOTHERBOARD_TABLE.Vol1:
                    {
                        // With the list from buildVolTable1, entry 0 is the -1 placeholder.
                        // tmpValue therefore becomes -1 and the default is position 0. 120000 is
                        // sought only when the first entry is non-negative.
                        long tmpValue = 120000;

                        if (vt.Vol1[0] < 0)
                            tmpValue = -1;

                        defaultValue = vt.Vol1.IndexOf(tmpValue);
                    }
                    break;
                case (int)MOTHERBOARD_TABLE.Vol2:
                    {
                        // vt.Vol2 starts at 60000 in steps of 1000, so 105000 is position (105000
                        // - 60000) / 1000 = 45.
                        long tmpValue = 105000;

                        if (vt.Vol2[0] < 0)
                            tmpValue = -1;

                        defaultValue = vt.Vol2.IndexOf(tmpValue);
                    }
                    break;
                case (int)MOTHERBOARD_TABLE.Vol3:
                    // Register 0x00 comes after the 35 codes 0xA3..0x81, so the default is
                    // position 35, value 95000.
                    defaultValue = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case (int)MOTHERBOARD_TABLE.Vol4:
                    // Register 0x00 comes after 40 codes, 0xA8..0x81, so the default is position
                    // 40, value 100000.
                    defaultValue = vt.Vol4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)MOTHERBOARD_TABLE.Vol5:
                    // Vol5 and Vol6 share the 60-code lower half 0xBC..0x81. For both, 0x00 is
                    // position 60, value 120000.
                    defaultValue = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case (int)MOTHERBOARD_TABLE.Vol6:
                    defaultValue = vt.Vol6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)MOTHERBOARD_TABLE.RefVol:
                    // Register 0x00 comes after 126 codes, 0xFE..0x81, so the default is position
                    // 126, value 250000.
                    defaultValue = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)MOTHERBOARD_TABLE.RefVol2:
                case (int)MOTHERBOARD_TABLE.RefVol3:
                    // 0x80 opens the upper half of vt.DDRRef2. When buildRefVolTable2 started from
                    // a DRAM value of 120000, the lower half has 96 codes, so this is position 96,
                    // value 60000.
                    defaultValue = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case (int)MOTHERBOARD_TABLE.RefVol4:
                    defaultValue = vt.DDRRef4ToSMBVal.IndexOf(0x00);
                    break;
                case (int)MOTHERBOARD_TABLE.RefVol5:
                    {
                        long tmpValue = 100000;

                        // vt.DDRRef5 opens with -1, so the default is that placeholder at position
                        // 0. setVol turns it into a zero write with the 5 mV bit cleared.
                        if (vt.DDRRef5[0] < 0)
                            tmpValue = -1;

                        defaultValue = vt.DDRRef5.IndexOf(tmpValue);
                    }
                    break;
                case (int)MOTHERBOARD_TABLE.RefVol6:
                    defaultValue = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case (int)MOTHERBOARD_TABLE.RefVol7:
                    // 0x80 is the first code of vt.DDRRef7: position 0, value 100000.
                    defaultValue = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case (int)MOTHERBOARD_TABLE.RefVol8:
                    defaultValue = vt.DDRRef8ToSMBVal.IndexOf(0x00);
                    break;
                case (int)MOTHERBOARD_TABLE.RefVol9:
                    defaultValue = vt.DDRRef9ToSMBVal.IndexOf(0x00);
                    break;
                case (int)MOTHERBOARD_TABLE.RefVol10:
                    // Ten codes, 0x8A..0x81, precede 0x00, so the default is position 10, value
                    // 330000.
                    defaultValue = vt.DDRRef10ToSMBVal.IndexOf(0x00);
                    break;
                case (int)MOTHERBOARD_TABLE.VolOffset1:
                case (int)MOTHERBOARD_TABLE.VolOffset2:
                case (int)MOTHERBOARD_TABLE.VolOffset3:
                case (int)MOTHERBOARD_TABLE.VolOffset4:
                case (int)MOTHERBOARD_TABLE.VolOffset5:
                case (int)MOTHERBOARD_TABLE.VolOffset6:
                    // Each offset uses the position of 0 in vt.VolOffset2. That is position 0,
                    // because all six offset builders fill their lists from 0 in steps of 100.
                    defaultValue = vt.VolOffset2.IndexOf(0x00);
                    break;
            }

            return defaultValue;
        }


        /// <summary>
        /// Tells whether the entry at pos in the list for Vtype is at or above that control's upper
        /// limit; for FSB, whether it lies outside 97..103. pos must be valid for that list, or the
        /// indexer throws. Types without a case return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool ret = false;

            switch (Vtype)
            {
                case (int)MOTHERBOARD_TABLE.FSB:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        ret = true;
                    break;
                case (int)MOTHERBOARD_TABLE.Vol1:
                    // Example: vt.Vol1 holds 136000 at position 1 + (136000 - 60000) / 500 = 153,
                    // so positions 153 and above warn. The -1 at position 0 never does.
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                        ret = true;

                    break;
                case (int)MOTHERBOARD_TABLE.Vol2:
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        ret = true;
                    break;
                case (int)MOTHERBOARD_TABLE.Vol3:
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        ret = true;
                    break;
                case (int)MOTHERBOARD_TABLE.Vol4:
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        ret = true;
                    break;
                case (int)MOTHERBOARD_TABLE.Vol5:
                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        ret = true;
                    break;
                case (int)MOTHERBOARD_TABLE.Vol6:
                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        ret = true;
                    break;
                case (int)MOTHERBOARD_TABLE.RefVol:
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        ret = true;
                    break;
                case (int)MOTHERBOARD_TABLE.RefVol2:
                // RefVol2 and RefVol3 are both judged on vt.DDRRef2 against 81000.
                case (int)MOTHERBOARD_TABLE.RefVol3:
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        ret = true;
                    break;
                case (int)MOTHERBOARD_TABLE.RefVol4:
                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        ret = true;
                    break;
                case (int)MOTHERBOARD_TABLE.RefVol5:
                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        ret = true;
                    break;
                case (int)MOTHERBOARD_TABLE.RefVol6:
                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        ret = true;
                    break;
                case (int)MOTHERBOARD_TABLE.RefVol7:
                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        ret = true;
                    break;
                case (int)MOTHERBOARD_TABLE.RefVol8:
                    if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        ret = true;
                    break;
                case (int)MOTHERBOARD_TABLE.VolOffset1:
                // Offsets 1 and 2 are both judged on vt.VolOffset2 against 5000, so positions 50
                // and above warn.
                case (int)MOTHERBOARD_TABLE.VolOffset2:
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        ret = true;
                    break;
                case (int)MOTHERBOARD_TABLE.VolOffset3:
                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        ret = true;
                    break;
                case (int)MOTHERBOARD_TABLE.VolOffset4:
                case (int)MOTHERBOARD_TABLE.VolOffset5:
                // Offsets 4 to 6 are judged on vt.VolOffset4 against 20000, so positions 200 and
                // above warn.
                case (int)MOTHERBOARD_TABLE.VolOffset6:
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        ret = true;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Sets minIndex and maxIndex to the span of positions bounded by the limits. For FSB, the
        /// bounds are the positions of 97 and 103 in vt.FSB, or 0 and the last index if those are
        /// absent. For the other types, minIndex is 0 and maxIndex is the position of the entry
        /// GetVoltageDiscount ranks first against the upper limit. Types without a case leave both
        /// references unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int minValue = -1;

            switch (Vtype)
            {
                case (int)MOTHERBOARD_TABLE.FSB:
                    
                    // 97 and 103 are cast to float for the lookup, so vt.FSB must contain them
                    // exactly for the bounds to apply.
                    minIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;


                #region Vol
                case (int)MOTHERBOARD_TABLE.Vol1:
                    #region
                    {
                        string ret = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                        minValue = (int)Convert.ToDouble(ret);
                        maxIndex = (vt.Vol1.IndexOf(minValue) > -1) ? vt.Vol1.IndexOf(minValue) : 0;
                        minIndex = 0;
                    }
                    #endregion
                    break;
                case (int)MOTHERBOARD_TABLE.Vol2:
                    #region
                    // Same pattern for each list: despite its name, minValue holds the chosen
                    // entry near the upper limit, and maxIndex is that entry's position.
                    minValue = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    maxIndex = (vt.Vol2.IndexOf(minValue) > -1) ? vt.Vol2.IndexOf(minValue) : 0;
                    minIndex = 0;
                    #endregion
                    break;
                case (int)MOTHERBOARD_TABLE.Vol3:
                    #region
                    minValue = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    maxIndex = (vt.Vol3.IndexOf(minValue) > -1) ? vt.Vol3.IndexOf(minValue) : 0;
                    minIndex = 0;
                    #endregion
                    break;
                case (int)MOTHERBOARD_TABLE.Vol4:
                    #region
                    minValue = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    maxIndex = (vt.Vol4.IndexOf(minValue) > -1) ? vt.Vol4.IndexOf(minValue) : 0;
                    minIndex = 0;
                    #endregion
                    break;
                case (int)MOTHERBOARD_TABLE.Vol5:
                    #region
                    minValue = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    maxIndex = (vt.Vol5.IndexOf(minValue) > -1) ? vt.Vol5.IndexOf(minValue) : 0;
                    minIndex = 0;
                    #endregion
                    break;
                case (int)MOTHERBOARD_TABLE.Vol6:
                    #region
                    minValue = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    maxIndex = (vt.Vol6.IndexOf(minValue) > -1) ? vt.Vol6.IndexOf(minValue) : 0;
                    minIndex = 0;
                    #endregion
                    break;
                #endregion
                #region Ref Vol
                case (int)MOTHERBOARD_TABLE.RefVol:
                    #region
                    minValue = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    maxIndex = (vt.DDRRef.IndexOf(minValue) > -1) ? vt.DDRRef.IndexOf(minValue) : 0;
                    minIndex = 0;
                    #endregion
                    break;
                case (int)MOTHERBOARD_TABLE.RefVol2:
                case (int)MOTHERBOARD_TABLE.RefVol3:
                    #region
                    minValue = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    maxIndex = (vt.DDRRef2.IndexOf(minValue) > -1) ? vt.DDRRef2.IndexOf(minValue) : 0;
                    minIndex = 0;
                    #endregion
                    break;
                case (int)MOTHERBOARD_TABLE.RefVol4:
                    #region
                    minValue = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    maxIndex = (vt.DDRRef4.IndexOf(minValue) > -1) ? vt.DDRRef4.IndexOf(minValue) : 0;
                    minIndex = 0;
                    #endregion
                    break;
                case (int)MOTHERBOARD_TABLE.RefVol5:
                    #region
                    minValue = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    maxIndex = (vt.DDRRef5.IndexOf(minValue) > -1) ? vt.DDRRef5.IndexOf(minValue) : 0;
                    minIndex = 0;
                    #endregion
                    break;
                case (int)MOTHERBOARD_TABLE.RefVol6:
                    #region
                    minValue = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    maxIndex = (vt.DDRRef6.IndexOf(minValue) > -1) ? vt.DDRRef6.IndexOf(minValue) : 0;
                    minIndex = 0;
                    #endregion
                    break;
                case (int)MOTHERBOARD_TABLE.RefVol7:
                    #region
                    minValue = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    maxIndex = (vt.DDRRef7.IndexOf(minValue) > -1) ? vt.DDRRef7.IndexOf(minValue) : 0;
                    minIndex = 0;
                    #endregion
                    break;
                case (int)MOTHERBOARD_TABLE.RefVol8:
                    #region
                    minValue = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    maxIndex = (vt.DDRRef8.IndexOf(minValue) > -1) ? vt.DDRRef8.IndexOf(minValue) : 0;
                    minIndex = 0;
                    #endregion
                    break;
                #endregion
                #region Volt_Offset
                case (int)MOTHERBOARD_TABLE.VolOffset1:
                case (int)MOTHERBOARD_TABLE.VolOffset2:
                    #region
                    minValue = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset2_Upper, p)).First();
                    // The offset cases fall back to the list's last index instead of 0. The limit
                    // 5000 lies at position 50 in these lists.
                    maxIndex = (vt.VolOffset1.IndexOf(minValue) > -1) ? vt.VolOffset1.IndexOf(minValue) : vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    #endregion
                    break;
                case (int)MOTHERBOARD_TABLE.VolOffset3:
                    #region
                    minValue = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    maxIndex = (vt.VolOffset3.IndexOf(minValue) > -1) ? vt.VolOffset3.IndexOf(minValue) : vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    #endregion
                    break;
                case (int)MOTHERBOARD_TABLE.VolOffset4:
                case (int)MOTHERBOARD_TABLE.VolOffset5:
                case (int)MOTHERBOARD_TABLE.VolOffset6:
                    #region
                    minValue = (int)vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    maxIndex = (vt.VolOffset4.IndexOf(minValue) > -1) ? vt.VolOffset4.IndexOf(minValue) : vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    #endregion
                    break;
                #endregion
            }
        }

        #region Build Voltage Table

        /// <summary>
        /// Produces a -1 placeholder followed by 60000 to 215500 in steps of 500, 313 entries in
        /// all. Position p &gt;= 1 holds 60000 + 500 * (p - 1). The list is appended to, not
        /// cleared, so a second call would extend it.
        /// </summary>
        private void buildVolTable1()
        {
            long MIN_VOLTAGE = 60000;
            long MAX_VOLTAGE = 215500;
            long tmp_Vol = 0;
            int index = 0;

            // The -1 at position 0 is the entry getVolDefault picks for Vol1, and IsWarningLevel
            // never flags it.
            vt.Vol1.Add(-1); // add 0 voltage.
            do
            {
                // The loop stops only on exact equality with MAX_VOLTAGE, so MAX_VOLTAGE -
                // MIN_VOLTAGE must stay a multiple of 500 or the loop never ends.
                tmp_Vol = (long)(MIN_VOLTAGE + (500 * index));
                vt.Vol1.Add(tmp_Vol);
                index++;
            } while (tmp_Vol != MAX_VOLTAGE);
        }

        /// <summary>
        /// 60000 to 200000 in steps of 1000, 141 entries with no placeholder. The same
        /// exact-equality stop applies, so the span must stay a multiple of 1000.
        /// </summary>
        private void buildVolTable2()
        {
            long MIN_VOLTAGE = 60000;
            long MAX_VOLTAGE = 200000;
            long tmp_Vol = 0;
            int index = 0;
            do
            {
                tmp_Vol = (long)(MIN_VOLTAGE + (1000 * index));
                vt.Vol2.Add(tmp_Vol);
                index++;
            } while (tmp_Vol != MAX_VOLTAGE);
        }

        /// <summary>
        /// Build voltage table.
        /// Particular - a3h~81h = 600~940(mV) , 00h ~ 69h = 950~2000 (mV)
        /// </summary>
        private void buildVolTable3()
        {
            // Fills two parallel lists: Vol3ToSMBVal gets the register code and Vol3 the value at
            // the same position. Codes 0xA3 down to 0x81 take positions 0..34, and codes 0x00 up
            // to 0x69 take positions 35..140.
            int index = 0x00a3;
            int speed_factor = 340;
            int MIN_VOLTAGE = 600;
            int MID_VOLTAGE = 950;
            int MAX_VOLTAGE = 2000;

            // 600 ~ 940. index = 0xa3 ~ 0x81
            while (index >= 0x81)
            {
                vt.Vol3ToSMBVal.Add(index);
                // |(index - 0xA3) * 340 * 100 / (0x81 - 0xA3)| reduces to (0xA3 - index) * 1000,
                // because 34000 divides exactly by 34. For example, code 0x90 is 19 below 0xA3 and
                // gives 60000 + 19000 = 79000.
                vt.Vol3.Add((MIN_VOLTAGE * 100) + Math.Abs((index - 0xa3) * speed_factor * 100 / (0x81 - 0xa3)));
                index--;
            }

            // 950 ~ 2000 index = 0x00 ~ 0x69
            index = 0x00;
            while (index <= 0x69)
            {
                vt.Vol3ToSMBVal.Add(index);
                // index * 1050 * 100 / 0x69 is index * 1000. Code 0x10 therefore gives 95000 +
                // 16000 = 111000, and code 0x69 gives the top value, 200000.
                vt.Vol3.Add((MID_VOLTAGE * 100) + Math.Abs((index * (MAX_VOLTAGE - MID_VOLTAGE) * 100 / 0x69)));
                index++;
            }
        }

        /// <summary>
        /// Build voltage table.
        /// Particular - a8h~81h = 600~990(mV) , 00h ~ 64h = 1000~2000 (mV)
        /// </summary>
        private void buildVolTable4()
        {
            // Same two-half layout as buildVolTable3. 40 lower codes (0xA8..0x81) give 60000 to
            // 99000, and 101 upper codes (0x00..0x64) give 100000 to 200000, 141 positions in all,
            // each step 1000.
            int index = 0x00a8;
            int speed_factor = 390;
            int MIN_VOLTAGE = 600;
            int MID_VOLTAGE = 1000;
            int MAX_VOLTAGE = 2000;

            // 600 ~ 990. index = 0xa8 ~ 0x81
            while (index >= 0x81)
            {
                vt.Vol4ToSMBVal.Add(index);
                vt.Vol4.Add((MIN_VOLTAGE * 100) + Math.Abs((index - 0xa8) * speed_factor * 100 / (0x81 - 0xa8)));
                index--;
            }

            // 1000 ~ 2000 index = 0x00 ~ 0x64
            index = 0x00;
            while (index <= 0x64)
            {
                vt.Vol4ToSMBVal.Add(index);
                vt.Vol4.Add((MID_VOLTAGE * 100) + Math.Abs((index * (MAX_VOLTAGE - MID_VOLTAGE) * 100 / (0x64))));
                index++;
            }
        }

        /// <summary>
        /// Build VCCGT voltage table.
        /// Particular - bch~81h = 600~1190(mV) , 00h ~ 1eh = 1200~1500 (mV)
        /// </summary>
        private void buildVolTable5()
        {
            // 60 lower codes plus 31 upper codes make 91 positions. The last code, 0x1E, gives
            // 150000.
            int index = 0x00bc;
            int speed_factor = 590;
            int MIN_VOLTAGE = 600;
            int MID_VOLTAGE = 1200;
            int MAX_VOLTAGE = 1500;

            // 600 ~ 1190. index = 0xbc ~ 0x81
            while (index >= 0x81)
            {
                vt.Vol5ToSMBVal.Add(index);
                // 0x81 - 0xBC is -59 and 590 * 100 / 59 is 1000, so each lower code adds (0xBC -
                // index) * 1000 to 60000.
                vt.Vol5.Add((MIN_VOLTAGE * 100) + Math.Abs((index - 0xbc) * speed_factor * 100 / (0x81 - 0xbc)));
                index--;
            }

            // 1200 ~ 1500 index = 0x00 ~ 0x1e
            index = 0x00;
            while (index <= 0x1E)
            {
                vt.Vol5ToSMBVal.Add(index);
                vt.Vol5.Add((MID_VOLTAGE * 100) + Math.Abs((index * (MAX_VOLTAGE - MID_VOLTAGE) * 100 / (0x1e))));
                index++;
            }
        }

        /// <summary>
        /// Lower half identical to buildVolTable5. The upper half runs 0x00..0x28, 41 codes up to
        /// 160000, for 101 positions. setVol moves this DRAM value in steps of at most five
        /// positions.
        /// </summary>
        private void buildVolTable6()
        {
            int index = 0x00bc;
            int speed_factor = 590;
            int MIN_VOLTAGE = 600;
            int MID_VOLTAGE = 1200;
            int MAX_VOLTAGE = 1600;

            // 600 ~ 1190. index = 0xbc ~ 0x81
            while (index >= 0x81)
            {
                vt.Vol6ToSMBVal.Add(index);
                vt.Vol6.Add((MIN_VOLTAGE * 100) + Math.Abs((index - 0xbc) * speed_factor * 100 / (0x81 - 0xbc)));
                index--;
            }

            // 1200 ~ 1600 index = 0x00 ~ 0x28
            index = 0x00;
            while (index <= 0x28)
            {
                vt.Vol6ToSMBVal.Add(index);
                vt.Vol6.Add((MID_VOLTAGE * 100) + Math.Abs((index * (MAX_VOLTAGE - MID_VOLTAGE) * 100 / (0x28))));
                index++;
            }
        }


        #endregion

        #region Build Volt Offset Table

        /// <summary>
        /// 991 entries. Code and position both run 0..990, and the value is code * 100, so position
        /// 50 holds 5000 (50.00 mV) and the last position holds 99000.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            int index = 0;
            while (index <= 990)
            {
                vt.VolOffset1ToSMBVal.Add(index);
                vt.VolOffset1.Add(index * 100);
                index++;
            }
        }

        /// <summary>
        /// Same contents as buildVolOffsetTable1. Each of the six offset builders fills its own
        /// pair of lists with this layout.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            int index = 0;
            while (index <= 990)
            {
                vt.VolOffset2ToSMBVal.Add(index);
                vt.VolOffset2.Add(index * 100);
                index++;
            }
        }

        private void buildVolOffsetTable3()
        {
            int index = 0;
            while (index <= 990)
            {
                vt.VolOffset3ToSMBVal.Add(index);
                vt.VolOffset3.Add(index * 100);
                index++;
            }
        }

        private void buildVolOffsetTable4()
        {
            int index = 0;
            while (index <= 990)
            {
                vt.VolOffset4ToSMBVal.Add(index);
                vt.VolOffset4.Add(index * 100);
                index++;
            }
        }

        private void buildVolOffsetTable5()
        {
            int index = 0;
            while (index <= 990)
            {
                vt.VolOffset5ToSMBVal.Add(index);
                vt.VolOffset5.Add(index * 100);
                index++;
            }
        }

        private void buildVolOffsetTable6()
        {
            int index = 0;
            while (index <= 990)
            {
                vt.VolOffset6ToSMBVal.Add(index);
                vt.VolOffset6.Add(index * 100);
                index++;
            }
        }
        #endregion

        /// <summary>
        /// build the motherboard table
        /// </summary>
        /// <param name="Vol"></param>
        private void buildTable(int Vol)
        {
            // Fills the list for one MOTHERBOARD_TABLE value. Ratio lists are built only while
            // they are empty, voltage and offset lists only when their SystemInfor gate is
            // non-empty, and fan strings on every call. The voltage, reference and offset builders
            // append without clearing, except buildRefVolTable2.
            switch ((MOTHERBOARD_TABLE)Vol)
            {
                #region GPU
                case MOTHERBOARD_TABLE.FSB :
                    // FSB has no emptiness check, unlike the ratio lists below.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case MOTHERBOARD_TABLE.GPU:
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case MOTHERBOARD_TABLE.Ring:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case MOTHERBOARD_TABLE.PCpu:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                #endregion
                #region Vol Table
                case MOTHERBOARD_TABLE.Vol1:
                    // Each gate uses the same SystemInfor index as the matching getVol case: 6 for
                    // Vol1, 7 for Vol2, and so on. A control that getVol refreshes therefore has
                    // its list built under the same condition.
                    if (SystemInfor(6) != "")
                        buildVolTable1();
                    break;
                case MOTHERBOARD_TABLE.Vol2:
                    if (SystemInfor(7) != "")
                        buildVolTable2();
                    break;
                case MOTHERBOARD_TABLE.Vol3:
                    if (SystemInfor(8) != "")
                        buildVolTable3();
                    break;
                case MOTHERBOARD_TABLE.Vol4:
                    if (SystemInfor(9) != "")
                        buildVolTable4();
                    break;
                case MOTHERBOARD_TABLE.Vol5:
                    if (SystemInfor(10) != "")
                        buildVolTable5();
                    break;
                case MOTHERBOARD_TABLE.Vol6:
                    if (SystemInfor(11) != "")
                        buildVolTable6();
                    break;
                #region RefVol
                case MOTHERBOARD_TABLE.RefVol:
                    if (SystemInfor(17) != "")
                        buildRefVolTable();
                    break;
                case MOTHERBOARD_TABLE.RefVol2:
                    // buildRefVolTable2 calls getVol for the DRAM control and indexes vt.Vol6, so
                    // vt.Vol6 must already hold entries when this runs.
                    if (SystemInfor(18) != "")
                        buildRefVolTable2();
                    break;
                case MOTHERBOARD_TABLE.RefVol3:
                    if (SystemInfor(19) != "")
                        buildRefVolTable3();
                    break;
                case MOTHERBOARD_TABLE.RefVol4:
                    if (SystemInfor(20) != "")
                        buildRefVolTable4();
                    break;
                case MOTHERBOARD_TABLE.RefVol5:
                    if (SystemInfor(21) != "")
                        buildRefVolTable5();
                    break;
                case MOTHERBOARD_TABLE.RefVol6:
                    if (SystemInfor(22) != "")
                        buildRefVolTable6();
                    break;
                case MOTHERBOARD_TABLE.RefVol7:
                    if (SystemInfor(23) != "")
                        buildRefVolTable7();
                    break;
                case MOTHERBOARD_TABLE.RefVol8:
                    if (SystemInfor(24) != "")
                        buildRefVolTable8();
                    break;
                case MOTHERBOARD_TABLE.RefVol9:
                    if (SystemInfor(25) != "")
                        buildRefVolTable9();
                    break;
                case MOTHERBOARD_TABLE.RefVol10:
                    if (SystemInfor(26) != "")
                        buildRefVolTable10();
                    break;
                #endregion
                case MOTHERBOARD_TABLE.VolOffset1:
                    if (SystemInfor(27) != "")
                        buildVolOffsetTable1();
                    break;
                case MOTHERBOARD_TABLE.VolOffset2:
                    if (SystemInfor(28) != "")
                        buildVolOffsetTable2();
                    break;
                case MOTHERBOARD_TABLE.VolOffset3:
                    if (SystemInfor(29) != "")
                        buildVolOffsetTable3();
                    break;
                case MOTHERBOARD_TABLE.VolOffset4:
                    if (SystemInfor(30) != "")
                        buildVolOffsetTable4();
                    break;
                case MOTHERBOARD_TABLE.VolOffset5:
                    if (SystemInfor(31) != "")
                        buildVolOffsetTable5();
                    break;
                case MOTHERBOARD_TABLE.VolOffset6:
                    if (SystemInfor(32) != "")
                        buildVolOffsetTable6();
                    break;
                        #endregion
                #region CPU Fan1
                case MOTHERBOARD_TABLE.FThreshold:
                    {
                        // Adds 50 labels, "100 rpm" through "5000 rpm".
                        for (int i = 1; i <= 50; i++)
                        {
                            string ret = (i * 100) + " rpm";
                            csFanThreshold.Add(ret);
                        }
                    }
                    break;
                case MOTHERBOARD_TABLE.CPUFanCtl1:
                case MOTHERBOARD_TABLE.SYSFanCtl1:
                    // Four duty labels, highest first. The CPU and system fan types share this
                    // case and the same csFanCtl list.
                    csFanCtl.Add("100"); csFanCtl.Add("75"); csFanCtl.Add("50"); csFanCtl.Add("25");
                    break;
                #endregion

                // These types are accepted here but build nothing.
                case MOTHERBOARD_TABLE.RefVol11: break;
                case MOTHERBOARD_TABLE.RefVol12: break;
                case MOTHERBOARD_TABLE.RefVol13: break;
                case MOTHERBOARD_TABLE.RefVol14: break;
                case MOTHERBOARD_TABLE.Smart1: break;
                case MOTHERBOARD_TABLE.Fan2: break;
                case MOTHERBOARD_TABLE.CPUFanCtl2: break;
                case MOTHERBOARD_TABLE.SYSFanCtl2: break;

            }
        }

        #region Ref Voltage

        /// <summary>
        /// Build DDR reference voltage table.
        /// Particular - feh~81h = 1240~2490(mV) , 00h ~ 7fh = 2500~3770 (mV)
        /// </summary>
        private void buildRefVolTable()
        {
            // Lower codes give 124000 + (0xFE - code) * 1000; for example, 0xC0 is 62 below 0xFE
            // and gives 186000. Upper codes give 250000 + code * 1000. 254 positions in all.
            int index = 0x00fe;
            int speed_factor = 1250;
            int MIN_VOLTAGE = 1240;
            int MID_VOLTAGE = 2500;
            int MAX_VOLTAGE = 3770;

            // 1240 ~ 2490. index = 0xfe ~ 0x81
            while (index >= 0x81)
            {
                vt.DDRRefToSMBVal.Add(index);
                vt.DDRRef.Add((MIN_VOLTAGE * 100) + Math.Abs((index - 0xfe) * speed_factor * 100 / (0x81 - 0xfe)));
                index--;
            }

            // 2500 ~ 3770 index = 0x00 ~ 0x7f
            index = 0x00;
            while (index <= 0x7f)
            {
                vt.DDRRefToSMBVal.Add(index);
                vt.DDRRef.Add((MID_VOLTAGE * 100) + Math.Abs((index * (MAX_VOLTAGE - MID_VOLTAGE) * 100 / (0x7f))));
                index++;
            }
        }

        /// <summary>
        /// Builds vt.DDRRef2 around half the DRAM voltage. The upper half starts at that half and
        /// the lower half stops 500 below it, both in steps of 500, with 123500 as the fixed top
        /// and 12000 as the fixed bottom. Both lists are cleared first, so each call replaces the
        /// earlier contents.
        /// </summary>
        private void buildRefVolTable2()
        {
            int index = 0;           

            // Force to run getVol(DRAM)
            getVol((int)MOTHERBOARD_TABLE.Vol6, ref index, true);
            // Takes the DRAM list value at the position getVol reports, or 120000 when that
            // position is negative, and halves it. For example, 120000 gives MIN_VOLTAGE 60000.
            long MIN_VOLTAGE = ((index >= 0) ? vt.Vol6[index] : 120000) / 2;
            
            long start_step = 1;
            long end_step = MIN_VOLTAGE - 500;
            long half_mode = 128;
            long half_step = MIN_VOLTAGE;

            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // With MIN_VOLTAGE at 60000, end_step is 59500 and finalIndex is (59500 - 12000) / 500
            // + 1 = 96, so the first loop emits codes 96 down to 1.
            int finalIndex = (int)((end_step - 12000) / 500) + 1;
            for (int i = finalIndex; i >= start_step; i--)
            {
                // Codes above 0x7F are clamped to 0x7F. This happens once finalIndex passes 127; a
                // DRAM value of 160000, for example, gives finalIndex 136.
                vt.DDRRef2ToSMBVal.Add(i > 0x7F ? 0x7F : i);
                // In the 60000 example, (i - finalIndex) * (end_step - 12000) / (1 - finalIndex)
                // is (96 - i) * 500. Code 96 is therefore 12000 and code 1 is 59500.
                vt.DDRRef2.Add(12000 + Math.Abs((i - finalIndex) * (end_step - 12000) / (start_step - finalIndex)));
            }

            // In the example, end_step2 = (123500 - 60000) / 500 + 128 = 255, so the second loop
            // covers codes 128 to 255.
            int end_step2 = (int)((123500 - half_step) / 500) + (int)half_mode;
            for (int j = (int)half_mode; j <= end_step2; j++)
            {
                // Codes are clamped at 0xFE, so in the example the last two positions (123000 and
                // 123500) both carry 0xFE. IndexOf in getVol returns the earlier one.
                vt.DDRRef2ToSMBVal.Add(j > 0xFE ? 0xFE : j);
                // In the example, this step is (j - 128) * 500: code 0x80 is 60000, and each
                // further code adds 500.
                vt.DDRRef2.Add(half_step + Math.Abs((j - half_mode) * (123500 - half_step) / (end_step2 - half_mode)));
            }
        }

        /// <summary>
        /// Gives the same values that buildRefVolTable2 produces from a 120000 DRAM value, with
        /// fixed codes and no clamping. Codes 0x60..0x01 map to 12000 + (0x60 - code) * 500, and
        /// codes 0x80..0xFF map to 60000 + (code - 0x80) * 500, 224 positions in all.
        /// </summary>
        private void buildRefVolTable3()
        {
            int index = 0x60;

            while (index >= 0x01)
            {
                vt.DDRRef3ToSMBVal.Add(index);
                vt.DDRRef3.Add(12000 + Math.Abs((index - 0x60) * (595 - 120) * 100 / (0x01 - 0x60)));
                index--;
            }

            index = 0x80;
            while (index <= 0xFF)
            {
                vt.DDRRef3ToSMBVal.Add(index);
                vt.DDRRef3.Add(600 * 100 + Math.Abs((index - 0x80) * (1235 - 600) * 100 / (0xff - 0x80)));
                index++;
            }
        }

        /// <summary>
        /// Same codes and values as buildVolTable4: 0xA8..0x81 for 60000 to 99000, then 0x00..0x64
        /// for 100000 to 200000, 141 positions.
        /// </summary>
        private void buildRefVolTable4()
        {
            int index = 0x00a8;
            int speed_factor = 390;
            int MIN_VOLTAGE = 600;
            int MID_VOLTAGE = 1000;
            int MAX_VOLTAGE = 2000;

            // 600 ~ 990. index = 0xa8 ~ 0x81
            while (index >= 0x81)
            {
                vt.DDRRef4ToSMBVal.Add(index);
                vt.DDRRef4.Add((MIN_VOLTAGE * 100) + Math.Abs((index - 0xa8) * speed_factor * 100 / (0x81 - 0xa8)));
                index--;
            }

            // 1000 ~ 2000 index = 0x00 ~ 0x64
            index = 0x00;
            while (index <= 0x64)
            {
                vt.DDRRef4ToSMBVal.Add(index);
                vt.DDRRef4.Add((MID_VOLTAGE * 100) + Math.Abs((index * (MAX_VOLTAGE - MID_VOLTAGE) * 100 / (0x64))));
                index++;
            }
        }

        /// <summary>
        /// A -1 placeholder then 60000 to 215500 in steps of 500, the same 313-entry layout as
        /// vt.Vol1. No code list is built, because getVol and setVol split each value across two
        /// registers instead.
        /// </summary>
        private void buildRefVolTable5()
        {
            // 600~2155 by 5mV

            int MIN_VOLTAGE = 600;
            // No half mode.
            long half_step = MIN_VOLTAGE * 100;
            long end_step = 2155 * 100;
            long tmp_Vol = 0;
            int index = 0;

            // Add default -1
            vt.DDRRef5.Add(-1);
            // The exact-equality stop relies on 215500 - 60000 being a multiple of 500; it is 311
            // steps.
            do
            {
                tmp_Vol = half_step + (500 * index);
                vt.DDRRef5.Add(tmp_Vol);
                index++;
            } while (tmp_Vol != end_step);
        }

        /// <summary>
        /// Build voltage table.
        /// Particular - a8h~81h = 600~990(mV) , 00h ~ 64h = 1000~2000 (mV)
        /// </summary>
        private void buildRefVolTable6()
        {
            int index = 0x00a8;
            int speed_factor = 390;
            int MIN_VOLTAGE = 600;
            int MID_VOLTAGE = 1000;
            int MAX_VOLTAGE = 2000;

            // 600 ~ 990. index = 0xa8 ~ 0x81
            while (index >= 0x81)
            {
                vt.DDRRef6ToSMBVal.Add(index);
                vt.DDRRef6.Add((MIN_VOLTAGE * 100) + Math.Abs((index - 0xa8) * speed_factor * 100 / (0x81 - 0xa8)));
                index--;
            }

            // 1000 ~ 2000 index = 0x00 ~ 0x64
            index = 0x00;
            while (index <= 0x64)
            {
                vt.DDRRef6ToSMBVal.Add(index);
                vt.DDRRef6.Add((MID_VOLTAGE * 100) + Math.Abs((index * (MAX_VOLTAGE - MID_VOLTAGE) * 100 / (0x64))));
                index++;
            }
        }

        /// <summary>
        /// 21 codes, 0x80..0x94, each adding 200 * 100 / 20 = 1000 to 100000. Code 0x8A, for
        /// example, gives 110000.
        /// </summary>
        private void buildRefVolTable7()
        {
            // 1000 ~ 1200 are by 10mV
            int index = 0x80;

            while (index <= 0x94)
            {
                vt.DDRRef7ToSMBVal.Add(index);
                vt.DDRRef7.Add((1000 * 100) + Math.Abs((index - 0x80) * (1200 - 1000) * 100 / (0x94 - 0x80)));
                index++;
            }
        }

        /// <summary>
        /// Same codes and values as buildRefVolTable4 and buildRefVolTable6, written to the DDRRef8
        /// lists.
        /// </summary>
        private void buildRefVolTable8()
        {
            int index = 0x00a8;
            int speed_factor = 390;
            int MIN_VOLTAGE = 600;
            int MID_VOLTAGE = 1000;
            int MAX_VOLTAGE = 2000;

            // 600 ~ 990. index = 0xa8 ~ 0x81
            while (index >= 0x81)
            {
                vt.DDRRef8ToSMBVal.Add(index);
                vt.DDRRef8.Add((MIN_VOLTAGE * 100) + Math.Abs((index - 0xa8) * speed_factor * 100 / (0x81 - 0xa8)));
                index--;
            }

            // 1000 ~ 2000 index = 0x00 ~ 0x64
            index = 0x00;
            while (index <= 0x64)
            {
                vt.DDRRef8ToSMBVal.Add(index);
                vt.DDRRef8.Add((MID_VOLTAGE * 100) + Math.Abs((index * (MAX_VOLTAGE - MID_VOLTAGE) * 100 / (0x64))));
                index++;
            }
        }

        /// <summary>
        /// Same codes and values as buildVolTable3: 35 lower codes (0xA3..0x81) and 106 upper codes
        /// (0x00..0x69), in steps of 1000.
        /// </summary>
        private void buildRefVolTable9()
        {
            int index = 0x00a3;
            int speed_factor = 340;
            int MIN_VOLTAGE = 600;
            int MID_VOLTAGE = 950;
            int MAX_VOLTAGE = 2000;

            // 600 ~ 940. index = 0xa3 ~ 0x81
            while (index >= 0x81)
            {
                vt.DDRRef9ToSMBVal.Add(index);
                vt.DDRRef9.Add((MIN_VOLTAGE * 100) + Math.Abs((index - 0xa3) * speed_factor * 100 / (0x81 - 0xa3)));
                index--;
            }

            // 950 ~ 2000 index = 0x00 ~ 0x69
            index = 0x00;
            while (index <= 0x69)
            {
                vt.DDRRef9ToSMBVal.Add(index);
                vt.DDRRef9.Add((MID_VOLTAGE * 100) + Math.Abs((index * (MAX_VOLTAGE - MID_VOLTAGE) * 100 / 0x69)));
                index++;
            }
        }

        /// <summary>
        /// Build voltage table.
        /// Particular - 8ah~81h = 3200~3290(mV) , 00h ~ 50h = 3300~4100 (mV)
        /// </summary>
        private void buildRefVolTable10()
        {
            // Each lower step is 90 * 100 / 9 = 1000 over only ten codes. The 81 upper codes add
            // code * 1000 to 330000, for 91 positions in all.
            int index = 0x8a;
            int speed_factor = 90;
            int MIN_VOLTAGE = 3200;
            int MID_VOLTAGE = 3300;
            int MAX_VOLTAGE = 4100;

            // 3200 ~ 3290. index = 0x8a ~ 0x81
            while (index >= 0x81)
            {
                vt.DDRRef10ToSMBVal.Add(index);
                vt.DDRRef10.Add((MIN_VOLTAGE * 100) + Math.Abs((index - 0x8a) * speed_factor * 100 / (0x81 - 0x8a)));
                index--;
            }

            // 3300 ~ 4100 index = 0x00 ~ 0x50
            index = 0x00;
            while (index <= 0x50)
            {
                vt.DDRRef10ToSMBVal.Add(index);
                vt.DDRRef10.Add((MID_VOLTAGE * 100) + Math.Abs((index * (MAX_VOLTAGE - MID_VOLTAGE) * 100 / 0x50)));
                index++;
            }
        }

        #endregion

        /// <summary>
        /// Applies the entry at position pos for control Vol. Most cases write the matching
        /// register code. Vol1 and Vol2 go through their own setters, RefVol5 splits the value over
        /// two registers, and offsets go to setVolOffset. pos must be valid for the list used, or
        /// the indexer throws.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch ((MOTHERBOARD_TABLE)Vol)
            {
                case MOTHERBOARD_TABLE.Ring:
                    // Passes the ratio value, not its position.
                    if (SystemInfor(3) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case MOTHERBOARD_TABLE.Vol1:
                    if (SystemInfor(6) != "")
                    {
                        // The same core value goes to setVol1 and setRingVol. Setting the INI CPU
                        // key to "on" then makes later getVol calls read getVCoreOffset instead of
                        // the BIOS setting.
                        setVol1((int)vt.Vol1[pos]);
                        setRingVol((int)vt.Vol1[pos]);

                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case MOTHERBOARD_TABLE.Vol2:
                    if (SystemInfor(7) != "")
                    {
                        // 105000 becomes 1050 here, the number that getVol multiplies back by 100
                        // after reading register 0x20.
                        uint val = (uint)((int)vt.Vol2[pos] / 100);
                        pv3203.setVolReg(0x20, (int)val);
                    }
                    break;
                case MOTHERBOARD_TABLE.Vol3:
                    // A 0x80 code is written as 0x00, the inverse of getVol's read mapping. For
                    // the DDRRef2 and DDRRef7 lists, this turns their 0x80 entry into a 0x00
                    // write, which getVol reads back as 0x80.
                    if (SystemInfor(8) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (vt.Vol3ToSMBVal[pos] == 0x80) ? 0x00 : vt.Vol3ToSMBVal[pos]);   
                    break;
                case MOTHERBOARD_TABLE.Vol4:
                    if (SystemInfor(9) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (vt.Vol4ToSMBVal[pos] == 0x80) ? 0x00 : vt.Vol4ToSMBVal[pos]);    
                    break;
                case MOTHERBOARD_TABLE.Vol5:
                    if (SystemInfor(10) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (vt.Vol5ToSMBVal[pos] == 0x80) ? 0x00 : vt.Vol5ToSMBVal[pos]);   
                    break;
                case MOTHERBOARD_TABLE.Vol6:
                    if (SystemInfor(11) != "")
                    {
                        // Moves the DRAM value toward the target in writes of at most five
                        // positions instead of one jump. posx starts at the position getVol
                        // reports. If that position is -1, posx becomes pos and a single write
                        // follows.
                        int posx = 0;
                        getVol((int)MOTHERBOARD_TABLE.Vol6, ref posx , true);
                        if (posx < 0) posx = pos;
                        // pos equal to posx takes this branch and produces exactly one write, of
                        // pos.
                        if (pos >= posx)
                        {
                            for (; ; )
                            {
                                // Upward example: going from position 10 to 22 writes 15, 20, then
                                // 22. Each position is 1000 (10 mV), so one write moves at most 50
                                // mV.
                                posx = (pos > posx + 5 ? posx + 5 : pos);
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (vt.Vol6ToSMBVal[posx] == 0x80) ? 0x00 : vt.Vol6ToSMBVal[posx]);
                                if (pos == posx)
                                    break;
                            }
                        }
                        else
                        {
                            for (; ; )
                            {
                                // Downward example: going from position 30 to 18 writes 25, 20,
                                // then 18.
                                posx = (pos < posx - 5 ? posx - 5 : pos);
                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (vt.Vol6ToSMBVal[posx] == 0x80) ? 0x00 : vt.Vol6ToSMBVal[posx]);
                                if (pos == posx)
                                    break;
                            }
                        }                        
                    }
                    break;
                case MOTHERBOARD_TABLE.RefVol:

                    // Enable GPIO3 OUT put to oc tuning mode
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);

                    // The GPIO call above runs even when this gate is empty; only the register
                    // write depends on SystemInfor(17).
                    if (SystemInfor(17) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (vt.DDRRefToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRefToSMBVal[pos]);    
                    break;
                case MOTHERBOARD_TABLE.RefVol2:

                    // Enable GPIO3 OUT put to oc tuning mode
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);

                    if (SystemInfor(18) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRef2ToSMBVal[pos]);   
                    break;
                case MOTHERBOARD_TABLE.RefVol3:

                    // Enable GPIO3 OUT put to oc tuning mode
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);

                    // Writes the code from vt.DDRRef2ToSMBVal to the REFVOL3 register, matching
                    // how getVol reads it.
                    if (SystemInfor(19) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (vt.DDRRef2ToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRef2ToSMBVal[pos]);   
                    break;
                case MOTHERBOARD_TABLE.RefVol4:

                    if (SystemInfor(20) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (vt.DDRRef4ToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRef4ToSMBVal[pos]);   
                    break;
                case MOTHERBOARD_TABLE.RefVol5:

                    if (SystemInfor(21) != "")
                    {
                        // Encodes the value as register 1 in 10 mV units plus bit 6 of register
                        // 0xE5 for an extra 5 mV. The bit is changed by read-modify-write, so the
                        // other bits of 0xE5 keep their values.
                        int tmp5 = (int)(vt.DDRRef5[pos]);
                        int tmpVal = 0;

                        if (tmp5 > 0)
                        {
                            // Example: 125500 / 100 = 1255 is odd, so 5 is dropped to give 1250,
                            // bit 6 is set, and register 1 gets 125. For 125000, 1250 is even, the
                            // bit is cleared, and register 1 again gets 125.
                            tmp5 = tmp5 / 100;
                            bool isOddNumber = (tmp5 % 2 == 1);
                            int tmpVal2 = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, 0xE5);

                            if (isOddNumber)
                            {
                                // 1255 mv => 1250 / 10 = 125, set the 5 mV bit (01000000)
                                tmp5 = tmp5 - 5;
                                tmpVal2 = tmpVal2 | 0x40;
                            }
                            else
                            {
                                // 1250 mv => 1250 / 10 = 125, clear the 5 mV bit
                                tmpVal2 = tmpVal2 & 0xBF;
                            }
                            tmpVal = tmp5 / 10;

                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT, tmpVal);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, 0xE5, tmpVal2);

                        }
                        else
                        {
                            // A non-positive entry, which is the -1 placeholder at position 0,
                            // writes 0 to register 1 and clears bit 6. getVol reads that state
                            // back as -1.
                            int tmp6 = Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, 0xE5);
                            tmp6 = tmp6 & 0xBF;

                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL5_PORT, 0x00);
                            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL5_SLV, 0xE5, tmp6);
                        }

                    }
                    break;
                case MOTHERBOARD_TABLE.RefVol6:
                    if (SystemInfor(22) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (vt.DDRRef6ToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRef6ToSMBVal[pos]);   
                    break;
                case MOTHERBOARD_TABLE.RefVol7:
                    if (SystemInfor(23) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, (vt.DDRRef7ToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRef7ToSMBVal[pos]);   
                    break;
                case MOTHERBOARD_TABLE.RefVol8:
                    if (SystemInfor(24) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, (vt.DDRRef8ToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRef8ToSMBVal[pos]);    
                    break;
                case MOTHERBOARD_TABLE.RefVol9:
                    if (SystemInfor(25) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, (vt.DDRRef9ToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRef9ToSMBVal[pos]);   
                    break;
                case MOTHERBOARD_TABLE.RefVol10:
                    if (SystemInfor(26) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, (vt.DDRRef10ToSMBVal[pos] == 0x80) ? 0x00 : vt.DDRRef10ToSMBVal[pos]);  
                    break;

                #region Volt_Offset1~6

                case MOTHERBOARD_TABLE.VolOffset1:
                    // Same source mapping as getVol: offset n uses source value 11099999 + n.
                    if (SystemInfor(27) != "")
                        setVolOffset((int)TEMP_OFFSET_SOURCE.SOURCE1, (int)vt.VolOffset1[pos]);
                    break;
                case MOTHERBOARD_TABLE.VolOffset2:
                    if (SystemInfor(28) != "")
                        setVolOffset((int)TEMP_OFFSET_SOURCE.SOURCE3, (int)vt.VolOffset2[pos]);
                    break;
                case MOTHERBOARD_TABLE.VolOffset3:
                    if (SystemInfor(29) != "")
                        setVolOffset((int)TEMP_OFFSET_SOURCE.SOURCE2, (int)vt.VolOffset3[pos]);
                    break;
                case MOTHERBOARD_TABLE.VolOffset4:
                    if (SystemInfor(30) != "")
                        setVolOffset((int)TEMP_OFFSET_SOURCE.SOURCE4, (int)vt.VolOffset4[pos]);
                    break;
                case MOTHERBOARD_TABLE.VolOffset5:
                    if (SystemInfor(31) != "")
                        setVolOffset((int)TEMP_OFFSET_SOURCE.SOURCE5, (int)vt.VolOffset5[pos]);
                    break;
                case MOTHERBOARD_TABLE.VolOffset6:
                    if (SystemInfor(32) != "")
                        setVolOffset((int)TEMP_OFFSET_SOURCE.SOURCE6, (int)vt.VolOffset6[pos]);
                    break;

                #endregion

                case MOTHERBOARD_TABLE.RefVol11: break;
                case MOTHERBOARD_TABLE.RefVol12: break;
                case MOTHERBOARD_TABLE.RefVol13: break;
                case MOTHERBOARD_TABLE.RefVol14: break;
                case MOTHERBOARD_TABLE.Smart1: break;
            }
        } 

        /// <summary>
        /// Answers feature queries with strings. An empty string means the item is absent, and the
        /// gates in this class compare against "". Several answers depend on whether sMB contains
        /// "Z2". Others depend on the CPU mailbox lock or on the New_Bios and New_Flag bytes.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string ret = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_Vendor:
                    // Fixed strings name the CPU vendor and the hardware-monitor chip class.
                    // CHIPTEST_OBJECT is resolved at run time by GetSuperIO.
                    ret = "Intel";
                    break;
                case (int)SYSTEMINFOR.CPU_Class:
                    ret = sMB;
                    break;
                case (int)SYSTEMINFOR.CPU_INFO_PROVIDER:
                    ret = "Intel";
                    break;
                case (int)SYSTEMINFOR.T_PROVIDER:
                    ret = sMB;
                    break;
                case (int)SYSTEMINFOR.CHIPTEST_CLASS:
                    ret = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.CHIPTEST_OBJECT:
                    ret = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.RINGVOL_MAJORDECIMALONLY:
                    // The ring ratio item is offered only while CPU.LockMailBox() returns false.
                    if (CPU.LockMailBox())
                        ret = "";
                    else
                        ret = "Ring Ratio";
                    break;

                /* Share infor checker*/
                case (int)SYSTEMINFOR.Ring_Share_Ratio:
                    ret = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.CPU_Share_Ratio:
                    ret = "1"; // return data even if not use
                    break;
                case (int)SYSTEMINFOR.FSB_CPU_SHARE:
                    ret = "1";
                    break;

                case (int)SYSTEMINFOR.FSB_CLASS:
                    // The base clock, CPU core voltage, GT voltage and CPU memory items are
                    // reported only when sMB contains "Z2"; on other boards they are empty.
                    ret = (sMB.Contains("Z2")) ? "Base Clock (MHz)" : "";
                    break;
                case (int)SYSTEMINFOR.CPUFan_Share_Ratio:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.Fan_Share_Ratio:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.PCH_CPU_SHARE_CLASS:
                    ret = "1";
                    break;

                /* Voltage Control*/
                case (int)SYSTEMINFOR.CPUVol:
                    ret = (sMB.Contains("Z2")) ? "CPU Core voltage" : "";
                    break;
                case (int)SYSTEMINFOR.CPUVCCIO:
                    break;
                case (int)SYSTEMINFOR.CPUCACHE_VOL:
                    break;
                case (int)SYSTEMINFOR.CPUVCCGT:
                    break;
                case (int)SYSTEMINFOR.DRAM_VOL:
                    ret = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.VolREFVid:
                    ret = "DDR VREF";
                    break;

                /* Voltage Detector */
                case (int)SYSTEMINFOR.VCCIO:
                    break;
                case (int)SYSTEMINFOR.CPU_SAVOLTAGE:
                    break;

                case (int)SYSTEMINFOR.GT_Voltage:
                    ret = (sMB.Contains("Z2")) ? "GT voltage" : "";
                    break;

                case (int)SYSTEMINFOR.VCCDRAM:
                    break;
                case (int)SYSTEMINFOR.VCCSA_VOLTAGE:
                    break;

                case (int)SYSTEMINFOR.PCH_SB_Voltage:
                    ret = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.VCCSTB:
                    break;
                case (int)SYSTEMINFOR.VCCMPLLOC:
                    break;
                case (int)SYSTEMINFOR.VCCSRAM:
                    break;
                case (int)SYSTEMINFOR.VDDPRIM_25_33:
                    break;

                case (int)SYSTEMINFOR.VCCMCH:
                    break;
                case (int)SYSTEMINFOR.VCCMPLL:
                    break;
                case (int)SYSTEMINFOR.VCCP:
                    break;
                case (int)SYSTEMINFOR.VCCPLL:
                    break;
                case (int)SYSTEMINFOR.Volt_Offset1:
                    break;
                case (int)SYSTEMINFOR.Volt_Offset2:
                    break;
                case (int)SYSTEMINFOR.Volt_Offset3:
                    break;
                case (int)SYSTEMINFOR.Volt_Offset4:
                    break;
                case (int)SYSTEMINFOR.Volt_Offset5:
                    break;
                case (int)SYSTEMINFOR.Volt_Offset6:
                    break;


                // HardwareMonitor1 ~7
                case (int)SYSTEMINFOR.HW_Monitor1:
                    break;
                case (int)SYSTEMINFOR.HW_Monitor2:
                    break;
                case (int)SYSTEMINFOR.HW_Monitor3:
                    break;
                case (int)SYSTEMINFOR.HW_Monitor4:
                    break;
                case (int)SYSTEMINFOR.HW_Monitor5:
                    break;
                case (int)SYSTEMINFOR.HW_Monitor6:
                    break;
                case (int)SYSTEMINFOR.HW_Monitor7:
                    break;


                #region Fan Control

                #region cpu fan1
                case (int)SYSTEMINFOR.Filter_Distance:
                    break;
                case (int)SYSTEMINFOR.Cpu_Fan_Consider_Temp1:
                    ret = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.Cpu_Fan_Speed_Threshold1:
                    break;
                case (int)SYSTEMINFOR.Cpu_Fan_Control1:
                    break;
                #endregion

                #region sys fan1
                case (int)SYSTEMINFOR.Sys_Fan_Consider_Temp1:
                    ret = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.Sys_Fan_Speed_Threshold1:
                    break;
                case (int)SYSTEMINFOR.Sys_Fan_Control1:
                    break;
                #endregion

                #region CPUFan2
                case (int)SYSTEMINFOR.CpuFan2_Consider_Temp:
                    break;
                case (int)SYSTEMINFOR.CpuFan2_Consider_Temp_Threshold1:
                    break;
                case (int)SYSTEMINFOR.CpuFan2_Control1:
                    break;
                #endregion

                #region SysFan2
                case (int)SYSTEMINFOR.SysFan2_Consider_Temp:
                    break;
                case (int)SYSTEMINFOR.SysFan2_Consider_Temp_Threshold1:
                    break;
                case (int)SYSTEMINFOR.SysFan2_Control1:
                    break;
                #endregion

                #endregion

                case (int)SYSTEMINFOR.CPU_Slot:
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.CPU_Memory:
                    ret = (sMB.Contains("Z2")) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.CPU_SS_Status:
                    break;
                case (int)SYSTEMINFOR.CPU_SS:
                    break;
                case (int)SYSTEMINFOR.CPU_Hyper_Threading:
                    break;
                case (int)SYSTEMINFOR.CPU_Core_Num:
                    break;
                case (int)SYSTEMINFOR.CPU_Cache:
                    break;
                case (int)SYSTEMINFOR.M_BRD_Slot_S1_Population:
                    break;
                case (int)SYSTEMINFOR.M_BRD_Slot_S2_Population:
                    break;
                case (int)SYSTEMINFOR.M_BRD_Slot_S3_Becketed:
                    break;
                case (int)SYSTEMINFOR.M_BRD_Slot_S4_Becketed:
                    break;
                case (int)SYSTEMINFOR.Network_HardWare:
                    ret = "";
                    break;
                case (int)SYSTEMINFOR.SystemTemp:
                    ret = "CPU";
                    break;
                case (int)SYSTEMINFOR.CPUFAN1:
                    ret = "System";
                    break;
                case (int)SYSTEMINFOR.SMARTEFF:
                    ret = "Intel";
                    break;
                case (int)SYSTEMINFOR.Audio_Unit_Gain:
                    ret = "Realtek";
                    break;
                case (int)SYSTEMINFOR.CPUFANPWMPERIOD4:
                    break;
                case (int)SYSTEMINFOR.BIOS_LockSource: //Check BIOS Lock Source
                    ret = "1";
                    break;
                case (int)SYSTEMINFOR.New_Bios:
                    // Returns "1" when bit 7 of the byte is set, as in 0x80 or 0xC3.
                    // Convert.ToByte throws if the value is outside 0..255.
                    Byte NewBiosByte = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    ret = (NewBiosByte >> 7) == 0x01 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.New_Flag:
                    Byte NewFlagByte = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Bit 6 is masked and shifted down, so 0x40 or 0x7F yields "1" and 0x80 yields
                    // "".
                    NewFlagByte = (Byte)(NewFlagByte & (Byte)(0x40));
                    ret = (NewFlagByte >> 6) == 0x01 ? "1" : "";
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Labeling the Overclock and Hardware monitor item, that display in Gauge page and System buid in mode.
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override string OC_HW_Item(int info)
        {
            // Labels come from application resources through FindResource, which throws if a key
            // is missing. An empty string hides the item. The "Z2" and mailbox conditions follow
            // the same rules as the matching SystemInfor answers.
            string itemName = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.RINGRATIO:
                    itemName = (CPU.LockMailBox()) ? "" : Application.Current.FindResource("m_Ringratio").ToString();
                    break;
                case (int)SYSTEMINFOR.VOL1VID:
                    itemName = sMB.Contains("Z2")? Application.Current.FindResource("m_CPUCore_V").ToString() : "";
                    break;
                case (int)SYSTEMINFOR.VOL2VID:
                    break;
                case (int)SYSTEMINFOR.VOL3VID:
                    break;
                case (int)SYSTEMINFOR.VOL4VID:
                    break;
                case (int)SYSTEMINFOR.VOL5VID:
                    break;
                case (int)SYSTEMINFOR.VOL6VID:
                    itemName = Application.Current.FindResource("m_DRAM_V").ToString();
                    break;
                case (int)SYSTEMINFOR.VolREFVid:
                    break;
                case (int)SYSTEMINFOR.VolREFVid2:
                    break;
                case (int)SYSTEMINFOR.VolREFVid3:
                    break;
                case (int)SYSTEMINFOR.VolREFVid4:
                    break;
                case (int)SYSTEMINFOR.VolREFVid5:
                    break;
                case (int)SYSTEMINFOR.VolREFVid6:
                    break;
                case (int)SYSTEMINFOR.VolREFVid7:
                    break;
                case (int)SYSTEMINFOR.VolREFVid8:
                    break;
                case (int)SYSTEMINFOR.GTVid:
                    itemName = sMB.Contains("Z2") ? Application.Current.FindResource("m_GT_V").ToString() : "";
                    break;
                case (int)SYSTEMINFOR.VolVid2:
                    break;
                case (int)SYSTEMINFOR.FSBVid:
                    itemName = Application.Current.FindResource("m_PCH_V").ToString();
                    break;
                case (int)SYSTEMINFOR.VolVid3:
                    break;
                case (int)SYSTEMINFOR.VolVid4:
                    break;
                case (int)SYSTEMINFOR.VolVid5:
                    break;
                case (int)SYSTEMINFOR.VolVid6:
                    break;
                case (int)SYSTEMINFOR.Volt_Offset1:
                    break;
                case (int)SYSTEMINFOR.Volt_Offset2:
                    break;
                case (int)SYSTEMINFOR.Volt_Offset3:
                    break;
                case (int)SYSTEMINFOR.Volt_Offset4:
                    break;
                case (int)SYSTEMINFOR.Volt_Offset5:
                    break;
                case (int)SYSTEMINFOR.Volt_Offset6:
                    break;
                case (int)SYSTEMINFOR.HW_Monitor1:
                    break;
                case (int)SYSTEMINFOR.HW_Monitor2:
                    break;
                case (int)SYSTEMINFOR.HW_Monitor3:
                    break;
                case (int)SYSTEMINFOR.HW_Monitor4:
                    break;
                case (int)SYSTEMINFOR.HW_Monitor5:
                    break;
                case (int)SYSTEMINFOR.HW_Monitor6:
                    break;
                case (int)SYSTEMINFOR.HW_Monitor7:
                    break;
                case (int)SYSTEMINFOR.Cpu_Fan_Consider_Temp1:
                    itemName = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.CpuFan2_Consider_Temp:
                    break;
                case (int)SYSTEMINFOR.Sys_Fan_Consider_Temp1:
                    itemName = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SysFan2_Consider_Temp:
                    break;
                case (int)SYSTEMINFOR.SysFan2_Consider_Temp_Threshold1:
                    break;
                case (int)SYSTEMINFOR.SysFan2_Consider_Temp_Threshold2:
                    break;
                case (int)SYSTEMINFOR.SysFan2_Consider_Temp_Threshold3:
                    break;
                case (int)SYSTEMINFOR.SysFan2_Consider_Temp_Threshold4:
                    break;
                case (int)SYSTEMINFOR.SysFan2_Consider_Temp_Threshold5:
                    break;
                case (int)SYSTEMINFOR.SystemTemp:
                    itemName = Application.Current.FindResource("m_CPU").ToString();
                    break;
                case (int)SYSTEMINFOR.CPUFAN1:
                    itemName = Application.Current.FindResource("m_SYS").ToString();
                    break;
                case (int)SYSTEMINFOR.VBAT_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.FANRPMCONTROL:
                    break;
                case (int)SYSTEMINFOR.Cpu_Fan_Consider_Temp_Threshold1:
                    break;
                case (int)SYSTEMINFOR.Cpu_Fan_Consider_Temp_Threshold2:
                    break;
                case (int)SYSTEMINFOR.Cpu_Fan_Consider_Temp_Threshold3:
                    break;
                case (int)SYSTEMINFOR.Cpu_Fan_Consider_Temp_Threshold4:
                    break;
                case (int)SYSTEMINFOR.Cpu_Fan_Consider_Temp_Threshold5:
                    break;
                case (int)SYSTEMINFOR.CpuFan2_Consider_Temp_Threshold1:
                    break;
                case (int)SYSTEMINFOR.CpuFan2_Consider_Temp_Threshold2:
                    break;
                case (int)SYSTEMINFOR.CpuFan2_Consider_Temp_Threshold3:
                    break;
                case (int)SYSTEMINFOR.CpuFan2_Consider_Temp_Threshold4:
                    break;
                case (int)SYSTEMINFOR.CpuFan2_Consider_Temp_Threshold5:
                    break;
                case (int)SYSTEMINFOR.Sys_Fan_Consider_Temp_Threshold1:
                    break;
                case (int)SYSTEMINFOR.Sys_Fan_Consider_Temp_Threshold2:
                    break;
                case (int)SYSTEMINFOR.Sys_Fan_Consider_Temp_Threshold3:
                    break;
                case (int)SYSTEMINFOR.Sys_Fan_Consider_Temp_Threshold4:
                    break;
                case (int)SYSTEMINFOR.Sys_Fan_Consider_Temp_Threshold5:
                    break;
                case (int)SYSTEMINFOR.ProductVer:
                    break;
                case (int)SYSTEMINFOR.BootRoomTemp:
                    break;
            }

            return itemName;
        }
        /// <summary>
        /// Source numbers for getVolOffset and setVolOffset. Only SOURCE1 has an explicit value;
        /// the rest count up in declaration order. SOURCE3 is therefore 11100001 and SOURCE2 is
        /// 11100002, so the numbers in the names do not follow the values.
        /// </summary>
        public enum TEMP_OFFSET_SOURCE
        {
            SOURCE1 = 11100000,
            SOURCE3,
            SOURCE2,
            SOURCE4,
            SOURCE5,
            SOURCE6
        }
        /// <summary>
        /// Only RefVol4 has an explicit value. The other 39 members count up from it in declaration
        /// order, so Vol1 is 11000015 and GPUVol is 11000039. Moving a member changes the value of
        /// every member after it.
        /// </summary>
        public enum MOTHERBOARD_TABLE
        {
            RefVol4 = 11000000,
            RefVol5,
            RefVol6,
            RefVol7,
            RefVol8,
            VolOffset1,
            VolOffset2,
            VolOffset3,
            VolOffset4,
            VolOffset5,
            VolOffset6,
            FSB,
            GPU,
            Ring,
            PCpu,
            Vol1,
            Vol2,
            Vol3,
            Vol4,
            Vol5,
            Vol6,
            RefVol,
            RefVol2,
            RefVol3,
            RefVol9,
            RefVol10,
            FThreshold,
            CPUFanCtl1,
            SYSFanCtl1,
            RefVol11,
            RefVol12,
            RefVol13,
            RefVol14,
            Smart1,
            Fan2,
            CPUFanCtl2,
            SYSFanCtl2,
            RVol,
            PVol,
            GPUVol
        }
    }
}
