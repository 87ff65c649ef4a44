/*
 * Adapts the Mainboard base class to one board: it builds lookup lists that link register codes
 * and mailbox values to voltages, reads temperatures and voltages from sensor indices, SMBus
 * registers, BIOS settings and an INI file, and writes chosen settings back. The constructor fills
 * the lists for SYSTEMINFOR values 0 to 31 through buildTable, then adjusts two fan-mode registers
 * and sets base-class sensor fields. SystemInfor acts as a gate: an empty string for an item makes
 * buildTable skip its list and getVol and setVol skip the hardware access, and several items
 * depend on whether the model string contains "Z3". Callers work in list positions: getVol returns
 * the present value divided by 100000 together with its index, getVolDefault, IsWarningLevel and
 * getWarningLevel answer in indices, and setVol takes an index and writes the matching code or
 * value. Hardware readings are cached in m_ fields, so calls with bHWAction false return the last
 * value without touching hardware.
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
    /// Voltage information for specific motherboard H310
    /// </summary>
    class MS7B29_1 : Mainboard
    {
        #region Enum
        /// <summary>
        /// Device I2C/SMBus Address
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        { 
            /// <summary>
            /// Address of the clock generator device
            /// </summary>
            CLOCK_GEN = 0xD2,
            /// <summary>
            /// SMBus address of Voltage device 1
            /// </summary>
            VOL1_SLV = 0x80,
            /// <summary>
            /// Port number of Voltage device 1
            /// </summary>
            VOL1_PORT = 0x00,
            /// <summary>
            /// SMBus address of Voltage device 2
            /// </summary>
            VOL2_SLV = 0x20,
            /// <summary>
            /// Port number of Voltage device 2
            /// </summary>
            VOL2_PORT = 0x01,
            /// <summary>
            /// SMBus address of Voltage device 3
            /// </summary>
            VOL3_SLV = 0x20,
            /// <summary>
            /// Port number of Voltage device 3
            /// </summary>
            VOL3_PORT = 0x02,
            /// <summary>
            /// SMBus address of Voltage device 4
            /// </summary>
            VOL4_SLV = 0x2A,
            /// <summary>
            /// Port number of Voltage device 4
            /// </summary>
            VOL4_PORT = 0x02,
            /// <summary>
            /// SMBus address of Voltage device 5
            /// </summary>
            VOL5_SLV = 0x26,
            /// <summary>
            /// Port number of Voltage device 5
            /// </summary>
            VOL5_PORT = 0x03,
            /// <summary>
            /// SMBus address of Voltage device 6
            /// </summary>
            VOL6_SLV = 0x26,
            /// <summary>
            /// Port number of Voltage device 6
            /// </summary>
            VOL6_PORT = 0x01,

            /// <summary>
            /// SMBus address of Reference Voltage device 1
            /// </summary>
            REFVOL1_SLV = 0x28,
            /// <summary>
            /// Port number of Reference Voltage device 1
            /// </summary>
            REFVOL1_PORT = 0x03,
            /// <summary>
            /// SMBus address of Reference Voltage device 2
            /// </summary>
            REFVOL2_SLV = 0x28,
            /// <summary>
            /// Port number of Reference Voltage device 2
            /// </summary>
            REFVOL2_PORT = 0x01,
            /// <summary>
            /// SMBus address of Reference Voltage device 3
            /// </summary>
            REFVOL3_SLV = 0x28,
            /// <summary>
            /// Port number of Reference Voltage device 3
            /// </summary>
            REFVOL3_PORT = 0x02,
            /// <summary>
            /// SMBus address of Reference Voltage device 4
            /// </summary>
            REFVOL4_SLV = 0x2A,
            /// <summary>
            /// Port number of Reference Voltage device 4
            /// </summary>
            REFVOL4_PORT = 0x01,
            /// <summary>
            /// SMBus address of Reference Voltage device 5
            /// </summary>
            REFVOL5_SLV = 0x80,
            /// <summary>
            /// Port number of Reference Voltage device 5
            /// </summary>
            REFVOL5_PORT = 0x01,
            /// <summary>
            /// SMBus address of Reference Voltage device 6
            /// </summary>
            REFVOL6_SLV = 0x2A,
            /// <summary>
            /// Port number of Reference Voltage device 6
            /// </summary>
            REFVOL6_PORT = 0x03,
            /// <summary>
            /// SMBus address of Reference Voltage device 7
            /// </summary>
            REFVOL7_SLV = 0x26,
            /// <summary>
            /// Port number of Reference Voltage device 7
            /// </summary>
            REFVOL7_PORT = 0x02,
            /// <summary>
            /// SMBus address of Reference Voltage device 8
            /// </summary>
            REFVOL8_SLV = 0x20,
            /// <summary>
            /// Port number of Reference Voltage device 8
            /// </summary>
            REFVOL8_PORT = 0x03,
            /// <summary>
            /// SMBus address of Reference Voltage device 9
            /// </summary>
            REFVOL9_SLV = 0x2A,
            /// <summary>
            /// Port number of Reference Voltage device 9
            /// </summary>
            REFVOL9_PORT = 0x03,
            /// <summary>
            /// SMBus address of Reference Voltage device 10
            /// </summary>
            REFVOL10_SLV = 0x26,
            /// <summary>
            /// Port number of Reference Voltage device 10
            /// </summary>
            REFVOL10_PORT = 0x01,

            /// <summary>
            /// SMBus address of HW 2nd voltage monitor
            /// </summary>
            HW_MONITOR2 = 0x5C,
            /// <summary>
            /// SMBus address of HW 3rd voltage monitor
            /// </summary>
            HW_MONITOR3 = 0x5A,
        };
        /// <summary>
        /// Define threshold of voltage to get range of value
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// Upper Threshold of FSB
            /// </summary>
            FSB_Upper = 103,
            /// <summary>
            /// Lower Threshold of FSB
            /// </summary>
            FSB_Lower = 97,

            /// <summary>
            /// Limits use the same scale as the voltage lists, which getVol divides by 100000, so
            /// Vol1_Upper 136000 corresponds to a returned 1.36. IsWarningLevel compares a list
            /// entry against the Upper value with &gt;=, and getWarningLevel turns the Upper value
            /// into a maximum index.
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
            /// RefVol_Upper serves SMBUS_DDRVOLTAGE1, whose DDRRef list runs from 124000 to 377000;
            /// 281000 is code 31 at index 157, so positions from 157 upward warn.
            /// </summary>
            RefVol_Upper = 281000,
            RefVol_Lower = 0,
            /// <summary>
            /// RefVol2_Upper is shared by SMBUS_DDRVOLTAGE2 and SMBUS_DDRVOLTAGE3, since both items
            /// are looked up in the DDRRef2 list.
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
            RefVol10_Upper = 350000,
            RefVol10_Lower = 0,

            /// <summary>
            /// Offset limits are compared against the VolOffset lists, which hold i * 100 for i
            /// from 0 to 990; 5000 sits at index 50, 10000 at 100 and 20000 at 200.
            /// VolOffset2_Upper covers both DRAM offsets and VolOffset4_Upper covers the SOC offset
            /// and both PCH offsets.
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
        };
        #endregion
        
        #region public methods
        /// <summary>
        /// Opens the INI file that getVol and setVol use to remember user-set CPU and GT voltages,
        /// builds the lookup lists, clears one bit in two fan-mode registers and finally assigns
        /// base-class sensor and fan fields.
        /// </summary>
        public MS7B29_1()
        {
            int fanMode1, fanMode2;
            // The path is joined by plain concatenation, so MOTHERBOARD_VARIABLE.strWindir must
            // end with a path separator for the file to sit under that directory.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            // Runs buildTable for SYSTEMINFOR values 0 through 31 on thread-pool threads in no
            // fixed order; values outside that range get no list here. Each case fills its own vt
            // lists, except that the two SYSFAN_CONTROL_SPEED_IDX cases both append to csFanCtl.
            Parallel.For(0, 32, i =>
            {
                // The cast only names the value in the log; an int with no matching enum member is
                // printed as the number itself.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

            // Read-modify-write of the modes at indices 93 and 94 of bank 0; reading first keeps
            // every bit except the one cleared below.
            fanMode1 = Class_PELRAVELSuperIOService.hw_getnFanMode(0, 93);
            fanMode2 = Class_PELRAVELSuperIOService.hw_getnFanMode(0, 94);
            // 247 is 0xF7, so the AND clears bit 3 and keeps the other seven bits as read; for
            // example 0x0C becomes 0x04.
            fanMode1 &= 247;
            fanMode2 &= 247;
            Class_PELRAVELSuperIOService.hw_setnFanMode(0, 93, fanMode1);
            Class_PELRAVELSuperIOService.hw_setnFanMode(0, 94, fanMode2);

            // nCPUtemp2 is the index getTemp passes to hw_GetnVolt for the CPU socket temperature;
            // the other fields belong to the base class and are only assigned here.
            nCPUtemp2 = 146;
            nSysFan1 = 192;
            nSysFan1_Bank = 1;
            nSysFan1_Speed = 1;
            nDefaultSysFan_1 = 0;
            nDefaultSysFanSpeed_1 = 63;
        }

        /// <summary>
        /// Returns a cached temperature for the requested SYSTEMINFOR item. Only when bHWAction is
        /// true and SystemInfor returns a non-empty string for the item does it read hardware and
        /// refresh the cache; otherwise the last stored value comes back. The two CPU core cases
        /// query the CPU service on every call, and items without a case return 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int val = 0;

            switch ((SYSTEMINFOR)Temp)
            {
                case SYSTEMINFOR.CPU_TEMPERATURE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_TEMPERATURE) != "")
                        {
                            // Reads the sensor at the base-class index nCPUtemp. 0 and 255 are
                            // treated as no reading, and the value is then computed from the CPU
                            // service as Tjmax minus getCPUCoreTemp, for example 100 - 40 = 60.
                            m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(this.nCPUtemp);
                            if (m_CPUTemp == 0 || m_CPUTemp == 255)
                            {
                                m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                            }
                        }
                    }

                    val = m_CPUTemp;
                    break;
                case SYSTEMINFOR.CPUSOCKET_TEMPERATURE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPUSOCKET_TEMPERATURE) != "")
                        {
                            // Same rule as the CPU temperature, but the reading comes from index
                            // nCPUtemp2, set to 146 in the constructor, with the same CPU-service
                            // fallback on 0 or 255.
                            m_CPUTemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp2);
                            if (m_CPUTemp2 == 0 || m_CPUTemp2 == 255)
                            {
                                m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                            }

                        }
                    }

                    val = m_CPUTemp2;

                    break;
                case SYSTEMINFOR.SYS_TEMPERATURE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYS_TEMPERATURE) != "")
                        {
                            // The system temperature comes from hw7_GetTemperature with channel 0
                            // rather than hw_GetnVolt. A result of 255 or more is discarded and
                            // the previous m_SYSTemp stays, so one bad read does not show up as
                            // 255.
                            int bufTemp = Class_PELRAVELSuperIOService.hw7_GetTemperature(0);
                            m_SYSTemp = bufTemp < 255 ? bufTemp : m_SYSTemp;
                        }
                    }

                    val = m_SYSTemp;
                    break;
                case SYSTEMINFOR.NB_TEMPERATURE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.NB_TEMPERATURE) != "")
                        {
                            // Readings below 255 replace the cache; 255 and above keep whatever
                            // m_NBTemp held before.
                            int bufTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(this.nNBtemp);
                            m_NBTemp = bufTemp < 255 ? bufTemp : m_NBTemp;
                        }
                    }

                    val = m_NBTemp;

                    break;
                case SYSTEMINFOR.SYSTEMP2_TEMPERATURE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSTEMP2_TEMPERATURE) != "")
                        {
                            // SYSTEMP2 through SYSTEMP5 follow the same keep-on-255 rule, each
                            // with its own base-class index, nSystemp2 to nSystemp5.
                            int bufTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(this.nSystemp2);
                            m_SYSTemp2 = bufTemp < 255 ? bufTemp : m_SYSTemp2;
                        }
                    }
                    val = m_SYSTemp2;
                    break;
                case SYSTEMINFOR.SYSTEMP3_TEMPERATURE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSTEMP3_TEMPERATURE) != "")
                        {
                            int bufTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(this.nSystemp3);
                            m_SYSTemp3 = bufTemp < 255 ? bufTemp : m_SYSTemp3;
                        }
                    }
                    val = m_SYSTemp3;
                    break;
                case SYSTEMINFOR.SYSTEMP4_TEMPERATURE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSTEMP4_TEMPERATURE) != "")
                        {
                            int bufTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(this.nSystemp4);
                            m_SYSTemp4 = bufTemp < 255 ? bufTemp : m_SYSTemp4;
                        }
                    }
                    val = m_SYSTemp4;
                    break;
                case SYSTEMINFOR.SYSTEMP5_TEMPERATURE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SYSTEMP5_TEMPERATURE) != "")
                        {
                            int bufTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(this.nSystemp5);
                            m_SYSTemp5 = bufTemp < 255 ? bufTemp : m_SYSTemp5;
                        }
                    }
                    val = m_SYSTemp5;
                    break;
                // Core temperature and Tjmax ignore both bHWAction and the SystemInfor gate and
                // are not cached.
                case SYSTEMINFOR.CPU_CORE_TEMPERATURE:
                    val = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case SYSTEMINFOR.CPU_CORE_TJMAX_TEMPERATURE:
                    val = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
            }

            return val;
        }

        /// <summary>
        /// Returns the present value of one voltage item divided by 100000, and its position in the
        /// matching vt list through pos1. pos1 is reset to 0 first, so a call with bHWAction false,
        /// or for an item SystemInfor leaves empty, reports index 0 with the cached m_ value. With
        /// hardware access, the SMBus cases set pos1 to the IndexOf result, which is -1 when the
        /// code read is not listed; the cached value is then left unchanged.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float val = 0;
            pos1 = 0;
            byte SMBData = 0;
            List<string> Str = new List<string>();
            string text = "";
            bool bFlag = false;

            switch ((SYSTEMINFOR)Vol)
            {
                case SYSTEMINFOR.MAILBOX_RINGVOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.MAILBOX_RINGVOLTAGE) != "")
                        {
                            // The ring ratio is taken from the INI key VOL/Ring when present,
                            // otherwise from the BIOS setting, and -1 when the BIOS lookup fails
                            // or its text does not parse. A non-numeric INI value makes
                            // Convert.ToInt16 throw, since only the BIOS path sits inside try.
                            text = read_INI.IniReadValue("VOL", "Ring");
                            if (string.IsNullOrWhiteSpace(text))
                            {
                                text = Class_MSIBIOSDataService.GetBIOS(ref Str, "Ring Ratio", ref bFlag);
                                if (bFlag)
                                {
                                    try
                                    {
                                        val = Class_LogMessage.StringToInt(text);
                                    }
                                    catch (Exception)
                                    {
                                        val = -1;
                                    }
                                }
                                else
                                    val = -1;
                            }
                            else
                                val = Convert.ToInt16(text);
                            
                            
                            // pos1 becomes the index of the ratio in vt.RingRatio, or -1 when the
                            // ratio is not listed.
                            pos1 = vt.RingRatio.IndexOf(val);
                        }
                    }

                    // This case returns the index rather than the ratio: val takes pos1 and then
                    // goes through the shared division by 100000, so index 12 comes back as
                    // 0.00012 while pos1 carries 12.
                    val = pos1;
                    break;
                case SYSTEMINFOR.MAILBOX_CPUVOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.MAILBOX_CPUVOLTAGE) != "")
                        {
                            // After setVol stores a CPU voltage it writes VOL/CPU = on, and from
                            // then on the value comes from getVCoreOffset instead of the BIOS
                            // setting.
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                // Looks the setting up by name first and, if that fails, by the
                                // name with a trailing space inside the Overclocking group; bFlag
                                // tells whether either lookup found it.
                                text = Class_MSIBIOSDataService.GetBIOS(ref Str, "CPU Core Voltage", ref bFlag);

                                if (!bFlag)
                                    text = Class_MSIBIOSDataService.GetBIOSC(ref Str, "CPU Core Voltage ", "Overclocking", ref bFlag);

                                if (bFlag)
                                {
                                    try
                                    {
                                        int _num = (int)Class_LogMessage.StringToInt(text);
                                        // A positive parsed number is multiplied by 100 into list
                                        // units, so 1200 becomes 120000 and is later returned as
                                        // 1.2; zero, a negative number or a parse exception fall
                                        // back to getVCoreOffset.
                                        m_Vol1 = _num > 0 ? _num * 100 : getVCoreOffset();
                                        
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

                            // Snaps the value onto the Vol1 list: entries are ordered by
                            // GetVoltageDiscount against m_Vol1 and the first is taken, and
                            // OrderBy keeps list order for ties. First throws on an empty list, so
                            // this depends on buildTable having built Vol1 under the same
                            // SystemInfor check.
                            pos1 = vt.Vol1.IndexOf((int)(from n in vt.Vol1
                                                         orderby GetVoltageDiscount(m_Vol1, n) ascending
                                                         select n).First<long>());

                            // m_Vol1 is replaced by the chosen entry, so after a hardware read the
                            // cached value is always one of the listed steps.
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];
                        }

                    }
                    val = m_Vol1;
                    break;
                case SYSTEMINFOR.HW_CPU_L16VOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_CPU_L16VOLTAGE) != "")
                        {
                            // The register 0x20 value is multiplied by 100 into list units, the
                            // same factor setVol divides by when writing it, and the result is
                            // replaced by the Vol2 entry that GetVoltageDiscount ranks first.
                            m_Vol2 = pv3203.getVolReg(0x20) * 100L;
                            m_Vol2 = (from n in vt.Vol2
                                      orderby GetVoltageDiscount(m_Vol2, n) ascending
                                      select n).First<long>();
                            pos1 = vt.Vol2.IndexOf(m_Vol2);
                        }

                    }
                    val = m_Vol2;
                    break;
                case SYSTEMINFOR.SMBUS_SASVOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SMBUS_SASVOLTAGE) != "")
                        {
                            // Reads address 0x20, port 0x02, the pair listed as VOL3_SLV and
                            // VOL3_PORT. Convert.ToByte throws when the value read is outside 0 to
                            // 255.
                            SMBData = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x02));
                            // A read of 0x80 is treated as code 0, mirroring setVol, which writes
                            // 0 whenever a list code is 0x80; code 0 in Vol3ToSMBVal sits at index
                            // 35 and gives 95000.
                            if (SMBData == 0x80)
                                SMBData = 0;
                             // The code list and the value list are filled side by side, so the
                             // same index finds the voltage; a code that is not listed, such as
                             // 110, leaves m_Vol3 unchanged and pos1 at -1.
                             pos1 = vt.Vol3ToSMBVal.IndexOf(SMBData);
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    val = m_Vol3;

                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL1VOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SMBUS_PCIEPLL1VOLTAGE) != "")
                        {
                            // Address 0x2A, port 0x02, the VOL4 pair. Code 0 is index 40 and
                            // 100000; codes 129 to 168 lie below it in 1000 steps.
                            SMBData = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x02));
                            if (SMBData == 0x80)
                                SMBData = 0;
                            pos1 = vt.Vol4ToSMBVal.IndexOf(SMBData);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    val = m_Vol4;
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL2VOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SMBUS_PCIEPLL2VOLTAGE) != "")
                        {
                            // Address 0x26, port 0x03, the VOL5 pair. Code 0 is index 60 and
                            // 120000; codes 1 to 80 add 1000 each, up to 200000.
                            SMBData = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                            if (SMBData == 0x80)
                                SMBData = 0;
                            pos1 = vt.Vol5ToSMBVal.IndexOf(SMBData);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    val = m_Vol5;
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL3VOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SMBUS_PCIEPLL3VOLTAGE) != "")
                        {
                            // Address 0x26, port 0x01, the VOL6 pair, reported by SystemInfor as
                            // the DRAM voltage. Its index also feeds buildRefVolTable2 and the
                            // stepped write in setVol; code 0 gives 120000 and code 100 gives
                            // 220000.
                            SMBData = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                            if (SMBData == 0x80)
                                SMBData = 0;
                            pos1 = vt.Vol6ToSMBVal.IndexOf(SMBData);
                            if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                                m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    val = m_Vol6;
                    break;
                case SYSTEMINFOR.SMBUS_DDRVOLTAGE1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SMBUS_DDRVOLTAGE1) != "")
                        {
                            // Address 0x28, port 0x03, the REFVOL1 pair, looked up in the DDRRef
                            // list, where code 0 is index 126 and 250000.
                            SMBData = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x03));
                            if (SMBData == 0x80)
                                SMBData = 0;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(SMBData);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    val = m_RefVol1;
                    break;
                case SYSTEMINFOR.SMBUS_DDRVOLTAGE2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SMBUS_DDRVOLTAGE2) != "")
                        {
                            // Address 0x28, port 0x01, the REFVOL2 pair. Here the substitution
                            // runs the other way: a read of 0 becomes 0x80, because DDRRef2 codes
                            // contain no 0 and setVol writes the 0x80 entry as 0, so reading 0
                            // back returns to that entry.
                            SMBData = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                            if (SMBData == 0x00)
                                SMBData = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(SMBData);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }
                    val = m_RefVol2;
                    break;
                case SYSTEMINFOR.SMBUS_DDRVOLTAGE3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SMBUS_DDRVOLTAGE3) != "")
                        {
                            // SMBUS_DDRVOLTAGE3 reads port 0x02 of the same address but uses the
                            // DDRRef2 lists, as getVolDefault, IsWarningLevel and setVol do for
                            // this item, so its indices agree across those methods.
                            SMBData = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
                            if (SMBData == 0x00)
                                SMBData = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(SMBData);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }
                    val = m_RefVol3;
                    break;
                case SYSTEMINFOR.SMBUS_PCIE2VOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SMBUS_PCIE2VOLTAGE) != "")
                        {
                            // Address 0x2A, port 0x01, the REFVOL4 pair, looked up in DDRRef4,
                            // which has the same layout and values as Vol4.
                            SMBData = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x01));
                            if (SMBData == 0x80)
                                SMBData = 0;

                            pos1 = vt.DDRRef4ToSMBVal.IndexOf(SMBData);
                            if (pos1 >= 0 && pos1 < vt.DDRRef4.Count())
                                m_RefVol4 = vt.DDRRef4[pos1];
                        }
                    }
                    val = m_RefVol4;
                    break;
                case SYSTEMINFOR.SMBUS_SOCVOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SMBUS_SOCVOLTAGE) != "")
                        {
                            //Get from CPU GT voltage
                            if (!read_INI.IniReadValue("VOL", "GPU").Equals("on"))
                            {
                                // The SOC item carries the CPU GT voltage: the BIOS lookup, the
                                // INI VOL/GPU switch and the getGTOffset fallback mirror the CPU
                                // core case, and the result is snapped onto DDRRef5, which has the
                                // same layout as Vol1.
                                text = Class_MSIBIOSDataService.GetBIOS(ref Str, "CPU GT Voltage", ref bFlag);

                                if (!bFlag)
                                    text = Class_MSIBIOSDataService.GetBIOSC(ref Str, "CPU GT Voltage ", "Overclocking", ref bFlag, "false");

                                if (bFlag)
                                {
                                    try
                                    {
                                        int _num = (int)Class_LogMessage.StringToInt(text);
                                        // As for the core voltage, a positive number times 100 is
                                        // used, and zero, a negative number or a parse failure
                                        // fall back to getGTOffset.
                                        m_RefVol5 = _num > 0 ? _num * 100 : getGTOffset();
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
                            // Same ordering by GetVoltageDiscount as for Vol1, after which
                            // m_RefVol5 takes the chosen DDRRef5 entry.
                            pos1 = vt.DDRRef5.IndexOf((int)(from n in vt.DDRRef5
                                                            orderby GetVoltageDiscount(m_RefVol5, n) ascending
                                                            select n).First<long>());

                            if (pos1 >= 0 && pos1 < vt.DDRRef5.Count())
                                m_RefVol5 = vt.DDRRef5[pos1];

                        }

                    }

                    val = m_RefVol5;
                    break;
                case SYSTEMINFOR.SMBUS_SAMVOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SMBUS_SAMVOLTAGE) != "")
                        {
                            // Address 0x2A, port 0x03, the REFVOL6 pair, looked up in DDRRef6.
                            SMBData = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x03));
                            if (SMBData == 0x80)
                                SMBData = 0;

                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(SMBData);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                                m_RefVol6 = vt.DDRRef6[pos1];
                        }

                    }
                    val = m_RefVol6;
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL4VOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SMBUS_PCIEPLL4VOLTAGE) != "")
                        {
                            // Address 0x26, port 0x02, the REFVOL7 pair. DDRRef7 only has codes
                            // 128 to 163, so a read of 0 is treated as 0x80, the 105000 entry,
                            // matching setVol, which writes code 0x80 as 0.
                            SMBData = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));
                            if (SMBData == 0x00)
                                SMBData = 0x80;
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(SMBData);
                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                                m_RefVol7 = vt.DDRRef7[pos1];
                        }

                    }
                    val = m_RefVol7;
                    break;
                case SYSTEMINFOR.SMBUS_PVDDVOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SMBUS_PVDDVOLTAGE) != "")
                        {
                            // Address 0x20, port 0x03, the REFVOL8 pair, looked up in DDRRef8.
                            SMBData = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x03));
                            if (SMBData == 0x80)
                                SMBData = 0;

                            pos1 = vt.DDRRef8ToSMBVal.IndexOf(SMBData);
                            if (pos1 >= 0 && pos1 < vt.DDRRef8.Count())
                                m_RefVol8 = vt.DDRRef8[pos1];

                        }
                    }
                    val = m_RefVol8;
                    break;
                case SYSTEMINFOR.SMBUS_PCIE3VOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SMBUS_PCIE3VOLTAGE) != "")
                        {
                            // Reads address 0x2A, port 0x03, the same pair as SMBUS_SAMVOLTAGE
                            // (REFVOL9 and REFVOL6 share it), but interprets the code through
                            // DDRRef9.
                            SMBData = Convert.ToByte(Class_MSISMBService.ByteRead(0x2A, 0x03));
                            if (SMBData == 0x80)
                                SMBData = 0;

                            pos1 = vt.DDRRef9ToSMBVal.IndexOf(SMBData);
                            if (pos1 >= 0 && pos1 < vt.DDRRef9.Count())
                                m_RefVol9 = vt.DDRRef9[pos1];

                        }
                    }
                    val = m_RefVol9;
                    break;
                case SYSTEMINFOR.SMBUS_PCIE4VOLTAGE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.SMBUS_PCIE4VOLTAGE) != "")
                        {
                            // Reads address 0x26, port 0x01, the same register as
                            // SMBUS_PCIEPLL3VOLTAGE (REFVOL10 and VOL6 share the pair), but
                            // interprets the code through DDRRef10, where code 0 means 330000.
                            SMBData = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                            if (SMBData == 0x80)
                                SMBData = 0;

                            pos1 = vt.DDRRef10ToSMBVal.IndexOf(SMBData);
                            if (pos1 >= 0 && pos1 < vt.DDRRef10.Count())
                                m_RefVol10 = vt.DDRRef10[pos1];

                        }
                    }
                    val = m_RefVol10;
                    break;

                case SYSTEMINFOR.HW_DRAM1_V_OFFSET:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_DRAM1_V_OFFSET) != "")
                        {
                            // Each offset item reads getVolOffset with its own channel number:
                            // DRAM1 uses 0, DRAM2 2, VCCSF 1, SOC 3, PCH VCCIN 4 and HW_PCH_0P95V
                            // 5, and setVol writes with the same numbers. No snapping is done, so
                            // IndexOf finds only readings that are exact multiples of 100 up to
                            // 99000.
                            m_VolOffset1 = getVolOffset(0);
                            pos1 = vt.VolOffset1.IndexOf((int)m_VolOffset1);
                        }
                    }

                    val = m_VolOffset1;

                    break;
                case SYSTEMINFOR.HW_DRAM2_V_OFFSET:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_DRAM2_V_OFFSET) != "")
                        {
                            m_VolOffset2 = getVolOffset(2);
                            pos1 = vt.VolOffset2.IndexOf((int)m_VolOffset2);
                        }
                    }

                    val = m_VolOffset2;
                    break;
                case SYSTEMINFOR.HW_CPU_VCCSFOFFSET:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_CPU_VCCSFOFFSET) != "")
                        {
                            m_VolOffset3 = getVolOffset(1);
                            pos1 = vt.VolOffset3.IndexOf((int)m_VolOffset3);
                        }
                    }

                    val = m_VolOffset3;
                    break;
                case SYSTEMINFOR.HW_CPU_SOCOFFSET:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_CPU_SOCOFFSET) != "")
                        {
                            m_VolOffset4 = getVolOffset(3);
                            pos1 = vt.VolOffset4.IndexOf((int)m_VolOffset4);
                        }
                    }

                    val = m_VolOffset4;
                    break;
                case SYSTEMINFOR.HW_PCH_VCCIN:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_PCH_VCCIN) != "")
                        {
                            m_VolOffset5 = getVolOffset(4);
                            pos1 = vt.VolOffset5.IndexOf((int)m_VolOffset5);
                        }
                    }

                    val = m_VolOffset5;
                    break;
                case SYSTEMINFOR.HW_PCH_0P95V:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_PCH_0P95V) != "")
                        {
                            m_VolOffset6 = getVolOffset(5);
                            pos1 = vt.VolOffset6.IndexOf((int)m_VolOffset6);
                        }
                    }

                    val = m_VolOffset6;
                    break;
                case SYSTEMINFOR.HW_CPU_CORE:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_CPU_CORE) != "")
                        {
                            // Reads index 139 once, without retry. The reading is multiplied by
                            // 100 and the shared division by 100000 makes the net scale 1/1000, so
                            // 1200 is returned as 1.2.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                        }
                    }

                    val = m_HWVol1 * 100;
                    break;
                case SYSTEMINFOR.HW_CPU_NBSVID:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_CPU_NBSVID) != "")
                        {
                            // Retries while the reading is zero or negative: i is checked after
                            // each read and the loop breaks once i exceeds 5, so at most seven
                            // reads are made and the last one is kept even if it is still not
                            // positive.
                            int i = 0;
                            do
                            {
                                // This index's reading is doubled before caching, as is index 128
                                // for HW_SVOLTAGE1; for example 600 becomes 1200 and is returned
                                // as 1.2.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2.0f;
                                if (i > 5)
                                    break;
                                else
                                    i++;
                            } while (m_HWVol2 <= 0);
                        }
                    }

                    val = m_HWVol2 * 100;
                    break;
                case SYSTEMINFOR.HW_CPU_GT1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_CPU_GT1) != "")
                        {
                            int i = 0;
                            do
                            {
                                // Index 134 is read here and also by HW_SVOLTAGE2 and
                                // HW_SVOLTAGE3, each caching the result in its own field.
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                if (i > 5)
                                    break;
                                else
                                    i++;
                            } while (m_HWVol3 <= 0);

                        }

                    }

                    val = m_HWVol3 * 100;
                    break;
                case SYSTEMINFOR.HW_CPU_VDDQ:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_CPU_VDDQ) != "")
                        {
                            int i = 0;
                            do
                            {
                                // Index 138, with the same seven-read retry and no doubling.
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                                if (i > 5)
                                    break;
                                else
                                    i++;
                            } while (m_HWVol4 <= 0);
                        }

                    }

                    val = m_HWVol4 * 100;
                    break;
                case SYSTEMINFOR.HW_SVOLTAGE1:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_SVOLTAGE1) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(128) * 2.0f;
                                if (i > 5)
                                    break;
                                else
                                    i++;
                            } while (m_HWVol5 <= 0);
                        }
                    }

                    val = m_HWVol5 * 100;
                    break;
                case SYSTEMINFOR.HW_SVOLTAGE2:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_SVOLTAGE2) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                if (i > 5)
                                    break;
                                else
                                    i++;
                            } while (m_HWVol6 <= 0);

                        }

                    }

                    val = m_HWVol6 * 100;
                    break;
                case SYSTEMINFOR.HW_SVOLTAGE3:
                    if (bHWAction)
                    {
                        if (SystemInfor((int)SYSTEMINFOR.HW_SVOLTAGE3) != "")
                        {
                            int i = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                if (i > 5)
                                    break;
                                else
                                    i++;
                            } while (m_HWVol7 <= 0);
                        }

                    }

                    val = m_HWVol7 * 100;
                    break;
            }

            // Shared exit: every case's val is divided by 100000, so list value 120000 is returned
            // as 1.2.
            float result = (val / 100000f);
            return result;
        }

        /// <summary>
        /// Returns the list index of the default setting for an item, as a double, or -1 when the
        /// item has no case or the default is not listed. The lists must already be built: the
        /// cases that look at entry [0] throw on an empty list.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double dPos1 = -1;
            switch ((SYSTEMINFOR)Vol)
            {
                case SYSTEMINFOR.MAILBOX_RINGVOLTAGE:
                    dPos1 = 0;
                    break;
                case SYSTEMINFOR.MAILBOX_CPURATIO:
                    int _minValue=0, _maxValue=0;
                    // The lowest non-turbo ratio from the CPU service is taken as the default, and
                    // its index in vt.Multiplier is returned.
                    Class_MSICPUService.getCPUMaxMinNonTurboRatio(ref _minValue, ref _maxValue);
                    dPos1 = vt.Multiplier.IndexOf(_minValue);
                    break;
                case SYSTEMINFOR.MAILBOX_GRAPHICSDEFAULTRATIO:
                    // The gate checks MAILBOX_CPUFLEXRATIO, for which SystemInfor always returns
                    // "1", so the memory read runs whenever this case is asked for.
                    if (SystemInfor((int)SYSTEMINFOR.MAILBOX_CPUFLEXRATIO) != "")
                    {
                        int rVal = 0;
                        // Reads a value at a fixed physical memory address and returns its
                        // position in vt.GPURatio, or -1 if it is not listed.
                        rVal = Class_PELRAVELCommService.readMemory(0xFED15998);
                        dPos1 = Convert.ToDouble(vt.GPURatio.IndexOf(rVal));
                    }
                    break;
                case SYSTEMINFOR.MAILBOX_CPUVOLTAGE:
                    // 120000 is the default unless the list starts with a negative entry.
                    // buildVolTable1 always puts -1 first, so with that builder the default
                    // becomes -1 and the result is index 0.
                    long _defaultVal = 120000;
                    if (vt.Vol1[0] < 0)
                        _defaultVal = -1;

                    dPos1 = vt.Vol1.IndexOf(_defaultVal);
                    break;
                case SYSTEMINFOR.HW_CPU_L16VOLTAGE:
                    // Vol2 has no -1 entry, so 105000 is looked up and found at index 45, that is
                    // (105000 - 60000) / 1000.
                    long _defaultVal2 = 105000;
                    if (vt.Vol2[0] < 0)
                        _defaultVal2 = -1;

                    dPos1 = vt.Vol2.IndexOf(_defaultVal2);
                    break;
                case SYSTEMINFOR.SMBUS_SASVOLTAGE:
                    // SMBus items default to the position of code 0, the start of each upper run:
                    // index 35 (95000) for Vol3, 40 for Vol4, 60 for Vol5 and Vol6, 126 for
                    // DDRRef.
                    dPos1 = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL1VOLTAGE:
                    dPos1 = vt.Vol4ToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL2VOLTAGE:
                    dPos1 = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL3VOLTAGE:
                    dPos1 = vt.Vol6ToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.SMBUS_DDRVOLTAGE1:
                    dPos1 = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.SMBUS_DDRVOLTAGE2:
                case SYSTEMINFOR.SMBUS_DDRVOLTAGE3:
                    // The DDRRef2 lists have no code 0, so the default is code 0x80 (128), the
                    // first entry of the upper run, equal to half the DRAM voltage read when the
                    // list was built.
                    dPos1 = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case SYSTEMINFOR.SMBUS_PCIE2VOLTAGE:
                    dPos1 = vt.DDRRef4ToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.SMBUS_SOCVOLTAGE:
                    // Same rule as the core voltage: DDRRef5 is built with a leading -1, so the
                    // default is index 0.
                    long _defaultVal3 = 100000;
                    if (vt.DDRRef5[0] < 0)
                        _defaultVal3 = -1;

                    dPos1 = vt.DDRRef5.IndexOf(_defaultVal3);
                    break;
                case SYSTEMINFOR.SMBUS_SAMVOLTAGE:
                    dPos1 = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL4VOLTAGE:
                    // DDRRef7 starts at code 128, so the default 0x80 is index 0, value 105000.
                    dPos1 = vt.DDRRef7ToSMBVal.IndexOf(0x80);
                    break;
                case SYSTEMINFOR.SMBUS_PVDDVOLTAGE:
                    dPos1 = vt.DDRRef8ToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.SMBUS_PCIE3VOLTAGE:
                    dPos1 = vt.DDRRef9ToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.SMBUS_PCIE4VOLTAGE:
                    dPos1 = vt.DDRRef10ToSMBVal.IndexOf(0);
                    break;
                case SYSTEMINFOR.HW_DRAM1_V_OFFSET:
                case SYSTEMINFOR.HW_DRAM2_V_OFFSET:
                case SYSTEMINFOR.HW_CPU_VCCSFOFFSET:
                case SYSTEMINFOR.HW_CPU_SOCOFFSET:
                case SYSTEMINFOR.HW_PCH_VCCIN:
                case SYSTEMINFOR.HW_PCH_0P95V:
                    // All six offset items use the VolOffset2 lookup; every offset list holds the
                    // same values, so code 0 is index 0 in each.
                    dPos1 = vt.VolOffset2.IndexOf(0);
                    break;
            }
            return dPos1;
        }

        /// <summary>
        /// Reports whether the list entry at pos is at or above the item's Upper limit, or for the
        /// base clock outside 97 to 103. pos must be a valid index for the item's list, because the
        /// List indexer throws otherwise; items without a case return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bWarn = false;
            switch ((SYSTEMINFOR)Vtype)
            {
                case SYSTEMINFOR.MAILBOX_FSB:
                    // The base clock is the only two-sided check: 96 and 104 warn, 97 through 103
                    // do not.
                    if (vt.FSB[pos] > (int)VOLTAGE_THRESHOLD.FSB_Upper || vt.FSB[pos] < (int)VOLTAGE_THRESHOLD.FSB_Lower)
                        bWarn = true;
                    break;
                case SYSTEMINFOR.MAILBOX_CPUVOLTAGE:
                    // Vol1 holds -1 and then 60000 upward in 500 steps, so 136000 is at index 153
                    // and every position from there up warns.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bWarn = true;
                    break;
                case SYSTEMINFOR.HW_CPU_L16VOLTAGE:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bWarn = true;
                    break;
                case SYSTEMINFOR.SMBUS_SASVOLTAGE:
                    // Vol3 reaches 116000 at code 21, index 56, so positions 56 and above warn.
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bWarn = true;
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL1VOLTAGE:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bWarn = true;
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL2VOLTAGE:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bWarn = true;
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL3VOLTAGE:
                    if (vt.Vol6[pos] >= (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bWarn = true;
                    break;
                case SYSTEMINFOR.SMBUS_DDRVOLTAGE1:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWarn = true;
                    break;
                case SYSTEMINFOR.SMBUS_DDRVOLTAGE2:
                case SYSTEMINFOR.SMBUS_DDRVOLTAGE3:
                    // DDR voltages 2 and 3 both check DDRRef2 against RefVol2_Upper, 81000.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bWarn = true;
                    break;
                case SYSTEMINFOR.SMBUS_PCIE2VOLTAGE:
                    if (vt.DDRRef4[pos] >= (int)VOLTAGE_THRESHOLD.RefVol4_Upper)
                        bWarn = true;
                    break;
                case SYSTEMINFOR.SMBUS_SOCVOLTAGE:
                    if (vt.DDRRef5[pos] >= (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bWarn = true;
                    break;
                case SYSTEMINFOR.SMBUS_SAMVOLTAGE:
                    if (vt.DDRRef6[pos] >= (int)VOLTAGE_THRESHOLD.RefVol6_Upper )
                        bWarn = true;
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL4VOLTAGE:
                    if (vt.DDRRef7[pos] >= (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bWarn = true;
                    break;
                case SYSTEMINFOR.SMBUS_PVDDVOLTAGE:
                    if (vt.DDRRef8[pos] >= (int)VOLTAGE_THRESHOLD.RefVol8_Upper)
                        bWarn = true;
                    break;
                case SYSTEMINFOR.HW_DRAM1_V_OFFSET:
                case SYSTEMINFOR.HW_DRAM2_V_OFFSET:
                    // Both DRAM offsets check VolOffset2 against 5000, which is index 50.
                    if (vt.VolOffset2[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset2_Upper)
                        bWarn = true;
                    break;
                case SYSTEMINFOR.HW_CPU_VCCSFOFFSET:
                    // The VCCSF offset warns from 10000, index 100 of VolOffset3.
                    if (vt.VolOffset3[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset3_Upper)
                        bWarn = true;
                    break;
                case SYSTEMINFOR.HW_CPU_SOCOFFSET:
                case SYSTEMINFOR.HW_PCH_VCCIN:
                case SYSTEMINFOR.HW_PCH_0P95V:
                    // The SOC offset and both PCH offsets share VolOffset4 and the 20000 limit at
                    // index 200.
                    if (vt.VolOffset4[pos] >= (int)VOLTAGE_THRESHOLD.VolOffset4_Upper)
                        bWarn = true;
                    break;
            
            }


            return bWarn;
        }

        /// <summary>
        /// Gives the index range a caller may treat as normal for an item. For voltages minIndex is
        /// set to 0 and maxIndex to the index of the entry that GetVoltageDiscount ranks first
        /// against the Upper limit; for the base clock both ends come from the 97 and 103 limits.
        /// Items without a case leave minIndex and maxIndex as passed in.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int maxVal;
            switch ((SYSTEMINFOR)Vtype)
            {
                case SYSTEMINFOR.MAILBOX_FSB:
                    // When 97 is not in vt.FSB the range starts at 0, and when 103 is not in it
                    // the range ends at the last index.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case SYSTEMINFOR.MAILBOX_CPUVOLTAGE:
                    {
                        bool bFlag = true;
                        // The chosen entry passes through a string and a double before the int
                        // cast; for these whole-number values that gives the same number as the
                        // direct cast used in the other cases.
                        string text = (from n in vt.Vol1
                                       orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, n) ascending
                                       select n).First<long>().ToString();
                        maxVal = (int)Convert.ToDouble(text);
                        // maxVal was taken from Vol1 itself, so IndexOf finds it; the 0 fallback
                        // applies only when the lookup fails.
                        if (vt.Vol1.IndexOf(maxVal) > -1)
                            maxIndex = vt.Vol1.IndexOf(maxVal);
                        else
                            maxIndex = 0;
                        bFlag = false;
                        minIndex = 0;
                    }
                    break;
                case SYSTEMINFOR.HW_CPU_L16VOLTAGE:
                    {
                        bool bFlag = true;
                        maxVal = (int)(from n in vt.Vol2
                                       orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, n) ascending
                                       select n).First<long>();
                        if (vt.Vol2.IndexOf(maxVal) > -1)
                            maxIndex = vt.Vol2.IndexOf(maxVal);
                        else
                            maxIndex = 0;
                        bFlag = false;
                        minIndex = 0;
                    }
                    break;
                case SYSTEMINFOR.SMBUS_SASVOLTAGE:
                    {
                        bool bFlag = true;
                        maxVal = (int)(from n in vt.Vol3
                                       orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, n) ascending
                                       select n).First<long>();
                        if (vt.Vol3.IndexOf(maxVal) > -1)
                            maxIndex = vt.Vol3.IndexOf(maxVal);
                        else
                            maxIndex = 0;
                        bFlag = false;
                        minIndex = 0;
                    }
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL1VOLTAGE:
                    {
                        bool bFlag = true;
                        maxVal = (int)(from n in vt.Vol4
                                       orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, n) ascending
                                       select n).First<long>();
                        if (vt.Vol4.IndexOf(maxVal) > -1)
                            maxIndex = vt.Vol4.IndexOf(maxVal);
                        else
                            maxIndex = 0;
                        bFlag = false;
                        minIndex = 0;
                    }
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL2VOLTAGE:
                    {
                        bool bFlag = true;
                        maxVal = (int)(from n in vt.Vol5
                                       orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, n) ascending
                                       select n).First<long>();
                        if (vt.Vol5.IndexOf(maxVal) > -1)
                            maxIndex = vt.Vol5.IndexOf(maxVal);
                        else
                            maxIndex = 0;
                        bFlag = false;
                        minIndex = 0;
                    }
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL3VOLTAGE:
                    {
                        bool bFlag = true;
                        maxVal = (int)(from n in vt.Vol6
                                       orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, n) ascending
                                       select n).First<long>();
                        if (vt.Vol6.IndexOf(maxVal) > -1)
                            maxIndex = vt.Vol6.IndexOf(maxVal);
                        else
                            maxIndex = 0;
                        bFlag = false;
                        minIndex = 0;

                    }
                    break;
                case SYSTEMINFOR.SMBUS_DDRVOLTAGE1:
                    {
                        bool bFlag = true;
                        maxVal = (int)(from n in vt.DDRRef
                                       orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, n) ascending
                                       select n).First<long>();
                        if (vt.DDRRef.IndexOf(maxVal) > -1)
                            maxIndex = vt.DDRRef.IndexOf(maxVal);
                        else
                            maxIndex = 0;
                        bFlag = false;
                        minIndex = 0;
                    }
                    break;
                case SYSTEMINFOR.SMBUS_DDRVOLTAGE2:
                case SYSTEMINFOR.SMBUS_DDRVOLTAGE3:
                    {
                        bool bFlag = true;
                        maxVal = (int)(from n in vt.DDRRef2
                                       orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, n) ascending
                                       select n).First<long>();
                        if (vt.DDRRef2.IndexOf(maxVal) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(maxVal);
                        else
                            maxIndex = 0;
                        bFlag = false;
                        minIndex = 0;
                    }
                    break;
                case SYSTEMINFOR.SMBUS_PCIE2VOLTAGE:
                    {
                        bool bFlag = true;
                        maxVal = (int)(from n in vt.DDRRef4
                                       orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol4_Upper, n) ascending
                                       select n).First<long>();
                        if (vt.DDRRef4.IndexOf(maxVal) > -1)
                            maxIndex = vt.DDRRef4.IndexOf(maxVal);
                        else
                            maxIndex = 0;
                        bFlag = false;
                        minIndex = 0;
                    }
                    break;
                case SYSTEMINFOR.SMBUS_SOCVOLTAGE:
                    {
                        bool bFlag = true;
                        maxVal = (int)(from n in vt.DDRRef5
                                       orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol5_Upper, n) ascending
                                       select n).First<long>();
                        if (vt.DDRRef5.IndexOf(maxVal) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(maxVal);
                        else
                            maxIndex = 0;
                        bFlag = false;
                        minIndex = 0;
                    }
                    break;
                case SYSTEMINFOR.SMBUS_SAMVOLTAGE:
                    {
                        bool bFlag = true;
                        maxVal = (int)(from n in vt.DDRRef6
                                       orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, n) ascending
                                       select n).First<long>();
                        if (vt.DDRRef6.IndexOf(maxVal) > -1)
                            maxIndex = vt.DDRRef6.IndexOf(maxVal);
                        else
                            maxIndex = 0;
                        bFlag = false;
                        minIndex = 0;
                    }
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL4VOLTAGE:
                    {
                        bool bFlag = true;
                        maxVal = (int)(from n in vt.DDRRef7
                                       orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, n) ascending
                                       select n).First<long>();
                        if (vt.DDRRef7.IndexOf(maxVal) > -1)
                            maxIndex = vt.DDRRef7.IndexOf(maxVal);
                        else
                            maxIndex = 0;
                        bFlag = false;
                        minIndex = 0;
                    }
                    break;
                case SYSTEMINFOR.SMBUS_PVDDVOLTAGE:
                    {
                        bool bFlag = true;
                        maxVal = (int)(from n in vt.DDRRef8
                                       orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol8_Upper, n) ascending
                                       select n).First<long>();
                        if (vt.DDRRef8.IndexOf(maxVal) > -1)
                            maxIndex = vt.DDRRef8.IndexOf(maxVal);
                        else
                            maxIndex = 0;
                        bFlag = false;
                        minIndex = 0;
                    }
                    break;
                case SYSTEMINFOR.HW_DRAM1_V_OFFSET:
                case SYSTEMINFOR.HW_DRAM2_V_OFFSET:
                    {
                        bool bFlag = true;
                        // Both DRAM offsets search VolOffset1 with the VolOffset2 limit; both
                        // lists hold i * 100 and both limits are 5000. Unlike the voltage cases, a
                        // failed lookup here falls back to the last index instead of 0.
                        maxVal = (int)(from n in vt.VolOffset1
                                       orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset2_Upper, n) ascending
                                       select n).First<long>();
                        if (vt.VolOffset1.IndexOf(maxVal) > -1)
                            maxIndex = vt.VolOffset1.IndexOf(maxVal);
                        else
                            maxIndex = vt.VolOffset1.Count - 1;
                        bFlag = false;
                        minIndex = 0;

                    }
                    break;
                case SYSTEMINFOR.HW_CPU_VCCSFOFFSET:
                    {
                        bool bFlag = true;
                        maxVal = (int)(from n in vt.VolOffset3
                                       orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset3_Upper, n) ascending
                                       select n).First<long>();
                        if (vt.VolOffset3.IndexOf(maxVal) > -1)
                            maxIndex = vt.VolOffset3.IndexOf(maxVal);
                        else
                            maxIndex = vt.VolOffset3.Count - 1;
                        bFlag = false;
                        minIndex = 0;
                    }
                    break;
                case SYSTEMINFOR.HW_CPU_SOCOFFSET:
                case SYSTEMINFOR.HW_PCH_VCCIN:
                case SYSTEMINFOR.HW_PCH_0P95V:
                    {
                        bool bFlag = true;
                        // The SOC offset and both PCH offsets all use VolOffset4 and its 20000
                        // limit.
                        maxVal = (int)(from n in vt.VolOffset4
                                       orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.VolOffset4_Upper, n) ascending
                                       select n).First<long>();
                        if (vt.VolOffset4.IndexOf(maxVal) > -1)
                            maxIndex = vt.VolOffset4.IndexOf(maxVal);
                        else
                            maxIndex = vt.VolOffset4.Count - 1;
                        bFlag = false;
                        minIndex = 0;
                    }
                    break;

            }

        }

        #endregion

        #region private methods
        /// <summary>
        /// Fills vt.Vol1 with a leading -1 followed by 60000 to 152000 in steps of 500, 186 entries
        /// in all. The do-while stops only when num equals vmax exactly, so vmax - vmin must stay a
        /// multiple of the step or the loop never ends.
        /// </summary>
        private void buildVolTable1()
        {
            long vmin = 60000;
            long vmax = 152000;
            
            long num = 0;
            int i = 0;
            
            // -1 takes index 0, so a real voltage sits at (value - 60000) / 500 + 1; 60000 is
            // index 1 and 120000 is index 121.
            vt.Vol1.Add(-1);
            do
            {
                num = vmin + (500 * i);
                vt.Vol1.Add(num);
                i++;
            } while (num != vmax);
        }

        /// <summary>
        /// Fills vt.Vol2 with 60000 to 200000 in steps of 1000, 141 entries, with no leading -1;
        /// the same exact-stop rule applies to vmax.
        /// </summary>
        private void buildVolTable2()
        {
            long vmin = 60000;
            long vmax = 200000;
            long num = 0;
            int i = 0;
            
            do
            {
                num = vmin + (1000 * i);
                vt.Vol2.Add(num);
                i++;
            } while (num != vmax);
        }

        /// <summary>
        /// Fills the code list Vol3ToSMBVal and the value list Vol3 side by side, so one index
        /// links a register code to its value. Codes 163 down to 129 give 60000 up to 94000, then
        /// codes 0 to 105 give 95000 to 200000, all in 1000 steps and in ascending value order.
        /// </summary>
        private void buildVolTable3()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                // The arithmetic is exact: (i - 163) * 34000 / -34 equals (163 - i) * 1000, so
                // code 150 gives 60000 + 13000 = 73000; the result is already non-negative, so
                // Math.Abs leaves it unchanged.
                vt.Vol3.Add(60000 + Math.Abs((i - 163) * 34000 / -34));
            }

            for (int i = 0; i <= 105; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                // The upper run is 95000 + i * 1000, so code 10 gives 105000.
                vt.Vol3.Add(95000 + Math.Abs(i * 105000 / 105));
            }
        }

        /// <summary>
        /// Same layout as buildVolTable3, with codes 168 to 129 for 60000 to 99000 and codes 0 to
        /// 100 for 100000 to 200000, 141 entries.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// Codes 188 to 129 give 60000 to 119000 and codes 0 to 80 give 120000 to 200000, 141
        /// entries.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(60000 + Math.Abs((i - 188) * 59000 / -59));
            }

            for (int i = 0; i <= 80; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(120000 + Math.Abs(i * 80000 / 80));
            }
        }

        /// <summary>
        /// Codes 188 to 129 give 60000 to 119000 and codes 0 to 100 give 120000 to 220000, 161
        /// entries; buildRefVolTable2 halves the entry the DRAM reading points to.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 188; i >= 129; i--)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(60000 + Math.Abs((i - 188) * 59000 / -59));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.Vol6ToSMBVal.Add(i);
                vt.Vol6.Add(120000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// Pairs code i with value i * 100 for i from 0 to 990, 991 entries from 0 to 99000; the
        /// six offset builders differ only in which lists they fill.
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
        /// Builds the lookup lists for one SYSTEMINFOR item. Ratio lists are filled only when
        /// empty, and voltage lists only when SystemInfor reports the item, the same check getVol
        /// and setVol make before using them. Apart from buildRefVolTable2, the builders append
        /// without clearing, so running this twice for a voltage item doubles its lists.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch ((SYSTEMINFOR)Vol)
            {
                case SYSTEMINFOR.MAILBOX_GRAPHICSDEFAULTRATIO:
                    if (vt.GPURatio.Count == 0)
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case SYSTEMINFOR.MAILBOX_RINGVOLTAGE:
                    if (vt.RingRatio.Count == 0)
                        CPU.BuildRingRatioTable(ref vt.RingRatio);
                    break;
                case SYSTEMINFOR.MAILBOX_CPURATIO:
                    if(vt.Multiplier.Count==0)
                        CPU.BuildCPURatioTable(ref vt.Multiplier,true);
                    break;
                case SYSTEMINFOR.MAILBOX_FSB:
                    // Unlike the ratio cases, BuildFSBTable is called even when vt.FSB already has
                    // entries.
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case SYSTEMINFOR.MAILBOX_CPUVOLTAGE:
                    // SystemInfor reports MAILBOX_CPUVOLTAGE only when the model string contains
                    // "Z3", so Vol1 exists only on such models.
                    if (SystemInfor((int)SYSTEMINFOR.MAILBOX_CPUVOLTAGE) != "")
                        buildVolTable1();
                    break;
                case SYSTEMINFOR.HW_CPU_L16VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.HW_CPU_L16VOLTAGE) != "")
                        buildVolTable2();
                    break;
                case SYSTEMINFOR.SMBUS_SASVOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.SMBUS_SASVOLTAGE) != "")
                        buildVolTable3();
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL1VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.SMBUS_PCIEPLL1VOLTAGE) != "")
                        buildVolTable4();
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL2VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.SMBUS_PCIEPLL2VOLTAGE) != "")
                        buildVolTable5();
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL3VOLTAGE:
                    // SMBUS_PCIEPLL3VOLTAGE is reported unconditionally, as the DRAM voltage, so
                    // Vol6 is always built when this value is in range of the constructor's loop.
                    if (SystemInfor((int)SYSTEMINFOR.SMBUS_PCIEPLL3VOLTAGE) != "")
                        buildVolTable6();
                    break;
                case SYSTEMINFOR.SMBUS_DDRVOLTAGE1:
                    if (SystemInfor((int)SYSTEMINFOR.SMBUS_DDRVOLTAGE1) != "")
                        buildRefVolTable();
                    break;
                case SYSTEMINFOR.SMBUS_DDRVOLTAGE2:
                    if (SystemInfor((int)SYSTEMINFOR.SMBUS_DDRVOLTAGE2) != "")
                        buildRefVolTable2();
                    break;
                case SYSTEMINFOR.SMBUS_DDRVOLTAGE3:
                    if (SystemInfor((int)SYSTEMINFOR.SMBUS_DDRVOLTAGE3) != "")
                        buildRefVolTable3();
                    break;
                case SYSTEMINFOR.SMBUS_PCIE2VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.SMBUS_PCIE2VOLTAGE) != "")
                        buildRefVolTable4();
                    break;
                case SYSTEMINFOR.SMBUS_SOCVOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.SMBUS_SOCVOLTAGE) != "")
                        buildRefVolTable5();
                    break;
                case SYSTEMINFOR.SMBUS_SAMVOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.SMBUS_SAMVOLTAGE) != "")
                        buildRefVolTable6();
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL4VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.SMBUS_PCIEPLL4VOLTAGE) != "")
                        buildRefVolTable7();
                    break;
                case SYSTEMINFOR.SMBUS_PVDDVOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.SMBUS_PVDDVOLTAGE) != "")
                        buildRefVolTable8();
                    break;
                case SYSTEMINFOR.SMBUS_PCIE3VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.SMBUS_PCIE3VOLTAGE) != "")
                        buildRefVolTable9();
                    break;
                case SYSTEMINFOR.SMBUS_PCIE4VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.SMBUS_PCIE4VOLTAGE) != "")
                        buildRefVolTable10();
                    break;
                case SYSTEMINFOR.HW_DRAM1_V_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.HW_DRAM1_V_OFFSET) != "")
                        buildVolOffsetTable1();
                    break;
                case SYSTEMINFOR.HW_DRAM2_V_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.HW_DRAM2_V_OFFSET) != "")
                        buildVolOffsetTable2();
                    break;
                case SYSTEMINFOR.HW_CPU_VCCSFOFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.HW_CPU_VCCSFOFFSET) != "")
                        buildVolOffsetTable3();
                    break;
                case SYSTEMINFOR.HW_CPU_SOCOFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.HW_CPU_SOCOFFSET) != "")
                        buildVolOffsetTable4();
                    break;
                case SYSTEMINFOR.HW_PCH_VCCIN:
                    if (SystemInfor((int)SYSTEMINFOR.HW_PCH_VCCIN) != "")
                        buildVolOffsetTable5();
                    break;
                case SYSTEMINFOR.HW_PCH_0P95V:
                    if (SystemInfor((int)SYSTEMINFOR.HW_PCH_0P95V) != "")
                        buildVolOffsetTable6();
                    break;
                case SYSTEMINFOR.SYSFAN_CONTROL_SPEED:
                    {
                        string text;
                        // Adds 50 labels from "100 rpm" to "5000 rpm" in steps of 100.
                        for (int i = 1; i <= 50; i++)
                        {
                            text = i * 100 + " rpm";
                            csFanThreshold.Add(text);
                        }
                    }
                    break;
                // Both index items append the same four percentages to the one csFanCtl list, so
                // when both run, the list holds the sequence twice.
                case SYSTEMINFOR.SYSFAN_CONTROL_SPEED_IDX:
                case SYSTEMINFOR.SYSFAN_CONTROL_SPEED_IDX2:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;

                default:
                    break;
                
            }
        }

        /// <summary>
        /// Codes 254 down to 129 give 124000 up to 249000 and codes 0 to 127 give 250000 to 377000,
        /// 254 entries in 1000 steps, with code 0 at index 126.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * 125000 / -125));
            }

            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(i * 127000 / 127));
            }
        }

        /// <summary>
        /// Builds DDRRef2 around half of the present DRAM voltage, so it reads hardware and needs
        /// Vol6 to be built already. The lists are cleared first, so unlike the other builders it
        /// can be rerun to follow a new DRAM setting. Low codes count down toward 1 with values
        /// from 12000 up to just under the half value in 500 steps; codes from 128 upward start at
        /// the half value and climb to 123500.
        /// </summary>
        private void buildRefVolTable2()
        {
            int CPUVol = 0;
            // Reads the DRAM voltage register; CPUVol receives its Vol6 index, or -1 when the code
            // is not listed, in which case 60000 is used as the half value.
            getVol((int)SYSTEMINFOR.SMBUS_PCIEPLL3VOLTAGE, ref CPUVol, true);
            // Example: code 0 is Vol6 index 60, value 120000, so Half_CPUVol is 60000.
            long Half_CPUVol = CPUVol >= 0 ? vt.Vol6[CPUVol] / 2 : 60000;
            long rmin = 1;
            long num = Half_CPUVol - 500;
            long rmaxL = 128;

            long rminH = Half_CPUVol;
            
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            //low
            int range_minL = (int)((num - 12000)/ 500)+1;
            

            // With Half_CPUVol 60000, num is 59500 and range_minL = (59500 - 12000) / 500 + 1 =
            // 96, so codes 96 down to 1 give 12000 up to 59500, with the divisor rmin - range_minL
            // equal to -95.
            for (int i = range_minL; i >= rmin; i--)
            {
                // Codes above 127 are capped at 127 so the low run never reaches the upper codes;
                // with a half value of 76000 or more, two or more low entries share code 127.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add((12000 + Math.Abs((i - range_minL) * (num - 12000) / (rmin - range_minL))));

            }
            //high
            int range_min = (int)((123500 - rminH) / 500) + (int)rmaxL;
            // With Half 60000, range_min = (123500 - 60000) / 500 + 128 = 255, so codes 128 to 255
            // give 60000 up to 123500 in 500 steps; the cap turns code 255 into 254, so the last
            // two entries share code 254.
            for (int i = (int)rmaxL; i <= range_min; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);

                // IndexOf on the code list returns the first match, so getVol maps a shared code
                // to the lower of its entries.
                vt.DDRRef2.Add((rminH + Math.Abs((i - rmaxL) * (123500 - rminH) / (range_min - rmaxL))));
            }
        }

        /// <summary>
        /// Fills DDRRef3 with the values buildRefVolTable2 produces for a half value of 60000:
        /// codes 96 to 1 give 12000 to 59500 and codes 128 to 255 give 60000 to 123500, in 500
        /// steps, with code 255 kept as is.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * 47500 / -95));
            }

            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * 63500 / 127));
            }
        }

        private void buildRefVolTable4()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef4ToSMBVal.Add(i);
                vt.DDRRef4.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// Same list as Vol1: a leading -1, then 60000 to 152000 in 500 steps; getVol snaps the GT
        /// voltage onto it and setVol passes the chosen entry to setGTVol.
        /// </summary>
        private void buildRefVolTable5()
        {
            long vmin = 60000;
            long vmax = 152000;

            long num = 0;
            int i = 0;

            vt.DDRRef5.Add(-1);
            do
            {
                num = vmin + (500 * i);
                vt.DDRRef5.Add(num);
                i++;
            } while (num != vmax);
        }

        /// <summary>
        /// Same codes and values as buildVolTable4, filled into the DDRRef6 lists.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// A single run: codes 128 to 163 give 105000 to 140000, so code 128 at index 0 is both the
        /// lowest value and the default.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 128; i <= 163; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(105000 + Math.Abs((i - 128) * 35000 / 35));
            }
        }

        /// <summary>
        /// Same codes and values as buildVolTable4, filled into the DDRRef8 lists.
        /// </summary>
        private void buildRefVolTable8()
        {
            for (int i = 168; i >= 129; i--)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(60000 + Math.Abs((i - 168) * 39000 / -39));
            }

            for (int i = 0; i <= 100; i++)
            {
                vt.DDRRef8ToSMBVal.Add(i);
                vt.DDRRef8.Add(100000 + Math.Abs(i * 100000 / 100));
            }
        }

        /// <summary>
        /// Same codes and values as buildVolTable3, filled into the DDRRef9 lists.
        /// </summary>
        private void buildRefVolTable9()
        {
            for (int i = 163; i >= 129; i--)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(60000 + Math.Abs((i - 163) * 34000 / -34));
            }

            for (int i = 0; i <= 105; i++)
            {
                vt.DDRRef9ToSMBVal.Add(i);
                vt.DDRRef9.Add(95000 + Math.Abs(i * 105000 / 105));
            }
        }

        /// <summary>
        /// Codes 138 to 129 give 320000 to 329000 and codes 0 to 80 give 330000 to 410000; code 0
        /// is at index 10.
        /// </summary>
        private void buildRefVolTable10()
        {
            for (int i = 138; i >= 129; i--)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(320000 + Math.Abs((i - 138) * 9000 / -9));
            }

            for (int i = 0; i <= 80; i++)
            {
                vt.DDRRef10ToSMBVal.Add(i);
                vt.DDRRef10.Add(330000 + Math.Abs(i * 80000 / 80));
            }
        }

        /// <summary>
        /// Writes the setting at list position pos for an item. Most SMBus items write the code at
        /// pos to the address and port getVol reads, turning code 0x80 into 0 so that getVol's
        /// read-back substitution lands on the same entry. pos is not range checked, so an index
        /// outside the list throws from the List indexer.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch ((SYSTEMINFOR)Vol)
            {
                case SYSTEMINFOR.MAILBOX_RINGVOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.MAILBOX_RINGVOLTAGE) != "")
                        setRingMutilper(vt.RingRatio[pos]);
                    break;
                case SYSTEMINFOR.MAILBOX_CPUVOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.MAILBOX_CPUVOLTAGE) != "")
                    {
                        // The same Vol1 value goes to setVol1 and setRingVol, and pos 0 sends the
                        // -1 entry. Writing VOL/CPU = on makes later getVol calls take the value
                        // from getVCoreOffset instead of the BIOS.
                        setVol1((int)vt.Vol1[pos]);
                        setRingVol((int)vt.Vol1[pos]);
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case SYSTEMINFOR.HW_CPU_L16VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.HW_CPU_L16VOLTAGE) != "")
                        pv3203.setVolReg(0x20,(int)vt.Vol2[pos] / 100);
                    break;
                case SYSTEMINFOR.SMBUS_SASVOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.SMBUS_SASVOLTAGE) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x02, vt.Vol3ToSMBVal[pos] == 0x80 ? 0 : vt.Vol3ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL1VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.SMBUS_PCIEPLL1VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x02, vt.Vol4ToSMBVal[pos] == 0x80 ? 0 : vt.Vol4ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL2VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.SMBUS_PCIEPLL2VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x03, vt.Vol5ToSMBVal[pos] == 0x80 ? 0 : vt.Vol5ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL3VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.SMBUS_PCIEPLL3VOLTAGE) != "")
                    {
                        // Moves the DRAM voltage register toward the target in steps of at most
                        // five list positions, writing each intermediate code instead of one jump;
                        // the starting point is the present index from getVol.
                        int CPUVol = 0;
                        getVol((int)SYSTEMINFOR.SMBUS_PCIEPLL3VOLTAGE, ref  CPUVol, true);
                        if (CPUVol < 0)
                            CPUVol = pos;
                        // If the present register value is not in the table, CPUVol is -1, and pos
                        // is then written directly.
                        if (pos >= CPUVol)
                        {
                            do
                            {
                                // Upward example: present index 10 and target 22 write indices 15,
                                // 20 and then 22, and the loop ends when CPUVol equals pos.
                                CPUVol = pos > (CPUVol + 5) ? CPUVol + 5 : pos;
                                Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol6ToSMBVal[CPUVol] == 0x80 ? 0 : vt.Vol6ToSMBVal[CPUVol]);
                            } while (pos != CPUVol);
                        }
                        else
                        {
                            do
                            {
                                // Downward example: present index 22 and target 10 write 17, 12
                                // and then 10.
                                CPUVol = pos < (CPUVol - 5) ? CPUVol - 5 : pos;
                                Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol6ToSMBVal[CPUVol] == 0x80 ? 0 : vt.Vol6ToSMBVal[CPUVol]);
                            } while (pos != CPUVol);
                        }
                    }
                    break;
                case SYSTEMINFOR.SMBUS_DDRVOLTAGE1:
                    // The GPIO output is set before the SMBus write and outside the SystemInfor
                    // check, so it is set even when the write itself is skipped.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0,-1 ,-1 ,-1 );
                    if (SystemInfor((int)SYSTEMINFOR.SMBUS_DDRVOLTAGE1) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x03, vt.DDRRefToSMBVal[pos] == 0x80 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.SMBUS_DDRVOLTAGE2:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x03, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.SMBUS_DDRVOLTAGE2) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x01, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.SMBUS_DDRVOLTAGE3:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x03, 0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.SMBUS_DDRVOLTAGE3) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x02, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.SMBUS_PCIE2VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.SMBUS_PCIE2VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x01, vt.DDRRef4ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef4ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.SMBUS_SOCVOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.SMBUS_SOCVOLTAGE) != "")
                    {
                        // Sends the chosen DDRRef5 value to setGTVol and records VOL/GPU = on,
                        // which makes getVol use getGTOffset afterwards.
                        setGTVol((int)vt.DDRRef5[pos]);
                        read_INI.IniWriteValue("VOL", "GPU", "on");
                    }
                    break;
                case SYSTEMINFOR.SMBUS_SAMVOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.SMBUS_SAMVOLTAGE) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x03, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL4VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.SMBUS_PCIEPLL4VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x02, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.SMBUS_PVDDVOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.SMBUS_PVDDVOLTAGE) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x03, vt.DDRRef8ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef8ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.SMBUS_PCIE3VOLTAGE:
                    if (SystemInfor((int)SYSTEMINFOR.SMBUS_PCIE3VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite(0x2A, 0x03, vt.DDRRef9ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef9ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.SMBUS_PCIE4VOLTAGE:
                    // Writes address 0x26, port 0x01, the same register as the DRAM voltage item,
                    // using DDRRef10 codes and without the stepped ramp.
                    if (SystemInfor((int)SYSTEMINFOR.SMBUS_PCIE4VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x01, vt.DDRRef10ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef10ToSMBVal[pos]);
                    break;
                case SYSTEMINFOR.HW_DRAM1_V_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.HW_DRAM1_V_OFFSET) != "")
                        setVolOffset(0, (int)vt.VolOffset1[pos]);
                    break;
                case SYSTEMINFOR.HW_DRAM2_V_OFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.HW_DRAM2_V_OFFSET) != "")
                        setVolOffset(2, (int)vt.VolOffset2[pos]);
                    break;
                case SYSTEMINFOR.HW_CPU_VCCSFOFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.HW_CPU_VCCSFOFFSET) != "")
                        setVolOffset(1, (int)vt.VolOffset3[pos]);
                    break;
                case SYSTEMINFOR.HW_CPU_SOCOFFSET:
                    if (SystemInfor((int)SYSTEMINFOR.HW_CPU_SOCOFFSET) != "")
                        setVolOffset(3, (int)vt.VolOffset4[pos]);
                    break;
                case SYSTEMINFOR.HW_PCH_VCCIN:
                    if (SystemInfor((int)SYSTEMINFOR.HW_PCH_VCCIN) != "")
                        setVolOffset(4, (int)vt.VolOffset5[pos]);
                    break;
                case SYSTEMINFOR.HW_PCH_0P95V:
                    if (SystemInfor((int)SYSTEMINFOR.HW_PCH_0P95V) != "")
                        setVolOffset(5, (int)vt.VolOffset6[pos]);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Answers per-item questions with a string. For voltage, temperature and fan items an
        /// empty string means the item is not offered, and buildTable, getTemp, getVol,
        /// getVolDefault and setVol test for that before touching lists or hardware. Several items
        /// are offered only when the model string sMB contains "Z3"; items without a case, and
        /// those that only break, return an empty string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string str = "";
            byte val;
            switch ((SYSTEMINFOR)info)
            {
                case SYSTEMINFOR.VENDOR_INTEL:
                    str = "Intel";
                    break;
                case SYSTEMINFOR.MODEL_INTEL:
                    str = sMB;
                    break;
                case SYSTEMINFOR.VENDOR_INTEL2:
                    str = "Intel";
                    break;
                case SYSTEMINFOR.MODEL_PELRAVEL:
                    str = sMB;
                    break;
                case SYSTEMINFOR.VENDOR_NUVOTON:
                    str = "Nuvoton";
                    break;
                case SYSTEMINFOR.SUPERIO_NUVOTON:
                    str = GetSuperIO();
                    break;
                case SYSTEMINFOR.MAILBOX_RINGVOLTAGE:
                    // The ring item is hidden while CPU.LockMailBox returns true, which also keeps
                    // buildTable, getVol and setVol from acting on it.
                    str = CPU.LockMailBox() ? "" : "Ring Ratio";
                    break;
                case SYSTEMINFOR.MAILBOX_CPURATIO:
                    str = "CPU Ratio";
                    break;
                case SYSTEMINFOR.MAILBOX_CPUFLEXRATIO:
                    str = "1";
                    break;
                case SYSTEMINFOR.MAILBOX_CPUMAXNONTURBORATIO:
                    str = "1";
                    break;
                case SYSTEMINFOR.MAILBOX_FSB:
                    // Base clock, core voltage, GT voltage and system fan mode all hang on the
                    // same "Z3" test, so on other models their lists are not built.
                    str = sMB.Contains("Z3") ? "Base Clock (MHz)" : "";
                    break;
                case SYSTEMINFOR.MAILBOX_GRAPHICSRATIOLIMIT:
                    str = "1";
                    break;
                case SYSTEMINFOR.MAILBOX_GRAPHICSRATIOSELECTION:
                    str = "1";
                    break;
                case SYSTEMINFOR.MAILBOX_CPUVOLTAGE:
                    str = sMB.Contains("Z3") ? "CPU Core voltage" : "";
                    break;
                case SYSTEMINFOR.HW_CPU_L16VOLTAGE:
                    break;
                case SYSTEMINFOR.SMBUS_SASVOLTAGE:
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL1VOLTAGE:
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL2VOLTAGE:
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL3VOLTAGE:
                    str = "DRAM voltage";
                    break;
                case SYSTEMINFOR.SMBUS_PCIE1VOLTAGE:
                    str = "DDR VREF";
                    break;
                case SYSTEMINFOR.SMBUS_DDRVOLTAGE1:
                case SYSTEMINFOR.SMBUS_DDRVOLTAGE2:
                case SYSTEMINFOR.SMBUS_DDRVOLTAGE3:
                    break;
                case SYSTEMINFOR.SMBUS_SOCVOLTAGE:
                    str = sMB.Contains("Z3") ? "GT voltage" : "";
                    break;
                case SYSTEMINFOR.SMBUS_SAMVOLTAGE:
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL4VOLTAGE:
                    str = "PCH voltage";
                    break;
                case SYSTEMINFOR.SMBUS_PVDDVOLTAGE:
                    break;
                case SYSTEMINFOR.SMBUS_PCIE3VOLTAGE:
                    break;
                case SYSTEMINFOR.HW_DRAM1_V_OFFSET:
                    break;
                case SYSTEMINFOR.HW_DRAM2_V_OFFSET:
                    break;
                case SYSTEMINFOR.HW_CPU_VCCSFOFFSET:
                    break;
                case SYSTEMINFOR.HW_CPU_SOCOFFSET:
                    break;
                case SYSTEMINFOR.HW_PCH_VCCIN:
                    break;
                case SYSTEMINFOR.HW_PCH_0P95V:
                    break;
                case SYSTEMINFOR.HW_SVOLTAGE1: 
                    break;
                case SYSTEMINFOR.HW_SVOLTAGE2:
                    break;
                case SYSTEMINFOR.HW_SVOLTAGE3:
                    break;
                case SYSTEMINFOR.CPUFAN_GETRMP:
                    str = "CPU fan 1";
                    break;
                case SYSTEMINFOR.SYSFAN_READ_MODEL:
                    str = "SYS fan 1";
                    break;
                case SYSTEMINFOR.CPUFAN_MODE:
                    str = "1";
                    break;
                case SYSTEMINFOR.SYSFAN_MODE:
                    str = sMB.Contains("Z3") ? "1" : "";
                    break;
                case SYSTEMINFOR.ETCFAN_MODE:
                    str = "";
                    break;
                case SYSTEMINFOR.MAILBOX_TCC:
                    str = "CPU";
                    break;
                case SYSTEMINFOR.HW_CPU_VTT_PROCOOL:
                    str = "CPU socket";
                    break;
                case SYSTEMINFOR.HW_TEMP2:
                    str = "System";
                    break;
                case SYSTEMINFOR.HW_NB:
                    break;
                case SYSTEMINFOR.REALTEK_ID:
                    str = "Realtek";
                    break;
                case SYSTEMINFOR.CPU_THERMAL_THROTTLING:
                    break;
                case SYSTEMINFOR.VENDOR_REALTEK:
                    str = "Realtek";
                    break;
                case SYSTEMINFOR.M2STATUS:
                    str = "1";
                    break;
               
                // The default label sits before two more cases; C# matches cases by value, not by
                // position, so those cases are still reached.
                default:
                    break;
                case SYSTEMINFOR.OC_OA2_SUPPORT_WITH_NEXTBIOS:
                    // Bit 7 of the returned value decides: 0x80 or above gives "1". Convert.ToByte
                    // throws if the value is outside 0 to 255.
                    val = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    str = (val >> 7) == 0x01 ? "1" : "";
                    break;
                case SYSTEMINFOR.OC_OA2_EXISTING_CPU_ISNEW:
                    val = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Masks bit 6 before shifting, so only that bit decides; 0x4F gives "1" and
                    // 0x3F gives an empty string.
                    val &= 0x40;
                    str = (val >> 6) == 0x01 ? "1" : "";
                    break;
            }

            return str;
        }

        /// <summary>
        /// Returns the display label for an item, mostly from WPF application resources; the same
        /// LockMailBox and "Z3" conditions as SystemInfor hide the ring, core voltage and GT
        /// voltage labels. FindResource throws when a key is missing, and Application.Current must
        /// be set when this runs.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string str = "";
            switch ((SYSTEMINFOR)info)
            {
                case SYSTEMINFOR.MAILBOX_RINGVOLTAGE:
                    str = CPU.LockMailBox() ? "" : (string)Application.Current.FindResource("m_Ringratio");
                    break;
                case SYSTEMINFOR.MAILBOX_CPUVOLTAGE:
                    str = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_CPUCore_V") : "";
                    break;
                case SYSTEMINFOR.HW_CPU_L16VOLTAGE:
                    break;

                case SYSTEMINFOR.SMBUS_SASVOLTAGE:
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL1VOLTAGE:
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL2VOLTAGE:
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL3VOLTAGE:
                    str = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case SYSTEMINFOR.SMBUS_PCIE1VOLTAGE:
                    str = "DDR VREF";
                    break;
                case SYSTEMINFOR.SMBUS_DDRVOLTAGE1:
                case SYSTEMINFOR.SMBUS_DDRVOLTAGE2:
                case SYSTEMINFOR.SMBUS_DDRVOLTAGE3:
                    break;
                case SYSTEMINFOR.SMBUS_SOCVOLTAGE:
                    str = sMB.Contains("Z3") ? (string)Application.Current.FindResource("m_GT_V") : "";
                    break;
                case SYSTEMINFOR.SMBUS_SAMVOLTAGE:
                    break;
                case SYSTEMINFOR.SMBUS_PCIEPLL4VOLTAGE:
                    str = (string)Application.Current.FindResource("m_PCH_V");
                    break;
                case SYSTEMINFOR.SMBUS_PVDDVOLTAGE:
                    break;
                case SYSTEMINFOR.SMBUS_PCIE3VOLTAGE:
                    break;
                case SYSTEMINFOR.HW_DRAM1_V_OFFSET:
                    break;
                case SYSTEMINFOR.HW_DRAM2_V_OFFSET:
                    break;
                case SYSTEMINFOR.HW_CPU_VCCSFOFFSET:
                    break;
                case SYSTEMINFOR.HW_CPU_SOCOFFSET:
                    break;
                case SYSTEMINFOR.HW_PCH_VCCIN:
                    break;
                case SYSTEMINFOR.HW_PCH_0P95V:
                    break;
                case SYSTEMINFOR.CPUFAN_GETRMP:
                    str = "CPU fan 1";
                    break;
                case SYSTEMINFOR.SYSFAN_READ_MODEL:
                    str = "SYS fan 1";
                    break;
                case SYSTEMINFOR.ETCFAN_MODE:
                    str = "";
                    break;
                case SYSTEMINFOR.MAILBOX_TCC:
                    str = "CPU core";
                    break;
                case SYSTEMINFOR.HW_CPU_VTT_PROCOOL:
                    str = "CPU socket";
                    break;
                case SYSTEMINFOR.HW_TEMP2:
                    str = (string)Application.Current.FindResource("m_SYS");
                    break;
                case SYSTEMINFOR.HW_NB:
                    break;

                default:
                    str = "";
                    break;
            }

            return str;
        }

        #endregion
    }
}
