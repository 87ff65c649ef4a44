/*
 * Drives one board's voltage, ratio and fan controls. It builds lookup tables that pair each
 * selectable voltage with the raw byte its regulator register takes, reads and writes those
 * registers, and derives the DRAM frequency from CPU-side registers. Voltages are in units of
 * 1/100000 V, so 145000 is 1.45 V. The constructor fills the tables through buildTable, and each
 * table is built only when SystemInfor returns a non-empty label for its item. A table index links
 * the methods: getVolCount lists a table as strings, getVol turns a register byte into an index
 * and value, setVol writes the byte at a chosen index, and getVolDefault, IsWarningLevel and
 * getWarningLevel also work in indices. Last-read values are cached in the m_ fields and returned
 * unchanged when getVol is called without bHWAction.
 */
using CommandCenter.Class;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Board-specific subclass of Mainboard. The vt tables, the m_ cache fields, csFanCtl,
    /// csFanThreshold, read_INI, sMB and nCPUtemp are used here but not declared, so they come from
    /// the base class.
    /// </summary>
    class MS7A33_2 : Mainboard
    {
        /// <summary>
        /// Warning bounds in the same units as the voltage tables. IsWarningLevel compares table
        /// values against the Upper members. getWarningLevel also uses FSB_Lower, Vol5_Lower and
        /// Vol6_Lower to pick a low index.
        /// </summary>
        enum VOLTAGE_THRESHOLD
        {
            /// <summary>
            /// The FSB pair is cast to float and looked up in vt.FSB, so each bound must equal a
            /// table entry exactly to be found. If it is missing, getWarningLevel falls back to the
            /// first or last index.
            /// </summary>
            FSB_Upper = 110,
            FSB_Lower = 100,

            /// <summary>
            /// Compared with &gt;= in IsWarningLevel. In the Vol1 table, which rises from 90000 in
            /// steps of 1250, the first flagged entry is 145000 itself, at index 45.
            /// </summary>
            Vol1_Upper = 145000,//1.45,
            Vol1_Lower = 0,

            Vol2_Upper = 999999,
            Vol2_Lower = 0,

            Vol3_Upper = 120000,// 1.2,
            Vol3_Lower = 0,

            Vol4_Upper = 146000,//1.46,
            Vol4_Lower = 0,

            /// <summary>
            /// Vol5 and Vol6 are the items whose Lower bound is read: getWarningLevel picks both a
            /// minimum and a maximum index for their tables from these pairs.
            /// </summary>
            Vol5_Upper = 180700,//1.807,
            Vol5_Lower = 81000,//0.81,

            Vol6_Upper = 247100,
            Vol6_Lower = 110800,//1.108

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
        };

        /// <summary>
        /// Pairs of device address (_SLV) and register (_PORT) handed to ByteRead and ByteWrite.
        /// Several names share one value, which C# enums allow, so casting a number back to this
        /// enum does not identify a single member.
        /// </summary>
        enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,

            /// <summary>
            /// VOL1 is controlled through two registers on one device. Register 0, written in the
            /// code as VOL1_PORT - VOL1_PORT, carries an enable bit 0x20, and register VOL1_PORT
            /// holds the level byte.
            /// </summary>
            VOL1_SLV = 0x40,
            VOL1_PORT = 0x13,

            /// <summary>
            /// Uses the same device address as VOL1. Its enable bit sits in register 0x20, which
            /// getVol and SetNBVol pass as a literal rather than through this enum.
            /// </summary>
            VOL2_SLV = 0x40,
            VOL2_PORT = 0x32,

            VOL3_SLV = 0x26,
            VOL3_PORT = 0x01,

            VOL4_SLV = 0x26,
            VOL4_PORT = 0x03,

            VOL5_SLV = 0x50,
            VOL5_PORT = 0x2,

            VOL6_SLV = 0xFF,
            VOL6_PORT = 0xFF,

            /// <summary>
            /// The REFVOL entries feed getVol and setVol items 17 to 23. REFVOL2 and REFVOL3 are
            /// two registers on one device, and both are decoded with the DDRRef2 table.
            /// </summary>
            REFVOL1_SLV = 0x28,
            REFVOL1_PORT = 0x3,

            REFVOL2_SLV = 0x28,
            REFVOL2_PORT = 0x1,

            REFVOL3_SLV = 0x28,
            REFVOL3_PORT = 0x2,

            REFVOL4_SLV = 0x24,
            REFVOL4_PORT = 0x2,

            REFVOL5_SLV = 0x20,
            REFVOL5_PORT = 0x3,

            REFVOL6_SLV = 0x20,
            REFVOL6_PORT = 0x1,

            REFVOL7_SLV = 0x20,
            REFVOL7_PORT = 0x2,

            REFVOL8_SLV = 0x20,
            REFVOL8_PORT = 0x3,

            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 0x3,

            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 0x1,

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A,
        };

        /// <summary>
        /// Text of a manually chosen GPU clock ending in "MHz". getVol item 1 strips that suffix
        /// and parses the number, but only when getCMOSFunc gives no usable ratio and the text is
        /// neither empty nor the localized Auto label.
        /// </summary>
        string GPUEngine = "";
        /// <summary>
        /// Set once the Vol4 lists are filled. buildTable(9) and buildRefVolTable2 both call
        /// buildVolTable4, and this flag makes only the first call add entries.
        /// </summary>
        bool bBuildVol4 = false;
        /// <summary>
        /// Guards bBuildVol4 and the Vol4 list fills. The constructor runs buildTable iterations
        /// concurrently, so two threads can reach buildVolTable4 at the same time.
        /// </summary>
        object thisLock = new object();
        /// <summary>
        /// Builds the tables for items 0 to 31 and then adjusts nCPUtemp from the CPU fan mode.
        /// read_INI is set before the table loop; getVol and setVol item 6 later use it for the
        /// VOL/CPU key.
        /// </summary>
        public MS7A33_2()
            : base()
        {            
            // The config file path is built by appending a fixed relative path to
            // MOTHERBOARD_VARIABLE.strWindir, so that string must end with a separator.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\" + "MSICTL.cfg");
            // Parallel.For runs buildTable(0) to buildTable(31) on pool threads in no fixed order,
            // logging each SYSTEMINFOR name first. Each index fills its own lists, except that 9
            // and 18 both reach buildVolTable4, which is why that method locks. Indices with no
            // case in buildTable, and items whose label is empty, leave their tables empty.
            Parallel.For(0, 32, (i) => { Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false); buildTable(i); });

            // Reads the fan mode for nCPUFan_Bank and keys on its low four bits. 0x2 sets nCPUtemp
            // to 145, 0x8 sets it to 9, and any other value leaves the inherited nCPUtemp
            // untouched; a mode byte of 0x32, for example, masks to 0x2.
            byte reg = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0);
            switch ((byte)(reg & 0xF))
            {
                case 0x2:
                    nCPUtemp = 145;
                    break;
                case 0x8:
                    nCPUtemp = 9;
                    break;
            }
        }

        /// <summary>
        /// Returns the DRAM frequency as an int and reports the chosen multiplier through ratio.
        /// Each case sets ratio and computes (ratio * 2 * base + offset) * blck / 10000, where base
        /// is 10000 with offset 0, or 13333 with offset 5. The cast to int truncates. The register
        /// source depends on whether the CPU name contains the first tested substring.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int frequency = 0;
            // This branch reads the memory clock code from PCI configuration space after writing
            // the 0x10c register. The local classification below only decides which value and
            // which read offset the zero-code retry uses.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                // cpuid[0] from CPUID with argument 1 is masked with 0x00FF0F30 and compared
                // against five fixed values, setting a local number from 1 to 4. Any other result,
                // or a null array, leaves it 0.
                uint[] cpuid = new uint[4];
                Class_MSICPUService.CPUID(ref cpuid, 1);
                int nBristol = 0;

                uint val = 0;
                if (cpuid != null)
                    val = cpuid[0] & 0x00FF0F30;
                if (val == 0x610F00U)
                    nBristol = 1;
                else if (val == 0x610F10U)
                    nBristol = 2;
                else if (val == 0x630F00U || val == 0x630F10U)
                    nBristol = 3;
                else if (val == 0x700F00U)
                    nBristol = 4;

                // Clears the low three bits of the 0x10c register and writes it back before
                // reading the clock code at offset 0x94. tmpVal keeps this cleared value so the
                // retry below can OR a new low value into it.
                uint tmpVal = Class_PELRAVELCommService.readPCICFG(0, 1, 0x18, 0x10c);
                tmpVal &= 0xF8;
                Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10c, tmpVal);
                uint mem_freq = 0;
                mem_freq = Class_PELRAVELCommService.readPCICFG(0, 0x2, 0x18, 0x94);
                // Only the low five bits form the code the switch matches.
                mem_freq = (byte)(mem_freq & 0x1F);

                // A zero code triggers one retry. The low bits of 0x10c become 3 and offset 0x94
                // is read again, or, when the local number is 2, they become 1 and offset 0x194 is
                // read instead. The retry result is masked to five bits; a second zero matches no
                // case.
                if (mem_freq == 0)
                {
                    if (nBristol != 2)
                    {
                        tmpVal |= 3;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10c, tmpVal);
                        mem_freq = Class_PELRAVELCommService.readPCICFG(0, 0x2, 0x18, 0x94);
                    }
                    else
                    {
                        tmpVal |= 1;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10c, tmpVal);
                        mem_freq = Class_PELRAVELCommService.readPCICFG(0, 0x2, 0x18, 0x194);
                    }
                    mem_freq = (uint)(mem_freq & 0x1F);
                }

                try
                {
                    // This switch has no default. A code not listed leaves frequency at 0 and
                    // leaves the caller's ratio as it was passed in.
                    switch (mem_freq)
                    {
                        case 0x2:
                            ratio = 1.0;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 10000 + 0) * blck / 10000.0);
                            break;
                        case 0x4:
                            ratio = 2.5;
                            // Base-13333 cases: code 0x4 with blck 100 gives (2.5 * 2 * 13333 + 5)
                            // * 100 / 10000 = 666.7, which is truncated to 666.
                            frequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x6:
                            ratio = 4.0;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 10000 + 0) * blck / 10000.0);
                            break;
                        case 0xa:
                            ratio = 4.0;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0xe:
                            ratio = 5.0;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x12:
                            ratio = 8.0;
                            // Base-10000 cases reduce to ratio * 2 * blck: code 0x12 with blck 100
                            // gives (8 * 2 * 10000) * 100 / 10000 = 1600.
                            frequency = (int)Convert.ToDouble((ratio * 2 * 10000 + 0) * blck / 10000.0);
                            break;
                        case 0x16:
                            ratio = 7.0;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x19:
                            ratio = 10.5;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 10000 + 0) * blck / 10000.0);
                            break;
                        case 0x1a:
                            ratio = 8.0;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x1f:
                            ratio = 12.0;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 10000 + 0) * blck / 10000.0);
                            break;
                    }
                }
                catch
                {
                    // Any exception raised inside the switch is swallowed and reported as a
                    // frequency of 0.
                    frequency = 0;
                }

            }
            else
            {
                // For other CPUs the clock code comes from READ_SMU at 0x50200, keeping the low
                // seven bits.
                uint mem_freq = 0;
                mem_freq = Class_MSICPUService.READ_SMU(0x50200, 0) & 0x7F;
                // A zero code is read once more from 0x150200 with the same mask. If that is also
                // zero, it reaches the default case below.
                if (mem_freq == 0)
                    mem_freq = Class_MSICPUService.READ_SMU(0x150200, 0) & 0x7F;
                try
                {
                    // Unlike the first switch, this one has a default, so every code yields a
                    // positive frequency for a positive blck.
                    switch (mem_freq)
                    {
                        case 0x14:
                            ratio = 5.0;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x18:
                            ratio = 8.0;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 10000 + 0) * blck / 10000.0);
                            break;
                        case 0x1c:
                            ratio = 7.0;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x20:
                            ratio = 8.0;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x24:
                            ratio = 12.0;
                            // Code 0x24 with blck 100: ratio 12 gives (12 * 2 * 10000) * 100 /
                            // 10000 = 2400.
                            frequency = (int)Convert.ToDouble((ratio * 2 * 10000 + 0) * blck / 10000.0);
                            break;
                        case 0x28:
                            ratio = 10.0;
                            // Code 0x28 with blck 100: (10 * 2 * 13333 + 5) * 100 / 10000 =
                            // 2666.65, which is truncated to 2666.
                            frequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x29:
                            ratio = 10.25;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x2a:
                            ratio = 14.0;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 10000 + 0) * blck / 10000.0);
                            break;
                        case 0x2b:
                            ratio = 10.75;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x2c:
                            ratio = 11.0;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x2d:
                            ratio = 15.0;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 10000 + 0) * blck / 10000.0);
                            break;
                        case 0x2e:
                            ratio = 11.5;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x2f:
                            ratio = 11.75;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x30:
                            ratio = 16.0;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 10000 + 0) * blck / 10000.0);
                            break;
                        case 0x31:
                            ratio = 12.25;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x32:
                            ratio = 12.5;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x33:
                            ratio = 17.0;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 10000 + 0) * blck / 10000.0);
                            break;
                        case 0x34:
                            ratio = 13.0;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x35:
                            ratio = 13.25;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x36:
                            ratio = 18.0;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 10000 + 0) * blck / 10000.0);
                            break;
                        case 0x37:
                            ratio = 13.75;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x38:
                            ratio = 14.0;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x39:
                            ratio = 19.0;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 10000 + 0) * blck / 10000.0);
                            break;
                        case 0x3a:
                            ratio = 14.5;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x3b:
                            ratio = 14.75;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x3c:
                            ratio = 20.0;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 10000 + 0) * blck / 10000.0);
                            break;
                        case 0x3d:
                            ratio = 15.25;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x3e:
                            ratio = 15.0;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 0x3F:
                            ratio = 21.0;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 10000 + 0) * blck / 10000.0);
                            break;
                        // Unlisted codes, including a zero from both reads, are treated as ratio 8
                        // on the 13333 base. With blck 100 that is (213328 + 5) * 100 / 10000 =
                        // 2133.33, giving 2133.
                        default:
                            ratio = 8.0;
                            frequency = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                    }
                }
                catch
                {
                    frequency = 0;
                }
            }

            return frequency;
        }

        /// <summary>
        /// Fills csItem with the display strings for item Vol and returns how many table entries
        /// were formatted. The list is cleared first and entry i is inserted at position i, so the
        /// strings keep table order. Items with no case, or with an empty table, return 0 and an
        /// empty list.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            csItem.Clear();

            int count = 0;
            string tmp;

            switch (Vol)
            {
                // GPU ratios are shown with one decimal. Item 4 uses two decimals for CPU
                // multipliers and item 5 one decimal for FSB values.
                case 0:
                    count = vt.GPURatio.Count();
                    for (int i = 0; i < count; i++)
                    {
                        tmp = System.String.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    count = vt.Multiplier.Count();
                    for (int i = 0; i < count; i++)
                    {
                        tmp = System.String.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case 5:
                    count = vt.FSB.Count();
                    for (int i = 0; i < count; i++)
                    {
                        tmp = System.String.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case 6:
                    count = vt.Vol1.Count();
                    for (int i = 0; i < count; i++)
                    {
                        // The -1 value is the Auto entry that buildVolTable1 puts at index 0. It
                        // is shown as the localized m_Auto resource rather than as a number.
                        if (vt.Vol1[i] == -1)
                            tmp = string.Format(Application.Current.FindResource("m_Auto").ToString());
                        else
                            tmp = System.String.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case 7:
                    count = vt.Vol2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            tmp = string.Format(Application.Current.FindResource("m_Auto").ToString());
                        else
                            tmp = System.String.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case 8:
                    count = vt.Vol3.Count();
                    for (int i = 0; i < count; i++)
                    {
                        tmp = System.String.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case 9:
                    count = vt.Vol4.Count();
                    for (int i = 0; i < count; i++)
                    {
                        tmp = System.String.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case 10:
                    count = vt.Vol5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        tmp = System.String.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case 11:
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
                    count = vt.DDRRef.Count();
                    for (int i = 0; i < count; i++)
                    {
                        tmp = System.String.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;
                // Items 18 and 19 share the DDRRef2 table, so both channel lists offer identical
                // choices.
                case 18:
                case 19:
                    count = vt.DDRRef2.Count();
                    for (int i = 0; i < count; i++)
                    {
                        tmp = System.String.Format("{0:0.0000}", vt.DDRRef2[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;
                // These items reuse the DDRRef table built for item 17; buildTable has no case of
                // its own for 20, 24, 25 or 26.
                case 20:
                case 24:
                case 25:
                case 26:
                    count = vt.DDRRef.Count();
                    for (int i = 0; i < count; i++)
                    {
                        tmp = System.String.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case 21:
                    count = vt.DDRRef5.Count();
                    for (int i = 0; i < count; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            tmp = string.Format(Application.Current.FindResource("m_Auto").ToString());
                        else
                            tmp = System.String.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case 22:
                    count = vt.DDRRef6.Count();
                    for (int i = 0; i < count; i++)
                    {
                        tmp = System.String.Format("{0:0.0000}", vt.DDRRef6[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case 23:
                    count = vt.DDRRef7.Count();
                    for (int i = 0; i < count; i++)
                    {
                        tmp = System.String.Format("{0:0.0000}", vt.DDRRef7[i] / 100000.0);
                        csItem.Insert(i, tmp);
                    }
                    break;
                case 59:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                    // Fan items list the csFanCtl percentage strings. count is not set on this
                    // path, so the caller receives the strings together with a return value of 0.
                    for (int i = 0; i < csFanCtl.Count; i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
                default:
                    break;
            }

            return count;
        }

        /// <summary>
        /// Returns the current value of item Vol in volts and its table index through pos1. With
        /// bHWAction true the item's hardware is read and its m_ field updated. With bHWAction
        /// false, or when the item's label is empty, the last cached m_ value is returned.
        /// Register-backed items look the byte up in the item's ToSMBVal list to get an index, then
        /// take the value at that index.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 starts at 0, so items that skip the hardware read report index 0. A byte not
            // found in a ToSMBVal list sets pos1 to -1 and leaves the m_ field unchanged.
            pos1 = 0;
            float volt = 0;

            byte reg = 0;
            switch (Vol)
            {
                case 1:
                    // The two ifs nest without braces: both must hold for the block below to run,
                    // while the assignment to volt after the block always runs.
                    if(bHWAction)
                    if (SystemInfor((int)SYSTEMINFOR.GPU_Engine, 0) != "")
                    {
                        try
                        {
                            string tmp = "";
                            // getCMOSFunc with READ_GPU_Ratio supplies the GPU ratio. tmp is then
                            // replaced with GPUEngine, so the text fallback below uses the field
                            // rather than what getCMOSFunc wrote.
                            int ratio = getCMOSFunc((int)CMOS_ACTION.READ_GPU_Ratio, ref tmp, false);
                            tmp = GPUEngine;

                            // A ratio of 0x7F, or one not above zero, counts as no ratio and drops
                            // to the text and driver fallbacks.
                            if (ratio != 0x7F && ratio > 0)
                            {
                                uint[] cpuid = new uint[4];
                                Class_MSICPUService.CPUID(ref cpuid, 1);
                                int nBristol = 0;

                                uint val = 0;
                                if (cpuid != null)
                                {
                                    val = cpuid[0] & 0x00FF0F30;
                                }
                                if (val == 0x610F00U)
                                    nBristol = 1;
                                else if (val == 0x610F10U)
                                    nBristol = 2;
                                else if (val == 0x630F00U || val == 0x630F10U)
                                    nBristol = 3;
                                else if (val == 0x700F00U)
                                    nBristol = 4;


                                uint data = 0xC001400C;
                                uint d1 = Class_MSICPUService.READ_SMU(data, 0);

                                // Bits 13 to 18 of the value READ_SMU returns for 0xC001400C form
                                // FID. v1 is (FID + 16) multiplied by getCPUClock(true).
                                uint FID = (d1 >> 13) & 0x3F;
                                float v1 = (FID + 16) * (float)getCPUClock(true);

                                uint DID = 0;
                                DID = (Class_MSICPUService.READ_SMU(0xC00160D8, 0) & 0xFE000000) >> 25;
                                // iS holds the quotient scaled by 100 so the next two steps round
                                // it to the nearest whole number. With v1 2400 and ratio 9, 2400 *
                                // 10000 / 225 = 106666; its last two digits, 66, are at least 50,
                                // so 100 is added and 106766 / 100 gives 1067. With ratio 48 the
                                // result is exactly 200.
                                int iS = (int)v1 * 10000 / (ratio * 25);
                                if (iS % 100 >= 50)
                                    iS += 100;
                                iS /= 100;

                                // The rounded quotient is scaled by VOLT_UNIT before it is cached.
                                m_GPUFrequency = iS * VOLT_UNIT;
                            }
                            else if (!tmp.Equals((string)Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(tmp))
                            {
                                // Text path: "1200MHz" becomes 1200 and is stored multiplied by
                                // 100000, which the final division in this method removes, so the
                                // call returns 1200.
                                tmp = tmp.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(tmp) * 100000f;
                            }
                            else
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000f;
                        }
                        catch
                        {
                            // A failure in any of the three paths, such as text that float.Parse
                            // cannot read, caches 0.
                            m_GPUFrequency = 0;
                        }
                    }
                    // Returns the cached value divided by 100000, whether or not the block above
                    // ran.
                    volt = m_GPUFrequency;
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    break;
                case 5:
                    break;
                case 6:
                    if (bHWAction)
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Core, 0) != "")
                    {

                        // Until setVol item 6 writes "on" under VOL/CPU in the config file, the
                        // core voltage comes from BIOS settings rather than from the regulator.
                        // Once the key is "on", the regulator is read directly.
                        if (read_INI.IniReadValue("VOL", "CPU") != "on")
                        {
                            // Captures bFirstGetVol before the BIOS block clears it. The extra ×10
                            // lookup below therefore runs only on the call that actually read the
                            // BIOS.
                            bool bBIOSRead = bFirstGetVol;
                            // Without bSupportRaven the BIOS is not consulted and the item reports
                            // Auto (-1), which is index 0 in the Vol1 table.
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                // BIOS reads happen once per instance. Later calls keep the m_Vol1
                                // found the first time and only recompute pos1.
                                if (bFirstGetVol)
                                {
                                    List<string> dat_val = new List<string>();
                                    bool bVcore1 = false, bVcore2 = false, bVcore3 = false;
                                    bool mm_b1 = false, mm_b2 = false, mm_b3 = false;
                                    bool mm1 = false;
                                    string mm0 = "0";
                                    string mm01 = "0";
                                    string mm02 = "0";

                                    string mm10 = "0";
                                    string mm11 = "0";
                                    string mm12 = "0";
                                    // Queries the override setting first. The flag it sets decides
                                    // whether override entries 2 to 4 or plain core voltage
                                    // entries 1 to 3 are read next, with a short wait between
                                    // calls.
                                    string mm_m0 = Class_MSIBIOSDataService.GetBIOSC(ref dat_val, "Override CPU Core Voltage", "Overclocking", ref mm1, "", "", 1);
                                    // Join with a timeout on the current thread cannot see that
                                    // thread end, so it returns after the timeout and acts as a
                                    // pause of about 50 ms.
                                    Thread.CurrentThread.Join(50);
                                    if (mm1)
                                    {
                                        mm10 = Class_MSIBIOSDataService.GetBIOSC(ref dat_val, "Override CPU Core Voltage", "Overclocking", ref mm_b1, "false", "false", 2);
                                        Thread.CurrentThread.Join(50);
                                        mm11 = Class_MSIBIOSDataService.GetBIOSC(ref dat_val, "Override CPU Core Voltage", "Overclocking", ref mm_b2, "false", "false", 3);
                                        Thread.CurrentThread.Join(50);
                                        mm12 = Class_MSIBIOSDataService.GetBIOSC(ref dat_val, "Override CPU Core Voltage", "Overclocking", ref mm_b3, "false", "false", 4);
                                    }
                                    else
                                    {
                                        mm0 = Class_MSIBIOSDataService.GetBIOSC(ref dat_val, "CPU Core Voltage", "Overclocking", ref bVcore1, "", "", 1);
                                        Thread.CurrentThread.Join(100);
                                        mm01 = Class_MSIBIOSDataService.GetBIOSC(ref dat_val, "CPU Core Voltage", "Overclocking", ref bVcore2, "false", "false", 2);
                                        Thread.CurrentThread.Join(100);
                                        mm02 = Class_MSIBIOSDataService.GetBIOSC(ref dat_val, "CPU Core Voltage", "Overclocking", ref bVcore3, "false", "false", 3);
                                        Thread.CurrentThread.Join(100);
                                    }

                                    // If any query reported a hit, the first string that is
                                    // neither "0" nor "Auto" wins. The order checked is plain
                                    // entries 1, 2 and 3, then override entries 1, 2, 3 and 4; the
                                    // winning string's integer value times 10 becomes m_Vol1. No
                                    // hit, or only "0" and "Auto" strings, gives 0.
                                    if (bVcore1 || bVcore2 || bVcore3 || mm1 || mm_b1 || mm_b2 || mm_b3)
                                    {
                                        if (!mm0.Equals(@"0") && (!mm0.Equals(@"Auto")))
                                            m_Vol1 = Class_LogMessage.StringToInt(mm0) * 10;
                                        else if (!mm01.Equals(@"0") && (!mm01.Equals(@"Auto")))
                                            m_Vol1 = Class_LogMessage.StringToInt(mm01) * 10;
                                        else if (!mm02.Equals(@"0") && (!mm02.Equals(@"Auto")))
                                            m_Vol1 = Class_LogMessage.StringToInt(mm02) * 10;
                                        else if (!mm_m0.Equals(@"0") && (!mm_m0.Equals(@"Auto")))
                                            m_Vol1 = Class_LogMessage.StringToInt(mm_m0) * 10;
                                        else if (!mm10.Equals(@"0") && (!mm10.Equals(@"Auto")))
                                            m_Vol1 = Class_LogMessage.StringToInt(mm10) * 10;
                                        else if (!mm11.Equals(@"0") && (!mm11.Equals(@"Auto")))
                                            m_Vol1 = Class_LogMessage.StringToInt(mm11) * 10;
                                        else if (!mm12.Equals(@"0") && (!mm12.Equals(@"Auto")))
                                            m_Vol1 = Class_LogMessage.StringToInt(mm12) * 10;
                                        else
                                            m_Vol1 = 0;
                                    }
                                    else
                                        m_Vol1 = 0;
                                    bFirstGetVol = false;
                                }
                            }
                            else
                                m_Vol1 = -1;

                            // The value is looked up in the Vol1 table to give pos1. 0 is not in
                            // the table, so a BIOS miss yields a pos1 of -1.
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                            // A positive value not found gets one more ×10. If the string converts
                            // to 1350, m_Vol1 is 13500, which is not found, then 135000, which is
                            // found at index 37 (the Auto entry followed by 90000 + 36 × 1250).
                            if (bBIOSRead && m_Vol1 > 0 && pos1 < 0)
                            {
                                m_Vol1 = m_Vol1 * 10;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                        else
                        {
                            // Regulator path: register 0 on VOL1_SLV holds the enable bit 0x20,
                            // which SetVCore sets for any non-Auto choice.
                            reg = Convert.ToByte(Class_MSISMBService.ByteRead(
                                           (int)DEVICE_SLAVE_ADDRESS.VOL1_SLV,
                                           (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT - (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT));
                            // The assignment keeps only bit 5 and the shift tests it. When it is
                            // set, the level byte is read and looked up in Vol1ToSMBVal, whose
                            // indices line up with Vol1.
                            if (((reg = (byte)(reg & 0x20)) >> 5) == 1)
                            {
                                reg = Convert.ToByte(Class_MSISMBService.ByteRead(
                                    (int)DEVICE_SLAVE_ADDRESS.VOL1_SLV,
                                    (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT));

                                pos1 = vt.Vol1ToSMBVal.IndexOf(reg);

                                if (pos1 >= 0 && pos1 < vt.Vol1.Count())
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                            else
                            {
                                // A clear bit 5 means Auto, matching SetVCore clearing the bit for
                                // index 0; pos1 becomes the Auto entry's index.
                                m_Vol1 = -1;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                    }
                    volt = m_Vol1;
                    break;
                case 7:
                    if (bHWAction)
                    if (SystemInfor((int)SYSTEMINFOR.CPU_NB_SOC, 0) != "")
                    {
                        // Same scheme as the core voltage, but the enable bit is in register 0x20.
                        // When the bit is clear, m_Vol2 becomes -1 while pos1 stays 0, which is
                        // the Auto entry's index.
                        reg = Convert.ToByte(Class_MSISMBService.ByteRead(
                                                       (int)DEVICE_SLAVE_ADDRESS.VOL2_SLV,
                                                       0x20));
                        if (((reg = (byte)(reg & 0x20)) >> 5) == 1)
                        {
                            reg = Convert.ToByte(Class_MSISMBService.ByteRead(
                                (int)DEVICE_SLAVE_ADDRESS.VOL2_SLV,
                                (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                            pos1 = vt.Vol2ToSMBVal.IndexOf(reg);

                            if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                                m_Vol2 = vt.Vol2[pos1];
                        }
                        else
                            m_Vol2 = -1;
                    }
                    volt = m_Vol2;
                    break;
                case 8:
                    if (bHWAction)
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Vddp_V, 0) != "")
                    {
                        reg = Convert.ToByte(Class_MSISMBService.ByteRead(
                            (int)DEVICE_SLAVE_ADDRESS.VOL3_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        // A raw 0 is read as 0x80, the first byte of the upper segment; with the
                        // default table 0x80 maps to 105000 (1.05 V).
                        if (reg == 0) reg = 0x80;

                        pos1 = vt.Vol3ToSMBVal.IndexOf(reg);

                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    volt = m_Vol3;
                    break;
                case 9:
                    if (bHWAction)
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_Vol, 0) != "")
                    {
                        reg = Convert.ToByte(Class_MSISMBService.ByteRead(
                           (int)DEVICE_SLAVE_ADDRESS.VOL4_SLV,
                           (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        // A raw 0 is treated as 128, which is index 56 in the Vol4 table, value
                        // 136000.
                        if (reg == 0) reg = 128;

                        pos1 = vt.Vol4ToSMBVal.IndexOf(reg);

                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    volt = m_Vol4;
                    break;
                case 10:
                    if (bHWAction)
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VTermDDR, 0) != "")
                    {
                        reg = Convert.ToByte(Class_MSISMBService.ByteRead(
                           (int)DEVICE_SLAVE_ADDRESS.VOL5_SLV,
                           (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        // A raw 128 is folded to 0 because the Vol5 table lists byte 0 and not
                        // 128. Byte 0 is index 20, value 180000.
                        if (reg == 128)
                            reg = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(reg);

                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    volt = m_Vol5;
                    break;
                case 11:
                    if (bHWAction)
                    if (SystemInfor((int)SYSTEMINFOR.VDD2_VRAM, 0) != "")
                    {
                        // The VRAM helper returns an index directly, so no byte lookup is
                        // involved. An out-of-range index leaves m_Vol6 unchanged.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();

                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    volt = m_Vol6;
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
                    if (bHWAction)
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF, 0) != "")
                    {
                        // A raw 128 becomes 0 before the lookup in the DDRRef table, where byte 0
                        // sits at index 126 with value 250000.
                        reg = Convert.ToByte(Class_MSISMBService.ByteRead(
                           (int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV,
                           (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (reg == 128)
                            reg = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(reg);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    volt = m_RefVol1;

                    break;
                case 18:
                    if (bHWAction)
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_CH_A, 0) != "")
                    {
                        reg = Convert.ToByte(Class_MSISMBService.ByteRead(
                           (int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV,
                           (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        // A raw 0 becomes 128 to match DDRRef2, whose upper segment starts at byte
                        // 0x80. setVol does the reverse and writes 0 for a table byte of 0x80.
                        if (reg == 0) reg = 128;

                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(reg);

                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol2 = vt.DDRRef2[pos1];
                    }
                    volt = m_RefVol2;
                    break;
                case 19:
                    if (bHWAction)
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_CH_B, 0) != "")
                    {
                        reg = Convert.ToByte(Class_MSISMBService.ByteRead(
                           (int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV,
                           (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (reg == 0) reg = 128;

                        // Channel B reads its own register but decodes it with DDRRef2, the same
                        // table getVolCount and setVol use for item 19.
                        pos1 = vt.DDRRef2ToSMBVal.IndexOf(reg);

                        if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                            m_RefVol3 = vt.DDRRef2[pos1];
                    }
                    volt = m_RefVol3;
                    break;
                case 20:
                    if (bHWAction)
                    if (SystemInfor((int)SYSTEMINFOR.CPU_SOC, 0) != "")
                    {
                        reg = Convert.ToByte(Class_MSISMBService.ByteRead(
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        // For this item a raw 0x40 is treated as 0 and then decoded with the
                        // DDRRef table shared with item 17.
                        if (reg == 0x40) reg = 0x00;

                        pos1 = vt.DDRRefToSMBVal.IndexOf(reg);

                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    volt = m_RefVol4;
                    break;
                case 21:
                    if (bHWAction)
                    if (SystemInfor((int)SYSTEMINFOR.Reference_Voltage_5, 0) != "")
                    {
                    }
                    // No register is read for this item; the cached m_RefVol5 is returned as is.
                    volt = m_RefVol5;
                    break;
                case 22:
                    if (bHWAction)
                    if (SystemInfor((int)SYSTEMINFOR.Reference_Voltage_6, 0) != "")
                    {
                        reg = Convert.ToByte(Class_MSISMBService.ByteRead(
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (reg == 128)
                            reg = 0;
                        pos1 = vt.DDRRef6ToSMBVal.IndexOf(reg);

                        if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                            m_RefVol6 = vt.DDRRef6[pos1];
                    }
                    volt = m_RefVol6;
                    break;
                case 23:
                    if (bHWAction)
                    if (SystemInfor((int)SYSTEMINFOR.Reference_Voltage_7, 0) != "")
                    {
                        reg = Convert.ToByte(Class_MSISMBService.ByteRead(
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV,
                            (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT));
                        if (reg == 128)
                            reg = 0;
                        pos1 = vt.DDRRef7ToSMBVal.IndexOf(reg);

                        if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                            m_RefVol7 = vt.DDRRef7[pos1];
                    }
                    volt = m_RefVol7;
                    break;
                case 42:
                    if (bHWAction)
                    if (SystemInfor((int)SYSTEMINFOR.VCORE_V, 0) != "")
                    {
                        // Takes a single monitor reading for input 139, with no retry. Like the
                        // items below, it is multiplied by 100 here and divided by 100000 at the
                        // end, so a reading of 1200 returns 1.2.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    volt = m_HWVol1 *100;
                    break;
                case 43:
                    if (bHWAction)
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_V, 0) != "")
                    {
                        // Reads until the value is above zero and gives up after seven reads (acc
                        // 0 to 6). A final non-positive reading is kept as is.
                        int acc = 0;
                        do
                        {
                            // This input's reading is doubled before it is cached. Item 46 doubles
                            // input 140 the same way, while item 44 reads input 140 without
                            // doubling.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (acc > 5)
                                break;
                            acc++;
                        } while (m_HWVol2 <= 0);
                    }
                    volt = m_HWVol2 * 100;
                    break;
                case 44:
                    if (bHWAction)
                    if (SystemInfor((int)SYSTEMINFOR.VCCIO_V, 0) != "")
                    {
                        int acc = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (acc > 5)
                                break;
                            acc++;
                        } while (m_HWVol3 <= 0);
                    }
                    volt = m_HWVol3 * 100;
                    break;
                case 45:
                    if (bHWAction)
                    if (SystemInfor((int)SYSTEMINFOR.VCCIO_DDR_V, 0) != "")
                    {
                        int acc = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (acc > 5)
                                break;
                            acc++;
                        } while (m_HWVol4 <= 0);
                    }
                    volt = m_HWVol4 * 100;
                    break;
                case 46:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.SOC_V, 0) != "")
                        {
                            int acc = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140) * 2;
                                if (acc > 5)
                                    break;
                                acc++;
                            } while (m_HWVol5 <= 0);
                        }
                    volt = m_HWVol5 * 100;
                    break;
                case 47:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.SOC_MISC_V, 0) != "")
                        {
                            int acc = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                if (acc > 5)
                                    break;
                                acc++;
                            } while (m_HWVol6 <= 0);
                        }
                    volt = m_HWVol6 * 100;
                    break;
                case 48:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.IODIE_TEMP, 0) != "")
                        {
                            int acc = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                                if (acc > 5)
                                    break;
                                acc++;
                            } while (m_HWVol7 <= 0);
                        }
                    volt = m_HWVol7 * 100;
                    break;
                case 33:
                    break;
                default:
                    break;
            }
            // Every item ends here, so cached values are always divided by 100000, and items with
            // no case return 0.
            return volt / 100000f;
        }

        /// <summary>
        /// Returns, as a double, the table index of the default choice for item Vol, or -1 when the
        /// item has no default or the value is not in the table. Some items search the value list
        /// and others the byte list, so the default is given either as a voltage or as a register
        /// byte.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double defVol = -1;
            switch (Vol)
            {
                case 4:
                    // The CPU's default ratio is looked up in the multiplier table filled by
                    // CPU.BuildCPURatioTable.
                    defVol = vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
                    break;
                case 6:
                    // Auto is the default for both CPU regulators, and -1 sits at index 0 once the
                    // table is built.
                    defVol = vt.Vol1.IndexOf(-1);
                    break;
                case 7:
                    defVol = vt.Vol2.IndexOf(-1);
                    break;
                case 8:
                    // Byte 128 comes right after the 20 lower entries, so the default is index 20
                    // (105000 with the default table).
                    defVol = vt.Vol3ToSMBVal.IndexOf(128);
                    break;
                case 9:
                    // 121000 is 80000 + 41 × 1000, which is index 41 in the Vol4 table.
                    defVol = vt.Vol4.IndexOf(121000);
                    break;
                case 10:
                    // Byte 0 follows the 20 entries for bytes 148 to 129, so the default is index
                    // 20, value 180000.
                    defVol = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 11:
                    // Entry 200 of Vol6 is (0 × 400 + 90000) × 5 / 3 = 150000.
                    defVol = vt.Vol6.IndexOf(150000);
                    break;
                case 17:
                    // Byte 0 is at index 126, value 250000; item 20 uses the same lookup.
                    defVol = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 18:
                case 19:
                    // 60500 is found only if the DRAM-derived table contains it. With a volDram of
                    // 68000 it is 12000 + 97 × 500, which is index 97.
                    defVol = vt.DDRRef2.IndexOf(60500);
                    break;
                case 20:
                    defVol = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 21:
                    defVol = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
                case 22:
                    // Byte 0 is index 20 in DDRRef6 (value 105000) and index 2 in DDRRef7 (value
                    // 250000).
                    defVol = vt.DDRRef6ToSMBVal.IndexOf(0);
                    break;
                case 23:
                    defVol = vt.DDRRef7ToSMBVal.IndexOf(0);
                    break;
                default:
                    break;
            }
            return defVol;
        }

        /// <summary>
        /// Reports whether the entry at pos in item Vtype's table reaches its bound. pos must be a
        /// valid index, since the List indexer throws otherwise. Items without a case, including 5,
        /// never warn. Items 6 to 9 and 17 to 19 use &gt;=, and items 10, 11 and 20 to 23 use &gt;.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bWarning = false;
            switch (Vtype)
            {
                case 5:
                    break;
                case 6:
                    // Index 45 of Vol1 is 90000 + 44 × 1250 = 145000, which meets Vol1_Upper and
                    // warns; index 44 (143750) does not. The Auto entry, -1, never warns.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bWarning = true;
                    break;
                case 7:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bWarning = true;
                    break;
                case 8:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bWarning = true;
                    break;
                case 9:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bWarning = true;
                    break;
                case 10:
                    // With the strict comparison and 1000-step values, the first flagged Vol5
                    // entry is 181000, at byte 1.
                    if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bWarning = true;
                    break;
                case 11:
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bWarning = true;
                    break;
                case 17:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWarning = true;
                    break;
                case 18:
                case 19:
                    // Both DRAM channel items share this test. In the table built from a volDram
                    // of 68000, every entry from 60500 upward warns.
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bWarning = true;
                    break;
                case 20:
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWarning = true;
                    break;
                case 21:
                    if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWarning = true;
                    break;
                case 22:
                    if (vt.DDRRef6[pos] > (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bWarning = true;
                    break;
                case 23:
                    if (vt.DDRRef7[pos] > (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bWarning = true;
                    break;
                default:
                    break;
            }

            return bWarning;
        }

        /// <summary>
        /// Fills minIndex and maxIndex for item Vtype. maxIndex is the index of the entry that
        /// GetVoltageDiscount ranks first against the item's upper bound. minIndex is 0 except for
        /// items 5, 10 and 11. Items with no case leave both ref values untouched.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case 5:
                    // IndexOf runs twice per bound. A bound missing from vt.FSB falls back to the
                    // first index for the minimum or the last index for the maximum.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ?
                        vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;

                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ?
                        vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;
                case 6:
                    {
                        bool bFirst = true;
                        // The table is sorted by GetVoltageDiscount(bound, value) and the first
                        // element is taken. OrderBy is stable, so among tied entries the earliest
                        // in the table wins. First throws on an empty sequence, so this case
                        // requires a built table.
                        int mV1 = (int)(from p in vt.Vol1 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p) select p).First();
                        maxIndex = vt.Vol1.IndexOf((long)mV1) > -1 ? maxIndex = vt.Vol1.IndexOf((long)mV1) : maxIndex = 0;
                        bFirst = false;
                        {
                            minIndex = 0;
                        }
                    }
                    break;
                case 7:
                    {
                        bool bFirst = true;
                        // The NB item has no search: maxIndex is fixed at 0.
                        maxIndex = 0;
                        bFirst = false;
                        {
                            minIndex = 0;
                        }
                    }
                    break;
                case 8:
                    {
                        bool bFirst = true;
                        int vol2 = (int)(from p in vt.Vol3 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p) select p).First();
                        maxIndex = vt.Vol3.IndexOf((long)vol2) > -1 ? maxIndex = vt.Vol3.IndexOf((long)vol2) : maxIndex = 0;
                        bFirst = false;
                        {
                            minIndex = 0;
                        }
                    }
                    break;
                case 9:
                    {
                        bool bFirst = true;
                        int vol3 = (int)(from p in vt.Vol4 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p) select p).First();
                        maxIndex = vt.Vol4.IndexOf((long)vol3) > -1 ? maxIndex = vt.Vol4.IndexOf((long)vol3) : maxIndex = 0;
                        bFirst = false;
                        {
                            minIndex = 0;
                        }
                    }
                    break;
                case 10:
                    {
                        bool bFirst = true;
                        int vol4 = (int)(from p in vt.Vol5 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p) select p).First();
                        maxIndex = vt.Vol5.IndexOf((long)vol4) > -1 ? maxIndex = vt.Vol5.IndexOf((long)vol4) : maxIndex = 0;
                        bFirst = true;
                        {
                            // Vol5, and Vol6 below, also derive minIndex this way, ranking entries
                            // against their Lower bounds.
                            vol4 = (int)(from p in vt.Vol5 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Lower, p) select p).First();
                            minIndex = vt.Vol5.IndexOf((long)vol4) > -1 ? minIndex = vt.Vol5.IndexOf((long)vol4) : minIndex = 0;
                        }
                    }
                    break;
                case 11:
                    {
                        bool bFirst = true;
                        int vol5 = (int)(from p in vt.Vol6 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p) select p).First();
                        maxIndex = vt.Vol6.IndexOf((long)vol5) > -1 ? maxIndex = vt.Vol6.IndexOf((long)vol5) : maxIndex = 0;
                        bFirst = true;
                        {
                            vol5 = (int)(from p in vt.Vol6 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Lower, p) select p).First();
                            minIndex = vt.Vol6.IndexOf((long)vol5) > -1 ? minIndex = vt.Vol6.IndexOf((long)vol5) : minIndex = 0;
                        }
                    }
                    break;
                case 17:
                    {
                        bool bFirst = true;
                        // Items 17 and 20 both search DDRRef against RefVol_Upper, so they get the
                        // same maxIndex.
                        int vol6 = (int)(from p in vt.DDRRef orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p) select p).First();
                        maxIndex = vt.DDRRef.IndexOf((long)vol6) > -1 ? maxIndex = vt.DDRRef.IndexOf((long)vol6) : maxIndex = 0;
                        bFirst = false;
                        {
                            minIndex = 0;
                        }
                    }
                    break;
                case 18:
                case 19:
                    {
                        bool bFirst = true;
                        int vol7 = (int)(from p in vt.DDRRef2 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol2_Upper, p) select p).First();
                        maxIndex = vt.DDRRef2.IndexOf(vol7) > -1 ? maxIndex = vt.DDRRef2.IndexOf(vol7) : maxIndex = 0;
                        bFirst = false;
                        {
                            minIndex = 0;
                        }
                    }
                    break;
                case 20:
                    {
                        bool bFirst = true;
                        int vol7 = (int)(from p in vt.DDRRef orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p) select p).First();
                        maxIndex = vt.DDRRef.IndexOf((long)vol7) > -1 ? maxIndex = vt.DDRRef.IndexOf((long)vol7) : maxIndex = 0;
                        bFirst = false;
                        {
                            minIndex = 0;
                        }
                    }
                    break;
                case 21:
                    {
                        bool bFirst = true;
                        int vol8 = (int)(from p in vt.DDRRef5 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p) select p).First();
                        maxIndex = vt.DDRRef5.IndexOf((long)vol8) > -1 ? maxIndex = vt.DDRRef5.IndexOf((long)vol8) : maxIndex = 0;
                        bFirst = false;
                        {
                            minIndex = 0;
                        }
                    }
                    break;
                case 22:
                    {
                        bool bFirst = true;
                        int vol9 = (int)(from p in vt.DDRRef6 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol6_Upper, p) select p).First();
                        maxIndex = vt.DDRRef6.IndexOf((long)vol9) > -1 ? maxIndex = vt.DDRRef6.IndexOf((long)vol9) : maxIndex = 0;
                        bFirst = false;
                        {
                            minIndex = 0;
                        }
                    }
                    break;
                case 23:
                    {
                        bool bFirst = true;
                        int vol10 = (int)(from p in vt.DDRRef7 orderby GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol7_Upper, p) select p).First();
                        maxIndex = vt.DDRRef7.IndexOf((long)vol10) > -1 ? maxIndex = vt.DDRRef7.IndexOf((long)vol10) : maxIndex = 0;
                        bFirst = false;
                        {
                            minIndex = 0;
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds the core voltage table. Index 0 is Auto (-1, byte 255), followed by bytes 104
        /// down to 0 in steps of 2, whose values rise from 90000 to 155000 by 1250. That gives 54
        /// entries in each list. The two lists must stay the same length because getVol and
        /// SetVCore share one index between them.
        /// </summary>
        void buildVolTable1()
        {
            long nMaxIndex = 104, nMinIndex = 0, nMinVal = 90000, nMaxVal = 155000;
            vt.Vol1.Add(-1);
            vt.Vol1ToSMBVal.Add(255);
            for (int i = (int)nMaxIndex; i >= (int)nMinIndex; i -= 2)
            {
                vt.Vol1ToSMBVal.Add((byte)i);
                // Linear map from byte to value: 65000 / 104 is exactly 625 per byte, so byte 32
                // gives 90000 + 72 × 625 = 135000.
                vt.Vol1.Add(nMinVal + Math.Abs(((i - nMaxIndex) * (nMaxVal - nMinVal) / (nMinIndex - nMaxIndex))));
            }
        }

        /// <summary>
        /// NB table: Auto first, then bytes 0x68 down to 0x28 in steps of 2, with values from 90000
        /// to 130000 in steps of 1250 (625 per byte), 34 entries in all.
        /// </summary>
        void buildVolTable2()
        {
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(255);
            for (int i = 0x68; i >= 0x28; i -= 2)
            {
                vt.Vol2ToSMBVal.Add((byte)i);
                vt.Vol2.Add(90000 + Math.Abs(((i - 0x68) * 40000L / -64)));
            }
        }

        /// <summary>
        /// Two segments joined into one list: bytes counting down from lowerMax to lowerMin for the
        /// low voltages, then bytes from 0x80 upward for the high ones, each at 1000 per byte. By
        /// default, bytes 20 to 1 give 85000 to 104000 and bytes 128 to 173 give 105000 to 150000,
        /// 66 entries in all.
        /// </summary>
        void buildVolTable3()
        {
            long lowerMax = 20;
            long lowerMin = 1;
            long lowerMaxValue = 85000;
            long lowerMinValue = 104000;

            long upperMin = 0x80;
            long upperMax = 173;
            long upperMinValue = 105000;
            long upperMaxValue = 150000;

            // When the CPU name contains either tested substring, the low segment shrinks to bytes
            // 5 to 1 (85000 to 89000) and the high segment runs from byte 128 to 188 (90000 to
            // 150000).
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                lowerMax = 5;
                lowerMin = 1;
                lowerMaxValue = 85000;
                lowerMinValue = 89000;

                upperMin = 0x80;
                upperMax = 188;
                upperMinValue = 90000;
                upperMaxValue = 150000;
            }

            for (int i = (int)lowerMax; i >= lowerMin; i--)
            {
                vt.Vol3ToSMBVal.Add((int)i);
                // Byte 20 maps to 85000, and byte 1 maps to 85000 + (1 - 20) × 19000 / (1 - 20) =
                // 104000.
                vt.Vol3.Add(lowerMaxValue + Math.Abs(((i - lowerMax) * (lowerMinValue-lowerMaxValue) / (lowerMin - lowerMax))));
            }

            for (int i = (int)upperMin; i <= upperMax; i++)
            {
                vt.Vol3ToSMBVal.Add((int)i);
                vt.Vol3.Add(upperMinValue + Math.Abs(((i - upperMin) * (upperMaxValue - upperMinValue) / (upperMax - upperMin))));
            }

        }

        /// <summary>
        /// Builds the DRAM voltage table once. Bytes 0x38 down to 1 give 80000 to 135000, then
        /// bytes 0x80 to 0x8E give 136000 to 150000, all in 1000 steps, 70 entries in all. Because
        /// of the lock and flag, a second caller blocks until the lists are complete and then adds
        /// nothing.
        /// </summary>
        void buildVolTable4()
        {
            lock (thisLock)
            {
                if (!bBuildVol4)
                {
                    bBuildVol4 = true;
                    for (int i = 0x38; i >= 1; i--)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        // Byte 0x38 (56) gives 80000; byte 15 gives 80000 + 41 × 1000 = 121000,
                        // the default at index 41.
                        vt.Vol4.Add(80000 + Math.Abs(((i - 0x38) * 55000L / -55)));
                    }

                    for (int i = 0x80; i <= 0x8E; i++)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        vt.Vol4.Add(136000 + Math.Abs(((i - 0x80) * 14000L / 14)));
                    }
                }
            }
        }

        /// <summary>
        /// DRAM termination table: bytes 148 down to 129 give 160000 to 179000, then bytes 0 to 60
        /// give 180000 to 240000, 81 entries in 1000 steps. Byte 128 is not in the list, which is
        /// why getVol folds a raw 128 to 0.
        /// </summary>
        void buildVolTable5()
        {

            for (int i = 0x94; i >= 0x81; i--)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(160000 + Math.Abs(((i - 0x94) * 19000L / -19)));
            }

            for (int i = 0; i <= 0x3C; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(180000 + Math.Abs((i * 60000L / 60)));
            }
        }

        /// <summary>
        /// Values only, with no byte list, because getVol receives an index directly for this item.
        /// Entry i is ((i - 200) × 400 + 90000) × 5 / 3 in long arithmetic, so entry 0 is 16666,
        /// entry 200 is 150000 and entry 507 is 354666.
        /// </summary>
        void buildVolTable6()
        {
            long tmp = 0;

            for (int i = 0; i < 508; i++)
            {
                tmp = ((i - 200) * 400L + 90000L) * 5L / 3L;
                vt.Vol6.Add(tmp);
            }
        }

        /// <summary>
        /// Builds the table for one item number and is called for items 0 to 31 from the
        /// constructor's parallel loop. A voltage item is built only when SystemInfor returns a
        /// non-empty label for it; otherwise both of its lists stay empty and later IndexOf calls
        /// return -1.
        /// </summary>
        void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    // The GPU ratio, multiplier and FSB tables are filled by the CPU helper
                    // through ref arguments into vt's lists.
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 4:
                    // The flag passed is true only when sMB, upper-cased, equals the compared
                    // literal.
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor(101, 0).ToUpper() == "Z68");
                    break;
                case 5:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 6:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Core, 0) != "")
                        buildVolTable1();
                    break;
                case 7:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_NB_SOC, 0) != "")
                        buildVolTable2();
                    break;
                case 8:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Vddp_V, 0) != "")
                        buildVolTable3();
                    break;
                case 9:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_Vol, 0) != "")
                        buildVolTable4();
                    break;
                case 10:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VTermDDR, 0) != "")
                        buildVolTable5();
                    break;
                case 11:
                    if (SystemInfor((int)SYSTEMINFOR.VDD2_VRAM, 0) != "")
                        buildVolTable6();
                    break;
                case 17:
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF, 0) != "")
                        buildRefVolTable();
                    break;
                case 18:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_CH_A, 0) != "")
                        buildRefVolTable2();
                    break;
                case 19:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_CH_B, 0) != "")
                        buildRefVolTable3();
                    break;
                case 21:
                    if (SystemInfor((int)SYSTEMINFOR.Reference_Voltage_5, 0) != "")
                        buildRefVolTable5();
                    break;
                case 22:
                    if (SystemInfor((int)SYSTEMINFOR.Reference_Voltage_6, 0) != "")
                        buildRefVolTable6();
                    break;
                case 23:
                    if (SystemInfor((int)SYSTEMINFOR.Reference_Voltage_7, 0) != "")
                        buildRefVolTable7();
                    break;
                // Fan threshold strings from "100 rpm" to "5000 rpm" in 100 rpm steps.
                case 33:
                    string tmp;
                    for (int i = 1; i <= 50; i++)
                    {
                        tmp = (i * 100).ToString("") + " rpm";
                        csFanThreshold.Add(tmp);
                    }
                    break;
                case 59:
                case 60:
                    // Four duty strings, highest first. Items 59 and 60 both add to the same
                    // csFanCtl list, so running both appends the four values twice.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// DDR reference table: bytes 254 down to 129 give 124000 to 249000, then bytes 0 to 127
        /// give 250000 to 377000, 254 entries in 1000 steps. Items 17 and 20 both use it.
        /// </summary>
        void buildRefVolTable()
        {
            for (int i = 0xfE; i >= 0x81; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs(((i - 254) * 125000L / -125)));
            }

            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs((i * 127000L / 127)));
            }
        }

        /// <summary>
        /// Builds the shared channel table around the current DRAM voltage, so it reads hardware
        /// during construction. The low segment runs from 12000 up to volDram - 500 and the high
        /// segment from volDram up to 123500, both in 500 steps. Both lists are cleared first, so a
        /// rebuild replaces their entries rather than appending.
        /// </summary>
        void buildRefVolTable2()
        {
            int vDram = 0;

            // Makes sure the Vol4 table exists before getVol(9) looks up the DRAM byte in it.
            buildVolTable4();

            // Forces a hardware read of the DRAM voltage. vDram receives its table index: 0 if the
            // item's label is empty, or -1 if the byte is not in the table.
            getVol(9, ref vDram, true);
            // Half the DRAM voltage, or 60000 when the byte was not found. For example, a raw byte
            // 0 reads as 128, which is index 56, value 136000, so volDram is 68000.
            long volDram = vDram >= 0 ? vt.Vol4[vDram] / 2 : 60000;

            long lowerMax = 1;
            long lowerMin = volDram - 500;

            long upperMin = 0x80;
            long upperMinValue = volDram;
            long upperMaxValue = 123500;

            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();
            // upper is the number of bytes in the low segment: (67500 - 12000) / 500 + 1 = 112 in
            // the example, so bytes 112 down to 1 get 12000 to 67500. Bytes above 0x7F are clamped
            // to 0x7F.
            int upper = (int)((lowerMin - 12000) / 500) + 1;
            for (int i = upper; i >= lowerMax; i--)
            {
                vt.DDRRef2ToSMBVal.Add(i > 0x7F ? 0x7F : i);
                vt.DDRRef2.Add(12000 + Math.Abs(((i - upper) * (lowerMin - 12000) / (lowerMax - upper))));
            }

            // lower is the last byte of the high segment: (123500 - 68000) / 500 + 128 = 239 in
            // the example, so bytes 128 to 239 get 68000 to 123500. Bytes above 0xFE are clamped
            // to 0xFE.
            int lower = (int)((upperMaxValue - upperMinValue) / 500) + (int)upperMin;
            for (int i = (int)upperMin; i <= lower; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 0xfE ? 0xfE : i);
                vt.DDRRef2.Add(upperMinValue + Math.Abs(((i - upperMin) * (upperMaxValue - upperMinValue) / (lower - upperMin))));
            }
        }

        /// <summary>
        /// Channel B table: bytes 96 down to 1 give 12000 to 59500, then bytes 128 to 255 give
        /// 60000 to 123500, in 500 steps.
        /// </summary>
        void buildRefVolTable3()
        {
            for (int i =0x60; i >= 0x1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs(((i - 96) * 47500L / -95)));
            }

            for (int i = 0x80; i <= 0xff; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs(((i - 0x80) * 63500L / 127)));
            }
        }

        /// <summary>
        /// Adds no entries, so the item-21 lists receive nothing from here.
        /// </summary>
        void buildRefVolTable5()
        {

        }

        /// <summary>
        /// Bytes 148 down to 129 give 85000 to 104000, then bytes 0 to 45 give 105000 to 150000, 66
        /// entries in 1000 steps. Byte 128 is not in the list, which matches getVol folding a raw
        /// 128 to 0.
        /// </summary>
        void buildRefVolTable6()
        {
            for (int i = 0x94; i >= 0x81; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(85000 + Math.Abs(((i - 0x94) * 19000L / -19)));
            }

            for (int i = 0; i <= 0x2d; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(105000 + Math.Abs((i * 45000L / 45)));
            }
        }

        /// <summary>
        /// The low segment has two bytes: 130 gives 230000 and 129 gives 240000. Bytes 0 to 5 then
        /// give 250000 to 300000 in 10000 steps, 8 entries in all.
        /// </summary>
        void buildRefVolTable7()
        {
            for (int i = 130; i >= 0x81; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                // Step check: byte 129 gives 230000 + |(129 - 130) × 10000 / -1| = 240000.
                vt.DDRRef7.Add(230000 + Math.Abs(((i - 130) * 10000L / -1)));
            }

            for (int i = 0; i <= 0x5; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(250000 + Math.Abs((i * 50000L / 5)));
            }
        }

        /// <summary>
        /// Writes core voltage choice pos to the regulator, bracketed by writes of 0x5A and then
        /// 0xFF to register 0x53. In between, enable bit 0x20 in register 0 is set or cleared by
        /// read-modify-write and the level byte is written. Index 0 (Auto) clears the bit and
        /// writes 0x58 as the level; any other index sets the bit and writes Vol1ToSMBVal[pos]. pos
        /// must be a valid table index.
        /// </summary>
        public void SetVCore(int pos)
        {
            Class_MSISMBService.ByteWrite(
                       (int)DEVICE_SLAVE_ADDRESS.VOL1_SLV,
                       0x53, 0x5A);

            // Reading register 0 first preserves its other bits; only bit 5 changes, and 0xDF
            // clears it.
            byte reg = (byte)Class_MSISMBService.ByteRead(
                (int)DEVICE_SLAVE_ADDRESS.VOL1_SLV,
                (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT - (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT);
            if (pos > 0)
                reg = (byte)(reg | 0x20);
            else
                reg = (byte)(reg & 0xDF);

            Class_MSISMBService.ByteWrite(
                (int)DEVICE_SLAVE_ADDRESS.VOL1_SLV,
                (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT - (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT, reg);

            // getVol reads this same register when bit 5 is set and looks the byte up in
            // Vol1ToSMBVal. The bytes in that list are all distinct, so a chosen index reads back
            // as itself.
            Class_MSISMBService.ByteWrite(
                (int)DEVICE_SLAVE_ADDRESS.VOL1_SLV,
               (int)DEVICE_SLAVE_ADDRESS.VOL1_PORT, pos == 0 ? 0x58 : vt.Vol1ToSMBVal[pos]);

            // Ends the sequence started by the 0x5A write to the same register.
            Class_MSISMBService.ByteWrite(
                        (int)DEVICE_SLAVE_ADDRESS.VOL1_SLV,
                        0x53, 0xFF);
        }

        /// <summary>
        /// Same sequence as SetVCore for the NB regulator, except that the enable bit is in
        /// register 0x20 instead of register 0.
        /// </summary>
        public void SetNBVol(int pos)
        {

            Class_MSISMBService.ByteWrite(
                        (int)DEVICE_SLAVE_ADDRESS.VOL2_SLV,
                        0x53, 0x5A);

            byte reg = (byte)Class_MSISMBService.ByteRead(
                (int)DEVICE_SLAVE_ADDRESS.VOL2_SLV,
                0x20);
            if (pos > 0)
                reg = (byte)(reg | 0x20);
            else
                reg = (byte)(reg & 0xDF);

            Class_MSISMBService.ByteWrite(
                (int)DEVICE_SLAVE_ADDRESS.VOL2_SLV,
                0x20, reg);

            Class_MSISMBService.ByteWrite(
                (int)DEVICE_SLAVE_ADDRESS.VOL2_SLV,
               (int)DEVICE_SLAVE_ADDRESS.VOL2_PORT, pos == 0 ? 0x58 : vt.Vol2ToSMBVal[pos]);
            
            Class_MSISMBService.ByteWrite(
                        (int)DEVICE_SLAVE_ADDRESS.VOL2_SLV,
                        0x53, 0xFF);
        }

        /// <summary>
        /// Writes table index pos for item Vol to its hardware. pos indexes the item's ToSMBVal
        /// list and must be in range. A write is skipped when SystemInfor gives an empty label for
        /// the item, and items with no write, such as 11 and 21, do nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    break;
                case 5:
                    break;
                case 6:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Core, 0) != "")
                    {
                        SetVCore(pos);
                        // Marks the core voltage as set here, which switches getVol item 6 from
                        // BIOS values to reading the regulator. The key is written only after
                        // SetVCore returns.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case 7:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_NB_SOC, 0) != "")
                        SetNBVol(pos);
                    break;
                case 8:

                    // The table byte is written as is. Reading back, getVol maps a raw 0 to 0x80,
                    // and 0 is not one of this table's bytes.
                    if (SystemInfor((int)SYSTEMINFOR.CPU_Vddp_V, 0) != "")
                        Class_MSISMBService.ByteWrite(
                                    (int)DEVICE_SLAVE_ADDRESS.VOL3_SLV,
                                   (int)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
                    break;
                case 9:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_Vol, 0) != "")
                        Class_MSISMBService.ByteWrite(
                                    (int)DEVICE_SLAVE_ADDRESS.VOL4_SLV,
                                   (int)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case 10:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VTermDDR, 0) != "")
                        Class_MSISMBService.ByteWrite(
                                    (int)DEVICE_SLAVE_ADDRESS.VOL5_SLV,
                                   (int)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case 11:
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
                    // Drives GPIO pin G6 low before the write. This happens even when the label
                    // check below fails, and items 18 and 19 do the same.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, (int)Class_PELRAVELSuperIOService.GPIO_PIN.G6,
                        (int)Class_PELRAVELSuperIOService.GPIO_LEVEL.LOW, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DDR_VREF, 0) != "")
                        Class_MSISMBService.ByteWrite(
                                    (int)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV,
                                   (int)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRefToSMBVal[pos]);
                    break;
                case 18:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, (int)Class_PELRAVELSuperIOService.GPIO_PIN.G6,
                        (int)Class_PELRAVELSuperIOService.GPIO_LEVEL.LOW, -1, -1, -1);
                    // The 0x80 entry of DDRRef2, which is volDram (68000 in the example), is
                    // written as 0. getVol item 18 turns a raw 0 back into 128, so the same index
                    // reads back.
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_CH_A, 0) != "")
                        Class_MSISMBService.ByteWrite(
                                (int)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV,
                               (int)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 19:
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, (int)Class_PELRAVELSuperIOService.GPIO_PIN.G6,
                        (int)Class_PELRAVELSuperIOService.GPIO_LEVEL.LOW, -1, -1, -1);
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_CH_B, 0) != "")
                        Class_MSISMBService.ByteWrite(
                                (int)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV,
                               (int)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 20:
                    // This item has no GPIO step and no 0x80 substitution; getVol instead maps a
                    // raw 0x40 to 0.
                    if (SystemInfor((int)SYSTEMINFOR.CPU_SOC, 0) != "")
                        Class_MSISMBService.ByteWrite(
                                (int)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV,
                               (int)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 21:
                    break;
                case 22:
                    if (SystemInfor((int)SYSTEMINFOR.Reference_Voltage_6, 0) != "")
                        Class_MSISMBService.ByteWrite(
                                (int)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV,
                               (int)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case 23:
                    if (SystemInfor((int)SYSTEMINFOR.Reference_Voltage_7, 0) != "")
                        Class_MSISMBService.ByteWrite(
                                (int)DEVICE_SLAVE_ADDRESS.REFVOL7_SLV,
                               (int)DEVICE_SLAVE_ADDRESS.REFVOL7_PORT, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef7ToSMBVal[pos]);
                    break;
            }

        }

        /// <summary>
        /// Answers capability and label queries by number. An empty string means the item is
        /// absent, and most other methods test for that before touching hardware or building
        /// tables. Some answers depend on the OS name, the CPU name or sMB, and items 110 and 111
        /// read flag bits through the comm service.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string result = "";
            switch (info)
            {
                case 100:
                    result = "AMD";
                    break;
                case 101:
                    result = sMB;
                    break;
                case 102:
                    result = "AMD";
                    break;
                case 103:
                    result = sMB;
                    break;
                case 104:
                    result = "Nuvoton";
                    break;
                case 105:
                    result = GetSuperIO();
                    break;

                case 4:
                    // The ratio label is returned only for the two listed 64-bit OS strings, and
                    // only when neither the CPU-name test nor the sMB test excludes it.
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit")
                        || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                        result = !MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") && !sMB.Contains("A320") ? "CPU Ratio" : "";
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
                    result = "CPU Core voltage";
                    break;
                case 7:
                    result = "CPU NB/Soc voltage";
                    break;
                case 8:
                    // The VDDP label is present only when the CPU name contains one of the three
                    // tested substrings; otherwise item 8 is absent.
                    result = !MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") &&
                        !MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") &&
                        !MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? "" : "CPU VDDP voltage";
                    break;
                case 9:
                    result = "DRAM voltage";
                    break;
                case 10:
                    break;
                case 11:
                    break;
                case 16:
                    result = "DDR VREF";
                    break;
                case 17:
                    result = "DRAM VPP voltage";
                    break;
                case 18:
                    result = "DRAM CH__A VREF (V)";
                    break;
                case 19:
                    result = "DRAM CH__B VREF (V)";
                    break;
                case 20:
                    break;
                case 21:
                    break;
                case 22:
                    break;
                case 23:
                    break;
                case 42:
                    break;
                case 43:
                    result = "DRAM voltage";
                    break;
                case 44:
                    result = "CPU NB/Soc voltage";
                    break;
                case 45:
                    break;
                case 46:
                    break;
                case 47:
                    break;
                case 48:
                    break;
                case 33:
                    break;
                case 59:
                    result = "CPU fan 1";
                    break;
                case 60:
                    result = "PUMP fan 1";
                    break;
                case 61:
                    result = "SYS fan 1";
                    break;
                case 62:
                    result = "SYS fan 2";
                    break;
                case 63:
                    result = "SYS fan 3";
                    break;
                case 64:
                    result = "SYS fan 4";
                    break;
                case 65:
                    break;
                case 70:
                    result = "1";
                    break;
                case 76:
                    result = "1";
                    break;
                case 77:
                    // The flag is "1" unless sMB or the CPU name contains its tested substring,
                    // the same exclusion applied to item 4.
                    result = !sMB.Contains("A320") && !MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") ? "1" : "";
                    break;
                case 79:
                    break;
                case 81:
                    result = "CPU";
                    break;
                case 93:
                    break;
                case 82:
                    result = "System";
                    break;
                case 83:
                    result = "";
                    break;
                case 96:
                    result = "Realtek";
                    break;
                case 97:
                    break;
                case 99:
                    result = "Realtek";
                    break;
                case 109:
                    result = "1";
                    break;
                case 111:
                    // Bit 7 of get_NewBios decides the answer: any value of 0x80 or above gives
                    // "1". Convert.ToByte throws when the numeric value is outside 0 to 255.
                    byte val_NewBios = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    result = (val_NewBios >> 7) == 1 ? "1" : "";
                    break;
                case 110:
                    // Keeps bit 6 of get_NewFlag, so 0x4F gives "1" and 0x3F gives an empty
                    // string.
                    byte val_NewFlag = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    val_NewFlag = (byte)(val_NewFlag & 0x40);
                    result = (val_NewFlag >> 6) == 1 ? "1" : "";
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
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Returns the localized display name for item info, looked up through WPF FindResource,
        /// which throws when the key is missing; the cast also requires the resource to be a
        /// string. Fan names are fixed English strings, and item 8 follows the same CPU-name test
        /// as in SystemInfor.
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
                    result = !MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") &&
                        !MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") &&
                        !MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? "" : (string)Application.Current.FindResource("m_CPUVDDP_V");
                    break;
                case 9:
                    result = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 10:
                    break;
                case 11:
                    break;
                case 17:
                    result = (string)Application.Current.FindResource("m_DRAMVPP_V");
                    break;
                case 18:
                    result = (string)Application.Current.FindResource("m_DRAM_A_VREF_V");
                    break;
                case 19:
                    result = (string)Application.Current.FindResource("m_DRAM_B_VREF_V");
                    break;
                case 20:
                    break;
                case 21:
                    break;
                case 22:
                    break;
                case 23:
                    break;
                case 42:
                    break;
                case 43:
                    result = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 44:
                    result = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case 45:
                    break;
                case 46:
                    break;
                case 47:
                    break;
                case 48:
                    break;
                case 59:
                    result = "CPU fan 1";
                    break;
                case 60:
                    result = "PUMP fan 1";
                    break;
                case 61:
                    result = "SYS fan 1";
                    break;
                case 62:
                    result = "SYS fan 2";
                    break;
                case 63:
                    result = "SYS fan 3";
                    break;
                case 64:
                    result = "SYS fan 4";
                    break;
                case 65:
                    break;
                case 81:
                    result = (string)Application.Current.FindResource("m_CPU");
                    break;
                case 93:
                    break;
                case 82:
                    result = (string)Application.Current.FindResource("m_SYS");
                    break;
                case 83:
                    break;
                default:
                    break;
            }

            return result;
        }
        /// <summary>
        /// Action code passed to getCMOSFunc in getVol item 1 to read the GPU ratio.
        /// </summary>
        public enum CMOS_ACTION
        {
            READ_GPU_Ratio = 1200000
        }
    }
}
