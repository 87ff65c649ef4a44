/*
 * Implements the board-specific Mainboard overrides. They turn Super I/O sensor readings, SMBus
 * bytes, PCI and SMU registers and BIOS settings into the temperatures, voltages, labels and table
 * positions the rest of the program shows and changes. The constructor fills lookup tables in
 * parallel through buildTable. Each voltage table pairs a list of display values (100000 shown as
 * 1.0000) with a list of raw bytes at the same index. getVol reads a raw byte, finds its index in
 * the byte list and returns the value at that index, while setVol takes an index and writes the
 * matching byte back. SystemInfor returns an empty string for items the board lacks, and
 * buildTable, getTemp, getVol and setVol skip those items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Fields such as vt, the cached m_ readings, the sensor indices nCPUtemp and nSystemp,
    /// csFanCtl and read_INI come from Mainboard. This class fills and reads them, so changing
    /// their meaning here affects every caller that goes through the base type.
    /// </summary>
    internal class MS7B79_1 : Mainboard
    {
        /// <summary>
        /// Frequency text used by getVol's GPU-frequency case when the CMOS divider is unusable.
        /// After "MHz" is removed it is parsed as a number. When it is empty or equals the
        /// localized Auto text, the driver's IGD frequency is used instead.
        /// </summary>
        private string GPUEngine = "";
        /// <summary>
        /// Set once buildVolTable4 has filled the Vol4 lists. Any later call then adds nothing, so
        /// the lists never hold the range twice.
        /// </summary>
        private bool bBuildVol4 = false;
        /// <summary>
        /// Lock held by buildVolTable4. During the constructor's parallel build, table 9 and table
        /// 18 (through buildRefVolTable2) can both reach that method at the same time.
        /// </summary>
        private object thisLock = new object();

        /// <summary>
        /// The constructor needs no arguments. It opens the settings file, builds every table, then
        /// picks the CPU temperature sensor from the fan mode, in that order.
        /// </summary>
        public MS7B79_1()
        {
            byte val;

            // Opens the settings file under the Windows directory. getVol and setVol use its
            // VOL/CPU key to decide whether vCore is read from the BIOS settings or from the SMBus
            // controller.
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            // Build Table data..
            Parallel.For(0, 32, (int i) =>
            {
                // The loop runs indices 0 to 31 on the thread pool in no fixed order, so these log
                // lines can interleave. buildTable cases must not touch the same lists unless they
                // are guarded, as buildVolTable4 is. Parallel.For returns only after every
                // iteration has finished, so the fan-mode read below sees complete tables.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);


            });
            // The low four bits of the CPU fan bank's mode byte choose the sensor index getTemp
            // reads for the CPU temperature. A value of 2 selects index 145 and a value of 8
            // selects index 9, which getTemp treats as PECI. Any other value leaves nCPUtemp as
            // the base class set it.
            val = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0);
            switch ((byte)(val & 0xF))
            {
                case 2:
                    nCPUtemp = 145;
                    break;
                case 8:
                    nCPUtemp = 9;
                    break;
                default:
                    break;
            }
            // Fixed sensor indices that getTemp reads for the MOS reading (case 83) and the PCH
            // reading (case 84).
            nNBtemp = 146;
            nSystemp2 = 148;
        }


        /// <summary>
        /// Get all temperature value.
        /// </summary>
        /// <param name="Temp"></param>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int ret = 0;
            // Temp selects the sensor. When bHWAction is false, or SystemInfor has no label for
            // the item, nothing is read and the cached m_ field from the last hardware read is
            // returned. Unknown codes return 0.
            switch (Temp)
            {
                case 81:    //CPU TEMP
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPUTemp) != "")
                    {
                        // A raw value of 0 or 255 counts as no reading. The value then falls back
                        // to Tjmax minus the current core temperature, both from
                        // Class_MSICPUService. The name-based offsets below apply to whichever
                        // source produced the value.
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp);
                        if (m_CPUTemp == 0 || m_CPUTemp == 255) m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        // Offsets depend on the CPU name and, for the first two name tests, on the
                        // PECI source. For the first name, 20 is subtracted when CPUTDP is 95 and
                        // the market name lacks the excluded model string, or when the market name
                        // contains the second model string. A raw 60 is then shown as 40.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Summit"))  //SR1
                        {
                            if (nCPUtemp == 9)    //PECI
                            {
                                if ((MOTHERBOARD_VARIABLE.CPUTDP == 95 && !m_CPU_MARKET_NAME.Contains("PRO 1700X")) || m_CPU_MARKET_NAME.Contains("1600X"))  // minus 20 celsius
                                    m_CPUTemp -= 20;
                            }
                        }
                        else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Pinnacle"))   //Zen+
                        {
                            if (nCPUtemp == 9)    //PECI
                            {
                                // For the second name test, only the PECI source with a CPUTDP of
                                // 105 is lowered, and by 10.
                                if (MOTHERBOARD_VARIABLE.CPUTDP == 105)// minus 10 celsius
                                    m_CPUTemp -= 10;
                            }
                        }
                        else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("SP3r2"))
                        {
                            // The socket-name test applies its offset whatever the sensor source
                            // is: 10 when CPUTDP is 140, otherwise 27. A raw 70 therefore becomes
                            // 60 or 43.
                            m_CPUTemp -= (MOTHERBOARD_VARIABLE.CPUTDP == 140) ? 10 : 27;
                            
                        }
                    }
                    // This is returned even when no read happened, so callers keep seeing the last
                    // value stored.
                    ret = m_CPUTemp;
                    break;
                case 93:    //Extra Temperature in CPU
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.ExCPUTemp) != "")
                    {
                        // Uses the same 0/255 fallback as the main CPU reading, but applies none
                        // of the name-based offsets.
                        m_CPUTemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp2);
                        if (m_CPUTemp2 == 0 || m_CPUTemp2 == 255) m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    }
                    ret = m_CPUTemp2;
                    break;
                case 82:    //System Temperature
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTemp) != "")
                    {
                        // A reading of 255 or more keeps the previous m_SYSTemp, so one bad read
                        // does not replace the shown value. ret is then overwritten with the
                        // cached field. The following sensor cases repeat this guard.
                        ret = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp);
                        m_SYSTemp = (ret < 255) ? ret : m_SYSTemp;
                    }
                    ret = m_SYSTemp;
                    break;
                case 83:    //MOS Temperature
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MOSTemp) != "")
                    {
                        ret = Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);
                        m_NBTemp = (ret < 255) ? ret : m_NBTemp;
                    }
                    ret = m_NBTemp;
                    break;
                case 84:    //Extra system temperature (PCH Temperature)
                    //PCH temp
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTemp2) != "")
                    {
                        // The PCH reading uses index 148, which the constructor stores in
                        // nSystemp2.
                        ret = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
                        m_SYSTemp2 = ret < 255 ? ret : m_SYSTemp2;
                    }
                    ret = m_SYSTemp2;
                    break;
                case 85:    //Extra system temperature (Not found in MB)
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTemp3) != "")
                    {
                        // hw7_GetTemperature takes a channel number instead of a sensor index: 0
                        // here and 1 for case 86. It uses the same 255 guard.
                        ret = Class_PELRAVELSuperIOService.hw7_GetTemperature(0);
                        m_SYSTemp3 = (ret < 255) ? ret : m_SYSTemp3;
                    }
                    ret = m_SYSTemp3;
                    break;
                case 86:    //Extra system temperature (Not found in MB)
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTemp4) != "")
                    {
                        ret = Class_PELRAVELSuperIOService.hw7_GetTemperature(1);
                        m_SYSTemp4 = ret < 255 ? ret : m_SYSTemp4;
                    }
                    ret = m_SYSTemp4;
                    break;
                case 87:    //Extra temperature in CPU PCIe socket
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTemp5) != "")
                    {
                        ret = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp5);
                        m_SYSTemp5 = (ret < 255) ? ret : m_SYSTemp5;
                    }
                    ret = m_SYSTemp5;
                    break;
                case 94:    //CCD TEMP
                    // Cases 94 and 95 ignore both bHWAction and the SystemInfor gate. They query
                    // the core temperature and Tjmax live on every call and cache nothing.
                    ret = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case 95:    //CCD TEMP
                    ret = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Returns the memory frequency for base clock blck and passes the chosen ratio back
        /// through ratio. Two formulas are used. One is ratio*2*blck. The other, for the
        /// fractional-step ratios, is (ratio*2*13333+5)*blck/10000, truncated to int. With blck
        /// 100, ratio 8 gives 1600 by the first formula and 2133 by the second (213333*100/10000 =
        /// 2133.33).
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int m_Freq = 0;
            // The CPU name test chooses between reading the memory clock code through PCI
            // configuration space (first branch) and through SMU reads (second branch).
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                uint[] eax = new uint[4];
                // Get the CPUID register value.
                Class_MSICPUService.CPUID(ref eax, 1);
                int nCPURevision = 0;
                uint nTemp = 0;
                if (eax != null)
                {
                    // Masking with 0xFF0FF0 drops bits 0-3 and 12-15 of CPUID leaf 1 EAX. Parts
                    // that differ only in those bits therefore compare equal to the constants
                    // below. If the array were null, nTemp would stay 0.
                    nTemp = eax[0] & 0xFF0FF0;
                }
                // Any value not listed leaves nCPURevision at 0, which takes the non-revision-2
                // path further down.
                if (nTemp == 0x610F00) nCPURevision = 1;//BristolRidgeB0
                else if (nTemp == 0x610F30) nCPURevision = 2;//BristolRidgeB1
                else if (nTemp == 0x630F00 || nTemp == 0x630F80) nCPURevision = 3;//SummitRidgeB0B2B1
                else if (nTemp == 0x700F00) nCPURevision = 4;//PinnacleRidgeB0
                uint ra_dword_50834;
                uint ra_dword_50C2C;

                // Reads a dword from PCI configuration space, keeps only bits 3-7 (the &= 0xf8
                // also clears bit 8 and above) and writes it back. The clock code is read only
                // after this write. The low bits set further down go into this same dword.
                ra_dword_50834 = Class_PELRAVELCommService.readPCICFG(0, 1, 24, 268, false);
                ra_dword_50834 &= 0xf8;
                Class_PELRAVELCommService.writePCICFG(0, 1, 24, 268, ra_dword_50834, false);
                ra_dword_50C2C = 0;

                // Only the low five bits of this second register form the clock code looked up
                // below.
                ra_dword_50C2C = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 148, false);
                ra_dword_50C2C &= 0x0000001f;
                // A zero code triggers a second attempt. Revision 2 sets bit 0 and reads offset
                // 404. Every other revision sets bits 0 and 1 and reads offset 148 again. In both
                // cases the low five bits are kept once more.
                if (ra_dword_50C2C == 0)
                {
                    if (nCPURevision == 2)
                    {
                        ra_dword_50834 |= 0x1;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 268, ra_dword_50834, false);
                        ra_dword_50C2C = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 404, false);
                    }
                    else
                    {
                        ra_dword_50834 |= 3u;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 268, ra_dword_50834, false);
                        ra_dword_50C2C = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 148, false);
                    }
                    ra_dword_50C2C &= 0x0000001f;
                }

                try
                {
                    // Maps the code to a ratio and formula. For example, 0x12 gives ratio 8 by the
                    // first formula, which is 1600 at blck 100, while 0x1a gives ratio 8 by the
                    // second formula, which is 2133. An unlisted code leaves ratio unchanged and
                    // the result at 0.
                    switch (ra_dword_50C2C)
                    {
                        case 0x02:
                            ratio = 1;
                            m_Freq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x04:
                            ratio = 2.5;
                            // Ratio 2.5 uses the second formula: (66665+5)*100/10000 = 666.7,
                            // truncated to 666 at blck 100.
                            m_Freq = (int)Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck) / 10000);
                            break;
                        case 0x06:
                            ratio = 4;
                            m_Freq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x0a:
                            ratio = 4;
                            m_Freq = (int)Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck) / 10000);
                            break;
                        case 0x0e:
                            ratio = 5;
                            m_Freq = (int)Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck) / 10000);
                            break;
                        case 0x12:
                            ratio = 8;
                            m_Freq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x16:
                            ratio = 7;
                            m_Freq = (int)Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck) / 10000);
                            break;
                        case 0x19:
                            ratio = 10.5;
                            // Ratio 10.5 uses the first formula: 10.5*2*100 = 2100 at blck 100.
                            m_Freq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x1a:
                            ratio = 8;
                            m_Freq = (int)Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck) / 10000);
                            break;
                        case 0x1f:
                            ratio = 12;
                            m_Freq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;

                        default:
                            break;
                    }
                }
                catch
                {
                    // Any exception during the conversion leaves a result of 0. ratio may already
                    // have been set by then.
                    m_Freq = 0;
                }
            }
            else
            {
                uint ra_dword_50C2C;
                ra_dword_50C2C = 0;

                // The SMU value is masked to seven bits. When it is zero, the second address is
                // tried. A code that is still zero ends in the default case.
                ra_dword_50C2C = Class_MSICPUService.READ_SMU(0x50200, 0) & 0x7F;

                if (ra_dword_50C2C == 0)
                {
                    ra_dword_50C2C = Class_MSICPUService.READ_SMU(0x150200, 0) & 0x7F;
                }

                try
                {
                    // Codes from 0x2a on step mostly by a quarter ratio under the second formula,
                    // with every third code using the first formula. For example, 0x24 is ratio
                    // 12, giving 2400 at blck 100, while 0x28 is ratio 10, giving
                    // (266660+5)*100/10000 = 2666.
                    switch (ra_dword_50C2C)
                    {
                        case 0x14:
                            ratio = 5;
                            m_Freq = (int)Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck) / 10000);
                            break;
                        case 0x18:
                            ratio = 8;
                            m_Freq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x1c:
                            ratio = 7;
                            m_Freq = (int)Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck) / 10000);
                            break;
                        case 0x20:
                            ratio = 8;
                            m_Freq = (int)Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck) / 10000);
                            break;
                        case 0x24:
                            ratio = 12;
                            m_Freq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x28:
                            ratio = 10;
                            m_Freq = (int)Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck) / 10000);
                            break;
                        // Ratio 10.25 gives (273326.5+5)*100/10000 = 2733.3, truncated to 2733 at
                        // blck 100.
                        case 0x29:
                            ratio = 10.25;
                            m_Freq = (int)Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck) / 10000);
                            break;
                        case 0x2a:
                            ratio = 14;
                            m_Freq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x2b:
                            ratio = 10.75;
                            m_Freq = (int)Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck) / 10000);
                            break;
                        case 0x2c:
                            ratio = 11;
                            m_Freq = (int)Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck) / 10000);
                            break;
                        case 0x2d:
                            ratio = 15;
                            m_Freq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x2e:
                            ratio = 11.5;
                            m_Freq = (int)Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck) / 10000);
                            break;
                        case 0x2f:
                            ratio = 11.75;
                            m_Freq = (int)Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck) / 10000);
                            break;
                        case 0x30:
                            ratio = 16;
                            m_Freq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x31:
                            ratio = 12.25;
                            m_Freq = (int)Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck) / 10000);
                            break;
                        case 0x32:
                            ratio = 12.5;
                            m_Freq = (int)Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck) / 10000);
                            break;
                        case 0x33:
                            ratio = 17;
                            m_Freq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x34:
                            ratio = 13;
                            m_Freq = (int)Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck) / 10000);
                            break;
                        case 0x35:
                            ratio = 13.25;
                            m_Freq = (int)Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck) / 10000);
                            break;
                        case 0x36:
                            ratio = 18;
                            m_Freq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x37:
                            ratio = 13.75;
                            m_Freq = (int)Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck) / 10000);
                            break;
                        case 0x38:
                            ratio = 14;
                            m_Freq = (int)Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck) / 10000);
                            break;
                        case 0x39:
                            ratio = 19;
                            m_Freq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x3a:
                            ratio = 14.5;
                            m_Freq = (int)Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck) / 10000);
                            break;
                        case 0x3b:
                            ratio = 14.75;
                            m_Freq = (int)Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck) / 10000);
                            break;
                        case 0x3c:
                            ratio = 20;
                            m_Freq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x3d:
                            ratio = 15.25;
                            m_Freq = (int)Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck) / 10000);
                            break;
                        case 0x3e:
                            ratio = 15;
                            m_Freq = (int)Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck) / 10000);
                            break;
                        case 0x3f:
                            ratio = 21;
                            m_Freq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        default:
                            // Any unlisted code, including zero, reports ratio 8 by the second
                            // formula, which is 2133 at blck 100, instead of 0.
                            ratio = 8;
                            m_Freq = (int)Convert.ToDouble((((ratio * 2 * 13333) + 5) * blck) / 10000);
                            break;



                    }
                }
                catch
                {
                    m_Freq = 0;
                }
            }

            return m_Freq;
        }

        /// <summary>
        /// Get all count value by type.
        /// </summary>
        /// <param name="Vol"></param>
        /// <param name="csItem"></param>
        /// <returns></returns>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            string csTemp;
            int nCount = 0;
            csItem.Clear();
            switch (Vol)
            {
                case 0: //GPURatio
                    nCount = vt.GPURatio.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        // GPU ratio and base-clock entries use one decimal place and CPU ratios
                        // two. Voltages use four places after dividing by 100000, so 121000
                        // becomes "1.2100".
                        csTemp = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, csTemp);
                    }
                    break;
                case 4: //CPURatio
                    nCount = vt.Multiplier.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        csTemp = string.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, csTemp);
                    }
                    break;
                case 5: //CPU BLCK
                    nCount = vt.FSB.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        csTemp = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, csTemp);
                    }
                    break;
                case 6: //Vol1
                    nCount = vt.Vol1.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        // A table value of -1 stands for Auto and is shown with the localized
                        // m_Auto resource text instead of a number.
                        if (vt.Vol1[i] == -1)
                            csTemp = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            csTemp = string.Format("{0:0.0000}", (double)vt.Vol1[i] / 100000);
                        csItem.Insert(i, csTemp);
                    }
                    break;
                case 7: //Vol2
                    nCount = vt.Vol2.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            csTemp = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            csTemp = string.Format("{0:0.0000}", (double)vt.Vol2[i] / 100000);
                        csItem.Insert(i, csTemp);
                    }
                    break;
                case 8: //Vol3
                    nCount = vt.Vol3.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        csTemp = string.Format("{0:0.0000}", (double)vt.Vol3[i] / 100000);
                        csItem.Insert(i, csTemp);
                    }
                    break;
                case 9: //Vol4
                    nCount = vt.Vol4.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        csTemp = string.Format("{0:0.0000}", (double)vt.Vol4[i] / 100000);
                        csItem.Insert(i, csTemp);
                    }
                    break;
                case 10: //Vol5
                    nCount = vt.Vol5.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        csTemp = string.Format("{0:0.0000}", (double)vt.Vol5[i] / 100000);
                        csItem.Insert(i, csTemp);
                    }
                    break;
                case 11: //Vol6
                    nCount = vt.Vol6.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        csTemp = string.Format("{0:0.0000}", (double)vt.Vol6[i] / 100000);
                        csItem.Insert(i, csTemp);
                    }
                    break;
                case 17: //RefVol1
                    nCount = vt.DDRRef.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        csTemp = string.Format("{0:0.0000}", (double)vt.DDRRef[i] / 100000);
                        csItem.Insert(i, csTemp);
                    }
                    break;
                case 18: //RefVol2
                // Both DRAM reference channels list the shared DDRRef2 table, which
                // buildRefVolTable2 builds around the DRAM voltage read at startup.
                case 19: //RefVol3
                    nCount = vt.DDRRef2.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        csTemp = string.Format("{0:0.0000}", (double)vt.DDRRef2[i] / 100000);
                        csItem.Insert(i, csTemp);
                    }
                    break;
                // These items reuse the DDRRef list that buildRefVolTable fills for case 17.
                case 20: //RefVol4
                case 22: //RefVol6
                case 23: //RefVol7
                case 24: //RefVol8
                case 25: //RefVol9
                case 26: //RefVol10
                    nCount = vt.DDRRef.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        csTemp = string.Format("{0:0.0000}", (double)vt.DDRRef[i] / 100000);
                        csItem.Insert(i, csTemp);
                    }
                    break;
                case 21: //RefVol5
                    nCount = vt.DDRRef5.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            csTemp = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            csTemp = string.Format("{0:0.0000}", (double)vt.DDRRef5[i] / 100000);
                        csItem.Insert(i, csTemp);
                    }
                    break;
                // All six fan-mode items list the same csFanCtl strings. nCount is not set in this
                // branch, so the method returns 0 here and csItem.Count gives the number of
                // entries.
                case 59: //Fan mode
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                    for (int i = 0; i < csFanCtl.Count(); i++)
                    {
                        csItem.Insert(i, csFanCtl[i]);
                    }
                    break;
                default:
                    break;
            }
            return nCount;
        }

        /// <summary>
        /// Get motherboard value by type.
        /// </summary>
        /// <param name="Vol"></param>
        /// <param name="pos1"></param>
        /// <param name="bHWAction"></param>
        /// <returns></returns>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float ret = 0;
            byte val = 0;
            string csAucIGD = "";
            switch (Vol)
            {
                case 1: //GPUFrequency
                    // GPUClock has no SystemInfor label, so this branch runs only if that label is
                    // set. A divider above 0 and other than 127 from the CMOS IGD_DIV item selects
                    // the computed path. Otherwise the GPUEngine text or the driver's frequency is
                    // used.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPUClock) != "")
                    {
                        try
                        {
                            csAucIGD = "";
                            int nGPUDiv = 0;
                            // getCMOSFunc fills csAucIGD, but the next line replaces it with
                            // GPUEngine, so the text test below checks GPUEngine.
                            nGPUDiv = getCMOSFunc((int)CMOSFUNC.IGD_DIV, ref csAucIGD);
                            csAucIGD = GPUEngine;
                            if (nGPUDiv != 127 && nGPUDiv > 0)
                            {
                                uint[] array = new uint[4];
                                Class_MSICPUService.CPUID(ref array, (uint)1);
                                int nCPURevision = 0;
                                uint nTemp = 0;
                                if (array != null)
                                {
                                    nTemp = array[0] & 0xFF0FF0;
                                }
                                if (nTemp == 0x610F00) nCPURevision = 1;//BristolRidgeB0
                                else if (nTemp == 0x610F30) nCPURevision = 2;//BristolRidgeB1
                                else if (nTemp == 0x630F00 || nTemp == 0x630F80) nCPURevision = 3;//SummitRidgeB0B2B1
                                else if (nTemp == 0x700F00) nCPURevision = 4;//PinnacleRidgeB0

                                //Collect and verify integers in Bits (13-18)
                                uint val_37 = 0xC001400C;
                                uint val_38 = Class_MSICPUService.READ_SMU(val_37, 0);
                                // Bits 13-18 of the SMU value form a six-bit field. Adding 16 and
                                // multiplying by the CPU clock gives F. For example, a field of 4
                                // and a clock of 100 give F = 2000.
                                uint val_41 = Convert.ToUInt32((val_38 >> 13) & 0x3f);
                                float F = (float)(val_41 + 16) * (float)(getCPUClock(true));
                                uint val_11 = 0;
                                val_11 = (Class_MSICPUService.READ_SMU(0xC00160D8, 0) & 0xFE000000) >> 25;
                                int vResult, vResultCorrect;
                                // vResult is (int)F*10000/(divider*25), which is then rounded to
                                // the nearest hundred and divided by 100. With F = 2000 and
                                // divider 3: 20000000/75 = 266666, the remainder 66 rounds up, and
                                // the result is 2667.
                                vResult = (int)F * 10000 / (nGPUDiv * 25);
                                if (((vResult % 100)) >= 50)
                                    vResultCorrect = vResult / 100 + 1;
                                else
                                    vResultCorrect = vResult / 100;
                                // The rounded figure times VOLT_UNIT is cached. The final return
                                // of getVol divides it by 100000 like every other case.
                                m_GPUFrequency = (float)vResultCorrect * VOLT_UNIT;
                            }
                            else if (!csAucIGD.Equals((string)Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(csAucIGD))
                            {
                                // Text such as "1200MHz" becomes 1200 and is stored as
                                // 1200*100000, so getVol returns 1200. float.Parse follows the
                                // current culture. A parse failure falls into the catch and yields
                                // 0.
                                csAucIGD = csAucIGD.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(csAucIGD) * 100000f;
                            }
                            else
                            {
                                // The driver's frequency is multiplied by 100000 so that the
                                // division on return gives it back unchanged.
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000f;
                            }
                        }
                        catch
                        {
                            m_GPUFrequency = 0;
                        }
                    }
                    ret = m_GPUFrequency;
                    break;
                case 6:     //Vol1
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol1) != "")
                    {
                        // Until setVol has written vCore (which stores VOL/CPU = on), the value
                        // comes from BIOS settings rather than from the SMBus controller.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            // bNewRead records whether this call performs the one-time BIOS read,
                            // because bFirstGetVol is cleared inside. Later calls reuse the cached
                            // m_Vol1 and skip the ×10 retry below.
                            bool bNewRead = bFirstGetVol;
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                if (bFirstGetVol)
                                {
                                    // Get voltage from system BIOS
                                    List<string> csTemp = new List<string>();
                                    bool bEnable = false;
                                    bool bEnable2 = false;
                                    bool bEnable3 = false;
                                    bool bEnable4 = false;
                                    bool bEnable5 = false;
                                    bool bEnable6 = false;
                                    bool bEnable7 = false;
                                    string csIO1 = "0";
                                    string csIO2 = "0";
                                    string csIO3 = "0";
                                    string csIO4 = "0";
                                    string csIO5 = "0";
                                    string csIO6 = "0";
                                    string csIO7 = "0";
                                    // The first query reads item 1 of the override setting and
                                    // sets bEnable4. That flag decides whether items 2-4 of the
                                    // override setting or items 1-3 of the plain setting are read
                                    // next.
                                    csIO4 = Class_MSIBIOSDataService.GetBIOSC(ref csTemp, "Override CPU Core Voltage", "Overclocking", ref bEnable4, "", "", 1);
                                    // Join with a timeout on the current thread cannot finish by
                                    // the thread ending, so it pauses for 50 ms between BIOS
                                    // queries (100 ms on the plain-setting path).
                                    System.Threading.Thread.CurrentThread.Join(50);
                                    // Mode switch: Continuous
                                    if (bEnable4)
                                    {
                                        csIO5 = Class_MSIBIOSDataService.GetBIOSC(ref csTemp, "Override CPU Core Voltage", "Overclocking", ref bEnable5, "false", "false", 2);
                                        System.Threading.Thread.CurrentThread.Join(50);
                                        csIO6 = Class_MSIBIOSDataService.GetBIOSC(ref csTemp, "Override CPU Core Voltage", "Overclocking", ref bEnable6, "false", "false", 3);
                                        System.Threading.Thread.CurrentThread.Join(50);
                                        csIO7 = Class_MSIBIOSDataService.GetBIOSC(ref csTemp, "Override CPU Core Voltage", "Overclocking", ref bEnable7, "false", "false", 4);
                                    }
                                    // Mode switch: Discrete
                                    else
                                    {
                                        csIO1 = Class_MSIBIOSDataService.GetBIOSC(ref csTemp, "CPU Core Voltage", "Overclocking", ref bEnable, "", "", 1);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                        csIO2 = Class_MSIBIOSDataService.GetBIOSC(ref csTemp, "CPU Core Voltage", "Overclocking", ref bEnable2, "false", "false", 2);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                        csIO3 = Class_MSIBIOSDataService.GetBIOSC(ref csTemp, "CPU Core Voltage", "Overclocking", ref bEnable3, "false", "false", 3);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                    }

                                    // The first string that is neither "0" nor "Auto" wins,
                                    // checked from csIO1 to csIO7, and is converted and multiplied
                                    // by 10. Strings that were not queried keep "0" and are
                                    // skipped. With no enabled flag, or no usable string, m_Vol1
                                    // becomes 0.
                                    if (bEnable || bEnable2 || bEnable3 || bEnable4 || bEnable5 || bEnable6 || bEnable7)
                                    {
                                        if (!csIO1.Equals("0") && !csIO1.Equals("Auto"))
                                        {
                                            m_Vol1 = ((long)(Class_LogMessage.StringToInt(csIO1))) * 10;
                                        }
                                        else if (!csIO2.Equals("0") && !csIO2.Equals("Auto"))
                                        {
                                            m_Vol1 = ((long)(Class_LogMessage.StringToInt(csIO2))) * 10;
                                        }
                                        else if (!csIO3.Equals("0") && !csIO3.Equals("Auto"))
                                        {
                                            m_Vol1 = ((long)(Class_LogMessage.StringToInt(csIO3))) * 10;
                                        }
                                        else if (!csIO4.Equals("0") && !csIO4.Equals("Auto"))
                                        {
                                            m_Vol1 = ((long)(Class_LogMessage.StringToInt(csIO4))) * 10;
                                        }
                                        else if (!csIO5.Equals("0") && !csIO5.Equals("Auto"))
                                        {
                                            m_Vol1 = ((long)(Class_LogMessage.StringToInt(csIO5))) * 10;
                                        }
                                        else if (!csIO6.Equals("0") && !csIO6.Equals("Auto"))
                                        {
                                            m_Vol1 = ((long)(Class_LogMessage.StringToInt(csIO6))) * 10;
                                        }
                                        else if (!csIO7.Equals("0") && !csIO7.Equals("Auto"))
                                        {
                                            m_Vol1 = ((long)(Class_LogMessage.StringToInt(csIO7))) * 10;
                                        }
                                        else
                                        {
                                            m_Vol1 = 0;
                                        }
                                    }
                                    else
                                    {
                                        m_Vol1 = 0;
                                    }
                                    bFirstGetVol = false;
                                }
                            }
                            else
                            {
                                // Boards without the bSupportRaven flag report Auto (-1), which
                                // sits at position 0 of the Vol1 table.
                                m_Vol1 = -1;
                            }
                            // A fresh positive value missing from the table is tried again ten
                            // times larger. For example, 12500 is missing, and 125000 is found at
                            // position 29 (Auto at 0, then 90000 plus 1250 per step). The scaled
                            // value stays cached even if that second lookup also fails.
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                            if (bNewRead && m_Vol1 > 0 && pos1 < 0)
                            {
                                m_Vol1 = m_Vol1 * 10;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                        else
                        {
                            // After a vCore write, the controller is read. Bit 5 of register 0 set
                            // means a manual value, whose byte in register 0x13 is looked up in
                            // Vol1ToSMBVal. A clear bit means Auto at position 0. These are the
                            // bits SetVCore writes.
                            val = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0));
                            if ((val = (byte)(val & 0x20)) >> 5 == 1)
                            {
                                val = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x13));
                                // If the byte is not in the list, pos1 is -1 and m_Vol1 keeps its
                                // earlier value.
                                pos1 = vt.Vol1ToSMBVal.IndexOf(val);
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count()) m_Vol1 = vt.Vol1[pos1];
                            }
                            else
                            {
                                m_Vol1 = -1;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                    }
                    ret = m_Vol1; break;
                case 7: //Vol2
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol2) != "")
                    {
                        // Same scheme as vCore, at registers 0x20 and 0x32, matching SetNBVol. A
                        // clear bit sets Auto and leaves pos1 at 0, which is Auto's position in
                        // Vol2.
                        val = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x20));
                        if ((val = (byte)(val & 0x20)) >> 5 == 1)
                        {
                            val = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x32));
                            pos1 = vt.Vol2ToSMBVal.IndexOf(val);
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count()) m_Vol2 = vt.Vol2[pos1];
                        }
                        else m_Vol2 = -1;
                    }
                    ret = m_Vol2; break;
                case 8: //Vol3
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol3) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x1));
                        // A raw 0x80 is folded to 0 before the lookup. It therefore reads as the
                        // entry whose byte is 0, which is 105000, or 90000 on the alternate Vol3
                        // table.
                        if (val == 0x80) val = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count()) m_Vol3 = vt.Vol3[pos1];
                    }
                    ret = m_Vol3; break;
                case 9: //Vol4
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol4) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x3));
                        // Here the fold runs the other way. A raw 0 becomes 0x80 (128), the first
                        // byte of the upper range, so it reads as 121000, the value getVolDefault
                        // reports as the default.
                        if (val == 0x0) val = 0x80;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count()) m_Vol4 = vt.Vol4[pos1];
                    }
                    ret = m_Vol4; break;
                case 10: //Vol5
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol5) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead(0x50, 0x2));
                        // A raw 0x80 folds to 0, the first byte of the upper Vol5 range, which is
                        // 120000.
                        if (val == 0x80) val = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count()) m_Vol5 = vt.Vol5[pos1];
                    }
                    ret = m_Vol5; break;
                case 11: //Vol6
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol6) != "")
                    {
                        // hw_getVRAM returns the Vol6 position directly, with no byte lookup. An
                        // out-of-range result keeps the cached value but is still returned in
                        // pos1.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count()) m_Vol6 = vt.Vol6[pos1];
                    }
                    ret = m_Vol6; break;
                case 17: //RefVol1
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol1) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x3));
                        // A raw 0x80 folds to 0, and byte 0 maps to 250000 in the DDRRef table.
                        if (val == 0x80) val = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol1 = vt.DDRRef[pos1];
                    }
                    ret = m_RefVol1; break;
                case 18: //RefVol2
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol2) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x1));
                        // A raw 0 reads as 0x80 (128), the first channel-B byte. Its value is half
                        // the DRAM voltage read at startup, for example 60500.
                        if (val == 0x0) val = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    ret = m_RefVol2; break;
                case 19: //RefVol3
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol3) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x2));
                        // Channel B reads its own register 0x2 but shares the DDRRef2 table and
                        // the 0-to-0x80 fold with channel A.
                        if (val == 0x0) val = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count()) m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    ret = m_RefVol3; break;
                case 20: //RefVol4
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol4) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x2));
                        // RefVol4 folds 0x40 to 0 and maps through the DDRRef table.
                        if (val == 0x40) val = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol4 = vt.DDRRef[pos1];
                    }
                    ret = m_RefVol4; break;
                case 21: //RefVol5
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol5) != "")
                    {
                    }
                    // RefVol5 performs no hardware read. pos1 stays 0 and the cached m_RefVol5 is
                    // returned.
                    ret = m_RefVol5; break;
                case 22: //RefVol6
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.RefVol6) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead(0xFF, 0xFF));
                        if (val == 0x40) val = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(val);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count()) m_RefVol6 = vt.DDRRef[pos1];
                    }
                    ret = m_RefVol6; break;
                case 42: //HWVol1
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWVol1) != "")
                    {
                        // Super I/O readings are multiplied by 100 here and divided by 100000 on
                        // return, so the result is the reading divided by 1000. A reading of 1200
                        // returns 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt((byte)SIO_BLOCK4.SIORTVCC) * 1;
                    }
                    ret = m_HWVol1 * 100; break;
                case 43: //HWVol2
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWVol2) != "")
                    {
                        // Up to seven reads are made (retry 0 to 6), stopping at the first
                        // positive one. A value still at or below 0 after the last read is kept.
                        // The SIO2MIO reading is doubled.
                        int retry = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt((byte)SIO_BLOCK4.SIO2MIO) * 2;
                            if (retry > 5) break;
                            retry++;
                        } while ((m_HWVol2 <= 0));
                    }
                    ret = m_HWVol2 * 100; break;
                case 44: //HWVol3
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWVol3) != "")
                    {
                        int retry = 0;
                        do
                        {
                            // Same retry loop on the SIODDRVTT channel, without scaling.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt((byte)SIO_BLOCK4.SIODDRVTT);
                            if (retry > 5) break;
                            retry++;
                        } while ((m_HWVol3 <= 0));
                    }
                    ret = m_HWVol3 * 100; break;
                case 45: //HWVol4
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWVol4) != "")
                    {
                        int retry = 0;
                        do
                        {
                            // Same retry loop on the SIONBVCC channel, without scaling.
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt((byte)SIO_BLOCK4.SIONBVCC);
                            if (retry > 5) break;
                            retry++;
                        } while ((m_HWVol4 <= 0));
                    }
                    ret = m_HWVol4 * 100; break;
                case 46: //HWVol5
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWVol5) != "")
                    {
                        int retry = 0;
                        do
                        {
                            // HWVol5 reads the same SIODDRVTT channel as HWVol3 but doubles the
                            // result.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt((byte)SIO_BLOCK4.SIODDRVTT) * 2;
                            if (retry > 5) break;
                            retry++;
                        } while ((m_HWVol5 <= 0));
                    }
                    ret = m_HWVol5 * 100; break;
                case 47: //HWVol6
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWVol6) != "")
                    {
                        int retry = 0;
                        do
                        {
                            // HWVol6 and HWVol7 both read the SIOMIO channel unscaled, each with
                            // its own retry loop.
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt((byte)SIO_BLOCK4.SIOMIO);
                            if (retry > 5) break;
                            retry++;
                        } while ((m_HWVol6 <= 0));
                    }
                    ret = m_HWVol6 * 100; break;
                case 48: //HWVol7
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.HWVol7) != "")
                    {
                        int retry = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt((byte)SIO_BLOCK4.SIOMIO);
                            if (retry > 5) break;
                            retry++;
                        } while ((m_HWVol7 <= 0));
                    }
                    ret = m_HWVol7 * 100; break;
                default:
                    break;
            }
            // Dividing by 100000 turns table units into displayed units, so 121000 becomes 1.21.
            return (float)ret / 100000f;

        }

        /// <summary>
        /// Returns the table position of each item's default, or -1 for an unlisted Vol or a value
        /// missing from its table. The positions follow from the build methods: Vol1 and Vol2 give
        /// 0 (Auto), Vol4 gives 41 (121000), Vol5 gives 31 (120000), Vol6 gives 200 (150000) and
        /// RefVol1 gives 126 (250000).
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double nDefaultPos = -1;
            switch (Vol)
            {
                case 4: //CPURatio
                    // The CPU ratio default is the position of CPU.GetCPUDefaultRatio() in the
                    // Multiplier table.
                    nDefaultPos = vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
                    break;
                case 6: //Vol1
                    nDefaultPos = vt.Vol1.IndexOf(-1);
                    break;
                case 7: //Vol2
                    nDefaultPos = vt.Vol2.IndexOf(-1);
                    break;
                case 8: //Vol3
                    // Vol3's default is the entry whose byte is 0: position 20 (105000), or
                    // position 5 (90000) on the alternate table.
                    nDefaultPos = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case 9: //Vol4
                    nDefaultPos = vt.Vol4.IndexOf(121000);
                    break;
                case 10: //Vol5
                    nDefaultPos = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 11: //Vol6
                    nDefaultPos = vt.Vol6.IndexOf(150000); // 1.50
                    break;
                case 17: //RefVol1
                    nDefaultPos = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 18: //RefVol2
                case 19: //RefVol3
                    // This is position 97 when the DRAM voltage read as 121000 during
                    // buildRefVolTable2. Other readings shift the table, and -1 results if 60500
                    // is not in it.
                    nDefaultPos = vt.DDRRef2.IndexOf(60500);
                    break;
                case 20: //RefVol4
                    nDefaultPos = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 21: //RefVol5
                    // DDRRef5ToSMBVal is not filled by any build method here, so this lookup
                    // depends on what the base class holds.
                    nDefaultPos = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
                case 22: //RefVol6
                    nDefaultPos = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                default:
                    break;
            }
            return nDefaultPos;
        }

        /// <summary>
        /// True when the table value at pos reaches the VOLTAGE_THRESHOLD upper limit; types 10,
        /// 11, 20 and 21 warn only strictly above it. For example, in Vol1, 145000 sits at position
        /// 45, so positions 45 and up warn and Auto (-1) does not. pos must be a valid index, or
        /// the list indexer throws.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bWarning = false;
            switch (Vtype)
            {
                case 5:     //FSB
                    break;
                case 6:     //vCore
                    if (vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper) bWarning = true;
                    break;
                case 7:     //NB/Soc
                    // The Vol2 limit of 999999 lies above every Vol2 entry (at most 130000), so
                    // this type does not warn.
                    if (vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper) bWarning = true;
                    break;
                case 8:     //VDDP
                    if (vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper) bWarning = true;
                    break;
                case 9:     //DRAM volt
                    if (vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper) bWarning = true;
                    break;
                case 10:
                    if (vt.Vol5[pos] > (long)VOLTAGE_THRESHOLD.Vol5_Upper) bWarning = true;
                    break;
                case 11:
                    if (vt.Vol6[pos] > (long)VOLTAGE_THRESHOLD.Vol6_Upper) bWarning = true;
                    break;
                case 17:    //DRAM_VPP
                    // RefVol1 uses RefVol_Upper (280000), so DDRRef entries from 280000 to 377000
                    // warn.
                    if (vt.DDRRef[pos] >= (long)VOLTAGE_THRESHOLD.RefVol_Upper) bWarning = true;
                    break;
                case 18:    //REF_A
                case 19:    //REF_B
                    // Both reference channels compare with 60500. In the 121000 example, channel-B
                    // entries (60500 and up) warn and channel-A entries do not.
                    if (vt.DDRRef2[pos] >= (long)VOLTAGE_THRESHOLD.RefVol2_Upper) bWarning = true;
                    break;
                case 20:
                    if (vt.DDRRef[pos] > (long)VOLTAGE_THRESHOLD.RefVol_Upper) bWarning = true;
                    break;
                case 21:
                    if (vt.DDRRef5[pos] > (long)VOLTAGE_THRESHOLD.RefVol_Upper) bWarning = true;
                    break;
                case 22:
                    // RefVol6 never warns, whatever pos holds.
                    bWarning = false;
                    break;
                default:
                    break;
            }
            return bWarning;
        }

        /// <summary>
        /// Limits in table units, where 100000 is shown as 1.0000. IsWarningLevel reads only the
        /// Upper members. getWarningLevel repeats several values as literals (145000, 120000,
        /// 146000, 180700, 81000, 247100, 110800, 280000, 60500), so a change here needs the same
        /// change there.
        /// </summary>
        private enum VOLTAGE_THRESHOLD : int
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
            Vol5_Upper = 180700,
            Vol5_Lower = 81000,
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

        /// <summary>
        /// Bus address and register pairs matching the literals used in getVol, setVol, SetVCore
        /// and SetNBVol, for example VOL1 0x40/0x13 and REFVOL2 0x28/0x1. Those methods write the
        /// numbers directly, so an edit must be made in both places.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS : int
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x40,
            VOL1_PORT = 0x13,
            VOL2_SLV = 0x40,
            VOL2_PORT = 0x32,
            VOL3_SLV = 0x26,
            VOL3_PORT = 0x1,
            VOL4_SLV = 0x26,
            VOL4_PORT = 0x3,
            VOL5_SLV = 0x50,
            VOL5_PORT = 0x2,
            VOL6_SLV = 0xFF,
            VOL6_PORT = 0xFF,
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x3,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x1,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x2,
            REFVOL4_SLV = 0x24,
            REFVOL4_PORT = 0x2,
            REFVOL5_SLV = 0x20,
            REFVOL5_PORT = 0x3,
            REFVOL6_SLV = 0xFF,
            REFVOL6_PORT = 0xFF,

            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x2,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x3,
            REFVOL9_SLV = 0x2a,
            REFVOL9_PORT = 0x3,
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 0x1,

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }

        /// <summary>
        /// Sets the index range used for warnings. Most cases pick the table entry that
        /// GetVoltageDiscount ranks first against a literal limit and report its position. OrderBy
        /// is stable, so ties keep table order. First throws InvalidOperationException on an empty
        /// table, so the matching table must have been built. Unknown types leave minIndex and
        /// maxIndex unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case 5:     //FSB
                    // The FSB range runs from the position of 100 to the position of 110. A
                    // missing value falls back to the first or last position.
                    minIndex = vt.FSB.IndexOf(100) > -1 ? vt.FSB.IndexOf(100) : 0;
                    maxIndex = vt.FSB.IndexOf(110) > -1 ? vt.FSB.IndexOf(110) : vt.FSB.Count - 1;
                    break;
                case 6:     //vCore
                    bool bVcore = true;
                    // The chosen value is cast to int and looked up again. maxIndex falls back to
                    // 0 if it is not found. minIndex is 0, which is the Auto entry in Vol1.
                    int vcorePosMax = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount(145000, p)).First();
                    maxIndex = vt.Vol1.IndexOf(vcorePosMax) > -1 ? vt.Vol1.IndexOf(vcorePosMax) : 0;
                    bVcore = false;
                    minIndex = 0;
                    break;
                case 7:     //NB/Soc
                    bool bNBSoc = false;
                    // NB/SoC gets a range of 0 to 0.
                    maxIndex = 0;
                    bNBSoc = false;
                    minIndex = 0;
                    break;
                case 8:     //VDDP
                    bool bVDDP = true;
                    int VDDPPosMax = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(120000, p)).First();
                    maxIndex = vt.Vol3.IndexOf(VDDPPosMax) > -1 ? vt.Vol3.IndexOf(VDDPPosMax) : 0;
                    bVDDP = false;
                    minIndex = 0;
                    break;
                case 9:     //DRAM volt
                    bool bDRAM = true;
                    int DRAMPosMax = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount(146000, p)).First();
                    maxIndex = vt.Vol4.IndexOf(DRAMPosMax) > -1 ? vt.Vol4.IndexOf(DRAMPosMax) : 0;
                    bDRAM = false;
                    minIndex = 0;
                    break;
                case 10:    //Vcc2.5
                    bool bVcc25 = true;
                    int vcc25PosMax = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(180700, p)).First();
                    maxIndex = vt.Vol5.IndexOf(vcc25PosMax) > -1 ? vt.Vol5.IndexOf(vcc25PosMax) : 0;
                    bVcc25 = true;
                    // Vol5 and Vol6 also derive minIndex from a lower limit (81000 and 110800)
                    // instead of using 0.
                    int vcc25PosMin = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(81000, p)).First();
                    minIndex = vt.Vol5.IndexOf(vcc25PosMin) > -1 ? vt.Vol5.IndexOf(vcc25PosMin) : 0;

                    break;
                case 11:    //Vcc1.05
                    bool bVcc105 = true;
                    int vcc105PosMax = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(247100, p)).First();
                    maxIndex = vt.Vol6.IndexOf(vcc105PosMax) > -1 ? vt.Vol6.IndexOf(vcc105PosMax) : 0;
                    bVcc105 = true;
                    int vcc105PosMin = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(110800, p)).First();
                    minIndex = vt.Vol6.IndexOf(vcc105PosMin) > -1 ? vt.Vol6.IndexOf(vcc105PosMin) : 0;

                    break;
                case 17:    //DRAM_VPP
                    bool bVPP = true;
                    int refVolPosMax = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(280000, p)).First();
                    maxIndex = vt.DDRRef.IndexOf(refVolPosMax) > -1 ? vt.DDRRef.IndexOf(refVolPosMax) : 0;
                    bVPP = false;
                    minIndex = 0;
                    break;
                case 18:    //REF_A
                case 19:    //REF_B
                    bool bRefAB = true;
                    int refAbPosMax = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount(60500, p)).First();
                    maxIndex = vt.DDRRef2.IndexOf(refAbPosMax) > -1 ? vt.DDRRef2.IndexOf(refAbPosMax) : 0;
                    bRefAB = false;
                    minIndex = 0;
                    break;
                case 20:    //DRAM VTT
                    bool bVtt = true;
                    // DRAM VTT uses the DDRRef table with the same 280000 limit as DRAM VPP.
                    int refPosMax1 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(280000, p)).First();
                    maxIndex = vt.DDRRef.IndexOf(refPosMax1) > -1 ? vt.DDRRef.IndexOf(refPosMax1) : 0;
                    bVtt = false;
                    minIndex = 0;
                    break;
                case 21:    //DRAM VTT2
                    bool bVtt2 = true;
                    // DRAM VTT2 ranks the DDRRef5 list, which no build method here fills.
                    int refPosMax2 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(280000, p)).First();
                    maxIndex = vt.DDRRef5.IndexOf(refPosMax2) > -1 ? vt.DDRRef5.IndexOf(refPosMax2) : 0;
                    bVtt2 = false;
                    minIndex = 0;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Fills Vol1 with Auto (-1, byte 255) followed by 53 steps. Bytes 104 down to 0, in steps
        /// of 2, map linearly from 90000 to 155000, 1250 per step. For example, byte 102 gives
        /// 90000 + |(-2)(65000)/(-104)| = 91250, and byte 0 gives 155000.
        /// </summary>
        private void buildVolTable1()
        {
            long iMaxFixedVol = 104;
            long iMinFixedVol = 0;
            long iMaxVol = 90000;
            long iMinVol = 155000;
            // Auto must stay at position 0. SetVCore treats pos 0 as Auto, and getVolDefault looks
            // it up as -1.
            vt.Vol1.Add(-1);
            vt.Vol1ToSMBVal.Add(255);
            for (int index = (int)iMaxFixedVol; index >= iMinFixedVol; index -= 2)
            {
                vt.Vol1ToSMBVal.Add((byte)index);
                vt.Vol1.Add(iMaxVol + Math.Abs((index - iMaxFixedVol) * (iMinVol - iMaxVol) / (iMinFixedVol - iMaxFixedVol)));
            }
        }

        /// <summary>
        /// Vol2 holds Auto at position 0, then bytes 104 down to 40 in steps of 2, giving 90000 to
        /// 130000 in 1250 steps (33 entries). Byte 102, for example, gives 91250.
        /// </summary>
        private void buildVolTable2()
        {
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(255);
            for (int index = 104; index >= 40; index -= 2)
            {
                vt.Vol2ToSMBVal.Add((byte)index);
                vt.Vol2.Add(90000 + Math.Abs((index - 104) * 40000 / (-64)));

            }
        }

        /// <summary>
        /// Vol3 is built from two byte ranges. Bytes 148 down to 129 give 85000-104000 and bytes 0
        /// to 45 give 105000-150000, both in 1000 steps (66 entries). For the two CPU names tested
        /// below, the ranges become 133-129 (85000-89000) and 0-60 (90000-150000).
        /// </summary>
        private void buildVolTable3()
        {
            long iMaxFixedVol = 148;
            long iMinFixedVol = 129;
            long iMaxVol = 85000;
            long iMinVol = 104000;

            long iMaxFixedVol2 = 0;
            long iMinFixedVol2 = 45;
            long iMaxVol2 = 105000;
            long iMinVol2 = 150000;

            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))//RavenRidge or Picasso
            {
                iMaxFixedVol = 133;
                iMinFixedVol = 129;
                iMaxVol = 85000;
                iMinVol = 89000;

                iMaxFixedVol2 = 0;
                iMinFixedVol2 = 60;
                iMaxVol2 = 90000;
                iMinVol2 = 150000;
            }

            for (int index = (int)iMaxFixedVol; index >= iMinFixedVol; index--)
            {
                vt.Vol3ToSMBVal.Add((byte)index);
                // For example, byte 140 gives 85000 + |(-8)(19000)/(-19)| = 93000. The long
                // variables make the arithmetic 64-bit.
                vt.Vol3.Add(iMaxVol + Math.Abs((index - iMaxFixedVol) * (iMinVol - iMaxVol) / (iMinFixedVol - iMaxFixedVol)));
            }
            for (int index = (int)iMaxFixedVol2; index <= iMinFixedVol2; index++)
            {
                vt.Vol3ToSMBVal.Add((byte)index);
                vt.Vol3.Add(iMaxVol2 + Math.Abs((index - iMaxFixedVol2) * (iMinVol2 - iMaxVol2) / (iMinFixedVol2 - iMaxFixedVol2)));

            }


        }

        /// <summary>
        /// Guarded by thisLock and bBuildVol4, because buildTable(9) and buildRefVolTable2 both
        /// call it, possibly at the same time from the constructor's Parallel.For. The flag makes
        /// the second caller return without adding the range again.
        /// </summary>
        private void buildVolTable4()
        {
            lock (thisLock)
            {

                if (!bBuildVol4)
                {
                    // Bytes 41 down to 1 give 80000-120000 in 1000 steps. Bytes 128 to 207 then
                    // give 121000-200000. That makes 121 entries, with 121000 at position 41. A
                    // raw 0 is not in the byte list, and getVol folds it to 0x80.
                    int index = 41;
                    for (; index >= 1; index--)
                    {
                        vt.Vol4ToSMBVal.Add(index);
                        vt.Vol4.Add(80000 + Math.Abs((index - 41) * 40000 / (-40)));

                    }


                    index = 128;
                    for (; index <= 207; index++)
                    {
                        vt.Vol4ToSMBVal.Add(index);
                        vt.Vol4.Add(121000 + Math.Abs((index - 128) * 79000 / 79));

                    }
                    bBuildVol4 = true;
                }
            }
        }

        /// <summary>
        /// Bytes 159 down to 129 give 78600 plus (159-byte)*40000/30, truncated: byte 158 gives
        /// 79933 and byte 129 gives 118600. Bytes 0-127 then give 120000 plus byte*169300/127: byte
        /// 1 gives 121333 and byte 127 gives 289300. Integer division makes the steps uneven.
        /// </summary>
        private void buildVolTable5()
        {
            int index = 159;
            for (; index >= 129; index--)
            {
                vt.Vol5ToSMBVal.Add((byte)index);
                vt.Vol5.Add(78600 + Math.Abs((index - 159) * 40000 / (-30)));
            }


            index = 0;
            for (; index <= 127; index++)
            {
                vt.Vol5ToSMBVal.Add((byte)index);
                vt.Vol5.Add(120000 + Math.Abs(index * 169300 / 127));
            }


        }

        /// <summary>
        /// Vol6 has 508 entries and no byte list, because hw_getVRAM returns positions directly.
        /// Each value is ((i-200)*400+90000)*5/3 in int arithmetic. Position 200 is 150000 (the
        /// default), 0 is 16666 and 507 is 354666.
        /// </summary>
        private void buildVolTable6()
        {
            long iValue;
            for (int index = 0; index < 508; index++)
            {
                iValue = ((index - 200) * 400 + 90000) * 5 / 3;
                vt.Vol6.Add(iValue);
            }
        }

        /// <summary>
        /// Build table by type.
        /// </summary>
        /// <param name="Vol"></param>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 4: //Multiplier
                    // The second argument is true only when the upper-cased board name equals the
                    // fixed string compared here.
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor((int)SYSTEMINFOR.MOTHERBOARD).ToUpper() == "Z68");
                    break;
                case 5:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 6:
                    if (SystemInfor((int)SYSTEMINFOR.Vol1) != "") buildVolTable1();
                    break;
                case 7:
                    if (SystemInfor((int)SYSTEMINFOR.Vol2) != "") buildVolTable2();
                    break;
                case 8:
                    if (SystemInfor((int)SYSTEMINFOR.Vol3) != "") buildVolTable3();
                    break;
                case 9:
                    if (SystemInfor((int)SYSTEMINFOR.Vol4) != "") buildVolTable4();
                    break;
                case 10:
                    if (SystemInfor((int)SYSTEMINFOR.Vol5) != "") buildVolTable5();
                    break;
                case 11:
                    if (SystemInfor((int)SYSTEMINFOR.Vol6) != "") buildVolTable6();
                    break;
                case 17:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol1) != "") buildRefVolTable();
                    break;
                case 18:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol2) != "") buildRefVolTable2();
                    break;
                case 19:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol3) != "") buildRefVolTable3();
                    break;
                case 20:
                    break;
                case 21:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol5) != "") buildRefVolTable5();
                    break;
                case 33:    //Fan threshold
                    string str;
                    // Fan thresholds run from "100 rpm" to "5000 rpm" in steps of 100.
                    for (int index = 1; index <= 50; index++)
                    {
                        str = (index * 100).ToString() + " rpm";
                        csFanThreshold.Add(str);
                    }
                    break;
                case 59:    //Fan mode CPU fan
                case 60:    //Fan mode SYS fan
                    // Cases 59 and 60 share csFanCtl, so each call for either appends the same
                    // four percentages.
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
        /// DDRRef: bytes 254 down to 129 give 124000-249000, and bytes 0-127 give 250000-377000,
        /// both in 1000 steps (254 entries). Byte 128 (0x80) is absent, and getVol folds that raw
        /// value to 0, which maps to 250000.
        /// </summary>
        private void buildRefVolTable()
        {
            int index = 254;
            for (; index >= 129; index--)
            {
                vt.DDRRefToSMBVal.Add(index);
                vt.DDRRef.Add(124000 + Math.Abs((index - 254) * 125000 / (-125)));

            }
            index = 0;
            for (; index <= 127; index++)
            {
                vt.DDRRefToSMBVal.Add(index);
                vt.DDRRef.Add(250000 + Math.Abs(index * 127000 / 127));
            }

        }

        /// <summary>
        /// Builds the shared channel A/B table around half the DRAM voltage. With 121000 at
        /// position 41, CPU_vol is 60500. Bytes 97 down to 1 then give 12000-60000, and bytes
        /// 128-254 give 60500-123500, both in 500 steps, 224 entries in all.
        /// </summary>
        private void buildRefVolTable2()
        {
            int index;
            long minvolt;
            long maxvolt;
            long CH_B_minvolt;
            long CH_B_maxvolt;
            int postemp = 0;
            long CPU_vol = 35000;
            // Called here because this method can run before table 9 is built in the parallel
            // loop. The lock and flag make both callers share one build.
            buildVolTable4();
            // Reads the DRAM voltage byte over SMBus and leaves its position in postemp.
            // SystemInfor always labels Vol4, so the read takes place.
            getVol(9, ref postemp, true);
            // Long division halves the table value, so 121000 gives 60500. A byte missing from the
            // table leaves postemp at -1, and 60000 is used instead.
            CPU_vol = postemp >= 0 ? (vt.Vol4[postemp] / 2) : 60000;
            minvolt = 1;
            maxvolt = CPU_vol - 500;

            CH_B_minvolt = 128;
            CH_B_maxvolt = CPU_vol;

            // The lists are cleared so a rebuild replaces the entries instead of appending to
            // them.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // number1 is the count of 500 steps from 12000 up to maxvolt, plus one:
            // (60000-12000)/500+1 = 97 in the example. Bytes above 127 are stored as 127.
            int number1 = (int)((maxvolt - 12000) / 500) + 1;
            for (index = number1; index >= minvolt; index -= 1)
            {
                vt.DDRRef2ToSMBVal.Add(index > 127 ? 127 : index);
                vt.DDRRef2.Add(12000 + Math.Abs((index - number1) * (maxvolt - 12000) / (minvolt - number1)));

            }
            // number is the last channel-B byte. With CPU_vol 60500 it is 126 + 128 = 254, and
            // stored bytes are capped at 254.
            int number = (int)((123500 - CH_B_maxvolt) / 500) + (int)CH_B_minvolt;
            for (index = (int)CH_B_minvolt; index <= number; index += 1)
            {
                vt.DDRRef2ToSMBVal.Add(index > 254 ? 254 : index);
                vt.DDRRef2.Add(CH_B_maxvolt + Math.Abs((index - CH_B_minvolt) * (123500 - CH_B_maxvolt) / (number - CH_B_minvolt)));

            }

        }

        /// <summary>
        /// Fills DDRRef3: bytes 96 down to 1 give 12000-59500, and bytes 128-255 give 60000-123500,
        /// both in 500 steps (224 entries).
        /// </summary>
        private void buildRefVolTable3()
        {
            int index = 96;
            for (; index >= 1; index--)
            {
                vt.DDRRef3ToSMBVal.Add(index);
                vt.DDRRef3.Add(12000 + Math.Abs((index - 96) * 47500 / (-95)));

            }
            index = 128;
            for (; index <= 255; index++)
            {
                vt.DDRRef3ToSMBVal.Add(index);
                vt.DDRRef3.Add(60000 + Math.Abs((index - 128) * 63500 / 127));
            }
        }

        private void buildRefVolTable5()
        {
        }
        /// <summary>
        /// Set vCore to IC via SMBUS
        /// </summary>
        /// <param name="pos"></param>
        public void SetVCore(int pos)
        {
            // Writes 0x5A to register 0x53 before changing vCore and 0xFF after; SetNBVol uses the
            // same pair. Position 0 (Auto) clears bit 5 of register 0 and writes 0x58 to register
            // 0x13. Any other position sets bit 5 and writes its table byte, so position 29 writes
            // 48.
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);
            byte val = (byte)Class_MSISMBService.ByteRead(0x40, 0x0);
            // The read-modify-write keeps the other bits of register 0. getVol reads bit 5 to tell
            // a manual value from Auto.
            if (pos > 0)
                val = (byte)(val | 0x20);
            else
                val = (byte)(val & 0xDF);
            Class_MSISMBService.ByteWrite(0x40, 0x0, val);
            Class_MSISMBService.ByteWrite(0x40, 0x13, pos == 0 ? 0x58 : vt.Vol1ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }

        /// <summary>
        /// Same sequence for NB/SoC, using registers 0x20 and 0x32. pos must be a valid Vol2 index
        /// when it is above 0.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);
            byte val = (byte)Class_MSISMBService.ByteRead(0x40, 0x20);
            if (pos > 0)
                val = (byte)(val | 0x20);
            else
                val = (byte)(val & 0xDF);
            Class_MSISMBService.ByteWrite(0x40, 0x20, val);
            Class_MSISMBService.ByteWrite(0x40, 0x32, pos == 0 ? 0x58 : vt.Vol2ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }

        /// <summary>
        /// Writes the byte at pos for the item Vol. pos must be a valid index into that byte list,
        /// or the indexer throws. Items without a SystemInfor label are skipped, and Vol6 and
        /// RefVol5 write nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 6: //Vol1
                    if (SystemInfor((int)SYSTEMINFOR.Vol1) != "")
                    {
                        SetVCore(pos);

                        // Storing VOL/CPU = on makes later getVol calls read vCore from the
                        // controller instead of the BIOS values.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case 7: //Vol2
                    if (SystemInfor((int)SYSTEMINFOR.Vol2) != "")
                    {
                        SetNBVol(pos);
                    }
                    break;
                case 8: //Vol3
                    if (SystemInfor((int)SYSTEMINFOR.Vol3) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x26, 0x1, vt.Vol3ToSMBVal[pos]);
                    }
                    break;
                case 9: //Vol4
                    if (SystemInfor((int)SYSTEMINFOR.Vol4) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x26, 0x3, vt.Vol4ToSMBVal[pos]);
                    }
                    break;
                case 10: //Vol5
                    if (SystemInfor((int)SYSTEMINFOR.Vol5) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x50, 0x2, vt.Vol5ToSMBVal[pos]);
                    }
                    break;
                case 11: //Vol6
                    break;
                case 17: //RefVol1
                    // The reference-voltage cases set a Super I/O GPIO output first, even when the
                    // item has no label.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x1, 0x3, 0x0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.RefVol1) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x28, 0x3, vt.DDRRefToSMBVal[pos] == 0x80 ? 0 : vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case 18: //RefVol2
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x1, 0x3, 0x0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.RefVol2) != "")
                    {
                        // For the channel tables, a byte of 0x80 is written as 0. getVol reads
                        // that 0 back as 0x80, which is position 97 in the 121000 example.
                        Class_MSISMBService.ByteWrite(0x28, 0x1, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    }
                    break;
                case 19: //RefVol3
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(0x1, 0x3, 0x0, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.RefVol3) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x28, 0x2, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    }
                    break;
                case 20: //RefVol4
                    if (SystemInfor((int)SYSTEMINFOR.RefVol4) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x24, 0x2, vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case 21: //RefVol5
                    break;
                case 22: //RefVol6
                    if (SystemInfor((int)SYSTEMINFOR.RefVol6) != "")
                    {
                        Class_MSISMBService.ByteWrite(0xFF, 0xFF, vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                default:
                    break;
            }
        }

        

        /// <summary>
        /// Returns a label or a flag for info. An empty string marks the item as absent, and
        /// buildTable, getTemp, getVol and setVol skip absent items. These labels are fixed
        /// strings; OC_HW_Item gives the localized ones.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string csTemp = "";
            byte CheckNewIO;
            switch (info)
            {
                case (int)SYSTEMINFOR.CPUVendor:
                    csTemp = "AMD";
                    break;
                case (int)SYSTEMINFOR.MOTHERBOARD:
                    csTemp = sMB;
                    break;
                case (int)SYSTEMINFOR.CHIPSET:
                    csTemp = "AMD";
                    break;
                case (int)SYSTEMINFOR.MBName:
                    csTemp = sMB;
                    break;
                case (int)SYSTEMINFOR.SIOVendor:
                    csTemp = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SuperIO:
                    csTemp = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.CPURatio:
                    // The CPU ratio item exists only when the OS string names 64-bit Windows 10 or
                    // 7 and neither the CPU name test nor the board name test below matches.
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                    {
                        if(MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320"))
                            csTemp = "";
                        else
                            csTemp = "CPU Ratio";
                    }
                    break;
                case (int)SYSTEMINFOR.GPUClock:
                    break;
                case (int)SYSTEMINFOR.Vol1:
                    csTemp = "CPU Core voltage";
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    csTemp = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    //Bristol & Picasso use logic "CPUVDDP_V" in common
                    csTemp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    csTemp = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    break;
                case (int)SYSTEMINFOR.DRAMVREF:
                    csTemp = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.RefVol1:
                    csTemp = "DRAM VPP voltage";
                    break;
                case (int)SYSTEMINFOR.RefVol2:
                    csTemp = "DRAM CH__A VREF (V)";
                    break;
                case (int)SYSTEMINFOR.RefVol3:
                    csTemp = "DRAM CH__B VREF (V)";
                    break;
                case (int)SYSTEMINFOR.RefVol4:
                    break;
                case (int)SYSTEMINFOR.RefVol5:
                    break;
                case (int)SYSTEMINFOR.RefVol6:
                    break;
                case (int)SYSTEMINFOR.HWVol1:
                    break;
                case (int)SYSTEMINFOR.HWVol2:
                    // Hardware-monitor items reuse the voltage labels: HWVol2 shares the DRAM
                    // label and HWVol3 the NB/SoC label.
                    csTemp = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.HWVol3:
                    csTemp = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.HWVol4:
                    //Bristol & Picasso use logic "CPUVDDP_V" in common
                    csTemp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case (int)SYSTEMINFOR.HWVol5:
                    break;
                case (int)SYSTEMINFOR.HWVol6:
                    break;
                case (int)SYSTEMINFOR.HWVol7:
                    break;
                case (int)SYSTEMINFOR.CPUFan:
                    csTemp = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.PUMPFan:
                    csTemp = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSFan:
                    csTemp = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSFan2:
                    csTemp = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SYSFan3:
                    csTemp = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.SYSFan4:
                    csTemp = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.SYSFan5:
                    break;
                case (int)SYSTEMINFOR.OCFlag1:
                    csTemp = "1";
                    break;
                case (int)SYSTEMINFOR.OCFlag2:
                    csTemp = "1";
                    break;
                case (int)SYSTEMINFOR.OCFlag3:
                    // OCFlag3 is empty for the same board and CPU names that hide the CPU ratio
                    // item.
                    csTemp = (sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "" : "1";
                    break;
                case (int)SYSTEMINFOR.CPUTemp:
                    csTemp = "CPU";
                    break;
                case (int)SYSTEMINFOR.ExCPUTemp:
                    break;
                case (int)SYSTEMINFOR.SYSTemp:
                    csTemp = "System";
                    break;
                case (int)SYSTEMINFOR.MOSTemp:
                    csTemp = "MOS";
                    break;
                case (int)SYSTEMINFOR.SYSTemp2:
                    csTemp = "PCH";
                    break;
                case (int)SYSTEMINFOR.SYSTemp3:
                    break;
                case (int)SYSTEMINFOR.SYSTemp4:
                    break;
                case (int)SYSTEMINFOR.Warning:
                    csTemp = "Intel";
                    break;
                case (int)SYSTEMINFOR.NBIO_DLL:
                    break;
                case (int)SYSTEMINFOR.KerDLL:
                    csTemp = "Realtek";
                    break;
                case (int)SYSTEMINFOR.IDTTS88SE796F:
                    csTemp = "1";
                    break;
                case (int)SYSTEMINFOR.NewIO:  //New super IO or not
                    // NewIO is "1" when bit 7 of get_NewBios is set, and empty otherwise.
                    CheckNewIO = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    if ((CheckNewIO = (byte)(CheckNewIO & 0x80)) >> 7 == 1)
                        csTemp = "1";
                    else
                        csTemp = "";
                    break;
                case (int)SYSTEMINFOR.FlagIO:  //Check register flag to identify the motherboard type
                    // FlagIO tests bit 6 of get_NewFlag in the same way.
                    CheckNewIO = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    CheckNewIO &= 0x40;
                    if ((CheckNewIO) >> 6 == 1)
                        csTemp = "1";
                    else
                        csTemp = "";
                    break;
                default:
                    break;
            }
            return csTemp;
        }

        /// <summary>
        /// Get OCscanner HW item by type.
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        public override string OC_HW_Item(int info)
        {
            string csTemp = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.Vol1:
                    csTemp = ((string)Application.Current.FindResource("m_CPUCore_V"));
                    break;
                case (int)SYSTEMINFOR.Vol2:
                    csTemp = ((string)Application.Current.FindResource("m_CPUNB_Soc"));
                    break;
                case (int)SYSTEMINFOR.Vol3:
                    csTemp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? ((string)Application.Current.FindResource("m_CPUVDDP_V")):"";
                    break;
                case (int)SYSTEMINFOR.Vol4:
                    csTemp = ((string)Application.Current.FindResource("m_DRAM_V"));
                    break;
                case (int)SYSTEMINFOR.Vol5:
                    break;
                case (int)SYSTEMINFOR.Vol6:
                    break;
                case (int)SYSTEMINFOR.RefVol1:
                    csTemp = ((string)Application.Current.FindResource("m_DRAMVPP_V"));
                    break;
                case (int)SYSTEMINFOR.RefVol2:
                    csTemp = ((string)Application.Current.FindResource("m_DRAM_A_VREF_V"));
                    break;
                case (int)SYSTEMINFOR.RefVol3:
                    csTemp = ((string)Application.Current.FindResource("m_DRAM_B_VREF_V"));
                    break;
                case (int)SYSTEMINFOR.RefVol4:
                    break;
                case (int)SYSTEMINFOR.RefVol5:
                    break;
                case (int)SYSTEMINFOR.RefVol6:
                    break;
                case (int)SYSTEMINFOR.Vol7:
                    break;
                case (int)SYSTEMINFOR.HWVol1:
                    break;
                case (int)SYSTEMINFOR.HWVol2:
                    csTemp = ((string)Application.Current.FindResource("m_DRAM_V"));
                    break;
                case (int)SYSTEMINFOR.HWVol3:
                    csTemp = ((string)Application.Current.FindResource("m_CPUNB_Soc"));
                    break;
                case (int)SYSTEMINFOR.HWVol4:
                    csTemp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))?((string)Application.Current.FindResource("m_CPUVDDP_V")):"";
                    break;
                case (int)SYSTEMINFOR.HWVol5:
                    break;
                case (int)SYSTEMINFOR.HWVol6:
                    break;
                case (int)SYSTEMINFOR.HWVol7:
                    break;
                case (int)SYSTEMINFOR.CPUFan:
                    csTemp = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.PUMPFan:
                    csTemp = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSFan:
                    csTemp = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SYSFan2:
                    csTemp = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SYSFan3:
                    csTemp = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.SYSFan4:
                    csTemp = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.SYSFan5:
                    break;
                case (int)SYSTEMINFOR.CPUTemp:
                    csTemp = ((string)Application.Current.FindResource("m_CPU"));
                    break;
                case (int)SYSTEMINFOR.ExCPUTemp:
                    break;
                case (int)SYSTEMINFOR.SYSTemp:
                    csTemp = ((string)Application.Current.FindResource("m_SYS"));
                    break;
                case (int)SYSTEMINFOR.MOSTemp:
                    csTemp = "MOS";
                    break;
                case (int)SYSTEMINFOR.SYSTemp2:
                    csTemp = "PCH";
                    break;
                case (int)SYSTEMINFOR.SYSTemp3:
                    break;
                case (int)SYSTEMINFOR.SYSTemp4:
                    break;
                default:
                    break;
            }
            return csTemp;
        }
        /// <summary>
        /// getVol's HW cases cast these values (0 to 4) to byte and pass them to hw_GetnVolt as
        /// channel numbers.
        /// </summary>
        public enum SIO_BLOCK4
        {
            SIODDRVTT = 0,
            SIOMIO,
            SIORTVCC,
            SIO2MIO,
            SIONBVCC
        }
    }
}
