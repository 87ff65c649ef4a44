/*
 * Drives one board's overclocking and monitoring: it builds the lists of selectable voltages and
 * their raw register codes, reads temperatures, voltages and DRAM and GPU clocks from sensors, CPU
 * registers and SMBus devices, and writes chosen voltages back. The constructor builds every list
 * through buildTable in parallel, then picks the CPU sensor channel from the fan mode. An empty
 * SystemInfor string marks an item as absent, and buildTable, getTemp, getVol and setVol skip such
 * items. getVol reports list positions that setVol, IsWarningLevel and getVolDefault also use, and
 * the ...ToSMBVal lists turn those positions into raw codes. Readings are cached in m_ fields,
 * which come back unchanged when bHWAction is false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Threading;

using System.Windows;
using System.Windows.Controls;

using CommandCenter.UPI;
using CommandCenter.Class;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Extends Mainboard and works on fields not declared here (vt, the m_ cached readings, the
    /// n... sensor channels, read_INI, up9505, csFanCtl, csFanThreshold). Values in the vt voltage
    /// lists are in units of 1/100000 V: getVol divides by 100000 on return, and buildVolTable3
    /// marks 85000 as 0.85V. Each vt list and its ...ToSMBVal partner are filled in step, so one
    /// index addresses both the voltage and the raw code that produces it.
    /// </summary>
    class MS7B90_2 : Mainboard
    {
        /// <summary>
        /// Read only in getVol's GPU case, where it replaces the text getCMOSFunc returned. The
        /// frequency is parsed from it only when it is neither empty nor the localized Auto text.
        /// </summary>
        private string GPUEngine = "";
        /// <summary>
        /// Set inside the lock on the first buildVolTable4 call, so that vt.Vol4 and
        /// vt.Vol4ToSMBVal are filled exactly once.
        /// </summary>
        private bool bBuildVol4 = false;
        /// <summary>
        /// Guards bBuildVol4. Both the VOL4 entry of the constructor's Parallel.For and
        /// buildRefVolTable2 call buildVolTable4, possibly on different threads at the same moment.
        /// </summary>
        private object thisLock = new object();

        /// <summary>
        /// SMBus slave and port pairs that setVol writes through. Several names share a value,
        /// which C# enums allow. getVol reads the same pairs as literal numbers (for example 0x26,
        /// 1 for VOL3 and 0x28, 3 for REFVOL1), so an address changed here must also be changed in
        /// the matching getVol case.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xd2,
            VOL1_SLV = 0x8a,
            VOL1_PORT = 0xff,
            VOL2_SLV = 0x8a,
            VOL2_PORT = 0xff,
            VOL3_SLV = 0x26,
            VOL3_PORT = 0x01,
            VOL4_SLV = 0x26,
            VOL4_PORT = 0x03,
            VOL5_SLV = 0x50,
            VOL5_PORT = 0x02,
            VOL6_SLV = 0xff,//no support
            VOL6_PORT = 0xff,//no support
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
            REFVOL6_SLV = 0xff,//no support
            REFVOL6_PORT = 0xff,//no support
            REFVOL7_SLV = 0x26,
            REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x03,
            REFVOL9_SLV = 0x2a,
            REFVOL9_PORT = 0x03,
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 0x01,
            HW_MONITOR2 = 0x5c,
            HW_MONITOR3 = 0x5a
        };
        /// <summary>
        /// Warning limits in the same units as the vt voltage lists (100000 per volt); FSB is
        /// compared with vt.FSB entries as a float. IsWarningLevel uses only the Upper values, and
        /// getWarningLevel also uses FSB, Vol5 and Vol6 Lower. Vol2_Upper is far above the largest
        /// vt.Vol2 entry (130000), so the NB/SoC check never fires with the list built here.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            //volatage control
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
            RefVol10_Lower = 0
        };
        /// <summary>
        /// Opens the settings file, creates the up9505 helper on the SMBus service and builds every
        /// selection list before any read or write can run. The later steps only choose sensor
        /// channels, so every list is complete as soon as the constructor returns.
        /// </summary>
        public MS7B90_2()
        {
            // read_INI holds the [VOL] CPU flag. setVol writes "on" after a core-voltage change,
            // and from then on getVol reads the core voltage from the regulator instead of from
            // BIOS data.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            up9505 = new uP9505(Class_MSISMBService);

            // Runs buildTable for indexes 0 to 31 on worker threads and returns only after all of
            // them finish. The builders run in no fixed order and may overlap, which is why
            // buildVolTable4 takes a lock. Each index is cast to SYSTEMINFOR only to produce the
            // log line.
            Parallel.For(0, 32, i =>
            {
                Class_LogMessage.WriteLog(String.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable((int)i);
            });

            // The low nibble of the CPU fan mode chooses the channel that getTemp(81) reads: 0x2
            // picks 145 and 0x8 picks 9. Any other mode keeps the nCPUtemp value set outside this
            // class. Channel 9 is also the condition for the first two family corrections in
            // getTemp.
            byte byFanMode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0);
            switch ((byte)(byFanMode & 0x0f))
            {
                case (byte)0x2:
                    nCPUtemp = 145;
                    break;
                case (byte)0x8:
                    nCPUtemp = 9;
                    break;
                default:
                    break;
            }

            // Fixed channels for getTemp's codes 83 and 84. nSystemp and nSystemp5 are not set in
            // this class.
            nNBtemp = 146;
            nSystemp2 = 148;
        }
        #region Override function
        /// <summary>
        /// Returns a temperature for a numeric code. For codes 81 to 87 and 93 a fresh read happens
        /// only when bHWAction is true and SystemInfor returns text for that same code. Otherwise
        /// the last cached m_ value comes back, which is 0 until the first successful read. Codes
        /// 94 and 95 always query the CPU service directly, and any other code returns 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int m_temp = 0;
            switch (Temp)
            {
                case 81:
                    if (bHWAction && SystemInfor(81) != "")
                    {
                        // A raw 0 or 255 counts as no reading. The value is then replaced by the
                        // CPU service's Tjmax minus its core-temperature figure.
                        m_CPUTemp = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp);
                        if (m_CPUTemp == 0 || m_CPUTemp == 255)
                            m_CPUTemp = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                        // The family corrections come after that fallback, so they also change a
                        // fallback value. Example: a raw 60 on the first family, on channel 9, at
                        // TDP 95 and without the excluded model string, gives 40. The first two
                        // families adjust only on channel 9. The third is matched on CPU_Name
                        // rather than CPU_Real_Name and subtracts 10 at TDP 140 and 27 otherwise,
                        // on any channel.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Summit"))
                        {
                            if (nCPUtemp == 9)
                                if ((MOTHERBOARD_VARIABLE.CPUTDP == 95 && !m_CPU_MARKET_NAME.Contains("PRO 1700X")) || m_CPU_MARKET_NAME.Contains("1600X"))
                                    m_CPUTemp -= 20;
                        }
                        else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Pinnacle"))
                        {
                            if (nCPUtemp == 9)
                                if (MOTHERBOARD_VARIABLE.CPUTDP == 105)
                                    m_CPUTemp -= 10;
                        }
                        else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("SP3r2"))
                        {
                            m_CPUTemp -= (MOTHERBOARD_VARIABLE.CPUTDP == 140) ? 10 : 27;
                        }
                    }
                    // m_temp always ends up as the cached field, whether or not a read happened
                    // above.
                    m_temp = m_CPUTemp;
                    break;
                case 93:
                    if (bHWAction && SystemInfor(93) != "")
                    {
                        // Uses the same 0/255 fallback as code 81 but applies no family
                        // corrections. It reads channel nCPUtemp2, which this class does not set.
                        m_CPUTemp2 = Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp2);
                        if (m_CPUTemp2 == 0 || m_CPUTemp2 == 255)
                            m_CPUTemp2 = Class_MSICPUService.getCPUCoreTempTjmax() - Class_MSICPUService.getCPUCoreTemp();
                    }
                    m_temp = m_CPUTemp2;
                    break;
                case 82:
                    if (bHWAction && SystemInfor(82) != "")
                    {
                        // Readings of 255 or more are dropped and the previous m_SYSTemp is kept,
                        // so a failed read repeats the last good value instead of showing 255.
                        // Codes 83 to 87 follow the same rule.
                        m_temp = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp);
                        m_SYSTemp = (m_temp < 255) ? m_temp : m_SYSTemp;
                    }
                    m_temp = m_SYSTemp;
                    break;
                case 83:
                    if (bHWAction && SystemInfor(83) != "")
                    {
                        m_temp = Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);
                        m_NBTemp = (m_temp < 255) ? m_temp : m_NBTemp;
                    }
                    m_temp = m_NBTemp;
                    break;
                case 84:
                    if (bHWAction && SystemInfor(84) != "")
                    {
                        m_temp = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
                        m_SYSTemp2 = (m_temp < 255) ? m_temp : m_SYSTemp2;
                    }
                    m_temp = m_SYSTemp2;
                    break;
                case 85:
                    if (bHWAction && SystemInfor(85) != "")
                    {
                        // Codes 85 and 86 call hw7_GetTemperature with inputs 0 and 1 instead of
                        // passing a channel number to hw_GetnVolt.
                        m_temp = Class_PELRAVELSuperIOService.hw7_GetTemperature(0);
                        m_SYSTemp3 = (m_temp < 255) ? m_temp : m_SYSTemp3;
                    }
                    m_temp = m_SYSTemp3;
                    break;
                case 86:
                    if (bHWAction && SystemInfor(86) != "")
                    {
                        m_temp = Class_PELRAVELSuperIOService.hw7_GetTemperature(1);
                        m_SYSTemp4 = (m_temp < 255) ? m_temp : m_SYSTemp4;
                    }
                    m_temp = m_SYSTemp4;
                    break;
                case 87:
                    if (bHWAction && SystemInfor(87) != "")
                    {
                        m_temp = Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp5);
                        m_SYSTemp5 = (m_temp < 255) ? m_temp : m_SYSTemp5;
                    }
                    m_temp = m_SYSTemp5;
                    break;
                case 94:
                    // Codes 94 and 95 ignore bHWAction and the SystemInfor check. They return the
                    // live core temperature and Tjmax without caching either.
                    m_temp = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case 95:
                    m_temp = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                default:
                    break;
            }
            return m_temp;
        }
        /// <summary>
        /// Returns a DRAM frequency from a memory-clock code and blck, truncated toward zero, and
        /// reports the matching ratio through ratio. CPUs whose real name contains the first family
        /// string read the code from PCI configuration space; all others read it from SMU
        /// registers. On the PCI path an unlisted code returns 0 and leaves ratio as the caller
        /// passed it. Any exception during the arithmetic also gives 0.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int nDRAMFrequency = 0;
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                uint[] buffer = new uint[4] { 0, 0, 0, 0 };
                // Reads CPUID leaf 1. The masked EAX value picks a step of 1 to 4, or 0 when it
                // matches none of the values. The step matters only in the retry below, where step
                // 2 writes a different value and reads register 0x194 instead of 0x94.
                Class_MSICPUService.CPUID(ref buffer, 1);

                int nBCLKStep = 0;
                uint nCPUFamilyModel = 0;
                if (buffer != null)
                {
                    nCPUFamilyModel = buffer[0] & 0xfff0f0;
                }
                if (nCPUFamilyModel == 0x0610f0)
                    nBCLKStep = 1;
                else if (nCPUFamilyModel == 0x0610f8)
                    nBCLKStep = 2;
                else if (nCPUFamilyModel == 0x0630f0 || nCPUFamilyModel == 0x0630f8)
                    nBCLKStep = 3;
                else if (nCPUFamilyModel == 0x0700f0)
                    nBCLKStep = 4;
                else
                    nBCLKStep = 0;

                // Register 0x10c at (0, 1, 24) is read, reduced to bits 3..7 by the 0xf8 mask and
                // written back before the code is read. After this, bits 0..2 are clear for the
                // first read of register 0x94.
                uint dwData = Class_PELRAVELCommService.readPCICFG(0, 1, 24, 0x10c, false);
                dwData &= 0xf8;
                Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10c, dwData, false);

                uint nCPUDID = 0;
                nCPUDID = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94, false);
                nCPUDID &= 0x1f;
                // A code of 0 is retried once. Step 2 sets bit 0 of register 0x10c and reads
                // 0x194; every other step sets bits 0 and 1 and reads 0x94 again. Nothing restores
                // register 0x10c afterwards. The result is masked to 5 bits again, so it lies in
                // 0..31.
                if (nCPUDID == 0)
                {
                    if (nBCLKStep == 2)
                    {
                        dwData |= 0x01;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10c, dwData, false);
                        nCPUDID = (Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x194, false));
                    }
                    else
                    {
                        dwData |= 0x03;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10c, dwData, false);
                        nCPUDID = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94, false);
                    }
                    nCPUDID &= 0x1f;
                }
                try
                {
                    // Two formulas appear. The 100*100 form reduces to ratio*2*blck: code 2 (ratio
                    // 1.0) with blck 100 gives 200. The 13333 form gives
                    // (ratio*2*13333+5)*blck/10000: code 4 (ratio 2.5) with blck 100 gives
                    // (66665+5)*100/10000 = 666.7, which the int cast truncates to 666.
                    switch (nCPUDID)
                    {
                        case 2:
                            ratio = 16.0f / 16.0f;
                            nDRAMFrequency = (int)Convert.ToDouble(((ratio * 2) * 100 * 100) * blck / 10000);
                            break;
                        case 4:
                            ratio = 40.0f / 16.0f;
                            nDRAMFrequency = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 6:
                            ratio = 64.0f / 16.0f;
                            nDRAMFrequency = (int)Convert.ToDouble(((ratio * 2) * 100 * 100) * blck / 10000);
                            break;
                        case 10:
                            ratio = 64.0f / 16.0f;
                            nDRAMFrequency = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 14:
                            ratio = 80.0f / 16.0f;
                            nDRAMFrequency = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 18:
                            ratio = 128.0f / 16.0f;
                            nDRAMFrequency = (int)Convert.ToDouble(((ratio * 2) * 100 * 100) * blck / 10000);
                            break;
                        case 22:
                            ratio = 112.0f / 16.0f;
                            nDRAMFrequency = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 25:
                            ratio = 168.0f / 16.0f;
                            nDRAMFrequency = (int)Convert.ToDouble(((ratio * 2) * 100 * 100) * blck / 10000);
                            break;
                        case 26:
                            ratio = 128.0f / 16.0f;
                            nDRAMFrequency = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 31:
                            ratio = 192.0f / 16.0f;
                            nDRAMFrequency = (int)Convert.ToDouble(((ratio * 2) * 100 * 100) * blck / 10000);
                            break;
                        default:
                            break;
                    }
                }
                catch
                {
                    nDRAMFrequency = 0;
                }
            }
            else
            {
                uint nCPUDID = 0;

                // The code is the low 7 bits of SMU register 0x50200. If that is 0, register
                // 0x150200 is read instead.
                nCPUDID = Class_MSICPUService.READ_SMU(0x50200, 0) & 0x7f;

                if (nCPUDID == 0)
                    nCPUDID = Class_MSICPUService.READ_SMU(0x150200, 0) & 0x7f;

                try
                {
                    // Each recognised code sets ratio and picks one of the two formulas, so equal
                    // ratios can give different results. Codes 0x18 and 0x20 both set ratio 8, yet
                    // with blck 100 code 0x18 gives 8*2*100 = 1600, while 0x20 gives
                    // (16*13333+5)*100/10000 = 2133.33, truncated to 2133.
                    if (nCPUDID == 0x14)//80/16
                    {
                        ratio = 5.0;
                        nDRAMFrequency = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                    }
                    else if (nCPUDID == 0x18)//128/16
                    {
                        ratio = 8.0;
                        nDRAMFrequency = (int)Convert.ToDouble(((ratio * 2) * 100 * 100) * blck / 10000);
                    }
                    else if (nCPUDID == 0x1c)//112/16
                    {
                        ratio = 7.0;
                        nDRAMFrequency = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                    }
                    else if (nCPUDID == 0x20)//128/16
                    {
                        ratio = 8.0;
                        nDRAMFrequency = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                    }
                    else if (nCPUDID == 0x24)//192/16
                    {
                        ratio = 12.0;
                        nDRAMFrequency = (int)Convert.ToDouble(((ratio * 2) * 100 * 100) * blck / 10000);
                    }
                    else if (nCPUDID == 0x28)//160/16
                    {
                        ratio = 10.0;
                        nDRAMFrequency = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                    }
                    else if (nCPUDID == 0x29)//164/16
                    {
                        ratio = 10.25;
                        nDRAMFrequency = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                    }
                    else if (nCPUDID == 0x2a)//224/16
                    {
                        ratio = 14.0;
                        nDRAMFrequency = (int)Convert.ToDouble(((ratio * 2) * 100 * 100) * blck / 10000);
                    }
                    else if (nCPUDID == 0x2b)//172/16
                    {
                        ratio = 10.75;
                        nDRAMFrequency = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                    }
                    else if (nCPUDID == 0x2c)//176/16
                    {
                        ratio = 11.0;
                        nDRAMFrequency = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                    }
                    else if (nCPUDID == 0x2d)//240/16
                    {
                        ratio = 15.0;
                        nDRAMFrequency = (int)Convert.ToDouble(((ratio * 2) * 100 * 100) * blck / 10000);
                    }
                    else if (nCPUDID == 0x2e)//184/16
                    {
                        ratio = 11.5;
                        nDRAMFrequency = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                    }
                    else if (nCPUDID == 0x2f)//188/16
                    {
                        ratio = 11.75;
                        nDRAMFrequency = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                    }
                    else if (nCPUDID == 0x30)//256/16
                    {
                        ratio = 16.0;
                        nDRAMFrequency = (int)Convert.ToDouble(((ratio * 2) * 100 * 100) * blck / 10000);
                    }
                    else if (nCPUDID == 0x31)//196/16
                    {
                        ratio = 12.25;
                        nDRAMFrequency = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                    }
                    else if (nCPUDID == 0x32)//200/16
                    {
                        ratio = 12.5;
                        nDRAMFrequency = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                    }
                    else if (nCPUDID == 0x33)//272/16
                    {
                        ratio = 17.0;
                        nDRAMFrequency = (int)Convert.ToDouble(((ratio * 2) * 100 * 100) * blck / 10000);
                    }
                    else if (nCPUDID == 0x34)//208/16
                    {
                        ratio = 13.0;
                        nDRAMFrequency = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                    }
                    else if (nCPUDID == 0x35)//212/16
                    {
                        ratio = 13.25;
                        nDRAMFrequency = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                    }
                    else if (nCPUDID == 0x36)//288/16
                    {
                        ratio = 18.0;
                        nDRAMFrequency = (int)Convert.ToDouble(((ratio * 2) * 100 * 100) * blck / 10000);
                    }
                    else if (nCPUDID == 0x37)//220/16
                    {
                        ratio = 13.75;
                        nDRAMFrequency = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                    }
                    else if (nCPUDID == 0x38)//224/16
                    {
                        ratio = 14.0;
                        nDRAMFrequency = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                    }
                    else if (nCPUDID == 0x39)//304/16
                    {
                        ratio = 19.0;
                        nDRAMFrequency = (int)Convert.ToDouble(((ratio * 2) * 100 * 100) * blck / 10000);
                    }
                    else if (nCPUDID == 0x3a)//232/16
                    {
                        ratio = 14.5;
                        nDRAMFrequency = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                    }
                    else if (nCPUDID == 0x3b)//236/16
                    {
                        ratio = 14.75;
                        nDRAMFrequency = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                    }
                    else if (nCPUDID == 0x3c)//320/16
                    {
                        ratio = 20.0;
                        nDRAMFrequency = (int)Convert.ToDouble(((ratio * 2) * 100 * 100) * blck / 10000);
                    }
                    else if (nCPUDID == 0x3d)//244/16
                    {
                        ratio = 15.25;
                        nDRAMFrequency = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                    }
                    else if (nCPUDID == 0x3e)//248/16
                    {
                        ratio = 15.5;
                        nDRAMFrequency = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                    }
                    else if (nCPUDID == 0x3f)//336/16
                    {
                        ratio = 21.0;
                        nDRAMFrequency = (int)Convert.ToDouble(((ratio * 2) * 100 * 100) * blck / 10000);
                    }
                    else
                    {
                        // Any code not listed, including 0 after both reads, is treated as ratio 8
                        // with the 13333 form. On this path a result of 0 therefore comes only
                        // from an exception: with blck 100 the value is 2133.
                        ratio = 8;
                        nDRAMFrequency = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                    }
                }
                catch
                {
                    nDRAMFrequency = 0;
                }

            }

            return (float)nDRAMFrequency;
        }
        /// <summary>
        /// Fills csItem with the display strings for one selection list and returns how many
        /// entries came from a vt list. Voltages appear in volts with four decimals, so 125000
        /// becomes "1.2500". An entry of -1 in Vol1, Vol2 and DDRRef5 is shown as the localized
        /// Auto text. Codes without a case, or with an empty case, leave csItem empty and return 0.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // Because the list is cleared first, Insert at index i works as an append. Row i of
            // csItem then matches entry i of the vt list, which is the position getVol, setVol and
            // IsWarningLevel use.
            csItem.Clear();

            int itemCount = 0;
            string strTemp;
            switch (Vol)
            {
                case 0:
                    itemCount = vt.GPURatio.Count();
                    for (int i = 0; i < itemCount; i++)
                    {
                        // GPU ratios get one decimal and multipliers two; neither list is divided
                        // by 100000.
                        strTemp = String.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, strTemp);
                    }
                    break;
                case 4:
                    itemCount = vt.Multiplier.Count();
                    for (int i = 0; i < itemCount; i++)
                    {
                        strTemp = String.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, strTemp);
                    }
                    break;
                case 5:
                    itemCount = vt.FSB.Count();
                    for (int i = 0; i < itemCount; i++)
                    {
                        strTemp = String.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, strTemp);
                    }
                    break;
                case 6:
                    itemCount = vt.Vol1.Count();
                    for (int i = 0; i < itemCount; i++)
                    {
                        if (vt.Vol1[i] == -1)
                            strTemp = String.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            strTemp = String.Format("{0:0.0000}", (vt.Vol1[i] / 100000.0));
                        csItem.Insert(i, strTemp);
                    }
                    break;
                case 7:
                    itemCount = vt.Vol2.Count();
                    for (int i = 0; i < itemCount; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            strTemp = String.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            strTemp = String.Format("{0:0.0000}", (vt.Vol2[i] / 100000.0));
                        csItem.Insert(i, strTemp);
                    }
                    break;
                case 8:
                    itemCount = vt.Vol3.Count();
                    for (int i = 0; i < itemCount; i++)
                    {
                        strTemp = String.Format("{0:0.0000}", (vt.Vol3[i] / 100000.0));
                        csItem.Insert(i, strTemp);
                    }
                    break;
                case 9:
                    itemCount = vt.Vol4.Count();
                    for (int i = 0; i < itemCount; i++)
                    {
                        strTemp = String.Format("{0:0.0000}", (vt.Vol4[i] / 100000.0));
                        csItem.Insert(i, strTemp);
                    }
                    break;
                case 10:
                    itemCount = vt.Vol5.Count();
                    for (int i = 0; i < itemCount; i++)
                    {
                        strTemp = String.Format("{0:0.0000}", (vt.Vol5[i] / 100000.0));
                        csItem.Insert(i, strTemp);
                    }
                    break;
                case 11:
                    itemCount = vt.Vol6.Count();
                    for (int i = 0; i < itemCount; i++)
                    {
                        strTemp = String.Format("{0:0.0000}", (vt.Vol6[i] / 100000.0));
                        csItem.Insert(i, strTemp);
                    }
                    break;
                case 17:
                    itemCount = vt.DDRRef.Count();
                    for (int i = 0; i < itemCount; i++)
                    {
                        strTemp = String.Format("{0:0.0000}", (vt.DDRRef[i] / 100000.0));
                        csItem.Insert(i, strTemp);
                    }
                    break;
                case 18://40/1
                case 19://40/2
                    // Codes 18 and 19 share DDRRef2, and codes 20 and 22 to 26 share DDRRef, so
                    // their selectors show identical choices even though setVol writes them to
                    // different devices.
                    itemCount = vt.DDRRef2.Count();
                    for (int i = 0; i < itemCount; i++)
                    {
                        strTemp = String.Format("{0:0.0000}", (vt.DDRRef2[i] / 100000.0));
                        csItem.Insert(i, strTemp);
                    }
                    break;
                case 20:
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                    itemCount = vt.DDRRef.Count();
                    for (int i = 0; i < itemCount; i++)
                    {
                        strTemp = String.Format("{0:0.0000}", (vt.DDRRef[i] / 100000.0));
                        csItem.Insert(i, strTemp);
                    }
                    break;
                case 21:
                    itemCount = vt.DDRRef5.Count();
                    for (int i = 0; i < itemCount; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            strTemp = String.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            strTemp = String.Format("{0:0.0000}", (vt.DDRRef5[i] / 100000.0));
                        csItem.Insert(i, strTemp);
                    }
                    break;
                case 59:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                    // The fan codes copy csFanCtl (100, 75, 50, 25 from buildTable); itemCount
                    // stays 0 for these codes.
                    for (int i = 0; i < csFanCtl.Count; i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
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
                default:
                    break;
            }
            return itemCount;
        }
        /// <summary>
        /// Returns a reading in volts, the cached value divided by 100000, and reports its index in
        /// the matching vt list through pos1. pos1 is set to 0 first, so codes that do no lookup
        /// report position 0. A lookup that misses reports -1. A fresh read happens only when
        /// bHWAction is true and SystemInfor returns text for the same code; otherwise the cached
        /// m_ value is returned.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        { 
            float nVol = 0;
            byte nSMBVal = 0;
            pos1 = 0;
            switch (Vol)
            {
                case 1:
                    if (bHWAction && SystemInfor(1) != "")
                    {
                        try
                        {
                            string str = "";
                            // A CMOS ratio that is positive and not 127 selects the computed path.
                            // Otherwise the GPUEngine text is used if it holds a value, and
                            // failing that the integrated-graphics frequency from the CPU service.
                            int nRatio = getCMOSFunc(2, ref str, false);
                            str = GPUEngine;
                            if (nRatio != 127 && nRatio > 0)
                            {
                                uint[] buffer = new uint[4];
                                Class_MSICPUService.CPUID(ref buffer, 1);
                                int nValue = 0;
                                uint nCPUFamilyModel = 0;
                                if (buffer != null)
                                {
                                    nCPUFamilyModel = buffer[0] & 0xfff0f0;
                                }
                                if (nCPUFamilyModel == 0x0610f0)
                                    nValue = 1;
                                else if (nCPUFamilyModel == 0x0610f8)
                                    nValue = 2;
                                else if (nCPUFamilyModel == 0x0630f0 || nCPUFamilyModel == 0x0630f8)
                                    nValue = 3;
                                else if (nCPUFamilyModel == 0x0700f0)
                                    nValue = 4;
                                else
                                    nValue = 0;

                                uint dwSMBBaseAddress = 0xC001400C;
                                // Bits 13..18 of this SMU register, plus 16, times the CPU clock
                                // give fGPU. nFixGPU then becomes fGPU*100/(nRatio*25) rounded
                                // half up: the value is scaled by an extra 100, and a remainder of
                                // 50 or more bumps it. Example: a field of 24 and a clock of 100
                                // give fGPU 4000; with nRatio 12, 40000000/300 = 133333, remainder
                                // 33, so the result is 1333. The int cast applies to fGPU before
                                // the multiply.
                                uint FGPU = Class_MSICPUService.READ_SMU(dwSMBBaseAddress, 0);
                                FGPU = (FGPU >> 13) & 0x3f;
                                float fGPU = (float)(FGPU + 16) * (float)getCPUClock(true);
                                uint DID = 0;
                                DID = (Class_MSICPUService.READ_SMU(0xC00160D8, 0) & 0xfe000000) >> 25;

                                int nFixGPU = (int)fGPU * 10000 / (nRatio * 25);
                                if ((nFixGPU % 100) >= 50)
                                    nFixGPU += 100;
                                nFixGPU /= 100;
                                m_GPUFrequency = nFixGPU * VOLT_UNIT;
                            }
                            else if (!str.Equals((string)Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(str))
                            {
                                // Text such as "800MHz" becomes 800 and is stored as 80000000, on
                                // the same scale as the voltage values, so the final division by
                                // 100000 returns 800.
                                str = str.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(str) * 100000f;
                            }
                            else
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000f;

                        }
                        catch
                        {
                            m_GPUFrequency = 0;
                        }
                    }
                    nVol = m_GPUFrequency;
                    break;
                case 6:
                    if (bHWAction && SystemInfor(6) != "")
                    {
                        // Until setVol has written [VOL] CPU = on, the core voltage comes from
                        // BIOS settings, queried on the first call only. After that flag is set,
                        // the regulator is read on every call.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            bool bSmbusLink = false;
                            // bBIOSRead records whether this is the first call. bFirstGetVol is
                            // cleared inside the block, but the second scaling step below still
                            // needs to know.
                            bool bBIOSRead = bFirstGetVol;
                            // Without this platform flag no query runs and m_Vol1 becomes -1, the
                            // Auto entry at index 0 of vt.Vol1.
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)  //if raven ridge
                            {
                                if (bFirstGetVol) // Get voltage prepare, only once
                                {
                                    List<string> bios_list = new List<string>();
                                    bool bExist1 = false;
                                    bool bExist2 = false;
                                    bool bExist3 = false;
                                    bool bExist4 = false;
                                    bool bExist5 = false;
                                    bool bExist6 = false;
                                    bool bExist7 = false;

                                    string strVol1 = "0";
                                    string strVol2 = "0";
                                    string strVol3 = "0";
                                    string strVol4 = "0";
                                    string strVol5 = "0";
                                    string strVol6 = "0";
                                    string strVol7 = "0";

                                    // The override item is tried first. If it exists, its
                                    // positions 2 to 4 are read; otherwise positions 1 to 3 of the
                                    // plain core-voltage item are read. Thread.CurrentThread.Join
                                    // with a timeout only blocks this thread for that many
                                    // milliseconds between queries.
                                    strVol4 = Class_MSIBIOSDataService.GetBIOSC(ref bios_list, "Override CPU Core Voltage", "Overclocking", ref bExist4, "", "", 1);
                                    Thread.CurrentThread.Join(50);
                                    if (bExist4)
                                    {
                                        strVol5 = Class_MSIBIOSDataService.GetBIOSC(ref bios_list, "Override CPU Core Voltage", "Overclocking", ref bExist5, "false", "false", 2);
                                        Thread.CurrentThread.Join(50);
                                        strVol6 = Class_MSIBIOSDataService.GetBIOSC(ref bios_list, "Override CPU Core Voltage", "Overclocking", ref bExist6, "false", "false", 3);
                                        Thread.CurrentThread.Join(50);
                                        strVol7 = Class_MSIBIOSDataService.GetBIOSC(ref bios_list, "Override CPU Core Voltage", "Overclocking", ref bExist7, "false", "false", 4);
                                    }
                                    else
                                    {
                                        strVol1 = Class_MSIBIOSDataService.GetBIOSC(ref bios_list, "CPU Core Voltage", "Overclocking", ref bExist1, "", "", 1);
                                        Thread.CurrentThread.Join(100);
                                        strVol2 = Class_MSIBIOSDataService.GetBIOSC(ref bios_list, "CPU Core Voltage", "Overclocking", ref bExist2, "false", "false", 2);
                                        Thread.CurrentThread.Join(100);
                                        strVol3 = Class_MSIBIOSDataService.GetBIOSC(ref bios_list, "CPU Core Voltage", "Overclocking", ref bExist3, "false", "false", 3);
                                        Thread.CurrentThread.Join(100);
                                    }

                                    // The first value that is neither "0" nor "Auto" wins, checked
                                    // in the order 1 to 7, and is multiplied by 10. If every value
                                    // is 0 or Auto, the regulator is read instead and the reading
                                    // is marked as coming from SMBus, so it gets snapped to the
                                    // list below.
                                    if (bExist1 || bExist2 || bExist3 || bExist4 || bExist5 || bExist6 || bExist7)
                                    {
                                        if (!strVol1.Equals("0") && !strVol1.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(strVol1) * 10;
                                        else if (!strVol2.Equals("0") && !strVol2.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(strVol2) * 10;
                                        else if (!strVol3.Equals("0") && !strVol3.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(strVol3) * 10;
                                        else if (!strVol4.Equals("0") && !strVol4.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(strVol4) * 10;
                                        else if (!strVol5.Equals("0") && !strVol5.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(strVol5) * 10;
                                        else if (!strVol6.Equals("0") && !strVol6.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(strVol6) * 10;
                                        else if (!strVol7.Equals("0") && !strVol7.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(strVol7) * 10;
                                        else
                                            m_Vol1 = 0;

                                        if (m_Vol1 == 0)
                                        {
                                            m_Vol1 = up9505.getVCoreVoltage((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV);
                                            bSmbusLink = true;
                                        }
                                    }
                                    else
                                    {
                                        // When no BIOS item exists, the regulator is read. A
                                        // reading that is not positive is stored as 0 and leaves
                                        // bSmbusLink false.
                                        m_Vol1 = up9505.getVCoreVoltage((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV);
                                        if (m_Vol1 > 0)
                                            bSmbusLink = true;
                                        else
                                            m_Vol1 = 0;
                                    }
                                    // Cleared only on this path, so the BIOS query runs once, on
                                    // the first call that reaches it. Later calls keep the cached
                                    // m_Vol1 and look it up exactly.
                                    bFirstGetVol = false;
                                }
                            }
                            else
                                m_Vol1 = -1;

                            // A regulator reading is rarely an exact list entry, so it is replaced
                            // by the vt.Vol1 entry for which GetVoltageDiscount against the
                            // reading is smallest. OrderBy is stable, so on a tie the earliest
                            // entry wins.
                            if (bSmbusLink)
                            {
                                pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                {
                                    m_Vol1 = vt.Vol1[pos1];
                                }
                            }
                            else
                            {
                                // BIOS and cached values must match an entry exactly. On the first
                                // call, a positive value that is not found is multiplied by 10
                                // once more. If StringToInt returned 1250, the first scaling gives
                                // 12500, which is not in the list, and the second gives 125000,
                                // found at index 29 (28 steps of 1250 above 90000, after the Auto
                                // slot). A second miss leaves pos1 at -1.
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                                if (bBIOSRead && m_Vol1 > 0 && pos1 < 0)
                                {
                                    m_Vol1 *= 10;
                                    pos1 = vt.Vol1.IndexOf(m_Vol1);
                                }
                            }
                        }
                        else
                        {
                            m_Vol1 = up9505.getVCoreVoltage((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV);
                            // After setVol has set the INI flag, every reading is snapped to the
                            // closest vt.Vol1 entry in the same way as the SMBus branch above.
                            pos1 = vt.Vol1.IndexOf((int)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                            {
                                m_Vol1 = vt.Vol1[pos1];
                            }
                        }
                    }
                    nVol = m_Vol1;
                    break;
                case 7:
                    if (bHWAction && SystemInfor(7) != "")
                    {
                        // The NB/SoC value always comes from the regulator and is snapped to the
                        // closest vt.Vol2 entry. m_Vol2 therefore always holds a list value.
                        m_Vol2 = up9505.getNBVoltage((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV);
                        pos1 = vt.Vol2.IndexOf((int)vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                        {
                            m_Vol2 = vt.Vol2[pos1];
                        }
                    }
                    nVol = m_Vol2;
                    break;
                case 8:
                    if (bHWAction && SystemInfor(8) != "")
                    {
                        // A raw 128 has no entry in vt.Vol3ToSMBVal and is read as 0, the code
                        // getVolDefault also uses for its default. A code that is not in the list
                        // leaves pos1 at -1 and m_Vol3 unchanged.
                        nSMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 1));
                        if (nSMBVal == 128)
                            nSMBVal = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(nSMBVal);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                        {
                            m_Vol3 = vt.Vol3[pos1];
                        }
                    }
                    nVol = m_Vol3;
                    break;
                case 9:
                    if (bHWAction && SystemInfor(9) != "")
                    {
                        // Here the mapping runs the other way: a raw 0 becomes 128, the first code
                        // of the upper segment. That code is 121000 at index 41, the entry
                        // getVolDefault returns for this code.
                        nSMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 3));
                        if (nSMBVal == 0)
                            nSMBVal = 128;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(nSMBVal);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                        {
                            m_Vol4 = vt.Vol4[pos1];
                        }
                    }
                    nVol = m_Vol4;
                    break;
                case 10:
                    if (bHWAction && SystemInfor(10) != "")
                    {
                        // Uses the same 128-to-0 mapping as code 8. Code 0 is index 31 of vt.Vol5,
                        // which holds 120000.
                        nSMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x50, 2));
                        if (nSMBVal == 128)
                            nSMBVal = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(nSMBVal);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                        {
                            m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    nVol = m_Vol5;
                    break;
                case 11:
                    if (bHWAction && SystemInfor(11) != "")
                    {
                        // The VRAM helper returns the list index itself, not a raw code. Only an
                        // index within range updates m_Vol6.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                        {
                            m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    nVol = m_Vol6;
                    break;
                case 17:
                    if (bHWAction && SystemInfor(17) != "")
                    {
                        // A raw 128 is read as code 0, which is index 126 of vt.DDRRef (250000).
                        nSMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 3));
                        if (nSMBVal == 128)
                            nSMBVal = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(nSMBVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                        {
                            m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    nVol = m_RefVol1;
                    break;
                case 18:
                    if (bHWAction && SystemInfor(18) != "")
                    {
                        // A raw 0 maps to 128 here. setVol writes list code 128 as 0 for codes 18
                        // and 19, so a value survives the write and read-back unchanged.
                        nSMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 1));
                        if (nSMBVal == 0)
                            nSMBVal = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(nSMBVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                        {
                            m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }
                    nVol = m_RefVol2;
                    break;
                case 19:
                    if (bHWAction && SystemInfor(19) != "")
                    {
                        nSMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 2));
                        if (nSMBVal == 0)
                            nSMBVal = 128;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(nSMBVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                        {
                            m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }
                    nVol = m_RefVol3;
                    break;
                case 20:
                    if (bHWAction && SystemInfor(20) != "")
                    {
                        // Codes 20 and 22 map a raw 64 to 0, not 128.
                        nSMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 2));
                        if (nSMBVal == 64)
                            nSMBVal = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(nSMBVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                        {
                            m_RefVol4 = vt.DDRRef[pos1];
                        }
                    }
                    nVol = m_RefVol4;
                    break;
                case 21:
                    if (bHWAction && SystemInfor(21) != "")
                    {
                    }
                    nVol = m_RefVol5;
                    break;
                case 22:
                    if (bHWAction && SystemInfor(22) != "")
                    {
                        nSMBVal = Convert.ToByte(Class_MSISMBService.ByteRead(0xff, 0xff));
                        if (nSMBVal == 64)
                            nSMBVal = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(nSMBVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                        {
                            m_RefVol6 = vt.DDRRef[pos1];
                        }
                    }
                    nVol = m_RefVol6;
                    break;
                case 42:
                    if (bHWAction && SystemInfor(42) != "")
                    {
                        // hw_GetnVolt readings are multiplied by 100 here and divided by 100000 on
                        // return, so the result is the raw reading divided by 1000; a reading of
                        // 1200 comes back as 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    nVol = m_HWVol1 * 100;
                    break;
                case 43:
                    if (bHWAction && SystemInfor(43) != "")
                    {
                        // Retries while the reading is 0 or negative. The check after each read
                        // allows at most seven reads in total and stops at the first positive one,
                        // keeping the last reading if none is positive. Codes 43 and 46 double the
                        // raw value before it is tested.
                        int i = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol2 <= 0);
                    }
                    nVol = m_HWVol2 * 100;
                    break;
                case 44:
                    if (bHWAction && SystemInfor(44) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol3 <= 0);
                    }
                    nVol = m_HWVol3 * 100;
                    break;
                case 45:
                    if (bHWAction && SystemInfor(45) != "")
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
                    nVol = m_HWVol4 * 100;
                    break;
                case 46:
                    if (bHWAction && SystemInfor(46) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140) * 2;
                            if (i > 5)
                                break;
                            i++;
                        } while (m_HWVol5 <= 0);
                    }
                    nVol = m_HWVol5 * 100;
                    break;
                case 47:
                    if (bHWAction && SystemInfor(47) != "")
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
                    nVol = m_HWVol6 * 100;
                    break;
                case 48:
                    if (bHWAction && SystemInfor(48) != "")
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
                    nVol = m_HWVol7 * 100;
                    break;
                case 2://Ref CLK
                    break;
                case 3:
                    break;
                case 4://CPU Ratio

                    break;
                case 5://BCLK
                    break;
                case 12://PCIE Ratio
                    break;
                case 13://PCIE Freqency
                    break;
                case 14://D1
                    break;
                case 15://D2
                    break;
                case 16://DDRREF
                    break;
                default:
                    break;
            }
            // A cached -1 (the Auto entry) comes back as -0.00001, not as a separate marker.
            return (nVol / 100000f);
        }
        /// <summary>
        /// Returns the list index of each control's default entry, or -1 when that value is missing
        /// or the code has no case; the type is double only because of the override. With the lists
        /// built here, 6 and 7 give 0 (Auto), 8 gives 20 (105000) in the default layout or 5
        /// (90000) in the family layout, 9 gives 41 (121000), 10 gives 31 (120000), 11 gives 200
        /// (150000) and 17 gives 126 (250000).
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double P = -1;
            switch (Vol)
            {
                case 4:
                    // The CPU default ratio must equal a vt.Multiplier entry exactly, because
                    // IndexOf compares for equality.
                    P = vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
                    break;
                case 6:
                    P = vt.Vol1.IndexOf(-1);
                    break;
                case 7:
                    P = vt.Vol2.IndexOf(-1);
                    break;
                case 8:
                    P = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case 9:
                    P = vt.Vol4.IndexOf(121000);
                    break;
                case 10:
                    P = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case 11:
                    P = vt.Vol6.IndexOf(150000);
                    break;
                case 17:
                    P = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case 18:
                    // With DDRRef2 built from a midpoint of 40000 (see buildRefVolTable2), 60500
                    // is that midpoint plus 41 steps of 500. That puts it at index 56 + 41 = 97.
                    P = vt.DDRRef2.IndexOf(60500);
                    break;
                case 19:
                    P = vt.DDRRef2.IndexOf(60500);
                    break;
                case 20:
                    P = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case 21:
                    P = vt.DDRRef5ToSMBVal.IndexOf(0x00);
                    break;
                case 22:
                    P = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
            }
            return P;
        }

        /// <summary>
        /// Tells whether the entry at pos in Vtype's list reaches its upper limit. Vtype is a
        /// Cmd_Code value (5100000 and up), not one of getVol's small codes, and pos must be a
        /// valid index. The core, NB, SoC, AUXVDD, VREFDQ, VREFCA and channel-A checks use &gt;=;
        /// the rest use &gt;, so 180700 in vt.Vol5 does not warn. vt.Vol1 warns from 145000, index
        /// 45, onward, and its Auto entry -1 never warns.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bWarnLvl = false;
            switch (Vtype)
            {
                case (int)Cmd_Code.FSB_INDEX:
                    break;
                case (int)Cmd_Code.CPU_CORE_VOL_INDEX:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bWarnLvl = true;
                    break;
                case (int)Cmd_Code.CPU_NB_VOL_INDEX:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bWarnLvl = true;
                    break;
                case (int)Cmd_Code.CPU_SOC_VOL_INDEX:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bWarnLvl = true;
                    break;
                case (int)Cmd_Code.CPU_AUXVDD_VOL_INDEX:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bWarnLvl = true;
                    break;
                case (int)Cmd_Code.CPU_CLDO_VOL_INDEX:
                    if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bWarnLvl = true;
                    break;
                case (int)Cmd_Code.CPU_VPDDG_VOL_INDEX:
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bWarnLvl = true;
                    break;
                case (int)Cmd_Code.DRAM_VREFDQ_VOL_INDEX:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWarnLvl = true;
                    break;
                case (int)Cmd_Code.DRAM_VREFCA_VOL_INDEX:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bWarnLvl = true;
                    break;
                case (int)Cmd_Code.DIMM_VREFDQ_CHA_VOL_INDEX:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol3_Upper)
                        bWarnLvl = true;
                    break;
                case (int)Cmd_Code.DRAM_VDDP_VOL_INDEX:
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWarnLvl = true;
                    break;
                case (int)Cmd_Code.DRAM_VDDP2_VOL_INDEX:
                    if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWarnLvl = true;
                    break;
                case (int)Cmd_Code.DRAM_DIMMREF_VOL_INDEX:
                    bWarnLvl = false;
                    break;
                default:
                    break;
            }
            return bWarnLvl;
        }
        /// <summary>
        /// Reports the index range treated as normal for Vtype. For most lists, maxIndex is the
        /// entry for which GetVoltageDiscount against the upper limit is smallest, and minIndex is
        /// 0. Vol5 and Vol6 take minIndex from their lower limits in the same way. NB/SoC returns 0
        /// for both, and an unlisted Vtype leaves both arguments as they were passed in.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int s;
            switch (Vtype)
            {
                case (int)Cmd_Code.FSB_INDEX:
                    // FSB limits must match a vt.FSB entry exactly as floats. If they do not, the
                    // range falls back to the first and last index.
                    minIndex = vt.FSB.IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;
                case (int)Cmd_Code.CPU_CORE_VOL_INDEX:
                    int v1 = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    // The looked-up value comes from the list itself. 145000 is in vt.Vol1 at
                    // index 45.
                    maxIndex = vt.Vol1.IndexOf(v1) > -1 ? vt.Vol1.IndexOf(v1) : 0;
                    minIndex = 0;
                    break;
                case (int)Cmd_Code.CPU_NB_VOL_INDEX:
                    maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)Cmd_Code.CPU_SOC_VOL_INDEX:
                    // 120000 is index 35 in both VDDP layouts: 105000 plus 15 steps at index 20,
                    // or 90000 plus 30 steps at index 5.
                    int v3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    maxIndex = vt.Vol3.IndexOf(v3) > -1 ? vt.Vol3.IndexOf(v3) : 0;
                    minIndex = 0;
                    break;
                case (int)Cmd_Code.CPU_AUXVDD_VOL_INDEX:
                    // 146000 is index 66 of vt.Vol4: 121000 sits at index 41, and 146000 is 25
                    // steps of 1000 above it.
                    int v4 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    maxIndex = vt.Vol4.IndexOf(v4) > -1 ? vt.Vol4.IndexOf(v4) : 0;
                    minIndex = 0;
                    break;
                case (int)Cmd_Code.CPU_CLDO_VOL_INDEX:
                    int v5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    maxIndex = vt.Vol5.IndexOf(v5) > -1 ? vt.Vol5.IndexOf(v5) : 0;
                    s = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Lower, p)).First();
                    minIndex = vt.Vol5.IndexOf(s) > -1 ? vt.Vol5.IndexOf(s) : 0;
                    break;
                case (int)Cmd_Code.CPU_VPDDG_VOL_INDEX:
                    int v6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    maxIndex = vt.Vol6.IndexOf(v6) > -1 ? vt.Vol6.IndexOf(v6) : 0;
                    s = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Lower, p)).First();
                    minIndex = vt.Vol6.IndexOf(s) > -1 ? vt.Vol6.IndexOf(s) : 0;
                    break;
                case (int)Cmd_Code.DRAM_VREFDQ_VOL_INDEX:
                    int v7 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    maxIndex = vt.DDRRef.IndexOf(v7) > -1 ? vt.DDRRef.IndexOf(v7) : 0;
                    minIndex = 0;
                    break;
                case (int)Cmd_Code.DRAM_VREFCA_VOL_INDEX:
                    int v8 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    maxIndex = vt.DDRRef2.IndexOf(v8) > -1 ? vt.DDRRef2.IndexOf(v8) : 0;
                    minIndex = 0;
                    break;
                case (int)Cmd_Code.DIMM_VREFDQ_CHA_VOL_INDEX:
                    int v9 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol3_Upper, p)).First();
                    maxIndex = vt.DDRRef2.IndexOf(v9) > -1 ? vt.DDRRef2.IndexOf(v9) : 0;
                    minIndex = 0;
                    break;
                case (int)Cmd_Code.DRAM_VDDP_VOL_INDEX:
                    int v10 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    maxIndex = vt.DDRRef.IndexOf(v10) > -1 ? vt.DDRRef.IndexOf(v10) : 0;
                    minIndex = 0;
                    break;
                case (int)Cmd_Code.DRAM_VDDP2_VOL_INDEX:
                    int v11 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    maxIndex = vt.DDRRef5.IndexOf(v11) > -1 ? vt.DDRRef5.IndexOf(v11) : 0;
                    minIndex = 0;
                    break;
                default:
                    break;
            }
        }
        #endregion
        #region Override function-build table
        /// <summary>
        /// Index 0 is -1, the Auto choice. The values then start at 90000 and rise by 1250 per
        /// pass, since weight grows by 2 and is multiplied by 625. The loop ends only when Temp
        /// equals iVolHighBound exactly, so the bounds must stay a whole number of 1250 steps
        /// apart. Here 52 steps give 53 voltages, 54 entries in all, ending at 155000.
        /// </summary>
        private void buildVolTable1()
        {
            //initial voltage vcore
            long iVolLowBound = 90000;
            long iVolHighBound =  155000;
            long Temp = 0;
            int weight = 0;

            vt.Vol1.Add(-1);
            do
            {
                Temp = iVolLowBound + 625L * weight;
                vt.Vol1.Add(Temp);
                weight += 2;
            }
            while (Temp != iVolHighBound);
        }
        /// <summary>
        /// Uses the same scheme from 90000 to 130000: 32 steps of 1250 give 33 voltages plus the
        /// Auto slot, 34 entries. Both bounds must again be a whole number of 1250 steps apart for
        /// the loop to end.
        /// </summary>
        private void buildVolTable2()
        {
            //initial voltage NB/SoC
            long iVolLowBound = 90000;
            long iVolHighBound = 130000;
            long Temp = 0;
            int weight = 0;

            vt.Vol2.Add(-1);
            do
            {
                Temp = iVolLowBound + 625L * weight;
                vt.Vol2.Add(Temp);
                weight += 2;
            }
            while (Temp != iVolHighBound);
        }
        /// <summary>
        /// Builds vt.Vol3 and its codes in two segments with 1000 per code. By default, codes 148
        /// down to 129 give 85000 to 104000 (20 entries), then codes 0 to 45 give 105000 to 150000.
        /// The family branch shortens the first segment to codes 133..129 (85000..89000) and
        /// lengthens the second to codes 0..60 (90000..150000). Both layouts have 66 entries.
        /// </summary>
        private void buildVolTable3()
        {
            //initial soc
            int nOriginalIndex = 148;// 0x94;
            int nCeilingIndex = 129;//0x81;

            long iSoCCeilingVoltage = 85000;//0.85V
            long iSoCMidVoltage = 104000;//1.04V

            int nStartIndex = 0;//0x00;
            int nEndIndex = 45;//0x2d;

            long iSoCMaxVoltage = 105000;//1.05V
            long iSoCFloorVoltage = 150000;//1.50V


            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                nOriginalIndex = 133;// 0x85;
                nCeilingIndex = 129;//0x81;

                iSoCCeilingVoltage = 85000;//0.85V
                iSoCMidVoltage = 89000;//0.89V

                nStartIndex = 0;//0x00;
                nEndIndex = 60;//0x3c;

                iSoCMaxVoltage = 90000;//0.9V
                iSoCFloorVoltage = 150000;//1.50V
            }

            for (int i = nOriginalIndex; i >= nCeilingIndex; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                // The numerator and the denominator are both negative, and Math.Abs keeps the step
                // positive. With the defaults, code 140 gives 85000 + |(-8)*19000/(-19)| = 93000.
                vt.Vol3.Add(iSoCCeilingVoltage + Math.Abs(((i - nOriginalIndex) * (iSoCMidVoltage - iSoCCeilingVoltage) / (nCeilingIndex - nOriginalIndex))));
            }

            for (int i = nStartIndex; i <= nEndIndex; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(iSoCMaxVoltage + Math.Abs(((i - nStartIndex) * (iSoCFloorVoltage - iSoCMaxVoltage) / (nEndIndex - nStartIndex))));
            }
        }
        /// <summary>
        /// Codes 41 down to 1 give 80000 to 120000 in steps of 1000, then codes 128 to 207 give
        /// 121000 to 200000. That is 121 entries, with 121000 at index 41. The lock and the flag
        /// make the first caller build both lists while every later caller returns at once,
        /// whichever thread arrives first.
        /// </summary>
        private void buildVolTable4()
        {
            //initial Auxvdd
            lock (thisLock)
            {
                if (!bBuildVol4)
                {
                    bBuildVol4 = true;
                    long iVolCeilingVoltage;
                    int nOriginalIndex = 41;
                    for (int i = nOriginalIndex; i >= 1; i--)
                    {
                        // Example: code 30 gives 80000 + |(-11)*40000/(-40)| = 91000.
                        iVolCeilingVoltage = 80000 + Math.Abs((i - 41) * 40000 / -40);
                        vt.Vol4ToSMBVal.Add(i);
                        vt.Vol4.Add(iVolCeilingVoltage);
                    }

                    long iVolMinVoltage;
                    nOriginalIndex = 127 + 1;
                    for (int i = nOriginalIndex; i <= 207; i++)
                    {
                        iVolMinVoltage = 121000 + Math.Abs((i - nOriginalIndex) * 79000 / 79);
                        vt.Vol4ToSMBVal.Add(i);
                        vt.Vol4.Add(iVolMinVoltage);
                    }
                }
            }
        }
        /// <summary>
        /// Codes 159 down to 129 rise from 78600 by 40000/30 per code, using integer division: code
        /// 158 gives 79933 and code 129 gives 118600. Codes 0 to 127 then go from 120000 to 289300,
        /// making 159 entries. Code 128 is absent, and getVol reads a raw 128 as 0.
        /// </summary>
        private void buildVolTable5()
        {
            //initial v18
            int nOriginalIndex = 159;// 0x9f;
            for (int i = nOriginalIndex; i >= 129; i--)
            {
                long iVolCeilingVoltage = 78600 + Math.Abs((i - 159) * 40000 / -30);
                vt.Vol5ToSMBVal.Add((int)(byte)i);
                vt.Vol5.Add(iVolCeilingVoltage);
            }

            for (int i = 0; i <= 127; i++)
            {
                long iVolMinVoltage = 120000 + Math.Abs((i * 169300) / 127);
                vt.Vol5ToSMBVal.Add((int)(byte)i);
                vt.Vol5.Add(iVolMinVoltage);
            }
        }
        /// <summary>
        /// Builds 508 entries from the index alone with ((i - 200) * 400 + 90000) * 5 / 3 in whole
        /// numbers. Index 0 is 16666, index 200 is 150000 (the getVolDefault choice) and index 507
        /// is 354666. There is no code list, because getVol takes the index straight from
        /// hw_getVRAM.
        /// </summary>
        private void buildVolTable6()
        {
            //initial display voltage
            long VDD_DisplayLongVoltage = 90000L;

            for (int i = 0; i < 508; i++)
            {
                VDD_DisplayLongVoltage = ((i - 200) * 400L + 90000L) * 5L / 3L;
                vt.Vol6.Add(VDD_DisplayLongVoltage);
            }
        }
        /// <summary>
        /// Builds the list for one SYSTEMINFOR index. Voltage lists are built only when SystemInfor
        /// gives that item a label, so unsupported items keep empty lists and getVolCount returns 0
        /// for them. The constructor runs this for different indexes at the same time.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPURATIO:
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.CPURATIO:
                    // The flag passed is true only when the board name, uppercased, equals the
                    // literal tested here.
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor((int)SYSTEMINFOR.MAINBOARD_MANUFACTORY).ToUpper() == "Z68");
                    break;
                case (int)SYSTEMINFOR.BCLK:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.VOL1:
                    if (SystemInfor((int)SYSTEMINFOR.VOL1) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.VOL2:
                    if (SystemInfor((int)SYSTEMINFOR.VOL2) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    if (SystemInfor((int)SYSTEMINFOR.VOL3) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.VOL4:
                    if (SystemInfor((int)SYSTEMINFOR.VOL4) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    if (SystemInfor((int)SYSTEMINFOR.VOL5) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    if (SystemInfor((int)SYSTEMINFOR.VOL6) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.REFVOL1:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL1) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.REFVOL2:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL2) != "")
                        buildRefVolTable2();
                    break;
                case (int)SYSTEMINFOR.REFVOL3:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL3) != "")
                        buildRefVolTable3();
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL5) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    string st;
                    // Adds fifty entries, from "100 rpm" to "5000 rpm".
                    for (int i = 1; i <= 50; i++)
                    {
                        st = i * 100 + " rpm";
                        csFanThreshold.Add(st);
                    }
                    break;
                case (int)SYSTEMINFOR.FAN_CTL1:
                case (int)SYSTEMINFOR.FAN_CTL2:
                    // These four percentages are the list that getVolCount copies for fan codes 59
                    // to 64.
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
        /// Codes 254 down to 129 give 124000 to 249000 in steps of 1000 (126 entries), then codes 0
        /// to 127 give 250000 to 377000 (128 entries). Code 0, which is both the default and what a
        /// raw 128 reads as, sits at index 126 with 250000.
        /// </summary>
        private void buildRefVolTable()
        {
            int iOriginalRef1Index = 0xfe;
            for (int i = iOriginalRef1Index; i >= 0x81; i--)
            {
                long iRef1Voltage = 124000 + Math.Abs((i - 0xfe) * 125000 / -125); //1.24-2.5
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(iRef1Voltage);

            }

            for (int i = 0x00; i <= 0x7f; i++)
            {
                long lgRef1WeightVoltage = i * 127000L;

                long iRef1Voltage = 250000 + Math.Abs(lgRef1WeightVoltage / 127);
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(iRef1Voltage);

            }
        }
        /// <summary>
        /// Builds vt.DDRRef2 around arop, half of the vt.Vol4 entry at position a. buildVolTable4
        /// is called first, so vt.Vol4 exists even if the VOL4 builder has not run yet. getVol
        /// receives Cmd_Code.CPU_AUXVDD_VOL_INDEX (5100004), which matches no case there, so only
        /// its pos1 = 0 reset applies. a is therefore 0, and arop is vt.Vol4[0] / 2 = 40000.
        /// </summary>
        private void buildRefVolTable2()
        {
            int a=0;
            buildVolTable4();
            getVol((int)Cmd_Code.CPU_AUXVDD_VOL_INDEX, ref a,true);

            long arop = a >= 0 ? (vt.Vol4[a] / 2) : 60000;

            int nFloorIndex = 1;
            long Vol1CeilingLong = arop - 500;
            int nMidIndex = 128;
            long Vol1MidLong = arop;
            // Clearing first makes a repeat call rebuild both lists rather than append to them.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear ();
            #region SRAM <= 1.233V

            // First segment: codes nCeilingIndex down to 1 rise in steps of 500 from 12000 to
            // Vol1CeilingLong. With arop 40000, Vol1CeilingLong is 39500 and nCeilingIndex is
            // 27500/500 + 1 = 56, so code 56 is 12000 and code 1 is 39500. Codes above 0x7f would
            // be capped at 0x7f.
            int nCeilingIndex = (int)(Vol1CeilingLong - 12000) / 500 + 1;

            for (int i = nCeilingIndex; i >= nFloorIndex; i--)
            {
                vt.DDRRef2ToSMBVal.Add((i > 0x7f ) ? 0x7f : i );
                vt.DDRRef2.Add(12000 + Math.Abs(((i - nCeilingIndex) * (Vol1CeilingLong - 12000) / (nFloorIndex - nCeilingIndex))));
            }
            #endregion

            #region 1.233 ~ Meg. V = 60~123.5V
            // Second segment: codes 128 to nMaxIndex climb from Vol1MidLong to 123500 in steps of
            // 500. With arop 40000, nMaxIndex is 83500/500 + 128 = 295, giving 168 entries. Codes
            // above 0xfe are clamped, so indexes for 254 through 295 share code 0xfe, and getVol's
            // IndexOf on a raw 254 finds the first of them (103000).
            int nMaxIndex = (int)(123500 - Vol1MidLong) / 500 + nMidIndex;

            for (int i = nMidIndex; i <= nMaxIndex; i++)
            {
                vt.DDRRef2ToSMBVal.Add((i > 0xfe) ? 0xfe : i);
                vt.DDRRef2.Add(Vol1MidLong + Math.Abs(((i - 0x80) * (123500 - Vol1MidLong) / (nMaxIndex - 0x80))));
            }
            #endregion
        }
        /// <summary>
        /// Fills vt.DDRRef3 from fixed bounds. Codes 96 down to 1 give 12000 to 59500 in steps of
        /// 500. Codes 128 to 255 give 60000 to 123500, since nMaxIndex is 63500/500 + 128 = 255.
        /// </summary>
        private void buildRefVolTable3()
        {
            #region SRAM <= 1.233V
            long Vol1CeilingLong = 59500;

            int nCeilingIndex = 96;

            for (int i = nCeilingIndex; i > 0; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs(((i - 96) * (Vol1CeilingLong - 12000) / -95)));
            }
            #endregion

            int Vol1MinLong = 60000;
            #region 1.233 ~ Meg. V = 60~123.5V
            int nMaxIndex = (int)(123500 - Vol1MinLong) / 500 + 128;
            for (int i = 128; i <= nMaxIndex; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(Vol1MinLong + Math.Abs((((i - 128)) * (123500 - Vol1MinLong) / (nMaxIndex - 128))));
            }
            #endregion
        }

        private void buildRefVolTable5()
        {
        }
#endregion
#region Override function-set voltage
        /// <summary>
        /// Programs the core regulator over SMBus. Register 0x53 gets 0x5A before the changes and
        /// 0xFF after them. Bit 5 (0x20) of register 0x00 is set for a non-zero pos and cleared for
        /// pos 0 by read-modify-write, so its other bits survive. Register 0x13 then gets 0x58 for
        /// pos 0, or the code from vt.Vol1ToSMBVal.
        /// </summary>
        public void SetVCore(int pos)
        {
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x53, 0x5A);

            byte nCurSMBVal = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00);
            if (pos > 0)
                nCurSMBVal |= 0x20;
            else
                nCurSMBVal &= 0xdf;
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00, nCurSMBVal);

            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x13, pos == 0 ? 0x58 : vt.Vol1ToSMBVal[pos]);

            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x53, 0xFF);
        }
        /// <summary>
        /// Runs the same sequence on the NB/SoC regulator, using bit 5 of register 0x20 and putting
        /// the value in register 0x32.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x53, 0x5A);

            byte nCurSMBVal = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20);
            if (pos > 0)
                nCurSMBVal |= 0x20;
            else
                nCurSMBVal &= 0xdf;
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20, nCurSMBVal);

            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x32, pos == 0 ? 0x58 : vt.Vol2ToSMBVal[pos]);

            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x53, 0xFF);
        }
        /// <summary>
        /// Applies list position pos for one of getVol's codes; pos must be a valid index. Core and
        /// NB/SoC go through up9505 with the list value itself. The others write the raw code from
        /// the matching ...ToSMBVal list to the DEVICE_SLAVE_ADDRESS pair. Each write is skipped
        /// when SystemInfor leaves the item empty, which here rules out VOL5, REFVOL4 and REFVOL6.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 6:
                    if (SystemInfor((int)SYSTEMINFOR.VOL1) != "")
                    {
                        // A core-voltage write also sets [VOL] CPU = on, which makes every later
                        // getVol(6) read the regulator instead of BIOS values. Position 0 passes
                        // -1, the Auto entry, to setVCore.
                        int dVol = (int)vt.Vol1[pos];
                        up9505.setVCore((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, dVol);
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case 7:
                    if (SystemInfor((int)SYSTEMINFOR.VOL2) != "")
                    {
                        int dVol = (int)vt.Vol2[pos]; 
                        up9505.setNB((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, dVol);
                    }       
                    break;
                case 8:
                    // Position 20 of the default VDDP layout (105000) writes code 0, and getVol
                    // reads a raw 128 as that same code.
                    if (SystemInfor((int)SYSTEMINFOR.VOL3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
                    break;
                case 9:
                    if (SystemInfor((int)SYSTEMINFOR.VOL4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case 10:
                    if (SystemInfor((int)SYSTEMINFOR.VOL5) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case 11:
                    break;
                case 17:
                    // The GPIO call runs before the SMBus write, whatever SystemInfor returns. A
                    // list code of 128 is written as 0.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3,0,-1,-1,-1);

                    if (SystemInfor((int)SYSTEMINFOR.REFVOL1) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 128 ? 0 : vt.DDRRefToSMBVal[pos]);

                    break;
                case 18:
                    // In DDRRef2, code 128 is the first entry of the upper segment. It is written
                    // as 0, and getVol maps 0 back to 128.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);

                    if (SystemInfor((int)SYSTEMINFOR.REFVOL2) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 19:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);

                    if (SystemInfor((int)SYSTEMINFOR.REFVOL3) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 128 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 20:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL4) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 21:
                    break;
                case 22:
                    if (SystemInfor((int)SYSTEMINFOR.REFVOL6) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                default:
                    break;
            }
        }
#endregion
        #region Override function-System information
        /// <summary>
        /// Returns the label for a SYSTEMINFOR index, or an empty string when the item is not
        /// offered on this board. The result depends on fixed text, the board name sMB, the CPU
        /// real name and the OS string, and for the two sleep-status items on CMOS flags. Callers
        /// in this class only test for empty or non-empty. getVol and getTemp pass their own
        /// numeric codes in here.
        /// </summary>
        public override String SystemInfor(int info, int index = 0)
        {
            String strResult = "";
            byte byCmosValue;

            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_MANUFACTORY:
                    strResult = "AMD";
                    break;
                case (int)SYSTEMINFOR.MAINBOARD_MANUFACTORY:
                    strResult = sMB;
                    break;
                case (int)SYSTEMINFOR.VGA_MANUFACTORY:
                    strResult = "AMD";
                    break;
                case (int)SYSTEMINFOR.VGA_NAME:
                    strResult = sMB;
                    break;
                case (int)SYSTEMINFOR.SMC_MANUFACTORY:
                    strResult = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SMC_CHIP:
                    strResult = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.CPURATIO:
                    // CPU Ratio is offered only when the OS string names one of the two 64-bit
                    // systems tested and neither the first CPU family nor the excluded board
                    // string matches.
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                    {
                        strResult = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320")) ? "" : "CPU Ratio";
                    }
                    else
                        strResult = "";
                    break;
                case (int)SYSTEMINFOR.BCLK:
                    break;
                case (int)SYSTEMINFOR.PCIECLK:
                    break;
                case (int)SYSTEMINFOR.GPURENDERING:
                    break;
                case (int)SYSTEMINFOR.VOL1:
                    strResult = "CPU Core voltage";
                    break;
                case (int)SYSTEMINFOR.VOL2:
                    strResult = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    // The VDDP item exists only for the three CPU families tested. buildTable
                    // builds vt.Vol3 and setVol writes it only when this returns text.
                    strResult = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case (int)SYSTEMINFOR.VOL4:
                    strResult = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    break;
                case (int)SYSTEMINFOR.DDRREF:
                    strResult = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.REFVOL1:
                    strResult = "DRAM VPP voltage";
                    break;
                case (int)SYSTEMINFOR.REFVOL2:
                    strResult = "DRAM CH__A VREF (V)";
                    break;
                case (int)SYSTEMINFOR.REFVOL3:
                    strResult = "DRAM CH__B VREF (V)";
                    break;
                case (int)SYSTEMINFOR.REFVOL4:
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    break;
                case (int)SYSTEMINFOR.REFVOL6:
                    break;
                case (int)SYSTEMINFOR.HWVOL1:
                    break;
                case (int)SYSTEMINFOR.HWVOL2:
                    strResult = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.HWVOL3:
                    strResult = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.HWVOL4:
                    strResult = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case (int)SYSTEMINFOR.HWVOL5:
                    break;
                case (int)SYSTEMINFOR.HWVOL6:
                    break;
                case (int)SYSTEMINFOR.HWVOL7:
                    break;
                case (int)SYSTEMINFOR.FAN_THRESHOLD:
                    break;
                case (int)SYSTEMINFOR.FAN_CTL1:
                    strResult = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_CTL2:
                    break;
                case (int)SYSTEMINFOR.FAN_CTL3:
                    strResult = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_CTL4:
                    strResult = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.FAN_CTL5:
                    break;
                case (int)SYSTEMINFOR.FAN_CTL6:
                    break;
                case (int)SYSTEMINFOR.FAN_CTL7:
                    break;
                case (int)SYSTEMINFOR.SMART_FAN:
                    strResult = "1";
                    break;
                case (int)SYSTEMINFOR.INTERNAL:
                    strResult = "1";
                    break;
                case (int)SYSTEMINFOR.BASE:
                    // BASE is reported for every board except those with the excluded board string
                    // or the first CPU family, the same exclusions CPU Ratio uses.
                    strResult = !(sMB.Contains("A320")||MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.PRODUCT_LINE:
                    break;
                case (int)SYSTEMINFOR.TEMP1:
                    strResult = "CPU";
                    break;
                case (int)SYSTEMINFOR.TEMP2:
                    break;
                case (int)SYSTEMINFOR.TEMP3:
                    strResult = "System";
                    break;
                case (int)SYSTEMINFOR.TEMP4:
                    strResult = "MOS";
                    break;
                case (int)SYSTEMINFOR.TEMP5:
                    strResult = "PCH";
                    break;
                case (int)SYSTEMINFOR.TEMP6:
                    break;
                case (int)SYSTEMINFOR.TEMP7:
                    break;
                case (int)SYSTEMINFOR.CPU_VIRTUAL:
                    strResult = "Intel";
                    break;
                case (int)SYSTEMINFOR.GET_CORE_TEMP:
                    break;
                case (int)SYSTEMINFOR.METHOD_CORE_TEMP:
                    strResult = "Realtek";
                    break;
                case (int)SYSTEMINFOR.READ_OC_MODE:
                    strResult = "1";
                    break;
                case (int)SYSTEMINFOR.S3_STATUS:
                    // The S3 flag is bit 7 of the value from get_NewBios, and the S5 flag is bit 6
                    // of get_NewFlag. A set bit returns "1" and a clear bit returns the empty
                    // string.
                    byCmosValue = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    strResult = ((byCmosValue >> 7) == 1) ?  "1" : "";
                    break;
                case (int)SYSTEMINFOR.S5_STATUS:
                    byCmosValue = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    byCmosValue &= 0x40;
                    strResult = ((byCmosValue >> 6) == 1) ? "1" : "";
                    break;
            }
            return strResult;
        }
        /// <summary>
        /// Returns the display label for an item. Most voltage and temperature labels come from the
        /// application's resources, while fan and some temperature labels are literal text;
        /// FindResource throws when a key is missing. These labels do not decide support: FAN_CTL2,
        /// FAN_CTL5 and FAN_CTL6 have labels here, but SystemInfor returns empty for them.
        /// </summary>
        public override String OC_HW_Item(int info)
        {
            String strResult = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.VOL1:
                    strResult = (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case (int)SYSTEMINFOR.VOL2:
                    strResult = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)SYSTEMINFOR.VOL3:
                    strResult = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)SYSTEMINFOR.VOL4:
                    strResult = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.VOL5:
                    break;
                case (int)SYSTEMINFOR.VOL6:
                    break;
                case (int)SYSTEMINFOR.REFVOL1:
                    strResult = (string)Application.Current.FindResource("m_DRAMVPP_V");
                    break;
                case (int)SYSTEMINFOR.REFVOL2:
                    strResult = (string)Application.Current.FindResource("m_DRAM_A_VREF_V");
                    break;
                case (int)SYSTEMINFOR.REFVOL3:
                    strResult = (string)Application.Current.FindResource("m_DRAM_B_VREF_V");
                    break;
                case (int)SYSTEMINFOR.REFVOL4:
                    break;
                case (int)SYSTEMINFOR.REFVOL5:
                    break;
                case (int)SYSTEMINFOR.REFVOL6:
                    break;
                case (int)SYSTEMINFOR.REFVOL7:
                    break;
                case (int)SYSTEMINFOR.HWVOL1:
                    break;
                case (int)SYSTEMINFOR.HWVOL2:
                    strResult = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.HWVOL3:
                    strResult = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)SYSTEMINFOR.HWVOL4:
                    strResult = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)SYSTEMINFOR.HWVOL5:
                    break;
                case (int)SYSTEMINFOR.HWVOL6:
                    break;
                case (int)SYSTEMINFOR.HWVOL7:
                    break;

                case (int)SYSTEMINFOR.FAN_CTL1:
                    strResult = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_CTL2:
                    strResult = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_CTL3:
                    strResult = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_CTL4:
                    strResult = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.FAN_CTL5:
                    strResult = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.FAN_CTL6:
                    strResult = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.FAN_CTL7:
                    break;

                case (int)SYSTEMINFOR.TEMP1:
                    strResult = (string)Application.Current.FindResource("m_CPU");
                    break;
                case (int)SYSTEMINFOR.TEMP2:
                    break;
                case (int)SYSTEMINFOR.TEMP3:
                    strResult = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.TEMP4:
                    strResult = "MOS";
                    break;
                case (int)SYSTEMINFOR.TEMP5:
                    strResult = "PCH";
                    break;
                case (int)SYSTEMINFOR.TEMP6:
                    break;
                case (int)SYSTEMINFOR.TEMP7:
                    break;

                case (int)SYSTEMINFOR.CPURATIO:
                    break;
                case (int)SYSTEMINFOR.BCLK:
                    break;
                case (int)SYSTEMINFOR.PCIECLK:
                    break;
                case (int)SYSTEMINFOR.GPURENDERING:
                    break;
                case (int)SYSTEMINFOR.USE_SEGMENT:
                    break;
                case (int)SYSTEMINFOR.USE_SSD_CLK:
                    break;
                case (int)SYSTEMINFOR.USE_BCLK_CTL:
                    break;
                case (int)SYSTEMINFOR.USE_MEMORY_CTL:
                    break;
                case (int)SYSTEMINFOR.USE_PG_CTL:
                    break;
                default:
                    break;
            }
            return strResult;
        }
#endregion
        /// <summary>
        /// Codes switched on by IsWarningLevel and getWarningLevel. They start at 5100000 and rise
        /// by one, so CPU_AUXVDD_VOL_INDEX is 5100004, and they do not overlap the small codes that
        /// getVol, getVolCount and setVol use.
        /// </summary>
        public enum Cmd_Code
        {
            FSB_INDEX = 5100000,
            CPU_CORE_VOL_INDEX,
            CPU_NB_VOL_INDEX,
            CPU_SOC_VOL_INDEX,
            CPU_AUXVDD_VOL_INDEX,
            CPU_CLDO_VOL_INDEX,
            CPU_VPDDG_VOL_INDEX,
            DRAM_VREFDQ_VOL_INDEX,
            DRAM_VREFCA_VOL_INDEX,
            DIMM_VREFDQ_CHA_VOL_INDEX,
            DRAM_VDDP_VOL_INDEX,
            DRAM_VDDP2_VOL_INDEX,
            DRAM_DIMMREF_VOL_INDEX
        }
    }
}
