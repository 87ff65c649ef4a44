/*
 * Implements the board-specific Mainboard members for one AM4 board. It builds paired lookup
 * tables: each selectable voltage (a value that getVolCount divides by 100000, so 90000 shows as
 * 0.9000) is paired with the raw byte a voltage controller expects over SMBus. Those tables drive
 * listing of choices, reading the current setting, defaults, warning limits and writing new
 * settings. The constructor fills the tables through buildTable, and each table is built only if
 * SystemInfor returns a non-empty label for it, which is also the test every getter and setter
 * repeats. getVol returns cached m_ fields and refreshes them from SMBus, BIOS data or sensors
 * only when bHWAction is true; setVol writes table bytes back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.ServiceProcess;
using System.Management;
using System.Threading;
using System.Threading.Tasks;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Index 0 of the Vol1 and Vol2 tables is the Auto entry (-1 paired with byte 0xFF), and the
    /// setters and getters depend on that: writing position 0 clears bit 5 of the controller's
    /// control register, and a clear bit 5 reads back as -1, which getVolCount shows with the
    /// m_Auto resource.
    /// </summary>
    class MS7A39_1 : Mainboard
    {
        /// <summary>
        /// Consulted by the GPU case of getVol when the CMOS ratio is unusable; "Auto" or an empty
        /// string falls through to the integrated graphics frequency, any other text must parse as
        /// a number after "MHz" is removed.
        /// </summary>
        private String GPUEngine = "";

        /// <summary>
        /// SMBus device and register pairs for each voltage rail; duplicate values are legal in a
        /// C# enum, so several names share 0x40 or 0x26. getVol reads the same devices through the
        /// decimal literals 64, 38 and 80, which equal 0x40, 0x26 and 0x50, so a change here must
        /// be repeated there.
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
            /// <summary>
            /// The 0xFF pairs are used only by the VREF6 getter and setter, and SystemInfor returns
            /// an empty string for DDR_VREF_Voltage6, so neither path touches the bus in this
            /// class.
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
            HW_MONITOR3 = 0x5A,
        };

        /// <summary>
        /// Limits in the same scaled units as the voltage tables, except the two FSB entries, which
        /// are plain table values. IsWarningLevel compares against the Upper members, while
        /// getWarningLevel repeats several of them as literals (145000, 120000, 146000, 180700,
        /// 81000, 247100, 110800, 990000, 10000), so both places must change together.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// 0x64 is 100 and 0x6E is 110; getWarningLevel looks these up in the FSB table and
            /// falls back to the first and last index when they are absent.
            /// </summary>
            FSB_Upper = 0x6E,
            FSB_Lower = 0x64,

            /// <summary>
            /// Compared with &gt;= in IsWarningLevel, so 145000 itself warns; in the Vol1 table
            /// that is the SMBus byte 16 and every byte below it down to 8.
            /// </summary>
            Vol1_Upper = 145000,
            Vol1_Lower = 0,

            /// <summary>
            /// The NB/Soc table tops out at 130000, so this limit can never be reached and that
            /// rail never reports a warning.
            /// </summary>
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
            
            /// <summary>
            /// The DDRRef table built by buildRefVolTable ends at 112500, so with this limit the
            /// VREF1 to VREF4 warning check is never true.
            /// </summary>
            RefVol_Upper = 990000,
            RefVol_Lower = 10000,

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
        }

        //----------------------------------------------------------
        ///<summary> Constructs MS7A39_1  </summary>
        //----------------------------------------------------------
        public MS7A39_1()
        { 
            // The path is joined by plain concatenation, so strWindir has to end with a directory
            // separator; setVol writes the VOL/CPU key here and getVol reads it back.
            this.read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");

            // Visits SYSTEMINFOR values 0 to 31 concurrently, so tables are built in no fixed
            // order and only enum values in that range are ever built. Each case fills its own
            // list, except OEM_FAN_CTL and OEM_FAN_TYPE, which share a case and each add the four
            // fan entries to csFanCtl.
            Parallel.For(0, 32, i =>
            {
                // The integer is cast to SYSTEMINFOR purely for the log text; an index without a
                // named member prints as its number.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);

                buildTable(i);
            });

            // Reads the fan mode for the CPU fan bank and keeps only the low four bits, so flags
            // in the high nibble do not affect the choice below.
            byte nFanMode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0);
            nFanMode = (byte)(nFanMode & 0x0f);
            // Only modes 0x02 and 0x08 change nCPUtemp; any other mode leaves whatever value
            // nCPUtemp already held.
            switch (nFanMode)
            {
                case 0x02: nCPUtemp = 145; break;
                case 0x08: nCPUtemp = 9; break;
            }
        }



        //----------------------------------------------------------
        ///<summary> Get DRAM frequency </summary>
        ///<return> Frequency </return>
        //----------------------------------------------------------
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            // Decodes a memory clock code into a ratio and a frequency in blck units, using PCI
            // configuration space for one CPU family and SMU registers for all others. The ratio
            // is written back through the ref parameter only when a case matches, so on an unknown
            // code in the first branch both ratio and the returned 0 stay as they were.
            int frequency = 0;
            // The first branch is chosen only by a substring of CPU_Real_Name, not by the CPUID
            // read below.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                uint[] cpuinfo = new uint[4];
                // CPUID fills cpuinfo; the mask 0x00FF0FF0 keeps the extended family, model and
                // family fields of the first register and drops the stepping, so steppings of one
                // model compare equal.
                Class_MSICPUService.CPUID(ref cpuinfo);
                int OPN = 0;
                uint CPU_ID;
                // A null array after the call gives CPU_ID 0, which matches none of the ids below
                // and leaves OPN at 0.
                if (cpuinfo != null)
                    CPU_ID = cpuinfo[0] & 0x00FF0FF0;
                else
                    CPU_ID = 0;
                // Only OPN 2 alters the path in this method: it selects register 0x194 for the
                // second read instead of 0x94.
                if (CPU_ID == 0x610F00)
                    OPN = 1;
                else if (CPU_ID == 0x610F30)
                    OPN = 2;
                else if (CPU_ID == 0x630F00 || CPU_ID == 0x630F80)
                    OPN = 3;
                else if (CPU_ID == 0x700F00)
                    OPN = 4;

                // read bit7:3 per core index : 1
                uint nData = Class_PELRAVELCommService.readPCICFG(0, 1, 24, 0x10C, false);
                // Keeps bits 7:3 and clears the low three select bits before the first read. The
                // select value written here and below is not restored afterward, so it stays in
                // place when the method returns.
                nData = nData & 0xF8;
                // The clear must reach the device before reading register 0x94; otherwise that
                // read would use whatever select value was left by an earlier call.
                Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, nData, false);

                // read value per core index : 1
                uint nDRAMClock = 0;
                nDRAMClock = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94, false);
                // Only the low five bits carry the clock code, giving a range of 0 to 0x1F that
                // the switch below covers.
                nDRAMClock = nDRAMClock & 0x1F;
                // A zero code is retried once with a different select value and, for OPN 2, a
                // different register; a second zero then falls through the switch without a match,
                // and frequency stays 0.
                if (nDRAMClock == 0)
                {
                    if (OPN == 2)
                    {
                        // Sets select value 1 for OPN 2, otherwise 3 below; the write must come
                        // before the retry read for the retry to see a different code.
                        nData = nData | 0x1;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, nData, false);

                        // read value per core index : 1
                        nDRAMClock = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x194, false);
                    }
                    else
                    {
                        nData = nData | 0x3;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, nData, false);

                        // read value per core index : 1
                        nDRAMClock = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94, false);
                    }
                    // The retry value is masked the same way, because the raw register holds more
                    // than the five code bits.
                    nDRAMClock = nDRAMClock & 0x1F;
                }

                try
                {
                    // Two formulas are used. The first is ratio*2*blck. The second is
                    // (ratio*2*13333+5)*blck/10000, which gives the n*133.33 steps. With blck 100,
                    // code 0x12 (ratio 8, first formula) gives 1600; code 0x0E (ratio 5, second
                    // formula) gives (133330+5)*100/10000 = 1333.35, truncated to 1333 by the int
                    // cast.
                    switch (nDRAMClock)
                    {
                        // Ratio 1 with the first formula gives 2*blck, for example 200 at blck
                        // 100.
                        case 0x02:
                            {
                                ratio = 1.0;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * 10000) * blck / 10000);
                                break;
                            }
                        case 0x04:
                            {
                                ratio = 2.5;
                                // Ratio 2.5 gives (66665+5)*blck/10000, which is 666.7 at blck 100
                                // and truncates to 666.
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * (133.33 * 100) + 5) * blck / 10000);
                                break;
                            }
                        case 0x06:
                            {
                                ratio = 4.0;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * 10000) * blck / 10000);
                                break;
                            }
                        case 0x0A:
                            {
                                ratio = 4.0;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * (133.33 * 100) + 5) * blck / 10000);
                                break;
                            }
                        case 0x0E:
                            {
                                ratio = 5.0;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * (133.33 * 100) + 5) * blck / 10000);
                                break;
                            }
                        case 0x12:
                            {
                                ratio = 8.0;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * 10000) * blck / 10000);
                                break;
                            }
                        case 0x16:
                            {
                                ratio = 7.0;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * (133.33 * 100) + 5) * blck / 10000);
                                break;
                            }
                        // Ratio 10.5 with the first formula gives 21*blck, for example 2100 at
                        // blck 100.
                        case 0x19:
                            {
                                ratio = 10.5;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * 10000) * blck / 10000);
                                break;
                            }
                        // Same ratio as code 0x12 but with the second formula, so at blck 100 this
                        // gives 2133 instead of 1600.
                        case 0x1a:
                            {
                                ratio = 8.0;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * (133.33 * 100) + 5) * blck / 10000);
                                break;
                            }
                        case 0x1F:
                            {
                                ratio = 12.0;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * 10000) * blck / 10000);
                                break;
                            }
                    }
                }
                catch
                {
                    // Any exception in the switch makes the result 0, while ratio may already hold
                    // the matched value.
                    frequency = 0;
                }
            }
            else
            {
                uint nDRAMClock = 0;
                // The SMU value is masked to seven bits (0 to 0x7F); the second address is tried
                // only when the first yields exactly 0.
                nDRAMClock = Class_MSICPUService.READ_SMU(0x00050200, 0) & 0x7F;
                if (nDRAMClock == 0) nDRAMClock = Class_MSICPUService.READ_SMU(0x00150200, 0) & 0x7F;
                try
                {
                    // Codes step through ratios of 0.25; codes divisible by three from 0x18 upward
                    // (0x18, 0x24, 0x2A, 0x30 and so on) use the first formula and land on whole
                    // multiples of 2*blck, and the rest use the second. Any code not listed,
                    // including 0 from both reads, falls to the default.
                    switch (nDRAMClock)
                    {
                        case 0x14:
                            {
                                ratio = 5.0;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * (133.33 * 100) + 5) * blck / 10000); //1333
                                break;
                            }
                        case 0x18:
                            {
                                ratio = 8.0;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * 10000) * blck / 10000); //1600
                                break;
                            }
                        case 0x1C:
                            {
                                ratio = 7.0;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * (133.33 * 100) + 5) * blck / 10000); //1866
                                break;
                            }
                        case 0x20:
                            {
                                ratio = 8.0;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * (133.33 * 100) + 5) * blck / 10000); //2133
                                break;
                            }
                        case 0x24:
                            {
                                ratio = 12.0;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * 10000) * blck / 10000); //2400
                                break;
                            }
                        case 0x28:
                            {
                                ratio = 10.0;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * (133.33 * 100) + 5) * blck / 10000); //2666
                                break;
                            }
                        case 0x29:
                            {
                                ratio = 10.25;
                                // At blck 100: 10.25*2*13333 = 273326.5, plus 5 is 273331.5, times
                                // 100/10000 is 2733.3, truncated to 2733.
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * (133.33 * 100) + 5) * blck / 10000);
                                break;
                            }
                        case 0x2A:
                            {
                                ratio = 14.0;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * 10000) * blck / 10000);
                                break;
                            }
                        case 0x2B:
                            {
                                ratio = 10.75;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * (133.33 * 100) + 5) * blck / 10000);
                                break;
                            }
                        case 0x2C:
                            {
                                ratio = 11.0;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * (133.33 * 100) + 5) * blck / 10000);
                                break;
                            }
                        case 0x2D:
                            {
                                ratio = 15.0;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * 10000) * blck / 10000);
                                break;
                            }
                        case 0x2E:
                            {
                                ratio = 11.5;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * (133.33 * 100) + 5) * blck / 10000);
                                break;
                            }
                        case 0x2F:
                            {
                                ratio = 11.75;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * (133.33 * 100) + 5) * blck / 10000);
                                break;
                            }
                        case 0x30:
                            {
                                ratio = 16.0;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * 10000) * blck / 10000);
                                break;
                            }
                        case 0x31:
                            {
                                ratio = 12.25;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * (133.33 * 100) + 5) * blck / 10000);
                                break;
                            }
                        case 0x32:
                            {
                                ratio = 12.5;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * (133.33 * 100) + 5) * blck / 10000);
                                break;
                            }
                        case 0x33:
                            {
                                ratio = 17.0;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * 10000) * blck / 10000);
                                break;
                            }
                        case 0x34:
                            {
                                ratio = 13.0;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * (133.33 * 100) + 5) * blck / 10000);
                                break;
                            }
                        case 0x35:
                            {
                                ratio = 13.25;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * (133.33 * 100) + 5) * blck / 10000);
                                break;
                            }
                        case 0x36:
                            {
                                ratio = 18.0;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * 10000) * blck / 10000);
                                break;
                            }
                        case 0x37:
                            {
                                ratio = 13.75;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * (133.33 * 100) + 5) * blck / 10000);
                                break;
                            }
                        case 0x38:
                            {
                                ratio = 14.0;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * (133.33 * 100) + 5) * blck / 10000);
                                break;
                            }
                        case 0x39:
                            {
                                ratio = 19.0;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * 10000) * blck / 10000);
                                break;
                            }
                        case 0x3A:
                            {
                                ratio = 14.5;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * (133.33 * 100) + 5) * blck / 10000);
                                break;
                            }
                        case 0x3B:
                            {
                                ratio = 14.75;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * (133.33 * 100) + 5) * blck / 10000);
                                break;
                            }
                        case 0x3C:
                            {
                                ratio = 20.0;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * 10000) * blck / 10000);
                                break;
                            }
                        case 0x3D:
                            {
                                ratio = 15.25;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * (133.33 * 100) + 5) * blck / 10000);
                                break;
                            }
                        case 0x3E:
                            {
                                ratio = 15.5;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * (133.33 * 100) + 5) * blck / 10000);
                                break;
                            }
                        case 0x3F:
                            {
                                ratio = 21.0;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * 10000) * blck / 10000);
                                break;
                            }
                        default:
                            {
                                // The default reports ratio 8 with the second formula, 2133 at
                                // blck 100, so an unrecognized code in this branch never returns
                                // 0.
                                ratio = 8.0;
                                frequency = (int)Convert.ToDouble((ratio * 2.0 * (133.33 * 100) + 5) * blck / 10000);
                                break;
                            }
                    }
                }
                catch
                {
                    frequency = 0;
                }
            }

            // Returned as float, but always an integer value because of the int casts above.
            return frequency;
        }

        //----------------------------------------------------------
        ///<summary> Get the voltage and Multiplier for player
        ///[Input]
        ///             - Vol
        ///             
        ///[Output]
        ///             - csItem : Item List </summary>
        ///<return> Vol item count </return>
        //----------------------------------------------------------
        public override int getVolCount(int Vol, ref List<String> csItem)
        {
            // The caller's list is emptied first, so repeated calls never accumulate entries.
            csItem.Clear();

            // Stays 0 for an unknown Vol and for the fan cases below, which fill csItem without
            // setting it.
            int nItemCount = 0; // return value
            string nItem;
            switch (Vol)
            {
                case (int)PLAYERINFOR.GPU_Ratio:
                    {
                        // Count() works on the table as an enumerable; the table must already be
                        // built by the constructor, or the list comes back empty with count 0.
                        nItemCount = vt.GPURatio.Count();
                        for (int j = 0; j < nItemCount; j++)
                        {
                            nItem = String.Format("{0:0.0}", vt.GPURatio[j]);
                            // Insert at j on a cleared list appends in order, so csItem[j] lines
                            // up with table index j, and callers pass that index back to setVol
                            // and IsWarningLevel.
                            csItem.Insert(j, nItem);
                        }
                        break;
                    }
                case (int)PLAYERINFOR.CPU_Ratio:
                    {
                        nItemCount = vt.Multiplier.Count();
                        for (int j = 0; j < nItemCount; j++)
                        {
                            // Multipliers are shown with two decimals, GPU ratio and FSB with one.
                            nItem = String.Format("{0:0.00}", vt.Multiplier[j]);
                            csItem.Insert(j, nItem);
                        }
                        break;
                    }
                case (int)PLAYERINFOR.FSB:
                    {
                        nItemCount = vt.FSB.Count();
                        for (int j = 0; j < nItemCount; j++)
                        {
                            nItem = String.Format("{0:0.0}", vt.FSB[j]);
                            csItem.Insert(j, nItem);
                        }
                        break;
                    }
                case (int)PLAYERINFOR.CPU_Vol: // *** CPU Voltage SMB table *** 
                    {
                        nItemCount = vt.Vol1.Count();
                        for (int j = 0; j < nItemCount; j++)
                        {
                            // The -1 Auto entry is shown as the localized m_Auto text;
                            // FindResource throws if that resource key is missing.
                            if (vt.Vol1[j] == -1)
                                nItem = String.Format((string)Application.Current.FindResource("m_Auto"));
                            else
                                nItem = String.Format("{0:0.0000}", vt.Vol1[j] / 100000d);
                            csItem.Insert(j, nItem);
                        }
                        break;
                    }
                case (int)PLAYERINFOR.NB_Soc_Vol: // *** CPU NB/Soc Voltage SMB table *** 
                    {
                        nItemCount = vt.Vol2.Count();
                        for (int j = 0; j < nItemCount; j++)
                        {
                            if (vt.Vol2[j] == -1)
                                nItem = String.Format((string)Application.Current.FindResource("m_Auto"));
                            else
                                nItem = String.Format("{0:0.0000}", vt.Vol2[j] / 100000d);
                            csItem.Insert(j, nItem);
                        }
                        break;
                    }
                case (int)PLAYERINFOR.CPU_VDDP_Vol: // *** CPU VDDP Voltage SMB table *** 
                    {
                        nItemCount = vt.Vol3.Count();
                        for (int j = 0; j < nItemCount; j++)
                        {
                            // The VDDP, DRAM, VTT and VREF tables have no Auto entry, so every
                            // entry is formatted as a number.
                            nItem = String.Format("{0:0.0000}", vt.Vol3[j] / 100000d);
                            csItem.Insert(j, nItem);
                        }
                        break;
                    }
                case (int)PLAYERINFOR.DRAM_Vol: // *** DRAM Voltage SMB table *** 
                    {
                        nItemCount = vt.Vol4.Count();
                        for (int j = 0; j < nItemCount; j++)
                        {
                            nItem = String.Format("{0:0.0000}", vt.Vol4[j] / 100000d);
                            csItem.Insert(j, nItem);
                        }
                        break;
                    }
                case (int)PLAYERINFOR.VTT_VccST_Vol: // *** DDR VTT Voltage SMB table *** 
                    {
                        nItemCount = vt.Vol5.Count();
                        for (int j = 0; j < nItemCount; j++)
                        {
                            nItem = String.Format("{0:0.0000}", vt.Vol5[j] / 100000d);
                            csItem.Insert(j, nItem);
                        }
                        break;
                    }
                case (int)PLAYERINFOR.DDR_VREF_Vol: // *** DDR VREF Voltage SMB table *** 
                    {
                        nItemCount = vt.Vol6.Count();
                        for (int j = 0; j < nItemCount; j++)
                        {
                            nItem = String.Format("{0:0.0000}", vt.Vol6[j] / 100000d);
                            csItem.Insert(j, nItem);
                        }
                        break;
                    }
                // These rails all list the one DDRRef table, so any change to buildRefVolTable
                // affects all of them together.
                case (int)PLAYERINFOR.DDR_VREF_Vol1:
                case (int)PLAYERINFOR.DDR_VREF_Vol2:
                case (int)PLAYERINFOR.DDR_VREF_Vol3:
                case (int)PLAYERINFOR.DDR_VREF_Vol4:
                case (int)PLAYERINFOR.DDR_VREF_Vol6:
                case (int)PLAYERINFOR.DDR_VREF_Vol7:
                case (int)PLAYERINFOR.DDR_VREF_Vol8:
                case (int)PLAYERINFOR.DDR_VREF_Vol9:
                case (int)PLAYERINFOR.DDR_VREF_Vol10: // *** DDR VREF Voltage SMB table *** 
                    {
                        nItemCount = vt.DDRRef.Count();
                        for (int j = 0; j < nItemCount; j++)
                        {
                            nItem = String.Format("{0:0.0000}", vt.DDRRef[j] / 100000d);
                            csItem.Insert(j, nItem);
                        }
                        break;
                    }
                // VREF5 lists its own table, DDRRef5, which buildRefVolTable5 leaves without
                // entries, so this case normally returns 0 items.
                case (int)PLAYERINFOR.DDR_VREF_Vol5: // *** DDR VREF Voltage SMB table *** 
                    {
                        nItemCount = vt.DDRRef5.Count();
                        for (int j = 0; j < nItemCount; j++)
                        {
                            if (vt.DDRRef5[j] == -1)
                                nItem = String.Format((string)Application.Current.FindResource("m_Auto"));
                            else
                                nItem = String.Format("{0:0.0000}", vt.DDRRef5[j] / 100000d);
                            csItem.Insert(j, nItem);
                        }
                        break;
                    }
                case (int)PLAYERINFOR.AUTO:
                case (int)PLAYERINFOR.Level1:
                case (int)PLAYERINFOR.Level2:
                case (int)PLAYERINFOR.Level3:
                    {
                        // Fills csItem from csFanCtl but leaves nItemCount at 0; a caller wanting
                        // the count must read csItem.Count.
                        for (int j = 0; j < csFanCtl.Count; j++)
                            csItem.Insert(j, Convert.ToString(csFanCtl[j]));

                        break;
                    }
            }
            return nItemCount;
        }


        //----------------------------------------------------------
        ///<summary> Get voltage value from BIOS
        ///[Input]
        ///             - Vol
        ///[Output]
        ///             - ptr : Position in voltage table </summary>
        ///<return> Vol value </return>
        //----------------------------------------------------------
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 starts at 0 and is replaced only in paths that read hardware, so a cached
            // return reports position 0. The value returned is the cached m_ field divided by
            // 100000.
            pos1 = 0;
            float ret = 0.0f;
            byte tmp = 0x00;
            switch (Vol)
            {
                // The GPU frequency is cached in m_GPUFrequency and reused when bHWAction is false
                // or the board reports no GPU_MB label.
                case (int)PLAYERINFOR.GPU:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPU_MB) != "")
                        {
                            try
                            {
                                String engine = "";
                                int ret0 = 0;

                                // ret0 is the CMOS value for GPU_BASE_CLK; engine passed by ref is
                                // overwritten on the next line regardless of what this call put
                                // there.
                                ret0 = getCMOSFunc((int)CHECKCMOSFUNC.GPU_BASE_CLK, ref engine);

                                engine = GPUEngine;

                                // A usable ratio is any positive value other than 127, and it must
                                // be non-zero because it is the divisor below.
                                if (ret0 != 127 && ret0 > 0)
                                {
                                    uint[] cpuinfo = new uint[4];
                                    Class_MSICPUService.CPUID(ref cpuinfo);
                                    int OPN = 0;
                                    uint CPU_ID;
                                    if (cpuinfo != null)
                                    {
                                        CPU_ID = cpuinfo[0] & 0x00FF0FF0;
                                    }
                                    else
                                        CPU_ID = 0;
                                    // The OPN value computed here does not feed the frequency
                                    // below.
                                    if (CPU_ID == 0x610F00)
                                        OPN = 1;
                                    else if (CPU_ID == 0x610F30)
                                        OPN = 2;
                                    else if (CPU_ID == 0x630F00 || CPU_ID == 0x630F80)
                                        OPN = 3;
                                    else if (CPU_ID == 0x700F00)
                                        OPN = 4;
                                    else
                                        OPN = 0;

                                    //get cpu base clock
                                    uint PHYBASE = 0xC001400C;
                                    // Bits 18:13 of the value read from PHYBASE give a six-bit FID
                                    // from 0 to 63, offset by 0x10 before multiplying by the CPU
                                    // clock.
                                    uint CpuFid = (Class_MSICPUService.READ_SMU(PHYBASE, 0) >> 13) & 0x3F;
                                    // For example, FID 32 and a CPU clock of 100 give (32+16)*100
                                    // = 4800.
                                    float BaseClock = ((float)CpuFid + 0x10) * (float)getCPUClock();

                                    //get CPU divider
                                    uint CpuDiv = 0;
                                    // Takes the top seven bits (31:25) of the second SMU value.
                                    CpuDiv = (Class_MSICPUService.READ_SMU(0xC00160D8, 0) & 0xFE000000) >> 25;

                                    // The float base clock is cast to int before scaling. For base
                                    // 4800 and ret0 7: 4800*10000/(7*25) = 48000000/175 = 274285
                                    // by integer division.
                                    int GPUFrequency = (int)BaseClock * 10000 / (ret0 * 25);
                                    // Rounds to the nearest hundred before dropping two digits:
                                    // 274285 has remainder 85, becomes 274385, and divides to
                                    // 2743.
                                    if (((GPUFrequency % 100) >= 50))
                                        GPUFrequency = GPUFrequency + 100;
                                    GPUFrequency = GPUFrequency / 100;
                                    // Scaled by VOLT_UNIT so that the common division by 100000 at
                                    // the end of getVol applies to this value too.
                                    m_GPUFrequency = GPUFrequency * VOLT_UNIT;
                                }
                                else if (!engine.Equals((string)Application.Current.FindResource("m_Auto")) && !String.IsNullOrEmpty(engine))
                                {
                                    // Only "MHz" is removed, so the remaining text must parse as a
                                    // float under the current culture, or the catch below sets 0.
                                    engine = engine.Replace("MHz", "");
                                    m_GPUFrequency = float.Parse(engine) * 100000f;
                                }
                                else
                                    m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000f;
                            }
                            catch
                            {
                                // Any failure in the CMOS, SMU or parse steps leaves a frequency
                                // of 0 rather than the previous cached value.
                                m_GPUFrequency = 0;
                            }
                        }

                        ret = m_GPUFrequency;
                        break;
                    }
                case (int)PLAYERINFOR.CPU_Vol: // *** CPU Voltage *** 
                    {
                        // The core voltage has two sources, chosen by the INI flag that setVol
                        // writes: BIOS settings before any change through this class, and the
                        // controller over SMBus afterward.
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_Voltage) != "")
                        {
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {

                                // Captured before bFirstGetVol is cleared below, so the scale
                                // retry after the switch runs only on the call that actually read
                                // the BIOS.
                                bool bBIOSRead = bFirstGetVol;
                                // Without bSupportRaven the BIOS path reports Auto (-1); with it,
                                // the BIOS is queried once and later calls reuse m_Vol1.
                                if (MOTHERBOARD_VARIABLE.bSupportRaven == true)
                                {
                                    if (bFirstGetVol == true)
                                    {
                                        List<string> pOCSetting = new List<string>();

                                        // The seven flags are filled by the BIOS lookups through
                                        // ref; the seven strings default to "0", which the
                                        // selection below treats as "not set", so the strings of
                                        // the branch not taken never win.
                                        bool OverrideV = false, AdaptiveV = false, OffsetV = false, UserDefineV = false, CorruptionV = false, CacheV = false, CNBV = false;
                                        string protectedV = "0", lowpowerV = "0", manualV = "0", OverrideV1 = "0", OverrideV2 = "0", OverrideV3 = "0", OverrideV4 = "0";
                                        // The first lookup decides which group of settings is
                                        // read: the override group when OverrideV comes back true,
                                        // otherwise the plain core-voltage group.
                                        OverrideV1 = Class_MSIBIOSDataService.GetBIOSC(ref pOCSetting, "Override CPU Core Voltage", "Overclocking", ref OverrideV, "", "", (int)COMPARETOTYPE.INT);
                                        // Join on the current thread with a timeout simply blocks
                                        // it for 50 ms between BIOS lookups; the second group
                                        // waits 100 ms between calls.
                                        System.Threading.Thread.CurrentThread.Join(50);

                                        if (OverrideV == true)
                                        {
                                            OverrideV2 = Class_MSIBIOSDataService.GetBIOSC(ref pOCSetting, "Override CPU Core Voltage", "Overclocking", ref AdaptiveV, "false", "false", (int)COMPARETOTYPE.BOOL);
                                            System.Threading.Thread.CurrentThread.Join(50);
                                            OverrideV3 = Class_MSIBIOSDataService.GetBIOSC(ref pOCSetting, "Override CPU Core Voltage", "Overclocking", ref OffsetV, "false", "false", (int)COMPARETOTYPE.STRING);
                                            System.Threading.Thread.CurrentThread.Join(50);
                                            OverrideV4 = Class_MSIBIOSDataService.GetBIOSC(ref pOCSetting, "Override CPU Core Voltage", "Overclocking", ref UserDefineV, "false", "false", (int)COMPARETOTYPE.FLOAT);
                                        }
                                        else
                                        {
                                            protectedV = Class_MSIBIOSDataService.GetBIOSC(ref pOCSetting, "CPU Core Voltage", "Overclocking", ref CorruptionV, "", "", (int)COMPARETOTYPE.INT);
                                            System.Threading.Thread.CurrentThread.Join(100);
                                            lowpowerV = Class_MSIBIOSDataService.GetBIOSC(ref pOCSetting, "CPU Core Voltage", "Overclocking", ref CacheV, "false", "false", (int)COMPARETOTYPE.BOOL);
                                            System.Threading.Thread.CurrentThread.Join(100);
                                            manualV = Class_MSIBIOSDataService.GetBIOSC(ref pOCSetting, "CPU Core Voltage", "Overclocking", ref CNBV, "false", "false", (int)COMPARETOTYPE.STRING);
                                            System.Threading.Thread.CurrentThread.Join(100);
                                        }

                                        // If no lookup set its flag, the result is 0 rather than
                                        // Auto, and 0 is not in the Vol1 table, so pos1 becomes
                                        // -1.
                                        if (CorruptionV == true || CacheV == true || CNBV == true || OverrideV == true || AdaptiveV == true || OffsetV == true || UserDefineV == true)
                                        {
                                            // The first value that is neither "0" nor "Auto" wins,
                                            // checked in the fixed order protectedV, lowpowerV,
                                            // manualV, then OverrideV1 to OverrideV4.
                                            if ((!protectedV.Equals("0")) && (!protectedV.Equals("Auto")))
                                            {
                                                // StringToInt converts the BIOS text, and the factor
                                                // 10 moves it toward the table scale; the lookup
                                                // below adds another factor of 10 if that still
                                                // misses.
                                                m_Vol1 = Class_LogMessage.StringToInt(protectedV) * 10L;
                                            }
                                            else if ((!lowpowerV.Equals("0")) && (!lowpowerV.Equals("Auto")))
                                            {
                                                m_Vol1 = Class_LogMessage.StringToInt(lowpowerV) * 10L;
                                            }
                                            else if ((!manualV.Equals("0")) && (!manualV.Equals("Auto")))
                                            {
                                                m_Vol1 = Class_LogMessage.StringToInt(manualV) * 10L;
                                            }
                                            else
                                            {
                                                if ((!OverrideV1.Equals("0")) && (!OverrideV1.Equals("Auto")))
                                                {
                                                    m_Vol1 = Class_LogMessage.StringToInt(OverrideV1) * 10L;
                                                }
                                                else if ((!OverrideV2.Equals("0")) && (!OverrideV2.Equals("Auto")))
                                                {
                                                    m_Vol1 = Class_LogMessage.StringToInt(OverrideV2) * 10L;
                                                }
                                                else if ((!OverrideV3.Equals("0")) && (!OverrideV3.Equals("Auto")))
                                                {
                                                    m_Vol1 = Class_LogMessage.StringToInt(OverrideV3) * 10L;
                                                }
                                                else if ((!OverrideV4.Equals("0")) && (!OverrideV4.Equals("Auto")))
                                                    m_Vol1 = Class_LogMessage.StringToInt(OverrideV4) * 10L;
                                                else
                                                    m_Vol1 = 0;
                                            }
                                        }
                                        else
                                            m_Vol1 = 0;

                                        // Cleared only inside the bSupportRaven branch, so the
                                        // BIOS is queried at most once per instance on such
                                        // systems.
                                        bFirstGetVol = false;
                                    }
                                }
                                else
                                    m_Vol1 = -1;
                                // IndexOf gives -1 for a value that is not exactly a table entry,
                                // and callers receive that -1 as pos1.
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                                // For example, BIOS text 1250 becomes 12500, which is not in the
                                // table; times 10 it is 125000, which is the entry for byte 48 at
                                // index 29.
                                if (bBIOSRead && m_Vol1 > 0 && pos1 < 0)
                                {
                                    m_Vol1 = m_Vol1 * 10;
                                    pos1 = vt.Vol1.IndexOf(m_Vol1);
                                }
                            }
                            else
                            {
                                // Register 0x00 of the device at 0x40 holds the manual flag in bit
                                // 5, the same bit SetVCore sets or clears.
                                tmp = Convert.ToByte(Class_MSISMBService.ByteRead(64, 0x00));
                                // tmp is reassigned to the masked value inside the condition, so
                                // after this line it holds only bit 5.
                                if (((tmp = (byte)(tmp & 0x20)) >> 5) == 1)
                                {
                                    pos1 = Convert.ToByte(Class_MSISMBService.ByteRead(64, 0x13));

                                    // Converts the raw controller byte into a table index through
                                    // the byte table; an unknown byte yields -1 and leaves m_Vol1
                                    // at its previous value.
                                    pos1 = vt.Vol1ToSMBVal.IndexOf(pos1);
                                    if (pos1 < vt.Vol1.Count() && pos1 >= 0) m_Vol1 = vt.Vol1[pos1];
                                }
                                else
                                {
                                    // A clear manual bit means Auto, whose table index is 0.
                                    m_Vol1 = -1;
                                    pos1 = vt.Vol1.IndexOf(m_Vol1);
                                }
                            }
                        }

                        // For example, m_Vol1 125000 is returned as 1.25, and the Auto value -1 as
                        // -0.00001.
                        ret = m_Vol1;
                        break;
                    }
                case (int)PLAYERINFOR.NB_Soc_Vol:  // *** CPU NB/Soc Voltage *** 
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_NB_Soc_Voltage) != "")
                        {
                            // The same manual-bit scheme as the core voltage, with the control
                            // register at 0x20 and the level register at 0x32.
                            tmp = Convert.ToByte(Class_MSISMBService.ByteRead(64, 0x20));
                            if (((tmp = (byte)(tmp & 0x20)) >> 5) == 1) // check manual 
                            {
                                pos1 = Convert.ToByte(Class_MSISMBService.ByteRead(64, 0x32));

                                pos1 = vt.Vol2ToSMBVal.IndexOf(pos1);
                                if (pos1 < vt.Vol2.Count() && pos1 >= 0) m_Vol2 = vt.Vol2[pos1];
                            }
                            else
                                m_Vol2 = -1;
                        }

                        ret = m_Vol2;
                        break;
                    }
                case (int)PLAYERINFOR.CPU_VDDP_Vol:  // *** CPU VDDP Voltage *** 
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VDDP_Voltage) != "")
                        {
                            // VDDP has no Auto entry; a raw 0 is not in Vol3ToSMBVal, so it is
                            // treated as 0x80, the first byte of the upper range.
                            pos1 = Convert.ToByte(Class_MSISMBService.ByteRead(38, 0x01));

                            if (pos1 == 0) pos1 = 0x80;

                            pos1 = vt.Vol3ToSMBVal.IndexOf(pos1);
                            if (pos1 < vt.Vol3.Count() && pos1 >= 0) m_Vol3 = vt.Vol3[pos1];
                        }

                        ret = m_Vol3;
                        break;
                    }
                case (int)PLAYERINFOR.DRAM_Vol:  // *** DRAM Voltage *** 
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.DRAM_Voltage) != "")
                        {
                            // DRAM reads treat 0x80 as 0; 0x80 is not in the DRAM byte table, and
                            // 0 maps to 136000.
                            pos1 = Convert.ToByte(Class_MSISMBService.ByteRead(38, 0x03));

                            if (pos1 == 0x80) pos1 = 0;
                            pos1 = vt.Vol4ToSMBVal.IndexOf(pos1);
                            if (pos1 < vt.Vol4.Count() && pos1 >= 0) m_Vol4 = vt.Vol4[pos1];
                        }

                        ret = m_Vol4;
                        break;
                    }
                case (int)PLAYERINFOR.VTT_VccST_Vol:  // *** VTT/VCCST Voltage *** 
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VTT_Voltage) != "")
                        {
                            // Device 80 is 0x50, the VOL5 address that setVol writes.
                            pos1 = Convert.ToByte(Class_MSISMBService.ByteRead(80, 0x02));
                            if (pos1 == 0x80) pos1 = 0;
                            pos1 = vt.Vol5ToSMBVal.IndexOf(pos1);
                            if (pos1 < vt.Vol5.Count() && pos1 >= 0) m_Vol5 = vt.Vol5[pos1];
                        }

                        ret = m_Vol5;
                        break;
                    }
                case (int)PLAYERINFOR.DDR_VREF_Vol:  // *** DDR VREF Voltage *** 
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF_Voltage) != "")
                        {
                            // The Super I/O value is used directly as the table index, with no
                            // byte-table translation.
                            pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                            if (pos1 < vt.Vol6.Count() && pos1 >= 0) m_Vol6 = vt.Vol6[pos1];
                        }

                        ret = m_Vol6;
                        break;
                    }
                case (int)PLAYERINFOR.DDR_VREF_Vol1:  // *** DDR VREF Voltage (ADDR_CNTL) *** 
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF_Voltage1) != "")
                        {
                            // Byte 0x40 sits in the gap between the two DDRRef ranges and is
                            // treated as 0, which maps to 75000 at index 63.
                            pos1 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            if (pos1 == 0x40) pos1 = 0x00;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(pos1);
                            if (pos1 < vt.DDRRef.Count() && pos1 >= 0) m_RefVol1 = vt.DDRRef[pos1];
                        }

                        ret = m_RefVol1;
                        break;
                    }
                case (int)PLAYERINFOR.DDR_VREF_Vol2:  // *** DDR VREF Voltage (CMD/Addr) *** 
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF_Voltage2) != "")
                        {
                            pos1 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                            if (pos1 == 0x40) pos1 = 0x00;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(pos1);
                            if (pos1 < vt.DDRRef.Count() && pos1 >= 0) m_RefVol2 = vt.DDRRef[pos1];
                        }

                        ret = m_RefVol2;
                        break;
                    }
                case (int)PLAYERINFOR.DDR_VREF_Vol3:  // *** DDR VREF Voltage (RTT) *** 
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF_Voltage3) != "")
                        {
                            pos1 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                            if (pos1 == 0x40) pos1 = 0x00;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(pos1);
                            if (pos1 < vt.DDRRef.Count() && pos1 >= 0) m_RefVol3 = vt.DDRRef[pos1];
                        }

                        ret = m_RefVol3;
                        break;
                    }
                case (int)PLAYERINFOR.DDR_VREF_Vol4:  // *** DDR VREF Voltage (RX) *** 
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF_Voltage4) != "")
                        {
                            pos1 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                            if (pos1 == 0x40) pos1 = 0x00;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(pos1);
                            if (pos1 < vt.DDRRef.Count() && pos1 >= 0) m_RefVol4 = vt.DDRRef[pos1];
                        }

                        ret = m_RefVol4;
                        break;
                    }
                case (int)PLAYERINFOR.DDR_VREF_Vol5:  // *** DDR VREF Voltage (TX) *** 
                    {
                        // VREF5 is never refreshed from hardware here, so it always returns the
                        // cached m_RefVol5.
                        ret = m_RefVol5;
                        break;
                    }
                case (int)PLAYERINFOR.DDR_VREF_Vol6:  // *** DDR VREF Voltage6 *** 
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDR_VREF_Voltage6) != "")
                        {
                            pos1 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                            if (pos1 == 0x40) pos1 = 0x00;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(pos1);
                            if (pos1 < vt.DDRRef.Count() && pos1 >= 0) m_RefVol6 = vt.DDRRef[pos1];
                        }

                        ret = m_RefVol6;
                        break;
                    }
                case (int)PLAYERINFOR.H_CPU_Voltage:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.H_CPU_Voltage) != "")
                        {
                            // This sensor is read once with no retry, unlike the ones below;
                            // SystemInfor returns an empty string for H_CPU_Voltage, so the read
                            // is skipped here.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        }
                        // Sensor values are multiplied by 100 here and divided by 100000 at the
                        // end, a net division by 1000; for example, a reading of 1200 returns 1.2.
                        ret = m_HWVol1 * 100;
                        break;
                    }
                case (int)PLAYERINFOR.H_DRAM_Voltage:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.H_DRAM_Voltage) != "")
                        {
                            // Retries while the reading is not positive. The break is checked
                            // before the increment, so at most seven reads are made (acc 0 to 6),
                            // and a last non-positive reading is kept.
                            int acc = 0;
                            do
                            {
                                // The DRAM sensor reading is doubled before caching.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2.0f;
                                if (acc > 5) break;
                                acc += 1;
                            } while (m_HWVol2 <= 0);
                        }
                        ret = m_HWVol2 * 100;
                        break;
                    }
                case (int)PLAYERINFOR.H_CPU_NB_Soc_Voltage:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.H_CPU_NB_Soc_Voltage) != "")
                        {
                            int acc = 0;
                            do
                            {
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C) * 1.0f;
                                if (acc > 5) break;
                                acc += 1;
                            } while (m_HWVol3 <= 0);
                        }
                        ret = m_HWVol3 * 100;
                        break;
                    }
                case (int)PLAYERINFOR.H_CPU_VDDP_Voltage:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.H_CPU_VDDP_Voltage) != "")
                        {
                            int acc = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A) * 1.0f;
                                if (acc > 5) break;
                                acc += 1;
                            } while (m_HWVol4 <= 0);
                        }
                        ret = m_HWVol4 * 100;
                        break;
                    }
                case (int)PLAYERINFOR.H_DDR_VREF_A:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.H_DDR_VREF_A) != "")
                        {
                            int acc = 0;
                            do
                            {
                                // Reads the same sensor input 0x8C as the NB/Soc case, but
                                // SystemInfor returns an empty string for H_DDR_VREF_A, so this
                                // read is skipped here.
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C) * 1.0f;
                                if (acc > 5) break;
                                acc += 1;
                            } while (m_HWVol5 <= 0);
                        }
                        ret = m_HWVol5 * 100;
                        break;
                    }
                case (int)PLAYERINFOR.H_DDR_VTT_B:
                    {
                        // This case is gated by H_DDR_VREF_B and reads input 0x86, the same input
                        // as the PCH IO case below.
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.H_DDR_VREF_B) != "")
                        {
                            int acc = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86) * 1.0f;
                                if (acc > 5) break;
                                acc += 1;
                            } while (m_HWVol6 <= 0);
                        }
                        ret = m_HWVol6 * 100;
                        break;
                    }
                case (int)PLAYERINFOR.H_PCH_IO_Voltage:
                    {
                        if (bHWAction && SystemInfor((int)SYSTEMINFOR.H_PCH_IO_Voltage) != "")
                        {
                            int acc = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86) * 1.0f;
                                if (acc > 5) break;
                                acc += 1;
                            } while (m_HWVol7 <= 0);
                        }
                        ret = m_HWVol7 * 100;
                        break;
                    }
            }

            // Every case is brought to the same scale here; unlisted Vol values return 0.
            return ret / 100000f;
        }


        //----------------------------------------------------------
        ///<summary> Get voltage default value </summary>
        ///<return> Value defined by the motherboard </return>
        //----------------------------------------------------------
        public override double getVolDefault(int Vol)
        {
            // Returns a table index, not a voltage; -1 means the default value is not in the table
            // or the Vol is not handled.
            double retVal = -1;
            switch (Vol)
            {
                case (int)PLAYERINFOR.CPU_Ratio:
                    {
                        // Looks up the CPU's default ratio by exact value, so a default that is
                        // not in the multiplier table gives -1.
                        retVal = vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
                        break;
                    }
                case (int)PLAYERINFOR.CPU_Vol:  // *** CPU Voltage *** 
                    {
                        // The Auto entry is at index 0 when the table was built.
                        retVal = vt.Vol1.IndexOf(-1);
                        break;
                    }

                case (int)PLAYERINFOR.NB_Soc_Vol:  // *** CPU NB/Soc Voltage *** 
                    {
                        retVal = vt.Vol2.IndexOf(-1);
                        break;
                    }

                case (int)PLAYERINFOR.CPU_VDDP_Vol:  // *** CPU VDDP Voltage *** 
                    {
                        // Byte 128 starts the upper VDDP range: index 20 (105000) with the default
                        // ranges, index 5 (90000) with the alternate ranges chosen by CPU name.
                        retVal = vt.Vol3ToSMBVal.IndexOf(128);
                        break;
                    }

                case (int)PLAYERINFOR.DRAM_Vol:  // *** DRAM Voltage *** 
                    {
                        // 121000 is 80000 plus 41 steps of 1000, byte 143, at index 41.
                        retVal = vt.Vol4.IndexOf(121000);
                        break;
                    }

                case (int)PLAYERINFOR.VTT_VccST_Vol:  // *** VTT/VCCST Voltage *** 
                    {
                        // Byte 0 is the first entry after the 31 entries of the lower range, index
                        // 31, value 120000.
                        retVal = vt.Vol5ToSMBVal.IndexOf(0);
                        break;
                    }

                case (int)PLAYERINFOR.DDR_VREF_Vol:  // *** DDR VREF Voltage *** 
                    {
                        // Vol6 gives 150000 at i=200, so the default index is 200.
                        retVal = vt.Vol6.IndexOf(150000);
                        break;
                    }

                case (int)PLAYERINFOR.DDR_VREF_Vol1:  // *** DDR VREF Voltage1 *** 
                case (int)PLAYERINFOR.DDR_VREF_Vol2:  // *** DDR VREF Voltage2 *** 
                case (int)PLAYERINFOR.DDR_VREF_Vol3:  // *** DDR VREF Voltage3 *** 
                case (int)PLAYERINFOR.DDR_VREF_Vol4:  // *** DDR VREF Voltage4 *** 
                case (int)PLAYERINFOR.DDR_VREF_Vol6:  // *** DDR VREF Voltage6 *** 
                    {
                        // Byte 0 is the last entry of the first DDRRef range, index 63, value
                        // 75000.
                        retVal = vt.DDRRefToSMBVal.IndexOf(0);
                        break;
                    }

                case (int)PLAYERINFOR.DDR_VREF_Vol5:  // *** DDR VREF Voltage *** 
                    {
                        // buildRefVolTable5 adds no entries, so this lookup gives -1 unless the
                        // table is filled elsewhere.
                        retVal = vt.DDRRef5ToSMBVal.IndexOf(0);
                        break;
                    }
            }
            return retVal;

        }

        //----------------------------------------------------------
        ///<summary> Determine whether the voltage exceeds the warning value </summary>
        ///<return> true or false</return>
        //----------------------------------------------------------
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            // pos must be a valid index into the table for Vtype; an out-of-range pos throws from
            // the indexer. Unlisted types, including NB and fan, return false.
            bool retVal = false;
            switch (Vtype)
            {
                case (int)PLAYERINFOR.CPU_Vol: // *** CPU Voltage *** 
                    {
                        // Vol1 warns from 145000 up; the Auto entry -1 never warns.
                        if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper) retVal = true;
                        break;
                    }
                case (int)PLAYERINFOR.NB_Soc_Vol:  // *** CPU NB/Soc Voltage *** 
                    {
                        if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper) retVal = true;
                        break;
                    }
                case (int)PLAYERINFOR.CPU_VDDP_Vol:  // *** CPU VDDP Voltage *** 
                    {
                        if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper) retVal = true;
                        break;
                    }
                case (int)PLAYERINFOR.DRAM_Vol:  // *** DRAM Voltage *** 
                    {
                        if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper) retVal = true;
                        break;
                    }
                case (int)PLAYERINFOR.VTT_VccST_Vol:  // *** VTT/VCCST Voltage *** 
                    {
                        // VTT, VREF and the DDRRef tables use a strict comparison, so a value
                        // equal to the limit does not warn, unlike the first four rails.
                        if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper) retVal = true;
                        break;
                    }
                case (int)PLAYERINFOR.DDR_VREF_Vol:  // *** DDR VREF Voltage *** 
                    {
                        if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper) retVal = true;
                        break;
                    }
                case (int)PLAYERINFOR.DDR_VREF_Vol1:  // *** DDR VREF Voltage1 *** 
                case (int)PLAYERINFOR.DDR_VREF_Vol2:  // *** DDR VREF Voltage2 *** 
                case (int)PLAYERINFOR.DDR_VREF_Vol3:  // *** DDR VREF Voltage3 *** 
                case (int)PLAYERINFOR.DDR_VREF_Vol4:  // *** DDR VREF Voltage4 *** 
                    {
                        if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper) retVal = true;
                        break;
                    }
                case (int)PLAYERINFOR.DDR_VREF_Vol5:  // *** DDR VREF Voltage5 *** 
                    {
                        if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper) retVal = true;
                        break;
                    }
            }
            return retVal;
        }


        //----------------------------------------------------------
        ///<summary> Get the threshold position </summary>
        //----------------------------------------------------------
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            // Returns the index range for which values are treated as safe; both ref values are
            // left untouched for an unlisted Vtype.
            int tmp;
            switch (Vtype)
            {
                case (int)PLAYERINFOR.FSB:
                    {
                        // IndexOf is called twice with the same argument; a missing 100 gives
                        // index 0 and a missing 110 gives the last index.
                        minIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                        maxIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                        break;
                    }
                case (int)PLAYERINFOR.CPU_Vol:  // *** CPU Voltage *** 
                    {
                        // Orders the table by GetVoltageDiscount against the limit and takes the
                        // first element, whose index becomes the upper bound. OrderBy(...).First()
                        // needs a non-empty table and throws InvalidOperationException on an empty
                        // one.
                        tmp = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount(145000, p)).First();
                        maxIndex = (vt.Vol1.IndexOf(tmp) > -1) ? vt.Vol1.IndexOf(tmp) : 0;
                        minIndex = 0;
                        break;
                    }
                case (int)PLAYERINFOR.NB_Soc_Vol:  // *** CPU NB/Soc Voltage *** 
                    {
                        // No range is computed for NB/Soc; both bounds are 0.
                        maxIndex = 0;
                        minIndex = 0;
                        break;
                    }
                case (int)PLAYERINFOR.CPU_VDDP_Vol:  // *** CPU VDDP Voltage *** 
                    {
                        tmp = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(120000, p)).First();
                        maxIndex = (vt.Vol3.IndexOf(tmp) > -1) ? vt.Vol3.IndexOf(tmp) : 0;
                        minIndex = 0;
                        break;
                    }
                case (int)PLAYERINFOR.DRAM_Vol:  // *** DRAM Voltage *** 
                    {
                        tmp = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount(146000, p)).First();
                        maxIndex = (vt.Vol4.IndexOf(tmp) > -1) ? vt.Vol4.IndexOf(tmp) : 0;
                        minIndex = 0;
                        break;
                    }
                case (int)PLAYERINFOR.VTT_VccST_Vol:  // *** VTT/VCCST Voltage *** 
                    {
                        tmp = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(180700, p)).First();
                        maxIndex = (vt.Vol5.IndexOf(tmp) > -1) ? vt.Vol5.IndexOf(tmp) : 0;

                        // The lower bound comes from a second ordering against 81000, the
                        // Vol5_Lower value.
                        tmp = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(81000, p)).First();
                        minIndex = (vt.Vol5.IndexOf(tmp) > -1) ? vt.Vol5.IndexOf(tmp) : 0;
                        break;
                    }
                case (int)PLAYERINFOR.DDR_VREF_Vol:  // *** DDR VREF Voltage *** 
                    {
                        tmp = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(247100, p)).First();
                        maxIndex = (vt.Vol6.IndexOf(tmp) > -1) ? vt.Vol6.IndexOf(tmp) : 0;

                        tmp = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(110800, p)).First();
                        minIndex = (vt.Vol6.IndexOf(tmp) > -1) ? vt.Vol6.IndexOf(tmp) : 0;
                        break;
                    }
                case (int)PLAYERINFOR.DDR_VREF_Vol1:  // *** DDR VREF Voltage1 *** 
                case (int)PLAYERINFOR.DDR_VREF_Vol2:  // *** DDR VREF Voltage2 *** 
                case (int)PLAYERINFOR.DDR_VREF_Vol3:  // *** DDR VREF Voltage3 *** 
                case (int)PLAYERINFOR.DDR_VREF_Vol4:  // *** DDR VREF Voltage4 *** 
                    {
                        tmp = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(990000, p)).First();
                        maxIndex = (vt.DDRRef.IndexOf(tmp) > -1) ? vt.DDRRef.IndexOf(tmp) : 0;
                        tmp = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(10000, p)).First();
                        minIndex = (vt.DDRRef.IndexOf(tmp) > -1) ? vt.DDRRef.IndexOf(tmp) : 0;
                        break;
                    }
                case (int)PLAYERINFOR.DDR_VREF_Vol5: // *** DDR VREF Voltage5 *** 
                    {
                        // Both bounds use 990000 here, so minIndex and maxIndex come out equal.
                        tmp = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(990000,p)).First();
                        maxIndex = (vt.DDRRef5.IndexOf(tmp) > -1) ? vt.DDRRef5.IndexOf(tmp) : 0;
                        tmp = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(990000, p)).First();
                        minIndex = (vt.DDRRef5.IndexOf(tmp) > -1) ? vt.DDRRef5.IndexOf(tmp) : 0;
                        break;
                    }
            }
        }

        /// <summary>
        /// Builds the core-voltage table: the Auto pair first, then bytes 104 down to 8 in steps of
        /// 2 (49 entries), each 625 units above the previous value.
        /// </summary>
        private void buildVolTable1()
        {
            Int64 step1 = 104;
            Int64 step2 = 8;

            Int64 voltage1 = 90000;
            Int64 voltage2 = 150000;

            vt.Vol1.Add(-1);
            vt.Vol1ToSMBVal.Add(0xFF);
            for (var i = step1; i >= step2; i-=2)
            {
                vt.Vol1ToSMBVal.Add((byte)i);
                // Value = 90000 + |(i-104)*60000/(-96)| = 90000 + (104-i)*625. Byte 104 gives
                // 90000, byte 48 gives 125000 and byte 8 gives 150000.
                vt.Vol1.Add(voltage1 + (Math.Abs(((i - step1) * (voltage2 - voltage1) / (step2 - step1)))));
            }
        }

        /// <summary>
        /// Bytes 104 down to 40 in steps of 2 (33 entries after Auto); (104-i)*40000/64 equals
        /// (104-i)*625 exactly, so byte 40 gives 130000.
        /// </summary>
        private void buildVolTable2()
        {
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(0xFF);
            for (int i = 104; i >= 40; i = i - 2)
            {
                vt.Vol2ToSMBVal.Add((byte)i);
                vt.Vol2.Add(90000 + (Math.Abs((((long)i - 104) * (130000 - 90000) / (40 - 104)))));
            }
        }

        /// <summary>
        /// Two linear ranges with 1000 units per byte: by default bytes 20 down to 1 cover 85000 to
        /// 104000, and bytes 128 to 173 cover 105000 to 150000.
        /// </summary>
        private void buildVolTable3()
        {
            Int64 step11 = 20;
            Int64 step12 = 01;

            Int64 voltage11 = 85000;
            Int64 voltage12 = 104000;
            Int64 step21 = 128;
            Int64 step22 = 173;

            Int64 voltage21 = 105000;
            Int64 voltage22 = 150000;
            // For the two CPU names checked here, bytes 5 down to 1 cover 85000 to 89000, and
            // bytes 128 to 188 cover 90000 to 150000.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                step11 = 05;
                step12 = 01;

                voltage11 = 85000;
                voltage12 = 89000;
                step21 = 128;
                step22 = 188;

                voltage21 = 90000;
                voltage22 = 150000;
            }
            // The descending loop means higher raw bytes give lower voltages in this range, the
            // opposite of the second range.
            for (int i = (int)step11; i >= step12; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(voltage11 + (Math.Abs(((i - step11) * (voltage12 - voltage11) / (step12 - step11)))));
            }
            for (int i = (int)step21; i <= step22; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(voltage21 + (Math.Abs(((i - step21) * (voltage22 - voltage21) / (step22 - step21)))));
            }
        }

        /// <summary>
        /// Bytes 184 down to 129 give 80000 + (184-i)*1000, up to 135000 (56 entries); bytes 0 to
        /// 14 then give 136000 + i*1000, up to 150000 (71 entries in all).
        /// </summary>
        private void buildVolTable4()
        {
            Int64 step11 = 184;
            Int64 step12 = 129;

            Int64 voltage11 = 80000;
            Int64 voltage12 = 135000;
            Int64 step21 = 00;
            Int64 step22 = 14;

            Int64 voltage21 = 136000;
            Int64 voltage22 = 150000;
            for (int i = (int)step11; i >= step12; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(voltage11 + (Math.Abs(((i - step11) * (voltage12 - voltage11) / (step12 - step11)))));
            }
            for (int i = (int)step21; i <= (int)step22; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(voltage21 + Math.Abs(0 +i * (voltage22 - voltage21) / step22));
            }
        }

        /// <summary>
        /// Bytes 159 down to 129 cover 78600 to 118600, and bytes 0 to 127 cover 120000 to 289300;
        /// integer division truncates each step.
        /// </summary>
        private void buildVolTable5()
        {
            Int64 step11 = 159;
            Int64 step12 = 129;

            Int64 voltage11 = 78600;
            Int64 voltage12 = 118600;
            Int64 step21 = 00;
            Int64 step22 = 0x7F;

            Int64 voltage21 = 120000;
            Int64 voltage22 = 289300;
            for (int i = (int)step11; i >= step12; i--)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                // With a step of 40000/30, byte 158 gives 78600 + 40000/30 = 79933, truncated from
                // 79933.3.
                vt.Vol5.Add(voltage11 + (Math.Abs(((i - step11) * (voltage12 - voltage11) / (step12 - step11)))));
            }
            for (int i = (int)step21; i <= (int)step22; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                // i*169300/127 truncates; for example byte 1 gives 121333 and byte 127 gives
                // 289300.
                vt.Vol5.Add(voltage21 + (Math.Abs(0 + i * (voltage22 - voltage21) / step22)));
            }
        }

        /// <summary>
        /// No byte table is built: getVol uses the Super I/O value itself as the index into these
        /// 508 entries.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 0; i < 508; i++)
            {
                // ((i-200)*400+90000)*5/3 in integer arithmetic: i=0 gives 16666, i=200 gives
                // 150000 and i=507 gives 354666.
                Int64 value = ((i - 200) * 400 + 90000) * 5 / 3;
                vt.Vol6.Add(value);
            }
        }

        /// <summary>
        /// Called once per SYSTEMINFOR value from the constructor; the voltage cases build a table
        /// only if SystemInfor labels that item, so an unlabeled rail keeps whatever its lists
        /// already held.
        /// </summary>
        private void buildTable(int Vol)
        {
            string tmp;
            switch ((SYSTEMINFOR)Vol)
            {
                case SYSTEMINFOR.GPU_Ratio:
                    {
                        CPU.BuildGPURatioTable(ref vt.GPURatio);
                        break;
                    }
                case SYSTEMINFOR.CPU_Ratio:
                    {
                        // The flag is true only when sMB, returned by SystemInfor for CPU_Name,
                        // upper-cases to exactly "Z68".
                        CPU.BuildCPURatioTable(ref vt.Multiplier, (SystemInfor((int)SYSTEMINFOR.CPU_Name).ToUpper() == "Z68") ? true : false);
                        break;
                    }
                case SYSTEMINFOR.FSB_MHz:
                    {
                        this.CPU.BuildFSBTable(ref vt.FSB);
                        break;
                    }
                case SYSTEMINFOR.CPU_Voltage: 
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_Voltage) != "") this.buildVolTable1();
                        break;
                    }
                case SYSTEMINFOR.CPU_NB_Soc_Voltage: 
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_NB_Soc_Voltage) != "") this.buildVolTable2();
                        break;
                    }
                case SYSTEMINFOR.CPU_VDDP_Voltage: 
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_VDDP_Voltage) != "") this.buildVolTable3();
                        break;
                    }
                case SYSTEMINFOR.DRAM_Voltage:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_Voltage) != "")
                            this.buildVolTable4();
                        break;
                    }
                case SYSTEMINFOR.DDR_VTT_Voltage:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DDR_VTT_Voltage) != "")
                            this.buildVolTable5();
                        break;
                    }
                case SYSTEMINFOR.DDR_VREF_Voltage:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_Voltage) != "")
                            this.buildVolTable6();
                        break;
                    }
                // One build fills DDRRef and DDRRefToSMBVal for every VREF rail that shares them;
                // it is gated only by DDR_VREF_Voltage1, for which SystemInfor returns an empty
                // string here.
                case SYSTEMINFOR.DDR_VREF_Voltage1:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_Voltage1) != "")
                            this.buildRefVolTable();
                        break;
                    }
                case SYSTEMINFOR.DDR_VREF_Voltage5:
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_Voltage5) != "")
                            this.buildRefVolTable5();
                        break;
                    }
                case SYSTEMINFOR.CPU_FAN_BASIC_SCORE_MIN:
                    {
                        // Fan thresholds from "100 rpm" to "5000 rpm" in steps of 100.
                        for (int i = 1; i <= 50; i++)
                        {
                            tmp = String.Format("{0} rpm", i * 100);
                            csFanThreshold.Add(tmp);
                        }
                        break;
                    }
                // Both cases share one body, so each of them that is reached adds the four duty
                // values 100, 75, 50 and 25 to csFanCtl.
                case SYSTEMINFOR.OEM_FAN_CTL:
                case SYSTEMINFOR.OEM_FAN_TYPE:
                    {
                        csFanCtl.Add("100");
                        csFanCtl.Add("75");
                        csFanCtl.Add("50");
                        csFanCtl.Add("25");
                        break;
                    }
            }
        }

        /// <summary>
        /// 64 entries for bytes 63 down to 0 at 500 units each (43500 to 75000), then 15 entries
        /// for bytes 65 to 79 at 2500 units each (77500 to 112500); byte 64 is skipped, which is
        /// why getVol maps a raw 0x40 to 0.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 0x3F; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                // |(i-63)*31500/(-63)| = (63-i)*500, so byte 63 gives 43500 and byte 0 gives
                // 75000.
                vt.DDRRef.Add(43500 + Math.Abs(((i - 0x3F) * (31500) / (0 - 0x3F))));
            }
            for (int i = 0x41; i <= 0x4F; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(77500 + Math.Abs(((i - 0x41) * (35000) / (0x4F - 0x41))));
            }
        }

        /// <summary>
        /// Adds nothing, so DDRRef5 and DDRRef5ToSMBVal keep what they held before, and the VREF5
        /// lookups that use them return -1 or no items.
        /// </summary>
        private void buildRefVolTable5()
        {
        }

        /// <summary>
        /// Writes the core voltage for a table position to the controller at 0x40. Position 0 is
        /// the Auto entry: bit 5 is cleared and register 0x13 gets the fixed byte 0x58. Any other
        /// position sets bit 5 and writes that position's byte. pos must be a valid Vol1ToSMBVal
        /// index.
        /// </summary>
        public void SetVCore(int pos)
        {
            // Writes 0x5A to register 0x53 before the changes and 0xFF after them, so the changes
            // are bracketed by these two writes; keep them in this order.
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);
            byte ret = (byte)Class_MSISMBService.ByteRead(0x40, 0x00);
            // 0x20 sets bit 5 and 0xDF clears only bit 5, keeping the other bits read from
            // register 0x00.
            if (pos > 0) ret = (byte)(ret | 0x20);
            else ret = (byte)(ret & 0xDF);
            Class_MSISMBService.ByteWrite(0x40, 0x00, ret);
            if (pos == 0) Class_MSISMBService.ByteWrite(0x40, 0x13, 0x58);
            else Class_MSISMBService.ByteWrite(0x40, 0x13, vt.Vol1ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }

        /// <summary>
        /// The same sequence as SetVCore for NB/Soc, with the flag in register 0x20 and the level
        /// in register 0x32.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);
            byte ret = (byte)Class_MSISMBService.ByteRead(0x40, 0x20);
            if (pos > 0) ret = (byte)(ret | 0x20);
            else ret = (byte)(ret & 0xDF);
            Class_MSISMBService.ByteWrite(0x40, 0x20, ret);
            if (pos == 0) Class_MSISMBService.ByteWrite(0x40, 0x32, 0x58);
            else Class_MSISMBService.ByteWrite(0x40, 0x32, vt.Vol2ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }

        //----------------------------------------------------------
        ///<summary> Set voltage value to BIOS
        ///[Input]
        ///             - Vol : Voltage type 
        ///             - pos : Position in voltage table </summary>
        //----------------------------------------------------------
        public override void setVol(int Vol, int pos)
        {
            // pos is a table index as returned by getVolCount and getVol; each case writes the
            // matching byte only if SystemInfor labels the rail, and unlisted types do nothing.
            switch (Vol)
            {
                case (int)PLAYERINFOR.CPU_Vol:  // *** Core Voltage *** 
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_Voltage) != "")
                        {
                            SetVCore(pos);
                            // Records that the controller now holds the core voltage, so later
                            // getVol calls read SMBus instead of the BIOS settings; nothing shown
                            // here resets the key.
                            read_INI.IniWriteValue("VOL", "CPU", "on");
                        }
                        break;
                    }

                case (int)PLAYERINFOR.NB_Soc_Vol:  // *** CPU NB/Soc Voltage *** 
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_NB_Soc_Voltage) != "") SetNBVol(pos);
                        break;
                    }
                case (int)PLAYERINFOR.CPU_VDDP_Vol:  // *** CPU VDDP Voltage *** 
                    {
                        if (SystemInfor((int)SYSTEMINFOR.CPU_VDDP_Voltage) != "")
                        {
                            // VDDP, DRAM and VTT have no Auto entry, so pos maps directly to a
                            // byte with no manual-bit handling.
                            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
                        }
                        break;
                    }
                case (int)PLAYERINFOR.DRAM_Vol:  // *** DRAM Voltage *** 
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_Voltage) != "") Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                        break;
                    }

                case (int)PLAYERINFOR.VTT_VccST_Vol:  // *** VTT/VCCST Voltage *** 
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DDR_VTT_Voltage) != "") Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                        break;
                    }
                // The VREF rails use the single shared DDRRefToSMBVal table; SystemInfor returns
                // empty labels for all of them and for DDR_VTT_Voltage, so these writes are
                // skipped here.
                case (int)PLAYERINFOR.DDR_VREF_Vol6:  // *** DDR VREF Voltage6 *** 
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_Voltage6) != "")
                        {
                            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                        }
                        break;
                    }
                case (int)PLAYERINFOR.DDR_VREF_Vol1:  // *** DDR VREF Voltage1 *** 
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_Voltage1) != "")
                        {
                            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                        }
                        break;
                    }
                case (int)PLAYERINFOR.DDR_VREF_Vol2:  // *** DDR VREF Voltage2 *** 
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_Voltage2) != "")
                        {
                            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                        }
                        break;
                    }
                case (int)PLAYERINFOR.DDR_VREF_Vol3:  // *** DDR VREF Voltage3 *** 
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_Voltage3) != "")
                        {
                            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                        }
                        break;
                    }
                case (int)PLAYERINFOR.DDR_VREF_Vol4:  // *** DDR VREF Voltage4 *** 
                    {
                        if (SystemInfor((int)SYSTEMINFOR.DDR_VREF_Voltage4) != "")
                        {
                            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                        }
                        break;
                    }
            }
        }
        //----------------------------------------------------------
        ///<summary> Get SystemInfor  </summary>
        ///<param name="info"> CPU infor </param>
        ///<return> The value of info </return>
        //----------------------------------------------------------
        public override String SystemInfor(int info, int index = 0)
        {
            // An empty result means "not supported on this board", and every builder, getter and
            // setter in this class tests for exactly that; unlisted values also return "".
            String retVal = "";
            byte tmp;

            switch ((SYSTEMINFOR)info)
            {
                // ************************
                // Basic infor
                // ************************
                case SYSTEMINFOR.CPU_VenderID:
                    {
                        // A fixed vendor string, the same for CPU_VenderID and CPU_VenderID1.
                        retVal = "AMD";
                        break;
                    }
                case SYSTEMINFOR.CPU_Name:
                    {
                        // Both name entries return the board string sMB, not a CPU name.
                        retVal = sMB;
                        break;
                    }
                case SYSTEMINFOR.CPU_VenderID1:
                    {
                        retVal = "AMD";
                        break;
                    }
                case SYSTEMINFOR.CPU_Name1:
                    {
                        retVal = sMB;
                        break;
                    }
                case SYSTEMINFOR.SuperIO:
                    {
                        retVal = "Nuvoton";
                        break;
                    }
                case SYSTEMINFOR.SuperIO_Name:
                    {
                        retVal = GetSuperIO();
                        break;
                    }
                case SYSTEMINFOR.CPU_Ratio:
                    {
                        // Labeled only when cs_OS contains one of the two 64-bit OS strings, and
                        // then cleared again for the CPU and board names tested inside.
                        if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                            retVal = ((MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320")) ? "" : "CPU Ratio");
                        break;
                    }
                // These items fall through with an empty result, so they count as unsupported.
                case SYSTEMINFOR.DeviceID:
                    break;
                case SYSTEMINFOR.FSB_MHz:
                    break;
                case SYSTEMINFOR.Revision:
                    break;
                case SYSTEMINFOR.Cache:
                    break;
                case SYSTEMINFOR.Cache2:
                    break;
                case SYSTEMINFOR.Cache3:
                    break;
                case SYSTEMINFOR.CPU_Frequency:
                    break;
                case SYSTEMINFOR.Temperature:
                    break;
                case SYSTEMINFOR.Slot_Count:
                    break;
                case SYSTEMINFOR.CPU_Voltage:  //! CPU Voltage
                    {
                        retVal = "CPU Core voltage";
                        break;
                    }
                case SYSTEMINFOR.CPU_NB_Soc_Voltage:  //! CPU NB/Soc Voltage
                    {
                        retVal = "CPU NB/Soc voltage";
                        break;
                    }
                case SYSTEMINFOR.CPU_VDDP_Voltage:  //! CPU VDDP Voltage
                    {
                        // Non-empty only when CPU_Real_Name contains one of the three names
                        // listed, which gates building the VDDP table, its reads and its writes.
                        retVal = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? "CPU VDDP voltage" : "");
                        break;
                    }
                case SYSTEMINFOR.DRAM_Voltage:  //! DRAM Voltage
                    {
                        retVal = "DRAM voltage";
                        break;
                    }
                case SYSTEMINFOR.DDR_VTT_Voltage:  //! DDR VTT Voltage
                    {
                        // Returning "" here turns off the VTT and VREF tables, reads and writes
                        // throughout the class.
                        retVal = "";
                        break;
                    }
                case SYSTEMINFOR.DDR_VREF_Voltage:  //! DDR VREF Voltage
                    {
                        retVal = "";
                        break;
                    }
                // This item returns a non-empty label.
                case SYSTEMINFOR.PCIE3_Voltage:  //! PCIE3 Voltage
                    {
                        retVal = "DDR VREF";
                        break;
                    }
                case SYSTEMINFOR.DDR_VREF_Voltage1:  //! VREF_0
                    {
                        retVal = "";
                        break;
                    }
                case SYSTEMINFOR.DDR_VREF_Voltage2:  //! VREF_1
                    {
                        retVal = "";
                        break;
                    }
                case SYSTEMINFOR.DDR_VREF_Voltage3:  //! VREF_2
                    {
                        retVal = "";
                        break;
                    }
                case SYSTEMINFOR.DDR_VREF_Voltage4:  //! VREF_3
                    {
                        retVal = "";
                        break;
                    }
                case SYSTEMINFOR.DDR_VREF_Voltage5:  //! VREF_4 
                    {
                        retVal = "";
                        break;
                    }
                case SYSTEMINFOR.DDR_VREF_Voltage6:  //! VREF_5 
                    {
                        retVal = "";
                        break;
                    }
                case SYSTEMINFOR.H_CPU_Voltage:  //! Hardware CPU Voltage
                    {
                        retVal = "";
                        break;
                    }
                case SYSTEMINFOR.H_DRAM_Voltage:  //! Hardware DRAM Voltage
                    {
                        retVal = "DRAM voltage";
                        break;
                    }
                case SYSTEMINFOR.H_CPU_NB_Soc_Voltage:  //! Hardware CPU NB/Soc Voltage
                    {
                        retVal = "CPU NB/Soc voltage";
                        break;
                    }
                case SYSTEMINFOR.H_CPU_VDDP_Voltage:  //! Hardware CPU VDDP 
                    {
                        retVal = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? "CPU VDDP voltage" : "");
                        break;
                    }
                case SYSTEMINFOR.H_DDR_VREF_A:  //! Hardware DDR VREF A
                    {
                        retVal = "";
                        break;
                    }
                case SYSTEMINFOR.H_DDR_VREF_B:  //! Hardware DDR VREF B
                    {
                        retVal = "";
                        break;
                    }
                case SYSTEMINFOR.H_PCH_IO_Voltage:  //! Hardware nct.PCH_1P5V 
                    {
                        break;
                    }
                case SYSTEMINFOR.FSB_Speed:
                    break;
                case SYSTEMINFOR.CPU_FAN_BASIC_SCORE_MIN:
                    {
                        retVal = "";
                        break;
                    }
                case SYSTEMINFOR.OEM_FAN_CTL:
                    {
                        retVal = "CPU fan 1"; // CPU Fan label 
                        break;
                    }
                case SYSTEMINFOR.OEM_FAN_TYPE:
                    {
                        break;
                    }
                case SYSTEMINFOR.OEM_FAN_CTL2:
                    {
                        retVal = "SYS fan 1"; // SYS Fan 1 label 
                        break;
                    }
                case SYSTEMINFOR.OEM_FAN_CTL3:
                    {
                        retVal = "SYS fan 2"; // SYS Fan 2 label 
                        break;
                    }
                case SYSTEMINFOR.OEM_FAN_TYPE2:
                    {
                        break;
                    }
                case SYSTEMINFOR.CPU_SPEED:
                    {
                        break;
                    }
                case SYSTEMINFOR.MEMORY_SIZE:
                    {
                        break;
                    }
                case SYSTEMINFOR.VRNum:
                    {
                        break;
                    }
                case SYSTEMINFOR.VRNum2:
                    {
                        break;
                    }
                case SYSTEMINFOR.HeatsinkTemp:
                    {
                        break;
                    }
                case SYSTEMINFOR.HeatsinkTemp2:
                    {
                        break;
                    }
                case SYSTEMINFOR.AC_LOADLINE:
                    {
                        retVal = "1";
                        break;
                    }
                case SYSTEMINFOR.DC_LOADLINE:
                    {
                        retVal = "1";
                        break;
                    }
                case SYSTEMINFOR.PWM_FREQ:
                    {
                        retVal = (sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") ? "" : "1");
                        break;
                    }
                case SYSTEMINFOR.PWM_FEATURE:
                    {
                        break;
                    }
                case SYSTEMINFOR.CLOCK_GEN1:
                    {
                        retVal = "CPU"; // CPU 
                        break;
                    }
                case SYSTEMINFOR.CLOCK_GEN2:
                    {
                        break;
                    }
                case SYSTEMINFOR.SMART_FAN_MODE:
                    {
                        retVal = "System"; // System
                        break;
                    }
                case SYSTEMINFOR.SMART_FAN_2:
                    {
                        retVal = "";
                        break;
                    }
                case SYSTEMINFOR.SOUND_MB:
                    {
                        retVal = "Realtek";
                        break;
                    }
                case SYSTEMINFOR.SOUND_CODEC:
                    {
                        break;
                    }
                case SYSTEMINFOR.LAN_MB:
                    {
                        retVal = "Realtek";
                        break;
                    }
                case SYSTEMINFOR.PLAYERINFOR:
                    {
                        retVal = "1";
                        break;
                    }
                case SYSTEMINFOR.PLAYERINFOR2:
                    {
                        // Bit 7 of the value from get_NewBios decides this flag.
                        tmp = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        retVal = (tmp >> 7 == 1 ? "1" : "");
                        break;
                    }
                case SYSTEMINFOR.PLAYERINFOR3_NoneOC:
                    {
                        tmp = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        // Only bit 6 of the new-flag value is kept, then shifted down to test for
                        // 1.
                        tmp = (byte)(tmp & 0x40);
                        retVal = (tmp >> 6 == 1 ? "1" : "");
                        break;
                    }

            }
            return retVal;
        }

        //----------------------------------------------------------
        ///<summary> Printed on Mainwindow </summary>
        ///<param name="info"> Hardware sensor or OC item </param>
        //----------------------------------------------------------
        public override string OC_HW_Item(int info)
        {
            // Returns the display text for an item on the main window; localized entries come from
            // application resources, and FindResource throws if a key is missing. Unlisted items
            // return "".
            String retVal = "";

            switch ((SYSTEMINFOR)info)
            {
                case SYSTEMINFOR.CPU_Voltage:
                    {
                        retVal = (string)Application.Current.FindResource("m_CPUCore_V");
                        break;
                    }
                case SYSTEMINFOR.CPU_NB_Soc_Voltage:
                    {
                        retVal = (string)Application.Current.FindResource("m_CPUNB_Soc");
                        break;
                    }
                case SYSTEMINFOR.CPU_VDDP_Voltage: 
                    {
                        // Uses the same CPU name test as SystemInfor, so the VDDP label appears
                        // exactly when the rail is supported.
                        retVal = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "");
                        break;
                    }
                case SYSTEMINFOR.DRAM_Voltage: 
                    {
                        retVal = (string)Application.Current.FindResource("m_DRAM_V");
                        break;
                    }
                case SYSTEMINFOR.H_DRAM_Voltage:
                    {
                        retVal = (string)Application.Current.FindResource("m_DRAM_V");
                        break;
                    }
                case SYSTEMINFOR.H_CPU_NB_Soc_Voltage:
                    {
                        retVal = (string)Application.Current.FindResource("m_CPUNB_Soc");
                        break;
                    }
                case SYSTEMINFOR.H_CPU_VDDP_Voltage:
                    {
                        retVal = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "");
                        break;
                    }
                case SYSTEMINFOR.OEM_FAN_CTL:
                    {
                        retVal = "CPU fan 1"; // CPU Fan label 
                        break;
                    }
                case SYSTEMINFOR.OEM_FAN_CTL2:
                    {
                        retVal = "SYS fan 1"; // SYS Fan 1 label 
                        break;
                    }
                case SYSTEMINFOR.OEM_FAN_CTL3:
                    {
                        retVal = "SYS fan 2"; // SYS Fan 2 label 
                        break;
                    }
                case SYSTEMINFOR.CLOCK_GEN1: //!CPU tab
                    {
                        retVal = (String)Application.Current.FindResource("m_CPU");
                        break;
                    }
                case SYSTEMINFOR.SMART_FAN_MODE:
                    {
                        retVal = (String)Application.Current.FindResource("m_SYS");
                        break;
                    }
            }
          
            return retVal;
        }

        /// <summary>
        /// Passed as int to GetBIOSC to say how to compare a setting; values start at 300000, and
        /// later members take consecutive values, so reordering changes them.
        /// </summary>
        public enum COMPARETOTYPE
        {
            INT = 300000,
            BOOL,
            STRING,
            FLOAT
        }
        /// <summary>
        /// Passed as int to getCMOSFunc; 200000 keeps it apart from the other ranges used here.
        /// </summary>
        public enum CHECKCMOSFUNC
        {
            GPU_BASE_CLK = 200000
        }
        /// <summary>
        /// Values are implicit and consecutive from 100000, starting with DDR_VREF_Vol3, so
        /// inserting or reordering members changes the number of every later member; callers pass
        /// these as int to getVol, setVol and the other methods.
        /// </summary>
        public enum PLAYERINFOR
        {
            DDR_VREF_Vol3 = 100000,
            DDR_VREF_Vol4,
            DDR_VREF_Vol5,
            DDR_VREF_Vol6,
            H_CPU_Voltage,
            H_DRAM_Voltage,
            H_CPU_NB_Soc_Voltage,
            H_CPU_VDDP_Voltage,
            H_DDR_VREF_A,
            H_DDR_VTT_B,
            H_PCH_IO_Voltage,
            CPU_Ratio,
            CPU_Vol,
            NB_Soc_Vol,
            CPU_VDDP_Vol,
            DRAM_Vol,
            VTT_VccST_Vol,
            DDR_VREF_Vol,
            DDR_VREF_Vol1,
            DDR_VREF_Vol2,
            FSB,
            GPU_Ratio,
            DDR_VREF_Vol7,
            DDR_VREF_Vol8,
            DDR_VREF_Vol9,
            DDR_VREF_Vol10,
            AUTO,
            Level1,
            Level2,
            Level3,
            GPU
        }
    }
}
