/*
 * Board-specific data and hardware access for one mainboard model: value tables for the
 * overclocking controls, reads of current settings, voltage writes through the SMB service, and
 * the labels that decide which controls exist. The constructor fills the shared vt tables through
 * buildTable. Each voltage table pairs display values with raw register bytes at the same index; a
 * display value is shown as value/100000, so 150000 reads 1.5000. getVol maps a byte it reads back
 * to an index and a value, and setVol writes the byte at a chosen index. An empty SystemInfor
 * string marks an item as absent, and most methods check it first. Last-read values stay in
 * inherited m_ fields and are returned when no hardware read is asked for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Windows.Threading;
using CommandCenter.Class;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Overrides the Mainboard hooks with this board's tables and register access. vt, read_INI,
    /// csFanCtl, csFanThreshold, bFirstGetVol and the m_ value fields are not declared in this
    /// class, so they come from the base class.
    /// </summary>
    class MS7A37_2 : Mainboard
    {
        /// <summary>
        /// Text that the GPU frequency case of getVol reads as a fallback setting. When it is empty
        /// or equals the localized Auto string, that case asks the CPU service for the integrated
        /// graphics frequency instead. A "MHz" suffix is stripped before parsing.
        /// </summary>
        private string GPUEngine = "";
        /// <summary>
        /// Limits in the same scaled units as the vt tables. IsWarningLevel compares a table entry
        /// with an _Upper member. getWarningLevel turns the _Upper and _Lower members into table
        /// indices. The FSB_* members are matched exactly against vt.FSB entries.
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
        };
        /// <summary>
        /// Slave addresses and register numbers passed to the SMB service. Several members share a
        /// numeric value, so ToString cannot tell them apart. Every use here casts them to byte.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xD2,

            VOL1_SLV = 0x40, VOL1_PORT = 0x13,
            VOL2_SLV = 0x40, VOL2_PORT = 0x32,
            VOL3_SLV = 0x26, VOL3_PORT = 0x01,
            VOL4_SLV = 0x26, VOL4_PORT = 0x03,
            VOL5_SLV = 0x50, VOL5_PORT = 0x02,
            VOL6_SLV = 0xFF, VOL6_PORT = 0xFF,

            REFVOL1_SLV = 0x22, REFVOL1_PORT = 0x02,
            REFVOL2_SLV = 0x22, REFVOL2_PORT = 0x03,
            REFVOL3_SLV = 0x24, REFVOL3_PORT = 0x01,
            REFVOL4_SLV = 0x24, REFVOL4_PORT = 0x02,

            REFVOL5_SLV = 0x20, REFVOL5_PORT = 0x03,
            REFVOL6_SLV = 0xFF, REFVOL6_PORT = 0xFF,

            REFVOL7_SLV = 0x26, REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20, REFVOL8_PORT = 0x03,
            REFVOL9_SLV = 0x2A, REFVOL9_PORT = 0x03,
            REFVOL10_SLV = 0x26, REFVOL10_PORT = 0x01,

            HW_MONITOR2 = 0x5C,
            HW_MONITOR3 = 0x5A
        };


        /// <summary>
        /// Loads the config file first because getVol and setVol use read_INI. It then fills every
        /// lookup table before any read or write can index into them.
        /// </summary>
        public MS7A37_2()
        {
            // The path is the Windows directory string plus a fixed relative path. The VOL/CPU key
            // in this file switches how getVol reads the core voltage.
            read_INI = new CommandCenter.Class.Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
            // Runs buildTable for indices 0 to 31 concurrently and returns only after all of them
            // have finished. Each index is cast to SYSTEMINFOR, and an index with no case in
            // buildTable does nothing. The log lines can appear in any order.
            Parallel.For(0, 32, i => {
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((SYSTEMINFOR)i).ToString()), false);
                buildTable(i);
            });

            byte val;
            // Reads the mode byte of the CPU fan bank. Only its low nibble is tested: 2 sets
            // nCPUtemp to 145, 8 sets it to 9, and every other value leaves it as it was.
            val = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode(nCPUFan_Bank, 0);
            switch ((byte)(val & 0x0f))
            {
                case 2:
                    nCPUtemp = 145;
                    break;
                case 8:
                    nCPUtemp = 9;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Returns the memory frequency as a truncated whole number and writes the matching
        /// multiplier into ratio. The multiplier comes from a state code. That code is read from
        /// PCI configuration space when CPU_Real_Name contains the name tested first, and from the
        /// SMU otherwise. The code then selects either ratio*2*blck or roughly ratio*2*4/3*blck.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int dram_freq = 0;
            // PCI path. The code is read once with the index register set for the first location.
            // Only if that read gives zero is the index changed and the code read again.
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                /* Get the model with CPUID */
                uint[] r = new uint[4];
                // CPUID leaf 1 returns the signature in EAX. The 0xFF0FF0 mask keeps bits 4-11 and
                // 16-23 (model, family, extended model and the low extended family bits) and drops
                // the stepping. Every stepping of one model therefore compares equal.
                Class_MSICPUService.CPUID(ref r, 0x01, 0x00);
                int Value = 0;
                uint returnValue = 0;
                if (r != null)
                {
                    returnValue = r[0] & 0xFF0FF0;
                }
                // Value is consulted only when the first state read comes back zero. It then
                // chooses between the two retry sequences below.
                if (returnValue == 0x610F00)
                    Value = 1; //BristolRidge-JV
                else if (returnValue == 0x610F30)
                    Value = 2; //BristolRidge-DT
                else if (returnValue == 0x630F00 || returnValue == 0x630F80)
                    Value = 3; //BristolRidge-AM
                else if (returnValue == 0x700F00)
                    Value = 4; //Stoney

                /* Set D24F2xE8[7,5,0]=100b to change the index from PCI_D24F2x190 to 191 */
                uint PciRegister = 0;
                // Read-modify-write of the index register. The 0xf8 mask keeps bits 3-7, so bits
                // 0-2 and anything above bit 7 are written back as zero before the first state
                // read.
                PciRegister = Class_PELRAVELCommService.readPCICFG(0, 1, 24, 0x10c);
                PciRegister &= 0xf8;//EnableIndexAccess bit[7]=0, csIndex bit[5]=0, DCTIndex bit[0]=0
                Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10c, PciRegister);

                uint memPstate = 0;
                /* Read frequency from PCI_D24F2x190[5:1] or PCI_D24F2x194[5:1] */
                memPstate = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94);
                // Only the low five bits form the state code, and the cases below run from 0x02 to
                // 0x1F.
                memPstate &= 0x1f;
                // Zero means no state was found at the first location. The retry sets bit 0 in the
                // index register, and also bit 1 unless Value is 2. It then reads register 0x194
                // when Value is 2 and 0x94 otherwise.
                if (memPstate == 0)
                {
                    /* Set D24F2xE8[0]=1b to change the index to PCI_D24F2x190[DCT1] */
                    if (Value == 2)
                    {
                        PciRegister |= 0x01;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10c, PciRegister);
                        memPstate = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x194);
                    }
                    else
                    {
                        PciRegister |= 0x03;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10c, PciRegister);
                        memPstate = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94);
                    }
                    // The retry result is masked the same way. If it is still zero, or is any code
                    // without a case, the switch leaves ratio untouched and the method returns 0.
                    memPstate &= 0x1f;
                }

                try
                {
                    // Two formulas. The plain codes give ratio*2*10000*blck/10000, which is
                    // ratio*2*blck. The others use 13333 plus 5 in place of 10000. With blck 100,
                    // code 0x12 (ratio 8) gives 1600. Code 0x0A (ratio 4) gives
                    // (4*2*13333+5)*100/10000 = 1066.69, truncated to 1066.
                    switch (memPstate)
                    {
                        case 0x02:
                            ratio = 1;
                            dram_freq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x04:
                            ratio = 2.5;
                            dram_freq = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x06:
                            ratio = 4;
                            dram_freq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x0A:
                            ratio = 4;
                            dram_freq = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x0E:
                            ratio = 5;
                            dram_freq = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x12:
                            ratio = 8;
                            dram_freq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x16:
                            ratio = 7;
                            dram_freq = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x19:
                            ratio = 10.5;
                            dram_freq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x1A:
                            ratio = 8;
                            dram_freq = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x1F:
                            ratio = 12;
                            dram_freq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                    }
                }
                catch
                {
                    // Any exception during the conversion leaves the result at 0, although ratio
                    // has already been assigned by then.
                    dram_freq = 0;
                }
            }
            else
            {
                /* Read frequency from SMU */
                uint Pstate = 0;

                // SMU path. The low seven bits of this SMU register are the state code, and a zero
                // result falls back to the second register address.
                Pstate = Class_MSICPUService.READ_SMU(0x00050300, 0) & 0x7F;
                if (Pstate == 0) Pstate = Class_MSICPUService.READ_SMU(0x00150300, 0) & 0x7F;

                try
                {
                    // Same two formulas as the PCI path, but the state code picks the formula, not
                    // the ratio. Codes 0x18 and 0x20 both set ratio 8. With blck 100 they give
                    // 1600 and (8*2*13333+5)*100/10000 = 2133.33, which is returned as 2133.
                    switch (Pstate)
                    {
                        case 0x14:
                            ratio = 5;
                            dram_freq = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x18:
                            ratio = 8;
                            dram_freq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x1C:
                            ratio = 7;
                            dram_freq = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x20:
                            ratio = 8;
                            dram_freq = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x24:
                            ratio = 12;
                            dram_freq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x28:
                            ratio = 10;
                            dram_freq = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x29:
                            ratio = 10.25;
                            dram_freq = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x2A:
                            ratio = 14;
                            dram_freq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x2B:
                            ratio = 10.75;
                            dram_freq = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x2C:
                            ratio = 11;
                            dram_freq = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x2D:
                            ratio = 15;
                            dram_freq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x2E:
                            ratio = 11.5;
                            dram_freq = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x2F:
                            ratio = 11.75;
                            dram_freq = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x30:
                            ratio = 16;
                            dram_freq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x31:
                            ratio = 12.25;
                            dram_freq = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x32:
                            ratio = 12.5;
                            dram_freq = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x33:
                            ratio = 17;
                            dram_freq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x34:
                            ratio = 13;
                            dram_freq = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x35:
                            ratio = 13.25;
                            dram_freq = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x36:
                            ratio = 18;
                            dram_freq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x37:
                            ratio = 13.75;
                            dram_freq = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x38:
                            ratio = 14;
                            dram_freq = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x39:
                            ratio = 19;
                            dram_freq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x3A:
                            ratio = 14.5;
                            dram_freq = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x3B:
                            ratio = 14.75;
                            dram_freq = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x3C:
                            ratio = 20;
                            dram_freq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        case 0x3D:
                            ratio = 15.25;
                            dram_freq = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x3E:
                            ratio = 15.5;
                            dram_freq = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                        case 0x3F:
                            ratio = 21;
                            dram_freq = (int)Convert.ToDouble((ratio * 2 * 10000 * blck) / 10000);
                            break;
                        // Unlike the PCI path, an unknown code is not treated as missing. It
                        // reports ratio 8 with the 4/3 formula, which is 2133 at blck 100.
                        default:
                            ratio = 8;
                            dram_freq = (int)Convert.ToDouble(((ratio * 2 * 13333 + 5) * blck) / 10000);
                            break;
                    }
                }
                catch
                {
                    dram_freq = 0;
                }
            }
            // The int result is widened to float, so any fraction has already been dropped.
            return dram_freq;
        }
        /// <summary>
        /// Fills csItem with one display string per table entry, in table order. It returns the
        /// table's count, so a caller can map a list position straight back to a vt index.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // Empties the caller's list first, so it holds only this item's choices. Insert at the
            // rising index i then acts as an append.
            csItem.Clear();
            int Count = 0;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.SI_GPURatio:
                    Count = vt.GPURatio.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        // GPU ratios are shown with one decimal and CPU multipliers with two.
                        String strText = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, strText);
                    }
                    break;
                case (int)SYSTEMINFOR.SI_CPURatio:
                    Count = vt.Multiplier.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        String strText = string.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, strText);
                    }
                    break;
                case (int)SYSTEMINFOR.SI_Nbclock:
                    Count = vt.FSB.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        String strText = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, strText);
                    }
                    break;
                case (int)SYSTEMINFOR.SI_Vol1:
                    Count = vt.Vol1.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        String strText;
                        // The -1 entry that buildVolTable1 puts at index 0 is the Auto choice and
                        // is shown with the localized m_Auto text. Every other entry is scaled
                        // down, so 125000 shows as 1.2500.
                        if (vt.Vol1[i] == -1)
                            strText = string.Format((string)System.Windows.Application.Current.FindResource(@"m_Auto"));
                        else
                            strText = string.Format("{0:0.0000}", (vt.Vol1[i] / 100000d));

                        csItem.Insert(i, strText);
                    }
                    break;
                case (int)SYSTEMINFOR.SI_Vol2:
                    Count = vt.Vol2.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        String strText;
                        if (vt.Vol2[i] == -1)
                            strText = string.Format((string)System.Windows.Application.Current.FindResource(@"m_Auto"));
                        else
                            strText = string.Format("{0:0.0000}", (vt.Vol2[i] / 100000d));

                        csItem.Insert(i, strText);
                    }
                    break;
                case (int)SYSTEMINFOR.SI_Vol3:
                    Count = vt.Vol3.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        // The Vol3 to Vol6 tables hold no -1 entry, so no Auto text is checked for
                        // them.
                        String strText = string.Format("{0:0.0000}", (vt.Vol3[i] / 100000d));
                        csItem.Insert(i, strText);
                    }
                    break;
                case (int)SYSTEMINFOR.SI_Vol4:
                    Count = vt.Vol4.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        String strText = string.Format("{0:0.0000}", (vt.Vol4[i] / 100000d));
                        csItem.Insert(i, strText);
                    }
                    break;
                case (int)SYSTEMINFOR.SI_Vol5:
                    Count = vt.Vol5.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        String strText = string.Format("{0:0.0000}", (vt.Vol5[i] / 100000d));
                        csItem.Insert(i, strText);
                    }
                    break;
                case (int)SYSTEMINFOR.SI_Vol6:
                    Count = vt.Vol6.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        String strText = string.Format("{0:0.0000}", (vt.Vol6[i] / 100000d));
                        csItem.Insert(i, strText);
                    }
                    break;
                // All these DDR reference items list the one shared vt.DDRRef table and so offer
                // identical choices. DDRRef5 alone reads its own table.
                case (int)SYSTEMINFOR.SI_DDRRef:
                case (int)SYSTEMINFOR.SI_DDRRef2:
                case (int)SYSTEMINFOR.SI_DDRRef3:
                case (int)SYSTEMINFOR.SI_DDRRef4:
                case (int)SYSTEMINFOR.SI_DDRRef6:
                case (int)SYSTEMINFOR.SI_DDRRef7:
                case (int)SYSTEMINFOR.SI_DDRRef8:
                case (int)SYSTEMINFOR.SI_DDRRef9:
                case (int)SYSTEMINFOR.SI_DDRRef10:
                    Count = vt.DDRRef.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        String strText = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000d);
                        csItem.Insert(i, strText);
                    }
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef5:
                    Count = vt.DDRRef5.Count();
                    for (int i = 0; i < Count; i++)
                    {
                        String strText;
                        if (vt.DDRRef5[i] == -1)
                            strText = string.Format((string)System.Windows.Application.Current.FindResource(@"m_Auto"));
                        else
                            strText = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000d);
                        csItem.Insert(i, strText);
                    }
                    break;
                // Fan items copy the shared csFanCtl percentages into csItem. Count is not updated
                // here, so the return value is 0 and only csItem carries the choices.
                case (int)SYSTEMINFOR.SI_CPUFan:
                case (int)SYSTEMINFOR.SI_PMPFan:
                case (int)SYSTEMINFOR.SI_SYSFan1:
                case (int)SYSTEMINFOR.SI_SYSFan2:
                case (int)SYSTEMINFOR.SI_SYSFan3:
                case (int)SYSTEMINFOR.SI_SYSFan4:
                    for (int i = 0; i < csFanCtl.Count; i++)
                        csItem.Insert(i, csFanCtl[i]);
                    break;
                // Read-only sensor items have no choice list: they return 0 and leave csItem
                // empty.
                case (int)SYSTEMINFOR.SI_GPUsFrequency:
                    break;
                case (int)SYSTEMINFOR.SI_CPUsFrequency:
                    break;
                case (int)SYSTEMINFOR.SI_CPU_MCUFrequency:
                    break;
                case (int)SYSTEMINFOR.SI_CPUTemp:
                    break;
                case (int)SYSTEMINFOR.SI_CPUVcore:
                    break;
                case (int)SYSTEMINFOR.SI_DIMMTemp:
                    break;
                case (int)SYSTEMINFOR.SI_DIMMVcore:
                    break;
                case (int)SYSTEMINFOR.SI_Fan1:
                    break;
                case (int)SYSTEMINFOR.SI_Fan2:
                    break;
                case (int)SYSTEMINFOR.SI_Fan3:
                    break;
                case (int)SYSTEMINFOR.SI_PWR:
                    break;
                case (int)SYSTEMINFOR.SI_SYSTemp:
                    break;
                default:
                    break;
            }
            // Returns 0 for any item whose table is empty or that has no case here.
            return Count;
        }
        /// <summary>
        /// Returns the item's current value divided by 100000 and sets pos1 to its index in the
        /// item's vt table. pos1 is -1 when a raw byte is not in the table and 0 when nothing is
        /// looked up. Hardware is read only when bHWAction is true and SystemInfor names the item.
        /// Otherwise the value last kept in the matching m_ field is returned unchanged.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 is reset so items that read nothing report index 0.
            pos1 = 0;
            float m_volt = 0;
            byte return_value = 0x00;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.SI_GPUsFrequency:
                    // GPU path. A divider taken from CMOS wins when it is valid; otherwise the
                    // GPUEngine text is used, and failing that the live integrated graphics
                    // frequency. The result goes into m_GPUFrequency.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SI_GPUsFrequency) != "")
                    {
                       try
                       {
                           string Ratio = "";
                            // The text that getCMOSFunc writes into Ratio is replaced on the next
                            // line. Only its return value, dev_ID, is used.
                            int dev_ID = this.getCMOSFunc(2, ref Ratio);
                            Ratio = GPUEngine;
                            // A dev_ID of 0x7F, zero or below counts as no divider.
                            if (dev_ID != 0x7F && dev_ID>0)
                            {
                                uint[] r = new uint[4];
                                Class_MSICPUService.CPUID(ref r, 0x01, 0x00);
                                int Value = 0;
                                uint returnValue = 0;
                                if (r != null)
                                {
                                    returnValue = r[0] & 0xFF0FF0;
                                }
                                if (returnValue == 0x610F00)
                                    Value = 1;  //BristolRidge-JV
                                else if (returnValue == 0x610F30)
                                    Value = 2;  //BristolRidge-DT
                                else if (returnValue == 0x630F00 || returnValue == 0x630F80)
                                    Value = 3;  //BristolRidge-AM
                                else if (returnValue == 0x700F00)
                                    Value = 4;  //BristolRidge_Stoney
                                else
                                    Value = 0;

                                uint P0_OFFSET = 0xC001400C;
                                // Bits 13-18 of this SMU register plus 0x10 give the multiplier
                                // applied to getCPUClock(true). That product is the core frequency
                                // the divider works on.
                                uint FID_OFFSET = (((Class_MSICPUService.READ_SMU(P0_OFFSET, 0) >> 13) & 0x3F) + 0x10);
                                /* GET CPU Clock */
                                float ddwCoreFreq = FID_OFFSET * (float)getCPUClock(true);

                                //GET GPUDiv ID
                                uint DID_IGPU = Class_MSICPUService.READ_SMU(0xC00160D8, 0);
                                DID_IGPU = (DID_IGPU & 0xFE000000) >> 25;

                                // The float is truncated to int before it is scaled by 10000, and
                                // the quotient keeps two extra decimal digits. A core of 3600 with
                                // dev_ID 8 gives 36000000/200 = 180000, which the rounding below
                                // turns into 1800.
                                int p0Div = (int)ddwCoreFreq * 10000;
                                p0Div = p0Div / (dev_ID * 25);

                                // Rounds half up on the two extra digits. 180050 has remainder 50,
                                // becomes 180150 and then 1801; 180049 becomes 1800.
                                if ((p0Div % 100) >= 50)
                                {
                                    p0Div += 100;
                                    p0Div /= 100;
                                }
                                else
                                    p0Div /= 100;

                                // The rounded frequency is stored scaled by VOLT_UNIT rather than
                                // by 100000.
                                m_GPUFrequency = p0Div * VOLT_UNIT;
                            }
                            else if (!Ratio.Equals((string)System.Windows.Application.Current.FindResource(@"m_Auto")) &&
                                      !string.IsNullOrEmpty(Ratio))
                            {
                                // A typed value such as "800MHz" becomes 800 and is stored as
                                // 80000000, so the method returns 800. float.Parse follows the
                                // current culture.
                                Ratio = Ratio.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(Ratio) * 100000f;
                            }
                            else
                                m_GPUFrequency = Class_MSICPUService.getIGDFrequency() * 100000f;
                        }
                        catch
                        {
                            // Any failure in the three branches, including a parse error, stores
                            // 0.
                            m_GPUFrequency = 0;
                        }
                    }
                    // Without a hardware read, this returns the previous m_GPUFrequency.
                    m_volt = m_GPUFrequency;
                    break;
                case (int)SYSTEMINFOR.SI_CPURatio:
                    break;
                case (int)SYSTEMINFOR.SI_Nbclock:
                    break;
                case (int)SYSTEMINFOR.SI_Vol1:
                    // The core voltage has two sources. Once setVol has set the INI key VOL/CPU to
                    // on, it is read from the SMB device; otherwise it comes from BIOS setup data.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SI_Vol1) != "")
                    {
                        if (read_INI.IniReadValue("VOL", "CPU").Equals("on"))
                        {
                            // Bit 5 of the device's register 0x00 tells whether a manual value is
                            // active. SetVCore sets it for any position above 0 and clears it for
                            // position 0.
                            return_value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00));
                            return_value = (byte)((return_value & 0x20) >> 5);
                            if (return_value == 0x01)
                            {
                                return_value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT));
                                // The raw value register is mapped back through Vol1ToSMBVal. A
                                // byte not in the table leaves pos1 at -1 and m_Vol1 unchanged.
                                pos1 = vt.Vol1ToSMBVal.IndexOf(return_value);
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count())
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                            else
                            {
                                // A clear bit 5 means Auto. -1 is the first entry buildVolTable1
                                // adds, so pos1 becomes 0.
                                m_Vol1 = -1;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                        else
                        {
                            // Remembers whether this call performs the BIOS read. bFirstGetVol is
                            // cleared inside that read, and the x10 correction below applies only
                            // to that call.
                            bool bBIOSRead = bFirstGetVol;
                            // Without bSupportRaven the value is always Auto (-1, index 0). With
                            // it, BIOS data is read on the first call and later calls reuse
                            // m_Vol1.
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                if (bFirstGetVol)
                                {
                                    List<string> nVolID = new List<string>();

                                    bool bVol1_Boolean = false,
                                        bVol2_Boolean = false,
                                        bVol3_Boolean = false,
                                        bRefVol_Boolean = false,
                                        rVol2_Boolean = false,
                                        rVol3_Boolean = false,
                                        rVol4_Boolean = false;
                                    string strVol1 = "0", strVol2 = "0", strVol3 = "0",
                                        strRefVol = "0", rVol2 = "0", rVol3 = "0", rVol4 = "0";
                                    // Queries option 1 of the override setting first. If its flag
                                    // comes back true, options 2-4 of the same setting are read;
                                    // otherwise options 1-3 of the plain core voltage setting are
                                    // read. These ref flags decide below whether any string is
                                    // parsed at all.
                                    strRefVol = Class_MSIBIOSDataService.GetBIOSC(ref nVolID, "Override CPU Core Voltage", "Overclocking",
                                                                                    ref bRefVol_Boolean, "", "", 1);
                                    // Join on the current thread with a timeout blocks it for that
                                    // many milliseconds, which spaces out successive BIOS queries.
                                    Thread.CurrentThread.Join(50);
                                    if (bRefVol_Boolean == true)
                                    {
                                        rVol2 = Class_MSIBIOSDataService.GetBIOSC(ref nVolID, "Override CPU Core Voltage", "Overclocking",
                                            ref rVol2_Boolean, "false", "false", 2);
                                        Thread.CurrentThread.Join(50);
                                        rVol3 = Class_MSIBIOSDataService.GetBIOSC(ref nVolID, "Override CPU Core Voltage", "Overclocking",
                                            ref rVol3_Boolean, "false", "false", 3);
                                        Thread.CurrentThread.Join(50);
                                        rVol4 = Class_MSIBIOSDataService.GetBIOSC(ref nVolID, "Override CPU Core Voltage", "Overclocking",
                                            ref rVol4_Boolean, "false", "false", 4);
                                    }
                                    else
                                    {
                                        strVol1 = Class_MSIBIOSDataService.GetBIOSC(ref nVolID, "CPU Core Voltage", "Overclocking",
                                            ref bVol1_Boolean, "", "", 1);
                                        Thread.CurrentThread.Join(100);
                                        strVol2 = Class_MSIBIOSDataService.GetBIOSC(ref nVolID, "CPU Core Voltage", "Overclocking",
                                            ref bVol2_Boolean, "false", "false", 2);
                                        Thread.CurrentThread.Join(100);
                                        strVol3 = Class_MSIBIOSDataService.GetBIOSC(ref nVolID, "CPU Core Voltage", "Overclocking",
                                            ref bVol3_Boolean, "false", "false", 3);
                                        Thread.CurrentThread.Join(100);
                                    }

                                    // Takes the first string that is neither "0" nor "Auto", in
                                    // the fixed order strVol1-3, strRefVol, rVol2-4, and
                                    // multiplies it by 10. Strings that the branch taken did not
                                    // fill stay "0" and are skipped. If no flag is set, or every
                                    // string is skipped, m_Vol1 becomes 0, which is not in the
                                    // table, so pos1 ends at -1.
                                    if (bVol1_Boolean || bVol2_Boolean || bVol3_Boolean || bRefVol_Boolean ||
                                        rVol2_Boolean || rVol3_Boolean || rVol4_Boolean)
                                    {
                                        if (!strVol1.Equals("0") && !strVol1.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(strVol1) * 10;
                                        else if (!strVol2.Equals("0") && !strVol2.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(strVol2) * 10;
                                        else if (!strVol3.Equals("0") && !strVol3.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(strVol3) * 10;
                                        else if (!strRefVol.Equals("0") && !strRefVol.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(strRefVol) * 10;
                                        else if (!rVol2.Equals("0") && !rVol2.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(rVol2) * 10;
                                        else if (!rVol3.Equals("0") && !rVol3.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(rVol3) * 10;
                                        else if (!rVol4.Equals("0") && !rVol4.Equals("Auto"))
                                            m_Vol1 = (long)Class_LogMessage.StringToInt(rVol4) * 10;
                                        else
                                            m_Vol1 = 0;
                                    }
                                    else
                                        m_Vol1 = 0;

                                    // Clearing the flag skips the BIOS read on later calls for as
                                    // long as it stays false.
                                    bFirstGetVol = false;
                                }
                            }
                            else
                            {
                                m_Vol1 = -1;
                            }

                            // A BIOS string can be one decimal place short of the table scale.
                            // "1250" becomes 12500 and is not found. On the first read it is
                            // multiplied again to 125000, which is index 29 of vt.Vol1.
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                            if (bBIOSRead && m_Vol1 > 0 && pos1 < 0)
                            {
                                m_Vol1 *= 10;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                    }
                    // Returns the stored value even when no branch updated it.
                    m_volt = m_Vol1;
                    break;
                case (int)SYSTEMINFOR.SI_Vol2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SI_Vol2) != "")
                    {
                        // Same scheme as the core voltage, but with status register 0x20 and no
                        // INI or BIOS path. When bit 5 is clear, pos1 stays at 0, which is the -1
                        // Auto entry of vt.Vol2.
                        return_value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20));
                        return_value = (byte)((return_value & 0x20) >> 5);
                        if (return_value == 0x01)
                        {
                            return_value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT));
                            pos1 = vt.Vol2ToSMBVal.IndexOf(return_value);
                            if ((pos1 >= 0 && pos1 < vt.Vol2.Count()))
                                m_Vol2 = vt.Vol2[pos1];
                        }
                        else
                        {
                            m_Vol2 = -1;
                        }
                    }
                    m_volt = m_Vol2;
                    break;
                case (int)SYSTEMINFOR.SI_Vol3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SI_Vol3) != "")
                    {
                        // A raw 0 is read as 0x80, the first byte of the second range that
                        // buildVolTable3 builds. It maps to 105000, or to 90000 when the CPU-name
                        // ranges were built.
                        return_value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (return_value == 0)
                            return_value = 0x80;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(return_value);
                        if (pos1 >= 0 && pos1  < vt.Vol3.Count)
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    m_volt = m_Vol3;
                    break;
                case (int)SYSTEMINFOR.SI_Vol4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SI_Vol4) != "")
                    {
                        // A raw 0 is likewise read as 0x80, which maps to 136000, the start of the
                        // upper range in vt.Vol4.
                        return_value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (return_value == 0)
                            return_value = 0x80;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(return_value);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    m_volt = m_Vol4;
                    break;
                case (int)SYSTEMINFOR.SI_Vol5:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SI_Vol5) != "")
                    {
                        // Here 0x80 is folded onto 0x00, the 120000 entry, because the table has
                        // no entry for 0x80. SystemInfor returns "" for Vol5, so this read is
                        // skipped.
                        return_value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (return_value == 0x80)
                            return_value = 0x00;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(return_value);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    m_volt = m_Vol5;
                    break;
                case (int)SYSTEMINFOR.SI_Vol6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SI_Vol6) != "")
                    {
                        // The Super I/O service returns an index into vt.Vol6 directly rather than
                        // a raw byte. SystemInfor returns "" for Vol6, so this read is skipped and
                        // m_Vol6 is returned as stored.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    m_volt = m_Vol6;
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SI_DDRRef) != "")
                    {
                        // 0x40 falls between the two ranges of DDRRefToSMBVal and is read as 0x00,
                        // which maps to 75000. SystemInfor returns "" for every DDR reference
                        // item, so these reads are skipped and the stored values are returned.
                        return_value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (return_value == 0x40)
                            return_value = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(return_value);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    m_volt = m_RefVol1;
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef2:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SI_DDRRef2) != "")
                    {
                        return_value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (return_value == 0x40)
                            return_value = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(return_value);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    m_volt = m_RefVol2;
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef3:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SI_DDRRef3) != "")
                    {
                        return_value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (return_value == 0x40)
                            return_value = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(return_value);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    m_volt = m_RefVol3;
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef4:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SI_DDRRef4) != "")
                    {
                        return_value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (return_value == 0x40)
                            return_value = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(return_value);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    m_volt = m_RefVol4;
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef5:
                    // No register is read for this item, and the stored m_RefVol5 is returned.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SI_DDRRef5) != "")
                    {
                    }
                    m_volt = m_RefVol5;
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SI_DDRRef6) != "")
                    {
                        return_value = Convert.ToByte(Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (return_value == 0x40)
                            return_value = 0x00;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(return_value);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    m_volt = m_RefVol6;
                    break;
                // These items have no value here, so the method returns 0.
                case (int)SYSTEMINFOR.SI_Fan1:
                case (int)SYSTEMINFOR.SI_Fan2:
                case (int)SYSTEMINFOR.SI_Fan3:
                case (int)SYSTEMINFOR.SI_SYSTemp:
                    break;

                // Channel 139 is read once, with no retry. SystemInfor returns "" for this item,
                // so the read is skipped and the stored m_HWVol1 is used.
                case (int)SYSTEMINFOR.SI_CPU_MCUFrequency:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SI_CPU_MCUFrequency) != "")
                    {
                        /*APU0 Voltage Reading*/
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);
                    }
                    // Sensor values are multiplied by 100 here and divided by 100000 at the end.
                    // The caller therefore gets the raw reading divided by 1000, so 1200 becomes
                    // 1.2.
                    m_volt = m_HWVol1 * 100f;
                    break;
                case (int)SYSTEMINFOR.SI_CPUsFrequency:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SI_CPUsFrequency) != "")
                    {
                        /*SOC Current Reading*/
                        int flag = 0;
                        // Retries while the reading is zero or negative, reading at most seven
                        // times as flag runs from 0 to 6. A non-positive last reading is kept.
                        do
                        {
                            // This channel's reading is doubled before scaling.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;
                            if (flag > 5) { break; }
                            flag++;
                        } while (m_HWVol2 <= 0);
                    }
                    m_volt = m_HWVol2 * 100f;
                    break;
                case (int)SYSTEMINFOR.SI_CPUTemp:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SI_CPUTemp) != "")
                    {
                        /*SOC Voltage Reading*/
                        int flag = 0;
                        do
                        {
                            // Channel 140 is also read by the SI_DIMMVcore case below, and channel
                            // 134 is read by both SI_PWR and SI_CPUVcore.
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (flag > 5) { break; }
                            flag++;
                        } while (m_HWVol3 <= 0);
                    }
                    m_volt = m_HWVol3 * 100f;
                    break;
                case (int)SYSTEMINFOR.SI_DIMMTemp:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SI_DIMMTemp) != "")
                    {
                        /*VDDP Voltage Reading*/
                        int flag = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (flag > 5) { break; }
                            flag++;
                        } while (m_HWVol4 <= 0);
                    }
                    m_volt = m_HWVol4 * 100f;
                    break;
                case (int)SYSTEMINFOR.SI_DIMMVcore:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SI_DIMMVcore) != "")
                    {
                        // SystemInfor returns "" for SI_DIMMVcore, SI_PWR and SI_CPUVcore. Only
                        // the SI_CPUsFrequency, SI_CPUTemp and SI_DIMMTemp sensor cases can reach
                        // hardware, and SI_DIMMTemp does so only for the listed CPU names.
                        int flag = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (flag > 5) { break; }
                            flag++;
                        } while (m_HWVol5 <= 0);
                    }
                    m_volt = m_HWVol5 * 100f;
                    break;
                case (int)SYSTEMINFOR.SI_PWR:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SI_PWR) != "")
                    {
                        /*VDD APU Voltage Reading*/
                        int flag = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (flag > 5) { break; }
                            flag++;
                        } while (m_HWVol6 <= 0);
                    }
                    m_volt = m_HWVol6 * 100f;
                    break;
                case (int)SYSTEMINFOR.SI_CPUVcore:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.SI_CPUVcore) != "")
                    {
                        int flag = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (flag > 5) { break; }
                            flag++;
                        } while (m_HWVol7 <= 0);
                    }
                    m_volt = m_HWVol7 * 100f;
                    break;
                default:
                    break;
            }
            // Every branch ends here, so stored values are divided exactly once.
            return m_volt / 100000f;
        }
        /// <summary>
        /// Returns the table index of the item's default choice as a double. It returns -1 when the
        /// item has no case or the default is not in its table.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double m_volVal = -1;
            switch (Vol)
            {
                case (int)SYSTEMINFOR.SI_CPURatio:
                    // Index of the CPU's default ratio in vt.Multiplier.
                    m_volVal = vt.Multiplier.IndexOf(this.CPU.GetCPUDefaultRatio());
                    break;
                case (int)SYSTEMINFOR.SI_Vol1:
                    // Index 0, the Auto entry, for both the core voltage and the NB/SoC voltage.
                    m_volVal = vt.Vol1.IndexOf(-1);
                    break;
                case (int)SYSTEMINFOR.SI_Vol2:
                    m_volVal = vt.Vol2.IndexOf(-1);
                    break;
                case (int)SYSTEMINFOR.SI_Vol3:
                    // Index of raw byte 0x80: 20 with the default ranges and 5 with the CPU-name
                    // ranges.
                    m_volVal = vt.Vol3ToSMBVal.IndexOf(0x80);
                    break;
                case (int)SYSTEMINFOR.SI_Vol4:
                    // 121000 is at index 41 (raw 15) of vt.Vol4.
                    m_volVal = vt.Vol4.IndexOf(121000);
                    break;
                case (int)SYSTEMINFOR.SI_Vol5:
                    // Raw 0x00 is at index 31, with value 120000.
                    m_volVal = vt.Vol5ToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.SI_Vol6:
                    // 150000 is entry 200 of vt.Vol6.
                    m_volVal = vt.Vol6.IndexOf(150000);
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef:
                case (int)SYSTEMINFOR.SI_DDRRef2:
                case (int)SYSTEMINFOR.SI_DDRRef3:
                case (int)SYSTEMINFOR.SI_DDRRef4:
                case (int)SYSTEMINFOR.SI_DDRRef6:
                    // Raw 0x00 is at index 63, with value 75000.
                    m_volVal = vt.DDRRefToSMBVal.IndexOf(0x00);
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef5:
                    m_volVal = vt.DDRRef5ToSMBVal.IndexOf(0x00);
                    break;
                default:
                    break;
            }
            return m_volVal;
        }
        /// <summary>
        /// Returns whether the entry at pos in the item's table passes its _Upper threshold. Vol1-4
        /// warn at or above it; Vol5, Vol6 and the DDR references warn only strictly above it. pos
        /// must be a valid index, and other items never warn.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bWarning = false;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.SI_Nbclock:
                    break;
                case (int)SYSTEMINFOR.SI_Vol1:
                    // vt.Vol1 rises in 1250 steps from 90000, so index 45 (145000) is the first to
                    // warn; the Auto entry -1 never does.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.SI_Vol2:
                    // 999999 is above every vt.Vol2 entry, whose largest is 130000, so this never
                    // warns.
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.SI_Vol3:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.SI_Vol4:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.SI_Vol5:
                    if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.SI_Vol6:
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef:
                case (int)SYSTEMINFOR.SI_DDRRef2:
                case (int)SYSTEMINFOR.SI_DDRRef3:
                case (int)SYSTEMINFOR.SI_DDRRef4:
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef5:
                    if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bWarning = true;
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef6:
                    bWarning = false;
                    break;
                default:
                    break;
            }
            return bWarning;
        }
        /// <summary>
        /// Sets minIndex and maxIndex to the table positions that bracket the normal range. For
        /// most voltages, the position is the entry that sorts first by GetVoltageDiscount against
        /// the threshold. OrderBy is stable, so ties go to the earliest entry. First() throws
        /// InvalidOperationException on an empty table, so the item's table must have been built.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int a;
            int b;
            int c;
            int d;
            int e;
            int f;
            int g;
            int h;
            int i;
            switch (Vtype)
            {
                case (int)SYSTEMINFOR.SI_Nbclock:
                    // FSB bounds need an exact match in vt.FSB. A missing 100 falls back to the
                    // first index and a missing 110 to the last.
                    minIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Lower) : 0;
                    maxIndex = vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) > -1 ? vt.FSB.IndexOf((int)VOLTAGE_THRESHOLD.FSB_Upper) : vt.FSB.Count - 1;
                    break;
                case (int)SYSTEMINFOR.SI_Vol1:
                    bool computer_warningFlag = true;

                    // The chosen entry is cast to int and looked up again with IndexOf; maxIndex
                    // falls back to 0 if it is not found. minIndex is always 0 for Vol1, Vol3 and
                    // Vol4.
                    a = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol1_Upper, p)).First();
                    if (vt.Vol1.IndexOf(a) > -1)
                        maxIndex = vt.Vol1.IndexOf(a);
                    else
                        maxIndex = 0;

                    computer_warningFlag = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SI_Vol2:
                    // The NB/SoC voltage gets no range: both indices are 0.
                    computer_warningFlag = false;
                    maxIndex = 0;
                    computer_warningFlag = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SI_Vol3:
                    computer_warningFlag = true;

                    b = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol3_Upper, p)).First();
                    if (vt.Vol3.IndexOf(b) > -1)
                        maxIndex = vt.Vol3.IndexOf(b);
                    else
                        maxIndex = 0;

                    computer_warningFlag = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SI_Vol4:
                    computer_warningFlag = true;

                    c = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol4_Upper, p)).First();
                    if (vt.Vol4.IndexOf(c) > -1)
                        maxIndex = vt.Vol4.IndexOf(c);
                    else
                        maxIndex = 0;

                    computer_warningFlag = false;
                    minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SI_Vol5:
                    computer_warningFlag = true;

                    d = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Upper, p)).First();
                    if (vt.Vol5.IndexOf(d) > -1)
                        maxIndex = vt.Vol5.IndexOf(d);
                    else
                        maxIndex = 0;

                    computer_warningFlag = true;
                    // Vol5, and Vol6 below, also take minIndex from their _Lower threshold in the
                    // same way.
                    e = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol5_Lower, p)).First();
                    if (vt.Vol5.IndexOf(e) > -1)
                        minIndex = vt.Vol5.IndexOf(e);
                    else
                        minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SI_Vol6:
                    computer_warningFlag = true;

                    f = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Upper, p)).First();
                    if (vt.Vol6.IndexOf(f) > -1)
                        maxIndex = vt.Vol6.IndexOf(f);
                    else
                        maxIndex = 0;

                    computer_warningFlag = true;
                    f = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.Vol6_Lower, p)).First();
                    if (vt.Vol6.IndexOf(f) > -1)
                        minIndex = vt.Vol6.IndexOf(f);
                    else
                        minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef:
                case (int)SYSTEMINFOR.SI_DDRRef2:
                case (int)SYSTEMINFOR.SI_DDRRef3:
                case (int)SYSTEMINFOR.SI_DDRRef4:
                    computer_warningFlag = true;

                    // All four DDR reference items share vt.DDRRef and the RefVol_Upper and
                    // RefVol_Lower pair.
                    g = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef.IndexOf(g) > -1)
                        maxIndex = vt.DDRRef.IndexOf(g);
                    else
                        maxIndex = 0;

                    computer_warningFlag = true;
                    g = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Lower, p)).First();
                    if (vt.DDRRef.IndexOf(g) > -1)
                        minIndex = vt.DDRRef.IndexOf(g);
                    else
                        minIndex = 0;
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef5:
                    computer_warningFlag = true;

                    h = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(h) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(h);
                    else
                        maxIndex = 0;

                    computer_warningFlag = true;
                    i = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount((int)VOLTAGE_THRESHOLD.RefVol_Upper, p)).First();
                    if (vt.DDRRef5.IndexOf(i) > -1)
                        minIndex = vt.DDRRef5.IndexOf(i);
                    else
                        minIndex = 0;
                    break;

            }
        }
        /// <summary>
        /// Builds 50 entries. The first is Auto (-1, paired with raw 255); then raw bytes 104 down
        /// to 8 in steps of 2 map linearly from 90000 to 150000. Each step of 2 adds exactly
        /// 60000*2/96 = 1250, so raw 102 gives 91250 and raw 16 gives 145000.
        /// </summary>
        private void buildVolTable1()
        {
            long a = 104, b = 8, c = 90000, d = 150000;
            vt.Vol1.Add(-1);
            vt.Vol1ToSMBVal.Add(255);
            for (int i = (int)a; i >= (int)b; i -= 2)
            {
                vt.Vol1ToSMBVal.Add((byte)i);
                // Both (i - a) and (b - a) are zero or negative, so the quotient grows from 0 at
                // raw a to d - c at raw b.
                vt.Vol1.Add((c + Math.Abs((i - a) * (d - c) / (b - a))));
            }
        }
        /// <summary>
        /// Builds 34 entries: Auto (-1, raw 255), then raw 104 down to 40 in steps of 2, running
        /// from 90000 to 130000 in 1250 steps.
        /// </summary>
        private void buildVolTable2()
        {
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(255);
            for (int i = 104; i >= 40; i -= 2)
            {
                vt.Vol2ToSMBVal.Add((byte)i);
                vt.Vol2.Add((90000 + Math.Abs((i - 104) * 40000 / -64)));
            }
        }
        /// <summary>
        /// Builds two linear ranges into vt.Vol3: a descending raw run ai..aiz from b to c, then
        /// raw d..e from f to g. By default that is raw 20..1 for 85000..104000 and raw 128..173
        /// for 105000..150000. Each step is 1000, and both settings give 66 entries.
        /// </summary>
        private void buildVolTable3()
        {
            long ai = 20;
            long aiz = 1;
            long b = 85000;
            long c = 104000;
            long d = 128;
            long e = 173;
            long f = 105000;
            long g = 150000;
            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven")
                || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso"))
            {
                //Raven and Picasso ranges
                ai = 5;
                // The CPU-name run is raw 5..1 for 85000..89000 and raw 128..188 for
                // 90000..150000, still 1000 per step.
                aiz = 1;
                b = 85000;
                c = 89000;
                d = 128;
                e = 188;
                f = 90000;
                g = 150000;
            }

            for (int i = (int)ai; i >= (int)aiz; i--)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add((b + Math.Abs((i - ai) * (c - b) / (aiz - ai))));
            }
            for (int i = (int)d; i <= (int)e; i++)
            {
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add((f + Math.Abs((i - d) * (g - f) / (e - d))));
            }
        }
        /// <summary>
        /// Raw 56 down to 1 map to 80000..135000, and raw 128..142 map to 136000..150000, at 1000
        /// per step, for 71 entries. Raw 0 and raw 57..127 have no entry, and getVol reads a raw 0
        /// as 0x80.
        /// </summary>
        private void buildVolTable4()
        {
            for (int i = 56; i >= 1; i--)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((80000 + Math.Abs((i - 56) * 55000 / -55)));
            }
            for (int i = 128; i <= 142; i++)
            {
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add((136000 + Math.Abs((i - 128) * 14000 / 14)));
            }
        }
        /// <summary>
        /// Raw 159 down to 129 map to 78600..118600, and raw 0..127 map to 120000..289300, for 159
        /// entries. Integer division rounds each value down: raw 158 gives 78600 + 40000/30 =
        /// 79933, and raw 1 gives 121333.
        /// </summary>
        private void buildVolTable5()
        {
            for (int i = 159; i >= 129; i--)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add((78600 + Math.Abs((i - 159) * 40000 / -30)));
            }
            for (int i = 0; i <= 127; i++)
            {
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add((120000 + Math.Abs((i - 0) * 169300 / 127)));
            }
        }
        /// <summary>
        /// 508 entries, indexed directly by the value the Super I/O service reports. Entry i is ((i
        /// - 200)*400 + 90000)*5/3, so index 0 is 16666, index 200 is 150000 and index 507 is
        /// 354666.
        /// </summary>
        private void buildVolTable6()
        {
            long m_Volt;
            for (int i = 0; i < 508; i++)
            {
                m_Volt = ((i - 0xC8) * 400 + 90000) * 5 / 3;
                vt.Vol6.Add(m_Volt);
            }
        }
        /// <summary>
        /// Builds the table for one item and is called concurrently from the constructor. Voltage
        /// tables are built only when SystemInfor names the item. The ratio and clock tables are
        /// delegated to the CPU object, and the fan lists are filled, without that check.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.SI_GPURatio:
                    this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)SYSTEMINFOR.SI_CPURatio:
                    // The flag passed is whether the upper-cased SI_MODEL string equals the
                    // literal tested here.
                    this.CPU.BuildCPURatioTable(ref vt.Multiplier, (SystemInfor((int)SYSTEMINFOR.SI_MODEL).ToUpper().Equals("Z68")));
                    break;
                case (int)SYSTEMINFOR.SI_Nbclock:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)SYSTEMINFOR.SI_Vol1:
                    if (SystemInfor((int)SYSTEMINFOR.SI_Vol1) != "")
                        buildVolTable1();
                    break;
                case (int)SYSTEMINFOR.SI_Vol2:
                    if (SystemInfor((int)SYSTEMINFOR.SI_Vol2) != "")
                        buildVolTable2();
                    break;
                case (int)SYSTEMINFOR.SI_Vol3:
                    if (SystemInfor((int)SYSTEMINFOR.SI_Vol3) != "")
                        buildVolTable3();
                    break;
                case (int)SYSTEMINFOR.SI_Vol4:
                    if (SystemInfor((int)SYSTEMINFOR.SI_Vol4) != "")
                        buildVolTable4();
                    break;
                case (int)SYSTEMINFOR.SI_Vol5:
                    if (SystemInfor((int)SYSTEMINFOR.SI_Vol5) != "")
                        buildVolTable5();
                    break;
                case (int)SYSTEMINFOR.SI_Vol6:
                    if (SystemInfor((int)SYSTEMINFOR.SI_Vol6) != "")
                        buildVolTable6();
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef:
                    if (SystemInfor((int)SYSTEMINFOR.SI_DDRRef) != "")
                        buildRefVolTable();
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef5:
                    if (SystemInfor((int)SYSTEMINFOR.SI_DDRRef5) != "")
                        buildRefVolTable5();
                    break;
                case (int)SYSTEMINFOR.SI_CPUFan:
                case (int)SYSTEMINFOR.SI_PMPFan:
                    // The CPU fan and pump fan indices both append the same four percentages to
                    // the shared csFanCtl list.
                    csFanCtl.Add("100");
                    csFanCtl.Add("75");
                    csFanCtl.Add("50");
                    csFanCtl.Add("25");
                    break;
                case (int)SYSTEMINFOR.SI_FanThreshold:
                    // Fifty threshold strings, from "100 rpm" to "5000 rpm" in steps of 100.
                    for (int i = 1; i <= 50; i++)
                    {
                        string strText = (i * 100) + " rpm";
                        csFanThreshold.Add(strText);
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Builds 79 entries. Raw 0x3F down to 0 map to 43500..75000 in 500 steps, and raw
        /// 0x41..0x4F map to 77500..112500 in 2500 steps. Raw 0x40 has no entry, and getVol reads
        /// it as 0x00.
        /// </summary>
        private void buildRefVolTable()
        {
           
                int a = 0x3F;
                long b;
                long c;
                for (long i = a; i >= 0; i--)
                {
                    // (i - 63)*31500/(-63) is exactly (63 - i)*500, so no rounding occurs.
                    b = (i-a) * 31500 / (0-a);
                    c = i;
                    vt.DDRRefToSMBVal.Add((byte)c);
                    vt.DDRRef.Add((43500 + Math.Abs(b)));
                }
                a = 0x41;
                for (long i = a; i <=0x4f ; i++)
                {
                    // (i - 0x41)*35000/14 is exactly 2500 per step, ending at 35000 for raw 0x4F.
                    b = (i-a) * 35000 / (0x4f-a);
                    c = i;
                    vt.DDRRefToSMBVal.Add((byte)c);
                    vt.DDRRef.Add((77500 + Math.Abs(b)));
                }
           
          
        }
        private void buildRefVolTable5()
        {
        }
        /// <summary>
        /// Writes the core voltage for table position pos, and pos must be a valid index into
        /// vt.Vol1ToSMBVal. 0x5A goes to register 0x53 of device 0x40 first and 0xFF goes there
        /// last, with the change between them. Bit 5 of register 0x00 is set for pos above 0 and
        /// cleared for pos 0 (Auto). The value register gets Vol1ToSMBVal[pos], or 0x58 for pos 0.
        /// </summary>
        public void SetVCore(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);
            byte return_value = (byte)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00);
            // Read-modify-write keeps the other bits of register 0x00 intact.
            if (pos > 0)
                return_value |= 0x20;
            else
                return_value &= 0xDF;
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, 0x00, return_value);
            // Position 45 writes raw 16, which getVol later reads back as 145000.
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL1_PORT, (byte)(pos == 0 ? 0x58 : vt.Vol1ToSMBVal[pos]));
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }
        /// <summary>
        /// Same sequence as SetVCore for the NB/SoC voltage, using status register 0x20 and
        /// Vol2ToSMBVal.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);
            byte return_value = (byte)Class_MSISMBService.ByteRead((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20);
            if (pos > 0)
                return_value |= 0x20;
            else
                return_value &= 0xDF;
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, 0x20, return_value);
            Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL2_PORT, (byte)(pos == 0 ? 0x58 : vt.Vol2ToSMBVal[pos]));
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }
        /// <summary>
        /// Writes the raw byte at table position pos for the item, but only when SystemInfor names
        /// it; pos must be a valid index into that table. Vol6 and DDRRef5 do nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case (int)SYSTEMINFOR.SI_Vol1:
                    if (SystemInfor((int)SYSTEMINFOR.SI_Vol1) != "")
                    {
                        SetVCore(pos);
                        // Marks the core voltage as set here, so later getVol calls read it back
                        // from the device instead of from BIOS data.
                        read_INI.IniWriteValue("VOL", "CPU", "on");
                    }
                    break;
                case (int)SYSTEMINFOR.SI_Vol2:
                    if (SystemInfor((int)SYSTEMINFOR.SI_Vol2) != "")
                        SetNBVol(pos);
                    break;
                case (int)SYSTEMINFOR.SI_Vol3:
                    // Vol3 and Vol4 write the raw byte directly, with no status bit and no
                    // bracketing writes.
                    if (SystemInfor((int)SYSTEMINFOR.SI_Vol3) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL3_PORT, (byte)vt.Vol3ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.SI_Vol4:
                    if (SystemInfor((int)SYSTEMINFOR.SI_Vol4) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL4_PORT, (byte)vt.Vol4ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.SI_Vol5:
                    if (SystemInfor((int)SYSTEMINFOR.SI_Vol5) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)DEVICE_SLAVE_ADDRESS.VOL5_PORT, (byte)vt.Vol5ToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.SI_Vol6:
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef:
                    if (SystemInfor((int)SYSTEMINFOR.SI_DDRRef) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef2:
                    if (SystemInfor((int)SYSTEMINFOR.SI_DDRRef2) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef3:
                    if (SystemInfor((int)SYSTEMINFOR.SI_DDRRef3) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef4:
                    if (SystemInfor((int)SYSTEMINFOR.SI_DDRRef4) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef5:
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef6:
                    if (SystemInfor((int)SYSTEMINFOR.SI_DDRRef6) != "")
                        Class_MSISMBService.ByteWrite((byte)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
            }
        }
        /// <summary>
        /// Returns an item's label, or "" for items this board lacks. buildTable, getVol and setVol
        /// use the empty string to skip an item. Some labels depend on CPU_Real_Name, the OS string
        /// or the board model string.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string cs_SystemInfo = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.SI_CPU: //"CPU":
                    cs_SystemInfo = "AMD";
                    break;
                case (int)SYSTEMINFOR.SI_MODEL: //"MODEL":                    
                    cs_SystemInfo = sMB;
                    break;
                case (int)SYSTEMINFOR.SI_CHIPSET: //"CHIPSET":
                    cs_SystemInfo = "AMD";
                    break;
                case (int)SYSTEMINFOR.SI_SBCHIPSET: //"SB CHIPSET":
                    cs_SystemInfo = sMB;
                    break;
                case (int)SYSTEMINFOR.SI_SUPERIO: //"SUPER IO":
                    cs_SystemInfo = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SI_Controller: //"Controller":
                    cs_SystemInfo = GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.SI_CPURatio: //"CPU Ratio":
                    // The CPU ratio is offered only for the two 64-bit OS strings checked, and not
                    // when the CPU name or board model matches the excluded literals.
                    if((MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") ||
                        MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit")) &&
                        !(MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || sMB.Contains("A320")))
                        cs_SystemInfo = "CPU Ratio";
                    break;
                case (int)SYSTEMINFOR.SI_GPURatio: //"GPU Ratio":
                    break;
                case (int)SYSTEMINFOR.SI_Nbclock: //"NB clock":
                    break;
                case (int)SYSTEMINFOR.SI_Vol1: //"Vol1":
                    cs_SystemInfo = "CPU Core voltage";
                    break;
                case (int)SYSTEMINFOR.SI_Vol2: //"Vol2":
                    cs_SystemInfo = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.SI_Vol3: //"Vol3":
                    // VDDP is listed only when CPU_Real_Name contains one of three names;
                    // otherwise the Vol3 table is not built.
                    cs_SystemInfo = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case (int)SYSTEMINFOR.SI_Vol4: //"Vol4":
                    cs_SystemInfo = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.SI_Vol5: //"Vol5":
                    break;
                case (int)SYSTEMINFOR.SI_Vol6: //"Vol6":
                    break;
                case (int)SYSTEMINFOR.SI_DDRVref: //"DDR REF":
                    cs_SystemInfo = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef:
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef2:
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef3:
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef4:
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef5:
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef6:
                    break;
                case (int)SYSTEMINFOR.SI_GPUsFrequency:
                    break;
                case (int)SYSTEMINFOR.SI_CPU_MCUFrequency:
                    break;
                case (int)SYSTEMINFOR.SI_CPUsFrequency:
                    // These sensor slots carry voltage labels, and getVol reads the matching
                    // sensor channels for them.
                    cs_SystemInfo = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.SI_CPUTemp:
                    cs_SystemInfo = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.SI_DIMMTemp:
                    cs_SystemInfo = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                case (int)SYSTEMINFOR.SI_DIMMVcore:
                    break;
                case (int)SYSTEMINFOR.SI_PWR:
                    break;
                case (int)SYSTEMINFOR.SI_CPUVcore:
                    break;
                case (int)SYSTEMINFOR.SI_FanThreshold:
                    break;
                case (int)SYSTEMINFOR.SI_CPUFan: //"CPU Fan":
                    cs_SystemInfo = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.SI_PMPFan: //"PMPFan":
                    cs_SystemInfo = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.SI_SYSFan1: //"System Fan1":
                    cs_SystemInfo = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SI_SYSFan2: //"System Fan2":
                    cs_SystemInfo = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SI_SYSFan3: //"System Fan3":
                    cs_SystemInfo = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.SI_SYSFan4: //"System Fan4":
                    cs_SystemInfo = "SYS fan 4";
                    break;
                case (int)SYSTEMINFOR.SI_SYSTemp: //"System Temp":
                    break;
                case (int)SYSTEMINFOR.SI_CPUNAME: //"CPU Name":
                    break;
                case (int)SYSTEMINFOR.SI_OC:
                    cs_SystemInfo = "1";
                    break;
                case (int)SYSTEMINFOR.SI_CPUSeries:
                    cs_SystemInfo = "1";
                    break;
                case (int)SYSTEMINFOR.SI_GPUSeries:
                    cs_SystemInfo = !((sMB.Contains("A320")) || 
                                    (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))) ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.SI_MEMSeries:
                    break;
                case (int)SYSTEMINFOR.SI_HW_1_INFO:
                    cs_SystemInfo = "CPU";
                    break;
                case (int)SYSTEMINFOR.SI_Thermal:
                    break;
                case (int)SYSTEMINFOR.SI_HW_2_INFO:
                    cs_SystemInfo = "System";
                    break;
                case (int)SYSTEMINFOR.SI_HW_3_INFO:
                    cs_SystemInfo = "";
                    break;
                case (int)SYSTEMINFOR.SI_AUDIO:
                    cs_SystemInfo = "Realtek";
                    break;
                case (int)SYSTEMINFOR.SI_AUDIOCODEC:
                    break;
                case (int)SYSTEMINFOR.SI_LAN:
                    cs_SystemInfo = "Realtek";
                    break;
                case (int)SYSTEMINFOR.SI_GC_Key:
                    cs_SystemInfo = "1";
                    break;
                case (int)SYSTEMINFOR.SI_GetNewBios:
                    byte cs;
                    cs = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    // Bit 7 of the reported byte decides the flag.
                    cs_SystemInfo = (cs >> 7)==1? "1" : "";
                    break;
                case (int)SYSTEMINFOR.SI_Support_BIOS_Flag:
                    byte cs2;
                    cs2 = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    // Isolates bit 6 and then shifts it down, so the comparison with 1 tests that
                    // bit.
                    cs2 = (byte)(cs2 & (1<<6));
                    cs_SystemInfo = (cs2 >> 6) == 1 ? "1" : "";
                    break;
                default:
                    break;
            }
            return cs_SystemInfo;
        }
        /// <summary>
        /// Localized display names for items, taken from the WPF application resources.
        /// FindResource throws when a key is missing, and items without a case return "".
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string cs_OC_HW_Item = "";
            switch (info)
            {
                case (int)SYSTEMINFOR.SI_Vol1: //"Vol1":
                    cs_OC_HW_Item = (string)System.Windows.Application.Current.FindResource(@"m_CPUCore_V");
                    break;
                case (int)SYSTEMINFOR.SI_Vol2: //"Vol2":
                    cs_OC_HW_Item = (string)System.Windows.Application.Current.FindResource(@"m_CPUNB_Soc");
                    break;
                case (int)SYSTEMINFOR.SI_Vol3: //"Vol3":
                    // Uses the same CPU-name condition as SystemInfor's Vol3 label.
                    cs_OC_HW_Item = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)System.Windows.Application.Current.FindResource(@"m_CPUVDDP_V") : "";
                    break;
                case (int)SYSTEMINFOR.SI_Vol4: //"Vol4":
                    cs_OC_HW_Item = (string)System.Windows.Application.Current.FindResource(@"m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.SI_Vol5: //"Vol5":
                    break;
                case (int)SYSTEMINFOR.SI_Vol6: //"Vol6":
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef: //"DDR REF":
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef2:
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef3:
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef4:
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef5:
                    break;
                case (int)SYSTEMINFOR.SI_DDRRef6:
                    break;
                case (int)SYSTEMINFOR.SI_CPU_MCUFrequency:
                    break;
                case (int)SYSTEMINFOR.SI_CPUsFrequency:
                    cs_OC_HW_Item = (string)System.Windows.Application.Current.FindResource(@"m_DRAM_V");
                    break;
                case (int)SYSTEMINFOR.SI_CPUTemp:
                    cs_OC_HW_Item = (string)System.Windows.Application.Current.FindResource(@"m_CPUNB_Soc");
                    break;
                case (int)SYSTEMINFOR.SI_DIMMTemp:
                    cs_OC_HW_Item = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") || MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)System.Windows.Application.Current.FindResource(@"m_CPUVDDP_V") : "";
                    break;
                case (int)SYSTEMINFOR.SI_DIMMVcore:
                    break;
                case (int)SYSTEMINFOR.SI_PWR:
                    break;
                case (int)SYSTEMINFOR.SI_CPUVcore:
                    break;
                case (int)SYSTEMINFOR.SI_CPUFan: //"CPU Fan":
                    cs_OC_HW_Item = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.SI_PMPFan: //"PMPFan":
                    cs_OC_HW_Item = "PUMP fan 1";
                    break;
                case (int)SYSTEMINFOR.SI_SYSFan1: //"System Fan1":
                    cs_OC_HW_Item = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.SI_SYSFan2: //"System Fan2":
                    cs_OC_HW_Item = "SYS fan 2";
                    break;
                case (int)SYSTEMINFOR.SI_SYSFan3: //"System Fan3":
                    cs_OC_HW_Item = "SYS fan 3";
                    break;
                case (int)SYSTEMINFOR.SI_SYSFan4: //"System Fan4":
                    break;
                case (int)SYSTEMINFOR.SI_HW_1_INFO: //"CPU":
                    cs_OC_HW_Item = (string)System.Windows.Application.Current.FindResource(@"m_CPU");
                    break;
                case (int)SYSTEMINFOR.SI_GC_Value:
                    break;
                case (int)SYSTEMINFOR.SI_HW_2_INFO: //"System":
                    cs_OC_HW_Item = (string)System.Windows.Application.Current.FindResource(@"m_SYS");
                    break;
                case (int)SYSTEMINFOR.SI_HW_3_INFO:
                    break;
            }
            return cs_OC_HW_Item;
        }
    }
}
