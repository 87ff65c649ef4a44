/*
 * Describes one mainboard model to the rest of the program. It builds per-item lookup tables that
 * pair hardware register codes with voltage values, then reads, writes, defaults and range-checks
 * those items by their position in a table. The constructor fills every table through buildTable.
 * getVol and setVol translate between an SMBus byte, a BIOS or INI value and a position in the
 * matching vt list, while getVolDefault, IsWarningLevel and getWarningLevel answer questions about
 * positions in the same lists. SystemInfor gates nearly every path: an item whose label is empty
 * gets no voltage table and is never read or written. Voltages are longs in which 100000 equals
 * 1.0 of the float that getVol returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Threading.Tasks;

using CommandCenter.Class;

namespace CommandCenter.MB.H310
{
    /// <summary>
    /// Board class whose tables live in vt and whose last readings live in the m_ fields. getVol
    /// and getTemp return the stored field whenever bHWAction is false or SystemInfor leaves the
    /// item empty, so a caller that never asks for a hardware read only ever sees previously stored
    /// values.
    /// </summary>
    class MS7B97_1 : Mainboard
    {
        /// <summary>
        /// SMBus device addresses used by getVol and setVol. Most are written as an 8-bit form
        /// shifted right once, e.g. 0x40 &gt;&gt; 1 = 0x20, and are cast to byte before ByteRead or
        /// ByteWrite. Several members share one value, so VOL2_SLV, VOL3_SLV and REFVOL8_SLV all
        /// name the same device; a value change here moves every item that uses it.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            /// <summary>
            /// Given unshifted, unlike the shifted slave members that follow.
            /// </summary>
            CLOCK_GEN = 0xD2,           //SMBUS, AddrLine
            VOL1_SLV = (0x100 >> 1),    //SMBUS, AddrLine
            VOL1_PORT = 0,
            VOL2_SLV = (0x40 >> 1),     //SMBUS, AddrLine
            VOL2_PORT = 1,
            VOL3_SLV = (0x40 >> 1),     //SMBUS, AddrLine
            VOL3_PORT = 2,
            VOL4_SLV = (0x54 >> 1),     //SMBUS, AddrLine
            VOL4_PORT = 2,
            VOL5_SLV = (0x4c >> 1),     //SMBUS, AddrLine
            VOL5_PORT = 3,
            VOL6_SLV = (0x4c >> 1),     //SMBUS, AddrLine
            VOL6_PORT = 1,
            REFVOL1_SLV = (0x50 >> 1),  //SMBUS, AddrLine
            REFVOL1_PORT = 3,
            REFVOL2_SLV = (0x50 >> 1),  //SMBUS, AddrLine
            REFVOL2_PORT = 1,
            REFVOL3_SLV = (0x50 >> 1),  //SMBUS, AddrLine
            REFVOL3_PORT = 2,
            REFVOL4_SLV = (0x54 >> 1),  //SMBUS, AddrLine
            REFVOL4_PORT = 1,
            REFVOL5_SLV = (0x100 >> 1), //SMBUS, AddrLine
            REFVOL5_PORT = 1,
            REFVOL6_SLV = (0x54 >> 1),  //SMBUS, AddrLine
            REFVOL6_PORT = 3,
            REFVOL7_SLV = (0x4c >> 1),  //SMBUS, AddrLine
            REFVOL7_PORT = 2,
            REFVOL8_SLV = (0x40 >> 1),  //SMBUS, AddrLine
            REFVOL8_PORT = 3,
            REFVOL9_SLV = (0x54 >> 1),  //SMBUS, AddrLine
            REFVOL9_PORT = 3,
            REFVOL10_SLV = (0x4c >> 1), //SMBUS, AddrLine
            REFVOL10_PORT = 1,
            HW_MONITOR2 = 0x5C,         //SMBUS, HW Monitor2 Address
            HW_MONITOR3 = 0x5A          //SMBUS, HW Monitor3 Address
        }

        /// <summary>
        /// Warning limits in the same fixed-point units as the vt voltage tables; getVol divides by
        /// 100000, so Vol1_Upper 136000 displays as 1.36. IsWarningLevel flags a table position
        /// whose value reaches an Upper member, and getWarningLevel turns the same member into a
        /// slider maximum.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// BCLK entries above 103 or below 97 are flagged; 97 and 103 themselves are not.
            /// </summary>
            FSB_Upper = 103,
            FSB_Lower = 97,
            /// <summary>
            /// Also fixes the end of the vcore table: buildVolTable1 runs from Vol1_Lower + 60000
            /// to Vol1_Upper + 16000 = 152000 in steps of 500, so any new pair of values must keep
            /// that span a multiple of 500 or the build loop never ends.
            /// </summary>
            Vol1_Upper = 136000,           //abnormal upper bound
            Vol1_Lower = 0,                 //abnormal lower bound
            /// <summary>
            /// buildVolTable2 runs from Vol2_Lower + 60000 to Vol2_Upper + 79000 = 200000 in steps
            /// of 1000; the span has to stay a multiple of 1000 for its loop to stop.
            /// </summary>
            Vol2_Upper = 121000,            //abnormal upper bound
            Vol2_Lower = 0,                 //abnormal lower bound
            Vol3_Upper = 116000,            //abnormal upper bound
            Vol3_Lower = 0,                 //abnormal lower bound
            Vol4_Upper = 131000,            //abnormal upper bound
            Vol4_Lower = 0,                 //abnormal lower bound
            Vol5_Upper = 131000,            //abnormal upper bound
            Vol5_Lower = 0,                 //abnormal lower bound
            Vol6_Upper = 146000,            //abnormal upper bound
            Vol6_Lower = 0,                 //abnormal lower bound

            RefVol_Upper = 281000,          //abnormal upper bound
            RefVol_Lower = 0,               //abnormal lower bound
            RefVol2_Upper = 81000,          //abnormal upper bound
            RefVol2_Lower = 0,              //abnormal lower bound
            RefVol3_Upper = 81000,          //abnormal upper bound
            RefVol3_Lower = 0,              //abnormal lower bound
            RefVol4_Upper = 131000,         //abnormal upper bound
            RefVol4_Lower = 0,              //abnormal lower bound
            /// <summary>
            /// Also bounds the GT voltage table: buildRefVolTable5 ends at 136000 + 16000 = 152000,
            /// counting up by 500 from RefVol5_Lower + 60000.
            /// </summary>
            RefVol5_Upper = 136000,         //abnormal upper bound
            RefVol5_Lower = 0,              //abnormal lower bound
            RefVol6_Upper = 131000,         //abnormal upper bound
            RefVol6_Lower = 0,              //abnormal lower bound
            RefVol7_Upper = 121000,         //abnormal upper bound
            RefVol7_Lower = 0,              //abnormal lower bound
            RefVol8_Upper = 131000,         //abnormal upper bound
            RefVol8_Lower = 0,              //abnormal lower bound
            RefVol9_Upper = 116000,         //abnormal upper bound
            RefVol9_Lower = 0,              //abnormal lower bound
            RefVol10_Upper = 350000,        //abnormal upper bound
            RefVol10_Lower = 0,
            /// <summary>
            /// Applied to both CPU_SA_OFFSET and GPU_V_OFFSET; offset tables step by 100, so 5000
            /// is position 50.
            /// </summary>
            VolOffset1_Upper = 5000,        //abnormal upper bound
            VolOffset1_Lower = 0,           //abnormal lower bound
            VolOffset2_Upper = 5000,        //abnormal upper bound
            VolOffset2_Lower = 0,           //abnormal lower bound
            /// <summary>
            /// Used for DRAM_OFFSET only: 10000 is position 100 of vt.VolOffset3.
            /// </summary>
            VolOffset3_Upper = 10000,        //abnormal upper bound
            VolOffset3_Lower = 0,           //abnormal lower bound
            /// <summary>
            /// Shared by CPU_OFFSET, SOC_V_OFFSET and DLVR_BYPASS_IA_OFFSET: 20000 is position 200
            /// of vt.VolOffset4.
            /// </summary>
            VolOffset4_Upper = 20000,        //abnormal upper bound
            VolOffset4_Lower = 0,            //abnormal lower bound
            VolOffset5_Upper = 20000,        //abnormal upper bound
            VolOffset5_Lower = 0,            //abnormal lower bound
            VolOffset6_Upper = 20000,        //abnormal upper bound
            VolOffset6_Lower = 0            //abnormal lower bound
        }

        /// <summary>
        /// Opens the configuration file that remembers user-set vcore and GT values, builds all
        /// lookup tables, clears one bit in two fan-mode registers, and then sets the sensor
        /// register numbers and fan defaults used afterwards.
        /// </summary>
        public MS7B97_1()
        {
            int H1, H2;

            // read_INI is assigned first so every later getVol and setVol call can reach the VOL
            // section of this file.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            // Calls buildTable once for each index 0 to 31, cast to SYSTEMINFOR; an index with no
            // case in buildTable does nothing. The iterations run in parallel and in no fixed
            // order, and Parallel.For returns only after all of them finish, so the code after it
            // sees every table that was built.
            Parallel.For(0, 32, i =>
            {
                // Enum ToString prints the member name, or the bare number when i has no
                // SYSTEMINFOR member.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()));
                buildTable(i);
            });

            H1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x0, 0x5D);  //Get current mode
            H2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0x0, 0x5E);  //Get current mode
            // 0xF7 clears only bit 3 (0x08) and keeps the rest: a mode of 0x0C becomes 0x04, while
            // 0x05 is written back unchanged.
            H1 &= (0xF7);
            H2 &= (0xF7);
            Class_PELRAVELSuperIOService.hw_setnFanMode(0x0, 0x5D, H1);   //Set mode value to register
            Class_PELRAVELSuperIOService.hw_setnFanMode(0x0, 0x5E, H2);   //Set mode value to register

            // Register numbers that getTemp hands to hw_GetnVolt: nCPUtemp2 for the CPU socket
            // sensor and nNBtemp for MOS_TEMP.
            nCPUtemp2 = 0x91;
            nNBtemp = 0x92;
            nSysFan1 = 0xC0;
            nSysFan1_Bank = 1;
            nSysFan1_Speed = 0x01;

            nDefaultSysFan_1 = 0;   //see CPUFAN_CTRL_MODE
            nDefaultSysFanSpeed_1 = 63;  //see PercentTorpm_main_arry
        }

        /// <summary>
        /// Returns a temperature for the SYSTEMINFOR item in Temp. With bHWAction true and a
        /// non-empty SystemInfor label, it reads the sensor and stores the result in the item's m_
        /// field; otherwise it returns that field as it stands. Values of 255 or more are
        /// discarded. An item with no case returns 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)  //0 to 255 degree Celsius
        {
            int tempVal = 0;

            switch (Temp)
            {
                case (int)SYSTEMINFOR.CPU:
                    if (bHWAction)
                    {
                        // An empty label means the board has no such sensor, so the stored value
                        // is returned without touching hardware.
                        if (SystemInfor((int)SYSTEMINFOR.CPU) != "")
                        {
                            // A raw reading of 0 or 0xFF counts as a failed read and is replaced
                            // by the CPU service value Tjmax minus getCPUCoreTemp, e.g. 100 - 40 =
                            // 60.
                            m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp);
                            if (m_CPUTemp == 0 || m_CPUTemp == 0xFF)
                                m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        }
                    }

                    tempVal = m_CPUTemp;
                    break;
                case (int)SYSTEMINFOR.CPUSOCKET:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUSOCKET) != "")
                        {
                            // Same fallback as the CPU case, so when the socket sensor fails both
                            // items report the same CPU-service value.
                            m_CPUTemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp2);
                            if (m_CPUTemp2 == 0 || m_CPUTemp2 == 0xFF)
                                m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        }
                    }

                    tempVal = m_CPUTemp2;
                    break;
                case (int)SYSTEMINFOR.SYSTEM:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSTEM) != "")
                        {
                            // System temperature comes from hw7_GetTemperature(0) rather than a
                            // register number; a value of 255 or more is dropped and the previous
                            // m_SYSTemp kept, so a read of 255 after 35 still returns 35.
                            int temVal = Class_PELRAVELSuperIOService.hw7_GetTemperature(0x0);  //Get PECI temp
                            m_SYSTemp = temVal < 255 ? temVal : m_SYSTemp;
                        }                        
                    }

                    tempVal = m_SYSTemp;
                    break;
                case (int)SYSTEMINFOR.MOS_TEMP:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.MOS_TEMP) != "")
                        {
                            // MOS and system sensors 2 to 5 use the same rule: a reading below 255
                            // replaces the stored value, anything else leaves it, e.g. 300 keeps
                            // the last good reading.
                            int temVal = Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);                    
                            m_NBTemp = temVal < 255 ? temVal : m_NBTemp;
                        }
                    }

                    tempVal = m_NBTemp;
                    break;

                case (int)SYSTEMINFOR.SYSTEM2_TEMP:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSTEM2_TEMP) != "")
                        {
                            int temVal = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
                            m_SYSTemp2 = temVal < 255 ? temVal : m_SYSTemp2;
                        }
                    }

                    tempVal = m_SYSTemp2;
                    break;
                case (int)SYSTEMINFOR.SYSTEM3_TEMP:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSTEM3_TEMP) != "")
                        {
                            int temVal = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp3);
                            m_SYSTemp3 = temVal < 255 ? temVal : m_SYSTemp3;
                        }
                    }

                    tempVal = m_SYSTemp3;
                    break;
                case (int)SYSTEMINFOR.SYSTEM4_TEMP:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSTEM4_TEMP) != "")
                        {
                            int temVal = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp4);
                            m_SYSTemp4 = temVal < 255 ? temVal : m_SYSTemp4;
                        }
                    }

                    tempVal = m_SYSTemp4;
                    break;
                case (int)SYSTEMINFOR.SYSTEM5_TEMP:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSTEM5_TEMP) != "")
                        {
                            int temVal = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp5);
                            m_SYSTemp5 = temVal < 255 ? temVal : m_SYSTemp5;
                        }
                    }

                    tempVal = m_SYSTemp5;
                    break;

                // These two cases query the CPU service on every call, whatever bHWAction is, and
                // store nothing.
                case (int)SYSTEMINFOR.CPUCOOL_SET_PWM:
                    tempVal = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case (int)SYSTEMINFOR.CPU_TJMAX:
                    tempVal = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
            }

            return tempVal;
        }
        /// <summary>
        /// Reads one voltage-like item and returns its table value divided by 100000, setting pos1
        /// to the value's position in the item's vt table. pos1 starts at 0 and changes only when
        /// bHWAction is true and SystemInfor labels the item, so a stored-value call reports
        /// position 0; after a hardware read it is -1 when the value is not in the table. The ring
        /// case returns an index, and the CPUCOOL cases return a raw reading divided by 1000.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float returnValue = 0.0f;
            byte SMBValue;
            // The code treats bGet as whether a BIOS lookup found the named setting; szname is
            // passed through to the lookups.
            List<string> szname = new List<string>();
            string res;
            bool bGet = false;
            pos1 = 0;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.RINGCLOCKRATIO:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.RINGCLOCKRATIO) != "")
                        {
                            // A non-blank Ring value in section VOL of the INI file takes priority
                            // over the BIOS. A BIOS value that is missing or fails to parse
                            // becomes -1, which gives pos1 -1 unless the ring table holds -1.
                            res = read_INI.IniReadValue("VOL", "Ring");

                            if (string.IsNullOrWhiteSpace(res))
                            {
                                res = Class_MSIBIOSDataService.GetBIOS(ref szname, "Ring Ratio", ref bGet);

                                if (bGet)
                                {
                                    try
                                    {
                                        returnValue = (float)Class_LogMessage.StringToInt(res);
                                    }
                                    catch (Exception) { returnValue = -1f; }
                                }
                                else
                                    returnValue = -1f;
                            }
                            else
                            {
                                // Convert.ToInt16 throws FormatException for a non-numeric INI
                                // value, and that exception leaves getVol.
                                returnValue = Convert.ToInt16(res);
                            }

                            pos1 = vt.RingRatio.IndexOf(returnValue);
                        }
                    }

                    // The ring result is the table index, not the ratio: index 12 comes back as 12
                    // / 100000 = 0.00012, so callers take the position from pos1. Without a
                    // hardware read both are 0.
                    returnValue = pos1;

                    break;

                case (int)SYSTEMINFOR.CPUVCORE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUVCORE) != "")
                        {
                            // setVol writes "on" here after the user applies a vcore, so from then
                            // on the value comes from getVCoreOffset instead of the BIOS.
                            if (read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                m_Vol1 = getVCoreOffset();
                            }
                            else
                            {
                                // The BIOS is searched by name first, then with GetBIOSC under
                                // Overclocking with a trailing space in the name. Only a positive
                                // parsed value is used, scaled by 100: 1200 becomes 120000 and is
                                // returned as 1.2. Zero, a parse error or a failed lookup falls
                                // back to getVCoreOffset.
                                res = Class_MSIBIOSDataService.GetBIOS(ref szname, "CPU Core Voltage", ref bGet);      //Vcore
                                if(!bGet)
                                    res = Class_MSIBIOSDataService.GetBIOSC(ref szname, "CPU Core Voltage ", "Overclocking", ref bGet, "", "", 1);      //Vcore

                                if (bGet)
                                {
                                    try
                                    {
                                        int BIOSValue = (int)Class_LogMessage.StringToInt(res);
                                        m_Vol1 = (BIOSValue > 0) ? (BIOSValue * 100) : getVCoreOffset();
                                    }
                                    catch (Exception)
                                    {
                                        m_Vol1 = getVCoreOffset();
                                    }
                                }
                                else
                                    m_Vol1 = getVCoreOffset();
                            }

                            // Snaps the value to the vt.Vol1 entry that GetVoltageDiscount ranks
                            // first against m_Vol1; OrderBy is stable, so ties keep table order.
                            // m_Vol1 is then replaced by that table entry, so later stored-value
                            // calls return a value that is exactly in the table.
                            pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count())
                                m_Vol1 = vt.Vol1[pos1];
                        }
                    }

                    returnValue = m_Vol1;
                    break;

                case (int)SYSTEMINFOR.GPUVCORE:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.GPUVCORE) != "")
                        {
                            // Register 0x20 of pv3203 holds the value in units of 100, so
                            // getVolReg times 100 gives table units, and setVol divides by 100 on
                            // the way back. The result is snapped into vt.Vol2 with the same
                            // ranking as vcore, and pos1 is that entry's position.
                            m_Vol2 = pv3203.getVolReg(0x20) * 100;
                            m_Vol2 = vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First();
                            pos1 = vt.Vol2.IndexOf(m_Vol2);
                        }
                    }

                    returnValue = m_Vol2;
                    break;

                case (int)SYSTEMINFOR.CPU_POWER_PLUS:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_POWER_PLUS) != "")
                        {
                            // Reads register 2 of the VOL2 device; the byte is a code from
                            // vt.Vol3ToSMBVal whose position gives the voltage in vt.Vol3. Code
                            // 128 is not in that list and is read as 0, so 128 maps to position
                            // 35, 95000 (0.95). An unknown code leaves pos1 -1 and m_Vol3
                            // unchanged.
                            SMBValue = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x2));
                            if (SMBValue == 128)
                                SMBValue = 0;

                            pos1 = vt.Vol3ToSMBVal.IndexOf(SMBValue);
                            // The bounds check also rejects -1; the code and value lists are
                            // filled together, so a valid code position is a valid value position.
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }

                    returnValue = m_Vol3;
                    break;

                case (int)SYSTEMINFOR.CPU_POWER_MINUS:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_POWER_MINUS) != "")
                        {
                            // Same decoding on register 2 of the VOL4 device with vt.Vol4: code 0
                            // is position 40 at 100000 (1.0), and code 129 is position 39 at
                            // 99000.
                            SMBValue = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x2));
                            if (SMBValue == 128)
                                SMBValue = 0;

                            pos1 = vt.Vol4ToSMBVal.IndexOf(SMBValue);
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    }

                    returnValue = m_Vol4;
                    break;

                case (int)SYSTEMINFOR.CPU_V_2:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_V_2) != "")
                        {
                            // Register 3 of the VOL5 device; in vt.Vol5 code 0 is position 60 at
                            // 120000, and only codes 129 to 188 and 0 to 30 are known.
                            SMBValue = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 0x3));
                            if (SMBValue == 128)
                                SMBValue = 0;

                            pos1 = vt.Vol5ToSMBVal.IndexOf(SMBValue);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    }

                    returnValue = m_Vol5;

                    break;

                case (int)SYSTEMINFOR.CPU_V_1:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_V_1) != "")
                        {
                            // Register 1 of the VOL6 device. This read also supplies the starting
                            // position for the CPU_V_1 ramp in setVol and the centre voltage that
                            // buildRefVolTable2 uses.
                            SMBValue = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, 0x1));
                            if (SMBValue == 128)
                                SMBValue = 0;

                            pos1 = vt.Vol6ToSMBVal.IndexOf(SMBValue);
                            if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                                m_Vol6 = vt.Vol6[pos1];
                        }
                    }

                    returnValue = m_Vol6;
                    break;
                                
                case (int)SYSTEMINFOR.DRAM_V_4:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_V_4) != "")
                        {
                            // Register 3 of the REFVOL2 device, decoded with vt.DDRRefToSMBVal:
                            // code 254 is position 0 at 124000, and code 0 is position 126 at
                            // 250000 (2.5).
                            SMBValue = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, 0x3));
                            if (SMBValue == 128)
                                SMBValue = 0;

                            pos1 = vt.DDRRefToSMBVal.IndexOf(SMBValue);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }

                    returnValue = m_RefVol1;
                    break;

                case (int)SYSTEMINFOR.DRAM_V_5:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_V_5) != "")
                        {
                            // Here the mapping runs the other way: 0 is read as 128, because
                            // vt.DDRRef2ToSMBVal holds codes from 1 upward in its lower half and
                            // from 128 in its upper half but never 0. Code 128 is the first upper
                            // entry, worth half the CPU_V_1 voltage sampled when the table was
                            // built.
                            SMBValue = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, 0x1));
                            if (SMBValue == 0x00)
                                SMBValue = 128;

                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(SMBValue);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }

                    returnValue = m_RefVol2;
                    break;

                case (int)SYSTEMINFOR.DRAM_V_6:


                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_V_6) != "")
                        {
                            // Reads register 2 of the same REFVOL3 device and decodes it with the
                            // same DDRRef2 code and value lists as DRAM_V_5, storing into
                            // m_RefVol3.
                            SMBValue = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, 0x2));
                            if (SMBValue == 0x00)
                                SMBValue = 128;

                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(SMBValue);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }

                    returnValue = m_RefVol3;

                    break;

                case (int)SYSTEMINFOR.DRAM_V_1:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_V_1) != "")
                        {
                            // Register 1 of the REFVOL4 device; vt.DDRRef4 has the same layout as
                            // vt.Vol4, so code 0 is position 40 at 100000.
                            SMBValue = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, 0x1));
                            if (SMBValue == 128)
                                SMBValue = 0;

                            pos1 = vt.DDRRef4ToSMBVal.IndexOf(SMBValue);
                            if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                                m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }

                    returnValue = m_RefVol4;
                    break;

                case (int)SYSTEMINFOR.GPU_V:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.GPU_V) != "")
                        {   
                            // Mirrors the vcore case: once setVol has marked GPU "on", getGTOffset
                            // is the source; otherwise a positive BIOS "CPU GT Voltage" value
                            // times 100 is used, with getGTOffset as fallback. The value is
                            // snapped into vt.DDRRef5, whose first entry is -1.
                            if (read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                            {
                                m_RefVol5 = getGTOffset();
                            }
                            else
                            {
                                res = Class_MSIBIOSDataService.GetBIOS(ref szname, "CPU GT Voltage", ref bGet);
                                if(!bGet)
                                    res = Class_MSIBIOSDataService.GetBIOSC(ref szname, "CPU GT Voltage ", "Overclocking", ref bGet, "false", "", 1);

                                if (bGet)
                                {
                                    try
                                    {
                                        int BIOSValue = (int)Class_LogMessage.StringToInt(res);
                                        m_RefVol5 = (BIOSValue > 0) ? (BIOSValue * 100) : getGTOffset();
                                    }
                                    catch (Exception) { m_RefVol5 = getGTOffset(); }
                                }
                                else
                                    m_RefVol5 = getGTOffset();
                            }

                            pos1 = vt.DDRRef5.IndexOf((int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(m_RefVol5, p)).First());
                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())
                                m_RefVol5 = vt.DDRRef5[pos1];
                        }
                    }

                    returnValue = m_RefVol5;

                    break;

                case (int)SYSTEMINFOR.DDR_VREF:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DDR_VREF) != "")
                        {
                            // Register 3 of the REFVOL6 device; vt.DDRRef6 puts code 0 at position
                            // 40, 100000.
                            SMBValue = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, 0x3));

                            if (SMBValue == 128)
                                SMBValue = 0;

                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(SMBValue);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                                m_RefVol6 = vt.DDRRef6[pos1];
                                    
                        }
                    }

                    returnValue = m_RefVol6;
                    break;

                case (int)SYSTEMINFOR.PCH_VOL:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.PCH_VOL) != "")
                        {
                            // Register 2 of the REFVOL7 device against vt.DDRRef7, the same
                            // 168-to-129 then 0-to-100 layout.
                            SMBValue = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, 0x2));

                            if (SMBValue == 128)
                                SMBValue = 0;

                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(SMBValue);
                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                                m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }

                    returnValue = m_RefVol7;
                    break;

                case (int)SYSTEMINFOR.DRAM_V:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_V) != "")
                        {
                            // Register 3 of the REFVOL8 device against vt.DDRRef8, again code 0 at
                            // position 40.
                            SMBValue = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0x3));
                            if (SMBValue == 128)
                                SMBValue = 0;

                            pos1 = vt.DDRRef8ToSMBVal.IndexOf(SMBValue);
                            if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                                m_RefVol8 = vt.DDRRef8[pos1];
                        }
                    }

                    returnValue = m_RefVol8;
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VOL:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_REF_VOL) != "")
                        {
                            // Register 3 of the REFVOL9 device; vt.DDRRef9 matches the vt.Vol3
                            // layout, so code 0 is position 35 at 95000.
                            SMBValue = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, 0x3));
                            if (SMBValue == 128)
                                SMBValue = 0;

                            pos1 = vt.DDRRef9ToSMBVal.IndexOf(SMBValue);
                            if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                                m_RefVol9 = vt.DDRRef9[pos1];
                        }
                    }

                    returnValue = m_RefVol9;
                    break;

                case (int)SYSTEMINFOR.DRAM_SOC_VOL:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_SOC_VOL) != "")
                        {
                            // Register 1 of the REFVOL10 device; in vt.DDRRef10 codes 138 to 129
                            // come first, so code 0 is position 10 at 330000.
                            SMBValue = System.Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, 0x1));
                            if (SMBValue == 128)
                                SMBValue = 0;

                            pos1 = vt.DDRRef10ToSMBVal.IndexOf(SMBValue);
                            if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                                m_RefVol10 = vt.DDRRef10[pos1];
                        }
                    }

                    returnValue = m_RefVol10;
                    break;

                case (int)SYSTEMINFOR.CPU_SA_OFFSET:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_SA_OFFSET) != "")
                        {
                            // getVolOffset takes a plane number: 0 for CPU SA, 2 for GPU, 1 for
                            // DRAM, 3 for CPU, 4 for SOC and 5 for DLVR bypass, the same numbers
                            // setVol passes to setVolOffset. Offset tables step by 100 from 0, so
                            // 2500 is position 25; a value that is not a multiple of 100 within 0
                            // to 99000 gives pos1 -1.
                            m_VolOffset1 = getVolOffset(0);
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }
                    }

                    returnValue = m_VolOffset1;

                    break;

                case (int)SYSTEMINFOR.GPU_V_OFFSET:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.GPU_V_OFFSET) != "")
                        {
                            m_VolOffset2 = getVolOffset(0x2);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                    }

                    returnValue = m_VolOffset2;
                    break;

                case (int)SYSTEMINFOR.DRAM_OFFSET:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_OFFSET) != "")
                        {
                            m_VolOffset3 = getVolOffset(0x1);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                    }

                    returnValue = m_VolOffset3;
                    break;

                case (int)SYSTEMINFOR.CPU_OFFSET:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_OFFSET) != "")
                        {
                            m_VolOffset4 = getVolOffset(0x3);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                    }
                    
                    returnValue = m_VolOffset4;

                    break;

                case (int)SYSTEMINFOR.SOC_V_OFFSET:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SOC_V_OFFSET) != "")
                        {
                            m_VolOffset5 = getVolOffset(0x4);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                    }
                    
                    returnValue = m_VolOffset5;
                    break;

                case (int)SYSTEMINFOR.DLVR_BYPASS_IA_OFFSET:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DLVR_BYPASS_IA_OFFSET) != "")
                        {
                            m_VolOffset6 = getVolOffset(0x5);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                    }

                    returnValue = m_VolOffset6;

                    break;

                case (int)SYSTEMINFOR.CPUCOOL_BEGIN_PWM:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUCOOL_BEGIN_PWM) != "")
                        {
                            // A single read of register 0x8B with no retry; the raw reading times
                            // 100, later divided by 100000, comes back as reading / 1000, e.g. 150
                            // returns 0.15.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B); //CPU1 VID
                        }
                    }
                    returnValue = (float)m_HWVol1 * 100.0f;
                    
                    break;

                case (int)SYSTEMINFOR.CPUCOOL_SET_TRUSTLEVEL:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUCOOL_SET_TRUSTLEVEL) != "")
                        {
                            // Up to seven reads, stopping at the first positive one; if all seven
                            // are 0 the item reports 0. This case doubles the reading, so 60
                            // returns 120 * 100 / 100000 = 0.12.
                            for (int k = 0; k <= 6; k++)
                            {
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2f;
                                if (m_HWVol2 > 0)
                                    break;
                            }
                        }
                    }

                    returnValue = m_HWVol2 * 100.0f;

                    break;

                case (int)SYSTEMINFOR.CPUCOOL_CPU_TSENSOR:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUCOOL_CPU_TSENSOR) != "")
                        {
                            for (int k = 0; k <= 6; k++)
                            {
                                // Same seven-try loop on register 0x86, without doubling.
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86); //CPU1 TSensor
                                if (m_HWVol3 > 0)
                                    break;
                            }
                        }
                    }       

                    returnValue = m_HWVol3 * 100.0f;
                    break;

                case (int)SYSTEMINFOR.CPUCOOL_CPU_DIMM:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUCOOL_CPU_DIMM) != "")
                        {
                            for (int k = 0; k <= 6; k++)
                            {
                                // Same seven-try loop on register 0x8A.
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A); //DIMM Temp
                                if (m_HWVol4 > 0)
                                    break;
                            }
                        }
                    }

                    returnValue = m_HWVol4 * 100.0f;

                    break;
                case (int)SYSTEMINFOR.CPUCOOL_PCH:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUCOOL_PCH) != "")
                        {
                            for (int k = 0; k <= 6; k++)
                            {
                                // Same seven-try loop on register 0x8C.
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C); //PCH Temp
                                if (m_HWVol5 > 0)
                                    break;
                            }
                        }
                    }       

                    returnValue = m_HWVol5 * 100.0f;

                    break;

                case (int)SYSTEMINFOR.CPUCOOL_CPU_DIMM_VRM_TEMP:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUCOOL_CPU_DIMM_VRM_TEMP) != "")
                        {
                            for (int k = 0; k <= 6; k++)
                            {
                                // This item and the CPU socket VRM item below both read register
                                // 0x86, like CPUCOOL_CPU_TSENSOR, but each stores into its own
                                // field, so all three can differ only by when they were last read.
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86); //CPU DIMM/VRM temperature = CPU1 TSENSOR
                                if (m_HWVol6 > 0)
                                    break;
                            }
                        }
                    }

                    returnValue = m_HWVol6 * 100.0f;

                    break;
                case (int)SYSTEMINFOR.CPUCOOL_CPU_SOCKET_VRM_TEMP:

                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUCOOL_CPU_SOCKET_VRM_TEMP) != "")
                        {
                            for (int k = 0; k <= 6; k++)
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86); //CPU SOCKET/VRM temperature = CPU1 TSENSOR
                                if (m_HWVol7 > 0)
                                    break;
                            }
                        }
                    }
                    returnValue = m_HWVol7 * 100.0f;    

                    break;
            }

            // Every case ends here: table units become the displayed value, e.g. 120000 becomes
            // 1.2, and an unknown Vol yields 0.
            float fCheckCorrect = returnValue / 100000.0f;

            return fCheckCorrect;
        }

        /// <summary>
        /// Returns the table position that stands for an item's default setting, as a double, or -1
        /// when the default is not in the table or the item has no case. Many items use the
        /// position of SMBus code 0, the first entry after the descending part of their code list.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double returnValue = -1;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.RINGCLOCKRATIO:
                    // Ring defaults to position 0 without looking at the table.
                    returnValue = 0;
                    break;

                case (int)SYSTEMINFOR.CPUCORECLOCKRATIO: 
                    //Multiplier

                    int ratio = 0;
                    int nonturboratio = 0;
                    // The first out-parameter of getCPUMaxMinNonTurboRatio is looked up in
                    // vt.Multiplier; a ratio missing from the table gives -1.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref ratio, ref nonturboratio);

                    returnValue = vt.Multiplier.IndexOf(ratio);

                    break;

                case (int)SYSTEMINFOR.GPUCORECLOCKRATIO:

                    // SystemInfor(1) returns "1" in this class, so the GPU ratio is read through
                    // readMemory at the given address and looked up in vt.GPURatio; a ratio not in
                    // the table gives -1.
                    if (SystemInfor(1) != "")
                    {
                        int value = 0;
                        value = Class_PELRAVELCommService.readMemory(0xFED15998);
                        returnValue = Convert.ToDouble(vt.GPURatio.IndexOf(value));
                    }

                    break;

                case (int)SYSTEMINFOR.CPUVCORE:

                    // When vt.Vol1 starts with -1, as buildVolTable1 builds it, the default
                    // becomes that entry at position 0; otherwise it would be the position of
                    // 120000.
                    long DefaultValue = 120000;
                    if (vt.Vol1[0] < 0)
                        DefaultValue = -1;
                    returnValue = vt.Vol1.IndexOf(DefaultValue);         //Vcore
                    break;

                case (int)SYSTEMINFOR.GPUVCORE:
                    // vt.Vol2 starts at 60000 with no -1 entry, so the default 105000 sits at
                    // position (105000 - 60000) / 1000 = 45.
                    long DefaultValue2 = 105000;
                    if (vt.Vol2[0] < 0)
                        DefaultValue2 = -1;
                    returnValue = vt.Vol2.IndexOf(DefaultValue2);        //GPU Vcore
                    break;

                case (int)SYSTEMINFOR.CPU_POWER_PLUS:
                    // Code 0 follows the descending part of each list: position 35 in vt.Vol3
                    // (95000), 40 in vt.Vol4 (100000), 60 in vt.Vol5 and vt.Vol6 (120000).
                    returnValue = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.CPU_POWER_MINUS:
                    returnValue = vt.Vol4ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.CPU_V_2:
                    returnValue = vt.Vol5ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.CPU_V_1:
                    returnValue = vt.Vol6ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DRAM_V_4:
                    // Code 0 is position 126 of vt.DDRRefToSMBVal, worth 250000; for the DDRRef4,
                    // 6, 7 and 8 lists below it is position 40, for DDRRef9 position 35 and for
                    // DDRRef10 position 10.
                    returnValue = vt.DDRRefToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DRAM_V_5:
                    // The DDRRef2 code list has no 0, so the default is code 128, the first upper
                    // entry. With a sampled start of 60000 the lower half has 96 entries, so the
                    // default is position 96, worth 60000.
                    returnValue = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;

                case (int)SYSTEMINFOR.DRAM_V_6:
                    returnValue = vt.DDRRef2ToSMBVal.IndexOf(128);
                    break;

                case (int)SYSTEMINFOR.DRAM_V_1:
                    returnValue = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.GPU_V:
                    long DefaultValue3 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        DefaultValue3 = -1;
                    // Like vcore, the leading -1 of vt.DDRRef5 becomes the default, position 0.
                    returnValue = vt.DDRRef5.IndexOf(DefaultValue3);     //default reference voltage
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    returnValue = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.PCH_VOL:
                    returnValue = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DRAM_V:
                    returnValue = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DRAM_REF_VOL:
                    returnValue = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.DRAM_SOC_VOL:
                    returnValue = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;

                case (int)SYSTEMINFOR.CPU_SA_OFFSET:
                case (int)SYSTEMINFOR.GPU_V_OFFSET:
                case (int)SYSTEMINFOR.DRAM_OFFSET:
                case (int)SYSTEMINFOR.CPU_OFFSET:
                case (int)SYSTEMINFOR.SOC_V_OFFSET:
                case (int)SYSTEMINFOR.DLVR_BYPASS_IA_OFFSET:
                    // All six offset items take their default from vt.VolOffset2; when that list
                    // is built, 0 is its first entry, so the answer is 0, and an empty list gives
                    // -1.
                    returnValue = vt.VolOffset2.IndexOf(0);
                    break;

            }

            return returnValue;
        }

        /// <summary>
        /// Tells whether table position pos of item Vtype is at or above the item's Upper
        /// threshold; BCLK is the one check with both bounds. pos is used as an index with no range
        /// check here, and an item without a case returns false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool returnvalue = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.BCLK:

                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        returnvalue = true;

                    break;

                case (int)SYSTEMINFOR.CPUVCORE:

                    // Position 153 of vt.Vol1 holds 136000 and is flagged; position 152 holds
                    // 135500 and is not.
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                        returnvalue = true;

                    break;
                case (int)SYSTEMINFOR.GPUVCORE:

                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        returnvalue = true;

                    break;

                case (int)SYSTEMINFOR.CPU_POWER_PLUS:

                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        returnvalue = true;

                    break;
                case (int)SYSTEMINFOR.CPU_POWER_MINUS:

                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        returnvalue = true;

                    break;

                case (int)SYSTEMINFOR.CPU_V_2:

                    if (vt.Vol5[pos] >= (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        returnvalue = true;
                    break;

                case (int)SYSTEMINFOR.CPU_V_1:

                    if (vt.Vol6[pos] >= (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        returnvalue = true;
                    break;
                                

                case (int)SYSTEMINFOR.DRAM_V_4:

                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        returnvalue = true;

                    break;

                case (int)SYSTEMINFOR.DRAM_V_5:

                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        returnvalue = true;

                    break;

                case (int)SYSTEMINFOR.DRAM_V_6:

                    // DRAM_V_5 and DRAM_V_6 both index vt.DDRRef2, against RefVol2_Upper and
                    // RefVol3_Upper, both 81000.
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        returnvalue = true;

                    break;

                case (int)SYSTEMINFOR.DRAM_V_1:

                    if (vt.DDRRef4[pos] >= (long)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        returnvalue = true;

                    break;

                case (int)SYSTEMINFOR.GPU_V:

                    if (vt.DDRRef5[pos] >= (long)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        returnvalue = true;

                    break;

                case (int)SYSTEMINFOR.DDR_VREF:

                    if (vt.DDRRef6[pos] >= (long)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        returnvalue = true;

                    break;

                case (int)SYSTEMINFOR.PCH_VOL:

                    if (vt.DDRRef7[pos] >= (long)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        returnvalue = true;

                    break;

                case (int)SYSTEMINFOR.DRAM_V:

                    if (vt.DDRRef8[pos] >= (long)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        returnvalue = true;

                    break;

                case (int)SYSTEMINFOR.CPU_SA_OFFSET:
                case (int)SYSTEMINFOR.GPU_V_OFFSET:

                    // CPU_SA_OFFSET and GPU_V_OFFSET are both checked in vt.VolOffset2 against
                    // 5000, so positions 50 and above are flagged.
                    if (vt.VolOffset2[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset1_Upper)
                        returnvalue = true;

                    break;

                case (int)SYSTEMINFOR.DRAM_OFFSET:

                    if (vt.VolOffset3[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        returnvalue = true;
                    break;
                case (int)SYSTEMINFOR.CPU_OFFSET:
                case (int)SYSTEMINFOR.SOC_V_OFFSET:
                case (int)SYSTEMINFOR.DLVR_BYPASS_IA_OFFSET:

                    // CPU, SOC and DLVR offsets share vt.VolOffset4 and the 20000 limit, so
                    // positions 200 and above are flagged.
                    if (vt.VolOffset4[pos] >= (long)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        returnvalue = true;
                    break;
            }

            return returnvalue;
        }

        /// <summary>
        /// Sets a slider range for item Vtype. minIndex is 0 for every voltage and offset item, and
        /// maxIndex is the position of the table value that GetVoltageDiscount ranks first against
        /// the item's Upper threshold. A value not found gives maxIndex 0 for voltages but the last
        /// position for offsets. Items without a case leave both ref values as passed in.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            string defaultValue;
            int result;

            switch (Vtype)
            {
                case (int)SYSTEMINFOR.BCLK:
                                        
                                        
                        // Looks up the exact float values 97 and 103 in vt.FSB; a missing 97 falls
                        // back to 0 and a missing 103 to the last position, widening the range to
                        // the ends of the table.
                        minIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                        maxIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;

                    break;

                case (int)SYSTEMINFOR.CPUVCORE:
                    defaultValue = vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First().ToString();
                    result = (int)Convert.ToDouble(defaultValue);
                    if (vt.Vol1.IndexOf(result) > -1)
                        maxIndex = vt.Vol1.IndexOf(result);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.GPUVCORE:
                    defaultValue = vt.Vol2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol2_Upper, p)).First().ToString();
                    result = (int)Convert.ToDouble(defaultValue);
                    if (vt.Vol2.IndexOf(result) > -1)
                        maxIndex = vt.Vol2.IndexOf(result);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.CPU_POWER_PLUS:
                    defaultValue = vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First().ToString();
                    result = (int)Convert.ToDouble(defaultValue);
                    if (vt.Vol3.IndexOf(result) > -1)
                        maxIndex = vt.Vol3.IndexOf(result);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.CPU_POWER_MINUS:
                    defaultValue = vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First().ToString();
                    result = (int)Convert.ToDouble(defaultValue);
                    if (vt.Vol4.IndexOf(result) > -1)
                        maxIndex = vt.Vol4.IndexOf(result);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.CPU_V_2:
                    defaultValue = vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First().ToString();
                    result = (int)Convert.ToDouble(defaultValue);
                    if (vt.Vol5.IndexOf(result) > -1)
                        maxIndex = vt.Vol5.IndexOf(result);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.CPU_V_1:
                    defaultValue = vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First().ToString();
                    result = (int)Convert.ToDouble(defaultValue);
                    if (vt.Vol6.IndexOf(result) > -1)
                        maxIndex = vt.Vol6.IndexOf(result);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;


                case (int)SYSTEMINFOR.DRAM_V_4:
                    defaultValue = vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First().ToString();
                    result = (int)Convert.ToDouble(defaultValue);
                    if (vt.DDRRef.IndexOf(result) > -1)
                        maxIndex = vt.DDRRef.IndexOf(result);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DRAM_V_5:
                    defaultValue = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First().ToString();
                    result = (int)Convert.ToDouble(defaultValue);
                    if (vt.DDRRef2.IndexOf(result) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(result);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DRAM_V_6:
                    // DRAM_V_6 searches vt.DDRRef2, the same list as DRAM_V_5, with its own
                    // threshold of the same value.
                    defaultValue = vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol3_Upper, p)).First().ToString();
                    result = (int)Convert.ToDouble(defaultValue);
                    if (vt.DDRRef2.IndexOf(result) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(result);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DRAM_V_1:
                    defaultValue = vt.DDRRef4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol4_Upper, p)).First().ToString();
                    result = (int)Convert.ToDouble(defaultValue);
                    if (vt.DDRRef4.IndexOf(result) > -1)
                        maxIndex = vt.DDRRef4.IndexOf(result);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.GPU_V:
                    defaultValue = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol5_Upper, p)).First().ToString();
                    result = (int)Convert.ToDouble(defaultValue);
                    if (vt.DDRRef5.IndexOf(result) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(result);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DDR_VREF:
                    defaultValue = vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First().ToString();
                    result = (int)Convert.ToDouble(defaultValue);
                    if (vt.DDRRef6.IndexOf(result) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(result);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.PCH_VOL:
                    defaultValue = vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First().ToString();
                    result = (int)Convert.ToDouble(defaultValue);
                    if (vt.DDRRef7.IndexOf(result) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(result);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DRAM_V:
                    defaultValue = vt.DDRRef8.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol8_Upper, p)).First().ToString();
                    result = (int)Convert.ToDouble(defaultValue);
                    if (vt.DDRRef8.IndexOf(result) > -1)
                        maxIndex = vt.DDRRef8.IndexOf(result);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.CPU_SA_OFFSET:
                case (int)SYSTEMINFOR.GPU_V_OFFSET:
                    // 5000 is position 50 of vt.VolOffset1; if no entry matches, maxIndex becomes
                    // Count - 1, which is 990 for a full offset table.
                    defaultValue = vt.VolOffset1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset1_Upper, p)).First().ToString();
                    result = (int)Convert.ToDouble(defaultValue);
                    if (vt.VolOffset1.IndexOf(result) > -1)
                        maxIndex = vt.VolOffset1.IndexOf(result);
                    else
                        maxIndex = vt.VolOffset1.Count - 1;
                    minIndex = 0;
                    break;


                case (int)SYSTEMINFOR.DRAM_OFFSET:
                    defaultValue = vt.VolOffset3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset3_Upper, p)).First().ToString();
                    result = (int)Convert.ToDouble(defaultValue);
                    if (vt.VolOffset3.IndexOf(result) > -1)
                        maxIndex = vt.VolOffset3.IndexOf(result);
                    else
                        maxIndex = vt.VolOffset3.Count - 1;
                    minIndex = 0;
                    break;


                case (int)SYSTEMINFOR.CPU_OFFSET:
                case (int)SYSTEMINFOR.SOC_V_OFFSET:
                case (int)SYSTEMINFOR.DLVR_BYPASS_IA_OFFSET:
                    defaultValue = vt.VolOffset4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.VolOffset4_Upper, p)).First().ToString();
                    result = (int)Convert.ToDouble(defaultValue);
                    if (vt.VolOffset4.IndexOf(result) > -1)
                        maxIndex = vt.VolOffset4.IndexOf(result);
                    else
                        maxIndex = vt.VolOffset4.Count - 1;
                    minIndex = 0;
                    break;
            }

        }

        /// <summary>
        /// Builds the vcore table: a leading -1 entry, then 60000 up to 152000 in steps of 500, 186
        /// entries in all. The do-while stops only when it lands exactly on the end value. Position
        /// k after the first holds 60000 + 500 * (k - 1), so position 121 is 120000.
        /// </summary>
        private void buildVolTable1()
        {
            long volT = (long)VOLTAGE_THRESHOLD.Vol1_Lower + 60000;
            long volV = (long)VOLTAGE_THRESHOLD.Vol1_Upper + 16000;
            long volCount = 0;
            int path = 0;

            // The -1 entry is what getVolDefault picks as the vcore default, and what setVol
            // passes to setVol1 and setRingVol for position 0.
            vt.Vol1.Add(-1);
            do
            {
                volCount = volT + (500 * path);

                vt.Vol1.Add(volCount);

                ++path;
            } while (volCount != volV);
        }

        /// <summary>
        /// GPU vcore table: 60000 to 200000 in steps of 1000, 141 entries with no -1 entry; the
        /// do-while needs the span to be a multiple of 1000 to stop.
        /// </summary>
        private void buildVolTable2()
        {
            long volT = (long)VOLTAGE_THRESHOLD.Vol2_Lower + 60000 ;
            long volV = (long)VOLTAGE_THRESHOLD.Vol2_Upper + 79000;


            long volCount = 0;
            int path = 0;

            do
            {
                volCount = volT + (1000 * path);

                vt.Vol2.Add(volCount);

                ++path;
            } while (volCount != volV);
        }

        /// <summary>
        /// Builds paired code and voltage lists for CPU_POWER_PLUS in rising voltage order. Codes
        /// 163 down to 129 give 60000 up to 94000, because |(code - 163) * 34000 / -34| equals (163
        /// - code) * 1000; codes 0 to 105 then give 95000 up to 200000. The lists grow together, so
        /// position n of Vol3ToSMBVal is the code for Vol3[n]; 141 entries, code 128 absent.
        /// </summary>
        private void buildVolTable3()
        {
            int volT = 163;
            for (; volT >= (129 + 0); --volT)
            {
                vt.Vol3ToSMBVal.Add(volT);
                vt.Vol3.Add((long)(60000 + Math.Abs(((volT - 163) * 34000) / (long)(-34))));
            }
            volT = 0;
            for (; volT <= (0+105); ++volT)
            {
                vt.Vol3ToSMBVal.Add(volT);
                vt.Vol3.Add((long)((95000) + Math.Abs((volT * 105000) / (long)105)));
            }

        }

        /// <summary>
        /// Same two-part layout for CPU_POWER_MINUS: codes 168 down to 129 give 60000 to 99000,
        /// then codes 0 to 100 give 100000 to 200000, 141 entries in 1000 steps.
        /// </summary>
        private void buildVolTable4()
        {
            int volT = 168;
            for (; volT >= (129 + 0); --volT)
            {
                vt.Vol4ToSMBVal.Add(volT);
                vt.Vol4.Add((long)(60000 + Math.Abs(((volT - 168) * 39000) / (long)(-39))));
            }
            volT = 0;
            for (; volT <= (0 + 100); ++volT)
            {
                vt.Vol4ToSMBVal.Add(volT);
                vt.Vol4.Add((long)(100000 + Math.Abs((volT * 100000) / (long)100)));
            }

        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000, then codes 0 to 30 give 120000 to 150000
        /// (30000 / 30 = 1000 per code); 91 entries.
        /// </summary>
        private void buildVolTable5()
        {
            int volT = 188;
            for (; volT >= (129 + 0); --volT)
            {
                vt.Vol5ToSMBVal.Add(volT);
                vt.Vol5.Add((long)(60000 + Math.Abs(((volT - 188) * 59000) / (long)(-59))));
            }
            volT = 0;
            for (; volT <= 30; ++volT)
            {
                vt.Vol5ToSMBVal.Add(volT);
                vt.Vol5.Add((long)(120000 + Math.Abs((volT * 30000) / (long)(30))));
            }

        }

        /// <summary>
        /// Codes 188 down to 129 give 60000 to 119000, then codes 0 to 100 give 120000 to 220000;
        /// 161 entries.
        /// </summary>
        private void buildVolTable6()
        {
            int volT = 188;
            for (; volT >= (129+0); --volT)
            {
                vt.Vol6ToSMBVal.Add(volT);
                vt.Vol6.Add((long)(60000 + Math.Abs(((volT - 188) * 59000) / (long)(-59))));
            }
            volT = 0;
            for (; volT <= (0+100); ++volT)
            {
                vt.Vol6ToSMBVal.Add(volT);
                vt.Vol6.Add((long)(120000 + Math.Abs((volT * 100000) / (long)100)));
            }

        }

        /// <summary>
        /// 991 entries: the code list holds 0 to 990 and the value list 100 times that, 0 to 99000,
        /// so position, code and value stay in step, e.g. position 25 is code 25 and offset 2500.
        /// </summary>
        private void buildVolOffsetTable1()
        {
            for (int value = 0; value <= 990; ++value)
            {
                vt.VolOffset1ToSMBVal.Add(value);
                vt.VolOffset1.Add(value * 100);
            }
        }

        /// <summary>
        /// Same 0 to 99000 layout in steps of 100 for the GPU offset lists.
        /// </summary>
        private void buildVolOffsetTable2()
        {
            for (int value = 0; value <= 990; ++value)
            {
                vt.VolOffset2ToSMBVal.Add(value);
                vt.VolOffset2.Add(value * 100);
            }
        }

        /// <summary>
        /// Same layout for the DRAM offset lists, which IsWarningLevel and getWarningLevel also
        /// read.
        /// </summary>
        private void buildVolOffsetTable3()
        {
            for (int value = 0; value <= 990; ++value)
            {
                vt.VolOffset3ToSMBVal.Add(value);
                vt.VolOffset3.Add(value * 100);
            }
        }

        /// <summary>
        /// Same layout for the CPU offset lists, which also serve the SOC and DLVR warning checks.
        /// </summary>
        private void buildVolOffsetTable4()
        {
            for (int value = 0; value <= 990; ++value)
            {
                vt.VolOffset4ToSMBVal.Add(value);
                vt.VolOffset4.Add(value * 100);
            }
        }

        private void buildVolOffsetTable5()
        {
            for (int value = 0; value <= 990; ++value)
            {
                vt.VolOffset5ToSMBVal.Add(value);
                vt.VolOffset5.Add(value * 100);
            }
        }

        private void buildVolOffsetTable6()
        {
            for (int value = 0; value <= 990; ++value)
            {
                vt.VolOffset6ToSMBVal.Add(value);
                vt.VolOffset6.Add(value * 100);
            }
        }

        /// <summary>
        /// Fills the tables for one SYSTEMINFOR item. Ratio tables are built through this.CPU only
        /// while empty; voltage and offset tables only when SystemInfor labels the item, so an
        /// unsupported item keeps an empty list and should not be given a position by getVol,
        /// setVol or IsWarningLevel. The BCLK table is built on every call.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPUCORECLOCKRATIO:
                    if (vt.GPURatio.Count == 0)
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;

                case (int)SYSTEMINFOR.RINGCLOCKRATIO:
                    if (vt.RingRatio.Count == 0)
                        this.CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case (int)SYSTEMINFOR.CPUCORECLOCKRATIO:
                    if (vt.Multiplier.Count == 0)
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, true);
                    break;
                case (int)SYSTEMINFOR.BCLK:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.CPUVCORE:
                    if (SystemInfor((int)SYSTEMINFOR.CPUVCORE) != "")
                        buildVolTable1();          //vcore
                    break;
                case (int)SYSTEMINFOR.GPUVCORE:
                    if (SystemInfor((int)SYSTEMINFOR.GPUVCORE) != "")
                        buildVolTable2();          //gpu vcore
                    break;

                case (int)SYSTEMINFOR.CPU_POWER_PLUS:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_POWER_PLUS) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.CPU_POWER_MINUS:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_POWER_MINUS) != "")
                        buildVolTable4();
                    break;

                case (int)SYSTEMINFOR.CPU_V_2:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_V_2) != "")
                        buildVolTable5();
                    break;

                case (int)SYSTEMINFOR.CPU_V_1:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_V_1) != "")
                        buildVolTable6();
                    break;

                case (int)SYSTEMINFOR.DRAM_V_4:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_V_4) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.DRAM_V_5:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_V_5) != "")
                        buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.DRAM_V_6:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_V_6) != "")
                        buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.DRAM_V_1:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_V_1) != "")
                        buildRefVolTable4();
                    break;
                case (int)SYSTEMINFOR.GPU_V:
                    if (SystemInfor((int)SYSTEMINFOR.GPU_V) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.DDR_VREF:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF) != "")
                        buildRefVolTable6();
                    break;
                case (int)SYSTEMINFOR.PCH_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_VOL) != "")
                        buildRefVolTable7();
                    break;
                case (int)SYSTEMINFOR.DRAM_V:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_V) != "")
                        buildRefVolTable8();
                    break;
                case (int)SYSTEMINFOR.DRAM_REF_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_REF_VOL) != "")
                        buildRefVolTable9();
                    break;
                case (int)SYSTEMINFOR.DRAM_SOC_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_SOC_VOL) != "")
                        buildRefVolTable10();
                    break;

                case (int)SYSTEMINFOR.CPU_SA_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_SA_OFFSET) != "")
                        buildVolOffsetTable1();
                    break;
                case (int)SYSTEMINFOR.GPU_V_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.GPU_V_OFFSET) != "")
                        buildVolOffsetTable2();
                    break;
                case (int)SYSTEMINFOR.DRAM_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_OFFSET) != "")
                        buildVolOffsetTable3();
                    break;
                case (int)SYSTEMINFOR.CPU_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_OFFSET) != "")
                        buildVolOffsetTable4();
                    break;
                case (int)SYSTEMINFOR.SOC_V_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.SOC_V_OFFSET) != "")
                        buildVolOffsetTable5();
                    break;
                case (int)SYSTEMINFOR.DLVR_BYPASS_IA_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.DLVR_BYPASS_IA_OFFSET) != "")
                        buildVolOffsetTable6();
                    break;

                 case (int)SYSTEMINFOR.CPUCOOL_SET_RPM:

                    // Appends 50 labels, "100 rpm" through "5000 rpm", to csFanThreshold on each
                    // call.
                    for (int x = 1; x <= 50; ++x)
                    {
                        string temp = (x * 100) + " rpm";
                        csFanThreshold.Add(temp);
                    }

                    break;

                 case (int)SYSTEMINFOR.FAN_SPEED_WARNING_LVL1:
                 case (int)SYSTEMINFOR.FAN_SPEED_WARNING_LVL2:

                    // Each of the two warning-level cases appends the same four percentage labels
                    // to the single csFanCtl list, so running both leaves eight entries.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                            
                    break;
                 }
        }
        
        /// <summary>
        /// DRAM_V_4 table: codes 254 down to 129 give 124000 to 249000, then codes 0 to 127 give
        /// 250000 to 377000, all in 1000 steps; 254 entries.
        /// </summary>
        private void buildRefVolTable()
        {
            #region
            int volT = 254;
            for (; volT >= (129 + 0); --volT)
            {
                vt.DDRRefToSMBVal.Add(volT);
                vt.DDRRef.Add((long)(124000 + Math.Abs(((volT - 254) * 125000) / (long)(-125))));
            }
            volT = 0;
            for (; volT <= (0 + 127); ++volT)
            {
                vt.DDRRefToSMBVal.Add(volT);
                vt.DDRRef.Add((long)(250000 + Math.Abs((volT * 127000) / (long)127)));
            }
            #endregion
        }

        /// <summary>
        /// Builds the DRAM_V_5 and DRAM_V_6 table around half the present CPU_V_1 voltage, which it
        /// reads from hardware through getVol, so vt.Vol6 must already hold the CPU_V_1 table. The
        /// lower half runs from 12000 to start - 500 with codes counting down to 1, the upper half
        /// from start to 123500 with codes from 128, both in 500 steps. Both lists are cleared
        /// first, so a second call rebuilds the table.
        /// </summary>
        private void buildRefVolTable2()
        {
            int getVol6Val = 0;
            getVol((int)SYSTEMINFOR.CPU_V_1, ref getVol6Val, true);

            // A lookup that returned -1 uses 60000; otherwise CPU_V_1 at 120000 gives 60000. If
            // getVol skips the hardware read, the position stays 0 and the start is vt.Vol6[0] / 2
            // = 30000.
            long start_value = (getVol6Val < 0) ? 60000 : vt.Vol6[getVol6Val]/2;
            long step_value = 1;
            long table1_value = start_value - 500;

            long table2_step = 128;
            long table2_start = start_value;

            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // With start 60000: table1_value 59500 and counter (59500 - 12000) / 500 + 1 = 96, so
            // codes 96 down to 1 get 12000 + (96 - i) * 500, from 12000 to 59500. From a start of
            // 76000 the counter passes 127 and the excess codes are clamped to 127.
            int counter = (int)((table1_value - 12000) / 500) + 1;

            for (int i = counter; i >= step_value; --i)
            {
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add((long)(12000 + Math.Abs((i - counter) * (table1_value - 12000) / (step_value - counter))));
            }
       
            // With start 60000: next_counter (123500 - 60000) / 500 + 128 = 255, so i runs from
            // 128 to 255 and 60000 + (i - 128) * 500 reaches 123500. i = 255 is clamped to code
            // 254, so code 254 appears twice and a read of 254 resolves to the first match,
            // 123000.
            int next_counter = (int)((123500 - table2_start) / 500) + (int)table2_step;
            for (int i = (int)table2_step; i <= next_counter; ++i)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add((long)(table2_start + Math.Abs((i - table2_step) * (123500 - table2_start) / (next_counter - table2_step))));
            }
        }
        
        /// <summary>
        /// Fixed-start version of that layout: codes 96 down to 1 give 12000 to 59500, as (96 -
        /// code) * 47500 / 95 adds 500 per code, and codes 128 to 255 give 60000 to 123500.
        /// </summary>
        private void buildRefVolTable3()
        {
            int volT = 96;
            for (; volT >= (0 + 1); --volT)
            {
                vt.DDRRef3ToSMBVal.Add(volT);
                vt.DDRRef3.Add((long)(12000 + Math.Abs(((volT - 96) * 47500) / (long)(-95))));
            }
            volT = 128;
            for (; volT <= (255); ++volT)
            {
                vt.DDRRef3ToSMBVal.Add(volT);
                vt.DDRRef3.Add((long)(60000 + Math.Abs(((volT - 128) * 63500) / (long)127)));
            }

        }

        /// <summary>
        /// DRAM_V_1 table, laid out like vt.Vol4: codes 168 to 129 give 60000 to 99000, then codes
        /// 0 to 100 give 100000 to 200000.
        /// </summary>
        private void buildRefVolTable4()
        {
            int volT = 168;
            for (; volT >= (129 + 0); --volT)
            {
                vt.DDRRef4ToSMBVal.Add(volT);
                vt.DDRRef4.Add((long)(60000 + Math.Abs(((volT - 168) * 39000) / (long)(-39))));
            }
            volT = 0;
            for (; volT <= (0+100); ++volT)
            {
                vt.DDRRef4ToSMBVal.Add(volT);
                vt.DDRRef4.Add((long)((100000) + Math.Abs((volT * 100000) / (long)100)));
            }
        }

        /// <summary>
        /// GT voltage table built like vcore: a leading -1, then 60000 to 152000 in steps of 500,
        /// 186 entries; the loop needs the span to stay a multiple of 500.
        /// </summary>
        private void buildRefVolTable5()
        {
            long volT = (long)VOLTAGE_THRESHOLD.RefVol5_Lower + 60000;
            long volV = (long)VOLTAGE_THRESHOLD.RefVol5_Upper + 16000;

            long volCount = 0;
            int path = 0;

            vt.DDRRef5.Add(-1);
            do
            {
                volCount = volT + (500 * path);

                vt.DDRRef5.Add(volCount);

                ++path;
            } while (volCount != volV);
        }

        /// <summary>
        /// DDR_VREF table, same 168-to-129 then 0-to-100 layout, 60000 to 200000 over 141 entries.
        /// </summary>
        private void buildRefVolTable6()
        {
            int volT = 168;
            for (; volT >= (129 + 0); --volT)
            {
                vt.DDRRef6ToSMBVal.Add(volT);
                vt.DDRRef6.Add((long)(60000 + Math.Abs(((volT - 168) * 39000) / (long)(-39))));
            }
            volT = 0;
            for (; volT <= (0 + 100); ++volT)
            {
                vt.DDRRef6ToSMBVal.Add(volT);
                vt.DDRRef6.Add((long)((100000) + Math.Abs((volT * 100000) / (long)100)));
            }
        }

        /// <summary>
        /// PCH voltage table with the same 141-entry layout.
        /// </summary>
        private void buildRefVolTable7()
        {
            int volT = 168;
            for (; volT >= (129 + 0); --volT)
            {
                vt.DDRRef7ToSMBVal.Add(volT);
                vt.DDRRef7.Add((long)(60000 + Math.Abs(((volT - 168) * 39000) / (long)(-39))));
            }
            volT = 0;
            for (; volT <= (0 + 100); ++volT)
            {
                vt.DDRRef7ToSMBVal.Add(volT);
                vt.DDRRef7.Add((long)(100000 + Math.Abs((volT * 100000) / (long)100)));
            }
        }

        /// <summary>
        /// DRAM_V table with the same 141-entry layout.
        /// </summary>
        private void buildRefVolTable8()
        {
            int volT = 168;
            for (; volT >= (129 + 0); --volT)
            {
                vt.DDRRef8ToSMBVal.Add(volT);
                vt.DDRRef8.Add((long)(60000 + Math.Abs(((volT - 168) * 39000) / (long)(-39))));
            }
            volT = 0;
            for (; volT <= (0 + 100); ++volT)
            {
                vt.DDRRef8ToSMBVal.Add(volT);
                vt.DDRRef8.Add((long)((100000) + Math.Abs((volT * 100000) / (long)100)));
            }
        }

        /// <summary>
        /// DRAM_REF_VOL table laid out like vt.Vol3: codes 163 to 129 give 60000 to 94000, then
        /// codes 0 to 105 give 95000 to 200000.
        /// </summary>
        private void buildRefVolTable9()
        {
            int volT = 163;
            for (; volT >= (129 + 0); --volT)
            {
                vt.DDRRef9ToSMBVal.Add(volT);
                vt.DDRRef9.Add((long)(60000 + Math.Abs(((volT - 163) * 34000) / (long)(-34))));
            }
            volT = 0;
            for (; volT <= (0 + 105); ++volT)
            {
                vt.DDRRef9ToSMBVal.Add(volT);
                vt.DDRRef9.Add((long)((95000) + Math.Abs((volT * 105000) / (long)105)));
            }

        }

        /// <summary>
        /// DRAM_SOC_VOL table: codes 138 down to 129 give 320000 to 329000, then codes 0 to 80 give
        /// 330000 to 410000; 91 entries in 1000 steps.
        /// </summary>
        private void buildRefVolTable10()
        {
            int volT = 138;
            for (; volT >= (129 + 0); --volT)
            {
                vt.DDRRef10ToSMBVal.Add(volT);
                vt.DDRRef10.Add((long)(320000 + Math.Abs(((volT - 138) * 9000) / (long)(-9))));
            }
            volT = 0;
            for (; volT <= (0 + 80); ++volT)
            {
                vt.DDRRef10ToSMBVal.Add(volT);
                vt.DDRRef10.Add((long)((330000) + Math.Abs((volT * 80000) / (long)80)));
            }
        }

        /// <summary>
        /// Applies table position pos for item Vol, the reverse of getVol: SMBus items write the
        /// code at pos to the same device and register that getVol reads, and the other items hand
        /// the value at pos to their setter. pos is not range-checked here. Apart from the GPIO
        /// step on three DRAM items, an item left empty by SystemInfor is not touched.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.RINGCLOCKRATIO:

                    if (SystemInfor((int)SYSTEMINFOR.RINGCLOCKRATIO) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;

                case (int)SYSTEMINFOR.CPUVCORE:
                    if (SystemInfor((int)SYSTEMINFOR.CPUVCORE) != "")
                    {                        
                        // setVol1 and setRingVol receive the same value, and VOL/CPU is marked
                        // "on" so getVol later reads it back through getVCoreOffset rather than
                        // the BIOS. Position 0 passes the -1 entry.
                        setVol1((int)vt.Vol1[pos]);
                        setRingVol((int)vt.Vol1[pos]);
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;

                case (int)SYSTEMINFOR.GPUVCORE:
                    if (SystemInfor((int)SYSTEMINFOR.GPUVCORE) != "")
                        pv3203.setVolReg(0x20, (int)(vt.Vol2[pos] / 100));
                    break;

                case (int)SYSTEMINFOR.CPU_POWER_PLUS:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_POWER_PLUS) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 2, (vt.Vol3ToSMBVal[pos] == 128) ? (byte)0x0 : (byte)vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_POWER_MINUS:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_POWER_MINUS) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x2, (vt.Vol4ToSMBVal[pos] == 128) ? (byte)0x0 : (byte)vt.Vol4ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.CPU_V_2:

                    if (SystemInfor((int)SYSTEMINFOR.CPU_V_2) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 0x3, (vt.Vol5ToSMBVal[pos] == 128) ? (byte)0x0 : (byte)vt.Vol5ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.CPU_V_1:

                    if (SystemInfor((int)SYSTEMINFOR.CPU_V_1) != "")
                    {
                        // CPU_V_1 moves at most five table positions per write, writing each step,
                        // starting from the position getVol reads now: from 10 to 22 it writes 15,
                        // 20 and 22, and from 22 to 10 it writes 17, 12 and 10. If the present
                        // code is unknown (-1) it starts at pos and writes once.
                        int getVol6Val = 0;
                        getVol((int)SYSTEMINFOR.CPU_V_1, ref getVol6Val, true);
                        if (getVol6Val < 0)
                            getVol6Val = pos;
                        if (pos >= getVol6Val)
                        {
                            while (true)
                            {
                                getVol6Val = (pos > (getVol6Val + 5)) ? (getVol6Val + 5) : pos;
                                Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, 0x1, (vt.Vol6ToSMBVal[getVol6Val] == 128) ? (byte)0x0 : (byte)vt.Vol6ToSMBVal[getVol6Val]);
                                if (pos == getVol6Val)
                                    break;
                            }
                        }
                        else
                        {
                            while (true)
                            {
                                getVol6Val = (pos < (getVol6Val - 5)) ? (getVol6Val - 5) : pos;
                                Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, 0x1, (vt.Vol6ToSMBVal[getVol6Val] == 128) ? (byte)0x0 : (byte)vt.Vol6ToSMBVal[getVol6Val]);
                                if (pos == getVol6Val)
                                    break;
                            }
                        }
                    }
                    break;

                case (int)SYSTEMINFOR.DRAM_V_4:
                                        
                    // The DRAM_V_4, DRAM_V_5 and DRAM_V_6 items set a Super I/O GPIO output before
                    // the write, and do so even when SystemInfor leaves the item empty.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);

                    if (SystemInfor((int)SYSTEMINFOR.DRAM_V_4) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, 0x3, (vt.DDRRefToSMBVal[pos] == 128) ? (byte)0x0 : (byte)vt.DDRRefToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DRAM_V_5:

                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);

                    // Code 128, the first upper code of vt.DDRRef2ToSMBVal, is written as 0, the
                    // byte that getVol turns back into 128.
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_V_5) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, 0x1, (vt.DDRRef2ToSMBVal[pos] == 128) ? (byte)0x0 : (byte)vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_V_6:

                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x01, 0x03, 0x00, -1, -1, -1);

                    if (SystemInfor((int)SYSTEMINFOR.DRAM_V_6) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, 0x2, (vt.DDRRef2ToSMBVal[pos] == 128) ? (byte)0x0 : (byte)vt.DDRRef2ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DRAM_V_1:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_V_1) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, 0x1, (vt.DDRRef4ToSMBVal[pos] == 128) ? (byte)0x0 : (byte)vt.DDRRef4ToSMBVal[pos]);
                    break;
                
                case (int)SYSTEMINFOR.GPU_V:
                    if (SystemInfor((int)SYSTEMINFOR.GPU_V) != "")
                    {
                        // GT voltage goes through setGTVol and marks VOL/GPU "on", so getVol reads
                        // it back with getGTOffset.
                        setGTVol((int)vt.DDRRef5[pos]);
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;
                
                case (int)SYSTEMINFOR.DDR_VREF:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, 0x3, (vt.DDRRef6ToSMBVal[pos] == 128) ? (byte)0x0 : (byte)vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.PCH_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_VOL) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, 0x2, (vt.DDRRef7ToSMBVal[pos] == 128) ? (byte)0x0 : (byte)vt.DDRRef7ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_V:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_V) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL8_SLV, 0x3, (vt.DDRRef8ToSMBVal[pos] == 128) ? (byte)0x0 : (byte)vt.DDRRef8ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_REF_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_REF_VOL) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL9_SLV, 0x3, (vt.DDRRef9ToSMBVal[pos] == 128) ? (byte)0x0 : (byte)vt.DDRRef9ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_SOC_VOL:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_SOC_VOL) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL10_SLV, 0x1, (vt.DDRRef10ToSMBVal[pos] == 128) ? (byte)0x0 : (byte)vt.DDRRef10ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.CPU_SA_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_SA_OFFSET) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case (int)SYSTEMINFOR.GPU_V_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.GPU_V_OFFSET) != "")
                        setVolOffset(0x2, (int)vt.VolOffset2[pos]);
                    break;
                case (int)SYSTEMINFOR.DRAM_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_OFFSET) != "")
                        setVolOffset(0x1, (int)vt.VolOffset3[pos]);
                    break;
                case (int)SYSTEMINFOR.CPU_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_OFFSET) != "")
                        setVolOffset(0x3, (int)vt.VolOffset4[pos]);
                    break;
                case (int)SYSTEMINFOR.SOC_V_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.SOC_V_OFFSET) != "")
                        setVolOffset(0x4, (int)vt.VolOffset5[pos]);
                    break;
                case (int)SYSTEMINFOR.DLVR_BYPASS_IA_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.DLVR_BYPASS_IA_OFFSET) != "")
                        setVolOffset(0x5, (int)vt.VolOffset6[pos]);
                    break;
            }

        }

        #region pelravel dragon specification

        /// <summary>
        /// Returns the label or flag for item number info, and an empty string when the board lacks
        /// the item; the rest of the class treats any non-empty result as support. Numbers 100 to
        /// 105 describe the clock, SMBus and Super I/O parts, 110 and 111 test single bits of the
        /// BIOS flags, and several items exist only when sMB contains "Z3".
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string returnvalue = "";
            byte isWrite = 0;

            switch (info)
            {
                case 100: //clock gen smbus
                    returnvalue = "Intel";
                    break;

                case 101: //FSB smbus
                    returnvalue = sMB;
                    break;
                case 102: //FSB & clock gen frequency
                    returnvalue = "Intel";
                    break;
                case 103: //FSB & clock gen frequency
                    returnvalue = sMB;
                    break;
                case 104: //super IO vender
                    returnvalue = "Nuvoton";
                    break;
                case 105: //super IO chipcode
                    returnvalue = GetSuperIO();
                    break;
                case 3:
                    //Need to mandate to enable this item for CFL, otherwise OC-Explorer
                    //or Command center will not control RING, because read mailbox always 
                    //return 0x100.
                    returnvalue = (this.CPU.LockMailBox()) ? "" : "Ring Ratio";
                    break;
                case 4:
                    returnvalue = "CPU Ratio";
                    break;
                case 1:
                    returnvalue = "1";
                    break;
                case 2:
                    returnvalue = "1";
                    break;

                case 5:

                    // Base clock (5), core voltage (6), GT voltage (21) and item 77 depend on sMB
                    // containing "Z3"; on other boards they are empty.
                    returnvalue = (sMB.Contains("Z3")) ? "Base Clock (MHz)" : "";

                    break;
                case 36:
                    returnvalue = "1";
                    break;
                case 39:
                    returnvalue = "1";
                    break;

                case 6:
                    returnvalue = (sMB.Contains("Z3")) ? "CPU Core voltage" : "";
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
                    returnvalue = "DRAM voltage";
                    break;
                case 16:
                    returnvalue = "DDR VREF";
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
                    returnvalue = (sMB.Contains("Z3")) ? "GT voltage" : "";
                    break;
                case 22:
                    break;
                case 23:
                    returnvalue = "PCH voltage";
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
                    break;
                case 44:
                    break;
                case 45:
                    break;
                case 46:
                    break;
                case 47:
                    break;
                case 48:
                    break;
                case 33:
                    break;
                case 59:
                    returnvalue = "CPU fan 1";
                    break;
                case 60:
                    break;
                case 61:
                    returnvalue = "SYS fan 1";
                    break;
                case 62:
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
                    returnvalue = "1";
                    break;
                case 77:
                    returnvalue = (sMB.Contains("Z3")) ? "1" : "";
                    break;
                case 79:         //new bios(H81)cpu temp high and fan total speed
                    returnvalue = "";
                    break;
                case 81: //CPU temp
                    returnvalue = "CPU";
                    break;
                case 93: //CPU socket temp
                    returnvalue = "CPU socket";
                    break;
                case 82: //system temp
                    returnvalue = "System";
                    break;
                case 83: //Chipset temp
                    returnvalue = "MOS";
                    break;
                    
                case 96: //audio chipset vender
                    returnvalue = "Realtek";
                    break;
                case 97: //audio chipset
                    break;
                case 99: //LAN vender
                    returnvalue = "Realtek";
                    break;
                case 109: //supper resolution
                    returnvalue = "1";
                    break;
                case 111:
                    // Bit 7 of the converted byte decides the flag: 0x80 or 0xC3 return "1", 0x7F
                    // returns empty.
                    isWrite = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    returnvalue = ((isWrite >> 7) == 1) ? "1" : "";
                    break;
                case 110:
                    isWrite = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Bit 6 is masked before shifting, so 0x40 or 0xC0 return "1" and 0x80 returns
                    // empty.
                    isWrite = (byte)(isWrite & 0x40);
                    returnvalue = ((isWrite >> 6) == 1) ? "1" : "";
                    break;
            }
            return returnvalue;
        }

        /// <summary>
        /// Returns the display name for item info, mostly from Application.Current.FindResource so
        /// the text follows the loaded WPF resources; FindResource throws when a key is missing.
        /// Named items are the ring ratio, core and GT voltage (only with "Z3" in sMB), DRAM, DDR
        /// VREF and PCH voltage, two fans and four temperatures; every other number gives an empty
        /// string.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string returnvalue = "";

            switch (info)
            {
                case 3:
                    //Need to mandate to enable this item for CFL, otherwise OC-Explorer
                    //or Command center will not control RING, because read mailbox always 
                    //return 0x100.
                    returnvalue = (this.CPU.LockMailBox()) ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;
                case 6:
                    returnvalue = (sMB.Contains("Z3")) ? (string)System.Windows.Application.Current.FindResource("m_CPUCore_V") : "";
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
                    returnvalue = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 16:
                    returnvalue = "DDR VREF";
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
                    returnvalue = (sMB.Contains("Z3")) ? (string)System.Windows.Application.Current.FindResource("m_GT_V") : "";
                    break;
                case 22:
                    break;
                case 23:
                    returnvalue = (string)System.Windows.Application.Current.FindResource("m_PCH_V");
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
                    break;
                case 44:
                    break;
                case 45:
                    break;
                case 46:
                    break;
                case 47:
                    break;
                case 48:
                    break;
                case 59:
                    returnvalue = "CPU fan 1";
                    break;
                case 60:
                    returnvalue = "";
                    break;
                case 61:
                    returnvalue = "SYS fan 1";
                    break;
                case 62:
                    returnvalue = "";
                    break;
                case 63:
                    returnvalue = "";
                    break;
                case 64:
                    returnvalue = "";
                    break;
                case 65:
                    break;
                case 81: //CPU temp
                    // Differs from SystemInfor, which returns "CPU" for item 81.
                    returnvalue = "CPU core";
                    break;
                case 93: //CPU socket temp
                    returnvalue = "CPU socket";
                    break;
                case 82: //system temp
                    returnvalue = (string)System.Windows.Application.Current.FindResource("m_SYS");
                    break;
                case 83: //Chipset temp
                    returnvalue = "MOS";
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
                    returnvalue = "";
                    break;
                case 72:
                    returnvalue = "";
                    break;
                case 73:
                    break;
                case 74:
                    break;
                case 75:
                    returnvalue = "";
                    break;
                case 76:
                    returnvalue = "";
                    break;
                case 77:
                    break;
                case 78:
                    break;
                case 79: //H81H97 CPU High Alarm
                    returnvalue = "";
                    break;
                case 80: //H81H97 fan total speed
                    returnvalue = "";
                    break;
            }

            return returnvalue;
        }

        #endregion
    }
}
