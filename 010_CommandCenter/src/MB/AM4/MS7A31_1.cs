/*
 * Board-specific logic that builds lists of selectable voltage steps and maps each step to the raw
 * code read from or written to SMBus devices, voltage controllers and the Super I/O chip; it also
 * derives the DRAM frequency from chipset or SMU registers. The constructor fills the lists for
 * item ids 0 to 31 at the same time through buildTable. getVolCount, getVol, setVol,
 * getVolDefault, IsWarningLevel and getWarningLevel switch on those same integer ids. For most
 * ids, a non-empty SystemInfor label is the gate that allows a list to be built or hardware to be
 * touched. getVol returns a value scaled by 1/100000 and reports its list position through pos1,
 * and setVol takes such a position and writes the matching raw code, so each value list and its
 * ToSMBVal code list must keep the same order and length. Read values are cached in the m_ fields,
 * and an INI flag written by setVol changes where the CPU core voltage is read from.
 */
using CommandCenter.Class;
using CommandCenter.UPI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Derives from Mainboard and overrides its table, read, write and label members; thisLock and
    /// bBuildVol4, declared at the end of the class, guard the one list that two build paths share.
    /// </summary>
    class MS7A31_1 : Mainboard
    {
        #region Constructor
        /// <summary>
        /// Runs in a fixed order: the INI reader, then the tables, then the ir35201 wrapper, then
        /// the fan-mode adjustment of nCPUtemp.
        /// </summary>
        public MS7A31_1()
            :
            base()
        {
            // The INI file under the directory in strWindir holds the VOL/CPU flag that setVol
            // case 6 writes and getVol case 6 reads.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            { System.Action<int> body = delegate (int i) { Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false); buildTable(i); };System.Threading.Tasks.Parallel.For(0, 32, body); } ;
            // Created after the tables are built; getVol and setVol cases 6 and 7 use it, and none
            // of the table builders reach those cases.
            ir35201 = new IR35201(Class_MSISMBService);
            byte fmode;
            // Reads the fan mode for nCPUFan_Bank with second argument 0 and keeps it as a byte,
            // so only its low eight bits reach the mask below.
            fmode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0);
            // Only the low four bits choose a case: a mode of 0x12 masks to 2 and sets nCPUtemp to
            // 145, and a mode of 0x28 masks to 8 and sets it to 9; any other low nibble leaves
            // nCPUtemp unchanged.
            switch (fmode & 15)
            {
                case 2:
                    nCPUtemp = 145;
                    break;
                case 8:
                    nCPUtemp = 9;
                    break;
            }
        }
        #endregion

        #region Enumerator

        /// <summary>
        /// SMBus slave address and register pairs for ByteRead and ByteWrite: a *_SLV member is
        /// passed as the device argument and the matching *_PORT member as the register argument.
        /// Several members share a numeric value, which C# allows; the code only casts members to
        /// int, so the shared values do not change behavior here.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x10,
            VOL1_PORT = 0x00,
            VOL2_SLV = 0x10,
            VOL2_PORT = 0x01,
            VOL3_SLV = 0x26,
            VOL3_PORT = 0x01,
            VOL4_SLV = 0x42,
            VOL4_PORT = 0x01,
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
            REFVOL6_SLV = 0x20,
            REFVOL6_PORT = 0x01,
            REFVOL7_SLV = 0x20,
            REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x02,
            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 0x03,
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 0x01,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        };

        /// <summary>
        /// Limits in the same units as the list entries they are compared with, where 100000
        /// becomes 1.0 after getVol's division. getWarningLevel reads these members, while
        /// IsWarningLevel repeats the upper values as literals, so changing a member here does not
        /// change IsWarningLevel.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// FSB limits are whole numbers matched exactly against vt.FSB entries after a cast to
            /// Single, not on the 1/100000 scale the voltage members use.
            /// </summary>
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
            /// <summary>
            /// Vol6 is the only voltage entry with a non-zero lower limit, and getWarningLevel uses
            /// both of its bounds for id 11.
            /// </summary>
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
            RefVol6_Upper = 130000,
            RefVol6_Lower = 0,
            RefVol7_Upper = 280000,
            RefVol7_Lower = 0,
            RefVol8_Upper = 131000,
            RefVol8_Lower = 0,
            RefVol9_Upper = 116000,
            RefVol9_Lower = 0,
            RefVol10_Upper = 350000,
            RefVol10_Lower = 0
        };

        #endregion

        #region Override
        /// <summary>
        /// Text for the GPU engine setting that getVol case 1 copies into var; when it holds a
        /// number, a MHz suffix is removed before Single.Parse, and a parse failure drops
        /// m_GPUFrequency to 0.
        /// </summary>
        private string GPUEngine = "";
        /// <summary>
        /// Returns the DRAM frequency as a truncated integer and reports through ratio the
        /// multiplier it used; blck scales the result linearly. On CPUs whose name contains
        /// Bristol, the code comes from PCI configuration space; otherwise it comes from the SMU.
        /// Each code is mapped by a switch to a ratio and one of two formulas: ratio × 2 × blck, or
        /// (ratio × 2 × 13333 + 5) × blck / 10000.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            Int32 DRAMFrequency = 0;
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                uint[] cpuids = new uint[4];
                // Requests CPUID leaf 1 into a four-element array; only EAX, the first element, is
                // used to classify the part into cpuType.
                Class_MSICPUService.CPUID(ref cpuids, 1); int cpuType = 0; uint cpuid = 0;
                if (cpuids != null)
                    cpuid = cpuids[0] & 0x00ff0ff0;
                if (cpuid == 0x00610F00) // Stoney-B2
                    cpuType = 1;
                else if (cpuid == 0x00610F30) // Stoney-R2
                    cpuType = 2;
                else if (cpuid == 0x00630F00 || cpuid == 0x630F80) // Bristol-E/G
                    cpuType = 3;
                else if (cpuid == 0x700F00) // Bristol-B1
                    cpuType = 4;

                // Reads offset 0x10C through readPCICFG(0, 1, 24) and ANDs it with 0xF8, which
                // clears the low three bits and also drops every bit above bit 7, so only bits 3
                // to 7 are written back.
                uint DRAM_Control = Class_PELRAVELCommService.readPCICFG(0, 1, 24, 0x10C, false);
                DRAM_Control &= 0xF8;
                Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, DRAM_Control, false);

                uint DDR_Frequency = 0;
                // Reads offset 0x94 through readPCICFG(0, 2, 24) while the low three bits of the
                // 0x10C register are clear; only the low five bits form the frequency code.
                DDR_Frequency = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94, false); DDR_Frequency &= 0x1f;

                // A zero code leads to a second attempt: the low bits of the 0x10C value are set
                // to 1 for cpuType 2 or to 3 for every other type, the register is rewritten, and
                // the code is read again. This is the only place cpuType is consulted.
                if (DDR_Frequency == 0)
                {
                    if (cpuType == 2) /* Stoney-R2 */
                    {
                        DRAM_Control |= 0x01;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, DRAM_Control, false);
                        // For cpuType 2, the retry reads offset 0x194 instead of 0x94.
                        DDR_Frequency = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x194, false);
                    }
                    else /* Stoney-B2, Bristol-E/G/B1 */
                    {
                        DRAM_Control |= 0x03;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, DRAM_Control, false);
                        DDR_Frequency = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94, false);
                    }
                    // The retry result is masked the same way; if it is still zero, or any code
                    // without a case, the switch leaves ratio as passed in and the method returns
                    // 0.
                    DDR_Frequency &= 0x1f;
                }

                try
                {
                    // Each code pairs a ratio with one of two formulas: the 10000 form reduces to
                    // ratio × 2 × blck, and the 13333 form to about ratio × 2.6667 × blck; the
                    // cast to int truncates the fraction.
                    switch (DDR_Frequency)
                    {
                        case 0x2:
                            ratio = 1;
                            // Code 0x2 with blck 100 gives 1 × 2 × 10000 × 100 / 10000 = 200.
                            DRAMFrequency = (int)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 0x4:
                            ratio = 2.5;
                            // Code 0x4 with blck 100 gives (2.5 × 2 × 13333 + 5) × 100 / 10000 =
                            // 66670 / 100 = 666.7, truncated to 666.
                            DRAMFrequency = (int)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 0x6:
                            ratio = 4;
                            DRAMFrequency = (int)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 0xa:
                            ratio = 4;
                            DRAMFrequency = (int)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0)  * blck) / 10000.0);
                            break;
                        case 0xe:
                            ratio = 5;
                            DRAMFrequency = (int)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0)  * blck) / 10000.0);
                            break;
                        case 0x12:
                            ratio = 8;
                            // Code 0x12 with blck 100 gives 8 × 2 × 100 = 1600.
                            DRAMFrequency = (int)Convert.ToDouble((ratio * 2.0 * 10000.0  * blck) / 10000.0);
                            break;
                        case 0x16:
                            ratio = 7;
                            // Code 0x16 with blck 100 gives (7 × 2 × 13333 + 5) × 100 / 10000 =
                            // 1866.67, truncated to 1866.
                            DRAMFrequency = (int)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 0x19:
                            ratio = 10.5;
                            DRAMFrequency = (int)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 0x1A:
                            ratio = 8;
                            DRAMFrequency = (int)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 0x1f:
                            ratio = 12;
                            DRAMFrequency = (int)Convert.ToDouble((ratio * 2.0 * 10000.0  * blck) / 10000.0);
                            break;
                        // Unknown codes change neither ratio nor DRAMFrequency, so the method
                        // returns 0 for them.
                        default:
                            break;
                    }
                }
                catch
                {
                    DRAMFrequency = 0;
                }
            }
            else
            {
                uint DDR_Frequency = 0;
                // Reads SMU address 0x50200 with argument 0 and keeps the low seven bits as the
                // code.
                DDR_Frequency = DDR_Frequency = Class_MSICPUService.READ_SMU(0x50200, 0) & 0x7F;
                // A zero code is read again from 0x150200 with the same mask.
                if(DDR_Frequency == 0)
                { DDR_Frequency = Class_MSICPUService.READ_SMU(0x150200, 0) & 0x7F; }
                try
                {
                    // Unlike the Bristol branch, every code here produces a frequency: codes
                    // without a case, including 0, fall to the default of ratio 8 on the 13333
                    // formula.
                    switch (DDR_Frequency)
                    {
                        case 0x14:
                            ratio = 5;
                            // Code 0x14 with blck 100 gives (5 × 2 × 13333 + 5) × 100 / 10000 =
                            // 1333.35, truncated to 1333.
                            DRAMFrequency = (int)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 0x18:
                            ratio = 8;
                            DRAMFrequency = (int)Convert.ToDouble(((ratio * 2.0 * 10000.0)  * blck) / 10000.0);
                            break;
                        case 0x1c:
                            ratio = 7;
                            DRAMFrequency = (int)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0)  * blck) / 10000.0);
                            break;
                        case 0x20:
                            ratio = 8;
                            DRAMFrequency = (int)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 0x24:
                            ratio = 12;
                            // Code 0x24 with blck 100 gives 12 × 2 × 100 = 2400.
                            DRAMFrequency = (int)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 0x28:
                            ratio = 10;
                            DRAMFrequency = (int)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0)  * blck) / 10000.0);
                            break;
                        case 0x29:
                            ratio = 10.25;
                            // Quarter ratios use the 13333 formula: 10.25 with blck 100 gives
                            // (273326.5 + 5) × 100 / 10000 = 2733.3, truncated to 2733.
                            DRAMFrequency = (int)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 0x2a:
                            ratio = 14;
                            DRAMFrequency = (int)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 0x2b:
                            ratio = 10.75;
                            DRAMFrequency = (int)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0)  * blck) / 10000.0);
                            break;
                        case 0x2c:
                            ratio = 11;
                            DRAMFrequency = (int)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 0x2d:
                            ratio = 15;
                            DRAMFrequency = (int)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 0x2e:
                            ratio = 11.5;
                            DRAMFrequency = (int)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 0x2f:
                            ratio = 11.75;
                            DRAMFrequency = (int)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 0x30:
                            ratio = 16;
                            DRAMFrequency = (int)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 0x31:
                            ratio = 12.25;
                            DRAMFrequency = (int)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0)  * blck) / 10000.0);
                            break;
                        case 0x32:
                            ratio = 12.5;
                            DRAMFrequency = (int)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 0x33:
                            ratio = 17;
                            DRAMFrequency = (int)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 0x34:
                            ratio = 13;
                            DRAMFrequency = (int)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 0x35:
                            ratio = 13.25;
                            DRAMFrequency = (int)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 0x36:
                            ratio = 18;
                            DRAMFrequency = (int)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 0x37:
                            ratio = 13.75;
                            DRAMFrequency = (int)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 0x38:
                            ratio = 14;
                            DRAMFrequency = (int)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0)  * blck) / 10000.0);
                            break;
                        case 0x39:
                            ratio = 19;
                            DRAMFrequency = (int)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 0x3a:
                            ratio = 14.5;
                            DRAMFrequency = (int)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 0x3b:
                            ratio = 14.75;
                            DRAMFrequency = (int)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 0x3c:
                            ratio = 20;
                            DRAMFrequency = (int)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 0x3d:
                            ratio = 15.25;
                            DRAMFrequency = (int)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 0x3e:
                            ratio = 15;
                            DRAMFrequency = (int)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 0x3f:
                            ratio = 21;
                            DRAMFrequency = (int)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        default:
                            // Default example: ratio 8 with blck 100 gives (213328 + 5) × 100 /
                            // 10000 = 2133.33, truncated to 2133.
                            ratio = 8;
                            DRAMFrequency = (int)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                    }
                }
                catch
                {
                    DRAMFrequency = 0;
                }
            }
            // Both branches end here; 0 means an unmapped code on the Bristol path or an exception
            // caught in a switch.
            return DRAMFrequency;
        }

        /// <summary>
        /// Fills csItem with the display strings of the list for item id Vol and returns that
        /// list's length; ids with no list leave csItem empty and return 0. Positions in csItem
        /// match positions in the underlying list, which is what getVol's pos1 and setVol's pos
        /// refer to.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            int count = 0;
            // Clearing first lets callers reuse one list; each loop then inserts at index i, which
            // on the emptied list appends in order.
            csItem.Clear();
            String str;
            switch (Vol)
            {
                case 0:
                    count = vt.GPURatio.Count();
                    for (int i = 0; i < count; i++)
                    {
                        // GPU ratios are shown with one decimal, for example 12 as 12.0.
                        str = String.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, (str));
                    }
                    break;
                case 4:
                    count = vt.Multiplier.Count();
                    for (int i = 0; i < count; i++)
                    {
                        // Multipliers use two decimals, for example 36 becomes 36.00.
                        str = String.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, (str));
                    }
                    break;
                case 5:
                    count = vt.FSB.Count();
                    for (int i = 0; i < count; i++)
                    {
                        str = String.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, (str));
                    }
                    break;

                case 6:
                    count = vt.Vol1.Count();
                    for (int i = 0; i < count; i++)
                    {                        
                        // The -1 entry that buildVolTable1 places first is shown as the localized
                        // m_Auto text; every other entry is divided by 100000 and printed with
                        // four decimals.
                        if(vt.Vol1[i] == -1)
                            str = String.Format((string)App.Current.FindResource("m_Auto"));
                        else
                            str = String.Format("{0:0.0000}", vt.Vol1[i] / 100000.000);
                        csItem.Insert(i, (str));
                    }
                    break;
                case 7:
                    count = vt.Vol2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            str = String.Format((string)App.Current.FindResource("m_Auto"));
                        else
                            str = String.Format("{0:0.0000}", vt.Vol2[i] / 100000.000);
                        csItem.Insert(i, (str));
                    }
                    break;
                case 8:
                    count = vt.Vol3.Count();
                    for (int i = 0; i < count; i++)
                    {
                        // No m_Auto substitution is done for vt.Vol3, so every entry prints as a
                        // number, for example 105000 as 1.0500.
                        str = String.Format("{0:0.0000}", vt.Vol3[i] / 100000.000);
                        csItem.Insert(i, (str));
                    }
                    break;
                case 9:
                    count = vt.Vol4.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol4[i] == -1)
                            str = String.Format((string)App.Current.FindResource("m_Auto"));
                        else
                            str = String.Format("{0:0.0000}", vt.Vol4[i] / 100000.000);
                        csItem.Insert(i, (str));
                    }
                    break;
                case 10:
                    count = vt.Vol5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.Vol5[i] / 100000.000);
                        csItem.Insert(i, (str));
                    }
                    break;
                case 11:
                    count = vt.Vol6.Count();
                    for (int i = 0; i < count; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.Vol6[i] / 100000.000);
                        csItem.Insert(i, (str));
                    }
                    break;

                // Ids 17 and 20 both list vt.DDRRef, and ids 18 and 19 both list vt.DDRRef2, so
                // each pair shows the same choices.
                case 17:
                    count = vt.DDRRef.Count();
                    for (int i = 0; i < count; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.DDRRef[i] / 100000.000);
                        csItem.Insert(i, (str));
                    }
                    break;
                case 18:
                    count = vt.DDRRef2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.DDRRef2[i] / 100000.000);
                        csItem.Insert(i, (str));
                    }
                    break;
                case 19:
                    count = vt.DDRRef2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.DDRRef2[i] / 100000.000);
                        csItem.Insert(i, (str));
                    }
                    break;
                case 20:
                    count = vt.DDRRef.Count();
                    for (int i = 0; i < count; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.DDRRef[i] / 100000.000);
                        csItem.Insert(i, (str));
                    }
                    break;
                case 21:
                    count = vt.DDRRef5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        // Among the reference lists here, only vt.DDRRef5 maps -1 to m_Auto.
                        if (vt.DDRRef5[i] == -1)
                            str = String.Format((string)App.Current.FindResource("m_Auto"));
                        else
                            str = String.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.000);
                        csItem.Insert(i, (str));
                    }
                    break;
                case 22:
                    count = vt.DDRRef6.Count();
                    for (int i = 0; i < count; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.DDRRef6[i] / 100000.000);
                        csItem.Insert(i, (str));
                    }
                    break;
                case 23:
                    count = vt.DDRRef7.Count();
                    for (int i = 0; i < count; i++)
                    {
                        str = String.Format("{0:0.0000}", vt.DDRRef7[i] / 100000.000);
                        csItem.Insert(i, (str));
                    }
                    break;


                // All six fan ids show the same csFanCtl strings, which buildTable adds for ids 59
                // and 60; count is not set for these ids, so the return value is 0 while csItem
                // holds the strings.
                case 59: //CPU Fan
                case 60: //Pump Fan
                case 61: //System Fan1
                case 62: //System Fan2
                case 63: //System Fan3
                case 64: //System Fan4
                    for (int i = 0; i < csFanCtl.Count; i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;

                // These ids are accepted but add nothing, returning 0 with csItem empty; ids not
                // listed anywhere in the switch behave the same way.
                case 1: //gpu frequency
                case 2: //gpu voltage
                case 3: //soc frequency
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                    //DO NOTHING
                    break;
            }

            
            return count;            
        }

        /// <summary>
        /// Returns the current value of item id Vol divided by 100000 and sets pos1 to its position
        /// in the matching list. Hardware is read only when bHWAction is true and SystemInfor gives
        /// the id a non-empty label; otherwise the cached m_ field is returned. After a read, pos1
        /// can be -1 when the value is not in the list.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            float output = 0;
            // pos1 starts at 0, so ids that never look up a position, such as the Super I/O
            // readings, report position 0.
            pos1 = 0;
            byte value = 0;

            switch (Vol)
            {
                // GPU frequency: gated on SystemInfor(1), then one of two paths is taken depending
                // on the value getCMOSFunc returns for setting 2.
                case 1:
                    if (bHWAction)
                    {
                        if (SystemInfor(1) != "")
                        {
                            try
                            {
                                string var = "";
                                // getCMOSFunc fills var as a ref argument, but var is then
                                // replaced by GPUEngine, so the text branch below works on
                                // GPUEngine.
                                int GPUfrq = this.getCMOSFunc(2, ref var, false);
                                var = GPUEngine;
                                    // A value other than 127 and above 0 selects the register
                                    // path; 127, 0 and negative values use the text or
                                    // integrated-graphics path.
                                    if (GPUfrq != 127 && GPUfrq > 0)
                                    {
                                        uint[] cpuids = new uint[4];
                                        Class_MSICPUService.CPUID(ref cpuids, 1); int cpuType = 0; uint cpuid = 0;
                                        if (cpuids != null)
                                            cpuid = cpuids[0] & 0x00ff0ff0;
                                        if (cpuid == 0x00610F00) // Stoney-B2
                                            cpuType = 1;
                                        else if (cpuid == 0x00610F30) // Stoney-R2
                                            cpuType = 2;
                                        else if (cpuid == 0x00630F00 || cpuid == 0x630F80) // Bristol-E/G
                                            cpuType = 3;
                                        else if (cpuid == 0x700F00) // Bristol-B1
                                            cpuType = 4;
                                        else
                                            cpuType = 0;

                                        uint regName = 0xC001400C;
                                        // Bits 13 to 18 of the SMU value at 0xC001400C form the
                                        // six-bit gfx_did; 0x10 is added before multiplying by the
                                        // CPU clock from getCPUClock(true).
                                        uint gfx_did = ((Class_MSICPUService.READ_SMU(regName, 0) >> 13) & 0x3F);
                                        float gfx_frq = (float)(gfx_did + 0x10) *
                                            (float)getCPUClock(true);
                                        uint cofvid = 0;
                                        cofvid = (Class_MSICPUService.READ_SMU(0xC00160D8, 0) & 0xFE000000) >> 25;

                                        // Integer math gives the ratio to GPUfrq × 25 in
                                        // hundredths: with gfx_did 0x10, a clock of 100 and GPUfrq
                                        // 16, gfx_frq is 32 × 100 = 3200 and coef is 3200 × 10000
                                        // / 400 = 80000.
                                        int coef = (int)gfx_frq * 10000 / (GPUfrq * 25);
                                        // Rounds half up to whole units: 80000 becomes 800, while
                                        // 80050 becomes 80150 and then 801.
                                        if (coef % 100 >= 50) coef += 100;
                                        coef /= 100;

                                        // The rounded result is scaled by VOLT_UNIT into
                                        // m_GPUFrequency, the field that case 1 returns.
                                        this.m_GPUFrequency = coef * VOLT_UNIT;
                                    }
                                    else
                                    {
                                        // When the text equals the localized m_Auto string or is
                                        // empty, the live integrated-graphics frequency is used
                                        // instead of a stored setting.
                                        if (var.Equals((string)App.Current.FindResource("m_Auto")) || string.IsNullOrEmpty(var))
                                        {
                                            float iGFxFreq = Class_MSICPUService.getIGDFrequency();
                                            // Multiplying by 100000 puts the value on the same
                                            // scale as the other fields, so the division at the
                                            // end of getVol returns the frequency unchanged.
                                            this.m_GPUFrequency = iGFxFreq * 100000;
                                        }
                                        else
                                        {
                                            // Strips a MHz suffix so that text such as 600MHz
                                            // parses as 600; other non-numeric text throws and is
                                            // caught below.
                                            var = var.Replace("MHz", "");
                                            Single iGFx = Single.Parse(var);
                                            this.m_GPUFrequency = iGFx * 100000;
                                        }
                                    }                                
                            }
                            catch
                            {
                                // Any exception in the GPU path, including a parse failure, leaves
                                // the frequency at 0.
                                this.m_GPUFrequency = 0;
                            }
                        }
                    }


                    output = this.m_GPUFrequency;
                    break;
                // CPU core voltage: read from the ir35201 controller once the INI flag is on,
                // otherwise taken from BIOS settings on the first call, then matched to a vt.Vol1
                // position.
                case 6:
                    if (bHWAction)
                    {
                        if (SystemInfor(6) != "")
                        {

                            bool bNewRead = true;
                            // setVol case 6 writes "on" to VOL/CPU in the INI file, so after the
                            // first core voltage change, later reads go to the controller instead
                            // of the BIOS.
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                // bNewRead captures bFirstGetVol before the block below can clear
                                // it; later calls on the BIOS path keep m_Vol1 and skip the scale
                                // retry.
                                bNewRead = bFirstGetVol;

                                if (MOTHERBOARD_VARIABLE.bSupportRaven)
                                {

                                    // The BIOS queries run only when bSupportRaven is set, and
                                    // only on the first pass, which clears bFirstGetVol at its
                                    // end.
                                    if (bFirstGetVol)
                                    {
                                        List<string> strTitle = new List<string>();
                                        bool bIsH170A = false;
                                        bool bIsZ170A = false;
                                        bool bIsZ170AIMO = false;
                                        bool bIsHM170AIMO = false;
                                        bool bAdvanceMoreLess = false;
                                        bool bOverride = false;
                                        bool bIsZ170ANBOC = false;
                                        string bs = "0", bsOverride = "0";
                                        string zaOverride = "0", haOverride = "0", zaImo = "0";
                                        string zaImo2 = "0";
                                        string zaWin10 = "0";
                                        // The first query asks for Override CPU Core Voltage with
                                        // index 1 and sets bOverride through its ref parameter;
                                        // that flag picks which group of follow-up queries runs.
                                        bs = Class_MSIBIOSDataService.GetBIOSC(ref strTitle, "Override CPU Core Voltage", "Overclocking", ref bOverride, "", "", 1);
                                        // Join on the current thread with a timeout blocks for
                                        // that many milliseconds, spacing the BIOS queries 50 ms
                                        // apart here and 100 ms apart in the other group.
                                        Thread.CurrentThread.Join(50);
                                        if (bOverride)
                                        {
                                            haOverride = Class_MSIBIOSDataService.GetBIOSC(ref strTitle, "Override CPU Core Voltage", "Overclocking", ref bIsH170A, "false", "false", 2);
                                            Thread.CurrentThread.Join(50);
                                            zaOverride = Class_MSIBIOSDataService.GetBIOSC(ref strTitle, "Override CPU Core Voltage", "Overclocking", ref bIsZ170A, "false", "false", 3);
                                            Thread.CurrentThread.Join(50);
                                            zaWin10 = Class_MSIBIOSDataService.GetBIOSC(ref strTitle, "Override CPU Core Voltage", "Overclocking", ref bAdvanceMoreLess, "false", "false", 4);                                    
                                        }
                                        else
                                        {
                                            // Without an override, three CPU Core Voltage queries
                                            // run with indices 1 to 3, each setting its own flag.
                                            bsOverride = Class_MSIBIOSDataService.GetBIOSC(ref strTitle, "CPU Core Voltage", "Overclocking", ref bIsZ170AIMO, "", "", 1);
                                            Thread.CurrentThread.Join(100);
                                            zaImo = Class_MSIBIOSDataService.GetBIOSC(ref strTitle, "CPU Core Voltage", "Overclocking", ref bIsHM170AIMO, "false", "false", 2);
                                            Thread.CurrentThread.Join(100);
                                            zaImo2 = Class_MSIBIOSDataService.GetBIOSC(ref strTitle, "CPU Core Voltage", "Overclocking", ref bIsZ170ANBOC, "false", "false", 3);
                                            Thread.CurrentThread.Join(100);
                                        }

                                        // If any query set a flag, the first string that is
                                        // neither 0 nor Auto wins, in the order bsOverride, zaImo,
                                        // zaImo2, bs, haOverride, zaOverride, zaWin10; it is
                                        // converted with StringToInt and multiplied by 10. With no
                                        // usable string, m_Vol1 becomes 0.
                                        if (bIsZ170A || bIsH170A || bIsZ170AIMO || bIsHM170AIMO || bOverride ||
                                            bAdvanceMoreLess || bIsZ170ANBOC)
                                        {
                                            if (!bsOverride.Equals("0") && !bsOverride.Equals("Auto")) this.m_Vol1 = Class_LogMessage.StringToInt(bsOverride) * 10;
                                            else if (!zaImo.Equals("0") && !zaImo.Equals("Auto")) this.m_Vol1 = Class_LogMessage.StringToInt(zaImo) * 10;
                                            else if (!zaImo2.Equals("0") && !zaImo2.Equals("Auto")) this.m_Vol1 = Class_LogMessage.StringToInt(zaImo2) * 10;
                                            else if (!bs.Equals("0") && !bs.Equals("Auto")) this.m_Vol1 = Class_LogMessage.StringToInt(bs) * 10;
                                            else if (!haOverride.Equals("0") && !haOverride.Equals("Auto")) this.m_Vol1 = Class_LogMessage.StringToInt(haOverride) * 10;
                                            else if (!zaOverride.Equals("0") && !zaOverride.Equals("Auto")) this.m_Vol1 = Class_LogMessage.StringToInt(zaOverride) * 10;
                                            else if (!zaWin10.Equals("0") && !zaWin10.Equals("Auto")) this.m_Vol1 = Class_LogMessage.StringToInt(zaWin10) * 10;
                                            else this.m_Vol1 = 0;
                                        }
                                        else this.m_Vol1 = 0;

                                        // Cleared after one pass whatever the results, so later
                                        // calls reuse m_Vol1 until the INI flag moves reading to
                                        // the controller.
                                        bFirstGetVol = false;
                                    }
                                }
                            }
                            else
                            {
                                // Reads register 16 with argument 0 from the ir35201 wrapper;
                                // setVol case 6 writes the same register and argument.
                                this.m_Vol1 = ir35201.getVolReg(16, 0);
                            }

                            

                            // m_Vol1 must equal an entry exactly for a position to be found; a
                            // miss gives -1.
                            pos1 = vt.Vol1.IndexOf(this.m_Vol1);

                            // On a fresh read, a positive value that misses is scaled by 10 once
                            // more: if StringToInt gave 1250, the first step yields 12500, which
                            // is not in vt.Vol1, and the retry finds 125000 at position 29 (90000
                            // + 28 × 1250, after the -1 entry).
                            if (bNewRead && this.m_Vol1 > 0 && pos1 < 0)
                            {
                                this.m_Vol1 = this.m_Vol1 * 10;
                                pos1 = vt.Vol1.IndexOf(this.m_Vol1);
                            }
                        }
                    }

                    output = this.m_Vol1;
                    break;

                case 7:
                    if (bHWAction)
                    {
                        if (SystemInfor(7) != "")
                        {
                            // The SoC voltage comes from the same ir35201 register with argument
                            // 1; pos1 is -1 when the value is not an entry of vt.Vol2, and m_Vol2
                            // keeps the raw value either way.
                            this.m_Vol2 = ir35201.getVolReg(16, 1);
                            pos1 = vt.Vol2.IndexOf(this.m_Vol2);
                        }

                    }

                    output = this.m_Vol2;
                    break;

                case 8:
                    if (bHWAction)
                    {
                        if (SystemInfor(8) != "")
                        {
                            // Reads the raw VOL3 code over SMBus and finds it in vt.Vol3ToSMBVal;
                            // the value list and the code list share positions because
                            // buildVolTable3 adds to both in the same loop.
                            value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                            // A raw 0 is treated as 0x80, the first positive code: 105000 on the
                            // standard table, or 90000 on the Raven and Picasso table, which is
                            // also the position getVolDefault reports for id 8.
                            if (value == 0)
                                value = 0x80;
                            pos1 = vt.Vol3ToSMBVal.IndexOf((int)value);
                            // An unknown code leaves pos1 at -1 and m_Vol3 at its previous value.
                            if(pos1 >= 0 && pos1 < vt.Vol3.Count())
                                this.m_Vol3 = vt.Vol3[pos1];
                        }

                    }

                    output = this.m_Vol3;
                    break;

                case 9:
                    if (bHWAction)
                    {
                        if (SystemInfor(9) != "")
                        {

                            // The controller reading is multiplied by 100, the inverse of setVol's
                            // division, then replaced by the vt.Vol4 entry that GetVoltageDiscount
                            // ranks first against it, so m_Vol4 is a list entry and its position
                            // is found.
                            this.m_Vol4 = pv3203.getVolReg(66) * 100;
                            this.m_Vol4 = vt.Vol4.OrderBy(p => GetVoltageDiscount(this.m_Vol4, p)).First();
                            pos1 = vt.Vol4.IndexOf(this.m_Vol4);
                        }
                    }

                    output = this.m_Vol4;
                    break;

                case 10:
                    if (bHWAction)
                    {
                        if (SystemInfor(10) != "")
                        {
                            // For VOL5, a raw 0x80 is mapped to 0, which buildVolTable5 places at
                            // position 20 with value 180000.
                            value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                            if (value == 0x80)
                                value = 0x00;
                            pos1 = vt.Vol5ToSMBVal.IndexOf((int)value);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                this.m_Vol5 = vt.Vol5[pos1];
                        }

                    }

                    output = this.m_Vol5;
                    break;

                case 11:
                    if (bHWAction)
                    {
                        if (SystemInfor(11) != "")
                        {
                            // hw_getVRAM returns a position that indexes vt.Vol6 directly, with no
                            // code lookup; an out-of-range position keeps the previous m_Vol6 but
                            // is still returned in pos1.
                            pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                            if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                                this.m_Vol6 = vt.Vol6[pos1];
                        }

                    }

                    output = this.m_Vol6;
                    break;

                case 17:
                    if (bHWAction)
                    {
                        if (SystemInfor(17) != "")
                        {
                            // Reads the REFVOL1 code; a raw 0x80 becomes 0, which buildRefVolTable
                            // places at position 126 with value 250000.
                            value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            if (value == 0x80)
                                value = 0x00;
                            pos1 = vt.DDRRefToSMBVal.IndexOf((int)value);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                this.m_RefVol1 = vt.DDRRef[pos1];
                        }

                    }

                    output = this.m_RefVol1;
                    break;

                case 18:
                    if (bHWAction)
                    {
                        if (SystemInfor(18) != "")
                        {
                            // Channel A reference: a raw 0 becomes 0x80, the first positive code,
                            // whose value in vt.DDRRef2 is half the DRAM voltage read when the
                            // table was built.
                            value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                            if (value == 0)
                                value = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)value);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                this.m_RefVol2 = vt.DDRRef2[pos1];
                        }

                    }

                    output = this.m_RefVol2;
                    break;

                case 19:
                    if (bHWAction)
                    {
                        if (SystemInfor(19) != "")
                        {
                            // Channel B reads its own device but looks its code up in the same
                            // vt.DDRRef2 lists as channel A, so both channels share one table.
                            value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                            if (value == 0)
                                value = 0x80;
                            pos1 = vt.DDRRef2ToSMBVal.IndexOf((int)value);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                this.m_RefVol3 = vt.DDRRef2[pos1];
                        }

                    }

                    output = this.m_RefVol3;
                    break;

                case 20:
                    if (bHWAction)
                    {
                        if (SystemInfor(20) != "")
                        {
                            // For REFVOL4, a raw 0x40 is mapped to 0 before the lookup in the
                            // vt.DDRRef lists shared with id 17.
                            value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                            if (value == 0x40)
                                value = 0x00;
                            pos1 = vt.DDRRefToSMBVal.IndexOf((int)value);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                this.m_RefVol4 = vt.DDRRef[pos1];
                        }

                    }

                    output = this.m_RefVol4;
                    break;

                case 21:
                    if (bHWAction)
                    {
                        if (SystemInfor(21) != "")
                        {
                        }

                    }

                    // No hardware is read for id 21, so m_RefVol5 is returned as it stands.
                    output = this.m_RefVol5;
                    break;

                case 22:
                    if (bHWAction)
                    {
                        if (SystemInfor(22) != "")
                        {
                            // PROM core codes: a raw 0x80 becomes 0, which buildRefVolTable6
                            // places at position 20 with value 105000.
                            value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                            if (value == 0x80)
                                value = 0x00;
                            pos1 = vt.DDRRef6ToSMBVal.IndexOf((int)value);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                                this.m_RefVol6 = vt.DDRRef6[pos1];
                        }

                    }

                    output = this.m_RefVol6;
                    break;

                case 23:
                    if (bHWAction)
                    {
                        if (SystemInfor(23) != "")
                        {
                            // PROM PHY codes: a raw 0x80 becomes 0, which is position 2 in
                            // vt.DDRRef7 with value 250000.
                            value = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                            if (value == 0x80)
                                value = 0x00;
                            pos1 = vt.DDRRef7ToSMBVal.IndexOf((int)value);
                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                                this.m_RefVol7 = vt.DDRRef7[pos1];
                        }

                    }

                    output = this.m_RefVol7;
                    break;
                case 42:
                    if (bHWAction)
                    {
                        if (SystemInfor(42) != "")
                        {
                            // Super I/O readings skip the list lookup; the channel number goes
                            // straight to hw_GetnVolt and pos1 stays 0.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);// IN1_OUTPUT    +TV
                        }
                    }

                    // The × 100 here and the ÷ 100000 at the end combine to ÷ 1000, so a reading
                    // of 3300 is returned as 3.3.
                    output = this.m_HWVol1 * 100;
                    break;
                case 43:
                    if (bHWAction)
                    {
                        if (SystemInfor(43) != "")
                        {
                            int iBugger = 0;
                            // Repeats the read while it is 0 or negative, up to seven reads in
                            // all: iBugger counts 0 to 5 over the first six misses, and the
                            // seventh read breaks out whatever its value.
                            do
                            {
                                // This channel's reading is doubled before it is stored, so a raw
                                // 2500 is kept as 5000 and returned as 5.0.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;// IN1_OUTPUT   +5VSB
                                if (iBugger > 5)
                                {
                                    break;
                                }
                                iBugger += 1;
                            }
                            while (m_HWVol2 <= 0);
                        }
                    }

                    output = this.m_HWVol2 * 100;
                    break;
                case 44:
                    if (bHWAction)
                    {
                        if (SystemInfor(44) != "")
                        {
                            int iBugger = 0;
                            do
                            {
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);// IN2_OUTPUT   +3VCC
                                if (iBugger > 5)
                                {
                                    break;
                                }
                                iBugger += 1;
                            }
                            while (m_HWVol3 <= 0);
                        }
                    }

                    output = this.m_HWVol3 * 100;
                    break;
                case 45:
                    if (bHWAction)
                    {
                        if (SystemInfor(45) != "")
                        {
                            int iBugger = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);// IN3_OUTPUT   +12V
                                if (iBugger > 5)
                                {
                                    break;
                                }
                                iBugger += 1;
                            }
                            while (m_HWVol4 <= 0);
                        }
                    }

                    output = this.m_HWVol4 * 100;
                    break;
                case 46:
                    if (bHWAction)
                    {
                        if (SystemInfor(46) != "")
                        {
                            int iBugger = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(137);// IN4_OUTPUT +5VCC
                                if (iBugger > 5)
                                {
                                    break;
                                }
                                iBugger += 1;
                            }
                            while (m_HWVol5 <= 0);
                        }
                    }

                    output = this.m_HWVol5 * 100;
                    break;
                case 47:
                    if (bHWAction)
                    {
                        if (SystemInfor(47) != "")
                        {
                            int iBugger = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);// IN7_OUTPUT  +1.05vtt
                                if (iBugger > 5)
                                {
                                    break;
                                }
                                iBugger += 1;
                            }
                            while (m_HWVol6 <= 0);
                        }
                    }

                    output = this.m_HWVol6 * 100;
                    break;
                case 48:
                    if (bHWAction)
                    {
                        if (SystemInfor(48) != "")
                        {
                            int iBugger = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);// IN7_OUTPUT  +IVR
                                if (iBugger > 5)
                                {
                                    break;
                                }
                                iBugger += 1;
                            }
                            while (m_HWVol7 <= 0);
                        }
                    }

                    output = this.m_HWVol7 * 100;
                    break;
                default:
                    break;
            }

            // Every case ends here: for example, an m_Vol1 of 125000 returns 1.25, and float
            // limits the result to about seven significant digits.
            float voltage = output / 100000.000f;

            return voltage;
        }
        /// <summary>
        /// Returns the list position of id Vol's default choice as a double, or -1 when the id has
        /// no case here or the value is not in its list.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double output=-1;

            switch (Vol)
            {
                case 4:
                    // The default CPU multiplier is the position in vt.Multiplier of the ratio
                    // that CPU.GetCPUDefaultRatio reports.
                    output = (double)vt.Multiplier.IndexOf(this.CPU.GetCPUDefaultRatio());
                    break;

                case 6:
                    // For the core and SoC voltages, the default is the -1 Auto entry, which is
                    // position 0 of each list.
                    output = vt.Vol1.IndexOf(-1);
                    break;
                case 7:
                    output = vt.Vol2.IndexOf(-1);
                    break;
                case 8:
                    // Code 128 is the first positive VOL3 code: position 20 on the standard table
                    // and 5 on the Raven and Picasso table.
                    output = vt.Vol3ToSMBVal.IndexOf(128);
                    break;
                case 9:
                    // 121000 sits at position (121000 − 60000) / 1000 = 61 in the list
                    // buildVolTable4 makes; if the list starts with a negative entry, the Auto
                    // value -1 is searched instead.
                    long def = 121000;
                    if (vt.Vol4[0] < 0)
                        def = -1;
                    output = (double)vt.Vol4.IndexOf(def);
                    break;
                case 10:
                    // Code 0 follows the 20 codes from 148 down to 129, giving position 20.
                    output = (double)vt.Vol5ToSMBVal.IndexOf((int)(byte)0);
                    break;
                case 11:
                    // buildVolTable6 produces 150000 at i = 200, since (0 × 400 + 90000) × 5 / 3 =
                    // 150000, so the default position is 200.
                    output = (double)vt.Vol6.IndexOf(150000);
                    break;
                case 17:
                    // Code 0 follows the 126 codes from 254 down to 129, giving position 126 and
                    // value 250000; id 20 gets the same answer.
                    output = (double)vt.DDRRefToSMBVal.IndexOf((int)(sbyte)0);
                    break;
                case 18:
                    // 60500 is searched by value: with a DRAM voltage of 120000 at build time, the
                    // table holds it at position 97, right after the 96 low-segment codes and the
                    // 60000 entry.
                    output = (double)vt.DDRRef2.IndexOf(60500);
                    break;
                case 19:
                    output = (double)vt.DDRRef2.IndexOf(60500);
                    break;
                case 20:
                    output = (double)vt.DDRRefToSMBVal.IndexOf((int)(sbyte)0);
                    break;
                case 21:
                    output = (double)vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
                case 22:
                    // Code 0 is position 20 in the PROM core table and position 2 in the PROM PHY
                    // table.
                    output = (double)vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case 23:
                    output = (double)vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
            }
            return output;
        }

        /// <summary>
        /// Reports whether the entry at pos in id Vtype's list meets that id's upper limit; id 5
        /// and ids without a case give false. pos must be a valid index into the list.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bValue = false;

            switch (Vtype)
            {
                case 5:
                    break;

                case 6:
                    // The limits are literals equal to the VOLTAGE_THRESHOLD upper members: a Vol1
                    // entry of 145000 warns and 143750 does not, and the -1 Auto entry is below
                    // every limit.
                    if (vt.Vol1[pos] >= 145000)
                        bValue = true;
                    break;

                case 7:
                    if (vt.Vol2[pos] >= 999999)
                        bValue = true;
                    break;

                case 8:
                    if (vt.Vol3[pos] >= 120000)
                        bValue = true;
                    break;

                case 9:
                    if (vt.Vol4[pos] >= 146000)
                        bValue = true;
                    break;

                case 10:
                    if (vt.Vol5[pos] >= 198000)
                        bValue = true;
                    break;

                case 11:
                    // Ids 11, 20, 21, 22 and 23 warn only above the limit; the other ids also warn
                    // at exactly the limit.
                    if (vt.Vol6[pos] > 247100)
                        bValue = true;
                    break;
                    
                case 17:
                    if (vt.DDRRef[pos] >= 280000)
                        bValue = true;
                    break;

                case 18:
                case 19:
                    if (vt.DDRRef2[pos] >= 60500)
                        bValue = true;
                    break;

                case 20:
                    if (vt.DDRRef[pos] > 280000)
                        bValue = true;
                    break;

                case 21:
                    if (vt.DDRRef5[pos] > 136000)
                        bValue = true;
                    break;

                case 22:
                    if (vt.DDRRef6[pos] > 130000)
                        bValue = true;
                    break;

                case 23:
                    if (vt.DDRRef7[pos] > 280000)
                        bValue = true;
                    break;
                    
            }
            return bValue;
        }

        /// <summary>
        /// Sets the range of list positions whose values count as normal for id Vtype. Voltage ids
        /// set minIndex to 0, except id 11, and set maxIndex to the position of the entry
        /// GetVoltageDiscount ranks first against the upper limit; ids without a case leave both
        /// arguments untouched.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int findex;
            switch (Vtype)
            {
                case 5:
                    // FSB limits are searched as exact Single values; a missing 100 falls back to
                    // position 0, and a missing 110 to the last position.
                    minIndex = vt.FSB.IndexOf((Single)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ?
                        vt.FSB.IndexOf((Single)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((Single)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ?
                        vt.FSB.IndexOf((Single)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;

                case 6:
                    {
                        // The chosen entry is cast to int before IndexOf, which holds every value
                        // the builders produce; if IndexOf still misses, maxIndex falls back to 0.
                        findex = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                        if (vt.Vol1.IndexOf(findex) > -1)
                            maxIndex = vt.Vol1.IndexOf(findex);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;

                case 7:
                    {
                        // vt.Vol2 gets no range: both positions are set to 0.
                        maxIndex = 0;

                        minIndex = 0;
                    }
                    break;

                case 8:
                    {
                        findex = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                        if (vt.Vol3.IndexOf(findex) > -1)
                            maxIndex = vt.Vol3.IndexOf(findex);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;

                case 9:
                    {
                        findex = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                        if (vt.Vol4.IndexOf(findex) > -1)
                            maxIndex = vt.Vol4.IndexOf(findex);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;

                case 10:
                    {
                        findex = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                        if (vt.Vol5.IndexOf(findex) > -1)
                            maxIndex = vt.Vol5.IndexOf(findex);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;

                case 11:
                    {
                        findex = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                        if (vt.Vol6.IndexOf(findex) > -1)
                            maxIndex = vt.Vol6.IndexOf(findex);
                        else
                            maxIndex = 0;

                        // Id 11 is the only voltage case with a lower bound: minIndex is the
                        // position ranked first against Vol6_Lower, 110800.
                        findex = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Lower, p)).First();
                        if (vt.Vol6.IndexOf(findex) > -1)
                            minIndex = vt.Vol6.IndexOf(findex);
                        else
                            minIndex = 0;
                    }
                    break;

                case 17: 
                    {
                        findex = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (vt.DDRRef.IndexOf(findex) > -1)
                            maxIndex = vt.DDRRef.IndexOf(findex);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
                case 18: case 19:
                    {
                        findex = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                        if (vt.DDRRef2.IndexOf(findex) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(findex);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;

                case 20:
                    {
                        findex = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (vt.DDRRef.IndexOf(findex) > -1)
                            maxIndex = vt.DDRRef.IndexOf(findex);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;

                case 21:
                    {
                        // Ids 21 and 23 both rank against RefVol7_Upper, 280000.
                        findex = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                        if (vt.DDRRef5.IndexOf(findex) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(findex);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;

                case 22:
                    {
                        findex = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                        if (vt.DDRRef6.IndexOf(findex) > -1)
                            maxIndex = vt.DDRRef6.IndexOf(findex);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;

                case 23:
                    {
                        findex = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                        if (vt.DDRRef7.IndexOf(findex) > -1)
                            maxIndex = vt.DDRRef7.IndexOf(findex);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                    }
                    break;
            }
        }

        /// <summary>
        /// Fills vt.Vol1 with -1 for Auto, then 90000 to 170000 in steps of 1250 (625 × 2): 65
        /// values and 66 entries in all. The loop stops only on exact equality with lower, so lower
        /// minus upper must be a multiple of 1250.
        /// </summary>
        private void buildVolTable1()
        {
            long upper = 90000;
            long lower = 170000;
            long item = 0;
            int count = 0;
            vt.Vol1.Add(-1);
            do
            {
                item = upper + 625 * count;
                vt.Vol1.Add(item);
                count = count + 2;
            }
            while (item != lower);
        }
        /// <summary>
        /// The same pattern for vt.Vol2, ending at 140000: 40 steps of 1250 give 41 values after
        /// the -1 entry, 42 entries in all.
        /// </summary>
        private void buildVolTable2()
        {
            long upper = 90000;
            long lower = 140000;
            long item = 0;
            int count = 0;
            vt.Vol2.Add(-1);
            do
            {
                item = upper + 625 * count;
                vt.Vol2.Add(item);
                count = count + 2;
            }
            while (item != lower);
        }
        /// <summary>
        /// Builds two segments of code-to-value pairs for VOL3, adding to vt.Vol3ToSMBVal and
        /// vt.Vol3 together so one position serves both lists. Each value is a linear interpolation
        /// between the segment's end values: start + |(i − first code) × span / (last code − first
        /// code)|, using integer division.
        /// </summary>
        private void buildVolTable3()
        {
            long bNeg = 20, b = 1;
            long aNeg = 85000, a = 104000;
            long bPos = 128, b2 = 173;
            long aPos = 105000, a2 = 150000;

            // CPU names containing Raven or Picasso shorten the low segment to codes 5 to 1 and
            // extend the high segment to codes 128 to 188, both still in steps of 1000.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                bNeg = 5; b = 1;
                aNeg = 85000; a = 89000;
                bPos = 128; b2 = 188;
                aPos = 90000; a2 = 150000;
            }

            // Standard low segment: codes 20 down to 1 give 85000 + |(i − 20) × 19000 / −19|, so
            // code 20 is 85000, code 19 is 86000 and code 1 is 104000.
            for (int i = (int)bNeg; i >= b; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(aNeg + Math.Abs((i - bNeg) * (a - aNeg) / (b - bNeg)));
            }


            // High segment: codes 128 to 173 give 105000 + (i − 128) × 1000, ending at 150000 for
            // code 173; with the Raven values, codes 128 to 188 run from 90000 to 150000.
            for (int i = (int)bPos; i <= b2; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(aPos + Math.Abs((i - bPos) * (a2 - aPos) / (b2 - bPos)));
            }
        }
        /// <summary>
        /// Fills vt.Vol4 once, from 60000 to 250000 in steps of 1000, 191 entries; getVol and
        /// setVol case 9 and buildRefVolTable2 all use it.
        /// </summary>
        private void buildVolTable4()
        {
            // The flag is tested and set inside the lock, so whichever of the parallel id 9 and id
            // 18 builds arrives first fills the list, and the other returns without adding
            // duplicates.
            lock (thisLock)
            {
                if (!bBuildVol4)
                {

                    bBuildVol4 = true;
                    long upper = 60000;
                    long lower = 250000;
                    long item = 0;
                    int count = 0;
                    do
                    {
                        // Entry k is 60000 + 1000k, so 121000 is entry 61, and 250000, the stop
                        // value, is entry 190.
                        item = upper + 1000 * count;
                        vt.Vol4.Add(item);
                        count = count + 1;
                    }
                    while (item != lower);
                }
            }
        }
        /// <summary>
        /// VOL5 codes 148 down to 129 map to 160000 through 179000, then codes 0 to 0x3C map to
        /// 180000 through 240000, all in steps of 1000, 81 entries.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 148; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                // For code 140: 160000 + |(140 − 148) × 19000 / −19| = 160000 + 8000 = 168000.
                vt.Vol5.Add(160000 + Math.Abs((i - 148) * (179000 - 160000) / (129 - 148)));
            }

            for (int i = 0; i <= 0x3C; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                // For code 30: 180000 + 30 × 60000 / 60 = 210000.
                vt.Vol5.Add(180000 + Math.Abs(i * (240000 - 180000) / (0x3c)));
            }
        }
        /// <summary>
        /// Fills vt.Vol6 with 508 entries in steps of 400 × 5 / 3 ≈ 666.7, with integer division
        /// truncating each product; getVol case 11 indexes this list directly with the hw_getVRAM
        /// result.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 0; i < 508; i++)
            {
                // i = 0 gives 10000 × 5 / 3 = 16666, i = 200 gives 150000, and i = 507 gives
                // 212800 × 5 / 3 = 354666.
                long voltage = ((i - 200) * 400 + 90000) * 5 / 3;
              

                vt.Vol6.Add(voltage);     
            }
        }

        /// <summary>
        /// Builds the list or strings for one item id; the voltage builders run only when
        /// SystemInfor gives the id a non-empty label. The constructor calls this on several
        /// threads at once; the builders for different ids write different lists, except vt.Vol4,
        /// which is guarded by thisLock.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;

                case 4:
                    // The multiplier table gets a flag that is true only when the upper-cased
                    // board name from SystemInfor(101) equals Z68.
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor(101).ToUpper() == "Z68");
                    break;

                case 5:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case 6:
                    // Ids 6 and 7 always pass this gate, because SystemInfor returns a fixed label
                    // for both.
                    if (SystemInfor(6) != "") buildVolTable1();
                    break;

                case 7:
                    if (SystemInfor(7) != "") buildVolTable2();
                    break;

                case 8:
                    if (SystemInfor(8) != "") buildVolTable3();
                    break;

                case 9:
                    if (SystemInfor(9) != "") buildVolTable4();
                    break;

                    case 10:
                    if (SystemInfor(10) != "") buildVolTable5();
                    break;
                case 11:
                    if (SystemInfor(11) != "") buildVolTable6();
                    break;

                case 17:
                    if (SystemInfor(17) != "") buildRefVolTable();
                    break;

                case 18:
                    if (SystemInfor(18) != "") buildRefVolTable2();
                    break;

                case 19:
                    if (SystemInfor(19) != "") buildRefVolTable3();
                    break;


                case 21:
                    if (SystemInfor(21) != "") buildRefVolTable5();
                    break;


                case 22:
                    if (SystemInfor(22) != "") buildRefVolTable6();
                    break;

                case 23:
                    if (SystemInfor(23) != "") buildRefVolTable7();
                    break;

                // Adds fan threshold strings from 100 rpm to 5000 rpm in steps of 100, 50 entries.
                case 33:
                    for (int i = 1; i <= 50; i++)
                    {
                        string cs = (i * 100) + " rpm";
                        csFanThreshold.Add(cs);
                    }
                    break;

                // Each call for id 59 or 60 appends the four strings 100, 75, 50 and 25 to
                // csFanCtl, which getVolCount lists for all six fan ids.
                case 59: //CPU Fan
                case 60: //Pump Fan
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
                case 20:
                    break;
            }
        }

        /// <summary>
        /// DRAM VPP table: codes 254 down to 129 map to 124000 through 249000, then codes 0 to 127
        /// map to 250000 through 377000, all in steps of 1000, 254 entries.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                // Code 200: 124000 + |(200 − 254) × 125000 / −125| = 124000 + 54000 = 178000.
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * (249000 - 124000) / (129 - 254)));
            }

            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                // Code 127 ends the table at 250000 + 127 × 127000 / 127 = 377000.
                vt.DDRRef.Add(250000 + Math.Abs(i * (377000 - 250000) / (127)));
            }
        }
        /// <summary>
        /// Builds the channel reference table around half the current DRAM voltage, so its contents
        /// depend on a hardware read made at build time. The lists are cleared first, so a later
        /// call rebuilds them from a fresh reading.
        /// </summary>
        private void buildRefVolTable2()
        {
            int index = 0;

            // buildVolTable4 tests its flag under the lock, so a second call does nothing.
            buildVolTable4();


            // getVol reads the DRAM voltage, snaps it to a vt.Vol4 entry and returns that entry's
            // position in index, updating m_Vol4 along the way; it needs vt.Vol4 filled, which the
            // call above ensures.
            getVol(9, ref index, true);
            // Half the DRAM entry becomes the split point aPos, with 60000 used when the position
            // is -1; with a DRAM voltage of 120000, aPos is 60000 and aNeg is 59500.
            long aPos = index >= 0 ? vt.Vol4[index] / 2 : 60000, b = 1;
            long aNeg = aPos - 500, a2 = 128, a = aPos, b2 = 123500;
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();


            // Low segment: the first code is (aNeg − 12000) / 500 + 1, so with aNeg 59500, codes
            // 96 down to 1 map to 12000 + (96 − i) × 500, reaching 59500 at code 1.
            for (int i = (int)((aNeg - 12000) / 500) + 1; i >= b; i--)
            {
                // Codes above 0x7F are stored as 0x7F; this happens once aPos is 76000 or more,
                // which pushes the first code past 127.
                vt.DDRRef2ToSMBVal.Add(i > 0x7F ? 0x7F : i);
                vt.DDRRef2.Add(12000 + Math.Abs((i - ((int)((aNeg - 12000) / 500) + 1)) * (aNeg - 12000) / (b - ((int)((aNeg - 12000) / 500) + 1))));
            }


            // High segment: codes run from 128 to (123500 − aPos) / 500 + 128; with aPos 60000
            // that is 128 to 255, mapping to 60000 + (i − 128) × 500 and ending at 123500.
            for (int i = (int)a2; i <= (int)(((b2 - a) / 500) + a2); i++)
            {
                // Codes above 0xFE are stored as 0xFE, so with aPos 60000 the last two entries,
                // 123000 and 123500, both carry code 0xFE.
                vt.DDRRef2ToSMBVal.Add(i > 0xFE ? 0xFE : i);
                vt.DDRRef2.Add(a + Math.Abs((i - a2) * (b2 - a) / (((b2 - a) / 500) + a2 - a2)));
            }

        }
        /// <summary>
        /// Fills the vt.DDRRef3 lists with fixed values: codes 96 down to 1 map to 12000 + (96 − i)
        /// × 500, up to 59500, and codes 128 to 255 map to 60000 + (i − 128) × 500, up to 123500.
        /// This is the shape buildRefVolTable2 produces for a 120000 DRAM voltage, but without its
        /// clamping.
        /// </summary>
        private void buildRefVolTable3()
        {
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * (59500 - 12000) / (1 - 96)));
            }

            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * (123500 - 60000) / (255 - 128)));
            }
        }

        /// <summary>
        /// Adds nothing, so this builder leaves id 21 with no code or value entries.
        /// </summary>
        private void buildRefVolTable5()
        {
        }

        /// <summary>
        /// PROM core table: codes 148 down to 129 map to 85000 through 104000, then codes 0 to 45
        /// map to 105000 through 150000, in steps of 1000, 66 entries.
        /// </summary>
        private void buildRefVolTable6()
        {
            for (int i = 148; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(85000 + Math.Abs((i - 148) * (104000 - 85000) / (129 - 148)));
            }

            for (int i = 0; i <= 45; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(105000 + Math.Abs(i * (150000 - 105000) / (45)));
            }
        }
        /// <summary>
        /// PROM PHY table: codes 130 and 129 map to 230000 and 240000, then codes 0 to 5 map to
        /// 250000 through 300000 in steps of 10000, 8 entries.
        /// </summary>
        private void buildRefVolTable7()
        {
            for (int i = 130; i >= 129; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(230000 + Math.Abs((i - 130) * (240000 - 230000) / (129 - 130)));
            }

            for (int i = 0; i <= 5; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(250000 + Math.Abs(i * (300000 - 250000) / (5)));
            }
        }

        /// <summary>
        /// Writes the choice at position pos of id Vol's list to hardware, where pos is a position
        /// as listed by getVolCount; ids 11 and 21 have cases that write nothing, and unlisted ids
        /// do nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 6:
                    if (SystemInfor(6) != "")
                    {
                        // Writes the chosen Vol1 entry to ir35201 register 16 with argument 0,
                        // then sets the INI flag, after which getVol case 6 reads from the
                        // controller instead of the BIOS; choosing the -1 Auto entry passes -1 to
                        // setVolReg.
                        this.ir35201.setVolReg(16, (int)vt.Vol1[pos], 0);
                        
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;

                case 7:
                    if (SystemInfor(7) != "")
                        this.ir35201.setVolReg(16, (int)vt.Vol2[pos], 1);
                    break;

                case 8:
                    // The code at pos in vt.Vol3ToSMBVal is written as it is, so position 20 on
                    // the standard table writes 128.
                    if (SystemInfor(8) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
                    break;

                case 9:
                    // Divides by 100 for the controller, undoing the × 100 in getVol: 121000 is
                    // written as 1210.
                    if (SystemInfor(9) != "")
                        pv3203.setVolReg(66, (int)vt.Vol4[pos] / 100);
                    break;

                case 10:
                    if (SystemInfor(10) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);


                    break;

                case 11:
                    break;

                case 17:
                    // For ids 17, 18 and 19, a Super I/O GPIO output is set before the SMBus
                    // write, even when the id's label is empty.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // A table code of 0x80 is written as 0x00, matching the read side, which turns
                    // a raw 0x80 back into 0.
                    if (SystemInfor(17) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRefToSMBVal[pos]);
                    break;

                case 18:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // Channel A keeps code 0x80 in its table while the device holds 0, which is
                    // why getVol maps a raw 0 to 0x80 and this write maps 0x80 to 0.
                    if (SystemInfor(18) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case 19:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    // Channel B writes its own device but takes its code from channel A's list,
                    // vt.DDRRef2ToSMBVal.
                    if (SystemInfor(19) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;

                case 20:
                    // REFVOL4 writes the vt.DDRRef code without the 0x80 mapping that the other
                    // reference ids apply.
                    if (SystemInfor(20) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;

                case 21:
                    break;
                case 22:
                    // PROM core codes from vt.DDRRef6ToSMBVal go out with 0x80 sent as 0x00.
                    if (SystemInfor(22) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef6ToSMBVal[pos]);
                    break;                                                    
                case 23:
                    if (SystemInfor(23) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef7ToSMBVal[pos]);
                    break;
            }
        }
        /// <summary>
        /// Returns the label or identifier for item id info; for item ids, an empty string means
        /// the item is not offered, and most methods here skip list building and hardware access
        /// when it is empty. Ids 100 to 105 return fixed vendor strings, the board name sMB or
        /// GetSuperIO's result, and ids 110 and 111 test flag bits.
        /// </summary>
        public override String SystemInfor(int info, int index = 0)
        {
            String str = "";
            byte val = 0x00;
            switch (info)
            {
                case 100:
                    str = "AMD";
                    break;
                case 101:
                    str = sMB;
                    break;
                case 102:
                    str = "AMD";
                    break;
                case 103:
                    str = sMB;
                    break;
                case 104:
                    str = "Nuvoton";
                    break;
                case 105:
                    str = this.GetSuperIO();
                    break;
                case 4:
                    // CPU Ratio is offered only on 64-bit Windows 10 or Windows 7 as reported in
                    // cs_OS, and not for Bristol CPUs or A320 boards; every other case gets an
                    // empty string, which hides the multiplier.
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                    {
                        if(MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320")) { str = ""; }
                        else str = "CPU Ratio";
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
                    str = "CPU Core voltage";
                    break;
                case 7:
                    str = "CPU NB/Soc voltage";
                    break;//CPU VDD
                case 8:
                    // The VDDP label, and with it VOL3 reading, writing and table building, exists
                    // only for CPU names containing Bristol, Raven or Picasso.
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? "CPU VDDP voltage" : "";
                    break;
                case 9:
                    str = "DRAM voltage";
                    break;
                case 10:
                    str = "CPU 1P8 voltage";
                    break;
                case 11:
                    break;

                case 16:
                    str = "DDR VREF";
                    break;
                case 17:
                    str = "DRAM VPP voltage";
                    break;
                case 18:
                    str = "DRAM CH__A VREF (V)";
                    break;
                case 19:
                    str = "DRAM CH__B VREF (V)";
                    break;
                case 20:
                    break;
                case 21:
                    break;
                case 22:
                    str = "PROM Core voltage";
                    break;
                case 23:
                    str = "PROM PHY voltage";//PROM PHY
                    break;

                case 42:
                    break;
                case 43:
                    str = "DRAM voltage";
                    break;
                case 44:
                    str = "CPU NB/Soc voltage";
                    break;
                case 45:
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? "CPU VDDP voltage" : "";
                    break;
                case 46:
                    str = "CPU 1P8 voltage";
                    break;
                case 47:
                    break;
                case 48:
                    break;

                case 33:
                    break;
                case 59: //CPU FAN
                    str = "CPU fan 1";
                    break;
                case 60: //Pump FAN
                    str = "PUMP fan 1";
                    break;
                case 61: //System FAN1
                    str = "SYS fan 1";
                    break;
                case 62: //System FAN2
                    str = "SYS fan 2";
                    break;
                case 63: //System FAN3
                    str = "SYS fan 3";
                    break;
                case 64: //System FAN4
                    str = "SYS fan 4";
                    break;
                case 65:
                    break;
                case 70:
                    str = "1";//UI NBC

                    break;
                case 76:
                    str = "1";//UI Silent Boot

                    break;
                case 77:
                    // Delay mode is offered unless the board name contains A320 or the CPU name
                    // contains Bristol.
                    str = sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") ? "" : "1";//UI Delay Mode

                    break;
                case 79:
                    break;
                case 81://OC CPU
                    str = "CPU";

                    break;
                case 93:
                    break;
                case 82://OC System
                    str = "System";
                    break;
                case 83:
                    str = "";
                    break;
                case 96://ME Chipset
                    str = "Intel";
                    break;
                case 97:
                    break;
                case 99://LAN PHY
                    str = "Realtek";
                    break;

                case 109:
                    str = "1";//UI Multi Format
                    break;

                case 111:
                    {
                        // get_NewBios is converted to a byte and counts as set when its top bit is
                        // on: 0x80 to 0xFF give "1", anything lower gives an empty string.
                        val = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());

                        str = ((val >> 7) == 1) ? "1" : "";
                    }
                    break;

                case 110:
                    {
                        // Only bit 6 of get_NewFlag decides: 0x40 and 0xC3 both yield "1", while
                        // 0x3F yields an empty string.
                        val = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());

                        val &= 0x40;

                        str = ((val >> 6) == 1) ? "1" : "";
                    }
                    break;
                case 3://SOC FREQ
                    break;
                case 12://CPU PLL VID
                    break;
                case 13://PCIE PLL IO
                    break;
                case 14://PCIE PHY PLL
                    break;
                case 15://PCIE Core V AVDD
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
                case 34:
                    break;
                case 35:
                    break;
                case 37:
                    break;
                case 38:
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
                case 71:
                    break;
                case 72:
                    break;
                case 73:
                    break;
                case 74:
                    break;
                case 75:
                    break;
                case 78:
                    break;
                case 80:
                    break;
                case 94:
                    break;
                case 95:
                    break;
                case 98:
                    break;
                case 106:
                    break;
                case 107:
                    break;
                case 108:
                    break;
            }

            return str;
        }
        /// <summary>
        /// Returns display names for item ids, mostly localized through App.Current.FindResource;
        /// id 46 and the fan ids return fixed English text, and ids without a case return an empty
        /// string. The Bristol, Raven and Picasso condition for ids 8 and 45 matches the one in
        /// SystemInfor.
        /// </summary>
        public override String OC_HW_Item(int info)
        {
            String str = "";
            switch (info)
            {
                case 6:
                    str = (String)App.Current.FindResource("m_CPUCore_V");
                    break;
                case 7:
                    str = (String)App.Current.FindResource("m_CPUNB_Soc");
                    break;//CPU VDD
                case 8:
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? (String)App.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case 9:
                    str = (String)App.Current.FindResource("m_DRAM_V");
                    break;
                case 10:
                    str = (String)App.Current.FindResource("m_CPU1P8_V");
                    break;
                case 11:
                    break;

                case 17:
                    str = (String)App.Current.FindResource("m_DRAMVPP_V");
                    break;
                case 18:
                    str = (String)App.Current.FindResource("m_DRAM_A_VREF_V");
                    break;
                case 19:
                    str = (String)App.Current.FindResource("m_DRAM_B_VREF_V");
                    break;
                case 20:
                    break;
                case 21:
                    break;
                case 22:
                    str = (String)App.Current.FindResource("m_PROMCore_V");
                    break;
                case 23:
                    str = (String)App.Current.FindResource("m_PROMPHY_V");//PROM PHY
                    break;

                case 42:
                    break;
                case 43:
                    str = (String)App.Current.FindResource("m_DRAM_V");
                    break;
                case 44:
                    str = (String)App.Current.FindResource("m_CPUNB_Soc");
                    break;
                case 45:
                    str = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? (String)App.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case 46:
                    str = "CPU 1P8 voltage";
                    break;
                case 47:
                    break;
                case 48:
                    break;
                    

                case 59: //CPU FAN
                    str = "CPU fan 1";
                    break;
                case 60: //Pump FAN
                    str = "PUMP fan 1";
                    break;
                case 61: //System FAN1
                    str = "SYS fan 1";
                    break;
                case 62: //System FAN2
                    str = "SYS fan 2";
                    break;
                case 63: //System FAN3
                    str = "SYS fan 3";
                    break;
                case 64: //System FAN4
                    str = "SYS fan 4";
                    break;
                case 65:
                    break;                
                case 81://OC CPU
                    str = (String)App.Current.FindResource("m_CPU");

                    break;
                case 93:
                    break;
                case 82://OC System
                    str = (String)App.Current.FindResource("m_SYS");
                    break;
                case 83:
                    break;
            }

            return str;
        }
        #endregion

        /// <summary>
        /// Lock object for buildVolTable4, the one builder reached from two ids during the
        /// constructor's parallel build.
        /// </summary>
        private object thisLock = new object();
        /// <summary>
        /// Set under thisLock once vt.Vol4 has been filled, so later calls to buildVolTable4 add
        /// nothing.
        /// </summary>
        private bool bBuildVol4 = false;
    }
}
