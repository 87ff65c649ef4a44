/*
 * Mainboard subclass for one AM4 board that turns raw hardware registers into selectable voltage
 * and clock settings, and turns selected settings back into register writes. The constructor fills
 * the vt lookup tables through buildTable. Each voltage table is paired with a parallel list of
 * SMBus codes, so a list position means the same setting in both. getVolCount formats these tables
 * for display, getVol reads the hardware and reports a value plus its position through pos1, and
 * setVol writes the code found at a chosen position. SystemInfor acts as the feature switch: an
 * empty string means the item is not offered, and table building, reading and writing all skip
 * such items. State shared between calls includes the cached m_Vol*, m_RefVol*, m_HWVol* and
 * m_GPUFrequency values, the bFirstGetVol flag, and the VOL/CPU config entry that setVol sets so
 * later core-voltage reads come from the regulator instead of BIOS data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CommandCenter.Class;
using System.Windows;
using System.Security.Principal;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Threading.Tasks;
using System.Management;

namespace CommandCenter.MB.AM4
{
    /// <summary>
    /// Voltage items are addressed by small integer codes (1, 6 to 11, 17 to 22 and 42 to 48).
    /// getVolCount, getVol, getVolDefault, IsWarningLevel, getWarningLevel and setVol all share
    /// these codes, so a code added to one switch usually needs matching cases in the others.
    /// </summary>
    class MS7C52_1 : Mainboard
    {
        /// <summary>
        /// getVol item 1 compares this text against the localized Auto string. It starts empty, and
        /// empty text sends that path to the live IGD frequency.
        /// </summary>
        private string GPUEngine = "";

        /// <summary>
        /// SMBus slave and register pairs for the voltage regulators. Several names share a value,
        /// which C# enums allow, so each pair must be looked up by name and never by value. getVol
        /// and setVol cast each value through ushort to byte before the SMBus calls.
        /// </summary>
        private enum DEVICE_SLAVE_ADDRESS
        {
            CLOCK_GEN = 0xd2,
            VOL1_SLV = 0x40, VOL1_PORT = 0x13,
            VOL2_SLV = 0x40, VOL2_PORT = 0x32,
            /// <summary>
            /// VOL3 to VOL5 share slave 0x26 and differ only in register. They back items 8 to 10
            /// in getVol and setVol.
            /// </summary>
            VOL3_SLV = 0x26, VOL3_PORT = 0x01,
            VOL4_SLV = 0x26, VOL4_PORT = 0x03,
            VOL5_SLV = 0x26, VOL5_PORT = 0x02,
            VOL6_SLV = 0xff, VOL6_PORT = 0xff,
            /// <summary>
            /// REFVOL1 to REFVOL4 and REFVOL6 back the DDR reference items 17 to 20 and 22 in
            /// getVol and setVol.
            /// </summary>
            REFVOL1_SLV = 0x22, REFVOL1_PORT = 0x02,
            REFVOL2_SLV = 0x22, REFVOL2_PORT = 0x03,
            REFVOL3_SLV = 0x24, REFVOL3_PORT = 0x01,
            REFVOL4_SLV = 0x24, REFVOL4_PORT = 0x02,
            REFVOL5_SLV = 0x20, REFVOL5_PORT = 0x03,
            REFVOL6_SLV = 0xff, REFVOL6_PORT = 0xff,
            REFVOL7_SLV = 0x26, REFVOL7_PORT = 0x02,
            REFVOL8_SLV = 0x20, REFVOL8_PORT = 0x03,
            REFVOL9_SLV = 0x2a, REFVOL9_PORT = 0x03,
            REFVOL10_SLV = 0x26, REFVOL10_PORT = 0x01,
            HW_MONITOR2 = 0x5c,
            HW_MONITOR3 = 0x5a,
        }

        /// <summary>
        /// Limits use the same 1/100000 units as the vt tables, so 145000 displays as 1.4500.
        /// IsWarningLevel compares table values against the upper bounds, while getWarningLevel
        /// repeats the same numbers as literals, so a change here has to be mirrored there.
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

            Vol5_Upper = 198000,
            Vol5_Lower = 0,

            /// <summary>
            /// Vol6 and the first RefVol pair are the only pairs with a nonzero lower bound.
            /// getWarningLevel turns those lower bounds into minIndex for items 11 and 17 to 20.
            /// </summary>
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
        /// Opens the config file used by the core voltage path, builds every lookup table, chooses
        /// the CPU temperature source from the CPU fan mode, and sets fixed system fan values.
        /// </summary>
        public MS7C52_1()
        {
            byte fan1;

            // read_INI points at MSICTL.cfg under the Windows directory. getVol and setVol share
            // its VOL/CPU entry.
            read_INI = new Class_INI(MOTHERBOARD_VARIABLE.strWindir + @"PELRAVEL\Command Center\MSICTL.cfg");
             
            //buildTable
            Parallel.For(0, 32, i =>
            {
                // Builds the tables for SYSTEMINFOR values 0 to 31 concurrently, logging each
                // index first; any item whose value is 32 or more gets no table from this loop.
                // buildTable calls SystemInfor, so its answers at construction time decide which
                // tables exist.
                Class_LogMessage.WriteLog(string.Format("Motherboard check table : {0}", ((Mainboard.SYSTEMINFOR)i).ToString()));
                buildTable(i);
            });
            // Reads the fan mode for bank nCPUFan_Bank, and only the low nibble matters. A nibble
            // of 2 selects 0x91 and 8 selects 0x09; any other value leaves nCPUtemp unchanged.
            fan1 = (byte)Class_PELRAVELSuperIOService.hw_getnFanMode((int)nCPUFan_Bank, 0);
            switch ((fan1 & 0x0f))
            {
                case 2:
                    this.nCPUtemp = 0x91;
                    break;
                case 8:
                    this.nCPUtemp = 0x09;
                    break;
                default:
                    break;
            }

            // These system fan values are constants for this board, unlike nCPUtemp, which depends
            // on the fan mode read above.
            this.nSystemp = 0x92;

            this.nSysFan1 = 0xc0;
            this.nSysFan1_Bank = 1;
            this.nSysFan1_Speed = 1;
            this.nDefaultSysFan_1 = 0;
            this.nDefaultSysFanSpeed_1 = 0x3f;
        }

        /// <summary>
        /// Derives the memory clock from a hardware-selected clock code and blck, and returns the
        /// ratio through ref. CPUs whose name contains Bristol take the code from PCI configuration
        /// registers and force one when none is set; all others read it from the SMU. The result is
        /// an int cast to float, and it is 0 when the code is unknown on the Bristol path or when
        /// an exception occurs.
        /// </summary>
        public override float GetDRAMFrequency(ref double ratio, double blck)
        {
            int m_ddr_freq = 0;

            if (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))
            {
                uint[] reg_Buf = new uint[4];
                // CPUID leaf 1 returns the processor signature in reg_Buf[0]. The 0x00ff0ff0 mask
                // keeps the model and family bits and drops the stepping nibble, so a signature of
                // 0x610f31 compares as 0x610f30. Only cpu_type 2 changes behaviour further down.
                Class_MSICPUService.CPUID(ref reg_Buf, 1);
                int cpu_type = 0;
                uint val = 0;
        
                if (reg_Buf != null)
                    val = reg_Buf[0] & 0x00ff0ff0;
        
                if (val == 0x610f00)
                    cpu_type = 1;
                else if (val == 0x610f30)
                    cpu_type = 2;
                else if (val == 0x630f00 || val == 0x630f80)
                    cpu_type = 3;
                else if (val == 0x700f00)
                    cpu_type = 4;
                // Reads register 0x10C of the PCI function addressed as (0, 1, 24) and keeps bits
                // 3 to 7 only; the 0xF8 mask also drops everything above bit 7. It then writes the
                // value back, so bits 0 to 2 start at zero before the clock index is read. For
                // example, 0x1A7 becomes 0xA0.
                uint dramGear = Class_PELRAVELCommService.readPCICFG(0, 1, 24, 0x10C, false);
                dramGear = dramGear & 0xF8;
                Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, dramGear, false);
                //Read the assigned clock index
                uint clockIndex = 0;
                // The low five bits of register 0x94 in function (0, 2, 24) select the case in the
                // switch below. A value of 0 means no index was assigned, and it triggers the
                // forced path.
                clockIndex = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94, false);
                clockIndex &= 0x1F;
                //For not support overclocking CPU: Force the clock index
                if (clockIndex == 0)
                {
                    // After setting low bit 0x1, cpu_type 2 (signature 0x610f30) reads the index
                    // from register 0x194; every other type sets 0x3 and rereads 0x94. The result
                    // is masked to five bits again, and if it is still 0 the switch matches no
                    // case.
                    if (cpu_type == 2)
                    {
                        dramGear |= 0x1;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, dramGear, false);
                        clockIndex = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x194, false);
                    }
                    else
                    {
                        dramGear |= 0x3;
                        Class_PELRAVELCommService.writePCICFG(0, 1, 24, 0x10C, dramGear, false);
                        clockIndex = Class_PELRAVELCommService.readPCICFG(0, 2, 24, 0x94, false);
                    }
                    clockIndex &= 0x1F;
                }

                try
                {
                    // Each clock index fixes a ratio and one of two formulas. Indices with
                    // whole-number results use ratio * 2 * blck, so index 18 gives ratio 8 and
                    // 1600 at blck 100. The others use (ratio * 2 * 13333 + 5) * blck / 10000
                    // truncated to int: index 14 gives ratio 5 and (133330 + 5) * 100 / 10000 =
                    // 1333.35, which truncates to 1333.
                    switch (clockIndex)
                    {
                        case 2:
                            ratio = (double)1.0;
                            m_ddr_freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000.0);
                            break;
                        case 4:
                            ratio = (double)2.5;
                            // With ratio 2.5 at blck 100, (66665 + 5) * 100 / 10000 = 666.7, which
                            // truncates to 666.
                            m_ddr_freq = (int)Convert.ToDouble((ratio * 2 * 13333 +5) * blck / 10000.0);
                            break;
                        case 6:
                            ratio = (double)4.0;
                            m_ddr_freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000.0);
                            break;
                        case 10:
                            ratio = (double)4.0;
                            m_ddr_freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 14:
                            ratio = (double)5.0;
                            m_ddr_freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 18:
                            ratio = (double)8.0;
                            m_ddr_freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000.0);
                            break;
                        case 22:
                            ratio = (double)7.0;
                            m_ddr_freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 25:
                            ratio = (double)10.5;
                            m_ddr_freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000.0);
                            break;
                        case 26:
                            ratio = (double)8.0;
                            m_ddr_freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 31:
                            ratio = (double)12.0;
                            m_ddr_freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000.0);
                            break;
                        // An index with no case leaves m_ddr_freq at 0 and does not touch ratio,
                        // so the caller's ratio comes back unchanged.
                        default:
                            break;
                    }
                }
                catch
                {
                    m_ddr_freq = 0;
                }
            }
            else
            {
                uint h;
                h = 0;
                // On other CPUs the clock code is the low seven bits at SMU address 0x50200. When
                // that reads 0, the code tries 0x150200 instead; if both are 0, the switch default
                // below applies.
                h = Class_MSICPUService.READ_SMU(0x50200, 0) & 0x7F;
                if (h == 0) h = Class_MSICPUService.READ_SMU(0x150200, 0) & 0x7F;

                try
                {
                    // Same two formulas as the Bristol path, with the case value choosing only the
                    // ratio and the formula. For example, code 24 gives ratio 8 and 8 * 2 * 100 =
                    // 1600 at blck 100, and code 20 gives ratio 5 and 1333.
                    switch (h)
                    {
                        case 20:
                            ratio = (double)5;
                            m_ddr_freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 24:
                            ratio = (double)8.0;
                            m_ddr_freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000.0);
                            break;
                        case 28:
                            ratio = (double)7.0;
                            m_ddr_freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 32:
                            ratio = (double)8.0;
                            m_ddr_freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 36:
                            ratio = (double)12;
                            m_ddr_freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000.0);
                            break;
                        case 40:
                            ratio = (double)10;
                            m_ddr_freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 41:
                            ratio = (double)10.25;
                            m_ddr_freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        // Codes 42 and 56 share ratio 14 but use different formulas. Code 42 gives
                        // 14 * 2 * 100 = 2800 at blck 100, while code 56 gives (373324 + 5) * 100
                        // / 10000 = 3733.29, which truncates to 3733. When editing a case, keep
                        // its ratio and formula together.
                        case 42:
                            ratio = (double)14;
                            m_ddr_freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000.0);
                            break;
                        case 43:
                            ratio = (double)10.75;
                            m_ddr_freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 44:
                            ratio = (double)11;
                            m_ddr_freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 45:
                            ratio = (double)15;
                            m_ddr_freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000.0);
                            break;
                        case 46:
                            ratio = (double)11.5;
                            m_ddr_freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 47:
                            ratio = (double)11.75;
                            m_ddr_freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 48:
                            ratio = (double)16;
                            m_ddr_freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000.0);
                            break;
                        case 49:
                            ratio = (double)12.25;
                            m_ddr_freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 50:
                            ratio = (double)12.5;
                            m_ddr_freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 51:
                            ratio = (double)17;
                            m_ddr_freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000.0);
                            break;
                        case 52:
                            ratio = (double)13.0;
                            m_ddr_freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 53:
                            ratio = (double)13.25;
                            m_ddr_freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 54:
                            ratio = (double)18;
                            m_ddr_freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000.0);
                            break;
                        case 55:
                            ratio = (double)13.75;
                            m_ddr_freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 56:
                            ratio = (double)14;
                            m_ddr_freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 57:
                            ratio = (double)19;
                            m_ddr_freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000.0);
                            break;
                        case 58:
                            ratio = (double)14.5;
                            m_ddr_freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 59:
                            ratio = (double)14.75;
                            m_ddr_freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 60:
                            ratio = (double)20;
                            m_ddr_freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000.0);
                            break;
                        case 61:
                            ratio = (double)15.25;
                            m_ddr_freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 62:
                            ratio = (double)15.5;
                            m_ddr_freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                        case 63:
                            ratio = (double)21;
                            m_ddr_freq = (int)Convert.ToDouble(ratio * 2 * 10000 * blck / 10000.0);
                            break;
                        // Unlike the Bristol branch, an unknown code still produces a result,
                        // including 0 from both SMU reads. It uses ratio 8 and (213328 + 5) * 100
                        // / 10000, which gives 2133 at blck 100.
                        default:
                            ratio = (double)8;
                            m_ddr_freq = (int)Convert.ToDouble((ratio * 2 * 13333 + 5) * blck / 10000.0);
                            break;
                    }
                }
                catch
                {
                    m_ddr_freq = 0;
                }
            }

            // Returns the truncated frequency as a float. A value of 0 means an unknown Bristol
            // clock index or a failed conversion.
            return m_ddr_freq;
        }

        /// <summary>
        /// Fills csItem with display strings for the table selected by Vol and returns the number
        /// of entries. List position i here is position i in getVol, getVolDefault, IsWarningLevel
        /// and setVol. Codes with no case (1 to 3, 12 to 16 and others) leave csItem empty and
        /// return 0.
        /// </summary>
        public override int getVolCount(int Vol, ref List<string> csItem)
        {
            // csItem is cleared first, so entries never pile up across calls. Inserting at index i
            // into a list of length i appends to it.
            csItem.Clear();
            int nCount = 0;
            string tmpStr;
            switch (Vol)
            {
                case 0:
                    nCount = vt.GPURatio.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        // GPU ratios show one decimal, multipliers two and FSB one. Voltage tables
                        // below are shown in volts with four decimals.
                        tmpStr = string.Format("{0:0.0}", vt.GPURatio[i]);
                        csItem.Insert(i, tmpStr);
                    }
                    break;
                case 4:
                    nCount = vt.Multiplier.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        tmpStr = string.Format("{0:0.00}", vt.Multiplier[i]);
                        csItem.Insert(i, tmpStr);
                    }
                    break;
                case 5:
                    nCount = vt.FSB.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        tmpStr = string.Format("{0:0.0}", vt.FSB[i]);
                        csItem.Insert(i, tmpStr);
                    }
                    break;
                case 6:
                    nCount = vt.Vol1.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        // -1 is the Auto entry at position 0 and is shown as the localized m_Auto
                        // resource. Any other value is divided by 100000, so 125000 shows as
                        // 1.2500.
                        if (vt.Vol1[i] == -1)
                            tmpStr = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            tmpStr = string.Format("{0:0.0000}", vt.Vol1[i] / 100000.0);

                        csItem.Insert(i, tmpStr);
                    }
                    break;
                case 7:
                    nCount = vt.Vol2.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        if (vt.Vol2[i] == -1)
                            tmpStr = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            tmpStr = string.Format("{0:0.0000}", vt.Vol2[i] / 100000.0);

                        csItem.Insert(i, tmpStr);
                    }
                    break;
                case 8:
                    nCount = vt.Vol3.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        tmpStr = string.Format("{0:0.0000}", vt.Vol3[i] / 100000.0);
                        csItem.Insert(i, tmpStr);
                    }
                    break;
                case 9:
                    nCount = vt.Vol4.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        tmpStr = string.Format("{0:0.0000}", vt.Vol4[i] / 100000.0);
                        csItem.Insert(i, tmpStr);
                    }
                    break;
                case 10:
                    nCount = vt.Vol5.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        tmpStr = string.Format("{0:0.0000}", vt.Vol5[i] / 100000.0);
                        csItem.Insert(i, tmpStr);
                    }
                    break;
                case 11:
                    nCount = vt.Vol6.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        tmpStr = string.Format("{0:0.0000}", vt.Vol6[i] / 100000.0);
                        csItem.Insert(i, tmpStr);
                    }
                    break;
                // These codes all share the single DDRRef table built by buildRefVolTable. Only
                // code 21 uses DDRRef5.
                case 17:
                case 18:
                case 19:
                case 20:
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                    nCount = vt.DDRRef.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        tmpStr = string.Format("{0:0.0000}", vt.DDRRef[i] / 100000.0);
                        csItem.Insert(i, tmpStr);
                    }
                    break;
                case 21:
                    nCount = vt.DDRRef5.Count();
                    for (int i = 0; i < nCount; i++)
                    {
                        if (vt.DDRRef5[i] == -1)
                            tmpStr = string.Format((string)Application.Current.FindResource("m_Auto"));
                        else
                            tmpStr = string.Format("{0:0.0000}", vt.DDRRef5[i] / 100000.0);

                        csItem.Insert(i, tmpStr);
                    }
                    break;
                // Fan codes copy the csFanCtl strings built by buildTable. nCount is not set in
                // this case, so the return value stays 0 while csItem holds the entries.
                case 59:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                    for (int i = 0; i < csFanCtl.Count; i++)
                        csItem.Insert(i, csFanCtl[i]);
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
            // For the voltage and ratio cases, the count equals the table length, so it also
            // bounds the positions setVol accepts.
            return nCount;
        }

        /// <summary>
        /// Returns the current value of the item selected by Vol, and sets pos1 to that value's
        /// position in the matching vt table. Hardware is read only when bHWAction is true and
        /// SystemInfor reports the item; otherwise the cached m_* field from the last read is
        /// returned. Values are kept in 1/100000 units and divided by 100000 on the way out, and
        /// the monitor readings of items 42 to 48 are first multiplied by 100.
        /// </summary>
        public override float getVol(int Vol, ref int pos1, bool bHWAction = false)
        {
            // pos1 stays 0 on paths that read nothing. Lookup paths overwrite it with IndexOf,
            // which returns -1 when the raw code is not in the table, and in that case the cached
            // value is left as it was.
            pos1 = 0;
            float returnValue = 0;
            byte data = 0;
            string tmpSourceStr;
            switch (Vol)
            {
                case 1:
                    // Integrated GPU frequency. pos1 stays 0 for this item.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.nIGD_Freq) != "")
                    {
                        try
                        {
                            tmpSourceStr = "";
                            // getCMOSFunc returns a numeric engine setting in toInt. tmpSourceStr
                            // is then replaced with the GPUEngine field, which is the text the
                            // second branch tests.
                            int toInt = getCMOSFunc((int)SYSTEMINFOR.nIGD_Engine, ref tmpSourceStr);
                            tmpSourceStr = GPUEngine;
                            
                            // A positive toInt other than 127 is treated as a divider of the CPU
                            // frequency. Zero, negative values and 127 fall through to the text
                            // path or the IGD path.
                            if (toInt != 127 && toInt > 0)
                            {
                                uint[] reg_Buf = new uint[4];
                                Class_MSICPUService.CPUID(ref reg_Buf, 1);
                                int cpu_type = 0;
                                uint val = 0;

                                if (reg_Buf != null)
                                {
                                    val = reg_Buf[0] & 0x00ff0ff0;
                                }

                                if (val == 0x610f00)
                                    cpu_type = 1;
                                else if (val == 0x610f30)
                                    cpu_type = 2;
                                else if (val == 0x630f00 || val == 0x630f80)
                                    cpu_type = 3;
                                else if (val == 0x700f00)
                                    cpu_type = 4;
                                else
                                    cpu_type = 0;
                                uint temp;
                                uint done = 0;
                                uint fid = 0;

                                temp = 0xC001400C;
                                done = 0;
                                fid = 0;
                                // Bits 13 to 18 at SMU address 0xC001400C form a field. Adding 16
                                // to it and multiplying by getCPUClock(true) gives a CPU
                                // frequency: with the field at 20 and a clock of 100, that is 36 *
                                // 100 = 3600.
                                fid = Class_MSICPUService.READ_SMU(temp, 0);
                                done = ((fid >> 13) & 0x03F);
                                float m_cpu_freq = (float)(done + 16) * (float)getCPUClock(true);
                                uint test = 0;
                                test = (((Class_MSICPUService.READ_SMU(0xC00160D8, 0)) & 0xFE000000) >> 25);
                                // The frequency is truncated to int, multiplied by 10000 and
                                // divided by toInt * 25, which yields hundredths of the result.
                                // With 3600 and toInt 16: 3600 * 10000 / 400 = 90000.
                                int tmp = (int)m_cpu_freq * 10000 / (toInt*25);
                                // Rounds to the nearest whole unit: a remainder of 50 or more adds
                                // 100 before the division by 100. So 90060 becomes 901, while
                                // 90040 becomes 900.
                                if (tmp % 100 < 50)
                                {
                                }
                                else
                                {
                                    tmp = tmp + 100;
                                }
                                tmp = tmp / 100;
                                // Scaled by VOLT_UNIT here and divided by 100000 at the end of the
                                // method.
                                m_GPUFrequency = tmp * VOLT_UNIT;
                                
                            }
                            else if (!tmpSourceStr.Equals((string)Application.Current.FindResource("m_Auto")) && !string.IsNullOrEmpty(tmpSourceStr))
                            {
                                // Text such as "1200MHz" has its unit stripped and is parsed.
                                // Multiplying by 100000 cancels the final division, so getVol
                                // returns 1200. Empty text, or text equal to the localized Auto
                                // string, uses the live IGD frequency instead.
                                tmpSourceStr = tmpSourceStr.Replace("MHz", "");
                                m_GPUFrequency = float.Parse(tmpSourceStr) * 100000;
                            }
                            else
                                m_GPUFrequency = (float)Class_MSICPUService.getIGDFrequency() * 100000;
                        }
                        catch
                        {
                            // Any exception in the three paths, such as text that float.Parse
                            // rejects, is reported as 0.
                            m_GPUFrequency = 0;
                        }
                    }
                    returnValue = m_GPUFrequency;
                    break;
                case 6:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.nVCore) != "")
                    {
                        // setVol writes "on" to the VOL/CPU config entry after a core voltage
                        // write. Until then, the value comes from BIOS setup data rather than from
                        // the voltage regulator registers.
                        if (read_INI.IniReadValue("VOL", "CPU") != "on")
                        {
                            // bBIOSRead records whether this is the first call. bFirstGetVol is
                            // cleared below, but the retry at a larger scale after the lookup must
                            // apply only to a freshly read BIOS value.
                            bool bBIOSRead = bFirstGetVol;
                            if (MOTHERBOARD_VARIABLE.bSupportRaven)
                            {
                                if (bFirstGetVol)
                                {
                                    List<string> biosInfor = new List<string>();
                                    bool bGetItemSupport = false, bGetItemSupport1 = false, bGetItemSupport2 = false , bGetItemSupport3 = false, bGetItemSupport4 = false, bGetItemSupport5 = false, bGetItemSupport6 = false;
                                    string tmpSourceStr1 = "0", tmpSourceStr2 = "0", tmpSourceStr3 = "0", tmpSourceStr4 = "0", tmpSourceStr5 = "0", tmpSourceStr6 = "0", tmpSourceStr7 = "0";
                                    // Probes item 1 of the "Override CPU Core Voltage" setting
                                    // first. If that item is supported, items 2 to 4 of the same
                                    // setting are read; otherwise items 1 to 3 of "CPU Core
                                    // Voltage" are read.
                                    tmpSourceStr4 = Class_MSIBIOSDataService.GetBIOSC(ref biosInfor, "Override CPU Core Voltage", "Overclocking", ref bGetItemSupport3, "", "", 1);
                                    // Joining the current thread with a timeout blocks it for that
                                    // many milliseconds. This spaces the BIOS data calls 50 ms
                                    // apart here and 100 ms apart in the other branch.
                                    Thread.CurrentThread.Join(50);
                                    if (bGetItemSupport3)
                                    {
                                        tmpSourceStr5 = Class_MSIBIOSDataService.GetBIOSC(ref biosInfor, "Override CPU Core Voltage", "Overclocking", ref bGetItemSupport4, "false", "false", 2);
                                        Thread.CurrentThread.Join(50);
                                        tmpSourceStr6 = Class_MSIBIOSDataService.GetBIOSC(ref biosInfor, "Override CPU Core Voltage", "Overclocking", ref bGetItemSupport5, "false", "false", 3);
                                        Thread.CurrentThread.Join(50);
                                        tmpSourceStr7 = Class_MSIBIOSDataService.GetBIOSC(ref biosInfor, "Override CPU Core Voltage", "Overclocking", ref bGetItemSupport6, "false", "false", 4);
                                    }
                                    else
                                    {
                                        tmpSourceStr1 = Class_MSIBIOSDataService.GetBIOSC(ref biosInfor, "CPU Core Voltage", "Overclocking", ref bGetItemSupport, "", "", 1);
                                        Thread.CurrentThread.Join(100);
                                        tmpSourceStr2 = Class_MSIBIOSDataService.GetBIOSC(ref biosInfor, "CPU Core Voltage", "Overclocking", ref bGetItemSupport1, "false", "false", 2);
                                        Thread.CurrentThread.Join(100);
                                        tmpSourceStr3 = Class_MSIBIOSDataService.GetBIOSC(ref biosInfor, "CPU Core Voltage", "Overclocking", ref bGetItemSupport2, "false", "false", 3);
                                        Thread.CurrentThread.Join(100);
                                    }
                                    // If any probe reported support, the first string that is
                                    // neither "0" nor "Auto" wins, checked in order from
                                    // tmpSourceStr1 to tmpSourceStr7. It is converted by
                                    // StringToInt and multiplied by 10. If nothing usable is
                                    // found, m_Vol1 becomes 0, which matches no entry in Vol1.
                                    if (bGetItemSupport || bGetItemSupport1 || bGetItemSupport2 || bGetItemSupport3 || bGetItemSupport4 || bGetItemSupport5 || bGetItemSupport6)
                                    {
                                        if (!tmpSourceStr1.Equals("0") && !tmpSourceStr1.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(tmpSourceStr1) * 10;
                                        else if(!tmpSourceStr2.Equals("0") && !tmpSourceStr2.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(tmpSourceStr2) * 10;
                                        else if(!tmpSourceStr3.Equals("0") && !tmpSourceStr3.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(tmpSourceStr3) * 10;

                                        else if (!tmpSourceStr4.Equals("0") && !tmpSourceStr4.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(tmpSourceStr4) * 10;
                                        else if (!tmpSourceStr5.Equals("0") && !tmpSourceStr5.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(tmpSourceStr5) * 10;
                                        else if (!tmpSourceStr6.Equals("0") && !tmpSourceStr6.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(tmpSourceStr6) * 10;
                                        else if (!tmpSourceStr7.Equals("0") && !tmpSourceStr7.Equals("Auto"))
                                            m_Vol1 = Class_LogMessage.StringToInt(tmpSourceStr7) * 10;
                                        else
                                            m_Vol1 = 0;
                                    }
                                    else
                                        m_Vol1 = 0;

                                    // Cleared only after a BIOS read, so later calls reuse the
                                    // cached m_Vol1 without touching BIOS data again.
                                    bFirstGetVol = false;
                                }
                            }
                            else
                                m_Vol1 = -1;

                            // Without Raven support m_Vol1 is -1, which finds the Auto entry at
                            // position 0.
                            pos1 = vt.Vol1.IndexOf(m_Vol1);
                            // A first-time BIOS value that is positive but not found in Vol1 is
                            // retried at ten times its size. For example, BIOS text 1250 gives
                            // 12500, which is missing, while 125000 is at position 29 (code 48).
                            // The scaled value stays in m_Vol1 for later calls.
                            if (bBIOSRead && m_Vol1 > 0 && pos1 < 0)
                            {
                                m_Vol1 *= 10;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                        else
                        {
                            // Register path. Bit 5 of register 0 on SMBus device 0x40 is the
                            // manual flag that SetVCore sets for every position above 0.
                            data = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0));
                            if (((data & 0x20) >> 5) == 0x01)
                            {
                                // Register 0x13 holds the code written by SetVCore. Its position
                                // in Vol1ToSMBVal is the same position in Vol1; a code not in the
                                // table gives pos1 -1 and keeps the cached m_Vol1.
                                data = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x13));
                                pos1 = vt.Vol1ToSMBVal.IndexOf(data);
                                if (pos1 >= 0 && pos1 < vt.Vol1.Count())
                                    m_Vol1 = vt.Vol1[pos1];
                            }
                            else
                            {
                                // A clear flag means Auto: value -1 at position 0.
                                m_Vol1 = -1;
                                pos1 = vt.Vol1.IndexOf(m_Vol1);
                            }
                        }
                    }
                    returnValue = m_Vol1;
                    break;
                case 7:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.nNBVol) != "")
                    {
                        // Same scheme as the core voltage on device 0x40, with the flag in bit 5
                        // of register 0x20 and the code in 0x32, matching SetNBVol. Unlike item 6,
                        // pos1 is left at 0 when the flag is clear.
                        data = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x20));
                        if ((data & 0x20) >> 5 == 0x01)
                        {
                            data = Convert.ToByte(Class_MSISMBService.ByteRead(0x40, 0x32));
                            pos1 = vt.Vol2ToSMBVal.IndexOf(data);
                            if (pos1 >= 0 && pos1 < vt.Vol2.Count())
                                m_Vol2 = vt.Vol2[pos1];
                        }
                        else
                            m_Vol2 = -1;
                    }
                    returnValue = m_Vol2;
                    break;
                case 8:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.nDRAM) != "")
                    {
                        // A raw 128 is folded to code 0 before the lookup, because 128 is not in
                        // Vol3ToSMBVal. Code 0 is the first entry of the second range built by
                        // buildVolTable3, worth 105000.
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(ushort)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)(ushort)DEVICE_SLAVE_ADDRESS.VOL3_PORT));
                        if (data == 128)
                            data = 0;
                        pos1 = vt.Vol3ToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.Vol3.Count())
                            m_Vol3 = vt.Vol3[pos1];
                    }
                    returnValue = m_Vol3;
                    break;
                case 9:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.nCPU1P8) != "")
                    {
                        // Same folding for Vol4, where code 0 is the 121000 entry.
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(ushort)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)(ushort)DEVICE_SLAVE_ADDRESS.VOL4_PORT));
                        if (data == 128)
                            data = 0;
                        pos1 = vt.Vol4ToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.Vol4.Count())
                            m_Vol4 = vt.Vol4[pos1];
                    }
                    returnValue = m_Vol4;
                    break;
                case 10:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.n1P1V_A_SB) != "")
                    {
                        // Same folding for Vol5, where code 0 is the 180000 entry.
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(ushort)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)(ushort)DEVICE_SLAVE_ADDRESS.VOL5_PORT));
                        if (data == 128)
                            data = 0;
                        pos1 = vt.Vol5ToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.Vol5.Count())
                            m_Vol5 = vt.Vol5[pos1];
                    }
                    returnValue = m_Vol5;
                    break;
                case 11:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.nDGPU_VRAM) != "")
                    {
                        // hw_getVRAM returns a position directly, and it indexes Vol6 with no code
                        // table in between. Out-of-range positions leave m_Vol6 as cached.
                        pos1 = Class_PELRAVELSuperIOService.hw_getVRAM();
                        if (pos1 >= 0 && pos1 < vt.Vol6.Count())
                            m_Vol6 = vt.Vol6[pos1];
                    }
                    returnValue = m_Vol6;
                    break;
                case 17:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.nDDR_REF1) != "")
                    {
                        // DDR reference reads fold a raw 64 to code 0, because buildRefVolTable
                        // skips code 64. Code 0 is the 75000 entry at position 63.
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(ushort)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)(ushort)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT));
                        if (data == 64)
                            data = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol1 = vt.DDRRef[pos1];
                    }
                    returnValue = m_RefVol1;
                    break;
                case 18:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.nDDR_REF2) != "")
                    {
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(ushort)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)(ushort)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT));
                        if (data == 64)
                            data = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol2 = vt.DDRRef[pos1];
                    }
                    returnValue = m_RefVol2;
                    break;
                case 19:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.nDDR_REF3) != "")
                    {
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(ushort)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)(ushort)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT));
                        if (data == 64)
                            data = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol3 = vt.DDRRef[pos1];
                    }
                    returnValue = m_RefVol3;
                    break;
                case 20:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.nDDR_REF4) != "")
                    {
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(ushort)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)(ushort)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT));
                        if (data == 64)
                            data = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol4 = vt.DDRRef[pos1];
                    }
                    returnValue = m_RefVol4;
                    break;
                case 21:
                    // Nothing is read for this item, so the cached m_RefVol5 is returned as it is.
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.nDDR_REF5) != "")
                    {
                    }
                    returnValue = m_RefVol5;
                    break;
                case 22:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.REF6) != "")
                    {
                        data = Convert.ToByte(Class_MSISMBService.ByteRead((byte)(ushort)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)(ushort)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT));
                        if (data == 64)
                            data = 0;
                        pos1 = vt.DDRRefToSMBVal.IndexOf(data);
                        if (pos1 >= 0 && pos1 < vt.DDRRef.Count())
                            m_RefVol6 = vt.DDRRef[pos1];
                    }
                    returnValue = m_RefVol6;
                    break;
                case 42:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.nNB_Voltage_M) != "")
                    {
                        // Monitor voltages come from hw_GetnVolt by channel number. They are
                        // multiplied by 100 before the final division by 100000.
                        m_HWVol1 = Class_PELRAVELSuperIOService.hw_GetnVolt(139);  //VTTI-MB
                    }
                    returnValue = m_HWVol1 * 100;
                    break;
                case 43:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.nNB_MC) != "")
                    {
                        // Retries while the reading is 0 or negative. A read happens for each acc
                        // from 0 to 6, so there are at most seven reads, and a final non-positive
                        // value is returned as read.
                        int acc = 0;
                        do
                        {
                            // This channel's reading is doubled before scaling.
                            m_HWVol2 = Class_PELRAVELSuperIOService.hw_GetnVolt(141) * 2;//VCC3-MB
                            if (acc > 5)
                            {
                                break;
                            }
                            acc++;
                        } while (m_HWVol2 <= 0);
                    }
                    returnValue = m_HWVol2 * 100;
                    break;
                case 44:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.nNB_Voltage) != "")
                    {
                        int acc = 0;
                        do
                        {
                            m_HWVol3 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (acc > 5)
                            {
                                break;
                            }
                            acc++;
                        } while (m_HWVol3 <= 0);
                    }
                    returnValue = m_HWVol3 * 100;
                    break;
                case 45:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.n5VMain) != "")
                    {
                        int acc = 0;
                        do
                        {
                            m_HWVol4 = Class_PELRAVELSuperIOService.hw_GetnVolt(138);
                            if (acc > 5)
                            {
                                break;
                            }
                            acc++;
                        } while (m_HWVol4 <= 0);
                    }
                    returnValue = m_HWVol4 * 100;
                    break;
                case 46:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.n3VStandby) != "")
                    {
                        int acc = 0;
                        do
                        {
                            m_HWVol5 = Class_PELRAVELSuperIOService.hw_GetnVolt(140);
                            if (acc > 5)
                            {
                                break;
                            }
                            acc++;
                        } while (m_HWVol5 <= 0);
                    }
                    returnValue = m_HWVol5 * 100;
                    break;                
                case 47:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.n1P5V_SB) != "")
                    {
                        int acc = 0;
                        do
                        {
                            m_HWVol6 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (acc > 5)
                            {
                                break;
                            }
                            acc++;
                        } while (m_HWVol6 <= 0);
                    }
                    returnValue = m_HWVol6 * 100;
                    break;
                case 48:
                    if (bHWAction && SystemInfor((int)SYSTEMINFOR.n12V) != "")
                    {
                        int acc = 0;
                        do
                        {
                            m_HWVol7 = Class_PELRAVELSuperIOService.hw_GetnVolt(134);
                            if (acc > 5)
                            {
                                break;
                            }
                            acc++;
                        } while (m_HWVol7 <= 0);
                    }
                    returnValue = m_HWVol7 * 100;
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
            // Converts stored units to the returned value: m_Vol1 125000 becomes 1.25, and a
            // monitor reading of 1200 becomes 1200 * 100 / 100000 = 1.2.
            return returnValue / 100000;
        }

        /// <summary>
        /// Returns the table position of each item's default setting as a double. It returns -1
        /// when Vol has no case or IndexOf finds nothing. Positions refer to the same lists that
        /// getVolCount displays.
        /// </summary>
        public override double getVolDefault(int Vol)
        {
            double dRet = -1;
            switch (Vol)
            {
                case 4:
                    dRet = vt.Multiplier.IndexOf(this.CPU.GetCPUDefaultRatio());
                    break;
                case 6:
                    // Core and NB voltage default to Auto, the -1 entry at position 0.
                    dRet = vt.Vol1.IndexOf(-1L);
                    break;
                case 7:
                    dRet = vt.Vol2.IndexOf(-1L);
                    break;
                case 8:
                    // Code 0 follows the 20 codes from 148 down to 129, so this is position 20,
                    // value 105000.
                    dRet = vt.Vol3ToSMBVal.IndexOf(0);
                    break;
                case 9:
                    // 121000 is the first entry of the second loop in buildVolTable4, after 41
                    // codes from 169 down to 129, so this is position 41.
                    dRet = vt.Vol4.IndexOf(121000L);
                    break;
                case 10:
                    // As with Vol3, code 0 follows 20 codes, giving position 20, value 180000.
                    dRet = vt.Vol5ToSMBVal.IndexOf(0);
                    break;
                case 11:
                    // Vol6 holds 150000 at position 200, since ((200 - 200) * 400 + 90000) * 5 / 3
                    // = 150000.
                    dRet = vt.Vol6.IndexOf(150000L);
                    break;
                case 17:
                case 18:
                case 19:
                case 20:
                case 22:
                    // Code 0 is at position 63 in DDRRefToSMBVal, with the table value 75000.
                    dRet = vt.DDRRefToSMBVal.IndexOf(0);
                    break;
                case 21:
                    // buildRefVolTable5 adds no entries, so this lookup finds nothing among
                    // entries built by this class.
                    dRet = vt.DDRRef5ToSMBVal.IndexOf(0);
                    break;
            }
            return dRet;
        }

        /// <summary>
        /// Reports whether the table value at position pos reaches the item's upper bound in
        /// VOLTAGE_THRESHOLD. Types 5 and 22 and unknown types never warn, and neither does the
        /// Auto entry -1.
        /// </summary>
        public override bool IsWarningLevel(int pos, int Vtype)
        {
            bool bRet = false;
            switch (Vtype)
            {
                case 5:
                    break;
                case 6:
                    // Core voltage warns from 145000 upward, which in Vol1 means position 45 (code
                    // 16) and above, since values rise with position.
                    if (vt.Vol1[pos] >= (int)VOLTAGE_THRESHOLD.Vol1_Upper)
                        bRet = true;
                    break;
                case 7:
                    if (vt.Vol2[pos] >= (int)VOLTAGE_THRESHOLD.Vol2_Upper)
                        bRet = true;
                    break;
                case 8:
                    if (vt.Vol3[pos] >= (int)VOLTAGE_THRESHOLD.Vol3_Upper)
                        bRet = true;
                    break;
                case 9:
                    if (vt.Vol4[pos] >= (int)VOLTAGE_THRESHOLD.Vol4_Upper)
                        bRet = true;
                    break;
                case 10:
                    // Vol1 to Vol4 warn at or above their bound. Vol5, Vol6 and the DDR reference
                    // tables warn only strictly above it, so 198000 itself does not warn for Vol5.
                    if (vt.Vol5[pos] > (int)VOLTAGE_THRESHOLD.Vol5_Upper)
                        bRet = true;
                    break;
                case 11:
                    if (vt.Vol6[pos] > (int)VOLTAGE_THRESHOLD.Vol6_Upper)
                        bRet = true;
                    break;
                case 17:
                case 18:
                case 19:
                case 20:
                    if (vt.DDRRef[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bRet = true;
                    break;
                case 21:
                    if (vt.DDRRef5[pos] > (int)VOLTAGE_THRESHOLD.RefVol_Upper)
                        bRet = true;
                    break;                
                case 22:
                    // Item 22 is never flagged, even though it shares the DDRRef table with items
                    // 17 to 20.
                    bRet = false;
                    break;

                default:
                    break;
            }
            return bRet;
        }

        /// <summary>
        /// Sets minIndex and maxIndex to the table positions that bound the allowed range for
        /// Vtype. For most voltage items, maxIndex is the position of the entry that
        /// GetVoltageDiscount ranks first against the upper threshold, and minIndex is 0. A bound
        /// whose entry is not found falls back to 0, and unknown types leave both ref values
        /// untouched.
        /// </summary>
        public override void getWarningLevel(int Vtype, ref int minIndex, ref int maxIndex)
        {
            int pos = 0;
            bool bMin = false;
            switch (Vtype)
            {
                case 5:
                    // FSB bounds are the positions of 100 and 110, the FSB_Lower and FSB_Upper
                    // values. A missing value falls back to the first or last position.
                    minIndex = (vt.FSB.IndexOf(100) > -1 ? vt.FSB.IndexOf(100) : 0);
                    maxIndex = (vt.FSB.IndexOf(110) > -1 ? vt.FSB.IndexOf(110) : vt.FSB.Count - 1);
                    break;
                case 6:
                    bMin = true;
                    // OrderBy over GetVoltageDiscount(145000, p) followed by First picks a single
                    // entry. First throws on an empty sequence, so this case needs the Vol1 table
                    // to have been built. The chosen value is cast to int and located again with
                    // IndexOf.
                    pos = (int)vt.Vol1.OrderBy(p => GetVoltageDiscount(145000, p)).First();
                    if (vt.Vol1.IndexOf(pos) > -1)
                        maxIndex = vt.Vol1.IndexOf(pos);
                    else
                        maxIndex = 0;
                    bMin = false;
                    minIndex = 0;
                    break;
                case 7:
                    bMin = false;
                    // The NB voltage gets both bounds at position 0.
                    maxIndex = 0;
                    bMin = false;
                    minIndex = 0;
                    break;
                case 8:
                    bMin = true;
                    pos = (int)vt.Vol3.OrderBy(p => GetVoltageDiscount(120000, p)).First();
                    if (vt.Vol3.IndexOf(pos) > -1)
                        maxIndex = vt.Vol3.IndexOf(pos);
                    else
                        maxIndex = 0;
                    bMin = false;
                    minIndex = 0;
                    break;
                case 9:
                    bMin = true;
                    pos = (int)vt.Vol4.OrderBy(p => GetVoltageDiscount(146000, p)).First();
                    if (vt.Vol4.IndexOf(pos) > -1)
                        maxIndex = vt.Vol4.IndexOf(pos);
                    else
                        maxIndex = 0;
                    bMin = false;
                    minIndex = 0;
                    break;
                case 10:
                    bMin = true;
                    pos = (int)vt.Vol5.OrderBy(p => GetVoltageDiscount(198000, p)).First();
                    if (vt.Vol5.IndexOf(pos) > -1)
                        maxIndex = vt.Vol5.IndexOf(pos);
                    else
                        maxIndex = 0;
                    bMin = false;
                    minIndex = 0;
                    break;
                case 11:
                    bMin = true;
                    // Vol6 is the one item here with both bounds ranked: maxIndex against 247100
                    // and minIndex against 110800, the Vol6 pair in VOLTAGE_THRESHOLD.
                    pos = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(247100, p)).First();
                    if (vt.Vol6.IndexOf(pos) > -1)
                        maxIndex = vt.Vol6.IndexOf(pos);
                    else
                        maxIndex = 0;
                    bMin = true;
                    pos = (int)vt.Vol6.OrderBy(p => GetVoltageDiscount(110800, p)).First();
                    if (vt.Vol6.IndexOf(pos) > -1)
                        minIndex = vt.Vol6.IndexOf(pos);
                    else
                        minIndex = 0;                    
                    break;
                case 17:
                case 18:
                case 19:
                case 20:
                    bMin = true;
                    // The DDR reference bounds rank against 990000 and 10000, the first RefVol
                    // pair.
                    pos = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(990000, p)).First();
                    if (vt.DDRRef.IndexOf(pos) > -1)
                        maxIndex = vt.DDRRef.IndexOf(pos);
                    else
                        maxIndex = 0;
                    bMin = true;
                    pos = (int)vt.DDRRef.OrderBy(p => GetVoltageDiscount(10000, p)).First();
                    if (vt.DDRRef.IndexOf(pos) > -1)
                        minIndex = vt.DDRRef.IndexOf(pos);
                    else
                        minIndex = 0;
                    break;
                case 21:
                    bMin = true;
                    // Both bounds for item 21 are ranked against 990000.
                    pos = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(990000, p)).First();
                    if (vt.DDRRef5.IndexOf(pos) > -1)
                        maxIndex = vt.DDRRef5.IndexOf(pos);
                    else
                        maxIndex = 0;
                    bMin = true;
                    pos = (int)vt.DDRRef5.OrderBy(p => GetVoltageDiscount(990000, p)).First();
                    if (vt.DDRRef5.IndexOf(pos) > -1)
                        minIndex = vt.DDRRef5.IndexOf(pos);
                    else
                        minIndex = 0;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds the core voltage table. Position 0 is Auto (-1, code 255), followed by codes 104
        /// down to 8 in steps of 2, for 50 entries in all.
        /// </summary>
        private void buildVolTable1()
        {
            long vol1_min = 8;
            long vol1_ini = 104;
            long vol1_max = 90000; // 0.9f * VOLT_UNIT;
            long vol1_old = 150000;// 1.5f *VOLT_UNIT;
            vt.Vol1.Add(-1);
            vt.Vol1ToSMBVal.Add(255);

            for (int i = (int)vol1_ini; i >= (int)vol1_min; i -= 2)
            {
                vt.Vol1ToSMBVal.Add((byte)i);
                // Linear map from code to value: 90000 + |(i - 104) * 60000 / -96|. Each step of 2
                // in the code adds 1250, so code 104 gives 90000, code 102 gives 91250 and code 8
                // gives 150000. Positions rise with voltage while codes fall.
                vt.Vol1.Add(vol1_max + (long)Math.Abs((i - vol1_ini) * (vol1_old - vol1_max) / (vol1_min - vol1_ini)));
            }
        }

        /// <summary>
        /// NB voltage table: Auto at position 0 with code 255, then codes 104 down to 40 in steps
        /// of 2, mapped linearly from 90000 to 130000, for 34 entries.
        /// </summary>
        private void buildVolTable2()
        {
            //AM4
            vt.Vol2.Add(-1);
            vt.Vol2ToSMBVal.Add(255);

            for (int i = 104; i >= 40; i-=2)
            {
                vt.Vol2ToSMBVal.Add((byte)i);
                // Each code step of 2 adds 2 * 40000 / 64 = 1250, so code 102 gives 91250 and code
                // 40 gives 130000.
                vt.Vol2.Add(90000 + (long)Math.Abs((i - 104) * (130000 - 90000) / (40 - 104)));
            }
        }

        /// <summary>
        /// Builds the item 8 table from two code ranges, joined so that values keep rising: codes
        /// 148 down to 129, then codes 0 to 45. That makes 66 entries spaced 1000 apart, from 85000
        /// to 150000.
        /// </summary>
        private void buildVolTable3()
        {
            long vol3_min = 148;
            long vol3_ini = 129;

            long vol3_max = 85000; // 0.85f * VOLT_UNIT;
            long vol3_old = 104000;// 1.04f * VOLT_UNIT;
            long tmp;

            //Overclock
            long cst3_min = 0;
            long cst3_ini = 45;
            long cst3_max = 105000;
            long cst3_old = 150000;

            for (int i = (int)vol3_min; i >= (int)vol3_ini; i--)
            {
                // The value is 85000 + (148 - i) * 1000, so code 148 gives 85000 and code 129
                // gives 104000.
                tmp = vol3_max + (long)Math.Abs((i - vol3_min) * (vol3_old - vol3_max) / (vol3_ini - vol3_min));
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(tmp);
            }

            for (int i = (int)cst3_min; i <= (int)cst3_ini ; i++)
            {
                // The value is 105000 + i * 1000, so code 0 gives 105000 and code 45 gives 150000,
                // continuing directly after 104000.
                tmp = cst3_max + (long)Math.Abs((i - cst3_min) * (cst3_old - cst3_max) / (cst3_ini - cst3_min));
                vt.Vol3ToSMBVal.Add(i);
                vt.Vol3.Add(tmp);
            }
        }

        /// <summary>
        /// Item 9 table: codes 169 down to 129 map to 80000 through 120000, then codes 0 to 29 map
        /// to 121000 through 150000. That makes 71 entries spaced 1000 apart.
        /// </summary>
        private void buildVolTable4()
        {
            //VDDC18 
            long vol4_min = 169;
            long vol4_ini = 129;

            long vol4_max = 80000;
            long vol4_old = 120000;

            long cst4_min = 0;
            long cst4_ini = 29;
            long cst4_max = 121000;// 1.21f * VOLT_UNIT;
            long cst4_old = 150000;

            long tmp;
            for (int i = (int)vol4_min; i >= (int)vol4_ini; i--)
            {
                // The value is 80000 + (169 - i) * 1000, so code 149 gives 100000.
                tmp = vol4_max + (long)Math.Abs((i - vol4_min) * (vol4_old - vol4_max) / (vol4_ini - vol4_min));
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(tmp);
            }

            for (int i = (int)cst4_min; i <= (int)cst4_ini ; i++)
            {
                tmp = cst4_max + (long)Math.Abs((i - cst4_min) * (cst4_old - cst4_max) / (cst4_ini - cst4_min));
                vt.Vol4ToSMBVal.Add(i);
                vt.Vol4.Add(tmp);
            }
        }

        /// <summary>
        /// Item 10 table: codes 148 down to 129 give 160000 through 179000, and codes 0 to 60 give
        /// 180000 through 240000. That makes 81 entries spaced 1000 apart, with codes stored as
        /// bytes.
        /// </summary>
        private void buildVolTable5()
        {
            //VDD18 
            long vol5_min = 148;
            long vol5_ini = 129;
            long vol5_max = 160000; //1.6f* VOLT_UNIT;
            long vol5_old = 179000; // 1.79f * VOLT_UNIT;

            //Overclock
            long cst5_min = 0;
            long cst5_ini = 60;
            long cst5_max = 180000; 
            long cst5_old = 240000;
            long tmp;
           
            for (int i = (int)vol5_min; i >= (int)vol5_ini; i--)
            {
                tmp = vol5_max + (long)Math.Abs((i - vol5_min) * (vol5_old - vol5_max) / (vol5_ini - vol5_min));
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(tmp);
            }

            for (int i = (int)cst5_min; i <= (int)cst5_ini ; i++)
            {
                // The value is 180000 + i * 1000, so code 30 gives 210000.
                tmp = cst5_max + (long)Math.Abs((i - cst5_min) * (cst5_old - cst5_max) / (cst5_ini - cst5_min));
                vt.Vol5ToSMBVal.Add((byte)i);
                vt.Vol5.Add(tmp);
            }
            
        }

        /// <summary>
        /// Fills Vol6 with 508 values and no code list, because getVol takes the position directly
        /// from hw_getVRAM.
        /// </summary>
        private void buildVolTable6()
        {
            long tmp;

            for (int i = 0; i < 508; i++)
            {
                // Each position adds 400 before the 5/3 scaling, which uses integer division.
                // Position 0 gives 10000 * 5 / 3 = 16666, position 200 gives 150000, and position
                // 507 gives 212800 * 5 / 3 = 354666.
                tmp = ((i - 200) * 400L + 90000) * 5 / 3;
                vt.Vol6.Add(tmp);
            }
        }

        /// <summary>
        /// Builds the table or list that belongs to one SYSTEMINFOR index; the constructor calls
        /// this for indices 0 to 31. Voltage tables are built only when SystemInfor returns text
        /// for the item. With this class's SystemInfor, the nDGPU_VRAM, nDDR_REF1 and nDDR_REF5
        /// tables are skipped, and the nDRAM table depends on the CPU name.
        /// </summary>
        private void buildTable(int Vol)
        {
            switch (Vol)
            {
                // The nFSB index builds the GPU ratio table, which getVolCount lists for Vol 0.
                // The FSB table itself is built under butFSB.
                case (int)Mainboard.SYSTEMINFOR.nFSB:
                    this.CPU.BuildGPURatioTable(ref vt.GPURatio);
                    break;
                case (int)Mainboard.SYSTEMINFOR.nCPURatio:
                    // The flag passed is whether the DriverDeviceID text, the board string sMB,
                    // equals "Z68" ignoring case.
                    this.CPU.BuildCPURatioTable(ref vt.Multiplier, (SystemInfor((int)SYSTEMINFOR.DriverDeviceID).ToUpper() == "Z68"));
                    break;
                case (int)Mainboard.SYSTEMINFOR.butFSB:
                    this.CPU.BuildFSBTable(ref vt.FSB);
                    break;
                case (int)Mainboard.SYSTEMINFOR.nVCore:
                    // Each voltage case checks its own SystemInfor item, so tables for items this
                    // board does not offer stay empty.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.nVCore) != "")
                        buildVolTable1();
                    break;
                case (int)Mainboard.SYSTEMINFOR.nNBVol:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.nNBVol) != "")
                        buildVolTable2();
                    break;
                case (int)Mainboard.SYSTEMINFOR.nDRAM:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.nDRAM) != "")
                        buildVolTable3();
                    break;
                case (int)Mainboard.SYSTEMINFOR.nCPU1P8:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.nCPU1P8) != "")
                        buildVolTable4();
                    break;
                case (int)Mainboard.SYSTEMINFOR.n1P1V_A_SB:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.n1P1V_A_SB) != "")
                        buildVolTable5();
                    break;
                case (int)Mainboard.SYSTEMINFOR.nDGPU_VRAM:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.nDGPU_VRAM) != "")
                        buildVolTable6();
                    break;
                case (int)Mainboard.SYSTEMINFOR.nDDR_REF1:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.nDDR_REF1) != "")
                        buildRefVolTable();
                    break;
                case (int)Mainboard.SYSTEMINFOR.nDDR_REF5:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.nDDR_REF5) != "")
                        buildRefVolTable5();
                    break;
                case (int)Mainboard.SYSTEMINFOR.nCPUFan:
                case (int)Mainboard.SYSTEMINFOR.nCPUFan_Suppoter:
                    // Both fan indices append the same four duty percentages to csFanCtl, which
                    // getVolCount lists for Vol 59 to 64.
                    this.csFanCtl.Add("100");
                    this.csFanCtl.Add("75");
                    this.csFanCtl.Add("50");
                    this.csFanCtl.Add("25");
                    break;
                case (int)Mainboard.SYSTEMINFOR.nFanThreshols:
                    string tmpStr;
                    for (int i = 1; i <= 50; i++)
                    {
                        // Thresholds run from "100 rpm" to "5000 rpm" in steps of 100 rpm, for 50
                        // entries.
                        tmpStr = (i * 100) + " rpm";
                        this.csFanThreshold.Add(tmpStr);
                    }
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// DDR reference table: codes 63 down to 0 give 43500 through 75000 in steps of 500, then
        /// codes 65 to 79 give 77500 through 112500 in steps of 2500, for 79 entries. Code 64 is
        /// absent, which is why getVol folds a raw 64 to 0.
        /// </summary>
        private void buildRefVolTable()
        {
            //AM4 DDR Ref
            for (int i = 63; i >= 0; i--)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                // Code 63 gives 43500, code 62 gives 44000 and code 0 gives 75000.
                vt.DDRRef.Add(43500 + (long)Math.Abs((i - 63) * (75000 - 43500) / (0 - 63)));
            }
            for (int i = 65; i <= (65 + 14); i++)
            {
                vt.DDRRefToSMBVal.Add((byte)i);
                // Code 65 gives 77500, code 66 gives 80000 and code 79 gives 112500.
                vt.DDRRef.Add(77500 + (long)Math.Abs((i - 65) * (112500 - 77500) / 14));
            }
        }

        /// <summary>
        /// Adds nothing, so DDRRef5 and DDRRef5ToSMBVal get no entries from this class; getVolCount
        /// and getVolDefault read those lists for item 21.
        /// </summary>
        private void buildRefVolTable5()
        {
        }        
        
        #region Function for Setting
        /// <summary>
        /// Writes core voltage position pos to SMBus device 0x40. Position 0 (Auto) clears the
        /// manual flag and writes code 88 to register 0x13 in place of the table's 255. Any other
        /// position sets the flag and writes Vol1ToSMBVal[pos]; for example, position 29 writes
        /// code 48, which is 125000. getVol reads the same flag and register back.
        /// </summary>
        public void SetVCore(int pos)
        {
            // The writes are enclosed by writing 0x5A and then 0xFF to register 0x53. Keep that
            // order when adding writes in between.
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);
            byte sBuf = (byte)Class_MSISMBService.ByteRead(0x40, 0);
            // This is a read-modify-write: only bit 5 changes, because the mask 0xDF keeps the
            // other seven bits.
            if (pos > 0)
                sBuf |= 0x20;
            else
                sBuf &= 0xDF;

            Class_MSISMBService.ByteWrite(0x40, 0, sBuf);
            Class_MSISMBService.ByteWrite(0x40, 0x13, pos == 0 ? 88 : vt.Vol1ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }

        /// <summary>
        /// Same sequence as SetVCore for the NB voltage, with the flag in register 0x20 and the
        /// code in 0x32. Position 0 again writes 88.
        /// </summary>
        public void SetNBVol(int pos)
        {
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0x5A);

            byte sBuf = (byte)Class_MSISMBService.ByteRead(0x40, 0x20);
            if (pos > 0)
                sBuf |= 0x20;
            else
                sBuf &= 0xDF;

            Class_MSISMBService.ByteWrite(0x40, 0x20, sBuf);
            Class_MSISMBService.ByteWrite(0x40, 0x32, pos == 0 ? 88 : vt.Vol2ToSMBVal[pos]);
            Class_MSISMBService.ByteWrite(0x40, 0x53, 0xFF);
        }
        #endregion
     
        /// <summary>
        /// Writes the setting at table position pos for item Vol, skipping items SystemInfor does
        /// not offer. pos indexes the item's code list directly, so it must be a position that
        /// getVolCount produced. Items 11 and 21 and unlisted codes write nothing.
        /// </summary>
        public override void setVol(int Vol, int pos)
        {
            switch (Vol)
            {
                case 6:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.nVCore) != "")
                    {
                        SetVCore(pos);
                        read_INI.IniWriteValue("VOL", "CPU", "on"); //Record CPU Vcore is modified by Writing Chip Registers
                    }
                    break;
                case 7:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.nNBVol) != "")
                        SetNBVol(pos);
                    break;
                case 8:
                    // Items 8 to 10 write the code straight to their slave and register pair.
                    // Unlike SetVCore, there is no flag bit and no enclosing 0x53 writes.
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.nDRAM) != "")
                        Class_MSISMBService.ByteWrite((byte)(ushort)DEVICE_SLAVE_ADDRESS.VOL3_SLV, (byte)(ushort)DEVICE_SLAVE_ADDRESS.VOL3_PORT, vt.Vol3ToSMBVal[pos]);
                    break;
                case 9:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.nCPU1P8) != "")
                        Class_MSISMBService.ByteWrite((byte)(ushort)DEVICE_SLAVE_ADDRESS.VOL4_SLV, (byte)(ushort)DEVICE_SLAVE_ADDRESS.VOL4_PORT, vt.Vol4ToSMBVal[pos]);
                    break;
                case 10:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.n1P1V_A_SB) != "")
                        Class_MSISMBService.ByteWrite((byte)(ushort)DEVICE_SLAVE_ADDRESS.VOL5_SLV, (byte)(ushort)DEVICE_SLAVE_ADDRESS.VOL5_PORT, vt.Vol5ToSMBVal[pos]);
                    break;
                case 11:
                    break;
                case 17:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.nDDR_REF1) != "")
                        Class_MSISMBService.ByteWrite((byte)(ushort)DEVICE_SLAVE_ADDRESS.REFVOL1_SLV, (byte)(ushort)DEVICE_SLAVE_ADDRESS.REFVOL1_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case 18:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.nDDR_REF2) != "")
                        Class_MSISMBService.ByteWrite((byte)(ushort)DEVICE_SLAVE_ADDRESS.REFVOL2_SLV, (byte)(ushort)DEVICE_SLAVE_ADDRESS.REFVOL2_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case 19:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.nDDR_REF3) != "")
                        Class_MSISMBService.ByteWrite((byte)(ushort)DEVICE_SLAVE_ADDRESS.REFVOL3_SLV, (byte)(ushort)DEVICE_SLAVE_ADDRESS.REFVOL3_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case 20:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.nDDR_REF4) != "")
                        Class_MSISMBService.ByteWrite((byte)(ushort)DEVICE_SLAVE_ADDRESS.REFVOL4_SLV, (byte)(ushort)DEVICE_SLAVE_ADDRESS.REFVOL4_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                case 21:
                    break;
                case 22:
                    if (SystemInfor((int)Mainboard.SYSTEMINFOR.REF6) != "")
                        Class_MSISMBService.ByteWrite((byte)(ushort)DEVICE_SLAVE_ADDRESS.REFVOL6_SLV, (byte)(ushort)DEVICE_SLAVE_ADDRESS.REFVOL6_PORT, (byte)vt.DDRRefToSMBVal[pos]);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns a label or flag text for the item info. An empty string means the board does not
        /// offer the item, and buildTable, getVol, setVol and the other callers test for exactly
        /// that.
        /// </summary>
        public override string SystemInfor(int info, int index = 0)
        {
            string tmpStr = "";
            byte data;
            switch (info)
            {
                case (int)SYSTEMINFOR.DriverVenderID:
                    tmpStr = "AMD";
                    break;
                case (int)SYSTEMINFOR.DriverDeviceID:
                    tmpStr = this.sMB;
                    break;
                case (int)SYSTEMINFOR.PCIVenderID:
                    tmpStr = "AMD";
                    break;
                case (int)SYSTEMINFOR.PCIDeviceID:
                    tmpStr = this.sMB;
                    break;
                case (int)SYSTEMINFOR.SMBusVenderID:
                    tmpStr = "Nuvoton";
                    break;
                case (int)SYSTEMINFOR.SMBusDeviceID:
                    tmpStr = this.GetSuperIO();
                    break;
                case (int)SYSTEMINFOR.nCPURatio:
                    // CPU ratio is offered only when the OS string contains one of the two 64-bit
                    // names, the CPU name does not contain Bristol, and the board string does not
                    // contain A320.
                    if (MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 10 64-bit") || MOTHERBOARD_VARIABLE.cs_OS.Contains("Windows 7 64-bit"))
                        tmpStr = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || this.sMB.Contains("A320")) ? "" : "CPU Ratio";
                    else
                        tmpStr = "";
                    break;
                case (int)SYSTEMINFOR.nFSB:
                    break;
                case (int)SYSTEMINFOR.butFSB:
                    break;
                case (int)SYSTEMINFOR.nVCore:
                    tmpStr = "CPU Core voltage";
                    break;
                case (int)SYSTEMINFOR.nNBVol:
                    tmpStr = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.nDRAM:
                    // Offered only for CPU names containing Bristol, Raven or Picasso. For any
                    // other CPU, buildTable skips the Vol3 table, and getVol and setVol skip item
                    // 8.
                    tmpStr = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") ||
                              MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                              MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? "CPU VDDP voltage" : "";
                    break;
                // The nCPU1P8 index carries the DRAM voltage label and drives Vol4 and the VOL4
                // pair. The n1P1V_A_SB index carries the CPU 1P8 label and drives Vol5.
                case (int)SYSTEMINFOR.nCPU1P8:
                    tmpStr = "DRAM voltage";
                    break;
                case (int)SYSTEMINFOR.n1P1V_A_SB:
                    tmpStr = "CPU 1P8 voltage";
                    break;
                case (int)SYSTEMINFOR.nDGPU_VRAM:
                    break;
                case (int)SYSTEMINFOR.nDDR_VREF:
                    tmpStr = "DDR VREF";
                    break;
                case (int)SYSTEMINFOR.nDDR_REF1:
                    break;
                case (int)SYSTEMINFOR.nDDR_REF2:
                    break;
                case (int)SYSTEMINFOR.nDDR_REF3:
                    break;
                case (int)SYSTEMINFOR.nDDR_REF4:
                    break;
                case (int)SYSTEMINFOR.nDDR_REF5:
                    break;
                case (int)SYSTEMINFOR.REF6:
                    break;
                case (int)SYSTEMINFOR.nNB_Voltage_M:
                    break;
                case (int)SYSTEMINFOR.nNB_MC:
                    break;
                case (int)SYSTEMINFOR.nNB_Voltage:
                    tmpStr = "CPU NB/Soc voltage";
                    break;
                case (int)SYSTEMINFOR.n5VMain:
                    break;
                case (int)SYSTEMINFOR.n3VStandby:
                    break;
                case (int)SYSTEMINFOR.n1P5V_SB:
                    break;
                case (int)SYSTEMINFOR.n12V:
                    break;
                case (int)SYSTEMINFOR.nCPUFan:
                    tmpStr = "CPU fan 1";
                    break;
                case (int)SYSTEMINFOR.nCPUFan_Suppoter:
                    break;
                case (int)SYSTEMINFOR.nSYSFanCtrl:
                    tmpStr = "SYS fan 1";
                    break;
                case (int)SYSTEMINFOR.nSysFan_Suppoter:
                    break;
                case (int)SYSTEMINFOR.nFanThreshols:
                    break;
                case (int)SYSTEMINFOR.nCPUFan2:
                    break;
                case (int)SYSTEMINFOR.nSYSFanCtrl_2:
                    break;
                case (int)SYSTEMINFOR.nCPUPump:
                    tmpStr = "1";
                    break;
                case (int)SYSTEMINFOR.nCPUPumpThreshold:
                    tmpStr = "1";
                    break;
                case (int)SYSTEMINFOR.nCaseFan3:
                    // Case fan 3 is offered unless the board string contains A320 or the CPU name
                    // contains Bristol.
                    tmpStr = ((sMB.Contains("A320")) || (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol"))) ? "" : "1";
                    break;
                case (int)SYSTEMINFOR.nFanDisplay:
                    break;
                case (int)SYSTEMINFOR.nGPU_Freq:
                    tmpStr = "CPU";
                    break;
                case (int)SYSTEMINFOR.nGPU_Ratio:
                    break;
                case (int)SYSTEMINFOR.nGPU_GCLK:
                    tmpStr = "System";
                    break;
                case (int)SYSTEMINFOR.nGPU_EngineUnit:
                    tmpStr = "";
                    break;
                case (int)SYSTEMINFOR.WMI_AudioDriver:
                    tmpStr = "Realtek";
                    break;
                case (int)SYSTEMINFOR.WMI_AudioModel:
                    break;
                case (int)SYSTEMINFOR.AudioDriverVender:
                    tmpStr = "Realtek";
                    break;
                case (int)SYSTEMINFOR.OffsetMode:
                    tmpStr = "1";
                    break;
                case (int)SYSTEMINFOR.bNewBIOS:
                    // Gives "1" when bit 7 of the get_NewBios value is set, and empty text
                    // otherwise.
                    data = Convert.ToByte(Class_PELRAVELCommService.get_NewBios());
                    tmpStr = (data >> 7) == 1 ? "1" : "";
                    break;
                case (int)SYSTEMINFOR.OCBS:
                    // Keeps only bit 6 of get_NewFlag, giving "1" when it is set.
                    data = Convert.ToByte(Class_PELRAVELCommService.get_NewFlag());
                    data &= 0x40;
                    tmpStr = (data >> 6) == 1 ? "1" : "";
                    break;

                case (int)SYSTEMINFOR.ProductName:
                    break;
                case (int)SYSTEMINFOR.cpuModelShort:
                    break;
                case (int)SYSTEMINFOR.LLC:
                    break;
                case (int)SYSTEMINFOR.SLI_Support:
                case (int)SYSTEMINFOR.Cfire_Support:
                case (int)SYSTEMINFOR.MBProductName:
                case (int)SYSTEMINFOR.BIOSRelDate:
                case (int)SYSTEMINFOR.BIOSVersion:
                case (int)SYSTEMINFOR.cpuMHZ:
                case (int)SYSTEMINFOR.cpuID:
                case (int)SYSTEMINFOR.BIOSVadorName:
                case (int)SYSTEMINFOR.BIOS_BUILDDATE:
                case (int)SYSTEMINFOR.cpuModeID:
                    break;
                case (int)SYSTEMINFOR.Second_BIOSVersion:
                    break;
                case (int)SYSTEMINFOR.nVCoreSMBusSLV:
                    break;
                case (int)SYSTEMINFOR.nVCoreSMBusPORT:
                    break;
                case (int)SYSTEMINFOR.nNBVolSMBusSLV:
                    break;
                case (int)SYSTEMINFOR.nNBVolSMBusPORT:
                    break;
                case (int)SYSTEMINFOR.nDRAMSMBusSLV:
                    break;
                case (int)SYSTEMINFOR.nDRAMSMBusPORT:
                    break;
                case (int)SYSTEMINFOR.nCPU1P8SMBusSLV:
                    break;
                case (int)SYSTEMINFOR.nCPU1P8SMBusPORT:
                    break;
                case (int)SYSTEMINFOR.n1P1V_A_SB_SMBusSLV:
                    break;
                case (int)SYSTEMINFOR.n1P1V_A_SB_SMBusPORT:
                    break;
                case (int)SYSTEMINFOR.n1P1V_A_SB_SMBusSLV2:
                    break;
                case (int)SYSTEMINFOR.n1P1V_A_SB_SMBusPORT2:
                    break;
                case (int)SYSTEMINFOR.nCPUFanRPM:
                    break;
                case (int)SYSTEMINFOR.nSYSIRTemp:
                    break;
                case (int)SYSTEMINFOR.nSysaFan1:
                    break;
                case (int)SYSTEMINFOR.nCPUFanCTL:
                    break;
                case (int)SYSTEMINFOR.nSYSFanCTL:
                    break;
                case (int)SYSTEMINFOR.nCPUPumpRPM:
                    break;
                case (int)SYSTEMINFOR.nCPUPumpCTL:
                    break;
                case (int)SYSTEMINFOR.nCaseFanRPM3:
                    break;
                case (int)SYSTEMINFOR.nCaseFanCTL3:
                    break;
                case (int)SYSTEMINFOR.nCPUTemp:
                    break;
                case (int)SYSTEMINFOR.nMOSTemp:
                    break;
                case (int)SYSTEMINFOR.LCD:
                    break;
                case (int)SYSTEMINFOR.EasyOverclocking:
                    break;
                case (int)SYSTEMINFOR.ChiSetDeviceID7:
                    break;
                case (int)SYSTEMINFOR.ChiSetDeviceID8:
                    break;
                case (int)SYSTEMINFOR.OCP:
                    break;
                case (int)SYSTEMINFOR.OCPPCIDeviceID:
                    break;
                case (int)SYSTEMINFOR.GPUDeviceID:
                    break;
                case (int)SYSTEMINFOR.HWMonitorVendID:
                    break;
                case (int)SYSTEMINFOR.HWMonitorDeviceID:
                    break;
                case (int)SYSTEMINFOR.TouchPad:
                    break;
                case (int)SYSTEMINFOR.LCDShortName:
                    break;
                case (int)SYSTEMINFOR.CPUBox:
                    break;
                case (int)SYSTEMINFOR.AddOnECVesion:
                    break;
                case (int)SYSTEMINFOR.IGPUType:
                    break;
                case (int)SYSTEMINFOR.BatteryStatus:
                    break;
                case (int)SYSTEMINFOR.Thermal:
                    break;
                
                default:
                    break;
            }
            return tmpStr;
        }

        /// <summary>
        /// Returns the localized display name for an overclocking item, or empty text for items
        /// without one. It uses the same SYSTEMINFOR indices as SystemInfor, and nDRAM uses the
        /// same CPU name test, so the labels line up with the items that exist.
        /// </summary>
        public override string OC_HW_Item(int info)
        {
            string tmpStr = "";
            switch (info)
            {
                case (int)Mainboard.SYSTEMINFOR.nVCore:
                    // FindResource throws when the key is missing from the application resources,
                    // so every key used here must exist in the loaded dictionaries.
                    tmpStr = (string)Application.Current.FindResource("m_CPUCore_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.nNBVol:
                    tmpStr = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)Mainboard.SYSTEMINFOR.nDRAM:
                    // Same Bristol, Raven or Picasso test as SystemInfor, so the VDDP label
                    // appears only when the item is offered.
                    tmpStr = (MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Bristol") || 
                              MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Raven") ||
                              MOTHERBOARD_VARIABLE.CPU_Real_Name.Contains("Picasso")) ? (string)Application.Current.FindResource("m_CPUVDDP_V") : "";
                    break;
                case (int)Mainboard.SYSTEMINFOR.nCPU1P8:
                    tmpStr = (string)Application.Current.FindResource("m_DRAM_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.n1P1V_A_SB:
                    tmpStr = (string)Application.Current.FindResource("m_CPU1P8_V");
                    break;
                case (int)Mainboard.SYSTEMINFOR.nDGPU_VRAM:
                    break;
                case (int)Mainboard.SYSTEMINFOR.nDDR_REF1:
                    break;
                case (int)Mainboard.SYSTEMINFOR.nDDR_REF2:
                    break;
                case (int)Mainboard.SYSTEMINFOR.nDDR_REF3:
                    break;
                case (int)Mainboard.SYSTEMINFOR.nDDR_REF4:
                    break;
                case (int)Mainboard.SYSTEMINFOR.nDDR_REF5:
                    break;
                case (int)Mainboard.SYSTEMINFOR.REF6:
                    break;
                case (int)Mainboard.SYSTEMINFOR.nNB_Voltage_M:
                    break;
                case (int)Mainboard.SYSTEMINFOR.nNB_MC:
                    break;
                case (int)Mainboard.SYSTEMINFOR.nNB_Voltage:
                    tmpStr = (string)Application.Current.FindResource("m_CPUNB_Soc");
                    break;
                case (int)Mainboard.SYSTEMINFOR.n5VMain:
                    break;
                case (int)Mainboard.SYSTEMINFOR.n3VStandby:
                    break;
                case (int)Mainboard.SYSTEMINFOR.n1P5V_SB:
                    break;
                case (int)Mainboard.SYSTEMINFOR.n12V:
                    break;
                case (int)Mainboard.SYSTEMINFOR.nCPUFan:
                    tmpStr = "CPU fan 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.nCPUFan_Suppoter:
                    break;
                case (int)Mainboard.SYSTEMINFOR.nSYSFanCtrl:
                    tmpStr = "SYS fan 1";
                    break;
                case (int)Mainboard.SYSTEMINFOR.nSysFan_Suppoter:
                    break;
                case (int)Mainboard.SYSTEMINFOR.nFanThreshols:
                    break;
                case (int)Mainboard.SYSTEMINFOR.nCPUFan2:
                    break;
                case (int)Mainboard.SYSTEMINFOR.nSYSFanCtrl_2:
                    break;
                case (int)Mainboard.SYSTEMINFOR.nCPUPump:
                    break;
                case (int)Mainboard.SYSTEMINFOR.nFanDisplay:
                    break;
                case (int)Mainboard.SYSTEMINFOR.nGPU_Freq:
                    tmpStr = (string)Application.Current.FindResource("m_CPU");
                    break;
                case (int)Mainboard.SYSTEMINFOR.nGPU_Ratio:
                    break;
                case (int)Mainboard.SYSTEMINFOR.nGPU_GCLK:
                    tmpStr = (string)Application.Current.FindResource("m_SYS");
                    break;
                case (int)Mainboard.SYSTEMINFOR.nGPU_EngineUnit:
                    break;
            }
            return tmpStr;
        }
    }
}
