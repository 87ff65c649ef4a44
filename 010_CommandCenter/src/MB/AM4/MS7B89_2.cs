/*
 * Provides one motherboard profile that reads and sets sensor temperatures, regulator voltages,
 * the DRAM clock and the integrated GPU clock through hardware service classes. The constructor
 * fills lookup tables in parallel through buildTable. Each voltage table pairs a value, scaled by
 * 100000 relative to the number shown, with the raw regulator byte at the same index. getVolCount,
 * getVol, setVol, getVolDefault, IsWarningLevel and getWarningLevel all index these same lists.
 * getTemp and getVol keep the last hardware value in inherited fields and touch hardware only when
 * bHWAction is true and SystemInfor returns a non-empty label, so SystemInfor works as the feature
 * switch for both table building and hardware access.
 */
using CommandCenter.Class;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Every public override here dispatches on an integer item id; ids without a case fall through
    /// to an empty string, zero, -1 or no action.
    /// </summary>
    class MS7B89_2 : Mainboard
    {
        /// <summary>
        /// getVol item 1 parses this text as the GPU clock when the CMOS multiplier is unusable and
        /// the text is neither empty nor the localized auto text. It starts empty, which sends that
        /// path to the CPU service's integrated-graphics frequency.
        /// </summary>
        private string GPUEngine = "";
        /// <summary>
        /// Set under thisLock by buildVolTable4, so the Vol4 lists are filled once even though
        /// buildTable items 9 and 18 can both request them from parallel iterations.
        /// </summary>
        private bool bBuildVol4 = false;

        public MS7B89_2()
        {
            // The INI file holds the [VOL] CPU flag. setVol item 6 writes it, and getVol item 6
            // reads it to choose between BIOS data and the regulator registers.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            // Builds tables for ids 0 to 31 at the same time; the upper bound 32 is exclusive.
            // buildTable's cases 33, 59 and 60 are therefore not reached from here, and the build
            // order is not fixed. Vol4 is the only list two iterations both fill, and thisLock
            // guards it.
            Parallel.For(0, 32, (i) =>
            {
                // Log lines appear in whatever order the parallel iterations happen to run.
                Class_LogMessage.WriteLog(String.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()));
                // Item 18 reaches buildRefVolTable2, which reads the DRAM regulator through getVol
                // during construction.
                buildTable(i);
            });
            {
                byte temp;
                // The low nibble of the CPU fan mode picks the sensor channel that getTemp item 81
                // reads; any other nibble leaves nCPUtemp as inherited. Channel 9 also enables the
                // CPU-family offsets in getTemp.
                temp = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0);
                switch ((byte)(temp & 0x0f))
                {
                    case 0x02:
                        nCPUtemp = 145;
                        break;
                    case 0x08:
                        nCPUtemp = 9;
                        break;
                }
            }
            // Fixed channel numbers that getTemp items 83 and 84 pass to hw_GetnVolt.
            nNBtemp = 146;
            nSystemp2 = 148;
        }

        /// <summary>
        /// Returns the temperature for sensor id Temp. With bHWAction true and a non-empty
        /// SystemInfor label, the hardware is read and the matching cached field is updated;
        /// otherwise the cached field is returned, so refresh code can call this without touching
        /// hardware. Unknown ids return 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int temp = 0;

            switch (Temp)
            {
                case 81:
                    // A raw 0 or 255 counts as no reading. The value is then rebuilt as Tjmax
                    // minus the CPU service's core temperature, and the offsets below apply to
                    // that fallback as well.
                    if (bHWAction && SystemInfor(81) != "")
                    {
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp);
                        if (m_CPUTemp == 0 ||
                            m_CPUTemp == 255)
                        {
                            m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        }
                        // Family offsets: on channel 9, the first family loses 20 when TDP is 95
                        // and the market name lacks the excluded model string, or when it contains
                        // the other listed model; a raw 70 becomes 50. The second family loses 10
                        // at TDP 105. The socket match loses 10 at TDP 140 and 27 otherwise,
                        // whatever the channel.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Summit"))
                        {
                            if (nCPUtemp == 9)
                            {
                                if ((MOTHERBOARD_VARIABLE.CPUTDP == 95 &&
                                   !m_CPU_MARKET_NAME.Contains("PRO 1700X")) ||
                                   m_CPU_MARKET_NAME.Contains("1600X"))
                                    m_CPUTemp -= 20;
                            }
                        }
                        else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Pinnacle"))
                        {
                            if (nCPUtemp == 9)
                            {
                                if (MOTHERBOARD_VARIABLE.CPUTDP == 105)
                                {
                                    m_CPUTemp -= 10;
                                }
                            }
                        }
                        else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("SP3r2"))
                        {
                            m_CPUTemp -= MOTHERBOARD_VARIABLE.CPUTDP == 140 ? 10 : 27;
                        }
                    }
                    // Without a hardware read, this returns the value from the last read, with its
                    // offset already applied.
                    temp = m_CPUTemp;
                    break;
                // The SystemInfor shown here returns empty for 93, 85, 86 and 87, so through it
                // these cases only return their cached fields.
                case 93:
                    if (bHWAction && SystemInfor(93) != "")
                    {
                        m_CPUTemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp2);
                        if (m_CPUTemp2 == 0 ||
                            m_CPUTemp2 == 255)
                        {
                            m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        }
                    }
                    temp = m_CPUTemp2;
                    break;
                case 82:
                    // Readings of 255 or more are dropped and the previous cached value is kept.
                    // Unlike item 81, a reading of 0 is accepted here.
                    if (bHWAction && SystemInfor(82) != "")
                    {
                        temp = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp);
                        m_SYSTemp = temp < 255 ? temp : m_SYSTemp;
                    }
                    temp = m_SYSTemp;
                    break;
                case 83:
                    if (bHWAction && SystemInfor(83) != "")
                    {
                        temp = Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);
                        m_NBTemp = temp < 255 ? temp : m_NBTemp;
                    }
                    temp = m_NBTemp;
                    break;
                case 84:
                    if (bHWAction && SystemInfor(84) != "")
                    {
                        temp = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
                        m_SYSTemp2 = temp < 255 ? temp : m_SYSTemp2;
                    }
                    temp = m_SYSTemp2;
                    break;
                case 85:
                    if (bHWAction && SystemInfor(85) != "")
                    {
                        // These two sensors come from hw7_GetTemperature with an index, not from
                        // hw_GetnVolt with a channel number.
                        temp = Class_PELRAVELSuperIOService.hw7_GetTemperature(0);
                        m_SYSTemp3 = temp < 255 ? temp : m_SYSTemp3;
                    }
                    temp = m_SYSTemp3;
                    break;
                case 86:
                    if (bHWAction && SystemInfor(86) != "")
                    {
                        temp = Class_PELRAVELSuperIOService.hw7_GetTemperature(1);
                        m_SYSTemp4 = temp < 255 ? temp : m_SYSTemp4;
                    }
                    temp = m_SYSTemp4;
                    break;
                case 87:
                    if (bHWAction && SystemInfor(87) != "")
                    {
                        temp = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp5);
                        m_SYSTemp5 = temp < 255 ? temp : m_SYSTemp5;
                    }
                    temp = m_SYSTemp5;
                    break;
                case 94:
                    // Ids 94 and 95 skip both the cache and the SystemInfor check and always query
                    // the CPU service.
                    temp = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case 95:
                    temp = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
            }
            return temp;
        }

        /// <summary>
        /// Returns the DRAM clock, computed as an int, and writes the matching ratio into ratio.
        /// Two formulas are used: ratio*2*blck, and (ratio*2*13333+5)*blck/10000. At blck 100,
        /// ratio 8 gives 1600 with the first and 2133 with the second. One CPU family is decoded
        /// from PCI config registers and every other CPU from SMU registers.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int dram_fre = 0;

            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                #region BR Dram
                uint[] cpuRegs = new uint[4];
                // CPUID leaf 1 EAX masked with 0xFF0F10 gives a stepping class; below, only class
                // 2 changes which register is read.
                Class_MSICPUService.CPUID(ref cpuRegs, 1);
                int cpuStep = 0;

                uint uiReg = 0;
                if (cpuRegs != null)
                {
                    uiReg = cpuRegs[0] & 0xFF0F10;
                }
                if (uiReg == 0x610F00)
                    cpuStep = 1;
                else if (uiReg == 0x610F10)
                    cpuStep = 2;
                else if (uiReg == 0x630F00 || uiReg == 0x630F80)
                    cpuStep = 3;
                else if (uiReg == 0x700F00)
                    cpuStep = 4;
                else
                    cpuStep = 0;

                uint temp = 0;
                // Clears the low three bits of config register 0x10c and writes it back, so
                // register 0x94 is first read with those bits at zero.
                temp = Class_PELRAVELCommService.readPCICFG(0x00, 0x1, 0x18, 0x10c);
                temp = temp & 0xf8;
                Class_PELRAVELCommService.writePCICFG(0x00, 0x1, 0x18, 0x10c, temp);
                uint freq = 0x00;
                freq = Class_PELRAVELCommService.readPCICFG(0x00, 0x02, 0x18, 0x94);
                freq = freq & 0x1F;
                // A zero code leads to a second try. The bits are set to 1 and register 0x194 is
                // read for stepping class 2; otherwise they are set to 3 and register 0x94 is read
                // again. Either way the code keeps only its low 5 bits.
                if (freq == 0x00)
                {
                    if (cpuStep == 2)//BR-A
                    {
                        temp |= 1;
                        Class_PELRAVELCommService.writePCICFG(0x00, 0x01, 0x18, 0x10c, temp);
                        freq = Class_PELRAVELCommService.readPCICFG(0x00, 0x02, 0x18, 0x194);
                    }
                    else//BR-B
                    {
                        temp |= 3;
                        Class_PELRAVELCommService.writePCICFG(0x00, 0x01, 0x18, 0x10c, temp);
                        freq = Class_PELRAVELCommService.readPCICFG(0x00, 0x02, 0x18, 0x94);
                    }
                    freq = freq & 0x1F;
                }
                // Codes with no case leave dram_fre at 0 and ratio unchanged. Example: code 0x1A
                // at blck 100 gives ratio 8 and (8*2*13333+5)*100/10000 = 2133.33, which is
                // truncated to 2133.
                try
                {
                    //freq parsing
                    switch (freq)
                    {
                        // This form reduces to ratio*2*blck, so code 0x02 at blck 100 gives 200.
                        case 0x02:
                            ratio = 1.0;
                            dram_fre = (int)Convert.ToDouble(ratio * 2.0 * 10000 * blck / 10000);
                            break;
                        case 0x04:
                            ratio = 2.5;
                            dram_fre = (int)Convert.ToDouble((ratio * 2.0 * 13333 + 5) * blck / 10000); break;
                        case 0x06:
                            ratio = 4.0;
                            dram_fre = (int)Convert.ToDouble(ratio * 2.0 * 10000 * blck / 10000); break;
                        case 0x0A:
                            ratio = 4.0;
                            dram_fre = (int)Convert.ToDouble((ratio * 2.0 * 13333 + 5) * blck / 10000); break;
                        case 0x0E:
                            ratio = 5.0;
                            dram_fre = (int)Convert.ToDouble((ratio * 2.0 * 13333 + 5) * blck / 10000); break;
                        case 0x12:
                            ratio = 8.0;
                            dram_fre = (int)Convert.ToDouble(ratio * 2.0 * 10000 * blck / 10000); break;
                        case 0x16:
                            ratio = 7.0;
                            dram_fre = (int)Convert.ToDouble((ratio * 2.0 * 13333 + 5) * blck / 10000); break;
                        case 0x19:
                            ratio = 10.5;
                            dram_fre = (int)Convert.ToDouble(ratio * 2.0 * 10000 * blck / 10000); break;
                        case 0x1A:
                            ratio = 8.0;
                            dram_fre = (int)Convert.ToDouble((ratio * 2.0 * 13333 + 5) * blck / 10000); break;
                        case 0x1F:
                            ratio = 12.0;
                            dram_fre = (int)Convert.ToDouble(ratio * 2.0 * 10000 * blck / 10000); break;
                        default:
                            break;
                    }
                }
                catch
                {
                    dram_fre = 0;
                }
                #endregion
            }
            else
            {
                #region DRAM_INFOMATION
                uint uReg = 0;
                uint _dramFreqEn = 0;

                // The memory clock code is the low 7 bits of SMU address 0x50200; if they are
                // zero, address 0x150200 is tried.
                uReg = Class_MSICPUService.READ_SMU(0x50200, 0);
                _dramFreqEn = uReg & 0x7f;
                if (_dramFreqEn == 0)
                {
                    uReg = Class_MSICPUService.READ_SMU(0x150200, 0);
                    _dramFreqEn = uReg & 0x7f;
                }
                try
                {
                    // Unlike the PCI path, unknown codes fall to the default ratio 8 with the
                    // 13333 form, which gives 2133 at blck 100. This branch therefore returns a
                    // nonzero value unless blck is 0 or an exception is caught.
                    switch (_dramFreqEn)
                    {
                        case 0x14:
                            {
                                ratio = 5.0;
                                dram_fre = (int)Convert.ToDouble((ratio * 2.0 * 13333 + 5) * blck / 10000);
                            }
                            break;
                        case 0x18:
                            {
                                ratio = 8.0;
                                dram_fre = (int)Convert.ToDouble(ratio * 2.0 * 10000 * blck / 10000);
                            }
                            break;
                        case 0x1C:
                            {
                                ratio = 7.0;
                                dram_fre = (int)Convert.ToDouble((ratio * 2.0 * 13333 + 5) * blck / 10000);
                            }
                            break;
                        case 0x20:
                            {
                                ratio = 8.0;
                                dram_fre = (int)Convert.ToDouble((ratio * 2.0 * 13333 + 5) * blck / 10000);
                            }
                            break;
                        case 0x24:
                            {
                                ratio = 12.0;
                                dram_fre = (int)Convert.ToDouble(ratio * 2.0 * 10000 * blck / 10000);
                            }
                            break;
                        case 0x28:
                            {
                                ratio = 10.0;
                                dram_fre = (int)Convert.ToDouble((ratio * 2.0 * 13333 + 5) * blck / 10000);
                            }
                            break;
                        // Quarter-step ratios use the 13333 form: code 0x29 at blck 100 gives
                        // (10.25*2*13333+5)*100/10000 = 2733.3, stored as 2733.
                        case 0x29:
                            {
                                ratio = 10.25;
                                dram_fre = (int)Convert.ToDouble((ratio * 2.0 * 13333 + 5) * blck / 10000);
                            }
                            break;
                        case 0x2A:
                            {
                                ratio = 14.0;
                                dram_fre = (int)Convert.ToDouble(ratio * 2.0 * 10000 * blck / 10000);
                            }
                            break;
                        case 0x2B:
                            {
                                ratio = 10.75;
                                dram_fre = (int)Convert.ToDouble((ratio * 2.0 * 13333 + 5) * blck / 10000);
                            }
                            break;
                        case 0x2C:
                            {
                                ratio = 11.0;
                                dram_fre = (int)Convert.ToDouble((ratio * 2.0 * 13333 + 5) * blck / 10000);
                            }
                            break;
                        case 0x2D:
                            {
                                ratio = 15.0;
                                dram_fre = (int)Convert.ToDouble(ratio * 2.0 * 10000 * blck / 10000);
                            }
                            break;
                        case 0x2E:
                            {
                                ratio = 11.5;
                                dram_fre = (int)Convert.ToDouble((ratio * 2.0 * 13333 + 5) * blck / 10000);
                            }
                            break;
                        case 0x2F:
                            {
                                ratio = 11.75;
                                dram_fre = (int)Convert.ToDouble((ratio * 2.0 * 13333 + 5) * blck / 10000);
                            }
                            break;
                        case 0x30:
                            {
                                ratio = 16.0;
                                dram_fre = (int)Convert.ToDouble(ratio * 2.0 * 10000 * blck / 10000);
                            }
                            break;
                        case 0x31:
                            {
                                ratio = 12.25;
                                dram_fre = (int)Convert.ToDouble((ratio * 2.0 * 13333 + 5) * blck / 10000);
                            }
                            break;
                        case 0x32:
                            {
                                ratio = 12.5;
                                dram_fre = (int)Convert.ToDouble((ratio * 2.0 * 13333 + 5) * blck / 10000);
                            }
                            break;
                        case 0x33:
                            {
                                ratio = 17.0;
                                dram_fre = (int)Convert.ToDouble(ratio * 2.0 * 10000 * blck / 10000);
                            }
                            break;
                        case 0x34:
                            {
                                ratio = 13.0;
                                dram_fre = (int)Convert.ToDouble((ratio * 2.0 * 13333 + 5) * blck / 10000);
                            }
                            break;
                        case 0x35:
                            {
                                ratio = 13.25;
                                dram_fre = (int)Convert.ToDouble((ratio * 2.0 * 13333 + 5) * blck / 10000);
                            }
                            break;
                        case 0x36:
                            {
                                ratio = 18.0;
                                dram_fre = (int)Convert.ToDouble(ratio * 2.0 * 10000 * blck / 10000);
                            }
                            break;
                        case 0x37:
                            {
                                ratio = 13.75;
                                dram_fre = (int)Convert.ToDouble((ratio * 2.0 * 13333 + 5) * blck / 10000);
                            }
                            break;
                        case 0x38:
                            {
                                ratio = 14.0;
                                dram_fre = (int)Convert.ToDouble((ratio * 2.0 * 13333 + 5) * blck / 10000);
                            }
                            break;
                        case 0x39:
                            {
                                ratio = 19.0;
                                dram_fre = (int)Convert.ToDouble(ratio * 2.0 * 10000 * blck / 10000);
                            }
                            break;
                        case 0x3A:
                            {
                                ratio = 14.5;
                                dram_fre = (int)Convert.ToDouble((ratio * 2.0 * 13333 + 5) * blck / 10000);
                            }
                            break;
                        case 0x3B:
                            {
                                ratio = 14.75;
                                dram_fre = (int)Convert.ToDouble((ratio * 2.0 * 13333 + 5) * blck / 10000);
                            }
                            break;
                        case 0x3C:
                            {
                                ratio = 20.0;
                                dram_fre = (int)Convert.ToDouble(ratio * 2.0 * 10000 * blck / 10000);
                            }
                            break;
                        case 0x3D:
                            {
                                ratio = 15.25;
                                dram_fre = (int)Convert.ToDouble((ratio * 2.0 * 13333 + 5) * blck / 10000);
                            }
                            break;
                        case 0x3E:
                            {
                                ratio = 15.5;
                                dram_fre = (int)Convert.ToDouble((ratio * 2.0 * 13333 + 5) * blck / 10000);
                            }
                            break;
                        case 0x3F:
                            {
                                ratio = 21.0;
                                dram_fre = (int)Convert.ToDouble(ratio * 2.0 * 10000 * blck / 10000);
                            }
                            break;
                        default:
                            // Any code not listed is treated like code 0x20, with ratio 8 and the
                            // 13333 form.
                            ratio = 8.0;
                            dram_fre = (int)Convert.ToDouble((ratio * 2.0 * 13333 + 5) * blck / 10000);
                            break;
                    }
                }
                catch
                {
                    dram_fre = 0;
                }
                #endregion
            }
            return dram_fre;
        }

        /// <summary>
        /// Clears csItem, refills it with the display strings of the table for Vol, and returns the
        /// entry count. Values are divided by 100000 and formatted with the current culture, so
        /// 91250 becomes 0.9125. Ids whose case has no body return 0 and leave csItem empty.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int iCount = 0;
            String item;

            switch (Vol)
            {
                case 0:
                    // GPU ratios show one decimal and multipliers two. The CPU object builds these
                    // lists, not this class.
                    iCount = vt.GPURatio.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        item = String.Format(@"{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, item);
                    }
                    break;
                case 4:
                    iCount = vt.Multiplier.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        item = String.Format(@"{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, item);
                    }
                    break;
                case 5:
                    iCount = vt.FSB.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        item = String.Format(@"{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, item);
                    }
                    break;
                case 6:
                    iCount = vt.Vol1.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        // -1 marks an auto entry, shown as the localized auto text; buildVolTable1
                        // and buildVolTable2 place it at index 0.
                        if (vt.Vol1[i] == -1)
                            item = String.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            item = String.Format(@"{0:0.0000}", vt.Vol1[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                case 7:
                    iCount = vt.Vol2.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            item = String.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            item = String.Format(@"{0:0.0000}", vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, item);

                    }
                    break;
                case 8:
                    iCount = vt.Vol3.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        item = String.Format(@"{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                case 9:
                    iCount = vt.Vol4.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        item = String.Format(@"{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                case 10:
                    iCount = vt.Vol5.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        item = String.Format(@"{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                case 11:
                    iCount = vt.Vol6.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        item = String.Format(@"{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                case 17:
                    iCount = vt.DDRRef.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        item = String.Format(@"{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                // Items 18 and 19 share the DDRRef2 list, and items 20 and 22 to 26 share DDRRef
                // with item 17.
                case 18:
                case 19:
                    iCount = vt.DDRRef2.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        item = String.Format(@"{0:0.0000}", vt.DDRRef2[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                case 20:
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                    iCount = vt.DDRRef.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        item = String.Format(@"{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                case 21:
                    iCount = vt.DDRRef5.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            item = String.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            item = String.Format(@"{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                case 59:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                    // Fan items copy the csFanCtl strings, which only buildTable cases 59 and 60
                    // fill.
                    for (int i = 0; i < csFanCtl.Count; i++) csItem.Insert(i, csFanCtl[i]);
                    break;
                case 33:
                case 1:

                    break;
                case 2:

                    break;
                case 3:

                    break;
                case 12:

                    break;
                case 13:

                    break;
                case 14:

                    break;
                case 15:

                    break;
                case 16:

                    break;
            }
            return iCount;
        }

        /// <summary>
        /// Returns the current value of item Vol divided by 100000. Through pos1 it also returns
        /// the value's index in the matching table, or -1 when the hardware byte is not in that
        /// table. pos1 starts at 0, which is also what callers get for items that never set it.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float dvol = 0;
            byte abyVol = 0;
            switch (Vol)
            {
                case 1:
                    if (bHWAction && SystemInfor(1) != "")
                    {
                        try
                        {
                            {
                                string strCore = "";
                                // A multiplier of 0x7f, or one of zero or below, counts as unset
                                // and sends the code to the text or service paths.
                                int _multi = getCMOSFunc(2, ref strCore);
                                strCore = GPUEngine;
                                if (_multi != 0x7f && _multi > 0)
                                {
                                    uint[] cpuRegs = new uint[4];
                                    Class_MSICPUService.CPUID(ref cpuRegs, 1);
                                    int cpuStep = 0;

                                    uint uiReg = 0;
                                    if (cpuRegs != null)
                                    {
                                        uiReg = cpuRegs[0] & 0xFF0F10;
                                    }
                                    if (uiReg == 0x610F00)
                                        cpuStep = 1;
                                    else if (uiReg == 0x610F10)
                                        cpuStep = 2;
                                    else if (uiReg == 0x630F00 || uiReg == 0x630F80)
                                        cpuStep = 3;
                                    else if (uiReg == 0x700F00)
                                        cpuStep = 4;
                                    else
                                        cpuStep = 0;

                                    int apu_multi = 0;
                                    uint m_idx = 0xC001400C;
                                    // GPU clock from the multiplier. Bits 13 to 18 of the SMU
                                    // value give a fid, and the core clock is (fid+16) times the
                                    // CPU clock. core*10000/(multiplier*25) is then rounded to the
                                    // nearest hundred and divided by 100. Example: fid 24 and CPU
                                    // clock 100 give 4000; multiplier 12 gives 40000000/300 =
                                    // 133333, the remainder 33 rounds down, and the result is
                                    // 1333.
                                    uint m_fid = (Class_MSICPUService.READ_SMU(m_idx, 0) >> 13) & 0x3F;

                                    float core_fre = (m_fid + 0x10) * (float)getCPUClock(true);

                                    uint gfx_did = 0;
                                    gfx_did = (Class_MSICPUService.READ_SMU(0xC00160D8, 0) & 0xFE000000) >> 25;

                                    apu_multi = (int)core_fre * 10000 / (_multi * 25);
                                    if (apu_multi % 100 >= 50) apu_multi = apu_multi + 100;
                                    apu_multi = apu_multi / 100;
                                    m_GPUFrequency = (apu_multi * VOLT_UNIT);
                                }
                                else if (!(strCore.Equals((string)Application.Current.FindResource("m_Auto"))) && !String.IsNullOrEmpty(strCore))
                                {
                                    strCore = strCore.Replace("MHz", "");
                                    m_GPUFrequency = float.Parse(strCore) * 100000f;
                                }
                                else
                                    m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000f;
                            }
                        }
                        catch
                        {
                            m_GPUFrequency = 0.0f;
                        }
                    }
                    dvol = m_GPUFrequency;
                    break;
                case 6:
                    if (bHWAction && SystemInfor(6) != "")
                    {
                        // The INI flag reads "on" once setVol item 6 has written the regulator.
                        // Until then the value comes from BIOS data; after that it comes from the
                        // regulator registers.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            // bBIOSRead remembers whether this call is the one that reads BIOS
                            // data. bFirstGetVol is cleared below, and the extra scaling at the
                            // end must happen only on this call.
                            bool bBIOSRead = bFirstGetVol;
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                if (bFirstGetVol)
                                {
                                    List<string> strList = new List<string>();
                                    bool disableAll1, disableAll2, disableAll3;
                                    bool disableZen2x1, disableZen2x2, disableZen2x3, disableZen2x5;
                                    disableAll1 = disableAll2 = disableAll3 = false;
                                    disableZen2x1 = disableZen2x2 = disableZen2x3 = disableZen2x5 = false;
                                    string val1, val2, val3, val4, val5, val6, val7;
                                    val6 = "0"; val1 = "0"; val2 = "0"; val3 = "0"; val4 = "0"; val5 = "0"; val7 = "0";
                                    // The override setting is queried first. Its disable flag
                                    // decides whether the three numbered override entries or the
                                    // three plain core-voltage entries are read next. Join on the
                                    // current thread works as a 50 or 100 ms pause between
                                    // queries.
                                    val6 = Class_MSIBIOSDataService.GetBIOSC(ref strList, "Override CPU Core Voltage", "Overclocking", ref disableZen2x5, "", "");
                                    Thread.CurrentThread.Join(50);
                                    if (disableZen2x5)
                                    {
                                        val1 = Class_MSIBIOSDataService.GetBIOSC(ref strList, "Override CPU Core Voltage", "Overclocking", ref disableZen2x1, "false", "false", 2);
                                        Thread.CurrentThread.Join(50);
                                        val2 = Class_MSIBIOSDataService.GetBIOSC(ref strList, "Override CPU Core Voltage", "Overclocking", ref disableZen2x2, "false", "false", 3);
                                        Thread.CurrentThread.Join(50);
                                        val3 = Class_MSIBIOSDataService.GetBIOSC(ref strList, "Override CPU Core Voltage", "Overclocking", ref disableZen2x3, "false", "false", 4);
                                    }
                                    else
                                    {
                                        val4 = Class_MSIBIOSDataService.GetBIOSC(ref strList, "CPU Core Voltage", "Overclocking", ref disableAll1, "", "");
                                        Thread.CurrentThread.Join(100);
                                        val5 = Class_MSIBIOSDataService.GetBIOSC(ref strList, "CPU Core Voltage", "Overclocking", ref disableAll2, "false", "false", 2);
                                        Thread.CurrentThread.Join(100);
                                        val7 = Class_MSIBIOSDataService.GetBIOSC(ref strList, "CPU Core Voltage", "Overclocking", ref disableAll3, "false", "false", 3);
                                        Thread.CurrentThread.Join(100);
                                    }
                                    // Takes the first value that is neither "0" nor "Auto", in the
                                    // order val4, val5, val7, val6, val1, val2, val3, and
                                    // multiplies it by 10. If no disable flag is set, or no value
                                    // is usable, the result is 0.
                                    if (disableAll1 || disableAll2 || disableAll3 || disableZen2x5 || disableZen2x1 || disableZen2x2 || disableZen2x3)
                                    {
                                        if (!val4.Equals("0") && !val4.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(val4) * 10;
                                        else if (!val5.Equals("0") && !val5.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(val5) * 10;
                                        else if (!val7.Equals("0") && !val7.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(val7) * 10;
                                        else if (!val6.Equals("0") && !val6.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(val6) * 10;
                                        else if (!val1.Equals("0") && !val1.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(val1) * 10;
                                        else if (!val2.Equals("0") && !val2.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(val2) * 10;
                                        else if (!val3.Equals("0") && !val3.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(val3) * 10;
                                        else
                                            m_Vol1 = 0;
                                    }
                                    else
                                        m_Vol1 = 0;
                                    // Later calls skip the BIOS queries and reuse m_Vol1, which
                                    // stays scaled from this call.
                                    bFirstGetVol = false;
                                }
                            }
                            else
                                m_Vol1 = -1;
                            // When the board-variable support flag is clear, m_Vol1 is -1, the
                            // auto entry at index 0. A BIOS value missing from the table is
                            // multiplied by 10 once more: a value that converts to 1250 becomes
                            // 12500, misses, then becomes 125000, found at index 29 (90000 at
                            // index 1 plus 28 steps of 1250).
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                            if (bBIOSRead && m_Vol1 > 0 && pos1 < 0)
                            {
                                m_Vol1 = m_Vol1 * 10;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                        else
                        {
                            // Bit 5 of register 0x00 on slave 0x40 is set by SetVCore for a table
                            // entry and cleared for auto. When set, register 0x13 holds the byte
                            // that is looked up in Vol1ToSMBVal. A byte not in the table leaves
                            // m_Vol1 unchanged and pos1 at -1.
                            abyVol = (byte)(Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x00)) & 0x20);
                            if (abyVol >> 5 == 1)
                            {
                                abyVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x13));

                                pos1 = vt.Vol1ToSMBVal.IndexOf(abyVol);
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count())
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                            else
                            {
                                m_Vol1 = -1;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                    }
                    dvol = m_Vol1;
                    break;
                case 7:
                    if (bHWAction && SystemInfor(7) != "")
                    {
                        // Same scheme as item 6, on registers 0x20 and 0x32 as SetNBVol writes
                        // them. When bit 5 is clear, pos1 stays 0, which is Vol2's auto entry.
                        abyVol = (byte)(Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x20)) & 0x20);
                        if (abyVol >> 5 == 1)
                        {
                            abyVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x32));

                            pos1 = vt.Vol2ToSMBVal.IndexOf(abyVol);
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                                m_Vol2 = vt.Vol2[pos1];
                        }
                        else
                        {
                            m_Vol2 = -1;
                        }
                    }
                    dvol = m_Vol2;
                    break;
                case 8:
                    if (bHWAction && SystemInfor(8) != "")
                    {
                        // A byte of 0x80 is folded onto 0x00 before the lookup, because
                        // Vol3ToSMBVal holds 0x00 but not 0x80. Items 10 and 17 fold the same way.
                        abyVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                        if (abyVol == 0x80) abyVol = 0x00;

                        pos1 = vt.Vol3ToSMBVal.IndexOf(abyVol);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count()) m_Vol3 = vt.Vol3[pos1];
                    }
                    dvol = m_Vol3;
                    break;
                case 9:
                    if (bHWAction && SystemInfor(9) != "")
                    {
                        // The reverse fold: 0x00 becomes 0x80, the Vol4ToSMBVal byte for 121000 at
                        // index 41, which getVolDefault also treats as the default. Items 18 and
                        // 19 fold the same way onto DDRRef2's byte 0x80.
                        abyVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                        if (abyVol == 0x00) abyVol = 0x80;

                        pos1 = vt.Vol4ToSMBVal.IndexOf(abyVol);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos1];
                    }
                    dvol = m_Vol4;
                    break;
                case 10:
                    if (bHWAction && SystemInfor(10) != "")
                    {
                        abyVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));
                        if (abyVol == 0x80) abyVol = 0x00;

                        pos1 = vt.Vol5ToSMBVal.IndexOf(abyVol);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                    }
                    dvol = m_Vol5;
                    break;
                case 11:
                    if (bHWAction && SystemInfor(11) != "")
                    {
                        // hw_getVRAM's result is used directly as the Vol6 index.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
                    }
                    dvol = m_Vol6;
                    break;
                case 17:
                    if (bHWAction && SystemInfor(17) != "")
                    {
                        abyVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x03));
                        if (abyVol == 0x80) abyVol = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(abyVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
                    }
                    dvol = m_RefVol1;
                    break;
                case 18:
                    if (bHWAction && SystemInfor(18) != "")
                    {
                        abyVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                        if (abyVol == 0x00) abyVol = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(abyVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    dvol = m_RefVol2;
                    break;
                case 19:
                    if (bHWAction && SystemInfor(19) != "")
                    {
                        abyVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
                        if (abyVol == 0x00) abyVol = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(abyVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    dvol = m_RefVol3;
                    break;
                case 20:
                    if (bHWAction && SystemInfor(20) != "")
                    {
                        // Item 20 shares the DDRRef lists with item 17 but folds 0x40, not 0x80,
                        // onto 0x00.
                        abyVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x02));
                        if (abyVol == 0x40) abyVol = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(abyVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol4 = vt.DDRRef[pos1];
                    }
                    dvol = m_RefVol4;
                    break;
                case 21:
                    // Item 21 reads no hardware and returns the cached m_RefVol5.
                    if (bHWAction && SystemInfor(21) != "")
                    {
                    }
                    dvol = m_RefVol5;
                    break;
                case 22:
                    if (bHWAction && SystemInfor(22) != "")
                    {
                        abyVol = Convert.ToByte(Class_MSISMBService.ByteRead(0xff, 0xff));
                        if (abyVol == 0x40) abyVol = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(abyVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol6 = vt.DDRRef[pos1];
                    }
                    dvol = m_RefVol6;
                    break;
                case 42:
                    if (bHWAction && SystemInfor(42) != "")
                    {
                        // Super I/O readings are multiplied by 100 here and divided by 100000 at
                        // the end, so a raw 1200 returns 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b);
                    }
                    dvol = m_HWVol1 * 100.0f;
                    break;
                case 43:
                    if (bHWAction && SystemInfor(43) != "")
                    {
                        // Rereads while the value is 0 or below, up to seven reads in all (count 0
                        // to 6), then keeps the last value. Items 43 and 46 double the reading, so
                        // a raw 600 returns 1.2.
                        int count = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2;
                            if (count > 5) break;
                            count++;
                        } while (m_HWVol2 <= 0);
                    }
                    dvol = m_HWVol2 * 100.0f;
                    break;
                case 44:
                    if (bHWAction && SystemInfor(44) != "")
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c);
                            if (count > 5) break;
                            count++;
                        } while (m_HWVol3 <= 0);
                    }
                    dvol = m_HWVol3 * 100.0f;
                    break;
                case 45:
                    if (bHWAction && SystemInfor(45) != "")
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8a);
                            if (count > 5) break;
                            count++;
                        } while (m_HWVol4 <= 0);
                    }
                    dvol = m_HWVol4 * 100.0f;
                    break;
                case 46:
                    if (bHWAction && SystemInfor(46) != "")
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c) * 2;
                            if (count > 5) break;
                            count++;
                        } while (m_HWVol5 <= 0);
                    }
                    dvol = m_HWVol5 * 100.0f;
                    break;
                case 47:
                    if (bHWAction && SystemInfor(47) != "")
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (count > 5) break;
                            count++;
                        } while (m_HWVol6 <= 0);
                    }
                    dvol = m_HWVol6 * 100.0f;
                    break;
                case 48:
                    if (bHWAction && SystemInfor(48) != "")
                    {
                        int count = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (count > 5) break;
                            count++;
                        } while (m_HWVol7 <= 0);
                    }
                    dvol = m_HWVol7 * 100.0f;
                    break;
                case 2:

                    break;
                case 3:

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
                case 16:

                    break;
            }
            // Every cached value is stored times 100000, so 125000 returns 1.25 and the auto value
            // -1 returns -0.00001.
            return dvol / 100000.0f;
        }

        /// <summary>
        /// Returns the table index of item Vol's default setting, or -1 when the item has no case
        /// or the value is not in its table. Items 6 and 7 find the auto entry at index 0, item 9
        /// finds 121000 at index 41, and item 11 finds 150000 at index 200.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double iPos = -1;
            switch (Vol)
            {
                case 4:
                    // The multiplier default is the CPU object's default ratio, looked up by
                    // value.
                    iPos = vt.Multiplier.IndexOf(this.CPU.GetCPUDefaultRatio());
                    break;
                case 6:
                    iPos = vt.Vol1.IndexOf(-1);
                    break;
                case 7:
                    iPos = vt.Vol2.IndexOf(-1);
                    break;
                case 8:
                    // Items 8, 10, 17, 20, 21 and 22 look up the default by the raw byte 0x00, not
                    // by value. For item 8 in the standard layout this is index 20, value 105000;
                    // for item 10 it is index 20, value 180000.
                    iPos = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case 9:
                    iPos = vt.Vol4.IndexOf(121000);
                    break;
                case 10:
                    iPos = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 11:
                    iPos = vt.Vol6.IndexOf(150000);
                    break;
                case 17:
                    iPos = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 18:
                case 19:
                    iPos = vt.DDRRef2.IndexOf(60500);
                    break;
                case 20:
                case 22:
                    iPos = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 21:
                    iPos = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
            }
            return iPos;
        }

        /// <summary>
        /// Reports whether entry pos of the table for Vtype is at or above its warning level. pos
        /// must be a valid index, because the table is indexed directly.
        /// </summary>
        public override Boolean IsWarningLevel(int pos, int Vtype)
        {
            Boolean bWarning = false;
            switch (Vtype)
            {
                case 5:
                    break;
                case 6:
                    // 145000 sits at index 45 of Vol1, so indexes 45 and up warn.
                    if (vt.Vol1[pos] >= 145000)
                        bWarning = true;
                    break;
                case 7:
                    // 0xf423f is 999999, above Vol2's largest entry of 130000, so item 7 never
                    // warns.
                    if (vt.Vol2[pos] >= 0xf423f)
                        bWarning = true;
                    break;
                case 8:
                    if (vt.Vol3[pos] >= 120000)
                        bWarning = true;
                    break;
                case 9:
                    // In Vol4, 146000 is index 66, so the top 55 entries warn.
                    if (vt.Vol4[pos] >= 146000)
                        bWarning = true;
                    break;
                case 10:
                    // Items 10, 11, 20 and 21 use a strict comparison, so an entry equal to the
                    // limit does not warn.
                    if (vt.Vol5[pos] > 198000)
                        bWarning = true;
                    break;
                case 11:
                    if (vt.Vol6[pos] > 247100)
                        bWarning = true;
                    break;
                case 17:
                    // 280000 is byte 30 of DDRRef.
                    if (vt.DDRRef[pos] >= 280000)
                        bWarning = true;
                    break;
                case 18:
                case 19:
                    // The DDRRef2 default 60500 already meets this limit, so the default and every
                    // entry above it warn.
                    if (vt.DDRRef2[pos] >= 60500)
                        bWarning = true;
                    break;
                case 20:
                    if (vt.DDRRef[pos] > 280000)
                        bWarning = true;
                    break;
                case 21:
                    if (vt.DDRRef5[pos] > 280000)
                        bWarning = true;
                    break;
                case 22:
                    bWarning = false;
                    break;
            }
            return bWarning;

        }

        /// <summary>
        /// Sets minIndex and maxIndex to the table indexes that bound the range without a warning.
        /// Types without a case leave both values as passed in. Each bound is the entry that sorts
        /// first by GetVoltageDiscount against a VOLTAGE_THRESHOLD limit, so the table must be
        /// non-empty, because First throws on an empty sequence.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case 5: //FSB
                    // The FSB bounds are the indexes of 100 and 110; when those values are
                    // missing, the first and last index are used.
                    minIndex = vt.FSB.IndexOf(100) > -1 ? (vt.FSB.IndexOf(100)) : 0;
                    maxIndex = vt.FSB.IndexOf(110) > -1 ? (vt.FSB.IndexOf(110)) : (vt.FSB.Count - 1);
                    break;
                case 6:
                    {
                        bool CanSetMin = true;
                        // OrderBy computes the key once per entry and First takes the smallest.
                        // Vol1's auto entry -1 takes part in the ordering too.
                        int val = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                        if (vt.Vol1.IndexOf(val) > -1)
                            maxIndex = vt.Vol1.IndexOf(val);
                        else
                            maxIndex = 0;

                        CanSetMin = false;
                        minIndex = 0;
                    }
                    break;
                case 7:  //Vol2
                    {
                        // Vol2 gets 0 for both bounds.
                        bool CanSetMin = false;
                        maxIndex = 0;
                        CanSetMin = false;
                        minIndex = 0;
                    }
                    break;
                case 8: //Vol3                        
                    {
                        bool CanSetMin = true;
                        int val = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                        if (vt.Vol3.IndexOf(val) > -1)
                            maxIndex = vt.Vol3.IndexOf(val);
                        else
                            maxIndex = 0;

                        CanSetMin = false;
                        minIndex = 0;
                    }
                    break;
                case 9: //Vol4
                    {
                        bool CanSetMin = true;
                        // Vol4 passes the literal 146000, the same value as Vol4_Upper.
                        int val = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)146000, p)).First();
                        if (vt.Vol4.IndexOf(val) > -1)
                            maxIndex = vt.Vol4.IndexOf(val);
                        else
                            maxIndex = 0;
                        CanSetMin = false;
                        minIndex = 0;
                    }
                    break;
                case 10: //Vol5
                    {
                        bool CanSetMin = true;
                        int val = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                        if (vt.Vol5.IndexOf(val) > -1)
                            maxIndex = vt.Vol5.IndexOf(val);
                        else
                            maxIndex = 0;
                        CanSetMin = false;
                        minIndex = 0;
                    }
                    break;
                case 11: //Vol6
                    {
                        bool CanSetMin = true;
                        int val = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                        if (vt.Vol6.IndexOf(val) > -1)
                            maxIndex = vt.Vol6.IndexOf(val);
                        else
                            maxIndex = 0;
                        // Only Vol6 also computes a lower bound, using Vol6_Lower 110800. The
                        // other voltages use index 0 as their lower bound.
                        CanSetMin = true;

                        val = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)Convert.ToInt32(VOLTAGE_THRESHOLD.Vol6_Lower), p)).First();
                        if (vt.Vol6.IndexOf(val) > -1)
                            minIndex = vt.Vol6.IndexOf(val);
                        else
                            minIndex = 0;
                        break;
                    }
                case 17:
                    {
                        bool CanSetMin = true;
                        // Items 17, 20 and 21 all measure against RefVol_Upper, each in its own
                        // list.
                        int val = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (vt.DDRRef.IndexOf(val) > -1)
                            maxIndex = vt.DDRRef.IndexOf(val);
                        else
                            maxIndex = 0;
                        CanSetMin = false;
                        minIndex = 0;
                        break;
                    }
                case 18:
                case 19:
                    {
                        bool CanSetMin = true;
                        // Item 19 uses the DDRRef2 list, the same list as item 18.
                        int val = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                        if (vt.DDRRef2.IndexOf(val) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(val);
                        else
                            maxIndex = 0;
                        CanSetMin = false;
                        minIndex = 0;
                        break;
                    }
                case 20:  // DDRRef4 
                    {
                        bool CanSetMin = true;
                        int val = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (vt.DDRRef.IndexOf(val) > -1)
                            maxIndex = vt.DDRRef.IndexOf(val);
                        else
                            maxIndex = 0;
                        CanSetMin = false;
                        minIndex = 0;
                        break;
                    }
                case 21:  // DDRRef5 
                    {
                        bool CanSetMin = true;
                        int val = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (vt.DDRRef5.IndexOf(val) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(val);
                        else
                            maxIndex = 0;
                        CanSetMin = false;
                        minIndex = 0;
                        break;
                    }
            }
        }

        /// <summary>
        /// Fills Vol1 with the auto entry -1 (byte 255), then 53 entries for bytes 0x68 down to 0
        /// in steps of 2, mapped linearly from 90000 to 155000. Each step adds 1250, so 0x68 gives
        /// 90000, 0x66 gives 91250 and 0 gives 155000.
        /// </summary>
        void buildVolTable1()
        {
            long upper = 0x68, lower = 0x0, minvol = 90000, maxvol = 155000;
            vt.Vol1.Add(-1);           //Auto Mode
            vt.Vol1ToSMBVal.Add(255);  //Auto Mode
            for (int i = (int)upper; i >= lower; i = i - 2)
            {
                vt.Vol1ToSMBVal.Add((int)(byte)i);
                vt.Vol1.Add(minvol + (Math.Abs((i - upper) * (maxvol - minvol) / (lower - upper))));
            }

        }

        /// <summary>
        /// Same pattern for Vol2: the auto entry, then bytes 104 down to 40 in steps of 2, 33
        /// entries from 90000 to 130000 in steps of 1250. Byte 102 gives (-2*40000)/-64 = 1250
        /// above 90000.
        /// </summary>
        void buildVolTable2()
        {
            vt.Vol2.Add(-1);           //Auto Mode
            vt.Vol2ToSMBVal.Add(255);  //Auto Mode
            for (int i = 104; i >= 40; i -= 2)
            {
                vt.Vol2ToSMBVal.Add(i);
                vt.Vol2.Add(90000 + Math.Abs((i - 104) * 40000 / -64));
            }
        }

        /// <summary>
        /// Builds Vol3 from two byte runs at 1000 per byte. The standard layout runs 0x94 down to
        /// 0x81 for 85000 to 104000, then 0x00 up to 0x2D for 105000 to 150000. For the two CPU
        /// names tested, the runs are 0x85 to 0x81 (85000 to 89000) and 0x00 to 0x3C (90000 to
        /// 150000). Both layouts have 66 entries, with 120000 at index 35.
        /// </summary>
        void buildVolTable3()
        {
            long nbound = 0x94, zbound = 0x81, lmv1 = 85000, lmv2 = 104000, upper = 0x0, lower = 0x2D, lmv3 = 105000, lmv4 = 150000;
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                nbound = 0x85;
                zbound = 0x81;
                lmv1 = 85000;
                lmv2 = 89000;
                upper = 0x0;
                lower = 0x3C;
                lmv3 = 90000;
                lmv4 = 150000;
            }
            for (int i = (int)nbound; i >= zbound; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(lmv1 + (Math.Abs((i - nbound) * (lmv2 - lmv1) / (zbound - nbound))));
            }

            for (int i = (int)upper; i <= lower; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(lmv3 + (Math.Abs((i - upper) * (lmv4 - lmv3) / (lower - upper))));
            }
        }

        /// <summary>
        /// Called from buildTable items 9 and 18, which can run on parallel threads. The lock and
        /// bBuildVol4 make the second caller wait and then skip, so it always sees a complete
        /// table.
        /// </summary>
        void buildVolTable4()
        {
            lock (thisLock)
            {
                if (!bBuildVol4)
                {
                    bBuildVol4 = true;

                    // In the first run, bytes 41 down to 1 map to 80000 to 120000 at 1000 per step
                    // (41 entries). In the second, bytes 0x80 to 0xCF map to 121000 to 200000,
                    // again 1000 per step (80 entries). So 121000 is at index 41 and 146000 at
                    // index 66.
                    long upper1 = 41, lower1 = 0x01, min1 = 0x50, max1 = 0x78;

                    for (int i = (int)upper1; i >= lower1; i--)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        vt.Vol4.Add(min1 * 1000 + (Math.Abs((i - upper1) * (max1 * 1000 - min1 * 1000) / (lower1 - upper1))));
                    }

                    long min2 = 0x79;
                    long upper2 = 0x80, lower2 = 0xCF, max2 = 0xC8;
                    for (long i = upper2; i <= lower2; i++)
                    {
                        vt.Vol4ToSMBVal.Add((int)i);
                        vt.Vol4.Add(min2 * 1000 + (Math.Abs((i - upper2) * (max2 * 1000 - min2 * 1000) / (lower2 - upper2))));
                    }
                }
            }
        }

        /// <summary>
        /// Vol5: bytes 0x94 down to 0x81 give 160000 to 179000, and bytes 0x00 to 0x14 give 180000
        /// to 200000, at 1000 per byte, 41 entries in all. Byte 0x00 (180000) is at index 20.
        /// </summary>
        void buildVolTable5()
        {
            long upper = 0x94, lower = 0x81, min1 = 160000, max1 = 179000;
            for (long i = upper; i >= lower; i--)
            {
                vt.Vol5ToSMBVal.Add((int)(byte)i);
                vt.Vol5.Add(min1 + (Math.Abs((i - upper) * (max1 - min1) / (lower - upper))));
            }
            upper = 0x00;
            lower = 0x14;
            for (long i = upper; i <= lower; i++)
            {
                vt.Vol5ToSMBVal.Add((int)(byte)i);
                vt.Vol5.Add(180000 + (Math.Abs((i - upper) * (200000 - 180000) / (lower - upper))));
            }
        }

        /// <summary>
        /// Vol6 holds 508 computed values and has no byte list. Entry i is ((i-200)*400+90000)*5/3
        /// with integer division, so index 0 gives 16666, index 200 gives 150000 and index 507
        /// gives 354666.
        /// </summary>
        void buildVolTable6()
        {
            for (int i = 0; i < 508; i++)
            {
                long temp = ((i - 200) * 400L + 90000L) * 5 / 3;
                vt.Vol6.Add(temp);
            }
        }

        /// <summary>
        /// Builds the table for one item. The constructor's parallel loop calls it once per id.
        /// Voltage tables are built only when SystemInfor labels the item. The SystemInfor in this
        /// class returns empty for 10, 11 and 17 to 22, so those tables stay empty unless
        /// SystemInfor returns text for them.
        /// </summary>
        void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 4:
                    // The CPU object builds the ratio table. The flag says whether the board
                    // string from SystemInfor(101), upper-cased, equals the literal tested.
                    this.CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor(101).ToUpper()=="Z68");
                    break;
                case 5:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 6:
                    if (SystemInfor(6) != "")
                        buildVolTable1();
                    break;
                case 7:
                    if (SystemInfor(7) != "")
                        buildVolTable2();
                    break;
                case 8:
                    if (SystemInfor(8) != "")
                        buildVolTable3();
                    break;
                case 9:
                    if (SystemInfor(9) != "")
                        buildVolTable4();
                    break;
                case 10:
                    if (SystemInfor(10) != "")
                        buildVolTable5();
                    break;
                case 11:
                    if (SystemInfor(11) != "")
                        buildVolTable6();
                    break;
                case 17:
                    if (SystemInfor(17) != "")
                        buildRefVolTable();
                    break;
                case 18:
                    if (SystemInfor(18) != "")
                        buildRefVolTable2();
                    break;
                case 19:
                    if (SystemInfor(19) != "")
                        buildRefVolTable3();
                    break;
                case 20:
                    break;
                case 21:
                    if (SystemInfor(21) != "")
                        buildRefVolTable5();
                    break;
                case 22:
                    break;
                case 23:
                    break;
                case 24:
                    break;
                case 25:
                    break;
                case 26:
                    break;
                case 33:    //FanThreshold                    
                    {
                        String item;
                        // Fan thresholds from 100 to 5000 rpm in steps of 100, 50 entries.
                        for (int i = 1; i <= 50; i++)
                        {
                            item = String.Format(i * 100 + " rpm");
                            csFanThreshold.Add(item);
                        }
                    }
                    break;
                case 59:    //FanCtrl
                case 60:
                    {
                        String item;
                        // Each call for item 59 or 60 appends these four percentages, from 100
                        // down to 25.
                        item = String.Format("100");
                        csFanCtl.Add(item);
                        item = String.Format("75");
                        csFanCtl.Add(item);
                        item = String.Format("50");
                        csFanCtl.Add(item);
                        item = String.Format("25");
                        csFanCtl.Add(item);
                        break;
                    }
                case 1:

                    break;
                case 2:

                    break;
                case 3:

                    break;
                case 12:

                    break;
                case 13:

                    break;
                case 14:

                    break;
                case 15:

                    break;
                case 16:

                    break;
            }
        }

        /// <summary>
        /// DDRRef: bytes 254 down to 129 give 124000 to 249000, and bytes 0 to 127 give 250000 to
        /// 377000, at 1000 per byte, 254 entries. Byte 0 (250000) is at index 126.
        /// </summary>
        void buildRefVolTable()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + (Math.Abs((i - 254) * 125000 / -125)));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + (Math.Abs((i) * 125000 / 125)));
            }
        }

        /// <summary>
        /// DDRRef2 is centred on half the live Vol4 value, so Vol4 is built first and getVol(9)
        /// reads the current byte. With 121000 (index 41) the centre is 60500: bytes 97 down to 1
        /// give 12000 to 60000, and bytes 0x80 to 254 give 60500 to 123500, at 500 per step. If
        /// getVol returns -1, the centre is 60000 and the run reaches byte 255, which is capped at
        /// 0xFE.
        /// </summary>
        void buildRefVolTable2()
        {
            int cpuVddp = 0;
            buildVolTable4();
            getVol(9, ref cpuVddp, true);
            long ref_upper2 = (cpuVddp >= 0) ? vt.Vol4[cpuVddp] / 2 : 60000;

            long ref_lower2 = 1, ref_min = 12000, ref_diver = ref_upper2 - 500, ref_max = 0x80, ref_initial = ref_upper2;

            // Clears both lists first, so a rebuild replaces the entries instead of appending to
            // them.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // Example: a ref_diver of 60000 gives (60000-12000)/500 + 1 = 97 steps, and the entry
            // for byte i is 12000 + (97-i)*500.
            int temp_ref1 = (int)((ref_diver - ref_min) / 500) + 1;
            for (int i = temp_ref1; i >= ref_lower2; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i > 0x7f ? 0x7f : i);
                vt.DDRRef2.Add(ref_min + (Math.Abs((i - temp_ref1) * (ref_diver - ref_min) / (ref_lower2 - temp_ref1))));
            }
            int temp_ref2 = (int)((123500 - ref_initial) / 500) + (int)ref_max;
            for (int i = (int)ref_max; i <= temp_ref2; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 0xfe ? 0xfe : i);
                vt.DDRRef2.Add(ref_initial + (Math.Abs((i - ref_max) * (123500 - ref_initial) / (temp_ref2 - ref_max))));
            }
        }

        /// <summary>
        /// Fills the DDRRef3 lists: bytes 0x60 down to 1 give 12000 to 59500, and bytes 0x80 to
        /// 0xFF give 60000 to 123500, at 500 per step. For item 19, getVolCount, getVol and setVol
        /// in this class use the DDRRef2 lists.
        /// </summary>
        void buildRefVolTable3()
        {
            int ref_initial = 60000;
            int ref_lmin = 12000;

            for (int i = 0x60; i >= 0x01; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(ref_lmin + (Math.Abs((i - 0x60) * 47500 / -0x5f)));
            }
            for (int i = 0x80; i <= 0xff; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(ref_initial + (Math.Abs((i - 0x80) * (123500 - 60000) / (0xff - 0x80))));
            }
        }

        void buildRefVolTable5()
        {
        }

        /// <summary>
        /// Writes the core voltage. Register 0x53 on slave 0x40 gets 0x5A before the change and
        /// 0xFF after it. Bit 5 of register 0x00 is set for a table entry or cleared for pos 0
        /// (auto). Register 0x13 gets the entry's byte, or 0x58 for auto. Any pos above 0 must be a
        /// valid Vol1ToSMBVal index; pos 1 writes 0x68, the 90000 entry.
        /// </summary>
        public void SetVCore(int pos)
        {
            byte byte0;
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);
            byte0 = (byte)Class_MSISMBService.ByteRead(0x40, 0x00);
            // The read-modify-write keeps the other bits of register 0x00; the mask 0xDF clears
            // only bit 5.
            byte0 = pos > 0 ? (byte)(byte0 | (byte)0x20) : (byte)(byte0 & (byte)0xDF);
            Class_MSISMBService.ByteWrite(0x40, 0x00, byte0);
            Class_MSISMBService.ByteWrite(0x40, 0x13, pos == 0 ? 0x58 : vt.Vol1ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xff);
        }

        /// <summary>
        /// Follows SetVCore step for step, on registers 0x20 and 0x32 with the Vol2 bytes.
        /// </summary>
        public void SetNBVol(int pos)
        {
            byte byte0;
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);
            byte0 = (byte)Class_MSISMBService.ByteRead(0x40, 0x20);
            byte0 = pos > 0 ? (byte)(byte0 | (byte)0x20) : (byte)(byte0 & (byte)0xDF);
            Class_MSISMBService.ByteWrite(0x40, 0x20, byte0);
            Class_MSISMBService.ByteWrite(0x40, 0x32, pos == 0 ? 0x58 : vt.Vol2ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xff);
        }

        /// <summary>
        /// Writes entry pos of item Vol to its regulator, but only when SystemInfor labels the
        /// item. Items 11 and 21 write nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 6:
                    if (SystemInfor(6) != "")
                    {
                        SetVCore(pos);
                        // Marks the core voltage as set by this program, so getVol item 6 then
                        // reads registers 0x00 and 0x13 instead of BIOS data.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case 7:
                    if (SystemInfor(7) != "")
                    {
                        SetNBVol(pos);
                    }
                    break;
                case 8:
                    if (SystemInfor(8) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol3ToSMBVal[pos]);
                    }
                    break;
                case 9:
                    if (SystemInfor(9) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x26, 0x03, vt.Vol4ToSMBVal[pos]);
                    }
                    break;
                case 10:
                    if (SystemInfor(10) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x26, 0x02, vt.Vol5ToSMBVal[pos]);
                    }
                    break;
                case 11:

                    break;
                case 17:
                    // The GPIO output is driven before the SystemInfor check, so it changes even
                    // when the register write is skipped.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(17) != "")
                    {
                        // A table byte of 0x80 is written as 0x00.
                        Class_MSISMBService.ByteWrite(0x28, 0x03, vt.DDRRefToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case 18:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(18) != "")
                    {
                        // DDRRef2's default byte 0x80 is written as 0x00, and getVol turns a read
                        // 0x00 back into 0x80, so the default value survives a write and a read.
                        Class_MSISMBService.ByteWrite(0x28, 0x01, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    }
                    break;
                case 19:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(19) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x28, 0x02, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    }
                    break;
                case 20:
                    if (SystemInfor(20) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x24, 0x02, vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case 21:

                    break;
                case 22:
                    if (SystemInfor(22) != "")
                    {
                        Class_MSISMBService.ByteWrite(0xff, 0xff, vt.DDRRefToSMBVal[pos]);
                    }
                    break;
            }
        }

        /// <summary>
        /// Maps an item id to a label. An empty string means the item is absent, and getTemp,
        /// getVol, setVol and buildTable then skip hardware work for it. Ids 100 to 105 give
        /// platform, board and Super I/O identity strings. Ids without a case return empty.
        /// </summary>
        public override String SystemInfor(int info, int index = 0)
        {
            string sDType = "";
            switch (info)
            {
                case 100:
                    sDType = "AMD";
                    break;
                case 101:
                    sDType = sMB;
                    break;
                case 102:
                    sDType = "AMD";
                    break;
                case 103:
                    sDType = sMB;
                    break;
                case 104:
                    sDType = "Nuvoton";
                    break;
                case 105:
                    sDType = GetSuperIO();
                    break;
                // The CPU ratio item appears only when the OS string contains one of the two
                // 64-bit names and neither the tested CPU family nor the tested board string
                // matches.
                case 4:
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                    {
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320"))
                            sDType = "";
                        else
                            sDType = "CPU Ratio";
                    }
                    break;
                case 1:

                    break;
                case 2:

                    break;
                case 5:

                    break;
                case 36:

                    break;
                case 39:

                    break;
                case 6:
                    sDType = "CPU Core voltage";
                    break;
                case 7:
                    sDType = "CPU NB/Soc voltage";
                    break;
                case 8:
                    // The VDDP items 8 and 45 exist only for the three CPU names tested.
                    sDType =  MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || 
                              MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || 
                              MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? "CPU VDDP voltage" : "";
                    break;
                case 9:
                    sDType = "DRAM voltage";
                    break;
                case 10:

                    break;
                case 11:

                    break;
                case 16:
                    sDType = "DDR VREF";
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
                    break;
                case 22:
                    break;
                case 42:
                    break;
                case 43:
                    sDType = "DRAM voltage";
                    break;
                case 44:
                    sDType = "CPU NB/Soc voltage";
                    break;
                case 45:
                    sDType = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || 
                             MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || 
                             MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? "CPU VDDP voltage" : "";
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
                    sDType = "CPU fan 1";
                    break;
                case 60:

                    break;
                case 61:
                    sDType = "SYS fan 1";
                    break;
                case 62:
                    sDType = "SYS fan 2";
                    break;
                case 63:
                    sDType = "SYS fan 3";
                    break;
                case 64:

                    break;
                case 65:
                    break;
                case 70:
                    sDType = "1";
                    break;
                case 76:
                    sDType = "1";
                    break;
                case 77:
                    // Item 77 is "1" unless the board string or the CPU family matches the tested
                    // values.
                    sDType = sMB.Contains("A320")||
                             MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") ? "" : "1";
                    break;
                case 79:
                    break;
                case 81:
                    sDType = "CPU";
                    break;
                case 93:
                    break;
                case 82:
                    sDType = "System";
                    break;
                case 83:
                    sDType = "MOS";
                    break;
                case 84:
                    sDType = "PCH";
                    break;
                case 85:
                    break;
                case 86:
                    break;
                case 96:
                    sDType = "Intel";
                    break;
                case 97:
                    break;
                case 99:
                    sDType = "Realtek";
                    break;
                case 109:
                    sDType = "1";
                    break;
                case 111:
                    {
                        // Item 111 is "1" when bit 7 of the byte is set, and item 110 when bit 6
                        // of its byte is set; a byte of 0xC0 sets both.
                        uint val = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        sDType = ((val >> 7) == 1) ? "1" : "";
                        break;
                    }
                case 110:
                    {
                        uint val = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        val = val & 0x40;
                        sDType = ((val >> 6) == 1) ? "1" : "";
                        break;
                    }

            }
            return sDType;
        }

        /// <summary>
        /// Returns the localized display label for an item through FindResource, which throws when
        /// the key is missing. It does not consult SystemInfor: items 10, 17, 18 and 19 have labels
        /// here while SystemInfor returns empty for them.
        /// </summary>
        public override String OC_HW_Item(int info)
        {
            string sDType = "";

            switch (info)
            {
                case 6:
                    sDType = (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case 7:
                    sDType = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case 8:
                    sDType = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") ||
                             MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || 
                             MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case 9:
                    sDType = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 10:
                    sDType = (string)Application.Current.FindResource("m_CPU1P8_V");
                    break;
                case 11:

                    break;
                case 17:
                    sDType = (string)Application.Current.FindResource("m_DRAMVPP_V");
                    break;
                case 18:
                    sDType = (string)Application.Current.FindResource("m_DRAM_A_VREF_V");
                    break;
                case 19:
                    sDType = (string)Application.Current.FindResource("m_DRAM_B_VREF_V");
                    break;
                case 20:

                    break;
                case 21:

                    break;
                case 22:
                    break;
                case 23:
                    break;
                case 42:
                    break;
                case 43:
                    sDType = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 44:
                    sDType = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case 45:
                    sDType = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || 
                             MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || 
                             MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case 46:
                    break;
                case 47:
                    break;
                case 48:
                    break;
                case 59:
                    sDType = "CPU fan 1";
                    break;
                case 60:

                    break;
                case 61:
                    sDType = "SYS fan 1";
                    break;
                case 62:
                    sDType = "SYS fan 2";
                    break;
                case 63:
                    sDType = "SYS fan 3";
                    break;
                case 64:

                    break;
                case 65:
                    break;
                case 81:
                    sDType = (string)Application.Current.FindResource("m_CPU");
                    break;
                case 93:
                    break;
                case 82:
                    sDType = (string)Application.Current.FindResource("m_SYS");
                    break;
                case 83:
                    sDType = "MOS";
                    break;
                case 84:
                    sDType = "PCH";
                    break;
                case 85:
                    break;
                case 86:
                    break;
                case 12:

                    break;
                case 13:

                    break;
                case 14:

                    break;
                case 15:

                    break;
                case 16:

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
                case 87:
                    break;
                case 88:
                    break;
                case 89:
                    break;
                case 90:
                    break;
                case 91:
                    break;
                case 92:
                    break;
            }
            return sDType;
        }
        /// <summary>
        /// Guards the one-time build of the Vol4 lists. Field initializers run before the
        /// constructor body, so the lock object exists before the parallel loop starts.
        /// </summary>
        private Object thisLock = new Object();
#region Global_Variable

        /// <summary>
        /// Slave and register pairs for each voltage item; getVol and setVol use the same numbers
        /// as literals. For example, VOL1 is register 0x13 on slave 0x40, and REFVOL4 is register
        /// 0x02 on slave 0x24. Several members share values, which C# enums allow.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN = 0xD2,

            VOL1_SLV = 0x40,
            VOL1_PORT = 0x13,

            VOL2_SLV = 0x40,
            VOL2_PORT = 0x32,

            VOL3_SLV = 0x26,
            VOL3_PORT = 0x01,

            VOL4_SLV = 0x26,
            VOL4_PORT = 0x03,

            VOL5_SLV = 0x26,
            VOL5_PORT = 0x02,

            VOL6_SLV = 0xFF,
            VOL6_PORT = 0xFF,

            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x03,

            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x01,

            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x02,

            REFVOL4_SLV = 0x24,
            REFVOL4_PORT = 0x02,

            REFVOL5_SLV = 0x20,
            REFVOL5_PORT = 0x03,

            REFVOL6_SLV = 0xFF,
            REFVOL6_PORT = 0xFF,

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
        /// Warning limits in the tables' units, the shown value times 100000. getWarningLevel reads
        /// these members, and IsWarningLevel repeats the same numbers as literals. Vol2_Upper lies
        /// above every Vol2 entry.
        /// </summary>
        enum VOLTAGE_THRESHOLD : int
        {
            FSB_Upper = 110,
            FSB_Lower = 100,
            Vol1_Upper = 145000,
            Vol1_Lower = 0,
            Vol2_Upper = 999999,
            Vol2_Lower = 0,
            Vol3_Upper = 120000,
            Vol3_Lower = 0,
            Vol4_Upper = 146000,
            Vol4_Lower = 0,
            Vol5_Upper = 198000,
            Vol5_Lower = 0,
            Vol6_Upper = 247100,
            Vol6_Lower = 110800,
            RefVol_Upper = 280000,
            RefVol_Lower = 0,
            RefVol2_Upper = 60500,
            RefVol2_Lower = 0,
            RefVol3_Upper = 60500,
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
        }
#endregion
    }
}
