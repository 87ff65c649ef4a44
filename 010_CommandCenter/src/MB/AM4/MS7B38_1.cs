/*
 * Board-specific driver for one mainboard: it turns hardware registers into lists of selectable
 * voltage, ratio and frequency steps, and turns a chosen step back into register writes. The
 * constructor fills the lookup tables in parallel through buildTable. Each voltage item pairs a
 * value list, scaled by 100000 (91250 shows as 0.9125), with a list of raw register codes at the
 * same positions. getVolCount renders a list as text. getVol reads SMBus, Super I/O, SMU, PCI or
 * BIOS data, maps the raw code to a position and value, and caches it in an m_ field; setVol
 * writes the code at a chosen position. SystemInfor works as the feature switch: an empty answer
 * means the item is absent, so its table is not built, read or written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommandCenter.Class;
using System.Threading.Tasks;
using System.Threading;
using System.Windows;
using System.Windows.Controls;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// The table object vt, the fan lists, read_INI, the m_ caches and flags such as bFirstGetVol
    /// are inherited from Mainboard. Every read, write and warning method indexes into vt, so the
    /// constructor must have finished buildTable before any of them run.
    /// </summary>
    internal class MS7B38_1 : Mainboard
    {
        #region "Constructor"
        /// <summary>
        /// Pairs of SMBus device address (_SLV) and register (_PORT) used by getVol and setVol.
        /// Members are only cast to byte, so repeated values are legal and mean the same thing; for
        /// example VOL1_SLV and VOL2_SLV are both 0x40, one device. Entries holding 0xFF are still
        /// passed to ByteRead and ByteWrite like any other pair.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            /// <summary>
            /// CLOCKGENERATOR
            /// </summary>
            CLOCK_GEN = 0xD2,

            /// <summary>
            /// VOL1_SLV
            /// </summary>
            VOL1_SLV = 0x40,

            /// <summary>
            /// VOL1_PORT
            /// </summary>
            VOL1_PORT = 0x13,

            /// <summary>
            /// VOL2_SLV
            /// </summary>
            VOL2_SLV = 0x40,

            /// <summary>
            /// VOL2_PORT
            /// </summary>
            VOL2_PORT = 0x32,

            /// <summary>
            /// VOL3_SLV
            /// </summary>
            VOL3_SLV = 0x26,

            /// <summary>
            /// VOL3_PORT
            /// </summary>
            VOL3_PORT = 0x01,

            /// <summary>
            /// VOL4_SLV
            /// </summary>
            VOL4_SLV = 0x26,

            /// <summary>
            /// VOL4_PORT
            /// </summary>
            VOL4_PORT = 0x03,

            /// <summary>
            /// VOL5_SLV
            /// </summary>
            VOL5_SLV = 0x50,

            /// <summary>
            /// VOL5_PORT
            /// </summary>
            VOL5_PORT = 0x02,

            /// <summary>
            /// VOL6_SLV
            /// </summary>
            VOL6_SLV = 0xFF,

            /// <summary>
            /// VOL6_PORT
            /// </summary>
            VOL6_PORT = 0xFF,

            /// <summary>
            /// REFVOL1_SLV
            /// </summary>
            REFVOL1_SLV = 0x22,

            /// <summary>
            /// REFVOL1_PORT
            /// </summary>
            REFVOL1_PORT = 0x02,

            /// <summary>
            /// REFVOL2_SLV
            /// </summary>
            REFVOL2_SLV = 0x22,

            /// <summary>
            /// REFVOL2_PORT
            /// </summary>
            REFVOL2_PORT = 0x03,

            /// <summary>
            /// REFVOL3_SLV
            /// </summary>
            REFVOL3_SLV = 0x24,

            /// <summary>
            /// REFVOL3_PORT
            /// </summary>
            REFVOL3_PORT = 0x01,

            /// <summary>
            /// REFVOL4_SLV
            /// </summary>
            REFVOL4_SLV = 0x24,

            /// <summary>
            /// REFVOL4_PORT
            /// </summary>
            REFVOL4_PORT = 0x02,

            /// <summary>
            /// REFVOL5_SLV
            /// </summary>
            REFVOL5_SLV = 0x20,

            /// <summary>
            /// REFVOL5_PORT
            /// </summary>
            REFVOL5_PORT = 0x03,

            /// <summary>
            /// REFVOL6_SLV
            /// </summary>
            REFVOL6_SLV = 0xFF,

            /// <summary>
            /// REFVOL6_PORT
            /// </summary>
            REFVOL6_PORT = 0xFF,

            /// <summary>
            /// REFVOL7_SLV
            /// </summary>
            REFVOL7_SLV = 0x26,

            /// <summary>
            /// REFVOL7_PORT
            /// </summary>
            REFVOL7_PORT = 0x02,

            /// <summary>
            /// REFVOL8_SLV
            /// </summary>
            REFVOL8_SLV = 0x20,

            /// <summary>
            /// REFVOL8_PORT
            /// </summary>
            REFVOL8_PORT = 0x03,

            /// <summary>
            /// REFVOL9_SLV
            /// </summary>
            REFVOL9_SLV = 0x2A,

            /// <summary>
            /// REFVOL9_PORT
            /// </summary>
            REFVOL9_PORT = 0x03,

            /// <summary>
            /// REFVOL10_SLV
            /// </summary>
            REFVOL10_SLV = 0x26,

            /// <summary>
            /// REFVOL10_PORT
            /// </summary>
            REFVOL10_PORT = 0x01,
            ///HW slave address
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        }

        /// <summary>
        /// Warning limits on the same scale as the vt value lists (divide by 100000 for display, so
        /// Vol1_Upper 145000 shows as 1.4500). FSB limits are compared as float against vt.FSB
        /// entries. IsWarningLevel uses only _Upper members; getWarningLevel also uses Vol5_Lower,
        /// Vol6_Lower and RefVol_Lower.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// getWarningLevel looks both FSB values up directly in vt.FSB. If either is absent,
            /// that bound falls back to the first or last FSB position.
            /// </summary>
            FSB_Upper = 110,
            FSB_Lower = 100,
            /// <summary>
            /// 145000 is an exact Vol1 step (90000 + 44 × 1250), so that entry and every higher one
            /// count as warnings under the &gt;= test.
            /// </summary>
            Vol1_Upper = 145000,
            Vol1_Lower = 0,
            /// <summary>
            /// This lies above the largest entry buildVolTable2 makes (130000), so IsWarningLevel
            /// flags no Vol2 position.
            /// </summary>
            Vol2_Upper = 999999,
            Vol2_Lower = 0,
            /// <summary>
            /// In the default Vol3 table this is the code 0x8F entry (105000 + 15 × 1000). In the
            /// alternate table it is code 0x9E (90000 + 30 × 1000).
            /// </summary>
            Vol3_Upper = 120000,
            Vol3_Lower = 0,
            /// <summary>
            /// Matches code 0x0A in the second Vol4 range (136000 + 10 × 1000), at position 66.
            /// </summary>
            Vol4_Upper = 146000,
            Vol4_Lower = 0,
            Vol5_Upper = 180700,
            /// <summary>
            /// 81000 is not an exact Vol5 step, so an IndexOf on the raw limit would miss.
            /// getWarningLevel takes the entry ranked first by GetVoltageDiscount instead.
            /// </summary>
            Vol5_Lower = 81000,
            Vol6_Upper = 247100,
            Vol6_Lower = 110800,
            /// <summary>
            /// The DDRRef table tops out at 112500, well under this limit, so no DDR reference
            /// position warns in IsWarningLevel.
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
        };

        /// <summary>
        /// Text used as the GPU frequency source in getVol case 1 when the CMOS value is unusable.
        /// A "MHz" suffix is stripped and the number is scaled by 100000. The localized Auto text
        /// or an empty value sends the read to getIGDFrequency instead.
        /// </summary>
        private string GPUEngine = "";

        /// <summary>
        /// Builds the config reader and every table, then adjusts nCPUtemp from the CPU fan mode.
        /// Constructing the object therefore already reads hardware through the Super I/O service.
        /// </summary>
        public MS7B38_1()
        {
            // read_INI must exist before any getVol or setVol call. The [VOL] CPU key it reads and
            // writes decides where the core voltage is read from.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            // Logs each table index under its SYSTEMINFOR name, then hands the index to
            // buildTable.
            Action<int> action = delegate (int i)
            {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", (SYSTEMINFOR)i), false);

                buildTable(i);
            };
            // Runs buildTable for indexes 0 through 31 on pool threads, in no fixed order. This
            // works only because each index fills its own vt lists; a case that shared a list with
            // another index would add to it from two threads at once. Parallel.For returns after
            // all 32 finish, so the tables are complete when the fan read below runs.
            Parallel.For(0, 32, action);

            // Reads the fan mode for bank nCPUFan_Bank; only its low four bits are used below.
            byte val = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0);

            // Code 0x02 sets nCPUtemp to 145 and code 0x08 sets it to 9. Any other mode leaves
            // nCPUtemp at its inherited value.
            switch ((byte)(val & 0xF))
            {
                case 0x02:
                    nCPUtemp = 145;
                    break;
                case 0x08:
                    nCPUtemp = 9;
                    break;
            }
        }
        #endregion


        /// <summary>
        /// Gets the DRAM frequency.
        /// </summary>
        /// <param name="ratio">The ratio.</param>
        /// <param name="blck">The blck.</param>
        /// <returns></returns>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            // Returns the memory clock as an int and writes the matching multiplier into ratio;
            // blck is the base clock being scaled. One path decodes a PCI configuration register
            // for CPUs matching the name test, the other decodes an SMU value. Both use one of two
            // formulas: ratio × 2 × blck, or (ratio × 2 × 13333 + 5) × blck / 10000, truncated to
            // int. With blck 100 and ratio 8, the first gives 1600 and the second gives 2133
            // (213333 × 100 / 10000 = 2133.33).
            int clk = 0;

            // The name test selects the PCI configuration path; every other CPU takes the SMU path
            // in the else branch.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                uint[] cpuinfo = new uint[4];

                // CPUID leaf 1 fills cpuinfo. Masking EAX with 0xFF0FF0 drops bits 0–3 and 12–15,
                // keeping the family and model fields that are compared against four signatures.
                Class_MSICPUService.CPUID(ref cpuinfo, 1);

                int stepping = 0;

                uint nBaseModel = 0;

                if (cpuinfo != null)
                    nBaseModel = cpuinfo[0] & 0xFF0FF0;

                // The signatures map to stepping values 1 to 4; any other CPU leaves stepping at
                // 0. The zero-code retry below only distinguishes stepping 2 from everything else.
                if (nBaseModel == 0x610F00)
                    stepping = 1;

                else if (nBaseModel == 0x610F30)
                    stepping = 2;

                else if (nBaseModel == 0x630F00 || nBaseModel == 0x630F80)
                    stepping = 3;

                else if (nBaseModel == 0x700F00)
                    stepping = 4;

                // Reads the dword at (0, 1, 24, 0x10c), clears its low three bits with & 0xf8 and
                // writes it back. The code read below is taken with those select bits at zero; the
                // retry sets them to 1 or 3.
                uint DDR_Clk_sel = Class_PELRAVELCommService.readPCICFG(0, 1, 24, 0x10c, false);

                DDR_Clk_sel &= 0xf8;

                Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10c, DDR_Clk_sel, false);

                uint originalValue = 0;

                // Only the low five bits of the dword at (0, 2, 24, 0x94) form the frequency code
                // matched in the switch.
                originalValue = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94, false);

                originalValue &= 0x1f;

                // A zero code triggers one retry. With stepping 2, the select bits become 1 and
                // register 0x194 is read; otherwise they become 3 and 0x94 is read again. The new
                // value is masked to five bits, and if it is still unlisted, clk stays 0.
                if (originalValue == 0)
                {

                    if (stepping == 2)
                    {

                        DDR_Clk_sel |= 1;

                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10c, DDR_Clk_sel, false);

                        originalValue = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x194, false);
                    }

                    else
                    {
                        DDR_Clk_sel |= 3;

                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10c, DDR_Clk_sel, false);

                        originalValue = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94, false);
                    }

                    originalValue &= 0x1f;
                }

                try
                {
                    // Unlisted codes leave clk at 0 and ratio at whatever the caller passed in.
                    switch (originalValue)
                    {
                        case 0x02:
                            ratio = 1;

                            // With blck 100: 1 × 2 × 10000 × 100 / 10000 = 200.
                            clk = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;

                        case 0x04:
                            ratio = 2.5;

                            // 2.5 × 2 × 13333 = 66665; adding 5 gives 66670; times blck 100 over
                            // 10000 gives 666.67, truncated to 666.
                            clk = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;

                        case 0x06:
                            ratio = 4;

                            clk = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;

                        case 0x0A:
                            ratio = 4;

                            clk = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;

                        case 0x0E:
                            ratio = 5;

                            clk = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;

                        case 0x12:
                            ratio = 8;

                            clk = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;

                        case 0x16:
                            ratio = 7;

                            clk = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;

                        case 0x19:
                            ratio = 10.5;

                            clk = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;

                        case 0x1A:
                            ratio = 8;

                            clk = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;

                        case 0x1F:
                            ratio = 12;

                            clk = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                    }
                }
                catch
                {
                    // An exception in any case yields 0 instead of propagating to the caller.
                    clk = 0;
                }
            }

            else
            {
                uint originalValue = 0;

                // The SMU value at 0x50200 is cut to seven bits. If that is zero, one more read at
                // 0x150200 is made with the same mask.
                originalValue = Class_MSICPUService.READ_SMU(0x50200, 0) & 0x7f;

                if (originalValue == 0)
                    originalValue = Class_MSICPUService.READ_SMU(0x150200, 0) & 0x7f;

                try
                {
                    // Codes on the 13333 formula step the ratio by 0.25 between neighbours. Codes
                    // on the 10000 formula give exactly ratio × 2 × blck: 0x18 is 8, 0x24 is 12,
                    // 0x2A is 14, and every third code from 0x2D to 0x3F covers 15 through 21.
                    switch (originalValue)
                    {
                        case 0x14:
                            ratio = 5;

                            // Example with blck 100: 5 × 2 × 13333 = 133330; adding 5 gives
                            // 133335; × 100 / 10000 = 1333.35, truncated to 1333.
                            clk = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;

                        case 0x18:
                            ratio = 8;

                            // 8 × 2 × 10000 × 100 / 10000 = 1600 when blck is 100.
                            clk = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;

                        case 0x1c:
                            ratio = 7;

                            clk = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;

                        case 0x20:
                            ratio = 8;

                            clk = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;

                        case 0x24:
                            ratio = 12;

                            clk = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;

                        case 0x28:
                            ratio = 10;

                            clk = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;

                        case 0x29:
                            ratio = 10.25;

                            clk = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;

                        case 0x2A:
                            ratio = 14;

                            clk = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;

                        case 0x2B:
                            ratio = 10.75;

                            clk = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;

                        case 0x2C:
                            // 11 × 2 × 13333 = 293326; adding 5 gives 293331; at blck 100 that is
                            // 2933.31, returned as 2933.
                            ratio = 11;

                            clk = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;

                        case 0x2D:
                            ratio = 15;

                            clk = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;

                        case 0x2E:
                            ratio = 11.5;

                            clk = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;

                        case 0x2F:
                            ratio = 11.75;

                            clk = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;

                        case 0x30:
                            ratio = 16;

                            clk = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;

                        case 0x31:
                            ratio = 12.25;

                            clk = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;

                        case 0x32:
                            ratio = 12.5;

                            clk = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;

                        case 0x33:
                            ratio = 17;

                            clk = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;

                        case 0x34:
                            ratio = 13;

                            clk = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;

                        case 0x35:
                            ratio = 13.25;

                            clk = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;

                        case 0x36:
                            ratio = 18;

                            clk = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;

                        case 0x37:
                            ratio = 13.75;

                            clk = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;

                        case 0x38:
                            ratio = 14;

                            clk = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;

                        case 0x39:
                            ratio = 19;

                            clk = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;

                        case 0x3A:
                            ratio = 14.5;

                            clk = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;

                        case 0x3B:
                            ratio = 14.75;

                            clk = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;

                        case 0x3C:
                            ratio = 20;

                            clk = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;

                        case 0x3D:
                            ratio = 15.25;

                            clk = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;

                        case 0x3E:
                            ratio = 15.5;

                            clk = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;

                        case 0x3F:
                            ratio = 21;

                            clk = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;

                        // Unlike the PCI path, an unknown code here still yields a frequency:
                        // ratio 8 on the 13333 formula, 2133 at blck 100.
                        default:
                            ratio = 8;

                            clk = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                    }
                }
                catch
                {
                    clk = 0;
                }
            }

            return clk;
        }

        /// <summary>
        /// Gets the vol count.
        /// </summary>
        /// <param name="Vol">The vol.</param>
        /// <param name="csItem">The cs item.</param>
        /// <returns></returns>
        public override Int32 getVolCount(Int32 Vol, ref List<string> csItem)
        {
            // Fills csItem with display strings for table Vol and returns how many came from vt.
            // csItem is cleared first, so an unmatched Vol leaves it empty and returns 0. Voltage
            // entries are divided by 100000 and printed with four decimals, so 91250 becomes
            // "0.9125".
            csItem.Clear();

            int index = 0;

            string val;

            // The Vol numbers match buildTable: 0 is the GPU ratio, 4 the CPU multiplier, 5 FSB, 6
            // to 11 the Vol1–Vol6 lists, and 17 to 26 the DDR reference lists.
            switch (Vol)
            {
                case 0:
                    index = vt.GPURatio.Count();

                    for (int i = 0; i < index; i++)
                    {
                        // GPU ratios and FSB values are shown with one decimal, multipliers with
                        // two.
                        val = string.Format("{0:0.0}", vt.GPURatio[i]);

                        csItem.Insert(i, val);
                    }
                    break;

                case 4:
                    index = vt.Multiplier.Count();
                    for (int i = 0; i < index; i++)
                    {
                        val = string.Format("{0:0.00}", vt.Multiplier[i]);

                        csItem.Insert(i, val);
                    }
                    break;

                case 5:
                    index = vt.FSB.Count();

                    for (int i = 0; i < index; i++)
                    {
                        val = string.Format("{0:0.0}", vt.FSB[i]);

                        csItem.Insert(i, val);
                    }
                    break;

                case 6:
                    index = vt.Vol1.Count();

                    for (int i = 0; i < index; i++)
                    {
                        // -1 is the Auto entry buildVolTable1 puts at position 0, shown as the
                        // localized m_Auto text. string.Format with only a format string returns
                        // that text as is, provided it holds no braces.
                        if (vt.Vol1[i] == -1)
                            val = string.Format((string)Application.Current.FindResource("m_Auto"));

                        else val = string.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);

                        csItem.Insert(i, val);
                    }
                    break;

                case 7:
                    index = vt.Vol2.Count();

                    for (int i = 0; i < index; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            val = string.Format((string)Application.Current.FindResource("m_Auto"));

                        else val = string.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);

                        csItem.Insert(i, val);
                    }
                    break;

                case 8:
                    index = vt.Vol3.Count();

                    for (int i = 0; i < index; i++)
                    {
                        val = string.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);

                        csItem.Insert(i, val);
                    }
                    break;

                case 9:
                    index = vt.Vol4.Count();

                    for (int i = 0; i < index; i++)
                    {
                        val = string.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);

                        csItem.Insert(i, val);
                    }
                    break;

                case 10:
                    index = vt.Vol5.Count();

                    for (int i = 0; i < index; i++)
                    {
                        val = string.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);

                        csItem.Insert(i, val);
                    }
                    break;

                case 11:
                    index = vt.Vol6.Count();

                    for (int i = 0; i < index; i++)
                    {
                        val = string.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);

                        csItem.Insert(i, val);
                    }
                    break;

                // Cases 17–20 and 22–26 all show the shared DDRRef list. Each such item therefore
                // offers the same 79 steps, from 0.4350 up to 1.1250.
                case 17:
                case 18:
                case 19:
                case 20:
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                    index = vt.DDRRef.Count();

                    for (int i = 0; i < index; i++)
                    {
                        val = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);

                        csItem.Insert(i, val);
                    }
                    break;

                // Case 21 reads DDRRef5, which buildRefVolTable5 leaves empty. This case returns 0
                // with an empty list when only this class's tables exist.
                case 21:
                    index = vt.DDRRef5.Count();

                    for (int i = 0; i < index; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            val = string.Format((string)Application.Current.FindResource("m_Auto"));

                        else val = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);

                        csItem.Insert(i, val);
                    }
                    break;

                // Fan control cases copy csFanCtl as is. index is not updated here, so the return
                // is 0 while csItem holds the fan entries.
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

            return index;
        }

        /// <summary>
        /// Gets the vol.
        /// </summary>
        /// <param name="Vol">The vol.</param>
        /// <param name="pos1">The pos1.</param>
        /// <param name="bHWAction">if set to <c>true</c> [b HW action].</param>
        /// <returns></returns>
        public override float getVol(Int32 Vol, ref int pos1, Boolean bHWAction = false)
        {
            // Returns item Vol's current setting as a float divided by 100000 and reports its
            // table position through pos1. pos1 starts at 0 and stays 0 for cases that do no
            // lookup. Hardware is read only when bHWAction is true and SystemInfor reports the
            // item; otherwise the cached m_ value comes back unchanged. For example, 91250 returns
            // 0.9125 and Auto (-1) returns -0.00001.
            pos1 = 0;

            float ret = 0;

            byte val = 0;

            string strRead = "";

            switch (Vol)
            {
                case 1:
                    // GPU frequency has three sources, tried in order. A CMOS value above 0 and
                    // not 0x7F drives a computation from SMU fields and the CPU clock. Failing
                    // that, the GPUEngine text is used, and last getIGDFrequency. Any exception
                    // sets the cached frequency to 0.
                    if (bHWAction && SystemInfor(1, 0) != "")
                    {
                        try
                        {
                            strRead = "";

                            int ivalue = getCMOSFunc(2, ref strRead, false);

                            // The text getCMOSFunc wrote is replaced here by GPUEngine, so only
                            // getCMOSFunc's integer return feeds the first test.
                            strRead = GPUEngine;

                            if (ivalue != 0x7F && ivalue > 0)
                            {
                                uint[] cpuinfo = new uint[4];

                                Class_MSICPUService.CPUID(ref cpuinfo, 1);

                                int stepping = 0;

                                uint nBaseModel = 0;

                                if (cpuinfo != null)
                                {
                                    nBaseModel = cpuinfo[0] & 0xFF0FF0;
                                }

                                if (nBaseModel == 0x610F00)
                                    stepping = 1;
                                else if (nBaseModel == 0x610F30)
                                    stepping = 2;
                                else if (nBaseModel == 0x630F00 || nBaseModel == 0x630F80)
                                    stepping = 3;
                                else if (nBaseModel == 0x700F00)
                                    stepping = 4;

                                uint CURRENT_GFX_DID_ADDRESS = 0xC001400C;

                                uint GFX_DID_VALUE = Class_MSICPUService.READ_SMU(CURRENT_GFX_DID_ADDRESS, 0);

                                // Bits 13 to 18 of the SMU value form GFX_DID (0 to 63). The GPU
                                // clock estimate is (GFX_DID + 16) times getCPUClock(true).
                                uint GFX_DID = (uint)((GFX_DID_VALUE >> 13) & 0x3F);

                                float GFX_MHz = (GFX_DID + 16) * (float)getCPUClock(true);

                                uint GFX_FDC = 0;

                                GFX_FDC = ((Class_MSICPUService.READ_SMU(0xC00160D8, 0) & 0xfe000000) >> 25);

                                // GFX_MHz is cast to int before the multiply, and the quotient is
                                // kept in hundredths. Example: GFX_MHz 1600 and ivalue 8 give 1600
                                // × 10000 / 200 = 80000, which ends as 800.
                                int ret1 = (int)GFX_MHz * 10000 / (ivalue * 25);

                                // Half-up rounding on the last two digits. 80075 has remainder 75,
                                // becomes 80175, and /100 gives 801; 80049 gives 800.
                                if (ret1 % 100 >= 50)
                                    ret1 += 100;

                                ret1 /= 100;

                                // Cached scaled by VOLT_UNIT, so later calls without bHWAction
                                // return the same value.
                                m_GPUFrequency = ret1 * VOLT_UNIT;
                            }

                            else if (!strRead.Equals((string)Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(strRead))
                            {
                                strRead = strRead.Replace("MHz", "");

                                // "950MHz" becomes "950" and is stored as 95000000; the final
                                // /100000 turns it back into 950.
                                m_GPUFrequency = float.Parse(strRead) * 100000;
                            }
                            else m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000;
                        }
                        catch
                        {
                            m_GPUFrequency = 0;
                        }
                    }
                    // Runs whether or not the hardware branch ran, so a call without bHWAction
                    // returns the last cached frequency.
                    ret = m_GPUFrequency;
                    break;

                case 6:
                    if (bHWAction && SystemInfor(6, 0) != "")
                    {
                        // Until setVol case 6 has written "on" to this key, core voltage comes
                        // from BIOS settings. After that, it is read back from the SMBus voltage
                        // device.
                        if (read_INI.IniReadValue("VOL", "CPU").Equals("on") == false)
                        {
                            // Remembers whether this call performs the one-time BIOS read; only a
                            // fresh BIOS value gets the ×10 retry below.
                            bool bBIOSRead = bFirstGetVol;
                            // Without bSupportRaven the value is fixed at -1, the Auto entry at
                            // Vol1 position 0.
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                // The BIOS items are read once per object: bFirstGetVol is cleared
                                // at the end of this block, and later calls reuse m_Vol1.
                                if (bFirstGetVol)
                                {
                                    List<string> listRead = new List<string>();

                                    bool bOverrideEnable1 = false, bOverrideEnable2 = false, bOverrideEnable3 = false,
                                         bOverrideUpdate = false, bOverrideUpdate1 = false, bOverrideUpdate2 = false, bOverrideUpdate3 = false;

                                    string workingValue = "0",
                                        workingValue1 = "0",
                                        workingValue2 = "0",
                                        workingValue3 = "0",
                                        workingValue4 = "0",
                                        workingValue5 = "0",
                                        workingValue6 = "0";

                                    // The override item is queried first with index 1. If its flag
                                    // comes back set, indexes 2 to 4 of the override are read;
                                    // otherwise the plain core voltage item is read for indexes 1
                                    // to 3. Each result lands in its own slot, and all slots start
                                    // as "0".
                                    workingValue3 = Class_MSIBIOSDataService.GetBIOSC(ref listRead, "Override CPU Core Voltage",
                                        "Overclocking", ref bOverrideUpdate, "", "", 1);

                                    // Join with a timeout on the current thread cannot see that
                                    // thread finish, so it acts as a pause: 50 ms here, 100 ms on
                                    // the other path. The calling thread is blocked for the full
                                    // wait.
                                    Thread.CurrentThread.Join(50);

                                    if (bOverrideUpdate)
                                    {
                                        workingValue4 = Class_MSIBIOSDataService.GetBIOSC(ref listRead, "Override CPU Core Voltage",
                                            "Overclocking", ref bOverrideUpdate1, "false", "false", 2);

                                        Thread.CurrentThread.Join(50);

                                        workingValue5 = Class_MSIBIOSDataService.GetBIOSC(ref listRead, "Override CPU Core Voltage",
                                            "Overclocking", ref bOverrideUpdate2, "false", "false", 3);

                                        Thread.CurrentThread.Join(50);

                                        workingValue6 = Class_MSIBIOSDataService.GetBIOSC(ref listRead, "Override CPU Core Voltage",
                                            "Overclocking", ref bOverrideUpdate3, "false", "false", 4);
                                    }

                                    else
                                    {

                                        workingValue = Class_MSIBIOSDataService.GetBIOSC(ref listRead, "CPU Core Voltage", "Overclocking", ref bOverrideEnable1, "", "", 1);

                                        Thread.CurrentThread.Join(100);

                                        workingValue1 = Class_MSIBIOSDataService.GetBIOSC(ref listRead, "CPU Core Voltage", "Overclocking", ref bOverrideEnable2, "false", "false", 2);

                                        Thread.CurrentThread.Join(100);

                                        workingValue2 = Class_MSIBIOSDataService.GetBIOSC(ref listRead, "CPU Core Voltage", "Overclocking", ref bOverrideEnable3, "false", "false", 3);

                                        Thread.CurrentThread.Join(100);
                                    }
                                        
                                    // If none of the seven flags came back set, the value is 0.
                                    // Otherwise the first slot, in the order workingValue through
                                    // workingValue6, that is neither "0" nor "Auto" wins; it is
                                    // converted by StringToInt and multiplied by 10. If all slots
                                    // are "0" or "Auto", the value is also 0.
                                    if (bOverrideEnable1 || bOverrideEnable2 || bOverrideEnable3 ||
                                        bOverrideUpdate || bOverrideUpdate1 || bOverrideUpdate2 || bOverrideUpdate3)
                                    {
                                          if (workingValue != "0" && workingValue != "Auto")
                                                        m_Vol1 = (long)Class_LogMessage.StringToInt(workingValue) * 10;
                                        else if (workingValue1 != "0" && workingValue1 != "Auto")
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(workingValue1) * 10;
                                        else if (workingValue2 != "0" && workingValue2 != "Auto")                                          
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(workingValue2) * 10;
                                        else if (workingValue3 != "0" && workingValue3 != "Auto")
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(workingValue3) * 10;
                                        else if (workingValue4 != "0" && workingValue4 != "Auto")                                         
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(workingValue4) * 10;
                                        else if (workingValue5 != "0" && workingValue5 != "Auto")
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(workingValue5) * 10;
                                        else if (workingValue6 != "0" && workingValue6 != "Auto")
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(workingValue6) * 10;
                                        else m_Vol1 = 0;
                                    }

                                    else
                                        m_Vol1 = 0;

                                    bFirstGetVol = false;
                                }
                            }

                            else
                                m_Vol1 = -1;

                            // pos1 is -1 when m_Vol1 is not a Vol1 entry. 0 is never in the table,
                            // so a zero BIOS result ends with pos1 at -1.
                            pos1 = vt.Vol1.IndexOf(m_Vol1);

                            // A fresh BIOS value that missed gets one more ×10. A converted 1000
                            // becomes 10000 above and misses; 100000 then matches code 0x58 (90000
                            // + 8 × 1250). No further scaling follows.
                            if (bBIOSRead && m_Vol1 > 0 && pos1 < 0)
                            {
                                m_Vol1 *= 10;

                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }

                        else
                        {
                            // Bit 5 of register 0x00 is the flag SetVCore sets for a manual value
                            // and clears for position 0. When it is set, the VOL1_PORT code is
                            // mapped through Vol1ToSMBVal to its Vol1 value.
                            val = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00));
                            if ((val = (byte)(val & 0x20)) >> 5 == 1)
                            {
                                val = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT));

                                // An unknown code leaves pos1 at -1 and m_Vol1 at its previous
                                // value. A code of 0xFF maps to position 0 and so reads as Auto
                                // (-1).
                                pos1 = vt.Vol1ToSMBVal.IndexOf(val);

                                if (pos1 >= 0 && pos1 < vt.Vol1.Count())
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                            else
                            {
                                // A clear bit means Auto: m_Vol1 becomes -1 and pos1 becomes 0,
                                // the Auto position.
                                m_Vol1 = -1;

                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                    }
                    ret = m_Vol1;
                    break;
                case 7:
                    if (bHWAction && SystemInfor(7, 0) != "")
                    {
                        // Same pattern as the core voltage read, but the flag is in register 0x20
                        // and the code in VOL2_PORT (0x32), the pair SetNBVol writes. VOL2_SLV
                        // equals VOL1_SLV, so both items live on one device; there is no BIOS path
                        // here.
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20));
                        if ((val = (byte)(val & 0x20)) >> 5 == 1)
                        {
                            val = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT));

                            pos1 = vt.Vol2ToSMBVal.IndexOf(val);

                            if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                                m_Vol2 = vt.Vol2[pos1];
                        }
                        else m_Vol2 = -1;
                    }
                    ret = m_Vol2;
                    break;
                case 8:
                    if (bHWAction && SystemInfor(8, 0) != "")
                    {
                        // Vol3ToSMBVal has no code 0, so a raw 0 is read as 0x80, the first code
                        // of the second range. In the default table that is position 20, value
                        // 105000, the same position getVolDefault reports.
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (val == 0x0)
                            val = 0x80;

                        // In this and the following table reads, a code missing from the list
                        // leaves pos1 at -1 and the cached value unchanged.
                        pos1 = vt.Vol3ToSMBVal.IndexOf(val);

                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    ret = m_Vol3;
                    break;
                case 9:
                    if (bHWAction && SystemInfor(9, 0) != "")
                    {
                        // The folding runs the other way for Vol4: 0x80 becomes 0. Vol4ToSMBVal
                        // covers 0x81–0xB8 and 0x00–0x0E but not 0x80; code 0 maps to 136000.
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (val == 0x80)
                            val = 0x0;

                        pos1 = vt.Vol4ToSMBVal.IndexOf(val);

                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    ret = m_Vol4;
                    break;
                case 10:
                    if (bHWAction && SystemInfor(10, 0) != "")
                    {
                        // Vol5 codes are 0x81–0x9F and 0x00–0x7F, so 0x80 also folds to 0. Code 0
                        // is position 31, value 120000, which is the getVolDefault position.
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (val == 0x80)
                            val = 0x0;

                        pos1 = vt.Vol5ToSMBVal.IndexOf(val);

                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    ret = m_Vol5;
                    break;
                case 11:
                    if (bHWAction && SystemInfor(11, 0) != "")
                    {
                        // The Super I/O service returns a Vol6 position directly, so there is no
                        // code list. m_Vol6 updates only when the position falls inside the
                        // 508-entry table; position 200 is 150000.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();

                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }

                    ret = m_Vol6;
                    break;
                case 17:
                    if (bHWAction && SystemInfor(17, 0) != "")
                    {
                        // 0x40 is folded to 0 because buildRefVolTable skips that code: it runs
                        // 0x3F down to 0x00, then 0x41 to 0x4F. Code 0 is position 63, value
                        // 75000.
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (val == 0x40)
                            val = 0x0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(val);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    ret = m_RefVol1;
                    break;
                case 18:
                    if (bHWAction && SystemInfor(18, 0) != "")
                    {
                        // Same folding and the same shared DDRRef list as case 17, on the REFVOL2
                        // address and register.
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (val == 0x40)
                            val = 0x0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(val);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    ret = m_RefVol2;
                    break;
                case 19:
                    if (bHWAction && SystemInfor(19, 0) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));

                        if (val == 0x40)
                            val = 0x0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(val);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    ret = m_RefVol3;
                    break;
                case 20:
                    if (bHWAction && SystemInfor(20, 0) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (val == 0x40)
                            val = 0x0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(val);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    ret = m_RefVol4;
                    break;
                case 21:
                    // No hardware read for case 21; the result is whatever m_RefVol5 holds.
                    ret = m_RefVol5;
                    break;
                case 22:
                    if (bHWAction && SystemInfor(22, 0) != "")
                    {
                        val = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (val == 0x40)
                            val = 0x0;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(val);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    ret = m_RefVol6;
                    break;
                case 42:
                    if (bHWAction && SystemInfor(42, 0) != "")
                    {
                        // Super I/O readings are cached as returned and multiplied by 100 here.
                        // Combined with the final /100000, that divides the raw reading by 1000,
                        // so a reading of 1050 returns 1.05. This case does not retry.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B); ///VIN0 Core Voltage (1.05V)
                    }
                    ret = m_HWVol1 * 100;
                    break;
                case 43:
                    if (bHWAction && SystemInfor(43, 0) != "")
                    {
                        // Retries while the reading is 0 or below. Each pass for retry 0 through 6
                        // takes a reading, and the loop breaks once retry exceeds 5. That allows
                        // at most seven reads, and a value still at or below 0 is kept.
                        int retry = 0;

                        do
                        {
                            // The reading is doubled before caching, so 675 becomes 1350 and
                            // returns 1.35.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * (float)2.0; ///VIN2 DRAM Voltage (1.35V)

                            if (retry > 5)
                                break;

                            retry++;
                        }
                        while (m_HWVol2 <= 0);
                    }
                    ret = m_HWVol2 * 100;
                    break;
                case 44:
                    if (bHWAction && SystemInfor(44, 0) != "")
                    {
                        // Same seven-read limit as case 43; the raw reading is cached without
                        // doubling.
                        int retry = 0;

                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C); ///VIN1 CPU_NB/SOC Voltage (1.05V)

                            if (retry > 5)
                                break;

                            retry++;
                        }
                        while (m_HWVol3 <= 0);
                    }
                    ret = m_HWVol3 * 100;
                    break;
                case 45:
                    if (bHWAction && SystemInfor(45, 0) != "")
                    {
                        int retry = 0;

                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A); ///VIN3 VDDP Voltage (1.05V)

                            if (retry > 5)
                                break;

                            retry++;
                        }
                        while (m_HWVol4 <= 0);
                    }
                    ret = m_HWVol4 * 100;
                    break;
                case 46:
                    if (bHWAction && SystemInfor(46, 0) != "")
                    {
                        int retry = 0;

                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C); ///VIN1 CPU_NB/SOC Voltage (1.05V)

                            if (retry > 5)
                                break;

                            retry++;
                        }
                        while (m_HWVol5 <= 0);
                    }
                    ret = m_HWVol5 * 100;
                    break;
                case 47:
                    if (bHWAction && SystemInfor(47, 0) != "")
                    {
                        int retry = 0;

                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86); ///VIN7 V3P3 AVSB Voltage ()

                            if (retry > 5)
                                break;

                            retry++;
                        }
                        while (m_HWVol6 <= 0);
                    }
                    ret = m_HWVol6 * 100;
                    break;
                case 48:
                    if (bHWAction && SystemInfor(48, 0) != "")
                    {
                        int retry = 0;

                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86); ///VIN7 V3P3 AVSB Voltage ()

                            if (retry > 5)
                                break;

                            retry++;
                        }
                        while (m_HWVol7 <= 0);
                    }
                    ret = m_HWVol7 * 100;
                    break;
            }

            // Every case returns on this one scale: table values and scaled readings are in
            // 1/100000 steps, so 150000 returns 1.5. An unknown Vol returns 0.
            return (ret / 100000.0f);
        }

        /// <summary>
        /// Gets the vol default.
        /// </summary>
        /// <param name="Vol">The vol.</param>
        /// <returns></returns>
        public override double getVolDefault(Int32 Vol)
        {
            // Returns, as a double, the table position of each item's default, or -1 when Vol has
            // no case or the default is not in its list. Vol1 and Vol2 default to their Auto entry
            // at position 0.
            double ret = -1;

            switch (Vol)
            {
                case 4:
                    // Looks up the CPU's default multiplier in vt.Multiplier; anything short of an
                    // exact match gives -1.
                    ret = vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
                    break;
                case 6:
                    ret = vt.Vol1.IndexOf(-1);
                    break;
                case 7:
                    ret = vt.Vol2.IndexOf(-1);
                    break;
                case 8:
                    // Returns the position of code 0x80. That is position 20 in the default Vol3
                    // table (20 codes, 0x14 down to 0x01, come first), value 105000. In the
                    // alternate table it is position 5, value 90000.
                    ret = vt.Vol3ToSMBVal.IndexOf(0x80);
                    break;
                case 9:
                    // 121000 = 80000 + (184 − 143) × 1000, the entry for code 0x8F at position 41.
                    ret = vt.Vol4.IndexOf(121000);
                    break;
                case 10:
                    // Code 0 follows the 31 codes 0x9F to 0x81, so this gives position 31, value
                    // 120000.
                    ret = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 11:
                    // 150000 is Vol6 position 200: (0 × 400 + 90000) × 5 / 3.
                    ret = vt.Vol6.IndexOf(150000);
                    break;
                case 17:
                case 18:
                case 19:
                case 20:
                case 22:
                    // Code 0x00 is the last of the first DDRRef range: position 63, value 75000
                    // (43500 + 63 × 500).
                    ret = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case 21:
                    // This class adds no codes to DDRRef5ToSMBVal, so with its tables alone the
                    // result is -1.
                    ret = vt.DDRRef5ToSMBVal.IndexOf(0x00);
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Determines whether [is warning level] [the specified pos].
        /// </summary>
        /// <param name="pos">The pos.</param>
        /// <param name="Vtype">The vtype.</param>
        /// <returns></returns>
        public override bool IsWarningLevel(Int32 pos, Int32 Vtype)
        {
            // True when the entry at pos in the item's list reaches its upper limit. pos must be a
            // valid index into that list, or the indexer throws. FSB (5), case 22 and unknown
            // types never warn. Cases 6 to 9 use >= and the rest use >, so a Vol5 entry exactly at
            // 180700 would not warn.
            bool ret = false;

            switch (Vtype)
            {
                case 5:
                    break;

                case 6:
                    // Vol1 positions from 45 (145000) upward warn. Position 0, the Auto entry at
                    // -1, never does.
                    if (vt.Vol1[pos] >= (Int64)VOLTAGE_THRESHOLD.Vol1_Upper)
                        ret = true;
                    break;

                case 7:
                    if (vt.Vol2[pos] >= (Int64)VOLTAGE_THRESHOLD.Vol2_Upper)
                        ret = true;
                    break;

                case 8:
                    if (vt.Vol3[pos] >= (Int64)VOLTAGE_THRESHOLD.Vol3_Upper)
                        ret = true;
                    break;

                case 9:
                    // Vol4 position 66 (146000, code 0x0A) is the first to warn.
                    if (vt.Vol4[pos] >= (Int64)VOLTAGE_THRESHOLD.Vol4_Upper)
                        ret = true;
                    break;

                case 10:
                    // The first Vol5 entry above 180700 is code 0x2E at position 77 (120000 + 46 ×
                    // 169300 / 127 = 181321). Code 0x2D gives 179988 and does not warn.
                    if (vt.Vol5[pos] > (Int64)VOLTAGE_THRESHOLD.Vol5_Upper)
                        ret = true;
                    break;

                case 11:
                    // Position 346 is the first Vol6 entry above 247100: (146 × 400 + 90000) × 5 /
                    // 3 = 247333. Position 345 gives 246666.
                    if (vt.Vol6[pos] > (Int64)VOLTAGE_THRESHOLD.Vol6_Upper)
                        ret = true;
                    break;

                case 17:
                case 18:
                case 19:
                case 20:
                    if (vt.DDRRef[pos] > (Int64)VOLTAGE_THRESHOLD.RefVol_Upper)
                        ret = true;
                    break;

                case 21:
                    if (vt.DDRRef5[pos] > (Int64)VOLTAGE_THRESHOLD.RefVol_Upper)
                        ret = true;
                    break;

                case 22:
                    ret = false;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Gets the warning level.
        /// </summary>
        /// <param name="Vtype">The vtype.</param>
        /// <param name="minIndex">Index of the min.</param>
        /// <param name="maxIndex">Index of the max.</param>
        public override void getWarningLevel(Int32 Vtype, ref int minIndex, ref int maxIndex)
        {
            // Returns through minIndex and maxIndex the list positions that bound the item's
            // range. For most items the bound is the entry GetVoltageDiscount ranks first against
            // the threshold; OrderBy is stable, so ties go to the earlier entry. minIndex is 0
            // where no lower limit is used. Unknown types leave both references untouched.
            Int32 index1;

            switch (Vtype)
            {
                case 5:
                    // A missing FSB threshold falls back to the full range: minIndex 0 and
                    // maxIndex the last position.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : (vt.FSB.Count() - 1);
                    break;

                case 6:
                    var opt1 = vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p));

                    // First() throws on an empty list, so this case needs a built Vol1 table. The
                    // chosen entry is cast to Int32 and searched for again to get its position.
                    index1 = (Int32)opt1.First();

                    if (vt.Vol1.IndexOf(index1) > -1)
                        maxIndex = vt.Vol1.IndexOf(index1);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case 7:
                    // Vol2 gets a zero-width range, with both bounds at position 0.
                    maxIndex = 0;

                    minIndex = 0;
                    break;

                case 8:
                    var opt5 = vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p));
                    index1 = (Int32)opt5.First();

                    if (vt.Vol3.IndexOf(index1) > -1)
                        maxIndex = vt.Vol3.IndexOf(index1);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case 9:
                    var opt7 = vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p));
                    index1 = (Int32)opt7.First();

                    if (vt.Vol4.IndexOf(index1) > -1)
                        maxIndex = vt.Vol4.IndexOf(index1);
                    else
                        maxIndex = 0;

                    minIndex = 0;
                    break;

                case 10:
                    var opt9 = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p));
                    index1 = (Int32)opt9.First();

                    if (vt.Vol5.IndexOf(index1) > -1)
                        maxIndex = vt.Vol5.IndexOf(index1);

                    else
                        maxIndex = 0;

                    // Vol5 and Vol6 also derive minIndex from their lower limits, ranking the list
                    // a second time.
                    var opt10 = vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Lower, p));
                    index1 = (Int32)opt10.First();

                    if (vt.Vol5.IndexOf(index1) > -1)
                        minIndex = vt.Vol5.IndexOf(index1);
                    else
                        minIndex = 0;
                    break;

                case 11:
                    var opt11 = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p));
                    index1 = (Int32)opt11.First();

                    if (vt.Vol6.IndexOf(index1) > -1)
                        maxIndex = vt.Vol6.IndexOf(index1);
                    else
                        maxIndex = 0;

                    var opt12 = vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Lower, p));
                    index1 = (Int32)opt12.First();

                    if (vt.Vol6.IndexOf(index1) > -1)
                        minIndex = vt.Vol6.IndexOf(index1);
                    else
                        minIndex = 0;
                    break;

                case 17:
                case 18:
                case 19:
                case 20:
                    var opt13 = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p));
                    index1 = (Int32)opt13.First();

                    if (vt.DDRRef.IndexOf(index1) > -1)
                        maxIndex = vt.DDRRef.IndexOf(index1);
                    else
                        maxIndex = 0;

                    // The DDR reference lower bound is ranked against RefVol_Lower (10000), below
                    // every DDRRef entry.
                    var opt14 = vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Lower, p));
                    index1 = (Int32)opt14.First();

                    if (vt.DDRRef.IndexOf(index1) > -1)
                        minIndex = vt.DDRRef.IndexOf(index1);
                    else
                        minIndex = 0;
                    break;

                case 21:
                    var opt15 = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p));
                    index1 = (Int32)opt15.First();

                    if (vt.DDRRef5.IndexOf(index1) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(index1);
                    else
                        maxIndex = 0;

                    var opt16 = vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p));
                    index1 = (Int32)opt16.First();

                    if (vt.DDRRef5.IndexOf(index1) > -1)
                        minIndex = vt.DDRRef5.IndexOf(index1);
                    else
                        minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Builds the vol table1.
        /// </summary>
        private void buildVolTable1()
        {
            // Builds Vol1 and Vol1ToSMBVal in step. Position 0 is the Auto pair (-1, 0xFF). Codes
            // 0x68 down to 0x08, in steps of 2, then map linearly from volmax 90000 to volmin
            // 150000. Code 0x66 gives 90000 + |(−2) × 60000 / (−96)| = 91250. That makes 49 steps
            // of 1250, 50 entries in all.
            Int64 data1 = 0x68;

            Int64 data2 = 0x8;

            Int64 volmax = 0x15f90;

            Int64 volmin = 0x249f0;

            // SetVCore writes 0x58 instead of this 0xFF code for position 0, and getVol reads a
            // 0xFF code back as this Auto entry.
            vt.Vol1.Add(-1);

            vt.Vol1ToSMBVal.Add(0xff);

            for (int i = (int)data1; i >= (int)data2; i -= 2)
            {
                vt.Vol1ToSMBVal.Add((byte)i);

                // Int64 arithmetic with the multiply before the divide, so each 2-code step lands
                // exactly on 1250 with no truncation.
                vt.Vol1.Add(volmax + Math.Abs((i - data1) * (volmin - volmax) / (data2 - data1)));
            }
        }

        /// <summary>
        /// Builds the vol table2.
        /// </summary>
        private void buildVolTable2()
        {
            // Same shape as Vol1 over codes 0x68 to 0x28: the Auto pair first, then 33 entries
            // from 90000 to 130000 in steps of 1250. Code 0x28 gives 90000 + |(−64) × 40000 /
            // (−64)| = 130000.
            vt.Vol2.Add(-1);

            vt.Vol2ToSMBVal.Add(0xff);

            for (int i = 0x68; i >= 0x28; i -= 0x2)
            {
                vt.Vol2ToSMBVal.Add((byte)i);

                vt.Vol2.Add(90000 + (Math.Abs((i - 104) * 40000 / (-64))));
            }
        }

        /// <summary>
        /// Builds the vol table3.
        /// </summary>
        private void buildVolTable3()
        {
            // Two linear ranges, 1000 apart per code. By default, codes 0x14 down to 0x01 give
            // 85000 to 104000, then codes 0x80 to 0xAD give 105000 to 150000: 66 entries. For the
            // CPU names tested below, codes 0x05 down to 0x01 give 85000 to 89000, then 0x80 to
            // 0xBC give 90000 to 150000: also 66 entries.
            Int64 data1 = 0x14;

            Int64 data2 = 0x1;

            Int64 volmax = 0x14C08;

            Int64 volmin = 0x19640;

            Int64 data3 = 0x80;

            Int64 data4 = 0xAD;

            Int64 volmax1 = 0x19A28;

            Int64 volmin1 = 0x249F0;

            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                data1 = 0x5;

                data2 = 0x1;

                volmax = 0x14C08;

                volmin = 0x15BA8;

                data3 = 0x80;

                data4 = 0xBC;

                volmax1 = 0x15F90;

                volmin1 = 0x249F0;
            }

            // Descending codes give ascending values. Code data1 maps to volmax, and each lower
            // code adds (volmin − volmax) / (data1 − data2): 19000 / 19 = 1000 by default, 4000 /
            // 4 in the alternate table.
            for (int i = (int)data1; i >= (int)data2; --i)
            {
                vt.Vol3ToSMBVal.Add(i);

                vt.Vol3.Add(volmax + Math.Abs((i - data1) * (volmin - volmax) / (data2 - data1)));
            }

            // 0x80 maps to volmax1, and each code above it adds 45000 / 45 = 1000 by default, or
            // 60000 / 60 = 1000 in the alternate table.
            for (int i = (int)data3; i <= (int)data4; ++i)
            {
                vt.Vol3ToSMBVal.Add(i);

                vt.Vol3.Add(volmax1 + (Math.Abs(i - data3) * (volmin1 - volmax1) / (data4 - data3)));
            }
        }

        /// <summary>
        /// Builds the vol table4.
        /// </summary>
        private void buildVolTable4()
        {
            // Codes 0xB8 down to 0x81 give 80000 to 135000 at 1000 per code, then codes 0x00 to
            // 0x0E give 136000 to 150000: 71 entries. Code 0x80 is absent, which is why getVol
            // folds a raw 0x80 to 0.
            for (int i = 0xB8; i >= 0x81; --i)
            {
                vt.Vol4ToSMBVal.Add(i);

                vt.Vol4.Add(80000 + Math.Abs((i - 184) * 55000 / (-55)));
            }

            for (int i = 0x0; i <= 0xE; ++i)
            {
                vt.Vol4ToSMBVal.Add(i);

                vt.Vol4.Add(136000 + (Math.Abs(i - 0) * 14000 / (14)));
            }
        }

        /// <summary>
        /// Builds the vol table5.
        /// </summary>
        private void buildVolTable5()
        {
            // Codes 0x9F down to 0x81 rise from 78600 by about 1333 per code, with integer
            // division: 0x9E gives 79933 and 0x81 gives 118600. Codes 0x00 to 0x7F then run from
            // 120000 to 289300 (code 1 gives 121333). That is 159 entries, and 0x80 is again not a
            // code.
            for (int i = 0x9F; i >= 0x81; --i)
            {
                vt.Vol5ToSMBVal.Add((byte)i);

                vt.Vol5.Add(78600 + Math.Abs((i - 159) * 40000 / (-30)));
            }

            for (int i = 0x0; i <= 0x7F; ++i)
            {
                vt.Vol5ToSMBVal.Add((byte)i);

                vt.Vol5.Add(120000 + (Math.Abs(i - 0) * 169300 / (127 - 0)));
            }
        }

        /// <summary>
        /// Builds the vol table6.
        /// </summary>
        private void buildVolTable6()
        {
            // Vol6 has no code list; getVol and the Super I/O service work with positions
            // directly. There are 508 entries, computed in Int64 with truncation: position 0 is
            // 16666, 200 is 150000 and 507 is 354666.
            for (Int64 i = 0; i < 508; i++)
            {
                var ret = ((((i - 200) * 400 + 90000)) * 5) / 3;

                vt.Vol6.Add(ret);
            }
        }

        /// <summary>
        /// Builds the table.
        /// </summary>
        /// <param name="Vol">The vol.</param>
        private void buildTable(Int32 Vol)
        {
            // Fills the lists for one table index. The constructor calls it concurrently for
            // indexes 0 to 31, so every case must touch only its own lists. Voltage tables are
            // built only when SystemInfor names the item; otherwise the lists stay empty, and the
            // methods that index into them rely on the same check.
            string addStr;

            switch (Vol)
            {
                case 0:
                    // The GPU ratio, CPU ratio and FSB tables come from the CPU helper, which
                    // fills the passed lists by reference.
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;

                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;

                case 4:
                    // The flag is true only when the upper-cased board vendor string equals the
                    // literal compared here.
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor((int)SYSTEMINFOR.Vendor_MB, 0).ToUpper() == "Z68");
                    break;


                case 5:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case 6:
                    if (SystemInfor(6, 0) != "")
                        buildVolTable1();
                    break;

                case 7:
                    if (SystemInfor(7, 0) != "")
                        buildVolTable2();
                    break;

                case 8:
                    if (SystemInfor(8, 0) != "")
                        buildVolTable3();
                    break;

                case 9:
                    if (SystemInfor(9, 0) != "")
                        buildVolTable4();
                    break;

                case 10:
                    if (SystemInfor(10, 0) != "")
                        buildVolTable5();
                    break;

                case 11:
                    if (SystemInfor(11, 0) != "")
                        buildVolTable6();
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
                case 17:
                    // Case 17 builds the shared DDRRef table that cases 18 to 20 and 22 read and
                    // write. No other index builds it, so those items depend on SystemInfor(17)
                    // being non-empty.
                    if (SystemInfor(17, 0) != "")
                        buildRefVolTable();
                    break;

                case 21:
                    if (SystemInfor(21, 0) != "")
                        buildRefVolTable5();
                    break;

                case 33:

                    for (int i = 1; i <= 50; i++)
                    {
                        // Threshold labels run from 100 rpm to 5000 rpm in steps of 100.
                        addStr = i * 100 + " rpm";

                        csFanThreshold.Add(addStr);
                    }
                    break;

                case 59:
                case 60:
                    // The fan control choices, 100 down to 25, that getVolCount copies out for
                    // cases 59 to 64.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
            }
        }

        /// <summary>
        /// Builds the reference vol table.
        /// </summary>
        private void buildRefVolTable()
        {
            // Codes 0x3F down to 0x00 give 43500 to 75000 in steps of 500, then codes 0x41 to 0x4F
            // give 77500 to 112500 in steps of 2500: 79 entries. Code 0x40 is skipped, which is
            // why getVol folds 0x40 to 0.
            for (Int32 i = 0x3F; i >= 0x00; i--)
            {
                vt.DDRRefToSMBVal.Add(i);

                vt.DDRRef.Add(43500 + Math.Abs((i - 63) * 31500 / (-63)));
            }

            for (Int32 i = 0x41; i <= 0x4F; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(77500 + (Math.Abs(i - 65) * 35000 / (14)));
            }
        }

        /// <summary>
        /// Builds the reference vol table5.
        /// </summary>
        private void buildRefVolTable5()
        {
        }

        /// <summary>
        /// Sets the v core.
        /// </summary>
        /// <param name="pos">The pos.</param>
        public void SetVCore(int pos)
        {
            // Applies core voltage position pos on the SMBus device. Register 0x53 gets 0x5A
            // before the change and 0xFF after. Bit 5 of register 0x00 is set for a manual
            // position or cleared for position 0, and VOL1_PORT receives the code. getVol case 6
            // reads back this same bit and register, so the two must stay in step; pos above 0
            // must be a valid Vol1ToSMBVal index.
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x53, 0x5A);

            // Read-modify-write: only bit 5 changes (set with 0x20, cleared with mask 0xDF), and
            // the other bits of register 0x00 are written back as read.
            byte VTT_READ = (byte)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00);

            if (pos > 0)
                VTT_READ |= 0x20;
            else
                VTT_READ &= 0xDF;

            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00, VTT_READ);

            // Position 0 is Auto, and its table code 0xFF is not written. 0x58 goes out instead,
            // the code buildVolTable1 maps to 100000 (90000 + 8 × 1250).
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT, pos == 0 ? 0x58 : vt.Vol1ToSMBVal[pos]);

            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x53, 0xFF);
        }

        /// <summary>
        /// Same bracketed sequence as SetVCore, for Vol2. The flag is in register 0x20 and the code
        /// goes to 0x20 + 0x12 = 0x32, the VOL2_PORT value, on the same device address. Position 0
        /// writes 0x58, which in Vol2ToSMBVal also corresponds to 100000.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x53, 0x5A);

            byte VTT_READ = (byte)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x20);

            if (pos > 0)
                VTT_READ |= 0x20;
            else
                VTT_READ &= 0xDF;

            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x20, VTT_READ);

            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x20 + 0x12, pos == 0 ? 0x58 : vt.Vol2ToSMBVal[pos]);

            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x53, 0xFF);
        }

        /// <summary>
        /// Sets the vol.
        /// </summary>
        /// <param name="Vol">The vol.</param>
        /// <param name="pos">The pos.</param>
        public override void setVol(Int32 Vol, Int32 pos)
        {
            // Writes the code at table position pos for item Vol. pos must be a valid index into
            // that item's code list, or the indexer throws before any write. Items SystemInfor
            // does not report are skipped without error, as are 11, 21 and unknown values.
            switch (Vol)
            {
                case 6:
                    if (SystemInfor(6, 0) != "")
                    {
                        SetVCore(pos);

                        // Written after SetVCore, so later getVol calls read core voltage back
                        // from the SMBus device instead of the one-time BIOS values. If SetVCore
                        // throws, the key is not written.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case 7:
                    if (SystemInfor(7, 0) != "")
                    {
                        SetNBVol(pos);
                    }
                    break;

                case 8:
                    if (SystemInfor(8, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
                    break;

                case 9:
                    if (SystemInfor(9, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;

                case 10:
                    if (SystemInfor(10, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;

                case 11:
                    break;

                case 17:
                    if (SystemInfor(17, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;

                case 18:
                    if (SystemInfor(18, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;

                case 19:
                    if (SystemInfor(19, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;

                case 20:
                    if (SystemInfor(20, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;

                case 21:
                    break;

                case 22:
                    if (SystemInfor(22, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
            }
        }

        /// <summary>
        /// Systems the infor.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public override string SystemInfor(Int32 info, Int32 index = 0)
        {
            // Answers feature and label queries by SYSTEMINFOR number. An empty string means the
            // item is absent, and buildTable, getVol and setVol skip any such item. Flag-type
            // queries answer "1" for present. The index argument does not affect the result.
            string ret = "";

            switch (info)
            {
                case (int)SYSTEMINFOR.Vendor_CPU:
                    ret = "AMD";
                    break;

                case (int)SYSTEMINFOR.Vendor_MB:
                    ret = sMB;
                    break;

                case (int)SYSTEMINFOR.Vendor_GPU:
                    ret = "AMD";
                    break;

                case (int)SYSTEMINFOR.Vendor_Chip:
                    ret = sMB;
                    break;

                case (int)SYSTEMINFOR.Vendor_IO_Chip:
                    ret = "Nuvoton";
                    break;

                case (int)SYSTEMINFOR.Vendor_Chip_Sub:
                    // The sub-chip answer comes from GetSuperIO each time it is asked, not from a
                    // stored value.
                    ret = GetSuperIO();
                    break;

                case (int)SYSTEMINFOR.CPU:
                    // The CPU ratio entry exists only when cs_OS names one of the two listed
                    // 64-bit systems and neither the CPU name test nor the board string test
                    // excludes it. All other cases return an empty string.
                    if ((MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit")) ||
                        (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit")))
                    {
                        ret = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320")) ? "" : "CPU Ratio";
                    }
                    break;
                case (int)SYSTEMINFOR.GPU:
                    break;
                case (int)SYSTEMINFOR.FSB:
                    break;
                case (int)SYSTEMINFOR.CUV_Ratio:
                    break;
                case (int)SYSTEMINFOR.Fan_Setting:
                    break;

                case (int)SYSTEMINFOR.CPU_Core_Volt:
                    ret = "CPU Core voltage";
                    break;

                case (int)SYSTEMINFOR.CPU_NB_Volt:
                    ret = "CPU NB/Soc voltage";
                    break;

                case (int)SYSTEMINFOR.CPU_VDD18_Volt:
                    // The VDDP label appears only for the three CPU name matches. The same test
                    // gates the HW reading case and the OC_HW_Item label.
                    ret = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;

                case (int)SYSTEMINFOR.DRAM_Volt:
                    ret = "DRAM voltage";
                    break;

                case (int)SYSTEMINFOR.GFX_DDR_Volt:
                    break;

                case (int)SYSTEMINFOR.DDR4_Ref:
                    ret = "DDR VREF";
                    break;

                case (int)SYSTEMINFOR.Volt_DDR_Ref1_1:
                    break;

                case (int)SYSTEMINFOR.Volt_DDR_Ref1_2:
                    break;

                case (int)SYSTEMINFOR.Volt_DDR_Ref1_3:
                    break;

                case (int)SYSTEMINFOR.Volt_DDR_Ref1_4:
                    break;

                case (int)SYSTEMINFOR.Volt_DDR_Ref2_1:
                    break;

                case (int)SYSTEMINFOR.Volt_DDR_Ref2_2:
                    break;

                case (int)SYSTEMINFOR.HW_CPU_Core_Volt:
                    break;

                case (int)SYSTEMINFOR.HW_DRAM_Volt:
                    ret = "DRAM voltage";
                    break;

                case (int)SYSTEMINFOR.HW_CPU_NB_Volt:
                    ret = "CPU NB/Soc voltage";
                    break;

                case (int)SYSTEMINFOR.HW_CPU_VDDP_Volt:
                    ret = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;

                case (int)SYSTEMINFOR.HW_CPU_VLDO_Volt:
                    break;

                case (int)SYSTEMINFOR.HW_DRAM_VLDO_Volt:
                    break;

                case (int)SYSTEMINFOR.HW_CPU_PLL_Volt:
                    break;

                case (int)SYSTEMINFOR.QFan_Control:
                    break;

                case (int)SYSTEMINFOR.FANSPEED_CPU:
                    ret = "CPU fan 1";
                    break;

                case (int)SYSTEMINFOR.FANSPEED_OPT:
                    break;

                case (int)SYSTEMINFOR.FANSPEED_SYS1:
                    ret = "SYS fan 1";
                    break;

                case (int)SYSTEMINFOR.FANSPEED_SYS2:
                    break;

                case (int)SYSTEMINFOR.FANSPEED_SYS3:
                    break;

                case (int)SYSTEMINFOR.FANSPEED_EXT1:
                    break;

                case (int)SYSTEMINFOR.VPCore_Use_PWM:
                    break;

                case (int)SYSTEMINFOR.Current_CPUTemp:
                    ret = "1";
                    break;

                case (int)SYSTEMINFOR.LEDPATTERN_LOCAL:
                    ret = "1";
                    break;

                case (int)SYSTEMINFOR.VDIMM_MIN:
                    // "1" unless the board string or CPU name matches one of the two exclusions.
                    ret = !(sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "1" : "";
                    break;

                case (int)SYSTEMINFOR.SinglePage_Bios:
                    break;

                case (int)SYSTEMINFOR.Chip_String1:
                    ret = "CPU";
                    break;

                case (int)SYSTEMINFOR.Mode_Check:
                    break;

                case (int)SYSTEMINFOR.Chip_String2:
                    ret = "System";
                    break;

                case (int)SYSTEMINFOR.Vol_Threshold:
                    ret = "";
                    break;

                case (int)SYSTEMINFOR.Vendor_Audio:
                    ret = "Realtek";
                    break;

                case (int)SYSTEMINFOR.Audio_Device:

                    break;

                case (int)SYSTEMINFOR.Vendor_LAN:
                    ret = "Realtek";
                    break;

                case (int)SYSTEMINFOR.LAN_Device:
                    break;

                case (int)SYSTEMINFOR.LAN_II_Device:
                    break;

                case (int)SYSTEMINFOR.LAN_Realtek:
                    break;

                case (int)SYSTEMINFOR.Detect8118Bit:

                    ret = "1";
                    break;

                case (int)SYSTEMINFOR.OC_OPTION:
                    // Bit 7 of the value from get_NewBios turns the option on.
                    byte val = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());

                    ret = val >> 7 == 1 ? "1" : "";
                    break;

                case (int)SYSTEMINFOR.ANTI_DUST:
                    // Bit 6 (mask 0x40) of the value from get_NewFlag turns this one on.
                    val = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());

                    val &= 0x40;

                    ret = val >> 6 == 1 ? "1" : "";
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Ocs the hw item.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <returns></returns>
        public override string OC_HW_Item(Int32 info)
        {
            // Returns display labels for items, mostly localized through
            // Application.Current.FindResource; fan names are fixed text, and unlisted items give
            // an empty string. FindResource throws when a key is missing, so each key used here
            // must exist in the application resources.
            string ret = "";

            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_Core_Volt:
                    ret = (string)Application.Current.FindResource("m_CPUCore_V");
                    break;

                case (int)SYSTEMINFOR.CPU_NB_Volt:
                    ret = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;

                case (int)SYSTEMINFOR.CPU_VDD18_Volt:
                    // Uses the same CPU name test as SystemInfor, so the VDDP label and the VDDP
                    // feature appear together.
                    ret = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? ((string)Application.Current.FindResource("m_CPUVDDP_V")) : "";
                    break;

                case (int)SYSTEMINFOR.DRAM_Volt:
                    ret = (string)Application.Current.FindResource("m_DRAM_V");
                    break;

                case (int)SYSTEMINFOR.GFX_DDR_Volt:
                    break;

                case (int)SYSTEMINFOR.DDR4_Ref:
                    break;

                case (int)SYSTEMINFOR.Volt_DDR_Ref1_1:
                    break;

                case (int)SYSTEMINFOR.Volt_DDR_Ref1_2:
                    break;

                case (int)SYSTEMINFOR.Volt_DDR_Ref1_3:
                    break;

                case (int)SYSTEMINFOR.Volt_DDR_Ref1_4:
                    break;

                case (int)SYSTEMINFOR.Volt_DDR_Ref2_1:
                    break;

                case (int)SYSTEMINFOR.Volt_DDR_Ref2_2:
                    break;

                case (int)SYSTEMINFOR.Mem_Spec:
                    break;

                case (int)SYSTEMINFOR.HW_CPU_Core_Volt:
                    break;

                case (int)SYSTEMINFOR.HW_DRAM_Volt:
                    ret = (string)Application.Current.FindResource("m_DRAM_V");
                    break;

                case (int)SYSTEMINFOR.HW_CPU_NB_Volt:
                    ret = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;

                case (int)SYSTEMINFOR.HW_CPU_VDDP_Volt:
                    ret = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                        MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;

                case (int)SYSTEMINFOR.HW_CPU_VLDO_Volt:
                    break;

                case (int)SYSTEMINFOR.HW_DRAM_VLDO_Volt:
                    break;

                case (int)SYSTEMINFOR.HW_CPU_PLL_Volt:
                    break;

                case (int)SYSTEMINFOR.QFan_Control:
                    break;

                case (int)SYSTEMINFOR.FANSPEED_CPU:
                    ret = "CPU fan 1";
                    break;

                case (int)SYSTEMINFOR.FANSPEED_OPT:
                    break;

                case (int)SYSTEMINFOR.FANSPEED_SYS1:
                    ret = "SYS fan 1";
                    break;

                case (int)SYSTEMINFOR.FANSPEED_SYS2:
                    break;

                case (int)SYSTEMINFOR.FANSPEED_SYS3:
                    break;

                case (int)SYSTEMINFOR.FANSPEED_EXT1:
                    break;

                case (int)SYSTEMINFOR.VPCore_Use_PWM:
                    break;

                case (int)SYSTEMINFOR.Hardware_Temp_CPU:
                    ret = (string)Application.Current.FindResource("m_CPU");
                    break;

                case (int)SYSTEMINFOR.Hardware_Temp_CPU_Skt:
                    break;

                case (int)SYSTEMINFOR.Hardware_Temp_SYS:
                    ret = (string)Application.Current.FindResource("m_SYS");
                    break;

                case (int)SYSTEMINFOR.Hardware_Temp_SYS1:
                    break;
            }

            return ret;
        }
    }
}
