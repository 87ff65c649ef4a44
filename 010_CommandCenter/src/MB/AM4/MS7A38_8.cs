/*
 * Implements a Mainboard subclass that builds lookup tables of selectable voltages, ratios and fan
 * steps, reads the current settings back from CPU registers, SMBus devices, the uP9505 monitor and
 * BIOS items, and writes new values to the same hardware. The constructor fills the shared vt
 * lists and csFanCtl through buildTable. getVolCount, getVol, setVol, IsWarningLevel and
 * getWarningLevel then speak in positions of those same lists, so a table must be built before any
 * of them is used. SystemInfor acts as the support switch: an empty label means the item is
 * absent, and buildTable, getVol and setVol skip hardware access for it. Voltages are kept as
 * whole numbers in hundred-thousandths of the shown value, and the SMBus readers turn a raw byte
 * into a list position through a parallel ...ToSMBVal list.
 */
using CommandCenter.Class;
using CommandCenter.MB.AM4;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using CommandCenter.UPI;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Every per-item method switches on the same integer item codes, either literals or
    /// SYSTEMINFOR members, so an item added to one switch usually needs matching cases in
    /// buildTable, getVolCount, getVol, setVol and SystemInfor.
    /// </summary>
    class MS7A38_8 : Mainboard
    {
        /// <summary>
        /// Pairs an SMBus slave address with a register for each voltage. getVol and setVol use the
        /// same numbers as literals: VOL3 (0x26, 0x01) is what getVol case 8 reads and setVol case
        /// 8 writes, and 0x8A is the slave that SetVCore and SetNBVol program. Editing a value here
        /// does not move those calls. Several members share one underlying value, so Enum.ToString
        /// on such a value cannot tell them apart.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,
            VOL1_SLV = 0x8A,
            VOL1_PORT = 0xFF,
            VOL2_SLV = 0x8A,
            VOL2_PORT = 0xFF,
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
            HW_MONITOR3 = 0x5A,
        }

        /// <summary>
        /// Thresholds in the same hundred-thousandths units as the voltage tables, except the FSB
        /// pair, which is matched against vt.FSB entries. IsWarningLevel compares single entries
        /// against the upper values, and getWarningLevel turns the upper and lower values into
        /// table positions. An upper value above a table's largest entry never triggers a warning:
        /// Vol2 tops out at 130000, below 999999, and DDRRef tops out at 112500, below 990000.
        /// </summary>
        private enum VOLTAGE_THRESHOLD
        {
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
            RefVol10_Lower = 0,
        }

        /// <summary>
        /// getVol case 1 copies this string into its GPU clock path. When it is neither empty nor
        /// the localized Auto text, "MHz" is stripped and the rest is parsed as the frequency.
        /// </summary>
        private string GPUEngine = "";

        /// <summary>
        /// The ini reader and up9505 must exist before the table build, because buildTable and the
        /// later getVol and setVol calls use both.
        /// </summary>
        public MS7A38_8()
        {
            read_INI = new Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            up9505 = new uP9505(Class_MSISMBService);     //先模擬uP9505硬體監控
            // Builds item codes 0 to 31 on parallel worker threads, so table entries may be added
            // in any order across items. Within one item, each buildVolTable method adds entries
            // one after another, which keeps every value list aligned with its ...ToSMBVal list.
            // Each pass logs the item code cast to SYSTEMINFOR, so the log shows the member name
            // when one exists and the bare number otherwise.
            Parallel.For(0, 32, i =>
            {
                Class_LogMessage.WriteLog($"Motherboard check table : {((Mainboard.SYSTEMINFOR)i).ToString()}", false);
                buildTable(i);
            });
            // Sets nCPUtemp from the low nibble of the CPU fan mode: 0x2 gives 0x91 and 0x8 gives
            // 0x09. Any other nibble leaves nCPUtemp at the value the base class gave it.
            byte Ret = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0);
            switch ((byte)(Ret & 0x0F))
            {
                case 0x2: nCPUtemp = 0x91; break;
                case 0x8: nCPUtemp = 0x09; break;
            }
        }

        /// <summary>
        /// Reads the current memory setting from CPU registers, picks a ratio for it and computes a
        /// frequency from that ratio and blck. The ratio goes back through the ref parameter. Two
        /// formulas recur throughout: ratio*2*blck, and ((ratio*2*13333)+5)*blck/10000, both
        /// truncated to int. Any exception during the calculation returns 0, and an unrecognized
        /// code returns 0 on this branch.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int freq, bIndex = 0;
            uint[] data;

            // The CPU is told apart by the CPU_Real_Name string alone. Names containing "Bristol"
            // read PCI configuration space, and all other names read SMU addresses.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                // Masks EAX of CPUID leaf 1 with 0x00FF_0FF0 and compares it against fixed values.
                // Of the indices this produces, only bIndex 2 changes the register read further
                // down.
                data = new uint[4];
                Class_MSICPUService.CPUID(ref data, 1);  //確認CPU是否為七代
                bIndex = 0;
                uint nstepping = 0;
                if (data != null)
                    nstepping = data[0] & 0x00FF_0FF0;
                if (nstepping == 0x610F00)      //B1
                    bIndex = 1;
                else if (nstepping == 0x610F30)      //B2
                    bIndex = 2;
                else if (nstepping == 0x630F00 || nstepping == 0x630F80)      //E0
                    bIndex = 3;
                else if (nstepping == 0x700F00)      //G0
                    bIndex = 4;
                // Clears the low three bits of the register at (0, 1, 24, 0x10C) and writes it
                // back before reading the memory code. The later fallback ORs new low bits into
                // this cleared copy.
                uint temp = Class_PELRAVELCommService.readPCICFG(0, 1, 24, 0x10C, false);
                temp = temp & 0xF8;
                Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, temp, false);         //write NB/Fabric ClkiLimit
                uint cnt = 0;
                // Only the low five bits of the register count as the memory code. A zero result
                // triggers a second attempt with different low bits written to 0x10C first.
                cnt = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94, false);
                cnt = cnt & 0x1F;
                if (cnt == 0)
                {
                    // When bIndex is 2, the code sets 0x01 and reads offset 0x194. In every other
                    // case it sets 0x03 and reads 0x94 again. The second result is masked to five
                    // bits just like the first.
                    if (bIndex == 2)     //B2
                    {
                        temp = temp | 0x01;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, temp, false);
                        cnt = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x194, false);       //DCT1
                    }
                    else
                    {
                        temp = temp | 0x03;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, temp, false);
                        cnt = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94, false);       //DCT0
                    }
                    cnt = cnt & 0x1F;
                }
                try
                {
                    // Each code fixes a ratio and chooses one of the two formulas. Worked example
                    // with blck 100: code 0x6 gives ratio 4 and 4*2*10000*100/10000 = 800. Code
                    // 0x4 gives ratio 2.5 and (66665+5)*100/10000 = 666.7, truncated to 666. The
                    // trailing comments are labels and are not what these formulas return.
                    switch (cnt)
                    {
                        case 0x2:           //2133
                            ratio = 1;
                            freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x4:           //2566
                            ratio = 2.5;
                            freq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x6:           //3200
                            ratio = 4;
                            freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0xA:           //3733
                            ratio = 4;
                            freq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0xE:           //4000
                            ratio = 5;
                            freq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x12:          //4266
                            ratio = 8;
                            freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x16:          //4533
                            ratio = 7;
                            freq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x19:          //4800
                            ratio = 10.5;
                            freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x1A:          //5066
                            ratio = 8;
                            freq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x1F:          //5333
                            ratio = 12;
                            freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        // On this branch an unlisted code gives 0, while the SMU branch below
                        // falls back to ratio 8 instead.
                        default: freq = 0; break;
                    }
                }
                catch { freq = 0; }
            }
            else
            {
                uint cnt = 0;
                // Keeps the low seven bits of SMU address 0x50200. Only a zero result leads to a
                // second read at 0x150200, so a nonzero first read is used as is.
                cnt = Class_MSICPUService.READ_SMU(0x50200, 0) & 0x7F;
                if (cnt == 0)
                    cnt = Class_MSICPUService.READ_SMU(0x150200, 0) & 0x7F;
                try
                {
                    // Worked example with blck 100: code 0x24 gives ratio 12 and 12*2*100 = 2400.
                    // Code 0x14 gives ratio 5 and (133330+5)*100/10000 = 1333.35, truncated to
                    // 1333. Codes 0x3D to 0x3F carry no label, but they are handled in the same
                    // way.
                    switch (cnt)
                    {
                        case 0x14:          //2133
                            ratio = 5;
                            freq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x18:          //2400
                            ratio = 8;
                            freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x1C:          //2666
                            ratio = 7;
                            freq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x20:          //2933
                            ratio = 8;
                            freq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x24:          //3200
                            ratio = 12;
                            freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x28:          //3466
                            ratio = 10;
                            freq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x29:          //3666
                            ratio = 10.25;
                            freq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x2A:          //3733
                            ratio = 14;
                            freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x2B:          //3750
                            ratio = 10.75;
                            freq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x2C:          //3800
                            ratio = 11;
                            freq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x2D:          //4000
                            ratio = 15;
                            freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x2E:          //4133
                            ratio = 11.5;
                            freq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x2F:          //4166
                            ratio = 11.75;
                            freq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x30:          //4267
                            ratio = 16;
                            freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x31:          //4400
                            ratio = 12.25;
                            freq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x32:          //4433
                            ratio = 12.5;
                            freq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x33:          //4533
                            ratio = 17;
                            freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x34:          //4666
                            ratio = 13;
                            freq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x35:          //4700
                            ratio = 13.25;
                            freq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x36:          //4800
                            ratio = 18;
                            freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x37:          //4933
                            ratio = 13.75;
                            freq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x38:          //5000
                            ratio = 14;
                            freq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x39:          //5133
                            ratio = 19;
                            freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x3A:          //5166
                            ratio = 14.5;
                            freq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x3B:          //5200
                            ratio = 14.75;
                            freq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x3C:          //5333
                            ratio = 20;
                            freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        case 0x3D:
                            ratio = 15.25;
                            freq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x3E:
                            ratio = 15.5;
                            freq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000);
                            break;
                        case 0x3F:
                            ratio = 21;
                            freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000);
                            break;
                        // Any code not listed, including 0 after both SMU reads, is treated as
                        // ratio 8 with the 13333 formula. With blck 100 that gives
                        // (213328+5)*100/10000, truncated to 2133, rather than 0.
                        default: ratio = 8; freq = (int)Convert.ToDouble(((ratio * 2 * 13333) + 5) * blck / 10000); break;
                    }
                }
                catch { freq = 0; }
            }
            return freq;
        }
        #region Override Mainboard function

        /// <summary>
        /// Fills csItem with one display string per table entry for the item and returns the table
        /// length. Entries are inserted at index j on a list that was just cleared, so the strings
        /// stay in table order and a caller's chosen position maps straight back to vt.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            string cs_item;
            int i=0;
            // csItem is cleared first, so an unhandled item code comes back as an empty list with
            // a return of 0.
            csItem.Clear();

            switch (Vol)
            {
                // Formats with one or two decimals. A GPU ratio of 8 shows as "8.0", and a
                // multiplier of 36.25 shows as "36.25".
                case 0:
                    i = vt.GPURatio.Count();
                    for (int j = 0; j < i; j++)
                    {
                        cs_item = string.Format("{0:0.0}", vt.GPURatio[j]);
                        csItem.Insert(j, cs_item);
                    }
                    break;
                case 4:
                    i = vt.Multiplier.Count();
                    for (int j = 0; j < i; j++)
                    {                        
                        cs_item = string.Format("{0:0.00}", vt.Multiplier[j]);
                        csItem.Insert(j, cs_item);
                    }
                    break;
                case 5:
                    i = vt.FSB.Count();
                    for (int j = 0; j < i; j++)
                    {
                        cs_item = string.Format("{0:0.0}", vt.FSB[j]);
                        csItem.Insert(j, cs_item);
                    }
                    break;
                // Entries equal to -1 show as the localized Auto text. All other entries are
                // divided by 100000 and shown with four decimals, so 125000 shows as "1.2500".
                case 6:
                    i = vt.Vol1.Count();
                    for (int j = 0; j < i; j++)
                    {
                        if (vt.Vol1[j] == -1)
                            cs_item = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            cs_item = string.Format("{0:0.0000}", vt.Vol1[j] / 100000.0);
                        csItem.Insert(j, cs_item);
                    }
                    break;
                case 7:
                    i = vt.Vol2.Count();
                    for (int j = 0; j < i; j++)
                    {
                        if (vt.Vol2[j] == -1)
                            cs_item = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            cs_item = string.Format("{0:0.0000}", vt.Vol2[j] / 100000.0);
                        csItem.Insert(j, cs_item);
                    }
                    break;
                case 8:
                    i = vt.Vol3.Count();
                    for (int j = 0; j < i; j++)
                    {
                        cs_item = string.Format("{0:0.0000}", vt.Vol3[j] / 100000.0);
                        csItem.Insert(j, cs_item);
                    }
                    break;
                case 9:
                    i = vt.Vol4.Count();
                    for (int j = 0; j < i; j++)
                    {
                        cs_item = string.Format("{0:0.0000}", vt.Vol4[j] / 100000.0);
                        csItem.Insert(j, cs_item);
                    }
                    break;
                case 10:
                    i = vt.Vol5.Count();
                    for (int j = 0; j < i; j++)
                    {
                        cs_item = string.Format("{0:0.0000}", vt.Vol5[j] / 100000.0);
                        csItem.Insert(j, cs_item);
                    }
                    break;
                case 11:
                    i = vt.Vol6.Count();
                    for (int j = 0; j < i; j++)
                    {
                        cs_item = string.Format("{0:0.0000}", vt.Vol6[j] / 100000.0);
                        csItem.Insert(j, cs_item);
                    }
                    break;
                // All these codes share the single DDRRef list, so they offer identical choices
                // and identical positions.
                case (int)SYSTEMINFOR.DDRREF1:
                case (int)SYSTEMINFOR.DDRREF2:
                case (int)SYSTEMINFOR.DDRREF3:
                case (int)SYSTEMINFOR.DDRREF4:
                case (int)SYSTEMINFOR.DDRREFB_MC_VQ:
                case 23:
                case 24:
                case 25:
                case 26:
                    i = vt.DDRRef.Count();
                    for (int j = 0; j < i; j++)
                    {
                        cs_item = string.Format("{0:0.0000}", vt.DDRRef[j] / 100000.0);
                        csItem.Insert(j, cs_item);
                    }
                    break;
                case (int)SYSTEMINFOR.DDRVREF_VQ_CPU:
                    i = vt.DDRRef5.Count();
                    for (int j = 0; j < i; j++)
                    {
                        if (vt.DDRRef5[j] == -1)
                            cs_item = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            cs_item = string.Format("{0:0.0000}", vt.DDRRef5[j] / 100000.0);
                        csItem.Insert(j, cs_item);
                    }
                    break;
                // The fan cases copy csFanCtl but never set i, so the method returns 0 here. The
                // number of fan steps has to be taken from csItem.Count.
                case (int)SYSTEMINFOR.CPU_FAN1:
                case (int)SYSTEMINFOR.CPU_FAN2:
                case (int)SYSTEMINFOR.CPU_FAN3:
                case (int)SYSTEMINFOR.CPU_FAN4:
                case (int)SYSTEMINFOR.SYS_FAN1:
                case (int)SYSTEMINFOR.SYS_FAN2:
                    for (int j = 0; j < csFanCtl.Count; j++)
                        csItem.Insert(j, csFanCtl[j]);
                    break;
                case 1:
                case 2:
                case 3:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                default:
                    break;
            }
            return i;
        }

        /// <summary>
        /// Returns the current value of an item divided by 100000 and sets pos1 to its position in
        /// the item's table. pos1 is reset to 0 first and stays 0 when nothing matched. The value
        /// is only refreshed from hardware when bHWAction is true and SystemInfor reports the item.
        /// Otherwise the value cached from an earlier call is returned, so the first call for an
        /// item should pass bHWAction true.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction=false)
        {
            float vol = 0;
            byte index=0;
            pos1 = 0;

            switch (Vol)
            {
                case 1:
                    if (bHWAction && SystemInfor(1) != "")
                    {
                        try
                        {
                            string strratio = "";
                            // getCMOSFunc's text output is overwritten at once with GPUEngine, so
                            // only its returned ratio is used. A return of 127, 0 or a negative
                            // number switches to the text or driver paths below.
                            int nRatio = getCMOSFunc(2, ref strratio, false);
                            strratio = GPUEngine;
                            if (nRatio != 127 && nRatio > 0)
                            {
                                uint[] data;
                                int bIndex=0;
                                uint nstepping = 0;
                                data = new uint[4];
                                Class_MSICPUService.CPUID(ref data, 1);  //確認CPU是否為七代
                                if (data != null)
                                {
                                    nstepping = data[0] & 0x00FF_0FF0;
                                }
                                
                                if (nstepping == 0x610F00)      //B1
                                    bIndex = 1;
                                else if (nstepping == 0x610F30)      //B2
                                    bIndex = 2;
                                else if (nstepping == 0x630F00 || nstepping == 0x630F80)      //E0
                                    bIndex = 3;
                                else if (nstepping == 0x700F00)      //G0
                                    bIndex = 4;
                                else    //raven
                                    bIndex = 0;

                                uint MSR_UCODE_PATCH_LEVEL = 0xC001400C;
                                // Takes bits 13 to 18 of the SMU value read at 0xC001400C. The
                                // value plus 0x10, times getCPUClock(true), becomes fFreq.
                                uint patch_level = (Class_MSICPUService.READ_SMU(MSR_UCODE_PATCH_LEVEL, 0) >> 0xD) & 0x3F;

                                float fFreq = (float)(patch_level + 0x10) * (float)getCPUClock(true);
                                uint cnt = 0;
                                cnt = (Class_MSICPUService.READ_SMU(0xC00160D8, 0)& 0xFE000000) >> 25;

                                int freq;
                                // fFreq is truncated to int before the multiplication. Adding 100
                                // when the last two digits are 50 or more and then dividing by 100
                                // rounds to the nearest hundred. Example: fFreq 2400 and nRatio 28
                                // give 24000000/700 = 34285. Since 85 is 50 or more, this becomes
                                // 34385, and 34385/100 gives 343.
                                freq = (int)fFreq * 10000 / (nRatio * 25);
                                if (freq % 100 >= 50)
                                    freq += 100;
                                freq = freq / 100;
                                m_GPUFrequency = freq * VOLT_UNIT;
                            }
                            else if (!strratio.Equals((string)System.Windows.Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(strratio))
                            {
                                strratio = strratio.Replace("MHz", "");
                                // Scaling by 100000 cancels the division on return, so "450MHz"
                                // comes back as 450.
                                m_GPUFrequency = float.Parse(strratio) * 100000f;
                            }
                            else
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000f;
                        }
                        catch { m_GPUFrequency = 0; }
                    }
                    vol = m_GPUFrequency;
                    break;
                // The ini key VOL/CPU selects the source. It is "on" only after setVol case 6 has
                // written the value itself. Until then the value comes from BIOS items once per
                // run, or is set to -1 (the Auto entry) on CPUs without bSupportRaven. Once the
                // key is set, every hardware call reads up9505 directly.
                case 6:
                    if (bHWAction && SystemInfor(6) != "")
                    {
                        if (!read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            bool isSupport = false;
                            bool bBIOSRead = bFirstGetVol;
                            // bBIOSRead keeps the first-call state, because bFirstGetVol is
                            // cleared below and the ×10 retry further down must only apply to a
                            // value just read from BIOS.
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                if (bFirstGetVol)
                                {
                                    List<string> list = new List<string>();
                                    bool bOC = false, bOCM = false, bAutoOC = false, bManualOC = false, bAutoEx = false, bCPBO = false, bPBOEx = false;
                                    string strOCValue = "0", strOCMValue = "0", strAutoOCValue = "0", strManualOCValue = "0", strAutoExValue = "0", strCPBOValue = "0", strPBOExValue = "0";
                                    // The first query decides which item group is read. When the
                                    // override flag bOC comes back true, override queries 2 to 4
                                    // follow. Otherwise the three plain CPU Core Voltage queries
                                    // follow. Thread.CurrentThread.Join with a timeout simply
                                    // blocks this thread for that many milliseconds between
                                    // queries.
                                    strAutoOCValue = Class_MSIBIOSDataService.GetBIOSC(ref list, "Override CPU Core Voltage", "Overclocking", ref bOC, "", "", 1);
                                    System.Threading.Thread.CurrentThread.Join(50);
                                    if (bOC)
                                    {
                                        strManualOCValue = Class_MSIBIOSDataService.GetBIOSC(ref list, "Override CPU Core Voltage", "Overclocking", ref bOCM, "false", "false", 2);
                                        System.Threading.Thread.CurrentThread.Join(50);
                                        strAutoExValue = Class_MSIBIOSDataService.GetBIOSC(ref list, "Override CPU Core Voltage", "Overclocking", ref bAutoOC, "false", "false", 3);
                                        System.Threading.Thread.CurrentThread.Join(50);
                                        strCPBOValue = Class_MSIBIOSDataService.GetBIOSC(ref list, "Override CPU Core Voltage", "Overclocking", ref bManualOC, "false", "false", 4);
                                    }
                                    else
                                    {
                                        strOCValue = Class_MSIBIOSDataService.GetBIOSC(ref list, "CPU Core Voltage", "Overclocking", ref bAutoEx, "", "", 1);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                        strOCMValue = Class_MSIBIOSDataService.GetBIOSC(ref list, "CPU Core Voltage", "Overclocking", ref bCPBO, "false", "false", 2);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                        strPBOExValue = Class_MSIBIOSDataService.GetBIOSC(ref list, "CPU Core Voltage", "Overclocking", ref bPBOEx, "false", "false", 3);
                                        System.Threading.Thread.CurrentThread.Join(100);
                                    }

                                    // Takes the first string that is neither "0" nor "Auto", in
                                    // the fixed order shown, and multiplies it by 10. If no flag
                                    // came back true, or all strings are "0" or "Auto", the up9505
                                    // reading is used instead and snapped to the table.
                                    if (bAutoEx || bCPBO || bPBOEx || bOC || bManualOC || bAutoOC || bOCM)
                                    {
                                        if (!strOCValue.Equals("0") && !strOCValue.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(strOCValue) * 10;
                                        else if (!strOCMValue.Equals("0") && !strOCMValue.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(strOCMValue) * 10;
                                        else if (!strPBOExValue.Equals("0") && !strPBOExValue.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(strPBOExValue) * 10;
                                        else if (!strAutoOCValue.Equals("0") && !strAutoOCValue.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(strAutoOCValue) * 10;
                                        else if (!strManualOCValue.Equals("0") && !strManualOCValue.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(strManualOCValue) * 10;
                                        else if (!strAutoExValue.Equals("0") && !strAutoExValue.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(strAutoExValue) * 10;
                                        else if (!strCPBOValue.Equals("0") && !strCPBOValue.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(strCPBOValue) * 10;
                                        else
                                            m_Vol1 = 0;

                                        if (m_Vol1 == 0)
                                        {
                                            m_Vol1 = up9505.getVCoreVoltage((byte)138);  //從uP9505硬體監控取值                            
                                            isSupport = true;
                                        }
                                    }
                                    else
                                    {
                                        // With no BIOS flag set, a positive monitor reading is
                                        // snapped to the table. A reading of 0 or less is stored
                                        // as 0, which matches no table entry, so pos1 ends as -1.
                                        m_Vol1 = up9505.getVCoreVoltage((byte)138);  //從uP9505硬體監控取值
                                        if (m_Vol1 > 0)
                                            isSupport = true;
                                        else
                                            m_Vol1 = 0;
                                    }
                                    // Cleared even when the reads failed, so later calls on this
                                    // CPU reuse the cached m_Vol1 and only search for its exact
                                    // position.
                                    bFirstGetVol = false;
                                }
                            }
                            else
                                m_Vol1 = -1;

                            if (isSupport)
                            {
                                // Picks the table entry with the smallest GetVoltageDiscount
                                // against the reading, then stores that entry, so the returned
                                // value is always one of the selectable steps rather than the raw
                                // reading.
                                pos1 = vt.Vol1.IndexOf((long)vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                    m_Vol1 = vt.Vol1[pos1];       //讀取並設定UI顯示電壓值
                            }
                            else
                            {
                                // A BIOS value is looked up by exact match. If that fails just
                                // after a BIOS read, the lookup is retried at ten times the value.
                                // A value that is still unmatched leaves pos1 at -1 while the raw
                                // value is returned.
                                pos1 = vt.Vol1.IndexOf(m_Vol1);  //尋找UI顯示電壓項目位置    雙核
                                if (bBIOSRead && m_Vol1 > 0 && pos1 < 0)
                                {
                                    m_Vol1 *= 10;
                                    pos1 = vt.Vol1.IndexOf(m_Vol1);
                                }
                            }
                        }
                        else
                        {
                            m_Vol1 = up9505.getVCoreVoltage((byte)138);  //從uP9505硬體監控取值
                            pos1 = vt.Vol1.IndexOf(vt.Vol1.OrderBy(p => GetVoltageDiscount(m_Vol1, p)).First());
                            if (pos1 >= 0 && pos1 < vt.Vol1.Count)
                                m_Vol1 = vt.Vol1[pos1];       //讀取並設定UI顯示電壓值
                        }
                    }
                    vol = m_Vol1;
                    break;
                case 7:
                    // NB voltage comes from up9505 on every hardware call and is snapped to the
                    // nearest Vol2 entry, in the same way as the core voltage above.
                    if (bHWAction && SystemInfor(7) != "")            
                    {
                        m_Vol2 = up9505.getNBVoltage((byte)138);  //從uP9505硬體監控取值                        
                        pos1 = vt.Vol2.IndexOf((long)vt.Vol2.OrderBy(p => GetVoltageDiscount(m_Vol2, p)).First());
                        if (pos1 >= 0 && pos1 < vt.Vol2.Count)
                            m_Vol2 = vt.Vol2[pos1];   //讀取並設定UI顯示電壓值
                    }
                    vol = m_Vol2;
                    break;
                case 8:
                    if (bHWAction && SystemInfor(8) != "")
                    {
                        
                        // A raw read of 0x00 is looked up as 128. 0 is not in Vol3ToSMBVal, while
                        // 128 is, at position 20 of the default table (105000) or position 5 of
                        // the Raven/Picasso table (90000).
                        index = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x01)); //讀取對應SMBus值
                        if (index == 0x00)
                            index = 128;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(index);         //尋找UI顯示電壓項目位置
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count)
                            m_Vol3 = vt.Vol3[pos1];       //讀取並設定UI顯示電壓值
                    }
                    vol = m_Vol3;
                    break;
                case 9:
                    if (bHWAction && SystemInfor(9) != "")
                    {
                        // A raw 0x00 is likewise looked up as 128, which is position 56 of Vol4
                        // (136000). A byte outside Vol4ToSMBVal leaves pos1 at -1 and returns the
                        // cached m_Vol4.
                        index = Convert.ToByte(Class_MSISMBService.ByteRead(0x26, 0x03)); //讀取對應SMBus值
                        if (index == 0x00)
                            index = 128;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(index);         //尋找UI顯示電壓項目位置
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count)
                            m_Vol4 = vt.Vol4[pos1];       //讀取並設定UI顯示電壓值
                    }
                    vol = m_Vol4;
                    break;
                case 10:
                    if (bHWAction && SystemInfor(10) != "")
                    {
                        index = Convert.ToByte(Class_MSISMBService.ByteRead(0x50, 0x02));//讀取對應SMBus值
                        // 0x80 is not in Vol5ToSMBVal, so a raw 0x80 is looked up as 0, position
                        // 31, which holds 120000.
                        if (index == 0x80)
                            index = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(index);         //尋找UI顯示電壓項目位置
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count)
                            m_Vol5 = vt.Vol5[pos1];       //讀取並設定UI顯示電壓值
                    }
                    vol = m_Vol5;
                    break;
                case 11:
                    if (bHWAction && SystemInfor(11) != "")
                    {
                        // hw_getVRAM's result is used directly as the Vol6 position, not matched
                        // through a byte list. A negative or too large value keeps the cached
                        // m_Vol6.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();

                        if (pos1 >= 0 && pos1 < vt.Vol6.Count)
                            m_Vol6 = vt.Vol6[pos1];       //讀取並設定UI顯示電壓值
                    }
                    vol = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.DDRREF1:
                    if (bHWAction && SystemInfor(17) != "")
                    {
                        // 0x40 is the one byte absent between the two DDRRef ranges, so it is
                        // looked up as 0. That is position 63, value 75000.
                        index = Convert.ToByte(Class_MSISMBService.ByteRead(0x22, 0x02));
                        if (index == 0x40)
                            index = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(index);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    vol = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.DDRREF2:
                    if (bHWAction && SystemInfor(18) != "")
                    {
                        index = Convert.ToByte(Class_MSISMBService.ByteRead(0x22, 0x03));
                        if (index == 0x40)
                            index = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(index);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    vol = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.DDRREF3:
                    if (bHWAction && SystemInfor(19) != "")
                    {
                        index = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x01));
                        if (index == 0x40)
                            index = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(index);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    vol = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.DDRREF4:
                    if (bHWAction && SystemInfor(20) != "")
                    {
                        index = Convert.ToByte(Class_MSISMBService.ByteRead(0x24, 0x02));
                        if (index == 0x40)
                            index = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(index);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    vol = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.DDRVREF_VQ_CPU:
                    // This item does no hardware read and returns whatever m_RefVol5 already
                    // holds.
                    if (bHWAction && SystemInfor(21) != "")
                    {
                    }
                    vol = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.DDRREFB_MC_VQ:
                    if (bHWAction && SystemInfor(22) != "")
                    {
                        index = Convert.ToByte(Class_MSISMBService.ByteRead(0xFF, 0xFF));
                        if (index == 0x40)
                            index = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(index);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count)
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    vol = m_RefVol6;
                    break;
                // Items 42 to 48 read monitor channels through hw_GetnVolt. Their values are
                // scaled by 100 and then divided by 100000 on return, so the net result is the raw
                // value divided by 1000. SystemInfor returns an empty label for 42, 46, 47 and 48,
                // so those items never read hardware here.
                case 42:
                    if (bHWAction && SystemInfor(42) != "")
                    {
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    vol = m_HWVol1 * 100f;
                    break;
                case 43:
                    if (bHWAction && SystemInfor(43) != "")
                    {
                        // Tries up to seven reads and keeps the first positive one. This item
                        // doubles channel 141, so a raw 600 becomes 1200 and is returned as 1.2.
                        for (int i = 0; i <= 6; i++)
                        {
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (m_HWVol2 > 0)
                                break;
                        }
                    }
                    vol = m_HWVol2 * 100f;
                    break;
                case 44:
                    if (bHWAction && SystemInfor(44) != "")
                    {
                        for (int i = 0; i <= 6; i++)
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (m_HWVol3 > 0)
                                break;
                        }
                    }
                    vol = m_HWVol3 * 100f;
                    break;
                case 45:
                    if (bHWAction && SystemInfor(45) != "")
                    {
                        for (int i = 0; i <= 6; i++)
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (m_HWVol4 > 0)
                                break;
                        }
                    }
                    vol = m_HWVol4 * 100f;
                    break;
                case 46:
                    if (bHWAction && SystemInfor(46) != "")
                    {
                        for (int i = 0; i <= 6; i++)
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (m_HWVol5 > 0)
                                break;
                        }
                    }
                    vol = m_HWVol5 * 100f;
                    break;
                case 47:
                    if (bHWAction && SystemInfor(47) != "")
                    {
                        for (int i = 0; i <= 6; i++)
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (m_HWVol6 > 0)
                                break;
                        }
                    }
                    vol = m_HWVol6 * 100f;
                    break;
                case 48:
                    if (bHWAction && SystemInfor(48) != "")
                    {
                        for (int i = 0; i <= 6; i++)
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (m_HWVol7 > 0)
                                break;
                        }
                    }
                    vol = m_HWVol7 * 100f;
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
                default:
                    break;
            }
            // Every branch returns on the same scale. A cached -1 Auto entry comes back as
            // -0.00001, and an unsupported item comes back as 0.
            return vol / 100000f;
        }

        /// <summary>
        /// Returns the position of the item's default entry as a double, or -1 when the item is not
        /// handled or the value is absent. Worked positions from the builders below: Vol1 and Vol2
        /// give 0 (the -1 Auto entry), Vol3 gives 20 in the default table, Vol4 (121000) gives 41,
        /// Vol5 gives 31, Vol6 (150000) gives 200, and DDRRef gives 63.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double index = -1;
            switch (Vol)
            {
                case 4:
                    index = vt.Multiplier.IndexOf(CPU.GetCPUDefaultRatio());
                    break;
                case 6:
                    index = vt.Vol1.IndexOf(-1);
                    break;
                case 7:
                    index = vt.Vol2.IndexOf(-1);
                    break;
                case 8:
                    index = vt.Vol3ToSMBVal.IndexOf(128);
                    break;
                case 9:
                    index = vt.Vol4.IndexOf(121000);
                    break;
                case 10:
                    index = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 11:
                    index = vt.Vol6.IndexOf(150000);
                    break;
                case (int)SYSTEMINFOR.DDRREF1:
                case (int)SYSTEMINFOR.DDRREF2:
                case (int)SYSTEMINFOR.DDRREF3:
                case (int)SYSTEMINFOR.DDRREF4:
                case (int)SYSTEMINFOR.DDRREFB_MC_VQ:
                    index = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case (int)SYSTEMINFOR.DDRVREF_VQ_CPU:
                    index = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
            }
            return index;
        }

        /// <summary>
        /// Warns when the entry at pos reaches an upper threshold. Vol1 to Vol4 use &gt;=, while
        /// Vol5, Vol6 and the reference items use a strict &gt;. pos must be a valid position in
        /// the item's list, since it is indexed without a check. Vol1 warns for the five entries
        /// from 145000 to 150000.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool Warning = false;
            switch (Vtype)
            {
                case 5:

                    break;
                case 6:
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper) //145000
                        Warning = true;
                    break;
                case 7:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper) //999999
                        Warning = true;
                    break;
                case 8:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper) //120000
                        Warning = true;
                    break;
                case 9:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper) //146000
                        Warning = true;
                    break;
                case 10:
                    // In Vol5 the first entry over 180700 is SMB byte 0x2E: 120000 + 46*169300/127
                    // = 181321. The one before it, 45, gives 179988.
                    if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper) //180700
                        Warning = true;
                    break;
                case 11:
                    // In Vol6 the first entry over 247100 is position 346: ((146*400)+90000)*5/3 =
                    // 247333. Position 345 gives 246666.
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper) //247100
                        Warning = true;
                    break;
                case (int)SYSTEMINFOR.DDRREF1:
                case (int)SYSTEMINFOR.DDRREF2:
                case (int)SYSTEMINFOR.DDRREF3:
                case (int)SYSTEMINFOR.DDRREF4:
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper) //990000
                        Warning = true;
                    break;
                case (int)SYSTEMINFOR.DDRVREF_VQ_CPU:
                    if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper) //990000
                        Warning = true;
                    break;
                case (int)SYSTEMINFOR.DDRREFB_MC_VQ:
                    Warning = false;
                    break;
            }
            return Warning;
        }

        /// <summary>
        /// Turns thresholds into positions bounding the normal range. FSB uses exact matches for
        /// 100 and 110, falling back to the ends of the list. The voltage items take the entry with
        /// the smallest GetVoltageDiscount against each threshold. minIndex is 0 where no lower
        /// threshold is used, and Vol2 returns 0 for both.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int index;
            switch (Vtype)
            {
                case 5:
                    minIndex = vt.FSB.IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((float)(int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case 6:
                    // The nearest entry is cast to int and searched again with IndexOf. A value
                    // that no longer matches after the cast falls back to position 0.
                    index = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    if (vt.Vol1.IndexOf(index) > -1)
                        maxIndex = vt.Vol1.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 7:
                    maxIndex = 0;
                    minIndex = 0;
                    break;
                case 8:
                    index = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(index) > -1)
                        maxIndex = vt.Vol3.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 9:
                    index = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(index) > -1)
                        maxIndex = vt.Vol4.IndexOf(index);
                    else
                        maxIndex = 0;
                    minIndex = 0;
                    break;
                case 10:
                    index = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(index) > -1)
                        maxIndex = vt.Vol5.IndexOf(index);
                    else
                        maxIndex = 0;
                    // Only Vol5, Vol6 and the reference voltages also bound the low end. The
                    // others leave minIndex at 0.
                    index = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Lower, p)).First();
                    if (vt.Vol5.IndexOf(index) > -1)
                        minIndex = vt.Vol5.IndexOf(index);
                    else
                        minIndex = 0;
                    break;
                case 11:
                    index = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(index) > -1)
                        maxIndex = vt.Vol6.IndexOf(index);
                    else
                        maxIndex = 0;
                    index = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Lower, p)).First();
                    if (vt.Vol6.IndexOf(index) > -1)
                        minIndex = vt.Vol6.IndexOf(index);
                    else
                        minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDRREF1:
                case (int)SYSTEMINFOR.DDRREF2:
                case (int)SYSTEMINFOR.DDRREF3:
                case (int)SYSTEMINFOR.DDRREF4:
                    index = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(index) > -1)
                        maxIndex = vt.DDRRef.IndexOf(index);
                    else
                        maxIndex = 0;
                    index = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Lower, p)).First();
                    if (vt.DDRRef.IndexOf(index) > -1)
                        minIndex = vt.DDRRef.IndexOf(index);
                    else
                        minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.DDRVREF_VQ_CPU:
                    index = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(index) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(index);
                    else
                        maxIndex = 0;
                    index = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(index) > -1)
                        minIndex = vt.DDRRef5.IndexOf(index);
                    else
                        minIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Builds Vol1 as -1 (Auto) followed by 90000 to 150000 in steps of 1250 (625 times 2),
        /// giving 1 + 49 = 50 entries. The loop stops only when next equals 150000 exactly, which
        /// happens at the 49th step, so a changed start or step must still land on that end value.
        /// </summary>
        private void buildVolTable1()
        {
            long upperBond = 90000;
            long lowerBond = 150000;
            long next = 0;
            int mulfactor = 0;
            vt.Vol1.Add(-1);
            do
            {
                next = upperBond + (625 * mulfactor);
                vt.Vol1.Add(next);
                mulfactor += 2;
            } while (next != lowerBond);
        }

        /// <summary>
        /// Same shape as Vol1: -1 (Auto), then 90000 to 130000 in steps of 1250, giving 1 + 33 = 34
        /// entries. The loop again stops only on an exact match with 130000.
        /// </summary>
        private void buildVolTable2()
        {
            long upperBond = 90000;
            long lowerBond = 130000;
            long next = 0;
            int mulfactor = 0;
            vt.Vol2.Add(-1);
            do
            {
                next = upperBond + (625 * mulfactor);
                vt.Vol2.Add(next);
                mulfactor += 2;
            } while (next != lowerBond);
        }

        /// <summary>
        /// Builds Vol3 together with Vol3ToSMBVal by linear steps across two byte ranges. The
        /// defaults map bytes 20 down to 1 onto 85000 to 104000, then bytes 128 to 173 onto 105000
        /// to 150000, each step being 1000. Both layouts give 66 entries.
        /// </summary>
        private void buildVolTable3()
        {
            long per_lowerBond = 20;       //Run table
            long per_upperBond = 1;
            long low_lowerBond = 85000;  //Vol table
            long low_upperBond = 104000;
            long upper_lowerBond = 128;
            long upper_upperBond = 173;
            long up_lowerBond = 105000;
            long up_upperBond = 150000;
            // Raven and Picasso names narrow the low range to bytes 5 down to 1 (85000 to 89000)
            // and widen the high range to bytes 128 to 188 (90000 to 150000). That gives 5 + 61 =
            // 66 entries.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                per_lowerBond = 5;       //Run table
                per_upperBond = 1;
                low_lowerBond = 85000;  //Vol table
                low_upperBond = 89000;
                upper_lowerBond = 128;
                upper_upperBond = 188;
                up_lowerBond = 90000;
                up_upperBond = 150000;
            }

            for (int i = (int)per_lowerBond; i >= per_upperBond; i--)     //0x14 ~ 0.85, ........0x01~1.04
            {
                vt.Vol3ToSMBVal.Add(i);
                // Worked example for the default layout: byte 19 gives 85000 + |(-1)*19000/(-19)|
                // = 86000, and byte 1 gives 104000.
                vt.Vol3.Add(low_lowerBond + (Math.Abs((i - per_lowerBond) * (low_upperBond - low_lowerBond) / (per_upperBond - per_lowerBond))));
            }

            for (int i = (int)upper_lowerBond; i <= upper_upperBond; i++)  //0x80 ~ 1.05.......0xAD ~ 1.50
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(up_lowerBond + (Math.Abs((i - upper_lowerBond) * (up_upperBond - up_lowerBond) / (upper_upperBond - upper_lowerBond))));
            }
        }

        /// <summary>
        /// Maps bytes 0x38 down to 0x01 onto 80000 to 135000, then 0x80 to 0x8E onto 136000 to
        /// 150000, each step being 1000. That gives 56 + 15 = 71 entries. Position 41 (byte 15)
        /// holds 121000, which getVolDefault uses.
        /// </summary>
        private void buildVolTable4()
        {
            //0x38 ~ 0.80 (800000)   //0x01~1.25 (1250000)
            for (int i = 0x38; i >= 0x01; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                // Byte 1 gives 80000 + |(-55)*55000/(-55)| = 135000, whatever the comment above
                // says.
                vt.Vol4.Add(80000 + (Math.Abs((i - 56) * 55000 / (-55))));
            }

            //0x80 ~ 1.36 (1360000)   //0x8E~1.5 (1500000)
            for (int i = 0x80; i <= 0x8E; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(136000 + (Math.Abs((i - 128) * 14000 / 14)));
            }

        }

        /// <summary>
        /// Maps bytes 0x9F down to 0x81 onto 78600 to 118600, then bytes 0x00 to 0x7F onto 120000
        /// to 289300. That gives 31 + 128 = 159 entries. Byte 0x80 is left out, and getVol treats a
        /// read of 0x80 as 0.
        /// </summary>
        private void buildVolTable5()
        {
            //0x9F ~ 0.786 (786000)
            for (int i = 0x9F; i >= 0x81; i--)
            {
                vt.Vol5ToSMBVal.Add(i);
                // Integer division truncates each step. Byte 158 gives 78600 + 40000/30 = 79933,
                // and byte 129 gives 118600.
                vt.Vol5.Add(78600 + (Math.Abs((i - 159) * 40000 / (-30))));
            }

            //0x00~1.2 (1200000)
            for (int i = 0x00; i <= 0x7F; i++)
            {
                vt.Vol5ToSMBVal.Add(i);
                // Byte 1 gives 120000 + 169300/127 = 121333, and byte 0x7F gives 289300.
                vt.Vol5.Add(120000 + (Math.Abs(i * 169300 / (0x7F))));
            }
        }

        /// <summary>
        /// Vol6 has 508 entries with no byte list. The position itself is the value hw_getVRAM
        /// reports. Position 0 gives 10000*5/3 = 16666, position 200 gives 150000, and position 507
        /// gives 212800*5/3 = 354666.
        /// </summary>
        private void buildVolTable6()
        {
            for (int i = 0; i < 508; i++)
            {
                long val = ((i - 200) * 400L + 90000L) * 5 / 3;
                vt.Vol6.Add(val);
            }
        }

        /// <summary>
        /// Fills one table per item code and is called from the constructor's parallel loop.
        /// Voltage tables are built only when SystemInfor gives the item a label, so an item left
        /// without a label has an empty list.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case 0:
                    CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    // The Z68 flag passed on depends on SystemInfor(101), which returns sMB, so it
                    // holds only when that string upper-cased is "Z68".
                    CPU.BuildCPURatioTable(ref vt.Multiplier, SystemInfor(101).ToUpper() == "Z68");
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
                case (int)SYSTEMINFOR.DDRREF1:
                    if (SystemInfor(17) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.DDRVREF_VQ_CPU:
                    if (SystemInfor((int)SYSTEMINFOR.DDRVREF_VQ_CPU) != "")
                        buildRefVolTable5();
                    break;
                // Both CPU fan codes append the same four percentage steps to csFanCtl.
                // getVolCount hands this list out for every fan item.
                case (int)SYSTEMINFOR.CPU_FAN1:
                case (int)SYSTEMINFOR.CPU_FAN2:
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                // Builds 50 threshold strings from "100 rpm" to "5000 rpm" into csFanThreshold.
                case 33:
                    for (int i = 1; i <= 50; i++)
                    {
                        string Value = (i * 100) + " rpm";
                        csFanThreshold.Add(Value);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Maps bytes 0x3F down to 0x00 onto 43500 to 75000 in steps of 500, then 0x41 to 0x4F onto
        /// 77500 to 112500 in steps of 2500. That gives 64 + 15 = 79 entries. Byte 0x40 is not
        /// present, and getVol reads it as 0.
        /// </summary>
        private void buildRefVolTable()
        {
            for (int i = 0x3F; i >= 0x0; i--)
            {
                vt.DDRRefToSMBVal.Add((int)(byte)i);
                // Byte 0 gives 43500 + |(-63)*31500/(-63)| = 75000, at position 63.
                vt.DDRRef.Add(43500 + (Math.Abs((i - 63) * 31500 / (-63))));
            }

            for (int i = 0x41; i <= 0x4F; i++)
            {
                vt.DDRRefToSMBVal.Add((int)(byte)i);
                // Byte 0x4F gives 77500 + 14*35000/14 = 112500.
                vt.DDRRef.Add(77500 + (Math.Abs((i - 65) * 35000 / 14)));
            }
        }

        /// <summary>
        /// Adds nothing, so DDRRef5 and DDRRef5ToSMBVal keep whatever the base class holds.
        /// </summary>
        private void buildRefVolTable5()
        {
        }
        #endregion

        #region Set SMBus voltage value
        /// <summary>
        /// Programs the core voltage directly on SMBus slave 0x8A. Register 0x53 receives 0x5A
        /// before the changes and 0xFF after them, and the other writes must stay between those
        /// two. pos 0 matches the -1 Auto entry of Vol1, so it clears bit 5 (0x20) of register 0x00
        /// and writes 0x58 to register 0x13. Any other pos sets that bit and writes
        /// Vol1ToSMBVal[pos].
        /// </summary>
        public void SetVCore(int pos)
        {
            Class_MSISMBService.ByteWrite(0x8A, 0x53, 0x5A);
            byte nExVcore = (byte)Class_MSISMBService.ByteRead(0x8A, 0x00);
            if (pos > 0)
                nExVcore |= 0x20;
            else
                nExVcore &= 0xDF;
            Class_MSISMBService.ByteWrite(0x8A, 0x00, nExVcore);

            Class_MSISMBService.ByteWrite(0x8A, 0x13, (pos == 0 ? 0x58 : vt.Vol1ToSMBVal[pos]));
            Class_MSISMBService.ByteWrite(0x8A, 0x53, 0xFF);
        }

        /// <summary>
        /// Same sequence for NB voltage on slave 0x8A: bit 5 of register 0x20 and the value in
        /// register 0x32, bracketed by the same 0x53 writes.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite(0x8A, 0x53, 0x5A);
            byte nEXNBVol = (byte)Class_MSISMBService.ByteRead(0x8A, 0x20);
            if (pos > 0)
                nEXNBVol |= 0x20;
            else
                nEXNBVol &= 0xDF;
            Class_MSISMBService.ByteWrite(0x8A, 0x20, nEXNBVol);
            Class_MSISMBService.ByteWrite(0x8A, 0x32, (pos == 0 ? 0x58 : vt.Vol2ToSMBVal[pos]));
            Class_MSISMBService.ByteWrite(0x8A, 0x53, 0xFF);
        }

        /// <summary>
        /// Applies the entry at pos for an item, but only when SystemInfor gives the item a label.
        /// pos is used as a list index without a range check. Vol6 and DDRVREF_VQ_CPU are accepted
        /// but write nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 6:
                    if (SystemInfor(6) != "")
                    {
                        // The table value itself, not a byte, is passed to up9505. Position 0
                        // passes the Auto entry -1.
                        int val = (int)vt.Vol1[pos];
                                                
                        up9505.setVCore((byte)138, val);                        
                        // Marks the core voltage as set by this program. From then on getVol case
                        // 6 reads up9505 rather than the BIOS items, even in later runs that load
                        // the same cfg file.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case 7:
                    if (SystemInfor(7) != "")
                    {
                        int val = (int)vt.Vol2[pos];
                        up9505.setNB((byte)138, val);
                    }
                    break;
                case 8:
                    if (SystemInfor(8) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x01, vt.Vol3ToSMBVal[pos]);
                    break;
                case 9:
                    if (SystemInfor(9) != "")
                        Class_MSISMBService.ByteWrite(0x26, 0x03, vt.Vol4ToSMBVal[pos]);
                    break;
                case 10:
                    if (SystemInfor(10) != "")
                        Class_MSISMBService.ByteWrite(0x50, 0x02, vt.Vol5ToSMBVal[pos]);
                    break;
                case 11:
                    break;
                case (int)SYSTEMINFOR.DDRREF1:
                    if (SystemInfor(17) != "")
                        Class_MSISMBService.ByteWrite(0x22, 0x02, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDRREF2:
                    if (SystemInfor(18) != "")
                        Class_MSISMBService.ByteWrite(0x22, 0x03, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDRREF3:
                    if (SystemInfor(19) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x01, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDRREF4:
                    if (SystemInfor(20) != "")
                        Class_MSISMBService.ByteWrite(0x24, 0x02, vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.DDRVREF_VQ_CPU:
                    break;
                case (int)SYSTEMINFOR.DDRREFB_MC_VQ:
                    if (SystemInfor((int)SYSTEMINFOR.DDRREFB_MC_VQ) != "")
                        Class_MSISMBService.ByteWrite(0xFF, 0xFF, vt.DDRRefToSMBVal[pos]);
                    break;
            }
        }
        #endregion

        #region Get System Infor

        /// <summary>
        /// Returns the label for an item code, where an empty string means the item is not
        /// supported. The rest of the class relies on that rule to gate table builds and hardware
        /// access. Some answers depend on the OS string, the CPU name or sMB, so they can differ
        /// between machines using this same class.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string retString = "";
            switch (info)
            {
                // Codes 100 to 105 return fixed vendor names, the board string sMB and the SuperIO
                // name from GetSuperIO.
                case 100:
                    retString = "AMD";
                    break;
                case 101:
                    retString = sMB;
                    break;
                case 102:
                    retString = "AMD";
                    break;
                case 103:
                    retString = sMB;
                    break;
                case 104:
                    retString = "Nuvoton";
                    break;
                case 105:
                    retString = GetSuperIO();
                    break;
                //static except high/low bit
                case (int)SYSTEMINFOR.CPU_RATIO:
                    // CPU ratio is offered only when cs_OS contains one of the two 64-bit strings,
                    // and then only if the CPU name lacks "Bristol" and sMB lacks "A320".
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                        retString = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320")) ? "" : "CPU Ratio";  //非B450與7代(CPU為五代無法支援RATIO)
                    break;
                case (int)SYSTEMINFOR.CPU_FSB:    //FSB
                    
                    break;
                case (int)SYSTEMINFOR.VFirmware:
                    
                    break;
                case (int)SYSTEMINFOR.VEC:
                    
                    break;
                case (int)SYSTEMINFOR.VGPU:
                    
                    break;
                case (int)SYSTEMINFOR.VDDR:
                    
                    break;
                case (int)SYSTEMINFOR.CPU_VOLTAGE:    //CPU Voltage
                    retString = "CPU Core voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_NB_VOLTAGE:    //CPU NB Voltage
                    retString = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.CPU_SB_VOLTAGE:
                    // The VDDP item exists only for CPU names containing "Bristol", "Raven" or
                    // "Picasso". Code 45 and OC_HW_Item repeat this test, so all three must change
                    // together.
                    retString = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")? "CPU VDDP voltage" : "";
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    retString = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.DDR_REF_VOL:
                    retString = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.DDRREF1:
                case (int)SYSTEMINFOR.DDRREF2:
                case (int)SYSTEMINFOR.DDRREF3:
                case (int)SYSTEMINFOR.DDRREF4:
                case 21:
                case 22:
                    break;
                case 42:
                    break;
                case 43:
                    retString = "DRAM voltage";
                    break;
                case 44:
                    retString = "CPU NB/Soc voltage";
                    break;
                case 45:
                    retString = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? "CPU VDDP voltage" : "";
                    break;
                case 46:
                    break;
                case 47:
                    break;
                case 48:
                    break;
                case (int)SYSTEMINFOR.CPU_FAN1:    //CPU Fan 1
                    retString = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2:    //CPU Fan 2
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1:    //Sys Fan 1
                    retString = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2:    //Sys Fan 2
                    retString = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.CPU_FAN3:
                    break;
                case (int)SYSTEMINFOR.CPU_FAN4:
                    break;
                case (int)SYSTEMINFOR.CPU_FAN1_Threshold:
                    break;
                case (int)SYSTEMINFOR.FCTL_enable1:
                    retString = "1";
                    break;
                case (int)SYSTEMINFOR.FCTL_enable2:
                    retString = "1";
                    break;
                case (int)SYSTEMINFOR.FCTL_enable3:
                    retString = (sMB.Contains("A320") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol")) ? "" : "1";
                    break;
                case (int)SYSTEMINFOR.FCTL_mode1:
                    break;
                case (int)SYSTEMINFOR.MTemp1:
                    retString = "CPU";
                    break;
                case (int)SYSTEMINFOR.MTemp2:
                    break;
                case (int)SYSTEMINFOR.MTemp3:
                    retString = "System";
                    break;
                case (int)SYSTEMINFOR.MTemp4:
                    retString = "";
                    break;
                case (int)SYSTEMINFOR.MIC_Codec:
                    retString = "Realtek";
                    break;
                case (int)SYSTEMINFOR.MIC_Codec2:
                    break;
                case (int)SYSTEMINFOR.HDA_Codec1:
                    retString = "Realtek";
                    break;
                case (int)SYSTEMINFOR.HDA_Codec2:
                    break;
                case (int)SYSTEMINFOR.MB_MS_A32_ECO:
                    retString = "1";
                    break;
                case (int)SYSTEMINFOR.AGESA_Version_plus:
                    // Returns "1" when bit 7 of the get_NewBios value is set.
                    Byte nFlagValue = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    retString = (nFlagValue >> 7) == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.AGESA_Version:
                    // Returns "1" when bit 6 of the get_NewFlag value is set.
                    Byte nPreValue = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    nPreValue &= 0x40;
                    retString = (nPreValue >> 6) == 1 ? "1" : "";
                    break;
                default:
                    break;
            }
            return retString;
        }

        /// <summary>
        /// Returns the display name for an item, using localized WPF resources where possible.
        /// Items with no entry return an empty string. FindResource throws when a key is missing
        /// from the application resources, so every key used here must exist in them.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string ret = "";
            switch (info)
            {
                case 0:
                    break;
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
                case (int)SYSTEMINFOR.CPU_VOLTAGE:
                    ret = (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case (int)SYSTEMINFOR.CPU_NB_VOLTAGE:
                    ret = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)SYSTEMINFOR.CPU_SB_VOLTAGE:
                    ret = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)SYSTEMINFOR.DRAM_VOLTAGE:
                    ret = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 10:
                    break;
                case 11:
                    break;
                case (int)SYSTEMINFOR.DDRREF1:
                    break;
                case (int)SYSTEMINFOR.DDRREF2:
                    break;
                case (int)SYSTEMINFOR.DDRREF3:
                    break;
                case (int)SYSTEMINFOR.DDRREF4:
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
                    ret = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case 44:
                    ret = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case 45:
                    ret = MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso") ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case 46:
                    break;
                case 47:
                    break;
                case 48:
                    break;
                case (int)SYSTEMINFOR.CPU_FAN1:
                    ret = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.CPU_FAN2:
                    break;
                case (int)SYSTEMINFOR.SYS_FAN1:
                    ret = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SYS_FAN2:
                    ret = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.CPU_FAN3:
                    break;
                case (int)SYSTEMINFOR.CPU_FAN4:
                    break;
                case (int)SYSTEMINFOR.CPU_FAN1_Threshold:
                    break;
                case (int)SYSTEMINFOR.MTemp1:
                    ret = (string)Application.Current.FindResource("m_CPU");
                    break;
                case (int)SYSTEMINFOR.MTemp2:
                    break;
                case (int)SYSTEMINFOR.MTemp3:
                    ret = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)SYSTEMINFOR.MTemp4:
                    break;
                default:
                    break;
            }
            return ret;
        }

        #endregion
    }
}
