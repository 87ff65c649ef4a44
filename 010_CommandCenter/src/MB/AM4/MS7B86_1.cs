/*
 * Serves one AM4 mainboard model to the rest of the program. It builds lookup tables that pair
 * displayed voltages with raw register bytes, reads temperatures, voltages and memory frequency
 * through the hardware services, and writes chosen voltages back over SMBus. The constructor fills
 * the tables concurrently through buildTable. Later, getVolCount, getVol, getVolDefault,
 * IsWarningLevel, getWarningLevel and setVol address those tables by the same position index, so
 * they expect the tables to have been built. An empty string from SystemInfor means an item is not
 * offered, and it is checked before table building, hardware reads and writes. Voltages are kept
 * as integers in units of 0.00001 V and divided by 100000 for display or return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Threading;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Item codes are shared by every method here: 6 core, 7 NB/Soc, 8 VDDP, 9 DRAM, 10 misc, 11
    /// VDD11, 17 to 22 the reference rails, and 42 to 48 the monitor readings. Cached readings live
    /// in the m_ fields inherited from Mainboard, so a call with bHWAction false returns the last
    /// hardware value without touching the bus.
    /// </summary>
    internal class MS7B86_1 : Mainboard
    {
        #region DEVICE_SLAVE_ADDRESS
        /// <summary>
        /// Each rail has a slave address and a register (port) pair. The same pairs appear as
        /// literal numbers in getVol and setVol, for example 0x40 with 0x13 for the core voltage,
        /// 0x26 with 0x03 for DRAM and 0x28 with 0x01 for the channel A VREF.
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
            VOL5_SLV = 0x50,
            VOL5_PORT = 0x02,
            VOL6_SLV = 0xff,
            VOL6_PORT = 0xff,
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
            REFVOL6_SLV = 0xff,
            REFVOL6_PORT = 0xff,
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
        #endregion
        #region VOLTAGE_THRESHOLD
        /// <summary>
        /// Warning limits are in table units of 0.00001 V, so 145000 means 1.45 V. The FSB values
        /// are plain numbers matched against the FSB list. IsWarningLevel compares table entries
        /// with the _Upper members. getWarningLevel turns the _Upper members into index bounds, and
        /// for the misc and VDD11 rails the _Lower members as well.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 110,
            FSB_Lower = 100,
            /// <summary>
            /// In the core table from buildVolTable1, 145000 is the entry at position 45 (register
            /// byte 16). Positions 45 to 53 therefore count as warning level.
            /// </summary>
            Vol1_Upper = 145000,
            Vol1_Lower = 0,
            /// <summary>
            /// The NB/Soc table built by buildVolTable2 tops out at 130000, so none of its entries
            /// reaches this limit.
            /// </summary>
            Vol2_Upper = 999999,
            Vol2_Lower = 0,
            Vol3_Upper = 120000,
            Vol3_Lower = 0,
            /// <summary>
            /// In the DRAM table this is register byte 153, because the upper segment rises 1000
            /// per byte from 121000 at byte 128.
            /// </summary>
            Vol4_Upper = 146000,
            Vol4_Lower = 0,
            /// <summary>
            /// The misc rail has both bounds in use. getWarningLevel derives minIndex from 81000
            /// and maxIndex from 180700 against the table from buildVolTable5.
            /// </summary>
            Vol5_Upper = 180700,
            Vol5_Lower = 81000,
            Vol6_Upper = 247100,
            Vol6_Lower = 110800,
            /// <summary>
            /// This limit is shared by DRAM VPP and items 20 and 21. In the table from
            /// buildRefVolTable, 280000 is register byte 30 at position 156 (250000 plus 1000 per
            /// byte).
            /// </summary>
            RefVol_Upper = 280000,
            RefVol_Lower = 0,
            /// <summary>
            /// buildRefVolTable2 halves the DRAM value to get the VREF middle. When DRAM reads
            /// 121000 this middle is 60500, so the upper half of the VREF table starts at this
            /// limit.
            /// </summary>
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
        }
        #endregion

        /// <summary>
        /// This is the text fallback for the GPU clock in getVol item 1. It is parsed after "MHz"
        /// is removed, but only when it is neither empty nor the localized Auto string.
        /// </summary>
        private string GPUEngine = "";
        /// <summary>
        /// This flag is set once buildVolTable4 has filled the DRAM table. It is checked under
        /// thisLock, because buildTable items 9 and 18 can both reach buildVolTable4 from parallel
        /// threads.
        /// </summary>
        private bool bBuildVol4 = false;
        /// <summary>
        /// This lock object serializes the check and fill in buildVolTable4. Other table builders
        /// run without it.
        /// </summary>
        private object thisLock = new object();
        /// <summary>
        /// Opens the config file at the path built from MOTHERBOARD_VARIABLE.strWindir and builds
        /// the tables for items 0 to 31 in parallel. It then picks the sensor selector for CPU
        /// temperature from the CPU fan's mode. nNBtemp and nSystemp2 are fixed selectors that
        /// getTemp hands to hw_GetnVolt.
        /// </summary>
        public MS7B86_1()
        {
            // Build IC voltage table _1               
            read_INI = new CommandCenter.Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            //  Parallel table build ,improve window1 loading time
            System.Threading.Tasks.Parallel.For(0, 32, i =>
            {
                // The upper bound of Parallel.For is exclusive, so i runs 0 to 31, and each value
                // is logged by its SYSTEMINFOR name. Iterations run at the same time, so a table
                // touched by two items needs a guard like the one in buildVolTable4. The call
                // returns after all iterations have finished.
                Class_LogMessage.WriteLog(String.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

            // Only the low four bits of the fan mode decide here. Mode 0x02 selects 145 and mode
            // 0x08 selects 9, and any other mode leaves nCPUtemp at the value it already had. Two
            // of getTemp's model corrections apply only when the selector is 9.
            byte b = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank);
            switch ((byte)(b & 0x0f))
            {
                case 0x02:
                    nCPUtemp = 145;
                    break;
                case 0x08:
                    nCPUtemp = 9;
                    break;
            }
            nNBtemp = 146;
            nSystemp2 = 148;
        }
        /// <summary>
        /// Returns a temperature by item code. With bHWAction true and a nonempty SystemInfor
        /// label, the cached field is refreshed from hardware first; otherwise the cached value is
        /// returned unchanged. Codes 94 and 95 query the CPU service on every call, and unknown
        /// codes return 0.
        /// </summary>
        public override int getTemp(int Temp, bool bHWAction = false)
        {
            int iResult = 0;
            switch (Temp)
            {
                case 81: // CPU Temperature                               
                    if (bHWAction && SystemInfor(81) != "")
                    {
                        // A reading of 0 or 255 is treated as missing and replaced by the Tjmax
                        // value minus the core temperature reading; for example 100 and 40 give
                        // 60. The model corrections below are then subtracted from whichever value
                        // was kept.
                        m_CPUTemp = (int)Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp);
                        if (m_CPUTemp == 0 || m_CPUTemp == byte.MaxValue) m_CPUTemp = (int)Class_MSICPUService.getCPUCoreTempTjmax() - (int)Class_MSICPUService.getCPUCoreTemp();
                        // Corrections are keyed on CPU name strings. The first two families
                        // subtract only when nCPUtemp is 9: 20 for the matched TDP 95 or market
                        // names, and 10 for TDP 105. The third name match subtracts whatever the
                        // sensor: 10 for TDP 140 and 27 otherwise, so a raw 70 becomes 60 or 43.
                        if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Summit"))
                        {
                            if (nCPUtemp == 0x09)
                            {
                                if ((MOTHERBOARD_VARIABLE.CPUTDP == 95 && !m_CPU_MARKET_NAME.Contains("PRO 1700X")) || m_CPU_MARKET_NAME.Contains("1600X"))
                                    m_CPUTemp -= 20;
                            }
                        }
                        else if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Pinnacle"))
                        {
                            if (nCPUtemp == 0x09)
                            {
                                if (MOTHERBOARD_VARIABLE.CPUTDP == 105)
                                    m_CPUTemp -= 10;
                            }
                        }
                        else if (MOTHERBOARD_VARIABLE.CPU_Name.Equals("SP3r2"))
                        {
                            m_CPUTemp -= (MOTHERBOARD_VARIABLE.CPUTDP == 140 ? 10 : 27);
                        }
                    }
                    iResult = m_CPUTemp;
                    break;
                case 93: // CPU2 Temperature
                    if (bHWAction && SystemInfor(93) != "")
                    {
                        // The second CPU sensor uses the same fallback for a reading of 0 or 255,
                        // but no model correction is applied.
                        m_CPUTemp2 = (int)Class_PELRAVELSuperIOService.hw_GetnVolt(nCPUtemp2);
                        if (m_CPUTemp2 == 0 || m_CPUTemp2 == byte.MaxValue) m_CPUTemp2 = (int)Class_MSICPUService.getCPUCoreTempTjmax() - (int)Class_MSICPUService.getCPUCoreTemp();
                    }
                    iResult = m_CPUTemp2;
                    break;
                case 82: // System Temperature               
                    if (bHWAction && SystemInfor(82) != "")
                    {
                        // For these sensors a value of 255 or more is not accepted, and the
                        // previous cached value is kept. A bad first read therefore returns
                        // whatever the field held before.
                        int b = (int)Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp);
                        m_SYSTemp = b < byte.MaxValue ? b : m_SYSTemp;
                    }
                    iResult = m_SYSTemp;
                    break;
                case 83: // NB Temperature               
                    if (bHWAction && SystemInfor(83) != "")
                    {
                        int b = (int)Class_PELRAVELSuperIOService.hw_GetnVolt(nNBtemp);
                        m_NBTemp = b < byte.MaxValue ? b : m_NBTemp;
                    }
                    iResult = m_NBTemp;
                    break;
                case 84: // System2 Temperature
                    if (bHWAction && SystemInfor(84) != "")
                    {
                        int b = (int)Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp2);
                        m_SYSTemp2 = b < byte.MaxValue ? b : m_SYSTemp2;
                    }
                    iResult = m_SYSTemp2;
                    break;
                case 85: // System3 Temperature
                    if (bHWAction && SystemInfor(85) != "")
                    {
                        // Items 85 and 86 come from hw7_GetTemperature with channels 0 and 1
                        // instead of hw_GetnVolt. They follow the same 255 rule.
                        int b = (int)Class_PELRAVELSuperIOService.hw7_GetTemperature(0);
                        m_SYSTemp3 = b < byte.MaxValue ? b : m_SYSTemp3;
                    }
                    iResult = m_SYSTemp3;
                    break;
                case 86: // System4 Temperature
                    if (bHWAction && SystemInfor(86) != "")
                    {
                        int b = (int)Class_PELRAVELSuperIOService.hw7_GetTemperature(1);
                        m_SYSTemp4 = b < byte.MaxValue ? b : m_SYSTemp4;
                    }
                    iResult = m_SYSTemp4;
                    break;
                case 87: // System5 Temperature
                    if (bHWAction && SystemInfor(87) != "")
                    {
                        int b = (int)Class_PELRAVELSuperIOService.hw_GetnVolt(nSystemp5);
                        m_SYSTemp5 = b < byte.MaxValue ? b : m_SYSTemp5;
                    }
                    iResult = m_SYSTemp5;
                    break;

                case 94:
                    iResult = Class_MSICPUService.getCPUCoreTemp();
                    break;
                case 95:
                    iResult = Class_MSICPUService.getCPUCoreTempTjmax();
                    break;
                default:
                    break;
            }
            return iResult;
        }
        /// <summary>
        /// Decodes the memory speed code and returns a frequency computed from the chosen ratio and
        /// blck, and also passes the ratio back through the ref parameter. One CPU family reads the
        /// code from PCI configuration registers, and other CPUs read it through READ_SMU. An
        /// exception during the calculation gives 0.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int i_Result = 0;
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                // Read Scratch Registers
                uint[] cpuid = new uint[4];
                // Calls CPUID leaf 1. The mask keeps selected bit fields of the first returned
                // register, and the exact values below sort the part into types 1 to 4, with 0 for
                // anything else. Only type 2 changes the path taken further down.
                Class_MSICPUService.CPUID(ref cpuid, 1);
                Int32 iBristolType = 0;
                uint i_family = 0;
                if (cpuid != null)
                {
                    i_family = cpuid[0] & 0xFF0FF0;
                }
                if (i_family == 0x610F00) iBristolType = 1;//Bristol-A12
                else if (i_family == 0x610F30) iBristolType = 2;//Bristol-A10
                else if (i_family == 0x630F00 || i_family == 0x630F80) iBristolType = 3;//Bristol-A8
                else if (i_family == 0x700F00) iBristolType = 4;//Bristol-A6
                else iBristolType = 0;
                // Clears the low three bits of config register 0x10C on the (0, 1, 24) target and
                // writes it back. Then it reads the low five bits of register 0x94 on the (0, 2,
                // 24) target.
                uint uiSCFUSIOD0 = 0x10C;
                uint uiRegisterValue = Class_PELRAVELCommService.readPCICFG(0, 1, 24, uiSCFUSIOD0);
                uiRegisterValue &= 0xF8;
                Class_PELRAVELCommService.writePCICFG(0, 1, 24, uiSCFUSIOD0, uiRegisterValue);
                uint uiD2F0x94Value = 0x00;
                uiD2F0x94Value = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94);
                uiD2F0x94Value &= 0x1F;
                // A zero code leads to a second attempt: type 2 writes select 0x01 and reads
                // 0x194, and other types write 0x03 and reread 0x94. The select bits stay written
                // afterwards. If the code is still zero or unlisted, no case matches, ratio keeps
                // the caller's value and 0 is returned.
                if (uiD2F0x94Value == 0)
                {
                    if (iBristolType == 2)//Bristol-A10
                    {
                        uiRegisterValue |= 0x01;//Select 2400@Scratch0
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, uiSCFUSIOD0, uiRegisterValue);
                        uiD2F0x94Value = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x194);//Reg CS:D2F0x194
                    }
                    else
                    {
                        uiRegisterValue |= 0x03;//Select 3200@Scratch1
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, uiSCFUSIOD0, uiRegisterValue);
                        uiD2F0x94Value = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94);//Reg CS:D2F0x94
                    }
                    uiD2F0x94Value &= 0x1F;
                }

                try
                {
                    switch (uiD2F0x94Value)
                    {
                        case 0x02: // DDR4-2133
                            ratio = 1;
                            // The cast applies before the division, so dividing by 10000 is
                            // integer division. For example, ratio 1 with blck 100 gives 2000000 /
                            // 10000 = 200. Every case uses one of two formulas: this 10000 form or
                            // the (ratio * 2 * 13333 + 5) form.
                            i_Result = (int)Convert.ToDouble(ratio * 2 * 10000 * blck) / 10000;
                            break;
                        case 0x04: // DDR4-2400
                            ratio = 2.5;
                            // The 13333 form adds 5 before scaling. Ratio 2.5 with blck 100 gives
                            // (66665 + 5) * 100 = 6667000, which the integer division turns into
                            // 666.
                            i_Result = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck) / 10000;
                            break;
                        case 0x06: // DDR4-2666
                            ratio = 4;
                            i_Result = (int)Convert.ToDouble(ratio * 2 * 10000 * blck) / 10000;
                            break;
                        case 0x0A: // DDR4-2933
                            ratio = 4;
                            i_Result = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck) / 10000;
                            break;
                        case 0x0E: // DDR4-3200
                            ratio = 5;
                            i_Result = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck) / 10000;
                            break;
                        case 0x12: // DDR4-3466
                            ratio = 8;
                            i_Result = (int)Convert.ToDouble(ratio * 2 * 10000 * blck) / 10000;
                            break;
                        case 0x16: // DDR4-3733
                            ratio = 7;
                            i_Result = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck) / 10000;
                            break;
                        case 0x19: // DDR4-4000
                            ratio = 10.5;
                            i_Result = (int)Convert.ToDouble(ratio * 2 * 10000 * blck) / 10000;
                            break;
                        case 0x1A: // DDR4-4266
                            ratio = 8;
                            i_Result = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck) / 10000;
                            break;
                        case 0x1F: // DDR4-4533
                            ratio = 12;
                            i_Result = (int)Convert.ToDouble(ratio * 2 * 10000 * blck) / 10000;
                            break;
                    }
                }
                catch
                {
                    i_Result = 0;
                }
            }
            else
            {
                uint uiD2F0x94Value = 0x00;
                // These CPUs read the speed code through READ_SMU and keep seven bits. A zero from
                // the first address triggers a read of a second address. Unlike the first branch,
                // an unlisted code still produces a value, through the default case.
                uiD2F0x94Value = Class_MSICPUService.READ_SMU(0x00050200, 0) & 0x7F;
                if (uiD2F0x94Value == 0)
                {
                    uiD2F0x94Value = Class_MSICPUService.READ_SMU(0x00150200, 0) & 0x7F;
                }
                try
                {
                    switch (uiD2F0x94Value)
                    {
                        case 0x14: // DDR4-2133
                            ratio = 5;
                            // With blck 100, ratio 5 gives (133330 + 5) * 100 / 10000 = 1333.
                            i_Result = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck) / 10000;
                            break;
                        case 0x18: // DDR4-2400
                            ratio = 8;
                            // With blck 100, ratio 8 in the 10000 form gives 16000000 / 10000 =
                            // 1600.
                            i_Result = (int)Convert.ToDouble(ratio * 2 * 10000 * blck) / 10000;
                            break;
                        case 0x1c: // DDR4-2666
                            ratio = 7;
                            i_Result = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck) / 10000;
                            break;
                        case 0x20: // DDR4-2933
                            ratio = 8;
                            i_Result = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck) / 10000;
                            break;
                        case 0x24: // DDR4-3200
                            ratio = 12;
                            i_Result = (int)Convert.ToDouble(ratio * 2 * 10000 * blck) / 10000;
                            break;
                        case 0x28: // DDR4-3466
                            ratio = 10;
                            i_Result = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck) / 10000;
                            break;
                        case 0x29: // DDR4-3600
                            ratio = 10.25;
                            i_Result = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck) / 10000;
                            break;
                        case 0x2a: // DDR4-3733
                            ratio = 14;
                            i_Result = (int)Convert.ToDouble(ratio * 2 * 10000 * blck) / 10000;
                            break;
                        case 0x2b: // DDR4-3866
                            ratio = 10.75;
                            i_Result = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck) / 10000;
                            break;
                        case 0x2C: // DDR4-4000
                            ratio = 11;
                            i_Result = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck) / 10000;
                            break;
                        case 0x2D: // DDR4-4133
                            ratio = 15;
                            i_Result = (int)Convert.ToDouble(ratio * 2 * 10000 * blck) / 10000;
                            break;
                        case 0x2E: // DDR4-4266
                            ratio = 11.5;
                            i_Result = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck) / 10000;
                            break;
                        case 0x2F: // DDR4-4400
                            ratio = 11.75;
                            i_Result = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck) / 10000;
                            break;
                        case 0x30: // DDR4-4533
                            ratio = 16;
                            i_Result = (int)Convert.ToDouble(ratio * 2 * 10000 * blck) / 10000;
                            break;
                        case 0x31: // DDR4-4688
                            ratio = 12.25;
                            i_Result = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck) / 10000;
                            break;
                        case 0x32: // DDR4-4800
                            ratio = 12.5;
                            i_Result = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck) / 10000;
                            break;
                        case 0x33: // DDR4 4933
                            ratio = 17;
                            i_Result = (int)Convert.ToDouble(ratio * 2 * 10000 * blck) / 10000;
                            break;
                        case 0x34: // DDR4-5066
                            ratio = 13;
                            i_Result = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck) / 10000;
                            break;
                        case 0x35: // DDR4-5200
                            ratio = 13.25;
                            i_Result = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck) / 10000;
                            break;
                        case 0x36: // DDR4-5333
                            ratio = 18;
                            i_Result = (int)Convert.ToDouble(ratio * 2 * 10000 * blck) / 10000;
                            break;
                        case 0x37: // DDR4-5466
                            ratio = 13.75;
                            i_Result = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck) / 10000;
                            break;
                        case 0x38: // DDR4-5600
                            ratio = 14;
                            i_Result = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck) / 10000;
                            break;
                        case 0x39: // DDR4-5733
                            ratio = 19;
                            i_Result = (int)Convert.ToDouble(ratio * 2 * 10000 * blck) / 10000;
                            break;
                        case 0x3a: // DDR4-5866
                            ratio = 14.5;
                            i_Result = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck) / 10000;
                            break;
                        case 0x3b: // DDR4-6000
                            ratio = 14.75;
                            i_Result = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck) / 10000;
                            break;
                        case 0x3c: // DDR4 6133
                            ratio = 20;
                            i_Result = (int)Convert.ToDouble(ratio * 2 * 10000 * blck) / 10000;
                            break;
                        case 0x3d: // DDR4-6266
                            ratio = 15.25;
                            i_Result = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck) / 10000;
                            break;
                        case 0x3e: // DDR4-6400
                            ratio = 15;
                            i_Result = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck) / 10000;
                            break;
                        case 0x3f: // DDR4 6533
                            ratio = 21;
                            i_Result = (int)Convert.ToDouble(ratio * 2 * 10000 * blck) / 10000;
                            break;

                        // Codes not listed above, including a 0 left after both reads, end up
                        // here. With blck 100 the result is (213328 + 5) * 100 / 10000 = 2133, and
                        // ratio becomes 8.
                        default://七代以下沒有的判定方式,所以指給一個數值
                            ratio = 8;
                            i_Result = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck) / 10000;
                            break;
                    }
                }
                catch
                {
                    i_Result = 0;
                }
            }
            return i_Result;
        }
        /// <summary>
        /// Clears csItem and refills it with one display string per table entry of the item, then
        /// returns the entry count. Positions in csItem match the table positions used by getVol
        /// and setVol. Voltages print as volts with four decimals, so 121000 shows as 1.2100. Items
        /// whose case is empty return 0 and leave csItem empty.
        /// </summary>
        public override int getVolCount(int Vol, ref List<String> csItem)
        {
            csItem.Clear();
            int i_Result = 0;
            string item_text;
            switch (Vol)
            {
                case 0:
                    // The GPU ratio, multiplier and FSB lists come from the CPU helper through
                    // buildTable. They are formatted with one or two decimals, without the voltage
                    // scaling.
                    i_Result = vt.GPURatio.Count();
                    for (int i = 0; i < i_Result; i++)
                    {
                        item_text = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, item_text);
                    }
                    break;
                case 4:
                    i_Result = vt.Multiplier.Count();
                    for (int i = 0; i < i_Result; i++)
                    {
                        item_text = String.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, item_text);
                    }
                    break;
                case 5:
                    i_Result = vt.FSB.Count();
                    for (int i = 0; i < i_Result; i++)
                    {
                        item_text = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, item_text);
                    }
                    break;
                case 6: // CPU Core Voltage
                    i_Result = vt.Vol1.Count();
                    for (int i = 0; i < i_Result; i++)
                    {
                        // -1 is the Auto entry that buildVolTable1 places at position 0. It shows
                        // the localized m_Auto text, and FindResource throws if that key is
                        // missing from the application resources.
                        if (vt.Vol1[i] == -1)
                            item_text = String.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            item_text = String.Format("{0:0.0000}", (vt.Vol1[i] / 100000d));
                        csItem.Insert(i, item_text);
                    }
                    break;
                case 7: // CPU_NB/NB_Soc Voltage
                    i_Result = vt.Vol2.Count();
                    for (int i = 0; i < i_Result; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            item_text = String.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            item_text = String.Format("{0:0.0000}", (vt.Vol2[i] / 100000d));
                        csItem.Insert(i, item_text);
                    }
                    break;
                case 8: // CPU VDDP Voltage
                    i_Result = vt.Vol3.Count();
                    for (int i = 0; i < i_Result; i++)
                    {
                        item_text = String.Format("{0:0.0000}", (vt.Vol3[i] / 100000d));
                        csItem.Insert(i, item_text);
                    }
                    break;
                case 9: // DRAM Voltage
                    i_Result = vt.Vol4.Count();
                    for (int i = 0; i < i_Result; i++)
                    {
                        item_text = String.Format("{0:0.0000}", (vt.Vol4[i] / 100000d));
                        csItem.Insert(i, item_text);
                    }
                    break;
                case 10: // Misc Voltage
                    i_Result = vt.Vol5.Count();
                    for (int i = 0; i < i_Result; i++)
                    {
                        item_text = String.Format("{0:0.0000}", (vt.Vol5[i] / 100000d));
                        csItem.Insert(i, item_text);
                    }
                    break;
                case 11: //VDD11 Voltage
                    i_Result = vt.Vol6.Count();
                    for (int i = 0; i < i_Result; i++)
                    {
                        item_text = String.Format("{0:0.0000}", (vt.Vol6[i] / 100000d));
                        csItem.Insert(i, item_text);
                    }
                    break;
                case 17: // DRAM VPP -V
                    i_Result = vt.DDRRef.Count();
                    for (int i = 0; i < i_Result; i++)
                    {
                        item_text = String.Format("{0:0.0000}", (vt.DDRRef[i] / 100000d));
                        csItem.Insert(i, item_text);
                    }
                    break;
                // Both DRAM VREF channels list the DDRRef2 table. getVol and setVol also use
                // DDRRef2 and DDRRef2ToSMBVal for items 18 and 19, so one set of positions serves
                // both channels.
                case 18: // DRAM A VREF
                case 19: // DRAM B VREF
                    i_Result = vt.DDRRef2.Count();
                    for (int i = 0; i < i_Result; i++)
                    {
                        item_text = String.Format("{0:0.0000}", (vt.DDRRef2[i] / 100000d));
                        csItem.Insert(i, item_text);
                    }
                    break;
                // Items 20 and 22 to 26 reuse the DDRRef list built for item 17.
                case 20: // DDRRef 4
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                    i_Result = vt.DDRRef.Count();
                    for (int i = 0; i < i_Result; i++)
                    {
                        item_text = String.Format("{0:0.0000}", (vt.DDRRef[i] / 100000d));
                        csItem.Insert(i, item_text);
                    }
                    break;
                case 21: // DDRRef 5
                    i_Result = vt.DDRRef5.Count();
                    for (int i = 0; i < i_Result; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            item_text = String.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            item_text = String.Format("{0:0.0000}", (vt.DDRRef5[i] / 100000d));
                        csItem.Insert(i, item_text);
                    }
                    break;
                // Fan items copy the csFanCtl strings, which buildTable adds for items 59 and 60.
                // i_Result is not set in this case, so the method returns 0 for these items.
                case 59:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                    for (int i = 0; i < csFanCtl.Count; i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
                case 1: //GPU Voltage
                    break;

                case 2: // DRAM Frequency
                    break;

                case 3: // CPU Fan Speed
                    break;

                case 12: // VRAM
                    break;

                case 13: // Ref VREF
                    break;

                case 14: // DDRVPP
                    break;

                case 15: // CPU VCCP 1.8V
                    break;
                case 16: // CPU VCCIO 
                    break;

                default:
                    break;
            }
            return i_Result;
        }
        /// <summary>
        /// Returns the current value of an item, in volts for the voltage items, and reports the
        /// table position of that value through pos1. pos1 starts at 0 and becomes -1 when a
        /// register byte has no table match. Cached m_ fields hold table units and are refreshed
        /// when bHWAction is true and SystemInfor gives a label. The final division by 100000
        /// converts table units to volts.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float f_Result = 0;
            byte b = 0;
            string tempCMOS="";
            switch (Vol)
            {
                case 1:
                    if (bHWAction && SystemInfor(1) != "")
                    {
                        try
                        {
                            tempCMOS = "";
                            // getCMOSFunc(2) supplies a ratio. A value of 0x7F, or one of 0 or
                            // less, sends the code to the GPUEngine text and then to
                            // getIGDFrequency. Any exception in this block, including a parse
                            // failure, sets the GPU frequency to 0.
                            int iRatio=getCMOSFunc(2, ref tempCMOS);
                            tempCMOS = GPUEngine;
                            if (iRatio != 0x7F && iRatio > 0)
                            {
                                uint smuArg_GPUClock = 0xC001400C;

                                // Takes six bits from bit 13 upward of the SMU value, adds 16 and
                                // multiplies by the CPU clock. A field of 24 with a clock of 100
                                // gives 4000. With a ratio of 40 that is 4000 * 10000 / 1000 =
                                // 40000, and the rounding below yields 400.
                                uint GPUClk = (Class_MSICPUService.READ_SMU(smuArg_GPUClock)>>13) & 0x3F;

                                float GPUclk = (float)(GPUClk + 16) * (float)getCPUClock(true);

                                int i_Temp = (int)GPUclk * 10000 / (iRatio * 25);
                                // Rounds to the nearest hundred before dropping two digits. For
                                // example, 40060 has remainder 60, becomes 40160, and then 401.
                                if ((i_Temp % 100) >= 50)
                                    i_Temp = i_Temp + 100;
                                i_Temp = i_Temp / 100;
                                m_GPUFrequency = i_Temp *VOLT_UNIT;
                            }
                            else if (!tempCMOS.Equals((string)Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(tempCMOS))
                            {
                                // Text such as "1200MHz" loses its suffix and is scaled by 100000,
                                // so the final division returns 1200.
                                tempCMOS = tempCMOS.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(tempCMOS) * 100000;
                            }else
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000;
                        }
                        catch
                        {
                            m_GPUFrequency = 0;
                        }
                    }
                    f_Result = m_GPUFrequency;
                    break;
                case 6: // CPU Voltage                    
                    if (bHWAction && SystemInfor(6) != "")
                    {
                        // setVol writes the VOL/CPU INI entry as "on" after a core voltage change.
                        // Until then, the value comes from BIOS settings or is shown as Auto;
                        // afterwards it is read back from the SMBus registers.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            // bBIOSRead keeps the state from before this call, because
                            // bFirstGetVol is cleared inside the block while the rescaling check
                            // below still needs the original value.
                            bool bBIOSRead = bFirstGetVol;
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                // The BIOS query runs only on the first hardware call for CPUs
                                // with bSupportRaven, and later calls keep the m_Vol1 found then.
                                // Without bSupportRaven the value is -1, the Auto entry.
                                if (bFirstGetVol)
                                {
                                    List<String> cs_IniData = new List<String>();
                                    bool b_UniqueItem, b_UniqueItemOverVcore, bOverride1, bOverride2, bOverride3, bOverride4;
                                    b_UniqueItem = b_UniqueItemOverVcore = bOverride1 = bOverride2 = bOverride3 = bOverride4 = false;
                                    String csCpuBaseVcore = "0", csCpuPrimeVcore = "0", csCpu5to1Vcore = "0";
                                    string csCpuBaseVcore1, csCpu5to11Vcore, csCpu3to21Vcore, csCpu1to41Vcore;
                                    csCpuBaseVcore1 = csCpu5to11Vcore = csCpu3to21Vcore = csCpu1to41Vcore = "0";
                                    // If the override setting reports true, override indices 2 to
                                    // 4 are read next; otherwise the plain core voltage setting is
                                    // read at indices 1 to 3. The Join calls on the current thread
                                    // block it for 50 or 100 ms between queries.
                                    csCpuBaseVcore1 = Class_MSIBIOSDataService.GetBIOSC(ref cs_IniData, "Override CPU Core Voltage", "Overclocking", 
                                        ref bOverride1, "", "",1);
                                    Thread.CurrentThread.Join(50);
                                    if (bOverride1)
                                    {
                                        csCpu5to11Vcore = Class_MSIBIOSDataService.GetBIOSC(ref cs_IniData, "Override CPU Core Voltage", "Overclocking", 
                                            ref bOverride2, "false", "false",2);
                                        Thread.CurrentThread.Join(50);
                                        csCpu3to21Vcore = Class_MSIBIOSDataService.GetBIOSC(ref cs_IniData, "Override CPU Core Voltage", "Overclocking", 
                                            ref bOverride3, "false", "false", 3);
                                        Thread.CurrentThread.Join(50);
                                        csCpu1to41Vcore = Class_MSIBIOSDataService.GetBIOSC(ref cs_IniData, "Override CPU Core Voltage", "Overclocking", 
                                            ref bOverride4, "false", "false", 4);
                                    }
                                    else
                                    {
                                        csCpuBaseVcore = Class_MSIBIOSDataService.GetBIOSC(ref cs_IniData, "CPU Core Voltage", "Overclocking", 
                                            ref b_UniqueItem, "", "",1);
                                        Thread.CurrentThread.Join(100);
                                        csCpuPrimeVcore = Class_MSIBIOSDataService.GetBIOSC(ref cs_IniData, "CPU Core Voltage", "Overclocking", 
                                            ref b_UniqueItemOverVcore, "false", "false", 2);
                                        Thread.CurrentThread.Join(100);
                                        csCpu5to1Vcore = Class_MSIBIOSDataService.GetBIOSC(ref cs_IniData, "CPU Core Voltage", "Overclocking", 
                                            ref bOverride2, "false", "false", 3);
                                        Thread.CurrentThread.Join(100);
                                    }
                                    // The first string that is neither "0" nor "Auto" wins, in
                                    // this order: the base, the prime and the third plain value,
                                    // then the four override values. It is converted and
                                    // multiplied by 10. If no flag was set, or every string is 0
                                    // or Auto, the value is 0, which matches no table entry.
                                    if (b_UniqueItem || b_UniqueItemOverVcore || bOverride2 || bOverride1 || bOverride3 || bOverride4)
                                    {
                                        if (!csCpuBaseVcore.Equals("0") && !csCpuBaseVcore.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(csCpuBaseVcore) * 10;
                                        else if (!csCpuPrimeVcore.Equals("0") && !csCpuPrimeVcore.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(csCpuPrimeVcore) * 10;
                                        else if (!csCpu5to1Vcore.Equals("0") && !csCpu5to1Vcore.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(csCpu5to1Vcore) * 10;
                                        else if (!csCpuBaseVcore1.Equals("0") && !csCpuBaseVcore1.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(csCpuBaseVcore1) * 10;
                                        else if (!csCpu5to11Vcore.Equals("0") && !csCpu5to11Vcore.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(csCpu5to11Vcore) * 10;
                                        else if (!csCpu3to21Vcore.Equals("0") && !csCpu3to21Vcore.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(csCpu3to21Vcore) * 10;
                                        else if (!csCpu1to41Vcore.Equals("0") && !csCpu1to41Vcore.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(csCpu1to41Vcore) * 10;
                                        else
                                            m_Vol1 = 0;
                                    }
                                    else
                                        m_Vol1 = 0;

                                    bFirstGetVol = false;
                                }
                            }
                            else
                                m_Vol1 = -1;

                            #region check vol table
                            // A BIOS value that is not found is tried again multiplied by 10. For
                            // example, "1250" becomes 12500 and misses, then becomes 125000, which
                            // is table position 29 (register byte 48).
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                            if (bBIOSRead && m_Vol1 > 0 && pos1 < 0)
                            {
                                m_Vol1 = m_Vol1 * 10;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                            #endregion

                        }
                        else
                        {
                            // Bit 5 of register 0x00 on slave 0x40 marks a manual value, and
                            // SetVCore sets or clears it. When the bit is set, the byte in
                            // register 0x13 is looked up in Vol1ToSMBVal and the voltage at the
                            // same position is taken. An unmatched byte leaves pos1 at -1 and
                            // m_Vol1 unchanged.
                            b = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x00));
                            if (((b = (byte)(b & 0x20)) >> 5) == 1)
                            {
                                b = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x13));
                                pos1 = vt.Vol1ToSMBVal.IndexOf(b);
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count())
                                {
                                    m_Vol1 = vt.Vol1[pos1];
                                }
                            }
                            else
                            {
                                // With the bit clear the result is the Auto entry -1, which
                                // IndexOf finds at position 0.
                                m_Vol1 = -1;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                    }
                    f_Result = m_Vol1;
                    break;

                case 7: // CPU NB/NB_Soc Voltage
                    if (bHWAction && SystemInfor(7) != "")
                    {
                        // Uses the same layout as the core voltage, with register 0x20 for the
                        // enable bit and 0x32 for the value, but without the INI or BIOS path.
                        // With the bit clear, pos1 stays 0, the Auto position.
                        b = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x20));
                        if (((b = (byte)(b & 0x20)) >> 5) == 1)
                        {
                            b = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x32));
                            pos1 = vt.Vol2ToSMBVal.IndexOf(b);
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                            {
                                m_Vol2 = vt.Vol2[pos1];
                            }
                        }
                        else
                            m_Vol2 = -1;
                    }
                   
                    f_Result = m_Vol2;
                    break;
                case 8: // CPU VDDP Voltage
                    if (bHWAction && SystemInfor(8) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                        // Byte 0x80 is not among the VDDP table bytes, so it is read as 0x00. That
                        // is the default position from getVolDefault, worth 105000 in the standard
                        // table.
                        if (b == 0x80) b = 0x00;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(b);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    f_Result = m_Vol3;
                    break;
                case 9: // DRAM Voltage
                    if (bHWAction && SystemInfor(9) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                        // The DRAM table has no byte 0, so a 0 is read as 0x80. That is the first
                        // byte of the upper segment, holding 121000, the default getVolDefault
                        // looks for.
                        if (b == 0x0) b = 0x80;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(b);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    f_Result = m_Vol4;
                    break;
                case 10: // Misc Voltage
                    if (bHWAction && SystemInfor(10) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead(0x50, 0x02));
                        // Byte 0x80 is missing from the misc table and is folded onto byte 0, the
                        // default entry of 120000.
                        if (b == 0x80) b = 0x00;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(b);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    f_Result = m_Vol5;
                    break;
                case 11: //VDD11  Voltage
                    if (bHWAction && SystemInfor(11) != "")
                    {
                        // For VDD11, the return value of hw_getVRAM is used as the table index
                        // itself, not as a register byte. Only indices inside the table update the
                        // cached value.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    f_Result = m_Vol6;
                    break;
                case 17: // DRAM VPP -V
                    if (bHWAction && SystemInfor(17) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x03));
                        // Byte 0x80 is missing from the VPP table and is read as 0, the default
                        // entry 250000 at position 126.
                        if (b == 0x80) b = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    f_Result = m_RefVol1;
                    break;
                case 18: // DRAM A VREF
                    if (bHWAction && SystemInfor(18) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                        // A 0 is read as 0x80 (128), the first byte of the VREF upper half. setVol
                        // writes that byte as 0, so reads and writes agree; with DRAM at 121000,
                        // byte 128 holds 60500.
                        if (b == 0x0) b = 0x80;
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];

                    }
                    f_Result = m_RefVol2;
                    break;
                case 19: // DRAM B VREF
                    if (bHWAction && SystemInfor(19) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
                        if (b == 0x0) b = 0x80;
                        // Channel B looks up the same DDRRef2 table as channel A, reading register
                        // 0x02 instead of 0x01.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];

                    }
                    f_Result = m_RefVol3;
                    break;
                case 20: // DDRRef 4
                    if (bHWAction && SystemInfor(20) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x02));
                        // For this rail, 0x40 is folded onto 0 before the lookup in the VPP table.
                        if (b == 0x40) b = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];

                    }
                    f_Result = m_RefVol4;
                    break;
                case 21: // DDRRef 5
                    if (bHWAction && SystemInfor(21) != "")
                    {                        
                    }
                    // Item 21 does no hardware read here; the cached m_RefVol5 is returned as it
                    // is.
                    f_Result = m_RefVol5;
                    break;
                case 22: // DDRRef 6
                    if (bHWAction && SystemInfor(22) != "")
                    {
                        b = Convert.ToByte(Class_MSISMBService.ByteRead(0xff, 0xff));
                        if (b == 0x40) b = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(b);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    f_Result = m_RefVol6;
                    break;
                case 42: // Hwmoniter CPU CORE V
                    if (bHWAction && SystemInfor(42) != "")
                    {
                        // Monitor readings are multiplied by 100 here and divided by 100000 on
                        // return, a net division by 1000. A reading of 1200 therefore comes back
                        // as 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8b);
                    }
                    f_Result = m_HWVol1 * 100;
                    break;
                case 43: // Hwmoniter SVI2_V_SOC
                    if (bHWAction && SystemInfor(43) != "")
                    {
                        // Reads up to seven times while the value is 0 or less. acc counts 0 to 6,
                        // and the loop breaks after the seventh read, keeping whatever that read
                        // returned. Items 43 and 46 double the reading first.
                        int acc = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2;
                            if (acc > 5) break;
                            ++acc;
                        } while (m_HWVol2 <= 0);
                    }
                    f_Result = m_HWVol2 * 100;
                    break;
                case 44: // Hwmoniter VDDIO_MEM_S3
                    if (bHWAction && SystemInfor(44) != "")
                    {
                        int acc = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c);
                            if (acc > 5) break;
                            ++acc;
                        } while (m_HWVol3 <= 0);
                    }
                    f_Result = m_HWVol3 * 100;
                    break;
                case 45: // Hwmoniter VDDP
                    if (bHWAction && SystemInfor(45) != "")
                    {
                        int acc = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8a);
                            if (acc > 5) break;
                            ++acc;
                        } while (m_HWVol4 <= 0);
                    }
                    f_Result = m_HWVol4 * 100;
                    break;
                case 46: // Hwmoniter VDD11
                    if (bHWAction && SystemInfor(46) != "")
                    {
                        int acc = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8c) * 2;
                            if (acc > 5) break;
                            ++acc;
                        } while (m_HWVol5 <= 0);
                    }
                    f_Result = m_HWVol5 * 100;
                    break;
                case 47: // Hwmoniter SVI2_P_CPU5V
                    if (bHWAction && SystemInfor(47) != "")
                    {
                        int acc = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (acc > 5) break;
                            ++acc;
                        } while (m_HWVol6 <= 0);
                    }
                    f_Result = m_HWVol6 * 100;
                    break;
                case 48: // Hwmoniter SVI2_P_SOC5V
                    if (bHWAction && SystemInfor(48) != "")
                    {
                        int acc = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (acc > 5) break;
                            ++acc;
                        } while (m_HWVol7 <= 0);
                    }
                    f_Result = m_HWVol7 * 100;
                    break;

                case 2: // DRAM Frequency
                    break;

                case 3: // CPU Fan Speed
                    break;

                case 4: // CPU Multiplier    
                    break;

                case 5: // CPU FSB
                    break;

                case 12: // VRAM
                    break;

                case 13: // Ref VREF
                    break;

                case 14: // DDRVPP
                    break;

                case 15: // CPU VCCP 1.8V
                    break;

                case 16: // CPU VCCIO 
                    break;

                default:
                    break;
            }
            // Converts table units to volts, so 121000 becomes 1.21. Item 1 returns its GPU value
            // scaled the same way.
            return f_Result / 100000;
        }
        /// <summary>
        /// Returns, as a double, the table position of the item's default setting. Items without a
        /// case, or whose default value is missing from the table, get -1. Defaults are found
        /// either by value (-1 for Auto, 121000, 150000, 60500) or by register byte 0 in the item's
        /// ToSMBVal list.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double iResult = -1;
            switch (Vol)
            {
                case 4: // CPU Multiplete
                    // Position of the CPU's default ratio in the multiplier list, or -1 if it is
                    // absent.
                    iResult = vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
                    break;
                case 6: // CPU Core Voltage
                    // Position 0 for the core and NB/Soc tables, where the Auto entry -1 was added
                    // first.
                    iResult = vt.Vol1.IndexOf(-1);
                    break;
                case 7: // CPU NB/NB_Soc Voltage
                    iResult = vt.Vol2.IndexOf(-1);
                    break;
                case 8: // CPU VDDP Voltage
                    // Register byte 0 follows the first segment: position 20 (105000) in the
                    // standard VDDP table, and position 5 (90000) for the other CPU name match.
                    iResult = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case 9: // DRAM Voltage
                    // 121000 is position 41, the first entry of the upper DRAM segment (byte 128).
                    iResult = vt.Vol4.IndexOf(121000);
                    break;
                case 10: // Misc Voltage
                    // Byte 0 is position 31, with value 120000.
                    iResult = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 11: // VDD11 Voltage
                    // Position 200 holds ((200 - 200) * 400 + 90000) * 5 / 3 = 150000.
                    iResult = vt.Vol6.IndexOf(150000);
                    break;
                case 17: // DRAM VPP -V
                    // Byte 0 is position 126, with value 250000.
                    iResult = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 18: // DRAM CHA VREF
                case 19: // DRAM CHB VREF
                    // 60500 is the first upper-half entry, at position 97, when the VREF table was
                    // built with a DRAM reading of 121000.
                    iResult = vt.DDRRef2.IndexOf(60500);
                    break;
                case 20: // DDRRef 4
                case 22: // DDRRef 6
                    iResult = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 21: //DDRRef5
                    iResult = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
                default:
                    break;
            }
            return iResult;
        }
        /// <summary>
        /// Reports whether the table entry at pos is at or above the item's upper limit; items 10,
        /// 11, 20 and 21 use a strict greater-than. pos is used as an index without a range check,
        /// and lower limits are not consulted.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bResult = false;
            switch (Vtype)
            {
                case 5: // FSB
                    break;
                case 6: // CPU Core Voltage
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bResult = true;
                    break;
                case 7: // CPU NB/NB_Soc Voltage
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bResult = true;
                    break;
                case 8: // CPU VDDP Voltage
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bResult = true;
                    break;
                case 9: // DRAM Voltage
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bResult = true;
                    break;
                case 10: // Misc Voltage
                    // Strictly above 180700: byte 46 at position 77 gives 120000 + 46 * 169300 /
                    // 127 = 181321 and is the first flagged entry, while byte 45 gives 179988.
                    if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bResult = true;
                    break;
                case 11: // VDD11 Voltage
                    // Position 346 is the first flagged entry: ((146 * 400) + 90000) * 5 / 3 =
                    // 247333, while position 345 gives 246666.
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bResult = true;
                    break;
                case 17: // Ref1DDRVPP -V
                    // Byte 30, at position 156 with 280000, is the first entry to reach the VPP
                    // limit.
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bResult = true;
                    break;
                case 18: // DRAM CH__A VREF (V)
                case 19: // DRAM CH__B VREF (V)
                    // With DRAM at 121000, every entry from position 97 (60500) onward reaches the
                    // VREF limit.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bResult = true;
                    break;
                case 20: // DDRRef 4
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bResult = true;
                    break;
                case 21: // DDRRef 5
                    if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bResult = true;
                    break;
                case 22: // DDRRef 6
                    bResult = false;
                    break;
                default:
                    break;
            }
            return bResult;
        }
        /// <summary>
        /// Sets minIndex and maxIndex to table positions derived from the VOLTAGE_THRESHOLD limits.
        /// For voltage items, the bound is the entry ranked first by GetVoltageDiscount against the
        /// limit, and ties go to the earlier entry because OrderBy is stable. First throws on an
        /// empty sequence, so the item's table must already be built.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case 5: // FSB
                    // For FSB, the positions of 100 and 110 are looked up exactly. If either is
                    // missing, the range opens to the first or the last entry.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : (vt.FSB.Count - 1);
                    break;
                case 6:
                    bool b_t1 = true;
                    // maxIndex comes from the upper limit, and minIndex is fixed at 0 for most
                    // items. Only items 10 and 11 derive minIndex from their lower limits as well.
                    int i_t1 = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    if (vt.Vol1.IndexOf(i_t1) > -1)
                        maxIndex = (int)vt.Vol1.IndexOf(i_t1);
                    else
                        maxIndex = 0;

                    b_t1 = false;
                    minIndex = 0;
                    break;
                case 7:
                    // Item 7 gets a range of 0 to 0.
                    b_t1 = false;
                    maxIndex = 0;

                    b_t1 = false;
                    minIndex = 0;
                    break;
                case 8:
                    b_t1 = true;
                    int i_t3 = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(i_t3) > -1)
                        maxIndex = (int)vt.Vol3.IndexOf(i_t3);
                    else
                        maxIndex = 0;

                    b_t1 = false;
                    minIndex = 0;
                    break;
                case 9:
                    b_t1 = true;
                    int i_t4 = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(i_t4) > -1)
                        maxIndex = (int)vt.Vol4.IndexOf(i_t4);
                    else
                        maxIndex = 0;

                    b_t1 = false;
                    minIndex = 0;
                    break;
                case 10:
                    b_t1 = true;
                    int i_t5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(i_t5) > -1)
                        maxIndex = (int)vt.Vol5.IndexOf(i_t5);
                    else
                        maxIndex = 0;

                    b_t1 = true;
                    // The misc lower limit, 81000, is ranked against the same table to set
                    // minIndex.
                    i_t5 = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Lower, p)).First();
                    if (vt.Vol5.IndexOf(i_t5) > -1)
                        minIndex = (int)vt.Vol5.IndexOf(i_t5);
                    else
                        minIndex = 0;

                    break;
                case 11:
                    b_t1 = true;
                    int i_t6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(i_t6) > -1)
                        maxIndex = (int)vt.Vol6.IndexOf(i_t6);
                    else
                        maxIndex = 0;

                    b_t1 = true;
                    // The VDD11 lower limit, 110800, gives minIndex by the same ranking, over the
                    // 508-entry table.
                    i_t6 = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Lower, p)).First();
                    if (vt.Vol6.IndexOf(i_t6) > -1)
                        minIndex = (int)vt.Vol6.IndexOf(i_t6);
                    else
                        minIndex = 0;
                    break;
                case 17:
                    b_t1 = true;
                    int i_t7 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(i_t7) > -1)
                        maxIndex = (int)vt.DDRRef.IndexOf(i_t7);
                    else
                        maxIndex = 0;

                    b_t1 = false;
                    minIndex = 0;
                    break;
                case 18:
                case 19:
                    b_t1 = true;
                    int i_t8 = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                    if (vt.DDRRef2.IndexOf(i_t8) > -1)
                        maxIndex = (int)vt.DDRRef2.IndexOf(i_t8);
                    else
                        maxIndex = 0;

                    b_t1 = false;
                    minIndex = 0;
                    break;
                case 20:
                    b_t1 = true;
                    int i_t9 = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(i_t9) > -1)
                        maxIndex = (int)vt.DDRRef.IndexOf(i_t9);
                    else
                        maxIndex = 0;

                    b_t1 = false;
                    minIndex = 0;
                    break;
                case 21:
                    b_t1 = true;
                    int i_t11 = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(i_t11) > -1)
                        maxIndex = (int)vt.DDRRef5.IndexOf(i_t11);
                    else
                        maxIndex = 0;
                    b_t1 = false;
                    minIndex = 0;
                    break;

                default:
                    break;
            }
        }

        // build Vol table
        private void buildVolTable1()
        {
            // Builds the core voltage table. Position 0 is Auto (-1, byte 255), followed by
            // register bytes 104 down to 0 in steps of 2, mapped linearly from 90000 to 155000.
            // Byte 52 gives 90000 + (-52 * 65000) / (-104) = 122500. With 53 bytes, the table has
            // 54 positions.
            long cpu_phase00_max = 104;  // 1.55V
            long cpu_phase00_min = 0;    // 0.85V
            long cpu_phase00_vol_min = 90000;
            long cpu_phase00_vol_max = 155000;            

            //0
            vt.Vol1.Add(-1);
            // 255 marks the Auto position. SetVCore writes 0x58 when position 0 is chosen, so this
            // byte is not sent to the register.
            vt.Vol1ToSMBVal.Add(255);
            byte b;
            for (int i = (int)cpu_phase00_max; i >= (int)cpu_phase00_min; i = i - 2)
            {
                b = (byte)i;
                vt.Vol1ToSMBVal.Add(b);
                // Math.Abs makes the slope positive, and the long division comes out exact here:
                // 625 per byte, which is 1250 per table position.
                vt.Vol1.Add(cpu_phase00_vol_min + Math.Abs((i - cpu_phase00_max) * (cpu_phase00_vol_max - cpu_phase00_vol_min) / (cpu_phase00_min - cpu_phase00_max)));
            }
        }
        /// <summary>
        /// Builds the NB/Soc table with the same layout: Auto first, then bytes 104 down to 40 in
        /// steps of 2, mapped from 90000 to 130000 at 625 per byte. Byte 72 gives 110000, and the
        /// table has 34 positions in all.
        /// </summary>
        private void buildVolTable2()
        {
            long cpu_phase00_max = 104;  // 1.55V , 1.39V
            long cpu_phase00_min = 40;    // 0.85V
            long cpu_phase00_vol_min = 90000;
            long cpu_phase00_vol_max = 130000;
            //0
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(255);
            for (int i = (int)cpu_phase00_max; i >= (int)cpu_phase00_min; i = i - 2)
            {
                vt.Vol2ToSMBVal.Add((byte)i);
                vt.Vol2.Add(cpu_phase00_vol_min + Math.Abs((i - cpu_phase00_max) * (cpu_phase00_vol_max - cpu_phase00_vol_min) / (cpu_phase00_min - cpu_phase00_max)));
            }
        }
        private void buildVolTable3()
        {
            // Builds the VDDP table as two segments in one list, without an Auto entry. Bytes 148
            // down to 129 give 85000 to 104000 in steps of 1000, then bytes 0 to 45 give 105000 to
            // 150000. For the CPU names matched below, bytes 133 to 129 give 85000 to 89000, and
            // bytes 0 to 60 give 90000 to 150000.
            long cpu_phase00_max = 148;  // 1.35V
            long cpu_phase00_32Nmmax = 129;  //1.15 V
            long cpu_phase00_min1 = 85000;
            long cpu_phase00_vol_max1 = 104000;

            long cpu_phase01_min = 0;    // 0.75V
            long cpu_phase01_max = 45;   // 1.35V
            long cpu_phase01_vol_max = 105000;
            long cpu_phase01_vol_max3 = 150000;
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven")||MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                cpu_phase00_max = 133;  // 1.35V
                cpu_phase00_32Nmmax = 129;  //1.15V
                cpu_phase00_min1 = 85000;
                cpu_phase00_vol_max1 = 89000;

                cpu_phase01_min = 0;    // 0.75V
                cpu_phase01_max = 60;   // 1.15V
                cpu_phase01_vol_max = 90000;
                cpu_phase01_vol_max3 = 150000;
            }

            // Counting down from the high byte pairs the lowest voltage with the highest byte. As
            // a result, voltages rise along the list across both segments.
            for (int i = (int)cpu_phase00_max; i >= (int)cpu_phase00_32Nmmax; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(cpu_phase00_min1 + Math.Abs((i - cpu_phase00_max) * (cpu_phase00_vol_max1 - cpu_phase00_min1) / (cpu_phase00_32Nmmax - cpu_phase00_max)));
            }
            for (int i = (int)cpu_phase01_min; i <= cpu_phase01_max; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(cpu_phase01_vol_max + Math.Abs((i - cpu_phase01_min) * (cpu_phase01_vol_max3 - cpu_phase01_vol_max) / (cpu_phase01_max - cpu_phase01_min)));
            }
        }
        private void buildVolTable4()
        {
            // Builds the DRAM table under thisLock with bBuildVol4, so that items 9 and 18 running
            // in parallel fill it once. The lists are not cleared first, so a second fill would
            // append a duplicate set of entries.
            int i;
            bool bLocker = false;
            try
            {
                // The ref bool becomes true only when the lock is taken, so the finally block
                // releases the lock only if it was acquired.
                Monitor.Enter(thisLock, ref bLocker);

                if (!bBuildVol4)
                {
                    bBuildVol4 = true;

                    long dram_phase00_vol1 = 41;
                    long dram_phase00_min1 = 80000;
                    long dram_phase00_max1 = 40000;

                    // Bytes 41 down to 1 give 80000 up to 120000 in steps of 1000. Byte 0 is
                    // absent, which is why getVol reads 0 as 0x80.
                    for (i = (int)dram_phase00_vol1; i >= 1; i--)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        vt.Vol4.Add(dram_phase00_min1 + Math.Abs((i - dram_phase00_vol1) * dram_phase00_max1 / (1 - dram_phase00_vol1)));
                    }

                    // Bytes 128 to 207 give 121000 to 200000 at 1000 per byte. The table thus has
                    // 41 + 80 = 121 positions, with 121000 at position 41.
                    for (i = 128; i <= 207; i++)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        vt.Vol4.Add(121000 + Math.Abs((i - 128) * 79000 / 79));
                    }
                }
            }
            finally
            {
                // Ensure that the lock is released.
                if (bLocker)
                    Monitor.Exit(thisLock);
            }
        }
        private void buildVolTable5()
        {
            // Builds the misc table. Bytes 159 down to 129 rise from 78600 to 118600 with
            // truncation; byte 158 gives 78600 + 40000 / 30 = 79933. Bytes 0 to 127 then rise from
            // 120000 to 289300, about 1333 per byte, and byte 128 (0x80) is absent.
            long dram_phase00_vol3 = 159;
            int i;
            for (i = (int)dram_phase00_vol3; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                vt.Vol5.Add(78600 + Math.Abs((i - 159) * 40000 / -30));
            }

            long dram_phase00_vol2 = 0;
            long dram_phase00_min2 = 120000;
            long dram_phase00_max2 = 169300;

            for (i = (int)dram_phase00_vol2; i <= 127; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                // i * dram_phase00_max2 is computed as a long before dividing by 127, so byte 127
                // adds exactly 169300.
                vt.Vol5.Add(dram_phase00_min2 + Math.Abs(i * dram_phase00_max2 / 127));
            }
        }
        private void buildVolTable6()
        {
            // Builds the VDD11 table of 508 positions, which getVol indexes directly by the
            // monitor value. Each entry is ((i - 200) * 400 + 90000) * 5 / 3, so position 0 is
            // 16666, position 200 is 150000 and position 507 is 354666. There is no register byte
            // list, and setVol writes nothing for this item.
            long i_temp;
            for (int i = 0; i < 508; i++)
            {
                i_temp = (i - 200) * 400;
                i_temp = i_temp + 90000;
                i_temp = i_temp * 5 / 3;
                vt.Vol6.Add(i_temp);
            }
        }

        // build Table
        private void buildTable(int Vol)
        {
            // Builds the table for one item code; the parallel loop in the constructor calls it,
            // so different items run at the same time. Voltage tables are built only when
            // SystemInfor gives a label, so the VDDP table depends on the CPU name check there.
            // The multiplier table receives a flag from comparing the upper-cased board string.
            switch (Vol)
            {
                case 0: // CPU GPU ratio
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 4: // Multiplier table 
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor(101).ToUpper() == "Z68");
                    break;
                case 5: // FSB
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 6: // CPU Core Voltage
                    if (this.SystemInfor(6) != "")
                        buildVolTable1();
                    break;
                case 7: // CPU NB/NB_Soc Voltage
                    if (this.SystemInfor(7) != "")
                        buildVolTable2();
                    break;
                case 8: // CPU VDDP Voltage
                    if (this.SystemInfor(8) != "")
                        buildVolTable3();
                    break;
                case 9: // DRAM Voltage
                    if (this.SystemInfor(9) != "")
                        buildVolTable4();
                    break;
                case 10: // Misc Voltage
                    if (this.SystemInfor(10) != "")
                        buildVolTable5();
                    break;
                case 11: // VDD11 Voltage
                    if (this.SystemInfor(11) != "")
                        buildVolTable6();
                    break;
                case 17: // DRAM VPP -V
                    if (this.SystemInfor(17) != "")
                        buildRefVolTable();
                    break;
                case 18: // DRAM A VREF
                    if (this.SystemInfor(18) != "")
                        buildRefVolTable2();
                    break;
                case 19: // DRAM B VREF
                    if (this.SystemInfor(19) != "")
                        buildRefVolTable3();
                    break;
                case 21: //DDRRef5
                    if (this.SystemInfor(21) != "")
                        buildRefVolTable5();
                    break;
                case 33: // SMART FAN THRESHOLD
                    String tempItem;
                    // Adds fan threshold strings from 100 rpm to 5000 rpm in steps of 100, 50
                    // entries in all.
                    for (int i = 100; i <= 5000; i = i + 100)
                    {
                        tempItem = String.Format("{0} rpm", i);
                        csFanThreshold.Add(tempItem);
                    }
                    break;
                case 59:
                case 60:
                    // These four duty strings are what getVolCount lists for fan items 59 to 64.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                case 1:
                    break;

                case 2:
                    break;

                case 3:
                    break;

                case 12: // VRAM
                    break;

                case 13: // CPU VCCP 0.9V
                    break;

                case 14: // DDRVPP
                    break;

                case 15: // CPU VCCP
                    break;

                case 16: // NB VCCIO
                    break;
                case 20:
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Builds the DRAM VPP table. Bytes 254 down to 129 give 124000 to 249000 in steps of 1000,
        /// then bytes 0 to 127 give 250000 to 377000, for 254 positions. Byte 0, at position 126,
        /// is the default, and bytes 128 and 255 are absent, which is why getVol folds 0x80 onto 0.
        /// </summary>
        private void buildRefVolTable()
        {
            //DDRRef1
            long i_pv = 254;
            for (int i = (int)i_pv; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * 125000 / -125));
            }

            i_pv = 0;
            long i_vol2 = 250000;
            for (int i = (int)i_pv; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(i_vol2 + Math.Abs(i * 127000 / 127));
            }
        }
        /// <summary>
        /// Builds a VREF table centred on half the current DRAM voltage, so it reads DRAM hardware
        /// during construction. buildVolTable4 runs first because this item may start before item 9
        /// in the parallel loop. The lists are cleared, so a rebuild replaces the earlier entries.
        /// </summary>
        private void buildRefVolTable2()
        {
            int i_index = 0;
            buildVolTable4();
            // Reading item 9 fills i_index with the DRAM position and also updates the cached DRAM
            // value. If the byte has no match, i_index is -1 and the base falls back to 60000.
            this.getVol(9, ref i_index, true);
            long i_baseVol = i_index >= 0 ? vt.Vol4[i_index] / 2 : 60000;

            long i_vol2Index1 = 1;
            long i_vol2Upper1 = i_baseVol - 500;
            long i_vol2Index2 = 128;

            long i_vol2Index3 = i_baseVol;


            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            // For the lower half with base 60500, the top is 60000 and i_upVal1 = (60000 - 12000)
            // / 500 + 1 = 97, so bytes 97 down to 1 give 12000 to 60000 in steps of 500. Bytes
            // above 127 are clamped to 127, so at high DRAM voltages several positions share byte
            // 127 and IndexOf finds the first of them.
            int i_upVal1 = (int)((i_vol2Upper1 - 12000) / 500) + 1;
            int i;
            for (i = i_upVal1; i >= i_vol2Index1; i--)
            {
                vt.DDRRef2ToSMBVal.Add((i > 127 ? 127 : i));
                vt.DDRRef2.Add(12000 + Math.Abs((i - i_upVal1) * (i_vol2Upper1 - 12000) / (i_vol2Index1 - i_upVal1)));
            }

            // For the upper half, i_upVal2 = (123500 - 60500) / 500 + 128 = 254. Bytes 128 to 254
            // give 60500 to 123500 in steps of 500, and byte 128 at position 97 holds the base.
            int i_upVal2 = (int)((123500 - i_vol2Index3) / 500) + (int)i_vol2Index2;
            for (i = (int)i_vol2Index2; i <= i_upVal2; i++)
            {
                vt.DDRRef2ToSMBVal.Add((i > 254 ? 254 : i));
                vt.DDRRef2.Add(i_vol2Index3 + Math.Abs((i - i_vol2Index2) * (123500 - i_vol2Index3) / (i_upVal2 - i_vol2Index2)));
            }
        }
        /// <summary>
        /// Fills the DDRRef3 lists. Bytes 96 down to 1 give 12000 to 59500 in steps of 500, then
        /// bytes 128 to 255 give 60000 to 123500, also in steps of 500.
        /// </summary>
        private void buildRefVolTable3()
        {
            long i_vol2Index1 = 96;
            long i_v12 = 12000;
            long i_v11 = i_vol2Index1 - 1;
            long i_v13 = 47500;


            long i_vol2Index2 = 128;
            long i_v22 = 60000;
            long i_v23 = 63500;


            for (int i = (int)i_vol2Index1; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(i_v12 + Math.Abs((i - i_vol2Index1) * i_v13 / -i_v11));

            }


            for (int i = (int)i_vol2Index2; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(i_v22 + Math.Abs((i - i_vol2Index2) * i_v23 / (255 - i_vol2Index2)));
            }
        }
        private void buildRefVolTable5()
        {
        }

        /// <summary>
        /// Writes a core voltage position to slave 0x40. A write of 0x5A to register 0x53 comes
        /// before the changes, and 0xFF to the same register comes after them. Register 0x00 is
        /// read, bit 5 is set for a manual position or cleared with mask 0xDF for position 0, and
        /// the byte is written back. Register 0x13 then receives the table byte, or 0x58 for the
        /// Auto position.
        /// </summary>
        public void SetVCore(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);
            byte b = (byte)Class_MSISMBService.ByteRead(0x40, 0x00);
            if (pos > 0)
                b |= 0x20;
            else
                b &= 0xDF;
            Class_MSISMBService.ByteWrite(0x40, 0x00, b);

            Class_MSISMBService.ByteWrite(0x40, 0x13, (pos == 0) ? 0x58 : vt.Vol1ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }
        /// <summary>
        /// Repeats the SetVCore sequence for the NB/Soc rail, using register 0x20 for the enable
        /// bit and 0x32 for the value byte. getVol item 7 reads back the same two registers.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);
            byte b = (byte)Class_MSISMBService.ByteRead(0x40, 0x20);
            if (pos > 0)
                b |= 0x20;
            else
                b &= 0xDF;
            Class_MSISMBService.ByteWrite(0x40, 0x20, b);

            Class_MSISMBService.ByteWrite(0x40, 0x32, (pos == 0) ? 0x58 : vt.Vol2ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }
        /// <summary>
        /// Writes the register byte at table position pos for the item, usually after checking that
        /// SystemInfor gives a label. The byte comes from the item's ToSMBVal list, so positions
        /// from getVolCount or getVol map straight to what is written. Items 11 and 21 write
        /// nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 6: // CPU Core Voltage
                    if (this.SystemInfor(6) != "")
                    {
                        SetVCore(pos);
                        // Marks the core voltage as set by this program, which switches getVol
                        // item 6 from the BIOS path to reading the SMBus registers.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case 7: // CPU NB/NB_Soc Voltage
                    if (this.SystemInfor(7) != "")
                        SetNBVol(pos);
                    break;
                case 8: // CPU VDDP Voltage
                    if (this.SystemInfor(8) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol3ToSMBVal[pos]);
                    break;
                case 9: // DRAM Voltage
                    if (this.SystemInfor(9) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x03, vt.Vol4ToSMBVal[pos]);
                    break;
                case 10: // Misc Voltage
                    if (this.SystemInfor(10) != "")
                        Class_MSISMBService.ByteWrite(0x50, 0x02, vt.Vol5ToSMBVal[pos]);
                    break;
                case 11: // VDD11 Voltage
                    break;
                case 17: // DRAM VPP -V
                    // The GPIO output call for the reference rails runs before the label check and
                    // does not depend on it. A table byte of 0x80 is written as 0.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1);
                    if (this.SystemInfor(17) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x03, vt.DDRRefToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRefToSMBVal[pos]);
                    break;
                case 18: // DRAM A VREF (V)
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1);
                    if (this.SystemInfor(18) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x01, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 19: // DRAM B VREF (V)
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1);
                    if (this.SystemInfor(19) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x02, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 20: // DDRRef 4
                    if (this.SystemInfor(20) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x02, vt.DDRRefToSMBVal[pos]);
                    break;
                case 21: // DDRRef 5
                    break;
                case 22: // DDRRef 6
                    if (this.SystemInfor(22) != "")
                        Class_MSISMBService.ByteWrite(0xff, 0xff, vt.DDRRefToSMBVal[pos]);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Returns the label for an item code, or an empty string when the item is not offered on
        /// this board; the other methods treat that empty string as unsupported. Some labels depend
        /// on the OS string, the CPU name or the board string. Items 110 and 111 read single bits
        /// from the BIOS flag services.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            String sResult = "";
            byte b;
            switch (info)
            {
                case 100: // CPU Vendor
                    sResult = "AMD";
                    break;
                case 101: // MB
                    sResult = sMB;
                    break;
                case 102: // Chipset vendor
                    sResult = "AMD";
                    break;
                case 103: // Chipset series
                    sResult = sMB;
                    break;
                case 104: // IO chip vendor
                    sResult = "Nuvoton";
                    break;
                case 105: //IO ship seies
                    sResult = GetSuperIO();
                    break;

                case 4: // CPU Multiplier item    
                    // The CPU ratio item appears only for the two listed 64-bit OS strings. Even
                    // then it is empty for the first CPU name match and for the board string
                    // tested here.
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") ||
                        MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                        sResult = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") ||
                            sMB.Contains("A320") ) ? "" : "CPU Ratio";
                    break;
                case 1: //GPU Voltage
                    break;
                case 2: // DRAM Frequency
                    break;
                case 5: // CPU FSB
                    break;
                case 36: // GPU Frequency
                    break;
                case 39: // DRAM Timing
                    break;
                case 6: // CPU Core Voltage
                    sResult = "CPU Core voltage";
                    break;
                case 7: // CPU NB/NB_Soc Voltage
                    sResult = "CPU NB/Soc voltage";
                    break;
                case 8: // CPU VDDP Voltage
                    // The VDDP item is offered only for three CPU name matches, and this also
                    // decides whether buildTable creates the VDDP table.
                    sResult = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") ||
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")
                        ? "CPU VDDP voltage" : "";
                    break;
                case 9: // DRAM Voltage
                    sResult = "DRAM voltage";
                    break;
                case 10: // Misc Voltage
                    break;
                case 11: // VDD11 Voltage
                    break;
                case 12: // VRAM
                    break;
                case 13: // Ref DDR VREF
                    break;
                case 14: // CPU VCCP
                    break;
                case 15: // CPU VDDP
                    break;
                case 16: // CPU VCCP
                    sResult = "DDR VREF";
                    break;
                case 3: // CPU Fan Speed

                    break;
                case 17: // DDR VPP V
                    sResult = "DRAM VPP voltage";
                    break;
                case 18: // DRAM CH__A VREF (V)
                    sResult = "DRAM CH__A VREF (V)";
                    break;
                case 19: // DRAM CH__B VREF (V)
                    sResult = "DRAM CH__B VREF (V)";
                    break;
                case 20: //  DDRRef 4
                    break;
                case 21: //  DDRRef 5
                    break;
                case 22: //  DDRRef 6 
                    break;
                case 42: // Hwmoniter CPU CORE V
                    break;
                case 43: // Hwmoniter SVI2_V_SOC
                    // Monitor items 43 and 44 reuse the labels of items 9 and 7, so getVol reads
                    // them under the same conditions.
                    sResult = "DRAM voltage";
                    break;
                case 44: // Hwmoniter VDDIO_MEM_S3
                    sResult = "CPU NB/Soc voltage";
                    break;
                case 45: // Hwmoniter VDDP
                    sResult = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") ||
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")
                        ? "CPU VDDP voltage" : "";
                    break;
                case 46: // Hwmoniter VDD11
                    break;
                case 47: // Hwmoniter SVI2_P_CPU5V
                    break;
                case 48: // Hwmoniter SVI2_P_SOC5V
                    break;
                case 33: // SMART FAN THRESHOLD
                    break;

                case 59: // CPU FAN 1
                    sResult = "CPU fan 1";
                    break;

                case 60: // PUMP FAN 1
                    sResult = "PUMP fan 1";
                    break;

                case 61: // SYS FAN 1
                    sResult = "SYS fan 1";
                    break;

                case 62: // SYS FAN 2
                    sResult = "SYS fan 2";
                    break;

                case 63: // SYS FAN 3
                    sResult = "SYS fan 3";
                    break;

                case 64: // SYS FAN 4
                    sResult = "SYS fan 4";
                    break;

                case 65: // SYS FAN 5
                    break;

                case 70: //CPU_FAN_Type
                    sResult = "1";
                    break;

                case 76: //AIO_PUMP_Type
                    sResult = "1";
                    
                    break;
                case 77: //VRAM_FAN_Type
                    // The VRAM fan type is empty for the board string and CPU name tested here,
                    // and "1" otherwise.
                    sResult = (sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "" : "1";
                    break;
                case 79: //WATER_FLOW_Type
                    break;



                case 81: // CPU Temperature
                    sResult = "CPU";
                    break;
                case 93: // CPU2 Temperature
                    break;
                case 82: // System Temperature
                    sResult = "System";
                    break;
                case 83: // NB Temperature
                    sResult = "MOS";
                    break;
                case 84: // Thermal Temperature
                    sResult = "PCH";
                    break;
                case 85: // EC2 Temperature
                    break;
                case 86: // EC3 Temperature
                    break;

                case 96:
                    sResult = "Intel";
                    break;

                case 97:
                    break;

                case 99:
                    sResult = "Realtek";
                    break;
                case 109:
                    sResult = "1";
                    break;
                case 111:
                    // Bit 7 of get_NewBios decides item 111: 0x85 masks to 0x80 and gives "1",
                    // while 0x05 gives an empty string. Convert.ToByte throws if the value does
                    // not fit in a byte.
                    b = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    b &= 0x80;
                    sResult = (b >> 7) == 1 ? "1" : "";
                    break;
                case 110:
                    // Item 110 tests bit 6 (0x40) of get_NewFlag the same way, so 0x40 gives "1"
                    // and 0x80 gives an empty string.
                    b = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    b &= 0x40;
                    sResult = (b >> 6) == 1 ? "1" : "";
                    break;
                default:
                    break;
            }
            return sResult;
        }
        /// <summary>
        /// Returns display names for items, mostly from localized application resources, with plain
        /// text for the fans and two temperature sensors; an empty string marks items without a
        /// name. FindResource throws when a key is absent, so each key named here has to exist in
        /// the resources.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            String sResult = "";
            switch (info)
            {
                case 6: // CPU Core Voltage
                    sResult = (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case 7: // CPU NB/NB_Soc Voltage
                    sResult = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case 8: // CPU VDDP Voltage
                    // The VDDP name uses the same three CPU name matches as SystemInfor item 8, so
                    // a name appears exactly when the item is offered.
                    sResult = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") ||
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")
                        ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case 9: // DRAM Voltage
                    sResult = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 10: // Misc Voltage
                    break;
                case 11: // SVI
                    break;
                case 17: // DRAM VPP -V
                    sResult = (string)Application.Current.FindResource("m_DRAMVPP_V");
                    break;
                case 18: // DRAM CH__A VREF (V)
                    sResult = (string)Application.Current.FindResource("m_DRAM_A_VREF_V");
                    break;
                case 19: // DRAM CH__B VREF (V)
                    sResult = (string)Application.Current.FindResource("m_DRAM_B_VREF_V");
                    break;
                case 20: // DDRRef 4
                    break;
                case 21: //  DDRRef 5
                    break;
                case 22: //  DDRRef 6 
                    break;
                case 23: //  DDRRef 7
                    break;
                case 42: // Hwmoniter CPU CORE V
                    break;
                case 43: // Hwmoniter SVI2_V_SOC
                    // Items 43 and 44 reuse the DRAM and NB/Soc resource names, matching their
                    // SystemInfor labels.
                    sResult = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 44: // Hwmoniter VDDIO_MEM_S3
                    sResult = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case 45: // Hwmoniter VDDP
                    sResult = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") ||
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")
                        ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case 46: // Hwmoniter VDD11
                    break;
                case 47: // Hwmoniter SVI2_P_CPU5V
                    break;
                case 48: // Hwmoniter SVI2_P_SOC5V
                    break;
                case 59: // CPU FAN 1
                    sResult = "CPU fan 1";
                    break;

                case 60: // PUMP FAN 1
                    sResult = "PUMP fan 1";
                    break;

                case 61: // SYS FAN 1
                    sResult = "SYS fan 1";
                    break;

                case 62: // SYS FAN 2
                    sResult = "SYS fan 2";
                    break;

                case 63: // SYS FAN 3
                    sResult = "SYS fan 3";
                    break;

                case 64: // SYS FAN 4
                    sResult = "SYS fan 4";
                    break;

                case 65: // SYS FAN 5
                    break;

                case 81: // CPU Temperature
                    sResult = (string)Application.Current.FindResource("m_CPU");
                    break;
                case 93: // CPU2 Temperature
                    break;
                case 82: // System Temperature
                    sResult = (string)Application.Current.FindResource("m_SYS");
                    break;
                case 83: // NB Temperature
                    sResult = "MOS";
                    break;
                case 84: // Thermal Temperature
                    sResult = "PCH";
                    break;
                case 85: // EC2 Temperature
                    break;
                case 86: // EC3 Temperature
                    break;
                case 12: // VRAM
                    break;
                case 13: // Ref DDR VREF
                    break;
                case 14: // CPU VCCP
                    break;
                case 15: // CPU VDDP
                    break;
                case 16: // CPU VCCP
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
                default:

                    break;
            }
            return sResult;
        }
    }
}
