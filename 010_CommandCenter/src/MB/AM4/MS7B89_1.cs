/*
 * Describes one mainboard to the Mainboard base class. It builds lookup tables that pair each
 * selectable voltage with the raw register code written for it, reads current settings and sensor
 * values from hardware, and writes new settings back. The constructor fills the tables in parallel
 * through buildTable. getVolCount turns a table into display strings, and getVol maps a register
 * reading back to a table index; getVolDefault, IsWarningLevel, getWarningLevel and setVol all
 * work on those same indexes. SystemInfor returns an empty string for unsupported items, and table
 * builds, reads and writes are gated on it. Voltages are integers in hundred-thousandths, so
 * 121000 shows as 1.2100, and -1 stands for Auto.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows;
using System.Threading;
using System.Threading.Tasks;
using CommandCenter.Class;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// The vt tables, the m_ caches, csFanCtl and read_INI come from Mainboard; this class adds
    /// only the three fields below.
    /// </summary>
    class MS7B89_1 : Mainboard
    {
        /// <summary>
        /// Copied into the run-level string in getVol case 1. Nothing in this class assigns it, so
        /// it stays empty and that path falls through to the getIGDFrequency branch.
        /// </summary>
        private string GPUEngine = "";
        /// <summary>
        /// Together with thisLock, makes buildVolTable4 run its body once. Both buildTable case 9
        /// and buildRefVolTable2 (case 18) call it, possibly from concurrent Parallel.For
        /// iterations, and without the guard Vol4 could be filled twice or interleaved.
        /// </summary>
        private bool bBuildVol4 = false;
        private object thisLock = new object();

        /// <summary>
        /// Order matters: every table is built before the CPU sensor selection below. The DRAM Vref
        /// build inside the loop already performs a live DRAM register read through getVol.
        /// </summary>
        public MS7B89_1()
        {
            // The file path is the system directory variable plus a fixed relative path. Its
            // VOL/CPU key decides whether getVol case 6 takes Vcore from BIOS settings or from the
            // voltage register.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

#region Pre-build Voltage Table
            // Builds the tables for item codes 0 through 31 concurrently. Parallel.For returns
            // only after every iteration has finished, so all of these tables exist before the
            // constructor continues. Iterations write to separate vt lists, except the shared DRAM
            // table, which is locked.
            Parallel.For(0, 32, bt =>
            {
                // Casting the index to SYSTEMINFOR logs the member name when one exists, otherwise
                // the bare number.
                Class_LogMessage.WriteLog(String.Format("Motherboard check table : {0}", ((SYSTEMINFOR)bt).ToString()), false);

                buildTable(bt);
            });
#endregion
            // The low nibble of the CPU fan mode picks the sensor number that getTemp case 81
            // reads: 0x2 selects 145 and 0x8 selects 9. Any other value leaves nCPUtemp as it was.
            // getTemp also tests for 9 when deciding whether to apply CPU offsets.
            byte bCPUFan = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0);
            switch (bCPUFan & 0x0F)
            {
                case 0x2:
                    nCPUtemp = 145;
                    break;
                case 0x8:
                    nCPUtemp = 9;
                    break;
            }
            // MOS and PCH readings in getTemp use these fixed sensor numbers whatever the fan
            // mode.
            nNBtemp = 146;
            nSystemp2 = 148;
        }

        /// <summary>
        /// Returns a cached temperature. It first refreshes the cache from hardware only when
        /// bHWAction is true and SystemInfor lists the item. Unknown codes return 0. For the
        /// non-CPU sensors, a reading of 255 or more counts as invalid and leaves the cache
        /// unchanged, so a failed read repeats the last good value.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int res = 0;

            switch (Temp)
            {
                case 81: //CPU
                    {
                        if (bHWAction && (SystemInfor(81, 0) != ""))
                        {
                            // A CPU reading of 0 or 255 is replaced by Tjmax minus the core
                            // reading from the CPU service. After that, at most one
                            // family-specific offset is subtracted, chosen by the first matching
                            // name test below.
                            m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp);
                            if (m_CPUTemp == 0 || m_CPUTemp == 255)
                                m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Summit"))
                            {
                                if (nCPUtemp == 9)
                                {
                                    // && binds tighter than ||, so this reads as (TDP 95 and not
                                    // the first market string) or the second market string. A CPU
                                    // whose market name contains the second string therefore loses
                                    // 20 regardless of TDP, e.g. 60 becomes 40. The enclosing
                                    // sensor-9 test still applies.
                                    if ((MOTHERBOARD_VARIABLE.CPUTDP == 95) && !m_CPU_MARKET_NAME.Contains("PRO 1700X") || m_CPU_MARKET_NAME.Contains("1600X"))
                                        m_CPUTemp = m_CPUTemp - 20;
                                }
                            }
                            else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Pinnacle"))
                            {
                                if (nCPUtemp == 9)
                                {
                                    // Only TDP 105 is adjusted in this family, and only when
                                    // sensor 9 is in use; 55 would become 45.
                                    if (MOTHERBOARD_VARIABLE.CPUTDP == 105)
                                        m_CPUTemp = m_CPUTemp - 10;
                                }
                            }
                            else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("SP3r2"))
                            {
                                // No sensor-number test here. TDP 140 subtracts 10 and any other
                                // TDP subtracts 27, so a reading of 70 becomes 43 at a non-140
                                // TDP.
                                m_CPUTemp = m_CPUTemp - ((MOTHERBOARD_VARIABLE.CPUTDP == 140) ? 10 : 27);
                            }
                        }
                        res = m_CPUTemp;
                        break;
                    }
                case 93: //CPU2
                    {
                        if (bHWAction && (SystemInfor(93, 0) != ""))
                        {
                            // Same 0/255 fallback as the first CPU, but no family offsets are
                            // applied.
                            m_CPUTemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp2);
                            if (m_CPUTemp2 == 0 || m_CPUTemp2 == 255)
                                m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        }
                        res = m_CPUTemp2;
                        break;
                    }
                case 82: //SYSTEM
                    {
                        if (bHWAction && (SystemInfor(82, 0) != ""))
                        {
                            // res is reused for the raw reading. Unlike the CPU case, 0 is
                            // accepted as valid and only 255 or more is rejected; the same rule
                            // holds for the cases through PCI-E.
                            res = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp);
                            m_SYSTemp = (res < 255) ? res : m_SYSTemp;
                        }
                        res = m_SYSTemp;
                        break;
                    }
                case 83: //MOS
                    {
                        if (bHWAction && (SystemInfor(83, 0) != ""))
                        {
                            res = Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);
                            m_NBTemp = (res < 255) ? res : m_NBTemp;
                        }
                        res = m_NBTemp;
                        break;
                    }
                case 84: //PCH
                    {
                        if (bHWAction && (SystemInfor(84, 0) != ""))
                        {
                            res = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
                            m_SYSTemp2 = (res < 255) ? res : m_SYSTemp2;
                        }
                        res = m_SYSTemp2;
                        break;
                    }
                case 85: //VRM
                    {
                        if (bHWAction && (SystemInfor(85, 0) != ""))
                        {
                            // VRM and DRAM temperatures come from a separate reader,
                            // hw7_GetTemperature, on channels 0 and 1, with the same 255
                            // rejection.
                            res = Class_PELRAVELSuperIOService.hw7_GetTemperature(0);
                            m_SYSTemp3 = (res < 255) ? res : m_SYSTemp3;
                        }
                        res = m_SYSTemp3;
                        break;
                    }
                case 86: //DRAM
                    {
                        if (bHWAction && (SystemInfor(86, 0) != ""))
                        {
                            res = Class_PELRAVELSuperIOService.hw7_GetTemperature(1);
                            m_SYSTemp4 = (res < 255) ? res : m_SYSTemp4;
                        }
                        res = m_SYSTemp4;
                        break;
                    }
                case 87: //PCI-E
                    {
                        if (bHWAction && (SystemInfor(87, 0) != ""))
                        {
                            res = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp5);
                            m_SYSTemp5 = (res < 255) ? res : m_SYSTemp5;
                        }
                        res = m_SYSTemp5;
                        break;
                    }
                case 94: //CPU_Core
                    {
                        // Core and Tctl values are always read live. bHWAction and SystemInfor are
                        // ignored, and nothing is cached.
                        res = Class_MSICPUService.getCPUCoreTemp();
                        break;
                    }
                case 95: //CPU_Tctl
                    {
                        res = Class_MSICPUService.getCPUCoreTempTjmax();
                        break;
                    }
                default:
                    break;
            }

            return res;
        }

        /// <summary>
        /// Decodes a memory ratio code from hardware, sets ratio to the matching multiplier and
        /// returns a frequency scaled by blck. Two formulas are used: ratio*2*blck, and
        /// (ratio*2*13333+5)*blck/10000. With blck 100 and ratio 8, the first gives 1600 and the
        /// second gives 2133 (213333*100/10000 = 2133.33, truncated by the int cast). CPUs whose
        /// real name contains the checked family string take the PCI-config branch; all others read
        /// the code through READ_SMU.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int iRet = 0;

            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                #region For Bristol Ridge
                //Step1. Get Steeping
                uint[] cpuid = new uint[4];
                Class_MSICPUService.CPUID(ref cpuid, 1);

                int Stepping = 0;
                uint CPU_ID = 0;
                // Only the masked CPUID value is compared. An unmatched ID leaves Stepping at 0,
                // which takes the non-2 path in the retry below.
                if (cpuid != null) CPU_ID = cpuid[0] & 0xFF0FF0;

                if (CPU_ID == 0x610F00) //BRH-A1
                    Stepping = 1;
                else if (CPU_ID == 0x610F30) //BRH-B1
                    Stepping = 2;
                else if (CPU_ID == 0x630F00 || CPU_ID == 0x630F80) //BRH-C
                    Stepping = 3;
                else if (CPU_ID == 0x700F00) //STR-A1
                    Stepping = 4;

                //Step2. Read GPU_PCI_CFG
                uint Temp = 0;
                // Temp & (0xFF ^ 0x07) is Temp & 0xF8. This clears bits 0-2 and also every bit
                // above bit 7 before the write-back, and the retry below ORs 1 or 3 into this same
                // value.
                Temp = Class_PELRAVELCommService.readPCICFG(0, 1, 0x18, 0x10C, false);
                Temp &= (0xFF ^ 0x07);
                Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10C, Temp, false);

                //Step3.
                uint N1F0CCC0Val = 0;
                N1F0CCC0Val = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x94, false);

                // Only the low 5 bits form the ratio code. A zero code triggers one retry after
                // writing selector bits into the register above; the selector stays as written
                // afterwards.
                N1F0CCC0Val &= 0x1F;
                if (N1F0CCC0Val == 0)
                {
                    if (Stepping == 2)
                    {
                        Temp |= 1;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10C, Temp, false);
                        // Stepping 2 writes selector 1 and rereads at offset 101*4 = 0x194 instead
                        // of 0x94. Every other stepping writes selector 3 and rereads 0x94.
                        N1F0CCC0Val = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 101 * 4, false);
                    }
                    else
                    {
                        Temp |= 3;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10C, Temp, false);
                        N1F0CCC0Val = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x94, false);
                    }
                    N1F0CCC0Val &= 0x1F;
                }
                #endregion

                try
                {
                    // Codes not listed leave iRet at 0 and ratio at whatever the caller passed in.
                    // Any exception raised inside the switch also yields 0.
                    switch (N1F0CCC0Val)
                    {
                        // Example: code 0x19 gives ratio 10.5, and with blck 100 the result is
                        // 10.5*2*100 = 2100.
                        case 0x02: ratio = 1; iRet = (int)((double)(ratio * 2 * 10000 * blck) / 10000); break;
                        case 0x04: ratio = 2.5; iRet = (int)(((double)(ratio * 2 * 13333 + 5) * blck) / 10000); break;
                        case 0x06: ratio = 4; iRet = (int)((double)(ratio * 2 * 10000 * blck) / 10000); break;
                        case 0x0A: ratio = 4; iRet = (int)(((double)(ratio * 2 * 13333 + 5) * blck) / 10000); break;
                        case 0x0E: ratio = 5; iRet = (int)(((double)(ratio * 2 * 13333 + 5) * blck) / 10000); break;
                        case 0x12: ratio = 8; iRet = (int)((double)(ratio * 2 * 10000 * blck) / 10000); break;
                        case 0x16: ratio = 7; iRet = (int)(((double)(ratio * 2 * 13333 + 5) * blck) / 10000); break;
                        case 0x19: ratio = 10.5; iRet = (int)((double)(ratio * 2 * 10000 * blck) / 10000); break;
                        case 0x1A: ratio = 8; iRet = (int)(((double)(ratio * 2 * 13333 + 5) * blck) / 10000); break;
                        case 0x1F: ratio = 12; iRet = (int)((double)(ratio * 2 * 10000 * blck) / 10000); break;
                    }
                }
                catch { iRet = 0; }

            }
            else
            {
                #region For Raven
                uint ratioVal = 0;
                // The ratio code is the low 7 bits of a READ_SMU result. If it is 0, the second
                // address is tried once, and the switch runs on whatever comes back.
                ratioVal = Class_MSICPUService.READ_SMU(0x50200, 0) & 0x7F;
                if (ratioVal == 0)
                    ratioVal = Class_MSICPUService.READ_SMU(0x150200, 0) & 0x7F;
                try
                {
                    switch (ratioVal)
                    {
                        // Example: code 0x14 gives ratio 5, and with blck 100 the result is
                        // (133330+5)*100/10000 = 1333.35, truncated to 1333.
                        case 0x14: ratio = 5; iRet = (int)(((double)(ratio * 2 * 13333 + 5) * blck) / 10000); break;
                        case 0x18: ratio = 8; iRet = (int)((double)(ratio * 2 * 10000 * blck) / 10000); break;
                        case 0x1C: ratio = 7; iRet = (int)(((double)(ratio * 2 * 13333 + 5) * blck) / 10000); break;
                        case 0x20: ratio = 8; iRet = (int)(((double)(ratio * 2 * 13333 + 5) * blck) / 10000); break;
                        case 0x24: ratio = 12; iRet = (int)((double)(ratio * 2 * 10000 * blck) / 10000); break;
                        case 0x28: ratio = 10; iRet = (int)(((double)(ratio * 2 * 13333 + 5) * blck) / 10000); break;
                        case 0x29: ratio = 10.25; iRet = (int)(((double)(ratio * 2 * 13333 + 5) * blck) / 10000); break;
                        case 0x2A: ratio = 14; iRet = (int)((double)(ratio * 2 * 10000 * blck) / 10000); break;
                        case 0x2B: ratio = 10.75; iRet = (int)(((double)(ratio * 2 * 13333 + 5) * blck) / 10000); break;
                        case 0x2C: ratio = 11; iRet = (int)(((double)(ratio * 2 * 13333 + 5) * blck) / 10000); break;
                        case 0x2D: ratio = 15; iRet = (int)((double)(ratio * 2 * 10000 * blck) / 10000); break;
                        case 0x2E: ratio = 11.5; iRet = (int)(((double)(ratio * 2 * 13333 + 5) * blck) / 10000); break;
                        case 0x2F: ratio = 11.75; iRet = (int)(((double)(ratio * 2 * 13333 + 5) * blck) / 10000); break;
                        case 0x30: ratio = 16; iRet = (int)((double)(ratio * 2 * 10000 * blck) / 10000); break;
                        case 0x31: ratio = 12.25; iRet = (int)(((double)(ratio * 2 * 13333 + 5) * blck) / 10000); break;
                        case 0x32: ratio = 12.5; iRet = (int)(((double)(ratio * 2 * 13333 + 5) * blck) / 10000); break;
                        case 0x33: ratio = 17; iRet = (int)((double)(ratio * 2 * 10000 * blck) / 10000); break;
                        case 0x34: ratio = 13; iRet = (int)(((double)(ratio * 2 * 13333 + 5) * blck) / 10000); break;
                        case 0x35: ratio = 13.25; iRet = (int)(((double)(ratio * 2 * 13333 + 5) * blck) / 10000); break;
                        case 0x36: ratio = 18; iRet = (int)((double)(ratio * 2 * 10000 * blck) / 10000); break;
                        case 0x37: ratio = 13.75; iRet = (int)(((double)(ratio * 2 * 13333 + 5) * blck) / 10000); break;
                        case 0x38: ratio = 14; iRet = (int)(((double)(ratio * 2 * 13333 + 5) * blck) / 10000); break;
                        case 0x39: ratio = 19; iRet = (int)((double)(ratio * 2 * 10000 * blck) / 10000); break;
                        case 0x3A: ratio = 14.5; iRet = (int)(((double)(ratio * 2 * 13333 + 5) * blck) / 10000); break;
                        case 0x3B: ratio = 14.75; iRet = (int)(((double)(ratio * 2 * 13333 + 5) * blck) / 10000); break;
                        case 0x3C: ratio = 20; iRet = (int)((double)(ratio * 2 * 10000 * blck) / 10000); break;
                        case 0x3D: ratio = 15.25; iRet = (int)(((double)(ratio * 2 * 13333 + 5) * blck) / 10000); break;
                        case 0x3E: ratio = 15.5; iRet = (int)(((double)(ratio * 2 * 13333 + 5) * blck) / 10000); break;
                        case 0x3F: ratio = 21; iRet = (int)((double)(ratio * 2 * 10000 * blck) / 10000); break;
                        // Unlike the first branch, an unrecognised code here falls back to ratio 8
                        // with the 13333 formula, so blck 100 returns 2133 rather than 0.
                        default: ratio = 8; iRet = (int)(((double)(ratio * 2 * 13333 + 5) * blck) / 10000); break;
                    }
                }
                catch { iRet = 0; }
                #endregion
            }
            return iRet;
        }

        /// <summary>
        /// Clears csItem and fills it with one display string per entry of the table for Vol.
        /// Entries stay in table order, so list index equals the table index used by getVol, setVol
        /// and the warning methods. Returns the entry count. Fan codes fill csItem from csFanCtl
        /// but leave the returned count at 0, and unknown codes return 0 with csItem empty.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int nCount = 0;
            string sTemp;

            switch (Vol)
            {
                case 0: /*GPU Ratio*/
                    nCount = vt.GPURatio.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        // Insert at i on a freshly cleared list is an append. GPU ratio and FSB
                        // show one decimal, and the multiplier shows two.
                        sTemp = String.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case 4: /*CPU Multiplier*/
                    nCount = vt.Multiplier.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        sTemp = String.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case 5: /*CPU FSB Frequency*/
                    nCount = vt.FSB.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        sTemp = String.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case 6: /*CPU Vcore Voltage*/
                    nCount = vt.Vol1.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        // -1 is the Auto slot and shows the localized m_Auto text. Other entries
                        // are divided by 100000 and shown with four decimals, e.g. 91250 becomes
                        // 0.9125.
                        if (vt.Vol1[i] == -1)
                            sTemp = String.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            sTemp = String.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case 7: /*CPU NB Voltage*/
                    nCount = vt.Vol2.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            sTemp = String.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            sTemp = String.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case 8: /*CPU VDDP Voltage*/
                    nCount = vt.Vol3.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        // The VDDP, DRAM, 1P8 and VPP tables have no Auto slot, so every entry is
                        // formatted as a number.
                        sTemp = String.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case 9: /*DRAM Voltage*/
                    nCount = vt.Vol4.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        sTemp = String.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case 10: /*CPU 1P8*/
                    nCount = vt.Vol5.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        sTemp = String.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case 11: /*DRAM VPP*/
                    nCount = vt.Vol6.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        sTemp = String.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case 17: /*DRAM A Vref*/
                    nCount = vt.DDRRef.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        sTemp = String.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case 18: /*DRAM B Vref*/
                // Codes 18 and 19 both list DDRRef2, and codes 20 and 22-26 all list DDRRef, so
                // several Vref items share one set of choices.
                case 19:
                    nCount = vt.DDRRef2.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        sTemp = String.Format("{0:0.0000}", vt.DDRRef2[i] / 100000.0);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case 20: /*DIMMC Vref*/
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                    nCount = vt.DDRRef.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        sTemp = String.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case 21: /*DRAM C Vref*/
                    nCount = vt.DDRRef5.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            sTemp = String.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            sTemp = String.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, sTemp);
                    }
                    break;
                case 59: /*CPU Fan*/
                case 60: /*SYSTEM Fan1 */
                case 61: /*SYSTEM Fan2*/
                case 62: /*SYSTEM Fan3*/
                case 63: /*SYSTEM Fan4*/
                case 64: /*SYSTEM Fan5*/
                    // Fan codes copy csFanCtl, which buildTable fills with four percentage
                    // strings.
                    for (int i = 0; i < csFanCtl.Count; i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }
            return nCount;
        }

        /// <summary>
        /// Returns the value for Vol divided by 100000. pos1 receives the table index of that
        /// value: 0 when no read happened, and -1 when a read happened but IndexOf missed. The m_
        /// fields act as caches: without bHWAction, or when SystemInfor has no entry, the last
        /// value is returned. Register reads mostly translate the raw byte through a ToSMBVal list
        /// and update the cache only when the index falls inside the value table.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float nRet = 0;
            byte bVol = 0x00;

            switch (Vol)
            {
                case 1: // GPU C
                    if (bHWAction && (SystemInfor(1, 0) != ""))
                    {
                        try
                        {
                            string sRunlevel = "";
                            // getCMOSFunc's return decides the path. A value of 0x7F, or 0 or
                            // less, skips the hardware calculation. sRunlevel is then replaced by
                            // GPUEngine.
                            int bIGPUWork = getCMOSFunc(0x02, ref sRunlevel, false);
                            sRunlevel = GPUEngine;

                            if (bIGPUWork != 0x7F && bIGPUWork > 0)
                            {
                                #region IGPU Frequency
                                uint[] cpuid = new uint[4];
                                Class_MSICPUService.CPUID(ref cpuid, 0x01);
                                int Stepping = 0;
                                uint CPU_ID = 0;
                                if (cpuid != null) CPU_ID = cpuid[0] & 0xFF0FF0;
                                if (CPU_ID == 0x610F00)
                                    Stepping = 1;      // BRH-A1
                                else if (CPU_ID == 0x610F30)
                                    Stepping = 2;      // BRH-B1
                                else if (CPU_ID == 0x630F00 || CPU_ID == 0x630F80)
                                    Stepping = 3;      // BRH-C
                                else if (CPU_ID == 0x700F00)
                                    Stepping = 4;      // STR-A1
                                else
                                    Stepping = 0;      //unknow stepping!!
                                uint SMUx0_IOHUB0_S2_POLL_STATUS_UNION = 0xC001400Cu;
                                // Bits 13-18 of the READ_SMU word give the current state. Adding
                                // 16 and multiplying by the CPU clock gives gpu_freq_MHz, e.g.
                                // state 4 at a clock of 100 gives 2000.
                                uint lclkDpmCurrPstate = (Class_MSICPUService.READ_SMU(SMUx0_IOHUB0_S2_POLL_STATUS_UNION, 0) >> 13) & 0x3Fu;
                                float gpu_freq_MHz = (float)(lclkDpmCurrPstate + 16) * (float)getCPUClock(true);

                                uint GraphicsCoreMode = 0;
                                uint SMUx0_IOHUB0_S2_SYSHUB_MMREG_UNION = 0xC00160D8u;
                                GraphicsCoreMode = (Class_MSICPUService.READ_SMU(SMUx0_IOHUB0_S2_SYSHUB_MMREG_UNION, 0) & 0xFE000000u) >> 25;
                                // gpu_freq_MHz is cast to int, scaled by 10000 and divided by
                                // bIGPUWork*25, then rounded to the nearest hundred and divided by
                                // 100. For example, 2000*10000/(8*25) = 100000 becomes 1000, and a
                                // result of 123456 has remainder 56, becomes 123556, then 1235.
                                int IGPU_frequency = (int)gpu_freq_MHz * 10000 / (bIGPUWork * 25);

                                if ((IGPU_frequency % 100) >= 50)
                                    IGPU_frequency += 100;
                                IGPU_frequency /= 100;
                                m_GPUFrequency = IGPU_frequency * VOLT_UNIT;
                                #endregion
                            }
                            else if ((sRunlevel.Equals((string)Application.Current.FindResource("m_Auto")) == false)
                                && !String.IsNullOrEmpty(sRunlevel))
                            {
                                sRunlevel = sRunlevel.Replace("MHz", "");
                                // A run-level string such as "1100MHz" loses its unit text and is
                                // parsed as a float, then scaled by 100000. A parse failure lands
                                // in the catch and sets the frequency to 0.
                                m_GPUFrequency = float.Parse(sRunlevel) * 100000f;
                            }
                            else
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000f;
                        }
                        catch { m_GPUFrequency = 0; }
                    }
                    nRet = m_GPUFrequency;
                    break;
                case 6: // CPU Core Voltage

                    if (bHWAction && (SystemInfor(6, 0) != ""))
                    {
                        // Until setVol case 6 stores "on" under VOL/CPU, Vcore comes from BIOS
                        // settings. Afterwards it is read from the voltage register at 0x40.
                        if (read_INI.IniReadValue("VOL", "CPU").Equals("on") == false)
                        {
                            // bBIOSRead records whether this is the first call before bFirstGetVol
                            // is cleared below. The times-ten retry further down therefore runs
                            // only on the call that actually parsed BIOS strings; later calls
                            // reuse m_Vol1.
                            bool bBIOSRead = bFirstGetVol;
                            // When the support flag is false, Vcore is reported as Auto (-1),
                            // which IndexOf places at entry 0.
                            if (!MOTHERBOARD_VARIABLE.bSupportRaven)
                                m_Vol1 = -1;
                            else
                            {
                                if (bFirstGetVol)
                                {
                                    List<string> csBIOSDefault = new List<string>();
                                    bool cpuOC = false, gt20OC = false, lt20OC = false;
                                    string biosVol_1 = "0", biosVol_2 = "0", biosVol_3 = "0";
                                    bool Voffset = false, offsetEnable1 = false, offsetEnable2 = false, offsetEnable3 = false;
                                    string Voffset1 = "0", Voffset2 = "0", Voffset3 = "0", VoffsetParameter = "0";

                                    // The override setting is read first. Only if its flag comes
                                    // back true are the three override parameters read; otherwise
                                    // the three plain core-voltage parameters are read. Join on
                                    // the current thread with a timeout simply waits 50 or 100 ms
                                    // between queries.
                                    VoffsetParameter = Class_MSIBIOSDataService.GetBIOSC(ref csBIOSDefault, "Override CPU Core Voltage", "Overclocking", ref Voffset, "", "", 1);
                                    System.Threading.Thread.CurrentThread.Join(50);
                                    if (Voffset)
                                    {
                                        Voffset1 = Class_MSIBIOSDataService.GetBIOSC(ref csBIOSDefault, "Override CPU Core Voltage", "Overclocking", ref offsetEnable1, "false", "false", 2);
                                        System.Threading.Thread.CurrentThread.Join(50);
                                        Voffset2 = Class_MSIBIOSDataService.GetBIOSC(ref csBIOSDefault, "Override CPU Core Voltage", "Overclocking", ref offsetEnable2, "false", "false", 3);
                                        System.Threading.Thread.CurrentThread.Join(50);
                                        Voffset3 = Class_MSIBIOSDataService.GetBIOSC(ref csBIOSDefault, "Override CPU Core Voltage", "Overclocking", ref offsetEnable3, "false", "false", 4);
                                    }
                                    else
                                    {
                                        biosVol_1 = Class_MSIBIOSDataService.GetBIOSC(ref csBIOSDefault, "CPU Core Voltage", "Overclocking", ref cpuOC, "", "", 1);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                        biosVol_2 = Class_MSIBIOSDataService.GetBIOSC(ref csBIOSDefault, "CPU Core Voltage", "Overclocking", ref gt20OC, "false", "false", 2);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                        biosVol_3 = Class_MSIBIOSDataService.GetBIOSC(ref csBIOSDefault, "CPU Core Voltage", "Overclocking", ref lt20OC, "false", "false", 3);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                    }

                                    // If any read set a flag, the first string that is neither "0"
                                    // nor "Auto" wins, checked in the order plain 1-3, override
                                    // parameter, override 1-3, and it is multiplied by 10. No
                                    // usable string, or no flag set, gives 0.
                                    if (cpuOC || gt20OC || lt20OC || Voffset || offsetEnable1 || offsetEnable2 || offsetEnable3)
                                    {
                                        if (!biosVol_1.Equals("0") && !biosVol_1.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(biosVol_1) * 10;
                                        else if (!biosVol_2.Equals("0") && !biosVol_2.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(biosVol_2) * 10;
                                        else if (!biosVol_3.Equals("0") && !biosVol_3.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(biosVol_3) * 10;
                                        else if (!VoffsetParameter.Equals("0") && !VoffsetParameter.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(VoffsetParameter) * 10;
                                        else if (!Voffset1.Equals("0") && !Voffset1.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(Voffset1) * 10;
                                        else if (!Voffset2.Equals("0") && !Voffset2.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(Voffset2) * 10;
                                        else if (!Voffset3.Equals("0") && !Voffset3.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(Voffset3) * 10;
                                        else
                                            m_Vol1 = 0;
                                    }
                                    else
                                        m_Vol1 = 0;

                                    bFirstGetVol = false;
                                }
                            }

                            // If the scaled BIOS value is not a table entry, it is multiplied by
                            // 10 once more. For example, if StringToInt yields 1350, then 13500
                            // misses, while 135000 is 90000 plus 36 steps of 1250 and sits at
                            // entry 37, after the Auto slot.
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                            if (bBIOSRead && ((m_Vol1 > 0)) && (pos1 < 0))
                            {
                                m_Vol1 *= 10;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                        else
                        {
                            // Bit 5 of register 0 tells whether a manual Vcore is active; SetVCore
                            // sets it for any pos above 0. When the bit is clear, Vcore is Auto at
                            // entry 0. Inside the test, bVol is overwritten with the masked bit.
                            bVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0));
                            if (((bVol = (byte)(bVol & 0x20)) >> 5) == 1)
                            {
                                bVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x13));
                                // The code byte is looked up in Vol1ToSMBVal, whose indexes line
                                // up with Vol1. A code not in the list leaves m_Vol1 unchanged and
                                // pos1 at -1.
                                pos1 = vt.Vol1ToSMBVal.IndexOf(bVol);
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
                    nRet = m_Vol1;
                    break;
                case 7: // CPU SoC Voltage
                    if (bHWAction && (SystemInfor(7, 0) != ""))
                    {
                        // SoC voltage uses the same manual-bit scheme on registers 0x20 and 0x32,
                        // which SetNBVol writes. When the bit is clear, pos1 stays 0, which is the
                        // Auto entry.
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x20));
                        if (((bVol = (byte)(bVol & 0x20)) >> 5) == 1)
                        {
                            bVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x32));
                            pos1 = vt.Vol2ToSMBVal.IndexOf(bVol);
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                                m_Vol2 = vt.Vol2[pos1];
                        }
                        else m_Vol2 = -1;
                    }
                    nRet = m_Vol2;
                    break;
                case 8: //CPU VDDP Voltage
                    if (bHWAction && (SystemInfor(8, 0) != ""))
                    {
                        // A raw 128 is read as 0 before lookup, so both codes resolve to the
                        // code-0 entry: 105000, or 90000 in the other VDDP variant. The 1P8 and
                        // Vref A cases apply the same mapping.
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 1));
                        if (bVol == 128)
                            bVol = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    nRet = m_Vol3;
                    break;
                case 9: // DRAM Voltage
                    if (bHWAction && (SystemInfor(9, 0) != ""))
                    {
                        // For DRAM the mapping is reversed: a raw 0 is read as 128, the first code
                        // of the upper segment, which is 121000 at index 41.
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 3));
                        if (bVol == 0)
                            bVol = 128;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    nRet = m_Vol4;
                    break;
                case 10: // CPU 1P8 Voltage
                    if (bHWAction && (SystemInfor(10, 0) != ""))
                    {
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 2));
                        if (bVol == 128)
                            bVol = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    nRet = m_Vol5;
                    break;
                case 11: // DRAM VPP Voltage
                    if (bHWAction && (SystemInfor(11, 0) != ""))
                    {
                        // VPP has no register lookup. hw_getVRAM's result is used directly as a
                        // Vol6 index, and only in-range values update the cache.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    nRet = m_Vol6;
                    break;
                case 17: //DRAMA Vref
                    if (bHWAction && (SystemInfor(17, 0) != ""))
                    {
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 3));
                        if (bVol == 128)
                            bVol = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    nRet = m_RefVol1;
                    break;
                case 18: //DRAMB Vref
                    if (bHWAction && (SystemInfor(18, 0) != ""))
                    {
                        // A raw 0 is read as 128. This matches setVol, which writes the code-128
                        // entry of DDRRef2 as 0, so a write followed by a read returns the same
                        // index.
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 1));
                        if (bVol == 0)
                            bVol = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    nRet = m_RefVol2;
                    break;
                case 19: //DRAMC Vref
                    if (bHWAction && (SystemInfor(19, 0) != ""))
                    {
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 2));
                        if (bVol == 0)
                            bVol = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    nRet = m_RefVol3;
                    break;
                case 20: //DRAMD Vref
                    if (bHWAction && (SystemInfor(20, 0) != ""))
                    {
                        // Raw 0x40 is treated as 0 here. The A0 case below does the same with 64,
                        // which is the same number.
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 2));
                        if (bVol == 0x40)
                            bVol = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    nRet = m_RefVol4;
                    break;
                case 21: //DRAM C1 Vref
                    // No hardware read; returns whatever m_RefVol5 holds.
                    nRet = m_RefVol5;
                    break;
                case 22: //DRAMA0 Vref
                    if (bHWAction && (SystemInfor(22, 0) != ""))
                    {
                        bVol = Convert.ToByte(Class_MSISMBService.ByteRead(0xFF, 0xFF));
                        if (bVol == 64)
                            bVol = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bVol);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    nRet = m_RefVol6;
                    break;
                case 42: //CPU Core
                    if (bHWAction && (SystemInfor(42, 0) != ""))
                    {
                        // Hardware-monitor readings are multiplied by 100 here and divided by
                        // 100000 at the return, so the result is the reading divided by 1000, e.g.
                        // 1200 gives 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    nRet = m_HWVol1 * 100f;
                    break;
                case 43: //DRAM
                    if (bHWAction && (SystemInfor(43, 0) != ""))
                    {
                        // Retries while the reading is 0 or less. cnt reaches 6 on the seventh
                        // read and breaks, so there are at most seven reads, and a persistent 0 is
                        // returned as 0. The times-two scaling sits inside the loop and does not
                        // change the zero test.
                        int cnt = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2f;
                            if (cnt > 5) break;
                            cnt++;
                        } while (m_HWVol2 <= 0);
                    }
                    nRet = m_HWVol2 * 100f;
                    break;
                case 44: //CPU_Soc
                    if (bHWAction && (SystemInfor(44, 0) != ""))
                    {
                        int cnt = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (cnt > 5) break;
                            cnt++;
                        } while (m_HWVol3 <= 0);
                    }
                    nRet = m_HWVol3 * 100f;
                    break;
                case 45: //CPU_VDDP
                    if (bHWAction && (SystemInfor(45, 0) != ""))
                    {
                        int cnt = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (cnt > 5) break;
                            cnt++;
                        } while (m_HWVol4 <= 0);
                    }
                    nRet = m_HWVol4 * 100f;
                    break;
                case 46: //CPU_NB
                    if (bHWAction && (SystemInfor(46, 0) != ""))
                    {
                        int cnt = 0;
                        do
                        {
                            // Reads the same sensor number as case 44 but doubles the result.
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140) * 2f;
                            if (cnt > 5) break;
                            cnt++;
                        } while (m_HWVol5 <= 0);
                    }
                    nRet = m_HWVol5 * 100f;
                    break;
                case 47: //CPU_VPP
                    if (bHWAction && (SystemInfor(47, 0) != ""))
                    {
                        int cnt = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (cnt > 5) break;
                            cnt++;
                        } while (m_HWVol6 <= 0);
                    }
                    nRet = m_HWVol6 * 100f;
                    break;
                case 48: //CPU_VPP
                    if (bHWAction && (SystemInfor(48, 0) != ""))
                    {
                        int cnt = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (cnt > 5) break;
                            cnt++;
                        } while (m_HWVol7 <= 0);
                    }
                    nRet = m_HWVol7 * 100f;
                    break;
            }

            // Every branch ends here, so cached and refreshed values share one scale: 121000
            // becomes 1.21.
            return nRet / 100000f;
        }

        /// <summary>
        /// Returns the table index of the default setting. It returns -1 for unlisted codes and
        /// when the default is not present in the table. Some defaults are found by value and
        /// others by register code.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double iRet = -1;

            switch (Vol)
            {
                case 4:  //CPU Ratio 2
                    // Works only if GetCPUDefaultRatio matches a Multiplier entry exactly;
                    // otherwise the result is -1.
                    iRet = vt.Multiplier.IndexOf(this.CPU.GetCPUDefaultRatio());
                    break;
                case 6:  //CPU Vcore Voltage
                    iRet = vt.Vol1.IndexOf(-1);
                    break;
                case 7:  //CPU NB Voltage
                    iRet = vt.Vol2.IndexOf(-1);
                    break;
                case 8:  //CPU VDDP 
                    // The VDDP default is register code 0: entry 20 in the default table (105000),
                    // or entry 5 in the other variant (90000).
                    iRet = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case 9: //DRAM Voltage:
                    // 121000 is the first value of the upper DRAM segment, at index 41 after the
                    // 41 lower entries.
                    iRet = vt.Vol4.IndexOf(121000);
                    break;
                case 10:  //CPU 1.8V Voltage
                    // Code 0 follows the 20 codes from 148 down to 129, so the default is index
                    // 20, which holds 180000.
                    iRet = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 11:  //CPU VPP Voltage
                    // 150000 is produced at i = 200 (90000*5/3), so the default index is 200.
                    iRet = vt.Vol6.IndexOf(150000);
                    break;
                case 17:  //DIMMA Vref
                    // Code 0 follows the 126 codes from 254 down to 129, so the default is index
                    // 126, which holds 250000.
                    iRet = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 18: //DIMMB Vref
                case 19: //DIMMC Vref
                    // With halfDram at 60000 or 60500, buildRefVolTable2 places 60500 at index 97.
                    iRet = vt.DDRRef2.IndexOf(60500);
                    break;
                case 20: //DIMMD Vref
                case 22: //DIMMA0 Vref
                    iRet = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 21: //DIMMC1 Vref
                    iRet = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
            }

            return iRet;
        }

        /// <summary>
        /// Tells whether the entry at pos reaches the warning threshold for Vtype. pos is used
        /// directly as an index with no range check, so it must come from the same table, and an
        /// out-of-range value throws from the list indexer. Auto entries (-1) never warn.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bWarn = false;

            switch (Vtype)
            {
                case 5: //FSB warning level
                    break;
                case 6://VCORE warning level
                    // The thresholds equal the _Upper members of VOLTAGE_THRESHOLD but are written
                    // as literals, and getWarningLevel repeats them. Change all three places
                    // together.
                    if (vt.Vol1[pos] >= 145000)
                        bWarn = true;
                    break;
                case 7: //CPU NB 
                    // 999999 is above every built Vol2 entry (the largest is 130000), so this test
                    // is never true.
                    if (vt.Vol2[pos] >= 999999)
                        bWarn = true;
                    break;
                case 8: //VDDP warning level
                    if (vt.Vol3[pos] >= 120000)
                        bWarn = true;
                    break;
                case 9: //DRAM warning level
                    if (vt.Vol4[pos] >= 146000)
                        bWarn = true;
                    break;
                case 10: //CPU 1.8 warning level
                    // Here and for VPP and Vref D/C1 the test is strict >, so an entry equal to
                    // the threshold does not warn. For 1P8 only 199000 and 200000 warn.
                    if (vt.Vol5[pos] > 198000)
                        bWarn = true;
                    break;
                case 11: //VPP warning level
                    if (vt.Vol6[pos] > 247100)
                        bWarn = true;
                    break;
                case 17: //DRAM A Vref warning level
                    if (vt.DDRRef[pos] >= 280000)
                        bWarn = true;
                    break;
                case 18: //DRAM A/B0 Vref warning level
                case 19: //DRAM C/B1 Vref warning level
                    // Uses >= against 60500, the same value getVolDefault uses for B/C, so the
                    // default entry itself is flagged.
                    if (vt.DDRRef2[pos] >= 60500)
                        bWarn = true;
                    break;
                case 20: //DRAM D/A1 Vref warning level
                    if (vt.DDRRef[pos] > 280000)
                        bWarn = true;
                    break;
                case 21: //DRAM C1 Vref warning level
                    if (vt.DDRRef5[pos] > 280000)
                        bWarn = true;
                    break;
                case 22: //DRAM C0 Vref warning level
                    bWarn = false;
                    break;
            }

            return bWarn;
        }

        /// <summary>
        /// Sets minIndex and maxIndex to the table positions that bound the range outside the
        /// warning zone. For each table it ranks the entries by GetVoltageDiscount against the
        /// threshold and stores the index of the first-ranked value. Unlisted codes leave both ref
        /// values as passed in.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            //Mininal safe voltage setting.
            switch (Vtype)
            {
                case 5: //FSB warning level
                    // The FSB bounds are the indexes of 100 and 110 when present, falling back to
                    // the first and last entries.
                    minIndex = vt.FSB.IndexOf(100) > -1 ? vt.FSB.IndexOf(100) : 0;
                    maxIndex = vt.FSB.IndexOf(110) > -1 ? vt.FSB.IndexOf(110) : vt.FSB.Count() - 1;
                    break;
                case 6://VCORE warning level
                    List<long> Vol1 = new List<long>(vt.Vol1);
                    // OrderBy is stable, so on equal scores the earliest entry wins. First throws
                    // InvalidOperationException if the table is empty, e.g. when SystemInfor
                    // skipped its build.
                    var Vol_1 = Vol1.OrderBy(p => GetVoltageDiscount(145000, p)).First();
                    if (vt.Vol1.IndexOf(Vol_1) > -1)
                        maxIndex = vt.Vol1.IndexOf(Vol_1);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 7: //CPU NB warning level
                    // NB/SoC returns 0 for both bounds, so no range is marked.
                    maxIndex = 0;
                    minIndex = 0;
                    break;
                case 8: //VDDP warning level
                    List<long> Vol3 = new List<long>(vt.Vol3);
                    var Vol_3 = Vol3.OrderBy(p => GetVoltageDiscount(120000, p)).First();
                    if (vt.Vol3.IndexOf(Vol_3) > -1)
                        maxIndex = vt.Vol3.IndexOf(Vol_3);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 9: //DRAM warning level
                    List<long> Vol4 = new List<long>(vt.Vol4);
                    var Vol_4 = Vol4.OrderBy(p => GetVoltageDiscount(146000, p)).First();
                    if (vt.Vol4.IndexOf(Vol_4) > -1)
                        maxIndex = vt.Vol4.IndexOf(Vol_4);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 10: //CPU 1.8 warning level
                    List<long> Vol5 = new List<long>(vt.Vol5);
                    var Vol_5 = Vol5.OrderBy(p => GetVoltageDiscount(198000, p)).First();
                    if (vt.Vol5.IndexOf(Vol_5) > -1)
                        maxIndex = vt.Vol5.IndexOf(Vol_5);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 11: //VPP warning level
                    List<long> Vol6 = new List<long>(vt.Vol6);
                    var Vol_6 = Vol6.OrderBy(p => GetVoltageDiscount(247100, p)).First();
                    if (vt.Vol6.IndexOf(Vol_6) > -1)
                        maxIndex = vt.Vol6.IndexOf(Vol_6);
                    else
                        maxIndex = 0;
                    // VPP is the only item with a computed lower bound. minIndex is the entry
                    // ranked first against 110800, which matches Vol6_Lower, found the same way as
                    // the upper bound.
                    Vol6 = new List<long>(vt.Vol6);
                    Vol_6 = Vol6.OrderBy(p => GetVoltageDiscount(110800, p)).First();
                    if (vt.Vol6.IndexOf(Vol_6) > -1)
                        minIndex = vt.Vol6.IndexOf(Vol_6);
                    else
                        minIndex = 0;
                    break;
                case 17: //DRAM A Vref warning level
                    List<long> RefVol = new List<long>(vt.DDRRef);
                    var Ref_Vol = RefVol.OrderBy(p => GetVoltageDiscount(280000, p)).First();
                    if (vt.DDRRef.IndexOf(Ref_Vol) > -1)
                        maxIndex = vt.DDRRef.IndexOf(Ref_Vol);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 18: //DRAM A/B0 Vref warning level
                case 19: //DRAM C/B1 Vref warning level
                    List<long> RefVol2 = new List<long>(vt.DDRRef2);
                    var Ref_Vol2 = RefVol2.OrderBy(p => GetVoltageDiscount(60500, p)).First();
                    if (vt.DDRRef2.IndexOf(Ref_Vol2) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(Ref_Vol2);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 20: //DRAM D/A1 Vref warning level
                    List<long> RefVol20 = new List<long>(vt.DDRRef);
                    var Ref_Vol20 = RefVol20.OrderBy(p => GetVoltageDiscount(280000, p)).First();
                    if (vt.DDRRef.IndexOf(Ref_Vol20) > -1)
                        maxIndex = vt.DDRRef.IndexOf(Ref_Vol20);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 21: //DRAM C1 Vref warning level
                    List<long> RefVol21 = new List<long>(vt.DDRRef5);
                    var Ref_Vol21 = RefVol21.OrderBy(p => GetVoltageDiscount(280000, p)).First();
                    if (vt.DDRRef5.IndexOf(Ref_Vol21) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(Ref_Vol21);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Builds the Vcore table. Entry 0 is Auto (-1, code 0xFF), then codes 104 down to 0 in
        /// steps of 2 map linearly from 90000 to 155000. Each step adds exactly 1250: code 102
        /// gives 90000 + 2*65000/104 = 91250, and code 0 gives 155000, for 53 numeric entries.
        /// Lower codes mean higher values.
        /// </summary>
        private void buildVolTable1()
        {
            long startVal = 104, endVal = 0;
            long minVol = 90000, maxVol = 155000;

            vt.Vol1.Add(-1);
            vt.Vol1ToSMBVal.Add(0xFF);
            for (int i = (int)startVal; i >= (int)endVal; i -= 2)
            {
                vt.Vol1ToSMBVal.Add((byte)i);
                vt.Vol1.Add(minVol + Math.Abs((i - startVal) * (maxVol - minVol) / (endVal - startVal)));
            }
        }

        /// <summary>
        /// SoC table: Auto at entry 0, then codes 104 down to 40 in steps of 2, each adding 1250,
        /// from 90000 up to 130000 at code 40, for 33 numeric entries. SetNBVol writes these codes
        /// and getVol case 7 maps them back.
        /// </summary>
        private void buildVolTable2()
        {
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(0xFF);
            for (int i = 104; i >= 40; i -= 2)
            {
                vt.Vol2ToSMBVal.Add((byte)i);
                vt.Vol2.Add(90000L + Math.Abs((i - 104L) * 40000L / -64L));
            }
        }

        /// <summary>
        /// VDDP table in two segments. Codes 148 down to 129 give 85000 to 104000 in 1000 steps,
        /// then codes 0 to 45 give 105000 to 150000. When CPU_Real_Name matches either listed
        /// family string, the segments become 133..129 (85000 to 89000) and 0..60 (90000 to
        /// 150000). There is no Auto slot; the default is code 0.
        /// </summary>
        private void buildVolTable3()
        {
            long highStart = 148, highEnd = 129;
            long highMinVol = 85000, highMaxVol = 104000;
            long lowStart = 0, lowEnd = 45;
            long lowMinVol = 105000, lowMaxVol = 150000;

            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                highStart = 133; highEnd = 129;
                highMinVol = 85000; highMaxVol = 89000;
                lowStart = 0; lowEnd = 60;
                lowMinVol = 90000; lowMaxVol = 150000;
            }

            int i;
            // Codes in the upper segment run downward while codes from 0 run upward, so value
            // rises with index while the code jumps from 129 to 0. Multiplying before the integer
            // division keeps each step exact: (148-i)*19000/19 = (148-i)*1000.
            for (i = (int)highStart; i >= (int)highEnd; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(highMinVol + Math.Abs((i - highStart) * (highMaxVol - highMinVol) / (highEnd - highStart)));
            }
            for (i = (int)lowStart; i <= (int)lowEnd; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(lowMinVol + Math.Abs((i - lowStart) * (lowMaxVol - lowMinVol) / (lowEnd - lowStart)));
            }
        }

        /// <summary>
        /// DRAM table: codes 41 down to 1 give 80000 to 120000, then codes 128 to 207 give 121000
        /// to 200000, 1000 per step, 121 entries in all. Code 0 is not in the list; getVol case 9
        /// maps a raw 0 to 128 before lookup. A second caller, whether concurrent or later, finds
        /// the flag set and returns with the table already filled.
        /// </summary>
        private void buildVolTable4()
        {
            lock (thisLock)
            {
                if (!bBuildVol4)
                {
                    bBuildVol4 = true;
                    int i;
                    for (i = 41; i >= 1; i--)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        vt.Vol4.Add(80000L + Math.Abs((i - 41L) * 40000L / -40L));
                    }
                    for (i = 128; i <= 207; i++)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        vt.Vol4.Add(121000L + Math.Abs((i - 128L) * 79000L / 79L));
                    }
                }
            }
        }

        /// <summary>
        /// 1P8 table: codes 148 down to 129 give 160000 to 179000, then codes 0 to 20 give 180000
        /// to 200000, 41 entries with code 0 at index 20.
        /// </summary>
        private void buildVolTable5()
        {
            int i;
            for (i = 148; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(160000L + Math.Abs((i - 148L) * 19000L / -19L));
            }
            for (i = 0; i <= 20; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(180000L + Math.Abs(i * 20000L / 20L));
            }
        }

        /// <summary>
        /// VPP table of 508 values with no code list; getVol uses hw_getVRAM's result directly as
        /// the index. Each value is ((i-200)*400 + 90000)*5/3 with integer division: i = 0 gives
        /// 16666, i = 200 gives 150000 and i = 507 gives 354666, roughly 666 per step.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 0; i < 508; i++)
            {
                long vol = ((i - 200) * 400L + 90000L) * 5L / 3L;
                vt.Vol6.Add(vol);
            }
        }

        /// <summary>
        /// Fills the table for one item code; voltage tables are built only when SystemInfor lists
        /// the item. It runs inside the constructor's parallel loop, so each case must write only
        /// its own lists. The shared DRAM table is the exception and is guarded by the lock.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0: //GPU Ratio
                    this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 4: //CPU Multiplier
                    // Passes true when the board string from SystemInfor(101), upper-cased, equals
                    // the fixed chipset string.
                    this.CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor(101, 0).ToUpper() == "Z68");
                    break;
                case 5: //CPU FSB Frequency
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 6: //CPU Vcore Voltage
                    if (SystemInfor(6, 0) != "") buildVolTable1();
                    break;
                case 7: //CPU NB Voltage
                    if (SystemInfor(7, 0) != "") buildVolTable2();
                    break;
                case 8: //CPU VDDP Voltage
                    if (SystemInfor(8, 0) != "") buildVolTable3();
                    break;
                case 9: //DRAM Voltage
                    if (SystemInfor(9, 0) != "") buildVolTable4();
                    break;
                case 10: //CPU 1P8
                    if (SystemInfor(10, 0) != "") buildVolTable5();
                    break;
                case 11: //DRAM VPP
                    if (SystemInfor(11, 0) != "") buildVolTable6();
                    break;
                case 17: //DRAM A Vref
                    if (SystemInfor(17, 0) != "") buildRefVolTable();
                    break;
                case 18: //DRAM B Vref
                    if (SystemInfor(18, 0) != "") buildRefVolTable2();
                    break;
                case 19:
                    if (SystemInfor(19, 0) != "") buildRefVolTable3();
                    break;
                case 21:
                    if (SystemInfor(21, 0) != "") buildRefVolTable5();
                    break;
                case 33: //Fan threshold
                    for (int i = 1; i <= 50; i++)
                    {
                        // Produces "100 rpm" through "5000 rpm" in 100-rpm steps.
                        string sThreshold = (i * 100) + " rpm";
                        csFanThreshold.Add(sThreshold);
                    }
                    break;
                case 59:
                case 60:
                    // Fan-control choices in descending order; getVolCount copies them unchanged
                    // for every fan code.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Vref A table: codes 254 down to 129 give 124000 to 249000, then codes 0 to 127 give
        /// 250000 to 377000, 1000 per step, 254 entries, with code 128 absent. getVol and setVol
        /// also use it for Vref D and A0.
        /// </summary>
        private void buildRefVolTable()
        {
            int i;
            for (i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000L + Math.Abs((i - 254L) * 125000L / -125L));
            }
            for (i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000L + Math.Abs(i * 127000L / 127L));
            }
        }

        /// <summary>
        /// Vref B/C table centred on half the current DRAM voltage, so its contents depend on
        /// hardware at build time. It makes sure Vol4 exists, reads the DRAM setting, and builds a
        /// low segment from 12000 up to halfDram minus 500 and a high segment from halfDram up to
        /// 123500, both in 500 steps.
        /// </summary>
        private void buildRefVolTable2()
        {
            int pos = 0;
            buildVolTable4();
            // Reads the DRAM register now. An unknown code returns pos -1, and the next line then
            // falls back to 60000.
            getVol(9, ref pos, true);

            // With DRAM at 121000, halfDram is 60500 and lowMaxVol is 60000; with the fallback,
            // they are 60000 and 59500.
            long halfDram = pos >= 0 ? vt.Vol4[pos] / 2L : 60000L;
            long lowEnd = 1;
            long lowMaxVol = halfDram - 500L;
            long highStart = 128;
            long highMinVol = halfDram;

            // Cleared first so that a rebuild replaces the table instead of appending to it.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // Low segment length: with halfDram 60000, (59500-12000)/500 + 1 = 96 codes, running
            // 96 down to 1 for values 12000 to 59500, each step (96-i)*500. Codes above 127 are
            // clamped to 127.
            int lowStart = (int)((lowMaxVol - 12000L) / 500L) + 1;
            int i;
            for (i = lowStart; i >= lowEnd; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 127 : i);
                vt.DDRRef2.Add(12000L + Math.Abs((i - lowStart) * (lowMaxVol - 12000L) / (lowEnd - lowStart)));
            }

            // High segment: with halfDram 60000, (123500-60000)/500 + 128 = 255, so codes 128..255
            // cover 60000 to 123500. The code list clamps 255 to 254, so the last two entries
            // share code 254, and getVol's IndexOf finds the earlier one.
            int highEnd = (int)((123500L - highMinVol) / 500L) + (int)highStart;
            for (i = (int)highStart; i <= highEnd; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 254 : i);
                vt.DDRRef2.Add(highMinVol + Math.Abs((i - highStart) * (123500L - highMinVol) / (highEnd - highStart)));
            }
        }

        /// <summary>
        /// Fixed Vref table with the same shape as buildRefVolTable2 at halfDram 60000: codes 96
        /// down to 1 give 12000 to 59500, and codes 128 to 255 give 60000 to 123500, in 500 steps.
        /// It fills the DDRRef3 lists.
        /// </summary>
        private void buildRefVolTable3()
        {
            int i;
            for (i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000L + Math.Abs((i - 96L) * 47500L / -95L));
            }
            for (i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000L + Math.Abs((i - 128L) * 63500L / 127L));
            }
        }

        private void buildRefVolTable5()
        {
        }

        /// <summary>
        /// Writes a Vcore choice. pos 0 (Auto) clears bit 5 of register 0 and writes code 88; any
        /// other pos sets bit 5 and writes Vol1ToSMBVal[pos]. Register 0x53 gets 0x5A before the
        /// changes and 0xFF after, so keep new writes to this device between those two. getVol case
        /// 6 tests the bit set here.
        /// </summary>
        public void SetVCore(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);
            byte bVal = (byte)Class_MSISMBService.ByteRead(0x40, 0);
            if (pos > 0)
                bVal |= 0x20;
            else
                bVal &= 0xDF;
            Class_MSISMBService.ByteWrite(0x40, 0, bVal);
            Class_MSISMBService.ByteWrite(0x40, 0x13, pos == 0 ? 88 : vt.Vol1ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }

        /// <summary>
        /// Same sequence as SetVCore, applied to the SoC registers 0x20 and 0x32 that getVol case 7
        /// reads back.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);
            byte bVal = (byte)Class_MSISMBService.ByteRead(0x40, 0x20);
            if (pos > 0)
                bVal |= 0x20;
            else
                bVal &= 0xDF;
            Class_MSISMBService.ByteWrite(0x40, 0x20, bVal);
            Class_MSISMBService.ByteWrite(0x40, 0x32, pos == 0 ? 88 : vt.Vol2ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }

        /// <summary>
        /// Writes the register code at index pos of the item's table, where pos is the index used
        /// by getVolCount's list and by getVol. Codes 11 and 21, and unlisted codes, write nothing.
        /// An out-of-range pos throws from the list indexer.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 6: //CPU Vcore Voltage
                    if (SystemInfor(6, 0) != "")
                    {
                        SetVCore(pos);
                        // Stores the flag that switches getVol case 6 from BIOS values to reading
                        // the register.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case 7: //CPU NB Voltage
                    if (SystemInfor(7, 0) != "")
                        SetNBVol(pos);
                    break;
                case 8: //CPU VDDP Voltage
                    if (SystemInfor(8, 0) != "")
                        Class_MSISMBService.ByteWrite(0x26, 1, vt.Vol3ToSMBVal[pos]);
                    break;
                case 9: //DRAM Voltage
                    if (SystemInfor(9, 0) != "")
                        Class_MSISMBService.ByteWrite(0x26, 3, vt.Vol4ToSMBVal[pos]);
                    break;
                case 10: //CPU 1P8
                    if (SystemInfor(10, 0) != "")
                        Class_MSISMBService.ByteWrite(0x26, 2, vt.Vol5ToSMBVal[pos]);
                    break;
                case 11:
                    break;
                case 17: //DRAM A Vref
                    // The GPIO call runs before the SystemInfor check, so it happens even when the
                    // Vref item is unsupported.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(17, 0) != "")
                        Class_MSISMBService.ByteWrite(0x28, 3, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case 18: //DRAM B Vref
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(18, 0) != "")
                        Class_MSISMBService.ByteWrite(0x28, 1, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 19: //DRAM C Vref
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(19, 0) != "")
                        Class_MSISMBService.ByteWrite(0x28, 2, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 20: //DRAM D Vref
                    if (SystemInfor(20, 0) != "")
                        Class_MSISMBService.ByteWrite(0x24, 2, vt.DDRRefToSMBVal[pos]);
                    break;
                case 21:
                    break;
                case 22: //DRAM A0 Vref
                    if (SystemInfor(22, 0) != "")
                        Class_MSISMBService.ByteWrite(0xFF, 0xFF, vt.DDRRefToSMBVal[pos]);
                    break;
            }
        }

        /// <summary>
        /// Maps an item code to a label or flag. An empty result means the item is unsupported on
        /// this board; that result is the gate used by buildTable, getVol, getTemp and setVol.
        /// Codes not listed return empty.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string sRet = "";
            byte bFlag;

            switch (info)
            {
                case 100:
                    sRet = "AMD";
                    break;
                case 101:
                    sRet = sMB;
                    break;
                case 102:
                    sRet = "AMD";
                    break;
                case 103:
                    sRet = sMB;
                    break;
                case 104:
                    sRet = "Nuvoton";
                    break;
                case 105:
                    sRet = GetSuperIO();
                    break;
                case 4:
                    // CPU Ratio is offered only when the OS string contains one of the two listed
                    // names and neither the CPU family nor the board string matches the
                    // exclusions.
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                        sRet = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320")) ? "" : "CPU Ratio";
                    break;
                case 6:
                    sRet = "CPU Core voltage";
                    break;
                case 7:
                    sRet = "CPU NB/Soc voltage";
                    break;
                case 8:
                    // The VDDP items (8 and 45) exist only for the three listed CPU families, and
                    // this result also decides whether buildVolTable3 runs.
                    sRet = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case 9:
                    sRet = "DRAM voltage";
                    break;
                case 16:
                    sRet = "DDR VREF";
                    break;
                case 43:
                    sRet = "DRAM voltage";
                    break;
                case 44:
                    sRet = "CPU NB/Soc voltage";
                    break;
                case 45:
                    sRet = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case 59:
                    sRet = "CPU fan 1";
                    break;
                case 61:
                    sRet = "SYS fan 1";
                    break;
                case 62:
                    sRet = "SYS fan 2";
                    break;
                case 63:
                    sRet = "SYS fan 3";
                    break;
                case 70:
                    sRet = "1";
                    break;
                case 76:
                    sRet = "1";
                    break;
                case 77:
                    // Same exclusions as the ratio item, without the OS test.
                    sRet = (sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "" : "1";
                    break;
                case 81:
                    sRet = "CPU";
                    break;
                case 82:
                    sRet = "System";
                    break;
                case 83:
                    sRet = "MOS";
                    break;
                case 84:
                    sRet = "PCH";
                    break;
                case 96:
                    sRet = "Intel";
                    break;
                case 99:
                    sRet = "Realtek";
                    break;
                case 109:
                    sRet = "1";
                    break;
                case 111:
                    // Flag items read a status byte: 111 is set when bit 7 of get_NewBios is 1,
                    // and 110 when bit 6 of get_NewFlag is 1. Convert.ToByte throws if the value
                    // does not fit in a byte.
                    bFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    sRet = (bFlag >> 7) == 1 ? "1" : "";
                    break;
                case 110:
                    bFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    bFlag &= 0x40;
                    sRet = (bFlag >> 6) == 1 ? "1" : "";
                    break;
            }

            return sRet;
        }

        /// <summary>
        /// Returns localized labels from application resources; FindResource throws if a key is
        /// missing. Fan and MOS/PCH labels are fixed text, and VDDP follows the same CPU family
        /// test as SystemInfor.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string sRet = "";

            switch (info)
            {
                case 6:
                    sRet = (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case 7:
                    sRet = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case 8:
                    sRet = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case 9:
                    sRet = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 10:
                    sRet = (string)Application.Current.FindResource("m_CPU1P8_V");
                    break;
                case 17:
                    sRet = (string)Application.Current.FindResource("m_DRAMVPP_V");
                    break;
                case 18:
                    sRet = (string)Application.Current.FindResource("m_DRAM_A_VREF_V");
                    break;
                case 19:
                    sRet = (string)Application.Current.FindResource("m_DRAM_B_VREF_V");
                    break;
                case 43:
                    sRet = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 44:
                    sRet = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case 45:
                    sRet = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case 59:
                    sRet = "CPU fan 1";
                    break;
                case 61:
                    sRet = "SYS fan 1";
                    break;
                case 62:
                    sRet = "SYS fan 2";
                    break;
                case 63:
                    sRet = "SYS fan 3";
                    break;
                case 81:
                    sRet = (string)Application.Current.FindResource("m_CPU");
                    break;
                case 82:
                    sRet = (string)Application.Current.FindResource("m_SYS");
                    break;
                case 83:
                    sRet = "MOS";
                    break;
                case 84:
                    sRet = "PCH";
                    break;
            }

            return sRet;
        }

        /// <summary>
        /// Device and register number pairs for each adjustable item. Several equal the literals
        /// used in getVol and setVol (VOL1 0x40/0x13, VOL4 0x26/0x03, REFVOL1 0x28/0x03), so
        /// changing one place does not update the other. A C# enum may hold duplicate values, so
        /// converting a number back to a name can return any member that shares it.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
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
        /// Upper and lower limits in table units (hundred-thousandths). The Vol1-Vol6 and
        /// RefVol-RefVol3 upper values match the literals in IsWarningLevel and getWarningLevel,
        /// and Vol6_Lower matches the VPP minimum. Leading zeros such as 060500 are plain decimal
        /// in C#, which has no octal literals.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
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
            RefVol_Lower = 000000,
            RefVol2_Upper = 060500,
            RefVol2_Lower = 000000,
            RefVol3_Upper = 060500,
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
        }
    }
}
