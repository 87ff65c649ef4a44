/*
 * Converts between readable voltage, clock and fan values and the raw bytes that one board model
 * reads from and writes to SMBus devices, a Super I/O chip, PCI configuration space and SMU
 * registers. The constructor fills the lookup tables in parallel through buildTable. Each voltage
 * item keeps a list of values scaled by 100000, so 125000 is shown as 1.2500, next to a list of
 * raw register codes at the same indices. getVolCount turns a table into display strings, getVol
 * reads the hardware and returns the value with its index, and setVol writes the code stored at a
 * chosen index. getVolDefault, IsWarningLevel and getWarningLevel answer questions about indices
 * in those same tables, and SystemInfor's non-empty label is the gate most methods check before
 * touching hardware.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using CommandCenter.Class;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Item numbers mean the same thing in every override here. For example, 6 is the item
    /// SystemInfor labels "CPU Core voltage", 7 is "CPU NB/Soc voltage", 9 is "DRAM voltage", 17 to
    /// 22 use the DDRRef tables, and 59 to 64 are fan items. A table index returned by one method
    /// can therefore be passed to another for the same item number.
    /// </summary>
    internal class MS7A38_1 : Mainboard
    {
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 210,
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
            /// <summary>
            /// The 0xFF/0xFF pair here is the same pair getVol and setVol pass for item 22.
            /// </summary>
            VOL6_SLV = 0xFF,
            VOL6_PORT = 0xFF,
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
            REFVOL6_SLV = 0xFF,
            REFVOL6_PORT = 0xFF,
            REFVOL7_SLV = 38,
            REFVOL7_PORT = 2,
            REFVOL8_SLV = 32,
            REFVOL8_PORT = 3,
            REFVOL9_SLV = 42,
            REFVOL9_PORT = 3,
            REFVOL10_SLV = 38,
            REFVOL10_PORT = 1,
            HW_MONITOR2 = 92,
            HW_MONITOR3 = 90
        }

        /// <summary>
        /// Limits use the same scale as the vt value tables, so Vol1_Upper 145000 is compared
        /// directly with Vol1 entries. The FSB limits are cast to float and looked up in vt.FSB.
        /// IsWarningLevel and getWarningLevel read these members, and the shown code uses the upper
        /// limits plus the Vol5, Vol6 and RefVol lower limits.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper = 110,
            FSB_Lower = 100,
            /// <summary>
            /// 145000 is the Vol1 entry built for SMBus code 16, because 90000 + (104 - 16) * 625 =
            /// 145000. Codes 16 down to 8 are therefore flagged by IsWarningLevel.
            /// </summary>
            Vol1_Upper = 145000,
            Vol1_Lower = 0,
            /// <summary>
            /// No Vol2 entry reaches this value, since buildVolTable2 tops out at 130000, so
            /// IsWarningLevel never flags item 7.
            /// </summary>
            Vol2_Upper = 999999,
            Vol2_Lower = 0,
            Vol3_Upper = 120000,
            Vol3_Lower = 0,
            Vol4_Upper = 146000,
            Vol4_Lower = 0,
            /// <summary>
            /// In the second Vol5 range, code 45 gives 120000 + 45 * 169300 / 127 = 179988, which
            /// is not above 180700. Code 46 gives 181321, so item 10 warns from code 46 up.
            /// </summary>
            Vol5_Upper = 180700,
            Vol5_Lower = 81000,
            Vol6_Upper = 247100,
            Vol6_Lower = 110800,
            /// <summary>
            /// DDRRef entries top out at 112500, below 990000, so IsWarningLevel does not flag
            /// items 17 to 20 for any built entry.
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
            RefVol10_Lower = 0
        }

        /// <summary>
        /// getVol item 1 reads this text when the CMOS value is unusable. An empty or "Auto" value
        /// sends it on to getIGDFrequency.
        /// </summary>
        private string GPUEngine = "";

        /// <summary>
        /// Opens the .cfg file under the Windows directory that holds the VOL/CPU flag, builds
        /// tables 0 to 31, then adjusts nCPUtemp from the CPU fan mode. read_INI must be set before
        /// buildTable runs, and getVol and setVol depend on it later.
        /// </summary>
        public MS7A38_1()
        {
            byte Val;
            this.read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");

            // Parallel.For runs buildTable for indices 0 through 31 on pool threads in no fixed
            // order. This only works because each index fills its own lists, such as Vol1 with
            // Vol1ToSMBVal, or Vol3 with Vol3ToSMBVal. A new case must not add to a list that
            // another index also fills, or the two threads would race on List.Add.
            int start = 0;
            int end = 32;
            Action<int> body = delegate (int i)
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", (Mainboard.SYSTEMINFOR)i), false);
                this.buildTable(i);
            };
            System.Threading.Tasks.Parallel.For(start, end, body);
            // Only the low nibble of the fan-mode byte is examined. 0x02 selects 145 and 0x08
            // selects 9; any other value leaves nCPUtemp at whatever the base class set.
            Val = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(this.nCPUFan_Bank, 0);
            switch (Val & 0x0F)
            {
                case 0x02:
                    this.nCPUtemp = 145;
                    break;
                case 0x08:
                    this.nCPUtemp = 9;
                    break;
                default:
                    break;
            };
        }

        /// <summary>
        /// Returns the memory clock as a whole number held in a float, and stores the chosen
        /// multiplier in ratio. Two formulas are used. Some cases give ratio * 2 * blck, while
        /// others give (ratio * 26666 + 5) * blck / 10000, which is about 2.67 * ratio * blck.
        /// Which formula applies is fixed per status code.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int result = 0;
            uint cpu_type = 0, dram_b, dram_sts;
            // CPUs whose name contains "Bristol" read the status through PCI configuration
            // registers. All others read it from the SMU.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                uint[] uInfo = new uint[4];
                // CPUID leaf 1 returns its signature in uInfo[0]. Masking with 0xFF0FF0 keeps bits
                // 4 to 11 and 16 to 23 and drops bits 0 to 3 and 12 to 15, so the comparisons
                // below match a signature whatever those dropped bits hold.
                Class_MSICPUService.CPUID(ref uInfo, 0x01);
                cpu_type = 0;
                uint k = 0;
                if (uInfo != null)
                {
                    k = uInfo[0] & 0xFF0FF0;
                }

                if (k == 0x610F00)
                    cpu_type = 1;
                else if (k == 0x610F30)
                    cpu_type = 2;
                else if (k == 0x630F00 || k == 0x630F80)
                    cpu_type = 3;
                else if (k == 0x700F00)
                    cpu_type = 4;
                // Register 0x10C is read with its low three bits cleared and written back before
                // the status register is read. The later writes then OR 0x01 or 0x03 into the same
                // cleared value.
                dram_b = Class_PELRAVELCommService.readPCICFG(0, 1, 0x18, 0x10C, false) & 0xF8;
                Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10C, dram_b, false);
                dram_sts = 0;
                // Only the low five bits are kept, giving a status of 0 to 31 to feed the switch.
                dram_sts = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x094, false) & 0x1F;
                // A zero status triggers a second attempt. For cpu_type 2, 0x01 is written into
                // 0x10C and register 0x194 is read. For every other type, 0x03 is written and
                // 0x094 is read again. Both results are masked back to five bits.
                if (dram_sts == 0)
                {
                    if (cpu_type == 2)
                    {
                        dram_b = dram_b | 0x01;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10C, dram_b, false);
                        dram_sts = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x194, false);
                    }
                    else
                    {
                        dram_b = dram_b | 0x03;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10C, dram_b, false);
                        dram_sts = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x094, false);
                    }
                    dram_sts &= 0x1F;
                }
                try
                {
                    // The status code picks the ratio and formula. Codes not listed reach the
                    // default, which leaves ratio as the caller passed it and result at 0.
                    switch (dram_sts)
                    {
                        case 2:
                            ratio = 1.0;
                            // This is the ratio * 2 * blck form. With ratio 1.0 and blck 100, (1 *
                            // 2 * 10000 * 100) / 10000 = 200.
                            result = (int)((ratio * 2 * 10000.0 * blck) / 10000);
                            break;
                        case 4:
                            ratio = 2.5;
                            // This is the 13333 form. With ratio 2.5 and blck 100, (2.5 * 2 *
                            // 13333 + 5) * 100 / 10000 = 666.7, truncated to 666 by the int cast.
                            result = (int)((ratio * 2 * 13333.0 + 5.0) * blck / 10000);
                            break;
                        case 6:
                            ratio = 4.0;
                            result = (int)((ratio * 2 * 10000.0 * blck) / 10000);
                            break;
                        case 10:
                            ratio = 4.0;
                            result = (int)((ratio * 2 * 13333.0 + 5.0) * blck / 10000);
                            break;
                        case 14:
                            ratio = 5.0;
                            result = (int)((ratio * 2 * 13333.0 + 5.0) * blck / 10000);
                            break;
                        case 18:
                            ratio = 8.0;
                            result = (int)((ratio * 2 * 10000.0 * blck) / 10000);
                            break;
                        case 22:
                            ratio = 7.0;
                            result = (int)((ratio * 2 * 13333.0 + 5.0) * blck / 10000);
                            break;
                        case 25:
                            ratio = 10.5;
                            result = (int)((ratio * 2 * 10000.0 * blck) / 10000);
                            break;
                        case 26:
                            ratio = 8.0;
                            result = (int)((ratio * 2 * 13333.0 + 5.0) * blck / 10000);
                            break;
                        case 31:
                            ratio = 12.0;
                            result = (int)((ratio * 2 * 10000.0 * blck) / 10000);
                            break;
                        default:
                            break;
                    }
                }
                catch
                {
                    result = 0;
                }
            }
            else
            {
                dram_sts = 0;
                // Keeps the low seven bits of SMU register 0x50200. If that reads zero, register
                // 0x150200 is tried once, and a second zero falls through to the default case.
                dram_sts = Class_MSICPUService.READ_SMU(0x50200, 0) & 0x7F;
                if (dram_sts == 0)
                {
                    dram_sts = Class_MSICPUService.READ_SMU(0x150200, 0) & 0x7F;
                }
                try
                {
                    // The two formulas alternate by code. For example, with blck 100, 0x18 (ratio
                    // 8) gives 8 * 2 * 100 = 1600, while 0x20 (also ratio 8) gives (8 * 26666 + 5)
                    // * 100 / 10000 = 2133.33, truncated to 2133.
                    switch (dram_sts)
                    {
                        case 0x14:
                            ratio = 5.0;
                            result = (int)((ratio * 2 * 13333.0 + 5.0) * blck / 10000);
                            break;
                        case 0x18:
                            ratio = 8.0;
                            result = (int)((ratio * 2 * 10000.0 * blck) / 10000);
                            break;
                        case 0x1C:
                            ratio = 7.0;
                            result = (int)((ratio * 2 * 13333.0 + 5.0) * blck / 10000);
                            break;
                        case 0x20:
                            ratio = 8.0;
                            result = (int)((ratio * 2 * 13333.0 + 5.0) * blck / 10000);
                            break;
                        case 0x24:
                            ratio = 12.0;
                            result = (int)((ratio * 2 * 10000.0 * blck) / 10000);
                            break;
                        case 0x28:
                            ratio = 10.0;
                            result = (int)((ratio * 2 * 13333.0 + 5.0) * blck / 10000);
                            break;
                        case 0x29:
                            ratio = 10.25;
                            result = (int)((ratio * 2 * 13333.0 + 5.0) * blck / 10000);
                            break;
                        case 0x2A:
                            ratio = 14.0;
                            result = (int)((ratio * 2 * 10000.0 * blck) / 10000);
                            break;
                        case 0x2B:
                            ratio = 10.75;
                            result = (int)((ratio * 2 * 13333.0 + 5.0) * blck / 10000);
                            break;
                        case 0x2C:
                            ratio = 11.0;
                            result = (int)((ratio * 2 * 13333.0 + 5.0) * blck / 10000);
                            break;
                        case 0x2D:
                            ratio = 15.0;
                            result = (int)((ratio * 2 * 10000.0 * blck) / 10000);
                            break;
                        case 0x2E:
                            ratio = 11.5;
                            result = (int)((ratio * 2 * 13333.0 + 5.0) * blck / 10000);
                            break;
                        case 0x2F:
                            ratio = 11.75;
                            result = (int)((ratio * 2 * 13333.0 + 5.0) * blck / 10000);
                            break;
                        case 0x30:
                            ratio = 16.0;
                            result = (int)((ratio * 2 * 10000.0 * blck) / 10000);
                            break;
                        case 0x31:
                            ratio = 12.25;
                            result = (int)((ratio * 2 * 13333.0 + 5.0) * blck / 10000);
                            break;
                        case 0x32:
                            ratio = 12.5;
                            result = (int)((ratio * 2 * 13333.0 + 5.0) * blck / 10000);
                            break;
                        case 0x33:
                            ratio = 17.0;
                            result = (int)((ratio * 2 * 10000.0 * blck) / 10000);
                            break;
                        case 0x34:
                            ratio = 13.0;
                            result = (int)((ratio * 2 * 13333.0 + 5.0) * blck / 10000);
                            break;
                        case 0x35:
                            ratio = 13.25;
                            result = (int)((ratio * 2 * 13333.0 + 5.0) * blck / 10000);
                            break;
                        case 0x36:
                            ratio = 18.0;
                            result = (int)((ratio * 2 * 10000.0 * blck) / 10000);
                            break;
                        case 0x37:
                            ratio = 13.75;
                            result = (int)((ratio * 2 * 13333.0 + 5.0) * blck / 10000);
                            break;
                        case 0x38:
                            ratio = 14.0;
                            result = (int)((ratio * 2 * 13333.0 + 5.0) * blck / 10000);
                            break;
                        case 0x39:
                            ratio = 19.0;
                            result = (int)((ratio * 2 * 10000.0 * blck) / 10000);
                            break;
                        case 0x3A:
                            ratio = 14.5;
                            result = (int)((ratio * 2 * 13333.0 + 5.0) * blck / 10000);
                            break;
                        case 0x3B:
                            ratio = 14.75;
                            result = (int)((ratio * 2 * 13333.0 + 5.0) * blck / 10000);
                            break;
                        case 0x3C:
                            ratio = 20.0;
                            result = (int)((ratio * 2 * 10000.0 * blck) / 10000);
                            break;
                        case 0x3D:
                            ratio = 15.25;
                            result = (int)((ratio * 2 * 13333.0 + 5.0) * blck / 10000);
                            break;
                        case 0x3E:
                            ratio = 15.5;
                            result = (int)((ratio * 2 * 13333.0 + 5.0) * blck / 10000);
                            break;
                        case 0x3F:
                            ratio = 21.0;
                            result = (int)((ratio * 2 * 10000.0 * blck) / 10000);
                            break;
                        // Unlike the other branch, unknown codes here still produce a value: ratio
                        // is forced to 8.0 and the result is 2133 at blck 100.
                        default:
                            ratio = 8.0;
                            result = (int)((ratio * 2 * 13333.0 + 5.0) * blck / 10000);
                            break;
                    }
                }
                catch
                {
                    result = 0;
                }
            }
            // The int result is widened to float on return, so any fraction was already lost by
            // the casts above.
            return result;
        }

        /// <summary>
        /// Fills csItem with one display string per table entry for item Vol and returns the number
        /// of table entries. csItem is cleared first, so it only ever holds the current item's
        /// entries. Inserting at index i into a list that already has i entries appends, so order
        /// follows the table.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int iCount = 0;
            string item;
            switch (Vol)
            {
                case 0:
                    // GPU ratios and FSB values are shown with one decimal place and multipliers
                    // with two. Voltage tables are divided by 100000 and shown with four decimals,
                    // so 91250 becomes "0.9125".
                    iCount = this.vt.GPURatio.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        item = String.Format("{0:0.0}", this.vt.GPURatio[i]);
                        csItem.Insert(i, item);
                    }
                    break;
                case 4:
                    iCount = this.vt.Multiplier.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        item = String.Format("{0:0.00}", this.vt.Multiplier[i]);
                        csItem.Insert(i, item);
                    }
                    break;
                case 5:
                    iCount = this.vt.FSB.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        item = String.Format("{0:0.0}", this.vt.FSB[i]);
                        csItem.Insert(i, item);
                    }
                    break;
                case 6:
                    iCount = this.vt.Vol1.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        // The -1 entry at index 0 of Vol1 is the "Auto" choice. It is shown using
                        // the localized m_Auto resource looked up through
                        // Application.Current.FindResource, so this needs a running WPF
                        // application with that resource.
                        if (this.vt.Vol1[i] == -1)
                            item = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            item = String.Format("{0:0.0000}", this.vt.Vol1[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                case 7:
                    iCount = this.vt.Vol2.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (this.vt.Vol2[i] == -1)
                            item = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            item = String.Format("{0:0.0000}", this.vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                case 8:
                    iCount = this.vt.Vol3.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        item = String.Format("{0:0.0000}", this.vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                case 9:
                    iCount = this.vt.Vol4.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        item = String.Format("{0:0.0000}", this.vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                case 10:
                    iCount = this.vt.Vol5.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        item = String.Format("{0:0.0000}", this.vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                case 11:
                    iCount = this.vt.Vol6.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        item = String.Format("{0:0.0000}", this.vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                // These items have no list on this board. They return 0 and leave csItem empty.
                case 1:
                case 2:
                case 3:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                    break;
                // Items 17 to 26, apart from 21, all show the same DDRRef table, because every DDR
                // reference channel uses the same code-to-voltage mapping.
                case 17:
                case 18:
                case 19:
                case 20:
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                    iCount = this.vt.DDRRef.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        item = String.Format("{0:0.0000}", (double)this.vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                case 21:
                    iCount = this.vt.DDRRef5.Count();
                    for (int i = 0; i < iCount; i++)
                    {
                        if (this.vt.DDRRef5[i] == -1)
                            item = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            item = String.Format("{0:0.0000}", this.vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, item);
                    }
                    break;
                // Fan items list the same percentage strings from csFanCtl. The return value for
                // these cases comes from iCount, which this branch does not change.
                case 59:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                    for (int i = 0; i < this.csFanCtl.Count; ++i)
                        csItem.Insert(i, this.csFanCtl[i]);
                    break;
                default:
                    break;
            }
            return iCount;
        }

        /// <summary>
        /// Returns item Vol's value divided by 100000 and sets pos1 to its table index. The
        /// hardware is read only when bHWAction is true and SystemInfor reports the item. Otherwise
        /// the cached m_* field from an earlier read is returned unchanged, and pos1 stays 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 is reset first, so cases that do not look up an index report 0.
            pos1 = 0;
            float result = 0.0f;
            byte smbReg = 0;
            string cmoVal;
            int CMODat;
            switch (Vol)
            {
                case 1:
                    // Three sources are tried in order. If the CMOS value is between 1 and 126,
                    // the GPU clock is computed from an SMU divider. Otherwise the text in
                    // GPUEngine is parsed. Failing that, getIGDFrequency is used. Any exception in
                    // these steps sets m_GPUFrequency to 0.
                    if (bHWAction && this.SystemInfor(1, 0) != "")
                    {
                        try
                        {
                            cmoVal = "";
                            // getCMOSFunc(2, ...) also fills cmoVal, but that string is replaced
                            // by GPUEngine on the next line, so only the returned integer CMODat
                            // affects which path runs.
                            CMODat = getCMOSFunc(2, ref cmoVal, false);
                            cmoVal = this.GPUEngine;
                            if (CMODat != 127 && CMODat > 0)
                            {
                                uint[] uInfo = new uint[4];
                                Class_MSICPUService.CPUID(ref uInfo, 0x01);
                                int cpu_type = 0;
                                uint k = 0;
                                if (uInfo != null)
                                {
                                    k = uInfo[0] & 0xFF0FF0;
                                }
                                if (k == 0x610F00)
                                    cpu_type = 1;
                                else if (k == 0x610F30)
                                    cpu_type = 2;
                                else if (k == 0x630F00 || k == 0x630F80)
                                    cpu_type = 3;
                                else if (k == 0x700F00)
                                    cpu_type = 4;
                                else
                                    cpu_type = 0;
                                uint regVal = 0xC001400C;
                                // Bits 13 to 18 of SMU register 0xC001400C form the divider, and
                                // 0x10 is added to it before multiplying by getCPUClock(true).
                                uint GpuClkDiv = (Class_MSICPUService.READ_SMU(regVal, 0) >> 13) & 0x3F;
                                float clk = ((float)(GpuClkDiv + 0x10) * (float)getCPUClock(true));
                                uint Clkod = 0;
                                Clkod = (Class_MSICPUService.READ_SMU(0xC00160D8, 0) & 0xFE000000) >> 25;
                                // The integer division keeps two extra decimal digits so the
                                // result can be rounded to the nearest whole unit. For example, if
                                // clk * 10000 / (CMODat * 25) comes to 123456, the remainder 56 is
                                // at least 50, so 100 is added, and 123556 / 100 gives 1235
                                // instead of the truncated 1234.
                                int iGFX = (int)clk * 10000 / (CMODat * 25);
                                if ((iGFX % 100) >= 50)
                                    iGFX += 100;
                                iGFX /= 100;
                                this.m_GPUFrequency = iGFX * Mainboard.VOLT_UNIT;
                            }
                            else if (!cmoVal.Equals((string)Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(cmoVal))
                            {
                                // A value such as "850MHz" becomes 850 and is stored as 85000000.
                                // The final division by 100000 in this method turns it back into
                                // 850.
                                cmoVal = cmoVal.Replace("MHz", "");
                                this.m_GPUFrequency = Single.Parse(cmoVal) * 100000f;
                            }
                            else
                                this.m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000f;
                        }
                        catch { this.m_GPUFrequency = 0; }
                    }
                    result = this.m_GPUFrequency;
                    break;
                case 6:
                    // Item 6 has two sources, chosen by the VOL/CPU flag in the .cfg file. Until
                    // setVol has written "on" there, the value comes from BIOS data (when
                    // bSupportRaven is set) or is -1 for Auto. After that, it is read back from
                    // the SMBus device at 0x40.
                    if (bHWAction && this.SystemInfor(6, 0) != "")
                    {
                        if (!this.read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            // bFirstGetVol is copied before the BIOS block clears it. That way the
                            // ×10 retry below runs only on the call that actually read the BIOS
                            // strings.
                            bool bBIOSRead = bFirstGetVol;
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                // Raven
                                if (this.bFirstGetVol)
                                {
                                    List<string> csItem_New = new List<string>();
                                    bool chkManual = false;
                                    bool nOvlflag = false;
                                    bool nOvlIG = false;
                                    bool nOvlSOC = false;
                                    bool nOvlMISC = false;
                                    bool nOvlVDDG = false;
                                    bool nOvlVDDR = false;
                                    string dAmdAuto = "0";
                                    string dManAuto = "0";
                                    string dNOvlIG = "0";
                                    string dNOvlSOC = "0";
                                    string dNOvlMISC = "0";
                                    string dNOvlVDDG = "0";
                                    string dNOvlLNB = "0";

                                    // Each GetBIOSC call returns a string and sets the bool passed
                                    // by ref. The calls differ only in that flag and the trailing
                                    // number. The first result, together with chkManual, decides
                                    // whether the "Override CPU Core Voltage" group or the "CPU
                                    // Core Voltage" group is read next.
                                    dNOvlLNB = Class_MSIBIOSDataService.GetBIOSC(ref csItem_New, "Override CPU Core Voltage", "Overclocking", ref chkManual, "", "", 1);
                                    // Join with a timeout on the calling thread itself blocks that
                                    // thread for the full 50 ms. It spaces out the BIOS queries,
                                    // and it also stalls whoever called getVol, which may be the
                                    // UI thread.
                                    Thread.CurrentThread.Join(50);
                                    if (chkManual)
                                    {
                                        dNOvlIG = Class_MSIBIOSDataService.GetBIOSC(ref csItem_New, "Override CPU Core Voltage", "Overclocking", ref nOvlflag, "false", "false", 2);
                                        Thread.CurrentThread.Join(50);
                                        dNOvlSOC = Class_MSIBIOSDataService.GetBIOSC(ref csItem_New, "Override CPU Core Voltage", "Overclocking", ref nOvlIG, "false", "false", 3);
                                        Thread.CurrentThread.Join(50);
                                        dNOvlMISC = Class_MSIBIOSDataService.GetBIOSC(ref csItem_New, "Override CPU Core Voltage", "Overclocking", ref nOvlSOC, "false", "false", 4);
                                    }
                                    else
                                    {
                                        dAmdAuto = Class_MSIBIOSDataService.GetBIOSC(ref csItem_New, "CPU Core Voltage", "Overclocking", ref nOvlMISC, "", "", 1);
                                        Thread.CurrentThread.Join(100);
                                        dManAuto = Class_MSIBIOSDataService.GetBIOSC(ref csItem_New, "CPU Core Voltage", "Overclocking", ref nOvlVDDG, "false", "false", 2);
                                        Thread.CurrentThread.Join(100);
                                        dNOvlVDDG = Class_MSIBIOSDataService.GetBIOSC(ref csItem_New, "CPU Core Voltage", "Overclocking", ref nOvlVDDR, "false", "false", 3);
                                        Thread.CurrentThread.Join(100);
                                    }

                                    // If any query set its flag, the first string that is neither
                                    // "0" nor "Auto" is used, in the fixed order dAmdAuto,
                                    // dManAuto, dNOvlVDDG, dNOvlLNB, dNOvlIG, dNOvlSOC, dNOvlMISC.
                                    // That string is converted and multiplied by 10. If no query
                                    // set a flag, or every string is "0" or "Auto", m_Vol1 becomes
                                    // 0.
                                    if (chkManual || nOvlflag || nOvlIG || nOvlSOC || nOvlMISC || nOvlVDDG || nOvlVDDR)
                                    {
                                        if (!dAmdAuto.Equals("0") && !dAmdAuto.Equals("Auto"))
                                            this.m_Vol1 = Convert.ToInt64(Class_LogMessage.StringToInt(dAmdAuto)) * 10;
                                        else if (!dManAuto.Equals("0") && !dManAuto.Equals("Auto"))
                                            this.m_Vol1 = Convert.ToInt64(Class_LogMessage.StringToInt(dManAuto)) * 10;
                                        else if (!dNOvlVDDG.Equals("0") && !dNOvlVDDG.Equals("Auto"))
                                            this.m_Vol1 = Convert.ToInt64(Class_LogMessage.StringToInt(dNOvlVDDG)) * 10;
                                        else if (!dNOvlLNB.Equals("0") && !dNOvlLNB.Equals("Auto"))
                                            this.m_Vol1 = Convert.ToInt64(Class_LogMessage.StringToInt(dNOvlLNB)) * 10;
                                        else if (!dNOvlIG.Equals("0") && !dNOvlIG.Equals("Auto"))
                                            this.m_Vol1 = Convert.ToInt64(Class_LogMessage.StringToInt(dNOvlIG)) * 10;
                                        else if (!dNOvlSOC.Equals("0") && !dNOvlSOC.Equals("Auto"))
                                            this.m_Vol1 = Convert.ToInt64(Class_LogMessage.StringToInt(dNOvlSOC)) * 10;
                                        else if (!dNOvlMISC.Equals("0") && !dNOvlMISC.Equals("Auto"))
                                            this.m_Vol1 = Convert.ToInt64(Class_LogMessage.StringToInt(dNOvlMISC)) * 10;
                                        else
                                            this.m_Vol1 = 0;
                                    }
                                    else
                                        this.m_Vol1 = 0;
                                    // Clearing the flag means later calls skip the BIOS queries
                                    // and the delays, and reuse the m_Vol1 found here.
                                    this.bFirstGetVol = false;
                                }
                            }
                            else
                                this.m_Vol1 = -1;

                            // m_Vol1 is matched against the Vol1 values. On the first BIOS read, a
                            // positive value with no match is multiplied by 10 once more and
                            // looked up again. For example, a converted 1250 becomes 12500 above,
                            // which is not in Vol1, then 125000, which is the entry for code 48.
                            // If neither matches, pos1 stays -1.
                            pos1 = this.vt.Vol1.IndexOf(this.m_Vol1);
                            if (bBIOSRead && this.m_Vol1 > 0 && pos1 < 0)
                            {
                                this.m_Vol1 = this.m_Vol1 * 10;
                                pos1 = this.vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                        else
                        {
                            // Bit 5 of register 0x00 at address 0x40 is the bit SetVCore sets for
                            // a manual value and clears for Auto. When it is set, the code at
                            // register 0x13 is found in Vol1ToSMBVal, and the value at that same
                            // index is taken from Vol1.
                            smbReg = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x00));

                            if (((smbReg &= 0x20) >> 5) == 1)
                            {
                                smbReg = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x13));
                                pos1 = this.vt.Vol1ToSMBVal.IndexOf((int)smbReg);
                                if (pos1 >= 0 && pos1 < this.vt.Vol1.Count())
                                    this.m_Vol1 = this.vt.Vol1[pos1];
                            }
                            else
                            {
                                // -1 is Vol1 entry 0, so pos1 becomes 0, the Auto row.
                                this.m_Vol1 = -1;
                                pos1 = this.vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                    }
                    result = this.m_Vol1;
                    break;
                case 7:
                    if (bHWAction && this.SystemInfor(7, 0) != "")
                    {
                        // Item 7 mirrors item 6 using the registers SetNBVol writes: bit 5 of
                        // 0x20, then the code in 0x32. Unlike item 6, the Auto path here does not
                        // set pos1.
                        smbReg = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x20));

                        if (((smbReg &= 0x20) >> 5) == 1)
                        {
                            smbReg = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x32));
                            pos1 = this.vt.Vol2ToSMBVal.IndexOf((int)smbReg);
                            if (pos1 >= 0 && pos1 < this.vt.Vol2.Count())
                                this.m_Vol2 = this.vt.Vol2[pos1];
                        }
                        else
                            this.m_Vol2 = -1;
                    }
                    result = this.m_Vol2;
                    break;
                case 8:
                    if (bHWAction && this.SystemInfor(8, 0) != "")
                    {
                        // A raw 0 is read as 0x80, the first code of the upper Vol3 range, which
                        // is also the default getVolDefault reports. A code not found in
                        // Vol3ToSMBVal leaves pos1 at -1 and m_Vol3 unchanged.
                        smbReg = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                        if ((byte)smbReg == 0)
                            smbReg = 0x80;
                        pos1 = this.vt.Vol3ToSMBVal.IndexOf((int)smbReg);
                        if (pos1 >= 0 && pos1 < this.vt.Vol3.Count())
                            this.m_Vol3 = this.vt.Vol3[pos1];
                    }
                    result = this.m_Vol3;
                    break;
                case 9:
                    if (bHWAction && this.SystemInfor(9, 0) != "")
                    {
                        smbReg = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                        if ((byte)smbReg == 0)
                            smbReg = 0x80;
                        pos1 = this.vt.Vol4ToSMBVal.IndexOf((int)smbReg);
                        if (pos1 >= 0 && pos1 < this.vt.Vol4.Count())
                            this.m_Vol4 = this.vt.Vol4[pos1];
                    }
                    result = this.m_Vol4;
                    break;
                case 10:
                    if (bHWAction && this.SystemInfor(10, 0) != "")
                    {
                        // A raw 128 is read as code 0, the first code of the upper Vol5 range, and
                        // it maps to 120000.
                        smbReg = Convert.ToByte(Class_MSISMBService.ByteRead(0x50, 0x02));
                        if ((byte)smbReg == 128)
                            smbReg = 0x00;
                        pos1 = this.vt.Vol5ToSMBVal.IndexOf((int)smbReg);
                        if (pos1 >= 0 && pos1 < this.vt.Vol5.Count())
                            this.m_Vol5 = this.vt.Vol5[pos1];
                    }
                    result = this.m_Vol5;
                    break;
                case 11:
                    if (bHWAction && this.SystemInfor(11, 0) != "")
                    {
                        // The value from hw_getVRAM is used directly as a Vol6 index. Out-of-range
                        // values keep the old m_Vol6 but are still returned in pos1.
                        pos1 = (int)Class_PELRAVELSuperIOService.hw_getVRAM();
                        if (pos1 >= 0 && pos1 < this.vt.Vol6.Count())
                            this.m_Vol6 = this.vt.Vol6[pos1];
                    }
                    result = this.m_Vol6;
                    break;
                case 17:
                    if (bHWAction && this.SystemInfor(17, 0) != "")
                    {
                        // A raw 64 is read as code 0, because code 64 is the one value between the
                        // two DDRRef ranges that has no entry. The same rule holds for items 18 to
                        // 20 and 22.
                        smbReg = Convert.ToByte(Class_MSISMBService.ByteRead(0x22, 0x02));
                        if ((byte)smbReg == 64)
                            smbReg = 0x00;
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf((int)smbReg);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count())
                            this.m_RefVol1 = this.vt.DDRRef[pos1];
                    }
                    result = this.m_RefVol1;
                    break;
                case 18:
                    if (bHWAction && this.SystemInfor(18, 0) != "")
                    {
                        smbReg = Convert.ToByte(Class_MSISMBService.ByteRead(0x22, 0x03));
                        if ((byte)smbReg == 64)
                            smbReg = 0x00;
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf((int)smbReg);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count())
                            this.m_RefVol2 = this.vt.DDRRef[pos1];
                    }
                    result = this.m_RefVol2;
                    break;
                case 19:
                    if (bHWAction && this.SystemInfor(19, 0) != "")
                    {
                        smbReg = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x01));
                        if ((byte)smbReg == 64)
                            smbReg = 0x00;
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf((int)smbReg);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count())
                            this.m_RefVol3 = this.vt.DDRRef[pos1];
                    }
                    result = this.m_RefVol3;
                    break;
                case 20:
                    if (bHWAction && this.SystemInfor(20, 0) != "")
                    {
                        smbReg = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x02));
                        if ((byte)smbReg == 64)
                            smbReg = 0x00;
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf((int)smbReg);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count())
                            this.m_RefVol4 = this.vt.DDRRef[pos1];
                    }
                    result = this.m_RefVol4;
                    break;
                case 21:
                    if (bHWAction && this.SystemInfor(21, 0) != "")
                    {
                    }
                    result = this.m_RefVol5;
                    break;
                case 22:
                    if (bHWAction && this.SystemInfor(22, 0) != "")
                    {
                        smbReg = Convert.ToByte(Class_MSISMBService.ByteRead(0xFF, 0xFF));
                        if ((byte)smbReg == 64)
                            smbReg = 0x00;
                        pos1 = this.vt.DDRRefToSMBVal.IndexOf((int)smbReg);
                        if (pos1 >= 0 && pos1 < this.vt.DDRRef.Count())
                            this.m_RefVol6 = this.vt.DDRRef[pos1];
                    }
                    result = this.m_RefVol6;
                    break;
                case 42:
                    if (bHWAction && this.SystemInfor(42, 0) != "")
                    {
                        // The monitor reading is multiplied by 100 here and divided by 100000 on
                        // return, a net division by 1000. So 1200 comes back as 1.2.
                        this.m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    result = this.m_HWVol1 * 100;
                    break;
                case 43:
                    if (bHWAction && this.SystemInfor(43, 0) != "")
                    {
                        // The loop reads up to seven times while the reading is zero or negative:
                        // i runs 0 to 5 with a retry each time, and the read at i = 6 breaks out.
                        // The last reading is kept even if it is still not positive. Item 43
                        // doubles each reading before that check.
                        int i = 0;
                        do
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol2 <= 0);
                    }
                    result = this.m_HWVol2 * 100;
                    break;
                case 44:
                    if (bHWAction && this.SystemInfor(44, 0) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol3 <= 0);
                    }
                    result = this.m_HWVol3 * 100;
                    break;
                case 45:
                    if (bHWAction && this.SystemInfor(45, 0) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol4 <= 0);
                    }
                    result = this.m_HWVol4 * 100;
                    break;
                case 46:
                    if (bHWAction && this.SystemInfor(46, 0) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol5 <= 0);
                    }
                    result = this.m_HWVol5 * 100;
                    break;
                case 47:
                    if (bHWAction && this.SystemInfor(47, 0) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol6 <= 0);
                    }
                    result = this.m_HWVol6 * 100;
                    break;
                case 48:
                    if (bHWAction && this.SystemInfor(48, 0) != "")
                    {
                        int i = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (i > 5)
                            {
                                break;
                            }
                            i++;
                        } while (m_HWVol7 <= 0);
                    }
                    result = this.m_HWVol7 * 100;
                    break;
                case 2:
                case 3:
                case 4:
                case 5:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                    break;
                default:
                    break;
            }
            // Every value leaves this method divided by 100000, so 125000 returns 1.25. The Auto
            // marker -1 comes back as -0.00001, not -1.
            return (result / 100000);
        }

        /// <summary>
        /// Returns the table index of each item's default entry as a double, or -1 for items with
        /// no default or when the value is not in the table. Callers can pass this index to setVol
        /// or compare it with getVol's pos1.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double result = -1;
            switch (Vol)
            {
                case 4:
                    // The default multiplier comes from the CPU object and is looked up by value,
                    // so a ratio that BuildCPURatioTable did not produce gives -1.
                    result = this.vt.Multiplier.IndexOf(this.CPU.GetCPUDefaultRatio());
                    break;
                case 6:
                    // For items 6 and 7 the default is Auto, which buildVolTable1 and
                    // buildVolTable2 put at index 0.
                    result = this.vt.Vol1.IndexOf(-1);
                    break;
                case 7:
                    result = this.vt.Vol2.IndexOf(-1);
                    break;
                case 8:
                    // Code 0x80 is the first code of the second Vol3 range. Its index is 20 in the
                    // general table (after codes 20 to 1) and 5 in the Raven/Picasso table (after
                    // codes 5 to 1).
                    result = this.vt.Vol3ToSMBVal.IndexOf(0x80);
                    break;
                case 9:
                    // 121000 is Vol4's value for code 15, since 80000 + (56 - 15) * 1000 = 121000.
                    // That puts it at index 41.
                    result = this.vt.Vol4.IndexOf(121000);
                    break;
                case 10:
                    // Code 0 follows the 31 codes 159 to 129, so the default index is 31, whose
                    // value is 120000.
                    result = this.vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case 11:
                    // Entry 200 of Vol6 is (0 * 400 + 90000) * 5 / 3 = 150000, so the default
                    // index is 200.
                    result = this.vt.Vol6.IndexOf(150000);
                    break;
                case 17:
                case 18:
                case 19:
                case 20:
                case 22:
                    // Code 0 is the last code of the first DDRRef range (63 to 0), so the default
                    // index is 63, whose value is 75000.
                    result = this.vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case 21:
                    result = this.vt.DDRRef5ToSMBVal.IndexOf(0x00);
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Reports whether the entry at pos in item Vtype's table is at or beyond that item's upper
        /// limit. pos must be a valid index for that table or List indexing throws. Items 6 to 9
        /// flag values equal to the limit, while items 10, 11 and the DDR items flag only values
        /// strictly above it.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool result = false;
            switch (Vtype)
            {
                case 5:
                    break;
                case 6:
                    if (this.vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                        result = true;
                    break;
                case 7:
                    if (this.vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        result = true;
                    break;
                case 8:
                    if (this.vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        result = true;
                    break;
                case 9:
                    if (this.vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        result = true;
                    break;
                case 10:
                    if (this.vt.Vol5[pos] > (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        result = true;
                    break;
                case 11:
                    if (this.vt.Vol6[pos] > (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        result = true;
                    break;
                case 17:
                case 18:
                case 19:
                case 20:
                    if (this.vt.DDRRef[pos] > (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        result = true;
                    break;
                case 21:
                    if (this.vt.DDRRef5[pos] > (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        result = true;
                    break;
                case 22:
                    result = false;
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Returns, through minIndex and maxIndex, the indices of the entries chosen for each
        /// item's lower and upper limits. Items without a case leave both ref values as the caller
        /// passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case 5:
                    // If 100 or 110 are not exact FSB entries, the range widens to index 0 or to
                    // the last index.
                    minIndex = (this.vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? (this.vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower)) : (0);
                    maxIndex = (this.vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? (this.vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper)) : (this.vt.FSB.Count - 1);
                    break;
                case 6:
                    {
                        // Entries are ordered by GetVoltageDiscount against the limit, and the
                        // first is taken and mapped back to its index. First throws
                        // InvalidOperationException on an empty list, so the item's table must
                        // have been built, which buildTable does only when SystemInfor reports the
                        // item.
                        int p1 = (int)this.vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                        maxIndex = (this.vt.Vol1.IndexOf(p1) > -1) ? (this.vt.Vol1.IndexOf(p1)) : (0);
                        minIndex = 0;
                        break;
                    }
                case 7:
                    {
                        // Item 7 always reports 0 for both limits.
                        maxIndex = 0;
                        minIndex = 0;
                        break;
                    }
                case 8:
                    {
                        int p1 = (int)this.vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                        maxIndex = (this.vt.Vol3.IndexOf(p1) > -1) ? (this.vt.Vol3.IndexOf(p1)) : (0);
                        minIndex = 0;
                        break;
                    }
                case 9:
                    {
                        int p1 = (int)this.vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                        maxIndex = (this.vt.Vol4.IndexOf(p1) > -1) ? (this.vt.Vol4.IndexOf(p1)) : (0);
                        minIndex = 0;
                        break;
                    }
                case 10:
                    {
                        int p1 = (int)this.vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                        maxIndex = (this.vt.Vol5.IndexOf(p1) > -1) ? (this.vt.Vol5.IndexOf(p1)) : (0);
                        // Items 10 and 11 also take minIndex from the lower limit in the same way.
                        // Other items fix minIndex at 0.
                        int p2 = (int)this.vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Lower, p)).First();
                        minIndex = (this.vt.Vol5.IndexOf(p2) > -1) ? (this.vt.Vol5.IndexOf(p2)) : (0);
                        break;
                    }
                case 11:
                    {
                        int p1 = (int)this.vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                        maxIndex = (this.vt.Vol6.IndexOf(p1) > -1) ? (this.vt.Vol6.IndexOf(p1)) : (0);
                        int p2 = (int)this.vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Lower, p)).First();
                        minIndex = (this.vt.Vol6.IndexOf(p2) > -1) ? (this.vt.Vol6.IndexOf(p2)) : (0);
                        break;
                    }
                case 17:
                case 18:
                case 19:
                case 20:
                    {
                        int p1 = (int)this.vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        maxIndex = (this.vt.DDRRef.IndexOf(p1) > -1) ? (this.vt.DDRRef.IndexOf(p1)) : (0);
                        int p2 = (int)this.vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Lower, p)).First();
                        minIndex = (this.vt.DDRRef.IndexOf(p2) > -1) ? (this.vt.DDRRef.IndexOf(p2)) : (0);
                        break;
                    }
                case 21:
                    {
                        int p1 = (int)this.vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        maxIndex = (this.vt.DDRRef5.IndexOf(p1) > -1) ? (this.vt.DDRRef5.IndexOf(p1)) : (0);
                        int p2 = (int)this.vt.DDRRef5.OrderBy((p) => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        minIndex = (this.vt.DDRRef5.IndexOf(p2) > -1) ? (this.vt.DDRRef5.IndexOf(p2)) : (0);
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds Vol1 with the Auto row at index 0 (value -1, code 0xFF), followed by codes 104
        /// down to 8 in steps of 2. Values rise linearly from 90000 to 150000, so each code step of
        /// 2 adds 1250, giving 49 coded rows plus Auto.
        /// </summary>
        private void buildVolTable1()
        {
            long SMBValPos = 104;
            long SMBValNeg = 8;
            long uLowVal = 90000;
            long uHighVal = 150000;

            this.vt.Vol1.Add(-1);
            this.vt.Vol1ToSMBVal.Add(0xFF);
            for (int i = (int)SMBValPos; i >= (int)SMBValNeg; i -= 2)
            {
                this.vt.Vol1ToSMBVal.Add((byte)i);
                // For code 102: 90000 + |(102 - 104) * 60000 / (8 - 104)| = 90000 + 1250 = 91250.
                // Code 8 gives exactly 150000.
                this.vt.Vol1.Add(uLowVal + (Math.Abs(((i - SMBValPos) * (uHighVal - uLowVal)) / (SMBValNeg - SMBValPos))));
            }
        }

        /// <summary>
        /// Same layout as Vol1, but codes stop at 40. With 90000 + (104 - i) * 625, code 40 gives
        /// 130000, so there are 33 coded rows after Auto.
        /// </summary>
        private void buildVolTable2()
        {
            this.vt.Vol2.Add(-1);
            this.vt.Vol2ToSMBVal.Add(0xFF);
            for (int i = 104; i >= 40; i -= 2)
            {
                this.vt.Vol2ToSMBVal.Add((byte)i);
                this.vt.Vol2.Add(90000 + Math.Abs(((i - 104) * (130000 - 90000)) / -64));
            }
        }

        /// <summary>
        /// Builds Vol3 from two code ranges that join into one rising sequence in steps of 1000.
        /// Codes 20 down to 1 give 85000 to 104000, and codes 128 up to 173 give 105000 to 150000.
        /// </summary>
        private void buildVolTable3()
        {
            long SMBValPos = 20;
            long SMBValNeg = 1;
            long uLowNeg = 85000;
            long uHighNeg = 104000;
            long SMBValPosS3 = 128;
            long SMBValNegS3 = 173;
            long uLoWNegS3 = 105000;
            long uHighNegS3 = 150000;


            // For CPU names containing Raven or Picasso, the first range shrinks to codes 5 to 1
            // (85000 to 89000) and the second runs from code 128 to 188 (90000 to 150000). That
            // keeps 1000 steps with no gap between the two ranges.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                SMBValPos = 1 * 5;
                SMBValNeg = 1;
                uLowNeg = 85000;
                uHighNeg = 89000;
                SMBValPosS3 = 128;
                SMBValNegS3 = 188;
                uLoWNegS3 = 90000;
                uHighNegS3 = 150000;
            }

            for (int i = (int)SMBValPos; i >= (int)SMBValNeg; --i)
            {
                this.vt.Vol3ToSMBVal.Add(i);
                // For code 19 in the general table: 85000 + |(19 - 20) * 19000 / (1 - 20)| =
                // 86000.
                this.vt.Vol3.Add(uLowNeg + (Math.Abs(((i - SMBValPos) * (uHighNeg - uLowNeg)) / (SMBValNeg - SMBValPos))));
            }
            for (int i = (int)SMBValPosS3; i <= (int)SMBValNegS3; ++i)
            {
                this.vt.Vol3ToSMBVal.Add(i);
                this.vt.Vol3.Add(uLoWNegS3 + (Math.Abs(((i - SMBValPosS3) * (uHighNegS3 - uLoWNegS3)) / (SMBValNegS3 - SMBValPosS3))));
            }
        }

        /// <summary>
        /// Vol4 uses codes 56 down to 1 for 80000 to 135000, then codes 128 to 142 for 136000 to
        /// 150000, every step being 1000. Code 15, for example, gives 121000.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 56; i >= 1; --i)
            {
                this.vt.Vol4ToSMBVal.Add(i);
                this.vt.Vol4.Add(80000 + (Math.Abs(((i - 56) * (135000 - 80000)) / -55)));
            }
            for (int i = 128; i <= 142; ++i)
            {
                this.vt.Vol4ToSMBVal.Add(i);
                this.vt.Vol4.Add(136000 + (Math.Abs(((i - 128) * (150000 - 136000)) / 14)));
            }
        }

        /// <summary>
        /// Vol5 takes codes 159 down to 129 first and then 0 to 127, so the table index is not the
        /// code. getVol and setVol must always go through Vol5ToSMBVal.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 159; i >= 129; --i)
            {
                this.vt.Vol5ToSMBVal.Add((byte)i);
                // Integer division truncates each step. Code 158 gives 78600 + 40000 / 30 = 79933,
                // and code 129 gives 118600.
                this.vt.Vol5.Add(78600 + Math.Abs(((i - 159) * (118600 - 78600)) / -30));
            }
            for (int i = 0; i <= 127; ++i)
            {
                this.vt.Vol5ToSMBVal.Add((byte)i);
                // Code 0 gives 120000 and code 127 gives 289300. In this range each step is about
                // 1333.
                this.vt.Vol5.Add(120000 + Math.Abs((i * (289300 - 120000)) / 127));
            }
        }

        /// <summary>
        /// Vol6 has 508 entries and no code list, because getVol uses the hw_getVRAM value directly
        /// as the index.
        /// </summary>
        private void buildVolTable6()
        {
            long vol6Value;
            for (int i = 0; i < 508; ++i)
            {
                // The arithmetic is integer arithmetic. Index 0 gives 10000 * 5 / 3 = 16666, index
                // 200 gives 150000, and index 201 gives 90400 * 5 / 3 = 150666.
                vol6Value = ((i - 200) * 400 + 90000) * 5 / 3;
                this.vt.Vol6.Add(vol6Value);
            }
        }
        /// <summary>
        /// Fills the table for one item number. It is called concurrently from the constructor, so
        /// each case must only touch lists no other case uses. Items SystemInfor does not report
        /// keep empty tables.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    this.CPU.BuildGPURatioTable(ref this.vt.GPURatio);
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    // 0x65 is item 101, which returns sMB, so the flag is true only when the board
                    // string equals "Z68" ignoring case.
                    this.CPU.BuildCPURatioTable(ref this.vt.Multiplier, (this.SystemInfor(0x65, 0).ToUpper() == "Z68"));
                    break;
                case 5:
                    this.CPU.BuildFSBTable(ref this.vt.FSB);
                    break;
                case 6:
                    if (this.SystemInfor(6, 0) != "")
                        this.buildVolTable1();
                    break;
                case 7:
                    if (this.SystemInfor(7, 0) != "")
                        this.buildVolTable2();
                    break;
                case 8:
                    if (this.SystemInfor(8, 0) != "")
                        this.buildVolTable3();
                    break;
                case 9:
                    if (this.SystemInfor(9, 0) != "")
                        this.buildVolTable4();
                    break;
                case 10:
                    if (this.SystemInfor(10, 0) != "")
                        this.buildVolTable5();
                    break;
                case 11:
                    if (this.SystemInfor(11, 0) != "")
                        this.buildVolTable6();
                    break;
                case 12:
                    break;
                case 13:
                    break;
                case 14:
                    break;
                case 15:
                    break;
                case 17:
                        if (this.SystemInfor(17, 0) != "")
                            this.buildRefVolTable();
                    break;
                case 21:
                    if (this.SystemInfor(21, 0) != "")
                        this.buildRefVolTable5();
                    break;
                // Builds the thresholds 100 rpm through 5000 rpm in steps of 100.
                case 33:
                    for (int i = 1; i <= 50; ++i)
                        this.csFanThreshold.Add(i * 100 + " rpm");
                    break;
                // Fan control choices are the strings "100" to "25", which getVolCount copies for
                // items 59 to 64.
                case 59:
                case 60:
                    this.csFanCtl.Add("100");
                    this.csFanCtl.Add("75");
                    this.csFanCtl.Add("50");
                    this.csFanCtl.Add("25");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// DDRRef pairs codes 63 down to 0 with 43500 to 75000, each code adding 500, then codes 65
        /// to 79 with 77500 to 112500, each adding 2500. Code 64 has no row, which is why getVol
        /// maps a raw 64 to code 0.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 63; i >= 0; --i)
            {
                this.vt.DDRRefToSMBVal.Add((byte)i);
                // For code 62: 43500 + |(62 - 63) * 31500 / -63| = 44000.
                this.vt.DDRRef.Add(43500 + (Math.Abs(((i - 63) * (75000 - 43500)) / -63)));
            }
            for (int i = 65; i <= 79; ++i)
            {
                this.vt.DDRRefToSMBVal.Add((byte)i);
                this.vt.DDRRef.Add(77500 + (Math.Abs(((i - 65) * (112500 - 77500)) / 14)));
            }
        }

        private void buildRefVolTable5()
        {
        }

        /// <summary>
        /// Sets core voltage index pos on the device at 0x40. Index 0 is Auto: it clears bit 5 of
        /// register 0x00 and writes 0x58 to 0x13, because Vol1ToSMBVal[0] only holds the 0xFF
        /// placeholder. Any other index sets bit 5 and writes that row's code.
        /// </summary>
        public void SetVCore(int pos)
        {
            // Register 0x53 is written with 0x5A before the changes and with 0xFF after them. The
            // register read, the writes and this order are kept as they are here.
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);
            byte smbReg = (byte)Class_MSISMBService.ByteRead(0x40, 0x00);
            if (pos > 0)
                smbReg |= 0x20;
            else
                smbReg &= 0xDF;
            Class_MSISMBService.ByteWrite(0x40, 0x00, (byte)smbReg);
            // An index at or beyond the end of Vol1ToSMBVal throws before register 0x53 is written
            // back to 0xFF.
            Class_MSISMBService.ByteWrite(0x40, 0x13, (pos == 0) ? 0x58 : (byte)this.vt.Vol1ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }

        /// <summary>
        /// Same sequence as SetVCore, but for item 7, using register 0x20 for the bit and 0x32 for
        /// the code.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);
            byte smbReg = (byte)Class_MSISMBService.ByteRead(0x40, 0x20);
            if (pos > 0)
                smbReg |= 0x20;
            else
                smbReg &= 0xDF;
            Class_MSISMBService.ByteWrite(0x40, 0x20, (byte)smbReg);
            Class_MSISMBService.ByteWrite(0x40, 0x32, (pos == 0) ? 0x58 : (byte)this.vt.Vol2ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }

        /// <summary>
        /// Writes the code stored at index pos for item Vol, but only for items SystemInfor
        /// reports. pos is not range-checked, so an index outside the code list throws
        /// ArgumentOutOfRangeException. Items 11 and 21 are accepted and write nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 6:
                    if (this.SystemInfor(6, 0) != "")
                    {
                        this.SetVCore(pos);
                        // Marking VOL/CPU as "on" makes later getVol calls for item 6 read the
                        // value back from SMBus instead of BIOS data.
                        this.read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case 7:
                    if (this.SystemInfor(7, 0) != "")
                        this.SetNBVol(pos);
                    break;
                case 8:
                    if (this.SystemInfor(8, 0) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x01, (byte)this.vt.Vol3ToSMBVal[pos]);
                    break;
                case 9:
                    if (this.SystemInfor(9, 0) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x03, (byte)this.vt.Vol4ToSMBVal[pos]);
                    break;
                case 10:
                    if (this.SystemInfor(10, 0) != "")
                        Class_MSISMBService.ByteWrite(0x50, 0x02, (byte)this.vt.Vol5ToSMBVal[pos]);
                    break;
                case 11:
                    break;
                case 17:
                    if (this.SystemInfor(17, 0) != "")
                        Class_MSISMBService.ByteWrite(0x22, 0x02, (byte)this.vt.DDRRefToSMBVal[pos]);
                    break;
                case 18:
                    if (this.SystemInfor(18, 0) != "")
                        Class_MSISMBService.ByteWrite(0x22, 0x03, (byte)this.vt.DDRRefToSMBVal[pos]);
                    break;
                case 19:
                    if (this.SystemInfor(19, 0) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x01, (byte)this.vt.DDRRefToSMBVal[pos]);
                    break;
                case 20:
                    if (this.SystemInfor(20, 0) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x02, (byte)this.vt.DDRRefToSMBVal[pos]);
                    break;
                case 21:
                    break;
                case 22:
                    if (this.SystemInfor(22, 0) != "")
                        Class_MSISMBService.ByteWrite(0xFF, 0xFF, (byte)this.vt.DDRRefToSMBVal[pos]);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns a label for each item this board supports, and "" for anything else. Most
        /// methods here treat "" as "not present" and then skip hardware access or table building.
        /// Items 100 to 105 return identity strings such as sMB or the result of GetSuperIO.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string result = "";
            byte flag;
            switch (info)
            {
                case 100:
                    result = "AMD";
                    break;
                case 101:
                    result = this.sMB;
                    break;
                case 102:
                    result = "AMD";
                    break;
                case 103:
                    result = this.sMB;
                    break;
                case 104:
                    result = "Nuvoton";
                    break;
                case 105:
                    result = this.GetSuperIO();
                    break;
                case 4:
                    // The CPU Ratio item is offered only when the OS string contains one of the
                    // two listed 64-bit Windows names, and the CPU name is not Bristol and the
                    // board is not A320.
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                        result = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || this.sMB.Contains("A320")) ? "" : "CPU Ratio";
                    break;
                case 6:
                    result = "CPU Core voltage";
                    break;
                case 7:
                    result = "CPU NB/Soc voltage";
                    break;
                case 8:
                case 45:
                    // Items 8 and 45 exist only for CPU names containing Bristol, Raven or
                    // Picasso. Otherwise getVol, setVol and buildTable skip item 8, which leaves
                    // Vol3 empty.
                    result = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case 9:
                    result = "DRAM voltage";
                    break;
                case 16:
                    result = "DDR VREF";
                    break;
                case 43:
                    result = "DRAM voltage";
                    break;
                case 44:
                    result = "CPU NB/Soc voltage";
                    break;
                case 59:
                    result = "CPU fan 1";
                    break;
                case 61:
                    result = "SYS fan 1";
                    break;
                case 62:
                    result = "SYS fan 2";
                    break;
                case 70:
                    result = "1";
                    break;
                case 76:
                    result = "1";
                    break;
                case 77:
                    result = (this.sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "" : "1";
                    break;
                case 81:
                    result = "CPU";
                    break;
                case 82:
                    result = "System";
                    break;
                case 96:
                    result = "Realtek";
                    break;
                case 99:
                    result = "Realtek";
                    break;
                case 109:
                    result = "1";
                    break;
                case 111:
                    // Item 111 is reported when bit 7 of the get_NewBios byte is set.
                    flag = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    result = ((flag >> 7) == 1) ? "1" : "";
                    break;
                case 110:
                    // Item 110 is reported when bit 6 of the get_NewFlag byte is set.
                    flag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    flag &= 0x40;
                    result = ((flag >> 6) == 1) ? "1" : "";
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Gives the localized display name for an item from the WPF resource dictionary, applying
        /// the same CPU-name rule as SystemInfor for items 8 and 45. Fan names are fixed English
        /// strings, and unknown items return "".
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string result = "";
            switch (info)
            {
                case 6:
                    result = (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case 7:
                    result = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case 8:
                case 45:
                    result = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case 9:
                    result = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 43:
                    result = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 44:
                    result = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case 59:
                    result = "CPU fan 1";
                    break;
                case 61:
                    result = "SYS fan 1";
                    break;
                case 62:
                    result = "SYS fan 2";
                    break;
                case 81:
                    result = (string)Application.Current.FindResource("m_CPU");
                    break;
                case 82:
                    result = (string)Application.Current.FindResource("m_SYS");
                    break;
                default:
                    break;
            }
            return result;
        }
    }
}
