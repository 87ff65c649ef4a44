/*
 * Describes one mainboard model: the constructor fills the shared value tables in vt, most of them
 * as a list of selectable steps paired with a list of the register codes that select those steps.
 * getVolCount turns a table into display strings. getVol reads the live register when bHWAction is
 * true and maps the code back to a position and a cached value. setVol writes the code for a
 * chosen position, and IsWarningLevel and getWarningLevel flag positions beyond the
 * VOLTAGE_THRESHOLD limits. Voltages are integers scaled by 100000, so 125000 is shown as 1.2500.
 * SystemInfor returns a label for each item, and an empty label makes the build, read and write
 * paths skip that item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommandCenter.Class;
using System.Windows;
using System.Threading.Tasks;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// A board-specific subclass of Mainboard. Its nested public enums supply the keys for
    /// SystemInfor and OC_HW_Item, and each key group starts at its own multiple of 100000.
    /// </summary>
    class MS7A33_1 : Mainboard
    {
        /// <summary>
        /// Pairs of device and register numbers. The SLV member matches the first argument and PORT
        /// the second of the ByteRead and ByteWrite calls below; for example, VOL1 is 0x40/0x13, as
        /// used for the core voltage. Several members share a value, which C# enums allow.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN       = 0xD2,
            VOL1_SLV        = 0x40,
            VOL1_PORT       = 0x13,
            VOL2_SLV        = 0x40,
            VOL2_PORT       = 0x32,
            VOL3_SLV        = 0x26,
            VOL3_PORT       = 0x01,
            VOL4_SLV        = 0x26,
            VOL4_PORT       = 0x03,
            VOL5_SLV        = 0x50,
            VOL5_PORT       = 0x02,
            VOL6_SLV        = 0xFF,
            VOL6_PORT       = 0xFF,

            REFVOL1_SLV     = 0x28,
            REFVOL1_PORT    = 0x03,
            REFVOL2_SLV     = 0x28,
            REFVOL2_PORT    = 0x01,
            REFVOL3_SLV     = 0x28,
            REFVOL3_PORT    = 0x02,
            REFVOL4_SLV     = 0x24,
            REFVOL4_PORT    = 0x02,
            REFVOL5_SLV     = 0x20,
            REFVOL5_PORT    = 0x03,
            REFVOL6_SLV     = 0x20,
            REFVOL6_PORT    = 0x01,
            REFVOL7_SLV     = 0x20,
            REFVOL7_PORT    = 0x02,
            REFVOL8_SLV     = 0x20,
            REFVOL8_PORT    = 0x03,
            REFVOL9_SLV     = 0x2A,
            REFVOL9_PORT    = 0x03,
            REFVOL10_SLV    = 0x26,
            REFVOL10_PORT   = 0x01,
            HW_MONITOR2         = 0x5C,
            HW_MONITOR3         = 0x5A,
        }
        /// <summary>
        /// Limits on the same 100000 scale as the tables, so Vol1_Upper 145000 is 1.45 on screen.
        /// The FSB limits are compared directly against FSB list entries. The upper values feed
        /// IsWarningLevel and getWarningLevel, and getWarningLevel also reads the lower values for
        /// FSB, Vol5 and Vol6.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            FSB_Upper       = 110,
            FSB_Lower       = 100,
            Vol1_Upper      = 145000,
            Vol1_Lower      = 000000,
            Vol2_Upper      = 999999,
            Vol2_Lower      = 000000,
            Vol3_Upper      = 120000,
            Vol3_Lower      = 000000,            
            Vol4_Upper      = 146000,
            Vol4_Lower      = 000000,            
            Vol5_Upper      = 180700,
            Vol5_Lower      = 081000,
            Vol6_Upper      = 247100,
            Vol6_Lower      = 110800,
            
            RefVol_Upper    = 280000,
            RefVol_Lower    = 000000,
            RefVol2_Upper   = 60500,
            RefVol2_Lower   = 000000,
            RefVol3_Upper   = 60500,
            RefVol3_Lower   = 000000,
            RefVol4_Upper   = 131000,
            RefVol4_Lower   = 000000,
            RefVol5_Upper   = 136000,
            RefVol5_Lower   = 000000,
            RefVol6_Upper   = 130000,
            RefVol6_Lower   = 000000,
            RefVol7_Upper   = 280000,
            RefVol7_Lower   = 000000,
            RefVol8_Upper   = 131000,
            RefVol8_Lower   = 000000,
            RefVol9_Upper   = 116000,
            RefVol9_Lower   = 000000,
            RefVol10_Upper  = 350000,
            RefVol10_Lower  = 000000,
        }

        /// <summary>
        /// Text that getVol case 1 checks when getCMOSFunc returns 127 or a value of 0 or below. It
        /// is compared against the localized Auto string, and a MHz suffix is stripped before it is
        /// parsed.
        /// </summary>
        string GPUEngine = "";
        /// <summary>
        /// Set once the Vol4 lists are filled. It is guarded by thisLock because the constructor's
        /// parallel loop can reach buildVolTable4 both from index 9 and from buildRefVolTable2 at
        /// index 18.
        /// </summary>
        bool bBuildVol4  = false;

        /// <summary>
        /// The lock object for the one-time Vol4 build. It is private to this instance, so only
        /// this class's own calls contend for it.
        /// </summary>
        object thisLock = new object();

        //Constructor
        public MS7A33_1()
        {
            // Opens the settings file under MOTHERBOARD_VARIABLE.strWindir. setVol(6) writes
            // VOL/CPU=on into this file, and getVol(6) reads that key to choose between the BIOS
            // path and the register path.
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + //Class_INI
                        @"PELRAVEL\Command Center\MSICTL.cfg");

            /// Build maintable index
            Parallel.For(0, 32, i =>
            {
                // Parallel.For runs indices 0 to 31 on pool threads in no fixed order and returns
                // only after all of them finish. Each buildTable case must therefore touch only
                // its own lists or take a lock, as buildVolTable4 does. The log line casts the
                // index to SYSTEMINFOR only to get its name.
                Class_LogMessage.WriteLog($"Motherboard check table : {((SYSTEMINFOR)i).ToString()}", false);
                // An index with no case in buildTable, or one whose SystemInfor label is empty,
                // leaves its tables empty.
                buildTable(i);
            }
            );

            // Reads the fan mode for the CPU fan bank and keeps only the low nibble. A value of
            // 0x02 sets nCPUtemp to 145 and 0x08 sets it to 9; any other value leaves nCPUtemp
            // unchanged.
            byte nMode = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)nCPUFan_Bank);
            
            switch(nMode & 0x0F)
            {
                case 0x02:
                    nCPUtemp = 145;
                    break;
                case 0x08:
                    nCPUtemp = 9;
                    break;
            }
        }

        //Override Functions
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            // Returns the memory frequency, computed as an int and returned as float, and sets
            // ratio to the multiplier it decoded. There are two formulas: ratio*2*blck, and
            // (ratio*2*13333+5)*blck/10000, which scales by about 1.3333. With blck 100 and ratio
            // 8, the first gives 1600 and the second gives 2133 (213333*100/10000 = 2133.33,
            // truncated).
            int v;

            // A substring of CPU_Real_Name chooses the decoding path: this branch reads codes
            // through readPCICFG, and every other name uses READ_SMU in the else branch.
            if(MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) //Bristol Ridge
            {
                // pdwData receives the four results of CPUID leaf 1, and only element 0 is used.
                // If it came back null, ncpuid would stay 0, no model would match, and nModelIndex
                // would stay 0.
                uint[] pdwData = new uint[4];

                Class_MSICPUService.CPUID(ref pdwData, 0x01);
                int nModelIndex = 0;

                uint ncpuid = 0;

                if (pdwData != null)
                {
                    // The mask 0xFF0FF0 keeps bits 4-11 and 16-23 and clears bits 0-3, 12-15 and
                    // 24-31, so values that differ only in the cleared bits map to the same index.
                    ncpuid = pdwData[0] & 0xFF0FF0;
                }

                // Of these indexes, only 2 changes behaviour below: it picks register 0x194 in the
                // retry. The other values, including 0, take the same path.
                if      (ncpuid == 0x610F00) nModelIndex = 1; //Athlon 950
                else if (ncpuid == 0x610F30) nModelIndex = 2; //Athlon 930
                else if (ncpuid == 0x630F00 || ncpuid == 0x630F80)    nModelIndex = 3; //A12-9800
                else if (ncpuid == 0x700F00) nModelIndex = 4; //FX 9830p

                // Clears the low three bits of register 0x10C and writes it back before reading
                // 0x094. The retry below writes different low bits and reads again, so the results
                // depend on the bits written here.
                uint raw = Class_PELRAVELCommService.readPCICFG(0x00, 0x01, 0x18, 0x10C);
                raw &= 0xF8;

                Class_PELRAVELCommService.writePCICFG(0x00, 0x01, 0x18, 0x10C, raw);

                uint tmp = 0;
                tmp = Class_PELRAVELCommService.readPCICFG(0x00, 0x02, 0x18, 0x094);
                // Only the low five bits are kept, so the code lies in 0-31.
                tmp &= 0x1F;

                // A zero code is treated as a failed read and gets exactly one retry. If the code
                // is still zero after the retry, it reaches the default case and the method
                // returns 0.
                if (tmp == 0) //read failed
                {
                    // Model index 2 sets bit 0 and reads 0x194. All other indexes set bits 0 and 1
                    // and read 0x094 again.
                    if(nModelIndex == 2) //92XX
                    {
                        raw |= 0x1;
                        Class_PELRAVELCommService.writePCICFG(0x00, 0x01, 0x18, 0x10C, raw);
                        tmp = Class_PELRAVELCommService.readPCICFG(0x00, 0x02, 0x18, 0x194);
                    }
                    else
                    {
                        raw |= 0x3;
                        Class_PELRAVELCommService.writePCICFG(0x00, 0x01, 0x18, 0x10C, raw);
                        tmp = Class_PELRAVELCommService.readPCICFG(0x00, 0x02, 0x18, 0x094);
                    }
                    tmp &= 0x1F;
                }

                // Each case fixes ratio and chooses one of the two formulas. For example, code
                // 0x04 sets ratio 2.5, so with blck 100, v = (5*13333+5)*100/10000 = 666.7,
                // truncated to 666. The default case leaves ratio as the caller passed it and
                // returns 0.
                try
                {
                    switch (tmp)
                    {
                        case 0x02:
                            ratio = 10d / 10;
                            v = (int)(Convert.ToDouble((ratio * 2) * 10000 * blck / 10000));
                            break;
                        case 0x04:
                            ratio = 25d / 10;
                            v = (int)(Convert.ToDouble(((ratio * 2) * 13333 + 5) * blck / 10000));
                            break;
                        case 0x06:
                            ratio = 4;
                            v = (int)(Convert.ToDouble((ratio * 2) * 10000 * blck / 10000));
                            break;
                        case 0x0A:
                            ratio = 4;
                            v = (int)(Convert.ToDouble(((ratio * 2) * 13333 + 5) * blck / 10000));
                            break;
                        case 0x0E:
                            ratio = 5;
                            v = (int)(Convert.ToDouble(((ratio * 2) * 13333 + 5) * blck / 10000));
                            break;
                        case 0x12:
                            ratio = 8;
                            v = (int)(Convert.ToDouble((ratio * 2) * 10000 * blck / 10000));
                            break;
                        case 0x16:
                            ratio = 7;
                            v = (int)(Convert.ToDouble(((ratio * 2) * 13333 + 5) * blck / 10000));
                            break;
                        case 0x19:
                            ratio = 105d / 10;
                            v = (int)(Convert.ToDouble((ratio * 2) * 10000 * blck / 10000));
                            break;
                        case 0x1A:
                            ratio = 8;
                            v = (int)(Convert.ToDouble(((ratio * 2) * 13333 + 5) * blck / 10000));
                            break;
                        case 0x1F:
                            ratio = 12;
                            v = (int)(Convert.ToDouble((ratio * 2) * 10000 * blck / 10000));
                            break;
                        default:
                            v = 0;
                            break;
                    }
                }
                catch
                {
                    // Any exception raised inside the switch yields 0 instead of propagating to
                    // the caller.
                    v = 0;
                }
            }
            else
            {
                uint tmp = 0;
                // Reads the code from one READ_SMU address and keeps seven bits (0-127); a zero
                // result falls back to a second address. The value is not checked again after the
                // fallback, so a second zero reaches the default case.
                tmp = Class_MSICPUService.READ_SMU(0x00050200) & 0x7F;
                if (tmp == 0) tmp = Class_MSICPUService.READ_SMU(0x00150200) & 0x7F;

                try
                {
                    // For example, code 0x30 gives ratio 16 and v = 32*blck = 3200 at blck 100.
                    // Code 0x31 gives ratio 12.25 and v = (24.5*13333+5)*100/10000 = 3266.6,
                    // truncated to 3266.
                    switch (tmp)
                    {
                        case 0x14:
                            ratio = 5;
                            v = (int)(Convert.ToDouble(((ratio * 2) * 13333 + 5) * blck / 10000));
                            break;
                        case 0x18:
                            ratio = 8;
                            v = (int)(Convert.ToDouble((ratio * 2) * 10000 * blck / 10000));
                            break;
                        case 0x1C:
                            ratio = 7;
                            v = (int)(Convert.ToDouble(((ratio * 2) * 13333 + 5) * blck / 10000));
                            break;
                        case 0x20:
                            ratio = 8;
                            v = (int)(Convert.ToDouble(((ratio * 2) * 13333 + 5) * blck / 10000));
                            break;
                        case 0x24:
                            ratio = 12;
                            v = (int)(Convert.ToDouble((ratio * 2) * 10000 * blck / 10000));
                            break;
                        case 0x28:
                            ratio = 10;
                            v = (int)(Convert.ToDouble(((ratio * 2) * 13333 + 5) * blck / 10000));
                            break;                        
                        case 0x29:
                            ratio = 205d / 20;
                            v = (int)(Convert.ToDouble(((ratio * 2) * 13333 + 5) * blck / 10000));
                            break;
                        case 0x2A:
                            ratio = 14;
                            v = (int)(Convert.ToDouble((ratio * 2) * 10000 * blck / 10000));
                            break;
                        case 0x2B:
                            ratio = 215d / 20;
                            v = (int)(Convert.ToDouble(((ratio * 2) * 13333 + 5) * blck / 10000));
                            break;
                        case 0x2C:
                            ratio = 11;
                            v = (int)(Convert.ToDouble(((ratio * 2) * 13333 + 5) * blck / 10000));
                            break;
                        case 0x2D:
                            ratio = 15;
                            v = (int)(Convert.ToDouble((ratio * 2) * 10000 * blck / 10000));
                            break;
                        case 0x2E:
                            ratio = 115d / 10;
                            v = (int)(Convert.ToDouble(((ratio * 2) * 13333 + 5) * blck / 10000));
                            break;
                        case 0x2F:
                            ratio = 235d / 20;
                            v = (int)(Convert.ToDouble(((ratio * 2) * 13333 + 5) * blck / 10000));
                            break;
                        case 0x30:
                            ratio = 16;
                            v = (int)(Convert.ToDouble((ratio * 2) * 10000 * blck / 10000));
                            break;
                        case 0x31:
                            ratio = 245d / 20;
                            v = (int)(Convert.ToDouble(((ratio * 2) * 13333 + 5) * blck / 10000));
                            break;
                        case 0x32:
                            ratio = 125d / 10;
                            v = (int)(Convert.ToDouble(((ratio * 2) * 13333 + 5) * blck / 10000));
                            break;
                        case 0x33:
                            ratio = 17;
                            v = (int)(Convert.ToDouble((ratio * 2) * 10000 * blck / 10000));
                            break;
                        case 0x34:
                            ratio = 13;
                            v = (int)(Convert.ToDouble(((ratio * 2) * 13333 + 5) * blck / 10000));
                            break;
                        case 0x35:
                            ratio = 265d / 20;
                            v = (int)(Convert.ToDouble(((ratio * 2) * 13333 + 5) * blck / 10000));
                            break;
                        case 0x36:
                            ratio = 18;
                            v = (int)(Convert.ToDouble((ratio * 2) * 10000 * blck / 10000));
                            break;
                        case 0x37:
                            ratio = 275d / 20;
                            v = (int)(Convert.ToDouble(((ratio * 2) * 13333 + 5) * blck / 10000));
                            break;
                        case 0x38:
                            ratio = 14;
                            v = (int)(Convert.ToDouble(((ratio * 2) * 13333 + 5) * blck / 10000));
                            break;
                        case 0x39:
                            ratio = 19;
                            v = (int)(Convert.ToDouble((ratio * 2) * 10000 * blck / 10000));
                            break;
                        case 0x3A:
                            ratio = 145d / 10;
                            v = (int)(Convert.ToDouble(((ratio * 2) * 13333 + 5) * blck / 10000));
                            break;
                        case 0x3B:
                            ratio = 295d / 20;
                            v = (int)(Convert.ToDouble(((ratio * 2) * 13333 + 5) * blck / 10000));
                            break;
                        case 0x3C:
                            ratio = 20;
                            v = (int)(Convert.ToDouble((ratio * 2) * 10000 * blck / 10000));
                            break;
                        case 0x3D:
                            ratio = 305d / 20;
                            v = (int)(Convert.ToDouble(((ratio * 2) * 13333 + 5) * blck / 10000));
                            break;
                        case 0x3E:
                            ratio = 15.5;
                            v = (int)(Convert.ToDouble(((ratio * 2) * 13333 + 5) * blck / 10000));
                            break;
                        case 0x3F:
                            ratio = 21;
                            v = (int)(Convert.ToDouble((ratio * 2) * 10000 * blck / 10000));
                            break;
                        default:
                            // Unrecognised codes, including 0 after both reads, assume ratio 8
                            // with the 1.3333 scaling, which gives 2133 at blck 100, rather than
                            // returning 0 as the other branch does.
                            ratio = 8;
                            v = (int)(Convert.ToDouble(((ratio * 2) * 13333 + 5) * blck / 10000));
                            break;
                    }
                }
                catch
                {
                    v = 0;
                }
            }
            return v;
        }
        /// <summary>
        /// Fills csItem with display strings for the table chosen by Vol and returns that table's
        /// length. Voltage values are divided by 100000 and shown with four decimals, so 125000
        /// becomes 1.2500. An index with an empty case, or no case at all, leaves csItem empty and
        /// returns 0.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // csItem is cleared first, so each Insert at position i appends in table order.
            csItem.Clear();
            int nLength = 0;
            string str;
            switch (Vol)
            {
                case 0:
                    nLength = vt.GPURatio.Count();
                    for (int i = 0; i < nLength; i++)
                    {
                        // GPU ratios and FSB values are formatted with one decimal and multipliers
                        // with two, with no 100000 scaling.
                        str = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, str);
                    }
                    break;
                case 4:
                    nLength = vt.Multiplier.Count();
                    for (int i = 0; i < nLength; i++)
                    {
                        str = string.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, str);
                    }
                    break;
                case 5:
                    nLength = vt.FSB.Count();
                    for (int i = 0; i < nLength; i++)
                    {
                        str = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, str);
                    }
                    break;
                case 6:
                    nLength = vt.Vol1.Count();
                    for (int i = 0; i < nLength; i++)
                    {
                        // -1 is the Auto entry and is shown as the localized Auto resource.
                        // FindResource goes through Application.Current and throws if the key is
                        // missing.
                        if (vt.Vol1[i] == -1)
                            str = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            str = string.Format("{0:0.0000}", vt.Vol1[i] / 100000d);
                        csItem.Insert(i, str);
                    }
                    break;
                case 7:
                    nLength = vt.Vol2.Count();
                    for (int i = 0; i < nLength; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            str = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            str = string.Format("{0:0.0000}", vt.Vol2[i] / 100000d);
                        csItem.Insert(i, str);
                    }
                    break;
                case 8:
                    nLength = vt.Vol3.Count();
                    for (int i = 0; i < nLength; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.Vol3[i] / 100000d);
                        csItem.Insert(i, str);
                    }
                    break;
                case 9:
                    nLength = vt.Vol4.Count();
                    for (int i = 0; i < nLength; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.Vol4[i] / 100000d);
                        csItem.Insert(i, str);
                    }
                    break;
                case 10:
                    nLength = vt.Vol5.Count();
                    for (int i = 0; i < nLength; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.Vol5[i] / 100000d);
                        csItem.Insert(i, str);
                    }
                    break;                
                case 17:
                    nLength = vt.DDRRef.Count();
                    for (int i = 0; i < nLength; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000d);
                        csItem.Insert(i, str);
                    }
                    break;
                // Indices 18 and 19 share the DDRRef2 list built by buildRefVolTable2, so both
                // offer the same steps.
                case 18:
                case 19:
                    nLength = vt.DDRRef2.Count();
                    for (int i = 0; i < nLength; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.DDRRef2[i] / 100000d);
                        csItem.Insert(i, str);
                    }
                    break;
                // Indices 20, 24, 25 and 26 reuse the DDRRef list built for index 17.
                case 20:
                case 24:
                case 25:
                case 26:
                    nLength = vt.DDRRef.Count();
                    for (int i = 0; i < nLength; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000d);
                        csItem.Insert(i, str);
                    }
                    break;
                case 21:
                    nLength = vt.DDRRef5.Count();
                    for (int i = 0; i < nLength; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            str = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            str = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000d);
                        csItem.Insert(i, str);
                    }
                    break;
                case 22:
                    nLength = vt.DDRRef6.Count();
                    for (int i = 0; i < nLength; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.DDRRef6[i] / 100000d);
                        csItem.Insert(i, str);
                    }
                    break;
                case 23:
                    nLength = vt.DDRRef7.Count();
                    for (int i = 0; i < nLength; i++)
                    {
                        str = string.Format("{0:0.0000}", vt.DDRRef7[i] / 100000d);
                        csItem.Insert(i, str);
                    }
                    break;
                
                //Misc table
                case 59: case 60: case 61: case 62: case 63: case 64:
                    // The fan-control indices copy csFanCtl, but nLength stays 0 here, so the
                    // method returns 0 even when csItem is filled.
                    for (int i = 0; i < csFanCtl.Count; i++) csItem.Insert(i, csFanCtl[i]);
                    break;

                case 1:
                    break;
                case 2:
                    break;
                case 3:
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
            }

            return nLength;
        }
        /// <summary>
        /// Returns the current setting for Vol divided by 100000 and sets pos1 to its position in
        /// the matching table. With bHWAction false, no hardware is touched: the cached m_ field is
        /// returned and pos1 stays 0. With bHWAction true, the register code is read, mapped to a
        /// position through the matching ...ToSMBVal list, and the value copied into the cache. A
        /// code that is not found gives pos1 = -1 and keeps the old cached value.
        /// </summary>
        public override float getVol(int Vol,ref int pos1, bool bHWAction = false)
        {
            // pos1 starts at 0 on every call, so items without a read path report position 0.
            pos1 = 0;
            float val = 0;
            byte tmp = 0;
            string tmpStr;

            switch (Vol)
            {
                // When bHWAction is true, the frequency is recomputed and cached in
                // m_GPUFrequency; otherwise the cached value is returned as it stands.
                case 1: // igdfrequency
                    if (bHWAction)
                    {
                        if (SystemInfor(1) != "")
                        {
                            try
                            {
                                tmpStr = "";
                                // getCMOSFunc(2) supplies the setting used as a divisor below. A
                                // value of 127, or of 0 or below, selects the fallbacks instead.
                                int igdDefault = getCMOSFunc(2, ref tmpStr);
                                tmpStr = GPUEngine;
                                if (igdDefault != 127 && igdDefault > 0)
                                {
                                    uint[] pdwData = new uint[4];
                                    Class_MSICPUService.CPUID(ref pdwData, 0x01);
                                    int cpu_id = 0;
                                    uint nIndex = 0;
                                    if (pdwData != null)
                                    {
                                        nIndex = pdwData[0] & 0xFF0FF0;
                                    }
                                    if (nIndex == 0x610F00) cpu_id = 1; // ATHLON
                                    else if (nIndex == 0x610F30) cpu_id = 2; // 92XX
                                    else if (nIndex == 0x630F00 || nIndex == 0x630F80) cpu_id = 3; // A12
                                    else if (nIndex == 0x700F00) cpu_id = 4; // FX9830p
                                    else cpu_id = 0;

                                    uint confAddress = 0xC001400C;
                                    // Takes the six-bit field starting at bit 13 of the READ_SMU
                                    // result, adds 0x10, and multiplies by getCPUClock(true).
                                    uint m_coreClkDid = (Class_MSICPUService.READ_SMU(confAddress) >> 13) & 0x3f;
                                    float coreFreq = (m_coreClkDid + 0x10) * (float)getCPUClock(true);
                                    uint div = 0;
                                    div = (Class_MSICPUService.READ_SMU(0xC00160D8) & 0xFE000000) >> 25;
                                    // Computes coreFreq*4/igdDefault with two extra decimal
                                    // digits, then rounds half up. For example, coreFreq 4800 and
                                    // igdDefault 7 give 48000000/175 = 274285; the remainder 85 is
                                    // at least 50, so 100 is added, and 274385/100 = 2743. The
                                    // result is then scaled by VOLT_UNIT.
                                    int f = ((int)coreFreq * 10000 / (igdDefault * 25));
                                    if ((f % 100) >= 50) f += 100;
                                    f = (int)(f / 100);
                                    m_GPUFrequency = f * VOLT_UNIT;
                                }
                                else if (!tmpStr.Equals((string)Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(tmpStr))
                                {
                                    // Strips a MHz suffix and scales by 100000, so the final
                                    // divide returns the plain number: "1100MHz" returns 1100. A
                                    // parse failure reaches the catch and sets 0.
                                    tmpStr = tmpStr.Replace("MHz", "");
                                    m_GPUFrequency = float.Parse(tmpStr) * 100000f;
                                }
                                else
                                    m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000f;
                            }
                            catch
                            {
                                m_GPUFrequency = 0;
                            }
                        }
                    }
                    val = m_GPUFrequency;
                    break;
                // The core voltage has two sources, chosen by the INI flag: BIOS settings (or
                // Auto) until setVol(6) has written the flag, and the device register after that.
                case 6: // Vol1
                    if (bHWAction)
                    {
                        if (SystemInfor(6) != "")
                        {
                            if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                // Captures whether this is the first call, because bFirstGetVol is
                                // cleared inside the block. Only that first call may apply the
                                // extra ×10 retry below.
                                bool bBIOSRead = bFirstGetVol;
                                // Without bSupportRaven the value is Auto (-1), so pos1 becomes
                                // position 0, where buildVolTable1 placed Auto.
                                if (MOTHERBOARD_VARIABLE.bSupportRaven)
                                {
                                    // BIOS settings are read only once per instance; later calls
                                    // keep the m_Vol1 from that first read.
                                    if (bFirstGetVol)
                                    {
                                        List<string> bioscList = new List<string>();
                                        bool bCPUVCORE, bCPUVCORE_a, bCPUVCORE_m, bOverrie_cpucore_v_mode, bOverride_cpucore_v_sod_en, bOverride_cpucore_v_sod_option, bOverride_cpucore_v_sod_option1;
                                        bCPUVCORE = bCPUVCORE_a = bCPUVCORE_m = bOverrie_cpucore_v_mode = bOverride_cpucore_v_sod_en = bOverride_cpucore_v_sod_option = bOverride_cpucore_v_sod_option1 = false;
                                        string bios_cpuvcore, bios_cpuvcore_a, bios_cpuvcore_m, bios_overrie_cpucore_v_mode, bios_override_cpucore_v_sod_en, bios_override_cpucore_v_sod_option, bios_override_cpucore_v_sod_option1;
                                        bios_overrie_cpucore_v_mode = bios_override_cpucore_v_sod_en = bios_override_cpucore_v_sod_option = bios_override_cpucore_v_sod_option1 = "0";
                                        bios_cpuvcore = bios_cpuvcore_a = bios_cpuvcore_m = "0";
                                        // GetBIOSC is called with item numbers under one setting
                                        // name, and each call sets its bool when the item was
                                        // found. Thread.CurrentThread.Join with a timeout blocks
                                        // this thread for that many milliseconds between reads.
                                        bios_overrie_cpucore_v_mode = Class_MSIBIOSDataService.GetBIOSC(ref bioscList, "Override CPU Core Voltage", "Overclocking", ref bOverrie_cpucore_v_mode, "", "", 1);
                                        System.Threading.Thread.CurrentThread.Join(50);
                                        // If the override item was found, its three follow-up
                                        // items are read; otherwise the three core-voltage items
                                        // are read instead.
                                        if (bOverrie_cpucore_v_mode)
                                        {
                                            bios_override_cpucore_v_sod_en = Class_MSIBIOSDataService.GetBIOSC(ref bioscList, "Override CPU Core Voltage", "Overclocking", ref bOverride_cpucore_v_sod_en, "false", "false", 2);
                                            System.Threading.Thread.CurrentThread.Join(50);
                                            bios_override_cpucore_v_sod_option = Class_MSIBIOSDataService.GetBIOSC(ref bioscList, "Override CPU Core Voltage", "Overclocking", ref bOverride_cpucore_v_sod_option, "false", "false", 3);
                                            System.Threading.Thread.CurrentThread.Join(50);
                                            bios_override_cpucore_v_sod_option1 = Class_MSIBIOSDataService.GetBIOSC(ref bioscList, "Override CPU Core Voltage", "Overclocking", ref bOverride_cpucore_v_sod_option1, "false", "false", 4);
                                        }
                                        else
                                        {
                                            bios_cpuvcore_a = Class_MSIBIOSDataService.GetBIOSC(ref bioscList, "CPU Core Voltage", "Overclocking", ref bCPUVCORE_a, "", "", 1);
                                            System.Threading.Thread.CurrentThread.Join(100);
                                            bios_cpuvcore_m = Class_MSIBIOSDataService.GetBIOSC(ref bioscList, "CPU Core Voltage", "Overclocking", ref bCPUVCORE_m, "false", "false", 2);
                                            System.Threading.Thread.CurrentThread.Join(100);
                                            bios_cpuvcore = Class_MSIBIOSDataService.GetBIOSC(ref bioscList, "CPU Core Voltage", "Overclocking", ref bCPUVCORE, "false", "false", 3);
                                            System.Threading.Thread.CurrentThread.Join(100);
                                        }
                                        // The first string in the listed order that is neither "0"
                                        // nor "Auto" is converted with StringToInt and multiplied
                                        // by 10. Unread strings keep their "0" default and are
                                        // skipped. If no string qualifies, or no item was found,
                                        // m_Vol1 becomes 0.
                                        if (bCPUVCORE || bCPUVCORE_a || bCPUVCORE_m || bOverrie_cpucore_v_mode || bOverride_cpucore_v_sod_en || bOverride_cpucore_v_sod_option || bOverride_cpucore_v_sod_option1)
                                        {
                                            if (!bios_cpuvcore_a.Equals("0") && !bios_cpuvcore_a.Equals("Auto")) m_Vol1 = ((long)Class_LogMessage.StringToInt(bios_cpuvcore_a) * 10);
                                            else if (!bios_cpuvcore_m.Equals("0") && !bios_cpuvcore_m.Equals("Auto")) m_Vol1 = ((long)Class_LogMessage.StringToInt(bios_cpuvcore_m) * 10);
                                            else if (!bios_cpuvcore.Equals("0") && !bios_cpuvcore.Equals("Auto")) m_Vol1 = ((long)Class_LogMessage.StringToInt(bios_cpuvcore) * 10);
                                            else if (!bios_overrie_cpucore_v_mode.Equals("0") && !bios_overrie_cpucore_v_mode.Equals("Auto")) m_Vol1 = ((long)Class_LogMessage.StringToInt(bios_overrie_cpucore_v_mode) * 10);
                                            else if (!bios_override_cpucore_v_sod_en.Equals("0") && !bios_override_cpucore_v_sod_en.Equals("Auto")) m_Vol1 = ((long)Class_LogMessage.StringToInt(bios_override_cpucore_v_sod_en) * 10);
                                            else if (!bios_override_cpucore_v_sod_option.Equals("0") && !bios_override_cpucore_v_sod_option.Equals("Auto")) m_Vol1 = ((long)Class_LogMessage.StringToInt(bios_override_cpucore_v_sod_option) * 10);
                                            else if (!bios_override_cpucore_v_sod_option1.Equals("0") && !bios_override_cpucore_v_sod_option1.Equals("Auto")) m_Vol1 = ((long)Class_LogMessage.StringToInt(bios_override_cpucore_v_sod_option1) * 10);
                                            else m_Vol1 = 0;
                                        }
                                        else m_Vol1 = 0;
                                        bFirstGetVol = false;
                                    }
                                }
                                else
                                    m_Vol1 = -1;
                                // On the BIOS-reading call, a value that is not a table entry is
                                // multiplied by 10 and searched again. For example, a StringToInt
                                // result of 1250 becomes 12500, which is not in Vol1, then 125000,
                                // which is found at position 29. A value still missing leaves pos1
                                // = -1.
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                                if (bBIOSRead && m_Vol1 > 0 && pos1 < 0)
                                {
                                    m_Vol1 *= 10;
                                    pos1 = vt.Vol1.IndexOf(m_Vol1);
                                }
                            }
                            else // Show user config only
                            {
                                // Bit 5 of register 0x00 on device 0x40 is the flag that SetVCore
                                // sets for a manual value and clears for Auto. When it is set,
                                // register 0x13 holds the code to look up in Vol1ToSMBVal.
                                tmp = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x00));

                                tmp = (byte)(tmp & 0x20);
                                if ((tmp >> 5) == 1) //AMD02 support
                                {
                                    tmp = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x13));

                                    pos1 = vt.Vol1ToSMBVal.IndexOf(tmp);
                                    if (pos1 >= 0 && pos1 < vt.Vol1.Count())
                                        m_Vol1 = vt.Vol1[pos1];
                                }
                                else
                                {
                                    // A clear bit 5 means Auto, so m_Vol1 becomes -1 at position
                                    // 0.
                                    m_Vol1 = -1;
                                    pos1 = vt.Vol1.IndexOf(m_Vol1);
                                }
                            }
                        }
                    }
                    val = m_Vol1;
                    break;
                case 7: // Vol2
                    if (bHWAction)
                    {
                        if (SystemInfor(7) != "")
                        {
                            // Uses the same scheme as the core voltage, with control register 0x20
                            // and value register 0x32, matching SetNBVol.
                            tmp = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x20));

                            tmp = (byte)(tmp & 0x20);
                            if ((tmp >> 5) == 1) //AMD02 support
                            {
                                tmp = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x32));

                                pos1 = vt.Vol2ToSMBVal.IndexOf(tmp);
                                if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                                    m_Vol2 = vt.Vol2[pos1];
                            }
                            else
                                m_Vol2 = -1;
                        }
                    }
                    val = m_Vol2;
                    break;
                case 8: // Vol3
                    if (bHWAction)
                    {
                        if (SystemInfor(8) != "")
                        {
                            {
                                // A register value of 0 is looked up as code 0x80, the first code
                                // of the upper range of Vol3ToSMBVal. That code maps to 105000 in
                                // the default table and to 90000 in the table built for the
                                // alternate CPU names.
                                tmp = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01));
                                if (tmp == 0)
                                    tmp = 0x80;

                                pos1 = vt.Vol3ToSMBVal.IndexOf(tmp);
                                if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                                    m_Vol3 = vt.Vol3[pos1];
                            }
                        }
                    }
                    val = m_Vol3;
                    break;
                case 9: // Vol4
                    if (bHWAction)
                    {
                        if (SystemInfor(9) != "")
                        {
                            {
                                // A register value of 0 is looked up as 0x80, which the Vol4 table
                                // maps to 136000 at position 56.
                                tmp = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03));
                                if (tmp == 0)
                                    tmp = 0x80;

                                pos1 = vt.Vol4ToSMBVal.IndexOf(tmp);
                                if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                                    m_Vol4 = vt.Vol4[pos1];
                            }
                        }
                    }
                    val = m_Vol4;
                    break;
                case 10: // Vol5
                    if (bHWAction)
                    {
                        if (SystemInfor(10) != "")
                        {
                            // A register value of 0x80 is looked up as 0, which Vol5 maps to
                            // 180000 at position 20, the same position getVolDefault(10) reports.
                            tmp = Convert.ToByte(Class_MSISMBService.ByteRead(0x50, 0x02));
                            if (tmp == 0x80)
                                tmp = 0x00;

                            pos1 = vt.Vol5ToSMBVal.IndexOf(tmp);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    }
                    val = m_Vol5;
                    break;
                case 11: // Vol6
                    if (bHWAction)
                    {
                        if (SystemInfor(11) != "")
                        {
                            // hw_getVRAM returns the position directly, with no code table. pos1
                            // keeps whatever it returns, but only an in-range position updates
                            // m_Vol6.
                            pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();

                            if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                                m_Vol6 = vt.Vol6[pos1];
                        }
                    }
                    val = m_Vol6;
                    break;
                case 17: // DRAM VOL
                    if (bHWAction)
                    {
                        if (SystemInfor(17) != "")
                        {
                            // A register value of 0x80 is looked up as 0, which is DDRRef's 250000
                            // at position 126.
                            tmp = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x03));
                            if (tmp == 0x80)
                                tmp = 0x00;

                            pos1 = vt.DDRRefToSMBVal.IndexOf(tmp);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    }
                    val = m_RefVol1;
                    break;
                case 18: // DRAM VOL
                    if (bHWAction)
                    {
                        if (SystemInfor(18) != "")
                        {
                            // A read of 0 is looked up as 0x80, the inverse of setVol, which
                            // writes 0 for that code. In DDRRef2, 0x80 is the first upper-range
                            // code, and its value equals the nVol4 used when the table was built.
                            tmp = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x01));
                            if (tmp == 0)
                                tmp = 0x80;

                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(tmp);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol2 = vt.DDRRef2[pos1];
                        }
                    }
                    val = m_RefVol2;
                    break;
                case 19: // DRAM VOL
                    if (bHWAction)
                    {
                        if (SystemInfor(19) != "")
                        {
                            tmp = Convert.ToByte(Class_MSISMBService.ByteRead(0x28, 0x02));
                            if (tmp == 0)
                                tmp = 0x80;

                            pos1 = vt.DDRRef2ToSMBVal.IndexOf(tmp);
                            if (pos1 >= 0 && pos1 < vt.DDRRef2.Count())
                                m_RefVol3 = vt.DDRRef2[pos1];
                        }
                    }
                    val = m_RefVol3;
                    break;
                case 20: // DDR VOL
                    if (bHWAction)
                    {
                        if (SystemInfor(20) != "")
                        {
                            // A register value of 0x40 is looked up as 0, which is DDRRef's 250000
                            // at position 126.
                            tmp = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x02));
                            if (tmp == 0x40)
                                tmp = 0x00;

                            pos1 = vt.DDRRefToSMBVal.IndexOf(tmp);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol4 = vt.DDRRef[pos1];
                        }
                    }
                    val = m_RefVol4;
                    break;
                case 21: // DDR VOL
                    if (bHWAction)
                    {
                        // No register is read for this index, so the cached m_RefVol5 is returned
                        // unchanged.
                        if (SystemInfor(21) != "")
                        {
                        }
                    }
                    val = m_RefVol5;
                    break;
                case 22: // DDR VOL
                    if (bHWAction)
                    {
                        if (SystemInfor(22) != "")
                        {
                            // A register value of 0x80 is looked up as 0, which is DDRRef6's
                            // 105000 at position 20.
                            tmp = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x01));
                            if (tmp == 0x80)
                                tmp = 0x00;

                            pos1 = vt.DDRRef6ToSMBVal.IndexOf(tmp);
                            if (pos1 >= 0 && pos1 < vt.DDRRef6.Count())
                                m_RefVol6 = vt.DDRRef6[pos1];
                        }
                    }
                    val = m_RefVol6;
                    break;
                case 23: // DDR VOL
                    if (bHWAction)
                    {
                        if (SystemInfor(23) != "")
                        {
                            // A register value of 0x80 is looked up as 0, which is DDRRef7's
                            // 250000 at position 2.
                            tmp = Convert.ToByte(Class_MSISMBService.ByteRead(0x20, 0x02));
                            if (tmp == 0x80)
                                tmp = 0x00;

                            pos1 = vt.DDRRef7ToSMBVal.IndexOf(tmp);
                            if (pos1 >= 0 && pos1 < vt.DDRRef7.Count())
                                m_RefVol7 = vt.DDRRef7[pos1];
                        }
                    }
                    val = m_RefVol7;
                    break;
                case 42:
                    if (bHWAction)
                    {
                        if (SystemInfor(42) != "")
                        {
                            // Monitor readings are stored raw. val multiplies by 100 and the final
                            // divide is by 100000, so the reading is returned divided by 1000:
                            // 1200 returns 1.2.
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                        }
                    }
                    val = m_HWVol1 * 100f;
                    break;
                case 43:
                    if (bHWAction)
                    {
                        if (SystemInfor(43) != "")
                        {
                            // Retries while the reading is 0 or below. acc is tested before it is
                            // incremented, so at most seven reads happen (acc 0 through 6), and
                            // the last reading is kept even if it is still not positive.
                            int acc = 0;
                            do
                            {
                                // The reading is doubled before it is stored, so 600 becomes 1200
                                // and returns 1.2.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                                if (acc > 5) break;
                                acc++;
                            } while (m_HWVol2 <= 0);
                        }
                    }
                    val = m_HWVol2 * 100f;
                    break;
                case 44:
                    if (bHWAction)
                    {
                        if (SystemInfor(44) != "")
                        {
                            int acc = 0;
                            do
                            {
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                                if (acc > 5) break;
                                acc++;
                            } while (m_HWVol3 <= 0);
                        }
                    }
                    val = m_HWVol3 * 100f;
                    break;
                case 45:
                    if (bHWAction)
                    {
                        if (SystemInfor(45) != "")
                        {
                            int acc = 0;
                            do
                            {
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                                if (acc > 5) break;
                                acc++;
                            } while (m_HWVol4 <= 0);
                        }
                    }
                    val = m_HWVol4 * 100f;
                    break;
                case 46:
                    if (bHWAction)
                    {
                        if (SystemInfor(46) != "")
                        {
                            int acc = 0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C) * 2;
                                if (acc > 5) break;
                                acc++;
                            } while (m_HWVol5 <= 0);
                        }
                    }
                    val = m_HWVol5 * 100f;
                    break;
                case 47:
                    if (bHWAction)
                    {
                        if (SystemInfor(47) != "")
                        {
                            int acc = 0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (acc > 5) break;
                                acc++;
                            } while (m_HWVol6 <= 0);
                        }
                    }
                    val = m_HWVol6 * 100f;
                    break;
                case 48:
                    if (bHWAction)
                    {
                        if (SystemInfor(48) != "")
                        {
                            int acc = 0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (acc > 5) break;
                                acc++;
                            } while (m_HWVol7 <= 0);
                        }
                    }
                    val = m_HWVol7 * 100f;
                    break;
                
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

            // The common scaling step: a table value of 125000 returns 1.25, and the Auto value -1
            // returns -0.00001.
            return val / 100000f;
        }
        /// <summary>
        /// Returns the position of the default entry for Vol, as a double, or -1 when Vol has no
        /// case or the entry is missing. Some defaults are found by value: Vol4 121000 at position
        /// 41, Vol6 150000 at position 200. Others are found by register code: Vol5 code 0 at
        /// position 20, DDRRef code 0 at 126, DDRRef6 code 0 at 20, DDRRef7 code 0 at 2. Vol1 and
        /// Vol2 default to Auto at position 0.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double v = -1;
            switch (Vol)
            {
                case 4:
                    // The multiplier default is the CPU's default ratio, or -1 if the built list
                    // lacks it.
                    v = vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
                    break;
                case 6:
                    v = vt.Vol1.IndexOf(-1);
                    break;
                case 7:
                    v = vt.Vol2.IndexOf(-1);
                    break;
                case 8:
                    v = vt.Vol3ToSMBVal.IndexOf(0x80);
                    break;
                case 9:
                    v = vt.Vol4.IndexOf(121000);
                    break;
                case 10:
                    v = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 11:
                    v = vt.Vol6.IndexOf(150000);
                    break;
                case 17:
                    v = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case 18:
                case 19:
                    // Position 97 holds 60500 when the table was built with nVol4 60000. Because
                    // the table's range follows nVol4, another nVol4 can place 60500 elsewhere, or
                    // nowhere.
                    v = vt.DDRRef2.IndexOf(60500);
                    break;
                case 20:
                    v = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case 21:
                    v = vt.DDRRef5ToSMBVal.IndexOf(0x00);
                    break;
                case 22:
                    v = vt.DDRRef6ToSMBVal.IndexOf(0x00);
                    break;
                case 23:
                    v = vt.DDRRef7ToSMBVal.IndexOf(0x00);
                    break;
            }

            return v;
        }
        /// <summary>
        /// Tells whether position pos of table Vtype is at or beyond its upper limit. Vol1-Vol4,
        /// index 17 and indices 18-19 use &gt;=, while the others use a strict &gt;. pos is used as
        /// a list index without a range check. For example, Vol1 position 45 holds 145000 and
        /// warns, while position 44 holds 143750 and does not.
        /// </summary>
        public override bool IsWarningLevel(int pos,int Vtype)
        {
            bool bRes = false;
            switch (Vtype)
            {
                case 5:
                    break;
                case 6:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bRes = true;
                    break;
                case 7:
                    // The Vol2 table tops out at 130000, below Vol2_Upper, so this case returns
                    // false for every built position.
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bRes = true;
                    break;
                case 8:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bRes = true;
                    break;
                case 9:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bRes = true;
                    break;
                case 10:
                    // The comparison is strict: an entry equal to the limit would not warn, and
                    // 181000 at position 21 is the first Vol5 entry that does.
                    if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bRes = true;
                    break;
                case 11:
                    // Vol6 entries step by about 666, so the first entry above 247100 is 247333 at
                    // position 346.
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bRes = true;
                    break;
                case 17:
                    if (vt.DDRRef[pos] >= (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bRes = true;
                    break;
                case 18:
                case 19:
                    if (vt.DDRRef2[pos] >= (int)VOLTAGE_THRESHOLD.RefVol2_Upper)
                        bRes = true;
                    break;
                case 20:
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bRes = true;
                    break;
                case 21:
                    if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bRes = true;
                    break;
                case 22:
                    if (vt.DDRRef6[pos] > (int)VOLTAGE_THRESHOLD.RefVol6_Upper)
                        bRes = true;
                    break;
                case 23:
                    if (vt.DDRRef7[pos] > (int)VOLTAGE_THRESHOLD.RefVol7_Upper)
                        bRes = true;
                    break;
            }
            return bRes;
        }
        /// <summary>
        /// Sets minIndex and maxIndex to the positions that bound the warning range of table Vtype.
        /// For voltage tables, maxIndex is the position of the entry that sorts first by
        /// GetVoltageDiscount against the upper limit. minIndex is 0, except for Vol5 and Vol6,
        /// which find it the same way from their lower limits. OrderBy is stable, so ties keep the
        /// earliest position. First() throws InvalidOperationException on an empty table. A Vtype
        /// with no case leaves both values as passed in.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            switch (Vtype)
            {
                case 5: // FSB
                    // FSB uses exact matches: the position of 100, or 0 if it is missing, and the
                    // position of 110, or the last position if it is missing.
                    minIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count() - 1;
                    break;
                case 6: // Vol1
                    {
                        // The chosen entry is cast to int and looked up again with IndexOf, which
                        // returns its first occurrence in the list.
                        int Limit = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                        if (vt.Vol1.IndexOf(Limit) > -1)
                            maxIndex = vt.Vol1.IndexOf(Limit);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 7: // Vol2
                    {
                        // Vol2 reports 0 for both bounds, giving no range.
                        maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 8: // Vol3
                    {
                        int Limit = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                        if (vt.Vol3.IndexOf(Limit) > -1)
                            maxIndex = vt.Vol3.IndexOf(Limit);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 9: // Vol4 
                    {
                        int Limit = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                        if (vt.Vol4.IndexOf(Limit) > -1)
                            maxIndex = vt.Vol4.IndexOf(Limit);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 10: // Vol5
                    {
                        int Limit = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                        if (vt.Vol5.IndexOf(Limit) > -1)
                            maxIndex = vt.Vol5.IndexOf(Limit);
                        else
                            maxIndex = 0;
                        {
                            // The lower bound uses Vol5_Lower, 81000, which is below every Vol5
                            // entry, so the entry chosen depends on how GetVoltageDiscount ranks
                            // values under the limit.
                            Limit = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Lower, p)).First();
                            if (vt.Vol5.IndexOf(Limit) > -1)
                                minIndex = vt.Vol5.IndexOf(Limit);
                            else
                                minIndex = 0;
                        }
                    }
                    break;
                case 11: // Vol6
                    {
                        int Limit = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                        if (vt.Vol6.IndexOf(Limit) > -1)
                            maxIndex = vt.Vol6.IndexOf(Limit);
                        else
                            maxIndex = 0;
                        {
                            // Same as Vol5, with the lower limit 110800 set against Vol6 entries
                            // that start at 16666.
                            Limit = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Lower, p)).First();
                            if (vt.Vol6.IndexOf(Limit) > -1)
                                minIndex = vt.Vol6.IndexOf(Limit);
                            else
                                minIndex = 0;
                        }
                    }
                    break;
                case 17: // DRAM VOL
                    {
                        int Limit = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (vt.DDRRef.IndexOf(Limit) > -1)
                            maxIndex = vt.DDRRef.IndexOf(Limit);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 18: // DRAM VOL
                case 19: // DRAM VOL
                    {
                        int Limit = (int)vt.DDRRef2.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol2_Upper, p)).First();
                        if (vt.DDRRef2.IndexOf(Limit) > -1)
                            maxIndex = vt.DDRRef2.IndexOf(Limit);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 20: // DDR VREF
                    {
                        int Limit = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (vt.DDRRef.IndexOf(Limit) > -1)
                            maxIndex = vt.DDRRef.IndexOf(Limit);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 21: // DDR VREF
                    {
                        int Limit = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                        if (vt.DDRRef5.IndexOf(Limit) > -1)
                            maxIndex = vt.DDRRef5.IndexOf(Limit);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 22: // DDR VREF
                    {
                        int Limit = (int)vt.DDRRef6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol6_Upper, p)).First();
                        if (vt.DDRRef6.IndexOf(Limit) > -1)
                            maxIndex = vt.DDRRef6.IndexOf(Limit);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
                case 23: // DDR VREF
                    {
                        int Limit = (int)vt.DDRRef7.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol7_Upper, p)).First();
                        if (vt.DDRRef7.IndexOf(Limit) > -1)
                            maxIndex = vt.DDRRef7.IndexOf(Limit);
                        else
                            maxIndex = 0;
                        minIndex = 0;
                    }
                    break;
            }
        }

        //Private Functions
        void buildVolTable1()
        {
            // Builds Vol1 with Auto first, then codes 104 down to 0 in steps of 2, each mapped
            // linearly from 90000 to 155000. Code 102 gives 90000 + 2*65000/104 = 91250, so
            // entries step by 1250 up to 155000 at code 0, 54 entries in all.
            long maxVal     = 104;
            long minVal     = 0;
            long minVolt    = 90000;
            long maxVolt    = 155000;

            // Position 0 must stay Auto: getVol, getVolDefault and SetVCore all treat it as the
            // Auto entry, and its code 0xFF is never written as is.
            vt.Vol1.Add(-1);    vt.Vol1ToSMBVal.Add(0xFF);
            for (int i = (int)maxVal; i >= minVal; i -= 2)
            {
                vt.Vol1ToSMBVal.Add((byte)i);
                vt.Vol1.Add(minVolt + Math.Abs((i - maxVal) * (maxVolt - minVolt) / (minVal - maxVal)));
            }
        }
        void buildVolTable2()
        {
            // Vol2 holds Auto first, then codes 104 down to 40 in steps of 2, mapped to
            // 90000..130000 in steps of 1250 (code 102 gives 91250), 34 entries in all.
            vt.Vol2.Add(-1);    vt.Vol2ToSMBVal.Add(0xFF);
            for (int i = 104; i >= 40; i -= 2)
            {
                vt.Vol2ToSMBVal.Add((byte)i);
                vt.Vol2.Add(90000 + Math.Abs((i - 104) * 40000 / -64));
            }
        }
        /// <summary>
        /// Builds two ranges: codes counting down from maxVal to minVal, then codes counting up
        /// from 128 to the second limit, each mapped linearly. By default, codes 20..1 give
        /// 85000..104000 and codes 128..173 give 105000..150000, all 1000 apart, 66 entries. CPU
        /// names matching either checked string switch to codes 5..1 for 85000..89000 and codes
        /// 128..188 for 90000..150000.
        /// </summary>
        void buildVolTable3()
        {
            long maxVal     = 20;
            long minVal     = 1;
            long minVolt    = 85000;
            long maxVolt    = 104000;

            long maxVal2    = 128;
            long minVal2    = 173;
            long minVolt2   = 105000;
            long maxVolt2   = 150000;

            if(MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                maxVal      = 5;
                minVal      = 1;
                minVolt     = 85000;
                maxVolt     = 89000;

                maxVal2     = 128;
                minVal2     = 188;
                minVolt2    = 90000;
                maxVolt2    = 150000;
            }

            for (int i = (int)maxVal; i >= minVal; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(minVolt + Math.Abs((i - maxVal) * (maxVolt - minVolt) / (minVal - maxVal)));                
            }
            for (int i = (int)maxVal2; i <= minVal2; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(minVolt2 + Math.Abs((i - maxVal2) * (maxVolt2 - minVolt2) / (minVal2 - maxVal2)));
            }
        }
        /// <summary>
        /// Builds Vol4 once under thisLock: codes 56..1 give 80000..135000 and codes 128..142 give
        /// 136000..150000, all 1000 apart, 71 entries. The flag turns a second call into a no-op,
        /// so the lists are not appended twice when both index 9 and buildRefVolTable2 reach this
        /// method.
        /// </summary>
        void buildVolTable4()
        {
            lock(thisLock)
            {
                if (!bBuildVol4)
                {
                    for (int i = 56; i >= 1; i--)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        vt.Vol4.Add(80000 + Math.Abs((i - 56) * (135000 - 80000) / -55));
                    }
                    for (int i = 128; i <= 142; i++)
                    {
                        vt.Vol4ToSMBVal.Add(i);
                        vt.Vol4.Add(136000 + Math.Abs((i - 128) * (150000 - 136000) / 14));
                    }
                    bBuildVol4 = true;
                }
            }
        }
        /// <summary>
        /// Vol5 maps codes 148..129 to 160000..179000, then codes 0..60 to 180000..240000, 81
        /// entries 1000 apart.
        /// </summary>
        void buildVolTable5()
        {
            for (int i = 148; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(160000 + Math.Abs((i - 148) * 19000 / -19));
            }
            for (int i = 0; i <= 60; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(180000 + Math.Abs(i * 60000 / 60));
            }
        }
        /// <summary>
        /// Builds 508 values with no code list, where position i gives ((i-200)*400+90000)*5/3,
        /// truncated. Position 0 is 16666, position 200 is 150000 and position 507 is 354666. These
        /// positions are what hw_getVRAM returns in getVol.
        /// </summary>
        void buildVolTable6()
        {
            for (int i = 0; i < 508; i++)
            {
                long tmp = ((i - 200) * 400 + 90000) * 5 / 3;
                vt.Vol6.Add(tmp);
            }
        }

        /// <summary>
        /// Builds the lists for one index. It is called from the constructor loop, possibly on
        /// several threads at once. Voltage tables are built only when SystemInfor gives a
        /// non-empty label for the same index, misc indices fill csFanThreshold and csFanCtl, and
        /// indices with empty cases build nothing.
        /// </summary>
        void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 4:
                    // The flag passed is a comparison of the uppercased board code returned by
                    // SystemInfor.
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor((int)BASIC_INFO.MBCode).ToUpper() == "Z68");
                    break;
                case 5:
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case 6:
                    if (SystemInfor(6) != "")
                        buildVolTable1();
                    break;
                case 7:
                    if (SystemInfor(7) != "")
                        buildVolTable2();
                    break;
                case 8:
                    if (SystemInfor(8) != "")
                        buildVolTable3();
                    break;
                case 9:
                    if (SystemInfor(9) != "")
                        buildVolTable4();
                    break;
                case 10:
                    if (SystemInfor(10) != "")
                        buildVolTable5();
                    break;
                case 11:
                    if (SystemInfor(11) != "")
                        buildVolTable6();
                    break;
                case 17:
                    if (SystemInfor(17) != "")
                        buildRefVolTable();
                    break;
                case 18:
                    if (SystemInfor(18) != "")
                        buildRefVolTable2();
                    break;
                case 19:
                    if (SystemInfor(19) != "")
                        buildRefVolTable3();
                    break;
                case 21:
                    if (SystemInfor(21) != "")
                        buildRefVolTable5();
                    break;
                case 22:
                    if (SystemInfor(22) != "")
                        buildRefVolTable6();
                    break;
                case 23:
                    if (SystemInfor(23) != "")
                        buildRefVolTable7();
                    break;

                //Misc Table

                case 33: // Fan Threshold (1-50)
                    {
                        // Produces the labels "100 rpm" to "5000 rpm" in 100 rpm steps, 50
                        // entries.
                        string tmpString = "";
                        for(int i = 1; i <= 50; i ++)
                        {
                            tmpString = (i * 100).ToString() + " rpm";
                            csFanThreshold.Add(tmpString);
                        }
                    }
                    break;

                // Both indices append the same four percentages to csFanCtl; the list is appended
                // to, never replaced.
                case 59: case 60:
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
        /// DDRRef maps codes 254..129 to 124000..249000 and codes 0..127 to 250000..377000, 254
        /// entries 1000 apart, with code 0 at position 126. The 125000L literal makes the product
        /// long.
        /// </summary>
        void buildRefVolTable()
        {
            for (int i = 254; i >= 129; i--)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(124000 + Math.Abs((i - 254) * 125000L / -125));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.DDRRefToSMBVal.Add(i);
                vt.DDRRef.Add(250000 + Math.Abs(i * 127000 / 127));
            }
        }
        /// <summary>
        /// Builds DDRRef2 around half the current DRAM voltage from Vol4, so it reads hardware. It
        /// first ensures Vol4 exists (buildVolTable4 rechecks the flag under the lock), then reads
        /// the position through getVol(9); a code that is not found gives index -1 and nVol4 60000.
        /// Lower codes step 500 from 12000 up to nVol4-500, and upper codes step 500 from nVol4 to
        /// 123500. For example, Vol4 120000 gives nVol4 60000, nDiv 96, maxVal2 255, 224 entries.
        /// </summary>
        void buildRefVolTable2()
        {
            int index = 0;
            if (!bBuildVol4)
                buildVolTable4();
            getVol(9, ref index, true);
            // Calling getVol(9) with bHWAction true also updates the cached m_Vol4.
            long nVol4 = index >= 0 ? vt.Vol4[index] / 2 : 60000;

            long minVal = 1, maxVal = nVol4 - 500;
            long minVal2 = 128;
            long minTemp2 = nVol4;
            long maxVal2 = (123500 - minTemp2) / 500 + minVal2;
            // The lists are cleared first, so a rebuild after the DRAM voltage changes replaces
            // the steps instead of appending to them.
            vt.DDRRef2ToSMBVal.Clear();
            vt.DDRRef2.Clear();

            int nDiv = (int)(((maxVal - 12000) / 500) + 1);
            for (int i = nDiv; i >= minVal; i--)
            {
                // Codes above 127 are capped at 0x7F, and codes above 254 at 0xFE; with nVol4
                // 60000, the last upper code, 255, is stored as 0xFE.
                vt.DDRRef2ToSMBVal.Add(i > 127 ? 0x7F : i);
                // The step is (maxVal-12000)/(nDiv-1). With maxVal 59500 and nDiv 96, that is
                // 47500/95 = 500, so code 96 gives 12000 and code 1 gives 59500.
                vt.DDRRef2.Add(12000 + Math.Abs((i - nDiv) * (maxVal - 12000) / (minVal - nDiv)));
            }
            for (int i = (int)minVal2; i <= maxVal2; i++)
            {
                vt.DDRRef2ToSMBVal.Add(i > 254 ? 0xFE : i);
                vt.DDRRef2.Add(minTemp2 + Math.Abs((i - minVal2) * (123500 - minTemp2) / (maxVal2 - minVal2)));
            }
        }
        /// <summary>
        /// DDRRef3 maps codes 96..1 to 12000..59500 and codes 128..255 to 60000..123500, 224
        /// entries 500 apart; these are the values DDRRef2 gets when nVol4 is 60000.
        /// </summary>
        void buildRefVolTable3()
        {
            for (int i = 96; i >= 1; i--)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(12000 + Math.Abs((i - 96) * (59500 - 12000) / -95));
            }
            for (int i = 128; i <= 255; i++)
            {
                vt.DDRRef3ToSMBVal.Add(i);
                vt.DDRRef3.Add(60000 + Math.Abs((i - 128) * 63500 / 127));
            }
        }
        /// <summary>
        /// Adds nothing, so DDRRef5 keeps whatever it already holds.
        /// </summary>
        void buildRefVolTable5()
        {
        }
        /// <summary>
        /// DDRRef6 maps codes 148..129 to 85000..104000 and codes 0..45 to 105000..150000, 66
        /// entries 1000 apart.
        /// </summary>
        void buildRefVolTable6()
        {
            for (int i = 148; i >= 129; i--)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(85000 + Math.Abs((i - 148) * 19000 / -19));
            }
            for (int i = 0; i <= 45; i++)
            {
                vt.DDRRef6ToSMBVal.Add(i);
                vt.DDRRef6.Add(105000 + Math.Abs(i * 45000 / 45));
            }
        }
        /// <summary>
        /// DDRRef7 maps codes 130 and 129 to 230000 and 240000, then codes 0..5 to 250000..300000
        /// in steps of 10000, 8 entries in all.
        /// </summary>
        void buildRefVolTable7()
        {
            for (int i = 130; i >= 129; i--)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(230000 + Math.Abs((i - 130) * 10000 / -1));
            }
            for (int i = 0; i <= 5; i++)
            {
                vt.DDRRef7ToSMBVal.Add(i);
                vt.DDRRef7.Add(250000 + Math.Abs(i * 50000 / 5));
            }
        }
        /// <summary>
        /// Writes the core voltage: writing 0x5A to register 0x53 first and 0xFF after brackets the
        /// change. Bit 5 of register 0x00 is set for a manual position and cleared with mask 0xDF
        /// for position 0, which getVol(6) reads back as Auto. Register 0x13 gets the table code,
        /// or 0x58 for position 0 instead of the Auto entry's 0xFF. pos indexes Vol1ToSMBVal
        /// without a range check.
        /// </summary>
        public void SetVCore(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);
            byte tmp = (byte)Class_MSISMBService.ByteRead(0x40, 0x00);
            if (pos > 0)
                tmp |= 0x20;
            else
                tmp &= 0xDF;
            Class_MSISMBService.ByteWrite(0x40, 0x00, tmp);
            Class_MSISMBService.ByteWrite(0x40, 0x13, pos == 0 ? 0x58 : vt.Vol1ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }
        /// <summary>
        /// Follows the same bracketed sequence as SetVCore, using control register 0x20 and value
        /// register 0x32, with Vol2ToSMBVal supplying the code.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);
            byte tmp = (byte)Class_MSISMBService.ByteRead(0x40, 0x20);
            if (pos > 0)
                tmp |= 0x20;
            else
                tmp &= 0xDF;
            Class_MSISMBService.ByteWrite(0x40, 0x20, tmp);
            Class_MSISMBService.ByteWrite(0x40, 0x32, pos == 0 ? 0x58 : vt.Vol2ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }
        /// <summary>
        /// Writes the code at position pos of the matching table to its device register, indexing
        /// the lists without a range check. Only Vol 6 records the INI flag, which switches
        /// getVol(6) from the BIOS path to reading register 0x13. Indices 11 and 21 do nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 6: // VOL1
                    if (SystemInfor(6) != "")
                    {
                        SetVCore(pos);
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case 7: // VOL2
                    if (SystemInfor(7) != "")
                        SetNBVol(pos);
                    break;
                case 8: // VOL3
                    // Codes are written as stored; getVol reads a register value of 0 back as code
                    // 0x80 for this item.
                    if (SystemInfor(8) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol3ToSMBVal[pos]);
                    break;
                case 9: // VOL4
                    if (SystemInfor(9) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x03, vt.Vol4ToSMBVal[pos]);
                    break;
                case 10: // VOL5
                    if (SystemInfor(10) != "")
                        Class_MSISMBService.ByteWrite(0x50, 0x02, vt.Vol5ToSMBVal[pos]);
                    break;
                case 11: // VOL6
                    break;

                case 17: // DRAM VREF
                    // hw_setOutputGPIO runs before the label check, so it is issued even when the
                    // label is empty.
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(17) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x03, vt.DDRRefToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRefToSMBVal[pos]);
                    break;
                case 18: // DRAM VREF
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(18) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x01, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 19: // DRAM VREF
                    Class_PELRAVELSuperIOService.hw_setOutputGPIO(1, 3, 0, -1, -1, -1);
                    if (SystemInfor(19) != "")
                        Class_MSISMBService.ByteWrite(0x28, 0x02, vt.DDRRef2ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef2ToSMBVal[pos]);
                    break;
                case 20: // DDR VREF
                    if(SystemInfor(20) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x02, vt.DDRRefToSMBVal[pos]);
                    break;
                case 21: // DDR VREF
                    break;
                case 22: // DDR VREF
                    if (SystemInfor(22) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x01, vt.DDRRef6ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef6ToSMBVal[pos]);
                    break;
                case 23: // DDR VREF
                    if (SystemInfor(23) != "")
                        Class_MSISMBService.ByteWrite(0x20, 0x02, vt.DDRRef7ToSMBVal[pos] == 0x80 ? 0x00 : vt.DDRRef7ToSMBVal[pos]);
                    break;
            }
        }
        /// <summary>
        /// Maps a key from the nested enums to a label or flag. An empty string means the item is
        /// not offered, and the table builders and the read and write paths check for that. Flags
        /// use "1" for yes. Unmatched keys return an empty string, and the index parameter is not
        /// read.
        /// </summary>
        public override string SystemInfor(int info, int index = 0) 
        {
            string ret = "";
            byte tmp;
            switch (info)
            {
                case (int)BASIC_INFO.BrandCPU:
                    ret = "AMD";
                    break;
                case (int)BASIC_INFO.MBCode:
                    ret = sMB;
                    break;
                case (int)BASIC_INFO.BrandChipset:
                    ret = "AMD";
                    break;
                case (int)BASIC_INFO.MBModel:
                    ret = sMB;
                    break;
                case (int)BASIC_INFO.BrandSuperIO:
                    ret = "Nuvoton";
                    break;
                case (int)BASIC_INFO.SuperIOModel:
                    ret = GetSuperIO();
                    break;

                case (int)POWER_INFO.CPURatio:
                    // The CPU ratio item is offered only when cs_OS contains one of the two 64-bit
                    // Windows strings and neither the CPU name nor the board code matches the
                    // excluded values.
                    if(MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit")) //Support OC
                        ret = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320")) ? "" : "CPU Ratio"; //A320 not support ratio, IC unknown
                    break;
                case (int)POWER_INFO.iGPURatio:
                    break;
                case (int)POWER_INFO.FSB:
                    break;
                case (int)POWER_INFO.CPURatioVDFD:
                    break;
                case (int)POWER_INFO.FSBVDFD:
                    break;
                case (int)POWER_INFO.CPURatioPor:
                    break;

                case (int)POWER_INFO.Vol1:
                    ret = "CPU Core voltage";
                    break;
                case (int)POWER_INFO.Vol2:
                    ret = "CPU NB/Soc voltage";
                    break;
                case (int)POWER_INFO.Vol3:
                    // Vol3 is labelled only for three CPU name substrings; otherwise the item is
                    // hidden.
                    ret = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case (int)POWER_INFO.Vol4:
                    ret = "DRAM voltage";
                    break;
                case (int)POWER_INFO.Vol5:
                    ret = "";
                    break;
                case (int)POWER_INFO.Vol6:
                    ret = "";
                    break;

                case (int)POWER_INFO.Ref1:
                    ret = "DDR VREF";
                    break;
                case (int)POWER_INFO.Ref2:
                    ret = "DRAM VPP voltage";
                    break;
                case (int)POWER_INFO.Ref3:
                    ret = "DRAM CH__A VREF (V)";
                    break;
                case (int)POWER_INFO.Ref4:
                    ret = "DRAM CH__B VREF (V)";
                    break;
                case (int)POWER_INFO.Ref5:
                    break;
                case (int)POWER_INFO.Ref6:
                    ret = "";
                    break;
                case (int)POWER_INFO.Ref7:
                    ret = "";
                    break;

                case (int)POWER_INFO.HWVol1:
                    break;
                case (int)POWER_INFO.HWVol2:
                    ret = "DRAM voltage";
                    break;
                case (int)POWER_INFO.HWVol3:
                    ret = "CPU NB/Soc voltage";
                    break;
                case (int)POWER_INFO.HWVol4:
                    break;
                case (int)POWER_INFO.HWVol5:
                    break;
                case (int)POWER_INFO.HWVol6:
                    break;
                case (int)POWER_INFO.HWVol7:
                    break;
                case (int)POWER_INFO.HWVol8:
                    break;

                case (int)POWER_INFO.FanThreshold: // Show Fan Threshold
                    break;

                case (int)FAN_INFO.Fan1:
                    ret = "CPU fan 1";
                    break;
                case (int)FAN_INFO.Fan2:
                    ret = "PUMP fan 1";
                    break;
                case (int)FAN_INFO.Fan3:
                    ret = "SYS fan 1";
                    break;
                case (int)FAN_INFO.Fan4:
                    ret = "SYS fan 2";
                    break;
                case (int)FAN_INFO.Fan5:
                    ret = "SYS fan 3";
                    break;
                case (int)FAN_INFO.Fan6:
                    ret = "SYS fan 4";
                    break;
                case (int)FAN_INFO.Fan7:
                    break;

                case (int)MISC_INFO.HaveOCProfile:
                    ret = "1";
                    break;
                case (int)MISC_INFO.HaveFan:
                    ret = "1";
                    break;
                case (int)MISC_INFO.HaveOC:
                    // Overclocking is flagged unless the board code or CPU name matches the
                    // excluded strings, the same pair that hides the CPU ratio.
                    ret = !(sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "1" : "";
                    break;
                case (int)OC_INFO.CPUv:
                    ret = "CPU";
                    break;
                case (int)OC_INFO.CPUNB:
                    break;
                case (int)OC_INFO.SYSv:
                    ret = "System";
                    break;
                case (int)OC_INFO.SYSNB:
                    ret = "";
                    break;

                case (int)MISC_INFO.HaveAudioIO:
                    ret = "Realtek";
                    break;
                case (int)MISC_INFO.AudioIOModel:
                    break;
                case (int)MISC_INFO.AudioCodec:
                    ret = "Realtek";
                    break;
                case (int)MISC_INFO.HaveSmartFan3: //1=on, 0=off
                    ret = "1";
                    break;
                case (int)MISC_INFO.HaveM1: //1=NEW MB, 0=OLD MB
                    // HaveM1 is "1" when bit 7 of the get_NewBios byte is set, since shifting a
                    // byte right by 7 leaves only that bit.
                    tmp = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    ret = (tmp >> 7 == 1) ? "1" : "";
                    break;
                case (int)MISC_INFO.HaveM2: //1=NEW MB, 0=OLD MB
                    // HaveM2 masks bit 6 of get_NewFlag and reports "1" when it is set.
                    tmp = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    tmp &= 0x40;
                    ret = (tmp >> 6 == 1) ? "1" : "";
                    break;

                case (int)LAN_INFO.HaveLan:
                    break;
                case (int)LAN_INFO.LanMac1:
                    break;
                case (int)LAN_INFO.LanMac2:
                    break;
                case (int)SMARTFAN_INFO.WorksheetCount:
                    break;
                case (int)SMARTFAN_INFO.FunctionItemAndID:
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Returns the label for an OC_INFO key: a localized string from FindResource, which throws
        /// if the key is missing, or a fixed fan name. Items that are not offered, and keys from
        /// other groups, return an empty string. Voltage5v and VoltageNB12v reuse the DRAM and
        /// NB/SoC labels.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string ret = "";
            switch (info)
            {
                case (int)OC_INFO.CPUVoltage:
                    ret = (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case (int)OC_INFO.CPUNBVoltage:
                    ret = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)OC_INFO.ChipsetVoltage:
                    // The chipset entry follows the same CPU-name rule as SystemInfor uses for
                    // Vol3.
                    ret = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)OC_INFO.MemeoryVoltage:
                    ret = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)OC_INFO.VCCSAVoltage:
                    break;
                case (int)OC_INFO.VCCIOVoltage:
                    break;
                case (int)OC_INFO.DramVPP:
                    ret = (string)Application.Current.FindResource("m_DRAMVPP_V");
                    break;
                case (int)OC_INFO.DramCHAVREF:
                    ret = (string)Application.Current.FindResource("m_DRAM_A_VREF_V");
                    break;
                case (int)OC_INFO.DramCHBVREF:
                    ret = (string)Application.Current.FindResource("m_DRAM_B_VREF_V");
                    break;
                case (int)OC_INFO.DramCHC_VREF: //DDR VREF
                    break;
                case (int)OC_INFO.DramCHD_VREF:
                    break;
                case (int)OC_INFO.DdrCtrlVREF:
                    break;
                case (int)OC_INFO.DdrDataVREF:
                    break;
                case (int)OC_INFO.BusFSBPercentage:
                    break;
                case (int)OC_INFO.Voltage5v:
                    ret = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)OC_INFO.VoltageNB12v:
                    ret = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)OC_INFO.Voltage3_3v:
                    break;
                case (int)OC_INFO.Voltage12v:
                    break;
                case (int)OC_INFO.Fan1:
                    ret = "CPU fan 1";
                    break;
                case (int)OC_INFO.Fan2:
                    ret = "PUMP fan 1";
                    break;
                case (int)OC_INFO.Fan3:
                    ret = "SYS fan 1";
                    break;
                case (int)OC_INFO.Fan4:
                    ret = "SYS fan 2";
                    break;
                case (int)OC_INFO.Fan5:
                    ret = "SYS fan 3";
                    break;
                case (int)OC_INFO.Fan6:
                    ret = "SYS fan 4";
                    break;
                case (int)OC_INFO.Fan7:
                    break;
                case (int)OC_INFO.CPUv:
                    {
                        ret = (string)Application.Current.FindResource("m_CPU");
                        break;
                    }
                case (int)OC_INFO.CPUNB:
                    break;
                case (int)OC_INFO.SYSv:
                    {
                        ret = (string)Application.Current.FindResource("m_SYS");
                        break;
                    }
                case (int)OC_INFO.SYSNB:
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Each key group starts at its own multiple of 100000 and counts up by one, so SystemInfor
        /// and OC_HW_Item can switch on keys from all groups without clashes. New members must stay
        /// below the next group's base.
        /// </summary>
        public enum SMARTFAN_INFO
        {
            WorksheetCount = 1100000,
            FunctionItemAndID
        }
        public enum LAN_INFO
        {
            HaveLan = 1000000,
            LanMac1,
            LanMac2
        }
        /// <summary>
        /// OC_INFO runs from 900000 to 900028. CPUv through SYSNB are matched in both SystemInfor
        /// and OC_HW_Item.
        /// </summary>
        public enum OC_INFO
        {
            CPUv = 900000,
            CPUNB,
            SYSv,
            SYSNB,
            CPUVoltage,
            CPUNBVoltage,
            ChipsetVoltage,
            MemeoryVoltage,
            VCCSAVoltage,
            VCCIOVoltage,
            DramVPP,
            DramCHAVREF,
            DramCHBVREF,
            DramCHC_VREF,
            DramCHD_VREF,
            DdrCtrlVREF,
            DdrDataVREF,
            BusFSBPercentage,
            Voltage5v,
            VoltageNB12v,
            Voltage3_3v,
            Voltage12v,
            Fan1,
            Fan2,
            Fan3,
            Fan4,
            Fan5,
            Fan6,
            Fan7
        }
        public enum MISC_INFO
        {
            HaveOCProfile = 800000,
            HaveFan,
            HaveOC,
            HaveAudioIO,
            AudioIOModel,
            AudioCodec,
            HaveSmartFan3,
            HaveM1,
            HaveM2
        }
        /// <summary>
        /// Fan1..Fan7 run from 700000 to 700006. Fan7 returns an empty label, so it is not offered.
        /// </summary>
        public enum FAN_INFO
        {
            Fan1 = 700000,
            Fan2,
            Fan3,
            Fan4,
            Fan5,
            Fan6,
            Fan7
        }
        /// <summary>
        /// POWER_INFO runs from 600000 to 600027, with Vol1 at 600006 and Ref1 at 600012.
        /// </summary>
        public enum POWER_INFO
        {
            CPURatio = 600000,
            iGPURatio,
            FSB,
            CPURatioVDFD,
            FSBVDFD,
            CPURatioPor,
            Vol1,
            Vol2,
            Vol3,
            Vol4,
            Vol5,
            Vol6,
            Ref1,
            Ref2,
            Ref3,
            Ref4,
            Ref5,
            Ref6,
            Ref7,
            HWVol1,
            HWVol2,
            HWVol3,
            HWVol4,
            HWVol5,
            HWVol6,
            HWVol7,
            HWVol8,
            FanThreshold
        }
        /// <summary>
        /// MBCode and MBModel both return sMB in SystemInfor.
        /// </summary>
        public enum BASIC_INFO
        {
            MBCode = 500000,
            BrandCPU,
            BrandChipset,
            MBModel,
            BrandSuperIO,
            SuperIOModel
        }
    }
}
