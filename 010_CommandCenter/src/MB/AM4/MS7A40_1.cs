/*
 * Implements the Mainboard overrides for one board by keeping parallel lookup tables in the
 * inherited vt object, which pair each selectable voltage with the byte or value written to
 * hardware. The constructor builds all tables at once, and the other overrides list, read, check
 * and write voltages through them. getVolCount (display strings, 100000 shown as 1.0000), getVol
 * (hardware read plus table position), setVol (write at a position), getVolDefault and the two
 * warning methods share those positions, so each table and its byte list must keep the same length
 * and order. SystemInfor returns an empty string for features the board lacks, and the voltage
 * cases check it before building a table, reading a value or writing a voltage. GetDRAMFrequency
 * and the GPU branch of getVol derive clocks from PCI configuration and SMU registers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Threading;

using CommandCenter.Class;
using CommandCenter.CPU;
using CommandCenter.UPI;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Every public override takes an integer item code and switches on it, and the same code (for
    /// example 9) names one voltage across getVolCount, getVol, getVolDefault, IsWarningLevel,
    /// getWarningLevel, setVol and buildTable, so adding a voltage means adding matching cases to
    /// each. Tables live in the inherited vt object, and readings are cached in inherited m_
    /// fields, so a call with bHWAction false returns the last value without touching hardware.
    /// </summary>
    class MS7A40_1 : Mainboard
    {
        #region DEVICE_SLAVE_ADDRESS
        /// <summary>
        /// Bus addresses for the SMBus reads and writes below, paired with port numbers. C# allows
        /// repeated enum values, so several members share 0x10, 0x20, 0x26 or 0x28; converting such
        /// a value back to a name can yield any of the equal members, so compare these by value,
        /// not by name.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x10,   // PORT : 0
            VOL1_PORT = 0,
            VOL2_SLV = 0x10,   // PORT : 1
            VOL2_PORT = 1,
            VOL3_SLV = 0x26,   // PORT : 1
            VOL3_PORT = 1,
            VOL4_SLV = 0x26,   // PORT : 3
            VOL4_PORT = 3,
            VOL5_SLV = 0x26,   // PORT : 2
            VOL5_PORT = 2,
            VOL6_SLV = 0xFF,   // PORT : FF
            VOL6_PORT = 255,
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 3,
            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 1,
            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 2,
            REFVOL4_SLV = 0x24,
            REFVOL4_PORT = 2,
            REFVOL5_SLV = 0x20,
            REFVOL5_PORT = 3,
            REFVOL6_SLV = 0x20,
            REFVOL6_PORT = 1,
            REFVOL7_SLV = 0x20,
            REFVOL7_PORT = 2,
            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 2,
            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 3,
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 1,

            HW_MONITOR2 = 0x5C,
            /// <summary>
            /// Derived from HW_MONITOR2 (0x5C - 2 = 0x5A), so editing HW_MONITOR2 moves both
            /// values.
            /// </summary>
            HW_MONITOR3 = (HW_MONITOR2 - 2),
        }
        #endregion

        #region VOLTAGE_THRESHOLD
        /// <summary>
        /// Limits in the same fixed-point scale as the vt voltage tables, where 100000 is shown as
        /// 1.0000 by getVolCount; the FSB limits are in the FSB table's own units. IsWarningLevel
        /// compares a table entry with the _Upper members, and getWarningLevel uses them to choose
        /// the highest index; it reads a _Lower member only for FSB and Vol6, and every other item
        /// starts at index 0.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 110,
            FSB_Lower = 100,
            Vol1_Upper = 150000,
            Vol1_Lower = 0,
            Vol2_Upper = 140000,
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
            RefVol6_Upper = 130000,
            RefVol6_Lower = 0,
            RefVol7_Upper = 280000,
            RefVol7_Lower = 0,
            RefVol8_Upper = 131000,
            RefVol8_Lower = 0,
            RefVol9_Upper = 116000,
            RefVol9_Lower = 0,
            RefVol10_Upper = 350000,
            RefVol10_Lower = 0,
        }
        #endregion

        /// <summary>
        /// Text that getVol(1) parses for the GPU clock when getCMOSFunc gives no usable ratio;
        /// when it is empty or equals the localized Auto text, the CPU service's IGD frequency is
        /// used instead.
        /// </summary>
        private string GPUEngine = "";
        /// <summary>
        /// Prevents a double fill of Vol4 and Vol4ToSMBVal: the constructor's parallel loop reaches
        /// buildVolTable4 both from buildTable(9) and, through buildRefVolTable2, from
        /// buildTable(18). Without this flag both lists would hold every entry twice.
        /// </summary>
        private bool bBuildVol4 = false;
        /// <summary>
        /// Lock for bBuildVol4; a thread that arrives while another is filling the Vol4 lists
        /// blocks until they are complete, and buildRefVolTable2 depends on this before it indexes
        /// vt.Vol4.
        /// </summary>
        private object thisLock = new object();

        /// <summary>
        /// Loads the settings file, builds every table at once, creates the VOUT_COMMAND access
        /// object and reads the CPU fan mode. getVol and setVol for items 6 and 7 depend on the
        /// object created after the tables, so they are only usable once the constructor has
        /// finished.
        /// </summary>
        public MS7A40_1()
        {
            #region
            // read_INI holds the [VOL] CPU flag: setVol(6) writes "on" there and getVol(6) checks
            // it to choose between the BIOS values and a direct register read, so the choice
            // persists in the file across runs.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            // Parallel.For runs buildTable for codes 0 to 31 (the upper bound 32 is exclusive)
            // with no ordering between iterations. The builders in this class write disjoint lists
            // except Vol4, which the item 18 builder also reaches and which thisLock protects; a
            // new builder that shares lists with another needs the same guard. The log lines come
            // from worker threads and can appear in any order.
            System.Threading.Tasks.Parallel.For(0, 32, (Action<int>)delegate(int i)
            {
                Class_LogMessage.WriteLog(String.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

            // Created only after the tables, so nothing reached from buildTable may use it;
            // getVol(9), which buildRefVolTable2 calls during construction, reads through the
            // SMBus service directly and does not need it.
            ir35201 = new IR35201(Class_MSISMBService);

            // The low nibble of the fan mode byte selects nCPUtemp: 0x02 sets 145 and 0x08 sets 9.
            // Any other nibble, for example 0x05, leaves nCPUtemp at the value it already had.
            byte byFan = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0);
            switch(byFan & 0x0F)
            {
                case 0x02:          // 145C
                    nCPUtemp = 145;
                    break;
                case 0x08:          //  9C
                    nCPUtemp = 9;
                    break;
            }
            #endregion
        }

        /// <summary>
        /// Reads a memory clock code from hardware, sets ratio to the multiplier for that code and
        /// returns the frequency derived from ratio and blck. Two formulas are used: ratio*2*blck
        /// for cases written with 10000, and (ratio*2*13333+5)*blck/10000 for cases written with
        /// 13333, both truncated by the Int32 cast. In the first branch a code with no case leaves
        /// ratio unchanged and returns 0; the second branch has a default.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            #region
            Int32 dramfreq = 0;     // MHz
            // The first branch runs when CPU_Real_Name contains the string tested here and reads
            // the code through PCI configuration space; every other CPU name reads it from SMU
            // registers in the else branch.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                uint[] cpu_count = new uint[4];

                // CPUID leaf 1 fills cpu_count, and only its first word is used. Masking with
                // 0xff0ff0 clears bits 0-3 and 12-15, so values that differ only in those bits
                // match the same constant below. preBristol stays 0 when none match, and later
                // only the value 2 changes which register is read.
                Class_MSICPUService.CPUID(ref cpu_count, 1);
                Int32 preBristol = 0;
                uint cpuid = 0;
                if (cpu_count != null)
                    cpuid = cpu_count[0] & 0xff0ff0;

                if (cpuid == 0x610f00)
                    preBristol = 1; //Prebristol
                else if (cpuid == 0x610f30)
                    preBristol = 2; //Prebristol B2
                else if (cpuid == 0x630f00 || cpuid == 0x630f80)
                    preBristol = 3; // Bristol A1
                else if (cpuid == 0x700f00)
                    preBristol = 4;     //Carrizo

                //force to feed memory control block.
                uint peciStart = Class_PELRAVELCommService.readPCICFG(0, 1, 24, 268, false);
                // Clears the low three bits of config offset 268 (0x10C) and writes it back, so
                // the first read of offset 148 (0x94) below happens with those bits at zero. The
                // written value stays in the register after the method returns.
                peciStart = peciStart & 0xf8;

                Class_PELRAVELCommService.writePCICFG(0, 1, 24, 268, peciStart, false);

                uint regvalue = 0;
                regvalue = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 148, false);
                // Only the low five bits form the clock code matched by the switch; for example a
                // raw 0x2A gives 0x0A, which is case 10.
                regvalue = regvalue & 0x1f;

                // A zero code leads to a second attempt: the low bits of offset 268 are set (0x1
                // when preBristol is 2, otherwise 0x3) and the code is read again, from offset 404
                // (0x194) in the first case and 148 in the second. If that read is also 0, no case
                // matches and 0 is returned.
                if (regvalue == 0)
                {
                    if (preBristol == 2)     //Prebristol B2
                    {
                        peciStart = peciStart | 0x1;

                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 268, peciStart, false);
                        regvalue = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 404, false);     // PCI_CFG_XP_8086_M_PCI_26_Offset  0x194
                    }
                    else
                    {
                        peciStart = peciStart | 0x3;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 268, peciStart, false);
                        regvalue = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 148, false);
                    }

                    regvalue = regvalue & 0x1f;
                }

                // Any exception raised inside the switch makes the method return 0; ratio keeps
                // whatever value it had been given before the throw.
                try
                {
                    switch (regvalue)
                    {
                        case 2:     //Bristol DDR4 800
                            ratio = 1.0;
                            dramfreq = (Int32)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 4:  // DDR4-1066
                            ratio = 2.5;
                            // With blck = 100: (2.5*2*13333+5)*100/10000 = 66670/100 = 666.7,
                            // truncated to 666. Since 2*13333/10000 is about 2.667, this formula
                            // yields roughly 8/3 of ratio*blck instead of 2 times it.
                            dramfreq = (Int32)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 6:    // DDR4-1600
                            ratio = 4.0;
                            dramfreq = (Int32)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 10:     // DDR4-2133
                            ratio = 4.0;
                            // Case 10 with blck = 100: (4*2*13333+5)*100/10000 = 106669/100 =
                            // 1066.69, returned as 1066.
                            dramfreq = (Int32)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 14:    // DDR4-2666
                            ratio = 5.0;
                            dramfreq = (Int32)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 18:    //Bristol DDR4 1866
                            ratio = 8.0;
                            dramfreq = (Int32)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 22:    //Bristol DDR4 2400
                            ratio = 7.0;
                            dramfreq = (Int32)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 25:    //Bristol DDR4 2666
                            ratio = 10.5;
                            dramfreq = (Int32)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 26:    //Bristol DDR4 3200
                            ratio = 8.0;
                            dramfreq = (Int32)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 31:     //Bristol DDR4 3732
                            ratio = 12.0;
                            dramfreq = (Int32)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                    }
                }
                catch
                {
                   dramfreq = 0;
                }
            }
            else
            {
                // PCI_Func_Table[PCIFunc_SMU_22]
                uint regvalue = 0;
                // Reads the code from SMU address 0x00050200 and keeps its low seven bits (0 to
                // 127); when that is 0 the second address is tried. If both give 0 the default
                // case below applies, not a zero result.
                regvalue = Class_MSICPUService.READ_SMU((uint)0x00050200, 0) & 0x007F;
                if (regvalue == 0)
                    regvalue = Class_MSICPUService.READ_SMU((uint)0x00150200, 0) & 0x007F;

                try
                {
                    // Codes are matched exactly; any code without a case, including 0 and values
                    // above 63, goes to the default. Worked example with blck = 100: code 36 sets
                    // ratio 12 and returns 12*2*100 = 2400, while code 32 sets ratio 8 and returns
                    // (8*2*13333+5)*100/10000 = 2133.33, truncated to 2133.
                    switch (regvalue)
                    {
                        case 20:   // Raven Ridge DDR4 1333
                            ratio = 5;
                            dramfreq = (Int32)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 24:    // Raven Ridge DDR4 1600
                            ratio = 8.0;
                            dramfreq = (Int32)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 28:   // Raven Ridge DDR4 1866
                            ratio = 7.0;
                            dramfreq = (Int32)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 32:   // Raven Ridge DDR4 2133
                            ratio = 8.0;
                            dramfreq = (Int32)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 36:   // Raven Ridge DDR4 2400
                            ratio = 12.0;
                            dramfreq = (Int32)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 40:   // Raven Ridge DDR4 2666
                            ratio = 10.0;
                            dramfreq = (Int32)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 41:   // Raven Ridge DDR4 2733
                            ratio = 10.25;
                            dramfreq = (Int32)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 42:   // Raven Ridge DDR4 2800
                            ratio = 14.0;
                            dramfreq = (Int32)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 43:   // Raven Ridge DDR4 2866
                            ratio = 10.75;
                            dramfreq = (Int32)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 44:   // Raven Ridge DDR4 2933
                            ratio = 11.0;
                            dramfreq = (Int32)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 45:   // Raven Ridge DDR4 3000
                            ratio = 15.0;
                            dramfreq = (Int32)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 46:   // Raven Ridge DDR4 3066
                            ratio = 11.5;
                            dramfreq = (Int32)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 47:   // Raven Ridge DDR4 3133
                            ratio = 11.75;
                            dramfreq = (Int32)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 48:   // Raven Ridge DDR4 3200
                            ratio = 16.0;
                            dramfreq = (Int32)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 49:   // Raven Ridge DDR4 3266
                            ratio = 12.25;
                            dramfreq = (Int32)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 50:   // Raven Ridge DDR4 3333
                            ratio = 12.5;
                            dramfreq = (Int32)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 51:   // Raven Ridge DDR4 3400
                            ratio = 17.0;
                            dramfreq = (Int32)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 52:   // Raven Ridge DDR4 3466
                            ratio = 13.0;
                            dramfreq = (Int32)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 53:   // Raven Ridge DDR4 3533
                            ratio = 13.25;
                            dramfreq = (Int32)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 54:   // Raven Ridge DDR4 3600
                            ratio = 18.0;
                            dramfreq = (Int32)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 55:   // Raven Ridge DDR4 3666
                            ratio = 13.75;
                            dramfreq = (Int32)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 56:   // Raven Ridge DDR4 3733
                            ratio = 14.0;
                            dramfreq = (Int32)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 57:   // Raven Ridge DDR4 3800
                            ratio = 19.0;
                            dramfreq = (Int32)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 58:   // Raven Ridge DDR4 3866
                            ratio = 14.5;
                            dramfreq = (Int32)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 59:   // Raven Ridge DDR4 3933
                            ratio = 14.75;
                            dramfreq = (Int32)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 60:   // Raven Ridge DDR4 4000
                            ratio = 20.0;
                            dramfreq = (Int32)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        case 61:   // Raven Ridge DDR4 4066
                            ratio = 15.25;
                            dramfreq = (Int32)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 62:   // Raven Ridge DDR4 4133
                            ratio = 15.5;
                            dramfreq = (Int32)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                        case 63:   // Raven Ridge DDR4 4200
                            ratio = 21.0;
                            dramfreq = (Int32)Convert.ToDouble((ratio * 2.0 * 10000.0 * blck) / 10000.0);
                            break;
                        // An unmatched code, including the result of two zero reads, is treated as
                        // ratio 8 with the 13333 formula, so this branch returns a nonzero
                        // frequency for any blck of 1 or more.
                        default:   // Raven Ridge DDR4 2400
                            ratio = 8.0;
                            dramfreq = (Int32)Convert.ToDouble(((ratio * 2.0 * 13333.0 + 5.0) * blck) / 10000.0);
                            break;
                    }
                }
                catch
                {
                    dramfreq = 0;
                }
            }

            // The int result is widened to the float return type; 0 means no frequency could be
            // derived.
            return dramfreq;
            #endregion
        }

        /// <summary>
        /// Fills csItem with the display strings for one item code, one per table entry in table
        /// order, and returns the entry count; a position in csItem therefore equals the index used
        /// by getVol, setVol and the warning methods. Voltage entries are divided by 100000 and
        /// shown with four decimals, so 123000 becomes "1.2300". Codes without a case leave csItem
        /// empty and return 0.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            #region
            // csItem is cleared first, so the Insert calls at index i below act as appends;
            // inserting into a list that still held items would push the old items back instead.
            csItem.Clear();
            int total_count = 0;
            string cs_temp;
            switch (Vol)
            {
                case 0:
                    total_count = vt.GPURatio.Count();

                    for (int i = 0; i < total_count; i++)
                    {
                        // GPU ratios and FSB values are shown with one decimal and multipliers
                        // with two, so a multiplier of 36.5 appears as "36.50" under case 4.
                        cs_temp = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, cs_temp);
                    }
                    break;
                case 4:
                    total_count = vt.Multiplier.Count();

                    for (int i = 0; i < total_count; i++)
                    {
                        cs_temp = string.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, cs_temp);
                    }

                    break;
                case 5:
                    total_count = vt.FSB.Count();

                    for (int i = 0; i < total_count; i++)
                    {
                        cs_temp = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, cs_temp);
                    }
                    break;
                case 6:
                    total_count = vt.Vol1.Count();

                    for (int i = 0; i < total_count; i++)
                    {
                        // The AUTO_VALUE entry, index 0 of Vol1 and Vol2 because their builders
                        // add it first, is shown as the localized m_Auto text; FindResource throws
                        // if that key is absent from the application resources.
                        if (vt.Vol1[i] == AUTO_VALUE)
                            cs_temp = string.Format((string)App.Current.FindResource("m_Auto"));
                        else
                            cs_temp = string.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);

                        csItem.Insert(i, cs_temp);
                    }
                    break;
                case 7:
                    total_count = vt.Vol2.Count();

                    for (int i = 0; i < total_count; i++)
                    {
                        if (vt.Vol2[i] == AUTO_VALUE)
                            cs_temp = string.Format((string)App.Current.FindResource("m_Auto"));
                        else
                            cs_temp = string.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);

                        csItem.Insert(i, cs_temp);
                    }
                    break;
                case 8:
                    total_count = vt.Vol3.Count();

                    for (int i = 0; i < total_count; i++)
                    {
                        cs_temp = string.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);

                        csItem.Insert(i, cs_temp);
                    }
                    break;
                case 9:
                    total_count = vt.Vol4.Count();

                    for (int i = 0; i < total_count; i++)
                    {
                        if (vt.Vol4[i] == AUTO_VALUE)
                            cs_temp = string.Format((string)App.Current.FindResource("m_Auto"));
                        else
                            cs_temp = string.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);

                        csItem.Insert(i, cs_temp);
                    }
                    break;
                case 10:
                    total_count = vt.Vol5.Count();

                    for (int i = 0; i < total_count; i++)
                    {
                        cs_temp = string.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);

                        csItem.Insert(i, cs_temp);
                    }
                    break;
                case 11:
                    total_count = vt.Vol6.Count();

                    for (int i = 0; i < total_count; i++)
                    {
                        cs_temp = string.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);

                        csItem.Insert(i, cs_temp);
                    }
                    break;
                // Codes 17 and 20 both list vt.DDRRef, and codes 18 and 19 both list vt.DDRRef2,
                // so each pair shares one table and one set of positions.
                case 17:
                    total_count = vt.DDRRef.Count();

                    for (int i = 0; i < total_count; i++)
                    {
                        cs_temp = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);

                        csItem.Insert(i, cs_temp);
                    }
                    break;
                case 18:
                case 19:
                    total_count = vt.DDRRef2.Count();

                    for (int i = 0; i < total_count; i++)
                    {
                        cs_temp = string.Format("{0:0.0000}", vt.DDRRef2[i] / 100000.0);

                        csItem.Insert(i, cs_temp);
                    }
                    break;
                case 20:
                    total_count = vt.DDRRef.Count();

                    for (int i = 0; i < total_count; i++)
                    {
                        cs_temp = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);

                        csItem.Insert(i, cs_temp);
                    }
                    break;
                case 21:
                    total_count = vt.DDRRef5.Count();

                    for (int i = 0; i < total_count; i++)
                    {
                        if (vt.DDRRef5[i] == AUTO_VALUE)
                            cs_temp = string.Format((string)App.Current.FindResource("m_Auto"));
                        else
                            cs_temp = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);

                        csItem.Insert(i, cs_temp);
                    }

                    break;
                case 22:
                    total_count = vt.DDRRef6.Count();

                    for (int i = 0; i < total_count; i++)
                    {
                        cs_temp = string.Format("{0:0.0000}", vt.DDRRef6[i] / 100000.0);

                        csItem.Insert(i, cs_temp);
                    }

                    break;
                case 23:
                    total_count = vt.DDRRef7.Count();

                    for (int i = 0; i < total_count; i++)
                    {
                        cs_temp = string.Format("{0:0.0000}", vt.DDRRef7[i] / 100000.0);

                        csItem.Insert(i, cs_temp);
                    }
                    break;
                // For the fan codes csItem receives the csFanCtl strings ("100", "75", "50", "25"
                // once built), and the return value is 0 because total_count is not set in this
                // case.
                case 59:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                    for (int i = 0; i < csFanCtl.Count; i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }

            return total_count;
            #endregion
        }

        /// <summary>
        /// Returns the current value of one item divided by 100000, so a table value of 123000
        /// comes back as 1.23, and sets pos1 to its table index. Hardware is read only when
        /// bHWAction is true and SystemInfor for the same code is non-empty; otherwise the cached
        /// m_ field is returned and pos1 stays 0. For the SMBus items, a byte not found in the
        /// matching ToSMBVal list sets pos1 to -1 and keeps the previous cached value.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            #region
            // pos1 starts at 0, so a caller whose request skips the hardware read gets index 0
            // rather than -1; buildRefVolTable2 treats that 0 as a valid Vol4 position.
            pos1 = 0;
            float vol = 0;
            byte byCPUVidVal = 0;
            string cs_temp = "";

            switch (Vol)
            {
                case 1:
                    // Item 1 is the GPU clock. With a usable ratio it is computed from an SMU
                    // field and the CPU clock; otherwise it comes from the GPUEngine text or the
                    // CPU service's IGD frequency. Any exception sets it to 0.
                    if (bHWAction && SystemInfor(1) != "")
                    {
                        try
                        {
                            cs_temp = "";
                            // The value from getCMOSFunc(2) becomes nratio; 127 and values of 0 or
                            // below select the else branch.
                            int nratio = getCMOSFunc(2, ref cs_temp, false);
                            cs_temp = GPUEngine;

                            if (nratio != 127 && nratio > 0)
                            {
                                uint[] cpu_count = new uint[4];

                                Class_MSICPUService.CPUID(ref cpu_count, 1);
                                Int32 preBristol = 0;
                                uint cpuid = 0;
                                if (cpu_count != null)
                                {
                                    cpuid = cpu_count[0] & 0xff0ff0;
                                }

                                if (cpuid == 0x610f00)
                                    preBristol = 1; //Prebristol
                                else if (cpuid == 0x610f30)
                                    preBristol = 2; //Prebristol B2
                                else if (cpuid == 0x630f00 || cpuid == 0x630f80)
                                    preBristol = 3; // Bristol A1
                                else if (cpuid == 0x700f00)
                                    preBristol = 4;     //Carrizo
                                else
                                    preBristol = 0;

                                uint smuMsg = 0xC001400C;
                                uint iGPUidx = Class_MSICPUService.READ_SMU(smuMsg, 0);
                                // Bits 13 to 18 of the SMU word (six bits, 0 to 63) plus 0x10 give
                                // a multiplier from 16 to 79, which getCPUClock(true) scales into
                                // iGPUMHz.
                                iGPUidx = ((iGPUidx >> 13) & 0x3F) + 0x10;

                                float iGPUMHz = (float)iGPUidx * (float)getCPUClock(true);

                                uint iGPUreg = 0;
                                iGPUreg = (Class_MSICPUService.READ_SMU((uint)0xC00160D8, 0) & 0xFE000000) >> 25;

                                // Rounds iGPUMHz*10000/(nratio*25) to the nearest hundred before
                                // dividing by 100. Example: iGPUMHz 1000 and nratio 3 give
                                // 10000000/75 = 133333; the remainder 33 is below 50, so iDiv
                                // becomes 1333. With 1200 and nratio 4, 12000000/100 = 120000 and
                                // iDiv becomes 1200. iGPUMHz is truncated to int before the
                                // multiply.
                                int iDiv = ((int)iGPUMHz * 10000) / (nratio * 25);
                                if (iDiv % 100 >= 50)
                                    iDiv += 100;
                                iDiv = iDiv / 100; //should be nratio multiple
                                m_GPUFrequency = iDiv * VOLT_UNIT;  // m_GPUFrequency for VIA 100Khz

                            }
                            else
                            {
                                // The GPUEngine text is used when it is neither empty nor the
                                // localized Auto text; "MHz" is removed and the rest goes through
                                // float.Parse, which follows the current culture's decimal
                                // separator, then is scaled by 100000, so "1200MHz" gives
                                // 120000000.
                                if (!cs_temp.Equals((string)App.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(cs_temp))
                                {
                                    cs_temp = cs_temp.Replace("MHz", "");
                                    m_GPUFrequency = float.Parse(cs_temp) * 100000f;
                                }
                                else
                                    m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000f;
                            }
                        }
                        catch
                        {
                            // A failed parse or service call sets the GPU clock to 0 rather than
                            // keeping the last value.
                            m_GPUFrequency = 0;
                        }
                    }
                    vol = m_GPUFrequency;
                    break;
                case 6:
                    if (bHWAction && SystemInfor(6) != "")
                    {
                        // bNewRead decides whether a value missing from vt.Vol1 may be scaled by
                        // 10 below. It stays true when the VOUT_COMMAND register is read, and
                        // otherwise is true only on the first call, before bFirstGetVol is
                        // cleared.
                        bool bNewRead = true;
                        // The [VOL] CPU flag is "on" only after setVol(6) has written a voltage;
                        // until then the value comes from BIOS settings, read once when
                        // bSupportRaven is set. Later calls, or boards without that flag, return
                        // the cached m_Vol1.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            bNewRead = bFirstGetVol;
                            if (MOTHERBOARD_VARIABLE.bSupportRaven == true)
                            {
                                // Raven chipset force to read VID.
                                if (bFirstGetVol)
                                {
                                    List<string> csItem = new List<string>();
                                    bool bCPU1 = false, bCPU2 = false, bCPU3 = false;
                                    bool bOver1 = false, bOver2 = false, bOver3 = false, bOver4 = false;
                                    string csCPU1 = "0", csCPU2 = "0", csCPU3 = "0";
                                    string csOver1 = "0", csOver2 = "0", csOver3 = "0", csOver4 = "0";

                                    // When the override setting is found (bOver1 set by this first
                                    // query), items 2 to 4 of it are read; otherwise items 1 to 3
                                    // of the plain core voltage setting are read. Each GetBIOSC
                                    // call reports through its ref flag whether the item was
                                    // found.
                                    csOver1 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref bOver1, "", "", 1);
                                    // Join on the current thread with a timeout cannot complete
                                    // early, so it blocks this thread for 50 ms (100 ms in the
                                    // other branch) between BIOS queries.
                                    Thread.CurrentThread.Join(50);
                                    if (bOver1)
                                    {
                                        csOver2 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref bOver2, "false", "false", 2);
                                        Thread.CurrentThread.Join(50);
                                        csOver3 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref bOver3, "false", "false", 3);
                                        Thread.CurrentThread.Join(50);
                                        csOver4 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref bOver4, "false", "false", 4);
                                    }
                                    else
                                    {
                                        csCPU1 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "CPU Core Voltage", "Overclocking", ref bCPU1, "", "", 1);
                                        Thread.CurrentThread.Join(100);
                                        csCPU2 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "CPU Core Voltage", "Overclocking", ref bCPU2, "false", "false", 2);
                                        Thread.CurrentThread.Join(100);
                                        csCPU3 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "CPU Core Voltage", "Overclocking", ref bCPU3, "false", "false", 3);
                                        Thread.CurrentThread.Join(100);
                                    }

                                    // The first string that is neither "0" nor "Auto", checked in
                                    // the order CPU1 to CPU3 then Override1 to Override4, is
                                    // converted and multiplied by 10; if none qualifies, or no
                                    // item was found, m_Vol1 is 0. Strings not assigned by a query
                                    // keep their "0" start value and are skipped.
                                    if (bCPU1 || bCPU2 || bCPU3 || bOver1 || bOver2 || bOver3 || bOver4)
                                    {
                                        if (!csCPU1.Equals("0") && !csCPU1.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(csCPU1) * 10;
                                        else if (!csCPU2.Equals("0") && !csCPU2.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(csCPU2) * 10;
                                        else if (!csCPU3.Equals("0") && !csCPU3.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(csCPU3) * 10;
                                        else if (!csOver1.Equals("0") && !csOver1.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(csOver1) * 10;
                                        else if (!csOver2.Equals("0") && !csOver2.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(csOver2) * 10;
                                        else if (!csOver3.Equals("0") && !csOver3.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(csOver3) * 10;
                                        else if (!csOver4.Equals("0") && !csOver4.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(csOver4) * 10;
                                        else
                                            m_Vol1 = 0;
                                    }
                                    else
                                        m_Vol1 = 0;

                                    // Clearing bFirstGetVol makes the BIOS query run once per
                                    // object; later calls without the INI flag return the cached
                                    // m_Vol1.
                                    bFirstGetVol = false;
                                }
                            }
                        }
                        else
                        {
                            // Reads page 0 of VOUT_COMMAND, the same page setVol(6) writes, so
                            // after a write this read returns the written value.
                            m_Vol1 = ir35201.getVolReg(IR35201.COMMAND_CONTROL.VOUT_COMMAND, 0);
                        }

                        // A value not in vt.Vol1 is multiplied by 10 once and looked up again.
                        // Example: a reading of 12500 is not listed, becomes 125000 and is found
                        // at index 29 (Auto at 0, then 90000 plus 1250 per index). A value still
                        // not found leaves pos1 at -1 and m_Vol1 keeps the scaled value.
                        pos1 = vt.Vol1.IndexOf(m_Vol1);
                        if (bNewRead && m_Vol1 > 0 && pos1 < 0)
                        {
                            m_Vol1 *= 10;
                            pos1 = vt.Vol1.IndexOf(m_Vol1);     // update index                      
                        }
                    }
                    vol = m_Vol1;
                    break;
                case 7:
                    if (bHWAction && SystemInfor(7) != "")
                    {
                        // Item 7 reads page 1 of the register that setVol(7) writes; there is no
                        // scaling retry here, so an unlisted value gives pos1 = -1.
                        m_Vol2 = ir35201.getVolReg(IR35201.COMMAND_CONTROL.VOUT_COMMAND, 1);
                        pos1 = vt.Vol2.IndexOf(m_Vol2);
                    }
                    vol = m_Vol2;
                    break;
                case 8:
                    if (bHWAction && SystemInfor(8) != "")
                    {
                        // Reads register 0x1 at the VOL3 address and looks the byte up in
                        // Vol3ToSMBVal, with 0x80 looked up as 0x00. When found, m_Vol3 takes the
                        // Vol3 entry at the same position; for example byte 0x14 gives 85000 in
                        // the table built without the CPU name match.
                        byCPUVidVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, 0x1));
                        if (byCPUVidVal == 0x80) byCPUVidVal = 0x00;

                        pos1 = vt.Vol3ToSMBVal.IndexOf(byCPUVidVal);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    vol = m_Vol3;
                    break;
                case 9:
                    if (bHWAction && SystemInfor(9) != "")
                    {
                        // Register 0x3 at the VOL4 address; 0x80 is looked up as 0x00, which is
                        // index 44, the first entry of the upper segment, 124000.
                        byCPUVidVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x3));
                        if (byCPUVidVal == 0x80) byCPUVidVal = 0x00;

                        pos1 = vt.Vol4ToSMBVal.IndexOf(byCPUVidVal);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    vol = m_Vol4;
                    break;
                case 10:
                    if (bHWAction && SystemInfor(10) != "")
                    {
                        // Register 0x2 at the VOL5 address; byte 0x00 is index 20, the first entry
                        // after the 0x94 to 0x81 segment, 180000.
                        byCPUVidVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 0x2));
                        if (byCPUVidVal == 0x80) byCPUVidVal = 0x00;

                        pos1 = vt.Vol5ToSMBVal.IndexOf(byCPUVidVal);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    vol = m_Vol5;
                    break;
                case 11:
                    if (bHWAction && SystemInfor(11) != "")
                    {
                        // Item 11 uses the Super I/O result itself as the Vol6 index; a value
                        // outside 0 to 507 leaves m_Vol6 unchanged, yet pos1 still holds that
                        // out-of-range value.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();

                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    vol = m_Vol6;
                    break;
                case 17:
                    if (bHWAction && SystemInfor(17) != "")
                    {
                        // A read of 0x80 is looked up as 0x00, index 126 of DDRRef, value 250000.
                        byCPUVidVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, 0x3));
                        if (byCPUVidVal == 0x80) byCPUVidVal = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(byCPUVidVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    vol = m_RefVol1;
                    break;
                case 18:
                    if (bHWAction && SystemInfor(18) != "")
                    {
                        byCPUVidVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, 0x1));
                        // For items 18 and 19 the mapping is reversed: a register value of 0x00 is
                        // looked up as 0x80, the byte buildRefVolTable2 assigns to midvol, and
                        // setVol writes 0x80 back as 0. Example: with midvol 62000 a read of 0
                        // gives index 100 and 62000.
                        if (byCPUVidVal == 0x00) byCPUVidVal = 0x80;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(byCPUVidVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    vol = m_RefVol2;
                    break;
                case 19:
                    if (bHWAction && SystemInfor(19) != "")
                    {
                        byCPUVidVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, 0x2));
                        if (byCPUVidVal == 0x00) byCPUVidVal = 0x80;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(byCPUVidVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    vol = m_RefVol3;
                    break;
                case 20:
                    if (bHWAction && SystemInfor(20) != "")
                    {
                        byCPUVidVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, 0x2));
                        // Item 20 uses the item 17 table but looks up 0x40 as 0x00; every other
                        // byte is looked up unchanged.
                        if (byCPUVidVal == 0x40) byCPUVidVal = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(byCPUVidVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    vol = m_RefVol4;
                    break;
                case 21:
                    if (bHWAction && SystemInfor(21) != "")
                    {
                    }
                    vol = m_RefVol5;
                    break;
                case 22:
                    if (bHWAction && SystemInfor(22) != "")
                    {
                        // A read of 0x80 is looked up as 0x00, index 20 of DDRRef6, value 105000.
                        byCPUVidVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, 0x01));
                        if (byCPUVidVal == 0x80) byCPUVidVal = 0x00;

                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(byCPUVidVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    vol = m_RefVol6;
                    break;
                case 23:
                    if (bHWAction && SystemInfor(23) != "")
                    {
                        // A read of 0x80 is looked up as 0x00, index 2 of DDRRef7, value 250000.
                        byCPUVidVal = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, 0x02));
                        if (byCPUVidVal == 0x80) byCPUVidVal = 0x00;

                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(byCPUVidVal);
                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    vol = m_RefVol7;
                    break;
                case 42:
                    if (bHWAction && SystemInfor(42) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(hw_nvoltage.hw_nVoltage_CPUVcore);
                    }
                    // Monitor items 42 to 48 read the Super I/O voltage selected by a hw_nvoltage
                    // code and multiply it by 100, so after the final division by 100000 a reading
                    // of 1200 is returned as 1.2. Items 43 and 46 double the reading first.
                    vol = m_HWVol1 * 100;
                    break;
                case 43:
                    if (bHWAction && SystemInfor(43) != "")
                    {
                        // Retries while the reading is 0 or negative, up to seven reads in all
                        // (icnt 0 to 6); after the seventh the last value is kept even if it is
                        // still not positive.
                        int icnt = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(hw_nvoltage.hw_nVoltage_DRAM) * 2;
                            if (icnt > 5)
                                break;
                            icnt++;
                        } while (m_HWVol2 <= 0);
                    }
                    vol = m_HWVol2 * 100;
                    break;
                case 44:
                    if (bHWAction && SystemInfor(44) != "")
                    {
                        int icnt = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(hw_nvoltage.hw_nVoltage_CPUVDD1p8);
                            if (icnt > 5)
                                break;
                            icnt++;
                        }while (m_HWVol3 <= 0);
                    }
                    vol = m_HWVol3 * 100;
                    break;
                case 45:
                    if (bHWAction && SystemInfor(45) != "")
                    {
                        int icnt = 0;
                        do
                        { 
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(hw_nvoltage.hw_nVoltage_CPUVDDP);
                            if (icnt > 5)
                                break;
                            icnt++;
                        } while (m_HWVol4 <= 0);
                    }
                    vol = m_HWVol4 * 100;
                    break;
                case 46:
                    if (bHWAction && SystemInfor(46) != "")
                    {
                        int icnt = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(hw_nvoltage.hw_nVoltage_CPUVDD1p8) * 2;
                            if (icnt > 5)
                                break;
                            icnt++;
                        } while (m_HWVol5 <= 0);
                    }
                    vol = m_HWVol5 * 100;
                    break;
                case 47:
                    if (bHWAction && SystemInfor(47) != "")
                    {
                        int icnt = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(hw_nvoltage.hw_nVoltage_CPU);
                            if (icnt > 5)
                                break;
                            icnt++;
                        } while (m_HWVol6 <= 0);
                    }
                    vol = m_HWVol6 *100;
                    break;
                case 48:
                    if (bHWAction && SystemInfor(48) != "")
                    {
                        int icnt = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(hw_nvoltage.hw_nVoltage_CPU);
                            if (icnt > 5)
                                break;
                            icnt++;
                        } while (m_HWVol7 <= 0);
                    }
                    vol = m_HWVol7 * 100;
                    break;               
            }

            // Every case ends here, so vol must hold the value in table units; for example m_Vol4
            // = 124000 returns 1.24f.
            return (vol / 100000);
            #endregion
        }

        /// <summary>
        /// Returns the table index of an item's default value as a double, or -1 when the item has
        /// no case here or the value is not in its table. Defaults are found by value or by
        /// hardware byte, so they depend on the tables built during construction.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            #region
            double defPos = -1;
            switch (Vol)
            {
                case 4:
                    // The multiplier default needs an entry exactly equal to
                    // CPU.GetCPUDefaultRatio().
                    defPos = vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
                    break;
                case 6:
                    // AUTO_VALUE is the first entry of Vol1 and Vol2, so these give 0 once the
                    // tables are built, and -1 when a table was not built because its SystemInfor
                    // text was empty.
                    defPos = vt.Vol1.IndexOf((long)AUTO_VALUE);
                    break;
                case 7:
                    defPos = vt.Vol2.IndexOf((long)AUTO_VALUE);
                    break;
                case 8:
                    defPos = vt.Vol3ToSMBVal.IndexOf(0x00);
                    break;
                case 9:
                    // 121000 sits at index 41 of Vol4: the first segment is 80000 + (172 -
                    // vid)*1000, so vid 0x83 (131) gives 121000 at position 172 - 131.
                    defPos = vt.Vol4.IndexOf(121000);
                    break;
                case 10:
                    defPos = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case 11:
                    // 150000 is entry 200 of Vol6, since ((200-200)*400 + 90000)*5/3 = 150000.
                    defPos = vt.Vol6.IndexOf(150000);
                    break;
                case 17:
                    // Byte 0x00 follows the 126-entry 0xFE to 0x81 segment, so the default for
                    // items 17 and 20 is index 126, value 250000.
                    defPos = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case 18:
                case 19:
                    // Byte 0x80 starts the upper segment of DDRRef2, whose value is midvol, so the
                    // default is half the Vol4 value read during construction; with maxIndex 100
                    // it is index 100.
                    defPos = vt.DDRRef2ToSMBVal.IndexOf(0x80);
                    break;
                case 20:
                    defPos = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case 21:
                    defPos = vt.DDRRef5ToSMBVal.IndexOf(0x00);
                    break;
                case 22:
                    // For item 22 byte 0x00 is index 20 (105000), and for item 23 it is index 2
                    // (250000).
                    defPos = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case 23:
                    defPos = vt.DDRRef7ToSMBVal.IndexOf(0x00);
                    break;
            }

            return defPos;
            #endregion
        }

        /// <summary>
        /// Tells whether the entry at pos in an item's table is at or above its upper limit; items
        /// 11 and 20 to 23 use a strict greater-than instead. pos must be a valid index of that
        /// table, or the indexer throws; item 5 and codes without a case return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            #region
            bool bWarningLevel = false;
            switch (Vtype)
            {
                case 5:
                    break;
                case 6:
                    // Example: Vol1 index 49 holds 150000, equal to Vol1_Upper, so it counts as a
                    // warning level; index 0, the AUTO_VALUE -1, never does.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bWarningLevel = true;
                    else
                        bWarningLevel = false;
                    break;
                case 7:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bWarningLevel = true;
                    else
                        bWarningLevel = false;
                    break;
                case 8:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bWarningLevel = true;
                    else
                        bWarningLevel = false;
                    break;
                case 9:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bWarningLevel = true;
                    else
                        bWarningLevel = false;
                    break;
                case 10:
                    if (vt.Vol5[pos] >= (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bWarningLevel = true;
                    else
                        bWarningLevel = false;
                    break;
                case 11:
                    // Vol6 entry 345 is (145*400 + 90000)*5/3 = 246666, under 247100; entry 346 is
                    // 148400*5/3 = 247333, so warnings start at index 346.
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bWarningLevel = true;
                    else
                        bWarningLevel = false;
                    break;
                case 17:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWarningLevel = true;
                    else
                        bWarningLevel = false;
                    break;
                case 18:
                case 19:
                    // With midvol 62000, DDRRef2 position p of the lower segment is 12000 + 500p,
                    // so positions from 97 (60500) onward meet RefVol2_Upper.
                    if (((int)vt.DDRRef2[pos]) >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bWarningLevel = true;
                    else
                        bWarningLevel = false;
                    break;
                case 20:
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWarningLevel = true;
                    else
                        bWarningLevel = false;
                    break;
                case 21:
                    if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol5_Upper)
                        bWarningLevel = true;
                    else
                        bWarningLevel = false;
                    break;
                case 22:
                    if (vt.DDRRef6[pos] > (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bWarningLevel = true;
                    else
                        bWarningLevel = false;
                    break;
                case 23:
                    if (vt.DDRRef7[pos] > (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bWarningLevel = true;
                    else
                        bWarningLevel = false;
                    break;
            }

            return bWarningLevel;
            #endregion
        }

        /// <summary>
        /// Sets the index range offered without warning. For FSB it uses exact matches of the two
        /// limits, falling back to the whole table. For voltages minIndex is 0 (except Vol6), and
        /// maxIndex is the entry ranked first by GetVoltageDiscount against the upper limit;
        /// OrderBy is stable, so ties go to the earliest entry. First() throws on an empty table,
        /// so the item's table must have been built. Codes without a case leave both refs
        /// unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            #region
            switch (Vtype)
            {
                case 5:
                    // IndexOf needs exact float matches of 100 and 110 in vt.FSB; a missing lower
                    // limit gives 0 and a missing upper limit gives the last index.
                    minIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case 6:
                    // The selected entry is converted to int and located again with IndexOf, so
                    // duplicate values resolve to their first position; if the lookup fails,
                    // maxIndex falls back to 0.
                    int iProtectVol = (int)(from p in vt.Vol1 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p) select p).First();
                    if ((vt.Vol1.IndexOf(iProtectVol)) > -1)
                        maxIndex = vt.Vol1.IndexOf(iProtectVol);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case 7:
                    int iProtectVol2 = (int)(from p in vt.Vol2 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol2_Upper, p) select p).First();
                    if ((vt.Vol2.IndexOf(iProtectVol2)) > -1)
                        maxIndex = vt.Vol2.IndexOf(iProtectVol2);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case 8:
                    int iProtectVol3 = (int)(from p in vt.Vol3 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p) select p).First();
                    if ((vt.Vol3.IndexOf(iProtectVol3)) > -1)
                        maxIndex = vt.Vol3.IndexOf(iProtectVol3);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case 9:
                    int iProtectVol4 = (int)(from p in vt.Vol4 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p) select p).First();
                    if ((vt.Vol4.IndexOf(iProtectVol4)) > -1)
                        maxIndex = vt.Vol4.IndexOf(iProtectVol4);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case 10:
                     int iProtectVol5 = (int)(from p in vt.Vol5 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p) select p).First();
                    if ((vt.Vol5.IndexOf(iProtectVol5)) > -1)
                        maxIndex = vt.Vol5.IndexOf(iProtectVol5);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case 11:
                    int iProtectVol6 = (int)(from p in vt.Vol6 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p) select p).First();
                    if ((vt.Vol6.IndexOf(iProtectVol6)) > -1)
                        maxIndex = vt.Vol6.IndexOf(iProtectVol6);
                    else
                        maxIndex = 0;
                    // Vol6 is the only voltage item whose minIndex comes from a lower limit
                    // (110800), chosen the same way as the upper bound.
                    iProtectVol6 = (int)(from p in vt.Vol6 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Lower, p) select p).First();
                    if ((vt.Vol6.IndexOf(iProtectVol6)) > -1)
                        minIndex = vt.Vol6.IndexOf(iProtectVol6);
                    else
                        minIndex = 0;
                    break;
                case 17:
                    int iProtectRefVol = (int)(from p in vt.DDRRef orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p) select p).First();
                    if ((vt.DDRRef.IndexOf(iProtectRefVol)) > -1)
                        maxIndex = vt.DDRRef.IndexOf(iProtectRefVol);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case 18:
                case 19:
                    int iProtectRef2Vol = (int)(from p in vt.DDRRef2 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p) select p).First();
                    if ((vt.DDRRef2.IndexOf(iProtectRef2Vol)) > -1)
                        maxIndex = vt.DDRRef2.IndexOf(iProtectRef2Vol);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case 20:
                    int iProtectRefVol2 = (int)(from p in vt.DDRRef orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p) select p).First();
                    if ((vt.DDRRef.IndexOf(iProtectRefVol2)) > -1)
                        maxIndex = vt.DDRRef.IndexOf(iProtectRefVol2);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case 21:
                    int iProtectRefVol3 = (int)(from p in vt.DDRRef5 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p) select p).First();
                    if ((vt.DDRRef5.IndexOf(iProtectRefVol3)) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(iProtectRefVol3);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case 22:
                    int iProtectRefVol4 = (int)(from p in vt.DDRRef6 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p) select p).First();
                    if ((vt.DDRRef6.IndexOf(iProtectRefVol4)) > -1)
                        maxIndex = vt.DDRRef6.IndexOf(iProtectRefVol4);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
                case 23:
                    int iProtectRefVol5 = (int)(from p in vt.DDRRef7 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p) select p).First();
                    if ((vt.DDRRef7.IndexOf(iProtectRefVol5)) > -1)
                        maxIndex = vt.DDRRef7.IndexOf(iProtectRefVol5);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;
            }
            #endregion
        }

        #region buildVolTable
        /// <summary>
        /// Builds vt.Vol1 as AUTO_VALUE followed by 90000 to 150000 in steps of 1250. nIdx advances
        /// by 2, so 6250*nIdx/10 adds exactly 1250 per step with no remainder, giving 49 voltages
        /// and 50 entries with Auto. The loop stops only when a value equals maxVol exactly, so
        /// maxVol - minVol must stay a multiple of 1250.
        /// </summary>
        private void buildVolTable1()
        {
            #region
            //  Minimum Voltage : 0.9000, Maximum Voltage : 1.5000
            int minVol = 90000;
            int maxVol = (int)VOLTAGE_THRESHOLD.Vol1_Upper;

            int nIdx = 0;
            long nVolValue = 0;

            // auto voltage method
            vt.Vol1.Add(AUTO_VALUE);

            do
            {
                // Integer arithmetic: nIdx = 4 gives 90000 + 25000/10 = 92500.
                nVolValue = minVol + 6250 * nIdx / 10;
                vt.Vol1.Add(nVolValue);
                nIdx += 2;
            } while (nVolValue != maxVol);
            #endregion
        }

        /// <summary>
        /// Same scheme as buildVolTable1 but ending at 130000: 33 voltages from 90000 in 1250 steps
        /// plus the Auto entry, 34 in all, with the same exact-match stop.
        /// </summary>
        private void buildVolTable2()
        {
            #region
            //  Minimum Voltage : 0.9000, Maximum Voltage : 1.3000
            int minVol = 90000;
            int maxVol = 130000;

            int nIdx = 0;
            long nVolValue = 0;

            // auto voltage method
            vt.Vol2.Add(AUTO_VALUE);

            do
            {
                nVolValue = minVol + 6250 * nIdx / 10;
                vt.Vol2.Add(nVolValue);
                nIdx += 2;
            } while (nVolValue != maxVol);
            #endregion
        }

        /// <summary>
        /// Fills Vol3ToSMBVal and Vol3 together, one voltage per hardware byte, in two linear
        /// segments. By default bytes 0x14 down to 0x01 give 85000 to 104000 and bytes 0x80 to 0xAD
        /// give 105000 to 150000, 1000 per byte, 66 entries. When the CPU name matches either
        /// string tested below, bytes 0x05 to 0x01 give 85000 to 89000 and 0x80 to 0xBC give 90000
        /// to 150000, also 66 entries.
        /// </summary>
        private void buildVolTable3()
        {
            #region
            long minIdx = 0x14;
            long midIdx = 0x01;
            long minMilliVol = 85000;        // mV
            long midMilliVol = 104000;       // mV
            long maxIdx = 0x80;
            long maxIdx2 = 0xAD;
            long maxMilliVol = 105000;       // mV
            long maxMilliVol2 = 150000;

            if(MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                minIdx = 0x05;
                midIdx = 0x01;
                minMilliVol = 85000;        // mV
                midMilliVol = 89000;       // mV
                maxIdx = 0x80;
                maxIdx2 = 0xBC;
                maxMilliVol = 90000;       // mV
                maxMilliVol2 = 150000;
            }
          
            for (int vid = (int)minIdx; vid >= midIdx; vid--)
            {
                vt.Vol3ToSMBVal.Add(vid);
                // Linear interpolation between the segment ends: with the default values vid 0x0A
                // gives 85000 + |(10-20)*19000/(1-20)| = 85000 + 10000 = 95000. Numerator and
                // denominator are both negative, so the quotient is already positive before
                // Math.Abs.
                vt.Vol3.Add(minMilliVol + (Math.Abs(((vid - minIdx) * (midMilliVol - minMilliVol)) / (midIdx - minIdx))));
            }

            for (int vid = (int)maxIdx; vid <= maxIdx2; vid++)
            {
                vt.Vol3ToSMBVal.Add(vid);
                // Upper segment: with the default values vid 0x90 (144) gives 105000 +
                // (144-128)*45000/45 = 121000.
                vt.Vol3.Add(maxMilliVol + (Math.Abs(((vid - maxIdx) * (maxMilliVol2 - maxMilliVol)) / (maxIdx2 - maxIdx))));
            }
            #endregion
        }

        /// <summary>
        /// Vol4 table: bytes 0xAC down to 0x81 give 80000 to 123000 and bytes 0x00 to 0x4C give
        /// 124000 to 200000, 1000 per byte, 121 entries in all.
        /// </summary>
        private void buildVolTable4()
        {
            #region
            lock (thisLock)
            {
                if (!bBuildVol4)
                {
                    bBuildVol4 = true;
                    //  default = 1.21, Minimum Voltage : 0.8000, Maximum Voltage : 2.0000
                    for (int vid = 0xAC; vid >= 0x81; vid--)
                    {
                        vt.Vol4ToSMBVal.Add(vid);
                        // vid 0x81 (129) gives 80000 + (172-129)*1000 = 123000, the last entry of
                        // this segment, at index 43.
                        vt.Vol4.Add(80000 + (Math.Abs(((vid - 0xAC) * (123000 - 80000)) / (0xAC - 0x81))));
                    }

                    for (int vid = 0x00; vid <= 0x4C; vid++)
                    {
                        vt.Vol4ToSMBVal.Add(vid);
                        // vid 0x4C (76) gives 124000 + 76*76000/76 = 200000, the final entry, at
                        // index 120.
                        vt.Vol4.Add(124000 + (Math.Abs(((vid - 0x00) * (200000 - 124000)) / (0x4C - 0x00))));
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Vol5: bytes 0x94 down to 0x81 give 160000 to 179000 and 0x00 to 0x3C give 180000 to
        /// 240000, 1000 per byte, 81 entries; the bytes are stored through Convert.ToByte.
        /// </summary>
        private void buildVolTable5()
        {
            #region
            //  Minimum Voltage : 1.6000, Maximum Voltage : 2.4000
            for (int vid = 0x94; vid >= 0x81; vid--)
            {
                vt.Vol5ToSMBVal.Add(Convert.ToByte(vid));
                vt.Vol5.Add(160000 + (Math.Abs(((vid - 0x94) * (179000 - 160000)) / (0x94 - 0x81))));
            }

            for (int vid = 0x00; vid <= 0x3C; vid++)
            {
                vt.Vol5ToSMBVal.Add(Convert.ToByte(vid));
                vt.Vol5.Add(180000 + (Math.Abs(((vid - 0x00) * (240000 - 180000)) / (0x3C - 0))));
            }
            #endregion
        }

        /// <summary>
        /// Vol6 has no byte list, because getVol(11) uses the Super I/O result as the index itself.
        /// Entry i is ((i-200)*400 + 90000)*5/3 with long integer division, so i = 0 gives 16666, i
        /// = 200 gives 150000 and i = 507 gives 354666; each step adds 666 or 667.
        /// </summary>
        private void buildVolTable6()
        {
            #region
            long slope = 90000;             // Desired milli-Volts in X intercept
            long yIntercept = 400;          // Desired increments of volts in milli-Volts

            long volOut;
            for (int i = 0; i < 508; i++)           // IMON
            {
                // The (i - 200) term is negative below 200; since yIntercept is long the whole
                // expression is long, and the division truncates toward zero.
                volOut = (long)((((i - 200) * yIntercept) + (long)slope) * 5) / 3;
                vt.Vol6.Add(volOut);
            }
            #endregion
        }

        /// <summary>
        /// DDRRef for items 17 and 20: bytes 0xFE down to 0x81 give 124000 to 249000 and 0x00 to
        /// 0x32 give 250000 to 300000, 1000 per byte, 177 entries.
        /// </summary>
        private void buildRefVolTable()
        {
            #region
            //  Minimum Voltage : 1.2400, Maximum Voltage : 3.0000
            for (int vid = 0xFE; vid >= 0x81; vid--)
            {
                vt.DDRRefToSMBVal.Add(vid);
                vt.DDRRef.Add(124000 + (Math.Abs(((vid - 0xFe) * (249000 - 124000)) / (0xFe - 0x81))));
            }

            for (int vid = 0x00; vid <= 0x32; vid++)
            {
                vt.DDRRefToSMBVal.Add(vid);
                vt.DDRRef.Add(250000 + (Math.Abs(((vid - 0x00) * (300000 - 250000)) / (0x32 - 0x00))));
            }
            #endregion
        }

        /// <summary>
        /// Rebuilds DDRRef2 around half the current Vol4 value read from hardware. The lower
        /// segment runs from 12000 up to midvol - 500 in 500 steps against bytes maxIndex down to
        /// 1; the upper segment runs from midvol at byte 0x80 up to 123500. Example: Vol4 reads
        /// 124000, so midvol is 62000, maxIndex 100 and the upper bytes run 0x80 to 251, 224
        /// entries in all.
        /// </summary>
        private void buildRefVolTable2()
        {
            #region
            int vol4Pos = 0;
            // buildVolTable4 tests its flag under the lock, so the lists are filled once.
            buildVolTable4();
            // During construction this is a real SMBus read; if SystemInfor(9) is empty no read
            // happens and vol4Pos stays 0.
            getVol(0x09, ref vol4Pos, true);        // get Vol4 position index

            // A found position uses half that Vol4 entry and -1 falls back to 60000; with vol4Pos
            // 0 and no read this is 80000/2 = 40000.
            long volDefault = vol4Pos >= 0 ? (vt.Vol4[vol4Pos]) / 2 : 120000 / 2;
            long minvol = 1;
            long zeroIndex = 0x80;
            long midvol = volDefault;

            // Both lists are cleared so a repeated call replaces the table instead of appending a
            // second copy.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            long minRef = midvol - 500;
            long converMinVol = 12000;
            // The number of 500 steps from 12000 to minRef, plus one: with minRef 61500,
            // (61500-12000)/500 + 1 = 100. The division drops any remainder, so a midvol off a 500
            // boundary makes the steps slightly wider, for example 502 or 503 for midvol 62250.
            int maxIndex = (int)((minRef - converMinVol) / 500) + 1;
            int index;

            for (index = maxIndex; index >= minvol; index--)
            {
                // Bytes above 0x7F are stored as 0x7F, which happens when midvol is 76000 or more;
                // several entries then share 0x7F, and IndexOf in getVol finds only the first.
                vt.DDRRef2ToSMBVal.Add(index > 0x7F ? 0x7F : index);
                // Position p of this segment (index = maxIndex - p) holds 12000 +
                // p*(minRef-12000)/(maxIndex-1); with the example values that is 12000 + 500p,
                // ending at 61500 for byte 1.
                vt.DDRRef2.Add(converMinVol + (Math.Abs(((index - maxIndex) * (minRef - converMinVol)) / (minvol - maxIndex))));
            }

            long converMaxVol = 123500;
            // mid_index is 0x80 plus the number of 500 steps from midvol to 123500:
            // (123500-62000)/500 + 128 = 251 in the example. It passes the 0xFE clamp only when
            // midvol is 60000 or less, as with the fallback or a Vol4 value of 120000 or below.
            int mid_index = (int)((converMaxVol - midvol) / 500) + (int)zeroIndex;
            for (index = (int)zeroIndex; index <= mid_index; index++)
            {
                vt.DDRRef2ToSMBVal.Add(index > 0xfe ? 0xfe : index);
                // Byte 0x80 maps to midvol itself; in the example each following byte adds 500,
                // reaching 123500 at byte 251.
                vt.DDRRef2.Add(midvol + (Math.Abs(((index - zeroIndex) * (converMaxVol - midvol)) / (mid_index - zeroIndex))));
            }

            #endregion
        }

        /// <summary>
        /// Fills DDRRef3ToSMBVal and DDRRef3: bytes 0x60 down to 0x01 give 12000 to 59500 and 0x80
        /// to 0xFF give 60000 to 123500, 500 per byte, 224 entries.
        /// </summary>
        private void buildRefVolTable3()
        {
            #region
            for (int vid = 0x60; vid >= 0x01; vid--)
            {
                vt.DDRRef3ToSMBVal.Add(vid);
                vt.DDRRef3.Add(12000 + (Math.Abs(((vid - 0x60) * (59500 - 12000)) / (0x60 - 0x01))));
            }

            for (int vid = 0x80; vid <= 0xFF; vid++)
            {
                vt.DDRRef3ToSMBVal.Add(vid);
                vt.DDRRef3.Add(60000 + (Math.Abs(((vid - 0x80) * (123500 - 60000)) / (0xff - 0x80))));
            }
            #endregion
        }

        private void buildRefVolTable5()
        {
            #region
            #endregion
        }

        /// <summary>
        /// DDRRef6 for item 22: bytes 0x94 down to 0x81 give 85000 to 104000 and 0x00 to 0x2D give
        /// 105000 to 150000, 1000 per byte, 66 entries.
        /// </summary>
        private void buildRefVolTable6()
        {
            #region
            for (int vid = 0x94; vid >= 0x81; vid--)
            {
                vt.DDRRef6ToSMBVal.Add(vid);
                vt.DDRRef6.Add(85000 + (Math.Abs(((vid - 0x94) * (104000 - 85000)) / (0x94 - 0x81))));
            }

            for (int vid = 0x00; vid <= 0x2D; vid++)
            {
                vt.DDRRef6ToSMBVal.Add(vid);
                vt.DDRRef6.Add(105000 + (Math.Abs(((vid - 0x00) * (150000 - 105000)) / (0x2D - 0x00))));
            }
            #endregion
        }

        /// <summary>
        /// DDRRef7 for item 23 has eight entries: 0x82 gives 230000, 0x81 gives 240000, then 0x00
        /// to 0x05 give 250000 to 300000 in steps of 10000.
        /// </summary>
        private void buildRefVolTable7()
        {
            #region
            for (int vid = 0x82; vid >= 0x81; vid--)
            {
                vt.DDRRef7ToSMBVal.Add(vid);
                vt.DDRRef7.Add(230000 + (Math.Abs(((vid - 0x82) * (240000 - 230000)) / (0x82 - 0x81))));
            }

            for (int vid = 0x00; vid <= 0x05; vid++)
            {
                vt.DDRRef7ToSMBVal.Add(vid);
                vt.DDRRef7.Add(250000 + (Math.Abs(((vid - 0x00) * (300000 - 250000)) / (0x05 - 0x00))));
            }
            #endregion
        }

        #endregion

        /// <summary>
        /// Sends one item code to its table builder; the constructor's parallel loop calls it once
        /// per code. Voltage tables are built only when SystemInfor returns text for the same code,
        /// so for an absent item the lists stay empty and getWarningLevel must not be called for
        /// it, since First() throws on an empty table.
        /// </summary>
        private void buildTable(int Vol)
        {
            #region
            switch(Vol)
            {
                case 0x00:      // GPU
                    // The CPU object fills the ratio, multiplier and FSB tables through ref
                    // arguments, with no SystemInfor check.
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 0x04:
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor(101).ToUpper() == "Z68");
                    break;
                case 0x05:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 0x06:      // VLC1
                    if (SystemInfor(6) != "")
                        buildVolTable1();
                    break;
                case 0x07:      // VLC2
                    if (SystemInfor(7) != "")
                        buildVolTable2();
                    break;
                case 0x08:      // SVID
                    if (SystemInfor(8) != "")
                        buildVolTable3();
                    break;
                case 0x09:
                    if (SystemInfor(9) != "")
                        buildVolTable4();
                    break;
                case 0x0A:      // SVID 2
                    if (SystemInfor(10) != "")
                        buildVolTable5();
                    break;
                case 0x0B:      // IMON
                    if (SystemInfor(11) != "")
                        buildVolTable6();
                    break;
                case 17:      // SVID-VDDSB
                    if (SystemInfor(17) != "")
                        buildRefVolTable();
                    break;
                case 18:      // CPUNB/SOC
                    // buildRefVolTable2 reads hardware through getVol(9), so the item 18 table
                    // reflects the Vol4 setting at construction time and follows later Vol4
                    // changes only if it is rebuilt.
                    if (SystemInfor(18) != "")
                        buildRefVolTable2();
                    break;

                case 19:      // CPUVDD1P8
                    if (SystemInfor(19) != "")
                        buildRefVolTable3();
                    break;
                case 21:      // UNUSED
                    if (SystemInfor(21) != "")
                        buildRefVolTable5();
                    break;
                case 22:      // DRAM +
                    if (SystemInfor(22) != "")
                        buildRefVolTable6();
                    break;
                case 23:      // DRAM -
                    if (SystemInfor(23) != "")
                        buildRefVolTable7();
                    break;
                // Adds fan thresholds from "100 rpm" to "5000 rpm" in steps of 100, 50 strings.
                case 33:
                    string strTemp;
                    for (int i = 1; i <= 50; i++)
                    {
                        strTemp = i * 100 + " rpm";
                        csFanThreshold.Add(strTemp);
                    }
                    break;
                // Codes 59 and 60 share this body; each call appends "100", "75", "50" and "25" to
                // csFanCtl, which getVolCount lists for the fan codes.
                case 59:
                case 60:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
            #endregion
        }

        /// <summary>
        /// Writes the table entry at pos to hardware for one item. Items 6 and 7 go through the
        /// VOUT_COMMAND object as pages 0 and 1; the SMBus items write the byte from the matching
        /// ToSMBVal list, not the voltage. pos must be a valid index of that list, normally taken
        /// from getVolCount's order. Items 11 and 21 and unlisted codes do nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            #region
            switch(Vol)
            {
                case 6:     // VLC1
                    if (SystemInfor(6) != "")
                    {
                        // Position 0 of Vol1 is AUTO_VALUE, so that position passes -1 to
                        // setVolReg.
                        ir35201.setVolReg(IR35201.COMMAND_CONTROL.VOUT_COMMAND, (int)vt.Vol1[pos], 0);
                        // Recording "on" makes every later getVol(6), including in later runs,
                        // read the register back instead of the BIOS values.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case 7:     // VLC2
                    if (SystemInfor(7) != "")
                        ir35201.setVolReg(IR35201.COMMAND_CONTROL.VOUT_COMMAND, (int)vt.Vol2[pos], 1);
                    break;
                case 8:     // SVID
                    if (SystemInfor(8) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, 0x1, vt.Vol3ToSMBVal[pos]);
                    break;
                case 9:     // VDDCR_SOC
                    if (SystemInfor(9) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, 0x03, vt.Vol4ToSMBVal[pos]);
                    break;
                case 10:        // SVID 2
                    if (SystemInfor(10) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, 0x02, vt.Vol5ToSMBVal[pos]);
                    break;
                case 11:
                    break;
                case 17:        // SVID-VDDSB
                    // For items 17 to 19 the GPIO call runs before the SystemInfor check, so it
                    // happens even when the write itself is skipped.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x3, 0, -1, -1, -1);

                    if (SystemInfor(17) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, 0x3, vt.DDRRefToSMBVal[pos] == 0x80 ? 0 : vt.DDRRefToSMBVal[pos]);
                    break;
                case 18:        // CPUNB/SOC
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x3, 0, -1, -1, -1);
                    // A table byte of 0x80 is written as 0, the inverse of getVol looking up a
                    // register value of 0x00 as 0x80 for items 18 and 19.
                    if (SystemInfor(18) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, 0x1, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 19:        // CPUVDD1P8
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 0x3, 0, -1, -1, -1);
                    if (SystemInfor(19) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, 0x2, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 20:        // VDDG
                    if (SystemInfor(20) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, 0x2, vt.DDRRefToSMBVal[pos]);
                    break;
                case 21:
                    break;
                case 22:
                    if (SystemInfor(22) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, 0x01, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case 23:
                    if (SystemInfor(23) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV, 0x02, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef7ToSMBVal[pos]);
                    break;
            }
            #endregion
        }

        /// <summary>
        /// Returns a label or flag for each SYSTEMINFOR code, and an empty string when the board
        /// lacks the feature; the voltage cases of buildTable, getVol and setVol test that string
        /// before acting. Codes with no case, or whose case assigns nothing, also return an empty
        /// string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            #region
            string cs_temp = "";
            byte available = 0;
            switch (info)
            {
                case (int)SYSTEMINFOR.VENDOR:
                    cs_temp = "AMD";
                    break;
                case (int)SYSTEMINFOR.SYSTEM:
                    cs_temp = sMB;
                    break;
                case (int)SYSTEMINFOR.VENDOR_IS_VARIABLE:
                    cs_temp = "AMD";
                    break;
                case (int)SYSTEMINFOR.SUB_SYSTEM:
                    cs_temp = sMB;
                    break;
                case (int)SYSTEMINFOR.HW_MONITOR_1:
                    cs_temp = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.HW_MONITOR_2:
                    cs_temp = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.RATIO_CTL:
                    // The ratio control is offered only on the two 64-bit Windows versions tested
                    // here, and even then not when the CPU name or board name matches the strings
                    // in the inner test; otherwise the result is empty.
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                        cs_temp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320")) ? "" : "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.VIDEOMEMORY_CTL: //VIA SKIP item
                    break;
                case (int)SYSTEMINFOR.VOLT_FUNC_ENABLE:
                    break;
                case (int)SYSTEMINFOR.REFRESH_VOLT:
                    break;
                case (int)SYSTEMINFOR.DRAM_PROTECT:
                    break;
                case (int)SYSTEMINFOR.VOL_CONTROL_1:
                    cs_temp = "CPU Core voltage";
                    break;
                case (int)SYSTEMINFOR.VOL_CONTROL_2:
                    cs_temp = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.VOL_CONTROL_3:
                    cs_temp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case (int)SYSTEMINFOR.VOL_CONTROL_4:
                    cs_temp = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.VOL_CONTROL_5:
                    cs_temp = "CPU 1P8 voltage";
                    break;
                case (int)SYSTEMINFOR.VOL_CONTROL_6:
                    break;
                case (int)SYSTEMINFOR.VOL_CONTROL_REF1:
                    cs_temp = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.VOL_CONTROL_REF2:
                    break;
                case (int)SYSTEMINFOR.VOL_CONTROL_REF3:
                    break;
                case (int)SYSTEMINFOR.VOL_CONTROL_REF4:
                    break;
                case (int)SYSTEMINFOR.VOL_CONTROL_REF5:
                    break;
                case (int)SYSTEMINFOR.VOL_CONTROL_REF6:
                    break;
                case (int)SYSTEMINFOR.VOL_CONTROL_REF7:
                    break;
                case (int)SYSTEMINFOR.VOL_CONTROL_REF8:
                    break;
                case (int)SYSTEMINFOR.VOL_MONITOR_1:
                    break;
                case (int)SYSTEMINFOR.VOL_MONITOR_2:
                    cs_temp = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.VOL_MONITOR_3:
                    cs_temp = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.VOL_MONITOR_4:
                    cs_temp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case (int)SYSTEMINFOR.VOL_MONITOR_5:
                    break;
                case (int)SYSTEMINFOR.VOL_MONITOR_6:
                    break;
                case (int)SYSTEMINFOR.GET_HW_MONITOR_INFO:
                    break;
                case (int)SYSTEMINFOR.FAN_SPEED_CTRL_1:
                    cs_temp = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_SPEED_CTRL_2:
                    break;
                case (int)SYSTEMINFOR.FAN_SPEED_CTRL_3:
                    cs_temp = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.FAN_SPEED_CTRL_4:
                    break;
                case (int)SYSTEMINFOR.FAN_SPEED_CTRL_5:
                    break;
                case (int)SYSTEMINFOR.FAN_SPEED_CTRL_6:
                    break;
                case (int)SYSTEMINFOR.PWM_SUPPORT_1:
                    cs_temp = "1";
                    break;
                case (int)SYSTEMINFOR.PWM_SUPPORT_6:
                    cs_temp = "1";
                    break;
                case (int)SYSTEMINFOR.PWM_SUPPORT_7:
                    cs_temp = (sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "" : "1";
                    break;
                case (int)SYSTEMINFOR.PWM_TEMP_MAPPING:
                    break;
                case (int)SYSTEMINFOR.PWM_TEMP_MAPPING_NAME_1:
                    cs_temp = "CPU";
                    break;
                case (int)SYSTEMINFOR.PWM_TEMP_MAPPING_NAME_9:
                    break;
                case (int)SYSTEMINFOR.PWM_TEMP_MAPPING_NAME_7:
                    cs_temp = "System";
                    break;
                case (int)SYSTEMINFOR.PWM_TEMP_MAPPING_NAME_7_TIPS:
                    cs_temp = "";
                    break;
                case (int)SYSTEMINFOR.CPU_TYPE:
                    cs_temp = "Intel";
                    break;
                case (int)SYSTEMINFOR.LAN_CONTROLLER_ID:
                    break;
                case (int)SYSTEMINFOR.LAN:
                    cs_temp = "Realtek";
                    break;
                case (int)SYSTEMINFOR.EC_TYPE_1:
                    cs_temp = "1";
                    break;
                case (int)SYSTEMINFOR.NEW_FAN_MODE:
                    // The get_NewBios result is converted to a byte and bit 7 decides the flag:
                    // 0x80 or above gives "1", anything lower gives an empty string.
                    available = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    cs_temp = ((available >> 0x07) == 1) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.NEW_FAN_MODE_FLAP:
                    available = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Only bit 6 of the flag byte is kept, so 0x40 or 0xC0 gives "1" and 0x80
                    // gives an empty string.
                    available = (byte)(available & 0x40);
                    cs_temp = ((available >> 6) == 1) ? "1" : "";
                    break;
            }

            return cs_temp;
            #endregion
        }

        /// <summary>
        /// Maps a PCI_Function_OC_Item code to localized text through App.Current.FindResource,
        /// which throws if the key is missing, and returns an empty string for codes with no text.
        /// The fan entries are fixed English strings, not resources.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            #region
            string cs_temp = "";
            switch (info)
            {
                case (int)PCI_Function_OC_Item.VOL_CONTROL_1:
                    cs_temp = (string)App.Current.FindResource("m_CPUCore_V");
                    break;
                case (int)PCI_Function_OC_Item.VOL_CONTROL_2:
                    cs_temp = (string)App.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)PCI_Function_OC_Item.VOL_CONTROL_3:
                    cs_temp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)App.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)PCI_Function_OC_Item.VOL_CONTROL_4:
                    cs_temp = (string)App.Current.FindResource("m_DRAM_V");
                    break;
                case (int)PCI_Function_OC_Item.VOL_CONTROL_5:
                    cs_temp = (string)App.Current.FindResource("m_CPU1P8_V");
                    break;
                case (int)PCI_Function_OC_Item.VOL_CONTROL_6:
                    break;
                case (int)PCI_Function_OC_Item.VOL_CONTROL_REF1:
                    break;
                case (int)PCI_Function_OC_Item.VOL_CONTROL_REF2:
                    break;
                case (int)PCI_Function_OC_Item.VOL_CONTROL_REF3:
                    break;
                case (int)PCI_Function_OC_Item.VOL_CONTROL_REF4:
                    break;
                case (int)PCI_Function_OC_Item.VOL_CONTROL_REF5:
                    break;
                case (int)PCI_Function_OC_Item.VOL_CONTROL_REF6:
                    break;
                case (int)PCI_Function_OC_Item.VOL_CONTROL_REF7:
                    break;
                case (int)PCI_Function_OC_Item.VOL_MONITOR_1:
                    break;
                case (int)PCI_Function_OC_Item.VOL_MONITOR_2:
                    cs_temp = (string)App.Current.FindResource("m_DRAM_V");
                    break;
                case (int)PCI_Function_OC_Item.VOL_MONITOR_3:
                    cs_temp = (string)App.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)PCI_Function_OC_Item.VOL_MONITOR_4:
                    cs_temp = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)App.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)PCI_Function_OC_Item.VOL_MONITOR_5:
                    break;
                case (int)PCI_Function_OC_Item.VOL_MONITOR_6:
                    break;
                case (int)PCI_Function_OC_Item.FAN_SPEED_CTRL_1:
                    cs_temp = "CPU fan 1";
                    break;
                case (int)PCI_Function_OC_Item.FAN_SPEED_CTRL_2:
                    break;
                case (int)PCI_Function_OC_Item.FAN_SPEED_CTRL_3:
                    cs_temp = "SYS fan 1";
                    break;
                case (int)PCI_Function_OC_Item.FAN_SPEED_CTRL_4:
                    break;
                case (int)PCI_Function_OC_Item.FAN_SPEED_CTRL_5:
                    break;
                case (int)PCI_Function_OC_Item.FAN_SPEED_CTRL_6:
                    break;
                case (int)PCI_Function_OC_Item.PWM_TEMP_MAPPING_NAME_1:
                    cs_temp = (string)App.Current.FindResource("m_CPU");
                    break;
                case (int)PCI_Function_OC_Item.PWM_TEMP_MAPPING_NAME_7:
                    break;
                case (int)PCI_Function_OC_Item.PWM_TEMP_MAPPING_NAME_2:
                    cs_temp = (string)App.Current.FindResource("m_SYS");
                    break;
                case (int)PCI_Function_OC_Item.PWM_TEMP_MAPPING_NAME_20:
                    break;
            }

            return cs_temp;
            #endregion
        }
        /// <summary>
        /// Codes for OC_HW_Item, numbered consecutively from 2700000 in declaration order, so
        /// inserting a member shifts the value of every member after it.
        /// </summary>
        public enum PCI_Function_OC_Item
        {
            VOL_CONTROL_1 = 2700000,
            VOL_CONTROL_2,
            VOL_CONTROL_3,
            VOL_CONTROL_4,
            VOL_CONTROL_5,
            VOL_CONTROL_6,
            VOL_CONTROL_REF1,
            VOL_CONTROL_REF2,
            VOL_CONTROL_REF3,
            VOL_CONTROL_REF4,
            VOL_CONTROL_REF5,
            VOL_CONTROL_REF6,
            VOL_CONTROL_REF7,
            VOL_MONITOR_1,
            VOL_MONITOR_2,
            VOL_MONITOR_3,
            VOL_MONITOR_4,
            VOL_MONITOR_5,
            VOL_MONITOR_6,
            FAN_SPEED_CTRL_1,
            FAN_SPEED_CTRL_2,
            FAN_SPEED_CTRL_3,
            FAN_SPEED_CTRL_4,
            FAN_SPEED_CTRL_5,
            FAN_SPEED_CTRL_6,
            PWM_TEMP_MAPPING_NAME_1,
            PWM_TEMP_MAPPING_NAME_7,
            PWM_TEMP_MAPPING_NAME_2,
            PWM_TEMP_MAPPING_NAME_20
        }
        /// <summary>
        /// Selector constants passed to hw_GetnVolt by getVol for the monitor items 42 to 48.
        /// </summary>
        public static class hw_nvoltage
        {
            public const int hw_nVoltage_CPUVDD1p8 = 2600000;
            public const int hw_nVoltage_CPU = 2600001;
            public const int hw_nVoltage_CPUVcore = 2600002;
            public const int hw_nVoltage_DRAM = 2600003;
            public const int hw_nVoltage_CPUVDDP = 2600004;
        }
        /// <summary>
        /// Table entry shown as "Auto" (the -1 the base class shows as m_Auto).
        /// </summary>
        private const int AUTO_VALUE = -1;
    }
}
