/*
 * Maps menu indexes for CPU, memory, chipset and fan items to value tables, hardware reads and
 * hardware writes, on top of the Mainboard base class. The constructor builds, in parallel, one
 * value list per supported item, and for SMBus items a code list that pairs with it index by
 * index. getVol reads the current setting from SMBus, BIOS data, an INI file or sensor calls, and
 * returns it both as a table index and as a float. setVol writes the code or value stored at a
 * chosen index, while getVolDefault, IsWarningLevel and getWarningLevel answer questions about
 * indexes in the same tables. Most builds, reads and writes are skipped when SystemInfor returns
 * an empty string for the item, and INI keys written by setVol change where later getVol calls
 * take CPU core and GT values from.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Threading.Tasks;

namespace CommandCenter.MB.Z270
{
    /// <summary>
    /// Each SMBus item keeps two lists in step: the value at index n, such as 120000 (returned by
    /// getVol as 1.2), pairs with the raw code at index n. Callers pass only indexes between these
    /// methods. The m_Vol, m_RefVol, m_VolOffset and m_HWVol fields hold the last value read, and
    /// getVol returns them without touching hardware when bHWAction is false.
    /// </summary>
    class MS7A75_1 : Mainboard
    {
        #region enum
        /// <summary>
        /// Members come in _SLV/_PORT pairs that getVol and setVol cast to bytes and pass as the
        /// address and port arguments of the SMBus byte read and write calls. Several members share
        /// a number (VOL2_SLV and VOL3_SLV are both 0x20), which C# allows, so a target is
        /// identified by the pair rather than by one member.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x8A,
            VOL1_PORT = 0xFF,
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
            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 0x03,
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 0x01,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }
        /// <summary>
        /// Limits are in the same units as the value tables. IsWarningLevel compares a selected
        /// entry against an _Upper member, and getWarningLevel turns an _Upper member into a table
        /// index. Only the FSB pair has a non-zero lower limit, giving the band 97 to 103 for the
        /// base-clock table.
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
            /// Offset tables hold i*100 at index i, so the limit 5000 falls at index 50, 10000 at
            /// index 100 and 20000 at index 200.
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

        #endregion

        #region Method
        /// <summary>
        /// Desc	: Initailization 
        /// vars	: 
        ///		    None 
        /// retrun	: 
        ///         None
        /// </summary>
        public MS7A75_1():base()
        {
            // read_INI holds the INI file whose "VOL" section getVol reads (keys "Ring", "CPU" and
            // "GPU") and setVol writes (keys "CPU" and "GPU"). It is created before the table
            // builds start.
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            // Passes each integer from 0 through 31 to buildTable on thread-pool threads, so the
            // builds run concurrently and in no fixed order. buildTable builds a table only when
            // the integer equals one of its Mainboard.VOLTAGE_OC case labels. Parallel.For returns
            // only after every iteration has finished, so the constructor never returns while a
            // build is still running.
            Parallel.For(0, 32, (i) =>
            {
                // An integer with no named Mainboard.SYSTEMINFOR member is logged as the bare
                // number, because enum ToString falls back to the numeric value.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });
        }

        /// <summary>
        /// Desc	: menu index to  voltage
        /// vars	: 
        ///		    int Vol : Menu Index
        /// retrun	: 
        ///         float : Voltage 
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // The result is Value / 100000, where Value is a table entry or a cached field in
            // table units. pos1 is reset to 0 and is set to a table index only when bHWAction is
            // true and SystemInfor gives a non-empty string for the item. Without a hardware read,
            // the caller gets the cached field and index 0. A hardware read whose code is not in
            // the table gives pos1 = -1 and leaves the cached field unchanged. An item with no
            // case here returns 0.
            float Value = 0f;
            byte readVol = 0;
            List<string> log = new List<string>();
            string resultString = string.Empty;
            bool result = false;
            pos1 = 0;

            // The case labels use Mainboard.VOLTAGE_OC. The SystemInfor calls inside each case
            // pass values of this class's own VOLTAGE_OC enum, which is what the unqualified name
            // means inside this class.
            switch (Vol)
            {
                case (int)Mainboard.VOLTAGE_OC.RINGRATIOVOL:
                    if (bHWAction && SystemInfor((int)VOLTAGE_OC.RINGRATIOVOL) != "")
                    {
                        // An INI "Ring" value takes precedence. The BIOS lookup runs only when
                        // that key is missing, empty or whitespace.
                        resultString = read_INI.IniReadValue("VOL","Ring");
                        if (string.IsNullOrWhiteSpace(resultString))
                        {
                            resultString = Class_MSIBIOSDataService.GetBIOS(ref log,"Ring Ratio", ref result);
                            if (result)
                            {
                                try
                                {
                                    Value = Class_LogMessage.StringToInt(resultString);
                                }
                                catch (Exception)
                                {
                                    // A parse exception, like a failed lookup in the else branch
                                    // below, sets Value to -1 before the IndexOf search.
                                    Value = -1;
                                }
                            }
                            else
                            {
                                Value = -1;
                            }
                        }
                        else
                        {
                            // An INI value that is not a valid Int16 makes Convert.ToInt16 throw
                            // out of getVol.
                            Value = Convert.ToInt16(resultString);
                        }
                        pos1 = vt.RingRatio.IndexOf(Value);
                    }
                    // For the ring ratio, the float returned carries the index, not the ratio:
                    // index 30 comes back as 30 / 100000 = 0.0003, while pos1 holds 30 directly.
                    Value = pos1;
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL1:
                    if (bHWAction && SystemInfor((int)VOLTAGE_OC.VOL1) != "")
                    {
                        // Once setVol has stored "on" under the INI "CPU" key, the BIOS lookup is
                        // skipped and the value always comes from getVCoreOffset(). Until then,
                        // GetBIOS is tried first and GetBIOSC is tried second if the first lookup
                        // fails.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            resultString = Class_MSIBIOSDataService.GetBIOS(ref log,"CPU Core Voltage", ref result);
                            if (!result)
                            {
                                resultString = Class_MSIBIOSDataService.GetBIOSC(ref log, "CPU Core Voltage ", "Overclocking", ref result, "", "", 1);
                            }
                            if (result)
                            {
                                try
                                {
                                    int tempValue = (int)Class_LogMessage.StringToInt(resultString);
                                    // A positive BIOS number is multiplied by 100 into table
                                    // units: 1200 becomes 120000, which is returned as 1.2. Zero,
                                    // a negative number or a parse exception falls back to
                                    // getVCoreOffset().
                                    m_Vol1 = tempValue > 0 ? tempValue * 100 : getVCoreOffset();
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

                        // Snaps the raw value to the Vol1 entry that sorts first by
                        // GetVoltageDiscount against m_Vol1. OrderBy is stable, so on a tie the
                        // earlier entry wins, and First throws if Vol1 is empty. m_Vol1 is then
                        // replaced by that entry, so the returned value is a table entry that
                        // matches pos1.
                        pos1 = vt.Vol1.IndexOf((long)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }
                    Value = m_Vol1;
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL2:
                    if (bHWAction && SystemInfor((int)VOLTAGE_OC.VOL2) != "")
                    {
                        // Convert.ToByte throws if the read result does not fit in a byte. setVol
                        // writes table code 128 as byte 0, so a read of 0 is turned back into 0x80
                        // to find that entry. Vol2 codes are 45..1 and 128..223, so 0 itself is
                        // never a Vol2 code.
                        readVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)(int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        if (readVol == 0)
                            readVol = 0x80;

                        // Example: code 130 sits at index 45 + 2 = 47, which holds 107000 and is
                        // returned as 1.07. A code outside the table gives -1, and m_Vol2 keeps
                        // its previous value.
                        pos1 = vt.Vol2ToSMBVal.IndexOf(readVol);
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }
                    Value = m_Vol2;
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL3:
                    if (bHWAction && SystemInfor((int)VOLTAGE_OC.VOL3) != "")
                    {
                        readVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)(int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // Vol3 codes are 163..129 and then 0..105, with no 128, so a read of 0x80
                        // is folded into code 0. Code 0 sits at index 35 and means 95000.
                        if (readVol == 0x80)
                            readVol = 0;

                        pos1 = vt.Vol3ToSMBVal.IndexOf(readVol);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }

                    Value = m_Vol3;
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL4:
                    if (bHWAction && SystemInfor((int)VOLTAGE_OC.VOL4) != "")
                    {
                        readVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)(int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // Vol4 codes are 168..129 and then 0..100, so 0x80 is treated as code 0,
                        // which sits at index 40 and means 100000.
                        if (readVol == 0x80)
                            readVol = 0;

                        pos1 = vt.Vol4ToSMBVal.IndexOf(readVol);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }

                    Value = m_Vol4;
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL5:
                    if (bHWAction && SystemInfor((int)VOLTAGE_OC.VOL5) != "")
                    {
                        readVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)(int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        // Vol5 codes are 188..129 and then 0..80, so 0x80 is treated as code 0,
                        // which sits at index 60 and means 120000.
                        if (readVol == 0x80)
                            readVol = 0;

                        pos1 = vt.Vol5ToSMBVal.IndexOf(readVol);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }

                    Value = m_Vol5;
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL6:
                    if (bHWAction && SystemInfor((int)VOLTAGE_OC.VOL6) != "")
                    {
                        readVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)(int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        // Vol6 codes are 60..1 and then 128..228. A read of 0 becomes 0x80, which
                        // sits at index 60 and means 120000.
                        if (readVol == 0x00)
                            readVol = 0x80;

                        pos1 = vt.Vol6ToSMBVal.IndexOf(readVol);
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }

                    Value = m_Vol6;
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL1:
                    if (bHWAction && SystemInfor((int)VOLTAGE_OC.REFVOL1) != "")
                    {
                        readVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        // DDRRef codes are 254..129 and then 0..127, with no 128, so a read of
                        // 0x80 is folded into code 0. Code 0 sits at index 126 and means 250000.
                        if (readVol == 0x80)
                            readVol = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(readVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }

                    Value = m_RefVol1;
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL2:
                    if (bHWAction && SystemInfor((int)VOLTAGE_OC.REFVOL2) != "")
                    {
                        readVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // DDRRef2ToSMBVal is rebuilt by buildRefVolTable2 around the DRAM value
                        // read at build time, so the index a given code maps to depends on when
                        // that table was built.
                        if (readVol == 0x00)
                            readVol = 0x80;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(readVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }

                    Value = m_RefVol2;
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL3:
                    if (bHWAction && SystemInfor((int)VOLTAGE_OC.REFVOL3) != "")
                    {
                        readVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (readVol == 0x00)
                            readVol = 0x80;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(readVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }

                    Value = m_RefVol3;
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL4:
                    if (bHWAction && SystemInfor((int)VOLTAGE_OC.REFVOL4) != "")
                    {
                        readVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        // Same code layout as Vol4: code 0 sits at index 40 and means 100000.
                        if (readVol == 0x80)
                            readVol = 0;

                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(readVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }

                    Value = m_RefVol4;
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL5:
                    if (bHWAction && SystemInfor((int)VOLTAGE_OC.REFVOL5) != "")
                    {
                        // Mirrors VOL1. Once setVol stores "on" under the INI "GPU" key,
                        // getGTOffset() is used directly. Otherwise the BIOS GT value is tried
                        // with the same GetBIOSC fallback, a positive number times 100 is kept,
                        // and anything else falls back to getGTOffset().
                        if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                        {
                            resultString = Class_MSIBIOSDataService.GetBIOS(ref log,"CPU GT Voltage", ref result);
                            if (!result)
                            {
                                resultString = Class_MSIBIOSDataService.GetBIOSC(ref log, "CPU GT Voltage ", "Overclocking", ref result, "false", "", 1);
                            }
                            if (result)
                            {
                                try
                                {
                                    int tempValue = (int)Class_LogMessage.StringToInt(resultString);
                                    m_RefVol5 = tempValue > 0 ? tempValue * 100 : getGTOffset();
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

                        // Snaps to a DDRRef5 entry by the same GetVoltageDiscount ordering as
                        // VOL1. DDRRef5 holds a -1 entry followed by 60000 to 215500 in steps of
                        // 500.
                        pos1 = vt.DDRRef5.IndexOf((long)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }

                    Value = m_RefVol5;
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL6:
                    if (bHWAction && SystemInfor((int)VOLTAGE_OC.REFVOL6) != "")
                    {
                        readVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        // Same code layout as Vol4: code 0 sits at index 40 and means 100000.
                        if (readVol == 0x80)
                            readVol = 0;

                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(readVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }

                    Value = m_RefVol6;
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL7:
                    if (bHWAction && SystemInfor((int)VOLTAGE_OC.REFVOL7) != "")
                    {
                        readVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        // DDRRef7 codes are 40..1 and then 128..228. A read of 0 becomes 0x80,
                        // which sits at index 40 and means 100000.
                        if (readVol == 0x00)
                            readVol = 0x80;

                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(readVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }

                    Value = m_RefVol7;
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL8:
                    if (bHWAction && SystemInfor((int)VOLTAGE_OC.REFVOL8) != "")
                    {
                        readVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        // Same code layout as Vol4: code 0 sits at index 40 and means 100000.
                        if (readVol == 0x80)
                            readVol = 0;

                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(readVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }

                    Value = m_RefVol8;
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL9:
                    if (bHWAction && SystemInfor((int)VOLTAGE_OC.REFVOL9) != "")
                    {
                        readVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                        // Same code layout as Vol3: code 0 sits at index 35 and means 95000.
                        if (readVol == 0x80)
                            readVol = 0;

                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(readVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }

                    Value = m_RefVol9;
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL10:
                    if (bHWAction && SystemInfor((int)VOLTAGE_OC.REFVOL10) != "")
                    {
                        readVol = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        // DDRRef10 codes are 138..129 and then 0..80. Code 0 sits at index 10 and
                        // means 330000.
                        if (readVol == 0x80)
                            readVol = 0;

                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(readVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }

                    Value = m_RefVol10;
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET1:
                    if (bHWAction && SystemInfor((int)VOLTAGE_OC.VOLOFFSET1) != "")
                    {
                        // getVolOffset receives 0, 2, 1, 3, 4 and 5 for VOLOFFSET1 to VOLOFFSET6,
                        // the same numbers setVol passes to setVolOffset, so the two lists of
                        // numbers must stay in step. The offset table holds i*100, so a result of
                        // 2500 is found at index 25, while a result that is not a multiple of 100
                        // gives pos1 = -1.
                        m_VolOffset1 = getVolOffset(0);
                        pos1 = vt.VolOffset1.IndexOf((long)(int)m_VolOffset1);
                    }

                    Value = m_VolOffset1;
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET2:
                    if (bHWAction && SystemInfor((int)VOLTAGE_OC.VOLOFFSET2) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);
                        pos1 = vt.VolOffset2.IndexOf((long)(int)m_VolOffset2);
                    }

                    Value = m_VolOffset2;
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET3:
                    if (bHWAction && SystemInfor((int)VOLTAGE_OC.VOLOFFSET3) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);
                        pos1 = vt.VolOffset3.IndexOf((long)(int)m_VolOffset3);
                    }

                    Value = m_VolOffset3;
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET4:
                    if (bHWAction && SystemInfor((int)VOLTAGE_OC.VOLOFFSET4) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);
                        pos1 = vt.VolOffset4.IndexOf((long)(int)m_VolOffset4);
                    }

                    Value = m_VolOffset4;
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET5:
                    if (bHWAction && SystemInfor((int)VOLTAGE_OC.VOLOFFSET5) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);
                        pos1 = vt.VolOffset5.IndexOf((long)(int)m_VolOffset5);
                    }

                    Value = m_VolOffset5;
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET6:
                    if (bHWAction && SystemInfor((int)VOLTAGE_OC.VOLOFFSET6) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);
                        pos1 = vt.VolOffset6.IndexOf((long)(int)m_VolOffset6);
                    }

                    Value = m_VolOffset6;
                    break;
                case (int)Mainboard.VOLTAGE_OC.HW_VOL_GT:
                    if (bHWAction && SystemInfor((int)VOLTAGE_OC.HW_VOL_GT) != "")
                    {
                        // Read once without retry. Like the other HW_ items, the reading is
                        // multiplied by Constant.K_100 before the shared division by 100000, so a
                        // reading of 1200 is returned as 1.2. pos1 stays 0 for every HW_ item.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    Value = m_HWVol1 * Constant.K_100;
                    break;
                case (int)Mainboard.VOLTAGE_OC.HW_VOL_DRAM:
                    if (bHWAction && SystemInfor((int)VOLTAGE_OC.HW_VOL_DRAM) != "")
                    {
                        // Reads again while the result is zero or negative, up to seven reads in
                        // all. The read made at i = 6 is followed by the i > 5 break, so whatever
                        // that last read returned is kept, even if it is still zero or negative.
                        int i = 0;
                        do
                        {
                            // The DRAM reading is doubled before scaling, so a reading of 600 ends
                            // up as 600 * 2 * 100 / 100000 = 1.2.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol2 <= 0);
                    }
                    Value = m_HWVol2 * Constant.K_100;
                    break;
                case (int)Mainboard.VOLTAGE_OC.HW_VOL_IO:
                    if (bHWAction && SystemInfor((int)VOLTAGE_OC.HW_VOL_IO) != "")
                    {
                        int i = 0;
                        do
                        {
                            // Same retry pattern as HW_VOL_DRAM, without the doubling. The SA,
                            // PCH, 1PC and STPLL cases below follow it as well.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol3 <= 0);
                    }
                    Value = m_HWVol3 * Constant.K_100;
                    break;
                case (int)Mainboard.VOLTAGE_OC.HW_VOL_SA:
                    if (bHWAction && SystemInfor((int)VOLTAGE_OC.HW_VOL_SA) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol4 <= 0);
                    }
                    Value = m_HWVol4 * Constant.K_100;
                    break;
                case (int)Mainboard.VOLTAGE_OC.HW_VOL_PCH:
                    if (bHWAction && SystemInfor((int)VOLTAGE_OC.HW_VOL_PCH) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol5 <= 0);
                    }
                    Value = m_HWVol5 * Constant.K_100;
                    break;
                case (int)Mainboard.VOLTAGE_OC.HW_VOL_1PC:
                    if (bHWAction && SystemInfor((int)VOLTAGE_OC.HW_VOL_1PC) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol6 <= 0);
                    }
                    Value = m_HWVol6 * Constant.K_100;
                    break;
                case (int)Mainboard.VOLTAGE_OC.HW_VOL_STPLL:
                    if (bHWAction && SystemInfor((int)VOLTAGE_OC.HW_VOL_STPLL) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol7 <= 0);
                    }
                    Value = m_HWVol7 * Constant.K_100;
                    break;
            }

            // All branches share this scaling. A table entry of 120000 becomes 1.2, an offset of
            // 2500 becomes 0.025, and an item that matched no case returns 0.
            float Voltage = Value / 100000f;
            return Voltage;
        }

        /// <summary>
        /// Desc	: get default voltage index value
        /// vars	: 
        ///		    int Vol : Voltage Inex
        /// retrun	: 
        ///         double : Index Value 
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            // The result is an index into the item's table, not a value. It stays -1 for items
            // with no case, and it is -1 whenever IndexOf does not find the default.
            double readLock = -1;

            switch (Vol)
            {
                case (int)Mainboard.VOLTAGE_OC.RINGRATIOVOL:
                    readLock = 0;   //auto read value
                    break;
                case (int)Mainboard.VOLTAGE_OC.CPURATIOVOL:
                    int maxRatio = 0;
                    int minRatio = 0;
                    // The default CPU ratio is the index in Multiplier of the maximum non-turbo
                    // ratio reported by getCPUMaxMinNonTurboRatio. The ratio is searched for as a
                    // float, for example 36f for a ratio of 36.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxRatio, ref minRatio);
                    readLock = (float)vt.Multiplier.IndexOf((float)maxRatio);
                    break;
                case (int)Mainboard.VOLTAGE_OC.GPURATIOVOL:
                    int value = 0;
                    // SystemInfor, as written here, returns "1" for GPUFREQVOL, so the memory read
                    // runs. The value read at the fixed address is looked up in GPURatio, and the
                    // result stays -1 when it is absent.
                    if (SystemInfor((int)VOLTAGE_OC.GPUFREQVOL) != "")
                    {
                        value = (Int32)Class_PELRAVELCommService.readMemory(0xFED18000 + 0xC58);
                        readLock = Convert.ToDouble(vt.GPURatio.IndexOf(value));
                    }
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL1:
                    long defaultVcc = 120000;
                    // buildVolTable1 always puts -1 first, so once Vol1 is built the default
                    // resolves to -1 at index 0 rather than to 120000. The 120000 search applies
                    // only when the first entry is not negative.
                    if (vt.Vol1[0] < 0 )
                        defaultVcc = -1;

                    readLock = vt.Vol1.IndexOf(defaultVcc);
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL2:
                    // Defaults for SMBus items are the index of the code where the second run of
                    // each table starts: 128 where that run starts at 128, and 0 where it starts
                    // at 0. For Vol2 this is index 45, which holds 105000.
                    readLock = vt.Vol2ToSMBVal.IndexOf(128);
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL3:
                    readLock = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL4:
                    readLock = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL5:
                    readLock = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL6:
                    readLock = vt.Vol6ToSMBVal.IndexOf(128);
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL1:
                    readLock = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL2:
                    readLock = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL3:
                    readLock = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL4:
                    readLock = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL5:
                    long defaultRef5 = 100000;
                    // Same as VOL1: buildRefVolTable5 puts -1 first, so the default resolves to
                    // index 0.
                    if (vt.DDRRef5[0] < 0)
                        defaultRef5 = -1;
                    readLock = vt.DDRRef5.IndexOf(defaultRef5);
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL6:
                    readLock = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL7:
                    readLock = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL8:
                    readLock = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL9:
                    readLock = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL10:
                    readLock = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET1:
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET2:
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET3:
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET4:
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET5:
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET6:
                    // All six offset items take their default from VolOffset2. Its first entry is
                    // 0, so the result is index 0 when VolOffset2 has been built and -1 when it is
                    // empty.
                    readLock = vt.VolOffset2.IndexOf(0);
                    break;

                default:
                    break;
            }

            return readLock;
        }

        /// <summary>
        /// Desc	: check whether the selected value reaches the warning level
        /// vars	: 
        ///		    int pos : selected value index
        ///         int Vtype : Menu Index
        /// retrun	: 
        ///         bool : warning level reached
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            // pos must be a valid index into the item's value table. FSB warns outside the band 97
            // to 103, and every other case warns at or above its _Upper limit. Example: Vol1 index
            // 153 holds 60000 + 152 * 500 = 136000 and warns, while index 152 holds 135500 and
            // does not. Items with no case never warn.
            bool IsWarningLevel = false;

            switch (Vtype)
            {
                case (int)Mainboard.VOLTAGE_OC.BCLK0FSBVOL:
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        IsWarningLevel = true;
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL1:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        IsWarningLevel = true;
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL2:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        IsWarningLevel = true;
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        IsWarningLevel = true;
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        IsWarningLevel = true;
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL5:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        IsWarningLevel = true;
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL6:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        IsWarningLevel = true;
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL1:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        IsWarningLevel = true;
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL2:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        IsWarningLevel = true;
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL3:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        IsWarningLevel = true;
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL4:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        IsWarningLevel = true;
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL5:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        IsWarningLevel = true;
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL6:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        IsWarningLevel = true;
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL7:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        IsWarningLevel = true;
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL8:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        IsWarningLevel = true;
                    break;
                // VOLOFFSET1 and VOLOFFSET2 share the VolOffset2 table and the 5000 limit, so
                // index 50 is the first that warns. VOLOFFSET4 to VOLOFFSET6 share VolOffset4 and
                // the 20000 limit, which starts at index 200.
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET1:
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET2:
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        IsWarningLevel = true;
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET3:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        IsWarningLevel = true;
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET4:
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET5:
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET6:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        IsWarningLevel = true;
                    break;
                default:
                    break;
            }

            return IsWarningLevel;
        }

        /// <summary>
        /// Desc	: get warning level
        /// vars	: 
        ///		    int Vtype
        ///         int minIndex
        ///         int maxIndex
        /// retrun	: 
        ///         None
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // Sets minIndex and maxIndex to the index range the limits allow. For voltage and
            // offset items, minIndex is 0 and maxIndex is the index of the entry that
            // GetVoltageDiscount ranks first against the _Upper limit. For Vol2, 121000 is an
            // exact entry at index 45 + 16 = 61. Items with no case leave both ref arguments
            // unchanged, and OrderBy(...).First() throws on an empty table.
            string vol;
            switch (Vtype)
            {
                case (int)Mainboard.VOLTAGE_OC.BCLK0FSBVOL:
                    // The FSB bounds are looked up by value. A bound missing from the FSB table
                    // falls back to index 0 for the minimum and to the last index for the maximum.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL1:
                    // VOL1 passes the chosen entry through a string and a double before the int
                    // cast, which gives the same integer as the direct casts in the other cases.
                    // When IndexOf misses, maxIndex falls back to 0.
                    vol = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    int value = (int)Convert.ToDouble(vol);
                    maxIndex = vt.Vol1.IndexOf(value) > -1 ? vt.Vol1.IndexOf(value) : 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL2:
                    int value2 = (int)vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First();
                    maxIndex = vt.Vol2.IndexOf(value2) > -1 ? vt.Vol2.IndexOf(value2) : 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL3:
                    int value3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    maxIndex = vt.Vol3.IndexOf(value3) > -1 ? vt.Vol3.IndexOf(value3) : 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL4:
                    int value4 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    maxIndex = vt.Vol4.IndexOf(value4) > -1 ? vt.Vol4.IndexOf(value4) : 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL5:
                    int value5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    maxIndex = vt.Vol5.IndexOf(value5) > -1 ? vt.Vol5.IndexOf(value5) : 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL6:
                    int value6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    maxIndex = vt.Vol6.IndexOf(value6) > -1 ? vt.Vol6.IndexOf(value6) : 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL1:
                    int value10 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    maxIndex = vt.DDRRef.IndexOf(value10) > -1 ? vt.DDRRef.IndexOf(value10) : 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL2:
                    int value11 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    maxIndex = vt.DDRRef2.IndexOf(value11) > -1 ? vt.DDRRef2.IndexOf(value11) : 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL3:
                    int value12 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol3_Upper, p)).First();
                    maxIndex = vt.DDRRef2.IndexOf(value12) > -1 ? vt.DDRRef2.IndexOf(value12) : 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL4:
                    int value13 = (int)vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First();
                    maxIndex = vt.DDRRef4.IndexOf(value13) > -1 ? vt.DDRRef4.IndexOf(value13) : 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL5:
                    int value14 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First();
                    maxIndex = vt.DDRRef5.IndexOf(value14) > -1 ? vt.DDRRef5.IndexOf(value14) : 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL6:
                    int value15 = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                    maxIndex = vt.DDRRef6.IndexOf(value15) > -1 ? vt.DDRRef6.IndexOf(value15) : 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL7:
                    int value16 = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                    maxIndex = vt.DDRRef7.IndexOf(value16) > -1 ? vt.DDRRef7.IndexOf(value16) : 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL8:
                    int value17 = (int)vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First();
                    maxIndex = vt.DDRRef8.IndexOf(value17) > -1 ? vt.DDRRef8.IndexOf(value17) : 0;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET1:
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET2:
                    int value19 = (int)vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First();
                    // Offset items fall back to the last index, rather than 0, when the chosen
                    // entry is not found.
                    maxIndex = vt.VolOffset1.IndexOf(value19) > -1 ? vt.VolOffset1.IndexOf(value19) : vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET3:
                    int value20 = (int)vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First();
                    maxIndex = vt.VolOffset3.IndexOf(value20) > -1 ? vt.VolOffset3.IndexOf(value20) : vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET4:
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET5:
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET6:
                    int value21 = (int)vt.VolOffset4.OrderBy(p =>GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First();
                    maxIndex = vt.VolOffset4.IndexOf(value21) > -1 ? vt.VolOffset4.IndexOf(value21) : vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Desc	: Building voltage single Stage table
        /// vars	: 
        ///		    None 
        /// retrun	: 
        ///         None
        /// </summary>
        private void buildVolTable1()
        {
            // Builds Vol1 as a -1 entry followed by 60000, 60500, and so on up to 152000. That is
            // (152000 - 60000) / 500 = 184 steps, 185 values and 186 entries in all. The do-while
            // stops only on equality, so endValue must equal startValue plus a whole multiple of
            // 500. No code list is built, because getVol and setVol handle VOL1 through values.
            long startValue = 60000;
            long endValue = 152000;
            long curValue = 0;
            int i = 0;
            vt.Vol1.Add(-1);
            do
            {
                curValue = startValue + (500L * i);
                vt.Vol1.Add(curValue);
                i++;
            } while (curValue != endValue);
        }
        /// <summary>
        /// Codes 45 down to 1 give 60000 to 104000, and codes 128 to 223 give 105000 to 200000, in
        /// steps of 1000, for 141 entries. The descending first loop keeps values rising with the
        /// index. The multiplication happens before the long division, so the result is exact: code
        /// 10 gives 60000 + |(10 - 45) * 44000 / -44| = 95000.
        /// </summary>
        private void buildVolTable2()
        {
            for (int i = 45; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(60000L + Math.Abs((i - 45L) * 44000L / -44L));
            }
            for (int i = 128; i <= 223; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(105000L + Math.Abs((i - 128L) * 95000L / 95L));
            }
        }
        /// <summary>
        /// Codes 163 down to 129 give 60000 to 94000, and codes 0 to 105 give 95000 to 200000, in
        /// steps of 1000, for 141 entries. buildRefVolTable9 builds the same layout.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000L + Math.Abs((i - 163L) * 34000L / -34L));
            }
            for (int i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000L + Math.Abs(i * 105000L / 105L));
            }
        }
        /// <summary>
        /// Codes 168 down to 129 give 60000 to 99000, and codes 0 to 100 give 100000 to 200000, in
        /// steps of 1000, for 141 entries. buildRefVolTable4, 6 and 8 build the same layout in
        /// their own lists.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000L + Math.Abs((i - 168L) * 39000L / -39L));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000L + Math.Abs(i * 100000L / 100L));
            }
        }
        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000, and codes 0 to 80 give 120000 to 200000, in
        /// steps of 1000, for 141 entries.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000L + Math.Abs((i - 188L) * 59000L / -59L));
            }
            for (int i = 0; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000L + Math.Abs(i * 80000L / 80L));
            }
        }
        /// <summary>
        /// Codes 60 down to 1 give 60000 to 119000, and codes 128 to 228 give 120000 to 220000, in
        /// steps of 1000, for 161 entries. buildRefVolTable2 derives its range from this table.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 60; i >= 1; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000L + Math.Abs((i - 60L) * 59000L / -59L));
            }
            for (int i = 128; i <= 228; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000L + Math.Abs((i - 128L) * 100000L / 100L));
            }
        }
        /// <summary>
        /// The code and value at index i are i and i*100, for i from 0 to 990: 991 entries covering
        /// 0 to 99000. The other five offset builders produce identical tables in their own lists.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset1ToSMBVal.Add(i);
                vt.VolOffset1.Add(i * 100L);
            }
        }
        private void buildVolOffsetTable2()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset2ToSMBVal.Add(i);
                vt.VolOffset2.Add(i * 100L);
            }
        }
        private void buildVolOffsetTable3()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset3ToSMBVal.Add(i);
                vt.VolOffset3.Add(i * 100L);
            }
        }
        private void buildVolOffsetTable4()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset4ToSMBVal.Add(i);
                vt.VolOffset4.Add(i * 100L);
            }
        }
        private void buildVolOffsetTable5()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset5ToSMBVal.Add(i);
                vt.VolOffset5.Add(i * 100L);
            }
        }
        private void buildVolOffsetTable6()
        {
            for (int i = 0; i <= 990; i++)
            {
                vt.VolOffset6ToSMBVal.Add(i);
                vt.VolOffset6.Add(i * 100L);
            }
        }

        /// <summary>
        /// Called from the constructor on thread-pool threads, once per integer. The GPU, ring and
        /// CPU ratio tables are built only while still empty, and the FSB table is built every time
        /// its case runs. The voltage and offset tables are built only for items whose SystemInfor
        /// string is non-empty.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)Mainboard.VOLTAGE_OC.GPURATIOVOL:
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)Mainboard.VOLTAGE_OC.RINGRATIOVOL:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)Mainboard.VOLTAGE_OC.CPURATIOVOL:
                    if (vt.Multiplier.Count == 0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)Mainboard.VOLTAGE_OC.BCLK0FSBVOL:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL1:
                    if (SystemInfor((int)VOLTAGE_OC.VOL1) != "")
                        buildVolTable1();
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL2:
                    if (SystemInfor((int)VOLTAGE_OC.VOL2) != "")
                        buildVolTable2();
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL3:
                    if (SystemInfor((int)VOLTAGE_OC.VOL3) != "")
                        buildVolTable3();
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL4:
                    if (SystemInfor((int)VOLTAGE_OC.VOL4) != "")
                        buildVolTable4();
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL5:
                    if (SystemInfor((int)VOLTAGE_OC.VOL5) != "")
                        buildVolTable5();
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL6:
                    if (SystemInfor((int)VOLTAGE_OC.VOL6) != "")
                        buildVolTable6();
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL1:
                    if (SystemInfor((int)VOLTAGE_OC.REFVOL1) != "")
                        buildRefVolTable();
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL2:
                    if (SystemInfor((int)VOLTAGE_OC.REFVOL2) != "")
                        buildRefVolTable2();
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL3:
                    if (SystemInfor((int)VOLTAGE_OC.REFVOL3) != "")
                        buildRefVolTable3();
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL4:
                    if (SystemInfor((int)VOLTAGE_OC.REFVOL4) != "")
                        buildRefVolTable4();
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL5:
                    if (SystemInfor((int)VOLTAGE_OC.REFVOL5) != "")
                        buildRefVolTable5();
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL6:
                    if (SystemInfor((int)VOLTAGE_OC.REFVOL6) != "")
                        buildRefVolTable6();
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL7:
                    if (SystemInfor((int)VOLTAGE_OC.REFVOL7) != "")
                        buildRefVolTable7();
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL8:
                    if (SystemInfor((int)VOLTAGE_OC.REFVOL8) != "")
                        buildRefVolTable8();
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL9:
                    if (SystemInfor((int)VOLTAGE_OC.REFVOL9) != "")
                        buildRefVolTable9();
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL10:
                    if (SystemInfor((int)VOLTAGE_OC.REFVOL10) != "")
                        buildRefVolTable10();
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET1:
                    if (SystemInfor((int)VOLTAGE_OC.VOLOFFSET1) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET2:
                    if (SystemInfor((int)VOLTAGE_OC.VOLOFFSET2) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET3:
                    if (SystemInfor((int)VOLTAGE_OC.VOLOFFSET3) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET4:
                    if (SystemInfor((int)VOLTAGE_OC.VOLOFFSET4) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET5:
                    if (SystemInfor((int)VOLTAGE_OC.VOLOFFSET5) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET6:
                    if (SystemInfor((int)VOLTAGE_OC.VOLOFFSET6) != "")
                        buildVolOffsetTable6();
                    break;
                // Fills csFanThreshold with 50 labels, from "100 rpm" to "5000 rpm" in steps of
                // 100.
                case (int)Mainboard.VOLTAGE_OC.FAN_RPM:
                    string value;
                    for (int i = 1; i <= 50; i++)
                    {
                        value = i * 100 + " rpm";
                        csFanThreshold.Add(value);
                    }
                    break;
                // FAN_CPU1 and FAN_PUMP1 share this case, and each run appends the four duty
                // labels "100", "75", "50" and "25" to csFanCtl.
                case (int)Mainboard.VOLTAGE_OC.FAN_CPU1:
                case (int)Mainboard.VOLTAGE_OC.FAN_PUMP1:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 to 249000, and codes 0 to 127 give 250000 to 377000,
        /// in steps of 1000, for 254 entries. There is no code 128, which is why getVol folds a
        /// read of 0x80 into code 0.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000L + Math.Abs((i - 254L) * 125000L / -125L));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000L + Math.Abs(i * 127000L / 127L));
            }
        }

        /// <summary>
        /// Builds the DDRRef2 lists around half the current VOL6 value read from hardware, so this
        /// build depends on the Vol6 lists and on an SMBus read. If the read code is not in
        /// Vol6ToSMBVal, readIndex is -1 and 60000 is used. Both lists are cleared first, so a
        /// second call replaces the tables instead of appending to them.
        /// </summary>
        private void buildRefVolTable2()
        {
            int readIndex = 0;
            
            getVol((int)Mainboard.VOLTAGE_OC.VOL6, ref readIndex, true);

            // Example: a VOL6 entry of 120000 gives Voltage = 60000, which makes Matchvalue 59500
            // and zer 60000 below.
            long Voltage = readIndex >= 0 ? vt.Vol6[readIndex] / 2 : 60000;

            long Match = 1;
            long Matchvalue = Voltage - 500;
            long zero = 128;
            long zer = Voltage;

            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // v1 is the highest code of the lower run: the number of 500-steps from 12000 up to
            // Matchvalue, plus one. With Matchvalue 59500, v1 = 47500 / 500 + 1 = 96, and the loop
            // gives code 96 the value 12000 and code 1 the value 59500, rising by 500 per entry.
            // Codes above 127 are stored as 127.
            long v1 = (Matchvalue - 12000) / 500 + 1;
            for (int i = (int)v1; i >= Match; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(12000 + Math.Abs((i - v1) * (Matchvalue - 12000) / (Match - v1)));
            }
            // v2 ends the upper run, which starts at code 128 with value zer and rises in
            // 500-steps to 123500. With zer 60000, v2 = 63500 / 500 + 128 = 255, so codes 128 to
            // 255 give 60000 to 123500. Code 255 is stored as 254, so the last two entries both
            // carry 254, and IndexOf(254) returns the earlier one (123000).
            long v2 = (123500 - zer) / 500 + zero;
            for (int i = (int)zero; i <= v2; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(zer + Math.Abs((i - zero) * (123500 - zer) / (v2 - zero)));
            }
        }
        /// <summary>
        /// Codes 96 down to 1 give 12000 to 59500, and codes 128 to 255 give 60000 to 123500, in
        /// steps of 500, for 224 entries. Here code 255 is stored as is.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000L + Math.Abs((i - 96L) * 47500L / -95L));
            }
            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000L + Math.Abs((i - 128L) * 63500L / 127L));
            }
        }
        /// <summary>
        /// Same codes and values as buildVolTable4, stored in the DDRRef4 lists.
        /// </summary>
        private void buildRefVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000L + Math.Abs((i - 168L) * 39000L / -39L));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000L + Math.Abs(i * 100000L / 100L));
            }
        }
        /// <summary>
        /// A -1 entry followed by 60000 to 215500 in steps of 500: 311 steps, 312 values and 313
        /// entries. As with Vol1, there is no code list and the loop needs an exact end value.
        /// </summary>
        private void buildRefVolTable5()
        {
            long startValue = 60000;
            long endValue = 215500;
            long curValue = 0;
            int i = 0;
            vt.DDRRef5.Add(-1);
            do
            {
                curValue = startValue + (500L * i);
                vt.DDRRef5.Add(curValue);
                i++;
            } while (curValue != endValue);
        }
        /// <summary>
        /// Same codes and values as buildVolTable4, stored in the DDRRef6 lists.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000L + Math.Abs((i - 168L) * 39000L / -39L));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000L + Math.Abs(i * 100000L / 100L));
            }
        }
        /// <summary>
        /// Codes 40 down to 1 give 60000 to 99000, and codes 128 to 228 give 100000 to 200000, in
        /// steps of 1000, for 141 entries.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 40; i >= 1; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000L + Math.Abs((i - 40L) * 39000L / -39L));
            }
            for (int i = 128; i <= 228; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000L + Math.Abs((i - 128L) * 100000L / 100L));
            }
        }
        /// <summary>
        /// Same codes and values as buildVolTable4, stored in the DDRRef8 lists.
        /// </summary>
        private void buildRefVolTable8()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000L + Math.Abs((i - 168L) * 39000L / -39L));
            }
            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000L + Math.Abs(i * 100000L / 100L));
            }
        }
        /// <summary>
        /// Same codes and values as buildVolTable3, stored in the DDRRef9 lists.
        /// </summary>
        private void buildRefVolTable9()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000L + Math.Abs((i - 163L) * 34000L / -34L));
            }
            for (int i = 0; i <= 105; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(95000L + Math.Abs(i * 105000L / 105L));
            }
        }
        /// <summary>
        /// Codes 138 down to 129 give 320000 to 329000, and codes 0 to 80 give 330000 to 410000, in
        /// steps of 1000, for 91 entries.
        /// </summary>
        private void buildRefVolTable10()
        {
            for (int i = 138; i >= 129; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(320000L + Math.Abs((i - 138L) * 9000L / -9L));
            }
            for (int i = 0; i <= 80; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(330000L + Math.Abs(i * 80000L / 80L));
            }
        }

        /// <summary>
        /// Desc	: Set value support high level
        /// vars	: 
        ///		    int Vol : Menu Index
        ///         int pos : selected value index
        /// retrun	: 
        ///         None
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            // pos is an index into the item's tables, as returned by getVol or getVolDefault.
            // SMBus items write the code at that index, sending code 128 as byte 0, the reverse of
            // the folding in getVol. Items whose SystemInfor string is empty get no write.
            switch (Vol)
            {
                case (int)Mainboard.VOLTAGE_OC.RINGRATIOVOL:
                    if (SystemInfor((int)VOLTAGE_OC.RINGRATIOVOL) != "")
                    {
                        // The ratio at pos in RingRatio is passed to setRingMutilper as a value,
                        // not as an index.
                        setRingMutilper(vt.RingRatio[pos]);
                    }
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL1:
                    if (SystemInfor((int)VOLTAGE_OC.VOL1) != "")
                    {
                        // The same core value goes to setVol1 and setRingVol. "on" is then stored
                        // under the INI "CPU" key, which makes later getVol(VOL1) calls take the
                        // value from getVCoreOffset() instead of BIOS data. Nothing in this class
                        // writes that key back.
                        setVol1((int)vt.Vol1[pos]);
                        setRingVol((int)vt.Vol1[pos]);
                        read_INI.IniWriteValue("VOL", "CPU","on");
                    }
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL2:
                    // Example: index 45 holds code 128, so byte 0 is written; index 47 holds code
                    // 130, which is written as 130.
                    if (SystemInfor((int)VOLTAGE_OC.VOL2) != "")
                        Class_MSISMBService.ByteWrite((byte)(int)DEVICE_SLAVE_ADDRESS.VOL2_SLV,
                                (byte)(int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.Vol2ToSMBVal[pos]);
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL3:
                    if( SystemInfor((int)VOLTAGE_OC.VOL3) != "")
                        Class_MSISMBService.ByteWrite((byte)(int)DEVICE_SLAVE_ADDRESS.VOL3_SLV,
                                    (byte)(int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL4:
                    if (SystemInfor((int)VOLTAGE_OC.VOL4) != "")
                        Class_MSISMBService.ByteWrite((byte)(int)DEVICE_SLAVE_ADDRESS.VOL4_SLV,
                                (byte)(int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL5:
                    if (SystemInfor((int)VOLTAGE_OC.VOL5) != "")
                        Class_MSISMBService.ByteWrite((byte)(int)DEVICE_SLAVE_ADDRESS.VOL5_SLV,
                                (byte)(int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOL6:
                    if (SystemInfor((int)VOLTAGE_OC.VOL6) != "")
                    {
                        // DRAM changes are sent in steps of at most five table entries. The
                        // current index comes from a hardware read, and each write moves five
                        // entries toward pos until the last write lands on pos. From index 60 to
                        // 72, the writes go to 65, 70 and 72; from 72 to 60, they go to 67, 62 and
                        // 60. If the current code is unknown, readIndex becomes pos and one write
                        // is made.
                        int readIndex = 0;
                        //处理DDR 的电压增量
                        getVol((int)Mainboard.VOLTAGE_OC.VOL6, ref readIndex, true);
                        if (readIndex < 0) readIndex = pos;
                        if (pos >= readIndex)
                        {
                            while (true)
                            {
                                readIndex = pos > readIndex + 5 ? readIndex + 5 : pos;
                                Class_MSISMBService.ByteWrite((byte)(int)DEVICE_SLAVE_ADDRESS.VOL6_SLV,
                                    (byte)(int)DEVICE_SLAVE_ADDRESS.VOL6_PORT,
                                    vt.Vol6ToSMBVal[readIndex] == 128 ? (byte)0 : (byte)vt.Vol6ToSMBVal[readIndex]);

                                // Each step is capped at pos by the ternary above, so the loop
                                // cannot overshoot and always reaches this break. When pos already
                                // equals the current index, one write of the same code is still
                                // made.
                                if (pos == readIndex)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                readIndex = pos < readIndex - 5 ? readIndex - 5 : pos;
                                Class_MSISMBService.ByteWrite((byte)(int)DEVICE_SLAVE_ADDRESS.VOL6_SLV,
                                    (byte)(int)DEVICE_SLAVE_ADDRESS.VOL6_PORT,
                                    vt.Vol6ToSMBVal[readIndex] == 128 ? (byte)0 : (byte)vt.Vol6ToSMBVal[readIndex]);
                                if (pos == readIndex)
                                    break;
                            }
                        }
                    }
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL1:
                    // hw_setOutputGPIO(1, 3, 0) runs for REFVOL1, REFVOL2 and REFVOL3 before the
                    // SystemInfor check, so it is called even when the SMBus write is skipped.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                    if (SystemInfor((int)VOLTAGE_OC.REFVOL1) != "")
                        Class_MSISMBService.ByteWrite((byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT,
                            (byte)(vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]));
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);

                    if (SystemInfor((int)VOLTAGE_OC.REFVOL2) != "")
                        Class_MSISMBService.ByteWrite((byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV,
                            (byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0);
                    if (SystemInfor((int)VOLTAGE_OC.REFVOL3) != "")
                        Class_MSISMBService.ByteWrite((byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV,
                            (byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL4:
                    if (SystemInfor((int)VOLTAGE_OC.REFVOL4) != "")
                        Class_MSISMBService.ByteWrite((byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV,
                            (byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.DDRRef4ToSMBVal[pos]);
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL5:
                    if (SystemInfor((int)VOLTAGE_OC.REFVOL5) != "")
                    {
                        // Mirrors VOL1. The value at pos goes to setGTVol, and "on" is stored
                        // under the INI "GPU" key, after which getVol(REFVOL5) takes its value
                        // from getGTOffset().
                        setGTVol((int)vt.DDRRef5[pos]);
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL6:
                    if (SystemInfor((int)VOLTAGE_OC.REFVOL6) != "")
                        Class_MSISMBService.ByteWrite((byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV,
                            (byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL7:
                    if (SystemInfor((int)VOLTAGE_OC.REFVOL7) != "")
                        Class_MSISMBService.ByteWrite((byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV,
                            (byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL8:
                    if (SystemInfor((int)VOLTAGE_OC.REFVOL8) != "")
                        Class_MSISMBService.ByteWrite((byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV,
                            (byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL9:
                    if (SystemInfor((int)VOLTAGE_OC.REFVOL9) != "")
                        Class_MSISMBService.ByteWrite((byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV,
                            (byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.DDRRef9ToSMBVal[pos]);
                    break;
                case (int)Mainboard.VOLTAGE_OC.REFVOL10:
                    if (SystemInfor((int)VOLTAGE_OC.REFVOL10) != "")
                        Class_MSISMBService.ByteWrite((byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV,
                            (byte)(int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 128 ? (byte)0 : (byte)vt.DDRRef10ToSMBVal[pos]);
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET1:
                    if (SystemInfor((int)VOLTAGE_OC.VOLOFFSET1) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET2:
                    if (SystemInfor((int)VOLTAGE_OC.VOLOFFSET2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET3:
                    if (SystemInfor((int)VOLTAGE_OC.VOLOFFSET3) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET4:
                    if (SystemInfor((int)VOLTAGE_OC.VOLOFFSET4) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET5:
                    if (SystemInfor((int)VOLTAGE_OC.VOLOFFSET5) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)Mainboard.VOLTAGE_OC.VOLOFFSET6:
                    if (SystemInfor((int)VOLTAGE_OC.VOLOFFSET6) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }
        /// <summary>
        /// Serves both as a capability check and as a label source. An empty string marks an item
        /// unsupported, which the checks throughout this class compare against, and a non-empty
        /// string is either an English label or "1". Keys are SYSTEMINFOR members and this class's
        /// own VOLTAGE_OC members, so no two may share a number. Anything unmatched returns "".
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string value = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.SCOPECHIP:
                    value = "Intel";
                    break;
                case (int)SYSTEMINFOR.SCOPEMODE:
                    // sMB is returned unchanged for both mode queries.
                    value = sMB;
                    break;
                case (int)SYSTEMINFOR.OCCHIP:
                    value = "Intel"; //oc chip vendor
                    break;
                case (int)SYSTEMINFOR.OCMODE:
                    value = sMB;
                    break;
                case (int)SYSTEMINFOR.SIOCHIP:
                    value = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SIOMODE:
                    value = GetSuperIO();
                    break;

                //overclock
                case (int)VOLTAGE_OC.RINGRATIOVOL:
                    // The ring ratio reads as unsupported whenever CPU.LockMailBox() returns true,
                    // and because getVol and setVol check this string, that also stops them from
                    // reading or writing the ring ratio. LockMailBox is called on every query.
                    value = CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case (int)VOLTAGE_OC.CPURATIOVOL:
                    value = "CPU Ratio";
                    break;
                case (int)VOLTAGE_OC.GPUFREQVOL:
                    value = "1";
                    break;
                case (int)VOLTAGE_OC.GPUVOLTAGE:
                    value = "1";
                    break;
                case (int)VOLTAGE_OC.BCLK0FSBVOL:
                    // Only BCLK0FSBVOL, VOL1, REFVOL5 and OCGENIE depend on sMB containing "Z2";
                    // when it does not, they read as unsupported.
                    value = sMB.Contains("Z2") ? "Base Clock (MHz)" : "";
                    break;
                case (int)VOLTAGE_OC.DRAMFREQ:
                    value = "1";
                    break;
                case (int)VOLTAGE_OC.DRAMTIMING:
                    value = "1";
                    break;
                case (int)VOLTAGE_OC.VOL1:
                    value = sMB.Contains("Z2") ? "CPU Core voltage" : "";
                    break;
                case (int)VOLTAGE_OC.VOL2:
                    value = "SA voltage";
                    break;
                case (int)VOLTAGE_OC.VOL3:
                    value = "IO voltage";
                    break;
                case (int)VOLTAGE_OC.VOL4:
                    break;
                case (int)VOLTAGE_OC.VOL5:
                    value = "PLL OC voltage";
                    break;
                case (int)VOLTAGE_OC.VOL6:
                    value = "DRAM voltage";
                    break;
                case (int)VOLTAGE_OC.DDRVREFVOL:
                    value = "DDR VREF";
                    break;
                case (int)VOLTAGE_OC.REFVOL1:
                    break;
                case (int)VOLTAGE_OC.REFVOL2:
                    break;
                case (int)VOLTAGE_OC.REFVOL3:
                    break;
                case (int)VOLTAGE_OC.REFVOL4:
                    break;
                case (int)VOLTAGE_OC.REFVOL5:
                    value = sMB.Contains("Z2")?"GT voltage":"";
                    break;
                case (int)VOLTAGE_OC.REFVOL6:
                    break;
                case (int)VOLTAGE_OC.REFVOL7:
                    value = "PCH voltage";
                    break;
                case (int)VOLTAGE_OC.REFVOL8:
                    value = "ST PLL voltage";
                    break;
                case (int)VOLTAGE_OC.REFVOL9:
                    break;
                case (int)VOLTAGE_OC.REFVOL10:
                    break;

                case (int)VOLTAGE_OC.VOLOFFSET1:
                case (int)VOLTAGE_OC.VOLOFFSET2:
                case (int)VOLTAGE_OC.VOLOFFSET3:
                case (int)VOLTAGE_OC.VOLOFFSET4:
                case (int)VOLTAGE_OC.VOLOFFSET5:
                case (int)VOLTAGE_OC.VOLOFFSET6:
                    value = "";
                    break;

                case (int)VOLTAGE_OC.HW_VOL_GT:
                    value = "GT voltage";
                    break;
                case (int)VOLTAGE_OC.HW_VOL_DRAM:
                    value = "DRAM voltage";
                    break;
                case (int)VOLTAGE_OC.HW_VOL_IO:
                    value = "CPU IO voltage";
                    break;
                case (int)VOLTAGE_OC.HW_VOL_SA:
                    value = "CPU SA voltage";
                    break;
                case (int)VOLTAGE_OC.HW_VOL_PCH:
                    value = "PCH voltage";
                    break;
                case (int)VOLTAGE_OC.HW_VOL_1PC:
                case (int)VOLTAGE_OC.HW_VOL_STPLL:
                    break;
                case (int)VOLTAGE_OC.FAN_CPU1:
                    value = "CPU fan 1";
                    break;
                case (int)VOLTAGE_OC.FAN_PUMP1:
                    value = "PUMP fan 1";
                    break;
                case (int)VOLTAGE_OC.FAN_SYS1:
                    value = "SYS fan 1";
                    break;
                case (int)VOLTAGE_OC.FAN_SYS2:
                    value = "SYS fan 2";
                    break;
                case (int)VOLTAGE_OC.FAN_SYS3:
                    value = "SYS fan 3";
                    break;
                case (int)VOLTAGE_OC.FAN_SYS4:
                    value = "SYS fan 4";
                    break;
                case (int)VOLTAGE_OC.FAN_RPM:
                    break;
                case (int)VOLTAGE_OC.FAN_CPU1_CTL:
                case (int)VOLTAGE_OC.FAN_PUMP1_CTL:
                    break;
                case (int)VOLTAGE_OC.FAN_SYS1_CTL:
                    break;
                case (int)VOLTAGE_OC.FAN_SYS2_CTL:
                    break;
                case (int)VOLTAGE_OC.FAN_SYS3_CTL:
                    break;
                case (int)VOLTAGE_OC.FAN_SYS4_CTL:
                    break;
                case (int)VOLTAGE_OC.QFAN_STATUS:
                    break;
                case (int)VOLTAGE_OC.SMARTFAN:
                    value = "1";
                    break;
                case (int)VOLTAGE_OC.GAMEBOOST:
                    value = "1";
                    break;
                case (int)VOLTAGE_OC.OCGENIE:
                    value = sMB.Contains("Z2") ? "1" : "";
                    break;
                case (int)VOLTAGE_OC.BIOSSELECT:
                    value = "";//Display bios Item
                    break;

                case (int)SYSTEMINFOR.CPU:
                    value = "CPU";
                    break;
                case (int)SYSTEMINFOR.MB:
                    value = "System";
                    break;
                case (int)SYSTEMINFOR.GPU:
                    value = "";
                    break;
                case (int)SYSTEMINFOR.PCH:
                    value = "Intel";
                    break;
                case (int)SYSTEMINFOR.MOHWCHIP:
                    break;
                case (int)SYSTEMINFOR.MAC:
                    value = "Realtek";
                    break;
                case (int)SYSTEMINFOR.GC6:
                    value = "1";
                    break;
                case (int)SYSTEMINFOR.BIOINDEX:
                    // Convert.ToByte throws if the returned value is outside 0 to 255. The item is
                    // "1" when bit 7 is set: 0x85 >> 7 = 1, while 0x7F >> 7 = 0 gives "".
                    byte _bios = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    value = (_bios >> 7) == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.AXMP:
                    // Bit 6 is masked out before the shift, so only that bit decides: 0x4C & 0x40
                    // = 0x40, which shifted right by 6 gives 1 and "1", while 0x3F gives 0 and "".
                    byte _axmp = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    _axmp = (byte)(_axmp & 0x40);
                    value = (_axmp >> 6) == 1 ? "1" : "";
                    break;
            }
            return value;
        }


        /// <summary>
        /// Returns localized names for the same items through Application.Current.FindResource,
        /// with the same LockMailBox and "Z2" conditions as SystemInfor. Fan items use fixed
        /// English text, and unmatched items return "". FindResource throws when a key is missing,
        /// and Application.Current is set only inside a running WPF application.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string value = "";
            switch (info)
            {
                //overclock
                case (int)VOLTAGE_OC.RINGRATIOVOL:
                    value = CPU.LockMailBox() ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;
                case (int)VOLTAGE_OC.VOL1:
                    value = sMB.Contains("Z2") ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case (int)VOLTAGE_OC.VOL2:
                    value = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)VOLTAGE_OC.VOL3:
                    value = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)VOLTAGE_OC.VOL4:
                    break;
                case (int)VOLTAGE_OC.VOL5:
                    value = (string)Application.Current.FindResource("m_PLLOC_V");
                    break;
                case (int)VOLTAGE_OC.VOL6:
                    value = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)VOLTAGE_OC.REFVOL1:
                    break;
                case (int)VOLTAGE_OC.REFVOL2:
                    break;
                case (int)VOLTAGE_OC.REFVOL3:
                    break;
                case (int)VOLTAGE_OC.REFVOL4:
                    break;
                case (int)VOLTAGE_OC.REFVOL5:
                    value = sMB.Contains("Z2") ? (string)Application.Current.FindResource("m_GT_V")  : "";
                    break;
                case (int)VOLTAGE_OC.REFVOL6:
                    break;
                case (int)VOLTAGE_OC.REFVOL7:
                    value = (string)Application.Current.FindResource("m_PCH_V"); 
                    break;
                case (int)VOLTAGE_OC.REFVOL8:
                    value = (string)Application.Current.FindResource("m_STPLL_V"); 
                    break;
                case (int)VOLTAGE_OC.REFVOL9:
                    break;
                case (int)VOLTAGE_OC.REFVOL10:
                    break;

                case (int)VOLTAGE_OC.VOLOFFSET1:
                case (int)VOLTAGE_OC.VOLOFFSET2:
                case (int)VOLTAGE_OC.VOLOFFSET3:
                case (int)VOLTAGE_OC.VOLOFFSET4:
                case (int)VOLTAGE_OC.VOLOFFSET5:
                case (int)VOLTAGE_OC.VOLOFFSET6:
                    break;


                case (int)VOLTAGE_OC.HW_VOL_GT:
                    value = (string)Application.Current.FindResource("m_GT_V");
                    break;
                case (int)VOLTAGE_OC.HW_VOL_DRAM:
                    value = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)VOLTAGE_OC.HW_VOL_IO:
                    value = (string)Application.Current.FindResource("m_IO_V");
                    break;
                case (int)VOLTAGE_OC.HW_VOL_SA:
                    value = (string)Application.Current.FindResource("m_SA_V");
                    break;
                case (int)VOLTAGE_OC.HW_VOL_PCH:
                    value = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case (int)VOLTAGE_OC.HW_VOL_1PC:
                case (int)VOLTAGE_OC.HW_VOL_STPLL:
                    break;
                case (int)VOLTAGE_OC.FAN_CPU1:
                    value = "CPU fan 1";
                    break;
                case (int)VOLTAGE_OC.FAN_PUMP1:
                    value = "PUMP fan 1";
                    break;
                case (int)VOLTAGE_OC.FAN_SYS1:
                    value = "SYS fan 1";
                    break;
                case (int)VOLTAGE_OC.FAN_SYS2:
                    value = "SYS fan 2";
                    break;
                case (int)VOLTAGE_OC.FAN_SYS3:
                    value = "SYS fan 3";
                    break;
                case (int)VOLTAGE_OC.FAN_SYS4:
                    value = "SYS fan 4";
                    break;
                case (int)VOLTAGE_OC.FAN_RPM:

                    break;
                case (int)VOLTAGE_OC.FAN_CPU1_CTL:
                case (int)VOLTAGE_OC.FAN_PUMP1_CTL:
                    break;
                case (int)VOLTAGE_OC.FAN_SYS1_CTL:
                    break;
                case (int)VOLTAGE_OC.FAN_SYS2_CTL:
                    break;
                case (int)VOLTAGE_OC.FAN_SYS3_CTL:
                    break;
                case (int)VOLTAGE_OC.FAN_SYS4_CTL:
                    break;
                case (int)VOLTAGE_OC.BIOSSELECT:
                    break;
                case (int)VOLTAGE_OC.QFAN_STATUS:

                    break;

                case (int)SYSTEMINFOR.CPU:
                    value = (string)Application.Current.FindResource("m_CPU");
                    break;
                case (int)SYSTEMINFOR.MB:
                    value = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.GPU:

                    break;
                case (int)SYSTEMINFOR.MOHWCHIP:

                    break;
                case (int)SYSTEMINFOR.MAC:

                    break;
                case (int)SYSTEMINFOR.PCH:

                    break;
                case (int)SYSTEMINFOR.GC6:

                    break;
                case (int)SYSTEMINFOR.BIOINDEX:

                    break;
                case (int)SYSTEMINFOR.AXMP:

                    break;
                default:
                    break;
            }
            return value;
        }
        #endregion
        /// <summary>
        /// K_100 scales the HW_ sensor readings in getVol before the shared division by 100000, so
        /// the overall factor for those items is 1/1000.
        /// </summary>
        public static class Constant
        {
            public const int K_100 = 100;
        }
        /// <summary>
        /// Inside this class, the unqualified name VOLTAGE_OC means this enum, so SystemInfor,
        /// OC_HW_Item and every SystemInfor((int)VOLTAGE_OC...) check use these numbers. The switch
        /// labels in the other methods use Mainboard.VOLTAGE_OC instead. Members count up by one
        /// from 21900000 (VOL2 is 21900001), so inserting or reordering members renumbers every
        /// member after the change.
        /// </summary>
        public enum VOLTAGE_OC
        {
            VOL1 = 21900000,
            VOL2,
            VOL3,
            VOL4,
            VOL5,
            VOL6,
            REFVOL1,
            REFVOL2,
            REFVOL3,
            REFVOL4,
            REFVOL5,
            REFVOL6,
            REFVOL7,
            REFVOL8,
            REFVOL9,
            REFVOL10,
            VOLOFFSET1,
            VOLOFFSET2,
            VOLOFFSET3,
            VOLOFFSET4,
            VOLOFFSET5,
            VOLOFFSET6,
            RINGRATIOVOL,
            CPURATIOVOL,
            GPUFREQVOL,
            GPUVOLTAGE,
            BCLK0FSBVOL,
            DRAMFREQ,
            DRAMTIMING,
            DDRVREFVOL,
            HW_VOL_GT,
            HW_VOL_DRAM,
            HW_VOL_IO,
            HW_VOL_SA,
            HW_VOL_PCH,
            HW_VOL_1PC,
            HW_VOL_STPLL,
            FAN_CPU1,
            FAN_PUMP1,
            FAN_SYS1,
            FAN_SYS2,
            FAN_SYS3,
            FAN_SYS4,
            FAN_RPM,
            FAN_CPU1_CTL,
            FAN_PUMP1_CTL,
            FAN_SYS1_CTL,
            FAN_SYS2_CTL,
            FAN_SYS3_CTL,
            FAN_SYS4_CTL,
            QFAN_STATUS,
            SMARTFAN,
            GAMEBOOST,
            OCGENIE,
            BIOSSELECT
        }
    }
}
