/*
 * Adapts the shared Mainboard model to one board. It builds position-indexed tables that pair each
 * selectable voltage with the raw regulator register value, reads live settings back through the
 * SMBus, Super I/O, PCI and CPU services, and writes new ones. The constructor fills the tables
 * concurrently through buildTable. After that, the getters, setters, defaults and warning methods
 * all address the same entry by position, so a table's build order is part of its contract.
 * SystemInfor also acts as the feature gate: callers pass their item number and act only on a
 * non-empty answer. Voltages are integers in units of 1/100000, so 125000 means 1.25.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CommandCenter.Class;
using CommandCenter.MB.AM4;
using System.Security.Principal;
using System.Management;
using System.Windows.Documents;
using System.Windows;
using System.Threading;
using System.Windows.Controls;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// The vt tables, the m_ cached readings, read_INI, csFanCtl, csFanThreshold, bFirstGetVol and
    /// sMB are inherited from Mainboard. Within this class the m_ readings change only when getVol
    /// is called with bHWAction set, so between such calls the cached value is what gets returned.
    /// </summary>
    class MS7A34_3 : Mainboard
    {
        /// <summary>
        /// SMBus device addresses and register offsets, written in decimal. Several match the hex
        /// literals used below: VOL1 64/19 is 0x40/0x13 (Vcore value), VOL2 64/50 is 0x40/0x32
        /// (NB/SoC value), VOL3 and VOL4 at 38 are 0x26 with registers 1 and 3 (DRAM, VDDP), and
        /// VOL5 80/2 is 0x50/0x2 (VDDG IOD). Members share values freely, which C# enums allow.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,

            VOL1_SLV = 64,
            VOL1_PORT = 19,
            VOL2_SLV = 64,
            VOL2_PORT = 50,
            VOL3_SLV = 38,
            VOL3_PORT = 1,
            VOL4_SLV = 38,
            VOL4_PORT = 3,
            VOL5_SLV = 80,
            VOL5_PORT = 2,
            VOL6_SLV = 255,
            VOL6_PORT = 255,

            /// <summary>
            /// REFVOL1 to REFVOL4 equal the DDR VREF 1 to 4 locations read and written below.
            /// Address 34 is 0x22 with registers 2 and 3, and address 36 is 0x24 with registers 1
            /// and 2. The 255 pairs match the 0xFF, 0xFF address used for DDR VREF 6.
            /// </summary>
            REFVOL1_SLV = 34,
            REFVOL1_PORT = 2,
            REFVOL2_SLV = 34,
            REFVOL2_PORT = 3,
            REFVOL3_SLV = 36,
            REFVOL3_PORT = 1,
            REFVOL4_SLV = 36,
            REFVOL4_PORT = 2,
            REFVOL5_SLV = 32,
            REFVOL5_PORT = 3,
            REFVOL6_SLV = 255,
            REFVOL6_PORT = 255,
            REFVOL7_SLV = 38,
            REFVOL7_PORT = 2,
            REFVOL8_SLV = 32,
            REFVOL8_PORT = 3,
            REFVOL9_SLV = 42,
            REFVOL9_PORT = 3,
            REFVOL10_SLV = 38,
            REFVOL10_PORT = 1,

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        };

        /// <summary>
        /// Limits in the same 1/100000 units as the tables, so Vol1_Upper 145000 means 1.45. The
        /// upper values equal the literals compared in IsWarningLevel and getWarningLevel. The
        /// Vol5, Vol6 and RefVol lower values match the lower bounds getWarningLevel searches for.
        /// FSB_Upper and FSB_Lower are the 110 and 100 BCLK bounds.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 110,
            FSB_Lower = 100,
            Vol1_Upper = 145000,
            Vol1_Lower = 0000,
            Vol2_Upper = 999999,
            Vol2_Lower = 0000,
            Vol3_Upper = 120000,
            Vol3_Lower = 0000,
            Vol4_Upper = 146000,
            Vol4_Lower = 0000,
            Vol5_Upper = 180700,
            Vol5_Lower = 81000,
            Vol6_Upper = 247100,
            Vol6_Lower = 110800,
            RefVol_Upper = 990000,
            RefVol_Lower = 10000,
            RefVol2_Upper = 81000,
            RefVol2_Lower = 0000,
            RefVol3_Upper = 81000,
            RefVol3_Lower = 0000,
            RefVol4_Upper = 131000,
            RefVol4_Lower = 0000,
            RefVol5_Upper = 136000,
            RefVol5_Lower = 0000,
            RefVol6_Upper = 131000,
            RefVol6_Lower = 0000,
            RefVol7_Upper = 121000,
            RefVol7_Lower = 0000,
            RefVol8_Upper = 131000,
            RefVol8_Lower = 0000,
            RefVol9_Upper = 116000,
            RefVol9_Lower = 0000,
            RefVol10_Upper = 350000,
            RefVol10_Lower = 0000
        };

        /// <summary>
        /// getVol item 1 uses this text in place of the string returned by getCMOSFunc. While it is
        /// empty or equals the localized Auto text, getVol falls back to the live integrated-GPU
        /// frequency.
        /// </summary>
        private string GPUEngine = "";
        /// <summary>
        /// Loads the settings file, builds every lookup table, then sets nCPUtemp from the CPU fan
        /// mode. The tables must be complete before any get or set call, since those methods index
        /// them by position.
        /// </summary>
        public MS7A34_3()
        {
            // Opens the settings file under the Windows directory. setVol writes "on" to its
            // VOL/CPU key after a Vcore write, and that key switches getVol from BIOS values to
            // reading the regulator.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            // Builds tables 0 to 31 concurrently. This is free of races only because each index in
            // that range fills a different vt list, or none. A new case that shared a list with
            // another index would need locking.
            Parallel.For(0, 32, i =>
            {
                // Log lines appear in whatever order the parallel iterations run, not in index
                // order.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", (SYSTEMINFOR)i), false);
                buildTable(i);
            });

            // Reads the CPU fan mode byte once and examines only its low nibble. For any value
            // other than 0x02 or 0x08, nCPUtemp keeps its prior value.
            byte data = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0);

            switch ((data & 0x0F))
            {
                case 0x02:
                    nCPUtemp = 145;
                    break;
                case 0x08:
                    nCPUtemp = 9;
                    break;
            }
        }

        /// <summary>
        /// Returns a memory frequency derived from a memory-controller ratio code and the caller's
        /// base clock, and passes the chosen ratio back through ratio. One branch reads the code
        /// from PCI configuration space, the other from SMU registers. Both turn the code into a
        /// ratio and apply one of two formulas, returning 0 if that arithmetic throws.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int freq = 0;
            // The CPU family matched by this name test gets its ratio code through CPUID and PCI
            // configuration registers. Every other CPU reads it from the SMU.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                // 0x10C is read, masked and written back before 0x94 is read. It is rewritten
                // again on the retry path, so the code read from 0x94 follows whatever was last
                // written to 0x10C.
                const UInt32 MC_GLOBAL_STBUS_MCU_DRAM_ADDR_CFG = 0x10C;
                const UInt32 DDR_COMBO_MISC = 0x94;
                int cpuRevision = 0;

                uint[] buffer = new uint[4];
                // CPUID leaf 1 returns the processor signature in buffer[0], the EAX value.
                Class_MSICPUService.CPUID(ref buffer, 1);
                UInt32 tempCpuid = 0;
                if (buffer != null)
                {
                    // Masking with 0xff0ff0 drops the stepping bits, the processor-type bits and
                    // the top extended-family bits, so all steppings of one model share a case
                    // below. If buffer is null, tempCpuid stays 0 and no case matches.
                    tempCpuid = (UInt32)(buffer[0] & 0xff0ff0);
                }
                // cpuRevision matters only on the retry below. Revision 2 takes one path, and
                // every other value, including the unmatched 0, takes the other.
                switch (tempCpuid)
                {
                    case 0x610f00:
                        cpuRevision = 1;
                        break;
                    case 0x610f30:
                        cpuRevision = 2;
                        break;
                    case 0x630f00:
                    case 0x630f80:
                        cpuRevision = 3;
                        break;
                    case 0x700f00:
                        cpuRevision = 4;
                        break;
                }
                UInt32 temp2 = 0;
                // Keeps only bits 3 to 7 of 0x10C (mask 0xF8) and writes that back, clearing the
                // low three bits before the code is read. temp2 keeps this masked value so the
                // retry can OR new low bits into it.
                temp2 = Class_PELRAVELCommService.readPCICFG(0x0, 0x1, 0x18, MC_GLOBAL_STBUS_MCU_DRAM_ADDR_CFG, false);
                temp2 &= 0xf8;
                Class_PELRAVELCommService.writePCICFG(0x0, 0x1, 0x18, MC_GLOBAL_STBUS_MCU_DRAM_ADDR_CFG, temp2, false);

                UInt32 temp = 0;
                // The ratio code is the low five bits of register 0x94, so it ranges from 0 to
                // 0x1F.
                temp = Class_PELRAVELCommService.readPCICFG(0x0, 0x2, 0x18, DDR_COMBO_MISC, false);
                temp &= 0x1f;
                // A code of 0 triggers one retry. Revision 2 sets bit 0 of 0x10C and reads 256
                // bytes higher (0x194); other revisions set bits 0 and 1 and reread 0x94. If the
                // second read is also 0, it matches no case and the result is 0.
                if (temp == 0)
                {
                    if (cpuRevision == 2)
                    {
                        temp2 |= 1;
                        Class_PELRAVELCommService.writePCICFG(0x0, 0x1, 0x18, MC_GLOBAL_STBUS_MCU_DRAM_ADDR_CFG, temp2, false);
                        temp = Class_PELRAVELCommService.readPCICFG(0x0, 0x2, 0x18, DDR_COMBO_MISC + 256, false);
                    }
                    else
                    {
                        temp2 |= 3;
                        Class_PELRAVELCommService.writePCICFG(0x0, 0x1, 0x18, MC_GLOBAL_STBUS_MCU_DRAM_ADDR_CFG, temp2, false);
                        temp = Class_PELRAVELCommService.readPCICFG(0x0, 0x2, 0x18, DDR_COMBO_MISC, false);
                    }
                    temp &= 0x1f;
                }
                try
                {
                    // Each code maps to a ratio and one of two formulas. ratio*2*10000*blck/10000
                    // is simply 2*ratio*blck. ((ratio*2*13333)+5)*blck/10000 gives results in
                    // thirds. Codes not listed leave freq at 0 and ratio untouched.
                    switch (temp)
                    {
                        case 0x02:
                            ratio = 1;
                            // Example: code 0x02 with blck 100 gives ratio 1 and
                            // 1*2*10000*100/10000 = 200.
                            freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x04:
                            ratio = 2.5;
                            // Example: code 0x04 with blck 100 gives (2.5*2*13333+5)*100/10000 =
                            // 66670*100/10000 = 666.7, which the int cast truncates to 666.
                            freq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x06:
                            ratio = 4;
                            freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x0A:
                            ratio = 4;
                            freq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x0E:
                            ratio = 5;
                            freq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        // Example: code 0x12 with blck 100 gives 8*2*100 = 1600. Code 0x1A, also
                        // ratio 8, uses the 13333 form and gives (213328+5)*100/10000 = 2133.33,
                        // so 2133.
                        case 0x12:
                            ratio = 8;
                            freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x16:
                            ratio = 7;
                            freq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x19:
                            ratio = 10.5;
                            freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x1A:
                            ratio = 8;
                            freq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x1F:
                            ratio = 12;
                            freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                    }
                }
                catch
                {
                    freq = 0;
                }
            }
            else
            {
                UInt32 temp = 0;
                // Reads the ratio code from SMU address 0x50200 and keeps seven bits, so it ranges
                // from 0 to 127.
                temp = Class_MSICPUService.READ_SMU(0x50200, 0) & 0x7F;
                if (temp == 0)
                {
                    // A zero code is retried once at 0x150200. If that is also 0, the default case
                    // below handles it.
                    temp = Class_MSICPUService.READ_SMU(0x150200, 0) & 0x7F;
                }
                try
                {
                    // Same two formulas as the PCI branch. Example with blck 100: code 20 gives
                    // ratio 5 and (5*2*13333+5)*100/10000 = 1333.35, so 1333. Code 24 gives ratio
                    // 8 and 8*2*100 = 1600.
                    switch (temp)
                    {
                        case 20:
                            ratio = 5;
                            freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 24:
                            ratio = 8;
                            freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 28:
                            ratio = 7;
                            freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 32:
                            ratio = 8;
                            freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 36:
                            ratio = 12;
                            freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 40:
                            ratio = 10;
                            freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 41:
                            ratio = 10.25;
                            freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 42:
                            ratio = 14;
                            freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 43:
                            ratio = 10.75;
                            freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 44:
                            ratio = 11;
                            freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 45:
                            ratio = 15;
                            freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 46:
                            ratio = 11.5;
                            freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 47:
                            ratio = 11.75;
                            freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 48:
                            ratio = 16;
                            freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 49:
                            ratio = 12.25;
                            freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 50:
                            ratio = 12.5;
                            freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 51:
                            ratio = 17;
                            freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 52:
                            ratio = 13;
                            freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 53:
                            ratio = 13.25;
                            freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 54:
                            ratio = 18;
                            freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 55:
                            ratio = 13.75;
                            freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 56:
                            ratio = 14;
                            freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 57:
                            ratio = 19;
                            freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 58:
                            ratio = 14.5;
                            freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 59:
                            ratio = 14.75;
                            freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 60:
                            ratio = 20;
                            freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 61:
                            ratio = 15.25;
                            freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 62:
                            ratio = 15.5;
                            freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                        case 63:
                            ratio = 21;
                            freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        // Any unlisted code, including 0 after the retry, is treated as ratio 8 on
                        // the 13333 form, which is 2133 at blck 100. Unlike the PCI branch, this
                        // path always assigns ratio.
                        default:
                            ratio = 8;
                            freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000);
                            break;
                    }
                }
                catch
                {
                    freq = 0;
                }
            }
            return freq;
        }

        /// <summary>
        /// Fills csItem with the display strings for item Vol and returns the number of table
        /// entries. Strings follow table order, so a string's list position is the pos that setVol,
        /// getVolDefault and IsWarningLevel take for the same item. Items outside the listed cases
        /// leave csItem empty and return 0.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // Clearing first makes repeated calls replace the list instead of growing it. Each
            // Insert below targets the current end, so the inserts act as appends.
            csItem.Clear();

            int nOC_VolCount = 0;
            string sTemp;

            switch (Vol)
            {
                case 0://GPU Clock
                    nOC_VolCount = vt.GPURatio.Count();
                    for (int counter = 0; counter < nOC_VolCount; counter++)
                    {
                        // GPU ratios and BCLK values get one decimal place and multipliers get
                        // two. Voltage items instead divide by 100000 and show four places.
                        sTemp = string.Format("{0:0.0}", vt.GPURatio[counter]);
                        csItem.Insert(counter, sTemp);
                    }
                    break;
                case 4://Mulitiplier
                    nOC_VolCount = vt.Multiplier.Count();
                    for (int counter = 0; counter < nOC_VolCount; counter++)
                    {
                        sTemp = string.Format("{0:0.00}", vt.Multiplier[counter]);
                        csItem.Insert(counter, sTemp);
                    }
                    break;
                case 5://BLCK
                    nOC_VolCount = vt.FSB.Count();
                    for (int counter = 0; counter < nOC_VolCount; counter++)
                    {
                        sTemp = string.Format("{0:0.0}", vt.FSB[counter]);
                        csItem.Insert(counter, sTemp);
                    }
                    break;
                case 6://CPU Core Voltage
                    nOC_VolCount = vt.Vol1.Count();
                    for (int counter = 0; counter < nOC_VolCount; counter++)
                    {
                        // A table value of -1 is the Auto entry that buildVolTable1 puts at index
                        // 0. It is shown as the localized m_Auto resource instead of a number.
                        if (vt.Vol1[counter] == -1)
                            sTemp = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            sTemp = string.Format("{0:0.0000}", vt.Vol1[counter] / 100000.0);
                        csItem.Insert(counter, sTemp);
                    }
                    break;
                case 7://CPU NB/Soc
                    nOC_VolCount = vt.Vol2.Count();
                    for (int counter = 0; counter < nOC_VolCount; counter++)
                    {
                        if (vt.Vol2[counter] == -1)
                            sTemp = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            sTemp = string.Format("{0:0.0000}", vt.Vol2[counter] / 100000.0);
                        csItem.Insert(counter, sTemp);
                    }
                    break;
                case 8://DRAM Voltage
                    nOC_VolCount = vt.Vol3.Count();
                    for (int counter = 0; counter < nOC_VolCount; counter++)
                    {
                        // Example: a DRAM table value of 105000 is shown as 1.0500.
                        sTemp = string.Format("{0:0.0000}", vt.Vol3[counter] / 100000.0);
                        csItem.Insert(counter, sTemp);
                    }
                    break;
                case 9://CPU VDDP Voltage
                    nOC_VolCount = vt.Vol4.Count();
                    for (int counter = 0; counter < nOC_VolCount; counter++)
                    {
                        sTemp = string.Format("{0:0.0000}", vt.Vol4[counter] / 100000.0);
                        csItem.Insert(counter, sTemp);
                    }
                    break;
                case 10://CPU VDDG IOD
                    nOC_VolCount = vt.Vol5.Count();
                    for (int counter = 0; counter < nOC_VolCount; counter++)
                    {
                        sTemp = string.Format("{0:0.0000}", vt.Vol5[counter] / 100000.0);
                        csItem.Insert(counter, sTemp);
                    }
                    break;
                case 11://DRAM VPP Voltage
                    nOC_VolCount = vt.Vol6.Count();
                    for (int counter = 0; counter < nOC_VolCount; counter++)
                    {
                        sTemp = string.Format("{0:0.0000}", vt.Vol6[counter] / 100000.0);
                        csItem.Insert(counter, sTemp);
                    }
                    break;
                // All VREF items from 17 to 26 except 21 share the single DDRRef table, so they
                // show the same strings at the same positions. Item 21 has its own DDRRef5 table
                // and treats -1 as Auto.
                case 17://DDR VREF 1
                case 18://DDR VREF 2
                case 19://DDR VREF 3
                case 20://DDR VREF 4
                case 22://DDR VREF 6
                case 23:
                case 24:
                case 25:
                case 26:
                    nOC_VolCount = vt.DDRRef.Count();
                    for (int counter = 0; counter < nOC_VolCount; counter++)
                    {
                        sTemp = string.Format("{0:0.0000}", vt.DDRRef[counter] / 100000.0);
                        csItem.Insert(counter, sTemp);
                    }
                    break;
                case 21://DDR VREF 5
                    nOC_VolCount = vt.DDRRef5.Count();
                    for (int counter = 0; counter < nOC_VolCount; counter++)
                    {
                        if (vt.DDRRef5[counter] == -1)
                            sTemp = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            sTemp = string.Format("{0:0.0000}", vt.DDRRef5[counter] / 100000.0);
                        csItem.Insert(counter, sTemp);
                    }
                    break;
                case 59://CPU Fan CTL
                case 60://PUMP Fan CTL
                case 61://SYS_1 Fan CTL
                case 62://SYS_2 Fan CTL
                case 63://SYS_3 Fan CTL
                case 64://SYS_4 Fan CTL
                    {
                        // Fan control items copy the csFanCtl strings instead of reading a vt
                        // table.
                        for (int counter = 0; counter < csFanCtl.Count; counter++)
                            csItem.Insert(counter, csFanCtl[counter]);
                        break;
                    }

                case 1://GPU Frequency
                case 2://CPU IA(CEP) Power
                case 3://CPU GT Power
                case 12://CPU NB/Soc Voltage
                case 13://CPU NB Clock
                case 14://CPU Frequency
                case 15://CPU DDR Clock
                case 16://CPU B8-20 Voltage
                default:
                    break;
            }
            return nOC_VolCount;
        }

        /// <summary>
        /// Returns the current value of item Vol divided by 100000 and sets pos1 to its index in
        /// the matching table. pos1 is 0 if no lookup happens and -1 if the value is not found.
        /// Hardware is read, and the cached m_ field refreshed, only when bHWAction is true and
        /// SystemInfor supports the item. Otherwise the last cached value comes back, so callers
        /// wanting fresh data must pass true.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 starts at 0, so items that make no table lookup, such as the sensor readings,
            // report position 0.
            pos1 = 0;
            float fResult = 0;
            byte RegisterIndex;

            switch (Vol)
            {
                case 1://GPU Frequency
                    // Derives the integrated-GPU clock from the CMOS ratio when one is set (not
                    // 0x7F and positive), else from GPUEngine text, else from the live frequency.
                    // Any exception leaves 0.
                    if (bHWAction && SystemInfor(1) != "")
                    {
                        try
                        {
                            string sEngine = "";
                            // getCMOSFunc fills sEngine, but the next line replaces it with the
                            // GPUEngine field, so only the returned ratio is used from this call.
                            int nGPURatio = getCMOSFunc(2, ref sEngine, false);
                            sEngine = GPUEngine;

                            if (nGPURatio != 0x7F && nGPURatio > 0)
                            {
                                // Takes bits 13 to 18 of the SMU value at 0xC001400C as a
                                // multiplier, and the next line adds 16 before scaling by the CPU
                                // base clock.
                                UInt32 nMultiplier = (Class_MSICPUService.READ_SMU(0xC001400C, 0) >> 13) & 0x3F;
                                float fClock = (nMultiplier + 16) * (float)getCPUClock(true);

                                // The int cast applies to fClock before the multiply. Example:
                                // multiplier bits 8 and a clock of 100 give fClock 2400. With
                                // nGPURatio 46, nFreq = 24000000/1150 = 20869. The remainder 69 is
                                // at least 50, so 100 is added, and dividing by 100 gives 209,
                                // which is 208.69 rounded to nearest.
                                int nFreq = (int)fClock * 10000 / (nGPURatio * 25);
                                if (nFreq % 100 >= 50)
                                    nFreq += 100;
                                nFreq /= 100;

                                m_GPUFrequency = nFreq * VOLT_UNIT;
                            }
                            else if (!sEngine.Equals((string)Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(sEngine))
                            {
                                // Strips the MHz suffix, so text like 700MHz parses to 700 and is
                                // stored as 70000000. The final division by 100000 then returns
                                // 700. Text that does not parse throws and is caught below,
                                // leaving 0.
                                sEngine = sEngine.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(sEngine) * 100000f;
                            }
                            else
                            {
                                // The live integrated-GPU frequency gets the same 100000 scale, so
                                // the value returned is in that method's own units.
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000f;
                            }
                        }
                        catch
                        {
                            m_GPUFrequency = 0;
                        }
                    }

                    fResult = m_GPUFrequency;
                    break;

                case 6://CPU Core Voltage
                    if (bHWAction && SystemInfor(6) != "")
                    {
                        // Until setVol has written Vcore and stored "on", the value comes from the
                        // BIOS settings or is Auto. After that it is read from the regulator at
                        // 0x40.
                        if (read_INI.IniReadValue("VOL", "CPU").Equals("on") == false)
                        {
                            // Records whether this is the first read. bFirstGetVol is cleared
                            // below, but the rescale retry further down must apply only to a value
                            // that just came from the BIOS.
                            bool bBIOSRead = bFirstGetVol;
                            // The BIOS is queried only on the first call of an instance; later
                            // calls reuse the m_Vol1 found then. When bSupportRaven is false, the
                            // value is always Auto (-1).
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                if(bFirstGetVol)
                                {
                                    List<string> L_csItem = new List<string>();
                                    bool bool1 = false;
                                    bool bool2 = false;
                                    bool bool3 = false;
                                    bool bool4 = false;
                                    bool bool5 = false;
                                    bool bool6 = false;
                                    bool bool7 = false;
                                    string Voltage1 = "0";
                                    string Voltage2 = "0";
                                    string Voltage3 = "0";
                                    string Voltage4 = "0";
                                    string Voltage5 = "0";
                                    string Voltage6 = "0";
                                    string Voltage7 = "0";

                                    // The override setting is read first. If its flag comes back
                                    // true, three more override indexes are read and the plain CPU
                                    // Core Voltage entries are skipped; otherwise the three plain
                                    // entries are read. Any string not read stays "0".
                                    Voltage4 = Class_MSIBIOSDataService.GetBIOSC(ref L_csItem, "Override CPU Core Voltage", "Overclocking", ref bool4, "", "", 1);
                                    // Joining the current thread with a timeout blocks it for that
                                    // many milliseconds. This spaces the BIOS queries 50 ms apart
                                    // on this path and 100 ms apart on the other.
                                    Thread.CurrentThread.Join(50);
                                    if (bool4)
                                    {
                                        Voltage5 = Class_MSIBIOSDataService.GetBIOSC(ref L_csItem, "Override CPU Core Voltage", "Overclocking", ref bool5, "false", "false", 2);
                                        Thread.CurrentThread.Join(50);
                                        Voltage6 = Class_MSIBIOSDataService.GetBIOSC(ref L_csItem, "Override CPU Core Voltage", "Overclocking", ref bool6, "false", "false", 3);
                                        Thread.CurrentThread.Join(50);
                                        Voltage7 = Class_MSIBIOSDataService.GetBIOSC(ref L_csItem, "Override CPU Core Voltage", "Overclocking", ref bool7, "false", "false", 4);
                                    }
                                    else
                                    {
                                        Voltage1 = Class_MSIBIOSDataService.GetBIOSC(ref L_csItem, "CPU Core Voltage", "Overclocking", ref bool1, "", "", 1);
                                        Thread.CurrentThread.Join(100);
                                        Voltage2 = Class_MSIBIOSDataService.GetBIOSC(ref L_csItem, "CPU Core Voltage", "Overclocking", ref bool2, "false", "false", 2);
                                        Thread.CurrentThread.Join(100);
                                        Voltage3 = Class_MSIBIOSDataService.GetBIOSC(ref L_csItem, "CPU Core Voltage", "Overclocking", ref bool3, "false", "false", 3);
                                        Thread.CurrentThread.Join(100);
                                    }

                                    // Takes the first string, in order 1 to 7, that is neither "0"
                                    // nor the literal "Auto", and scales its integer form by 10.
                                    // If no flag was set, or every string is "0" or "Auto", the
                                    // value becomes 0, which matches no Vol1 entry.
                                    if (bool1 || bool2 || bool3 || bool4 || bool5 || bool6 || bool7)
                                    {
                                        if (Voltage1 != "0" && Voltage1 != "Auto")
                                        {
                                            m_Vol1 = Class_LogMessage.StringToInt(Voltage1) * 10;
                                        }
                                        else if (Voltage2 != "0" && Voltage2 != "Auto")
                                        {
                                            m_Vol1 = Class_LogMessage.StringToInt(Voltage2) * 10;
                                        }
                                        else if (Voltage3 != "0" && Voltage3 != "Auto")
                                        {
                                            m_Vol1 = Class_LogMessage.StringToInt(Voltage3) * 10;
                                        }
                                        else if (Voltage4 != "0" && Voltage4 != "Auto")
                                        {
                                            m_Vol1 = Class_LogMessage.StringToInt(Voltage4) * 10;
                                        }
                                        else if (Voltage5 != "0" && Voltage5 != "Auto")
                                        {
                                            m_Vol1 = Class_LogMessage.StringToInt(Voltage5) * 10;
                                        }
                                        else if (Voltage6 != "0" && Voltage6 != "Auto")
                                        {
                                            m_Vol1 = Class_LogMessage.StringToInt(Voltage6) * 10;
                                        }
                                        else if (Voltage7 != "0" && Voltage7 != "Auto")
                                        {
                                            m_Vol1 = Class_LogMessage.StringToInt(Voltage7) * 10;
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
                                m_Vol1 = -1;
                            }

                            // Example: if StringToInt yields 1250, m_Vol1 is 12500, which is not
                            // in Vol1. On the first read it is scaled again to 125000 = 90000 +
                            // 28*1250, found at index 29 because index 0 is Auto.
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                            if (bBIOSRead && m_Vol1 > 0 && pos1 < 0)
                            {
                                m_Vol1 *= 10;

                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                        else
                        {
                            // Register 0 of device 0x40 holds the enable bit that SetVCore sets.
                            // Bit 5 (0x20) set means a manual value sits in register 0x13.
                            RegisterIndex = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0));

                            // RegisterIndex is overwritten with the masked bit here, then reloaded
                            // from 0x13 inside the branch. A register value absent from
                            // Vol1ToSMBVal leaves pos1 at -1 and m_Vol1 unchanged.
                            if (((RegisterIndex = (byte)(RegisterIndex & 0x20)) >> 5) == 1)
                            {
                                RegisterIndex = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x13));
                                pos1 = vt.Vol1ToSMBVal.IndexOf(RegisterIndex);
                                if ((pos1 >= 0) && (pos1 < vt.Vol1.Count()))
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                            else
                            {
                                // With the bit clear the setting is Auto, which is position 0.
                                m_Vol1 = -1;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                    }

                    fResult = m_Vol1;
                    break;

                case 7://CPU NB/Soc Voltage
                    if (bHWAction && SystemInfor(7) != "")
                    {
                        // Uses the same enable-bit scheme as Vcore, but the enable is in register
                        // 0x20 and the value in 0x32 of device 0x40. When the bit is clear, m_Vol2
                        // becomes -1 while pos1 stays 0, the Auto index.
                        RegisterIndex = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x20));
                        if (((RegisterIndex = (byte)(RegisterIndex & 0x20)) >> 5) == 1)
                        {
                            RegisterIndex = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x32));
                            // Undoes the offset SetNBVol applies. That method writes the table
                            // value minus 1 for the CPU family tested here and plus 2 otherwise,
                            // so a read adds 1 or subtracts 2. Example: position 1 is 0x67; on the
                            // second family 0x69 is written, read back, reduced to 0x67, and found
                            // at index 1.
                            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
                            {
                                RegisterIndex++;
                            }
                            else
                            {
                                RegisterIndex -= 2;
                            }
                            pos1 = vt.Vol2ToSMBVal.IndexOf(RegisterIndex);

                            if ((pos1 >= 0) && (pos1 < vt.Vol2.Count()))
                                m_Vol2 = vt.Vol2[pos1];
                        }
                        else
                        {
                            m_Vol2 = -1;
                        }
                    }

                    fResult = m_Vol2;
                    break;

                case 8://DRAM Voltage
                    if (bHWAction && SystemInfor(8) != "")
                    {
                        // A reading of 0 is looked up as 128, the value getVolDefault uses as the
                        // DRAM default entry.
                        RegisterIndex = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x1));
                        if (RegisterIndex == 0)
                            RegisterIndex = 128;

                        pos1 = vt.Vol3ToSMBVal.IndexOf(RegisterIndex);

                        if ((pos1 >= 0) && (pos1 < vt.Vol3.Count()))
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    fResult = m_Vol3;
                    break;

                case 9://CPU VDDP Voltage
                    if (bHWAction && SystemInfor(9) != "")
                    {
                        // VDDP uses the same mapping of 0 to 128. In the VDDP table, 128 is index
                        // 56 with value 136000.
                        RegisterIndex = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x3));
                        if (RegisterIndex == 0)
                            RegisterIndex = 128;

                        pos1 = vt.Vol4ToSMBVal.IndexOf(RegisterIndex);

                        if ((pos1 >= 0) && (pos1 < vt.Vol4.Count()))
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    fResult = m_Vol4;
                    break;

                case 10://CPU VDDG IOD
                    if (bHWAction && SystemInfor(10) != "")
                    {
                        // VDDG IOD goes the other way: 0x80 is folded to 0x00, which is index 31
                        // (120000) and the default in getVolDefault.
                        RegisterIndex = Convert.ToByte(Class_MSISMBService.ByteRead(0x50, 0x2));
                        if (RegisterIndex == 0x80)
                            RegisterIndex = 0x00;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(RegisterIndex);
                        if ((pos1 >= 0) && (pos1 < vt.Vol5.Count()))
                            m_Vol5 = vt.Vol5[pos1];
                    }

                    fResult = m_Vol5;
                    break;

                case 11://DRAM VPP Voltage
                    if (bHWAction && SystemInfor(11) != "")
                    {
                        // The Super I/O service returns the VPP setting as a table index, and
                        // buildVolTable6 builds no register list, so the index is used as is. An
                        // out-of-range result leaves m_Vol6 unchanged.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();

                        if ((pos1 >= 0) && (pos1 < vt.Vol6.Count()))
                            m_Vol6 = vt.Vol6[pos1];
                    }

                    fResult = m_Vol6;
                    break;

                case 17://DDR VREF 1
                    if (bHWAction && SystemInfor(17) != "")
                    {
                        // buildRefVolTable leaves 0x40 out of the register list, so a reading of
                        // 0x40 is looked up as 0, the default entry (index 63, 75000). VREF 2 to 4
                        // and 6 repeat this mapping.
                        RegisterIndex = Convert.ToByte(Class_MSISMBService.ByteRead(0x22, 0x2));
                        if (RegisterIndex == 0x40)
                            RegisterIndex = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(RegisterIndex);

                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                            m_RefVol1 = vt.DDRRef[pos1];
                    }

                    fResult = m_RefVol1;
                    break;

                case 18://DDR VREF 2
                    if (bHWAction && SystemInfor(18) != "")
                    {
                        RegisterIndex = Convert.ToByte(Class_MSISMBService.ByteRead(0x22, 0x3));
                        if (RegisterIndex == 0x40)
                            RegisterIndex = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(RegisterIndex);

                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                            m_RefVol2 = vt.DDRRef[pos1];
                    }

                    fResult = m_RefVol2;

                    break;

                case 19://DDR VREF 3
                    if (bHWAction && SystemInfor(19) != "")
                    {
                        RegisterIndex = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x1));

                        if (RegisterIndex == 0x40)
                            RegisterIndex = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(RegisterIndex);

                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                            m_RefVol3 = vt.DDRRef[pos1];
                    }

                    fResult = m_RefVol3;
                    break;

                case 20://DDR VREF 4
                    if (bHWAction && SystemInfor(20) != "")
                    {
                        RegisterIndex = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x2));
                        if (RegisterIndex == 0x40)
                            RegisterIndex = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(RegisterIndex);

                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                            m_RefVol4 = vt.DDRRef[pos1];
                    }

                    fResult = m_RefVol4;
                    break;

                case 21://DDR VREF 5
                    if (bHWAction && SystemInfor(21) != "")
                    {
                    }

                    // VREF 5 takes no hardware reading and returns the cached m_RefVol5.
                    fResult = m_RefVol5;
                    break;

                case 22: //DDR VREF 6
                    if (bHWAction && SystemInfor(22) != "")
                    {
                        // VREF 6 uses the 0xFF, 0xFF address that the VOL6 and REFVOL6 enum
                        // members also hold.
                        RegisterIndex = Convert.ToByte(Class_MSISMBService.ByteRead(0xFF, 0xFF));
                        if (RegisterIndex == 0x40)
                            RegisterIndex = 0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(RegisterIndex);

                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count()))
                            m_RefVol6 = vt.DDRRef[pos1];
                    }

                    fResult = m_RefVol6;
                    break;

                case 42://CPU Die Temp
                    if (bHWAction && SystemInfor(42) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }

                    // Sensor readings are multiplied by 100 here and divided by 100000 on return,
                    // so the net scale is 1/1000. A reading of 1200 returns 1.2.
                    fResult = m_HWVol1 * 100;
                    break;

                case 43://SOC Temp
                    if (bHWAction && SystemInfor(43) != "")
                    {
                        int acc;

                        // Makes up to seven reads (acc 0 to 6) until a positive value arrives. If
                        // none does, the last reading, zero or negative, is kept and returned.
                        for (acc = 0; acc <= 6; acc++)
                        {
                            // This reading is doubled, as is item 46's. The other sensor items use
                            // the raw value.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;

                            if (m_HWVol2 > 0)
                            {
                                break;
                            }

                        }

                    }
                    fResult = m_HWVol2 * 100;
                    break;

                case 44://CPU package power
                    if (bHWAction && SystemInfor(44) != "")
                    {
                        int acc;

                        for (acc = 0; acc <= 6; acc++)
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);

                            if (m_HWVol3 > 0)
                            {
                                break;
                            }

                        }
                    }

                    fResult = m_HWVol3 * 100;
                    break;
                case 45://CPU GFX current
                    if (bHWAction && SystemInfor(45) != "")
                    {
                        int acc;

                        for (acc = 0; acc <= 6; acc++)
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);

                            if (m_HWVol4 > 0)
                            {
                                break;
                            }

                        }
                    }

                    fResult = m_HWVol4 * 100;
                    break;
                case 46://nVTT Voltage
                    if (bHWAction && SystemInfor(46) != "")
                    {
                        int acc;

                        for (acc = 0; acc <= 6; acc++)
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140) * 2;

                            if (m_HWVol5 > 0)
                            {
                                break;
                            }

                        }
                    }

                    fResult = m_HWVol5 * 100;
                    break;

                case 47:
                    if (bHWAction && SystemInfor(47) != "")
                    {
                        int acc;

                        for (acc = 0; acc <= 6; acc++)
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);

                            if (m_HWVol6 > 0)
                            {
                                break;
                            }

                        }
                    }

                    fResult = m_HWVol6 * 100;
                    break;

                case 48:
                    if (bHWAction && SystemInfor(48) != "")
                    {
                        int acc;

                        for (acc = 0; acc <= 6; acc++)
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);

                            if (m_HWVol7 > 0)
                            {
                                break;
                            }

                        }
                    }

                    fResult = m_HWVol7 * 100;
                    break;

                case 2://CPU IA(CEP) Power
                case 3://CPU GT Power
                case 4://CPU Multiplier
                case 5://CPU BCLK
                case 12://CPU NB/Soc Voltage
                case 13://CPU NB Clock
                case 14://CPU Frequency
                case 15://CPU DDR Clock
                case 16://CPU DDR Voltage
                default:
                    break;
            }
            // Every path ends here, so cached and fresh values alike come back divided by 100000.
            return fResult / 100000f;
        }

        /// <summary>
        /// Returns the table position of item Vol's default setting as a double. It returns -1 when
        /// the item has no default case or the value is not in its table. The position indexes the
        /// same lists that getVolCount displays.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double result = -1;

            switch (Vol)
            {
                case 4://CPU Multiplier
                    // The CPU's default ratio, looked up in the Multiplier list. The result is -1
                    // if the list lacks it.
                    result = vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
                    break;
                case 6://CPU Core Vol
                    // Vcore and NB/SoC default to Auto, which buildVolTable1 and buildVolTable2
                    // put at index 0.
                    result = vt.Vol1.IndexOf(-1);
                    break;
                case 7://CPU NB/Soc Vol
                    result = vt.Vol2.IndexOf(-1);
                    break;
                case 8://DRAM Vol
                    // Looked up by register value 128 instead of by voltage, because the DRAM
                    // table differs per CPU. With the usual constants 128 is index 20 (105000);
                    // for the two families buildVolTable3 tests it is index 5 (90000).
                    result = vt.Vol3ToSMBVal.IndexOf(128);
                    break;
                case 9://CPU VDDP Vol
                    // 121000 lies in the first VDDP run. 80000 + (0x38 - i)*1000 = 121000 gives i
                    // = 15, which is index 41.
                    result = vt.Vol4.IndexOf(121000);
                    break;
                case 10://iOD
                    // Register 0 follows the 31 descending entries from 0x9F to 0x81, so it is
                    // index 31 with value 120000.
                    result = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 11://DRAM VPP
                    // In buildVolTable6, entry i holds ((i - 200)*400 + 90000)*5/3, so 150000 is
                    // index 200.
                    result = vt.Vol6.IndexOf(150000);
                    break;
                case 17://VREF 1
                case 18://VREF 2
                case 19://VREF 3
                case 20://VREF 4
                case 22:
                    // Register 0 is the last entry of the first VREF run: index 63, value 75000.
                    result = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 21:
                    result = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Returns true when entry pos of item Vtype's table reaches that item's upper limit,
        /// compared in table units. pos goes straight to the list indexer, so it must be valid.
        /// Vcore, NB/SoC, DRAM and VDDP limits are inclusive (&gt;=); VDDG IOD, VPP and VREF limits
        /// are exclusive (&gt;). BCLK and unlisted items return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool result = false;

            switch (Vtype)
            {
                case 5:
                    break;
                case 6:
                    // Example: 145000 = 90000 + 44*1250, so Vcore positions 45 and above are
                    // flagged.
                    if (vt.Vol1[pos] >= 145000)
                        result = true;
                    break;
                case 7:
                    if (vt.Vol2[pos] >= 999999)
                        result = true;
                    break;
                case 8:
                    if (vt.Vol3[pos] >= 120000)
                        result = true;
                    break;
                case 9:
                    if (vt.Vol4[pos] >= 146000)
                        result = true;
                    break;
                case 10:
                    if (vt.Vol5[pos] > 180700)
                        result = true;
                    break;
                case 11:
                    if (vt.Vol6[pos] > 247100)
                        result = true;
                    break;
                case 17:
                case 18:
                case 19:
                case 20:
                    if (vt.DDRRef[pos] > 990000)
                        result = true;
                    break;
                case 21:
                    if (vt.DDRRef5[pos] > 990000)
                        result = true;
                    break;

                case 22:
                    result = false;
                    break;
            }
            return result;
        }


        /// <summary>
        /// Sets minIndex and maxIndex to the positions that bound item Vtype's normal range, using
        /// the same indexes as getVolCount. For most voltage items the table is ordered by the
        /// base-class GetVoltageDiscount(limit, value) and the first element's position is taken.
        /// OrderBy is stable, so ties keep table order, and First throws on an empty table.
        /// Unlisted items leave both references unchanged.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case 5://BCLK
                    // BCLK bounds are the positions of 100 and 110 in the FSB list. When either
                    // value is absent, the first or last entry is used instead.
                    minIndex = (vt.FSB.IndexOf(100) > -1) ? vt.FSB.IndexOf(100) : 0;
                    maxIndex = (vt.FSB.IndexOf(110) > -1) ? vt.FSB.IndexOf(110) : vt.FSB.Count - 1;
                    return;
                case 6://Vcore
                    {
                        // IndexOf returns the first occurrence, so with duplicate values the
                        // earliest position wins.
                        var ncounter = (from p in vt.Vol1 orderby GetVoltageDiscount(145000, p) select p).First();
                        if (vt.Vol1.IndexOf(ncounter) > -1)
                            maxIndex = vt.Vol1.IndexOf(ncounter);
                        else
                            maxIndex = 0;

                        // The lower bound is index 0 for Vcore, DRAM and VDDP.
                        minIndex = 0;
                        return;

                    }
                case 7://NB/Soc
                    {
                        // NB/SoC gets no range, so both bounds are 0.
                        maxIndex = 0;
                        minIndex = 0;
                        return;
                    }
                case 8://DRAM
                    {
                        var ncounter = (from p in vt.Vol3 orderby GetVoltageDiscount(120000, p) select p).First();
                        if (vt.Vol3.IndexOf(ncounter) > -1)
                            maxIndex = vt.Vol3.IndexOf(ncounter);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                        return;
                    }
                case 9://VDDP
                    {
                        var ncounter = (from p in vt.Vol4 orderby GetVoltageDiscount(146000, p) select p).First();
                        if (vt.Vol4.IndexOf(ncounter) > -1)
                            maxIndex = vt.Vol4.IndexOf(ncounter);
                        else
                            maxIndex = 0;

                        minIndex = 0;
                        return;
                    }
                case 10://VDDG IOD
                    {
                        var ncounter1 = (from p in vt.Vol5 orderby GetVoltageDiscount(180700, p) select p).First();
                        if (vt.Vol5.IndexOf(ncounter1) > -1)
                            maxIndex = vt.Vol5.IndexOf(ncounter1);
                        else
                            maxIndex = 0;

                        // VDDG IOD and VPP also search for a lower limit, 81000 and 110800, each
                        // equal to the enum's lower threshold.
                        var ncounter2 = (from p in vt.Vol5 orderby GetVoltageDiscount(81000, p) select p).First();
                        if (vt.Vol5.IndexOf(ncounter2) > -1)
                            minIndex = vt.Vol5.IndexOf(ncounter2);
                        else
                            minIndex = 0;
                        return;
                    }
                case 11://VPP
                    {
                        var ncounter1 = (from p in vt.Vol6 orderby GetVoltageDiscount(247100, p) select p).First();
                        if (vt.Vol6.IndexOf(ncounter1) > -1)
                            maxIndex = vt.Vol6.IndexOf(ncounter1);
                        else
                            maxIndex = 0;

                        var ncounter2 = (from p in vt.Vol6 orderby GetVoltageDiscount(110800, p) select p).First();
                        if (vt.Vol6.IndexOf(ncounter2) > -1)
                            minIndex = vt.Vol6.IndexOf(ncounter2);
                        else
                            minIndex = 0;
                        return;
                    }
                case 17:
                case 18:
                case 19:
                case 20:
                    {
                        var ncounter1 = (from p in vt.DDRRef orderby GetVoltageDiscount(990000, p) select p).First();
                        if (vt.DDRRef.IndexOf(ncounter1) > -1)
                            maxIndex = vt.DDRRef.IndexOf(ncounter1);
                        else
                            maxIndex = 0;

                        // VREF 1 to 4 take their lower bound from 10000, the RefVol lower
                        // threshold, and both bounds come from the shared DDRRef list.
                        var ncounter2 = (from p in vt.DDRRef orderby GetVoltageDiscount(10000, p) select p).First();
                        if (vt.DDRRef.IndexOf(ncounter2) > -1)
                            minIndex = vt.DDRRef.IndexOf(ncounter2);
                        else
                            minIndex = 0;
                        return;
                    }
                case 21://DDR VREF 5
                    {
                        var ncounter1 = (from p in vt.DDRRef5 orderby GetVoltageDiscount(990000, p) select p).First();
                        if (vt.DDRRef5.IndexOf(ncounter1) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(ncounter1);
                        else
                            maxIndex = 0;

                        var ncounter2 = (from p in vt.DDRRef5 orderby GetVoltageDiscount(990000, p) select p).First();
                        if (vt.DDRRef5.IndexOf(ncounter2) > -1)
                            minIndex = vt.DDRRef5.IndexOf(ncounter2);
                        else
                            minIndex = 0;
                        return;
                    }
                default:
                    return;

            }
        }

        /// <summary>
        /// Builds the Vcore lists. Entry 0 is Auto (-1, register 255), followed by 49 entries for
        /// registers 0x68 down to 0x08 in steps of 2. Each entry is 1250 higher than the last, from
        /// 90000 to 150000. Both lists grow together, so one position names both the voltage and
        /// the register byte SetVCore writes.
        /// </summary>
        private void buildVolTable1()
        {
            long DEF_VDDEOC_RATIO = 0x68;
            long DEF_VDDEOC_RATIO_MIN = 0x08;
            long Vol_0 = 0x15F90;// 90000
            long Vol_Max = 0x249F0;//150000
            vt.Vol1.Add(-1);
            vt.Vol1ToSMBVal.Add(255);

            for (int i = (int)DEF_VDDEOC_RATIO; i >= DEF_VDDEOC_RATIO_MIN; i -= 0x02)
            {
                vt.Vol1ToSMBVal.Add((byte)i);
                // Example: i = 0x66 gives 90000 + |(-2)*60000/(-96)| = 91250, and i = 0x08 gives
                // 150000. The subtraction involves long constants, so the products are computed in
                // long.
                vt.Vol1.Add(Vol_0 + Math.Abs((i - DEF_VDDEOC_RATIO) * (Vol_Max - Vol_0) / (DEF_VDDEOC_RATIO_MIN - DEF_VDDEOC_RATIO)));
            }
        }

        /// <summary>
        /// Builds the NB/SoC lists. Auto is at index 0, followed by 33 entries for registers 0x67
        /// down to 0x27 in steps of 2, each 1250 higher, from 90000 to 130000. These are unbiased
        /// register values; SetNBVol and getVol apply the CPU-dependent offset when touching the
        /// register.
        /// </summary>
        private void buildVolTable2()
        {
            long DEF_VDDIOC_RATIO = 0x67;
            long DEF_VDDIOC_RATIO_MIN = 0x27;
            long Vol_0 = 0x15F90;//90000
            long Vol_Max = 0x1FBD0;//130000

            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(255);
            for (int i = (int)DEF_VDDIOC_RATIO; i >= DEF_VDDIOC_RATIO_MIN; i -= 0x02)
            {
                vt.Vol2ToSMBVal.Add((byte)i);
                // Example: i = 0x65 gives 90000 + |(-2)*40000/(-64)| = 91250, and i = 0x27 gives
                // 130000.
                vt.Vol2.Add(Vol_0 + Math.Abs((i - DEF_VDDIOC_RATIO) * (Vol_Max - Vol_0) / (DEF_VDDIOC_RATIO_MIN - DEF_VDDIOC_RATIO)));
            }
        }

        /// <summary>
        /// Builds the DRAM lists in two runs. The first covers registers DEF_DRAM down to 1 in 1000
        /// steps up to Vol_120. The second covers registers 0x80 up to DEF_MAX_DRAM2 in 1000 steps
        /// from Vol_MAX to 150000. Voltage rises along the list even though register numbers jump,
        /// and either set of constants gives 66 entries from 85000 to 150000.
        /// </summary>
        private void buildVolTable3()
        {
            long DEF_DRAM = 0x14;
            long DEF_MIN_DRAM = 0x01;
            long Vol_0 = 0x14C08;//85000
            long Vol_120 = 0x19640;//104000
            long DEF_MAX_DRAM = 0x80;
            long DEF_MAX_DRAM2 = 0xAD;
            long Vol_MAX = 0x19A28;//105000
            long Vol_MAX2 = 0x249F0;//150000

            // For the two CPU families named here, the first run is only registers 5 to 1 (85000
            // to 89000). The second run then starts at 90000 with registers 0x80 to 0xBC.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                DEF_DRAM = 0x05;
                DEF_MIN_DRAM = 0x01;
                Vol_0 = 0x14C08;//85000
                Vol_120 = 0x15BA8;//89000
                DEF_MAX_DRAM = 0x80;
                DEF_MAX_DRAM2 = 0xBC;
                Vol_MAX = 0x15F90;//90000
                Vol_MAX2 = 0x249F0;//150000
            }

            for (int i = (int)DEF_DRAM; i >= DEF_MIN_DRAM; i--)
            {
                vt.Vol3ToSMBVal.Add((int)i);
                // Example with the usual constants: i = 0x14 gives 85000, i = 0x13 gives 85000 +
                // 19000/19 = 86000, and i = 1 gives 104000.
                vt.Vol3.Add(Vol_0 + Math.Abs((i - DEF_DRAM) * (Vol_120 -Vol_0) / (DEF_MIN_DRAM - DEF_DRAM)));
            }

            for (int i = (int)DEF_MAX_DRAM; i <= DEF_MAX_DRAM2; i++)
            {
                vt.Vol3ToSMBVal.Add((int)i);
                // Example with the usual constants: i = 0x80 gives 105000, i = 0x81 gives 106000,
                // and i = 0xAD gives 105000 + 45*45000/45 = 150000.
                vt.Vol3.Add(Vol_MAX + Math.Abs((i - DEF_MAX_DRAM) * (Vol_MAX2 - Vol_MAX) / (DEF_MAX_DRAM2 - DEF_MAX_DRAM)));
            }
        }

        /// <summary>
        /// Builds the VDDP lists. Registers 0x38 down to 1 give 80000 to 135000 in 1000 steps (56
        /// entries). Registers 0x80 to 0x8E then give 136000 to 150000 (15 entries), for 71 entries
        /// in rising voltage order.
        /// </summary>
        private void buildVolTable4()
        {
            int i;

            for (i = 0x38; i >= 0x01; i--)
            {
                vt.Vol4ToSMBVal.Add((int)i);
                // Example: i = 0x37 gives 80000 + |(-1)*55000/(-55)| = 81000.
                vt.Vol4.Add(80000 + Math.Abs((i - 0x38) * (135000 - 80000) / (0x01 - 0x38)));
            }
            for (i = 0x80; i <= 0x8E; i++)
            {
                vt.Vol4ToSMBVal.Add((int)i);
                // Example: i = 0x81 gives 136000 + 14000/14 = 137000.
                vt.Vol4.Add(136000 + Math.Abs((i - 0x80) * (150000 - 136000) / (0x8E - 0x80)));
            }
        }

        /// <summary>
        /// Builds the VDDG IOD lists. Registers 0x9F down to 0x81 cover 78600 to 118600 (31
        /// entries), then 0x00 to 0x7F cover 120000 to 289300 (128 entries). Integer division
        /// truncates, so steps are uneven: i = 0x9E gives 78600 + 40000/30 = 79933, and i = 1 in
        /// the second run gives 120000 + 169300/127 = 121333.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 0x9F; i >= 0x81; i--)//9F ~ 81
            {
                vt.Vol5ToSMBVal.Add((Byte)i);
                vt.Vol5.Add(78600 + Math.Abs((i - 0x9F) * (118600 - 78600) / (0x81 - 0x9F)));
            }
            for (int i = 0x00; i <= 0x7F; i++)//00 ~ 7F
            {
                vt.Vol5ToSMBVal.Add((Byte)i);
                vt.Vol5.Add(120000 + Math.Abs(i * (289300 - 120000) / (0x7F - 0x00)));
            }
        }

        /// <summary>
        /// Builds only the VPP value list: 508 entries of ((i - 200)*400 + 90000)*5/3. Values run
        /// from 16666 at i = 0 through 150000 at i = 200 to 354666 at i = 507. Truncating the whole
        /// expression makes steps of 666 or 667: i = 201 gives 150666 and i = 202 gives 151333.
        /// </summary>
        private void buildVolTable6()
        {
            long temp;
            for (int i = 0; i < 0x1FC; i++)
            {
                temp = ((i - 200) * 400 + 90000) * 5 / 3;
                vt.Vol6.Add(temp);
            }
        }

        /// <summary>
        /// Fills the table or list for one item number; the constructor calls it concurrently for 0
        /// to 31. Most voltage tables are built only when SystemInfor reports the item, so
        /// unsupported items keep empty lists and getVolCount returns 0 for them.
        /// </summary>
        private void buildTable(int Vol)
        {
            string cstemp;
            switch (Vol)
            {
                case 0://GPU Clock
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 1://GPU Frequency
                    break;
                case 2://CPU power IA CEP
                case 3://CPU power GT CEP
                    break;
                case 4://CPU Multiplier
                    // The ratio builder is told whether the upper-cased board name from
                    // SystemInfor equals the exact string tested here.
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor((int)SYSTEMINFOR.MICRO_MB).ToUpper() == "Z68");
                    break;
                case 5:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 6://Vcore
                    if (SystemInfor(6) != "")
                        buildVolTable1();
                    break;
                case 7://NB/Soc
                    if (SystemInfor(7) != "")
                        buildVolTable2();
                    break;
                case 8://DRAM
                    if (SystemInfor(8) != "")
                        buildVolTable3();
                    break;
                case 9://VDDP
                    if (SystemInfor(9) != "")
                        buildVolTable4();
                    break;
                case 10://VDDG IOD
                    if (SystemInfor(10) != "")
                        buildVolTable5();
                    break;
                case 11://VPP
                    if (SystemInfor(11) != "")
                        buildVolTable6();
                    break;
                case 17://DDR VREF 1
                    if (SystemInfor(17) != "")
                        buildRefVolTable();
                    break;
                case 21://DDR VREF 5
                    if (SystemInfor(21) != "")
                        buildRefVolTable5();
                    break;
                case 33://Fan
                    // Appends fan thresholds from 100 rpm to 5000 rpm in steps of 100, 50 entries
                    // in all.
                    for (int i = 1; i <= 50; i++)
                    {
                        cstemp = (i * 100) + " rpm";

                        csFanThreshold.Add(cstemp);

                    }
                    break;
                case 12://CPU NB/Soc Voltage
                    break;
                case 13://CPU NB Clock
                    break;
                case 14://CPU Frequency
                    break;
                case 15://CPU DDR Clock
                    break;
                case 16://CPU DDR Voltage
                    break;
                case 59://CPU Fan CTL
                case 60://PUMP Fan CTL
                    {
                        // Adds four fan-control percentages, highest first. getVolCount copies
                        // them in this order for each fan item from 59 to 64.
                        csFanCtl.Add("100");
                        csFanCtl.Add("75");
                        csFanCtl.Add("50");
                        csFanCtl.Add("25");
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds the DDR VREF lists. Registers 0x3F down to 0 give 43500 to 75000 in 500 steps (64
        /// entries). Registers 0x41 to 0x4F then give 77500 to 112500 in 2500 steps (15 entries).
        /// Register 0x40 is not in the list; getVol looks a 0x40 reading up as 0 instead.
        /// </summary>
        private void buildRefVolTable()
        {
            long DDRRef0 = 0xA9EC;// 43500
            long DDRRef0N = 0x124F8;// 75000
            long DDRRef125 = 0x12EBC;// 77500
            long DDRRef125N = 0x1B774;// 112500
            int i;
            for (i = 0x3F; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((int)i);
                // Example: i = 0x3E gives 43500 + |(-1)*31500/(-63)| = 44000.
                vt.DDRRef.Add(DDRRef0 + Math.Abs((i - 0x3F) * (DDRRef0N - DDRRef0) / (0x00 - 0x3F)));
            }
            for (i = 0x41; i <= 0x4F; i++)
            {
                vt.DDRRefToSMBVal.Add((int)i);
                // Example: i = 0x42 gives 77500 + 35000/14 = 80000.
                vt.DDRRef.Add(DDRRef125 + Math.Abs((i - 0x41) * (DDRRef125N - DDRRef125) / (0x4F - 0x41)));
            }
        }

        private void buildRefVolTable5()
        {
        }

        /// <summary>
        /// Writes Vcore table position pos to the regulator at SMBus device 0x40. Position 0 (Auto)
        /// clears enable bit 5 in register 0 and writes 0x58 to register 0x13. Any other position
        /// sets the bit and writes Vol1ToSMBVal[pos]. The read-modify-write keeps the other bits of
        /// register 0 unchanged.
        /// </summary>
        public void SetVCore(int pos)
        {
            // Register 0x53 gets 0x5A before the enable and value writes and 0xFF after them, the
            // same bracket SetNBVol uses.
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);

            byte RegisterIndex = (byte)Class_MSISMBService.ByteRead(0x40, 0);
            if (pos > 0)
                RegisterIndex = (byte)(RegisterIndex | 0x20);
            else
                RegisterIndex = (byte)(RegisterIndex & 0xDF);

            Class_MSISMBService.ByteWrite(0x40, 0, RegisterIndex);//V1 Enable
            Class_MSISMBService.ByteWrite(0x40, 0x13, (pos == 0) ? 0x58 : vt.Vol1ToSMBVal[pos]);


            Class_MSISMBService.ByteWrite(0x40, 0x53, (0xFF));
        }

        /// <summary>
        /// Uses the same scheme as SetVCore for NB/SoC: enable bit 5 is in register 0x20 and the
        /// value goes to 0x32. The value is offset by CPU family, minus 1 for the family tested
        /// here and plus 2 otherwise; getVol applies the inverse. Example: position 1 (0x67) is
        /// written as 0x66 or 0x69.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);

            byte RegisterIndex = (byte)Class_MSISMBService.ByteRead(0x40, 0x20);

            if (pos > 0)
                RegisterIndex = (byte)(RegisterIndex | 0x20);
            else
                RegisterIndex = (byte)(RegisterIndex & 0xDF);

            int result = 0;
            // The offset is computed from Vol2ToSMBVal[pos] even for position 0, where the table
            // holds 255. For that position the result is not written; 0x58 goes to the register
            // instead.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                result = vt.Vol2ToSMBVal[pos] - 1;
            }
            else
            {
                result = vt.Vol2ToSMBVal[pos] + 2;
            }

            Class_MSISMBService.ByteWrite(0x40, 0x20, RegisterIndex);//NB Enable
            Class_MSISMBService.ByteWrite(0x40, 0x32, (pos == 0) ? 0x58 : result);

            Class_MSISMBService.ByteWrite(0x40, 0x53, (0xFF));
        }

        /// <summary>
        /// Applies table position pos of item Vol to hardware when SystemInfor supports the item;
        /// pos must be a valid index of the item's register list. DRAM, VDDP, VDDG IOD and the VREF
        /// items write the register byte directly. DRAM VPP and VREF 5 do nothing here.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 6://Vcore
                    if (SystemInfor(6) != "")
                    {
                        SetVCore(pos);
                        // Marks Vcore as set by this tool, so later getVol calls read the
                        // regulator register instead of the BIOS values.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case 7://NB/Soc
                    if (SystemInfor(7) != "")
                        SetNBVol(pos);
                    break;
                case 8://DRAM
                    if (SystemInfor(8) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x1, vt.Vol3ToSMBVal[pos]);
                    break;
                case 9://VDDP
                    if (SystemInfor(9) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x3, vt.Vol4ToSMBVal[pos]);
                    break;
                case 10://VDDG IOD
                    if (SystemInfor(10) != "")
                        Class_MSISMBService.ByteWrite(0x50, 0x2, vt.Vol5ToSMBVal[pos]);
                    break;
                case 11://DRAM VPP
                    break;
                case 17://DDR VREF 1
                    if (SystemInfor(17) != "")
                        Class_MSISMBService.ByteWrite(0x22, 0x2, vt.DDRRefToSMBVal[pos]);
                    break;
                case 18://DDR VREF 2
                    if (SystemInfor(18) != "")
                        Class_MSISMBService.ByteWrite(0x22, 0x3, vt.DDRRefToSMBVal[pos]);
                    break;
                case 19://DDR VREF 3
                    if (SystemInfor(19) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x1, vt.DDRRefToSMBVal[pos]);
                    break;
                case 20://DDR VREF 4
                    if (SystemInfor(20) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x2, vt.DDRRefToSMBVal[pos]);
                    break;
                case 21://DDR VREF 5
                    break;
                case 22: //DDR VREF 6
                    if (SystemInfor(22) != "")
                        Class_MSISMBService.ByteWrite(0xFF, 0xFF, vt.DDRRefToSMBVal[pos]);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns a label or flag string for an item, where an empty string means unsupported.
        /// info is compared against SYSTEMINFOR values, while other methods here pass plain item
        /// numbers to test support.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string sresult = "";

            switch (info)
            {

                case (int)SYSTEMINFOR.MICRO:
                    sresult = "AMD";
                    break;
                case (int)SYSTEMINFOR.MICRO_MB:
                    sresult = sMB;
                    break;
                case (int)SYSTEMINFOR.REAL_MICRO:
                    sresult = "AMD";
                    break;
                case (int)SYSTEMINFOR.REAL_MICRO_MB:
                    sresult = sMB;
                    break;
                case (int)SYSTEMINFOR.REAL_SMBUS_CONTROLLER:
                    sresult = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.REAL_SUPER_IO:
                    sresult = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.CPU_RATIO:
                    // CPU Ratio is offered only on the two 64-bit OS strings checked. It is
                    // withheld for the CPU family tested first elsewhere and on boards whose name
                    // contains the chipset string here.
                    if ((MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit")) && !MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") && !sMB.Contains("A320"))
                        sresult = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.GPU_FREQUENCY://GPU Frequency
                    break;
                case (int)SYSTEMINFOR.CPU_IA:
                    break;
                case (int)SYSTEMINFOR.CPU_GT:
                    break;
                case (int)SYSTEMINFOR.CPU_MULTIPLIER:
                    break;
                case (int)SYSTEMINFOR.CPU_FSB:
                    break;
                case (int)SYSTEMINFOR.CPU_VCORE:
                    sresult = "CPU Core voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_NB_VOLTAGE:
                    sresult = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_VDDP:
                    // VDDP is reported only for the three CPU families named here. For other CPUs
                    // the empty result marks it unsupported.
                    sresult = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case (int)SYSTEMINFOR.CPU_DRAM:
                    sresult = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_VDDG_IOD:
                    break;
                case (int)SYSTEMINFOR.DRAM_VPP:
                    break;
                case (int)SYSTEMINFOR.CPU_NB_CLOCK:
                    break;
                case (int)SYSTEMINFOR.CPU_CLOCK:
                    break;
                case (int)SYSTEMINFOR.CPU_DDR_CLOCK:
                    break;
                case (int)SYSTEMINFOR.CPU_B8_20:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_MC1:
                    sresult = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_MC2:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_MC12:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_MC21:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_MC22:
                    break;
                case (int)SYSTEMINFOR.DRAM_STATUS:
                    break;
                //AMD HWMonitorLib Enum
                case (int)SYSTEMINFOR.CPU_DIE_TEMP:
                    sresult = "";
                    break;
                case (int)SYSTEMINFOR.SHUNT_SOC_TEMP:
                    sresult = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_PACKAGE_POWER:
                    sresult = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_GFX_CURRENT:
                    sresult = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case (int)SYSTEMINFOR.NVTT_VOLATGE:
                    sresult = "";
                    break;
                case (int)SYSTEMINFOR.PMRESET_N:
                    sresult = "";
                    break;
                case (int)SYSTEMINFOR.HT_CAP:
                    sresult = "";
                    break;
                //HWMonitor Item
                case (int)SYSTEMINFOR.CPU_FAN_SPEED:
                    sresult = "";
                    break;
                case (int)SYSTEMINFOR.LABEL_CPU_FAN1:
                    sresult = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.LABEL_PUMP_FAN1:
                    sresult = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.LABEL_SYSTEM_FAN1:
                    sresult = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.LABEL_SYSTEM_FAN2:
                    sresult = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.LABEL_SYSTEM_FAN3:
                    sresult = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.LABEL_SYSTEM_FAN4:
                    sresult = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.NEW_VERSION:
                    sresult = "";
                    break;
                case (int)SYSTEMINFOR.CPUFan_LIMIT_SUPPORT://CPU fan limit mode support
                    sresult = "1";
                    break;
                case (int)SYSTEMINFOR.CPUFan_SEPARATE_SUPPRT://CPUFan independent support
                    sresult = "1";
                    break;
                case (int)SYSTEMINFOR.CPUFan_Multiple_SPPT:
                    // Returns "1" unless the board name contains the chipset string or the CPU
                    // matches the first family tested.
                    sresult = (!(sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.SYS1Fan_LIMIT_SUPPORT:
                    sresult = "";
                    break;
                case (int)SYSTEMINFOR.CPU_TEMP:
                    sresult = "";
                    break;
                case (int)SYSTEMINFOR.LABEL_CPU:
                    sresult = "CPU";
                    break;
                case (int)SYSTEMINFOR.FAN_MODE:
                    sresult = "";
                    break;
                case (int)SYSTEMINFOR.LABEL_SYSTEM:
                    sresult = "System";
                    break;
                case (int)SYSTEMINFOR.LABEL_SYSTEM2:
                    sresult = "";
                    break;
                    //Audio
                case (int)SYSTEMINFOR.AUDIO_CODEC:
                    sresult = "Realtek";
                    break;
                case (int)SYSTEMINFOR.VDO_MICRO:
                    sresult = "";
                    break;
                case (int)SYSTEMINFOR.AUDIO_CODEC_Semi:
                    sresult = "Realtek";
                    break;
                case (int)SYSTEMINFOR.AUDIO_CONSOLE:
                    sresult = "1";
                    break;
                //2017.07.21 New Bios
                //Bios BFF[7:7]
                case (int)SYSTEMINFOR.SUPPORT_CCCore:
                    // Bit 7 of the new-BIOS byte sets this flag.
                    byte data1 = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    sresult = (data1 >> 7 == 1) ? "1" : "";
                    break;
                //Bios BFF[6:6]
                case (int)SYSTEMINFOR.NEW_BIOS_VER:
                    byte data2 = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Bit 6 (mask 0x40) of the flag byte sets this flag.
                    data2 = (byte)(data2 & 0x40);
                    sresult = (data2 >> 6 == 1) ? "1" : "";
                    break;
            }

            return sresult;
        }

        /// <summary>
        /// Returns the localized overclocking label for an item through
        /// Application.Current.FindResource, which throws if a key is missing. Fan labels stay as
        /// fixed English text, and unlisted items give an empty string.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string sresult = "";

            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_VCORE:
                    sresult = (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case (int)SYSTEMINFOR.CPU_NB_VOLTAGE:
                    sresult = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)SYSTEMINFOR.CPU_VDDP:
                    // VDDP gets a label only for the same three CPU families that SystemInfor
                    // checks, so the label and the support flag agree.
                    sresult = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)SYSTEMINFOR.CPU_DRAM:
                    sresult = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.CPU_VDDG_IOD:
                    break;
                case (int)SYSTEMINFOR.DRAM_VPP:
                    break;
                case (int)SYSTEMINFOR.CPU_NB_CLOCK:
                    break;
                case (int)SYSTEMINFOR.CPU_CLOCK:
                    break;
                case (int)SYSTEMINFOR.CPU_DDR_CLOCK:
                    break;
                case (int)SYSTEMINFOR.CPU_B8_20:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_MC1:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_MC2:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_MC12:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_MC21:
                    break;
                case (int)SYSTEMINFOR.DDR_VREF_MC22:
                    break;
                case (int)SYSTEMINFOR.DRAM_STATUS:
                    break;
                //AMD HWMonitorLib Enum
                case (int)SYSTEMINFOR.CPU_DIE_TEMP:
                    sresult = "";
                    break;
                case (int)SYSTEMINFOR.SHUNT_SOC_TEMP:
                    sresult = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.CPU_PACKAGE_POWER:
                    sresult = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)SYSTEMINFOR.CPU_GFX_CURRENT:
                    sresult = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)SYSTEMINFOR.NVTT_VOLATGE:
                    sresult = "";
                    break;
                case (int)SYSTEMINFOR.PMRESET_N:
                    sresult = "";
                    break;
                case (int)SYSTEMINFOR.HT_CAP:
                    sresult = "";
                    break;
                //HWMonitor Item
                case (int)SYSTEMINFOR.CPU_FAN_SPEED:
                    sresult = "";
                    break;
                case (int)SYSTEMINFOR.LABEL_CPU_FAN1:
                    sresult = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.LABEL_PUMP_FAN1:
                    sresult = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.LABEL_SYSTEM_FAN1:
                    sresult = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.LABEL_SYSTEM_FAN2:
                    sresult = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.LABEL_SYSTEM_FAN3:
                    sresult = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.LABEL_SYSTEM_FAN4:
                    sresult = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.NEW_VERSION:
                    sresult = "";
                    break;
                case (int)SYSTEMINFOR.CPU_TEMP:
                    sresult = "";
                    break;
                case (int)SYSTEMINFOR.LABEL_CPU:
                    sresult = (string)Application.Current.FindResource("m_CPU");
                    break;
                case (int)SYSTEMINFOR.FAN_MODE:
                    sresult = "";
                    break;
                case (int)SYSTEMINFOR.LABEL_SYSTEM:
                    sresult = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.LABEL_SYSTEM2:
                    sresult = "";
                    break;
            }

            return sresult;
        }
    }
}
