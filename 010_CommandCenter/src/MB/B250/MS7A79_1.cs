/*
 * Reads, sets and describes the tunable voltages, ratios and fan items of one mainboard. Most
 * voltage items pair two lists filled side by side, such as vt.Vol2 and vt.Vol2ToSMBVal, so one
 * index names both a device code and its scaled value. The build methods fill these lists, getVol
 * turns a live code or BIOS value back into an index and a cached m_ field, setVol writes the
 * entry at a chosen index, and getVolDefault, IsWarningLevel and getWarningLevel turn default
 * codes and VOLTAGE_THRESHOLD limits into indexes. SystemInfor gates the voltage and offset items:
 * an empty string marks an item unsupported, and buildTable, getVol and setVol then skip its work.
 * setVol stores "on" flags in the INI file, and later getVol calls use those flags to stop reading
 * Vcore and GT from the BIOS.
 */
using CommandCenter.Class;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceProcess;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace CommandCenter.MB.B250
{
    class MS7A79_1 : Mainboard
    {
        /// <summary>
        /// Slave address and port pairs passed to ByteRead and ByteWrite. Values repeat across
        /// members: VOL2_SLV and VOL3_SLV are both 0x20, and ports 1 to 3 recur. A register is
        /// therefore picked by the slave and port passed together, not by either alone. Members are
        /// used only through int casts, so the repeated values never collide in a switch.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            // I2C Clock Generator address
            CLOCK_GEN = 0xd2,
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

            /////////////////////////////////////////////////////////
            // Reference voltage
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


            // Hardware monitor
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }

        /// <summary>
        /// Limits use the same scale as the voltage tables, where 136000 is what getVol returns as
        /// 1.36. IsWarningLevel flags an entry at or above an _Upper value, and getWarningLevel
        /// turns that value into a maximum index. FSB is the one item whose _Lower value is also
        /// compared.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            //////////////////////////
            // B250 Voltage include extend voltage item
            //
            FSB_Upper = 103,
            FSB_Lower = 97,

            /// <summary>
            /// 136000 is Vol1 index 153: one -1 entry, then (136000 - 60000) / 500 = 152 steps past
            /// the first real entry at index 1.
            /// </summary>
            Vol1_Upper = 136000, // vcore
            Vol1_Lower = 0000,

            Vol2_Upper = 121000, //sa
            Vol2_Lower = 0000,

            Vol3_Upper = 116000, //io
            Vol3_Lower = 0000,

            Vol4_Upper = 131000, //gt
            Vol4_Lower = 0000,

            Vol5_Upper = 131000, //nvss
            Vol5_Lower = 0000,

            Vol6_Upper = 141000, //dram
            Vol6_Lower = 0000,

            /// <summary>
            /// 281000 falls in the upper DDRRef range as code 31. That is index 126 + 31 = 157,
            /// because that range begins at index 126 with 250000.
            /// </summary>
            RefVol_Upper = 281000,
            RefVol_Lower = 0000,

            /// <summary>
            /// If DDRRef2 was built from a 120000 DRAM reading, 81000 is high-range code 170 at
            /// index 96 + 42 = 138. The index moves whenever a different DRAM reading rebuilds that
            /// table.
            /// </summary>
            RefVol2_Upper = 81000,
            RefVol2_Lower = 0000,

            RefVol3_Upper = 81000,
            RefVol3_Lower = 0000,

            RefVol4_Upper = 131000,
            RefVol4_Lower = 0000,

            RefVol5_Upper = 136000, //gt
            RefVol5_Lower = 0000,

            RefVol6_Upper = 131000,
            RefVol6_Lower = 0000,

            RefVol7_Upper = 121000,
            RefVol7_Lower = 0000,

            RefVol8_Upper = 131000,
            RefVol8_Lower = 0000,

            RefVol9_Upper = 116000,
            RefVol9_Lower = 0000,

            RefVol10_Upper = 350000,
            RefVol10_Lower = 0000,

            /// <summary>
            /// Each offset table holds multiples of 100 starting at 0. So 5000 is index 50, 10000
            /// is index 100 and 20000 is index 200 in any of them.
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
        }

        /// <summary>
        /// Opens the INI file whose VOL section getVol reads and setVol writes. Then it calls
        /// buildTable for each integer 0 to 31 through Parallel.For and logs each as a SYSTEMINFOR
        /// name. Those iterations can run concurrently and finish in any order.
        /// </summary>
        public MS7A79_1()
        {
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\" + "MSICTL.cfg");

            Parallel.For(0, 32, i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });
        }

        /// <summary>
        /// Returns the current voltage offset.
        /// </summary>
        /// <param name="Vol">see 'VOLTAGE_ITEM' Class</param>
        /// <returns>offset value</returns>
        public override float getVol(int Vol, ref int pos1, bool bHWAction=false)
        {
            // Most cases share one shape: when bHWAction is true and SystemInfor reports the item,
            // the live setting is read, its table position goes to pos1, and the matching table
            // value is cached in an m_ field. The cached field is then divided by 100000 at the
            // end, so 120000 comes back as 1.2. With bHWAction false, nothing is read and the
            // value cached by an earlier call is returned.
            float dVol1 = 0; //Voltage return
            byte value = 0;
            List<string> sListInfo = new List<string>();
            string msg = "";
            bool outvalue = false;

            // pos1 is reset first, so a skipped read reports index 0. A read whose value is
            // missing from its table reports the -1 that IndexOf gives.
            pos1 = 0;

            switch (Vol)
            {
                case (int)VOLTAGE_ITEM.m_Ring:
                    // Whether the ring item is available depends on CPU.LockMailBox each time
                    // SystemInfor is asked. Non-empty text in INI key VOL/Ring takes priority over
                    // the BIOS field "Ring Ratio".
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYSINFO_Ring)!="")
                    { 
                        msg = read_INI.IniReadValue("VOL", "Ring");
                        if (string.IsNullOrWhiteSpace(msg))
                        {
                            msg = Class_MSIBIOSDataService.GetBIOS(ref sListInfo, "Ring Ratio", ref outvalue);
                            // A missing BIOS field or a StringToInt failure both leave -1 as the
                            // ratio that is looked up.
                            if (outvalue == true)
                            {
                                try
                                {
                                    dVol1 = (float)Class_LogMessage.StringToInt(msg);
                                }
                                catch (Exception)
                                {
                                    dVol1 = -1;
                                }
                            }
                            else
                            {
                                dVol1 = -1;
                            }
                        }
                        else
                        {
                            // Convert.ToInt16 sits outside any try block. INI text that is not a
                            // whole number in Int16 range therefore throws out of getVol.
                            dVol1 = Convert.ToInt16(msg);
                        }

                        // Exact-match search, so pos1 is the ratio's position in RingRatio or -1.
                        pos1 = vt.RingRatio.IndexOf(dVol1);
                    }

                    // This case returns the position rather than the ratio. After the shared
                    // division, position 5 comes back as 0.00005, while pos1 carries the index
                    // itself.
                    dVol1 = (float)pos1;
                    break;

                case (int)VOLTAGE_ITEM.m_Vol1:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYSINFO_Vcore) != "")
                    {
                        // Once setVol has written VOL/CPU=on, the BIOS is skipped and
                        // getVCoreOffset supplies the value. Until then the BIOS field is tried
                        // twice: once by plain name, then through GetBIOSC with a trailing space
                        // in the name and the "Overclocking" argument.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            msg = Class_MSIBIOSDataService.GetBIOS(ref sListInfo, "CPU Core Voltage", ref outvalue);
                            if (!outvalue)
                                msg = Class_MSIBIOSDataService.GetBIOSC(ref sListInfo, "CPU Core Voltage ", "Overclocking", ref outvalue, "",
                                                      "", 1);
                            if (outvalue)
                            {
                                try
                                {
                                    int _value = Class_LogMessage.StringToInt(msg);
                                    // A positive BIOS number is multiplied by 100 into table
                                    // units, so 1200 becomes 120000. Zero, a negative result or a
                                    // parse exception falls back to getVCoreOffset.
                                    m_Vol1 = _value > 0 ? _value * 100 : getVCoreOffset();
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
                        // Snaps the value to the Vol1 entry that OrderBy ranks first by
                        // GetVoltageDiscount. First needs a non-empty Vol1, which buildVolTable1
                        // fills under the same SystemInfor check used here.
                        pos1 = vt.Vol1.IndexOf((long)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());

                        // After this, m_Vol1 holds an exact table entry such as 120000 instead of
                        // the raw BIOS or offset value.
                        if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            m_Vol1 = vt.Vol1[pos1];
                    }

                    dVol1 = m_Vol1;
                    break;

                case (int)VOLTAGE_ITEM.m_Vol2:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYSINFO_SAVol) != "")
                    {
                        // Vol2ToSMBVal holds codes 45 down to 1 and 128 to 223 but no 0. setVol
                        // writes table code 128 as 0, so a read of 0 is folded back to 128, which
                        // gives index 45 and 105000, returned as 1.05.
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                        if (value == 0)
                            value = 128;

                        pos1 = vt.Vol2ToSMBVal.IndexOf(value);

                        // If the code is not in the table, the bound check fails, pos1 stays -1
                        // and the previously cached m_Vol2 is returned. The other device-code
                        // cases below behave the same way.
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            m_Vol2 = vt.Vol2[pos1];
                    }

                    dVol1 = m_Vol2;
                    break;

                case (int)VOLTAGE_ITEM.m_Vol3:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYSINFO_IOVol) != "")
                    {
                        // This is the opposite fold to Vol2. Vol3's codes are 163 down to 129 and
                        // 0 to 105, so a read of 128 is taken as code 0: index 35, value 95000.
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (value == 128)
                            value = 0;

                        pos1 = vt.Vol3ToSMBVal.IndexOf(value);

                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }

                    dVol1 = m_Vol3;
                    break;

                case (int)VOLTAGE_ITEM.m_Vol4:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYSINFO_GTVol) != "")
                    {
                        // Vol4's codes are 168 down to 129 and 0 to 100. 128 is taken as code 0,
                        // which is index 40, value 100000.
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (value == 128)
                            value = 0;

                        pos1 = vt.Vol4ToSMBVal.IndexOf(value);

                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }

                    dVol1 = m_Vol4;
                    break;

                case (int)VOLTAGE_ITEM.m_Vol5:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYSINFO_NVSSVol) != "")
                    {
                        // Vol5's codes are 188 down to 129 and 0 to 30. 128 is taken as code 0,
                        // which is index 60, value 120000.
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (value == 128)
                            value = 0;

                        pos1 = vt.Vol5ToSMBVal.IndexOf(value);

                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }

                    dVol1 = m_Vol5;
                    break;

                case (int)VOLTAGE_ITEM.m_Vol6:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYSINFO_DRAMVol) != "")
                    {
                        // Vol6's codes are 60 down to 1 and 128 to 168. A read of 0 becomes 128,
                        // which is index 60, value 120000. setVol's stepped write and
                        // buildRefVolTable2 both start from this read.
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        if (value == 0)
                            value = 128;

                        pos1 = vt.Vol6ToSMBVal.IndexOf(value);

                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }

                    dVol1 = m_Vol6;
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol1:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYSINFO_VREF) != "")
                    {
                        // DDRRef's codes are 254 down to 129 and 0 to 127. 128 is taken as code 0,
                        // which is index 126, value 250000.
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (value == 128)
                            value = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(value);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }

                    dVol1 = m_RefVol1;
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol2:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYSINFO_VREF2) != "")
                    {
                        // DDRRef2's high range begins at code 128, so a read of 0 is folded to
                        // 128, the code setVol writes as 0.
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (value == 0)
                            value = 128;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(value);

                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }

                    dVol1 = m_RefVol2;
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol3:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYSINFO_VREF3) != "")
                    {
                        // Uses the DDRRef2ToSMBVal and DDRRef2 lists for its lookup but reads its
                        // own slave and port pair.
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (value == 0)
                            value = 128;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(value);

                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }

                    dVol1 = m_RefVol3;
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol4:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYSINFO_VREF4) != "")
                    {
                        // DDRRef4's codes are 168 down to 129 and 0 to 100. 128 is taken as code
                        // 0, which is index 40, value 100000.
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (value == 128)
                            value = 0;

                        pos1 = vt.DDRRef4ToSMBVal.IndexOf(value);

                        if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                            m_RefVol4 = vt.DDRRef4[pos1];
                    }
                    dVol1 = m_RefVol4;
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol5:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYSINFO_VREF5) != "")
                    {

                        // Works like the Vcore case. VOL/GPU=on, written by setVol, selects
                        // getGTOffset; otherwise the BIOS field "CPU GT Voltage" is tried, and a
                        // positive result is multiplied by 100.
                        if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                        {
                            msg = Class_MSIBIOSDataService.GetBIOS(ref sListInfo, "CPU GT Voltage", ref outvalue);
                            if (!outvalue)
                                msg = Class_MSIBIOSDataService.GetBIOSC(ref sListInfo, "CPU GT Voltage ", "Overclocking", ref outvalue, "false",
                                                      "", 1);
                            if (outvalue)
                            {
                                try
                                {
                                    int _value = Class_LogMessage.StringToInt(msg);
                                    m_RefVol5 = _value > 0 ? _value * 100 : getGTOffset();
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

                        // Snaps to the DDRRef5 entry ranked first by GetVoltageDiscount. DDRRef5
                        // has the same -1 plus 60000-to-215500 layout as Vol1.
                        pos1 = vt.DDRRef5.IndexOf((long)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                        if (pos1 >= 0 && pos1 < vt.DDRRef5.Count)
                            m_RefVol5 = vt.DDRRef5[pos1];
                    }
                    dVol1 = m_RefVol5;
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol6:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYSINFO_VREF6) != "")
                    {
                        // DDRRef6 has the DDRRef4 layout, so a read of 128 becomes code 0, which
                        // is index 40, value 100000.
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (value == 128)
                            value = 0;

                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(value);

                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }

                    dVol1 = m_RefVol6;
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol7:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYSINFO_VREF7) != "")
                    {
                        // DDRRef7's codes are 40 down to 1 and 128 to 228. A read of 0 becomes
                        // 128, which is index 40, value 100000.
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (value == 0)
                            value = 128;

                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(value);

                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }

                    dVol1 = m_RefVol7;
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol8:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYSINFO_VREF8) != "")
                    {
                        // DDRRef8 has the DDRRef4 layout, so 128 becomes code 0 at index 40.
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT));
                        if (value == 128)
                            value = 0;

                        pos1 = vt.DDRRef8ToSMBVal.IndexOf(value);

                        if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                            m_RefVol8 = vt.DDRRef8[pos1];
                    }

                    dVol1 = m_RefVol8;
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol9:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYSINFO_VREF9) != "")
                    {
                        // DDRRef9 has Vol3's layout, so 128 becomes code 0 at index 35, value
                        // 95000.
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT));
                        if (value == 128)
                            value = 0;

                        pos1 = vt.DDRRef9ToSMBVal.IndexOf(value);

                        if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                            m_RefVol9 = vt.DDRRef9[pos1];
                    }

                    dVol1 = m_RefVol9;
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol10:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYSINFO_VREF10) != "")
                    {
                        // DDRRef10's codes are 138 down to 129 and 0 to 80. 128 becomes code 0,
                        // which is index 10, value 330000.
                        value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT));
                        if (value == 128)
                            value = 0;

                        pos1 = vt.DDRRef10ToSMBVal.IndexOf(value);

                        if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                            m_RefVol10 = vt.DDRRef10[pos1];
                    }

                    dVol1 = m_RefVol10;
                    break;

                case (int)VOLTAGE_ITEM.m_VolOffset1:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYSINFO_VolOffset1) != "")
                    {
                        // The getVolOffset argument does not follow the item number: items 1 to 6
                        // pass 0, 2, 1, 3, 4, 5. setVol passes the same numbers, so reading and
                        // writing one item address the same argument.
                        m_VolOffset1 = getVolOffset(0);

                        // Exact match against 0, 100, ..., 99000, so 2500 gives index 25. A value
                        // that is off that grid or above 99000 gives -1.
                        pos1 = vt.VolOffset1.IndexOf((long)m_VolOffset1);
                    }

                    dVol1 = m_VolOffset1;
                    break;

                case (int)VOLTAGE_ITEM.m_VolOffset2:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYSINFO_VolOffset2) != "")
                    {
                        m_VolOffset2 = getVolOffset(2);

                        pos1 = vt.VolOffset2.IndexOf((long)m_VolOffset2);
                    }

                    dVol1 = m_VolOffset2;
                    break;

                case (int)VOLTAGE_ITEM.m_VolOffset3:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYSINFO_VolOffset3) != "")
                    {
                        m_VolOffset3 = getVolOffset(1);

                        pos1 = vt.VolOffset3.IndexOf((long)m_VolOffset3);
                    }

                    dVol1 = m_VolOffset3;
                    break;

                case (int)VOLTAGE_ITEM.m_VolOffset4:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYSINFO_VolOffset4) != "")
                    {
                        m_VolOffset4 = getVolOffset(3);

                        pos1 = vt.VolOffset4.IndexOf((long)m_VolOffset4);
                    }

                    dVol1 = m_VolOffset4;
                    break;

                case (int)VOLTAGE_ITEM.m_VolOffset5:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYSINFO_VolOffset5) != "")
                    {
                        m_VolOffset5 = getVolOffset(4);

                        pos1 = vt.VolOffset5.IndexOf((long)m_VolOffset5);
                    }

                    dVol1 = m_VolOffset5;
                    break;

                case (int)VOLTAGE_ITEM.m_VolOffset6:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYSINFO_VolOffset6) != "")
                    {
                        m_VolOffset6 = getVolOffset(5);

                        pos1 = vt.VolOffset6.IndexOf((long)m_VolOffset6);
                    }

                    dVol1 = m_VolOffset6;
                    break;

                case (int)VOLTAGE_ITEM.m_HWMonitor_Vol1:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYSINFO_GTVol1) != "")
                    {
                        // These monitor cases leave pos1 at 0. Their reading is multiplied by 100
                        // before the shared division by 100000, which in effect divides it by
                        // 1000, so 1200 comes back as 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }

                    dVol1 = m_HWVol1 * 100;
                    break;

                case (int)VOLTAGE_ITEM.m_HWMonitor_Vol2:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYSINFO_DRAMVol2) != "")
                    {
                        // Up to seven reads are taken, stopping at the first positive one. If all
                        // seven are zero or negative, the last is kept. Doubling happens before
                        // the test but never changes the sign, so it does not change which read is
                        // accepted.
                        for (int j = 0; j < 7; j++)
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141);
                            m_HWVol2 = m_HWVol2 * 2;

                            if (m_HWVol2 > 0)
                            {
                                break;
                            }
                        }
                    }

                    dVol1 = m_HWVol2 * 100;
                    break;

                case (int)VOLTAGE_ITEM.m_HWMonitor_Vol3:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYSINFO_CPUIOVol3) != "")
                    {
                        // Same retry rule as above without the doubling. These loops read one
                        // fixed sensor number each through hw_GetnVolt.
                        for (int j = 0; j < 7; j++)
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);

                            if (m_HWVol3 > 0)
                            {
                                break;
                            }
                        }
                    }

                    dVol1 = m_HWVol3 * 100;
                    break;

                case (int)VOLTAGE_ITEM.m_HWMonitor_Vol4:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYSINFO_SAVol4) != "")
                    {
                        for (int j = 0; j < 7; j++)
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);

                            if (m_HWVol4 > 0)
                            {
                                break;
                            }
                        }
                    }

                    dVol1 = m_HWVol4 * 100;
                    break;

                case (int)VOLTAGE_ITEM.m_HWMonitor_Vol5:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYSINFO_PCHVol5) != "")
                    {
                        for (int j = 0; j < 7; j++)
                        { 
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);

                            if (m_HWVol5 > 0)
                            {
                                break;
                            }
                        }
                    }

                    dVol1 = m_HWVol5 * 100;
                    break;

                case (int)VOLTAGE_ITEM.m_HWMonitor_Vol6:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYSINFO_NVWSOVol6) != "")
                    {
                        for (int j = 0; j < 7; j++)
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);

                            if (m_HWVol6 > 0)
                            {
                                break;
                            }
                        }
                    }
                    dVol1 = m_HWVol6 * 100;
                    break;

                case (int)VOLTAGE_ITEM.m_HWMonitor_Vol7:
                    if (bHWAction == true && SystemInfor((int)SYSTEMINFOR.SYSINFO_SQCANAVol7) != "")
                    {
                        for (int j = 0; j < 7; j++)
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);

                            if (m_HWVol7 > 0)
                            {
                                break;
                            }
                        }
                    }

                    dVol1 = m_HWVol7 * 100;
                    break;
            }
            // Every case meets here: table values and cached fields are stored at 100000 times the
            // value returned.
            dVol1 = dVol1 / 100000;
            return dVol1;
        }



        /// <summary>
        /// Returns the default voltage offset.
        /// </summary>
        /// <param name="Vol">see 'VOLTAGE_ITEM' Class</param>
        /// <returns>default value</returns>
        public override double getVolDefault(int Vol)
        {
            // Returns a table index, not a value. It is -1 for items with no case and, through
            // IndexOf, when the default code is absent because its table was never filled. The
            // indexes below are traced with tables as the build methods fill them.
            double value = -1;
            switch (Vol)
            {
                case (int)VOLTAGE_ITEM.m_Ring:
                    value = 0;
                    break;

                case (int)VOLTAGE_ITEM.m_Ratio:
                    int maxCPURatio = 0, temp = 0;
                    // The default CPU ratio is the maximum non-turbo ratio from
                    // getCPUMaxMinNonTurboRatio, found in Multiplier by exact match.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref maxCPURatio, ref temp);
                    value = vt.Multiplier.IndexOf(maxCPURatio);
                    break;

                case (int)VOLTAGE_ITEM.m_GPURatio:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_IGPU) != "")
                    {
                        int _ratio = 0;
                        // The ratio read through readMemory at the fixed address is looked up in
                        // GPURatio. When SYSINFO_IGPU is empty, value stays -1.
                        _ratio = Class_PELRAVELCommService.readMemory(0xFED15998);
                        value = Convert.ToDouble(vt.GPURatio.IndexOf(_ratio));
                    }
                    break;

                case (int)VOLTAGE_ITEM.m_Vol1://Vcore
                    // buildVolTable1 puts -1 at entry 0, so the default resolves to index 0. The
                    // 120000 entry, at index 121, is searched only when entry 0 is not negative.
                    long _val = 120000;
                    if (vt.Vol1[0] < 0)
                        _val = -1;
                    value = vt.Vol1.IndexOf(_val);
                    break;

                case (int)VOLTAGE_ITEM.m_Vol2://SA
                    // Code 128 opens Vol2's upper range at index 45, value 105000.
                    value = vt.Vol2ToSMBVal.IndexOf(128);
                    break;

                case (int)VOLTAGE_ITEM.m_Vol3://IO
                    // Code 0 in Vol3 is index 35, value 95000.
                    value = vt.Vol3ToSMBVal.IndexOf(0);
                    break;

                case (int)VOLTAGE_ITEM.m_Vol4://GT
                    // Code 0 in Vol4 is index 40, value 100000.
                    value = vt.Vol4ToSMBVal.IndexOf(0);
                    break;

                case (int)VOLTAGE_ITEM.m_Vol5://NVSS
                    // Code 0 in Vol5 is index 60, value 120000.
                    value = vt.Vol5ToSMBVal.IndexOf(0);
                    break;

                case (int)VOLTAGE_ITEM.m_Vol6://DRAM
                    // Code 128 in Vol6 is index 60, value 120000.
                    value = vt.Vol6ToSMBVal.IndexOf(128);
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol1:
                    // Code 0 in DDRRef is index 126, value 250000.
                    value = vt.DDRRefToSMBVal.IndexOf(0);
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol2:
                case (int)VOLTAGE_ITEM.m_RefVol3:
                    // Code 128 follows DDRRef2's low range, whose length depends on the DRAM
                    // reading used to build it. With 120000 it is index 96, value 60000, half that
                    // reading.
                    value = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol4:
                    value = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol5:
                    // Same rule as Vol1: index 0 when entry 0 is -1, otherwise 100000, which is
                    // index 81.
                    long _val2 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        _val2 = -1;
                    value = vt.DDRRef5.IndexOf(_val2);
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol6:
                    // Code 0 in DDRRef6 is index 40, value 100000.
                    value = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol7:
                    // Code 128 in DDRRef7 is index 40, value 100000.
                    value = vt.DDRRef7ToSMBVal.IndexOf(128);
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol8:
                    // Code 0 in DDRRef8 is index 40, value 100000.
                    value = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol9:
                    // Code 0 in DDRRef9 is index 35, value 95000.
                    value = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol10:
                    // Code 0 in DDRRef10 is index 10, value 330000.
                    value = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;

                case (int)VOLTAGE_ITEM.m_VolOffset1:
                case (int)VOLTAGE_ITEM.m_VolOffset2:
                case (int)VOLTAGE_ITEM.m_VolOffset3:
                case (int)VOLTAGE_ITEM.m_VolOffset4:
                case (int)VOLTAGE_ITEM.m_VolOffset5:
                case (int)VOLTAGE_ITEM.m_VolOffset6:
                    // All six offsets look up code 0 in VolOffset2ToSMBVal. The six offset tables
                    // are filled identically, so once that table exists the answer is index 0,
                    // value 0.
                    value = vt.VolOffset2.IndexOf(0);
                    break;
            }

            return value;
        }


        /// <summary>
        /// Returns whether the index has a warning.
        /// </summary>
        /// <param name="pos">index</param>
        /// <param name="Vtype">see 'VOLTAGE_ITEM' Class</param>
        /// <returns>return true has warning, otherwise returns false.</returns>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            // Compares the table value at pos with a VOLTAGE_THRESHOLD limit, so pos must be a
            // valid index into that item's table. Items with no case, such as RefVol9, RefVol10
            // and the HW monitor readings, return false.
            bool bResult = false;

            switch(Vtype)
            {
                case (int)VOLTAGE_ITEM.m_FSB:
                    // FSB warns outside the closed range 97 to 103. Every other item warns only at
                    // or above its upper limit, because all lower limits here are 0.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        bResult = true;
                    break;

                case (int)VOLTAGE_ITEM.m_Vol1:
                    // Vol1 warns from index 153 (136000) upward. The -1 entry at index 0 never
                    // warns.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bResult = true;
                    break;

                case (int)VOLTAGE_ITEM.m_Vol2:
                    // 121000 is code 144 at index 61, so Vol2 warns from there up.
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bResult = true;
                    break;

                case (int)VOLTAGE_ITEM.m_Vol3:
                    // 116000 is code 21 at index 56.
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bResult = true;
                    break;

                case (int)VOLTAGE_ITEM.m_Vol4:
                    // 131000 is code 31 at index 71.
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bResult = true;
                    break;

                case (int)VOLTAGE_ITEM.m_Vol5:
                    // 131000 is code 11 at index 71.
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bResult = true;
                    break;

                case (int)VOLTAGE_ITEM.m_Vol6:
                    // 141000 is code 149 at index 81.
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bResult = true;
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol1:
                    // 281000 is code 31 at index 157.
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bResult = true;
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol2:
                case (int)VOLTAGE_ITEM.m_RefVol3:
                    // RefVol2 and RefVol3 share the DDRRef2 list and the 81000 limit.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bResult = true;
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol4:
                    // 131000 is code 31 at index 71.
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bResult = true;
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol5:
                    // DDRRef5 follows Vol1's layout, so 136000 is index 153.
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bResult = true;
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol6:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bResult = true;
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol7:
                    // 121000 is code 149 at index 61.
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bResult = true;
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol8:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bResult = true;
                    break;

                case (int)VOLTAGE_ITEM.m_VolOffset1:
                case (int)VOLTAGE_ITEM.m_VolOffset2:
                    // Offsets 1 and 2 are checked in VolOffset2 against 5000 (index 50), offset 3
                    // in VolOffset3 against 10000 (index 100), and offsets 4 to 6 in VolOffset4
                    // against 20000 (index 200). The offset tables share one layout, so these
                    // indexes hold for each item.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        bResult = true;
                    break;

                case (int)VOLTAGE_ITEM.m_VolOffset3:
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bResult = true;
                    break;

                case (int)VOLTAGE_ITEM.m_VolOffset4:
                case (int)VOLTAGE_ITEM.m_VolOffset5:
                case (int)VOLTAGE_ITEM.m_VolOffset6:
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset5_Upper)
                        bResult = true;
                    break;
            }


            return bResult;
		}


        /// <summary>
        /// Sets index bounds for an item. For the voltage items minIndex is 0 and maxIndex is the
        /// index of the table entry that GetVoltageDiscount ranks first against the item's upper
        /// limit. Items with no case leave both ref values as the caller passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string voltage;
            int upperVoltage;

            switch (Vtype)
            {
                case (int)VOLTAGE_ITEM.m_FSB:
                    // minIndex and maxIndex are the positions of 97 and 103 in the FSB list. A
                    // missing bound falls back to the first or the last index.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : (vt.FSB.Count - 1);

                    break;

                case (int)VOLTAGE_ITEM.m_Vol1:

                    voltage = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    upperVoltage = (int)Convert.ToDouble(voltage);

                    if (vt.Vol1.IndexOf(upperVoltage) > -1) maxIndex = vt.Vol1.IndexOf(upperVoltage); else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)VOLTAGE_ITEM.m_Vol2:

				voltage = vt.Vol2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First().ToString();
                    upperVoltage = (int)Convert.ToDouble(voltage);

                    if (vt.Vol2.IndexOf(upperVoltage) > -1) maxIndex = vt.Vol2.IndexOf(upperVoltage); else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)VOLTAGE_ITEM.m_Vol3:

				voltage = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First().ToString();
                    upperVoltage = (int)Convert.ToDouble(voltage);

                    if (vt.Vol3.IndexOf(upperVoltage) > -1) maxIndex = vt.Vol3.IndexOf(upperVoltage); else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)VOLTAGE_ITEM.m_Vol4:

				voltage = vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First().ToString();
                    upperVoltage = (int)Convert.ToDouble(voltage);

                    if (vt.Vol4.IndexOf(upperVoltage) > -1) maxIndex = vt.Vol4.IndexOf(upperVoltage); else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)VOLTAGE_ITEM.m_Vol5:

				voltage = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First().ToString();
                    upperVoltage = (int)Convert.ToDouble(voltage);

                    if (vt.Vol5.IndexOf(upperVoltage) > -1) maxIndex = vt.Vol5.IndexOf(upperVoltage); else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)VOLTAGE_ITEM.m_Vol6:

				// If the exact entry 141000 ranks first, maxIndex is 81.
				voltage = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First().ToString();
                    upperVoltage = (int)Convert.ToDouble(voltage);

                    if (vt.Vol6.IndexOf(upperVoltage) > -1) maxIndex = vt.Vol6.IndexOf(upperVoltage); else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol1:

				// If the exact entry 281000 ranks first, maxIndex is 157.
				voltage = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First().ToString();
                    upperVoltage = (int)Convert.ToDouble(voltage);

                    if (vt.DDRRef.IndexOf(upperVoltage) > -1) maxIndex = vt.DDRRef.IndexOf(upperVoltage); else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol2:
                case (int)VOLTAGE_ITEM.m_RefVol3:


				// RefVol2 and RefVol3 share this bound, and it moves with the DRAM reading that
				// built DDRRef2.
				voltage = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First().ToString();
                    upperVoltage = (int)Convert.ToDouble(voltage);

                    if (vt.DDRRef2.IndexOf(upperVoltage) > -1) maxIndex = vt.DDRRef2.IndexOf(upperVoltage); else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol4:

				voltage = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First().ToString();
                    upperVoltage = (int)Convert.ToDouble(voltage);

                    if (vt.DDRRef4.IndexOf(upperVoltage) > -1) maxIndex = vt.DDRRef4.IndexOf(upperVoltage); else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol5:

				// If the exact entry 136000 ranks first, maxIndex is 153, the same as for Vol1.
				voltage = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First().ToString();
                    upperVoltage = (int)Convert.ToDouble(voltage);

                    if (vt.DDRRef5.IndexOf(upperVoltage) > -1) maxIndex = vt.DDRRef5.IndexOf(upperVoltage); else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol6:

				voltage = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First().ToString();
                    upperVoltage = (int)Convert.ToDouble(voltage);

                    if (vt.DDRRef6.IndexOf(upperVoltage) > -1) maxIndex = vt.DDRRef6.IndexOf(upperVoltage); else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol7:

				voltage = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First().ToString();
                    upperVoltage = (int)Convert.ToDouble(voltage);

                    if (vt.DDRRef7.IndexOf(upperVoltage) > -1) maxIndex = vt.DDRRef7.IndexOf(upperVoltage); else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol8:

				voltage = vt.DDRRef8.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First().ToString();
                    upperVoltage = (int)Convert.ToDouble(voltage);

                    if (vt.DDRRef8.IndexOf(upperVoltage) > -1) maxIndex = vt.DDRRef8.IndexOf(upperVoltage); else maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)VOLTAGE_ITEM.m_VolOffset1:
                case (int)VOLTAGE_ITEM.m_VolOffset2:


				// Offset items fall back to the last index instead of 0 when the entry is not
				// found. If 5000 itself ranks first, maxIndex is 50.
				voltage = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First().ToString();
                    upperVoltage = (int)Convert.ToDouble(voltage);

                    if (vt.VolOffset1.IndexOf(upperVoltage) > -1) maxIndex = vt.VolOffset1.IndexOf(upperVoltage); else maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;

                case (int)VOLTAGE_ITEM.m_VolOffset3:
				voltage = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First().ToString();
                    upperVoltage = (int)Convert.ToDouble(voltage);

                    if (vt.VolOffset3.IndexOf(upperVoltage) > -1) maxIndex = vt.VolOffset3.IndexOf(upperVoltage); else maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;

                case (int)VOLTAGE_ITEM.m_VolOffset4:
                case (int)VOLTAGE_ITEM.m_VolOffset5:
                case (int)VOLTAGE_ITEM.m_VolOffset6:

				// Offsets 4 to 6 share VolOffset4 and the 20000 limit; if that entry ranks first,
				// maxIndex is 200.
				voltage = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset5_Upper, p)).First().ToString();
                    upperVoltage = (int)Convert.ToDouble(voltage);

                    if (vt.VolOffset4.IndexOf(upperVoltage) > -1) maxIndex = vt.VolOffset4.IndexOf(upperVoltage); else maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Build voltage table 'Vol1'
        /// </summary>
        private void buildVolTable1()
        {
            // Vol1 begins with a -1 entry, then climbs by 500 from 60000 to 215500: 312 values and
            // 313 entries in all, with 120000 at index 121. The loop ends on an exact match with
            // 215500, which 60000 + 500 * i reaches at i = 311.
            long m_Vol1 = (long)(60000);
            long m_Vol1N = (long)(215500);

            long temp = 0/ 1000;
            int i = 0;

            // -1 holds index 0 ahead of the voltage steps, and getVolDefault tests Vol1[0] for it.
            vt.Vol1.Add(-1);

            do
            {
                temp = m_Vol1 + (500 * i);
                vt.Vol1.Add(temp);
                i++;
            }
            while (temp != m_Vol1N);

        }


        /// <summary>
        /// Build voltage table 'Vol2'
        /// </summary>
        private void buildVolTable2()
        {
            // Vol2ToSMBVal and Vol2 are filled in lockstep, so one index gives a code and its
            // value. Codes 45 down to 1 give 60000 to 104000, since (i - 45) * 44000 / -44 is (45
            // - i) * 1000. Codes 128 to 223 then give 105000 to 200000, 141 entries in all, with
            // values rising by index while the low-range codes fall.
            for (int i = 45; i >= 1; i--)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(60000 + (long)Math.Abs((i - 45) * (44000) / (-44))); //44 steps
            }

            for (int i = 128; i <= 223; i++)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(105000 + (long)Math.Abs((i - 128) * (95000) / (95))); //95 steps
            }
        }


        /// <summary>
        /// Build voltage table 'Vol3'
        /// </summary>
        private void buildVolTable3()
        {
            // Codes 163 down to 129 map to 60000 to 94000, and codes 0 to 105 map to 95000 to
            // 200000, 1000 per step. That is 141 entries, with code 0 at index 35.
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(60000 + (long)Math.Abs((i - 163) * (34000) / (-34))); //34 steps
            }

            for (int i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(95000 + (long)Math.Abs((i) * (105000) / (105))); //105 steps
            }
        }


        /// <summary>
        /// Build voltage table 'Vol4'
        /// </summary>
        private void buildVolTable4()
        {
            // Codes 168 down to 129 map to 60000 to 99000, and codes 0 to 100 map to 100000 to
            // 200000. That is 141 entries, with code 0 at index 40.
            for (int i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + (long)Math.Abs((i - 168) * (39000) / (-39))); //39 steps
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + (long)Math.Abs((i) * (100000) / (100))); //100 steps
            }
        }


        /// <summary>
        /// Build voltage table 'Vol5'
        /// </summary>
        private void buildVolTable5()
        {
            // Codes 188 down to 129 map to 60000 to 119000, and codes 0 to 30 map to 120000 to
            // 150000. That is 91 entries, with code 0 at index 60.
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + (long)Math.Abs((i - 188) * (59000) / (-59))); //59 steps
            }

            for (int i = 0; i <= 30; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + (long)Math.Abs((i) * (30000) / (30))); //30 steps
            }
        }


        /// <summary>
        /// Build voltage table 'Vol6'
        /// </summary>
        private void buildVolTable6()
        {
            // Codes 60 down to 1 map to 60000 to 119000, and codes 128 to 168 map to 120000 to
            // 160000. That is 101 entries, with code 128 at index 60.
            for (int i = 60; i >= 1; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + (long)Math.Abs((i - 60) * (59000) / (-59))); //59 steps
            }

            for (int i = 128; i <= 168; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + (long)Math.Abs((i - 128) * (40000) / (40))); //40 steps
            }
        }


        /// <summary>
        /// Index, code and value / 100 are the same number: 991 entries from 0 to 99000. The other
        /// five offset builders produce the same layout in their own lists.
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
        /// Build voltage table 'VolOffset2'
        /// </summary>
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
        /// Invoke method in platform to build table 'Vol"
        /// </summary>
        /// <param name="Vol">see 'VOLTAGE_ITEM' Class</param>
        private void buildTable(int Vol)
        {
            // Fills the table for one VOLTAGE_ITEM value; any other number matches no case and
            // does nothing. The three ratio tables are filled by CPU methods only while empty, and
            // BuildFSBTable receives the FSB list on every call. The voltage builders run only
            // when SystemInfor reports their item. Builders other than buildRefVolTable2 append
            // without clearing, so each should run once per table.
            switch (Vol)
            {
                case (int)VOLTAGE_ITEM.m_GPURatio:
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;

                case (int)VOLTAGE_ITEM.m_Ring:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;

                case (int)VOLTAGE_ITEM.m_Ratio:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;

                case (int)VOLTAGE_ITEM.m_FSB:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case (int)VOLTAGE_ITEM.m_Vol1:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Vcore) != "")
                        buildVolTable1();
                    break;

                case (int)VOLTAGE_ITEM.m_Vol2:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_SAVol) != "")
                        buildVolTable2();
                    break;

                case (int)VOLTAGE_ITEM.m_Vol3:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_IOVol) != "")
                        buildVolTable3();
                    break;

                case (int)VOLTAGE_ITEM.m_Vol4:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_GTVol) != "")
                        buildVolTable4();
                    break;

                case (int)VOLTAGE_ITEM.m_Vol5:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_NVSSVol) != "")
                        buildVolTable5();
                    break;

                case (int)VOLTAGE_ITEM.m_Vol6:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_DRAMVol) != "")
                        buildVolTable6();
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol1:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VREF) != "")
                        buildRefVolTable();
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol2:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VREF2) != "")
                        buildRefVolTable2();
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol3:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VREF3) != "")
                        buildRefVolTable3();
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol4:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VREF4) != "")
                        buildRefVolTable4();
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol5:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VREF5) != "")
                        buildRefVolTable5();
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol6:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VREF6) != "")
                        buildRefVolTable6();
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol7:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VREF7) != "")
                        buildRefVolTable7();
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol8:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VREF8) != "")
                        buildRefVolTable8();
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol9:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VREF9) != "")
                        buildRefVolTable9();
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol10:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VREF10) != "")
                        buildRefVolTable10();
                    break;

                case (int)VOLTAGE_ITEM.m_VolOffset1:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VolOffset1) != "")
                        buildVolOffsetTable1();
                    break;

                case (int)VOLTAGE_ITEM.m_VolOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VolOffset2) != "")
                        buildVolOffsetTable2();
                    break;

                case (int)VOLTAGE_ITEM.m_VolOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VolOffset3) != "")
                        buildVolOffsetTable3();
                    break;

                case (int)VOLTAGE_ITEM.m_VolOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VolOffset4) != "")
                        buildVolOffsetTable4();
                    break;

                case (int)VOLTAGE_ITEM.m_VolOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VolOffset5) != "")
                        buildVolOffsetTable5();
                    break;

                case (int)VOLTAGE_ITEM.m_VolOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VolOffset6) != "")
                        buildVolOffsetTable6();
                    break;
                case (int)VOLTAGE_ITEM.m_fanspeed1:
                    string rpm;
                    // Adds "100 rpm" through "5000 rpm" in steps of 100 to csFanThreshold, 50
                    // entries.
                    for (int i = 1; i <= 50; i++)
                    {
                        rpm = i * 100 + " rpm";
                        csFanThreshold.Add(rpm);
                    }
                    break;

                // Both items add the same four strings, 100 down to 25, to csFanCtl. Each call
                // appends, so building both items lists each value twice.
                case (int)VOLTAGE_ITEM.m_IOTemp1:
                case (int)VOLTAGE_ITEM.m_cpu_fanspeed: // CPU Smart_Fan
                {
                    // fan speed table
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                }
                    break;

                // These items have no table of their own here.
                case (int)VOLTAGE_ITEM.m_BeepSpeaker:
                    break;

                case (int)VOLTAGE_ITEM.m_BeepTalk:
                    break;

                case (int)VOLTAGE_ITEM.m_PowerMeter1:
                    break;

                case (int)VOLTAGE_ITEM.m_PowerMeter2:
                    break;

                case (int)VOLTAGE_ITEM.m_PowerMeter3:
                    break;

                case (int)VOLTAGE_ITEM.m_PowerMeter4:
                    break;

                case (int)VOLTAGE_ITEM.m_PowerMeter5:
                    break;
            }

        }

        /// <summary>
        /// Build voltage table 'RefVol'
        /// </summary>
        private void buildRefVolTable()
        {
            // Codes 254 down to 129 map to 124000 to 249000, and codes 0 to 127 map to 250000 to
            // 377000. That is 254 entries, with code 0 at index 126; code 128 does not appear.
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + (long)Math.Abs((i - 254) * (125000) / (-125))); //125 steps
            }

            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + (long)Math.Abs((i) * (127000) / (127))); //128 steps
            }
        }


        /// <summary>
        /// Build voltage table 'RefVol2'
        /// </summary>
        private void buildRefVolTable2()
        {
            //read from prev
            int index = 0;
            // Builds DDRRef2 around half the current DRAM value. getVol on m_Vol6 with bHWAction
            // true reads the device, refreshes m_Vol6 and returns the index. An index of -1, for
            // example while Vol6 is still empty, uses 60000 as the midpoint instead.
            getVol((int)VOLTAGE_ITEM.m_Vol6, ref index, true);
            long _val = index >= 0 ? (long)(vt.Vol6[index] / (long)2) : (long)60000;

            // Entries lie 500 apart. The low range ends one step below the midpoint, and the high
            // range starts at it.
            long steps = 500;
            long num_steps = 1;

            long m_RefVol5 = _val - steps;
            long m_RefVol3 = _val;

            long codes_offset = 128;

            // Both lists are cleared first, so rebuilding after a DRAM change replaces the table
            // instead of growing it.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            //add low
            var total_denominator = ((m_RefVol5 - 12000) / steps) + 1;

            // Worked with a 120000 DRAM reading: midpoint 60000, low end 59500, total_denominator
            // = (59500 - 12000) / 500 + 1 = 96. i then runs 96 down to 1, giving codes 96..1 and
            // values 12000 + (96 - i) * 500, from 12000 to 59500. Codes above 127 are capped at
            // 127.
            for (int i = (int)total_denominator; i >= num_steps; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add((int)12000 + (long)Math.Abs((i - total_denominator) * (m_RefVol5 - 12000) / (num_steps - total_denominator)));
            }


            //add high
            var total_high = ((123500 - m_RefVol3) / steps) + codes_offset;

            // With the same reading, total_high = (123500 - 60000) / 500 + 128 = 255. i runs 128
            // to 255 with values 60000 + (i - 128) * 500, up to 123500. Codes are capped at 254,
            // so i = 254 and i = 255 both store 254, and IndexOf on 254 finds the earlier entry.
            for (int i = (int)codes_offset; i <= total_high; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add((int)m_RefVol3 + (long)Math.Abs((i - codes_offset) * (123500 - m_RefVol3) / (total_high - codes_offset)));
            }


        }


        /// <summary>
        /// Build voltage table 'RefVol3'
        /// </summary>
        private void buildRefVolTable3()
        {
            // Fills DDRRef3 with a fixed table of the same shape. Codes 96 down to 1 give 12000 to
            // 59500 and codes 128 to 255 give 60000 to 123500, both in 500 steps. This matches
            // buildRefVolTable2's result for a 120000 DRAM reading, except that code 255 is kept.
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + (long)Math.Abs((i - 96) * (47500) / (-95))); //95 steps
            }

            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + (long)Math.Abs((i - 128) * (63500) / (127))); //127 steps
            }
        }


        /// <summary>
        /// Build voltage table 'RefVol4'
        /// </summary>
        private void buildRefVolTable4()
        {
            // Same layout as Vol4: codes 168 down to 129 map to 60000 to 99000, and codes 0 to 100
            // map to 100000 to 200000.
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + (long)Math.Abs((i - 168) * (39000) / (-39))); //39 steps
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + (long)Math.Abs((i) * (100000) / (100))); //100 steps
            }
        }


        /// <summary>
        /// Build voltage table 'RefVol5'
        /// </summary>
        private void buildRefVolTable5()
        {
            // Same layout as Vol1: -1 at index 0, then 60000 to 215500 by 500, with 100000 at
            // index 81.
            long m_RefVol1 = (long)(60000);
            long m_RefVol1N = (long)(215500);

            long temp = 0 / 1000;
            int i = 0;

            vt.DDRRef5.Add(-1);

            do
            {
                temp = m_RefVol1 + (500 * i);
                vt.DDRRef5.Add(temp);
                i++;
            }
            while (temp != m_RefVol1N);
        }


        /// <summary>
        /// Build voltage table 'RefVol6'
        /// </summary>
        private void buildRefVolTable6()
        {
            // Same layout as DDRRef4, 141 entries with code 0 at index 40.
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + (long)Math.Abs((i - 168) * (39000) / (-39))); //39 steps
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + (long)Math.Abs((i) * (100000) / (100))); //100 steps
            }
        }


        /// <summary>
        /// Build voltage table 'RefVol7'
        /// </summary>
        private void buildRefVolTable7()
        {
            // Codes 40 down to 1 map to 60000 to 99000, and codes 128 to 228 map to 100000 to
            // 200000. That is 141 entries, with code 128 at index 40.
            for (int i = 40; i >= 1; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(60000 + (long)Math.Abs((i - 40) * (39000) / (-39))); //39 steps
            }

            for (int i = 128; i <= 228; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(100000 + (long)Math.Abs((i - 128) * (100000) / (100))); //100 steps
            }

        }


        /// <summary>
        /// Build voltage table 'RefVol8'
        /// </summary>
        private void buildRefVolTable8()
        {
            // Same layout as DDRRef4, 141 entries with code 0 at index 40.
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + (long)Math.Abs((i - 168) * (39000) / (-39))); //39 steps
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + (long)Math.Abs((i) * (100000) / (100))); //100 steps
            }
        }


        /// <summary>
        /// Build voltage table 'RefVol9'
        /// </summary>
        private void buildRefVolTable9()
        {
            // Same layout as Vol3, 141 entries with code 0 at index 35.
            for (int i = 163; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + (long)Math.Abs((i - 163) * (34000) / (-34))); //34 steps
            }

            for (int i = 0; i <= 105; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(95000 + (long)Math.Abs((i) * (105000) / (105))); //105 steps
            }
        }


        /// <summary>
        /// Build voltage table 'RefVol10'
        /// </summary>
        private void buildRefVolTable10()
        {
            // Codes 138 down to 129 map to 320000 to 329000, and codes 0 to 80 map to 330000 to
            // 410000. That is 91 entries, with code 0 at index 10.
            for (int i = 138; i >= 129; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(320000 + (long)Math.Abs((i - 138) * (9000) / (-9))); //9 steps
            }

            for (int i = 0; i <= 80; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(330000 + (long)Math.Abs((i) * (80000) / (80))); //80 steps
            }
        }



        /// <summary>
        /// Sets the voltage offset of the index.
        /// </summary>
        /// <param name="Vol">see 'VOLTAGE_ITEM' Class</param>
        /// <param name="pos">index</param>
        public override void setVol(int Vol, int pos)
        {
            // Applies the table entry at pos for one item. pos is used directly as an index, so it
            // must come from that item's own table, as getVol and getVolDefault return.
            // Device-code items go through ByteWrite with table code 128 written as 0; the Vcore
            // and GT items pass the scaled value to setVol1, setRingVol or setGTVol and mark the
            // INI.
            switch (Vol)
            {
                case (int)VOLTAGE_ITEM.m_Ring:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Ring) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;

                case (int)VOLTAGE_ITEM.m_Vol1:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_Vcore) != "")
                    {
                        // The same table value goes to setVol1 and then to setRingVol. At pos 0
                        // that value is the -1 entry.
                        setVol1((int)vt.Vol1[pos]);

                        setRingVol((int)vt.Vol1[pos]);

                        // Written after both calls. From then on getVol reads Vcore through
                        // getVCoreOffset instead of the BIOS.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;

                case (int)VOLTAGE_ITEM.m_Vol2:
                    // Table code 128 goes out as 0, and getVol folds a read of 0 back to 128,
                    // which is index 45.
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_SAVol) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, vt.Vol2ToSMBVal[pos] == 128 ? 0 : vt.Vol2ToSMBVal[pos]);
                    break;

                case (int)VOLTAGE_ITEM.m_Vol3:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_IOVol) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos] == 128 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;

                case (int)VOLTAGE_ITEM.m_Vol4:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_GTVol) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos] == 128 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;

                case (int)VOLTAGE_ITEM.m_Vol5:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_NVSSVol) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos] == 128 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;

                case (int)VOLTAGE_ITEM.m_Vol6:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_DRAMVol) != "")
                    {
                        // Moves the DRAM code gradually. Each write advances at most five entries
                        // from the current index toward pos, which is 5000 per write in this
                        // table. From index 60 (120000) to 72 (132000) the writes are 65, 70, 72;
                        // going back they are 67, 62, 60. When pos equals the current index, one
                        // write of pos is still made.
                        int idx = 0;
                        // idx becomes the current index, or -1 when the code read back is not in
                        // Vol6ToSMBVal. From -1 the target pos is written directly.
                        getVol((int)VOLTAGE_ITEM.m_Vol6, ref idx, true);
                        if (idx < 0)
                            idx = pos;

                        // Steps count table entries, not codes. So moving from index 59 (code 1)
                        // to 60 (code 128, written as 0) is an ordinary single step.
                        if (pos < idx)
                        {
                            while (true)
                            {
                                idx = pos <= idx - 5 ? (idx - 5) : pos;

                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[idx] == 128 ? 0 : vt.Vol6ToSMBVal[idx]);
                                if (pos == idx) break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                idx = pos >= idx + 5 ? (idx + 5) : pos;

                                Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL6_PORT, vt.Vol6ToSMBVal[idx] == 128 ? 0 : vt.Vol6ToSMBVal[idx]);
                                if (pos == idx) break;
                            }
                        }
                    }
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol1:
                    // The GPIO output is disabled before the support check, so it happens whenever
                    // RefVol1, RefVol2 or RefVol3 is set.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, (int)IO_PORT.PROTECTED_MAX1618_EN, (int)VALUE.GPIO_DISABLE, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VREF) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, (int)IO_PORT.PROTECTED_MAX1618_EN, (int)VALUE.GPIO_DISABLE, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VREF2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, (int)IO_PORT.PROTECTED_MAX1618_EN, (int)VALUE.GPIO_DISABLE, -1, -1, -1);
                    // Shares the DDRRef2ToSMBVal lookup with RefVol2 but writes to its own slave
                    // and port pair.
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VREF3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol4:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VREF4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRef4ToSMBVal[pos] == 128 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol5:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VREF5) != "")
                    {
                        // The GT value passes through setGTVol. The INI flag written next makes
                        // later getVol calls use getGTOffset.
                        setGTVol((int)vt.DDRRef5[pos]);

                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol6:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VREF6) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 128 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol7:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VREF7) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 128 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol8:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VREF8) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL8_PORT, vt.DDRRef8ToSMBVal[pos] == 128 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol9:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VREF9) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL9_PORT, vt.DDRRef9ToSMBVal[pos] == 128 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;

                case (int)VOLTAGE_ITEM.m_RefVol10:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VREF10) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL10_PORT, vt.DDRRef10ToSMBVal[pos] == 128 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;

                case (int)VOLTAGE_ITEM.m_VolOffset1:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VolOffset1) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;

                case (int)VOLTAGE_ITEM.m_VolOffset2:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VolOffset2) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;

                case (int)VOLTAGE_ITEM.m_VolOffset3:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VolOffset3) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;

                case (int)VOLTAGE_ITEM.m_VolOffset4:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VolOffset4) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;

                case (int)VOLTAGE_ITEM.m_VolOffset5:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VolOffset5) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;

                case (int)VOLTAGE_ITEM.m_VolOffset6:
                    if (SystemInfor((int)SYSTEMINFOR.SYSINFO_VolOffset6) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;
            }
        }

        #region motherboard feature support to page

        /// <summary>
        /// A non-empty result means the item is supported, and the text doubles as a label or a "1"
        /// flag. An empty result means unsupported, and every SystemInfor test in this class
        /// compares against "". Items with no case, or with a bare break, return "".
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string value = "";
            byte ResultbyteValue = 0;
            switch (info)
            {
                case (int)SYSTEMINFOR.SYSINFO_CPU:
                    value = "Intel";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_MB:
                    value = sMB;
                    break;

                case (int)SYSTEMINFOR.SYSINFO_CPUVEN:
                    value = "Intel";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_MAINBOARDVEN:
                    value = sMB;
                    break;

                case (int)SYSTEMINFOR.SYSINFO_Monitor_NAME:
                    value = "Nuvoton";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_Super_IO_NAME:
                    value = GetSuperIO();
                    break;

                case (int)SYSTEMINFOR.SYSINFO_Ring:
                    // A true result from LockMailBox hides the ring item. The check runs again on
                    // each call, so support can change between calls.
                    value = this.CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_CPURatio://CPUFrequency
                    value = "CPU Ratio";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_CFGLock:
                    value = "1";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_IntelTurboBoost:
                    value = "1";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_BaseClock:
                    // Base clock, Vcore, GT (VREF5) and the CPU fan smart-fan item are offered
                    // only when sMB contains "Z2". The Vcore and GT tables, reads and writes
                    // follow the same test through their guards.
                    value = sMB.Contains("Z2") ? "Base Clock (MHz)" : "";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_SinglePointOC:
                    value = "1";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_PICClkDir:
                    value = "1";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_Vcore:
                    value = sMB.Contains("Z2") ? "CPU Core voltage" : "";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_SAVol:
                    value = "SA voltage";//System Agent(SA)
                    break;

                case (int)SYSTEMINFOR.SYSINFO_IOVol:
                    value = "IO voltage"; //CPU I/O voltage
                    break;

                case (int)SYSTEMINFOR.SYSINFO_GTVol:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_NVSSVol:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_DRAMVol:
                    value = "DRAM voltage";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_CHVREFCA:
                    value = "DDR VREF";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VREF:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VREF2:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VREF3:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VREF4:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VREF5:
                    value = sMB.Contains("Z2") ? "GT voltage" : "";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VREF6:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VREF7:
                    value = "PCH voltage";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VREF8:
                    value = "ST PLL voltage";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VREF9:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VREF10:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VolOffset1:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VolOffset2:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VolOffset3:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VolOffset4:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VolOffset5:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VolOffset6:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_GTVol1:
                    value = "GT voltage";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_DRAMVol2:
                    value = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_CPUIOVol3:
                    value = "CPU IO voltage";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SAVol4:
                    value = "CPU SA voltage";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_PCHVol5:
                    value = "PCH voltage";
                    break;
                case (int)SYSTEMINFOR.SYSINFO_NVWSOVol6:
                    break;
                case (int)SYSTEMINFOR.SYSINFO_SQCANAVol7:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_fanspeed_yield1:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_fanspeed1:
                    value = "CPU fan 1";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_fanspeed2:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_fanspeed3:
                    value = "SYS fan 1";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_fanspeed4:
                    value = "SYS fan 2";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_fanspeed5:
                    value = "SYS fan 3";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_fanspeed6:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_fanspeed_temp_GPIO71:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_fanspeed1_Threshold:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_smartfan_mode_new:
                    value = "1";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_smartfan_cpu_fan1:
                    value = sMB.Contains("Z2") ? "1" : "";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_smartfan_smart:
                    value = "";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_Temperature_CPU:
                    value = "CPU";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_Temperature_System:
                    value = "System";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_PCIE_GPU:
                    value = "";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_XMP_button:
                    value = "Intel";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_OverClocking_Profile_F2_F4_F6:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_Low_Temp_Observation_item_yield:
                    value = "Realtek";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_JRD_Power_function:
                    value = "1";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_PELRAVELDinct:
                    // Bit 7 of the byte from get_NewBios decides the flag: 0x80 to 0xFF give "1",
                    // and 0x00 to 0x7F give "".
                    ResultbyteValue = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    value = (ResultbyteValue >> 7) == 1 ? "1" : "";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_PELRAVELDinct_CommandCenter:
                    ResultbyteValue = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masking with 0x40 leaves 0x40 or 0, and shifting by 6 gives 1 or 0. So any
                    // byte with bit 6 set, such as 0x40 or 0xC0, yields "1".
                    ResultbyteValue &= 0x40;
                    value = (ResultbyteValue >> 6) == 1 ? "1" : "";
                    break;
            }

            return value;
        }

        /// <summary>
        /// Returns the display label for an item from the application resources, under the same
        /// conditions as SystemInfor for Ring, Vcore and GT. Fan items use fixed text, and unlisted
        /// or bare-break cases give "". FindResource throws when a key is missing, so every key
        /// named here must exist in the loaded resources.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string value = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.SYSINFO_Ring:
                    value = this.CPU.LockMailBox() ? "" : ((string)Application.Current.FindResource("m_Ringratio"));
                    break;

                case (int)SYSTEMINFOR.SYSINFO_Vcore:
                    value = sMB.Contains("Z2") ? ((string)Application.Current.FindResource("m_CPUCore_V")) : "";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_SAVol:
                    value = (string)Application.Current.FindResource("m_SA_V");
                    break;

                case (int)SYSTEMINFOR.SYSINFO_IOVol:
                    value = (string)Application.Current.FindResource("m_IO_V");
                    break;

                case (int)SYSTEMINFOR.SYSINFO_GTVol:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_NVSSVol:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_DRAMVol:
                    value = (string)Application.Current.FindResource("m_DRAM_V");
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VREF:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VREF2:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VREF3:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VREF4:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VREF5:
                    value = sMB.Contains("Z2") ? ((string)Application.Current.FindResource("m_GT_V")) : "";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VREF6:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VREF7:
                    value = (string)Application.Current.FindResource("m_PCH_V");
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VREF8:
                    value = (string)Application.Current.FindResource("m_STPLL_V");
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VREF9:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VREF10:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VolOffset1:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VolOffset2:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VolOffset3:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VolOffset4:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VolOffset5:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_VolOffset6:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_GTVol1:
                    value = (string)Application.Current.FindResource("m_GT_V");
                    break;

                case (int)SYSTEMINFOR.SYSINFO_DRAMVol2:
                    value = (string)Application.Current.FindResource("m_DRAM_V");
                    break;

                case (int)SYSTEMINFOR.SYSINFO_CPUIOVol3:
                    value = (string)Application.Current.FindResource("m_IO_V");
                    break;

                case (int)SYSTEMINFOR.SYSINFO_SAVol4:
                    value = (string)Application.Current.FindResource("m_SA_V");
                    break;

                case (int)SYSTEMINFOR.SYSINFO_PCHVol5:
                    value = (string)Application.Current.FindResource("m_PCH_V");
                    break;

                case (int)SYSTEMINFOR.SYSINFO_NVWSOVol6:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_SQCANAVol7:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_fanspeed1:
                    value = "CPU fan 1";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_fanspeed2:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_fanspeed3:
                    value = "SYS fan 1";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_fanspeed4:
                    value = "SYS fan 2";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_fanspeed5:
                    value = "SYS fan 3";
                    break;

                case (int)SYSTEMINFOR.SYSINFO_fanspeed6:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_fanspeed_temp_GPIO71:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_Temperature_CPU:
                    value = (string)Application.Current.FindResource("m_CPU");
                    break;

                case (int)SYSTEMINFOR.SYSINFO_Temperature_System:
                    value = (string)Application.Current.FindResource("m_SYS");
                    break;

                case (int)SYSTEMINFOR.SYSINFO_PCIE_GPU:
                    break;

                case (int)SYSTEMINFOR.SYSINFO_CPURatio:
                case (int)SYSTEMINFOR.SYSINFO_BaseClock:
                case (int)SYSTEMINFOR.SYSINFO_CHVREFCA:
                case (int)SYSTEMINFOR.SYSINFO_fanspeed_yield1:
                case (int)SYSTEMINFOR.SYSINFO_SinglePointOC:
                case (int)SYSTEMINFOR.SYSINFO_PICClkDir:
                    break;
            }

            return value;
        }



        #endregion
        /// <summary>
        /// IO_PORT and VALUE are used only as int arguments to hw_setOutputGPIO, before the RefVol1
        /// to RefVol3 writes in setVol.
        /// </summary>
        public enum IO_PORT
        {
            PROTECTED_MAX1618_EN = 11400000
        }
        public enum VALUE
        {
            GPIO_DISABLE = 11300000
        }
        /// <summary>
        /// Item ids for getVol, setVol, getVolDefault, IsWarningLevel, getWarningLevel and
        /// buildTable. They count up from 11200000 in declaration order, so m_Vol1 is 11200001 and
        /// m_HWMonitor_Vol7 is 11200042. Inserting a member in the middle renumbers every member
        /// after it.
        /// </summary>
        public enum VOLTAGE_ITEM
        {
            m_FSB = 11200000,
            m_Vol1,
            m_Vol2,
            m_Vol3,
            m_Vol4,
            m_Vol5,
            m_Vol6,
            m_RefVol1,
            m_RefVol2,
            m_RefVol3,
            m_RefVol4,
            m_RefVol5,
            m_RefVol6,
            m_RefVol7,
            m_RefVol8,
            m_VolOffset1,
            m_VolOffset2,
            m_VolOffset3,
            m_VolOffset4,
            m_VolOffset5,
            m_VolOffset6,
            m_GPURatio,
            m_Ring,
            m_Ratio,
            m_RefVol9,
            m_RefVol10,
            m_fanspeed1,
            m_IOTemp1,
            m_cpu_fanspeed,
            m_BeepSpeaker,
            m_BeepTalk,
            m_PowerMeter1,
            m_PowerMeter2,
            m_PowerMeter3,
            m_PowerMeter4,
            m_PowerMeter5,
            m_HWMonitor_Vol1,
            m_HWMonitor_Vol2,
            m_HWMonitor_Vol3,
            m_HWMonitor_Vol4,
            m_HWMonitor_Vol5,
            m_HWMonitor_Vol6,
            m_HWMonitor_Vol7
        }
    }
}
