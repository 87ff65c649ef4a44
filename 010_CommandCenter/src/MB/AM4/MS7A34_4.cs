/*
 * Models one mainboard for the rest of the program. It builds tables that pair each selectable
 * voltage with the raw byte for an SMBus regulator, reads current settings and sensor values from
 * hardware, writes new settings, and answers capability and label queries. The constructor fills
 * every table in parallel through buildTable, and later calls use positions into those paired
 * sequences, so a position from getVolCount, getVol or getVolDefault also indexes the matching
 * ToSMBVal sequence that setVol writes. SystemInfor acts as a feature switch: an empty string
 * skips table building, hardware reads and writes for that item. Voltages are held in units of
 * 1/100000, so 125000 is shown as 1.2500.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using CommandCenter.Class;
using System.Threading.Tasks;
using System.Linq;
namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Board-specific subclass of Mainboard that overrides the table, read, write and label
    /// methods. It shares inherited state (vt, csFanCtl, csFanThreshold, sMB, read_INI and the
    /// cached m_ fields) between those methods, so a table filled by the constructor is what every
    /// later call indexes.
    /// </summary>
    class MS7A34_4 : Mainboard
    {

        #region Constructor

        /// <summary>
        /// Loads the INI file, builds every lookup table, and then adjusts nCPUtemp from the CPU
        /// fan's current control mode. The tables must exist before any getVol, setVol or
        /// getVolCount call, because those methods index them by position without rebuilding.
        /// </summary>
        public MS7A34_4()
        {
            // The file's VOL/CPU key is the switch getVol checks for the CPU core voltage. setVol
            // writes "on" there after a write, and from then on getVol reads the regulator over
            // SMBus instead of using values from BIOS data.
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            #region Multi-thread

            // Each index is cast to SYSTEMINFOR only to name it in the log. buildTable does
            // nothing for indexes that match none of its cases, so running all 32 costs little.
            Action<int> action = (int i) => { Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", (SYSTEMINFOR)i), false); buildTable(i); };

            // Parallel.For blocks until all 32 calls have finished, so every table is complete
            // before the fan mode is read below. The calls run concurrently, and each table case
            // appends to its own pair of sequences.
            Parallel.For(0, 32, action);

            #endregion Multi-thread

            byte ControlMode;

            // Reads the fan mode for the bank in nCPUFan_Bank. Only the low four bits pick a case
            // below; any other value leaves nCPUtemp unchanged.
            ControlMode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(this.nCPUFan_Bank, 0);
            switch (ControlMode & 0x0f)
            {
                // Cool Silent
                case 0x2:
                    this.nCPUtemp = 145;
                    break;
                // Manual
                case 0x8:
                    this.nCPUtemp = 9;
                    break;
            }
    }
    /// <summary>
    /// SMBus addresses used by the read and write methods. Names ending in _SLV go in the device
    /// argument and names ending in _PORT go in the register argument of Class_MSISMBService calls.
    /// Several names share one value, which a C# enum allows, so casting a number back to this type
    /// could print any of those names.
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
            REFVOL9_SLV = 0x2a,
            REFVOL9_PORT = 0x03,
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 0x01,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        }
        /// <summary>
        /// Warning limits on the same 1/100000 scale as the voltage tables. For example, Vol1_Upper
        /// 145000 matches the table entry shown as 1.4500. IsWarningLevel compares table entries
        /// against the upper limits, and getWarningLevel turns the limits into index bounds. The
        /// FSB limits are cast to float and searched for in vt.FSB by exact value.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            //Threshold for all chipsets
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
            RefVol10_Lower = 0
        }

        #endregion Enumerables

        #region Inherit methods
        /// <summary>
        /// Read in getVol's GPU frequency branch in place of the setting string that getCMOSFunc
        /// returns through its ref argument. The string is blank at construction, so with no
        /// assignment the Auto/empty path is taken.
        /// </summary>
        private string GPUEngine = "";
        /// <summary>
        /// Returns a DRAM clock derived from a memory-speed code read from hardware. The code
        /// selects a ratio, which is written back through the ref parameter, and the result is
        /// ratio × 2 × blck (about 1.3333 × that for the codes using 13333). The result is
        /// truncated to an integer and returned as float. CPUs matching the name check use PCI
        /// configuration registers; all others use SMU registers. If the code matches no case in
        /// the first branch, ratio keeps the caller's value and 0 is returned. An exception in
        /// either switch also returns 0.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            // Stays 0 unless a switch case assigns it, so 0 is the "unknown speed" result.
            int k = 0;
            uint RegVal;
            // This name-substring check decides the register source for the speed code, and the
            // same check recurs in getVol, SetNBVol and SystemInfor.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                uint[] cpuid = new uint[4];
                // CPUID leaf 1; element 0 holds EAX. The mask 0xFF0FF0 keeps the family and model
                // fields and clears the stepping bits, so the comparisons below ignore stepping.
                Class_MSICPUService.CPUID(ref cpuid, 1);
                int sT = 0;
                uint cpuidEax = 0;
                if (cpuid != null)
                    cpuidEax = (cpuid[0] & 0xFF0FF0); //cpuid eax
                // sT ends as 0 to 4. Only the value 2 changes behaviour further down, where it
                // selects register 0x194 instead of 0x94 for the retry read.
                if (cpuidEax == 0x610F00)
                    sT = 1;
                else if (cpuidEax == 0x610F30)
                    sT = 2;
                else if (cpuidEax == 0x630F00 || cpuidEax == 0x630F80)
                    sT = 3;
                else if (cpuidEax == 0x700F00)
                    sT = 4;

                // Keeps bits 3 to 7 of this configuration value and clears its low three bits
                // before writing it back. The read of register 0x94 that follows therefore happens
                // with those selection bits at zero.
                uint DramConfig = Class_PELRAVELCommService.readPCICFG(0, 1, 0x18, 0x10C);
                DramConfig = (DramConfig & 0xF8); //DramConfigReg
                Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10C, DramConfig);
                RegVal = 0;
                RegVal = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x94);
                // Only the low five bits form the speed code matched by the switch; the rest of
                // the register is discarded.
                RegVal = RegVal & 0x1F;
                // A zero code triggers a second attempt with the low selection bits set (0x1 when
                // sT is 2, otherwise 0x3). After that write, the chosen register is read again and
                // masked to five bits.
                if (RegVal == 0)
                {
                    if (sT == 2)
                    {
                        DramConfig |= 0x1;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10C, DramConfig);
                        RegVal = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x194);
                    }
                    else
                    {
                        DramConfig |= 0x3;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10C, DramConfig);
                        RegVal = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x94);
                    }
                    RegVal = RegVal & 0x1F;
                }

                try
                {
                    // Codes not listed leave k at 0 and ratio unchanged. Worked example with blck
                    // 100: code 0x12 sets ratio 8 and takes the plain formula, 8 × 2 × 10000 × 100
                    // / 10000 = 1600.
                    switch (RegVal)
                    {
                        case 0x2:
                            ratio = 1;
                            k = (int)Convert.ToDouble((double)(ratio * 2 * 10000) * blck / 10000);
                            break;
                        case 0x4:
                            ratio = 2.5;
                            // The 13333 form scales by about 4/3, with +5 added before scaling.
                            // With blck 100: 2.5 × 2 × 13333 = 66665, plus 5 gives 66670, × 100 /
                            // 10000 = 666.7, truncated to 666.
                            k = (int)Convert.ToDouble((double)((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x6:
                            ratio = 4;
                            k = (int)Convert.ToDouble((double)(ratio * 2 * 10000) * blck / 10000);
                            break;
                        case 0xA:
                            ratio = 4;
                            k = (int)Convert.ToDouble((double)((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0xE:
                            ratio = 5;
                            k = (int)Convert.ToDouble((double)((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x12:
                            ratio = 8;
                            k = (int)Convert.ToDouble((double)(ratio * 2 * 10000) * blck / 10000);
                            break;
                        case 0x16:
                            ratio = 7;
                            k = (int)Convert.ToDouble((double)((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x19:
                            ratio = 10.5;
                            k = (int)Convert.ToDouble((double)(ratio * 2 * 10000) * blck / 10000);
                            break;
                        case 0x1A:
                            ratio = 8;
                            k = (int)Convert.ToDouble((double)((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x1F:
                            ratio = 12;
                            k = (int)Convert.ToDouble((double)(ratio * 2 * 10000) * blck / 10000);
                            break;
                    }
                }
                catch { k = 0; }
            }
            else
            {
                RegVal = 0;
                // Reads the code from the first SMU address and keeps seven bits. If that gives 0,
                // the second address is tried; a zero from both falls to the default case.
                RegVal = Class_MSICPUService.READ_SMU(0x50200, 0) & 0x7F;
                if (RegVal == 0)
                    RegVal = Class_MSICPUService.READ_SMU(0x150200, 0) & 0x7F;
                try
                {
                    // Cases alternate between the plain formula and the 13333 form. With blck 100:
                    // 0x24 gives 12 × 2 × 100 = 2400, and 0x20 gives (8 × 2 × 13333 + 5) × 100 /
                    // 10000 = 2133.33, truncated to 2133.
                    switch (RegVal)
                    {
                        // Summit Ridge
                        case 0x14:
                            ratio = 5;
                            k = (int)Convert.ToDouble((double)((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x18:
                            ratio = 8;
                            k = (int)Convert.ToDouble((double)(ratio * 2 * 10000) * blck / 10000);
                            break;
                        case 0x1C:
                            ratio = 7;
                            k = (int)Convert.ToDouble((double)((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x20:
                            ratio = 8;
                            k = (int)Convert.ToDouble((double)((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x24:
                            ratio = 12;
                            k = (int)Convert.ToDouble((double)(ratio * 2 * 10000) * blck / 10000);
                            break;
                        case 0x28:
                            ratio = 10;
                            k = (int)Convert.ToDouble((double)((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x29:
                            ratio = 10.25;
                            k = (int)Convert.ToDouble((double)((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;

                        // Pinnacle Ridge
                        case 0x2A:
                            ratio = 14;
                            k = (int)Convert.ToDouble((double)(ratio * 2 * 10000) * blck / 10000);
                            break;
                        case 0x2B:
                            ratio = 10.75;
                            k = (int)Convert.ToDouble((double)((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x2C:
                            ratio = 11;
                            k = (int)Convert.ToDouble((double)((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x2D:
                            ratio = 15;
                            k = (int)Convert.ToDouble((double)(ratio * 2 * 10000) * blck / 10000);
                            break;
                        case 0x2E:
                            ratio = 11.5;
                            k = (int)Convert.ToDouble((double)((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x2F:
                            ratio = 11.75;
                            k = (int)Convert.ToDouble((double)((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x30:
                            ratio = 16;
                            k = (int)Convert.ToDouble((double)(ratio * 2 * 10000) * blck / 10000);
                            break;
                        case 0x31:
                            ratio = 12.25;
                            k = (int)Convert.ToDouble((double)((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x32:
                            ratio = 12.5;
                            k = (int)Convert.ToDouble((double)((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;

                        case 0x33:
                            ratio = 17;
                            k = (int)Convert.ToDouble((double)(ratio * 2 * 10000) * blck / 10000);
                            break;
                        case 0x34:
                            ratio = 13;
                            k = (int)Convert.ToDouble((double)((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x35:
                            ratio = 13.25;
                            k = (int)Convert.ToDouble((double)((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x36:
                            ratio = 18;
                            k = (int)Convert.ToDouble((double)(ratio * 2 * 10000) * blck / 10000);
                            break;
                        case 0x37:
                            ratio = 13.75;
                            k = (int)Convert.ToDouble((double)((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x38:
                            ratio = 14;
                            k = (int)Convert.ToDouble((double)((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x39:
                            ratio = 19;
                            k = (int)Convert.ToDouble((double)(ratio * 2 * 10000) * blck / 10000);
                            break;
                        case 0x3A:
                            ratio = 14.5;
                            k = (int)Convert.ToDouble((double)((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x3B:
                            ratio = 14.75;
                            k = (int)Convert.ToDouble((double)((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x3C:
                            ratio = 20;
                            k = (int)Convert.ToDouble((double)(ratio * 2 * 10000) * blck / 10000);
                            break;
                        case 0x3D:
                            ratio = 15.25;
                            k = (int)Convert.ToDouble((double)((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x3E:
                            ratio = 15.5;
                            k = (int)Convert.ToDouble((double)((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x3F:
                            ratio = 21;
                            k = (int)Convert.ToDouble((double)(ratio * 2 * 10000) * blck / 10000);
                            break;
                        // Unlike the first branch, an unmatched code here is not 0. It reports
                        // ratio 8 in the 13333 form, which is 2133 at blck 100.
                        default:
                            ratio = 8;
                            k = (int)Convert.ToDouble((double)((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                    }
                }
                catch { k = 0; }
            }
            // The integer k is widened to float on return, so no fractional megahertz ever reach
            // the caller.
            return k;
        }
        /// <summary>
        /// Fills csItem with display strings for every position of the table that Vol selects and
        /// returns how many positions that table has. The caller's list is cleared first, so
        /// entries never accumulate across calls. Position j in csItem matches position j in the
        /// table, which is the pos later passed to setVol. An unlisted Vol leaves csItem empty and
        /// returns 0.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            int nCount = 0;

            // Clearing first makes Insert(j, …) act as an append, because j always equals the
            // current count.
            csItem.Clear();
            switch (Vol)
            {
                // GPU ratios use one decimal place; CPU ratios below use two, so 4.25 shows as
                // "4.25".
                case (int)SYSTEMINFOR.GPU_RATIO:
                {
                    // Count
                    nCount = vt.GPURatio.Count();

                    // Enumerable
                    for (int j = 0; j < nCount; j++)
                    {
                        string s = string.Format("{0:0.0}", vt.GPURatio[j]);

                        csItem.Insert(j, s);
                    }
                    break;
                }
                case (int)SYSTEMINFOR.CPU_RATIO:
                    {
                        // Count
                        nCount = vt.Multiplier.Count();

                        // Enumerable
                        for (int j = 0; j < nCount; j++)
					    {
                            string s = string.Format("{0:0.00}", vt.Multiplier[j]);

                            csItem.Insert(j, s);
					    }
                        break;
                    }

                case (int)SYSTEMINFOR.FSB:
                    {
                        // Count
                        nCount = vt.FSB.Count();

                        for (int j = 0; j < nCount; j++)
                        {
                            string s = string.Format("{0:0.0}", vt.FSB[j]);
                            csItem.Insert(j, s);
                        }
                        break;
                    }

                // The -1 entry at position 0 is shown as the localized "m_Auto" text. Every other
                // entry is divided by 100000, so 91250 becomes "0.9125". FindResource throws if
                // the key is missing from the application resources.
                case (int)SYSTEMINFOR.Vol1:
                    {
                        // Count
                        nCount = vt.Vol1.Count();

                        for (int j = 0; j < nCount; j++)
                        {
                            string s;

                            if (vt.Vol1[j] == -1)
                                s = string.Format((string)Application.Current.FindResource("m_Auto"));
                            else
                                s = string.Format("{0:0.0000}", vt.Vol1[j] / 100000.0);

                            csItem.Insert(j, s);
                        }
                        break;
                    }

                case (int)SYSTEMINFOR.Vol2:
                    {
                        // Count
                        nCount = vt.Vol2.Count();

                        for (int j = 0; j < nCount; j++)
                        {
                            string s;

                            if (vt.Vol2[j] == -1)
                                s = string.Format((string)Application.Current.FindResource("m_Auto"));
                            else
                                s = string.Format("{0:0.0000}", vt.Vol2[j] / 100000.0);

                            csItem.Insert(j, s);
                        }
                        break;
                    }

                // Vol3 to Vol6 have no -1 entry, so every position is formatted as a number.
                case (int)SYSTEMINFOR.Vol3:
                    {
                        // Count
                        nCount = vt.Vol3.Count();

                        for (int j = 0; j < nCount; j++)
                        {
                            string s;

                            s = string.Format("{0:0.0000}", vt.Vol3[j] / 100000.0);

                            csItem.Insert(j, s);
                        }
                        break;
                    }

                case (int)SYSTEMINFOR.Vol4:
                    {
                        // Count
                        nCount = vt.Vol4.Count();

                        for (int j = 0; j < nCount; j++)
                        {
                            string s;

                            s = string.Format("{0:0.0000}", vt.Vol4[j] / 100000.0);

                            csItem.Insert(j, s);
                        }
                        break;
                    }

                case (int)SYSTEMINFOR.Vol5:
                    {
                        // Count
                        nCount = vt.Vol5.Count();

                        for (int j = 0; j < nCount; j++)
                        {
                            string s;

                            s = string.Format("{0:0.0000}", vt.Vol5[j] / 100000.0);

                            csItem.Insert(j, s);
                        }
                        break;
                    }

                case (int)SYSTEMINFOR.Vol6:
                    {
                        // Count
                        nCount = vt.Vol6.Count();

                        for (int j = 0; j < nCount; j++)
                        {
                            string s;

                            s = string.Format("{0:0.0000}", vt.Vol6[j] / 100000.0);

                            csItem.Insert(j, s);
                        }
                        break;
                    }

                // All these reference items share the vt.DDRRef sequence. A position chosen for
                // any of them is valid for the others and for vt.DDRRefToSMBVal in setVol.
                case (int)SYSTEMINFOR.DDRRef:
                case (int)SYSTEMINFOR.DDRREF2:
                case (int)SYSTEMINFOR.DDRREF3:
                case (int)SYSTEMINFOR.DDRREF4:
                case (int)SYSTEMINFOR.DDRREF6:
                case (int)SYSTEMINFOR.CPUNB_REFERENCE_Suprid:
                case (int)SYSTEMINFOR.CPUVDD_REFERENCE_Suprid:
                case (int)SYSTEMINFOR.CPU_VDDP_REFERENCE_Suprid:
                case (int)SYSTEMINFOR.DDRVDD_REFERENCE_Suprid:
                    {
                        // Count
                        nCount = vt.DDRRef.Count();

                        for (int j = 0; j < nCount; j++)
                        {
                            string s;

                            s = string.Format("{0:0.0000}", vt.DDRRef[j] / 100000.0);

                            csItem.Insert(j, s);
                        }
                        break;
                    }

                // buildRefVolTable5 adds nothing, so unless entries come from elsewhere, this case
                // returns 0 with csItem empty.
                case (int)SYSTEMINFOR.DDRRef5:
                    {
                        // Count
                        nCount = vt.DDRRef5.Count();

                        for (int j = 0; j < nCount; j++)
                        {
                            string s;

                            if (vt.DDRRef5[j] == -1)
                                s = string.Format((string)Application.Current.FindResource("m_Auto"));
                            else
                                s = string.Format("{0:0.0000}", vt.DDRRef5[j] / 100000.0);

                            csItem.Insert(j, s);
                        }
                        break;
                    }

                // Fan items copy the csFanCtl strings ("100", "75", "50", "25") but leave nCount
                // at 0, so the return value for these items is 0 even though csItem is filled.
                case (int)SYSTEMINFOR.CPU_FAN1_SPEED:
                case (int)SYSTEMINFOR.PUMP_FAN1_SPEED:
                case (int)SYSTEMINFOR.SYS_FAN1_SPEED:
                case (int)SYSTEMINFOR.SYS_FAN2_SPEED:
                case (int)SYSTEMINFOR.SYS_FAN3_SPEED:
                case (int)SYSTEMINFOR.SYS_FAN4_SPEED:
                    {
                        for (int j = 0; j < csFanCtl.Count; j++)
                            csItem.Insert(j, csFanCtl[j]);
                    }
                    break;
            }

            return nCount;
        }
        /// <summary>
        /// Returns the current value of one item, divided by 100000 on the way out. With bHWAction
        /// false, or when SystemInfor reports the item unsupported, the cached m_ field is returned
        /// without touching hardware. Otherwise the hardware is read, the cache is refreshed, and
        /// pos1 receives the matching table position. pos1 is −1 when a raw byte has no table
        /// entry, in which case the cache keeps its previous value. pos1 stays 0 for items that set
        /// no position.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // initial variable
            pos1 = 0;

            float ret = 0f;

            byte b_BitShift = 0;

            #region switch

            switch (Vol)
            {
                // Chooses among three sources: a value derived from the CMOS setting and the
                // current clock, a fixed "… MHz" string, or the live reading from getIGDFrequency.
                // Any exception sets the cached frequency to 0.
                case (int)SYSTEMINFOR.GPU_FREQUENCY:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.GPU_FREQUENCY, 0) != "")
                    {
                        try
                        {
                            string igp_setting = "";
                            int nCMOS = getCMOSFunc((int)MOTHERBOARD_VARIABLE.CoreFeatureID.IGP_CLOCK, ref igp_setting);
                            // The string returned by getCMOSFunc is replaced here by GPUEngine, so
                            // the parse branch below sees GPUEngine's text.
                            igp_setting = GPUEngine;//multithread issue patch
                            // 127 and values of 0 or below skip the derivation and fall to the
                            // string or live-reading branches.
                            if (nCMOS != 127 && nCMOS > 0)
                            {
                                uint[] dummy = new uint[4];
                                Class_MSICPUService.CPUID(ref dummy, 1);
                                int sT = 0;//default stepping = non-zero value

                                uint cpuidEax = 0;
                                if (dummy != null)
                                {
                                    cpuidEax = (dummy[0] & 0xFF0FF0); //cpuid eax
                                }

                                if (cpuidEax == 0x610F00)
                                    sT = 1;
                                else if (cpuidEax == 0x610F30)
                                    sT = 2;
                                else if (cpuidEax == 0x630F00 || cpuidEax == 0x630F80)
                                    sT = 3;
                                else if (cpuidEax == 0x700F00)
                                    sT = 4;

                                uint temp;
                                uint tempSmbusSMUAddr = 0xC001400C;//igpu control reg addr
                                temp = Class_MSICPUService.READ_SMU(tempSmbusSMUAddr, 0);
                                // The multiplier is taken from bits 13 to 18 of the SMU value and
                                // offset by 0x10. Multiplied by getCPUClock(true), it gives
                                // oldIGPFreq.
                                uint fid = ((temp >> 13) & 0x3F);

                                //Cal. ori IGP frequency
                                float oldIGPFreq = (float)(fid + 0x10) * (float)getCPUClock(true);

                                uint did = 0;
                                did = (Class_MSICPUService.READ_SMU(0xC00160D8, 0) & 0xFE000000) >> 25;

                                // Rounds oldIGPFreq / (nCMOS × 0.25) to the nearest whole number
                                // using integer steps. For oldIGPFreq 1000 and nCMOS 6: 10,000,000
                                // / 150 = 66666, remainder 66 ≥ 50, so add 100 to get 66766, and
                                // dividing by 100 gives 667.
                                int nTempCount = (int)oldIGPFreq * 10000 / (nCMOS * 25);
                                if ((nTempCount % 100) >= 50)
                                    nTempCount += 100;//+1.0
                                nTempCount = nTempCount / 100;
                                //Set new IGP frequency
                                m_GPUFrequency = (nTempCount) * VOLT_UNIT;
                            }
                            else if (igp_setting.Equals(Application.Current.FindResource("m_Auto")) == false && !string.IsNullOrEmpty(igp_setting))
                            {
                                // Strips the unit so "1200MHz" parses to 1200, which is stored as
                                // 120000000 and returned as 1200 after the final division. A
                                // non-numeric string throws and ends in the catch.
                                igp_setting = igp_setting.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(igp_setting) * 100000;
                            }
                            else
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000;
                        }
                        catch
                        {
                            this.m_GPUFrequency = 0;
                        }
                    }
                    ret = this.m_GPUFrequency;
                    break;

                case (int)SYSTEMINFOR.Vol1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol1, 0) != "")
                    {
                        // When the key is not "on", this program has not written the voltage. The
                        // value then comes from BIOS data (first call only) or is reported as Auto
                        // (-1).
                        if (read_INI.IniReadValue("VOL", "CPU").Equals("on") == false)
                        {
                            // get default vol from BIOS by BIOSControl parameter
                            bool bBIOSRead = bFirstGetVol;
                            // Without this support flag, the value is always Auto and pos1 becomes
                            // the position of -1, which buildVolTable1 places at 0.
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {

                                    // BIOS data is queried only once. Later calls reuse m_Vol1
                                    // until the INI switch turns on.
                                    if (bFirstGetVol)
                                    {
                                        
                                    List<String> csTmp = new List<string>();
                                        bool bBIOSControl, bOVBIOSControl;
                                        bBIOSControl = bOVBIOSControl = false;

                                        bool bBIOSControl1, bBIOSControl2, bOVBIOSControl1, bOVBIOSControl2, bOVBIOSControl3;
                                        bBIOSControl1 = bBIOSControl2 = bOVBIOSControl1 = bOVBIOSControl2 = bOVBIOSControl3 = false;
                                        String normalValue, autoOcValue1, autoOcValue2, ovValue, ovValue1, ovValue2, ovValue3;
                                        normalValue = autoOcValue1 = autoOcValue2 = ovValue = ovValue1 = ovValue2 = ovValue3 = "0";

                                        // The first query's control flag decides which set is
                                        // read: override entries 2 to 4 when it is set, otherwise
                                        // the normal entry 1 and automatic entries 2 and 3. Each
                                        // query is followed by a pause.
                                        ovValue = Class_MSIBIOSDataService.GetBIOSC(ref csTmp, "Override CPU Core Voltage", "Overclocking", ref bOVBIOSControl, "", "", 1);
                                        // Join on the current thread with a timeout cannot
                                        // succeed, so it simply blocks for 50 ms (100 ms in the
                                        // other set).
                                        Thread.CurrentThread.Join(50);
                                        if (bOVBIOSControl)
                                        {
                                            ovValue1 = Class_MSIBIOSDataService.GetBIOSC(ref csTmp, "Override CPU Core Voltage", "Overclocking", ref bOVBIOSControl1, "false", "false", 2);
                                            Thread.CurrentThread.Join(50);
                                            ovValue2 = Class_MSIBIOSDataService.GetBIOSC(ref csTmp, "Override CPU Core Voltage", "Overclocking", ref bOVBIOSControl2, "false", "false", 3);
                                            Thread.CurrentThread.Join(50);
                                            ovValue3 = Class_MSIBIOSDataService.GetBIOSC(ref csTmp, "Override CPU Core Voltage", "Overclocking", ref bOVBIOSControl3, "false", "false", 4);
                                        }
                                        else
                                        {
                                            normalValue = Class_MSIBIOSDataService.GetBIOSC(ref csTmp, "CPU Core Voltage", "Overclocking", ref bBIOSControl, "", "", 1);
                                            Thread.CurrentThread.Join(100);
                                            autoOcValue1 = Class_MSIBIOSDataService.GetBIOSC(ref csTmp, "CPU Core Voltage", "Overclocking", ref bBIOSControl1, "false", "false", 2);
                                            Thread.CurrentThread.Join(100);
                                            autoOcValue2 = Class_MSIBIOSDataService.GetBIOSC(ref csTmp, "CPU Core Voltage", "Overclocking", ref bBIOSControl2, "false", "false", 3);
                                            Thread.CurrentThread.Join(100);

                                        }

                                        // The first value in the fixed order normal, auto 1, auto
                                        // 2, override, override 1 to 3 that is neither "0" nor
                                        // "Auto" wins, converted by StringToInt and ×10. If none
                                        // qualifies, or no control flag was set, m_Vol1 is 0.
                                        if (bBIOSControl || bBIOSControl1 || bBIOSControl2 || bOVBIOSControl || bOVBIOSControl1 || bOVBIOSControl2 || bOVBIOSControl3)
                                        {
                                            if (normalValue != "0" && normalValue != "Auto")
                                                m_Vol1 = Class_LogMessage.StringToInt(normalValue) * 10;
                                            else if (autoOcValue1 != "0" && autoOcValue1 != "Auto")
                                                m_Vol1 = Class_LogMessage.StringToInt(autoOcValue1) * 10;
                                            else if (autoOcValue2 != "0" && autoOcValue2 != "Auto")
                                                m_Vol1 = Class_LogMessage.StringToInt(autoOcValue2) * 10;
                                            else if (ovValue != "0" && ovValue != "Auto")
                                                m_Vol1 = Class_LogMessage.StringToInt(ovValue) * 10;
                                            else if (ovValue1 != "0" && ovValue1 != "Auto")
                                                m_Vol1 = Class_LogMessage.StringToInt(ovValue1) * 10;
                                            else if (ovValue2 != "0" && ovValue2 != "Auto")
                                                m_Vol1 = Class_LogMessage.StringToInt(ovValue2) * 10;
                                            else if (ovValue3 != "0" && ovValue3 != "Auto")
                                                m_Vol1 = Class_LogMessage.StringToInt(ovValue3) * 10;
                                            else
                                                m_Vol1 = 0;
                                        }
                                        else
                                            m_Vol1 = 0;
                                        // Cleared only after a BIOS read completes, so an
                                        // exception before this line leaves the next call to retry
                                        // the read.
                                        bFirstGetVol = false;
                                    }
                            }
                            else
                                m_Vol1 = -1;

                            // Looks up the value's position in vt.Vol1. The -1 Auto value maps to
                            // position 0, and a value not in the table gives −1.
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                            // On the first BIOS read, a positive value missing from the table is
                            // retried at ten times its size. For example, 12500 is not an entry
                            // but 125000 is: (125000 − 90000) / 1250 = 28 steps, which is position
                            // 29 after the Auto slot.
                            if (bBIOSRead && m_Vol1 > 0)//check if vid point at correct pos
                            {
                                if (pos1 < 0)
                                {
                                    m_Vol1 = m_Vol1 * 10;//Edit to 10X
                                    pos1 = vt.Vol1.IndexOf(m_Vol1);
                                }
                            }
                        }
                        else
                        {
                            // Bit 5 of register 0 on the regulator is the flag that SetVCore sets
                            // for a manual value and clears for Auto. Only when it is set is the
                            // voltage register read.
                            b_BitShift = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00));
                            if (((b_BitShift = (byte)(b_BitShift & 0x20)) >> 5) == 1)
                            {
                                b_BitShift = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT));
                                // vt.Vol1ToSMBVal and vt.Vol1 are filled in the same order, so the
                                // index of the raw byte is also the index of its voltage. An
                                // unknown byte gives −1 and leaves m_Vol1 unchanged.
                                pos1 = vt.Vol1ToSMBVal.IndexOf(b_BitShift);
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
                    ret = this.m_Vol1;
                    break;

                case (int)SYSTEMINFOR.Vol2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol2, 0) != "")
                    {
                        // Register 32 (0x20) is the same register that SetNBVol rewrites with bit
                        // 5 set or cleared; bit 5 means a manual value is present.
                        b_BitShift = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 32));
                        if (((b_BitShift = (byte)(b_BitShift & 0x20)) >> 5) == 1)
                        {
                            b_BitShift = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                            // Undoes the offset that SetNBVol applies when writing. Writing table
                            // byte 0x65 on a CPU that fails the name check stores 0x67, and
                            // subtracting 2 here restores 0x65 for the lookup. The matching CPU
                            // uses −1 on write and +1 here.
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") == true)
                                b_BitShift++;
                            else
                                b_BitShift -= 2;
                            pos1 = vt.Vol2ToSMBVal.IndexOf(b_BitShift);
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                                m_Vol2 = vt.Vol2[pos1];
                        }
                        else
                            m_Vol2 = -1;
                    }
                    ret = this.m_Vol2;
                    break;

                case (int)SYSTEMINFOR.Vol3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol3, 0) != "")
                    {
                        // A raw 0 is read as 0x80, so it resolves to the first entry of the upper
                        // segment built by buildVolTable3: 105000, or 90000 with the alternate
                        // parameters.
                        b_BitShift = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (b_BitShift == 0) b_BitShift = 128;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(b_BitShift);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    ret = this.m_Vol3;
                    break;

                case (int)SYSTEMINFOR.Vol4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol4, 0) != "")
                    {
                        // Same zero-to-0x80 mapping as Vol3. Here 0x80 sits at position 56 of the
                        // vt.Vol4 sequence, which holds 136000.
                        b_BitShift = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (b_BitShift == 0) b_BitShift = 128;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(b_BitShift);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    ret = this.m_Vol4;
                    break;

                case (int)SYSTEMINFOR.Vol5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol5, 0) != "")
                    {
                        b_BitShift = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        // 0x80 is folded to 0x00 because buildVolTable5 has no 0x80 entry. 0x00 is
                        // position 31, holding 120000.
                        if (b_BitShift == 0x80) b_BitShift = 0x00;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(b_BitShift);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    ret = this.m_Vol5;
                    break;

                case (int)SYSTEMINFOR.Vol6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Vol6, 0) != "")
                    {
                        // The Super I/O returns a position rather than a raw byte, so it indexes
                        // vt.Vol6 directly. Out-of-range results keep the cached m_Vol6.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    ret = this.m_Vol6;
                    break;

                case (int)SYSTEMINFOR.DDRRef:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef, 0) != "")
                    {
                        // 0x40 is not in the reference table, which jumps from 0x00 to 0x41, so it
                        // is folded to 0x00. That is position 63, holding 75000.
                        b_BitShift = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (b_BitShift == 0x40) b_BitShift = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(b_BitShift);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    ret = this.m_RefVol1;
                    break;

                case (int)SYSTEMINFOR.DDRREF2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRREF2, 0) != "")
                    {
                        b_BitShift = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (b_BitShift == 0x40) b_BitShift = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(b_BitShift);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    ret = this.m_RefVol2;
                    break;

                case (int)SYSTEMINFOR.DDRREF3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRREF3, 0) != "")
                    {
                        b_BitShift = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (b_BitShift == 0x40) b_BitShift = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(b_BitShift);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    ret = this.m_RefVol3;
                    break;

                case (int)SYSTEMINFOR.DDRREF4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRREF4, 0) != "")
                    {
                        b_BitShift = Convert.ToByte(Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (b_BitShift == 0x40) b_BitShift = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(b_BitShift);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    ret = this.m_RefVol4;
                    break;

                // No hardware read exists for this item; the cached m_RefVol5 is returned whatever
                // bHWAction is.
                case (int)SYSTEMINFOR.DDRRef5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRRef5, 0) != "")
                    {
                    }
                    ret = this.m_RefVol5;
                    break;

                case (int)SYSTEMINFOR.DDRREF6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.DDRREF6, 0) != "")
                    {
                        b_BitShift = Convert.ToByte(Class_MSISMBService.ByteRead(0xFF, 0xFF));
                        if (b_BitShift == 0x40) b_BitShift = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(b_BitShift);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    ret = this.m_RefVol6;
                    break;

                case (int)SYSTEMINFOR.CPU_Temper:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_Temper, 0) != "")
                    {
                        // Single read with no retry, unlike the sensor cases below. The ×100 here
                        // and the final /100000 together divide the raw reading by 1000.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    ret = this.m_HWVol1 * 100;
                    break;

                case (int)SYSTEMINFOR.MotherBoard_Temper:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.MotherBoard_Temper, 0) != "")
                    {
                        // Retries while the reading is zero or negative, with at most seven reads
                        // (retry 0 to 6). The break after the seventh read keeps whatever that
                        // read returned, even if it is not positive.
                        int retry = 0;
                        do
                        {
                            // This reading and the one for SYSTIN_Temper are doubled before
                            // caching; the other sensor reads are stored as returned.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                            if (retry > 5)
                            {
                                //Do nothing, Buffer = last reading value.
                                break;
                            }
                            retry++;
                        }
                        while (m_HWVol2 <= 0);
                    }
                    ret = this.m_HWVol2 * 100;
                    break;

                case (int)SYSTEMINFOR.Ram_TemperP1:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.Ram_TemperP1, 0) != "")
                    {
                        int retry = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                            if (retry > 5)
                            {
                                //Do nothing, Buffer = last reading value.
                                break;
                            }
                            retry++;
                        }
                        while (m_HWVol3 <= 0);
                    }
                    ret = this.m_HWVol3 * 100;
                    break;

                case (int)SYSTEMINFOR.CPU_NB_SoC_MV:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_NB_SoC_MV, 0) != "")
                    {
                        int retry = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (retry > 5)
                            {
                                //Do nothing, Buffer = last reading value.
                                break;
                            }
                            retry++;
                        }
                        while (m_HWVol4 <= 0);
                    }
                    ret = this.m_HWVol4 * 100;
                    break;

                case (int)SYSTEMINFOR.SYSTIN_Temper:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SYSTIN_Temper, 0) != "")
                    {
                        int retry = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C) * 2;
                            if (retry > 5)
                            {
                                //Do nothing, Buffer = last reading value.
                                break;
                            }
                            retry++;
                        }
                        while (m_HWVol5 <= 0);
                    }
                    ret = this.m_HWVol5 * 100;
                    break;

                case (int)SYSTEMINFOR.CPU_DIE_MV:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_DIE_MV, 0) != "")
                    {
                        int retry = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (retry > 5)
                            {
                                //Do nothing, Buffer = last reading value.
                                break;
                            }
                            retry++;
                        }
                        while (m_HWVol6 <= 0);
                    }
                    ret = this.m_HWVol6 * 100;
                    break;

                case (int)SYSTEMINFOR.CPU_VDDP_MV:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.CPU_VDDP_MV, 0) != "")
                    {
                        int retry = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (retry > 5)
                            {
                                //Do nothing, Buffer = last reading value.
                                break;
                            }
                            retry++;
                        }
                        while (m_HWVol7 <= 0);
                    }
                    ret = this.m_HWVol7 * 100;
                    break;
            }

            #endregion switch statement

            // Common scaling for every item: 125000 is returned as 1.25. For the sensor cases, a
            // raw 1200 becomes 120000 and then 1.2.
            return (ret / 100000);
        }

        /// <summary>
        /// Returns the default position for an item as a double, for use with getVolCount positions
        /// and setVol. −1 means the default value is not in the table or the item has no default.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double d = -1;

            switch (Vol)
            {
                case (int)SYSTEMINFOR.CPU_RATIO:
                    // The position in vt.Multiplier of the CPU's default ratio, found by exact
                    // value.
                    d = vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
                    break;

                case (int)SYSTEMINFOR.Vol1:
                    // Vol1 and Vol2 default to their Auto entry, which the build methods put at
                    // position 0.
                    d = vt.Vol1.IndexOf(-1);
                    break;

                case (int)SYSTEMINFOR.Vol2:
                    d = vt.Vol2.IndexOf(-1);
                    break;

                case (int)SYSTEMINFOR.Vol3:
                    // Searches for the raw byte, not the voltage. With the standard parameters
                    // 0x80 follows 20 lower entries, so the result is 20 (105000). With the
                    // alternate parameters it is 5 (90000).
                    d = vt.Vol3ToSMBVal.IndexOf(0x80);
                    break;

                case (int)SYSTEMINFOR.Vol4:
                    // 121000 = 80000 + 41 × 1000, which is raw byte 0x0F, reached after 41 steps
                    // down from 0x38, so the result is 41.
                    d = vt.Vol4.IndexOf(121000);
                    break;

                case (int)SYSTEMINFOR.Vol5:
                    // 0x00 follows the 31 entries 0x9F to 0x81, so the result is 31, holding
                    // 120000.
                    d = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;

                case (int)SYSTEMINFOR.Vol6:
                    // buildVolTable6 gives 150000 at j = 200: (0 + 90000) × 5 / 3.
                    d = vt.Vol6.IndexOf(150000);
                    break;

                case (int)SYSTEMINFOR.DDRRef:
                case (int)SYSTEMINFOR.DDRREF2:
                case (int)SYSTEMINFOR.DDRREF3:
                case (int)SYSTEMINFOR.DDRREF4:
                case (int)SYSTEMINFOR.DDRREF6:
                    // 0x00 is the last of the 64 lower entries, so the result is 63, holding
                    // 75000.
                    d = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;

                case (int)SYSTEMINFOR.DDRRef5:
                    // buildRefVolTable5 adds no entries, so unless the sequence is filled
                    // elsewhere this is −1.
                    d = vt.DDRRef5ToSMBVal.IndexOf(0x00);
                    break;
            }
            return d;
        }

        /// <summary>
        /// Reports whether the entry at pos lies beyond the item's upper limit. pos is used as an
        /// index with no bounds check, so it must be valid for that item's sequence. Items not
        /// listed, including FSB, return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bRet = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    break;

                case (int)SYSTEMINFOR.Vol1:
                    // Using >=, position 45 (145000 = 90000 + 44 × 1250) and every higher position
                    // warn.
                    if (vt.Vol1[pos] >= (double)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bRet = true;
                    break;

                case (int)SYSTEMINFOR.Vol2:
                    // Vol2_Upper is 999999 and buildVolTable2 stops at 130000, so this is false
                    // for every built entry.
                    if (vt.Vol2[pos] >= (double)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bRet = true;
                    break;

                case (int)SYSTEMINFOR.Vol3:
                    // With the standard Vol3 table, 120000 is raw byte 0x8F at position 35. With
                    // the alternate table, it is 0x9E at position 35 as well.
                    if (vt.Vol3[pos] >= (double)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bRet = true;
                    break;

                case (int)SYSTEMINFOR.Vol4:
                    if (vt.Vol4[pos] >= (double)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bRet = true;
                    break;

                case (int)SYSTEMINFOR.Vol5:
                    // Vol5 and Vol6 use a strict >, so an entry equal to the limit does not warn.
                    // For Vol5, the first warning entry is 181321 at position 77.
                    if (vt.Vol5[pos] > (double)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bRet = true;
                    break;

                case (int)SYSTEMINFOR.Vol6:
                    if (vt.Vol6[pos] > (double)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bRet = true;
                    break;

                case (int)SYSTEMINFOR.DDRRef:
                case (int)SYSTEMINFOR.DDRREF2:
                case (int)SYSTEMINFOR.DDRREF3:
                case (int)SYSTEMINFOR.DDRREF4:
                    // RefVol_Upper is 990000, above the largest entry buildRefVolTable produces
                    // (112500), so these items do not warn with that table.
                    if (vt.DDRRef[pos] > (double)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bRet = true;
                    break;

                case (int)SYSTEMINFOR.DDRRef5:
                    if (vt.DDRRef5[pos] > (double)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bRet = true;
                    break;
                case (int)SYSTEMINFOR.DDRREF6:
                    bRet = false;
                    break;
            }
            return bRet;
        }

        /// <summary>
        /// Converts the threshold values into positions: maxIndex is the position of the upper
        /// limit and minIndex of the lower, for marking a safe range. For most items the chosen
        /// entry is the one with the smallest GetVoltageDiscount key against the limit. OrderBy is
        /// stable, so ties go to the earliest position, and First throws InvalidOperationException
        /// on an empty sequence. Items not listed leave both ref values as the caller passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int resultPos, resultNeg;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.FSB:
                    // The limit must appear in vt.FSB exactly. If it does not, the range falls
                    // back to the first or last position.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;

                case (int)SYSTEMINFOR.Vol1:
                    // The winning entry is cast to int and searched for again to get its index. A
                    // miss sets maxIndex to 0, and minIndex is always 0 for this item.
                    resultPos = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, (int)p)).First();
                    if (vt.Vol1.IndexOf(resultPos) > -1)
                        maxIndex = vt.Vol1.IndexOf(resultPos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.Vol2:
                    // Both bounds are 0 for Vol2.
                    maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.Vol3:
                    resultPos = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, (int)p)).First();
                    if (vt.Vol3.IndexOf(resultPos) > -1)
                        maxIndex = vt.Vol3.IndexOf(resultPos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.Vol4:
                    resultPos = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, (int)p)).First();
                    if (vt.Vol4.IndexOf(resultPos) > -1)
                        maxIndex = vt.Vol4.IndexOf(resultPos);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.Vol5:
                    // Vol5, Vol6 and the reference items compute both bounds, the upper from
                    // *_Upper and the lower from *_Lower, each picked the same way.
                    resultPos = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, (int)p)).First();
                    if (vt.Vol5.IndexOf(resultPos) > -1)
                        maxIndex = vt.Vol5.IndexOf(resultPos);
                    else
                        maxIndex = 0;
                    resultNeg = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Lower, (int)p)).First();
                    if (vt.Vol5.IndexOf(resultNeg) > -1)
                        minIndex = vt.Vol5.IndexOf(resultNeg);
                    else
                        minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.Vol6:
                    resultPos = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, (int)p)).First();
                    if (vt.Vol6.IndexOf(resultPos) > -1)
                        maxIndex = vt.Vol6.IndexOf(resultPos);
                    else
                        maxIndex = 0;
                    resultNeg = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Lower, (int)p)).First();
                    if (vt.Vol6.IndexOf(resultNeg) > -1)
                        minIndex = vt.Vol6.IndexOf(resultNeg);
                    else
                        minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DDRRef:
                case (int)SYSTEMINFOR.DDRREF2:
                case (int)SYSTEMINFOR.DDRREF3:
                case (int)SYSTEMINFOR.DDRREF4:
                    resultPos = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, (int)p)).First();
                    if (vt.DDRRef.IndexOf(resultPos) > -1)
                        maxIndex = vt.DDRRef.IndexOf(resultPos);
                    else
                        maxIndex = 0;
                    resultNeg = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Lower, (int)p)).First();
                    if (vt.DDRRef.IndexOf(resultNeg) > -1)
                        minIndex = vt.DDRRef.IndexOf(resultNeg);
                    else
                        minIndex = 0;
                    break;

                case (int)SYSTEMINFOR.DDRRef5:
                    // If vt.DDRRef5 has no entries, which is what buildRefVolTable5 leaves, First
                    // throws here.
                    resultPos = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, (int)p)).First();
                    if (vt.DDRRef5.IndexOf(resultPos) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(resultPos);
                    else
                        maxIndex = 0;
                    resultNeg = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, (int)p)).First();
                    if (vt.DDRRef5.IndexOf(resultNeg) > -1)
                        minIndex = vt.DDRRef5.IndexOf(resultNeg);
                    else
                        minIndex = 0;
                    break;
            }
        }
        #endregion

        #region Detail Methods

        /// <summary>
        /// Builds the CPU core voltage table: an Auto entry followed by 49 manual entries. Raw
        /// bytes run from 0x68 down to 0x08 in steps of 2, mapped linearly from 90000 up to 150000,
        /// so each step adds 1250.
        /// </summary>
        private void buildVolTable1()
        {
            //// CPU

            long posidx = 0x68;
            long negidx = 0x08;
            long diffPos = 90000;
            long diffNeg = 150000;
            // The Auto slot at position 0 is paired with 0xFF. SetVCore writes 0x58 instead of
            // that byte when pos is 0.
            vt.Vol1.Add(-1);
            vt.Vol1ToSMBVal.Add(0xFF);

            for (int j = (int)posidx; j >= (int)negidx; j -= 2)
            {
                vt.Vol1ToSMBVal.Add((byte)j);
                // Position p ≥ 1 has raw byte 0x68 − 2(p − 1). For example, j = 0x66: |−2 × 60000
                // / −96| = 1250, giving 91250. At j = 0x08 it reaches 150000.
                vt.Vol1.Add((long)(diffPos + Math.Abs((j - posidx) * (diffNeg - diffPos) / (negidx - posidx))));
            }
        }

        /// <summary>
        /// CPU NB/SoC table: an Auto slot paired with 0xFF, then 33 raw bytes from 0x67 down to
        /// 0x27 in steps of 2, covering 90000 to 130000 in steps of 1250.
        /// </summary>
        private void buildVolTable2()
        {
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(0xFF);

            for (int j = 0x67; j >= 0x27; j -= 2)
            {
                vt.Vol2ToSMBVal.Add((byte)j);
                // j = 0x65 gives 90000 + |−2 × 40000 / −64| = 91250, and j = 0x27 gives 130000.
                // Multiplication happens before division, so the steps are exact.
                vt.Vol2.Add((long)(90000 + Math.Abs((j - 0x67) * 40000 / -64)));
            }
        }

        /// <summary>
        /// Two linear segments with 1000 per raw step. The first runs downward from negidx to 0x01
        /// and the second upward from 0x80. The name check swaps in a shorter first segment and a
        /// longer second one; both tables still end at 150000.
        /// </summary>
        private void buildVolTable3()
        {
            long negidx = 0x14;
            long posidx = 0x01;
            long diffPos = 85000;
            long diffNeg = 104000;
            long neg81idx = 0x80;
            long pos81idx = 0xAD;
            long diff81Pos = 105000;
            long diff81Neg = 150000;

            // Alternate parameters: 0x05 down to 0x01 covers 85000 to 89000, and 0x80 to 0xBC
            // covers 90000 to 150000.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                negidx = 0x5;
                posidx = 0x01;
                diffPos = 85000;
                diffNeg = 89000;
                neg81idx = 0x80;
                pos81idx = 0xBC;
                diff81Pos = 90000;
                diff81Neg = 150000;
            }

            // Standard parameters: 0x14 down to 0x01 gives 85000 + (20 − j) × 1000, so 0x14 is
            // 85000 and 0x01 is 104000.
            for (int j = (int)negidx; j >= posidx; j--)
            {
                vt.Vol3ToSMBVal.Add(j);
                vt.Vol3.Add((long)(diffPos + Math.Abs((j - negidx) * (diffNeg - diffPos) / (posidx - negidx))));
            }
            // Standard upper segment: 0x80 to 0xAD gives 105000 + (j − 128) × 1000, ending at
            // 150000. The raw zero that getVol maps to 0x80 lands on this segment's first entry.
            for (int j = (int)neg81idx; j <= pos81idx; j++)
            {
                vt.Vol3ToSMBVal.Add(j);
                vt.Vol3.Add((long)(diff81Pos + Math.Abs((j - neg81idx) * (diff81Neg - diff81Pos) / (pos81idx - neg81idx))));
            }
        }

        /// <summary>
        /// DRAM voltage table in two segments: 0x38 down to 0x01 covers 80000 to 135000, then 0x80
        /// to 0x8E covers 136000 to 150000, all in steps of 1000.
        /// </summary>
        private void buildVolTable4()
        {
            // Memory Control

            for (int j = 0x38; j >= 0x01; j--)
            {
                vt.Vol4ToSMBVal.Add(j);
                // For example, j = 0x0F gives 80000 + |−41 × 55000 / −55| = 121000, the default
                // that getVolDefault looks for.
                vt.Vol4.Add((long)(80000 + Math.Abs((j - 56) * (135000 - 80000) / (1 - 56))));
            }

            for (int j = 0x80; j <= 0x8E; j++)
            {
                vt.Vol4ToSMBVal.Add(j);
                // j = 0x80 gives 136000 and j = 0x8E gives 150000. This segment's first entry sits
                // at position 56.
                vt.Vol4.Add((long)(136000 + Math.Abs((j - 128) * (150000 - 136000) / (142 - 128))));
            }
        }

        /// <summary>
        /// SoC table: 31 raw bytes from 0x9F down to 0x81 cover 78600 to 118600, then 128 bytes
        /// from 0x00 to 0x7F cover 120000 to 289300. Integer division truncates each step, so the
        /// spacing is not even.
        /// </summary>
        private void buildVolTable5()
        {
            // SoC

            for (int j = 0x9F; j >= 0x81; j--)
            {
                vt.Vol5ToSMBVal.Add((byte)j);
                // j = 0x9E gives |−40000 / −30| = 1333, so 79933, while j = 0x81 gives exactly
                // 118600.
                vt.Vol5.Add((long)(78600 + Math.Abs((j - 159) * (118600 - 78600) / (129 - 159))));
            }

            for (int j = 0x00; j <= 0x7F; j++)
            {
                vt.Vol5ToSMBVal.Add((byte)j);
                // j = 1 gives 169300 / 127 = 1333, so 121333, and j = 0x7F gives 289300.
                vt.Vol5.Add((long)(120000 + Math.Abs((j - 0) * (289300 - 120000) / (127 - 0))));
            }
        }
        /// <summary>
        /// Builds 508 entries with no raw-byte sequence, because getVol uses the Super I/O result
        /// as the position directly. Entry j is ((j − 200) × 400 + 90000) × 5 / 3.
        /// </summary>
        private void buildVolTable6()
        {
            for (int j = 0; j < 508; j++)
            {
                // j = 0 gives 10000 × 5 / 3 = 16666, j = 200 gives 150000, and j = 507 gives
                // 212800 × 5 / 3 = 354666.
                long temp = (j - 200) * 400 + 90000;
                temp = temp * 5 / 3;
                vt.Vol6.Add(temp);
            }
        }

        /// <summary>
        /// Called once per index from the constructor's parallel loop. Each case appends to its own
        /// target, and voltage tables are built only when SystemInfor names the item. A table case
        /// must therefore not depend on another table being ready.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.GPU_RATIO_TABLE:
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;

                case (int)SYSTEMINFOR.CPU_RATIO_Table:
                    // Passes true only when the board model string, upper-cased, equals "Z68".
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor((int)SYSTEMINFOR.MB_MODEL, 0).ToUpper() == "Z68" ?
                                                             true : false);
                    break;

                case (int)SYSTEMINFOR.FSB_TABLE:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case (int)SYSTEMINFOR.Vol1_TABLE:
                    // An empty SystemInfor string leaves the table empty, and getVolCount then
                    // returns 0 for that item.
                    if (SystemInfor((int)SYSTEMINFOR.Vol1, 0) != "") this.buildVolTable1();
                    break;

                case (int)SYSTEMINFOR.Vol2_TABLE:
                    if (SystemInfor((int)SYSTEMINFOR.Vol2, 0) != "") this.buildVolTable2();
                    break;

                case (int)SYSTEMINFOR.Vol3_TABLE:
                    if (SystemInfor((int)SYSTEMINFOR.Vol3, 0) != "") this.buildVolTable3();
                    break;

                case (int)SYSTEMINFOR.Vol4_TABLE:
                    if (SystemInfor((int)SYSTEMINFOR.Vol4, 0) != "") this.buildVolTable4();
                    break;

                case (int)SYSTEMINFOR.Vol5_TABLE:
                    if (SystemInfor((int)SYSTEMINFOR.Vol5, 0) != "") this.buildVolTable5();
                    break;

                case (int)SYSTEMINFOR.Vol6_TABLE:
                    if (SystemInfor((int)SYSTEMINFOR.Vol6, 0) != "") this.buildVolTable6();
                    break;

                case (int)SYSTEMINFOR.Volref_TABLE:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef, 0) != "") this.buildRefVolTable();
                    break;

                case (int)SYSTEMINFOR.Volref5_TABLE:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef5, 0) != "") this.buildRefVolTable5();
                    break;

                // Both fan items append the same four duty strings. If both indexes are visited,
                // csFanCtl receives eight entries, appended from concurrent calls.
                case (int)SYSTEMINFOR.CPU_FAN1_SPEED:
                case (int)SYSTEMINFOR.PUMP_FAN1_SPEED:
                    this.csFanCtl.Add("100");
                    this.csFanCtl.Add("75");
                    this.csFanCtl.Add("50");
                    this.csFanCtl.Add("25");

                    break;

                case (int)SYSTEMINFOR.Threshold_TABLE:
                    // Fills 50 RPM labels from "100 rpm" to "5000 rpm" in steps of 100.
                    for (int step = 1; step <= 50; step++)
                    {
                        string sTmp = (step * 100) + " rpm";
                        csFanThreshold.Add(sTmp);
                    }
                    break;
            }
        }

        #endregion

        #region Add By BIOSDATA.dat
        /// <summary>
        /// DDR reference table: 0x3F down to 0x00 covers 43500 to 75000 in steps of 500, then 0x41
        /// to 0x4F covers 77500 to 112500 in steps of 2500. 0x40 is deliberately absent; getVol
        /// folds a raw 0x40 to 0x00.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int j = 0x3F; j >= 0x00; j--)
            {
                vt.DDRRefToSMBVal.Add((byte)j);
                // j = 0x3E gives 43500 + |−31500 / −63| = 44000, and j = 0x00 gives 75000, at
                // position 63.
                vt.DDRRef.Add((long)(43500 + Math.Abs((j - 0x3F) * 31500 / -63)));
            }

            for (int j = 0x41; j <= 0x4F; j++)
            {
                vt.DDRRefToSMBVal.Add((byte)j);
                // j = 0x41 gives 77500 and j = 0x4F gives 77500 + 14 × 35000 / 14 = 112500.
                vt.DDRRef.Add((long)(77500 + Math.Abs((j - 65) * 35000 / (79 - 65))));
            }
        }

        /// <summary>
        /// Leaves vt.DDRRef5 and vt.DDRRef5ToSMBVal untouched, so the DDRRef5 paths in this class
        /// see whatever those hold.
        /// </summary>
        private void buildRefVolTable5()
        {
        }


        #endregion

        #region Control Methods
        /// <summary>
        /// Writes a CPU core voltage position to the regulator. Position 0 (Auto) clears bit 5 of
        /// register 0 and writes 0x58. Any other position sets bit 5 and writes that position's raw
        /// byte from vt.Vol1ToSMBVal. getVol reads bit 5 back to decide between Auto and a table
        /// lookup. pos must be a valid index.
        /// </summary>
        public void SetVCore(int pos)
        {
            // Each write sequence on this slave starts by writing 0x5A and ends by writing 0xFF to
            // register 0x53. Keep new writes between the two.
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x53, 0x5A);
            // Read-modify-write keeps the other bits of register 0. 0x20 sets bit 5, and the mask
            // 0xDF clears only that bit.
            byte b = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00);
            if (pos > 0)
                b |= 0x20;
            else
                b &= 0xDF;

            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00, b);
            // Position 0's table byte is 0xFF, so the fixed 0x58 is written instead for the Auto
            // case.
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT, (pos == 0 ? 0x58 : vt.Vol1ToSMBVal[pos]));
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x53, 0xFF);
        }

        /// <summary>
        /// Same bracketed sequence as SetVCore, but the control register is 0x20 and the raw byte
        /// is offset before writing. getVol reverses that offset.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x53, 0x5A);
            byte b = (byte)Class_MSISMBService.ByteRead((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 32);
            if (pos > 0)
                b |= 0x20;
            else
                b &= 0xDF;
            int newpos;
            // Offset −1 for CPUs that pass the name check, +2 otherwise. The sum is computed even
            // for pos 0 but is not written in that case.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") == true)
                newpos = (int)vt.Vol2ToSMBVal[pos] - 1;
            else
                newpos = (int)vt.Vol2ToSMBVal[pos] + 2;
            // Register 0x20 is the same register read above as 32, so only bit 5 changes.
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20, b);
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (pos == 0 ? 0x58 : newpos));
            Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x53, 0xFF);
        }

        /// <summary>
        /// Applies a table position to the item's hardware, provided SystemInfor reports the item.
        /// pos indexes the item's ToSMBVal sequence directly, so it must come from getVolCount,
        /// getVol or getVolDefault for the same item. Vol6 and DDRRef5 perform no write.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.Vol1:
                    if (SystemInfor((int)SYSTEMINFOR.Vol1, 0) != "")
                    {
                        SetVCore(pos);
                        // Turns on the INI switch so later getVol calls read the regulator instead
                        // of BIOS data.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;

                case (int)SYSTEMINFOR.Vol2:
                    if (SystemInfor((int)SYSTEMINFOR.Vol2, 0) != "")
                        SetNBVol(pos);
                    break;

                case (int)SYSTEMINFOR.Vol3:
                    // Vol3, Vol4, Vol5 and the reference items write the raw byte for pos in one
                    // call, without the 0x53 bracket used by SetVCore and SetNBVol.
                    if (SystemInfor((int)SYSTEMINFOR.Vol3, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.Vol4:
                    if (SystemInfor((int)SYSTEMINFOR.Vol4, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.Vol5:
                    if (SystemInfor((int)SYSTEMINFOR.Vol5, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.Vol6:

                    break;

                case (int)SYSTEMINFOR.DDRRef:
                    if (SystemInfor((int)SYSTEMINFOR.DDRRef, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DDRREF2:
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF2, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DDRREF3:
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF3, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DDRREF4:
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF4, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;

                case (int)SYSTEMINFOR.DDRRef5:
                    break;

                case (int)SYSTEMINFOR.DDRREF6:
                    if (SystemInfor((int)SYSTEMINFOR.DDRREF6, 0) != "")
                        Class_MSISMBService.ByteWrite((int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Answers capability and label queries. An empty string means the feature is not offered,
        /// and buildTable, getVol and setVol test for exactly that before acting. Other values are
        /// labels or "1" flags. index is not used by any case.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string osInfor = "";
            switch (info)
            {
                // Fixed vendor strings. The motherboard model and vendor both return sMB.
                case (int)SYSTEMINFOR.VENDOR_CPU:
                    osInfor = "AMD";
                    break;

                case (int)SYSTEMINFOR.MB_MODEL:
                    osInfor = sMB;
                    break;

                case (int)SYSTEMINFOR.VENDOR_CPUController:
                    osInfor = "AMD";
                    break;

                case (int)SYSTEMINFOR.VENDOR_MB:
                    osInfor = sMB;
                    break;

                case (int)SYSTEMINFOR.VENDOR_Sensor:
                    osInfor = "Nuvoton";
                    break;

                case (int)SYSTEMINFOR.VENDOR_SuperIO:
                    osInfor = GetSuperIO();
                    break;

                case (int)SYSTEMINFOR.CPU_RATIO:
                    // The ratio label is offered only on the two listed OS strings, and not for
                    // CPUs matching the name check or boards whose model contains "A320".
                    // Elsewhere it stays empty, so the ratio table is not built.
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") ||
                        MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                    {
                        osInfor = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320") ? "" : "CPU Ratio";
                    }
                    break;

                case (int)SYSTEMINFOR.FSB:
                    break;

                case (int)SYSTEMINFOR.GPU_RATIO:
                    break;

                case (int)SYSTEMINFOR.IGP_MAX_Freq:
                    break;

                case (int)SYSTEMINFOR.Vol1:
                    osInfor = "CPU Core voltage";
                    break;

                case (int)SYSTEMINFOR.Vol2:
                    osInfor = "CPU NB/Soc voltage";
                    break;

                case (int)SYSTEMINFOR.Vol3:
                    // The VDDP label appears only when the CPU name contains one of three
                    // substrings. For other CPUs, Vol3 reports unsupported and its table stays
                    // empty.
                    osInfor = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? "CPU VDDP voltage" : "";
                    break;

                case (int)SYSTEMINFOR.Vol4:
                    osInfor = "DRAM voltage";
                    break;

                case (int)SYSTEMINFOR.Vol5:
                    break;

                case (int)SYSTEMINFOR.Vol6:
                    break;

                case (int)SYSTEMINFOR.Multi_rail_VR:
                    break;

                case (int)SYSTEMINFOR.APU_VR:
                    // This item is labelled although none of the DDR reference items below is, so
                    // their tables, reads and writes are all skipped.
                    osInfor = "DDR VREF";
                    break;

                case (int)SYSTEMINFOR.DDRRef:
                    break;

                case (int)SYSTEMINFOR.DDRREF2:
                    break;

                case (int)SYSTEMINFOR.DDRREF3:
                    break;

                case (int)SYSTEMINFOR.DDRREF4:
                    break;

                case (int)SYSTEMINFOR.DDRRef5:
                    break;

                case (int)SYSTEMINFOR.DDRREF6:
                    break;

                case (int)SYSTEMINFOR.CPUNB_REFERENCE_Suprid:
                    break;

                // These sensor slots carry voltage labels, and getVol reads them through
                // hw_GetnVolt like the other voltage sensors.
                case (int)SYSTEMINFOR.MotherBoard_Temper:
                    osInfor = "DRAM voltage";
                    break;

                case (int)SYSTEMINFOR.Ram_TemperP1:
                    osInfor = "CPU NB/Soc voltage";
                    break;

                case (int)SYSTEMINFOR.CPU_NB_SoC_MV:
                    osInfor = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? "CPU VDDP voltage" : "";
                    break;

                case (int)SYSTEMINFOR.CPU_Temper:
                    break;

                case (int)SYSTEMINFOR.SYSTIN_Temper:
                    break;

                case (int)SYSTEMINFOR.CPU_DIE_MV:
                    break;

                case (int)SYSTEMINFOR.CPU2_DIE_Temper:
                    break;

                case (int)SYSTEMINFOR.MotherBoard_Temper2:
                    break;

                case (int)SYSTEMINFOR.MotherBoard_Temper3:
                    break;

                case (int)SYSTEMINFOR.CPU_VDDP_MV:
                    break;

                case (int)SYSTEMINFOR.CPU_FAN1_SPEED:
                    osInfor = "CPU fan 1";
                    break;

                case (int)SYSTEMINFOR.PUMP_FAN1_SPEED:
                    osInfor = "PUMP fan 1";
                    break;

                case (int)SYSTEMINFOR.SYS_FAN1_SPEED:
                    osInfor = "SYS fan 1";
                    break;

                case (int)SYSTEMINFOR.SYS_FAN2_SPEED:
                    osInfor = "SYS fan 2";
                    break;

                case (int)SYSTEMINFOR.SYS_FAN3_SPEED:
                    osInfor = "SYS fan 3";
                    break;

                case (int)SYSTEMINFOR.SYS_FAN4_SPEED:
                    osInfor = "SYS fan 4";
                    break;

                case (int)SYSTEMINFOR.RPM_Reader:
                    osInfor = "";
                    break;

                case (int)SYSTEMINFOR.GPU_DIE_MV:
                    break;

                case (int)SYSTEMINFOR.GPU_VDDC_MV:
                    break;

                case (int)SYSTEMINFOR.GPU_VDDC_CORE_MV:
                    break;

                case (int)SYSTEMINFOR.GPU_Temper:
                    break;

                case (int)SYSTEMINFOR.Reset_Button:
                    osInfor = "1";
                    break;

                case (int)SYSTEMINFOR.Power_Button:
                    osInfor = "1";
                    break;

                case (int)SYSTEMINFOR.VRAM_Load:
                    // Returns "1" unless the board model contains "A320" or the CPU passes the
                    // name check.
                    osInfor = !(this.sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "1" : "";
                    break;

                case (int)SYSTEMINFOR.PowerDirectFun:
                    break;

                case (int)SYSTEMINFOR.MB_Display:
                    osInfor = "CPU";
                    break;

                case (int)SYSTEMINFOR.HW_Monitor2:
                    break;

                case (int)SYSTEMINFOR.HW_Monitor:
                    osInfor = "System";
                    break;

                case (int)SYSTEMINFOR.C6State:
                    osInfor = "";
                    break;

                case (int)SYSTEMINFOR.C1E:
                    break;

                case (int)SYSTEMINFOR.Virtualization:
                    break;

                case (int)SYSTEMINFOR.Audio_Name:
                    osInfor = "Realtek";
                    break;

                case (int)SYSTEMINFOR.Audio_Status:
                    break;

                case (int)SYSTEMINFOR.Audio_Device:
                    osInfor = "Realtek";
                    break;

                case (int)SYSTEMINFOR.Ring_Bus:
                    osInfor = "1";
                    break;

                case (int)SYSTEMINFOR.CPU_Overheat_New:
                    // Supported when bit 7 of the get_NewBios value is set.
                    byte TempOh = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    osInfor = (TempOh >> 7) == 1 ? "1" : "";
                    break;

                case (int)SYSTEMINFOR.CPU_Overheat_Cut:
                    // Supported when bit 6 of the get_NewFlag value is set; the mask isolates that
                    // bit before the shift.
                    byte TempOh2 = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    TempOh2 = (byte)(TempOh2 & 0x40);
                    osInfor = (TempOh2 >> 6) == 1 ? "1" : "";
                    break;

                case (int)SYSTEMINFOR.Version:
                    break;

                case (int)SYSTEMINFOR.IVR_Reset_Address:
                    break;

                case (int)SYSTEMINFOR.IVR_Reset_Data:
                    break;

                case (int)SYSTEMINFOR.IVR_VID_Address:
                    break;

                case (int)SYSTEMINFOR.IVR_VID_Data:
                    break;

                case (int)SYSTEMINFOR.IVR_Response_Address:
                    break;

                case (int)SYSTEMINFOR.IVR_Response_Data:
                    break;

                case (int)SYSTEMINFOR.PLL_Lock_Address:
                    break;

                case (int)SYSTEMINFOR.PLL_Lock_Data:
                    break;

                case (int)SYSTEMINFOR.PLL_Reference_Address:
                    break;

                case (int)SYSTEMINFOR.PLL_Reference_Data:
                    break;

                case (int)SYSTEMINFOR.SVI2_Address:
                    break;

                case (int)SYSTEMINFOR.SVI2_Address2:
                    break;

                case (int)SYSTEMINFOR.Vcore_Control:
                    break;

                case (int)SYSTEMINFOR.NB_Core_Control:
                    break;

                case (int)SYSTEMINFOR.Processor_Graphics_Control:
                    break;

                case (int)SYSTEMINFOR.CLR_OC_WDT:
                    break;

                case (int)SYSTEMINFOR.CPU_Watertemp_current:
                    break;

                case (int)SYSTEMINFOR.CPU_Watertemp_pwm:
                    break;

                case (int)SYSTEMINFOR.CPU_Watertemp_updown:
                    break;

                case (int)SYSTEMINFOR.MAX:
                    break;

                case (int)SYSTEMINFOR.MIN:
                    break;

                case (int)SYSTEMINFOR.MIN_PWM:
                    break;

                case (int)SYSTEMINFOR.STEP_UP:
                    break;

                case (int)SYSTEMINFOR.STEP_DOWN:
                    break;

                case (int)SYSTEMINFOR.ALG:
                    break;

                case (int)SYSTEMINFOR.TOL:
                    break;

                case (int)SYSTEMINFOR.ECO_Mode_CPU:
                    break;

                case (int)SYSTEMINFOR.ECO_Mode_PCIE:
                    break;

                case (int)SYSTEMINFOR.ECO_Mode_NB:
                    break;

                default:
                    break;
            }
            // Unlisted items, and the many listed cases that only break, return the empty string.
            return osInfor;
        }

        /// <summary>
        /// Returns localized display names for the items the UI shows. Most come from application
        /// resources; the fan names are fixed strings, and everything else returns empty. It
        /// mirrors SystemInfor's choices, including the name check for the VDDP label.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string osInfor = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.Vol1:
                    // FindResource needs Application.Current and throws if the key is absent.
                    osInfor = (string)Application.Current.FindResource("m_CPUCore_V");

                    break;

                case (int)SYSTEMINFOR.Vol2:
                    osInfor = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;

                case (int)SYSTEMINFOR.Vol3:
                    osInfor = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;

                case (int)SYSTEMINFOR.Vol4:
                    osInfor = (string)Application.Current.FindResource("m_DRAM_V");
                    break;

                case (int)SYSTEMINFOR.Vol5:
                    break;

                case (int)SYSTEMINFOR.Vol6:
                    break;

                case (int)SYSTEMINFOR.DDRRef:
                    break;

                case (int)SYSTEMINFOR.DDRREF2:
                    break;

                case (int)SYSTEMINFOR.DDRREF3:
                    break;

                case (int)SYSTEMINFOR.DDRREF4:
                    break;

                case (int)SYSTEMINFOR.DDRRef5:
                    break;

                case (int)SYSTEMINFOR.DDRREF6:
                    break;

                case (int)SYSTEMINFOR.CPUNB_REFERENCE_Suprid:
                    break;

                // Same reuse of sensor slots for voltage labels as in SystemInfor.
                case (int)SYSTEMINFOR.MotherBoard_Temper:
                    osInfor = (string)Application.Current.FindResource("m_DRAM_V");
                    break;

                case (int)SYSTEMINFOR.Ram_TemperP1:
                    osInfor = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;

                case (int)SYSTEMINFOR.CPU_NB_SoC_MV:
                    osInfor = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;

                case (int)SYSTEMINFOR.CPU_FAN1_SPEED:
                    osInfor = "CPU fan 1";
                    break;

                case (int)SYSTEMINFOR.PUMP_FAN1_SPEED:
                    osInfor = "PUMP fan 1";
                    break;

                case (int)SYSTEMINFOR.SYS_FAN1_SPEED:
                    osInfor = "SYS fan 1";
                    break;

                case (int)SYSTEMINFOR.SYS_FAN2_SPEED:
                    osInfor = "SYS fan 2";
                    break;

                case (int)SYSTEMINFOR.SYS_FAN3_SPEED:
                    osInfor = "SYS fan 3";
                    break;

                case (int)SYSTEMINFOR.SYS_FAN4_SPEED:
                    osInfor = "SYS fan 4";
                    break;

                case (int)SYSTEMINFOR.RPM_Reader:
                    break;

                case (int)SYSTEMINFOR.GPU_DIE_MV:
                    break;

                case (int)SYSTEMINFOR.GPU_VDDC_MV:
                    break;

                case (int)SYSTEMINFOR.GPU_VDDC_CORE_MV:
                    break;

                case (int)SYSTEMINFOR.MB_Display:
                    osInfor = (string)Application.Current.FindResource("m_CPU");
                    break;

                case (int)SYSTEMINFOR.GPU_Temper:
                    break;

                case (int)SYSTEMINFOR.HW_Monitor:
                    osInfor = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.CPU2_DIE_Temper:
                    break;
                default:
                    break;
            }
            // An empty result means the item has no display name on this board.
            return osInfor;
        }
        #endregion
    }
}
