/*
 * Runs one motherboard model's overclocking and monitoring items. It builds lookup tables that
 * pair each selectable voltage with the raw byte a regulator register expects, then reads and
 * writes those registers through the SMBus, PCI config, SMU and super-I/O helpers. The constructor
 * fills the shared vt tables and fan lists through buildTable. Every get and set method then works
 * in table positions: getVolCount lists the choices, getVol turns a hardware byte back into a
 * position and value, setVol writes the byte at a position, and getVolDefault, getWarningLevel and
 * IsWarningLevel mark default and warning positions. SystemInfor is the feature gate, where an
 * empty string means the item is absent. Voltages are integers scaled by 100000, so 125000 stands
 * for 1.25 when listed or returned.
 */
using CommandCenter.Class;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Overrides are selected by item number: 6 core, 7 NB/SoC, 8 VDDP, 9 DRAM, 10, 11, 17 to 22
    /// references, 42 to 48 monitor readings, 59 to 65 fans, and 100 and up for board facts. A
    /// number must mean the same item in SystemInfor, buildTable, getVolCount, getVol, setVol,
    /// getVolDefault and both warning methods, or an index from one method will be applied to
    /// another table.
    /// </summary>
    class MS7B07_1 : Mainboard
    {
        #region Variable define
        /*=======================================
        *   Define sensor detect Threshold
        =========================================*/
        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// These limits use the same 1/100000 scale as the vt value tables, except the FSB
            /// pair, which is matched against FSB list entries as exact values; IsWarningLevel
            /// reads only the _Upper members, while getWarningLevel reads both.
            /// </summary>
            FSB_Upper   = 110,
            FSB_Lower   = 100,

            Vol1_Upper = 145000,
            Vol1_Lower = 000000,    // UV 60mv

            /// <summary>
            /// The Vol2 table built by buildVolTable2 tops out at 130000, so this limit is above
            /// every entry of that table.
            /// </summary>
            Vol2_Upper = 999999,
            Vol2_Lower = 000000,    // UV=25mv OV=100mv

            Vol3_Upper = 120000,
            Vol3_Lower = 000000,    // UV=105mv OV=50mv

            Vol4_Upper = 146000,
            Vol4_Lower = 000000,    // UV=105mv OV=50mv

            Vol5_Upper = 180700,
            /// <summary>
            /// A leading zero does not make an octal literal in C#, so 081000 is the decimal value
            /// 81000.
            /// </summary>
            Vol5_Lower = 081000,    /* PCH voltage */

            Vol6_Upper = 247100,
            Vol6_Lower = 110800,

            /// <summary>
            /// RefVol_Upper and RefVol_Lower serve every DDR reference item (17 to 21); the RefVolN
            /// members after them are not read by the methods of this class.
            /// </summary>
            RefVol_Upper = 990000,
            RefVol_Lower = 010000,

            RefVol2_Upper = 81000,      // DRAM channel II
            RefVol2_Lower = 000000,

            RefVol3_Upper = 81000,
            RefVol3_Lower = 000000,

            RefVol4_Upper = 131000,
            RefVol4_Lower = 000000,

            RefVol5_Upper = 136000,
            RefVol5_Lower = 000000,

            RefVol6_Upper = 131000,
            RefVol6_Lower = 000000,     // Reserved

            RefVol7_Upper = 121000,
            RefVol7_Lower = 000000,     // Reserved

            RefVol8_Upper = 131000,
            RefVol8_Lower = 000000,

            RefVol9_Upper = 116000,
            RefVol9_Lower = 000000,

            RefVol10_Upper = 350000,    // UV=105mv OV=500mv
            RefVol10_Lower = 000000
        };

        /*=======================================
        *   Define Device Slave Address & Port
        =========================================*/
        enum DEVICE_SLAVE_ADDRESS
        {
            /// <summary>
            /// Each rail is a pair: the _SLV member is the SMBus slave address and the _PORT member
            /// is the register on it. Several members share one numeric value, which C# allows; the
            /// code only casts members to numbers, so duplicates cause no ambiguity here.
            /// </summary>
            CLOCK_GEN = 0x69 + 0x69,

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
            /// Both members of this pair evaluate to 0xFF; getVol and setVol item 22 use this pair.
            /// </summary>
            VOL6_SLV = 0x00 + 0xFF,
            VOL6_PORT = 0x00 + 0xFF,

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

            REFVOL6_SLV = 0x00 + 0xFF,
            REFVOL6_PORT = 0x00 + 0xFF,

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
        /// Text consulted by getVol item 1 when the CMOS status is not usable: if it is neither
        /// empty nor the localized Auto text, its number with "MHz" removed becomes the GPU
        /// frequency.
        /// </summary>
        private string GPUEngine = "";
        #endregion

        /// <summary>
        /// Opens the settings file, builds the tables for item numbers 0 through 31, then reads the
        /// CPU fan mode. Construction must finish before any get or set call, because those methods
        /// index the tables built here.
        /// </summary>
        public MS7B07_1()
        {
            // read_INI holds the VOL/CPU key that setVol item 6 writes and getVol item 6 reads,
            // which decides whether the core voltage is taken from BIOS settings or from the
            // regulator.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\" + "Command Center" + "\\" + "MSICTL" + ".cfg");
            // Parallel.For runs buildTable for 0 through 0x1F (32 item numbers) on pool threads in
            // no fixed order and returns only after every iteration has finished. Each item fills
            // its own list.
            System.Threading.Tasks.Parallel.For(0, 0x20, (i) =>
            {
                Class_LogMessage.WriteLog(String.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                // Each iteration logs the SYSTEMINFOR name for its number before building, so the
                // log order follows thread scheduling rather than item order.
                buildTable(i);
            });

            /* Read Fan working mode */
            byte nBak = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(this.nCPUFan_Bank, 0);
            // Only the low nibble of the fan mode byte is examined. The values 2 and 8 set
            // nCPUtemp; any other value leaves it as it was.
            switch (nBak & 0xf)
            {
                case 0x002:
                    nCPUtemp = 145;
                    break;
                case 0x008:
                    nCPUtemp = 9;
                    break;
            }
        }
        #region Motherboard get/set voltage flow
        /// <summary>
        /// Reads a memory clock code from hardware, maps it to a ratio returned through ref, and
        /// returns an int result as a float. The path depends on whether CPU_Real_Name contains the
        /// tested string. Both paths use two formulas. The first is ratio*2*blck, so ratio 8 with
        /// blck 100 gives 1600. The second is (ratio*2*13333+5)*blck/10000, so ratio 8 with blck
        /// 100 gives 213333*100/10000 = 2133.33, which is truncated to 2133.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio,double blck)
        {
            int result = 0;
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                uint[] Reg = new uint[4];
                Class_MSICPUService.CPUID(ref Reg, 1);

                // EAX from CPUID leaf 1 is masked with 0xff0ff0 and compared with fixed
                // signatures, which sets cpuFamily to 1 through 4 or leaves it 0. In this method
                // cpuFamily only chooses the register used by the retry read below.
                int cpuFamily = 0;  //0 = SummitRidge , 1 = SummitRidgeB2 , 2 = Matisse , 3 = Renoir , 4 = Bristol
                uint eax = 0;
                // If Reg comes back null, eax stays 0, so no signature matches and cpuFamily stays
                // 0.
                if (Reg != null)
                    eax = (Reg[0]) & 0xff0ff0;
                if (eax == 0x610f00) cpuFamily = 1;
                else if (eax == 0x610f30) cpuFamily = 2;
                else if (eax == 0x630f00 || eax == 0x630f80) cpuFamily = 3;
                else if (eax == 0x700f00) cpuFamily = 4;

                /* Read DRAM frequency */
                uint Bak = Class_PELRAVELCommService.readPCICFG(0, 1, 0x18, 0x10C, false);
                // The low three bits of the value read from config offset 0x10C are cleared and
                // written back before the code is read at offset 0x94. The retry below sets these
                // same bits to other values.
                Bak &= 0xF8;
                Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10C, Bak, false);

                uint getFreq = 0;
                /* Read UCLK value */
                getFreq = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x94, false);
                // Only the low five bits form the code that the switch below matches.
                getFreq &= 0x1F;
                // A zero code triggers one retry. When cpuFamily is 2, the low bits of the 0x10C
                // value become 1 and offset 0x194 is read. Otherwise they become 3 and offset 0x94
                // is read again. The new result is masked to five bits in either case.
                if (getFreq == 0)
                {
                    if (cpuFamily == 2)
                    {
                        Bak |= 0x1;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10C, Bak, false);
                        getFreq = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x194, false);
                    }
                    else
                    {
                        Bak |= 0x3;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10C, Bak, false);
                        getFreq = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x94, false);
                    }
                    getFreq &= 0x1f;
                }

                try
                {
                    // This switch has no default, so a code that is not listed leaves result at 0
                    // and ratio at the value the caller passed in.
                    switch (getFreq)
                    {
                        case 0x02:
                            ratio = 1;
                            result = (int)Convert.ToDouble(((ratio * 2) * 10000) * blck / 10000);
                            break;
                        case 0x04:
                            ratio = 2.5;
                            result = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x06:
                            ratio = 4;
                            result = (int)Convert.ToDouble(((ratio * 2) * 10000) * blck / 10000);
                            break;
                        case 0x0A:
                            ratio = 4;
                            result = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x0E:
                            ratio = 5;
                            result = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x12:
                            ratio = 8;
                            result = (int)Convert.ToDouble(((ratio * 2) * 10000) * blck / 10000);
                            break;
                        case 0x16:
                            ratio = 7;
                            result = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        // Example of the first formula with a fractional ratio: code 0x19 gives
                        // ratio 10.5, so the result is 21*blck, or 2100 with blck 100.
                        case 0x19:
                            ratio = 10.5;
                            result = (int)Convert.ToDouble(((ratio * 2) * 10000) * blck / 10000);
                            break;
                        case 0x1A:
                            ratio = 8;
                            result = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x1F:
                            ratio = 12;
                            result = (int)Convert.ToDouble(((ratio * 2) * 10000) * blck / 10000);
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
                /* For Picasso */
                uint getFreq = Class_MSICPUService.READ_SMU(0x50200, 0) & 0x7F;

                /* For Raven Ridge */
                if (getFreq == 0) getFreq = Class_MSICPUService.READ_SMU(0x150200, 0) & 0x7F;

                // On this path the code is the low seven bits of an SMU read at 0x50200, or of a
                // read at 0x150200 when the first read gives 0. Codes that are not listed fall to
                // the default ratio 8 in the 13333 form, so with blck 100 they return 2133 rather
                // than 0.
                try
                {
                    // The entries switch between the two formulas. For example, 0x30 gives ratio
                    // 16 and 16*2*100 = 3200 at blck 100, while 0x32 gives ratio 12.5 and
                    // (25*13333+5)*100/10000 = 3333.3, returned as 3333.
                    switch (getFreq)
                    {
                        case 0x14:
                            ratio = 5;
                            result = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x18:
                            ratio = 8;
                            result = (int)Convert.ToDouble(((ratio * 2) * 10000) * blck / 10000);
                            break;
                        case 0x1C:
                            ratio = 7;
                            result = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x20:
                            ratio = 8;
                            result = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x24:
                            ratio = 12;
                            result = (int)Convert.ToDouble(((ratio * 2) * 10000) * blck / 10000);
                            break;
                        case 0x28:
                            ratio = 10;
                            result = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x29:
                            ratio = 10.25;
                            result = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x2a:
                            ratio = 14;
                            result = (int)Convert.ToDouble(((ratio * 2) * 10000) * blck / 10000);
                            break;
                        case 0x2b:
                            ratio = 10.75;
                            result = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x2c:
                            ratio = 11;
                            result = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x2d:
                            ratio = 15;
                            result = (int)Convert.ToDouble(((ratio * 2) * 10000) * blck / 10000);
                            break;
                        case 0x2e:
                            ratio = 11.5;
                            result = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x2f:
                            ratio = 11.75;
                            result = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x30:
                            ratio = 16;
                            result = (int)Convert.ToDouble(((ratio * 2) * 10000) * blck / 10000);
                            break;
                        case 0x31:
                            ratio = 12.25;
                            result = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x32:
                            ratio = 12.5;
                            result = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x33:
                            ratio = 17;
                            result = (int)Convert.ToDouble(((ratio * 2) * 10000) * blck / 10000);
                            break;
                        case 0x34:
                            ratio = 13;
                            result = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x35:
                            ratio = 13.25;
                            result = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x36:
                            ratio = 18;
                            result = (int)Convert.ToDouble(((ratio * 2) * 10000) * blck / 10000);
                            break;
                        case 0x37:
                            ratio = 13.75;
                            result = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x38:
                            ratio = 14;
                            result = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x39:
                            ratio = 19;
                            result = (int)Convert.ToDouble(((ratio * 2) * 10000) * blck / 10000);
                            break;
                        case 0x3a:
                            ratio = 14.5;
                            result = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x3b:
                            ratio = 14.75;
                            result = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x3c:
                            ratio = 20;
                            result = (int)Convert.ToDouble(((ratio * 2) * 10000) * blck / 10000);
                            break;
                        case 0x3d:
                            ratio = 15.25;
                            result = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x3e:
                            ratio = 15;
                            result = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                        case 0x3f:
                            ratio = 21;
                            result = (int)Convert.ToDouble(((ratio * 2) * 10000) * blck / 10000);
                            break;
                        default:
                            ratio = 8;
                            result = (int)Convert.ToDouble((((ratio * 2) * 13333) + 5) * blck / 10000);
                            break;
                    }

                }
                catch
                {
                    result = 0;
                }
            }

            return result;
        }
        /// <summary>
        /// Clears csItem and refills it with one display string per entry of the table behind item
        /// Vol, then returns that table's length. The caller later passes a chosen index back to
        /// getVol, setVol or the warning methods, so the list order must match the table order.
        /// Voltages are divided by 100000 and printed with four decimals, so 125000 becomes
        /// "1.2500". An unlisted Vol returns 0 with csItem left empty.
        /// </summary>
        public override int getVolCount(int Vol, ref System.Collections.Generic.List<string> csItem)
        {
            csItem.Clear();
            int count = 0 ,i = 0;
            string szItem;
            switch (Vol)
            {
                case 0:         // GPU Ratio
                    // GPU ratio entries print with one decimal and CPU multipliers with two; these
                    // lists come from the CPU object's builders, not from this class.
                    count = vt.GPURatio.Count();
                    for (i = 0; i < count; i++)
                    {
                        szItem = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, szItem);
                    }
                    break;
                case 4:         // CPU Ratio
                    count = vt.Multiplier.Count();
                    for (i = 0; i < count; i++)
                    {
                        szItem = string.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, szItem);
                    }
                    break;
                case 5:         // BCLK Value
                    count = vt.FSB.Count();
                    for (i = 0; i < count; i++)
                    {
                        szItem = string.Format("{0:0.0}",vt.FSB[i]);
                        csItem.Insert(i, szItem);
                    }
                    break;
                case 6:
                    count = vt.Vol1.Count();
                    for (i = 0; i < count; i++)
                    {
                        // -1 is the Auto entry placed at index 0 by buildVolTable1. It is shown
                        // with the localized m_Auto text, and FindResource throws if that key is
                        // missing from the application resources.
                        if (vt.Vol1[i] == -1)
                            szItem = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            szItem = string.Format("{0:0.0000}", vt.Vol1[i]/100000.0);
                        csItem.Insert(i, szItem);
                    }
                    break;
                case 7:
                    count = vt.Vol2.Count();
                    for (i = 0; i < count; i++)
                    {
                        /* fix C8-60814 option do not same as single bios */
                        if (vt.Vol2[i] == -1)
                            szItem = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            szItem = string.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, szItem);
                    }
                    break;
                case 8:
                    count = vt.Vol3.Count();
                    for (i = 0; i < count; i++)
                    {
                        // The tables for items 8 to 11 have no Auto entry, so every row is a
                        // number.
                        szItem = string.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, szItem);
                    }
                    break;
                case 9:
                    count = vt.Vol4.Count();
                    for (i = 0; i < count; i++)
                    {
                        szItem = string.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, szItem);
                    }
                    break;
                case 10:
                    count = vt.Vol5.Count();
                    for (i = 0; i < count; i++)
                    {
                        szItem = string.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, szItem);
                    }
                    break;
                case 11:
                    count = vt.Vol6.Count();
                    for (i = 0; i < count; i++)
                    {
                        szItem = string.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, szItem);
                    }
                    break;
                // All nine DDR reference items list the single DDRRef table, so one index means
                // the same voltage for each of them.
                case 17:
                case 18:
                case 19:
                case 20:
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                    count = vt.DDRRef.Count();
                    for (i = 0; i < count; i++)
                    {
                        szItem = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, szItem);
                    }
                    break;
                case 21:
                    // Item 21 lists DDRRef5, which may hold Auto entries of -1, unlike DDRRef.
                    count = vt.DDRRef5.Count();
                    for (i = 0; i < count; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            szItem = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            szItem = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, szItem);
                    }
                    break;
                case 59:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                    {
                        // The fan items copy the csFanCtl strings into csItem but do not update
                        // count, so this case returns 0 even when csItem is filled.
                        for (i = 0; i < csFanCtl.Count; i++)
                            csItem.Insert(i, csFanCtl[i]);
                        break;
                    }
            }
            return count;
        }
        /// <summary>
        /// Returns item Vol in volts (the stored value divided by 100000) and sets pos1 to the
        /// value's position in the item's table. pos1 stays 0 for items that have no table.
        /// Hardware is read only when bHWAction is true and SystemInfor reports the item; otherwise
        /// the m_ field cached by the last read is returned. When a read byte is not in a table,
        /// the cached field keeps its old value and pos1 becomes -1 from IndexOf.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            pos1 = 0;
            float presult = 0;
            byte bValue = 0;
            string szVal;
            switch (Vol)
            {
                case 1:
                    if (bHWAction && (SystemInfor(1, 0) != ""))
                    {
                        /* Get Intenal GPU Frequency by AMD */
                        try
                        {
                            szVal = "";
                            // Only the status returned by getCMOSFunc is used below; szVal is
                            // replaced by GPUEngine on the next line.
                            int status = getCMOSFunc((int)EN_CMOSINDEX.CMOS_GPURATIO, ref szVal, false);
                            szVal = GPUEngine;

                            // A status other than 0x7F and above 0 acts as a divisor: a =
                            // coreClock*10000/(status*25), which is then rounded by hundreds and
                            // divided by 100. For example, coreClock 3000 and status 8 give
                            // 30000000/200 = 150000 with remainder 0, so a = 1500, stored as
                            // 1500*VOLT_UNIT.
                            if (status != 0x7F && status > 0)
                            {
                                /* read wall clock speed */
                                uint[] Reg = new uint[4];
                                // The CPUID signature check repeats the one in GetDRAMFrequency;
                                // in this branch the result in cpuFamily is not used in the
                                // frequency arithmetic.
                                Class_MSICPUService.CPUID(ref Reg, 1);

                                int cpuFamily = 0;  //0 = SummitRidge , 1 = SummitRidgeB2 , 2 = Matisse , 3 = Renoir , 4 = Bristol
                                uint eax = 0;
                                if (Reg != null)
                                {
                                    eax = (Reg[0]) & 0xff0ff0;
                                }
                                if (eax == 0x610f00) cpuFamily = 1;
                                else if (eax == 0x610f30) cpuFamily = 2;
                                else if (eax == 0x630f00 || eax == 0x630f80) cpuFamily = 3;
                                else if (eax == 0x700f00) cpuFamily = 4;
                                else cpuFamily = 0;

                                uint reg = 0xC001400C;
                                // The shift binds before the mask, so bits 13 to 18 of the SMU
                                // read are taken. That field plus 16 is multiplied by
                                // getCPUClock(true); a field of 0x20 with a clock of 100 gives
                                // 48*100 = 4800.
                                uint getFreq = Class_MSICPUService.READ_SMU((uint)reg, (uint)0) >> 13 & 0x3F;
                                float coreClock = (((float)getFreq) + 0x10) * ((float)getCPUClock(true));

                                uint index = 0;
                                index = (Class_MSICPUService.READ_SMU((uint)0xC00160D8, 0) & 0xFE000000) >> 25;

                                int a = (int)coreClock * 10000 / (status * 25);

                                // This adds 100 when the last two digits are 50 or more, so the
                                // division below rounds half up: 150050 becomes 1501 and 150049
                                // becomes 1500.
                                if (!((a % 100) < 50))
                                    a += 100;

                                a /= 100;
                                this.m_GPUFrequency = a * VOLT_UNIT;
                            }
                            else if (!szVal.Equals((string)Application.Current.FindResource("m_Auto")) && !String.IsNullOrEmpty(szVal))
                            {
                                // The text left after "MHz" is removed is parsed as a float and
                                // scaled by 100000, so "600" becomes 60000000. float.Parse throws
                                // on any other text, and the catch below turns that into 0.
                                szVal = szVal.Replace("MHz", "");
                                this.m_GPUFrequency = float.Parse(szVal) * 100000;
                            }
                            else
                                this.m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000;
                        }
                        catch { this.m_GPUFrequency = 0; }

                    }
                    // m_GPUFrequency is returned on every call, including calls without bHWAction,
                    // so it holds whatever the last hardware read produced.
                    presult = this.m_GPUFrequency;
                    break;
                case 6:
                    if (bHWAction && (SystemInfor(6, 0) != ""))
                    {
                        // setVol item 6 sets this key to "on". Until then the core voltage comes
                        // from BIOS settings or the Auto value; after that it comes from the
                        // regulator registers.
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))  //not write yet.
                        {
                            // bReadBIOS records whether this call is the first one, because
                            // bFirstGetVol is cleared before the second lookup below.
                            bool bReadBIOS = bFirstGetVol;
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                if (bFirstGetVol)
                                {
                                    System.Collections.Generic.List<string> csItem = new System.Collections.Generic.List<string>();
                                    bool bAuto = false, bAutoEL1 = false, bAutoEL2 = false, bOverwritee = false, bOverwriteEL1 = false, bOverwriteEL2 = false, bOverwriteEL3 = false;
                                    string strVal = "0", strValEL1 = "0", strValEL2 = "0", strValOver = "0", strOverEL1 = "0", strOverEL2 = "0", strOverEL3 = "0";
                                    // The override entry is queried first, and its flag decides
                                    // what follows: three more override levels (arguments 2 to 4)
                                    // or three plain core voltage levels (arguments 1 to 3). Each
                                    // Join on the current thread just blocks for its timeout of 50
                                    // or 100 ms, because a thread cannot end while it waits on
                                    // itself.
                                    strValOver = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage","Overclocking", ref bOverwritee, "", "", 1);
                                    System.Threading.Thread.CurrentThread.Join(50);
                                    if (bOverwritee)
                                    {
                                        strOverEL1 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref bOverwriteEL1, "false", "false",2);
                                        System.Threading.Thread.CurrentThread.Join(50);
                                        strOverEL2 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref bOverwriteEL2, "false", "false",3);
                                        System.Threading.Thread.CurrentThread.Join(50);
                                        strOverEL3 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "Override CPU Core Voltage", "Overclocking", ref bOverwriteEL3, "false", "false",4);
                                    }
                                    else
                                    {
                                        strVal = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "CPU Core Voltage", "Overclocking", ref bAuto, "", "", 1);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                        strValEL1 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "CPU Core Voltage", "Overclocking", ref bAutoEL1, "false", "false",2);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                        strValEL2 = Class_MSIBIOSDataService.GetBIOSC(ref csItem, "CPU Core Voltage", "Overclocking", ref bAutoEL2, "false", "false", 3);
                                        System.Threading.Thread.CurrentThread.Join(100);

                                    }
                                    // When any query raised its flag, the first string in this
                                    // fixed order (plain levels, then override levels) that is
                                    // neither "0" nor "Auto" is converted and multiplied by 10;
                                    // for example, "1250" gives 12500. If no flag is set or no
                                    // string qualifies, m_Vol1 is 0.
                                    if (bAuto || bAutoEL1 || bAutoEL2 || bOverwritee || bOverwriteEL1 || bOverwriteEL2 || bOverwriteEL3)
                                    {
                                        if (!strVal.Equals("0") && !strVal.Equals("Auto")) this.m_Vol1 = (Class_LogMessage.StringToInt(strVal) * 10);
                                        else if (!strValEL1.Equals("0") && !strValEL1.Equals("Auto")) this.m_Vol1 = (Class_LogMessage.StringToInt(strValEL1) * 10);
                                        else if (!strValEL2.Equals("0") && !strValEL2.Equals("Auto")) this.m_Vol1 = (Class_LogMessage.StringToInt(strValEL2) * 10);
                                        else if (!strValOver.Equals("0") && !strValOver.Equals("Auto")) this.m_Vol1 = (Class_LogMessage.StringToInt(strValOver) * 10);
                                        else if (!strOverEL1.Equals("0") && !strOverEL1.Equals("Auto")) this.m_Vol1 = (Class_LogMessage.StringToInt(strOverEL1) * 10);
                                        else if (!strOverEL2.Equals("0") && !strOverEL2.Equals("Auto")) this.m_Vol1 = (Class_LogMessage.StringToInt(strOverEL2) * 10);
                                        else if (!strOverEL3.Equals("0") && !strOverEL3.Equals("Auto")) this.m_Vol1 = (Class_LogMessage.StringToInt(strOverEL3) * 10);
                                        else this.m_Vol1 = 0;
                                    }
                                    else this.m_Vol1 = 0;

                                    // Later calls on this path keep the cached m_Vol1 and do not
                                    // query the BIOS again.
                                    bFirstGetVol = false;
                                }
                            }
                            else this.m_Vol1 = -1;
                            pos1 = vt.Vol1.IndexOf(this.m_Vol1);        /* vcore = m_Vol1 x 10 */
                            // A value read from the BIOS that is missing from the table is
                            // multiplied by 10 once more and looked up again. For example, 12500
                            // is absent, but 125000 is 90000 plus 28 steps of 1250 and is found at
                            // index 29, after the Auto entry. Without bSupportRaven, m_Vol1 is -1
                            // and maps to index 0.
                            if (bReadBIOS && m_Vol1 > 0 && pos1 < 0)
                            {
                                this.m_Vol1 *= 10;
                                pos1 = vt.Vol1.IndexOf(this.m_Vol1);
                            }
                        }
                        else
                        {
                            /*
                             *   Get What pos value at the Port19(0x13) Slave 64(0x40)
                             */
                            bValue = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0));
                            // Bit 5 of register 0 is the flag that SetVCore sets for positions
                            // above 0 and clears for position 0. When it is set, the byte at port
                            // 0x13 is mapped back through Vol1ToSMBVal; when it is clear, the
                            // value is Auto (-1) at index 0.
                            if (((bValue &= 0x20) >> 5) == 0x1)
                            {
                                bValue = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT));
                                pos1 = (vt.Vol1ToSMBVal.IndexOf(bValue));
                                // The range check stops a code that is missing from Vol1ToSMBVal
                                // (pos1 of -1) from indexing Vol1; in that case the cached value
                                // is left unchanged.
                                if ((pos1 >= 0) && (pos1 < vt.Vol1.Count())) this.m_Vol1 = vt.Vol1[pos1];
                            }
                            else
                            {
                                this.m_Vol1 = -1;
                                pos1 = vt.Vol1.IndexOf(this.m_Vol1);
                            }
                        }
                    }
                    /* Get pos value for UI change action */
                    presult = this.m_Vol1;
                    break;
                case 7:
                    if (bHWAction && (SystemInfor(7, 0) != ""))
                    {
                        /*
                         *   Get What pos value at the Port50(0x32) Slave 64(0x40)
                         */
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20));
                        // This is the same flag scheme as the core voltage, except the flag sits
                        // in register 0x20, which is the register SetNBVol changes.
                        if (((bValue &= 0x20) >> 5) == 0x1)
                        {
                            bValue = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                            pos1 = (vt.Vol2ToSMBVal.IndexOf(bValue));
                            if ((pos1 >= 0) && (pos1 < vt.Vol2.Count())) this.m_Vol2 = vt.Vol2[pos1];
                        }
                        else this.m_Vol2 = -1;
                    }
                    presult = this.m_Vol2;
                    break;
                case 8:
                    if (bHWAction && (SystemInfor(8, 0) != ""))
                    {
                        /*
                         *   Get What pos value at the Port1(0x01) Slave 38(0x26)
                         */
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // A raw 0 is read as 0x80, the first code of the upper Vol3 run. That
                        // entry is 105000, or 90000 for the CPU names buildVolTable3 checks, and
                        // it is also the position getVolDefault picks for item 8.
                        if (bValue == 0x0) bValue = 0x80;
                        pos1 = (vt.Vol3ToSMBVal.IndexOf(bValue));
                        if ((pos1 >= 0) && (pos1 < vt.Vol3.Count())) this.m_Vol3 = vt.Vol3[pos1];
                    }
                    presult = this.m_Vol3;
                    break;
                case 9:
                    if (bHWAction && (SystemInfor(9, 0) != ""))
                    {
                        /*
                         *  Get What pos value at the Port3(0x03) Slave 38(0x26)
                         */
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // A raw 0x80 is read as 0x00, whose Vol4 entry is 136000. Vol4ToSMBVal
                        // holds only 0xB8 down to 0x81 and 0x00 to 0x0E, so 0x80 itself would give
                        // -1.
                        if (bValue == 0x80) bValue = 0x00;
                        pos1 = (vt.Vol4ToSMBVal.IndexOf(bValue));
                        if ((pos1 >= 0) && (pos1 < vt.Vol4.Count())) this.m_Vol4 = vt.Vol4[pos1];
                    }
                    presult = this.m_Vol4;
                    break;
                case 10:
                    if (bHWAction && (SystemInfor(10, 0) != ""))
                    {
                        /*
                         *  Get What pos value at the Port2(0x02) Slave 80(0x50)
                         */
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        // The same folding applies to item 10: Vol5ToSMBVal covers 0x9F down to
                        // 0x81 and 0x00 to 0x7F, so a read of 0x80 is mapped to code 0, the 120000
                        // entry.
                        if (bValue == 0x80) bValue = 0;
                        pos1 = (vt.Vol5ToSMBVal.IndexOf(bValue));
                        if ((pos1 >= 0) && (pos1 < vt.Vol5.Count())) this.m_Vol5 = vt.Vol5[pos1];
                    }
                    presult = this.m_Vol5;
                    break;
                case 11:
                    if (bHWAction && (SystemInfor(11, 0) != ""))
                    {
                        /* Get VRAM value */
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if ((pos1 >= 0) && (pos1 < vt.Vol6.Count())) this.m_Vol6 = vt.Vol6[pos1];
                    }

                    presult = this.m_Vol6;
                    break;
                case 17:
                    if (bHWAction && (SystemInfor(17, 0) != ""))
                    {
                        /*
                         *   Get What pos value at the Port2(0x02) Slave 34(0x22)
                         */
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        // 0x40 lies between the two DDRRef code runs (0x3F down to 0x00, then 0x41
                        // to 0x4F) and is read as 0x00, the 75000 entry at index 63.
                        if (bValue == 0x40) bValue = 0x00;
                        pos1 = (vt.DDRRefToSMBVal.IndexOf(bValue));
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count())) this.m_RefVol1 = vt.DDRRef[pos1];
                    }
                    presult = this.m_RefVol1;
                    break;
                case 18:
                    if (bHWAction && (SystemInfor(18, 0) != ""))
                    {
                        /*
                         *   Get What pos value at the Port3(0x03) Slave 34(0x22)
                         */
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // Same 0x40 folding and shared DDRRef table as item 17, on register 0x03
                        // of slave 0x22.
                        if (bValue == 0x40) bValue = 0x00;
                        pos1 = (vt.DDRRefToSMBVal.IndexOf(bValue));
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count())) this.m_RefVol2 = vt.DDRRef[pos1];
                    }
                    presult = this.m_RefVol2;
                    break;
                case 19:
                    if (bHWAction && (SystemInfor(19, 0) != ""))
                    {
                        /*
                         *   Get What pos value at the Port1(0x01) Slave 36(0x24)
                         */
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        // Same folding as item 17, on slave 0x24, register 0x01.
                        if (bValue == 0x40) bValue = 0x00;
                        pos1 = (vt.DDRRefToSMBVal.IndexOf(bValue));
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count())) this.m_RefVol3 = vt.DDRRef[pos1];
                    }
                    presult = this.m_RefVol3;
                    break;
                case 20:
                    if (bHWAction && (SystemInfor(20, 0) != ""))
                    {
                        /*
                         *   Get What pos value at the Port2(0x02) Slave 36(0x24)
                         */
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        // Same folding as item 17, on slave 0x24, register 0x02.
                        if (bValue == 0x40) bValue = 0x00;
                        pos1 = (vt.DDRRefToSMBVal.IndexOf(bValue));
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count())) this.m_RefVol4 = vt.DDRRef[pos1];
                    }
                    presult = this.m_RefVol4;
                    break;
                case 21:
                    if (bHWAction && (SystemInfor(21, 0) != ""))
                    {
                    }
                    presult = this.m_RefVol5;
                    break;
                case 22:
                    if (bHWAction && (SystemInfor(22, 0) != ""))
                    {
                        /*
                         *   Get What pos value at the Port255(0xFF) Slave 255(0xFF)
                         */
                        bValue = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT));
                        // Same DDRRef decoding as items 17 to 20, using the VOL6 address pair.
                        if (bValue == 0x40) bValue = 0x00;
                        pos1 = (vt.DDRRefToSMBVal.IndexOf(bValue));
                        if ((pos1 >= 0) && (pos1 < vt.DDRRef.Count())) this.m_RefVol6 = vt.DDRRef[pos1];
                    }
                    presult = this.m_RefVol6;
                    break;
                case 42: /*  CPU P5V_VTT */
                    if (bHWAction && (SystemInfor(42, 0) != ""))
                    {
                        // A single super-I/O reading with no retry. With the *100 below and the
                        // /100000 at the return, the reported value is the raw reading divided by
                        // 1000.
                        this.m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    }
                    presult = this.m_HWVol1*100;
                    break;
                case 43: /*  Memory 12V */
                    if (bHWAction && (SystemInfor(43, 0) != ""))
                    {
                        int acc = 0;
                        do
                        {
                            this.m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) *2;
                            if (acc > 5)
                            {
                                break;
                            }
                            ++acc;
                        } while (this.m_HWVol2 <= 0);
                    }
                    presult = this.m_HWVol2 * 100;
                    break;
                case 44: /*  CPU P12V_SOC */
                    if (bHWAction && (SystemInfor(44, 0) != ""))
                    {
                        int acc = 0;
                        do
                        {
                            // The same bounded retry as item 43, without doubling; a raw 1200 is
                            // reported as 1.2.
                            this.m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (acc > 5)
                            {
                                break;
                            }
                            ++acc;
                        } while (this.m_HWVol3 <= 0);
                    }
                    presult = this.m_HWVol3 * 100;
                    break;
                case 45: /*  Memory VDDIO12V or CPU VDDP_1056 */
                    if (bHWAction && (SystemInfor(45, 0) != ""))
                    {
                        int acc = 0;
                        do
                        {
                            this.m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                            if (acc > 5)
                            {
                                break;
                            }
                            ++acc;
                        } while (this.m_HWVol4 <= 0);
                    }
                    presult = this.m_HWVol4 * 100;
                    break;
                case 46: /*  Chipset P65AUX_5V */
                    if (bHWAction && (SystemInfor(46, 0) != ""))
                    {
                        int acc = 0;
                        do
                        {
                            // The same bounded retry, reading the same super-I/O register as item
                            // 44.
                            this.m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                            if (acc > 5)
                            {
                                break;
                            }
                            ++acc;
                        } while (this.m_HWVol5 <= 0);
                    }
                    presult = this.m_HWVol5 * 100;
                    break;
                case 47: /*  CPU P5V_AUX */
                    if (bHWAction && (SystemInfor(47, 0) != ""))
                    {
                        int acc = 0;
                        do
                        {
                            // Items 47 and 48 both read register 0x86 with the same retry, each
                            // into its own cached field.
                            this.m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (acc > 5)
                            {
                                break;
                            }
                            ++acc;
                        } while (this.m_HWVol6 <= 0);
                    }
                    presult = this.m_HWVol6 * 100;
                    break;
                case 48: /*  Chipset +3V3 */
                    if (bHWAction && (SystemInfor(48, 0) != ""))
                    {
                        int acc = 0;
                        do
                        {
                            this.m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                            if (acc > 5)
                            {
                                break;
                            }
                            ++acc;
                        } while (this.m_HWVol7 <= 0);
                    }
                    presult = this.m_HWVol7 * 100;
                    break;
                // Items 2 to 5 and 12 to 16, like any unlisted item, return 0 with pos1 at 0.
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    break;
                case 5:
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
            }
            // The single division turns every stored scale into volts; an Auto value of -1 comes
            // back as -0.00001.
            return presult / 100000f;
        }
        /// <summary>
        /// Returns the table position of each item's default setting, or -1 when the item has no
        /// default here or when the default is absent from its table. Defaults are found either by
        /// value (Auto -1, 121000, 150000) or by raw code (0x80, 0), so they depend on the table
        /// builders. For example, item 11 gives 200 because Vol6 entry 200 is exactly 150000.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double result = -1;
            switch (Vol)
            {
                case 4:
                    // Returns the position of the CPU's default multiplier in the Multiplier list,
                    // or -1 if the list does not contain it.
                    result = vt.Multiplier.IndexOf(this.CPU.GetCPUDefaultRatio());
                    break;
                case 6:
                    result = vt.Vol1.IndexOf(-1);
                    break;
                case 7:
                    result = vt.Vol2.IndexOf(-1);
                    break;
                case 8:
                    result = vt.Vol3ToSMBVal.IndexOf(0x80);
                    break;
                case 9:
                    // 121000 is DRAM code 0x8F, at index 41 of the first Vol4 run.
                    result = vt.Vol4.IndexOf(121000);
                    break;
                case 10:
                    // Code 0 is the first entry of the second Vol5 run, 120000 at index 31.
                    result = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 11:
                    result = vt.Vol6.IndexOf(150000);
                    break;
                case 17:
                case 18:
                case 19:
                case 20:
                case 22:
                    // Code 0 is the 75000 entry at index 63 of the shared DDRRef table.
                    result = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 21:
                    result = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
            }
            return result;
        }
        /// <summary>
        /// Flags a table position whose voltage reaches the item's upper limit; items 6 to 9
        /// compare with &gt;=, and items 10, 11 and 17 to 21 with &gt;. For example, Vol1 index 45
        /// (145000) is the first core voltage flagged, and Vol4 flags the codes 0x0A to 0x0E
        /// (146000 to 150000). pos must be a valid index of that table. Items 5 and 22, and
        /// unlisted items, return false.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool result = false;
            switch (Vtype)
            {
                case 5:
                    break;
                case 6:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper) result = true;
                    break;
                case 7:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper) result = true;
                    break;
                case 8:
                    // Vol3 entries of 120000 or more are flagged: code 0x8F onward by default, or
                    // 0x9E onward for the CPU names buildVolTable3 checks.
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper) result = true;
                    break;
                case 9:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper) result = true;
                    break;
                case 10:
                    if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper) result = true;
                    break;
                case 11:
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper) result = true;
                    break;
                case 17:
                case 18:
                case 19:
                case 20:
                    // RefVol_Upper (990000) is above every DDRRef entry, whose maximum is 112500,
                    // so no position of this table is flagged.
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper) result = true;
                    break;
                case 21:
                    if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper) result = true;
                    break;
                case 22:
                    result = false;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Sets minIndex and maxIndex, the index range tied to the item's limits; unlisted items
        /// leave both refs as passed in. Most items take the entry that sorts first by
        /// GetVoltageDiscount against the limit. OrderBy is a stable sort, so ties keep the
        /// earliest entry, and IndexOf then returns the first position that holds that value. First
        /// throws InvalidOperationException on an empty table.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int result, last, first;
            switch (Vtype)
            {
                case 5:
                    // These are the positions of the exact values 100 and 110 in the FSB list.
                    // When either value is missing, the bound falls back to the first or the last
                    // index.
                    minIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = (vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1) ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;
                case 6:
                    result = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    if (vt.Vol1.IndexOf(result) > -1)
                        maxIndex = vt.Vol1.IndexOf(result);
                    else
                        maxIndex = 0;
                    // The lower bound is fixed at 0, which for Vol1 is the Auto entry.
                    minIndex = 0;
                    break;
                case 7:
                    /* Add "Auto" option */
                    /* 2018-10-13 Remove Upper limited to allow users UI can setting to the best level value */
                    maxIndex = 0;
                    minIndex = 0;
                    break;
                case 8:
                    result = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(result) > -1)
                        maxIndex = vt.Vol3.IndexOf(result);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 9:
                    result = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(result) > -1)
                        maxIndex = vt.Vol4.IndexOf(result);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 10:
                    result = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(result) > -1)
                        maxIndex = vt.Vol5.IndexOf(result);
                    else
                        maxIndex = 0;
                    // Item 10 also gets a lower bound from Vol5_Lower (81000), chosen the same way
                    // as the upper bound.
                    result = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Lower, p)).First();
                    if (vt.Vol5.IndexOf(result) > -1)
                        minIndex = vt.Vol5.IndexOf(result);
                    else
                        minIndex = 0;
                    break;
                case 11:
                    result = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(result) > -1)
                        maxIndex = vt.Vol6.IndexOf(result);
                    else
                        maxIndex = 0;
                    // Vol6 gets a lower bound from Vol6_Lower (110800), chosen the same way.
                    result = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Lower, p)).First();
                    if (vt.Vol6.IndexOf(result) > -1)
                        minIndex = vt.Vol6.IndexOf(result);
                    else
                        minIndex = 0;
                    break;
                case 17:
                case 18:
                case 19:
                case 20:
                    result = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(result) > -1)
                        maxIndex = vt.DDRRef.IndexOf(result);
                    else
                        maxIndex = 0;
                    // The DDR items take the lower bound from RefVol_Lower (10000) against the
                    // shared DDRRef table.
                    result = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Lower, p)).First();
                    if (vt.DDRRef.IndexOf(result) > -1)
                        minIndex = vt.DDRRef.IndexOf(result);
                    else
                        minIndex = 0;
                    break;
                case 21:
                    last = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(last) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(last);
                    else
                        maxIndex = 0;
                    first = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(first) > -1)
                        minIndex = vt.DDRRef5.IndexOf(first);
                    else
                        minIndex = 0;
                    break;
            }
        }
        /*========================================
        *   Build Voltage Table process
        ==========================================*/
        private void buildVolTable1()
        {
            /*
             *  Refer Address : 0x4350
             *  Steps:        : 0.0
             *  Reference     : 0200 0.50v
             *                : 0198 0.70v
             *                : 0190 0.90v >> FB8E 0.49v
             *                : 0188 1.10v
             *                : 0180 1.30v
             *                : 0178 1.50v
             *  Formula       : Steps=−((−0.9-Vcc)/2)/0.025   RefValue= (Steps*0.5)*100
             */
            long Max = (int)0x68, Min = (int)0x08, minV = 90000, maxV = 150000;
            // Index 0 is Auto: the value -1 paired with code 0xff. Real voltages therefore start
            // at position 1, and SetVCore handles position 0 on its own.
            vt.Vol1.Add(-1);    /* Offset 00 == Auto */
            vt.Vol1ToSMBVal.Add(0xff);

            // Codes run from 0x68 down to 0x08 in steps of 2, giving 49 entries, and each step
            // adds exactly 2*60000/96 = 1250. So 0x68 is 90000, 0x66 is 91250 and 0x08 is 150000.
            for (int i = (int)Max; i >= Min; i -= 2)
            {
                vt.Vol1ToSMBVal.Add((byte)i);
                vt.Vol1.Add(minV + Math.Abs(((i - Max) * (maxV - minV) / (Min - Max))));
            }
        }
        /// <summary>
        /// Builds the NB/SoC table with Auto (-1 with code 0xff) at index 0. It then runs codes
        /// 0x68 down to 0x28 in steps of 2, each adding 80000/64 = 1250, from 90000 at 0x68 to
        /// 130000 at 0x28, for 33 voltage entries.
        /// </summary>
        private void buildVolTable2()
        {
            /*
             *  Refer Address : 0x4650
             *  Steps:        : 1.0,Vid::Increment_5mV
             *                : 0.001953125V
             *  Reference     : 0200 0.5v
             *                : 0198 0.6v
             *                : 0190 1.0v
             *  Formula       : Steps=((0.5 - Vcc) * 1000 )/ Vid::Increment_5mV
             */
            vt.Vol2.Add(-1);    /* Offset FF == Auto */
            vt.Vol2ToSMBVal.Add(0xff);

            for (int i = (int)0x68; i >= (int)0x28; i -= 2)
            {
                vt.Vol2ToSMBVal.Add((byte)i);
                vt.Vol2.Add(90000 + Math.Abs((((i - 0x68) * (40000)) / -64)));
            }


        }
        /// <summary>
        /// Builds the VDDP table from two code runs: the first counts down and the second counts
        /// up, so the values keep rising. Each code step is worth 1000. By default, 0x14 down to
        /// 0x01 gives 85000 to 104000 and 0x80 to 0xAD gives 105000 to 150000. When CPU_Real_Name
        /// contains either tested string, 0x05 down to 0x01 gives 85000 to 89000 and 0x80 to 0xBC
        /// gives 90000 to 150000.
        /// </summary>
        private void buildVolTable3()
        {
            long Max = (int)0x14, Min = (int)0x1, minV = 85000, maxV = 104000;
            long Max2 = (int)0x80, Min2 = (int)0xad, minV2 = 105000, maxV2 = 150000;

            /* New Picasso/Raven VDDP platform creening table */
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                Max = (int)0x5;
                Min = (int)0x1;
                minV = 85000;
                maxV = 89000;
                Max2 = (int)0x80;
                Min2 = (int)0xbc;
                minV2 = 90000;
                maxV2 = 150000;
            }

            /* Part.I */
            for (int i = (int)Max; i >= Min; i--)
            {
                // Codes are appended in the same order as values, so the two lists stay
                // index-aligned, and getVol and setVol rely on that.
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(minV + Math.Abs(((i - Max) * (maxV - minV) / (Min - Max))));
            }

            /* Part.II */
            for (int i = (int)Max2; i <= Min2; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(minV2 + Math.Abs(((i - Max2) * (maxV2 - minV2) / (Min2 - Max2))));
            }
        }
        /// <summary>
        /// Builds the DRAM table from two code runs, again at 1000 per step: 0xB8 down to 0x81
        /// gives 80000 to 135000, then 0x00 to 0x0E gives 136000 to 150000. Code 0x80 is absent,
        /// which is why getVol reads a raw 0x80 as 0x00.
        /// </summary>
        private void buildVolTable4()
        {
            /*
            *   Part.I
            *  Refer Address : 0x4B50
            *  Steps:        : -1.0(Max),Vid::Increment_5mV
            *                : 0.000488281V
            *  Reference     : 0184 1.103v
            *                : 0178 1.029v
            *                : 0170 0.931v
            *  Formula       : Steps=((1.1025 - Vcc) * 1000 )/ Vid::Increment_5mV
            */
            for (int i = (int)0xB8; i >= 0x81; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(80000 + Math.Abs((((i - 0xB8) * (55000)) / -55)));
            }

            /*
             *   Part.II
             *  Refer Address : 0x4B50
             *  Steps:        :  1.0(Max),Vid::Increment_5mV
             *                : 0.000488281V
             *  Reference     : 0184 1.190v
             *                : 0187 1.176v
             *                : 0192 1.150v
             *                : 0200 1.110v
             *  Formula       : Steps=((1.19 - Vcc) * 1000 / Vid::Increment_5mV)/2
             */
            for (int i = (int)0x00; i <= 0x0e; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(136000 + Math.Abs((((i * (14000)) / 14))));
            }
        }
        /// <summary>
        /// Builds item 10's table. Codes 0x9F down to 0x81 give 78600 up to 118600 in truncated
        /// steps near 1333; for example, 0x9E gives 78600+40000/30 = 79933. Codes 0x00 to 0x7F then
        /// give 120000 up to 289300, with code i adding i*169300/127 truncated, so neighbouring
        /// gaps can differ by one.
        /// </summary>
        private void buildVolTable5()
        {
            /*
            *   Part.I
            *  Refer Address : 0x13AC
            *  Steps:        : 1.0(Max),Vid::Increment_5mV
            *                : 0.000488281V
            */
            for (int i = 0x9F; i >= 0x81; i--)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(78600 + Math.Abs((((i - 0x9F) * (40000)) / -30)));
            }

            /*
             *   Part.II
             *  Refer Address : 0x13AC
             *  Steps:        : 1.0(Max),Vid::Increment_5mV
             *                : 0.000488281V
             */
            for (int i = 0x00; i <= 0x7f; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(120000 + Math.Abs((((i) * (169300)) / 127)));
            }
        }
        /// <summary>
        /// Builds 508 entries that are indexed directly by the value hw_getVRAM returns; no code
        /// list is built. Entry i is ((i-200)*400+90000)*5/3 with truncation, so i=0 gives 16666,
        /// i=200 gives 150000 and i=507 gives 354666.
        /// </summary>
        private void buildVolTable6()
        {
            /*
             *  Refer Address : 0x1500 ~ 0x1309
             *  Formula       : VRAM voltage formula:
             *                  steps=((value - 200 ) * 4 / 0xFF )+0.9
             *  Vid::Increment_5mV
             */
            for (int i = 0X0; i < 508; i++)
            {
                long result = (((i - 200) * 400) + 90000) * 5 / 3;
                vt.Vol6.Add(result);
            }
        }
        /// <summary>
        /// Fills the lists for one item number and is called from the constructor's parallel loop.
        /// Voltage tables are built only when SystemInfor reports the item; an empty label leaves
        /// the lists empty, and later IndexOf lookups for that item return -1. Item 17 builds the
        /// DDRRef table used by items 17 to 20 and 22, and item 21 builds DDRRef5.
        /// </summary>
        private void buildTable(int Vol)
        {
            string szItem;
            switch (Vol)
            {
                case 0:     // GPU Ratio
                    {
                        this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                        break;
                    }
                case 1:     // IGPU Frequency
                    {
                        /* No need to create table on here */
                        break;
                    }
                case 2:     // CPU frequency
                    {
                        /* No need to create table on here */
                        break;
                    }
                case 3:     // CPU frequency
                    {
                        /* No need to create table on here */
                        break;
                    }
                case 4:     // CPU Ratio
                    {
                        // The flag passed to the CPU ratio builder is true only when sMB, in upper
                        // case, equals the model string tested here.
                        this.CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor(101, 0).ToUpper() == "Z68");
                        break;
                    }
                case 5:     // BCLK Value
                    {
                        this.CPU.BuildFSBTable(ref vt.FSB);
                        break;
                    }
                case 6:     // CPU Core Voltage
                    {
                        if (SystemInfor(6, 0) != "")
                            buildVolTable1();
                        break;
                    }
                case 7:     // CPU NB/SoC Voltage
                    {
                        if (SystemInfor(7, 0) != "")
                            buildVolTable2();
                        break;
                    }
                case 8:     // CPU VDDP Voltage
                    {
                        if (SystemInfor(8, 0) != "")
                            buildVolTable3();
                        break;
                    }
                case 9:     // DRAM Voltage
                    {
                        if (SystemInfor(9, 0) != "")
                            buildVolTable4();
                        break;
                    }
                case 10:
                    {
                        if (SystemInfor(10, 0) != "")
                            buildVolTable5();
                        break;
                    }
                case 11:    // VRAM voltage
                    {
                        if (SystemInfor(11, 0) != "")
                            buildVolTable6();
                        break;
                    }
                case 12:     //System Memory Multiplier
                    {
                        /* No need to create table on here */
                        break;
                    }
                case 13:     //System Clock
                    {
                        /* No need to create table on here */
                        break;
                    }
                case 14:     //CPU PLL
                    {
                        /* No need to create table on here */
                        break;
                    }
                case 15:     //CPU PLL
                    {
                        /* No need to create table on here */
                        break;
                    }
                case 16:     //DRAM Frequency
                    {
                        /* No need to create table on here */
                        break;
                    }
                case 17:    // DDR Reference Voltage
                    {
                        if (SystemInfor(17, 0) != "")
                            buildRefVolTable();
                        break;
                    }
                case 21:    // DDR Reference Voltage
                    {
                        if (SystemInfor(21, 0) != "")
                            buildRefVolTable5();
                        break;
                    }
                case 33:
                    {
                        // Thresholds run from 100 rpm to 5000 rpm in steps of 100, giving 50
                        // entries.
                        for (int i = 1; i <= 50; i++)
                        {
                            szItem = (i * 100).ToString() + " rpm";
                            csFanThreshold.Add(szItem);
                        }
                        break;
                    }
                case 59:
                case 60:
                    {
                        // The fan control choices are percentage strings from highest to lowest;
                        // getVolCount copies them in this order.
                        csFanCtl.Add("100");
                        csFanCtl.Add("75");
                        csFanCtl.Add("50");
                        csFanCtl.Add("25");
                        break;
                    }
                default:
                    {
                        /* No need to create table on here */
                        break;
                    }
            }
        }
        /// <summary>
        /// Builds the DDRRef table. Codes 0x3F down to 0x00 add 500 per step, from 43500 at 0x3F to
        /// 75000 at 0x00, for 64 entries. Codes 0x41 to 0x4F then add 2500 per step, for 15
        /// entries. Code 0x40 is left out, and getVol reads it as 0x00.
        /// </summary>
        private void buildRefVolTable()
        {
            /*
             *   Part.I
             *  Refer Address : 0x13D0 ~ 0x13DF
             *
             *    The First Bit is Direction   (pBase & 0x40) ? true:false
             *    Last 6 Bit is Value   pHora & 0x3F
             */
            for (int i = 0X3F; i >= 0x00; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(43500 + Math.Abs((((i - 0x3F) * (31500)) / -63)));    //  0.435 to 0.75
            }
            /*
             *   Part.II
             *  Refer Address : 0x13E1 ~ 0x13E7
             */
            for (int i = 0x41; i <= 0x4f; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(77500 + Math.Abs((((i - 0x41) * (35000)) / 14)));    //  0.775 to 1.125
            }
        }
        private void buildRefVolTable5()
        {
        }
        #endregion

        #region Motherboard set voltage flow
        /// <summary>
        /// Writes the core voltage for table position pos. Register 0x53 gets 0x5A before the
        /// change and 0xFF after it. Bit 5 of register 0 is set for pos above 0 and cleared for pos
        /// 0, while the other bits are kept by the read-modify-write. Port 0x13 receives the table
        /// code, or 0x58 for position 0 in place of the Auto code 0xff. getVol reads bit 5 and port
        /// 0x13 back, so the two methods must change together.
        /// </summary>
        public void SetVCore(int pos)
        {
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x53, 0x5A);      //SMBusSafeLock
            byte bVal = (byte)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00);
            if (pos > 0)
                bVal = (byte)(bVal | 0x20);
            else
                bVal = (byte)(bVal & 0xDF);
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00, bVal);
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT, (pos == 0) ? 0x58 : vt.Vol1ToSMBVal[pos]);  //Port0x13 Set volt1
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x53, 0xFF);      //SMBusSafeLock
        }
        /// <summary>
        /// Follows the same sequence as SetVCore on the NB/SoC regulator, with the flag in register
        /// 0x20 and the value at port 0x32, matching what getVol item 7 reads.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x53, 0x5A);      //SMBusSafeLock
            byte bVal = (byte)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20);
            if (pos > 0)
                bVal = (byte)(bVal | 0x20);
            else
                bVal = (byte)(bVal & 0xDF);
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20, bVal);
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (pos == 0) ? 0x58 : vt.Vol2ToSMBVal[pos]);  //Port0x32 Set volt2
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x53, 0xFF);      //SMBusSafeLock
        }
        /// <summary>
        /// Writes the raw code at position pos of the item's table when SystemInfor reports the
        /// item; pos must be a valid index of that table. Items 8 to 10 and 17 to 22 are single
        /// byte writes without the register 0x53 sequence. Items 11 and 21 write nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 6:
                    if (SystemInfor(6, 0) != "")
                    {
                        SetVCore(pos);
                        // Records that the core voltage was set in software, which switches getVol
                        // item 6 from the BIOS path to reading the regulator. The key stays in the
                        // settings file across runs.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case 7:
                    if (SystemInfor(7, 0) != "")
                        SetNBVol(pos);
                    break;
                case 8:
                    if (SystemInfor(8, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (byte)vt.Vol3ToSMBVal[pos]);   //Address:0x26 Reg 0x01
                    break;
                case 9:
                    if (SystemInfor(9, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (byte)vt.Vol4ToSMBVal[pos]);  //Address:0x26 Reg 0x03
                    break;
                case 10:
                    if (SystemInfor(10, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (byte)vt.Vol5ToSMBVal[pos]);  //Address:0x50 Reg 0x02
                    break;
                case 11:
                    break;
                case 17:
                    if (SystemInfor(17, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (byte)vt.DDRRefToSMBVal[pos]);  //Address:0x22 Port:0x02
                    break;
                case 18:
                    if (SystemInfor(18, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (byte)vt.DDRRefToSMBVal[pos]);  //Address:0x22 Port:0x03
                    break;
                case 19:
                    if (SystemInfor(19, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (byte)vt.DDRRefToSMBVal[pos]);  //Address:0x24 Port:0x01
                    break;
                case 20:
                    if (SystemInfor(20, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (byte)vt.DDRRefToSMBVal[pos]);  //Address:0x24 Port:0x02
                    break;
                case 21:
                    break;
                case 22:
                    if (SystemInfor(22, 0) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL6_PORT, (byte)vt.DDRRefToSMBVal[pos]);  //Address:0xFF Port:0xFF
                    break;
            }
        }
        #endregion
        /// <summary>
        /// Answers feature and identity queries by number. Non-empty text means the item exists and
        /// is often its label; empty text means the item is absent, and the methods of this class
        /// test that before building tables or touching hardware. Unlisted numbers return empty.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string data="";
            switch (info)
            {
                case 100: /* 0x64 Chipset */
                    {
                        data = "AMD";
                        break;
                    }
                case 101: /* 0x65 MotherboardModel */
                    {
                        // Items 101 and 103 both return sMB, the model text that other checks here
                        // search with Contains.
                        data = sMB;
                        break;
                    }
                case 102:    /* 0x66 Processor */
                    {
                        data = "AMD";
                        break;
                    }
                case 103: /* 0x67 Motherboard */
                    {
                        data = sMB;
                        break;
                    }
                case 104: /* 0x68 Super I/O* */
                    {
                        data = "Nuvoton";
                        break;
                    }
                case 105: /* 0x69 Super I/O* */
                    {
                        data = GetSuperIO();
                        break;
                    }
                case 4:     //CPU Ratio
                    {
                        // CPU Ratio is offered only when cs_OS contains one of the two 64-bit
                        // Windows strings, and not when CPU_Real_Name or sMB contains the excluded
                        // strings.
                        if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                            data = ((MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) || (sMB.Contains("A320"))) ? "" : "CPU Ratio";
                        break;
                    }
                case 1:     // IGPU Frequency
                    {
                        break;
                    }
                case 2:     // CPU frequency
                    {
                        break;
                    }
                case 5:     // CPU frequency
                    {
                        break;
                    }
                case 36:    //CPU frequency
                    {
                        break;
                    }
                case 39:    //CPU frequency
                    {
                        break;
                    }
                case 6:     //CPU Core voltage
                    {
                        data = "CPU Core voltage";
                        break;
                    }
                case 7:     //CPU NB/Soc voltage
                    {
                        data = "CPU NB/Soc voltage";
                        break;
                    }
                case 8: // CPU VDDP Voltage
                    {
                        // VDDP is reported only for the three CPU name strings tested here;
                        // buildTable and OC_HW_Item item 8 depend on this text being non-empty.
                        data = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))? "CPU VDDP voltage" : "";
                        break;
                    }
                case 9: // DRAM Voltage
                    {
                        data = "DRAM voltage";
                        break;
                    }
                case 10:
                    {
                        break;
                    }
                case 11:
                    {
                        break;
                    }
                case 16:    // DDR VREF
                    {
                        data = "DDR VREF";
                        break;
                    }
                case 17:    // DDR Voltage
                    {
                        break;
                    }
                case 18:    // other DDR Voltage
                    {
                        break;
                    }
                case 19:    // other DDR Voltage
                    {
                        break;
                    }
                case 20:    // other DDR Voltage
                    {
                        break;
                    }
                case 21:    // DDR VPP
                    {
                        break;
                    }
                case 22:    // DRAM P1V1
                    {
                        break;
                    }
                case 42: // CPU P5V_VTT
                    {
                        break;
                    }
                case 43: // Memory 12V
                    {
                        // The monitor items 43 to 45 reuse the labels of the adjustable rails, so
                        // getVol's gate for them passes whenever the label is non-empty.
                        data = "DRAM voltage";
                        break;
                    }
                case 44: // CPU P12V_SOC
                    {
                        data = "CPU NB/Soc voltage";
                        break;
                    }
                case 45: // Memory VDDIO12V or CPU VDDP_1056
                    {
                        data = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                        break;
                    }
                case 46: // P65AUX_5V
                    {
                        break;
                    }
                case 47: // CPU P5V_AUX
                    {
                        break;
                    }
                case 48: // Chipset +3V3
                    {
                        break;
                    }
                case 33: // CPU Fan Thershold
                    {
                        break;
                    }
                case 59: // CPU fan bank1 control
                    {
                        data = "CPU fan 1";
                        break;
                    }
                case 60: // CPU fan bank2 control
                    {
                        break;
                    }
                case 61: // SYS fan bank1 control
                    {
                        data = "SYS fan 1";
                        break;
                    }
                case 62: // SYS fan bank2 control
                    {
                        break;
                    }
                case 63: // SYS fan bank3 control
                    {
                        break;
                    }
                case 64: // SYS fan bank4 control
                    {
                        break;
                    }
                case 65: // SYS fan bank5 control
                    {
                        break;
                    }
                case 70:// CPU fan bank control
                    {
                        data = "1";
                        break;
                    }
                case 76:    // Front fan bank control
                    {
                        data = "1";
                        break;
                    }
                case 77:    // Rear fan bank control
                    {
                        // The rear fan item is "1" only when neither the board string nor the CPU
                        // string tested here is present.
                        data = (((!sMB.Contains("A320")) && (!MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")))) ? "1" : "";
                        break;
                    }
                case 79:    // Aunxiliary fan bank control
                    {
                        break;
                    }
                case 81:    // CPU Thermal
                    {
                        data = "CPU";
                        break;
                    }
                case 93:    //VRM fan
                    {
                        break;
                    }
                case 82:    // SYS Thermal
                    {
                        data = "System";
                        break;
                    }
                case 83:    // VRM Thermal
                    {
                        data = "";
                        break;
                    }
                case 96:    // Realtek Audio
                    {
                        data = "Realtek";
                        break;
                    }
                case 97:    // CPU MOS Thermal
                    {
                        break;
                    }
                case 99:    // Realtek Audio
                    {
                        data = "Realtek";
                        break;
                    }
                case 109: // DDR5
                    {
                        data = "1";
                        break;
                    }
                case 111: // BIOS Newest
                    {
                        Byte btmp = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        // Item 111 is "1" exactly when bit 7 of the get_NewBios value is set,
                        // because the shift binds before the mask.
                        data = ((btmp >> 7 & 1) == 1) ? "1" : "";
                        break;
                    }
                case 110: // TaiChi support
                    {
                        Byte btmp = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        // Masking with 0x40 and then shifting by 6 tests bit 6 alone.
                        btmp = (byte)(btmp & 0x40);
                        data = ((btmp >> 6 & 1) == 1) ? "1" : "";
                        break;
                    }
                default:
                    break;
            }
            return data;
        }
        /// <summary>
        /// Returns the localized tooltip text for an item from the application resources, or empty
        /// text for items without one; FindResource throws if a key is missing. Items 8 and 45 get
        /// text only for the CPU names that SystemInfor also tests, so tooltips follow item
        /// availability.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string tip="";
            switch (info)
            {
                case 6:     //CPU Core voltage
                    {
                        tip = (string)Application.Current.FindResource("m_CPUCore_V");
                        break;
                    }
                case 7:     //CPU NB/Soc voltage
                    {
                        tip = (string)Application.Current.FindResource("m_CPUNB_Soc");
                        break;
                    }
                case 8:     // CPU VDDP Voltage
                    {
                        tip = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                        break;
                    }
                case 9:     // DRAM Voltage
                    {
                        tip = (string)Application.Current.FindResource("m_DRAM_V");
                        break;
                    }
                case 10:
                    {
                        break;
                    }
                case 11:
                    {
                        break;
                    }
                case 17:
                    break;
                case 18:
                    break;
                case 19:
                    break;
                case 20:
                    break;
                case 21:
                    break;
                case 22:    // DRAM P1V1
                    {
                        break;
                    }
                case 23:    // DRAM P1V1
                    {
                        break;
                    }
                case 42: // CPU P5V_VTT
                    {
                        break;
                    }
                case 43: // Memory 12V
                    {
                        tip = (string)Application.Current.FindResource("m_DRAM_V");
                        break;
                    }
                case 44:
                    {
                        tip = (string)Application.Current.FindResource("m_CPUNB_Soc");
                        break;
                    }
                case 45: // Memory VDDIO12V or CPU VDDP_1056
                    {
                        tip = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                        break;
                    }
                case 46: // P65AUX_5V
                    {
                        break;
                    }
                case 47: // CPU P5V_AUX
                    {
                        break;
                    }
                case 48: // Chipset +3V3
                    {
                        break;
                    }
                case 59: // CPU fan bank1 control
                    {
                        tip = "CPU fan 1";
                        break;
                    }
                case 60: // CPU fan bank2 control
                    {
                        break;
                    }
                case 61: // SYS fan bank1 control
                    {
                        tip = "SYS fan 1";
                        break;
                    }
                case 62: // SYS fan bank2 control
                    {
                        break;
                    }
                case 63: // SYS fan bank3 control
                    {
                        break;
                    }
                case 64: // SYS fan bank4 control
                    {
                        break;
                    }
                case 65: // SYS fan bank5 control
                    {
                        break;
                    }
                case 81:    // CPU Thermal
                    {
                        tip = (string)Application.Current.FindResource("m_CPU");
                        break;
                    }
                case 93:    //VRM fan
                    {
                        break;
                    }
                case 82:    // SYS Thermal
                    {
                        tip = (string)Application.Current.FindResource("m_SYS");
                        break;
                    }
                case 83:    // VRM Thermal
                    {
                        break;
                    }
            }
            return tip;
        }
        /// <summary>
        /// getVol item 1 passes this index to getCMOSFunc and uses the returned status as the GPU
        /// ratio divisor.
        /// </summary>
        public enum EN_CMOSINDEX
        {
            CMOS_GPURATIO = 3000000
        }
    }
}
