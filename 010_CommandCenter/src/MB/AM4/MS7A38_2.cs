/*
 * Holds the board-specific Mainboard overrides for one board. It builds lookup tables that pair
 * each selectable voltage, stored in units of 1/100000 V, with the byte code written to a voltage
 * device over SMBus, and reads current settings back from SMBus registers, the Super I/O chip, PCI
 * config space, the SMU or BIOS setup data before writing new ones. The constructor fills the
 * tables in parallel through buildTable. getVol, setVol, getVolCount, getVolDefault and the
 * warning queries all index those same lists, so a position names the same entry in a value list
 * and in its ...ToSMBVal partner. SystemInfor is the feature gate: a non-empty string means the
 * item exists, and most table, read and write paths check it first. getVol keeps readings in m_
 * fields and reads hardware only when bHWAction is true.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using CommandCenter.Class;
using System.Windows;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// The table lists (vt.*), the cached readings (m_*), read_INI, bFirstGetVol and the fan lists
    /// are used here without being declared, so they come from Mainboard; this class fills and
    /// reads them and adds the board's device addresses, tables and limits.
    /// </summary>
    class MS7A38_2 : Mainboard
    {
        /// <summary>
        /// In every ByteRead/ByteWrite pair, each _SLV value is passed as the SMBus device address
        /// and each _PORT value as the register offset. Several members share a value, for example
        /// VOL1_SLV and VOL2_SLV are both 0x40. C# allows this and the casts still work, but
        /// turning such a value back into a name gives only one of the names.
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
            REFVOL9_SLV = 0x2A,
            REFVOL9_PORT = 0x03,
            REFVOL10_SLV = 0x26,
            REFVOL10_PORT = 0x01,
            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
			
        }

        /// <summary>
        /// These limits use the same 1/100000 V units as the tables, so Vol1_Upper 145000 is
        /// displayed as 1.4500; the FSB limits are plain table values. Literals written as 00000
        /// are ordinary decimal zero, because C# has no octal literals. getWarningLevel turns these
        /// limits into table indexes, while IsWarningLevel repeats the upper limits as literals, so
        /// changing a value here does not change it there.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
            //FSB
            FSB_Upper = 110,
            FSB_Lower = 100,

            Vol1_Upper = 145000,
            Vol1_Lower = 00000,

            Vol2_Upper = 999999,
            Vol2_Lower = 00000,


            Vol3_Upper = 120000,
            Vol3_Lower = 00000,

            Vol4_Upper = 146000,
            Vol4_Lower = 00000,

            Vol5_Upper = 180700,
            Vol5_Lower = 81000,

            Vol6_Upper = 247100,
            Vol6_Lower = 110800,

            RefVol_Upper = 990000,
            RefVol_Lower = 10000,

            RefVol2_Upper = 81000,

            RefVol2_Lower = 00000,

            RefVol3_Upper = 81000,

            RefVol3_Lower = 00000,

            RefVol4_Upper = 131000,

            RefVol4_Lower = 00000,

            RefVol5_Upper = 136000,

            RefVol5_Lower = 00000,

            RefVol6_Upper = 131000,

            RefVol6_Lower = 00000,

            RefVol7_Upper = 121000,

            RefVol7_Lower = 00000,

            RefVol8_Upper = 131000,

            RefVol8_Lower = 00000,

            RefVol9_Upper = 116000,

            RefVol9_Lower = 00000,            

            RefVol10_Upper = 350000,

            RefVol10_Lower = 00000,
			
			            

        }

        /// <summary>
        /// getVol copies this string into strGPU as the text fallback for the GPU clock. For
        /// example, "1100MHz" loses its suffix and parses to 1100, which is stored as 110000000.
        /// </summary>
        private string GPUEngine = "";

        /// <summary>
        /// The config path is built by plain string concatenation, so strWindir must already end
        /// with a path separator for the file to be found.
        /// </summary>
        public MS7A38_2()
        {
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + "PELRAVEL\\Command Center\\MSICTL.cfg");
            // buildTable receives indexes 0 through 31 only, because the upper bound 0x20 is
            // exclusive in Parallel.For.
            int lowest = 0x00;
            int highest = 0x20;

            // Parallel.For runs buildTable for these indexes concurrently and in no fixed order.
            // Each call therefore needs to fill its own lists. A value list and its ...ToSMBVal
            // partner are filled by the same call, which keeps their positions aligned.
            Parallel.For(lowest, highest, delegate (int i)
            {
                // Casting an int that has no matching SYSTEMINFOR member is legal; ToString then
                // yields the number itself, so every index still produces a log line.
                Class_LogMessage.WriteLog($"Motherboard check table : {((SYSTEMINFOR)i).ToString()}", false);
                buildTable(i);
            });
            // Reads the fan-mode byte for the CPU fan bank. Only its low nibble is tested: 0x02
            // and 0x08 each pick an nCPUtemp value, and any other nibble leaves nCPUtemp as it was
            // before the constructor body ran.
            byte ahead = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0x00);
            switch ((ahead & 0x0F))
            {
                case 0x02: nCPUtemp = 0x91; break;
                case 0x08: nCPUtemp = 0x09; break;
            }
        }

 #region CPU Function

        /// <summary>
        /// Derives the memory clock from a ratio code and the base clock blck, and reports the
        /// ratio through the ref argument. Two formulas are used: ratio*2*10000*blck/10000, which
        /// is ratio*2*blck, and (ratio*2*13333+5)*blck/10000, which is about ratio*2.6667*blck. For
        /// example, with blck 100 and ratio 4, code 0x06 gives 800 and code 0x0A gives
        /// (106664+5)*100/10000 = 1066 after truncation. The int result is returned as a float.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, Double blck)
        {
            // This stays 0 when the code matches no case in the first branch. An unknown code
            // there therefore returns 0 and leaves ratio as the caller passed it.
            int Freqnow = 0x00;
 
                // CPU names containing this substring take the PCI config-space path; every other
                // CPU reads the ratio code from the SMU instead.
                if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
                {
                    // CPUID leaf 1 EAX is masked with 0xFF0FF0 and compared with four fixed
                    // patterns to set CPUmodel to a value from 1 to 4; any other value leaves it
                    // 0. Of these, only CPUmodel 2 changes which register is re-read below.
                    uint[] eax = new uint[4]; Class_MSICPUService.CPUID(ref eax, 0x1);
                    int CPUmodel = 0x0; uint CpuidEax = 0x0;
                    if (eax != null) { CpuidEax = eax[0] & 0xFF0FF0; }
                    if (CpuidEax == 0x610F00) CPUmodel = 1;
                    else if (CpuidEax == 0x610F30) CPUmodel = 2;
                    else if (CpuidEax == 0x630F00 || CpuidEax == 0x630F80) CPUmodel = 3;
                    else if (CpuidEax == 0x700F00) CPUmodel = 4;
                    // Clears the low three bits of register 0x10C in the (0, 1, 0x18) config space
                    // and writes the result back before the code is read. The first read of
                    // register 0x94 therefore happens with that field set to zero.
                    UInt32 uEaxDdiffff = Class_PELRAVELCommService.readPCICFG(0, 1, 0x18, 0x10C, false) & 0xF8;
                    Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10C, uEaxDdiffff, false); uint uEaxd64 = 0;
                    // The ratio code is the low five bits of register 0x94 in the (0, 2, 0x18)
                    // config space.
                    uEaxd64 = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x94, false) & 0x1F;
                    // A zero code triggers a second attempt. CPUmodel 2 sets bit 0 in register
                    // 0x10C and re-reads from offset 0x194; every other model sets bits 0 and 1
                    // and re-reads 0x94. Either way, register 0x10C keeps the value written here
                    // after the method returns.
                    if (uEaxd64 == 0)
                    {
                        if (CPUmodel == 2)
                        {
                            uEaxDdiffff |= 0x01;
                            Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10C, uEaxDdiffff, false);
                            uEaxd64 = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x194, false);
                        }
                        else
                        {
                            uEaxDdiffff |= 0x03;
                            Class_PELRAVELCommService.writePCICFG(0, 1, 0x18, 0x10C, uEaxDdiffff, false);
                            uEaxd64 = Class_PELRAVELCommService.readPCICFG(0, 2, 0x18, 0x94, false);
                        }
                        // The re-read values are not masked when they are read, so this mask keeps
                        // the code in 0–31 before the switch, as the first read already was.
                        uEaxd64 &= 0x1F;
                    }
                    // Any exception in the calculation sets the result to 0, while ratio keeps
                    // whatever value the matching case had already assigned.
                    try
                    {
                        // Ratios alternate between the plain formula and the 13333-based one. For
                        // example, at blck 100 code 0x12 gives 8*2*100 = 1600, while code 0x1A
                        // gives (213328+5)*100/10000 = 2133.
                        switch (uEaxd64)
                        {
                            case 0x0002: { ratio = 1; Freqnow = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000)); } break;
                            case 0x0004: { ratio = 2.5; Freqnow = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000)); } break;
                            case 0x0006: { ratio = 4; Freqnow = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000)); } break;
                            case 0x000A: { ratio = 4; Freqnow = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000)); } break;
                            case 0x000E: { ratio = 5; Freqnow = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000)); } break;
                            case 0x0012: { ratio = 8; Freqnow = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000)); } break;
                            case 0x0016: { ratio = 7; Freqnow = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000)); } break;
                            case 0x0019: { ratio = 10.5; Freqnow = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000)); } break;
                            case 0x001A: { ratio = 8; Freqnow = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000)); } break;
                            case 0x001F: { ratio = 12; Freqnow = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000)); } break;
                        }
                    }
                    catch { Freqnow = 0; }
                }
                else
                {
                    // For other CPUs the code is the low seven bits of the SMU value at 0x50200.
                    // If that reads 0, the value at 0x150200 is tried instead.
                    uint uEaxd64 = 0;
                    uEaxd64 = Class_MSICPUService.READ_SMU(0x50200, 0) & 0x7F;
                    if (uEaxd64 == 0)
                        uEaxd64 = Class_MSICPUService.READ_SMU(0x150200, 0) & 0x7F;
                    try
                    {
                        // Unlike the first branch, unmatched codes fall to the default case: ratio
                        // 8 with the 13333 formula, which gives 2133 at blck 100. For example,
                        // code 0x2A at blck 100 gives 14*2*100 = 2800, and code 0x29 gives
                        // (10.25*26666+5)*100/10000 = 2733.
                        switch (uEaxd64)
                        {
                            // Worked case: at blck 100, (5*2*13333+5)*100/10000 = 133335*100/10000
                            // = 1333.35, which the int cast truncates to 1333.
                            case 0x14: { ratio = 5; Freqnow = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000)); } break;
                            case 0x18: { ratio = 8; Freqnow = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000)); } break;
                            case 0x1C: { ratio = 7; Freqnow = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000)); } break;
                            case 0x20: { ratio = 8; Freqnow = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000)); } break;
                            case 0x24: { ratio = 12; Freqnow = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000)); } break;
                            case 0x28: { ratio = 10; Freqnow = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000)); } break;
                            case 0x29: { ratio = 10.25; Freqnow = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000)); } break;
                            case 0x2A: { ratio = 14; Freqnow = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000)); } break;
                            case 0x2B: { ratio = 10.75; Freqnow = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000)); } break;
                            case 0x2C: { ratio = 11; Freqnow = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000)); } break;
                            case 0x2D: { ratio = 15; Freqnow = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000)); } break;
                            case 0x2E: { ratio = 11.5; Freqnow = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000)); } break;
                            case 0x2F: { ratio = 11.75; Freqnow = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000)); } break;
                            case 0x30: { ratio = 16; Freqnow = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000)); } break;
                            case 0x31: { ratio = 12.25; Freqnow = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000)); } break;
                            case 0x32: { ratio = 12.5; Freqnow = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000)); } break;
                            case 0x33: { ratio = 17; Freqnow = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000)); } break;
                            case 0x34: { ratio = 13; Freqnow = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000)); } break;
                            case 0x35: { ratio = 13.25; Freqnow = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000)); } break;
                            case 0x36: { ratio = 18; Freqnow = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000)); } break;
                            case 0x37: { ratio = 13.75; Freqnow = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000)); } break;
                            case 0x38: { ratio = 14; Freqnow = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000)); } break;
                            case 0x39: { ratio = 19; Freqnow = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000)); } break;
                            case 0x3A: { ratio = 14.5; Freqnow = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000)); } break;
                            case 0x3B: { ratio = 14.75; Freqnow = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000)); } break;
                            case 0x3C: { ratio = 20; Freqnow = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000)); } break;
                            case 0x3D: { ratio = 15.25; Freqnow = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000)); } break;
                            case 0x3E: { ratio = 15.5; Freqnow = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000)); } break;
                            case 0x3F: { ratio = 21; Freqnow = (int)(Convert.ToDouble(ratio * 2 * 10000 * blck / 10000)); } break;
                            default: { ratio = 8; Freqnow = (int)(Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000)); } break;
                        }
                    }
                    catch { Freqnow = 0; }
                }
     
            return Freqnow;
        }
 #endregion  

 #region DDR Voltage Function
        /// <summary>
        /// Replaces the contents of csItem with display strings for the table chosen by Vol and
        /// returns the number of entries. csItem is cleared first, so earlier contents never
        /// survive. Voltages are stored in 1/100000 V and printed with four decimals, for example
        /// 125000 becomes "1.2500", and -1 entries become the localized Auto text. A Vol value
        /// matching no case returns 0 with csItem left empty.
        /// </summary>
        public override int getVolCount(int Vol, ref  List<string> csItem)
        {
            csItem.Clear();
            int sizeItem = 0;
            string strItem;
            switch (Vol)
            {
                // GPU ratios are shown with one decimal place, so 12.5 becomes "12.5". Insert at
                // index i on a freshly cleared list behaves like Add.
                case (int)BOARD_HWMONITOR_INDEX.GPU_RATIO:   // gpu ratio
                    sizeItem = vt.GPURatio.Count();
                    for (int i = 0; i < sizeItem; i++)
                    {
                        strItem = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, strItem);
                    }
                    break;

                case 4:   // cpu Multiplier
                    sizeItem = vt.Multiplier.Count();
                    for (int i = 0; i < sizeItem; i++)
                    {
                        // Multipliers are shown with two decimal places, so 36.25 becomes "36.25"
                        // and 36 becomes "36.00".
                        strItem = string.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, strItem);
                    }
                    break;

                case 5:   // cpu FSB
                    sizeItem = vt.FSB.Count();
                    for (int i = 0; i < sizeItem; i++)
                    {
                        strItem = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, strItem);
                    }
                    break;

                case 6:   // Vol1
                    sizeItem = vt.Vol1.Count();
                    for (int i = 0; i < sizeItem; i++)
                    {
                        // The -1 entry is the Auto marker that buildVolTable1 and buildVolTable2
                        // add first, so after building it sits at index 0 of Vol1 and Vol2 and is
                        // shown as the Auto text.
                        if (vt.Vol1[i] == -1)
                            strItem = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            strItem = string.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);
                        csItem.Insert(i, strItem);
                    }
                    break;

                case 7:   // Vol2
                    sizeItem = vt.Vol2.Count();
                    for (int i = 0; i < sizeItem; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            strItem = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            strItem = string.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);
                        csItem.Insert(i, strItem);
                    }
                    break;

                case 8:   // Vol3
                    sizeItem = vt.Vol3.Count();
                    for (int i = 0; i < sizeItem; i++)
                    {
                        strItem = string.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, strItem);
                    }
                    break;

                case 9:   // Vol4
                    sizeItem = vt.Vol4.Count();
                    for (int i = 0; i < sizeItem; i++)
                    {
                        strItem = string.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, strItem);
                    }
                    break;

                case 10:   // Vol5
                    sizeItem = vt.Vol5.Count();
                    for (int i = 0; i < sizeItem; i++)
                    {
                        strItem = string.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, strItem);
                    }
                    break;

                case 11:   // Vol6
                    sizeItem = vt.Vol6.Count();
                    for (int i = 0; i < sizeItem; i++)
                    {
                        strItem = string.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, strItem);
                    }
                    break;

                // All of these selectors share the single DDRRef table, so they list the same
                // choices; setVol likewise writes codes from the shared DDRRefToSMBVal for 17–20
                // and 22.
                case 17: case 18: case 19: case 20: case 22: case 23: case 24: case 25: case 26:  // Referance Vol
                    sizeItem = vt.DDRRef.Count();
                    for (int i = 0; i < sizeItem; i++)
                    {
                        strItem = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, strItem);
                    }
                    break;
                case 21:  //RefVol5
                    sizeItem = vt.DDRRef5.Count();
                    for (int i = 0; i < sizeItem; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            strItem = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            strItem = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);
                        csItem.Insert(i, strItem);
                    }
                    break;

                // Fan-control choices come from csFanCtl rather than vt. buildTable adds the four
                // duty strings once for index 59 and again for index 60, so this list is as long
                // as those calls made it.
                case 59: case 60: case 61: case 62: case 63: case 64: //FanCtl
                    for (int i = 0; i < csFanCtl.Count; i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
            }
            return sizeItem;
        }

        /// <summary>
        /// Returns the current setting for selector Vol in volts, and its table position through
        /// pos1; pos1 is 0 when no lookup happens. With bHWAction false nothing is read and the m_
        /// value from the last hardware read is returned. Every value is divided by 100000 on
        /// return, so a stored 125000 returns 1.25 and the Auto marker -1 returns -0.00001. Unknown
        /// selectors return 0.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, Boolean bHWAction = false)
        {
            pos1 = 0;
            float Freqnow = 0;
            byte eaxD3, eaxD2;
            string strGPU = "";

            switch (Vol)
            {
                case (int)BOARD_HWMONITOR_INDEX.GPU_FREQUENCY:
                    // The nested ifs have no braces, so hardware is read only when bHWAction is
                    // true and SystemInfor reports the GPU frequency item; otherwise the cached
                    // m_GPUFrequency is returned unchanged.
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.GPU_FREQUENCY) != "")
                        {
                            try
                            {
                                strGPU = "";
                                // getCMOSFunc supplies the stored GPU ratio selection. A value of
                                // 0x7F or anything not above 0 means no manual ratio, which sends
                                // control to the text or measured-clock fallback.
                                int GPURatioSelect = getCMOSFunc((int)SAVE_OPTION_SETTING.GPU_RATIO, ref strGPU, false);
                                // strGPU is overwritten with GPUEngine here, so the text fallback
                                // below depends on that field and not on the string returned
                                // through getCMOSFunc's ref argument.
                                strGPU = GPUEngine;
                                if (GPURatioSelect != 0x7F && GPURatioSelect > 0)
                                {
                                    // CPUID leaf 1 is classified with the same mask and patterns
                                    // as in GetDRAMFrequency.
                                    uint[] leaf1X = new uint[4];
                                    Class_MSICPUService.CPUID(ref leaf1X, 1);
                                    int CPUmodel = 0x0;
                                    uint cpuidEaxMod_bristol_and_raven = 0;
                                    if (leaf1X != null)
                                    {
                                        cpuidEaxMod_bristol_and_raven = leaf1X[0] & 0xFF0FF0;
                                    }

                                    if (cpuidEaxMod_bristol_and_raven == 0x610F00)
                                    {
                                        CPUmodel = 1;
                                    }
                                    else if (cpuidEaxMod_bristol_and_raven == 0x610F30)
                                    {
                                        CPUmodel = 2;
                                    }
                                    else if (cpuidEaxMod_bristol_and_raven == 0x630F00 || cpuidEaxMod_bristol_and_raven == 0x630F80)
                                    {
                                        CPUmodel = 3;
                                    }
                                    else if (cpuidEaxMod_bristol_and_raven == 0x700F00)
                                    {
                                        CPUmodel = 4;
                                    }
                                    // Bits 13–18 of the SMU value at 0xC001400C, plus 0x10, form a
                                    // multiplier applied to getCPUClock(true). For example, a
                                    // field of 0x10 gives 0x20 = 32, and with a clock of 100 that
                                    // yields 3200.
                                    uint GetFIDReg = 0xC001400C;
                                    uint eaxGPU = 0;
                                    eaxGPU = Class_MSICPUService.READ_SMU(GetFIDReg, 0);
                                    uint GFhz = ((eaxGPU >> 13) & 0x3F) + 0x10;
                                    float GPuCLK = (GFhz * (float)getCPUClock(true));
                                    uint ddiResX = 0;
                                    ddiResX = ((Class_MSICPUService.READ_SMU((uint)0xC00160D8, 0) & 0xFE000000) >> 25);
                                    
                                    // GPuCLK is truncated to int, scaled by 10000 and divided by
                                    // ratio*25, then rounded half up on the last two digits. For
                                    // example, 3200 with ratio 40 gives 32000000/1000 = 32000,
                                    // which becomes 320; a quotient of 32050 becomes 32150/100 =
                                    // 321.
                                    int out_GPuCLK = ((int)GPuCLK * 10000) / (GPURatioSelect * 25);
                                    if ((out_GPuCLK % 100) >= 50) out_GPuCLK += 100;
                                    out_GPuCLK /= 100;
                                    m_GPUFrequency = (out_GPuCLK * VOLT_UNIT);
                                    
                                }
                                else if (!strGPU.Equals((string)Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(strGPU))
                                {
                                    // The "MHz" suffix is removed before parsing, so "1100MHz"
                                    // becomes 1100 and then 110000000. float.Parse follows the
                                    // current culture and throws on any other text, and the catch
                                    // turns that into 0.
                                    strGPU = strGPU.Replace("MHz", "");
                                    m_GPUFrequency = (float.Parse(strGPU) * 100000);
                                }
                                else
                                    m_GPUFrequency = (Class_MSICPUService.getIGDFrequency() * 100000);							
                            }
                            catch
                            {
                                // Any exception in these steps reports 0 rather than leaving the
                                // previous reading in place.
                                m_GPUFrequency = 0;
                            }
                        }
                    Freqnow = m_GPUFrequency;
                    break;

                case (int)BOARD_HWMONITOR_INDEX.CPU_VOLTAGE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.CPU_VOLTAGE) != "")
                        {
                            // setVol writes "on" to this key the first time it sets the CPU
                            // voltage. From then on the value is read back from the regulator over
                            // SMBus; until then it comes from BIOS setup data on boards flagged
                            // bSupportRaven, or is Auto otherwise.
                            if (read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                            {
                                // Bit 5 of register 0 on the VOL1 device is the same bit that
                                // SetVCore sets for a manual value and clears for Auto. The &=
                                // also stores the masked byte in eaxD3, which is overwritten by
                                // the next read.
                                eaxD3 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0));
                                if (((eaxD3 &= 0x20) >> 5) == 1)
                                {

                                    eaxD3 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT));
                                    // The register code is looked up in Vol1ToSMBVal, and the same
                                    // position in Vol1 gives the voltage. A code not in the table
                                    // yields pos1 = -1 and leaves m_Vol1 at its previous value.
                                    pos1 = vt.Vol1ToSMBVal.IndexOf(eaxD3);
                                    if (pos1 >= 0 && pos1 < vt.Vol1.Count())
                                        m_Vol1 = vt.Vol1[pos1];
                                }
                                else { m_Vol1 = -1; pos1 = vt.Vol1.IndexOf(m_Vol1); }
                            }
                            else
                            {
                                // bBIOSRead records whether this call is the one that reads BIOS
                                // data, because bFirstGetVol is cleared inside the block. The ×10
                                // retry further down applies only on that call.
                                bool bBIOSRead = bFirstGetVol;
                                // Without bSupportRaven no BIOS data is read, and m_Vol1 becomes
                                // the Auto marker -1, which sits at index 0 of Vol1.
                                if (MOTHERBOARD_VARIABLE.bSupportRaven)
                                {
                                    if (bFirstGetVol)
                                    {
                                        // Each GetBIOSC call returns a setting string and reports
                                        // through its ref bool whether the item was found. Within
                                        // a group the calls differ only in the last argument, 1 to
                                        // 4, and in the two text arguments placed after the flag.
                                        List<string> bp = new List<string>();
                                        bool isExistCpuCoreVoltage = false;
                                        bool isExistCpuCoreVoltageP = false;
                                        bool isExistCpuCoreVoltageP1 = false;
                                        bool isExistAmdCbsOverride = false;
                                        bool isExistAmdCbsOverrideP = false;
                                        bool isExistAmdCbsOverrideP1 = false;
                                        bool isExistAmdCbsOverrideP2 = false;
                                        string tmpStr_CpuCoreVol = "0";
                                        string tmpStr_CpuCoreVolP = "0";
                                        string tmpStr_CpuCoreVolP1 = "0";
                                        string tmpStr_AmdCbsOverride = "0";
                                        string tmpStr_AmdCbsOverrideP = "0";
                                        string tmpStr_AmdCbsOverrideP1 = "0";
                                        string tmpStr_AmdCbsOverrideP2 = "0";
                                        tmpStr_AmdCbsOverride = Class_MSIBIOSDataService.GetBIOSC(ref bp, "Override CPU Core Voltage", "Overclocking", ref isExistAmdCbsOverride, "", "", 1);
                                        // Joining the current thread with a timeout simply blocks
                                        // it for that many milliseconds. This spaces the BIOS
                                        // queries 50 ms apart here and 100 ms apart in the
                                        // core-voltage branch.
                                        System.Threading.Thread.CurrentThread.Join(50);
                                        // The core-voltage items are queried only when the
                                        // override item is not found, so strings from only one of
                                        // the two groups can differ from their initial "0".
                                        if (isExistAmdCbsOverride)
                                        {
                                            tmpStr_AmdCbsOverrideP = Class_MSIBIOSDataService.GetBIOSC(ref bp, "Override CPU Core Voltage", "Overclocking", ref isExistAmdCbsOverrideP, "false", "false", 2);
                                            System.Threading.Thread.CurrentThread.Join(50);
                                            tmpStr_AmdCbsOverrideP1 = Class_MSIBIOSDataService.GetBIOSC(ref bp, "Override CPU Core Voltage", "Overclocking", ref isExistAmdCbsOverrideP1, "false", "false", 3);
                                            System.Threading.Thread.CurrentThread.Join(50);
                                            tmpStr_AmdCbsOverrideP2 = Class_MSIBIOSDataService.GetBIOSC(ref bp, "Override CPU Core Voltage", "Overclocking", ref isExistAmdCbsOverrideP2, "false", "false", 4);
                                        }
                                        else
                                        {
                                            tmpStr_CpuCoreVol = Class_MSIBIOSDataService.GetBIOSC(ref bp, "CPU Core Voltage", "Overclocking", ref isExistCpuCoreVoltage, "", "", 1);
                                            System.Threading.Thread.CurrentThread.Join(100);
                                            tmpStr_CpuCoreVolP = Class_MSIBIOSDataService.GetBIOSC(ref bp, "CPU Core Voltage", "Overclocking", ref isExistCpuCoreVoltageP, "false", "false", 2);
                                            System.Threading.Thread.CurrentThread.Join(100);
                                            tmpStr_CpuCoreVolP1 = Class_MSIBIOSDataService.GetBIOSC(ref bp, "CPU Core Voltage", "Overclocking", ref isExistCpuCoreVoltageP1, "false", "false", 3);
                                            System.Threading.Thread.CurrentThread.Join(100);
                                        }
                                        // The first string that is neither "0" nor "Auto" wins, in
                                        // the order core, core P, core P1, override, P, P1, P2. It
                                        // is converted to an int and multiplied by 10. If nothing
                                        // qualifies, or no item exists, m_Vol1 becomes 0; Vol1
                                        // does not contain 0, so pos1 comes out as -1.
                                        if (isExistCpuCoreVoltage || isExistCpuCoreVoltageP || isExistCpuCoreVoltageP1 || isExistAmdCbsOverride || isExistAmdCbsOverrideP || isExistAmdCbsOverrideP1 || isExistAmdCbsOverrideP2)
                                        {
                                            if (!tmpStr_CpuCoreVol.Equals("0") && !tmpStr_CpuCoreVol.Equals("Auto"))
                                                m_Vol1 = Class_LogMessage.StringToInt(tmpStr_CpuCoreVol) * 10;
                                            else if (!tmpStr_CpuCoreVolP.Equals("0") && !tmpStr_CpuCoreVolP.Equals("Auto"))
                                                m_Vol1 = Class_LogMessage.StringToInt(tmpStr_CpuCoreVolP) * 10;
                                            else if (!tmpStr_CpuCoreVolP1.Equals("0") && !tmpStr_CpuCoreVolP1.Equals("Auto"))
                                                m_Vol1 = Class_LogMessage.StringToInt(tmpStr_CpuCoreVolP1) * 10;
                                            else if (!tmpStr_AmdCbsOverride.Equals("0") && !tmpStr_AmdCbsOverride.Equals("Auto"))
                                                m_Vol1 = Class_LogMessage.StringToInt(tmpStr_AmdCbsOverride) * 10;
                                            else if (!tmpStr_AmdCbsOverrideP.Equals("0") && !tmpStr_AmdCbsOverrideP.Equals("Auto"))
                                                m_Vol1 = Class_LogMessage.StringToInt(tmpStr_AmdCbsOverrideP) * 10;
                                            else if (!tmpStr_AmdCbsOverrideP1.Equals("0") && !tmpStr_AmdCbsOverrideP1.Equals("Auto"))
                                                m_Vol1 = Class_LogMessage.StringToInt(tmpStr_AmdCbsOverrideP1) * 10;
                                            else if (!tmpStr_AmdCbsOverrideP2.Equals("0") && !tmpStr_AmdCbsOverrideP2.Equals("Auto"))
                                                m_Vol1 = Class_LogMessage.StringToInt(tmpStr_AmdCbsOverrideP2) * 10;
                                            else
                                                m_Vol1 = 0;
                                        }
                                        else
                                            m_Vol1 = 0;
                                        // This is cleared only on the BIOS path, so later calls
                                        // reuse the stored m_Vol1 and only repeat the index lookup
                                        // without querying BIOS again.
                                        bFirstGetVol = false;
                                    }
                                }
                                else m_Vol1 = -1;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                                // On the call that read BIOS data, a positive value missing from
                                // the table is scaled by 10 once more and looked up again. For
                                // example, "1250" gives 12500, which is not in the table's
                                // 1250-step list, so it becomes 125000 and is found at index 29.
                                // The scaled value stays in m_Vol1 for later calls.
                                if (bBIOSRead && m_Vol1 > (int)0 && pos1 < (int)0)
                                {
                                    m_Vol1 = m_Vol1 * 10;
                                    pos1 = vt.Vol1.IndexOf(m_Vol1);

                                }
                            }
                        }
                    Freqnow = m_Vol1;
                    break;

                case (int)BOARD_HWMONITOR_INDEX.CPU_NBVOLTAGE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.CPU_NB_VOLTAGE) != "")
                        {
                            // The NB/SoC mode bit is bit 5 of register 0x20 (written here as 32)
                            // on the VOL2 device, matching what SetNBVol writes. In the Auto case
                            // pos1 keeps its initial 0, which is the index of -1 in Vol2.
                            eaxD2 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 32));
                            if (((eaxD2 &= 0x20) >> 5) == 1)
                            {

                                eaxD2 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                                // A code not present in Vol2ToSMBVal gives pos1 = -1 and keeps the
                                // previous m_Vol2.
                                pos1 = vt.Vol2ToSMBVal.IndexOf(eaxD2);
                                if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                                    m_Vol2 = vt.Vol2[pos1];
                            }
                            else m_Vol2 = -1;
                        }
                    Freqnow = m_Vol2;
                    break;

                case (int)BOARD_HWMONITOR_INDEX.VDDP_VOLTAGE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.CPU_VDDP_VOLTAGE) != "")
                        {
                            eaxD3 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                            // A raw 0 is treated as 0x80, the first code of the upper VDDP
                            // segment. That code is worth 105000 in the default layout and 90000
                            // in the alternative one, and it is also the code getVolDefault
                            // returns.
                            if (eaxD3 == 0) eaxD3 = 0x80;
                            pos1 = vt.Vol3ToSMBVal.IndexOf(eaxD3);
                            if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                                m_Vol3 = vt.Vol3[pos1];
                        }
                    Freqnow = m_Vol3;
                    break;

                case (int)BOARD_HWMONITOR_INDEX.DRAM_VOLTAGE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE) != "")
                        {
                            eaxD3 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                            // The DRAM register gets the same substitution: 0 is read as 0x80,
                            // which buildVolTable4 maps to 136000, the first value of its upper
                            // segment.
                            if (eaxD3 == 0) eaxD3 = 0x80;
                            pos1 = vt.Vol4ToSMBVal.IndexOf(eaxD3);
                            if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                                m_Vol4 = vt.Vol4[pos1];
                        }
                    Freqnow = m_Vol4;
                    break;

                case (int)BOARD_HWMONITOR_INDEX.AUXVOLTAGE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.AUX_VOLTAGE) != "")
                        {
                            eaxD3 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                            // Here the mapping runs the other way: 0x80 is read as 0x00, the entry
                            // worth 120000 that getVolDefault treats as the AUX default.
                            if (eaxD3 == 0x80) eaxD3 = 0x00;
                            pos1 = vt.Vol5ToSMBVal.IndexOf(eaxD3);
                            if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                                m_Vol5 = vt.Vol5[pos1];
                        }
                    Freqnow = m_Vol5;
                    break;

                case (int)BOARD_HWMONITOR_INDEX.ONBOARD_VGA_VOLTAGE:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.ONBOARD_VGA_VOLTAGE) != "")
                        {
                            // The Super I/O routine returns a position that is used directly as an
                            // index into Vol6, with no code table in between; an out-of-range
                            // position keeps the previous m_Vol6.
                            pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                            if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                                m_Vol6 = vt.Vol6[pos1];
                        }
                    Freqnow = m_Vol6;
                    break;

                case 17: //VDDIO_MEM_S3
                    if (bHWAction)
                        if (SystemInfor(17) != "")
                        {
                            eaxD3 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                            // 0x40 is not among the DDRRef codes (0–63 and 65–79), so a raw 0x40
                            // is mapped to 0x00. That is the code for 75000 at index 63, the
                            // position getVolDefault returns.
                            if (eaxD3 == 0x40) eaxD3 = 0x00;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(eaxD3);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol1 = vt.DDRRef[pos1];
                        }
                    Freqnow = m_RefVol1;
                    break;
                case 18:  //VDDIO_MEM_S0/S3
                    if (bHWAction)
                        if (SystemInfor(18) != "")
                        {
                            eaxD3 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                            if (eaxD3 == 0x40) eaxD3 = 0x00;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(eaxD3);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol2 = vt.DDRRef[pos1];
                        }
                    Freqnow = m_RefVol2;
                    break;
                case 19: //DDR ABC Ref
                    if (bHWAction)
                        if (SystemInfor(19) != "")
                        {
                            eaxD3 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                            if (eaxD3 == 0x40) eaxD3 = 0x00;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(eaxD3);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol3 = vt.DDRRef[pos1];
                        }
                    Freqnow = m_RefVol3;
                    break;

                case 20: //DDR DEF Ref
                    if (bHWAction)
                        if (SystemInfor(20) != "")
                        {
                            eaxD3 = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                            if (eaxD3 == 0x40) eaxD3 = 0x00;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(eaxD3);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol4 = vt.DDRRef[pos1];
                        }
                    Freqnow = m_RefVol4;
                    break;

                case 21: //RefVol5
                    if (bHWAction)
                        if (SystemInfor(21) != "")
                        {
                        }
                    Freqnow = m_RefVol5;
                    break;

                case 22: //RefVol6
                    if (bHWAction)
                        if (SystemInfor(22) != "")
                        {
                            eaxD3 = Convert.ToByte(Class_MSISMBService.ByteRead(0xFF, 0xFF));
                            if (eaxD3 == 0x40) eaxD3 = 0x00;
                            pos1 = vt.DDRRefToSMBVal.IndexOf(eaxD3);
                            if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                                m_RefVol6 = vt.DDRRef[pos1];
                        }
                    Freqnow = m_RefVol6;
                    break;

                case (int)BOARD_HWMONITOR_INDEX.HW_MONI_CPU:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.HW_MONI_VOL1) != "")
                            m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8B);
                    // Monitor readings are multiplied by 100 here and divided by 100000 on return,
                    // so the net result is the reading divided by 1000; for example, 1200 returns
                    // 1.2.
                    Freqnow = m_HWVol1 * 100;
                    break;

                case 43:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.HW_MONI_VOL2) != "")
                        {
                            int index_monitor = 0x0;
                            // The value is re-read while it is not above 0. The break test runs
                            // before the increment, so index_monitor can reach 6, which allows at
                            // most seven reads; a final non-positive reading is kept.
                            do
                            {
                                // The raw value is doubled before the retry test, so a reading of
                                // 600 is stored as 1200 and returned as 1.2.
                                m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8D) * 2;
                                if (index_monitor > 5) { break; }
                                index_monitor++;
                            } while (m_HWVol2 <= 0);
                        }
                    Freqnow = m_HWVol2 * 100;
                    break;

                case 44:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.HW_MONI_VOL3) != "")
                        {
                            int index_monitor = 0x0;
                            do
                            {
                                m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                                if (index_monitor > 5) { break; }
                                index_monitor++;
                            } while (m_HWVol3 <= 0);
                        }
                    Freqnow = m_HWVol3 * 100;
                    break;

                case (int)BOARD_HWMONITOR_INDEX.HW_MONI_DIMM_P1:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.HW_MONI_VOL4) != "")
                        {
                            int index_monitor = 0x0;
                            do
                            {
                                // This uses the same bounded retry as the other monitor channels,
                                // with at most seven reads, but without doubling the reading.
                                m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8A);
                                if (index_monitor > 5) { break; }
                                index_monitor++;
                            } while (m_HWVol4 <= 0);
                        }
                    Freqnow = m_HWVol4 * 100;
                    break;

                case (int)BOARD_HWMONITOR_INDEX.HW_MONI_CPU_NB:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.HW_MONI_VOL5) != "")
                        {
                            int index_monitor = 0x0;
                            do
                            {
                                m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x8C);
                                if (index_monitor > 5) { break; }
                                index_monitor++;
                            } while (m_HWVol5 <= 0);
                        }
                    Freqnow = m_HWVol5 * 100;
                    break;

                case (int)BOARD_HWMONITOR_INDEX.HW_MONI_CPU_PCIE_VDDP:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.HW_MONI_VOL6) != "")
                        {
                            int index_monitor = 0x0;
                            do
                            {
                                m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (index_monitor > 5) { break; }
                                index_monitor++;
                            } while (m_HWVol6 <= 0);
                        }
                    Freqnow = m_HWVol6 * 100;
                    break;

                case (int)BOARD_HWMONITOR_INDEX.HW_MONI_CPU_PCIE_VDDP_2:
                    if (bHWAction)
                        if (SystemInfor((int)SYSTEMINFOR.HW_MONI_VOL7) != "")
                        {
                            int index_monitor = 0x0;
                            do
                            {
                                m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(0x86);
                                if (index_monitor > 5) { break; }
                                index_monitor++;
                            } while (m_HWVol7 <= 0);
                        }
                    Freqnow = m_HWVol7 * 100;
                    break;
                default:
                    break;
            }
            return Freqnow / 100000f;
        }

        /// <summary>
        /// Returns the table position of each selector's default value, as a double, or -1 when the
        /// selector is unknown or the value is missing from its table. Callers receive a position,
        /// not a voltage, and it indexes the same lists that getVolCount lists.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double num = -1;
            switch (Vol)
            {
                case 4:
                    // The default CPU ratio is matched by exact float equality, so a ratio that is
                    // not present in Multiplier gives -1.
                    num = vt.Multiplier.IndexOf((float)this.CPU.GetCPUDefaultRatio());
                    break;
                case 6:
                    // Vol1 and Vol2 default to their Auto entry, which their builders put at index
                    // 0.
                    num = vt.Vol1.IndexOf(-1);
                    break;
                case 7:
                    num = vt.Vol2.IndexOf(-1);
                    break;
                case 8:
                    // The default is found by code rather than by value. 0x80 is index 20 in the
                    // default Vol3 layout, worth 105000, and index 5 in the alternative layout,
                    // worth 90000.
                    num = vt.Vol3ToSMBVal.IndexOf(0x80);
                    break;
                case 9:
                    // 121000 lies in the first DRAM segment at code 15, which is index 41.
                    num = vt.Vol4.IndexOf((long)121000);
                    break;
                case 10:
                    // Code 0x00 comes after the 31 entries for codes 159 down to 129, so the
                    // default is index 31, worth 120000.
                    num = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case 11:
                    // 150000 is the entry for i = 200, so the default position is 200.
                    num = vt.Vol6.IndexOf((long)150000);
                    break;
                case 17:
                case 18:
                case 19:
                case 20:
                case 22:
                    // Code 0x00 is the last entry of the first segment, at index 63, worth 75000.
                    num = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case 21:
                    num = vt.DDRRef5ToSMBVal.IndexOf((int)0x00);
                    break;
                default:
                    break;
            }
            return num;
        }

        /// <summary>
        /// Reports whether the entry at pos in the selected table is at or above a fixed limit. pos
        /// must be a valid index, because List indexing throws outside 0..Count-1. Vol1–Vol4
        /// compare with &gt;=, while Vol5, Vol6 and the reference tables compare with &gt;, so a
        /// value exactly equal to the limit warns only in the first group. FSB, selector 22 and
        /// unknown types return false.
        /// </summary>
        public override Boolean IsWarningLevel(int pos, int Vtype)
        {
            Boolean bWarning = false;            
            switch (Vtype)
            {
                case 5://FSB
                    break;
                case 6://Vol1
                    // For example, 145000 at index 45 of Vol1 warns, while 143750 one step below
                    // does not, and the Auto entry -1 never does.
                    if (vt.Vol1[pos] >= (long)145000) bWarning = true; 

                    break;
                case 7://Vol2
                    if (vt.Vol2[pos] >= (long)999999) bWarning = true;
                    
                    break;
                case 8://Vol3
                    if (vt.Vol3[pos] >= (long)120000) bWarning = true;

                    break;
                case 9://Vol4
                    if (vt.Vol4[pos] >= (long)146000) bWarning = true;

                    break;
                case 10://Vol5
                    // In the second AUX segment, code 46 gives 181321 and is the first to exceed
                    // 180700; code 45 gives 179988.
                    if (vt.Vol5[pos] > (long)180700) bWarning = true;

                    break;
                case 11://Vol6
                    // Position 346 gives 247333, the first value above 247100; position 345 gives
                    // 246666.
                    if (vt.Vol6[pos] > (long)247100) bWarning = true;

                    break;

                case 17://Ref Vol
                case 18://Ref Vol             
                case 19://Ref Vol             
                case 20://Ref Vol             
                    // DDRRef tops out at 112500, so the entries this method builds stay below this
                    // limit.
                    if (vt.DDRRef[pos] > (long)990000) bWarning = true;

                    break;

                case 21://Ref Vol             

                    if (vt.DDRRef5[pos] > (long)990000) bWarning = true;

                    break;

                case 22://Ref Vol  
                    bWarning = false;
                    break;
            }
            return bWarning;
        }

        /// <summary>
        /// Turns the VOLTAGE_THRESHOLD limits into table indexes that bound the selector's range,
        /// written through minIndex and maxIndex. For a voltage table the chosen entry is the first
        /// one, in table order, with the smallest GetVoltageDiscount key against the limit, because
        /// OrderBy is a stable sort; if that value is not found the index falls back to 0.
        /// Selectors not listed leave both refs as the caller passed them.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int tmpValue = 0;
            switch (Vtype)
            {
                case 5://FSB
                    // FSB uses exact float matches of 100 and 110. When a value is missing, the
                    // range widens to the start or end of the whole table.
                    minIndex = vt.FSB.IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case 6://Vol1
                    // First() throws InvalidOperationException on an empty list, so the table must
                    // already be built. The (int) cast and the (long) lookup round-trip exactly
                    // because every entry fits in an int.
                    tmpValue = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    if (vt.Vol1.IndexOf((long)tmpValue) > -1)
                        maxIndex = vt.Vol1.IndexOf((long)tmpValue);
                    else maxIndex = 0;
                    
                    // For Vol1, Vol3 and Vol4 only the upper limit is mapped; the lower index is
                    // fixed at 0, the start of the table.
                    minIndex = 0;
                    break;
                case 7://Vol2
                    // Vol2 gets 0 for both bounds, so its range is just the first entry.
                    maxIndex = 0;
                    minIndex = 0;
                    break;
                case 8://Vol3
                    tmpValue = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf((long)tmpValue) > -1) 
                        maxIndex = vt.Vol3.IndexOf((long)tmpValue); 
                    else maxIndex = 0;

                    minIndex = 0;
                    break;
                case 9://Vol4
                    tmpValue = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf((long)tmpValue) > -1) 
                        maxIndex = vt.Vol4.IndexOf((long)tmpValue); 
                    else maxIndex = 0;

                    minIndex = 0;
                    break;
                case 10://Vol5
                    tmpValue = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf((long)tmpValue) > -1) 
                        maxIndex = vt.Vol5.IndexOf((long)tmpValue);
                    else maxIndex = 0;

                    // Vol5 and Vol6 also map their lower limits. Vol5_Lower is 81000, compared
                    // against entries 78600, 79933, 81266 and 82600 near the start of the table.
                    tmpValue = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol5_Lower, p)).First();
                    if (vt.Vol5.IndexOf((long)tmpValue) > -1) 
                        minIndex = vt.Vol5.IndexOf((long)tmpValue); 
                    else minIndex = 0;
                    break;
                case 11://Vol6
                    tmpValue = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf((long)tmpValue) > -1) 
                        maxIndex = vt.Vol6.IndexOf((long)tmpValue);
                    else maxIndex = 0;

                    tmpValue = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.Vol6_Lower, p)).First();
                    if (vt.Vol6.IndexOf((long)tmpValue) > -1) 
                        minIndex = vt.Vol6.IndexOf((long)tmpValue);
                    else minIndex = 0;
                    break;                

                case 17://Ref Vol
                case 18://Ref Vol             
                case 19://Ref Vol             
                case 20://Ref Vol
                    // DDRRef covers 43500–75000 and 77500–112500, so RefVol_Lower (10000) and
                    // RefVol_Upper (990000) both lie outside it, and the pick depends on how
                    // GetVoltageDiscount ranks those distances.
                    tmpValue = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf((long)tmpValue) > -1) 
                        maxIndex = vt.DDRRef.IndexOf((long)tmpValue);
                    else maxIndex = 0;

                    tmpValue = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Lower, p)).First();
                    if (vt.DDRRef.IndexOf((long)tmpValue) > -1) 
                        minIndex = vt.DDRRef.IndexOf((long)tmpValue);
                    else minIndex = 0;
                    break;

                case 21://Ref5 Vol
                    tmpValue = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf((long)tmpValue) > -1) 
                        maxIndex = vt.DDRRef5.IndexOf((long)tmpValue); 
                    else maxIndex = 0;

                    tmpValue = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((long)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf((long)tmpValue) > -1)
                        minIndex = vt.DDRRef5.IndexOf((long)tmpValue);
                    else minIndex = 0;
                    break;

               
            }
        }        

        #region BuildTable        

        /// <summary>
        /// Adds the Auto entry (-1 paired with code 255), then codes 104 down to 8 in steps of 2.
        /// Each value is 90000 + |(i-104)*60000/-96|, which is 1250 higher than the one before:
        /// i=102 gives 91250, i=48 gives 125000 and i=8 gives 150000, for 50 entries in all.
        /// Multiplying before dividing keeps each integer step exact.
        /// </summary>
        void buildVolTable1()
        {
            int vccsa_min = 104;
            int vccsa_max = 8;
            int vccsa_ceil = 90000, vccsa_floor = 150000;
            vt.Vol1.Add(-1);
            vt.Vol1ToSMBVal.Add(255);
            for (int i = vccsa_min; i >= vccsa_max; i -= 2)
            {
                vt.Vol1ToSMBVal.Add((byte)i);
                vt.Vol1.Add(vccsa_ceil + (Math.Abs((i - vccsa_min) * (vccsa_floor - vccsa_ceil) / (vccsa_max - vccsa_min))));
            }
        }

        /// <summary>
        /// NB/SoC uses the same layout: Auto first, then codes 104 down to 40 by 2. Values are
        /// 90000 + |(i-104)*40000/-64|, so 90000, 91250, and up to 130000 at code 40, for 34
        /// entries.
        /// </summary>
        void buildVolTable2()
        {
            int vccsa_min = 104;
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(255);
            for (int i = vccsa_min; i >= 40; i -= 2)
            {
                vt.Vol2ToSMBVal.Add((byte)i);
                vt.Vol2.Add(90000 + Math.Abs((i - vccsa_min) * 40000 / (-64)));
            }
        }

        /// <summary>
        /// Builds two segments: codes vddp_min down to 1 rising from 85000 to vddp_attr_center,
        /// then codes 128 up to vddp_high rising from vddp_floor to 150000. The default layout
        /// gives 20 codes in 1000 steps (85000–104000) and 46 codes from 105000 to 150000. Code 0
        /// is in neither segment, and getVol maps a raw 0 to 0x80.
        /// </summary>
        void buildVolTable3()
        {
           
            int vddp_min = 20;
            int vddp_low = 1;
            int vddp_ceil = 85000;
            int vddp_attr_center = 104000;
            int vddp_high_limit = 128;
            int vddp_high = 173;
            int vddp_floor = 105000;
            int vddp_floor1 = 150000;

            // For these CPU names the lower segment shrinks to codes 5 down to 1 (85000–89000),
            // and the upper segment runs from 128 to 188 (90000–150000), still 1000 per code.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                vddp_min = 5;
                vddp_low = 1;
                vddp_ceil = 85000;
                vddp_attr_center = 89000;
                vddp_high_limit = 128;
                vddp_high = 188;
                vddp_floor = 90000;
                vddp_floor1 = 150000;
            }

            for (int i = vddp_min; i >= vddp_low; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(vddp_ceil + (Math.Abs((i - vddp_min) * (vddp_attr_center - vddp_ceil) / (vddp_low - vddp_min))));
            }
            for (int i = vddp_high_limit; i <= vddp_high; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(vddp_floor + (Math.Abs((i - vddp_high_limit) * (vddp_floor1 - vddp_floor) / (vddp_high - vddp_high_limit))));
            }
        }

        /// <summary>
        /// DRAM codes 56 down to 1 give 80000 + (56-i)*1000, covering 80000–135000. Codes 128–142
        /// then give 136000–150000 in 1000 steps, for 71 entries in all.
        /// </summary>
        void buildVolTable4()
        {
            int v_ddr_min = 56;
            for (int i = v_ddr_min; i >= 1; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(80000 + (Math.Abs((i - v_ddr_min) * (135000 - 80000) / (1 - v_ddr_min))));
            }
            for (int i = 128; i <= 142; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(136000 + (Math.Abs((i - 128) * (150000 - 136000) / (142 - 128))));
            }
        }

        /// <summary>
        /// AUX codes 159 down to 129 give 78600 + (159-i)*40000/30, truncated, so 158 gives 79933
        /// and 129 gives 118600. Codes 0–127 then give 120000 + i*169300/127, so 1 gives 121333 and
        /// 127 gives 289300. Truncation makes the steps uneven, alternating between 1333 and 1334.
        /// </summary>
        void buildVolTable5()
        {
            int v_conc_max = 159;
            for (int i = v_conc_max; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(78600 + (Math.Abs((i - v_conc_max) * 40000 / (129 - v_conc_max))));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(120000 + (Math.Abs((i) * 169300 / (127))));
            }
        }

        /// <summary>
        /// Builds 508 entries without a code table; getVol indexes them directly with hw_getVRAM's
        /// position. Each value is ((i-200)*400 + 90000)*5/3, truncated: i=0 gives 16666, i=200
        /// gives 150000 and i=507 gives 354666. The arithmetic is done in int, and the largest
        /// intermediate, 1064000, fits.
        /// </summary>
        void buildVolTable6()
        {   //-200~ 307
            long temp;
            for (int i = 0; i < 508; i++)
            {
                temp = (((i - 200) * 400) + 90000) * 5 / 3;
                vt.Vol6.Add(temp);
            }
        }

        /// <summary>
        /// Fills the lists for one selector index and is called once per index from the
        /// constructor's parallel loop. Voltage tables are built only when SystemInfor reports the
        /// feature, so an unsupported feature leaves its lists empty, and getWarningLevel's First()
        /// would then throw. An index matching no case does nothing.
        /// </summary>
        void buildTable(int Vol)
        {
            string tmpItem;
            switch (Vol)
            {                                
                case (int)HWMONITOR_MANUAL_CONTROL_INDEX.GPU_RATIO:
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;

                case (int)HWMONITOR_MANUAL_CONTROL_INDEX.CPU_RATIO: //////CPU Ratio/////////////
                    // The flag passed to the ratio builder is whether the upper-cased model string
                    // equals one specific model name.
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor((int)SYSTEMINFOR.MB_modle).ToUpper() == "Z68");
                    break;

                case (int)HWMONITOR_MANUAL_CONTROL_INDEX.CLOCK_GEN: //////Hyper Overclocking/////////////
                    CPU.BuildFSBTable(ref vt.FSB);
                    break;

                case (int)HWMONITOR_MANUAL_CONTROL_INDEX.CPU_VOLTAGE: ///////CPU Vol///////////
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOLTAGE) != "")
                        buildVolTable1();
                    break;
                case (int)HWMONITOR_MANUAL_CONTROL_INDEX.NB_VOLTAGE: ///////CPU NB Vol///////////
                    if (SystemInfor((int)SYSTEMINFOR.CPU_NB_VOLTAGE) != "")
                        buildVolTable2();
                    break;

                case (int)HWMONITOR_MANUAL_CONTROL_INDEX.VDDP_VOLTAGE: ///////CPU VDDP Vol///////////
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VDDP_VOLTAGE) != "")
                        buildVolTable3();
                    break;
                case (int)HWMONITOR_MANUAL_CONTROL_INDEX.DRAM_VOLTAGE: ///////DRAM Vol///////////
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE) != "")
                        buildVolTable4();
                    break;
                case 10: ///////AUX Vol///////////
                    if (SystemInfor((int)SYSTEMINFOR.AUX_VOLTAGE) != "")
                        buildVolTable5();
                    break;
                case 11: ///////OnBoard_VGA Vol///////////
                    if (SystemInfor((int)SYSTEMINFOR.ONBOARD_VGA_VOLTAGE) != "")
                        buildVolTable6();
                    break;

                case 17: //Ref Vol
                    if (SystemInfor(17) != "")
                        buildRefVolTable();
                    break;
                case 21: //Ref Vol
                    if (SystemInfor(21) != "")
                        buildRefVolTable5();
                    break;

                case 33://FanThreshold  
                    // Adds thresholds from 100 to 5000 rpm in steps of 100, 50 entries starting
                    // with "100 rpm".
                    for (int i = 1; i <= 50; i++)
                    {
                        tmpItem = (i * 100) + " rpm";
                        csFanThreshold.Add(tmpItem);
                    }
                    break;

                case 59: //FanCtl
                case 60: //FanCtl
                    // Each call appends the four duty choices, so running both 59 and 60 adds
                    // eight entries to the single shared list.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");

                    break;
            }
        }

        /// <summary>
        /// Codes 63 down to 0 give 43500 + (63-i)*500, covering 43500–75000 in 64 entries. Codes
        /// 65–79 then give 77500 + (i-65)*2500, covering 77500–112500 in 15 entries. Code 64 (0x40)
        /// is not added, which is why getVol maps a raw 0x40 to 0x00.
        /// </summary>
        void buildRefVolTable()
        {
            int vddio_center = 63;
            for (int i = vddio_center; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(43500 + (Math.Abs((i - vddio_center) * (75000 - 43500) / (0 - vddio_center))));
            }
            for (int i = 65; i <= 79; i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                vt.DDRRef.Add(77500 + (Math.Abs((i - 65) * (112500 - 77500) / (79 - 65))));
            }
        }

        void buildRefVolTable5()
        {   
        }
        #endregion        

        #region Set Voltage Function        
        /// <summary>
        /// Writes the CPU core setting for a table position. pos 0, the Auto entry, clears bit 5 of
        /// register 0 and writes code 0x58; any other pos sets bit 5 and writes Vol1ToSMBVal[pos],
        /// so pos 29 writes code 48 for 125000. The sequence is bracketed by writing 0x5A and then
        /// 0xFF to register 0x53, and the mode bit is written before the code. pos must be 0 or a
        /// valid index.
        /// </summary>
        public void SetVCore(int pos)
        {
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x53, 0x5A);
            // Read-modify-write keeps the other bits of register 0 intact; the 0xDF mask clears
            // only bit 5.
            byte eaxD6f3 = (byte)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0);
            if (pos > 0)
                eaxD6f3 |= 0x20;
            else eaxD6f3 &= 0xDF;
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0, eaxD6f3);
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT, pos == 0 ? 0x58 : vt.Vol1ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x53, 0xFF);
        }

        /// <summary>
        /// Runs the same bracketed sequence on the NB/SoC device, with the mode bit in register
        /// 0x20 (written as 32), the same register getVol tests.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x53, 0x5A);
            byte eaxD6f3 = (byte)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20);
            if (pos > 0)
                eaxD6f3 |= 0x20;
            else eaxD6f3 &= 0xDF;
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 32, eaxD6f3);
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT, pos == 0 ? 0x58 : vt.Vol2ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x53, 0xFF);
        }

        /// <summary>
        /// Writes the code at table position pos to the device for selector Vol, but only when
        /// SystemInfor reports the matching item. pos indexes the ...ToSMBVal list built for that
        /// selector, so it must come from the corresponding getVolCount list. Unknown selectors
        /// write nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 6:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VOLTAGE) != "")
                    {
                        SetVCore(pos);
                        // Marks CPU voltage as set by this program, so getVol reads it back from
                        // the regulator from then on. The mark is written even for pos 0 (Auto).
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;

                case 7:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_NB_VOLTAGE) != "")
                        SetNBVol(pos);
                    break;

                case 8:
                    if (SystemInfor((int)SYSTEMINFOR.CPU_VDDP_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
                    break;

                case 9:
                    if (SystemInfor((int)SYSTEMINFOR.DRAM_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;

                case 10:
                    if (SystemInfor((int)SYSTEMINFOR.AUX_VOLTAGE) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;

                case 11:
                    break;

                case 17:  //VDDIO_MEM_S3
                    // The reference-voltage writes are gated on the Set_DDRREF items, which are
                    // separate from the 17–22 checks used when building and reading these tables.
                    if (SystemInfor((int)SYSTEMINFOR.Set_DDRREF1) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 18: //VDDIO_MEM_S0/S3
                    if (SystemInfor((int)SYSTEMINFOR.Set_DDRREF2) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 19: //DDR ABC Ref
                    if (SystemInfor((int)SYSTEMINFOR.Set_DDRREF3) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, vt.DDRRefToSMBVal[pos]);
                    break;

                case 20: //DDR DEF Ref
                    if (SystemInfor((int)SYSTEMINFOR.Set_DDRREF4) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, vt.DDRRefToSMBVal[pos]);
                    break;
                case 21: //DDR Vref
                    break;

                case 22: //RefVol6
                    if (SystemInfor((int)SYSTEMINFOR.Set_DDRREF6) != "")
                        Class_MSISMBService.ByteWrite(0xFF, 0xFF, vt.DDRRefToSMBVal[pos]);
                    break;
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Returns a label or flag string for an info index. The empty string means not supported,
        /// and the rest of the class treats any non-empty result as present, whatever its text.
        /// Most answers are fixed; a few depend on the CPU name, board model or OS text, and two
        /// come from firmware status bytes.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string info_out = "";
            byte useX = 0;

            switch (info)
            {
                case (int)SYSTEMINFOR.Maker:
                    info_out = "AMD";
                    break;
                case (int)SYSTEMINFOR.MB_modle:
                    info_out = sMB;
                    break;
                case (int)SYSTEMINFOR.Manufacturer:
                    info_out = "AMD";
                    break;
                case (int)SYSTEMINFOR.ProductName:
                    info_out = sMB;
                    break;
                case 104:
                    info_out = "Nuvoton";
                    break;
                case 105:
                    info_out = GetSuperIO();
                    break;

                case (int)SYSTEMINFOR.CPU_Ratio: //CPU Ratio Table     
                    // CPU ratio control is offered only when the OS text names one of two 64-bit
                    // Windows versions and neither the CPU name nor the board model contains the
                    // excluded substrings.
                    info_out = (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit")) && !(MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320")) ? "CPU Ratio" : "";
                    break;
                case (int)SYSTEMINFOR.EC_Clock_Ratio://Set CPU Ratio
                    break;
                case (int)SYSTEMINFOR.EC_HyperOC://Set HyperOC
                    break;
                case (int)SYSTEMINFOR.EC_PCIEClock://Set PCIE
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    info_out = "CPU Core voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_NB_VOLTAGE:
                    info_out = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_VDDP_VOLTAGE:
                    // VDDP is reported only for three CPU name substrings. Otherwise the result is
                    // empty, which also stops buildTable and getVol from touching the VDDP device.
                    info_out = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    info_out = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.AUX_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.ONBOARD_VGA_VOLTAGE:
                    break;
                case 16: //VDDIO_MEM_S3
                    info_out = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.Set_DDRREF1:
                    break;
                case (int)SYSTEMINFOR.Set_DDRREF2:
                    break;
                case (int)SYSTEMINFOR.Set_DDRREF3:
                    break;
                case (int)SYSTEMINFOR.Set_DDRREF4:
                    break;
                case (int)SYSTEMINFOR.Set_DDRREF5:
                    break;
                case (int)SYSTEMINFOR.HW_MONI_VOL1:
                    break;
                case (int)SYSTEMINFOR.HW_MONI_VOL2:
                    info_out = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.HW_MONI_VOL3:
                    info_out = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.HW_MONI_VOL4:
                    info_out = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case (int)SYSTEMINFOR.HW_MONI_VOL5:
                    break;
                case (int)SYSTEMINFOR.HW_MONI_VOL6:
                    break;
                case (int)SYSTEMINFOR.CLR_CMOS:
                    break;
                case (int)SYSTEMINFOR.CaseFanRPM1:
                    info_out = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.CPU_Step://CPUFanRPM2
                    break;
                case (int)SYSTEMINFOR.SystemFanRPM1:
                    info_out = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SystemFanRPM2:
                    info_out = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SystemFanRPM3:
                    break;
                case (int)SYSTEMINFOR.CPUFanRPM1:
                    break;
                case (int)SYSTEMINFOR.CPUFanRPM2:
                    break;
                case (int)SYSTEMINFOR.Temp1:
                    info_out = "1";
                    break;
                case (int)SYSTEMINFOR.Temp2:
                    info_out = "1";
                    break;
                case (int)SYSTEMINFOR.Temp3:
                    info_out = (sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "" : "1";
                    break;
                case (int)SYSTEMINFOR.PCHTemp:
                    break;
                case (int)SYSTEMINFOR.OCSetting:
                    break;
                case (int)SYSTEMINFOR.CPUTemp:
                    info_out = "CPU";
                    break;
                case (int)SYSTEMINFOR.RamSPDTemp:
                    break;
                case (int)SYSTEMINFOR.PCH://VGATemp
                    info_out = "System";
                    break;
                case (int)SYSTEMINFOR.Extreme://ExternalTemp
                    info_out = "";
                    break;
                case (int)SYSTEMINFOR.Audio_Controller:
                    info_out = "Realtek";
                    break;
                case (int)SYSTEMINFOR.Audio_Controller_device_ID:
                    break;
                case (int)SYSTEMINFOR.LAN_Controller:
                    info_out = "Realtek";
                    break;
                case (int)SYSTEMINFOR.USB_Type_C:
                    info_out = "1";
                    break;
                case (int)SYSTEMINFOR.Bluetooth:
                    break;
                case (int)SYSTEMINFOR.NEW_BIOS_Flag:
                    {
                        // Bit 7 of the status byte decides the flag: 0x80 or 0xC3 give "1", while
                        // 0x7F gives "".
                        useX = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                        info_out = (useX >> 7 == 1) ? "1" : "";
                    }
                    break;
                case (int)SYSTEMINFOR.AMD_OC_Flag:
                    {
                        // Masking to bit 6 first makes the shift yield 0 or 1: 0x40 or 0xC0 give
                        // "1", while 0x80 gives "".
                        useX = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                        useX &= 0x40;
                        info_out = (useX >> 6 == 1) ? "1" : "";
                    }
                    break;
            }
            return info_out;
        }

        /// <summary>
        /// Gives the localized caption for an info index, using the same set of supported items as
        /// SystemInfor. Most captions are looked up in application resources by key, and
        /// FindResource throws if a key is missing; the fan captions are literal text. Unsupported
        /// items return the empty string.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string info_out = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    info_out = (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case (int)SYSTEMINFOR.CPU_NB_VOLTAGE:
                    info_out = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)SYSTEMINFOR.CPU_VDDP_VOLTAGE:
                    // Uses the same three CPU name substrings as SystemInfor, so the caption
                    // appears exactly when the VDDP item is reported.
                    info_out = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    info_out = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.AUX_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.ONBOARD_VGA_VOLTAGE:
                    break;
                case (int)SYSTEMINFOR.Set_DDRREF1:
                    break;
                case (int)SYSTEMINFOR.Set_DDRREF2:
                    break;
                case (int)SYSTEMINFOR.Set_DDRREF3:
                    break;
                case (int)SYSTEMINFOR.Set_DDRREF4:
                    break;
                case (int)SYSTEMINFOR.Set_DDRREF5:
                    break;
                case (int)SYSTEMINFOR.Set_DDRREF6:
                    break;
                case (int)SYSTEMINFOR.HW_MONI_VOL1:
                    break;
                case (int)SYSTEMINFOR.HW_MONI_VOL2:
                    info_out = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.HW_MONI_VOL3:
                    info_out = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)SYSTEMINFOR.HW_MONI_VOL4:
                    info_out = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)SYSTEMINFOR.HW_MONI_VOL5:
                    break;
                case (int)SYSTEMINFOR.HW_MONI_VOL6:
                    break;
                case (int)SYSTEMINFOR.HW_MONI_VOL7:
                    break;
                case (int)SYSTEMINFOR.CLR_CMOS:
                    break;
                case (int)SYSTEMINFOR.CaseFanRPM1:
                    info_out = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.CaseFanRPM2:
                    break;
                case (int)SYSTEMINFOR.CPU_Step:
                    break;
                case (int)SYSTEMINFOR.SystemFanRPM1:
                    info_out = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SystemFanRPM2:
                    info_out = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SystemFanRPM3:
                    break;
                case (int)SYSTEMINFOR.CPUFanRPM1:
                    break;
                case (int)SYSTEMINFOR.CPUFanRPM2:
                    break;
                case (int)SYSTEMINFOR.Temp1:
                    break;
                case (int)SYSTEMINFOR.Temp2:
                    break;
                case (int)SYSTEMINFOR.Temp3:
                    break;
                case (int)SYSTEMINFOR.PCHTemp:
                    break;
                case (int)SYSTEMINFOR.OCSetting:
                    break;
                case (int)SYSTEMINFOR.CPUTemp:
                    info_out = (string)Application.Current.FindResource("m_CPU");
                    break;
                case (int)SYSTEMINFOR.RamSPDTemp:
                    break;
                case (int)SYSTEMINFOR.PCH://VGATemp
                    info_out = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.Extreme://ExternalTemp
                    break;
                case (int)SYSTEMINFOR.Audio_Controller:
                    break;
                case (int)SYSTEMINFOR.Audio_Controller_device_ID:
                    break;
                case (int)SYSTEMINFOR.LAN_Controller:
                    break;
                case (int)SYSTEMINFOR.USB_Type_C:
                    break;
                case (int)SYSTEMINFOR.Bluetooth:
                    break;
            }
            return info_out;
        }
        /// <summary>
        /// This is the option number getVol passes to getCMOSFunc. Its large value cannot collide
        /// with the small literal indexes used elsewhere in the class.
        /// </summary>
        public enum SAVE_OPTION_SETTING
        {
            GPU_RATIO = 2100000
        }
        /// <summary>
        /// Values start at 2000000 and count up by one, so CPU_VOLTAGE is 2000002. They therefore
        /// cannot clash with the literal selectors 4–64 that appear in the same switch statements.
        /// </summary>
        public enum BOARD_HWMONITOR_INDEX
        {
            GPU_RATIO = 2000000,
            GPU_FREQUENCY,
            CPU_VOLTAGE,
            CPU_NBVOLTAGE,
            VDDP_VOLTAGE,
            DRAM_VOLTAGE,
            AUXVOLTAGE,
            ONBOARD_VGA_VOLTAGE,
            HW_MONI_CPU,
            HW_MONI_DIMM_P1,
            HW_MONI_CPU_NB,
            HW_MONI_CPU_PCIE_VDDP,
            HW_MONI_CPU_PCIE_VDDP_2
        }
        /// <summary>
        /// Values start at 1900000 and count up by one, so DRAM_VOLTAGE is 1900006. buildTable
        /// switches on these alongside the literal indexes 10–60.
        /// </summary>
        public enum HWMONITOR_MANUAL_CONTROL_INDEX
        {
            GPU_RATIO = 1900000,
            CPU_RATIO,
            CLOCK_GEN,
            CPU_VOLTAGE,
            NB_VOLTAGE,
            VDDP_VOLTAGE,
            DRAM_VOLTAGE
        }
    }
}
