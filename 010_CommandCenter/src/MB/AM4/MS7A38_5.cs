/*
 * Exposes one mainboard's adjustable voltages, clocks and sensors: the constructor builds
 * index-aligned tables that pair each selectable value (an integer shown divided by 100000) with
 * the raw byte a controller register takes. getVolCount turns a table into display strings, getVol
 * reads registers or BIOS settings and maps the byte back to a value and an index, and setVol
 * writes the byte at a chosen index. getVolDefault, IsWarningLevel and getWarningLevel report
 * indices measured against VOLTAGE_THRESHOLD. SystemInfor gates everything: building, reading and
 * writing each skip an item whose name is empty. Reads cache their results in inherited fields,
 * which are returned unchanged when bHWAction is false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Most voltage items keep two lists in vt that are filled in the same loop: values (vt.Vol1,
    /// vt.DDRRef, …) and raw bytes (vt.Vol1ToSMBVal, vt.DDRRefToSMBVal, …). Index i in one list
    /// always matches index i in the other, so any edit to a build method must append to both lists
    /// together, or getVol and setVol will pair bytes with the wrong values. vt.Vol6 is the
    /// exception and has no byte list.
    /// </summary>
    class MS7A38_5 : Mainboard
    {
        /// <summary>
        /// Device address and register pairs for each rail. getVol and setVol write the same
        /// numbers as literals (for example 0x40/0x13 and 0x26/0x01), so those call sites must be
        /// kept in step with these entries. Several names share one value, which C# enums allow, so
        /// converting a number back to a name yields only one of them.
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
            /// 0xFF/0xFF is also the address and register pair that getVol and setVol use for item
            /// 0x16.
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
        };

        /// <summary>
        /// Limits on the same integer scale as the value tables: divide by 100000 for display, so
        /// Vol1_Upper 145000 shows as 1.4500. IsWarningLevel uses only the _Upper entries, while
        /// getWarningLevel also uses Vol5_Lower, Vol6_Lower and RefVol_Lower. Literals written as
        /// 000000 are plain decimal zero, because C# has no octal literals.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// These equal the 110 and 100 that getWarningLevel looks up as literals in the FSB
            /// table.
            /// </summary>
            FSB_Upper = 110,
            FSB_Lower = 100,
            Vol1_Upper = 145000,
            Vol1_Lower = 000000,
            /// <summary>
            /// This is above the largest entry buildVolTable2 makes (130000), so IsWarningLevel
            /// never flags item 0x07.
            /// </summary>
            Vol2_Upper = 999999,
            Vol2_Lower = 000000,
            Vol3_Upper = 120000,
            Vol3_Lower = 000000,
            Vol4_Upper = 146000,
            Vol4_Lower = 000000,
            /// <summary>
            /// Traced against buildVolTable5, byte 0x2D maps to 179988 and byte 0x2E to 181321.
            /// With the strict &gt; test in IsWarningLevel, the first flagged entry is therefore
            /// byte 0x2E at index 77.
            /// </summary>
            Vol5_Upper = 180700,
            Vol5_Lower = 81000,
            /// <summary>
            /// With buildVolTable6, index 345 holds 246666 and index 346 holds 247333, so warnings
            /// for item 0x0B start at index 346.
            /// </summary>
            Vol6_Upper = 247100,
            Vol6_Lower = 110800,
            /// <summary>
            /// buildRefVolTable tops out at 112500, so this limit lies above every entry and
            /// IsWarningLevel never flags items 0x11 to 0x14 against it.
            /// </summary>
            RefVol_Upper = 990000,
            RefVol_Lower = 10000,
            RefVol2_Upper = 81000,
            RefVol2_Lower = 000000,
            RefVol3_Upper = 81000,
            RefVol3_Lower = 000000,   
            RefVol4_Upper = 131000,
            RefVol4_Lower = 000000,
            RefVol5_Upper = 136000,
            RefVol5_Lower = 000000,
            RefVol6_Upper = 131000,
            RefVol6_Lower = 000000,
            RefVol7_Upper = 121000,
            RefVol7_Lower = 000000,
            RefVol8_Upper = 131000,
            RefVol8_Lower = 000000,
            RefVol9_Upper = 116000,
            RefVol9_Lower = 000000,
            RefVol10_Upper = 350000,
            RefVol10_Lower = 000000
        };

        /// <summary>
        /// getVol's item 0x01 reads this field as fixed clock text, stripping an "MHz" suffix
        /// before parsing it. While the field is empty or equals the localized Auto string, the
        /// clock comes from getIGDFrequency instead.
        /// </summary>
        private string GPUEngine = "";
        /// <summary>
        /// Builds every lookup table and then adjusts nCPUtemp from the CPU fan mode. The steps run
        /// in a fixed order: the INI handle first, then the tables, then the fan read.
        /// </summary>
        public MS7A38_5()
        {
            // read_INI has to exist before any other call, because getVol reads its VOL/CPU key
            // and setVol writes that key.
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            // Parallel.For runs buildTable for indices 0 to 31 on pool threads and returns only
            // after all of them finish, so the fan-mode read below always sees complete tables.
            // Because iterations overlap, each case in buildTable must append only to its own
            // lists: List<T> is not thread-safe, and two cases filling one list at once could
            // corrupt it.
            System.Threading.Tasks.Parallel.For(0, 32, i =>
            {
                // Log lines come out in whatever order the parallel iterations reach this point,
                // not in index order.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });


            // Only the low nibble of the mode byte is tested. 0x2 sets nCPUtemp to 145, 0x8 sets
            // it to 9 (the literal 009 is decimal nine), and any other mode leaves nCPUtemp as it
            // was.
            byte FanMode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0);
            switch ((FanMode & 0x0F))
            {
                case 0x2:
                    nCPUtemp = 145;
                    break;
                case 0x8:
                    nCPUtemp = 009;
                    break;
            }
        }

        /// <summary>
        /// Reads a memory clock code from the CPU, maps it to a ratio through a fixed table, and
        /// returns a frequency scaled by blck; the ratio is also passed back through ref. Two
        /// formulas occur: ratio*2*blck, and (ratio*2*13333+5)*blck/10000. At blck 100, ratio 8
        /// gives 1600 with the first formula and 2133 with the second, so the case selected, not
        /// the ratio alone, fixes the result. val is truncated to int before it is widened to the
        /// float return.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int val = 0x0;
            // A CPU name containing one particular codename takes the PCI-configuration path;
            // every other CPU takes the SMU path in the else branch.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                // CPUID leaf 1: the mask 0xFF00F0 keeps the extended-family and model bits of
                // flag[0], which are compared with known values. Only Family 2 changes behaviour
                // below; every other result goes through the same retry branch.
                uint[] flag = new uint[4];
                Class_MSICPUService.CPUID(ref flag, 1);
                int Family = 0;
                uint Model = 0x000000;
                if (flag != null) Model = (flag[0] & 0xFF00F0);//ExtFamily+model
                if (Model == 0x610F00) Family = 1;
                else if (Model == 0x610F30) Family = 2;
                else if (Model == 0x630F00 || Model == 0x630F80) Family = 3;
                else if (Model == 0x700F00) Family = 4;

                // The low three bits of register 0x10C are cleared (mask 0xF8) and written back
                // before 0x094 is read, so the first read happens with those bits at 0. tmp keeps
                // the cleared value so the retry below can OR new bits into it.
                uint tmp = Class_PELRAVELCommService.readPCICFG(0, 1, 0x18, 0x10C, false);
                tmp &= 0xF8;
                Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10C, tmp, false);
                uint fid = 0x00;
                fid = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x094, false);
                // Only the low five bits form the clock code that the switch looks up.
                fid &= 0x1F;
                // A zero code triggers one retry with the low bits of 0x10C set. Family 2 sets
                // them to 1 and reads 0x194; every other family sets them to 3 and reads 0x094
                // again. The code is masked to five bits again afterwards, and a second zero
                // matches no case.
                if (fid == 0x00)
                {
                    if (Family == 2)
                    {
                        tmp |= 0x01;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10C, tmp, false);
                        fid = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x194, false);
                    }
                    else
                    {
                        tmp |= 0x03;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10C, tmp, false);
                        fid = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x094, false);
                    }
                    fid &= 0x1F;
                }
                try
                {
                    // Codes not listed leave val at 0 and leave ratio as the caller passed it.
                    // Example: code 0x0E gives ratio 5, and at blck 100 the result is
                    // (5*2*13333+5)*100/10000 = 1333.35, truncated to 1333.
                    switch (fid)
                    {
                        case 2:
                            ratio = 1d;
                            // ratio*2d*10000*blck/10000 reduces to ratio*2*blck, so ratio 1 at
                            // blck 100 gives 200.
                            val = (int)Convert.ToDouble(ratio * 2d * 10000 * blck / 10000);
                            break;
                        case 4:
                            ratio = 2.5d;
                            val = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 6:
                            ratio = 4d;
                            val = (int)Convert.ToDouble(ratio * 2d * 10000 * blck / 10000);
                            break;
                        case 0xA:
                            ratio = 4d;
                            val = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0xE:
                            ratio = 5d;
                            val = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x12:
                            ratio = 8d;
                            val = (int)Convert.ToDouble(ratio * 2d * 10000 * blck / 10000);
                            break;
                        case 0x16:
                            ratio = 7d;
                            val = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x19:
                            ratio = 10.5d;
                            val = (int)Convert.ToDouble(ratio * 2d * 10000 * blck / 10000);
                            break;
                        case 0x1A:
                            ratio = 8d;
                            val = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x1F:
                            ratio = 12d;
                            val = (int)Convert.ToDouble(ratio * 2d * 10000 * blck / 10000);
                            break;
                    }
                }
                catch
                {
                    // Any exception raised during the lookup makes the method return 0 instead of
                    // propagating.
                    val = 0x00;
                }
            }
            else
            {
                uint fid = 0x00;
                // The code is the low seven bits of SMU register 0x050200. If they are zero,
                // register 0x150200 is read instead.
                fid = Class_MSICPUService.READ_SMU(0x050200, 0) & 0x7F;
                if (fid == 0x00) fid = Class_MSICPUService.READ_SMU(0x150200, 0) & 0x7F;
                try
                {
                    // Unlike the branch above, unknown codes fall to default, which reports ratio
                    // 8 with the second formula (2133 at blck 100). An unrecognised code therefore
                    // still gives a nonzero result for any blck of 1 or more.
                    switch (fid)
                    {
                        case 0x14:
                            ratio = 5d;
                            val = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x18:
                            ratio = 8d;
                            val = (int)Convert.ToDouble(ratio * 2d * 10000 * blck / 10000);
                            break;
                        case 0x1C:
                            ratio = 7d;
                            val = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x20:
                            ratio = 8d;
                            val = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x24:
                            ratio = 12d;
                            val = (int)Convert.ToDouble(ratio * 2d * 10000 * blck / 10000);
                            break;
                        case 0x28:
                            ratio = 10d;
                            val = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x29:
                            ratio = 10.25d;
                            val = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        // Ratio 14 occurs twice: here with the first formula (2800 at blck 100)
                        // and at code 0x38 with the second (3733 at blck 100). Callers must not
                        // infer the frequency from the returned ratio alone.
                        case 0x2A:
                            ratio = 14d;
                            val = (int)Convert.ToDouble(ratio * 2d * 10000 * blck / 10000);
                            break;
                        case 0x2B:
                            ratio = 10.75d;
                            val = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x2C:
                            ratio = 11d;
                            val = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x2D:
                            ratio = 15d;
                            val = (int)Convert.ToDouble(ratio * 2d * 10000 * blck / 10000);
                            break;
                        case 0x2E:
                            ratio = 11.5d;
                            val = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x2F:
                            ratio = 11.75d;
                            val = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x30:
                            ratio = 16d;
                            val = (int)Convert.ToDouble(ratio * 2d * 10000 * blck / 10000);
                            break;
                        case 0x31:
                            ratio = 12.25d;
                            val = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x32:
                            ratio = 12.5d;
                            val = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x33:
                            ratio = 17d;
                            val = (int)Convert.ToDouble(ratio * 2d * 10000 * blck / 10000);
                            break;
                        case 0x34:
                            ratio = 13d;
                            val = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x35:
                            ratio = 13.25d;
                            val = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x36:
                            ratio = 18d;
                            val = (int)Convert.ToDouble(ratio * 2d * 10000 * blck / 10000);
                            break;
                        case 0x37:
                            ratio = 13.75d;
                            val = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x38:
                            ratio = 14d;
                            val = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x39:
                            ratio = 19d;
                            val = (int)Convert.ToDouble(ratio * 2d * 10000 * blck / 10000);
                            break;
                        case 0x3A:
                            ratio = 14.5d;
                            val = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x3B:
                            ratio = 14.75d;
                            val = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x3C:
                            ratio = 20d;
                            val = (int)Convert.ToDouble(ratio * 2d * 10000 * blck / 10000);
                            break;
                        case 0x3D:
                            ratio = 15.25d;
                            val = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x3E:
                            ratio = 15.5d;
                            val = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x3F:
                            ratio = 21d;
                            val = (int)Convert.ToDouble(ratio * 2d * 10000 * blck / 10000);
                            break;
                        default:
                            ratio = 8d;
                            val = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                    }
                }
                catch
                {
                    val = 0x00;
                }
            }
            return val;
        }

        /// <summary>
        /// Fills csItem with one display string per entry of the table that belongs to Vol and
        /// returns that table's length. The string at position i stands for table index i, the same
        /// index getVol reports in pos1 and setVol takes as pos. csItem is cleared first, so
        /// strings from an earlier call never remain.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();
            int value = 0;
            switch (Vol)
            {
                case 0x0:
                    // GPU ratios show one decimal, multipliers two and FSB one. Voltage entries
                    // are divided by 100000 and shown with four decimals, so 90000 becomes
                    // "0.9000".
                    value = vt.GPURatio.Count();
                    for (int i = 0; i < value; i++)
                    {
                        string itemvalue = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, itemvalue);
                    }
                    break;
                case 0x4:
                    value = vt.Multiplier.Count();
                    for (int i = 0; i < value; i++)
                    {
                        string itemvalue = string.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, itemvalue);
                    }
                    break;
                case 0x5:
                    value = vt.FSB.Count();
                    for (int i = 0; i < value; i++)
                    {
                        string itemvalue = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, itemvalue);
                    }
                    break;
                case 0x6:
                    value = vt.Vol1.Count();
                    for (int i = 0; i < value; i++)
                    {
                        string itemvalue;
                        // -1 marks the Auto entry at index 0, which buildVolTable1 adds, and is
                        // shown as the localized m_Auto text instead of a number. Vol3 to Vol6
                        // have no such check because their tables hold no -1.
                        if (vt.Vol1[i] == -1)
                            itemvalue = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            itemvalue = string.Format("{0:0.0000}", vt.Vol1[i] / 100000d);
                        csItem.Insert(i, itemvalue);
                    }
                    break;
                case 0x7:
                    value = vt.Vol2.Count();
                    for (int i = 0; i < value; i++)
                    {
                        string itemvalue = "";
                        if (vt.Vol2[i] == -1)
                            itemvalue = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            itemvalue = string.Format("{0:0.0000}", vt.Vol2[i] / 100000d);
                        csItem.Insert(i, itemvalue);
                    }
                    break;
                case 0x8:
                    value = vt.Vol3.Count();
                    for (int i = 0; i < value; i++)
                    {
                        string itemvalue = string.Format("{0:0.0000}", vt.Vol3[i] / 100000d);
                        csItem.Insert(i, itemvalue);
                    }
                    break;
                case 0x9:
                    value = vt.Vol4.Count();
                    for (int i = 0; i < value; i++)
                    {
                        string itemvalue = string.Format("{0:0.0000}", vt.Vol4[i] / 100000d);
                        csItem.Insert(i, itemvalue);
                    }
                    break;
                case 0xA:
                    value = vt.Vol5.Count();
                    for (int i = 0; i < value; i++)
                    {
                        string itemvalue = string.Format("{0:0.0000}", vt.Vol5[i] / 100000d);
                        csItem.Insert(i, itemvalue);
                    }
                    break;
                case 0xB:
                    value = vt.Vol6.Count();
                    for (int i = 0; i < value; i++)
                    {
                        string itemvalue = string.Format("{0:0.0000}", vt.Vol6[i] / 100000d);
                        csItem.Insert(i, itemvalue);
                    }
                    break;
                // All these items read the single DDRRef list, which only buildTable case 0x11
                // fills, so their dropdowns are identical.
                case 0x11:
                case 0x12:
                case 0x13:
                case 0x14:
                case 0x16:
                case 0x17:
                case 0x18:
                case 0x19:
                case 0x1A:
                    value = vt.DDRRef.Count();
                    for (int i = 0; i < value; i++)
                    {
                        string itemvalue = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000d);
                        csItem.Insert(i, itemvalue);
                    }
                    break;
                case 0x15:
                    value = vt.DDRRef5.Count();
                    for (int i = 0; i < value; i++)
                    {
                        string itemvalue = "";
                        if (vt.DDRRef5[i] == -1)
                            itemvalue = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            itemvalue = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000d);
                        csItem.Insert(i, itemvalue);
                    }
                    break;
                case 0x3B:
                case 0x3C:
                case 0x3D:
                case 0x3E:
                case 0x3F:
                case 0x40:
                    // Fan items copy the csFanCtl strings unchanged.
                    for (int i = 0; i < csFanCtl.Count; i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }
            return value;
        }

        /// <summary>
        /// Returns item Vol's current value divided by 100000 and sets pos1 to its index in that
        /// item's table. With bHWAction true and the item named by SystemInfor, the method reads
        /// hardware or BIOS settings and updates the matching m_ field. Otherwise, or when a read
        /// byte is not in the table (pos1 -1), it returns the value cached by the last successful
        /// read. Unknown Vol values return 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 starts at 0, so a case that does no read reports index 0 rather than -1.
            pos1 = 0x00;
            float value = 0x00;
            byte vol;
            switch (Vol)
            {
                case 0x01:
                    if (bHWAction && this.SystemInfor(1) != "")
                    {
                        try
                        {
                            string GPUEngineValue = "";
                            // The value returned by getCMOSFunc (ver) picks the path. Any positive
                            // value other than 0x7F computes the clock from SMU data. Otherwise
                            // the GPUEngine text is used if it holds a number, and failing that
                            // getIGDFrequency.
                            int ver = this.getCMOSFunc(2, ref GPUEngineValue, false);
                            GPUEngineValue = this.GPUEngine;
                            if (ver != 0x7F && ver > 0x00)
                            {
                                uint[] flag = new uint[4];
                                Class_MSICPUService.CPUID(ref flag, 1);
                                int Family = 0;
                                uint Model = 0x000000;
                                if (flag != null)
                                {
                                    Model = (flag[0] & 0xFF00F0);//ExtFamily+model
                                }
                                if (Model == 0x610F00) Family = 1;
                                else if (Model == 0x610F30) Family = 2;
                                else if (Model == 0x630F00 || Model == 0x630F80) Family = 3;
                                else if (Model == 0x700F00) Family = 4;
                                else Family = 0;

                                uint reg0 = 0xC001400C;
                                uint nbmin = 0x00;
                                // nbmin is six bits (shift 13, mask 0x3F) of SMU register
                                // 0xC001400C. 0x10 is added to it before it is multiplied by the
                                // CPU clock.
                                nbmin = (Class_MSICPUService.READ_SMU(reg0, 0) >> 13) & 0x3F;

                                float igpu = (float)(nbmin + 0x10) * (float)getCPUClock(true);

                                uint GPUState = (Class_MSICPUService.READ_SMU(0xC00160D8, 0) & 0xFE000000) >> 25;
                                //compute GPU Clock
                                int GPUFreq = (int)igpu * 10000 / (ver * 25);
                                //(factor)Round the last decimal
                                if ((GPUFreq % 100) >= 50) GPUFreq += 100;
                                // Worked example: nbmin 0x10 and clock 100 give igpu 3200, and
                                // with ver 64 the calculation is 3200*10000/(64*25) = 20000. The
                                // rounding step adds 100 when the last two digits are 50 or more,
                                // then divides by 100, giving 200. For igpu 3210 the quotient is
                                // 20062, which becomes 20162 and then 201. The (int) cast applies
                                // to igpu before the multiply, so its fraction is dropped first.
                                GPUFreq = GPUFreq / 100;
                                // Like every other case, the result is divided by 100000 at the
                                // end of getVol.
                                this.m_GPUFrequency = GPUFreq * VOLT_UNIT;
                            }
                            else if (!GPUEngineValue.Equals((string)Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(GPUEngineValue))
                            {
                                // Text such as "1100MHz" becomes 1100 and is stored as 110000000,
                                // which getVol returns as 1100 after its final division.
                                // float.Parse uses the current culture and throws on text it
                                // cannot read, and the catch turns that into 0.
                                GPUEngineValue = GPUEngineValue.Replace("MHz", "");
                                this.m_GPUFrequency = float.Parse(GPUEngineValue) * 100000;
                            }
                            else
                                this.m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000;
                        }
                        catch
                        {
                            this.m_GPUFrequency = 0;
                        }
                    }
                    // When no refresh happens, the previous m_GPUFrequency is returned unchanged.
                    value = this.m_GPUFrequency;
                    break;
                case 0x06:
                    if (bHWAction && this.SystemInfor((int)ITEM.VOL_VCore) != "")
                    {
                        // setVol writes "on" to the VOL/CPU key after it sets Vcore. Until then
                        // Vcore is taken from BIOS settings; afterwards it is taken from the
                        // controller registers.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            // bBIOSRead records whether this is the first call, because
                            // bFirstGetVol is cleared inside the block while the ×10 retry below
                            // must still run on that first call.
                            bool bBIOSRead = bFirstGetVol;
                            // When bSupportRaven is false, Vcore is always reported as Auto (-1,
                            // index 0). When it is true, only the first call queries the BIOS, and
                            // later calls reuse the cached m_Vol1.
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                if (bFirstGetVol)
                                {
                                    List<string> display_data = new List<string>();
                                    bool D4 = false, D5 = false, D6 = false, D8 = false, X1 = false, X2 = false, X3 = false;
                                    string Q1 = "0", Q2 = "0", Q3 = "0", Q7 = "0", Q4 = "0", Q5 = "0", Q6 = "0";
                                    // The override setting is queried first, and the D8 flag
                                    // returned by that call decides which fields are read next:
                                    // the three override fields (Q4 to Q6) or the three plain
                                    // core-voltage fields (Q1 to Q3). The Join calls on the
                                    // current thread pause it for 50 or 100 ms between queries.
                                    Q7 = Class_MSIBIOSDataService.GetBIOSC(ref display_data, "Override CPU Core Voltage", "Overclocking", ref D8, "", "", 1);
                                    System.Threading.Thread.CurrentThread.Join(50);
                                    if (D8)
                                    {
                                        Q4 = Class_MSIBIOSDataService.GetBIOSC(ref display_data, "Override CPU Core Voltage", "Overclocking", ref X1, "false", "false", 2);
                                        System.Threading.Thread.CurrentThread.Join(50);
                                        Q5 = Class_MSIBIOSDataService.GetBIOSC(ref display_data, "Override CPU Core Voltage", "Overclocking", ref X2, "false", "false", 3);
                                        System.Threading.Thread.CurrentThread.Join(50);
                                        Q6 = Class_MSIBIOSDataService.GetBIOSC(ref display_data, "Override CPU Core Voltage", "Overclocking", ref X3, "false", "false", 4);
                                    }
                                    else
                                    {
                                        //Q1, Q2, Q3
                                        Q1 = Class_MSIBIOSDataService.GetBIOSC(ref display_data, "CPU Core Voltage", "Overclocking", ref D4, "", "", 1);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                        Q2 = Class_MSIBIOSDataService.GetBIOSC(ref display_data, "CPU Core Voltage", "Overclocking", ref D5, "false", "false", 2);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                        Q3 = Class_MSIBIOSDataService.GetBIOSC(ref display_data, "CPU Core Voltage", "Overclocking", ref D6, "false", "false", 3);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                    }

                                    // If any ref flag came back true, the first field that is
                                    // neither "0" nor "Auto" wins, in the order Q1, Q2, Q3, Q7,
                                    // Q4, Q5, Q6, and its integer is multiplied by 10. Otherwise
                                    // m_Vol1 becomes 0. That value matches no table entry, so pos1
                                    // ends at -1.
                                    if (D4 || D5 || D6 || D8 || X1 || X2 || X3)
                                    {
                                        if (!Q1.Equals("0") && !Q1.Equals("Auto"))
                                            this.m_Vol1 = (long)Class_LogMessage.StringToInt(Q1) * 10;
                                        else if (!Q2.Equals("0") && !Q2.Equals("Auto"))
                                            this.m_Vol1 = (long)Class_LogMessage.StringToInt(Q2) * 10;
                                        else if (!Q3.Equals("0") && !Q3.Equals("Auto"))
                                            this.m_Vol1 = (long)Class_LogMessage.StringToInt(Q3) * 10;
                                        else if (!Q7.Equals("0") && !Q7.Equals("Auto"))
                                            this.m_Vol1 = (long)Class_LogMessage.StringToInt(Q7) * 10;
                                        else if (!Q4.Equals("0") && !Q4.Equals("Auto"))
                                            this.m_Vol1 = (long)Class_LogMessage.StringToInt(Q4) * 10;
                                        else if (!Q5.Equals("0") && !Q5.Equals("Auto"))
                                            this.m_Vol1 = (long)Class_LogMessage.StringToInt(Q5) * 10;
                                        else if (!Q6.Equals("0") && !Q6.Equals("Auto"))
                                            this.m_Vol1 = (long)Class_LogMessage.StringToInt(Q6) * 10;
                                        else
                                            this.m_Vol1 = 0;
                                    }
                                    else
                                        this.m_Vol1 = 0;
                                    // Cleared only inside the bSupportRaven branch, so the BIOS is
                                    // queried at most once per instance.
                                    bFirstGetVol = false;
                                }
                            }
                            else
                                this.m_Vol1 = -1;
                            pos1 = vt.Vol1.IndexOf(this.m_Vol1);
                            // A first-call value that is missing from the table is multiplied by
                            // 10 once more and looked up again. Example: a parsed 1250 becomes
                            // 12500, which has no entry, then 125000, which is found at index 29
                            // because entries rise by 1250 from 90000 at index 1.
                            if (bBIOSRead && this.m_Vol1 > 0 && pos1 < 0)
                            {
                                this.m_Vol1 = this.m_Vol1 * 10;
                                pos1 = vt.Vol1.IndexOf(this.m_Vol1);
                            }
                        }
                        else
                        {
                            // Bit 5 of register 0x00 on device 0x40 separates manual from Auto,
                            // matching what SetVCore sets and clears. Only in manual mode is
                            // register 0x13 looked up in Vol1ToSMBVal. A byte missing from the
                            // table leaves pos1 at -1 and m_Vol1 unchanged.
                            vol = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x0));
                            vol = (byte)(vol & 0x20);
                            if (vol >> 5 == 1)
                            {
                                vol = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x13));
                                pos1 = vt.Vol1ToSMBVal.IndexOf(vol);
                                if (pos1 >= 0 && pos1 < (int)vt.Vol1.Count<long>())
                                    this.m_Vol1 = vt.Vol1[pos1];
                            }
                            else
                            {
                                this.m_Vol1 = -1;
                                // Auto is -1, which sits at index 0 of Vol1.
                                pos1 = vt.Vol1.IndexOf(this.m_Vol1);
                            }
                        }
                    }

                    value = this.m_Vol1;
                    break;
                case 0x07:
                    if (bHWAction && this.SystemInfor((int)ITEM.VOL_VCCSA) != "")
                    {
                        // Same scheme as Vcore on the same device: bit 5 of register 0x20 selects
                        // manual mode and register 0x32 holds the byte. SetNBVol writes both
                        // registers.
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x20));
                        vol = (byte)(vol & 0x20);
                        if (vol >> 5 == 1)
                        {
                            vol = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x32));
                            pos1 = vt.Vol2ToSMBVal.IndexOf(vol);
                            if (pos1 >= 0 && pos1 < (int)vt.Vol2.Count<long>())
                                this.m_Vol2 = vt.Vol2[pos1];
                        }
                        else
                            this.m_Vol2 = -1;
                    }
                    value = this.m_Vol2;
                    break;
                case 0x08:
                    if (bHWAction && this.SystemInfor((int)ITEM.VOL_DDR14S_1P) != "")//DDR Pll Voltage (IMC) for Raven
                    {
                        // A raw 0 is treated as 0x80, the first byte of buildVolTable3's upper run
                        // and the byte getVolDefault reports as the default. In the standard table
                        // that is index 20 (105000); in the alternative table it is index 5
                        // (90000).
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                        if (vol == (byte)0x00)
                            vol = (byte)0x80;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(vol);
                        if (pos1 >= 0 && pos1 < (int)vt.Vol3.Count<long>())
                            this.m_Vol3 = vt.Vol3[pos1];
                    }
                    value = this.m_Vol3;
                    break;
                case 0x09:
                    if (bHWAction && this.SystemInfor((int)ITEM.VOL_DDR14S_1) != "")//DDR Pll Voltage (Channel AB) for Raven
                    {
                        // A raw 0 becomes 0x80, which buildVolTable4 places at index 56 with the
                        // value 136000.
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                        if (vol == (byte)0x00)
                            vol = (byte)0x80;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(vol);
                        if (pos1 >= 0 && pos1 < (int)vt.Vol4.Count<long>())
                            this.m_Vol4 = vt.Vol4[pos1];
                    }
                    value = this.m_Vol4;
                    break;
                case 0x0A:
                    if (bHWAction && this.SystemInfor((int)ITEM.VOL_Chipset) != "")
                    {
                        // Here the mapping runs the other way: a raw 0x80 is read as 0, which
                        // buildVolTable5 places at index 31 with 120000, the entry getVolDefault
                        // returns.
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead(0x50, 0x02));
                        if (vol == 0x80) vol = 0x0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf((int)vol);
                        if (pos1 >= 0 && pos1 < (int)vt.Vol5.Count<long>())
                            this.m_Vol5 = vt.Vol5[pos1];
                    }
                    value = this.m_Vol5;
                    break;
                case 0x0B:
                    if (bHWAction && this.SystemInfor((int)ITEM.VOL_VDDG_IOD_1) != "")
                    {
                        // The result of hw_getVRAM is used directly as a Vol6 index; no byte table
                        // is involved. An out-of-range result leaves m_Vol6 unchanged, but pos1
                        // still carries the raw result.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if (pos1 >= 0 && pos1 < (int)vt.Vol6.Count<long>())
                            this.m_Vol6 = vt.Vol6[pos1];
                    }
                    value = this.m_Vol6;
                    break;
                case 0x11:
                    if (bHWAction && this.SystemInfor((int)ITEM.VOL_REF14) != "")
                    {
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead(0x22, 0x02));
                        // Byte 0x40 has no DDRRefToSMBVal entry, because buildRefVolTable skips
                        // it. It is read as 0x00 instead, which is index 63 with 75000.
                        if (vol == 0x40)
                            vol = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(vol);
                        if (pos1 >= 0 && pos1 < (int)vt.DDRRef.Count<long>())
                            this.m_RefVol1 = vt.DDRRef[pos1];
                    }
                    value = this.m_RefVol1;
                    break;
                case 0x12:
                    if (bHWAction && this.SystemInfor((int)ITEM.VOL_REFCA) != "")
                    {
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead(0x22, 0x03));
                        if (vol == 0x40)
                            vol = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(vol);
                        if (pos1 >= 0 && pos1 < (int)vt.DDRRef.Count<long>())
                            this.m_RefVol2 = vt.DDRRef[pos1];
                    }
                    value = this.m_RefVol2;
                    break;
                case 0x13:
                    if (bHWAction && this.SystemInfor((int)ITEM.VOL_25Vsb) != "")
                    {
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x01));
                        if (vol == 0x40)
                            vol = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(vol);
                        if (pos1 >= 0 && pos1 < (int)vt.DDRRef.Count<long>())
                            this.m_RefVol3 = vt.DDRRef[pos1];
                    }
                    value = this.m_RefVol3;
                    break;
                case 0x14:
                    if (bHWAction && this.SystemInfor((int)ITEM.VOL_20Ref) != "")
                    {
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x02));
                        if (vol == 0x40) vol = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(vol);
                        if (pos1 >= 0 && pos1 < (int)vt.DDRRef.Count<long>())
                            this.m_RefVol4 = vt.DDRRef[pos1];
                    }
                    value = this.m_RefVol4;
                    break;
                case 0x15:
                    if (bHWAction && this.SystemInfor((int)ITEM.VOL_ALERT) != "")
                    {
                    }
                    value = this.m_RefVol5;
                    break;
                case 0x16:
                    if (bHWAction && this.SystemInfor((int)ITEM.VOL_15) != "")
                    {
                        vol = Convert.ToByte(Class_MSISMBService.ByteRead(0xFF, 0xFF));
                        if (vol == 0x40)
                            vol = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(vol);
                        if (pos1 >= 0 && pos1 < (int)vt.DDRRef.Count<long>())
                            this.m_RefVol6 = vt.DDRRef[pos1];
                    }
                    value = this.m_RefVol6;
                    break;
                case 0x2A:
                    if (bHWAction && this.SystemInfor((int)ITEM.VOL_VIN1) != "")
                    {
                        // Sensor readings are scaled by 100 and then divided by 100000 at the end,
                        // so a reading r is returned as r/1000. This input is read once, with no
                        // retry.
                        this.m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B /*139*/);

                    }
                    value = this.m_HWVol1 * 100;
                    break;
                case 0x2B:
                    if (bHWAction && this.SystemInfor((int)ITEM.VOL_12V) != "")
                    {
                        // Retries while the reading is 0 or negative. acc is checked after each
                        // read, so there are at most seven reads (acc 0 to 6) before the loop
                        // stops and keeps the last value. This input's reading is doubled before
                        // it is stored.
                        int acc = 0;
                        do
                        {
                            this.m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8d) * 2; //141
                            if (acc > 5)
                                break;
                            acc++;
                        } while (this.m_HWVol2 <= 0);
                    }
                    value = this.m_HWVol2 * 100;
                    break;
                case 0x2C:
                    if (bHWAction && this.SystemInfor((int)ITEM.VOL_VIN3) != "")
                    {
                        // Same retry loop as above, without the doubling; the cases that follow
                        // repeat it for their own inputs.
                        int acc = 0;
                        do
                        {
                            this.m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (acc > 5)
                                break;
                            acc++;
                        } while (this.m_HWVol3 <= 0);
                    }
                    value = this.m_HWVol3 * 100;
                    break;
                case 0x2D:
                    if (bHWAction && this.SystemInfor((int)ITEM.VOL_VIN2) != "")
                    {
                        int acc = 0;
                        do
                        {
                            this.m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (acc > 5)
                                break;
                            acc++;
                        } while (this.m_HWVol4 <= 0);
                    }
                    value = this.m_HWVol4 * 100;
                    break;
                case 0x2E:
                    if (bHWAction && this.SystemInfor((int)ITEM.VOL_VIN4) != "")
                    {
                        int acc = 0;
                        do
                        {
                            this.m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (acc > 5)
                                break;
                            acc++;
                        } while (this.m_HWVol5 <= 0);
                    }
                    value = this.m_HWVol5 * 100;
                    break;
                case 0x2F:
                    if (bHWAction && this.SystemInfor((int)ITEM.VOL_VIN5) != "")
                    {
                        int acc = 0;
                        do
                        {
                            this.m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86); //134
                            if (acc > 5)
                                break;
                            acc++;
                        } while (this.m_HWVol6 <= 0);
                    }
                    value = this.m_HWVol6 * 100;
                    break;
                case 0x30:
                    if (bHWAction && this.SystemInfor((int)ITEM.VOL_VIN6) != "")
                    {
                        int acc = 0;
                        do
                        {
                            this.m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (acc > 5)
                                break;
                            acc++;
                        } while (this.m_HWVol7 <= 0);
                    }
                    value = this.m_HWVol7 * 100;
                    break;
            }
            // Every case ends here: the integer scale of 100000 becomes the display value, so an
            // m_Vol1 of 125000 returns 1.25f. value is a float before the division, so fractional
            // results are kept.
            return (float)value / 100000;
        }

        /// <summary>
        /// Returns, as a double, the table index of item Vol's default setting. It returns -1 when
        /// the item has no default here or when the default is missing from its table. Some cases
        /// search the byte list and some the value list; either works because both lists share
        /// indices.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double defValue = -0x1;
            switch (Vol)
            {
                case 0x4:
                    // The default multiplier is the CPU's own default ratio, located in the
                    // Multiplier table.
                    defValue = vt.Multiplier.IndexOf(this.CPU.GetCPUDefaultRatio());
                    break;
                case 0x06:
                    // Vcore and NB default to Auto, the -1 entry at index 0.
                    defValue = vt.Vol1.IndexOf(-1);
                    break;
                case 0x07:
                    defValue = vt.Vol2.IndexOf(-1);
                    break;
                case 0x08:
                    {
                        // Byte 0x80 is index 20 in the standard Vol3 table and index 5 in the
                        // alternative one.
                        defValue = vt.Vol3ToSMBVal.IndexOf((int)0x80);
                    }
                    break;
                case 0x09://Voltage channel
                    {
                        // 121000 is reached at byte 0x0F: starting from 80000 at 0x38 and adding
                        // 1000 per step down gives index 41.
                        defValue = vt.Vol4.IndexOf(121000);

                    }
                    break;

                case 0x0A:
                    // Byte 0 is index 31, after the 31 entries for bytes 0x9F to 0x81, with the
                    // value 120000.
                    defValue = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case 0x0B:
                    {
                        // 150000 is index 200, because (200-0xC8)*400+90000 = 90000, and 90000*5/3
                        // = 150000.
                        defValue = vt.Vol6.IndexOf(150000);
                    }
                    break;

                case 0x11:
                case 0x12:
                case 0x13:
                case 0x14:
                case 0x16:
                    // Byte 0 is the last entry of the first run, index 63, with the value 75000.
                    defValue = vt.DDRRefToSMBVal.IndexOf(0x0);
                    break;
                case 0x15:
                    defValue = vt.DDRRef5ToSMBVal.IndexOf(0x0);
                    break;

            }
            return defValue;
        }

        /// <summary>
        /// Reports whether the table entry at pos is above the item's upper limit. pos must be a
        /// valid index, because a List indexer throws ArgumentOutOfRangeException otherwise. Vol1
        /// to Vol4 use &gt;=, while Vol5, Vol6 and the reference items use &gt;. Example: Vol1
        /// index 45 holds 145000, equal to Vol1_Upper, so it warns; index 44 holds 143750 and does
        /// not.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool value = false;
            switch (Vtype)
            {
                // FSB, item 0x16 and any unlisted Vtype never warn.
                case 0x5:
                    break;
                case 0x6:
                    if ((long)vt.Vol1[pos] >= (long)VOLTAGE_THRESHOLD.Vol1_Upper)
                        value = true;
                    break;
                case 0x7:
                    if ((long)vt.Vol2[pos] >= (long)VOLTAGE_THRESHOLD.Vol2_Upper)
                        value = true;
                    break;
                case 0x8:
                    if ((long)vt.Vol3[pos] >= (long)VOLTAGE_THRESHOLD.Vol3_Upper)
                        value = true;
                    break;
                case 0x9:
                    if ((long)vt.Vol4[pos] >= (long)VOLTAGE_THRESHOLD.Vol4_Upper)
                        value = true;
                    break;
                case 0x0A:
                    if ((long)vt.Vol5[pos] > (long)VOLTAGE_THRESHOLD.Vol5_Upper)
                        value = true;
                    break;
                case 0x0B:
                    if ((long)vt.Vol6[pos] > (long)VOLTAGE_THRESHOLD.Vol6_Upper)
                        value = true;
                    break;
                case 0x11:
                case 0x12:
                case 0x13:
                case 0x14:
                    if ((long)vt.DDRRef[pos] > (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        value = true;
                    break;
                case 0x15:
                    if ((long)vt.DDRRef5[pos] > (long)VOLTAGE_THRESHOLD.RefVol_Upper)
                        value = true;
                    break;
                case 0x16:
                    value = false;
                    break;
            }
            return value;
        }

        /// <summary>
        /// Sets the index range minIndex..maxIndex for item Vtype; unknown items leave both
        /// unchanged. Most bounds come from the entry that OrderBy ranks first when sorting by
        /// GetVoltageDiscount against a threshold. OrderBy is stable, so among equal keys the
        /// earliest table entry wins. The chosen value is cast to int and located again with
        /// IndexOf, and a miss falls back to index 0.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case 0x5:
                    // The FSB range runs from the index of 100 to the index of 110 when those
                    // values are present, and otherwise from the first to the last index.
                    minIndex = vt.FSB.IndexOf(100) > -1 ? vt.FSB.IndexOf(100) : 0;
                    maxIndex = vt.FSB.IndexOf(110) > -1 ? vt.FSB.IndexOf(110) : vt.FSB.Count - 1;
                    break;
                case 0x6:
                    {
                        int temp;
                        bool State = true;
                        bool isReFresh = true;
                        // get maxValue
                        temp = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                        // The Vcore search covers the whole table, including the -1 Auto entry;
                        // whichever entry GetVoltageDiscount ranks first becomes the upper index.
                        if (vt.Vol1.IndexOf(temp) > -1)
                            maxIndex = vt.Vol1.IndexOf(temp);
                        else
                            maxIndex = 0;
                        // get minValue
                        State = isReFresh;
                        // The lower index is 0, the Auto entry.
                        minIndex = 0;
                    }
                    break;
                case 0x7:
                    {
                        // Both bounds of the NB range are 0, the Auto entry.
                        bool State = false;
                        bool isReFresh = false;
                        //for AUTO
                        maxIndex = 0;
                        // get minValue
                        State = isReFresh;
                        minIndex = 0;
                    }
                    break;
                case 0x8://Vddp
                    {
                        int temp;
                        bool State = true;
                        bool isReFresh = true;
                        // get maxValue
                        temp = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                        if (vt.Vol3.IndexOf(temp) > -1)
                            maxIndex = vt.Vol3.IndexOf(temp);
                        else
                            maxIndex = 0;
                        // get minValue
                        State = isReFresh;
                        minIndex = 0;
                    }
                    break;
                case 0x9:
                    {
                        int temp;
                        bool State = true;
                        bool isReFresh = true;
                        // get maxValue
                        temp = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                        if (vt.Vol4.IndexOf(temp) > -1)
                            maxIndex = vt.Vol4.IndexOf(temp);
                        else
                            maxIndex = 0;
                        // get minValue
                        State = isReFresh;
                        minIndex = 0;
                    }
                    break;
                case 0x0A:
                    {
                        int temp;
                        bool State = true;
                        bool isReFresh = true;
                        // get maxValue
                        temp = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                        if (vt.Vol5.IndexOf(temp) > -1)
                            maxIndex = vt.Vol5.IndexOf(temp);
                        else
                            maxIndex = 0;
                        // get minValue
                        State = isReFresh;
                        // Vol5, Vol6 and the reference items also search for a lower bound, using
                        // their own _Lower limits, instead of fixing minIndex at 0.
                        temp = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Lower, p)).First();
                        if (vt.Vol5.IndexOf(temp) > -1)
                            minIndex = vt.Vol5.IndexOf(temp);
                        else
                            minIndex = 0;
                    }
                    break;
                case 0x0B:
                    {
                        int temp;
                        bool State = true;
                        bool isReFresh = true;
                        // get maxValue
                        temp = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();

                        if (vt.Vol6.IndexOf(temp) > -1)
                            maxIndex = vt.Vol6.IndexOf(temp);
                        else
                            maxIndex = 0;
                        // get minValue
                        State = isReFresh;
                        temp = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Lower, p)).First();
                        if (vt.Vol6.IndexOf(temp) > -1)
                            minIndex = vt.Vol6.IndexOf(temp);
                        else
                            minIndex = 0;
                    }
                    break;
                case 0x11:
                case 0x12:
                case 0x13:
                case 0x14:
                    {
                        int temp;
                        bool State = true;
                        bool isReFresh = true;
                        // get maxValue
                        temp = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (vt.DDRRef.IndexOf(temp) > -1)
                            maxIndex = vt.DDRRef.IndexOf(temp);
                        else
                            maxIndex = 0;
                        // get minValue
                        State = isReFresh;
                        temp = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Lower, p)).First();
                        if (vt.DDRRef.IndexOf(temp) > -1)
                            minIndex = vt.DDRRef.IndexOf(temp);
                        else
                            minIndex = 0;
                    }
                    break;
                case 0x15:
                    {
                        int temp;
                        bool State = true;
                        bool isReFresh = true;
                        // get maxValue
                        temp = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (vt.DDRRef5.IndexOf(temp) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(temp);
                        else
                            maxIndex = 0;
                        // get minValue
                        State = isReFresh;
                        temp = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (vt.DDRRef5.IndexOf(temp) > -1)
                            minIndex = vt.DDRRef5.IndexOf(temp);
                        else
                            minIndex = 0;
                    }
                    break;
            }
        }


        /// <summary>
        /// Index 0 is Auto (value -1, byte 0xFF). Bytes 0x68 down to 0x08 in steps of 2 then give
        /// 49 entries from 90000 to 150000, spaced 1250 apart. Worked example: byte 0x66 gives
        /// 90000 + |(-2)*60000/(-96)| = 91250. Each step of 2 keeps the product divisible by 96, so
        /// integer division never rounds.
        /// </summary>
        private void buildVolTable1()
        {
            long iFirst = 0x68;
            long iStop = 0x08;
            long fVal_f = 90000;
            long fVal_l = 150000;
            vt.Vol1.Add(-1);
            vt.Vol1ToSMBVal.Add((byte)0xFF);

            for (int i = (int)iFirst; i >= (int)iStop; i -= 0x2)
            {
                vt.Vol1ToSMBVal.Add((byte)i);
                vt.Vol1.Add(fVal_f + Math.Abs((i - iFirst) * (fVal_l - fVal_f) / (iStop - iFirst)));
            }
        }
        /// <summary>
        /// Same layout as buildVolTable1 over a shorter range: Auto at index 0, then bytes 0x68
        /// down to 0x28 give 33 entries from 90000 to 130000 in steps of 1250. Byte 0x58, which
        /// SetNBVol writes for pos 0, is index 9 with the value 100000.
        /// </summary>
        private void buildVolTable2()
        {
            //Auto
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add((byte)0xFF);
            //Manual
            for (int j = 0x68; j >= 0x28; j -= 0x2)
            {
                vt.Vol2ToSMBVal.Add((byte)j);
                vt.Vol2.Add((long)90000 + Math.Abs((j - (long)0x68) * 40000 / (long)-64));
            }
        }
        /// <summary>
        /// Builds two runs, each stepping 1000: bytes iStep down to 1, then bytes 0x80 up to
        /// iLimit. By default that is 20 entries from 85000 to 104000 and 46 entries from 105000 to
        /// 150000. For CPU names containing either of two codenames it is 5 entries from 85000 to
        /// 89000 and 61 entries from 90000 to 150000. Both layouts have 66 entries and put 120000
        /// at index 35, where IsWarningLevel starts flagging Vol3.
        /// </summary>
        private void buildVolTable3()
        {
            long iStep = 20;
            long iStepl = 01;

            long fVal_f = 85000;
            long fVal_l = 104000;
            long iAuto = 128;//0x80
            long iLimit = 173;
            long fVal_r1 = 105000;
            long fVal_r2 = 150000;

            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                iStep = 5;
                iStepl = 01;

                fVal_f = 85000;
                fVal_l = 89000;
                iAuto = 128;
                iLimit = 188;
                fVal_r1 = 90000;
                fVal_r2 = 150000;
            }

            for (int i = (int)iStep; i >= (int)iStepl; --i)
            {
                vt.Vol3ToSMBVal.Add(i);
                // The divisor (iStepl - iStep) is negative, and Math.Abs makes each offset
                // positive, so values rise as the byte falls.
                vt.Vol3.Add(fVal_f + Math.Abs((i - iStep) * (fVal_l - fVal_f) / (iStepl - iStep)));
            }
            for (int i = (int)iAuto; i <= (int)iLimit; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(fVal_r1 + Math.Abs((i - iAuto) * (fVal_r2 - fVal_r1) / (iLimit - iAuto)));
            }
        }
        /// <summary>
        /// Bytes 0x38 down to 0x01 give 56 entries from 80000 to 135000. Bytes 0x80 to 0x8E then
        /// give 15 entries from 136000 to 150000, all 1000 apart. Bytes 0x00 and 0x39 to 0x7F have
        /// no entry, so getVol turns a raw 0 into 0x80 so that it lands in the table.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 0x38; i >= 0x01; --i)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((long)80000 + Math.Abs((i - 0x38) * 55000 / -55));
            }
            for (int i = 0x80; i <= 0x8E; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((long)136000 + Math.Abs((i - 0x80) * 14000 / 14));
            }
        }
        /// <summary>
        /// Bytes 0x9F down to 0x81 give 31 entries from 78600 to 118600, spaced 1333 or 1334 apart
        /// because of integer division: byte 0x9E gives 78600+40000/30 = 79933. Bytes 0x00 to 0x7F
        /// then give 128 entries from 120000 to 289300. Byte 0x80 has no entry; getVol reads it as
        /// 0, which is index 31.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 0x9F; i >= 0x81; --i)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add((long)78600 + Math.Abs((i - (long)0x9F) * 40000 / -30));
            }
            for (int i = 0x00; i <= 0x7F; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add((long)120000 + Math.Abs(i * 169300 / 127));
            }
        }
        /// <summary>
        /// Builds 508 entries for j = 0 to 0x1FB with no byte list, each value being
        /// ((j-200)*400+90000)*5/3, truncated. j=0 gives 16666, j=200 gives 150000 (the default
        /// getVolDefault returns), and j=0x1FB gives 354666. getVol uses the result of hw_getVRAM
        /// as j directly.
        /// </summary>
        private void buildVolTable6() //VDDG_IOD_1
        {
            //by BIOS
            for (int j = 0x00; j < 0x1FC; j++)
            {
                long t = (j - 0xC8) * 400 + (long)90000;
                t = t * 5 / 3;
                vt.Vol6.Add(t);
            }
        }

        /// <summary>
        /// Fills the tables for one item index; the constructor calls it for indices 0 to 31 in
        /// parallel. The index numbers match the Vol numbers used by getVolCount, getVol and
        /// setVol. A voltage table is built only when SystemInfor returns a non-empty name for the
        /// item, so with the names this class returns, items 0xA, 0xB and 0x11 keep empty tables.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0x0:
                    {
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    }
                    break;
                case 0x1:
                    {

                    }
                    break;
                case 0x2:
                    {

                    }
                    break;
                case 0x3:
                    {

                    }
                    break;
                case 0x4:
                    {
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, (this.SystemInfor(101, 0)).ToUpper() == "Z68");
                    }
                    break;
                case 0x5:
                    {
                        this.CPU.BuildFSBTable(ref vt.FSB);
                    }
                    break;
                case 0x6:
                    {
                        if (this.SystemInfor((int)ITEM.VOL_VCore) != "")
                            this.buildVolTable1();
                    }
                    break;
                case 0x7:
                    {
                        if (this.SystemInfor((int)ITEM.VOL_VCCSA) != "")
                            this.buildVolTable2();
                    }
                    break;
                case 0x8:
                    {
                        if (this.SystemInfor((int)ITEM.VOL_DDR14S_1P) != "") //Vddp
                            this.buildVolTable3();
                    }
                    break;
                case 0x9:
                    {
                        if (this.SystemInfor((int)ITEM.VOL_DDR14S_1) != "") //VDD2
                            this.buildVolTable4();
                    }
                    break;
                case 0xA:
                    {
                        if (this.SystemInfor((int)ITEM.VOL_Chipset) != "")
                            this.buildVolTable5();
                    }
                    break;
                case 0xB:
                    {
                        if (this.SystemInfor((int)ITEM.VOL_VDDG_IOD_1) != "")
                            this.buildVolTable6();
                    }
                    break;
                case 0xC:
                    {

                    }
                    break;
                case 0xD:
                    {

                    }
                    break;
                case 0xE:
                    {

                    }
                    break;
                case 0xF:
                    {

                    }
                    break;
                case 0x10:
                    {

                    }
                    break;
                case 0x11:
                    {
                        if (this.SystemInfor((int)ITEM.VOL_REF14) != "")
                            this.buildRefVolTable();
                    }
                    break;
                case 0x15:
                    {
                        if (this.SystemInfor((int)ITEM.VOL_ALERT) != "")
                            this.buildRefVolTable5();
                    }
                    break;
                // Both fan items get the same four strings, from "100" down to "25", which
                // getVolCount copies for items 0x3B to 0x40.
                case 0x3B:
                    {
                        csFanCtl.Add("100");
                        csFanCtl.Add("75");
                        csFanCtl.Add("50");
                        csFanCtl.Add("25");
                    }
                    break;
                case 0x3C:
                    {
                        csFanCtl.Add("100");
                        csFanCtl.Add("75");
                        csFanCtl.Add("50");
                        csFanCtl.Add("25");
                    }
                    break;
                // Builds fan thresholds from "100 rpm" to "5000 rpm" in steps of 100, 50 entries
                // in total.
                case 0x21:
                    for (int i = 1; i <= 50; i++)
                    {
                        string itemvalue = (i * 100) + " rpm";
                        csFanThreshold.Add(itemvalue);
                    }
                    break;
            }
        }

        /// <summary>
        /// Bytes 0x3F down to 0x00 give 64 entries from 43500 to 75000, spaced 500 apart. Bytes
        /// 0x41 to 0x4F give 15 entries from 77500 to 112500, spaced 2500 apart. Byte 0x40 is left
        /// out, and getVol reads it as 0x00 (index 63, 75000). Items 0x11 to 0x14 and 0x16 all
        /// share this one table.
        /// </summary>
        private void buildRefVolTable()
        {
            long iStep = 0x3F;
            long fVal_f = 43500;
            long fVal_l = 75000;
            for (int i = (int)iStep; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(fVal_f + Math.Abs((i - (long)iStep) * (fVal_l - fVal_f) / (-iStep)));
            }
            fVal_f = 77500;
            fVal_l = 112500;
            for (int i = 0x41; i <= 0x4F; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(fVal_f + Math.Abs((i - 0x41) * (fVal_l - fVal_f) / 14));
            }
        }

        private void buildRefVolTable5()
        {
        }

        /// <summary>
        /// Writes a Vcore table index to the controller at 0x40. pos 0 (Auto) clears bit 5 of
        /// register 0x00 and writes byte 0x58 (index 9, 100000) to register 0x13. Any other pos
        /// sets bit 5 and writes Vol1ToSMBVal[pos]. The read-modify-write keeps the other bits of
        /// register 0x00. Register 0x53 receives 0x5A before the changes and 0xFF after them, so
        /// every change sits between those two writes. pos must lie between 0 and the table's last
        /// index.
        /// </summary>
        public void SetVCore(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);
            byte vol = (byte)Class_MSISMBService.ByteRead(0x40, 0x0);
            if (pos > 0)
                vol |= 0x20;
            else
                vol &= 0xDF;
            Class_MSISMBService.ByteWrite(0x40, 0x0, vol);
            Class_MSISMBService.ByteWrite(0x40, 0x13, pos == 0 ? 0x58 : vt.Vol1ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }
        /// <summary>
        /// Same sequence as SetVCore for the second rail, using bit 5 of register 0x20 and the byte
        /// register 0x32. pos 0 also writes 0x58, which is index 9 (100000) in Vol2.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);
            byte vol = (byte)Class_MSISMBService.ByteRead(0x40, 0x20);
            if (pos > 0)
                vol |= 0x20;
            else
                vol &= 0xDF;
            Class_MSISMBService.ByteWrite(0x40, 0x20, vol);
            Class_MSISMBService.ByteWrite(0x40, 0x32, pos == 0 ? 0x58 : vt.Vol2ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }

        /// <summary>
        /// Writes the byte paired with table index pos for item Vol, but only when SystemInfor
        /// names the item. Items 0x0B and 0x15, and unknown Vol values, do nothing. pos uses the
        /// same indexing as the list from getVolCount, so pos 0 is Auto for Vcore and NB and an
        /// ordinary voltage for the other items.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 0x6://set Vcore
                    if (this.SystemInfor((int)ITEM.VOL_VCore) != "")
                    {
                        this.SetVCore(pos);
                        // Recording "on" makes later getVol calls read Vcore from the controller
                        // registers instead of the BIOS, because getVol checks this key every
                        // time.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case 0x7://set NB VID Voltage
                    if (this.SystemInfor((int)ITEM.VOL_VCCSA) != "")
                        this.SetNBVol(pos);
                    break;
                case 0x8://set VDDIO_MEM_S3
                    if (this.SystemInfor((int)ITEM.VOL_DDR14S_1P) != "")
                    {
                        // Vol3 bytes are written raw. Index 20, or index 5 in the alternative
                        // table, writes 0x80, the same byte that getVol substitutes for a raw 0.
                        Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol3ToSMBVal[pos]);
                    }
                    break;
                case 0x9://set VDD2 VDDQ_MEM
                    if (this.SystemInfor((int)ITEM.VOL_DDR14S_1) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x26, 0x03, vt.Vol4ToSMBVal[pos]);
                    }
                    break;
                case 0x0A://set VDDP
                    if (this.SystemInfor((int)ITEM.VOL_Chipset) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x50, 0x02, vt.Vol5ToSMBVal[pos]);
                    }
                    break;
                case 0x0B://set VDDG_IOD
                    break;
                case 0x11://set REF14
                    if (this.SystemInfor((int)ITEM.VOL_REF14) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x22, 0x02, vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case 0x12://set REFCA
                    if (this.SystemInfor((int)ITEM.VOL_REFCA) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x22, 0x03, vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case 0x13://set 25Vsb
                    if (this.SystemInfor((int)ITEM.VOL_25Vsb) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x24, 0x01, vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case 0x14://set 20Ref
                    if (this.SystemInfor((int)ITEM.VOL_20Ref) != "")
                    {
                        Class_MSISMBService.ByteWrite(0x24, 0x02, vt.DDRRefToSMBVal[pos]);
                    }
                    break;
                case 0x15://set Alert
                    break;
                case 0x16://set 1_5
                    if (this.SystemInfor((int)ITEM.VOL_15) != "")
                    {
                        Class_MSISMBService.ByteWrite(0xFF, 0xFF, vt.DDRRefToSMBVal[pos]);
                    }
                    break;
            }
        }



        /// <summary>
        /// Returns a label or flag for an ITEM code, or an empty string when this board lacks the
        /// item; every gate in this class treats "" as not present. Some answers depend on the
        /// detected CPU name, on the board name held in sMB, or on the OS string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string values = "";
            switch (info)
            {
                case (int)ITEM.MB_CPU:
                    values = "AMD";
                    break;
                case (int)ITEM.MB_BIOS:
                    values = this.sMB;
                    break;
                case (int)ITEM.MB_GPU:
                    values = "AMD";
                    break;
                case (int)ITEM.MB_CHIPSET:
                    values = this.sMB;
                    break;
                case (int)ITEM.MB_SENSOR_PORT:
                    values = "Nuvoton";
                    break;
                case (int)ITEM.MB_SENSOR:
                    values = this.GetSuperIO();
                    break;
                case (int)ITEM.MULTIPLIER:
                    // The multiplier is offered only on two listed 64-bit Windows versions, and
                    // there only when neither the CPU name nor the board name contains its
                    // excluded substring.
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                        values = ((!MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) && (!this.sMB.Contains("A320"))) ? "CPU Ratio" : "";
                    break;
                case (int)ITEM.FSB:
                    break;
                case (int)ITEM.MEMORY_SPEED:
                    break;
                case (int)ITEM.VOL_VCore:
                    values = "CPU Core voltage";
                    break;
                case (int)ITEM.VOL_VCCSA:
                    values = "CPU NB/Soc voltage";
                    break;
                case (int)ITEM.VOL_DDR14S_1P:
                    values = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case (int)ITEM.VOL_DDR14S_1:
                    values = "DRAM voltage";
                    break;
                case (int)ITEM.VOL_Chipset:
                    break;
                case (int)ITEM.VOL_VDDG_IOD_1:
                    break;
                // The literal 16 lies outside the ITEM range, which starts at 2200000, so it
                // cannot overlap an ITEM case.
                case 16:
                    values = "DDR VREF";
                    break;
                case (int)ITEM.VOL_REF14:
                    break;
                case (int)ITEM.VOL_REFCA:
                    break;
                case (int)ITEM.VOL_25Vsb:
                    break;
                case (int)ITEM.VOL_20Ref:
                    break;
                case (int)ITEM.VOL_ALERT:
                    break;
                case (int)ITEM.VOL_15:
                    break;
                case (int)ITEM.VOL_VIN1:
                    break;
                case (int)ITEM.VOL_12V:
                    values = "DRAM voltage";
                    break;
                case (int)ITEM.VOL_VIN3:
                    values = "CPU NB/Soc voltage";
                    break;
                case (int)ITEM.VOL_VIN2:
                    values = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case (int)ITEM.VOL_VIN4:
                    break;
                case (int)ITEM.VOL_VIN5:
                    break;
                case (int)ITEM.FAN_SPEED_No1:
                    break;
                case (int)ITEM.SPEED_FAN_CPU:
                    values = "CPU fan 1";
                    break;
                case (int)ITEM.SPEED_FAN_CPU_OPT:
                    break;
                case (int)ITEM.SPEED_FAN_SYS1:
                    values = "SYS fan 1";
                    break;
                case (int)ITEM.SPEED_FAN_SYS2:
                    values = "SYS fan 2";
                    break;
                case (int)ITEM.SPEED_FAN_SYS3:
                    break;
                case (int)ITEM.SPEED_FAN_SYS4:
                    break;
                case (int)ITEM.SPEED_FAN_SYS5:
                    break;
                case (int)ITEM.THERMAL_CPU:
                    values = "1";
                    break;
                case (int)ITEM.THERMAL_SYSTEM:
                    values = "1";
                    break;
                case (int)ITEM.THERMAL_CHIPSET:
                    // The chipset temperature is hidden for one board-name substring and for one
                    // CPU codename.
                    values = !(this.sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "1" : "";
                    break;
                case (int)ITEM.TEMP_SOURCE_DIODE:
                    break;
                case (int)ITEM.TEMP_SYSTEM:
                    values = "CPU";
                    break;
                case (int)ITEM.FAN_SPEED_No1_TITLE:
                    break;
                case (int)ITEM.SPEED_FAN_CPU_TITLE:
                    values = "System";
                    break;
                case (int)ITEM.SPEED_FAN_SYS1_TITLE:
                    values = "";
                    break;
                case (int)ITEM.INTEL_AUDIO_TITLE:
                    values = "Realtek";
                    break;
                case (int)ITEM.INTEL_AUDIO:
                    break;
                case (int)ITEM.REALTEK_AUDIO_TITLE:
                    values = "Realtek";
                    break;
                case (int)ITEM.ST_USER_NAME:
                    values = "";
                    break;
                case (int)ITEM.MB_SMARTFAN_FUNCTION:
                    values = "1";
                    break;
                case (int)ITEM.MB_BIOS_SUPPORT_DR:
                    {
                        byte value = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        // Only bit 7 of get_NewBios's value decides the flag.
                        values = (value >> 7) == 0x1 ? "1" : "";
                    }
                    break;
                case (int)ITEM.MB_GPUEngine:
                    {
                        byte value = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        // Only bit 6 (mask 0x40) of get_NewFlag's value decides the flag.
                        value = (byte)(value & 0x40);
                        values = value >> 6 == 0x01 ? "1" : "";
                    }
                    break;
            }
            return values;
        }

        /// <summary>
        /// Localized counterpart of SystemInfor for the overclocking labels: it covers the same
        /// items, but its text comes from the application resources, and an empty string again
        /// means the item is not shown. FindResource throws when a key is missing from the loaded
        /// resource dictionaries.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string values = "";
            switch (info)
            {
                case (int)ITEM.VOL_VCore:
                    values = (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case (int)ITEM.VOL_VCCSA:
                    values = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)ITEM.VOL_DDR14S_1P:
                    values = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)ITEM.VOL_DDR14S_1:
                    values = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)ITEM.VOL_Chipset:
                    break;
                case (int)ITEM.VOL_VDDG_IOD_1:
                    break;
                case (int)ITEM.VOL_REF14:
                    break;
                case (int)ITEM.VOL_REFCA:
                    break;
                case (int)ITEM.VOL_25Vsb:
                    break;
                case (int)ITEM.VOL_20Ref:
                    break;
                case (int)ITEM.VOL_ALERT:
                    break;
                case (int)ITEM.VOL_15:
                    break;
                case (int)ITEM.VOL_VIN1:
                    break;
                case (int)ITEM.VOL_12V:
                    values = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)ITEM.VOL_VIN3:
                    values = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)ITEM.VOL_VIN2:
                    values = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)ITEM.VOL_VIN4:
                    break;
                case (int)ITEM.VOL_VIN5:
                    break;
                case (int)ITEM.FAN_SPEED_No1:
                    break;
                case (int)ITEM.SPEED_FAN_CPU:
                    values = "CPU fan 1";
                    break;
                case (int)ITEM.SPEED_FAN_CPU_OPT:
                    break;
                case (int)ITEM.SPEED_FAN_SYS1:
                    values = "SYS fan 1";
                    break;
                case (int)ITEM.SPEED_FAN_SYS2:
                    values = "SYS fan 2";
                    break;
                case (int)ITEM.SPEED_FAN_SYS3:
                    break;
                case (int)ITEM.SPEED_FAN_SYS4:
                    break;
                case (int)ITEM.SPEED_FAN_SYS5:
                    break;
                case (int)ITEM.THERMAL_CPU:
                    break;
                case (int)ITEM.THERMAL_SYSTEM:
                    break;
                case (int)ITEM.THERMAL_CHIPSET:
                    break;
                case (int)ITEM.TEMP_SOURCE_DIODE:
                    break;
                case (int)ITEM.TEMP_SYSTEM:
                    values = (string)Application.Current.FindResource("m_CPU");
                    break;
                case (int)ITEM.FAN_SPEED_No1_TITLE:
                    break;
                case (int)ITEM.SPEED_FAN_CPU_TITLE:
                    values = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)ITEM.SPEED_FAN_SYS1_TITLE:
                    break;
            }
            return values;
        }
        /// <summary>
        /// Codes start at 2200000, and each later member is one higher, so VOL_VIN6 is 2200050.
        /// Inserting a member anywhere but the end renumbers everything after it and changes the
        /// meaning of any code stored or passed as an int. The large base keeps these codes far
        /// from small literals such as 1, 16 and 101 that SystemInfor is also called with.
        /// </summary>
        public enum ITEM
        {
            VOL_VCore = 2200000,
            VOL_VCCSA,
            VOL_DDR14S_1P,
            VOL_DDR14S_1,
            VOL_Chipset,
            VOL_VDDG_IOD_1,
            VOL_REF14,
            VOL_ALERT,
            VOL_REFCA,
            VOL_25Vsb,
            VOL_20Ref,
            VOL_15,
            MB_CPU,
            MB_BIOS,
            MB_GPU,
            MB_CHIPSET,
            MB_SENSOR_PORT,
            MB_SENSOR,
            MULTIPLIER,
            FSB,
            MEMORY_SPEED,
            VOL_VIN1,
            VOL_12V,
            VOL_VIN3,
            VOL_VIN2,
            VOL_VIN4,
            VOL_VIN5,
            FAN_SPEED_No1,
            SPEED_FAN_CPU,
            SPEED_FAN_CPU_OPT,
            SPEED_FAN_SYS1,
            SPEED_FAN_SYS2,
            SPEED_FAN_SYS3,
            SPEED_FAN_SYS4,
            SPEED_FAN_SYS5,
            THERMAL_CPU,
            THERMAL_SYSTEM,
            THERMAL_CHIPSET,
            TEMP_SOURCE_DIODE,
            TEMP_SYSTEM,
            FAN_SPEED_No1_TITLE,
            SPEED_FAN_CPU_TITLE,
            SPEED_FAN_SYS1_TITLE,
            INTEL_AUDIO_TITLE,
            INTEL_AUDIO,
            REALTEK_AUDIO_TITLE,
            ST_USER_NAME,
            MB_SMARTFAN_FUNCTION,
            MB_BIOS_SUPPORT_DR,
            MB_GPUEngine,
            VOL_VIN6
        }
    }
}
