/*
 * Reports one board model's temperatures, voltages and memory clock, and builds the option tables
 * that the voltage, ratio and fan settings are chosen from. The constructor fills the shared vt
 * tables and fan lists in parallel through buildTable, then creates the ir35201 helper and picks
 * the CPU temperature input from the fan mode. Each voltage table is a list of integers that
 * fillVolItems divides by 100000 for display, often paired with a parallel list of raw register
 * codes. getVolCount, getVol, getVolDefault, IsWarningLevel, getWarningLevel and setVol therefore
 * pass positions into those lists rather than voltages. Readings are cached in the m_ fields,
 * which are returned unchanged when bHWAction is false, and SystemInfor's empty string gates
 * almost every read, write and table build.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using CommandCenter.MB;
using CommandCenter.Class;
using CommandCenter.UPI;

#endregion

namespace CommandCenter.MB.AM4
{
    internal class MS7B77_1 : Mainboard
    {
        /// <summary>
        /// Replaces the string returned by getCMOSFunc in the GPU clock read; while it stays empty,
        /// that read uses getIGDFrequency unless the ratio path applies.
        /// </summary>
        private string GPUEngine = "";

        /// <summary>
        /// Set under thisLock by the first buildVolTable4 call, so the DRAM table is filled once
        /// even though the DRAM voltage build and the channel-A reference build both call it from
        /// parallel iterations.
        /// </summary>
        private bool bBuildVol4 = false;

        /// <summary>
        /// Receives the found flag from the BIOS query in the constructor.
        /// </summary>
        private bool bhave = false;

        /// <summary>
        /// Holds the base clock option string read from the BIOS in the constructor.
        /// </summary>
        private string sClock = "";

        /// <summary>
        /// Guards bBuildVol4 and the Vol4 lists against the concurrent buildTable iterations.
        /// </summary>
        private object thisLock = new object();


        /// <summary>
        /// Order matters here: the option tables are built first, the ir35201 helper second, and
        /// the temperature sensor indices last.
        /// </summary>
        public MS7B77_1()
        {
            // The VOL/CPU key in this INI file is written by setVol and read by getVol to decide
            // where the CPU voltage is read from.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            var cs = new List<string>();
            // Queries the BIOS option by name; the value lands in sClock and the found flag in
            // bhave.
            sClock = Class_MSIBIOSDataService.GetBIOS(ref cs, "CPU Base Clock (MHz)", ref bhave);
            // Runs buildTable for codes 0 to 31 on pool threads and returns only when all have
            // finished. Iteration order is not fixed, so a table that needs another one (the
            // channel-A reference needs Vol4) has to build it itself. An exception in any
            // iteration surfaces from the constructor as an AggregateException.
            Parallel.For(0, 32,
                i =>
                {
                    // Logs each code by its SYSTEMINFOR name before building it; because the
                    // iterations run in parallel, the log order varies from run to run.
                    Class_LogMessage.WriteLog(
                        string.Format("Motherboard check table : {0}", ((SYSTEMINFOR) i).ToString()));
                    buildTable(i);
                });

            // Created after the tables, so no buildTable path may use it; the CPU and NB voltage
            // paths in getVol and setVol depend on it.
            ir35201 = new IR35201(Class_MSISMBService);
            var fMode = Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0);

            // Only the low nibble of the fan mode picks the CPU temperature input: 0x02 selects
            // index 145 and 0x08 selects 9. Any other value leaves nCPUtemp as it was, and
            // getTemp's offset rules test for index 9.
            switch ((byte) (fMode & 0x0f))
            {
                case 0x02:
                    nCPUtemp = 145;
                    break;
                case 0x08:
                    nCPUtemp = 9;
                    break;
            }

            // Fixed input indices for the NB and second system temperature reads in getTemp.
            nNBtemp = 146;

            nSystemp2 = 148;
        }

        #region SystemItem

        /// <summary>
        /// Returns a temperature for one of the numeric codes handled in the switch (81 to 87 and
        /// 93 to 95); any other code returns 0. Without bHWAction, or when SystemInfor gives an
        /// empty label for the item, the method returns the cached m_ field, so a call made before
        /// any hardware read returns whatever that field already held.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            var ret = 0;
            switch (Temp)
            {
                case 81: //CPU
                    if (bHWAction && (SystemInfor((int) SYSTEM_ITEM.CPU_Temp) != ""))
                    {
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp);

                        // Readings of 0 and 255 are treated as no reading; the value then becomes
                        // Tjmax minus the core temperature reported by the CPU service.
                        if ((m_CPUTemp == 0) || (m_CPUTemp == 255))
                            m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        // The name- and TDP-based offsets run after either source, so they also
                        // shift the fallback value. Example: on the first name match with input
                        // index 9 and TDP 95, a reading of 70 is returned as 50.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Summit"))
                        {
                            if (nCPUtemp == 9)
                            {
                                // The TDP 95 rule excludes one market name, while a second market
                                // name gets the 20-degree offset whatever its TDP.
                                if (((MOTHERBOARD_VARIABLE.CPUTDP == 95) &&
                                     !m_CPU_MARKET_NAME.Contains("PRO 1700X")) || m_CPU_MARKET_NAME.Contains("1600X"))
                                    m_CPUTemp -= 20;
                            }
                        }
                        else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Pinnacle"))
                        {
                            if (nCPUtemp == 9)
                            {
                                if (MOTHERBOARD_VARIABLE.CPUTDP == 105)
                                    m_CPUTemp -= 10;
                            }
                        }
                        else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("SP3r2"))
                        {
                            // This match ignores the input index: TDP 140 subtracts 10 and every
                            // other TDP subtracts 27.
                            m_CPUTemp -= MOTHERBOARD_VARIABLE.CPUTDP == 140 ? 10 : 27;
                        }
                    }

                    ret = m_CPUTemp;
                    break;
                case 93:
                    if (bHWAction && (SystemInfor((int) SYSTEM_ITEM.CPU2_Temp) != ""))
                    {
                        // The second CPU input uses the same 0 or 255 fallback, but no name-based
                        // offsets.
                        m_CPUTemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp2);
                        if ((m_CPUTemp2 == 0) || (m_CPUTemp2 == 255))
                            m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    }

                    ret = m_CPUTemp2;

                    break;
                case 82: //SYS
                    if (bHWAction && (SystemInfor((int) SYSTEM_ITEM.SYS_Temp) != ""))
                    {
                        // Readings of 255 or more keep the previous cached value, so a bad read
                        // never reaches the caller; a read of 255 leaves an earlier 41 in
                        // m_SYSTemp and 41 is returned.
                        ret = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp);
                        m_SYSTemp = ret < 255 ? ret : m_SYSTemp;
                    }

                    ret = m_SYSTemp;
                    break;
                case 83: //NB
                    if (bHWAction && (SystemInfor((int) SYSTEM_ITEM.NB_Temp) != ""))
                    {
                        ret = Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);
                        m_NBTemp = ret < 255 ? ret : m_NBTemp;
                    }

                    ret = m_NBTemp;
                    break;
                case 84: //SYS2
                    if (bHWAction && (SystemInfor((int) SYSTEM_ITEM.SYS2_Temp) != ""))
                    {
                        ret = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
                        m_SYSTemp2 = ret < 255 ? ret : m_SYSTemp2;
                    }

                    ret = m_SYSTemp2;
                    break;
                case 85: //SYS3
                    if (bHWAction && (SystemInfor((int) SYSTEM_ITEM.SYS3_Temp) != ""))
                    {
                        // SYS3 and SYS4 come from hw7_GetTemperature channels 0 and 1 rather than
                        // from a Super I/O input index, but keep the same 255 filter.
                        ret = Class_PELRAVELSuperIOService.hw7_GetTemperature(0);
                        m_SYSTemp3 = ret < 255 ? ret : m_SYSTemp3;
                    }

                    ret = m_SYSTemp3;
                    break;
                case 86: //SYS4
                    if (bHWAction && (SystemInfor((int) SYSTEM_ITEM.SYS4_Temp) != ""))
                    {
                        ret = Class_PELRAVELSuperIOService.hw7_GetTemperature(1);
                        m_SYSTemp4 = ret < 255 ? ret : m_SYSTemp4;
                    }

                    ret = m_SYSTemp4;
                    break;
                case 87: //SYS5
                    if (bHWAction && (SystemInfor((int) SYSTEM_ITEM.SYS5_Temp) != ""))
                    {
                        ret = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp5);
                        m_SYSTemp5 = ret < 255 ? ret : m_SYSTemp5;
                    }

                    ret = m_SYSTemp5;
                    break;
                // Codes 94 and 95 ignore bHWAction and the cache and always query the CPU service
                // directly.
                case 94:
                    ret = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case 95:
                    ret = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Decodes the memory clock code, stores its multiplier in ratio, and returns the clock
        /// scaled by blck, truncated to an int. One CPU name match reads the code from PCI
        /// configuration space, and every other CPU reads it through READ_SMU. Whole-step codes use
        /// ratio*2*blck, and the others use ((ratio*2*13333)+5)*blck/10000, about ratio*2.667*blck.
        /// Example: blck 100 with ratio 8 gives 1600 by the first formula and 213333*100/10000 =
        /// 2133 by the second.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            var m_tCLK = 0;
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                uint[] rCPUID = new uint[4];
                // CPUID leaf 1; the first returned register, masked with 0xff0ff0, is compared
                // with fixed signatures to set s_Stepping from 1 to 4.
                Class_MSICPUService.CPUID(ref rCPUID, 1);

                int s_Stepping = 0;
                uint CPU_Syganure = 0;
                // A null array or an unmatched signature leaves s_Stepping at 0; only stepping 2
                // changes the path below.
                if (rCPUID != null) CPU_Syganure = rCPUID[0] & 0xff0ff0;
                if (CPU_Syganure == 0x610f00)
                    s_Stepping = 1;
                else if (CPU_Syganure == 0x610f30)
                    s_Stepping = 2;
                else if ((CPU_Syganure == 0x630f80) || (CPU_Syganure == 0x630f00))
                    s_Stepping = 3;
                else if (CPU_Syganure == 0x700f00)
                    s_Stepping = 4;

                uint pci_memPstate, d18f5x170;
                // Clears the low three bits of offset 268 (mask 0xf8) and writes the register back
                // before the clock code is read at offset 148.
                pci_memPstate = Class_PELRAVELCommService.readPCICFG(0, 1, 24, 268, false);
                pci_memPstate &= 0xf8;
                Class_PELRAVELCommService.writePCICFG(0, 1, 24, 268, pci_memPstate, false);

                d18f5x170 = 0;
                d18f5x170 = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 148, false);
                // Only the low five bits form the clock code.
                d18f5x170 &= 0x1F;
                // A zero code triggers one retry. The low bits of offset 268 are set to 1 for
                // stepping 2, which then reads the code from offset 404, or to 3 otherwise, which
                // rereads offset 148. The result is masked to five bits again.
                if (d18f5x170 == 0)
                {
                    if (s_Stepping == 2)
                    {
                        pci_memPstate |= 0x1;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 268, pci_memPstate, false);
                        d18f5x170 = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 404, false);
                    }
                    else
                    {
                        pci_memPstate |= 0x3;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 268, pci_memPstate, false);
                        d18f5x170 = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 148, false);
                    }

                    d18f5x170 &= 0x1F;
                }

                try
                {
                    // Codes not listed here, including a second zero, leave m_tCLK at 0 and ratio
                    // as the caller passed it; any exception in the arithmetic also reports 0.
                    switch (d18f5x170)
                    {
                        case 0x2:
                            ratio = 1;

                            // Code 0x2: ratio 1 gives 1*2*10000*blck/10000 = 2*blck, so 200 at
                            // blck 100.
                            m_tCLK = (int) Convert.ToDouble(ratio*2*10000*blck/10000);

                            break;
                        case 0x4:
                            ratio = 2.5;

                            // Code 0x4: ratio 2.5 gives ((2.5*2*13333)+5) = 66670, times
                            // blck/10000, so 666 at blck 100.
                            m_tCLK = (int) Convert.ToDouble(((ratio*2*13333) + 5)*blck/10000);

                            break;
                        case 0x6:
                            ratio = 4;

                            m_tCLK = (int) Convert.ToDouble(ratio*2*10000*blck/10000);

                            break;
                        case 0xA:
                            ratio = 4;

                            m_tCLK = (int) Convert.ToDouble(((ratio*2*13333) + 5)*blck/10000);

                            break;
                        case 0xE:
                            ratio = 5;

                            m_tCLK = (int) Convert.ToDouble(((ratio*2*13333) + 5)*blck/10000);

                            break;
                        case 0x12:
                            ratio = 8;

                            m_tCLK = (int) Convert.ToDouble(ratio*2*10000*blck/10000);

                            break;
                        case 0x16:
                            ratio = 7;

                            m_tCLK = (int) Convert.ToDouble(((ratio*2*13333) + 5)*blck/10000);

                            break;
                        case 0x19:
                            ratio = 10.5;

                            m_tCLK = (int) Convert.ToDouble(ratio*2*10000*blck/10000);

                            break;
                        case 0x1a:
                            ratio = 8;

                            m_tCLK = (int) Convert.ToDouble(((ratio*2*13333) + 5)*blck/10000);

                            break;
                        case 0x1f:
                            ratio = 12;

                            m_tCLK = (int) Convert.ToDouble(ratio*2*10000*blck/10000);

                            break;
                    }
                }
                catch
                {
                    m_tCLK = 0;
                }
            }
            else
            {
                uint d18f5x160 = 0;
                // Other CPUs take a seven-bit code from READ_SMU address 0x50200; a zero result is
                // retried at 0x150200.
                d18f5x160 = Class_MSICPUService.READ_SMU(0x50200, 0) & 0x7F;

                if (d18f5x160 == 0)
                    d18f5x160 = Class_MSICPUService.READ_SMU(0x150200, 0) & 0x7F;

                try
                {
                    // Unlike the PCI path, any code missing here falls to the default case, so
                    // with a positive blck this branch returns a nonzero clock whatever code was
                    // read.
                    switch (d18f5x160)
                    {
                        case 0x14:
                            ratio = 5;

                            // Code 0x14: ratio 5 gives (133330+5)*100/10000 = 1333.35, truncated
                            // to 1333 at blck 100.
                            m_tCLK = (int) Convert.ToDouble(((ratio*2*13333) + 5)*blck/10000);

                            break;
                        case 0x18:
                            ratio = 8;

                            m_tCLK = (int) Convert.ToDouble(ratio*2*10000*blck/10000);

                            break;
                        case 0x1C:
                            ratio = 7;

                            m_tCLK = (int) Convert.ToDouble(((ratio*2*13333) + 5)*blck/10000);

                            break;
                        case 0x20:
                            ratio = 8;

                            m_tCLK = (int) Convert.ToDouble(((ratio*2*13333) + 5)*blck/10000);

                            break;
                        case 0x24:
                            ratio = 12;

                            m_tCLK = (int) Convert.ToDouble(ratio*2*10000*blck/10000);

                            break;
                        case 0x28:
                            ratio = 10;

                            m_tCLK = (int) Convert.ToDouble(((ratio*2*13333) + 5)*blck/10000);

                            break;
                        case 0x29:
                            ratio = 10.25;

                            m_tCLK = (int) Convert.ToDouble(((ratio*2*13333) + 5)*blck/10000);

                            break;
                        case 0x2A:
                            ratio = 14;

                            m_tCLK = (int) Convert.ToDouble(ratio*2*10000*blck/10000);

                            break;
                        case 0x2b:
                            ratio = 10.75;

                            m_tCLK = (int) Convert.ToDouble(((ratio*2*13333) + 5)*blck/10000);

                            break;
                        case 0x2c:
                            ratio = 11;

                            m_tCLK = (int) Convert.ToDouble(((ratio*2*13333) + 5)*blck/10000);

                            break;
                        case 0x2d:
                            ratio = 15;

                            m_tCLK = (int) Convert.ToDouble(ratio*2*10000*blck/10000);

                            break;
                        case 0x2e:
                            ratio = 11.5;

                            m_tCLK = (int) Convert.ToDouble(((ratio*2*13333) + 5)*blck/10000);

                            break;
                        case 0x2f:
                            ratio = 11.75;

                            m_tCLK = (int) Convert.ToDouble(((ratio*2*13333) + 5)*blck/10000);

                            break;
                        case 0x30:
                            ratio = 16;

                            m_tCLK = (int) Convert.ToDouble(ratio*2*10000*blck/10000);

                            break;
                        case 0x31:
                            ratio = 12.25;

                            m_tCLK = (int) Convert.ToDouble(((ratio*2*13333) + 5)*blck/10000);

                            break;
                        case 0x32:
                            ratio = 12.5;

                            m_tCLK = (int) Convert.ToDouble(((ratio*2*13333) + 5)*blck/10000);
                            break;
                        case 0x33:
                            ratio = 17;

                            m_tCLK = (int) Convert.ToDouble(ratio*2*10000*blck/10000);
                            break;
                        case 0x34:
                            ratio = 13;

                            m_tCLK = (int) Convert.ToDouble(((ratio*2*13333) + 5)*blck/10000);
                            break;
                        case 0x35:
                            ratio = 13.25;

                            m_tCLK = (int) Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x36:
                            ratio = 18;

                            m_tCLK = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x37:
                            ratio = 13.75;

                            m_tCLK = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x38:
                            ratio = 14;

                            m_tCLK = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x39:
                            ratio = 19;

                            m_tCLK = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x3a:
                            ratio = 14.5;

                            m_tCLK = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x3b:
                            ratio = 14.75;

                            m_tCLK = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x3c:
                            ratio = 20;

                            m_tCLK = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x3d:
                            ratio = 15.25;

                            m_tCLK = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x3e:
                            ratio = 15;

                            m_tCLK = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x3f:
                            ratio = 21;

                            m_tCLK = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        // Unknown codes, including a zero after the retry, use ratio 8 with the
                        // 13333 formula, which gives 2133 at blck 100.
                        default:
                            ratio = 8;

                            m_tCLK = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                    }
                }
                catch
                {
                    m_tCLK = 0;
                }
            }

            return m_tCLK;
        }

        #endregion

        #region Voltage

        #region  ShowVoltageList Table

        /// <summary>
        /// Slave address and register pairs for the SMB voltage controls. The literal pairs passed
        /// to getSMBPos and ByteWrite below match these: 0x26/0x01 is VOL3 (SOC_V), 0x28/0x03 is
        /// REFVOL1 (VDRAMP) and 0x20/0x01 is REFVOL6 (PROM_V). Several members share a value, so
        /// casting a number back to this enum does not give a unique name.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2, //SLAVE_ADDRESS_OF_CLOCK_GEN
            VOL1_SLV = 0x10,
            VOL1_PORT = 0x00,
            VOL2_SLV = 0x10,
            VOL2_PORT = 0x01,
            VOL3_SLV = 0x26,
            VOL3_PORT = 0x01,
            VOL4_SLV = 0x26,
            VOL4_PORT = 0x03,
            VOL5_SLV = 0x26,
            VOL5_PORT = 0x02,
            /// <summary>
            /// VOL6 is 0xFF/0xFF, and the VDDP read in getVol takes its position from hw_getVRAM
            /// instead of an SMB register.
            /// </summary>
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
            REFVOL6_SLV = 0x20,  
            REFVOL6_PORT = 0x01, 
            REFVOL7_SLV = 0x20,  
            REFVOL7_PORT = 0x02, 
            REFVOL8_SLV = 0x20,  
            REFVOL8_PORT = 0x03,
            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 0x03,
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 0x01,

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        };

        /// <summary>
        /// Limits in the same integer units as the vt tables, so Vol1_Upper 145000 displays as
        /// 1.4500. IsWarningLevel reads the Upper members. getWarningLevel repeats the same numbers
        /// as literals, so a change here has to be copied there. The FSB pair matches the 100 and
        /// 110 that getWarningLevel looks up in the FSB table.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 110, //For Safety
            FSB_Lower = 100, //MIN

            Vol1_Upper = 145000,
            Vol1_Lower = 0,
            Vol2_Upper = 999999,
            Vol2_Lower = 0,
            Vol3_Upper = 120000,
            Vol3_Lower = 0,
            Vol4_Upper = 146000, //MAX
            Vol4_Lower = 0,
            Vol5_Upper = 198000,

            Vol5_Lower = 0,
            Vol6_Upper = 247100, //MAX
            Vol6_Lower = 110800, //For Safety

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
            RefVol6_Upper = 130000,
            RefVol6_Lower = 0,
            RefVol7_Upper = 280000,
            RefVol7_Lower = 0,
            RefVol8_Upper = 131000, //For Safety
            RefVol8_Lower = 0, //MIN
            RefVol9_Upper = 116000, //MAX //For Safety
            RefVol9_Lower = 0, //MIN
            RefVol10_Upper = 350000,
            RefVol10_Lower = 0
        };

        #endregion

        /// <summary>
        /// Clears csItem and refills it with the display strings for one setting, returning the
        /// number of table entries listed. Each csItem position lines up with the same position in
        /// the vt table it came from, which is the position setVol and IsWarningLevel index with.
        /// The switch mixes SYSTEMINFOR, VOL_ITEM and SYSTEM_ITEM codes, which compiles only while
        /// all of their values stay distinct.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            var count = 0;
            switch (Vol)
            {
                case (int) SYSTEMINFOR.GPUClock:
                    count = vt.GPURatio.Count;
                    for (var i = 0; i < count; i++)
                        csItem.Insert(i, string.Format("{0:0.0}", vt.GPURatio[i]));
                    break;
                case (int) SYSTEMINFOR.CPURatio:
                    count = vt.Multiplier.Count;
                    for (var i = 0; i < count; i++)
                        csItem.Insert(i, string.Format("{0:0.00}", vt.Multiplier[i]));
                    break;
                case (int) VOL_ITEM.FSB:
                    count = vt.FSB.Count;
                    for (var i = 0; i < count; i++)
                        csItem.Insert(i, string.Format("{0:0.0}", vt.FSB[i]));
                    break;
                case (int) VOL_ITEM.CPU_V:
                    // The CPU and NB tables begin with the -1 Auto entry, so they ask for the
                    // localized Auto label; the other tables have no sentinel.
                    count = fillVolItems(vt.Vol1, csItem, true);
                    break;
                case (int) VOL_ITEM.NB_V:
                    count = fillVolItems(vt.Vol2, csItem, true);
                    break;
                case (int) VOL_ITEM.SOC_V:
                    count = fillVolItems(vt.Vol3, csItem, false);
                    break;
                case (int) VOL_ITEM.DRAM_V:
                    count = fillVolItems(vt.Vol4, csItem, false);
                    break;
                case (int) VOL_ITEM.V1P8:
                    count = fillVolItems(vt.Vol5, csItem, false);
                    break;
                case (int) VOL_ITEM.VDDP_V:
                    count = fillVolItems(vt.Vol6, csItem, false);
                    break;
                case (int) VOL_ITEM.VDRAMP:
                    count = fillVolItems(vt.DDRRef, csItem, false);
                    break;
                // Both DRAM channels share DDRRef2, and the four items below share DDRRef with
                // VDRAMP, so positions from one are valid for the others.
                case (int) VOL_ITEM.VDRAMDG_CH__A:
                case (int) VOL_ITEM.VDRAMDG_CH__B:
                    count = fillVolItems(vt.DDRRef2, csItem, false);
                    break;
                case (int) VOL_ITEM.VDRAM:
                case (int) VOL_ITEM.CHIP_V1_SOC:
                case (int) VOL_ITEM.CHIP_V2:
                case (int) VOL_ITEM.IO_Voltage:
                    count = fillVolItems(vt.DDRRef, csItem, false);
                    break;
                case (int) VOL_ITEM.DRAM_VDDP:
                    count = fillVolItems(vt.DDRRef5, csItem, true);
                    break;
                case (int) VOL_ITEM.PROM_V:
                    count = fillVolItems(vt.DDRRef6, csItem, false);
                    break;
                case (int) VOL_ITEM.PROMPHY_V:
                    count = fillVolItems(vt.DDRRef7, csItem, false);
                    break;
                // Fan items list the duty strings that buildTable put in csFanCtl.
                case (int) SYSTEM_ITEM.CPU_Fan1:
                case (int) SYSTEM_ITEM.PUMP_Fan1:
                case (int) SYSTEM_ITEM.SYS_Fan1:
                case (int) SYSTEM_ITEM.SYS_Fan2:
                case (int) SYSTEM_ITEM.SYS_Fan3:
                case (int) SYSTEM_ITEM.SYS_Fan4:
                    for (var i = 0; i < csFanCtl.Count; i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }

            return count;
        }

        /// <summary>
        /// Appends one label per table entry, in table order. When hasAuto is set, -1 becomes the
        /// localized m_Auto text. Every other value is divided by 100000 and shown with four
        /// decimals, so 121000 becomes 1.2100. Returns the entry count.
        /// </summary>
        private int fillVolItems(List<long> table, List<string> csItem, bool hasAuto)
        {
            var count = table.Count;
            for (var i = 0; i < count; i++)
            {
                string item;
                if (hasAuto && (table[i] == -1))
                    item = string.Format((string) Application.Current.FindResource("m_Auto"));
                else
                    item = string.Format("{0:0.0000}", table[i]/100000d);
                csItem.Insert(i, item);
            }

            return count;
        }

        /// <summary>
        /// Returns the current value of one item divided by 100000 and sets pos1 to its position in
        /// the matching vt table, or -1 when a raw reading is not in the table. pos1 is reset to 0
        /// first, so when the hardware path is skipped the caller gets position 0 alongside the
        /// cached m_ value. Table items return a table entry, so 121000 returns 1.21; the HW_Vol
        /// items multiply their cached reading by 100 before the division, so a reading of 1200
        /// returns 1.2.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float ret = 0;
            switch (Vol)
            {
                case (int) SYSTEM_ITEM.GPU_Clock:
                    if (bHWAction && (SystemInfor((int) SYSTEM_ITEM.GPU_Clock) != ""))
                    {
                        try
                        {
                            var sGPU = "";
                            // A ratio of 127, or any value at or below 0, is treated as unset. The
                            // clock then comes from GPUEngine if that is neither empty nor the
                            // Auto label, and from getIGDFrequency otherwise.
                            var gpuRatio = getCMOSFunc(2, ref sGPU, false);
                            sGPU = GPUEngine;
                            if ((gpuRatio != 127) && (gpuRatio > 0))
                            {
                                // The divider is the six bits starting at bit 13 of an SMU
                                // register. The clock is (divider+16) times the CPU clock, times
                                // 10000, divided by ratio*25. Example: divider 4, CPU clock 100
                                // and ratio 16 give 2000*10000/400 = 50000, which becomes 500
                                // before scaling by VOLT_UNIT.
                                var gfxDid = (Class_MSICPUService.READ_SMU(0xC001400C, 0) >> 13) & 0x3F;
                                var gfxClock = (float) (gfxDid + 16u)*(float) getCPUClock(true);
                                var freq = (int) gfxClock*10000/(gpuRatio*25);
                                // Rounds half up to the nearest hundred before dropping two
                                // digits: 50070 becomes 50170 and then 501, while 50049 becomes
                                // 500.
                                if (freq%100 >= 50)
                                    freq += 100;
                                freq /= 100;
                                // The other two branches scale by 100000f instead, and all three
                                // pass through the division by 100000 at the end of this method.
                                m_GPUFrequency = freq*VOLT_UNIT;
                            }
                            else if (!sGPU.Equals((string) Application.Current.FindResource("m_Auto")) &&
                                     !string.IsNullOrEmpty(sGPU))
                            {
                                sGPU = sGPU.Replace("MHz", "");
                                // Strips the unit text and scales the number by 100000; a string
                                // that does not parse lands in the catch and reports 0.
                                m_GPUFrequency = float.Parse(sGPU)*100000f;
                            }
                            else
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency()*100000f;
                        }
                        catch
                        {
                            m_GPUFrequency = 0;
                        }
                    }

                    ret = m_GPUFrequency;
                    break;
                case (int) VOL_ITEM.CPU_V:
                    if (bHWAction && (SystemInfor((int) VOL_ITEM.CPU_V) != ""))
                    {
                        bool bNewRead = true;
                        // After setVol has written a CPU voltage, the INI value is on and the
                        // ir35201 register is read back. Before that, only the first call on a
                        // board with bSupportRaven asks the BIOS, and later calls keep the cached
                        // m_Vol1.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            // bNewRead keeps bFirstGetVol's value from before it is cleared, so
                            // the times-ten retry below applies only to that first BIOS read or to
                            // an ir35201 read.
                            bNewRead = bFirstGetVol;
                            if (MOTHERBOARD_VARIABLE.bSupportRaven && bFirstGetVol)
                            {
                                m_Vol1 = getBIOSCoreVoltage();
                                bFirstGetVol = false;
                            }
                        }
                        else
                            m_Vol1 = ir35201.getVolReg(0x10, 0);

                        pos1 = vt.Vol1.IndexOf(m_Vol1);
                        // A fresh positive value missing from Vol1 is retried at ten times its
                        // size. For example, 12500 is not in Vol1 but 125000 is, at position 29:
                        // position 0 is Auto, followed by 90000 plus 1250 per step. If the retry
                        // also misses, pos1 stays -1 and the scaled value is still cached.
                        if (bNewRead && (m_Vol1 > 0) && (pos1 < 0))
                        {
                            m_Vol1 *= 10;
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                        }
                    }

                    ret = m_Vol1;
                    break;
                case (int) VOL_ITEM.NB_V:
                    if (bHWAction && (SystemInfor((int) VOL_ITEM.NB_V) != ""))
                    {
                        // The NB value comes from channel 1 and is not rescaled, so a value
                        // missing from Vol2 leaves pos1 at -1.
                        m_Vol2 = ir35201.getVolReg(0x10, 1);
                        pos1 = vt.Vol2.IndexOf(m_Vol2);
                    }

                    ret = m_Vol2;
                    break;
                case (int) VOL_ITEM.SOC_V:
                    if (bHWAction && (SystemInfor((int) VOL_ITEM.SOC_V) != ""))
                    {
                        // SOC_V looks up a raw 128 as 0. Vol3ToSMBVal has no 128, so that read
                        // lands on code 0, the default entry. A code outside the table leaves
                        // m_Vol3 unchanged and pos1 at -1.
                        pos1 = getSMBPos(0x26, 0x01, 128, 0, vt.Vol3ToSMBVal);
                        if ((pos1 >= 0) && (pos1 < vt.Vol3.Count))
                            m_Vol3 = vt.Vol3[pos1];
                    }

                    ret = m_Vol3;
                    break;
                case (int) VOL_ITEM.DRAM_V:
                    if (bHWAction && (SystemInfor((int) VOL_ITEM.DRAM_V) != ""))
                    {
                        // DRAM_V maps the other way: a raw 0 is looked up as 128, which is the
                        // 121000 entry that getVolDefault names as the default.
                        pos1 = getSMBPos(0x26, 0x03, 0, 128, vt.Vol4ToSMBVal);
                        if ((pos1 >= 0) && (pos1 < vt.Vol4.Count))
                            m_Vol4 = vt.Vol4[pos1];
                    }

                    ret = m_Vol4;
                    break;
                case (int) VOL_ITEM.V1P8:
                    if (bHWAction && (SystemInfor((int) VOL_ITEM.V1P8) != ""))
                    {
                        pos1 = getSMBPos(0x26, 0x02, 128, 0, vt.Vol5ToSMBVal);
                        if ((pos1 >= 0) && (pos1 < vt.Vol5.Count))
                            m_Vol5 = vt.Vol5[pos1];
                    }

                    ret = m_Vol5;
                    break;
                case (int) VOL_ITEM.VDDP_V:
                    if (bHWAction && (SystemInfor((int) VOL_ITEM.VDDP_V) != ""))
                    {
                        // VDDP takes its position directly from hw_getVRAM; a position outside the
                        // 508-entry Vol6 table keeps the old m_Vol6.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if ((pos1 >= 0) && (pos1 < vt.Vol6.Count))
                            m_Vol6 = vt.Vol6[pos1];
                    }

                    ret = m_Vol6;
                    break;
                case (int) VOL_ITEM.VDRAMP:
                    if (bHWAction && (SystemInfor((int) VOL_ITEM.VDRAMP) != ""))
                    {
                        pos1 = getSMBPos(0x28, 0x03, 128, 0, vt.DDRRefToSMBVal);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count))
                            m_RefVol1 = vt.DDRRef[pos1];
                    }

                    ret = m_RefVol1;
                    break;
                case (int) VOL_ITEM.VDRAMDG_CH__A:
                    if (bHWAction && (SystemInfor((int) VOL_ITEM.VDRAMDG_CH__A) != ""))
                    {
                        // Both channel references read through DDRRef2 with a raw 0 mapped to 128,
                        // the inverse of setVol, which writes code 128 as 0.
                        pos1 = getSMBPos(0x28, 0x01, 0, 128, vt.DDRRef2ToSMBVal);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count))
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }

                    ret = m_RefVol2;
                    break;
                case (int) VOL_ITEM.VDRAMDG_CH__B:
                    if (bHWAction && (SystemInfor((int) VOL_ITEM.VDRAMDG_CH__B) != ""))
                    {
                        pos1 = getSMBPos(0x28, 0x02, 0, 128, vt.DDRRef2ToSMBVal);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef2.Count))
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }

                    ret = m_RefVol3;
                    break;
                case (int) VOL_ITEM.VDRAM:
                    if (bHWAction && (SystemInfor((int) VOL_ITEM.VDRAM) != ""))
                    {
                        pos1 = getSMBPos(0x24, 0x02, 64, 0, vt.DDRRefToSMBVal);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count))
                            m_RefVol4 = vt.DDRRef[pos1];
                    }

                    ret = m_RefVol4;
                    break;
                case (int) VOL_ITEM.DRAM_VDDP:
                    // DRAM_VDDP has no hardware read in this method and always returns the cached
                    // m_RefVol5.
                    ret = m_RefVol5;
                    break;
                case (int) VOL_ITEM.PROM_V:
                    if (bHWAction && (SystemInfor((int) VOL_ITEM.PROM_V) != ""))
                    {
                        pos1 = getSMBPos(0x20, 0x01, 128, 0, vt.DDRRef6ToSMBVal);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef6.Count))
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }

                    ret = m_RefVol6;
                    break;
                case (int) VOL_ITEM.PROMPHY_V:
                    if (bHWAction && (SystemInfor((int) VOL_ITEM.PROMPHY_V) != ""))
                    {
                        pos1 = getSMBPos(0x20, 0x02, 128, 0, vt.DDRRef7ToSMBVal);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef7.Count))
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }

                    ret = m_RefVol7;
                    break;
                case (int) SYSTEM_ITEM.HW_Vol1:
                    if (bHWAction && (SystemInfor((int) SYSTEM_ITEM.HW_Vol1) != ""))
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    ret = m_HWVol1*100f;
                    break;
                case (int) SYSTEM_ITEM.HW_Vol2:
                    if (bHWAction && (SystemInfor((int) SYSTEM_ITEM.HW_Vol2) != ""))
                        m_HWVol2 = readHWVolt(141, 2f);
                    ret = m_HWVol2*100f;
                    break;
                case (int) SYSTEM_ITEM.HW_Vol3:
                    if (bHWAction && (SystemInfor((int) SYSTEM_ITEM.HW_Vol3) != ""))
                        m_HWVol3 = readHWVolt(140, 1f);
                    ret = m_HWVol3*100f;
                    break;
                case (int) SYSTEM_ITEM.HW_Vol4:
                    if (bHWAction && (SystemInfor((int) SYSTEM_ITEM.HW_Vol4) != ""))
                        m_HWVol4 = readHWVolt(138, 1f);
                    ret = m_HWVol4*100f;
                    break;
                case (int) SYSTEM_ITEM.HW_Vol5:
                    if (bHWAction && (SystemInfor((int) SYSTEM_ITEM.HW_Vol5) != ""))
                        m_HWVol5 = readHWVolt(137, 1f);
                    ret = m_HWVol5*100f;
                    break;
                case (int) SYSTEM_ITEM.HW_Vol6:
                    if (bHWAction && (SystemInfor((int) SYSTEM_ITEM.HW_Vol6) != ""))
                        m_HWVol6 = readHWVolt(134, 1f);
                    ret = m_HWVol6*100f;
                    break;
                case (int) SYSTEM_ITEM.HW_Vol7:
                    if (bHWAction && (SystemInfor((int) SYSTEM_ITEM.HW_Vol7) != ""))
                        m_HWVol7 = readHWVolt(134, 1f);
                    ret = m_HWVol7*100f;
                    break;
            }

            return ret/100000f;
        }

        /// <summary>
        /// Reads the CPU core voltage option through the BIOS data service. It returns the first
        /// value that is neither 0 nor Auto, parsed by StringToInt and multiplied by 10, or 0 when
        /// none is found. If the first override query reports the option present, override slots 2
        /// to 4 are queried; otherwise core slots 1 to 3 are. The queries are separated by blocking
        /// pauses of 50 ms on the override path and 100 ms on the core path.
        /// </summary>
        private long getBIOSCoreVoltage()
        {
            var cs = new List<string>();
            bool bOverride1 = false, bOverride2 = false, bOverride3 = false, bOverride4 = false;
            bool bCore1 = false, bCore2 = false, bCore3 = false;
            string sOverride2 = "0", sOverride3 = "0", sOverride4 = "0";
            string sCore1 = "0", sCore2 = "0", sCore3 = "0";

            var sOverride1 = Class_MSIBIOSDataService.GetBIOSC(ref cs, "Override CPU Core Voltage", "Overclocking",
                ref bOverride1, "", "", 1);
            Thread.CurrentThread.Join(50);
            if (bOverride1)
            {
                sOverride2 = Class_MSIBIOSDataService.GetBIOSC(ref cs, "Override CPU Core Voltage", "Overclocking",
                    ref bOverride2, "false", "false", 2);
                Thread.CurrentThread.Join(50);
                sOverride3 = Class_MSIBIOSDataService.GetBIOSC(ref cs, "Override CPU Core Voltage", "Overclocking",
                    ref bOverride3, "false", "false", 3);
                Thread.CurrentThread.Join(50);
                sOverride4 = Class_MSIBIOSDataService.GetBIOSC(ref cs, "Override CPU Core Voltage", "Overclocking",
                    ref bOverride4, "false", "false", 4);
            }
            else
            {
                sCore1 = Class_MSIBIOSDataService.GetBIOSC(ref cs, "CPU Core Voltage", "Overclocking", ref bCore1,
                    "", "", 1);
                Thread.CurrentThread.Join(100);
                sCore2 = Class_MSIBIOSDataService.GetBIOSC(ref cs, "CPU Core Voltage", "Overclocking", ref bCore2,
                    "false", "false", 2);
                Thread.CurrentThread.Join(100);
                sCore3 = Class_MSIBIOSDataService.GetBIOSC(ref cs, "CPU Core Voltage", "Overclocking", ref bCore3,
                    "false", "false", 3);
                Thread.CurrentThread.Join(100);
            }

            // Returns 0 when no query reported its option present.
            if (!(bCore1 || bCore2 || bCore3 || bOverride1 || bOverride2 || bOverride3 || bOverride4))
                return 0;

            // Strings are scanned as core 1 to 3, then override 1 to 4. sOverride1 always holds
            // the first query's result, so on the core path it can still be returned when every
            // core string is 0 or Auto.
            foreach (var value in new[] {sCore1, sCore2, sCore3, sOverride1, sOverride2, sOverride3, sOverride4})
            {
                if (!value.Equals("0") && !value.Equals("Auto"))
                    return (long) Class_LogMessage.StringToInt(value)*10;
            }

            return 0;
        }

        /// <summary>
        /// Reads one byte from an SMB slave register, replaces it with mappedValue when it equals
        /// rawValue, and returns its index in smbTable, or -1 when it is absent. The replacement
        /// lets one register value land on the table entry chosen for it; DRAM_V passes 0 and 128,
        /// so a read of 0 finds the 121000 entry.
        /// </summary>
        private int getSMBPos(int slave, int port, byte rawValue, byte mappedValue, List<int> smbTable)
        {
            var read = Convert.ToByte(Class_MSISMBService.ByteRead(slave, port));
            if (read == rawValue)
                read = mappedValue;
            return smbTable.IndexOf(read);
        }

        /// <summary>
        /// Reads a Super I/O voltage, scaled by scale, and repeats the read while the result is 0
        /// or negative, up to seven reads in all. The last reading is returned even if it is still
        /// not positive.
        /// </summary>
        private float readHWVolt(int index, float scale)
        {
            float value;
            var retry = 0;
            do
            {
                // retry is checked after the read, so reads happen at retry 0 through 6 before the
                // break.
                value = Class_PELRAVELSuperIOService.hw_GetnVolt(index)*scale;
                if (retry > 5)
                    break;
                retry++;
            } while (value <= 0);

            return value;
        }

        /// <summary>
        /// Returns the table position of each item's default as a double, or -1 when the item is
        /// not handled or its default is missing from its table. CPU_V and NB_V default to the -1
        /// Auto entry at position 0. Some items look up a voltage value and others look up raw code
        /// 0 in the code list; because code and value lists are built in step, both give a position
        /// into the value table.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double ret = -1;
            switch (Vol)
            {
                case (int) SYSTEMINFOR.CPURatio:
                    // The CPU's default ratio has to match a Multiplier entry exactly, or the
                    // result is -1.
                    ret = vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
                    break;
                case (int) VOL_ITEM.CPU_V:
                    ret = vt.Vol1.IndexOf(-1);
                    break;
                case (int) VOL_ITEM.NB_V:
                    ret = vt.Vol2.IndexOf(-1);
                    break;
                case (int) VOL_ITEM.SOC_V:
                    ret = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case (int) VOL_ITEM.DRAM_V:
                    ret = vt.Vol4.IndexOf(121000);
                    break;
                case (int) VOL_ITEM.V1P8:
                    ret = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int) VOL_ITEM.VDDP_V:
                    // 150000 is the Vol6 entry for i = 200 in buildVolTable6, so this is position
                    // 200.
                    ret = vt.Vol6.IndexOf(150000);
                    break;
                case (int) VOL_ITEM.VDRAMP:
                    ret = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int) VOL_ITEM.VDRAMDG_CH__A:
                case (int) VOL_ITEM.VDRAMDG_CH__B:
                    // 60500 is in DDRRef2 only when the current midpoint puts an entry there;
                    // otherwise this returns -1.
                    ret = vt.DDRRef2.IndexOf(60500);
                    break;
                case (int) VOL_ITEM.VDRAM:
                    ret = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int) VOL_ITEM.DRAM_VDDP:
                    ret = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
                case (int) VOL_ITEM.PROM_V:
                    ret = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case (int) VOL_ITEM.PROMPHY_V:
                    ret = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Tells whether the entry at pos in an item's table exceeds the VOLTAGE_THRESHOLD upper
        /// limit. CPU_V, NB_V, SOC_V, DRAM_V, VDRAMP and the two channel references also warn at
        /// the limit itself, so CPU_V 145000 warns. V1P8, VDRAM, PROM_V, PROMPHY_V, VDDP_V and
        /// DRAM_VDDP warn only above it, so V1P8 198000 passes and 199000 warns. The -1 Auto entry
        /// is below every limit. FSB and unlisted items return false, and pos must be a valid index
        /// or the list indexer throws.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bret = false;

            switch (Vtype)
            {
                case (int) VOL_ITEM.FSB:
                    break;
                case (int) VOL_ITEM.CPU_V:
                    if (vt.Vol1[pos] < (int) VOLTAGE_THRESHOLD.Vol1_Upper)
                    {
                    }
                    else
                        bret = true;
                    break;
                case (int) VOL_ITEM.NB_V:
                    if (vt.Vol2[pos] < (int) VOLTAGE_THRESHOLD.Vol2_Upper)
                    {
                    }
                    else
                        bret = true;
                    break;
                case (int) VOL_ITEM.SOC_V:
                    if (vt.Vol3[pos] < (int) VOLTAGE_THRESHOLD.Vol3_Upper)
                    {
                    }
                    else
                        bret = true;
                    break;
                case (int) VOL_ITEM.DRAM_V:
                    if (vt.Vol4[pos] < (int) VOLTAGE_THRESHOLD.Vol4_Upper)
                    {
                    }
                    else
                        bret = true;
                    break;
                case (int) VOL_ITEM.V1P8:
                    if (vt.Vol5[pos] <= (int) VOLTAGE_THRESHOLD.Vol5_Upper)
                    {
                    }
                    else
                        bret = true;
                    break;
                case (int) VOL_ITEM.VDDP_V:
                    if (vt.Vol6[pos] > (int) VOLTAGE_THRESHOLD.Vol6_Upper)
                        bret = true;
                    break;
                case (int) VOL_ITEM.VDRAMP:
                    if (vt.DDRRef[pos] < (int) VOLTAGE_THRESHOLD.RefVol_Upper)
                    {
                    }
                    else
                        bret = true;
                    break;
                case (int) VOL_ITEM.VDRAMDG_CH__A:
                case (int) VOL_ITEM.VDRAMDG_CH__B:
                    if (vt.DDRRef2[pos] < (int) VOLTAGE_THRESHOLD.RefVol2_Upper)
                    {
                    }
                    else
                        bret = true;
                    break;
                case (int) VOL_ITEM.VDRAM:
                    if (vt.DDRRef[pos] <= (int) VOLTAGE_THRESHOLD.RefVol_Upper)
                    {
                    }
                    else
                        bret = true;
                    break;
                case (int) VOL_ITEM.DRAM_VDDP:
                    if (vt.DDRRef5[pos] > (int) VOLTAGE_THRESHOLD.RefVol_Upper)
                        bret = true;
                    break;
                case (int) VOL_ITEM.PROM_V:
                    if (vt.DDRRef6[pos] <= (int) VOLTAGE_THRESHOLD.RefVol6_Upper)
                    {
                    }
                    else
                        bret = true;
                    break;
                case (int) VOL_ITEM.PROMPHY_V:
                    if (vt.DDRRef7[pos] <= (int) VOLTAGE_THRESHOLD.RefVol7_Upper)
                    {
                    }
                    else
                        bret = true;
                    break;
            }

            return bret;
        }

        /// <summary>
        /// Sets minIndex and maxIndex to table positions bounding the range of one setting. For
        /// most voltages the maximum is the entry with the lowest GetVoltageDiscount score against
        /// a literal equal to the VOLTAGE_THRESHOLD upper value, and the minimum is 0. OrderBy is
        /// stable, so equal scores keep table order, and First throws on an empty table. Vtypes not
        /// listed leave both values as the caller passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            bool bFlag;
            switch (Vtype)
            {
                case (int) VOL_ITEM.FSB:
                    // FSB uses the positions of 100 and 110 when present, and otherwise the first
                    // and last entries.
                    minIndex = (vt.FSB.IndexOf(100) > -1) ? vt.FSB.IndexOf(100) : 0;
                    maxIndex = (vt.FSB.IndexOf(110) > -1) ? vt.FSB.IndexOf(110) : vt.FSB.Count - 1;
                    break;
                case (int) VOL_ITEM.CPU_V:
                    bFlag = true;
                    var vCoreMax
                        = (from p in vt.Vol1 orderby GetVoltageDiscount(145000, p) select p).First();
                    if (vt.Vol1.IndexOf(vCoreMax) > -1)
                        maxIndex = vt.Vol1.IndexOf(vCoreMax);
                    else
                        maxIndex = 0;

                    bFlag = false;
                    minIndex = 0;
                    break;
                case (int) VOL_ITEM.NB_V:
                    // NB_V gets no bound here; both positions become 0.
                    bFlag = false;

                    maxIndex = 0;
                    bFlag = false;
                    minIndex = 0;
                    break;
                case (int) VOL_ITEM.SOC_V:
                    bFlag = true;

                    var socMax
                        = (from p in vt.Vol3 orderby GetVoltageDiscount(120000, p) select p).First();
                    if (vt.Vol3.IndexOf(socMax) > -1)
                        maxIndex = vt.Vol3.IndexOf(socMax);
                    else
                        maxIndex = 0;

                    bFlag = false;
                    minIndex = 0;
                    break;
                case (int) VOL_ITEM.DRAM_V:
                    bFlag = true;

                    var dramMax
                        = (from p in vt.Vol4 orderby GetVoltageDiscount(146000, p) select p).First();
                    if (vt.Vol4.IndexOf(dramMax) > -1)
                        maxIndex = vt.Vol4.IndexOf(dramMax);
                    else
                        maxIndex = 0;

                    bFlag = false;
                    minIndex = 0;
                    break;
                case (int) VOL_ITEM.V1P8:
                    bFlag = true;

                    var v1p8Max
                        = (from p in vt.Vol5 orderby GetVoltageDiscount(198000, p) select p).First();
                    if (vt.Vol5.IndexOf(v1p8Max) > -1)
                        maxIndex = vt.Vol5.IndexOf(v1p8Max);
                    else
                        maxIndex = 0;

                    bFlag = false;
                    minIndex = 0;
                    break;
                case (int) VOL_ITEM.VDDP_V:
                    bFlag = true;

                    var vddpMax
                        = (from p in vt.Vol6 orderby GetVoltageDiscount(247100, p) select p).First();
                    if (vt.Vol6.IndexOf(vddpMax) > -1)
                        maxIndex = vt.Vol6.IndexOf(vddpMax);
                    else
                        maxIndex = 0;

                    bFlag = true;
                    // VDDP is the only voltage with a lower bound, picked the same way against
                    // 110800, the Vol6_Lower value.
                    var vddpMin
                        = (from p in vt.Vol6 orderby GetVoltageDiscount(110800, p) select p).First();
                    if (vt.Vol6.IndexOf(vddpMin) > -1)
                        minIndex = vt.Vol6.IndexOf(vddpMin);
                    else
                        minIndex = 0;

                    break;
                case (int) VOL_ITEM.VDRAMP:
                    bFlag = true;

                    var vppMax
                        = (from p in vt.DDRRef orderby GetVoltageDiscount(280000, p) select p).First();
                    if (vt.DDRRef.IndexOf(vppMax) > -1)
                        maxIndex = vt.DDRRef.IndexOf(vppMax);
                    else
                        maxIndex = 0;

                    bFlag = false;
                    minIndex = 0;
                    break;
                case (int) VOL_ITEM.VDRAMDG_CH__A:
                case (int) VOL_ITEM.VDRAMDG_CH__B:
                    bFlag = true;

                    var vrefMax
                        = (from p in vt.DDRRef2 orderby GetVoltageDiscount(60500, p) select p).First();
                    if (vt.DDRRef2.IndexOf(vrefMax) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(vrefMax);
                    else
                        maxIndex = 0;

                    bFlag = false;
                    minIndex = 0;
                    break;
                case (int) VOL_ITEM.VDRAM:
                    bFlag = true;

                    var vdramMax
                        = (from p in vt.DDRRef orderby GetVoltageDiscount(280000, p) select p).First();
                    if (vt.DDRRef.IndexOf(vdramMax) > -1)
                        maxIndex = vt.DDRRef.IndexOf(vdramMax);
                    else
                        maxIndex = 0;

                    bFlag = false;
                    minIndex = 0;
                    break;
                case (int) VOL_ITEM.DRAM_VDDP:
                    bFlag = true;

                    var dramVddpMax
                        = (from p in vt.DDRRef5 orderby GetVoltageDiscount(280000, p) select p).First();
                    if (vt.DDRRef5.IndexOf(dramVddpMax) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(dramVddpMax);
                    else
                        maxIndex = 0;

                    bFlag = false;
                    minIndex = 0;
                    break;
                case (int) VOL_ITEM.PROM_V:
                    bFlag = true;

                    var promMax
                        = (from p in vt.DDRRef6 orderby GetVoltageDiscount(130000, p) select p).First();
                    if (vt.DDRRef6.IndexOf(promMax) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(promMax);
                    else
                        maxIndex = 0;

                    bFlag = false;
                    minIndex = 0;
                    break;
                case (int) VOL_ITEM.PROMPHY_V:
                    bFlag = true;

                    var promPhyMax
                        = (from p in vt.DDRRef7 orderby GetVoltageDiscount(280000, p) select p).First();
                    if (vt.DDRRef7.IndexOf(promPhyMax) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(promPhyMax);
                    else
                        maxIndex = 0;

                    bFlag = false;
                    minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Fills Vol1 with the -1 Auto entry, then 90000 to 200000 in steps of 1250 (625 times an n
        /// that rises by 2), 90 entries in all. The loop ends only when a value equals uMax
        /// exactly, which holds because 110000 is a multiple of 1250; a start, end or step that
        /// skips uMax would not end the loop.
        /// </summary>
        private void buildVolTable1()
        {
            long uMax = 200000;
            long uMin = 90000;
            long iVid = 0xFF;

            // Position 0 holds the -1 Auto sentinel that fillVolItems and getVolDefault look for.
            vt.Vol1.Add(-1);

            int n = 0;
            do
            {
                iVid = uMin + 625*n;

                vt.Vol1.Add(iVid);

                n += 2;
            } while (iVid != uMax);
        }

        /// <summary>
        /// Builds Vol2 and its code list side by side: -1 Auto with code 255, then codes 0x68 down
        /// to 0x28 in steps of 2, mapped linearly from 90000 to 130000, for 34 entries. Each step
        /// of 2 codes adds 80000/64 = 1250, so code 0x66 gives 91250.
        /// </summary>
        private void buildVolTable2()
        {
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(255);
            for (int i = 0x68; i >= 0x28; i -= 0x02)
            {
                vt.Vol2ToSMBVal.Add((byte) i);
                vt.Vol2.Add(90000 + Math.Abs((long) ((i - 0x68)*40000/-64)));
            }
        }

        /// <summary>
        /// Builds Vol3 from two code ranges. Codes 0x94 down to 0x81 give 85000 to 104000, then
        /// codes 0 to 0x2D give 105000 to 150000, 1000 per code. For two CPU name matches the
        /// ranges become 0x85 to 0x81 (85000 to 89000) and 0 to 0x3C (90000 to 150000), still 1000
        /// per code. Code 0 opens the second range and is the default that getVolDefault finds.
        /// </summary>
        private void buildVolTable3()
        {
            long uMax = 0x94;
            long uMin = 0x81;

            long m_iMax = 85000;
            long m_iMin = 104000;

            long m_uMaxtest = 0x00;
            long m_uMintest = 0x2D;
            long m_iMaxtest = 105000;
            long m_iMintest = 150000;
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                uMax = 0x85;
                uMin = 0x81;

                m_iMax = 85000;
                m_iMin = 89000;


                m_uMaxtest = 0x00;
                m_uMintest = 0x3C;
                m_iMaxtest = 90000;
                m_iMintest = 150000;
            }


            for (int i = (int) uMax; i >= uMin; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                // Both factors are negative, so the quotient is the offset from the first value:
                // code 0x93 gives 85000 + (-1 * 19000 / -19) = 86000.
                vt.Vol3.Add((m_iMax) + Math.Abs((long) ((i - uMax)*(m_iMin - m_iMax)/(uMin - uMax))));
            }

            for (int i = (int) m_uMaxtest; i <= m_uMintest; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(m_iMaxtest + Math.Abs((long) ((i - m_uMaxtest)*(m_iMintest - m_iMaxtest)/
                                                          (m_uMintest - m_uMaxtest))));
            }
        }


        /// <summary>
        /// Builds the DRAM table once. Codes 0x29 down to 0x01 give 80000 to 120000, then codes
        /// 0x80 to 0xCF give 121000 to 200000, 1000 per code, for 121 entries. Code 0x80 (121000)
        /// is the default, and a raw 0 read maps to it in getVol.
        /// </summary>
        private void buildVolTable4()
        {
            lock (thisLock)
            {
                // Only the first caller builds; later callers find the flag set once they hold the
                // lock and leave with the lists already filled.
                if (!bBuildVol4)
                {
                    bBuildVol4 = true;
                    long uMax = 0x29;
                    long uMin = 0x01;
                    long iMax = 120000;
                    long iMin = 80000;

                    for (int i = (int) uMax; i >= uMin; i--)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        vt.Vol4.Add((iMin) + Math.Abs((long) ((i - uMax)*(iMax - iMin)/(uMin - uMax))));
                    }


                    uMax = 0xCF;
                    uMin = 0x80;
                    iMax = 200000;
                    iMin = 121000;

                    for (int i = (int) uMin; i <= uMax; i++)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        // 121000 plus 1000 per code above 0x80: 0x81 gives 122000 and 0xCF gives
                        // 200000.
                        vt.Vol4.Add((121000) + Math.Abs((long) ((i - uMin)*(iMax - iMin)/(uMax - uMin))));
                    }
                }
            }
        }

        /// <summary>
        /// Codes 0x94 down to 0x81 give 160000 to 179000, and codes 0 to 0x3C give 180000 to
        /// 240000, 1000 per code. Code 0 (180000) is the default that getVolDefault finds.
        /// </summary>
        private void buildVolTable5()
        {
            long uMax = 0x94;
            long uMin = 0x81;
            long iMax = 179000;
            long iMin = 160000;

            for (int i = (int) uMax; (long) i >= uMin; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((iMin) + Math.Abs((long) ((i - uMax)*(iMax - iMin)/(uMin - uMax))));
            }

            uMax = 0x3C;
            uMin = 0x00;
            iMax = 240000;
            iMin = 180000;

            for (int i = (int) uMin; i <= uMax; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add((180000) + Math.Abs((long) ((i - uMin)*(iMax - iMin)/(uMax - uMin))));
            }
        }

        /// <summary>
        /// Fills Vol6 with 508 computed values and no code list. Entry i is ((i-200)*400 +
        /// 90000)*5/3 in integer arithmetic, so position 200 is 150000, the default, and
        /// neighbouring entries differ by 666 or 667. Position 0 gives 50000/3 = 16666.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 0; i < 508; i++)
            {
                var k = (((i - 200)*400 + 90000)*5)/3;
                vt.Vol6.Add(k);
            }
        }

        #region RefVol_DRAM1 == VOLTAGE_ITEM_VDRAM

        /// <summary>
        /// Codes 0xFE down to 0x81 give 124000 to 249000, then codes 0 to 0x7F give 250000 to
        /// 377000, 1000 per code, for 254 entries. VDRAMP and VDRAM both index this table, and code
        /// 0 (250000) is their default.
        /// </summary>
        private void buildRefVolTable()
        {
            long uMax = 0xFE;
            long uMin = 0x81;
            long iMax = 249000;
            long iMin = 124000;

            for (int i = (int) uMax; (long) i >= uMin; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add((124000) + Math.Abs((long) ((i - uMax)*(iMax - iMin)/(uMin - uMax))));
            }

            uMax = 0x7F;
            uMin = 0x00;
            iMax = 377000;
            iMin = 250000;

            for (int i = (int) uMin; i <= uMax; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add((250000) + Math.Abs((long) ((i - uMin)*(iMax - iMin)/(uMax - uMin))));
            }
        }

        #endregion

        #region RefVol_DRAM2 == VOLTAGE_ITEM_VDRAMDG_CH__A

        /// <summary>
        /// Builds the channel reference table around half the current DRAM voltage, so it depends
        /// on Vol4 and on a DRAM voltage read at build time. Codes n1 down to 1 cover 12000 up to
        /// the midpoint minus 500, then codes from 0x80 up cover the midpoint to 123500, 500 per
        /// code. With a 120000 DRAM entry the midpoint is 60000: n1 = 96 gives 12000 to 59500, and
        /// n2 = 255 gives 60000 to 123500. Codes are capped at 127 and 254, so longer ranges repeat
        /// the cap and IndexOf finds only the first.
        /// </summary>
        private void buildRefVolTable2()
        {
            int pos_temp = 0;

            // Called here so Vol4 exists whichever parallel iteration runs first; the lock inside
            // keeps it to one build.
            buildVolTable4();

            getVol((int) VOL_ITEM.DRAM_V, ref pos_temp, true);
            // A non-negative position halves that Vol4 entry; a negative one falls back to 60000.
            long mid_v = ((pos_temp >= 0) ? vt.Vol4[pos_temp]/2 : 60000);


            long uMax = 0x01;
            long iMax = mid_v - 500;
            long uMin = 0x80;
            long iMin = mid_v;

            // Cleared first, so each run rebuilds the table from scratch.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // One code for every 500 from 12000 up to iMax, plus one: (59500-12000)/500 + 1 = 96.
            int n1 = (int) ((iMax - 12000)/500) + 1;
            for (int i = n1; (long) i >= uMax; i--)
            {
                vt.DDRRef2ToSMBVal.Add((i > 127) ? (int) 127 : i);
                vt.DDRRef2.Add((12000) + Math.Abs((long) ((i - n1)*(iMax - 12000)/(uMax - n1))));
            }

            // One code for every 500 from the midpoint to 123500, counted from 0x80:
            // (123500-60000)/500 + 128 = 255.
            int n2 = (int) ((123500 - iMin)/500) + (int) uMin;

            for (int i = (int) uMin; i <= n2; i++)
            {
                vt.DDRRef2ToSMBVal.Add((i > 254) ? (int) 254 : i);
                vt.DDRRef2.Add(iMin + Math.Abs((long) ((i - uMin)*(123500 - iMin)/
                                                      (n2 - uMin))));
            }
        }

        #endregion

        #region RefVol_Chipset == VOLTAGE_ITEM_VDRAMDG_CH__B

        /// <summary>
        /// Same layout with the midpoint fixed at 60000: codes 0x60 down to 0x01 give 12000 to
        /// 59500, and codes 0x80 to 0xFF give 60000 to 123500, 500 per code.
        /// </summary>
        private void buildRefVolTable3()
        {
            long uMax = 0x60;
            long uMin = 0x01;
            long iMax = 59500;
            long iMin = 12000;

            for (int i = (int) uMax; (long) i >= uMin; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((12000) + Math.Abs((long) ((i - uMax)*(iMax - iMin)/(uMin - uMax))));
            }

            uMax = 0xFF;
            uMin = 0x80;
            iMax = 123500;
            iMin = 60000;

            for (int i = (int) uMin; i <= uMax; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add((60000) + Math.Abs((long) ((i - uMin)*(iMax - iMin)/(uMax - uMin))));
            }
        }

        #endregion

        private void buildRefVolTable5()
        {
        }

        #region ADD_VPP == VOLTAGE_ITEM_PROM_V

        /// <summary>
        /// Codes 0x94 down to 0x81 give 85000 to 104000, and codes 0 to 0x2D give 105000 to 150000,
        /// 1000 per code, the same values as the usual Vol3 layout. Code 0 (105000) is the default.
        /// </summary>
        private void buildRefVolTable6()
        {
            long uMax = 0x94;
            long uMin = 0x81;
            long iMax = 104000;
            long iMin = 85000;

            for (int i = (int) uMax; (long) i >= uMin; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add((85000) + Math.Abs((long) ((i - uMax)*(iMax - iMin)/(uMin - uMax))));
            }

            uMax = 0x2D;
            uMin = 0x00;
            iMax = 150000;
            iMin = 105000;

            for (int i = (int) uMin; i <= uMax; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add((105000) + Math.Abs((long) ((i - uMin)*(iMax - iMin)/(uMax - uMin))));
            }
        }

        #endregion

        #region RefVol_PHY == VOLTAGE_ITEM_PROMPHY_V

        /// <summary>
        /// Codes 0x94 down to 0x81 give 230000 to 249000, and codes 0 to 0x32 give 250000 to
        /// 300000, 1000 per code. Code 0 (250000) is the default.
        /// </summary>
        private void buildRefVolTable7()
        {
            long uMax = 0x94;
            long uMin = 0x81;
            long iMax = 249000;
            long iMin = 230000;

            for (int i = (int) uMax; (long) i >= uMin; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((230000) + Math.Abs((long) ((i - uMax)*(iMax - iMin)/(uMin - uMax))));
            }

            uMax = 0x32;
            uMin = 0x00;
            iMax = 300000;
            iMin = 250000;

            for (int i = (int) uMin; i <= uMax; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add((250000) + Math.Abs((long) ((i - uMin)*(iMax - iMin)/(uMax - uMin))));
            }
        }

        #endregion

        /// <summary>
        /// Builds the list for one SYSTEMINFOR code and runs on pool threads from the constructor,
        /// one call per code. A voltage table is built only when SystemInfor gives a non-empty
        /// label for the matching item, so an item this board hides keeps an empty table and
        /// getVolCount reports 0 for it. Codes with no case, or with an empty case, build nothing.
        /// </summary>
        private void buildTable(int Vol)
        {
            string tmpitem;
            switch (Vol)
            {
                case (int) SYSTEMINFOR.GPUClock:
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int) SYSTEMINFOR.NBRatio:

                    break;
                case (int) SYSTEMINFOR.CPURatio:
                    // The second argument is true only when the upper-cased chipset string equals
                    // one fixed name; for this board SystemInfor returns sMB for Chipset.
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor((int) SYSTEM_ITEM.Chipset).ToUpper() == "Z68");
                    break;
                case (int) SYSTEMINFOR.MemMulti:
                    break;
                case (int) SYSTEMINFOR.FSB:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int) SYSTEMINFOR.iGPUVol:
                case (int) SYSTEMINFOR.NBVCore:
                    break;
                case (int) SYSTEMINFOR.CPUVCore:
                    if (SystemInfor((int) SYSTEM_ITEM.CPU_V) != "")
                        buildVolTable1();
                    break;
                case (int) SYSTEMINFOR.CPUNBVCore:
                    if (SystemInfor((int) SYSTEM_ITEM.NB_Soc_V) != "")
                        buildVolTable2();
                    break;
                case (int) SYSTEMINFOR.CPUSOCVol:
                    if (SystemInfor((int) SYSTEM_ITEM.CPU_Soc_V) != "")
                        buildVolTable3();
                    break;
                case (int) SYSTEMINFOR.DRAMVol:
                    if (SystemInfor((int) SYSTEM_ITEM.DRAM_V) != "")
                        buildVolTable4();
                    break;
                case (int) SYSTEMINFOR.V1P8:
                    if (SystemInfor((int) SYSTEM_ITEM.V1P8_V) != "")
                        buildVolTable5();
                    break;
                case (int) SYSTEMINFOR.VDDP:
                    if (SystemInfor((int) SYSTEM_ITEM.VDDP_V) != "")
                        buildVolTable6();
                    break;
                case (int) SYSTEMINFOR.VPPM:
                    break;
                case (int) SYSTEMINFOR.VCOLDG:
                    break;
                case (int) SYSTEMINFOR.CPUPWRIN:
                    break;
                case (int) SYSTEMINFOR.DRAMRef:
                    if (SystemInfor((int) SYSTEM_ITEM.DRAM_VPP) != "")
                        buildRefVolTable();
                    break;
                case (int) SYSTEMINFOR.DRAMRef1:
                    if (SystemInfor((int) SYSTEM_ITEM.DRAMA_VREF) != "")
                        buildRefVolTable2();
                    break;
                case (int) SYSTEMINFOR.DRAMRef2:
                    if (SystemInfor((int) SYSTEM_ITEM.DRAMB_VREF) != "")
                        buildRefVolTable3();
                    break;
                case (int) SYSTEMINFOR.VDRAM:
                case (int) SYSTEMINFOR.VPP:
                    break;
                case (int) SYSTEMINFOR.VDRAM1:
                    if (SystemInfor((int) SYSTEM_ITEM.VDRAMDP) != "")
                        buildRefVolTable5();
                    break;
                case (int) SYSTEMINFOR.PROMVol:
                    if (SystemInfor((int) SYSTEM_ITEM.PROM_V) != "")
                        buildRefVolTable6();
                    break;
                case (int) SYSTEMINFOR.PROMPhyVol:
                    if (SystemInfor((int) SYSTEM_ITEM.PROMPHY_V) != "")
                        buildRefVolTable7();
                    break;
                case (int) SYSTEMINFOR.FanThreshold:
                    // Fan thresholds are 50 strings, from 100 rpm to 5000 rpm in steps of 100.
                    for (var i = 1; i <= 50; i++)
                    {
                        tmpitem = string.Concat(i*100, " rpm");
                        csFanThreshold.Add(tmpitem);
                    }
                    break;
                case (int) SYSTEMINFOR.CPUFan1:
                case (int) SYSTEMINFOR.PUMPFan1:
                    // Four duty strings in falling order; getVolCount copies them for every fan
                    // item.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        #endregion

        #region _setVoltage

        /// <summary>
        /// Writes a CPU core setting directly to SMB device 0x10, with the changes placed between
        /// writing 0x5A and then 0xFF to register 0x53. Bit 0x20 of register 0x00 is set for any
        /// pos above 0 and cleared (mask 0xDF) for pos 0. Register 0x13 receives 0x58 for pos 0,
        /// the Auto entry of Vol1, and Vol1ToSMBVal[pos] otherwise.
        /// </summary>
        public void SetVCore(int pos)
        {
            Class_MSISMBService.ByteWrite(0x10, 0x53, 0x5A);
            // Reads register 0x00 first so only bit 0x20 changes and the other bits are written
            // back as read.
            var read = (byte) Class_MSISMBService.ByteRead(0x10, 0x00);

            if (pos > 0)
                read |= 0x20;
            else
                read &= 0xDF;

            Class_MSISMBService.ByteWrite(0x10, 0x00, read);
            Class_MSISMBService.ByteWrite(0x10, 0x13, (pos == 0) ? 0x58 : vt.Vol1ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(0x10, 0x53, 0xFF);
        }

        /// <summary>
        /// Same sequence as SetVCore on registers 0x20 and 0x32, with codes taken from
        /// Vol2ToSMBVal. Position 0, the Auto entry whose stored code is 255, writes 0x58 instead.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite(0x10, 0x53, 0x5A);
            var read = (byte) Class_MSISMBService.ByteRead(0x10, 0x20);

            if (pos > 0)
                read |= 0x20;
            else
                read &= 0xDF;

            Class_MSISMBService.ByteWrite(0x10, 0x20, read);
            Class_MSISMBService.ByteWrite(0x10, 0x32, (pos == 0) ? 0x58 : vt.Vol2ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(0x10, 0x53, 0xFF);
        }

        /// <summary>
        /// Applies table position pos for one item, and pos has to be a valid index into that
        /// item's list. Most items check SystemInfor first and do nothing when it is empty. CPU_V
        /// and NB_V pass the table value to ir35201; the others write the raw code to the SMB
        /// register that getVol reads back. VDDP_V and DRAM_VDDP have no write.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int) VOL_ITEM.CPU_V:
                    if (SystemInfor((int) VOL_ITEM.CPU_V) != "")
                    {
                        ir35201.setVolReg(0x10, (int) vt.Vol1[pos], 0);
                        // Recording on makes later getVol calls read the CPU voltage back from
                        // ir35201 instead of asking the BIOS.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }

                    break;
                case (int) VOL_ITEM.NB_V:
                    if (SystemInfor((int) VOL_ITEM.NB_V) != "")
                        ir35201.setVolReg(0x10, (int) vt.Vol2[pos], 1);
                    break;
                case (int) VOL_ITEM.SOC_V:
                    if (SystemInfor((int) VOL_ITEM.SOC_V) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol3ToSMBVal[pos]);
                    break;
                case (int) VOL_ITEM.DRAM_V:
                    if (SystemInfor((int) VOL_ITEM.DRAM_V) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x03, vt.Vol4ToSMBVal[pos]);
                    break;
                case (int) VOL_ITEM.V1P8:
                    if (SystemInfor((int) VOL_ITEM.V1P8) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x02, vt.Vol5ToSMBVal[pos]);
                    break;
                case (int) VOL_ITEM.VDDP_V:
                    break;
                case (int) VOL_ITEM.VDRAMP:
                    // This GPIO output is set before the support check, so it runs even when the
                    // item's label is empty.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int) VOL_ITEM.VDRAMP) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x03, (vt.DDRRefToSMBVal[pos] == 128) ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case (int) VOL_ITEM.VDRAMDG_CH__A:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int) VOL_ITEM.VDRAMDG_CH__A) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x01, (vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int) VOL_ITEM.VDRAMDG_CH__B:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor((int) VOL_ITEM.VDRAMDG_CH__B) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x02, (vt.DDRRef2ToSMBVal[pos] == 128) ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case (int) VOL_ITEM.VDRAM:
                    if (SystemInfor((int) VOL_ITEM.VDRAM) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x02, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int) VOL_ITEM.DRAM_VDDP:
                    break;
                case (int) VOL_ITEM.PROM_V:
                    if (SystemInfor((int) VOL_ITEM.PROM_V) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x01, (vt.DDRRef6ToSMBVal[pos] == 128) ? 0 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case (int) VOL_ITEM.PROMPHY_V:
                    if (SystemInfor((int) VOL_ITEM.PROMPHY_V) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x02, (vt.DDRRef7ToSMBVal[pos] == 128) ? 0 : vt.DDRRef7ToSMBVal[pos]);
                    break;
            }
        }

        #endregion

        #region SystemInfor

        /// <summary>
        /// Returns a label or flag for one item code, and an empty string for any code it does not
        /// list; the other methods treat that empty string as not supported on this board. Several
        /// results depend on the CPU name, the chipset string sMB or the OS string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            var ret = "";
            byte b;
            switch (info)
            {
                case (int) SYSTEM_ITEM.CPUVendor:
                    ret = "AMD";
                    break;
                case (int) SYSTEM_ITEM.Chipset:
                    // Chipset returns the board string sMB, which buildTable and the PVLT and
                    // preset cases also test.
                    ret = sMB;
                    break;
                case (int) SYSTEM_ITEM.CPU_Vendor_NO:
                    ret = "AMD";
                    break;
                case (int) SYSTEM_ITEM.Chipset_NO:
                    ret = sMB;
                    break;
                case (int) SYSTEM_ITEM.Hardware_Monitor:
                    ret = "Nuvoton";
                    break;
                case (int) SYSTEM_ITEM.Sensor_IC:
                    ret = GetSuperIO();
                    break;
                case (int) SYSTEM_ITEM.PVLT_Enable:
                    // Enabled only for two 64-bit OS strings, and even then not for one CPU name
                    // match or a chipset string containing one model.
                    ret = MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") ||
                          MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit")
                        ? ((MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320"))
                            ? ""
                            : "CPU Ratio")
                        : "";
                    break;
                case (int) SYSTEM_ITEM.GPU_Clock:
                    break;
                case (int) SYSTEM_ITEM.MOS_Clock:
                    break;
                case (int) SYSTEM_ITEM.Ratio_Clock:
                    ret = "";
                    break;
                case (int) SYSTEM_ITEM.Chipset_Clock:
                    break;
                case (int) SYSTEM_ITEM.VCore_Mode:
                    break;
                case (int) SYSTEM_ITEM.CPU_V:
                    ret = "CPU Core voltage";
                    break;
                case (int) SYSTEM_ITEM.NB_Soc_V:
                    ret = "CPU NB/Soc voltage";
                    break;
                case (int) SYSTEM_ITEM.CPU_Soc_V:
                    // The VDDP label appears under CPU_Soc_V only for three CPU name matches;
                    // otherwise the item is hidden and buildTable skips its table.
                    ret = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") ||
                           MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                           MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
                        ? "CPU VDDP voltage"
                        : "";
                    break;
                case (int) SYSTEM_ITEM.DRAM_V:
                    ret = "DRAM voltage";
                    break;
                case (int) SYSTEM_ITEM.V1P8_V:
                    ret = "CPU 1P8 voltage";
                    break;
                case (int) SYSTEM_ITEM.VDDP_V:
                    break;
                case (int) SYSTEM_ITEM.DRAMVPP:
                    ret = "DDR VREF";
                    break;
                case (int) SYSTEM_ITEM.DRAM_VPP:
                    ret = "DRAM VPP voltage";
                    break;
                case (int) SYSTEM_ITEM.DRAMA_VREF:
                    ret = "DRAM CH__A VREF (V)";
                    break;
                case (int) SYSTEM_ITEM.DRAMB_VREF:
                    ret = "DRAM CH__B VREF (V)";
                    break;
                case (int) SYSTEM_ITEM.VPPM_V:
                    break;
                case (int) SYSTEM_ITEM.VCOLDG:
                    break;
                case (int) SYSTEM_ITEM.PROM_V:
                    ret = "PROM Core voltage";
                    break;
                case (int) SYSTEM_ITEM.PROMPHY_V:
                    ret = "PROM PHY voltage";
                    break;
                case (int) SYSTEM_ITEM.HW_Vol1:
                    break;
                case (int) SYSTEM_ITEM.HW_Vol2:
                    ret = "DRAM voltage";
                    break;
                case (int) SYSTEM_ITEM.HW_Vol3:
                    ret = "CPU NB/Soc voltage";
                    break;
                case (int) SYSTEM_ITEM.HW_Vol4:
                    ret = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") ||
                           MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                           MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
                        ? "CPU VDDP voltage"
                        : "";
                    break;
                case (int) SYSTEM_ITEM.HW_Vol5:
                    ret = "CPU 1P8 voltage";
                    break;
                case (int) SYSTEM_ITEM.HW_Vol6:
                    break;
                case (int) SYSTEM_ITEM.HW_Vol7:
                    break;
                case (int) SYSTEM_ITEM.CPU_Fan1:
                    ret = "CPU fan 1";
                    break;
                case (int) SYSTEM_ITEM.PUMP_Fan1:
                    ret = "PUMP fan 1";
                    break;
                case (int) SYSTEM_ITEM.SYS_Fan1:
                    ret = "SYS fan 1";
                    break;
                case (int) SYSTEM_ITEM.SYS_Fan2:
                    ret = "SYS fan 2";
                    break;
                case (int) SYSTEM_ITEM.SYS_Fan3:
                    ret = "SYS fan 3";
                    break;
                case (int) SYSTEM_ITEM.SYS_Fan4:
                    ret = "SYS fan 4";
                    break;
                case (int) SYSTEM_ITEM.Acoustic_Cool:
                    ret = "";
                    break;
                case (int) SYSTEM_ITEM.Presets_enable_func1:
                    ret = "1";
                    break;
                case (int) SYSTEM_ITEM.Presets_enable_func2:
                    ret = "1";
                    break;
                case (int) SYSTEM_ITEM.Presets_enable_func3:
                    // The third preset is hidden for one chipset model and one CPU name match.
                    ret = (sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
                        ? ""
                        : "1";
                    break;
                case (int) SYSTEM_ITEM.Single_Setting:
                    ret = "";
                    break;
                case (int) SYSTEM_ITEM.CPU_Temp:
                    ret = "CPU";
                    break;
                case (int) SYSTEM_ITEM.CPU2_Temp:
                    ret = "";
                    break;
                case (int) SYSTEM_ITEM.SYS_Temp:
                    ret = "System";
                    break;
                case (int) SYSTEM_ITEM.NB_Temp:
                    ret = "MOS";
                    break;
                case (int) SYSTEM_ITEM.SYS2_Temp:
                    ret = "PCH";
                    break;
                case (int) SYSTEM_ITEM.SYS3_Temp:
                    ret = "PCIE 1";
                    break;
                case (int) SYSTEM_ITEM.SYS4_Temp:
                    ret = "M.2 1";
                    break;
                case (int) SYSTEM_ITEM.LAN_Vendor:
                    ret = "Intel";
                    break;
                case (int) SYSTEM_ITEM.Device_Dection:
                    ret = "";
                    break;
                case (int) SYSTEM_ITEM.Audio_Vendor:
                    ret = "Realtek";
                    break;
                case (int) SYSTEM_ITEM.Feature_Enable:
                    ret = "1";
                    break;
                case (int) SYSTEM_ITEM.AI_Suite_3_Version:
                    b = System.Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Returns 1 when the top bit of the get_NewBios byte is set, and empty
                    // otherwise.
                    ret = (b >> 7 == 1) ? "1" : "";
                    break;
                case (int) SYSTEM_ITEM.AI_Quiet_Enable:
                    b = System.Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Keeps only bit 6 (0x40) of the get_NewFlag byte; shifting it down by 6 gives
                    // 1 when that bit is set.
                    b = (byte) (Convert.ToByte(b) & 0x40);
                    ret = (b >> 6 == 1) ? "1" : "";
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Returns display names for the overclocking and monitoring items. Most come from
        /// application resources by key, a few are literal, and codes not listed give an empty
        /// string. FindResource throws when a key is missing, so every key used here must exist in
        /// the loaded resources. The VDDP label follows the same CPU name rule as in SystemInfor.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string ret = "";
            switch (info)
            {
                case (int) SYSTEM_ITEM.CPU_V:
                    ret = (string) Application.Current.FindResource("m_CPUCore_V");
                    break;
                case (int) SYSTEM_ITEM.NB_Soc_V:
                    ret = (string) Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int) SYSTEM_ITEM.CPU_Soc_V:
                    ret = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") ||
                           MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                           MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
                        ? (string) Application.Current.FindResource("m_CPUVDDP_V")
                        : "";
                    break;
                case (int) SYSTEM_ITEM.DRAM_V:
                    ret = (string) Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int) SYSTEM_ITEM.V1P8_V:
                    ret = (string) Application.Current.FindResource("m_CPU1P8_V");
                    break;
                case (int) SYSTEM_ITEM.DRAM_VPP:
                    ret = (string) Application.Current.FindResource("m_DRAMVPP_V");
                    break;
                case (int) SYSTEM_ITEM.DRAMA_VREF:
                    ret = (string) Application.Current.FindResource("m_DRAM_A_VREF_V");
                    break;
                case (int) SYSTEM_ITEM.DRAMB_VREF:
                    ret = (string) Application.Current.FindResource("m_DRAM_B_VREF_V");
                    break;
                case (int) SYSTEM_ITEM.PROM_V:
                    ret = (string) Application.Current.FindResource("m_PROMCore_V");
                    break;
                case (int) SYSTEM_ITEM.PROMPHY_V:
                    ret = (string) Application.Current.FindResource("m_PROMPHY_V");
                    break;
                case (int) SYSTEM_ITEM.HW_Vol2:
                    ret = (string) Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int) SYSTEM_ITEM.HW_Vol3:
                    ret = (string) Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int) SYSTEM_ITEM.HW_Vol4:
                    ret = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") ||
                           MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                           MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
                        ? (string) Application.Current.FindResource("m_CPUVDDP_V")
                        : "";
                    break;
                case (int) SYSTEM_ITEM.HW_Vol5:
                    ret = "CPU 1P8 voltage";
                    break;
                case (int) SYSTEM_ITEM.CPU_Fan1:
                    ret = "CPU fan 1";
                    break;
                case (int) SYSTEM_ITEM.PUMP_Fan1:
                    ret = "PUMP fan 1";
                    break;
                case (int) SYSTEM_ITEM.SYS_Fan1:
                    ret = "SYS fan 1";
                    break;
                case (int) SYSTEM_ITEM.SYS_Fan2:
                    ret = "SYS fan 2";
                    break;
                case (int) SYSTEM_ITEM.SYS_Fan3:
                    ret = "SYS fan 3";
                    break;
                case (int) SYSTEM_ITEM.SYS_Fan4:
                    ret = "SYS fan 4";
                    break;
                case (int) SYSTEM_ITEM.CPU_Temp:
                    ret = (string) Application.Current.FindResource("m_CPU");
                    break;
                case (int) SYSTEM_ITEM.SYS_Temp:
                    ret = (string) Application.Current.FindResource("m_SYS");
                    break;
                case (int) SYSTEM_ITEM.NB_Temp:
                    ret = "MOS";
                    break;
                case (int) SYSTEM_ITEM.SYS2_Temp:
                    ret = "PCH";
                    break;
                case (int) SYSTEM_ITEM.SYS3_Temp:
                    ret = "PCIE 1";
                    break;
                case (int) SYSTEM_ITEM.SYS4_Temp:
                    ret = "M.2 1";
                    break;
            }

            return ret;
        }

        #endregion
        /// <summary>
        /// Item codes numbered consecutively from 3500000 in declaration order, so inserting a
        /// member shifts every later code. VOL_ITEM starts 100000 lower, and switches that mix both
        /// enums with SYSTEMINFOR compile only while all their values stay distinct.
        /// </summary>
        public enum SYSTEM_ITEM
        {
            CPU2_Temp = 3500000,
            SYS_Temp,
            NB_Temp,
            SYS2_Temp,
            SYS3_Temp,
            Chipset,
            CPU_V,
            SYS4_Temp,
            NB_Soc_V,
            CPU_Soc_V,
            DRAM_V,
            V1P8_V,
            VDDP_V,
            DRAM_VPP,
            DRAMA_VREF,
            DRAMB_VREF,
            VDRAMDP,
            PROM_V,
            PROMPHY_V,
            SYS5_Temp,
            CPUVendor,
            CPU_Vendor_NO,
            Chipset_NO,
            Hardware_Monitor,
            Sensor_IC,
            PVLT_Enable,
            GPU_Clock,
            MOS_Clock,
            Ratio_Clock,
            Chipset_Clock,
            VCore_Mode,
            DRAMVPP,
            VPPM_V,
            VCOLDG,
            HW_Vol1,
            HW_Vol2,
            HW_Vol3,
            HW_Vol4,
            HW_Vol5,
            HW_Vol6,
            HW_Vol7,
            CPU_Fan1,
            PUMP_Fan1,
            SYS_Fan1,
            SYS_Fan2,
            SYS_Fan3,
            SYS_Fan4,
            Acoustic_Cool,
            Presets_enable_func1,
            Presets_enable_func2,
            Presets_enable_func3,
            Single_Setting,
            CPU_Temp,
            LAN_Vendor,
            Device_Dection,
            Audio_Vendor,
            Feature_Enable,
            AI_Suite_3_Version,
            AI_Quiet_Enable
        }
        /// <summary>
        /// Voltage item codes numbered consecutively from 3400000; getVol, setVol, getVolDefault
        /// and the warning methods switch on these values.
        /// </summary>
        public enum VOL_ITEM
        {
            CPU_V = 3400000,
            NB_V,
            SOC_V,
            DRAM_V,
            V1P8,
            VDDP_V,
            VDRAMP,
            VDRAMDG_CH__A,
            VDRAMDG_CH__B,
            VDRAM,
            DRAM_VDDP,
            PROM_V,
            PROMPHY_V,
            FSB,
            CHIP_V1_SOC,
            CHIP_V2,
            IO_Voltage
        }
    }
}
