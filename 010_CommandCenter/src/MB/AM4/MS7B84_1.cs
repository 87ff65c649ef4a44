/*
 * Controls the voltage, clock and fan settings of one mainboard model. It builds lookup tables
 * that pair each selectable value with the register code that selects it, reads the current
 * setting back from device registers, BIOS data or a hardware-monitor service, and writes a chosen
 * setting out. The constructor loads the config file, calls buildTable for codes 0 to 31 in
 * parallel, and then sets the fan and temperature fields. getVolCount turns a table into display
 * strings, getVol reads the hardware and returns the matching index and voltage, and setVol writes
 * the code stored at an index; getVolDefault, IsWarningLevel and getWarningLevel also answer in
 * indices into these same tables. Voltages are whole numbers with 100000 per volt, -1 marks the
 * automatic setting, and the config entry VOL/CPU, written by setVol, decides whether getVol takes
 * the core voltage from registers or from BIOS data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using CommandCenter.Class;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Each table in vt is a value list and, where the hardware takes a code, a parallel code list
    /// (Vol1 with Vol1ToSMBVal, DDRRef with DDRRefToSMBVal, and so on). The builders append to both
    /// lists in step, so entry k of one belongs to entry k of the other. The m_ fields cache the
    /// last value getVol produced and are returned unchanged when a read is skipped or its code
    /// isn't found.
    /// </summary>
    class MS7B84_1 : Mainboard
    {
        /// <summary>
        /// Device and register pairs for each setting: a _SLV member gives the device and the
        /// matching _PORT member gives the register. The methods below pass the same numbers as
        /// literals, such as 0x40/0x13 for the core voltage and 0x26/0x01 for VDDP, so editing one
        /// place doesn't change the other. Members with equal values, such as VOL1_SLV and
        /// VOL2_SLV, are aliases of one number in C#.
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
            /// <summary>
            /// VOL6 and REFVOL6 use 0xFF for both device and register; the RefVol6 read in getVol
            /// and write in setVol pass that same 0xFF pair.
            /// </summary>
            VOL6_SLV = 0xFF,
            VOL6_PORT = 0xFF,
            REFVOL1_SLV = 0x22,
            REFVOL1_PORT = 0x02,
            REFVOL2_SLV = 0x22,
            REFVOL2_PORT = 0x03,
            REFVOL3_SLV = 0x24,
            REFVOL3_PORT = 0x01,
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
        /// Limits in the table units of 100000 per volt. IsWarningLevel compares entries with the
        /// _Upper members, while getWarningLevel repeats several of these numbers as literals
        /// (145000, 120000, 146000, 198000, 247100, 110800, 990000, 10000), so an edit here isn't
        /// seen there. FSB_Upper and FSB_Lower match the 110 and 100 that getWarningLevel looks up
        /// in the FSB table.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 110,
            FSB_Lower = 100,
            Vol1_Upper = 145000, //1.45v
            Vol1_Lower = 0,
            Vol2_Upper = 999999,
            Vol2_Lower = 0,
            Vol3_Upper = 120000, //1.2v 
            Vol3_Lower = 0,
            Vol4_Upper = 146000, //1.46v
            Vol4_Lower = 0,
            Vol5_Upper = 198000,
            Vol5_Lower = 0,
            Vol6_Upper = 247100,
            Vol6_Lower = 110800,
            RefVol_Upper = 990000,
            RefVol_Lower = 10000,
            RefVol2_Upper = 81000, //0.81v
            RefVol2_Lower = 0,  //0.00v
            RefVol3_Upper = 81000, //0.81v
            RefVol3_Lower = 0, //0.00v
            RefVol4_Upper = 131000, //1.31v
            RefVol4_Lower = 0,//0.00v
            RefVol5_Upper = 136000,
            RefVol5_Lower = 0,
            RefVol6_Upper = 131000, //1.31v
            RefVol6_Lower = 0, //0.00v
            RefVol7_Upper = 121000, //1.21v
            RefVol7_Lower = 0, //0.00v
            RefVol8_Upper = 131000, //1.31v
            RefVol8_Lower = 0, //0.00v
            RefVol9_Upper = 116000, //1.16v
            RefVol9_Lower = 0, //0.00v
            RefVol10_Upper = 350000, //3.5v
            RefVol10_Lower = 0, //0.00v
        }

        /// <summary>
        /// Text that getVol tries for the integrated GPU frequency when the CMOS value gives no
        /// usable clock. A value with an MHz suffix is parsed after the suffix is stripped; an
        /// empty string or the localized Auto text falls through to the live frequency query.
        /// </summary>
        private string GPUEngine = "";
        /// <summary>
        /// Becomes true the first time buildVolTable4 runs, under thisLock, so repeated or
        /// concurrent buildTable calls append the DRAM tables only once per object.
        /// </summary>
        private bool bBuildVol4 = false;
        /// <summary>
        /// Serializes the check-and-set of bBuildVol4, because the constructor's Parallel.For can
        /// run buildTable on several threads at once.
        /// </summary>
        private readonly object thisLock = new object();
        /// <summary>
        /// Order matters here: read_INI must exist before any getVol or setVol call, and the tables
        /// must be filled before getVolCount, getVol or setVol index into them. The fan and
        /// temperature fields are assigned last and replace any values the base constructor set.
        /// </summary>
        public MS7B84_1()
            : base()
        {
            byte CPU_Fan_Mode;
            // Config file whose VOL section holds the CPU flag that setVol writes and getVol
            // reads; the path is built on the Windows directory prefix in strWindir.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            // Runs buildTable for each code from 0 to 31 on thread-pool threads in no fixed order,
            // so builders can overlap; of the builders, only buildVolTable4 guards itself with a
            // lock. The log line casts the code to SYSTEMINFOR, which prints the bare number when
            // no member has that value.
            System.Threading.Tasks.Parallel.For(0, 32, i =>
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });
            CPU_Fan_Mode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0);
            // Only the low four bits of the CPU fan mode select the CPU temperature source: 0x2
            // selects 0x91 and 0x8 selects 0x09. A mode byte of 0x12 masks to 0x2 and picks 0x91,
            // while any other low nibble, such as 0x5, leaves nCPUtemp as it was.
            switch (CPU_Fan_Mode & 0x0F)
            {
                case 0x2:
                    nCPUtemp = 0x91;
                    break;
                case 0x8:
                    nCPUtemp = 0x09;
                    break;
                default:
                    break;
            }
            // The system fan and temperature settings are fixed for this board and don't depend on
            // the fan mode read above.
            nSystemp = 0x92;
            nSysFan1 = 0xC0;
            nSysFan1_Bank = 0x01;
            nSysFan1_Speed = 0x01;
            nDefaultSysFan_1 = 0x00;

            nDefaultSysFanSpeed_1 = 0x3F;
        }

        /// <summary>
        /// Finds the memory clock code, turns it into a ratio returned through ratio, and returns
        /// the DRAM rate. Depending on the code, the rate is ratio × 2 × blck or about ratio ×
        /// 2.6666 × blck. CPUs matched by name read the code through PCI configuration registers;
        /// all others read it through READ_SMU. An unlisted code returns 0 on the first path and
        /// falls back to ratio 8 on the second, and any exception returns 0.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int dram = 0;
            uint[] CPUInfo;
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                CPUInfo = new uint[4];
                Class_MSICPUService.CPUID(ref CPUInfo, 0x01);
                int CPUType = 0;

                uint tCPUInfo = 0x00;
                // The first word of CPUID leaf 1 is masked with 0xFF0FF0 and compared with four
                // signatures, setting CPUType to 1 through 4, or 0 when none match. A null CPUInfo
                // leaves the masked value at 0, which gives CPUType 0. Only CPUType 2 changes the
                // path taken below.
                if (CPUInfo != null) tCPUInfo = CPUInfo[0] & 0xFF0FF0;
                if (tCPUInfo == 0x610F00)
                    CPUType = 1;
                else if (tCPUInfo == 0x610F30)
                    CPUType = 2;
                else if (tCPUInfo == 0x630F00 || tCPUInfo == 0x630F80)
                    CPUType = 3;
                else if (tCPUInfo == 0x700F00)
                    CPUType = 4;

                // The register at 0x010C is read, masked with 0xF8 and written back before the
                // clock code is read. The mask keeps bits 3 to 7 and clears the low three; the
                // zero-code branch below then ORs 1 or 3 into those bits and writes again before
                // re-reading.
                uint DFCFGCTL1 = Class_PELRAVELCommService.readPCICFG(0x00, 0x01, 0x18, 0x010C, false);
                DFCFGCTL1 &= 0xF8;
                Class_PELRAVELCommService.writePCICFG(0x00, 0x1, 0x18, 0x010C, DFCFGCTL1);


                uint MEMclk = 0x00;
                MEMclk = Class_PELRAVELCommService.readPCICFG(0x00, 0x02, 0x18, 0x0094, false);
                MEMclk &= 0x1F;
                // The clock code is the low five bits of register 0x0094, so it ranges from 0 to
                // 0x1F. A zero code triggers one retry: CPUType 2 sets the low bits to 1 and reads
                // 0x0194 instead, and every other type sets them to 3 and reads 0x0094 again. The
                // retry's result is masked the same way and is not retried a second time.
                if (MEMclk == 0x00)
                {
                    if (CPUType == 0x02)
                    {
                        DFCFGCTL1 |= 0x00000001;
                        Class_PELRAVELCommService.writePCICFG(0x00, 0x01, 0x18, 0x010C, DFCFGCTL1);

                        MEMclk = Class_PELRAVELCommService.readPCICFG(0x00, 0x02, 0x18, 0x0194, false);
                    }
                    else
                    {
                        DFCFGCTL1 |= 0x00000003;
                        Class_PELRAVELCommService.writePCICFG(0x00, 0x01, 0x18, 0x010C, DFCFGCTL1);

                        MEMclk = Class_PELRAVELCommService.readPCICFG(0x00, 0x02, 0x18, 0x0094, false);
                    }
                    MEMclk &= 0x1F;
                }

                try
                {
                    // Each code maps to a ratio and one of two formulas. The plain formula gives
                    // ratio × 2 × blck, so code 0x12 at blck 100 gives 8 × 2 × 100 = 1600. The
                    // 13333 formula gives (ratio × 26666 + 5) × blck / 10000, truncated, so code
                    // 0x1A at blck 100 gives (213328 + 5) × 100 / 10000 = 2133.33, returned as
                    // 2133.
                    switch (MEMclk)
                    {
                        case 0x02:
                            ratio = 1;
                            dram = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x04:
                            ratio = 2.5;
                            dram = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x06:
                            ratio = 4;
                            dram = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x0A:
                            ratio = 4;
                            dram = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x0E:
                            ratio = 5;
                            dram = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x12:
                            ratio = 8;
                            dram = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x16:
                            ratio = 7;
                            dram = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x19:
                            ratio = 10.5;
                            dram = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x1A:
                            ratio = 8;
                            dram = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x1F:
                            ratio = 12;
                            dram = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                    }
                }
                catch
                {
                    dram = 0;
                }
            }
            else
            {
                uint MEMclk = 0x00;

                // Other CPUs report the clock code in the low seven bits of SMU address
                // 0x00050200. A zero result is read again from 0x00150200, and if that is also
                // zero the switch takes its default case.
                MEMclk = Class_MSICPUService.READ_SMU(0x00050200, 0x00) & 0x7F;
                if (MEMclk == 0x00)
                    MEMclk = Class_MSICPUService.READ_SMU(0x00150200, 0x00) & 0x7F;
                try
                {
                    // The same two formulas apply over a wider code range. Code 0x2A gives ratio
                    // 14 and 14 × 2 × 100 = 2800 at blck 100. Code 0x32 gives ratio 12.5 and
                    // (333325 + 5) × 100 / 10000 = 3333.3, returned as 3333. Codes that fall in
                    // the gaps, such as 0x15 to 0x17, go to the default case.
                    switch (MEMclk)
                    {
                        case 0x14:
                            ratio = 5;
                            dram = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x18:
                            ratio = 8;
                            dram = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x1C:
                            ratio = 7;
                            dram = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x20:
                            ratio = 8;
                            dram = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x24:
                            ratio = 12;
                            dram = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x28:
                            ratio = 10;
                            dram = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x29:
                            ratio = 10.25;
                            dram = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x2A:
                            ratio = 14;
                            dram = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x2B:
                            ratio = 10.75;
                            dram = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x2C:
                            ratio = 11;
                            dram = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x2D:
                            ratio = 15;
                            dram = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x2E:
                            ratio = 11.5;
                            dram = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x2F:
                            ratio = 11.75;
                            dram = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x30:
                            ratio = 16;
                            dram = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x31:
                            ratio = 12.25;
                            dram = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x32:
                            ratio = 12.5;
                            dram = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x33:
                            ratio = 17;
                            dram = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x34:
                            ratio = 13;
                            dram = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x35:
                            ratio = 13.25;
                            dram = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x36:
                            ratio = 18;
                            dram = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x37:
                            ratio = 13.75;
                            dram = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x38:
                            ratio = 14;
                            dram = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x39:
                            ratio = 19;
                            dram = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x3A:
                            ratio = 14.5;
                            dram = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x3B:
                            ratio = 14.75;
                            dram = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x3C:
                            ratio = 20;
                            dram = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x3D:
                            ratio = 15.25;
                            dram = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x3E:
                            ratio = 15.5;
                            dram = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x3F:
                            ratio = 21;
                            dram = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        // An unlisted code, zero included, is reported as ratio 8 with the 13333
                        // formula, which is 2133 at blck 100, rather than as 0.
                        default:
                            ratio = 8;
                            dram = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                    }
                }
                catch
                {
                    dram = 0;
                }
            }

            return dram;
        }
        /// <summary>
        /// Clears csItem, fills it with one display string per entry of the table that Vol selects,
        /// and returns the number of entries. Index i of csItem is index i of that table, which is
        /// the pos the other methods take. Ratios and clock steps print with one or two decimals,
        /// and voltages print as the stored value divided by 100000 with four decimals. Codes
        /// without a case leave csItem empty and return 0.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int Count = 0;
            string strTemp;

            switch (Vol)
            {
                case (int)PARAMETER.GPURatio:
                    Count = vt.GPURatio.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        strTemp = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, strTemp);
                    }
                    break;
                case (int)PARAMETER.CPURatio:
                    Count = vt.Multiplier.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        strTemp = string.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, strTemp);
                    }
                    break;
                case (int)PARAMETER.CPU_BCLK:
                    Count = vt.FSB.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        strTemp = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, strTemp);
                    }
                    break;
                case (int)PARAMETER.CPUVol:
                    Count = vt.Vol1.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        // -1 is the automatic entry at index 0, shown as the localized Auto text
                        // from the application resources; any other value, such as 91250, shows as
                        // 0.9125.
                        if (vt.Vol1[i] == -1)
                            strTemp = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            strTemp = string.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);

                        csItem.Insert(i, strTemp);
                    }
                    break;
                case (int)PARAMETER.NB_SOCVol:
                    Count = vt.Vol2.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            strTemp = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            strTemp = string.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);

                        csItem.Insert(i, strTemp);
                    }
                    break;
                case (int)PARAMETER.CPUVDDPVol:
                    Count = vt.Vol3.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        // The VDDP, DRAM, PCH and CPU 1.8 tables have no Auto entry, so every
                        // value prints as a number, with 105000 showing as 1.0500.
                        strTemp = string.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, strTemp);
                    }
                    break;
                case (int)PARAMETER.DRAMVol:
                    Count = vt.Vol4.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        strTemp = string.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, strTemp);
                    }
                    break;
                case (int)PARAMETER.PCHVol:
                    Count = vt.Vol5.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        strTemp = string.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, strTemp);
                    }
                    break;
                case (int)PARAMETER.CPU1P8_Vol:
                    Count = vt.Vol6.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        strTemp = string.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, strTemp);
                    }
                    break;
                // All these reference-voltage codes list the one DDRRef table, so they offer the
                // same steps from buildRefVolTable and share its indices.
                case (int)PARAMETER.RefVol:
                case (int)PARAMETER.RefVol2:
                case (int)PARAMETER.RefVol3:
                case (int)PARAMETER.RefVol4:
                case (int)PARAMETER.RefVol6:
                case (int)PARAMETER.RefVol7:
                case (int)PARAMETER.RefVol8:
                case (int)PARAMETER.RefVol9:
                case (int)PARAMETER.RefVol10:
                    Count = vt.DDRRef.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        strTemp = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, strTemp);
                    }
                    break;
                case (int)PARAMETER.RefVol5:
                    Count = vt.DDRRef5.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            strTemp = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            strTemp = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);

                        csItem.Insert(i, strTemp);
                    }
                    break;
                // Every fan code copies the same shared csFanCtl steps into csItem.
                case (int)PARAMETER.CPU_FAN:
                case (int)PARAMETER.SYS_FAN1:
                case (int)PARAMETER.RAD_FAN1:
                case (int)PARAMETER.RAD_FAN2:
                case (int)PARAMETER.AMP_FAN1:
                case (int)PARAMETER.AIO_PUMP:
                    for (int i = 0; i < csFanCtl.Count; i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
                case (int)PARAMETER.IGPUVol:
                case (int)PARAMETER.GPUFrequency:
                case (int)PARAMETER.CONVERT:
                case (int)PARAMETER.PROFILE:
                case (int)PARAMETER.PHASE:
                case (int)SYSTEMINFOR.SPREAD:
                case (int)SYSTEMINFOR.DDR_SPREAD:
                case (int)PARAMETER.DRAMFREQ:
                    break;
            }
            return Count;
        }
        /// <summary>
        /// Reads the current setting for Vol and returns it in volts, the stored value divided by
        /// 100000, with pos1 set to its index in the matching table. Hardware is read only when
        /// bHWAction is true and SystemInfor gives a non-empty name for the item; otherwise the
        /// cached m_ field is returned and pos1 stays 0. When a register code isn't in the table,
        /// pos1 is -1 and the m_ field keeps its earlier value. The automatic setting, -1, comes
        /// back as -0.00001.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float dvid = 0.0f;
            byte bTemp = 0;
            string strtmp;
            int gpuclk;
            uint[] CPUInfo;
            int CPUType;

            List<string> stritem = new List<string>();
            bool is1Flag = false;
            bool is2Flag = false;
            bool is3Flag = false;
            bool is4Flag = false;
            bool is5Flag = false;
            bool is6Flag = false;
            bool is7Flag = false;
            string tmpBIOS1 = "0";
            string tmpBIOS2 = "0";
            string tmpBIOS3 = "0";
            string tmpBIOS4 = "0";
            string tmpBIOS5 = "0";
            string tmpBIOS6 = "0";
            string tmpBIOS7 = "0";

            switch (Vol)
            {
                case (int)PARAMETER.IGPUVol:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.GPU_Name) != "")) //b
                    {
                        try
                        {
                            strtmp = "";
                            gpuclk = getCMOSFunc((int)PARAMETER.GPUFrequency, ref strtmp, false);
                            strtmp = GPUEngine;

                            // A CMOS clock of 127, or one not above 0, means no fixed clock. In
                            // that case the GPUEngine text is tried next and the live frequency
                            // after that. Any exception in these steps, including a failed
                            // float.Parse, sets the frequency to 0.
                            if ((gpuclk != 127) && (gpuclk > 0))
                            {
                                CPUInfo = new uint[4];
                                Class_MSICPUService.CPUID(ref CPUInfo, 0x01);
                                CPUType = 0;

                                uint tCPUInfo = 0x00;
                                if (CPUInfo != null)
                                {
                                    tCPUInfo = CPUInfo[0] & 0xFF0FF0;
                                }

                                if (tCPUInfo == 0x610F00)
                                    CPUType = 0x01;
                                else if (tCPUInfo == 0x610F30)
                                    CPUType = 0x02;
                                else if (tCPUInfo == 0x630F00 || tCPUInfo == 0x630F80)
                                    CPUType = 0x03;
                                else if (tCPUInfo == 0x700F00)
                                    CPUType = 0x04;
                                else
                                    CPUType = 0x00;

                                uint F17_DID_MSR = 0xC001400C;
                                // The shift binds tighter than &, so this takes bits 13 to 18 of
                                // the value at 0xC001400C, a range of 0 to 63. Adding 0x10 and
                                // multiplying by the CPU clock gives CLKIN_GPU.
                                uint FamilyModel = Class_MSICPUService.READ_SMU(F17_DID_MSR, 0) >> 13 & 0x3F;
                                float CLKIN_GPU = (FamilyModel + 0x10) * (float)getCPUClock(true);

                                uint IGDid = 0x00;
                                IGDid = (Class_MSICPUService.READ_SMU(0xC00160D8, 0) & 0xFE000000) >> 25;

                                // The cast applies to CLKIN_GPU alone; integer division and a
                                // round to the nearest whole unit follow. With CLKIN_GPU 3200 and
                                // gpuclk 17, 3200 × 10000 / 425 = 75294; the remainder 94 is at
                                // least 50, so 100 is added, and 75394 / 100 gives 753. With
                                // gpuclk 24, the quotient 53333 has remainder 33 and yields 533.
                                int IGPUvol = (int)CLKIN_GPU * 10000 / (gpuclk * 25);
                                if (!(IGPUvol % 100 < 50))
                                    IGPUvol += 100;
                                IGPUvol /= 100;
                                m_GPUFrequency = IGPUvol * VOLT_UNIT;
                            }
                            else if (!strtmp.Equals((string)Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(strtmp))
                            {
                                strtmp = strtmp.Replace("MHz", "");
                                // The text is a number with an optional MHz suffix. For example,
                                // "1100MHz" becomes 1100 and is stored as 110000000, so the
                                // division by 100000 on return gives 1100 back.
                                m_GPUFrequency = float.Parse(strtmp) * 100000.0f;
                            }
                            else
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000.0f;
                        }
                        catch
                        {
                            m_GPUFrequency = 0;
                        }
                    }
                    dvid = m_GPUFrequency;
                    break;
                case (int)PARAMETER.CPUVol:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPU_Name) != "")) //b
                    {
                        // The VOL/CPU entry reads "on" only after setVol has written the core
                        // voltage through SetVCore. Until then the value comes from BIOS data or
                        // Auto; afterwards it comes from the voltage registers themselves.
                        if (read_INI.IniReadValue("VOL", "CPU").Equals("on") == false)
                        {
                            // Captures whether this call is the first BIOS read before
                            // bFirstGetVol is cleared below, so the ×10 retry further down runs
                            // only on that call.
                            bool bBIOSRead = bFirstGetVol;
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                if (bFirstGetVol)
                                {
                                    stritem = new List<string>();
                                    is1Flag = false;
                                    is2Flag = false;
                                    is3Flag = false;
                                    is4Flag = false;
                                    is5Flag = false;
                                    is6Flag = false;
                                    is7Flag = false;
                                    tmpBIOS1 = "0";
                                    tmpBIOS2 = "0";
                                    tmpBIOS3 = "0";
                                    tmpBIOS4 = "0";
                                    tmpBIOS5 = "0";
                                    tmpBIOS6 = "0";
                                    tmpBIOS7 = "0";
                                    // The override item is queried first. If its flag comes back
                                    // set, override sub-items 1 to 4 fill tmpBIOS4 to tmpBIOS7;
                                    // otherwise items 1 to 3 of the plain core-voltage entry fill
                                    // tmpBIOS1 to tmpBIOS3. Any string not queried stays "0".
                                    tmpBIOS4 = Class_MSIBIOSDataService.GetBIOSC(ref stritem, "Override CPU Core Voltage", "Overclocking", ref is4Flag, "", "", 1);
                                    // Joining the current thread with a timeout returns only after
                                    // that many milliseconds, so this pauses the caller 50 ms
                                    // between queries, or 100 ms on the other branch.
                                    System.Threading.Thread.CurrentThread.Join(0x32);
                                    if (is4Flag)
                                    {
                                        tmpBIOS5 = Class_MSIBIOSDataService.GetBIOSC(ref stritem, "Override CPU Core Voltage", "Overclocking", ref is5Flag, "false", "false", 2);
                                        System.Threading.Thread.CurrentThread.Join(0x32);
                                        tmpBIOS6 = Class_MSIBIOSDataService.GetBIOSC(ref stritem, "Override CPU Core Voltage", "Overclocking", ref is6Flag, "false", "false", 3);
                                        System.Threading.Thread.CurrentThread.Join(0x32);
                                        tmpBIOS7 = Class_MSIBIOSDataService.GetBIOSC(ref stritem, "Override CPU Core Voltage", "Overclocking", ref is7Flag, "false", "false", 4);
                                    }
                                    else
                                    {
                                        tmpBIOS1 = Class_MSIBIOSDataService.GetBIOSC(ref stritem, "CPU Core Voltage", "Overclocking", ref is1Flag, "", "", 1);
                                        System.Threading.Thread.CurrentThread.Join(0x64);
                                        tmpBIOS2 = Class_MSIBIOSDataService.GetBIOSC(ref stritem, "CPU Core Voltage", "Overclocking", ref is2Flag, "false", "false", 2);
                                        System.Threading.Thread.CurrentThread.Join(0x64);
                                        tmpBIOS3 = Class_MSIBIOSDataService.GetBIOSC(ref stritem, "CPU Core Voltage", "Overclocking", ref is3Flag, "false", "false", 3);
                                        System.Threading.Thread.CurrentThread.Join(0x64);
                                    }
                                    // If any query set its flag, the first string in order
                                    // tmpBIOS1 to tmpBIOS7 that is neither "0" nor "Auto" is
                                    // converted and multiplied by 10. If none qualifies, or no
                                    // flag was set, the result is 0; no table entry holds 0, so
                                    // pos1 becomes -1.
                                    if (is1Flag || is2Flag || is3Flag || is4Flag || is5Flag || is6Flag || is7Flag)
                                    {
                                        if (!tmpBIOS1.Equals("0") && !tmpBIOS1.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(tmpBIOS1) * 10;
                                        else if (!tmpBIOS2.Equals("0") && !tmpBIOS2.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(tmpBIOS2) * 10;
                                        else if (!tmpBIOS3.Equals("0") && !tmpBIOS3.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(tmpBIOS3) * 10;
                                        else if (!tmpBIOS4.Equals("0") && !tmpBIOS4.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(tmpBIOS4) * 10;
                                        else if (!tmpBIOS5.Equals("0") && !tmpBIOS5.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(tmpBIOS5) * 10;
                                        else if (!tmpBIOS6.Equals("0") && !tmpBIOS6.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(tmpBIOS6) * 10;
                                        else if (!tmpBIOS7.Equals("0") && !tmpBIOS7.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(tmpBIOS7) * 10;
                                        else
                                            m_Vol1 = 0;
                                    }
                                    else
                                        m_Vol1 = 0;

                                    // From here on the BIOS isn't queried again; later calls reuse
                                    // m_Vol1 until VOL/CPU is "on".
                                    bFirstGetVol = false;
                                }
                            }
                            else
                            {
                                // When bSupportRaven is false, the core voltage is reported as the
                                // automatic entry, index 0.
                                m_Vol1 = -1;
                            }
                            pos1 = vt.Vol1.IndexOf(m_Vol1);

                            // On the first BIOS read only, a positive value missing from the table
                            // is multiplied by 10 and looked up again. If StringToInt gives 1250,
                            // m_Vol1 is 12500 and isn't found; 125000 is then found as entry 29
                            // (90000 + 28 × 1250), whose code is 0x30.
                            if (bBIOSRead && (m_Vol1 > 0) && (pos1 < 0))
                            {
                                m_Vol1 = m_Vol1 * 10;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                        else
                        {
                            // Bit 5 of register 0x00 on device 0x40 is the bit SetVCore sets for a
                            // fixed voltage. When it is set, register 0x13 holds the code, which
                            // is looked up in Vol1ToSMBVal; a code of 0x30, for example, gives
                            // pos1 29 and 1.25. When the bit is clear, the result is Auto at index
                            // 0. The condition stores the masked bit in bTemp, which the next read
                            // overwrites.
                            bTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x00));
                            if (((bTemp = (byte)(bTemp & 0x20)) >> 5) == 1)
                            {
                                bTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x13));
                                pos1 = vt.Vol1ToSMBVal.IndexOf(bTemp);
                                if ((pos1 >= 0) && (pos1 < vt.Vol1.Count()))
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                            else
                            {
                                m_Vol1 = -1;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                    }
                    dvid = m_Vol1;
                    break;
                case (int)PARAMETER.NB_SOCVol:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.NB_SOC_Name) != "")) //b
                    {
                        // Uses the same scheme as the core voltage, matching SetNBVol: bit 5 of
                        // register 0x20 marks a fixed value held in register 0x32. When the bit is
                        // clear, m_Vol2 becomes -1 and pos1 keeps its initial 0, which is where
                        // buildVolTable2 placed the -1 entry.
                        bTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x20));
                        if (((bTemp = (byte)(bTemp & 0x20)) >> 5) == 1)
                        {
                            bTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x32));
                            pos1 = vt.Vol2ToSMBVal.IndexOf(bTemp);
                            if ((pos1 >= 0) && (pos1 < vt.Vol2.Count()))
                                m_Vol2 = vt.Vol2[pos1];
                        }
                        else
                        {
                            m_Vol2 = -1;
                        }
                    }
                    dvid = m_Vol2;
                    break;
                case (int)PARAMETER.CPUVDDPVol:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPU_VDDP_Name) != "")) //b
                    {
                        // A VDDP reading of 0 is treated as 0x80. That is the first code of the
                        // second range in buildVolTable3 and the code getVolDefault returns: index
                        // 20 (105000) on the default table, or index 5 (90000) on the other.
                        bTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 1));
                        if (bTemp == 0x00)
                            bTemp = 0x80;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(bTemp);
                        if ((pos1 >= 0) && (pos1 < vt.Vol3.Count()))
                            m_Vol3 = vt.Vol3[pos1];
                    }

                    dvid = m_Vol3;
                    break;
                case (int)PARAMETER.DRAMVol:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.DRAM_Name) != "")) //b
                    {
                        // 0x80 isn't among the DRAM codes (129 to 170 and 0 to 78 on the default
                        // table), so it is read as 0. Code 0 is the first entry of the second
                        // range: 122000 on the default table and 123000 on the other.
                        bTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                        if (bTemp == 0x80)
                            bTemp = 0;

                        pos1 = vt.Vol4ToSMBVal.IndexOf(bTemp);
                        if ((pos1 >= 0) && (pos1 < vt.Vol4.Count()))
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    dvid = m_Vol4;
                    break;
                case (int)PARAMETER.PCHVol:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.PCH_Name) != "")) //b
                    {
                        // A PCH reading of 0x80 is read as 0, which is index 20 of
                        // buildVolTable5's table (180000) and also the code getVolDefault treats
                        // as the default.
                        bTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x02));
                        if (bTemp == 0x80)
                            bTemp = 0;

                        pos1 = vt.Vol5ToSMBVal.IndexOf(bTemp);
                        if ((pos1 >= 0) && (pos1 < vt.Vol5.Count()))
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    dvid = m_Vol5;
                    break;
                case (int)PARAMETER.CPU1P8_Vol:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.CPU1P8_Name) != "")) //b
                    {
                        // hw_getVRAM's result is used directly as the Vol6 index, with no code
                        // list; a result outside the table leaves m_Vol6 unchanged.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if ((pos1 >= 0) && (pos1 < vt.Vol6.Count()))
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    dvid = m_Vol6;
                    break;
                case (int)PARAMETER.RefVol:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.RefVol1_Name) != "")) //b
                    {
                        // 0x40 isn't a DDRRef code (those are 0 to 0x3F and 0x41 to 0x4F), so it
                        // is read as 0. Code 0 is index 63, value 75000, the same entry
                        // getVolDefault gives for these codes.
                        bTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x22, 0x2));
                        if (bTemp == 0x40)
                            bTemp = 0x0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bTemp);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    dvid = m_RefVol1;
                    break;
                case (int)PARAMETER.RefVol2:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.RefVol2_Name) != "")) //b
                    {
                        bTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x22, 0x3));
                        if (bTemp == 0x40)
                            bTemp = 0x0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bTemp);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    dvid = m_RefVol2;

                    break;
                case (int)PARAMETER.RefVol3:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.RefVol3_Name) != "")) //b
                    {
                        bTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x1));
                        if (bTemp == 0x40)
                            bTemp = 0x0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bTemp);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    dvid = m_RefVol3;

                    break;
                case (int)PARAMETER.RefVol4:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.RefVol4_Name) != "")) //b
                    {
                        bTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x2));
                        if (bTemp == 0x40)
                            bTemp = 0x0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(bTemp);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    dvid = m_RefVol4;
                    break;
                case (int)PARAMETER.RefVol5:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.RefVol5_Name) != "")) //b
                    {
                    }
                    dvid = m_RefVol5;
                    break;
                case (int)PARAMETER.RefVol6:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.RefVol6_Name) != "")) //b
                    {
                        // Reads the 0xFF device and register pair that DEVICE_SLAVE_ADDRESS lists
                        // for REFVOL6; the code lookup matches the other reference voltages.
                        bTemp = Convert.ToByte(Class_MSISMBService.ByteRead(0xFF, 0xFF));
                        if (bTemp == 0x40)
                            bTemp = 0x0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(bTemp);
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    dvid = m_RefVol6;
                    break;
                case (int)PARAMETER.VR42:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.VR42) != ""))
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    // Monitor readings are multiplied by 100 here and divided by 100000 on return,
                    // a net division by 1000: a reading of 1200 comes back as 1.2. VR43 doubles
                    // its reading first, so a reading of 600 there also gives 1.2.
                    dvid = m_HWVol1 * 100;
                    break;
                case (int)PARAMETER.VR43:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.VR43) != ""))
                    {
                        // The read repeats while it returns 0 or less, for at most 7 reads in all.
                        // acc is checked before it is raised, so the break comes on the read made
                        // with acc at 6, and a final non-positive reading is kept as it is.
                        int acc = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (acc > 05)
                                break;
                            acc++;
                        } while (m_HWVol2 <= 0);
                    }
                    dvid = m_HWVol2 * 100;
                    break;
                case (int)PARAMETER.VR44:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.VR44) != ""))
                    {
                        int acc = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (acc > 05)
                                break;
                            acc++;
                        } while (m_HWVol3 <= 0);
                    }
                    dvid = m_HWVol3 * 100;
                    break;
                case (int)PARAMETER.VR45:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.VR45) != ""))
                    {
                        int acc = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (acc > 05)
                                break;
                            acc++;
                        } while (m_HWVol4 <= 0);
                    }
                    dvid = m_HWVol4 * 100;
                    break;
                case (int)PARAMETER.VR46:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.VR46) != ""))
                    {
                        int acc = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (acc > 05)
                                break;
                            acc++;
                        } while (m_HWVol5 <= 0);
                    }
                    dvid = m_HWVol5 * 100;
                    break;
                case (int)PARAMETER.VR47:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.VR47) != ""))
                    {
                        int acc = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (acc > 05)
                                break;
                            acc++;
                        } while (m_HWVol6 <= 0);
                    }
                    dvid = m_HWVol6 * 100;
                    break;
                case (int)PARAMETER.VR48:
                    if (bHWAction && (SystemInfor((int)SYSTEMINFOR.VR48) != ""))
                    {
                        int acc = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (acc > 05)
                                break;
                            acc++;
                        } while (m_HWVol7 <= 0);
                    }
                    dvid = m_HWVol7 * 100;
                    break;


            }
            // Every case leaves its value on the 100000-per-volt scale, so 125000 returns 1.25.
            return dvid / 100000.0f;
        }
        /// <summary>
        /// Returns the index of the default entry in the table for Vol, as a double. It returns -1
        /// when Vol has no case or when the default isn't in the table as built. The core and
        /// NB/SoC defaults are the Auto entry at index 0; the CPU ratio default is the CPU's
        /// default multiplier.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double pos = -1;

            switch (Vol)
            {
                case (int)PARAMETER.CPURatio:
                    pos = vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
                    break;
                case (int)PARAMETER.CPUVol:
                    pos = vt.Vol1.IndexOf(-1L);
                    break;
                case (int)PARAMETER.NB_SOCVol:
                    pos = vt.Vol2.IndexOf(-1L);
                    break;
                case (int)PARAMETER.CPUVDDPVol:
                    // VDDP, PCH and the reference voltages search the code list rather than the
                    // value list. Code 128 is index 20 on the default VDDP table, and code 0 is
                    // index 20 for PCH and index 63 for DDRRef.
                    pos = vt.Vol3ToSMBVal.IndexOf(128);
                    break;
                case (int)PARAMETER.DRAMVol:
                    // DRAM and CPU 1.8 search the value list instead. 121000 is index 41 on either
                    // DRAM table, and 150000 is index 200 of Vol6.
                    pos = vt.Vol4.IndexOf(121000);
                    break;
                case (int)PARAMETER.PCHVol:
                    pos = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case (int)PARAMETER.CPU1P8_Vol:
                    pos = vt.Vol6.IndexOf(150000L);
                    break;
                case (int)PARAMETER.RefVol:
                case (int)PARAMETER.RefVol2:
                case (int)PARAMETER.RefVol3:
                case (int)PARAMETER.RefVol4:
                case (int)PARAMETER.RefVol6:
                    pos = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)PARAMETER.RefVol5:
                    pos = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
            }
            return pos;
        }
        /// <summary>
        /// Tells whether entry pos of the table for Vtype reaches its _Upper limit in
        /// VOLTAGE_THRESHOLD. pos isn't range-checked, so it must be a valid index for that table.
        /// CPU_BCLK, RefVol6 and codes without a case return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool IsWarning = false;

            switch (Vtype)
            {
                case (int)PARAMETER.CPU_BCLK:
                    break;
                case (int)PARAMETER.CPUVol:
                    // The core voltage warns from 145000 upward, inclusive. That value is entry 45
                    // (90000 + 44 × 1250), so positions 45 to 49 return true and the Auto entry
                    // never does.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        IsWarning = true;
                    break;
                case (int)PARAMETER.NB_SOCVol:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        IsWarning = true;
                    break;
                case (int)PARAMETER.CPUVDDPVol:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        IsWarning = true;
                    break;
                case (int)PARAMETER.DRAMVol:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        IsWarning = true;
                    break;
                case (int)PARAMETER.PCHVol:
                    // PCH, CPU 1.8 and the reference voltages use a strict comparison, so an entry
                    // equal to the limit doesn't warn. On the PCH table, 198000 (code 18, index
                    // 38) returns false and the next entry, 199000, returns true.
                    if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        IsWarning = true;
                    break;
                case (int)PARAMETER.CPU1P8_Vol:
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        IsWarning = true;
                    break;
                case (int)PARAMETER.RefVol:
                case (int)PARAMETER.RefVol2:
                case (int)PARAMETER.RefVol3:
                case (int)PARAMETER.RefVol4:
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        IsWarning = true;
                    break;
                case (int)PARAMETER.RefVol5:
                    if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        IsWarning = true;
                    break;
                case (int)PARAMETER.RefVol6:
                    IsWarning = false;
                    break;
            }
            return IsWarning;
        }
        /// <summary>
        /// Sets maxIndex, and minIndex where a lower limit exists, to table indices that bound the
        /// warning range for Vtype; codes without a case leave both as passed in. For voltages it
        /// takes the entry that sorts first by GetVoltageDiscount against the limit and uses that
        /// entry's index, or 0 if it isn't found. OrderBy(...).First() throws
        /// InvalidOperationException on an empty table.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int vmax, vmin;
            switch (Vtype)
            {
                case (int)PARAMETER.FSB:
                    // The BCLK limits are the entries equal to 100 and 110. If 100 is absent, the
                    // minimum is index 0; if 110 is absent, the maximum is the last index.
                    minIndex = vt.FSB.IndexOf(100) > -1 ? vt.FSB.IndexOf(100) : 0;
                    maxIndex = vt.FSB.IndexOf(110) > -1 ? vt.FSB.IndexOf(110) : vt.FSB.Count() - 1;
                    break;
                case (int)PARAMETER.CPUVol:
                    // The literal 145000 repeats VOLTAGE_THRESHOLD.Vol1_Upper. OrderBy is a stable
                    // sort, so when GetVoltageDiscount ranks two entries equally, the earlier
                    // table entry wins.
                    vmax = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount(145000, p)).First();
                    if (vt.Vol1.IndexOf(vmax) > -1)
                        maxIndex = vt.Vol1.IndexOf(vmax);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)PARAMETER.NB_SOCVol:
                    // NB/SoC gets no range: both indices are 0.
                    maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)PARAMETER.CPUVDDPVol:
                    vmax = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(120000, p)).First();
                    if (vt.Vol3.IndexOf(vmax) > -1)
                        maxIndex = vt.Vol3.IndexOf(vmax);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)PARAMETER.DRAMVol:
                    vmax = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount(146000, p)).First();
                    if (vt.Vol4.IndexOf(vmax) > -1)
                        maxIndex = vt.Vol4.IndexOf(vmax);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)PARAMETER.PCHVol:
                    vmax = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(198000, p)).First();
                    if (vt.Vol5.IndexOf(vmax) > -1)
                        maxIndex = vt.Vol5.IndexOf(vmax);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case (int)PARAMETER.CPU1P8_Vol:
                    vmax = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(247100, p)).First();
                    if (vt.Vol6.IndexOf(vmax) > -1)
                        maxIndex = vt.Vol6.IndexOf(vmax);
                    else
                        maxIndex = 0;
                    // Apart from the reference tables, CPU 1.8 is the only voltage with a lower
                    // bound here: 110800, the Vol6_Lower value.
                    vmin = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(110800, p)).First();
                    if (vt.Vol6.IndexOf(vmin) > -1)
                        minIndex = vt.Vol6.IndexOf(vmin);
                    else
                        minIndex = 0;
                    break;
                case (int)PARAMETER.RefVol:
                case (int)PARAMETER.RefVol2:
                case (int)PARAMETER.RefVol3:
                case (int)PARAMETER.RefVol4:
                    vmax = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(990000, p)).First();
                    if (vt.DDRRef.IndexOf(vmax) > -1)
                        maxIndex = vt.DDRRef.IndexOf(vmax);
                    else
                        maxIndex = 0;
                    vmin = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(10000, p)).First();
                    if (vt.DDRRef.IndexOf(vmin) > -1)
                        minIndex = vt.DDRRef.IndexOf(vmin);
                    else
                        minIndex = 0;
                    break;
                case (int)PARAMETER.RefVol5:
                    vmax = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(990000, p)).First();
                    if (vt.DDRRef5.IndexOf(vmax) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(vmax);
                    else
                        maxIndex = 0;
                    vmin = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(990000, p)).First();
                    if (vt.DDRRef5.IndexOf(vmin) > -1)
                        minIndex = vt.DDRRef5.IndexOf(vmin);
                    else
                        minIndex = 0;

                    break;
            }

        }
        /// <summary>
        /// Appends the Auto entry, then 49 fixed steps for codes 0x68 down to 0x08 in twos, each
        /// 1250 higher than the one before: value = 90000 + |(code − 0x68) × 60000 / −96|. Code
        /// 0x68 gives 90000, 0x66 gives 91250 and 0x08 gives 150000. The table ends with 50
        /// entries, and a second call appends another full set.
        /// </summary>
        private void buildVolTable1()
        {
            long ora = 0x68;
            long ch = 0x08;
            long val = 90000;
            long orb = 150000;


            // -1 with code 0xFF marks Auto. SetVCore never writes this code, because pos 0 clears
            // the enable bit and writes 0x58 instead.
            vt.Vol1.Add(-1);
            vt.Vol1ToSMBVal.Add(0xFF);

            for (int i = (int)ora; i >= (int)ch; i -= 2)
            {
                vt.Vol1ToSMBVal.Add((byte)i);
                vt.Vol1.Add(val + (Math.Abs((i - ora) * (orb - val) / (ch - ora))));
            }
        }
        /// <summary>
        /// Uses the core table's layout over a narrower span: Auto at index 0, then codes 0x68 down
        /// to 0x28 in twos, giving 33 steps of 1250 from 90000 to 130000, 34 entries in all. Code
        /// 0x66, for example, gives 90000 + 2 × 40000 / 64 = 91250.
        /// </summary>
        private void buildVolTable2()
        {
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(0xFF);

            for (int i = 0x68; i >= 0x28; i -= 2)
            {
                vt.Vol2ToSMBVal.Add((byte)i);
                vt.Vol2.Add(90000 + (Math.Abs((i - 0x68) * 40000 / (-0x40))));
            }
        }
        /// <summary>
        /// Builds the VDDP table from two ranges, each a straight line over its codes. By default,
        /// codes 0x14 down to 0x01 give 85000 to 104000 in steps of 1000, then codes 0x80 up to
        /// 0xAD give 105000 to 150000, 66 entries in all. For the names checked below, codes 0x05
        /// down to 0x01 give 85000 to 89000, then codes 0x80 up to 0xBC give 90000 to 150000, also
        /// 66 entries.
        /// </summary>
        private void buildVolTable3()
        {
            long ora = 0x14, ch = 0x01, val = 85*1000, orb = 104*1000,
                  ch1 = 0x80, ora1 = 0xAD, val1 = 105 * 1000, orb1 = 150 * 1000;//1.05v-1.5v


            // CPU_Real_Name chooses the ranges, so it must be set before the table is built, and
            // indices saved under one variant don't carry over to the other.
            if ((MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven")) || (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")))
            {
                ora = 0x05; ch = 0x01; val = 85*1000; orb = 89 *1000;
                ch1 = 0x80; ora1 = 0xBC; val1 = 90*1000; orb1 = 150 * 1000; //0.9v-1.5v
            }





            for (long i = ora; i >= ch; i--)
            {
                vt.Vol3ToSMBVal.Add((int)i);
                vt.Vol3.Add(val + Math.Abs((i - ora) * (orb - val) / (ch - ora)));
            }

            // The second range climbs from ch1, so index 20 (default) or index 5 (other variant)
            // holds code 0x80, the code getVolDefault looks for.
            for (long i = ch1; i <= ora1; i++)
            {
                vt.Vol3ToSMBVal.Add((int)i);
                vt.Vol3.Add(val1 + Math.Abs((i - ch1) * (orb1 - val1) / (ora1 - ch1)));
            }
        }
        /// <summary>
        /// Builds the DRAM table once per object, under thisLock. By default, codes 170 down to 129
        /// give 80000 to 121000 in steps of 1000 (42 entries), then codes 0 to 78 give 122000 to
        /// 200000 (79 entries). The other variant uses codes 171 down to 129 for 80000 to 122000
        /// and codes 0 to 77 for 123000 to 200000. Both yield 121 entries with 121000 at index 41.
        /// </summary>
        private void buildVolTable4()
        {
            lock (thisLock)
            {
                // The flag is tested and set inside the lock, so a second call, whether concurrent
                // or later, returns without appending, and the table can't be rebuilt for this
                // object.
                if (bBuildVol4 == false)
                {
                    bBuildVol4 = true;

                    long ora = 170, ch = 129, val = 80*1000, orb = 121*1000,
                          ch2 = 0, ch1 = 78, val1 = 122 * 1000, orb1 = 200 * 1000;//1.22v - 2.0v


                    if ((MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven")) || (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")))
                    {
                        ora = 171; ch = 129; val = 80*1000; orb = 122 * 1000;
                        ch2 = 0; ch1 = 77; val1 = 123 * 1000; orb1 = 200 * 1000;//1.23v - 2.0v
                    }



                    for (int i = (int)ora; i >= (int)ch; i--)
                    {
                        vt.Vol4ToSMBVal.Add((int)i);
                        vt.Vol4.Add(val + Math.Abs((i - ora) * (orb - val) / (ch - ora)));
                    }

                    for (int i = (int)ch2; i <= (int)ch1; i++)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        vt.Vol4.Add(val1 + (Math.Abs((i - ch2) * (orb1 - val1) / (ch1 - ch2))));
                    }
                }
            }
        }
        /// <summary>
        /// Builds the PCH table in two ranges. Codes 0x94 down to 0x81 give 160000 to 179000 in
        /// steps of 1000, then codes 0x00 to 0x3C give 180000 to 240000, 81 entries in all. Code
        /// 0x90, for example, gives 160000 + 4 × 19000 / 19 = 164000, and code 0x00 sits at index
        /// 20 with 180000.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 0x94; i >= (int)0x81; i--)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(160000 + (Math.Abs((i - 0x94) * (19000) / (0x81 - 0x94))));
            }

            for (int i = 0x00; i <= 0x3C; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(180000 + (Math.Abs((i - 0x00) * (60000) / (0x3C - 0x00))));
            }
        }
        /// <summary>
        /// Fills Vol6 with 508 computed values and no code list. Each value is ((i − 200) × 400 +
        /// 90000) × 5 / 3 in integer arithmetic, so index 0 gives 16666, index 200 gives 150000 and
        /// index 507 gives 354666. Because of truncation, steps alternate between 666 and 667.
        /// </summary>
        private void buildVolTable6()
        {

            for (int i = 0; i < 508; i++)
            {
                long tmp = ((i - 200) * 400 + 90000) * 5 / 3;
                vt.Vol6.Add(tmp);
            }

        }

        /// <summary>
        /// Adds the table for one parameter code to vt. A voltage table is built only when
        /// SystemInfor returns a name for the item; an empty name leaves that table empty, so later
        /// lookups find nothing. Every voltage builder except the DRAM one appends again on a
        /// second call.
        /// </summary>
        private void buildTable(int Vol)
        {
            string fan;

            switch (Vol)
            {
                case (int)PARAMETER.GPURatio:
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)PARAMETER.CPURatio:
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor((int)SYSTEMINFOR.Motherboard_Name).ToUpper().Equals("Z68"));
                    break;
                case (int)PARAMETER.CPU_BCLK:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)PARAMETER.CPUVol:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Name) != "")
                        buildVolTable1();
                    break;
                case (int)PARAMETER.NB_SOCVol:
                    if (SystemInfor((int)SYSTEMINFOR.NB_SOC_Name) != "")
                        buildVolTable2();
                    break;
                case (int)PARAMETER.CPUVDDPVol:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VDDP_Name) != "")
                        buildVolTable3();
                    break;
                case (int)PARAMETER.DRAMVol:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_Name) != "")
                        buildVolTable4();
                    break;
                case (int)PARAMETER.PCHVol:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_Name) != "")
                        buildVolTable5();
                    break;
                case (int)PARAMETER.CPU1P8_Vol:
                    if (SystemInfor((int)SYSTEMINFOR.CPU1P8_Name) != "")
                        buildVolTable6();
                    break;
                case (int)PARAMETER.RefVol:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol1_Name) != "")
                        buildRefVolTable();
                    break;
                case (int)PARAMETER.RefVol5:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol5_Name) != "")
                        buildRefVolTable5();
                    break;
                // The fan thresholds are 50 strings, from "100 rpm" to "5000 rpm" in steps of 100.
                case (int)SYSTEMINFOR.CPU_FAN_Name:
                    for (int i = 1; i <= 50; i++)
                    {
                        fan = i * 100 + " rpm";
                        csFanThreshold.Add(fan);
                    }
                    break;

                // Both fan codes append the same four steps, 100 down to 25, to the one csFanCtl
                // list that getVolCount hands out for every fan code.
                case (int)PARAMETER.CPU_FAN:
                case (int)PARAMETER.SYS_FAN1:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }
        /// <summary>
        /// Builds DDRRef in two ranges with a gap at code 0x40. Codes 0x3F down to 0x00 make 64
        /// entries in steps of 500, so code 0x00 sits at index 63 with 75000. Codes 0x41 to 0x4F
        /// then add 15 entries in steps of 2500, 79 entries in all.
        /// </summary>
        private void buildRefVolTable()
        {
            int ora = 0x3F, val = 43500, orb = 75000;
            //0.435v-0.750v

            for (int i = ora; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(val + (Math.Abs((i - ora) * (orb - val) / (0 - ora))));
            }

            // Code 0x45, for example, gives 77500 + 4 × 35000 / 14 = 87500.
            ora = 0x41; val = 77500; orb = 112500;//0.775v-1.125      
            for (int i = ora; i <= 0x4F; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(val + (Math.Abs((i - ora) * (orb - val) / (0x4F - ora))));
            }
        }
        private void buildRefVolTable5()
        {

        }

        /// <summary>
        /// Writes core voltage entry pos to device 0x40. 0x5A goes to register 0x53 before the
        /// changes and 0xFF after, bracketing them. Register 0x00 gets bit 5 set for a fixed entry
        /// or cleared for pos 0, then register 0x13 gets the code; pos 29, for example, sets the
        /// bit and writes 0x30, which getVol reads back as 125000. The Vol1ToSMBVal lookup runs
        /// after register 0x00 has been written.
        /// </summary>
        public void SetVCore(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);

            byte bb = (byte)Class_MSISMBService.ByteRead(0x40, 0x00);
            if (pos > 0)
                bb |= 0x20;
            else
                bb &= 0xdf;
            Class_MSISMBService.ByteWrite(0x40, 0x00, bb);
            // For pos 0, the Auto entry, 0x58 is written rather than the table's 0xFF code.
            Class_MSISMBService.ByteWrite(0x40, 0x13, pos == 0 ? 0x58 : ((byte)vt.Vol1ToSMBVal[pos]));

            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }
        /// <summary>
        /// Mirrors SetVCore for NB/SoC: the same 0x53 bracket on device 0x40, enable bit 5 in
        /// register 0x20, the code in register 0x32, and 0x58 when pos is 0. pos 1, for example,
        /// writes code 0x68, the 90000 entry.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);

            byte bb = (byte)Class_MSISMBService.ByteRead(0x40, 0x20);
            if (pos > 0)
                bb |= 0x20;
            else
                bb &= 0xdf;
            Class_MSISMBService.ByteWrite(0x40, 0x20, bb);
            Class_MSISMBService.ByteWrite(0x40, 0x32, pos == 0 ? 0x58 : ((byte)vt.Vol2ToSMBVal[pos]));

            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }
        /// <summary>
        /// Writes entry pos of the table for Vol to its device register, but only when SystemInfor
        /// names the item. pos is used as given, so it must be an index into the same table that
        /// getVolCount listed. CPU 1.8, RefVol5 and codes without a case write nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)PARAMETER.CPUVol:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Name) != "")
                    {
                        SetVCore(pos);
                        // Recorded after the write so that later getVol calls read the core
                        // voltage back from the registers rather than from BIOS data.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case (int)PARAMETER.NB_SOCVol:
                    if (SystemInfor((int)SYSTEMINFOR.NB_SOC_Name) != "")
                        SetNBVol(pos);
                    break;
                case (int)PARAMETER.CPUVDDPVol:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VDDP_Name) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x1, ((byte)vt.Vol3ToSMBVal[pos]));
                    break;
                case (int)PARAMETER.DRAMVol:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_Name) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x3, ((byte)vt.Vol4ToSMBVal[pos]));
                    break;
                case (int)PARAMETER.PCHVol:
                    if (SystemInfor((int)SYSTEMINFOR.PCH_Name) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x2, ((byte)vt.Vol5ToSMBVal[pos]));
                    break;
                case (int)PARAMETER.CPU1P8_Vol:
                    break;
                case (int)PARAMETER.RefVol:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol1_Name) != "")
                        Class_MSISMBService.ByteWrite(0x22, 0x2, ((byte)vt.DDRRefToSMBVal[pos]));
                    break;
                case (int)PARAMETER.RefVol2:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol2_Name) != "")
                        Class_MSISMBService.ByteWrite(0x22, 0x3, ((byte)vt.DDRRefToSMBVal[pos]));
                    break;
                case (int)PARAMETER.RefVol3:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol3_Name) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x1, ((byte)vt.DDRRefToSMBVal[pos]));
                    break;
                case (int)PARAMETER.RefVol4:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol4_Name) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x2, ((byte)vt.DDRRefToSMBVal[pos]));
                    break;
                case (int)PARAMETER.RefVol5:
                    break;
                case (int)PARAMETER.RefVol6:
                    if (SystemInfor((int)SYSTEMINFOR.RefVol6_Name) != "")
                        Class_MSISMBService.ByteWrite(0xFF, 0xFF, ((byte)vt.DDRRefToSMBVal[pos]));
                    break;
            }
        }

        /// <summary>
        /// Answers a name or flag string for an info code. Cases that break without assigning, and
        /// codes without a case, return an empty string. The != "" checks in buildTable, getVol and
        /// setVol read that empty string as "item not present".
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string result = "";
            byte bRead;
            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_VolReg_Controller:
                    result = "AMD";
                    break;
                case (int)SYSTEMINFOR.CPU_VolReg_Controller_2:
                    result = sMB;
                    break;
                case (int)SYSTEMINFOR.NB_SOC_VolReg_Controller:
                    result = "AMD";
                    break;
                case (int)SYSTEMINFOR.NB_SOC_VolReg_Controller_2:
                    result = sMB;
                    break;
                case (int)SYSTEMINFOR.FAN_Device1:
                    result = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.FAN_Device2:
                    result = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.GPU_Name:
                    break;
                case (int)SYSTEMINFOR.CPU_Ratio_Str:
                    // The ratio label is offered only when the OS name contains one of the two
                    // checked strings, and only if neither CPU_Real_Name nor sMB matches the
                    // excluded names; otherwise the result stays empty.
                    if ((MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit")) || (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit")))
                        result = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320") ? "" : "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.CPU_Ratio:
                    break;
                case (int)SYSTEMINFOR.CPU_BCLK:
                    break;
                case (int)SYSTEMINFOR.Memory_Freq:   // 36
                    break;
                case (int)SYSTEMINFOR.CPU_Voltage: //39
                    break;
                case (int)SYSTEMINFOR.CPUVol:
                    result = "CPU Core voltage";
                    break;
                case (int)SYSTEMINFOR.NB_SOCVol:
                    result = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.CPUVDDPVol:
                    // The VDDP label appears only for the CPU names that also select the table
                    // variants and the PCI path for the DRAM frequency.
                    result = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case (int)SYSTEMINFOR.DRAMVol:
                    result = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.PCHVol:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.CPU1P8_Vol:
                    break;
                case (int)SYSTEMINFOR.RefVol:
                    result = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.RefVol1_Name:
                    break;
                case (int)SYSTEMINFOR.RefVol2_Name:
                    break;
                case (int)SYSTEMINFOR.RefVol3_Name:
                    break;
                case (int)SYSTEMINFOR.RefVol4_Name:
                    break;
                case (int)SYSTEMINFOR.RefVol5_Name:
                    break;
                case (int)SYSTEMINFOR.RefVol6_Name:
                    break;
                case (int)SYSTEMINFOR.VR42:
                    break;
                case (int)SYSTEMINFOR.VR43:
                    break;
                case (int)SYSTEMINFOR.VR44:
                    break;
                case (int)SYSTEMINFOR.VR45:
                    break;
                case (int)SYSTEMINFOR.VR46:
                    break;
                case (int)SYSTEMINFOR.VR47:
                    break;
                case (int)SYSTEMINFOR.VR48:
                    break;
                case (int)SYSTEMINFOR.CPU_FAN_Name:
                    break;
                case (int)SYSTEMINFOR.CPU_FAN:
                    result = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1_Name:
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1:
                    result = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.RAD_FAN1_Name:
                    break;
                case (int)SYSTEMINFOR.RAD_FAN2_Name:
                    break;
                case (int)SYSTEMINFOR.AMP_FAN1_Name:
                    break;
                case (int)SYSTEMINFOR.AIO_PUMP_Name:
                    break;
                case (int)SYSTEMINFOR.CPU_FAN_Text:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.AMP_FAN1_Text:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.AIO_PUMP_Text:
                    // The pump text is "1" except when sMB or CPU_Real_Name matches the excluded
                    // names, which give an empty string.
                    result = sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") ? "" : "1";
                    break;
                case (int)SYSTEMINFOR.CPU_FAN_string:
                    result = "CPU";
                    break;
                case (int)SYSTEMINFOR.AMP_FAN_string:
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_string:
                    result = "System";
                    break;
                case (int)SYSTEMINFOR.RAD_FAN_string:
                    result = "";
                    break;
                case (int)SYSTEMINFOR.Sensor1_Name:
                    result = "Realtek";
                    break;
                case (int)SYSTEMINFOR.Temp1:
                    break;
                case (int)SYSTEMINFOR.Sensor2_Name:
                    result = "Realtek";
                    break;
                case (int)SYSTEMINFOR.RGB1_Text:
                    result = "1";
                    break;
                case (int)SYSTEMINFOR.Bios_StrapInitMCkValue:
                    // Only bit 7 of the get_NewBios byte counts: 0x80 or 0xC3 give "1", while 0x7F
                    // gives "".
                    bRead = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    result = ((bRead >> 7) == 1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.HasStrapInitMCkValue:
                    // Only bit 6 of the get_NewFlag byte counts: 0x40 or 0x7F give "1", while 0xBF
                    // gives "".
                    bRead = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    bRead &= 0x40;
                    result = ((bRead >> 6) == 1) ? "1" : "";
                    break;
            }
            return result;
        }
        /// <summary>
        /// Returns an item's display label from the application's resource dictionary; FindResource
        /// throws if a key is absent. Codes without a label give an empty string, and the VDDP
        /// label follows the same CPU name test as SystemInfor.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string result = "";

            switch (info)
            {
                case (int)SYSTEMINFOR.CPUVol:
                    result = (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case (int)SYSTEMINFOR.NB_SOCVol:
                    result = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)SYSTEMINFOR.CPUVDDPVol:
                    result = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)SYSTEMINFOR.DRAMVol:
                    result = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.PCHVol:
                    result = (string)Application.Current.FindResource("m_CPU1P8_V");
                    break;
                case (int)SYSTEMINFOR.CPU1P8_Vol:
                    break;
                case (int)SYSTEMINFOR.RefVol1_Name:
                    break;
                case (int)SYSTEMINFOR.RefVol2_Name:
                    break;
                case (int)SYSTEMINFOR.RefVol3_Name:
                    break;
                case (int)SYSTEMINFOR.RefVol4_Name:
                    break;
                case (int)SYSTEMINFOR.RefVol5_Name:
                    break;
                case (int)SYSTEMINFOR.RefVol6_Name:
                    break;
                case (int)SYSTEMINFOR.RefVol7_Name:
                    break;
                case (int)SYSTEMINFOR.VR42:
                    break;
                case (int)SYSTEMINFOR.VR43:
                    break;
                case (int)SYSTEMINFOR.VR44:
                    break;
                case (int)SYSTEMINFOR.VR45:
                    break;
                case (int)SYSTEMINFOR.VR46:
                    break;
                case (int)SYSTEMINFOR.VR47:
                    break;
                case (int)SYSTEMINFOR.VR48:
                    break;
                case (int)SYSTEMINFOR.CPU_FAN:
                    result = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1_Name:
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1:
                    result = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.RAD_FAN1_Name:
                    break;
                case (int)SYSTEMINFOR.RAD_FAN2_Name:
                    break;
                case (int)SYSTEMINFOR.AMP_FAN1_Name:
                    break;
                case (int)SYSTEMINFOR.AIO_PUMP_Name:
                    break;
                case (int)SYSTEMINFOR.CPU_FAN_string:
                    result = (string)Application.Current.FindResource("m_CPU");
                    break;
                case (int)SYSTEMINFOR.AMP_FAN_string:
                    break;
                case (int)SYSTEMINFOR.SYS_FAN_string:
                    result = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.RAD_FAN_string:
                    break;
            }
            return result;
        }
        /// <summary>
        /// Within this class, PARAMETER names this nested enum. Values count up from VR48 =
        /// 3800000, so CPURatio is 3800001, CPUVol is 3800002 and VR47, the last, is 3800038.
        /// Inserting a member shifts every later value, and the switches here mix these values with
        /// SYSTEMINFOR ones, which C# requires to be distinct within each switch.
        /// </summary>
        public enum PARAMETER
        {
            VR48 = 3800000,
            CPURatio,
            CPUVol,
            NB_SOCVol,
            CPUVDDPVol,
            DRAMVol,
            PCHVol,
            CPU1P8_Vol,
            RefVol,
            RefVol2,
            RefVol3,
            RefVol4,
            RefVol6,
            RefVol5,
            CPU_BCLK,
            FSB,
            GPURatio,
            CPU_FAN,
            SYS_FAN1,
            RefVol7,
            RefVol8,
            RefVol9,
            RefVol10,
            RAD_FAN1,
            RAD_FAN2,
            AMP_FAN1,
            AIO_PUMP,
            IGPUVol,
            GPUFrequency,
            CONVERT,
            PROFILE,
            PHASE,
            DRAMFREQ,
            VR42,
            VR43,
            VR44,
            VR45,
            VR46,
            VR47
        }
    }
}
